/*
 * Moves an item along an edited path from a start point to an end point, split into equal
 * segments, one per flyPatch entry. The constructor scales both points by the ratio of 16:9 to the
 * screen's aspect. CreateObject loads the Item root and the item prefab, then builds the segment
 * points and curve heights, and only after that does ActiveUpdate call Move. Move raises
 * CurrentSpeed from 0 toward 1 as the blend factor along the current segment. It follows an arc
 * when that segment's flyPatch value is non-zero and a straight line otherwise, and steps to the
 * next segment on arrival.
 */
using File = System.IO.File;
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ItemProgramStrategy : ItemStrategy
{

    /// <summary>
    /// 飞行轨迹
    /// </summary>
    private List<int> flyPatch;
    /// <summary>
    /// 起始位置
    /// </summary>
    private Vector3 startPosition;
    /// <summary>
    /// 结束位置
    /// </summary>
    private Vector3 endPosition;
    /// <summary>
    /// 飞行轨迹转换成的真实距离
    /// </summary>
    private List<float> realFlyPatch;

    /// <summary>
    /// 起始点
    /// </summary>
    private Transform startPoint;
    /// <summary>
    /// 结束点
    /// </summary>
    private Transform endPoint;

    private bool isInit = false;

    /// <summary>
    /// Number of segments, equal to flyPatch.Count; duanList holds duan + 1 points.
    /// </summary>
    public int duan;

    /// <summary>
    /// Extra speed added every frame; it grows each frame by Speed_Up.
    /// </summary>
    public float addSpeed;

    //当前移动到那一段
    private int currentDuan = 0;


    private List<Vector3> duanList;

    /// <summary>
    /// Time since movement began; it makes the per-frame speed gain keep growing.
    /// </summary>
    private float timer;



    public ItemProgramStrategy(List<int> flyPatch, Vector2 startPosition, Vector2 endPosition)
    {
        this.flyPatch = flyPatch;
        // bl is 1 on a 16:9 screen. On a 4:3 screen it is 1.778 / 1.333 ≈ 1.333, so both points
        // move outward by a third.
        float realBl = 16f / 9f;
        float screenBl = Screen.width / Convert.ToSingle (Screen.height);
        float bl = realBl / screenBl;

        this.startPosition = startPosition * bl;
        this.endPosition = endPosition * bl;
     
        duanList = new List<Vector3>();

        realFlyPatch = new List<float>();
        duan = flyPatch.Count;

        addSpeed = 0;
    }

    public override void ActiveUpdate()
    {
        base.ActiveUpdate();
        if (isInit)
            Move();
        CheckIsInCamera();
       
    }

    /// <summary>
    /// 进行移动
    /// </summary>
    public void Move()
    {

        if (!isInit) return;
        // Once past the last segment the item stops moving; only the camera check can then remove
        // it.
        if (currentDuan > duan - 1) return;
        if (Time.timeScale == 0) return;
        if (itemParent == null) return;
        if (!isMoveByNormal) return;




        float currentFps = GameFacade.Instance.RealtimeFps / 60;
        if (currentFps < 1) currentFps = 1;
        Debug.Log("currentFps " + currentFps);
        currentFps = 1;
        timer += Time.deltaTime;
        // CurrentSpeed is clamped to [0, 1]. For example, with timer 0.1, duan 2, StartSpeed 100
        // and addSpeed 0, the gain is 0.1 × 0.25 × 2 × 100 / 100 = 0.05. With a time scale below
        // 1, dividing by 500 makes the gain five times smaller.
        if (Time.timeScale >= 1)
        {
            item.CurrentSpeed = Mathf.Clamp(item.CurrentSpeed + addSpeed + (timer * 0.25f * duan * item.StartSpeed / 100)/ currentFps,0,1);
            addSpeed += item.Speed_Up * Time.deltaTime / 100 /currentFps;
          
        }
        else if(Time.timeScale < 1)
        {
            item.CurrentSpeed = Mathf.Clamp(item.CurrentSpeed +addSpeed +(timer * 0.25f *duan * item.StartSpeed / 500) / currentFps,0,1);
            addSpeed += item.Speed_Up * Time.deltaTime / 500 / currentFps;
            
        }


        if(flyPatch[currentDuan] != 0)//不等于直线，则使用弧线
        {
           
            // The arc's centre lies below the segment's midpoint by the curve height times 100.
            // Slerp between the offsets from that centre swings the item around it.
            Vector3 center = (duanList[currentDuan] + duanList[currentDuan + 1]) / 2;
            center -= new Vector3(0, realFlyPatch[currentDuan] * 100, 0);

         
            Vector3 startOffset = duanList[currentDuan] - center;
            Vector3 endOffset = duanList[currentDuan + 1] - center;

         

            // 球形差值，传入起始位置，结束位置，差值（从0到1），
            itemParent.transform.localPosition = Vector3.Slerp(startOffset, endOffset, item.CurrentSpeed);

            // 赋值位置坐标
            itemParent.transform.localPosition += center;
        }
        else//直线移动
        {
            itemParent.transform.localPosition = Vector3.Lerp(duanList[currentDuan], duanList[currentDuan + 1], item.CurrentSpeed);
        }


        //到达终点后自动进行下一个目标点移动
        if (Vector3.Distance(duanList[currentDuan + 1], itemParent.transform.localPosition) <= 0.01f)
        {

            currentDuan++;
            // The blend factor restarts from a value based on elapsed time, Speed_Up and the new
            // segment index. For example, timer 2, Speed_Up 40 and segment 1 give 2 × 0.25 × 40 /
            // 100 × 1 = 0.2. addSpeed is not reset.
            item.CurrentSpeed = (timer * 0.25f * item.Speed_Up /100) *(currentDuan);
        }

        


    }

    /// <summary>
    /// Returns point i of duan + 1 evenly spaced points from start to end; with duan 4, i = 1 gives
    /// the point a quarter of the way along.
    /// </summary>
    private Vector3 GetDuanPoint(int i)
    {
        Vector3 dian = Vector3.zero;
        float distance = Vector3.Distance(startPosition, endPosition);
        Vector3 normal = (endPosition - startPosition).normalized;
        float localdistance = distance * (i / (duan * 1f));
        dian = normal * localdistance + startPosition;
       

        return dian;
    }

    public override void CreateObject(string resName, float size)
    {
        // Speed starts at 0 so the first segment begins exactly at its first point.
        item.CurrentSpeed = 0;
        GameObject root = FactoryManager.AssetFactory.LoadItemPrefab("Item");
        root.transform.SetParent(GameObject.Find("ItemParent").transform,false);
        itemParent = root.transform.Find("ItemTop").gameObject;
      

        itemObject = FactoryManager.AssetFactory.LoadItemPrefab("ItemPrefab/" + resName);
        itemObject.name = resName;
        itemObject.transform.SetParent(itemParent.transform, false);

        itemObject.AddComponent<InCamera>();
        itemObject.transform.Find("Item2D").gameObject.AddComponent<InCamera>();
        itemObject.transform.Find("Item2D").gameObject.AddComponent<Event2D>();

        // Rotates the first Image found under the parent by the skill's Angle.
        itemParent.GetComponentInChildren<Image>().transform.localEulerAngles = new Vector3(0,0, item.Skill.Data.Angle);
        // k runs from 0 to duan inclusive, giving duan + 1 points, so Move's read of
        // duanList[currentDuan + 1] is valid for every segment.
        for (int k = 0; k <= duan; k++)
        {
            //得到环节的位置
            duanList.Add(GetDuanPoint(k));
        }

        for (int j = 0; j < duanList.Count - 1; j++)
        {
            //得到距离
            float distans = Vector3.Distance(duanList[j], duanList[j + 1]);
            // Height is the path value × segment length / screen width × 10 / segment count. For
            // example, value 2, length 480 on a 1920-wide screen and 4 segments give 2 × 0.25 ×
            // 2.5 = 1.25, which Move later multiplies by 100.
            realFlyPatch.Add(flyPatch[j]*(distans/Screen.width)*(10f/flyPatch.Count));
        }

        itemObject.transform.localScale = new Vector3(size, size, size);
        // Set last so that Move never runs before the segment lists are filled.
        isInit = true;
    }

}
