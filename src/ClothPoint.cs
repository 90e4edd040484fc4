using UnityEngine;

/// <summary>
/// 受击点: the object named HitPointPrefab under the enemy (its ClothEvent keeps IsCover), hp from
/// ClothAttr. A hit counts when the point is not covered, hidden or broken, every HitpointPre point
/// is broken, and a locked (red) point only in the closing stroke, where one hit breaks it and wins.
/// </summary>
public class ClothPoint
{
    private const float effectTime = 1f;

    private ClothAttr attr;
    private Enemy enemy;
    private Transform enemyRoot;
    private GameObject hitObject;
    private int currentHp;
    private int preSkill;
    private bool isCover;
    private bool isBroke;
    private bool isHide;

    public ClothAttr Attr { get => attr; }
    public GameObject HitObject { get => hitObject; }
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
        hitObject = enemyRoot.Find(attr.HitPointPrefab).gameObject;
        hitObject.GetComponent<ClothEvent>().Init(this);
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
            return attr.HitpointPre == null || enemy.isDestroyThosePoint(attr.HitpointPre);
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
            // 收尾一刀打中红点: 破坏，播放关卡的EndHit，胜利
            Broke();
            GameFacade.Instance.PlayAudio(AudioType.enemy, CommonData.level.Data.EndHit);
            CommonData.level.Result(true);
            return;
        }
        currentHp = Mathf.Max(currentHp - damage, 0);
        if (currentHp == 0)
        {
            Broke();
            return;
        }
        GameFacade.Instance.PlayAudio(AudioType.cloth, enemy.Attr.Hit_sound);
        Special.CreateEffect(enemy.Attr.Hit_effect, hitObject.transform.position, effectTime);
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
        Special.CreateEffect(enemy.Attr.Broke_effect, hitObject.transform.position, effectTime);
        foreach (string name in attr.Subset)
        {
            if (name != "")
            {
                enemyRoot.Find(name).gameObject.SetActive(false);
            }
        }
        hitObject.SetActive(false);
    }

    public void SetNeverWillShow()
    {
        isHide = true;
        hitObject.SetActive(false);
    }
}
