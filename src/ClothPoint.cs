using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 受击点: the objects named HitPointPrefab under the enemy (each with a ClothEvent that keeps
/// IsCover), hp from ClothAttr. A hit counts when the point is not covered, hidden or broken, every
/// HitpointPre point is broken, and a locked (red) point only in the closing stroke, where one hit
/// breaks it and wins.
/// </summary>
public class ClothPoint
{
    private const float effectTime = 1f;

    private ClothAttr attr;
    private Enemy enemy;
    private Transform enemyRoot;
    private List<GameObject> objects;
    private int currentHp;
    private int preSkill;
    private bool isCover;
    private bool isBroke;
    private bool isHide;

    public ClothAttr Attr { get => attr; }
    public List<GameObject> Objects { get => objects; }
    public int CurrentHp { get => currentHp; }
    /// <summary>
    /// 该点出现时立即释放的技能(SkillData id)，由CameraController设置
    /// </summary>
    public int PreSkill { get => preSkill; set => preSkill = value; }
    /// <summary>
    /// 被子弹遮挡，由ClothEvent设置
    /// </summary>
    public bool IsCover { get => isCover; set => isCover = value; }
    public bool IsBroke { get => isBroke; }
    public bool IsHide { get => isHide; }

    public ClothPoint(ClothAttr attr, Enemy enemy, Transform enemyRoot)
    {
        this.attr = attr;
        this.enemy = enemy;
        this.enemyRoot = enemyRoot;
        currentHp = attr.Hp;
        objects = FindAll(attr.HitPointPrefab);
        Transform child = objects.Count == 0 && enemyRoot != null ? enemyRoot.Find(attr.HitPointPrefab) : null;
        if (child != null)
        {
            objects.Add(child.gameObject);
        }
        foreach (GameObject go in objects)
        {
            ClothEvent clothEvent = go.GetComponent<ClothEvent>();
            if (clothEvent == null)
            {
                clothEvent = go.AddComponent<ClothEvent>();
            }
            clothEvent.Init(this);
        }
    }

    /// <summary>
    /// 可以受击
    /// </summary>
    public bool IsCanHit
    {
        get
        {
            if (isCover || isHide || isBroke || attr.Lock && !enemy.IsStartDraw)
            {
                return false;
            }
            if (attr.HitpointPre != null)
            {
                foreach (int id in attr.HitpointPre)
                {
                    ClothPoint pre = enemy.GetClothPoint(id);
                    if (pre != null && !pre.IsBroke)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }

    public void Damage(int damage)
    {
        if (!IsCanHit)
        {
            return;
        }
        if (attr.Lock)
        {
            Broke();
            enemy.Win();
            return;
        }
        currentHp = Mathf.Max(currentHp - damage, 0);
        if (currentHp == 0)
        {
            Broke();
            return;
        }
        GameFacade.Instance.PlayAudio(AudioType.cloth, enemy.Attr.Hit_sound);
        Special.CreateEffect(enemy.Attr.Hit_effect, Position, effectTime);
    }

    /// <summary>
    /// 破坏: counted by the enemy, the point and its Subset parts hide.
    /// </summary>
    private void Broke()
    {
        isBroke = true;
        currentHp = 0;
        enemy.OnPointBroke(this);
        GameFacade.Instance.PlayAudio(AudioType.cloth, enemy.Attr.Broke_sound);
        Special.CreateEffect(enemy.Attr.Broke_effect, Position, effectTime);
        foreach (string name in attr.Subset)
        {
            if (name != "")
            {
                SetActive(FindAll(name), false);
            }
        }
        SetActive(objects, false);
    }

    public void SetNeverWillShow()
    {
        isHide = true;
        SetActive(objects, false);
    }

    private Vector3 Position
    {
        get => objects.Count > 0 ? objects[0].transform.position : Vector3.zero;
    }

    private static void SetActive(List<GameObject> list, bool active)
    {
        foreach (GameObject go in list)
        {
            go.SetActive(active);
        }
    }

    /// <summary>
    /// 敌人下所有叫name的物体
    /// </summary>
    private List<GameObject> FindAll(string name)
    {
        List<GameObject> list = new List<GameObject>();
        if (enemyRoot != null)
        {
            FindAll(enemyRoot, name, list);
        }
        return list;
    }

    private static void FindAll(Transform parent, string name, List<GameObject> list)
    {
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform child = parent.GetChild(i);
            if (child.name == name)
            {
                list.Add(child.gameObject);
            }
            FindAll(child, name, list);
        }
    }
}
