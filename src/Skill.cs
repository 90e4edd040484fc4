using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 一个技能效果: emits Num items Interval ms apart (the first at once) through GameFacade.CreateItem,
/// from Start (or a random point in a SkillRandom area of RandomGroup) to End.
/// </summary>
public class Skill
{
    private SkillEffectData data;
    private int currentNum;//已发射
    private float timer;//距下一次发射的毫秒
    private int currentDestroyNum;
    private int skillsonNum;

    public SkillEffectData Data { get => data; }
    /// <summary>
    /// 已销毁的子弹数 (BaseItem counts whole items)
    /// </summary>
    public int CurrentDestroyNum { get => currentDestroyNum; set => currentDestroyNum = value; }
    /// <summary>
    /// 动画轨迹的子弹数 (children of the path prefab)
    /// </summary>
    public int SkillsonNum { get => skillsonNum; set => skillsonNum = value; }
    public bool IsOver { get => currentNum >= data.Num; }

    public Skill(SkillEffectData data)
    {
        this.data = data;
    }

    public void Update()
    {
        timer -= Time.deltaTime * 1000;
        while (!IsOver && timer <= 0)
        {
            currentNum++;
            timer += data.Interval;
            GameFacade.Instance.CreateItem(this, GetStart(), data.End);
        }
    }

    private Vector2 GetStart()
    {
        List<SkillRandom> areas = new List<SkillRandom>();
        if (data.RandomGroup != 0)
        {
            foreach (SkillRandom area in CommonData.SkillRandomDic.Values)
            {
                if (area.GroupId == data.RandomGroup)
                {
                    areas.Add(area);
                }
            }
        }
        if (areas.Count == 0)
        {
            return data.Start;
        }
        SkillRandom a = areas[Random.Range(0, areas.Count)];
        return new Vector2(Random.Range(a.Start.x, a.End.x), Random.Range(a.Start.y, a.End.y));
    }
}
