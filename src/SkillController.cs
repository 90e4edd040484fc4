using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 技能(波次)控制: for one camera step, fires each wave when its time (ms) has passed since the step
/// began, and at once the PreSkill wave of each shown point that still stands. A wave (SkillData)
/// plays its Sound and starts one Skill per SkillEffectData id of its Group.
/// </summary>
public class SkillController
{
    private Dictionary<int, float> waveTimes;//SkillData id：出现时间(毫秒)
    private List<Skill> skills;
    private float timer;//本步骤已过的毫秒

    public SkillController()
    {
        skills = new List<Skill>();
    }

    /// <summary>
    /// 设置本步骤的波次; (null, null) stops them all.
    /// </summary>
    public void SetDic(Dictionary<int, float> skillDic, Dictionary<int, int> skillClothPoint)
    {
        Release();
        if (skillDic != null)
        {
            waveTimes = new Dictionary<int, float>(skillDic);
        }
        if (skillClothPoint == null || CommonData.enemy == null)
        {
            return;
        }
        foreach (int pointId in skillClothPoint.Keys)
        {
            ClothPoint point = CommonData.enemy.GetClothPoint(pointId);
            if (point != null && !point.IsBroke && !point.IsHide && point.PreSkill != 0)
            {
                Fire(point.PreSkill);
            }
        }
    }

    public void Update()
    {
        timer += Time.deltaTime * 1000;
        if (waveTimes != null)
        {
            List<int> due = new List<int>();
            foreach (KeyValuePair<int, float> wave in waveTimes)
            {
                if (timer >= wave.Value)
                {
                    due.Add(wave.Key);
                }
            }
            foreach (int id in due)
            {
                waveTimes.Remove(id);
                Fire(id);
            }
        }
        for (int i = skills.Count - 1; i >= 0; i--)
        {
            skills[i].Update();
            if (skills[i].IsOver)
            {
                skills.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 停止所有波次和技能
    /// </summary>
    public void Release()
    {
        waveTimes = null;
        skills.Clear();
        timer = 0;
    }

    private void Fire(int skillId)
    {
        if (!CommonData.SkillDic.TryGetValue(skillId, out SkillData data))
        {
            return;
        }
        GameFacade.Instance.PlayAudio(AudioType.combat, data.Sound);
        foreach (int id in data.Group)
        {
            if (CommonData.SkillEffectDic.TryGetValue(id, out SkillEffectData effect))
            {
                skills.Add(new Skill(effect));
            }
        }
    }
}
