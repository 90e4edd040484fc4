using UnityEngine;

/// <summary>
/// 一把刀: its row and its 刀气 (sp). Sp starts full, regains Reply_sp a second, and a stroke, click
/// or swipe costs Consume_sp.
/// </summary>
public class BaseKnife
{
    private KnifeAttr attr;
    private float currentSp;

    public KnifeAttr Attr { get => attr; }
    public float CurrentSp { get => currentSp; }
    /// <summary>
    /// 刀气足够一次出刀
    /// </summary>
    public bool IsCanUse { get => currentSp >= attr.Consume_sp; }

    public BaseKnife(KnifeAttr attr)
    {
        this.attr = attr;
        currentSp = attr.Blade_sp;
    }

    public void ResetSp()
    {
        currentSp = attr.Blade_sp;
    }

    public void Update()
    {
        currentSp = Mathf.Min(currentSp + attr.Reply_sp * Time.deltaTime, attr.Blade_sp);
    }

    /// <summary>
    /// 出刀一次，扣除Consume_sp（不低于0）
    /// </summary>
    public void Use()
    {
        currentSp = Mathf.Max(currentSp - attr.Consume_sp, 0);
    }
}
