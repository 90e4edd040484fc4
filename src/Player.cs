using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 玩家: the save (Data), the level row its exp reaches, the owned knives, and in a fight the hp and
/// the mouse strokes, which go to the current knife's drawer on the scene object "Draw".
/// </summary>
public class Player
{
    private PlayerData data;
    private PlayerAttr attr;
    private Dictionary<int, BaseKnife> knifes;
    private BaseKnife currentKnife;
    private int currentHp;

    //战斗中
    private Dictionary<KnifeType, DrawBase> drawers;
    private bool isMouseActive;
    private bool isStroke;//曲线刀已按下
    private bool isStrokeDrawn;//这一笔画出过线，抬起时扣刀气

    public PlayerData Data { get => data; }
    public PlayerAttr Attr { get => attr; }
    public BaseKnife CurrentKnife { get => currentKnife; }
    public int CurrentHp { get => currentHp; }

    public Player(PlayerData data)
    {
        SetData(data);
    }

    private void SetData(PlayerData data)
    {
        this.data = data;
        knifes = new Dictionary<int, BaseKnife>();
        foreach (int id in data.knifeIndexList)
        {
            AddKnife(id, false);
        }
        UpdateAttr();
        currentHp = attr.BaseHp;
        currentKnife = GetKnifeById(data.useKnife) ?? knifes.Values.FirstOrDefault();
    }

    /// <summary>
    /// 经验达到的最高等级那一行 (the lowest level when none is reached)
    /// </summary>
    private void UpdateAttr()
    {
        List<PlayerAttr> rows = CommonData.PlayerAttrDic.Values.OrderBy(a => a.Level).ToList();
        attr = rows.LastOrDefault(a => a.Exp <= data.exp) ?? rows.FirstOrDefault();
    }

    public void UpExp(int exp)
    {
        data.exp += exp;
        UpdateAttr();
    }

    /// <summary>
    /// 受伤; hp 0 loses the fight, once.
    /// </summary>
    public void Damage(int damage)
    {
        if (currentHp <= 0)
        {
            return;
        }
        currentHp = Mathf.Max(currentHp - damage, 0);
        if (currentHp == 0)
        {
            CommonData.level.Result(false);
        }
    }

    #region 刀
    public BaseKnife GetKnifeById(int id)
    {
        knifes.TryGetValue(id, out BaseKnife knife);
        return knife;
    }

    /// <summary>
    /// 已拥有的刀的数据，未拥有为null
    /// </summary>
    public KnifeAttr GetKnifeAttrById(int id)
    {
        return knifes.ContainsKey(id) ? knifes[id].Attr : null;
    }

    /// <summary>
    /// 添加一把刀（只添加一次）; isNewKnife records it in the save (false: a knife the save already lists).
    /// </summary>
    public void AddKnife(int id, bool isNewKnife)
    {
        if (knifes.ContainsKey(id) || !CommonData.KnifeAttrDic.ContainsKey(id))
        {
            return;
        }
        knifes.Add(id, new BaseKnife(CommonData.KnifeAttrDic[id]));
        if (isNewKnife && !data.knifeIndexList.Contains(id))
        {
            data.knifeIndexList.Add(id);
        }
    }

    /// <summary>
    /// 换刀. An owned knife becomes the saved knife in use, except the closing stroke's knife; another
    /// table knife (the stage's closing knife) is taken up for this fight only, with full sp.
    /// </summary>
    public void SetPlayerUseKnife(int id)
    {
        BaseKnife knife = GetKnifeById(id);
        if (knife != null && (CommonData.enemy == null || !CommonData.enemy.IsStartDraw))
        {
            data.useKnife = id;
        }
        else if (CommonData.KnifeAttrDic.ContainsKey(id))
        {
            knife = new BaseKnife(CommonData.KnifeAttrDic[id]);
        }
        else
        {
            return;
        }
        KnifeOver();
        currentKnife = knife;
        DrawBase drawer = GetDrawer();
        if (drawer is DrawCurveLine)
        {
            drawer.SetLinePrefab(knife.Attr.Blade_name);
        }
    }
    #endregion

    #region 关卡、剧情、结局记录
    /// <summary>
    /// 记录通关; true on the first clear.
    /// </summary>
    public bool AccessLevel(int levelId)
    {
        if (data.accessLevelIds.Contains(levelId))
        {
            return false;
        }
        data.accessLevelIds.Add(levelId);
        return true;
    }

    public bool IsAccessLevel(int levelId)
    {
        return data.accessLevelIds.Contains(levelId);
    }

    /// <summary>
    /// 已通关，且该关敌人的每个受击点都破坏过
    /// </summary>
    public bool IsAccessLevelAndBrokePoint(int levelId)
    {
        if (!IsAccessLevel(levelId) || !CommonData.LevelDataDic.TryGetValue(levelId, out LevelData level)
            || !CommonData.EnemyAttrDic.TryGetValue(level.Enemy, out EnemyAttr enemy)
            || !data.alreadyAccessBoss.TryGetValue(enemy.Id, out List<string> broke))
        {
            return false;
        }
        foreach (ClothAttr cloth in CommonData.ClothAttrDic.Values)
        {
            if (enemy.Hit_point_group.Contains(cloth.Broke_id) && !broke.Contains(cloth.HitPointPrefab))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 胜利后记录敌人和本场破坏的受击点名 (added to those of earlier fights)
    /// </summary>
    public void AddEnemyMessage()
    {
        if (CommonData.enemy == null)
        {
            return;
        }
        int id = CommonData.enemy.Attr.Id;
        if (!data.alreadyAccessBoss.ContainsKey(id))
        {
            data.alreadyAccessBoss.Add(id, new List<string>());
        }
        List<string> broke = data.alreadyAccessBoss[id];
        foreach (string name in CommonData.enemy.BrokeNames)
        {
            if (!broke.Contains(name))
            {
                broke.Add(name);
            }
        }
    }

    /// <summary>
    /// 记录剧情选项 (1 or 2)
    /// </summary>
    public void AccessEventData(int eventId, int choice)
    {
        data.talkResult[eventId] = choice;
    }

    public void AccessEnd(int endId)
    {
        if (!data.endResult.Contains(endId))
        {
            data.endResult.Add(endId);
        }
    }

    /// <summary>
    /// 清空存档 (a new save; the caller saves it)
    /// </summary>
    public void ClearData()
    {
        SetData(new PlayerData());
    }
    #endregion

    #region 战斗
    /// <summary>
    /// 战斗开始: full hp and sp, the knife in use, the drawers on "Draw" ready, mouse off until the
    /// battle UI turns it on.
    /// </summary>
    public void InitFight()
    {
        currentHp = attr.BaseHp;
        foreach (BaseKnife knife in knifes.Values)
        {
            knife.ResetSp();
        }
        isMouseActive = false;
        isStroke = false;
        isStrokeDrawn = false;
        GameObject go = GameObject.Find("Draw");
        DrawBase curve = go.GetComponent<DrawCurveLine>();
        drawers = new Dictionary<KnifeType, DrawBase>();
        drawers.Add(KnifeType.Click, go.GetComponent<DrawClick>());
        drawers.Add(KnifeType.Slide, curve);
        drawers.Add(KnifeType.Drag, curve);
        drawers.Add(KnifeType.SlideConstLength, go.GetComponent<DrawStraightLine>());
        SetPlayerUseKnife(data.useKnife);
    }

    private DrawBase GetDrawer()
    {
        if (drawers == null || currentKnife == null || !drawers.ContainsKey(currentKnife.Attr.Type))
        {
            return null;
        }
        return drawers[currentKnife.Attr.Type];
    }

    /// <summary>
    /// 每帧恢复手中刀的刀气
    /// </summary>
    public void Update()
    {
        if (currentKnife != null)
        {
            currentKnife.Update();
        }
    }

    /// <summary>
    /// Turning the mouse off ends the stroke in progress.
    /// </summary>
    public void SetMouseOperationActive(bool active)
    {
        if (isMouseActive && !active)
        {
            KnifeOver();
        }
        isMouseActive = active;
    }

    /// <summary>
    /// 鼠标操作: only in a fight, with the mouse active and outside camera time. A click or swipe
    /// costs sp when the drawer made its effect; a line costs sp once, when it ends.
    /// </summary>
    public void MouseOperation(MouseOperationType type, Vector3 position)
    {
        DrawBase drawer = GetDrawer();
        if (!GameFacade.Instance.MIsGameing || !isMouseActive || CommonData.isCameraTime || drawer == null
            || type == MouseOperationType.None)
        {
            return;
        }
        if (type == MouseOperationType.Up)
        {
            KnifeOver();
            return;
        }
        bool isLine = drawer is DrawCurveLine;
        int effectNum = isLine ? 0 : EffectNum();
        if (type == MouseOperationType.Down)
        {
            isStroke = true;
            drawer.UpdateMouseButtonDown(position);
        }
        else
        {
            if (isLine && isStroke && currentKnife.IsCanUse)
            {
                isStrokeDrawn = true;
            }
            drawer.UpdateMouseButton(position);
            drawer.UpdateDrawingCollider();
        }
        if (!isLine && EffectNum() > effectNum)
        {
            currentKnife.Use();
        }
    }

    private static int EffectNum()
    {
        return GameObject.Find("Effect").transform.childCount;
    }

    /// <summary>
    /// 结束当前一笔
    /// </summary>
    public void KnifeOver()
    {
        DrawBase drawer = GetDrawer();
        if (drawer != null)
        {
            drawer.UpdateMouseUp(Input.mousePosition);
        }
        if (isStrokeDrawn)
        {
            currentKnife.Use();
        }
        isStroke = false;
        isStrokeDrawn = false;
    }
    #endregion
}
