/*
 * Drives the level's scripted camera through an intro animation, the DJS display, and then a
 * sequence of tweened moves taken from the CamData rows of the level's Camera_lens group. Update
 * runs its phases in order: wait for loading, a 0.5 s delay, the route animation, 4.5 s of DJS,
 * then a hold timer for each step. Steps are first visited in Cam_order from 1. After that, steps
 * with loop uses left are cycled, and CommonData.level receives each step's skills when its move
 * finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class CameraController
{
    bool isInit;
    GameObject route;
    Camera mainCamera;

    //运镜数据
    private Dictionary<int,CamData> currentCamDic;
    private Dictionary<int,int> currentCamLoopTime;
    private CamData currentData;
    /// <summary>
    /// -1 means no hold is pending; DumpingTime ignores the timer until a step sets it.
    /// </summary>
    private float dumpTimer=-1;

    //倒计时
    GameObject djs;
    int currentCamIndex;
    public bool IsCurrentCameraDown
    {
        get
        {
            return isCurrentCameraDown;
        }
    }
    public int CurrentCamIndex
    {
        get
        {
            return currentCamIndex;
        }
    }

    bool isCurrentCameraDown;
    bool isEnterLoop;
    int maxOrder;
    public CameraController(){

        // With no level the constructor returns early, leaving every object and dictionary unset.
        if (CommonData.level == null) { return; }
        mainCamera = Camera.main;
        route = GameObject.Find("Route");
        djs = GameObject.Find("DJS");
        djs.SetActive(false);
        LevelData _LevelData = CommonData.level.Data;


        route.GetComponent<Animator>().runtimeAnimatorController
            = FactoryManager.AssetFactory.LoadAnimator(_LevelData.Camera_lens.ToString());

        mainCamera.GetComponent<Animator>().runtimeAnimatorController
            = FactoryManager.AssetFactory.LoadAnimator(_LevelData.Camera_lens.ToString() + "_Camera");

        currentCamDic = new Dictionary<int, CamData>();
        currentCamLoopTime = new Dictionary<int, int>();

        GameObject tempGo = FactoryManager.AssetFactory.LoadEffectPrefab("Scene/" + CommonData.level.Data.Id);

        if (tempGo != null) {
            tempGo.transform.SetParent(GameObject.Find("PiaoHua").transform, false);
        }
        
        foreach (CamData item in CommonData.CamDic.Values)
        {
            if (item.Group == _LevelData.Camera_lens)
            {
                // Cam_order must be unique within a group, since Dictionary.Add throws on a
                // duplicate key.
                currentCamDic.Add(item.Cam_order, item);
                currentCamLoopTime.Add(item.Cam_order, 0);
            }
        }
        isLoad = false;
        jisuanjishi = 0;
    }

    public void Update()
    {
        if (!isLoad)
        {
            // Waits until isLoad(0.5f) returns false, then starts both intro animations and a 0.5
            // s delay before the intro's finish is polled.
            if (!Singleton<GameFacade>.Instance.isLoad(0.5f)) {
                route.GetComponent<Animator>().SetTrigger("start");
                mainCamera.GetComponent<Animator>().SetTrigger("start");
                CommonData.isCameraTime = true;
                isLoad = true;
                Debug.Log("距离消失0.5f");
                jisuanjishi = 0.5f;
            }
            return;
        }
        if(jisuanjishi >0)
        {
            jisuanjishi -= Time.deltaTime;
            return;
        }
        if (!isInit)
        {
            // ShanTime above zero means the DJS display is running; it ends when the timer drops
            // below zero.
            if (ShanTime > 0)
            {
                ShanTime -= Time.deltaTime;
                if (ShanTime < 0)
                {
                    djs.SetActive(false);
                    isInit = true;
                    CommonData.isCameraTime = false;
                }
            }
            else {

                SetInit();
            }
            if (isInit)
            {
                SetCurrentCameraData();
                isCurrentCameraDown = true;
                MoveToNextPoint();
            }
            return;
        }
        DumpingTime();
    }

    /// <summary>
    /// Every step of the group writes its show point values as PreSkill on the matching cloth
    /// points; a point shared by several steps keeps the last value visited.
    /// </summary>
    public void SetPreSkill(Enemy enemy) {
        foreach (var item in currentCamDic.Values)
        {
            foreach (var showPoint in item.Show_points)
            {
                ClothPoint point = enemy.GetClothPoint(showPoint.Key);
                if (point != null) {
                    point.PreSkill = showPoint.Value;
                }
            }
        }
    }

    public void SetInit()
    {
        // normalizedTime reaches 1 once layer 0's current state has played through. Both animators
        // are then disabled so they stop driving the transforms that the tweens move next.
        if (route.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).normalizedTime >= 1f)
        {
            mainCamera.GetComponent<Animator>().enabled = false;
            route.GetComponent<Animator>().enabled = false;
            SetGameStart();
        }
        else {
            CommonData.isCameraTime = true;
        }
    }

    public void SetGameStart()
    {
        djs.SetActive(true);
        djs.GetComponent<Animator>().SetTrigger("StartShan");
        Singleton<GameFacade>.Instance.PlayAudio(AudioType.item, 5018, "");
        this.ShanTime = 4.5F;
    }

    public void DumpingTime()
    {
        if (currentData == null)
        {

            return;
        }
        // The hold only counts after MoveStop, so DumpTime runs from the end of each move.
        if (isCurrentCameraDown)
        {
            if (dumpTimer == -1)
            {
                return;
            }
            // Clamped at 0 so the equality test below is met exactly. Example: 0.02 s left and a
            // 0.03 s frame give 0.
            dumpTimer = Mathf.Clamp(dumpTimer - Time.deltaTime, 0, dumpTimer);
            if (dumpTimer == 0)
            {
                dumpTimer = -1;
                if (SetCurrentCameraData())
                {
                    MoveToNextPoint();
                }
                else
                {
                    // With no steps left, enemy.DrawTime is set and currentData is cleared, which
                    // stops both DumpingTime and MoveToNextPoint.
                    CommonData.enemy.DrawTime = 2;
                    currentData = null;
                }
            }
        }
    }

    private float jisuanjishi;

    public void MoveToNextPoint()
    {
        if (currentData == null)
        {
            return;
        }
        Debug.Log("当前运镜" + currentData.Name);
        isCurrentCameraDown = false;
        CommonData.level.SetSkill(null, null);
        // The tween keeps z at -44. SpeedTime is in milliseconds, so 2000 gives a 2 s move for
        // both position and orthographic size.
        route.transform.DOMove(new Vector3(currentData.XPosition, currentData.YPosition, -44),
            currentData.SpeedTime / 1000).OnComplete(
                () =>
                {
                    MoveStop();
                });
        mainCamera.DOOrthoSize(currentData.Scale, currentData.SpeedTime / 1000);
    }

    public void MoveStop() {
        isCurrentCameraDown = true;
        Dictionary<int, int> tempCamDic = new Dictionary<int, int>();
        foreach (var item in currentData.Show_points)
        {
            if (item.Value != 0) {
                tempCamDic.Add(item.Key,item.Value);
            }
        }
        
        CommonData.level.SetSkill(currentData.SkillItems, tempCamDic);
    }

    //获取下一个运镜的步骤
    public bool SetCurrentCameraData()
    {
        // Ordered pass: indexes start at 1 and skip the steps IsPointExits rejects. Example: with
        // orders 1 to 3, reaching 4 sets maxOrder to 4 and switches to the loop pass; a gap at 2
        // would end the ordered pass after 1.
        if (!isEnterLoop)
        {
            currentCamIndex++;
            if (!currentCamDic.ContainsKey(currentCamIndex))
            {
                maxOrder = currentCamIndex;
                currentCamIndex = 0;
                isEnterLoop = true;
            }
            else {
                if (IsPointExits(currentCamIndex)) { 
                   return SetCurrentCameraData();
                }

                Debug.Log("下一个点是 "+currentCamIndex);
                currentData = currentCamDic[currentCamIndex];
                dumpTimer = currentData.DumpTime;
                return true;
            }
        }
        if (isEnterLoop)
        {
            int nextLoopIndex = GetLoopNextPoint();
            if (nextLoopIndex != 0)
            {
                Debug.Log("循环点是 "+ nextLoopIndex);
                currentCamIndex = nextLoopIndex;
                currentData = currentCamDic[currentCamIndex];
                dumpTimer =currentData.DumpTime;
                return true;
            }
        }

        return false;
    }


    /// <summary>
    /// Returns true, meaning skip, only while DLC.isLock holds and none of the step's show points
    /// are in enemy.Points; a step with no show points is then skipped too.
    /// </summary>
    private bool IsPointExits(int point) {
        if (DLC.isLock) {
            foreach (var item in currentCamDic[point].Show_points.Keys)
            {
                if (CommonData.enemy.Points.ContainsKey(item))
                {
                    return false;
                }
            }
            return true;
        }
        return false;
    }

    private int GetLoopNextPoint() {
        // Points of steps whose loop uses are spent are marked never-to-show first. The search
        // then runs after the current index, wraps from 1, and tries the current step last.
        // Example: maxOrder 4 and current 2 try 3, then 1, then 2.
        for (int j = 1; j < maxOrder; j++)
        {
            SetNeverWillShow(j);
        }
        for (int i = currentCamIndex+1; i < maxOrder; i++)
        {
            if (IsIdTrue(i)) { 
                return i;
            }
        }
        for (int i = 1; i < currentCamIndex; i++)
        {
            if (IsIdTrue(i))
            {
                return i;
            }
        }
        if (currentCamIndex != 0 && IsIdTrue(currentCamIndex))
        {
            return currentCamIndex;
        }
        return 0;
    }
    private bool isLoad;
    private bool IsIdTrue(int i) {
        List<int> temp = new List<int>();
        if (IsPointExits(i)) {
            return false;
        }
        foreach (var item in currentCamDic[i].Show_points.Keys)
        {
            temp.Add(item);
        }
        // A hit uses up one loop use, so each call that returns true counts toward LoopTime.
        if (currentCamLoopTime[i] < currentCamDic[i].LoopTime&&!CommonData.enemy.isDestroyThosePoint(temp)) {
            currentCamLoopTime[i]++;
            return true;
        }

        return false;
    }
    private void SetNeverWillShow(int i) {
        if (currentCamLoopTime[i] < currentCamDic[i].LoopTime) {
            return;
        }
        foreach (var item in currentCamDic[i].Show_points.Keys)
        {
            CommonData.enemy.SetNeverWillShow(item);
        }
    }

    private float ShanTime;

    public List<int> GetCurrentCamData() {
        // Lists the current step's show point ids that still exist in enemy.Points; returns null
        // when currentCamIndex is not a step order, such as 0 before the first step.
        if (currentCamDic.ContainsKey(currentCamIndex)) { 
            List<int> existingPointIds = new List<int>();

           foreach (var item in currentCamDic[currentCamIndex].Show_points.Keys)
           {
               if (CommonData.enemy.Points.ContainsKey(item)) { 
                   existingPointIds.Add(item);
               }
           }
            return existingPointIds;
        }
        return null;
    }

    public bool NextIndex() {
        // Cancels any pending hold and moves on at once. Unlike DumpingTime, running out of steps
        // only returns false and leaves DrawTime and currentData as they are.
        dumpTimer = -1;
        if (SetCurrentCameraData()) { 
            MoveToNextPoint();
            return true;
        }
        return false;
    }
}
