using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 当前战斗的敌人: its scene object Res_name and one ClothPoint per cloth point of Hit_point_group,
/// keyed by Broke_id. When the camera script ends, DrawTime counts down to the closing stroke
/// (IsStartDraw): the stage's closing knife is taken up and a hit on the red (locked) point wins.
/// </summary>
public class Enemy
{
    private EnemyAttr attr;
    private Dictionary<int, ClothPoint> points;
    private int destroyNum;
    private List<string> brokeNames;
    private float drawTime;
    private bool isStartDraw;

    public EnemyAttr Attr { get => attr; }
    public Dictionary<int, ClothPoint> Points { get => points; }
    /// <summary>
    /// 已破坏的受击点数
    /// </summary>
    public int DestroyNum { get => destroyNum; }
    /// <summary>
    /// 本场破坏的受击点名 (HitPointPrefab)
    /// </summary>
    public List<string> BrokeNames { get => brokeNames; }
    /// <summary>
    /// 收尾倒计时(秒); CameraController sets 2 when its script ends.
    /// </summary>
    public float DrawTime { get => drawTime; set => drawTime = value; }
    /// <summary>
    /// 收尾一刀中
    /// </summary>
    public bool IsStartDraw { get => isStartDraw; }

    public Enemy(EnemyAttr attr)
    {
        this.attr = attr;
        points = new Dictionary<int, ClothPoint>();
        brokeNames = new List<string>();
        Transform root = GameObject.Find(attr.Res_name).transform;
        foreach (ClothAttr cloth in CommonData.ClothAttrDic.Values)
        {
            if (attr.Hit_point_group.Contains(cloth.Broke_id) && !points.ContainsKey(cloth.Broke_id))
            {
                points.Add(cloth.Broke_id, new ClothPoint(cloth, this, root));
            }
        }
    }

    public void Update()
    {
        if (drawTime <= 0 || isStartDraw || !GameFacade.Instance.MIsGameing)
        {
            return;
        }
        drawTime -= Time.deltaTime;
        if (drawTime <= 0)
        {
            isStartDraw = true;
            CommonData.player.SetPlayerUseKnife(CommonData.level.Data.KnifeEnd);
        }
    }

    public ClothPoint GetClothPoint(int id)
    {
        points.TryGetValue(id, out ClothPoint point);
        return point;
    }

    /// <summary>
    /// The point whose hit point object is go, or null.
    /// </summary>
    public ClothPoint GetClothPoint(GameObject go)
    {
        foreach (ClothPoint point in points.Values)
        {
            if (point.HitObject == go)
            {
                return point;
            }
        }
        return null;
    }

    /// <summary>
    /// 这些点都已破坏 (an id the enemy lacks counts as done)
    /// </summary>
    public bool isDestroyThosePoint(List<int> ids)
    {
        foreach (int id in ids)
        {
            ClothPoint point = GetClothPoint(id);
            if (point != null && !point.IsBroke)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 该点不再出现，不再受击
    /// </summary>
    public void SetNeverWillShow(int id)
    {
        ClothPoint point = GetClothPoint(id);
        if (point != null)
        {
            point.SetNeverWillShow();
        }
    }

    /// <summary>
    /// 破坏一个点。镜头停在的这一步的点都破坏了，就立即进入下一步；没有下一步时开始收尾倒计时。
    /// </summary>
    public void OnPointBroke(ClothPoint point)
    {
        destroyNum++;
        brokeNames.Add(point.Attr.HitPointPrefab);
        List<int> current = CommonData.level.GetCurrentCamData();
        if (isStartDraw || drawTime > 0 || current == null || !CommonData.level.IsCameraMoveDown() || !isDestroyThosePoint(current))
        {
            return;
        }
        if (!CommonData.level.NextCameraIndex())
        {
            drawTime = 2;
        }
    }
}
