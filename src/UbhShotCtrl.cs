using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动画轨迹 (on the animated path prefab): each child of this object in turn, AnimSpacing s apart,
/// becomes an item of the skill's Refresh_Item that rides that child.
/// </summary>
public class UbhShotCtrl : MonoBehaviour
{
    private Skill skill;
    private ItemController controller;

    public void Init(Skill skill, ItemController controller)
    {
        this.skill = skill;
        this.controller = controller;
    }

    public void StartShotRoutine()
    {
        StartCoroutine(ShotRoutine());
    }

    private IEnumerator ShotRoutine()
    {
        List<GameObject> children = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            children.Add(transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < children.Count; i++)
        {
            if (i > 0 && skill.Data.AnimSpacing > 0)
            {
                yield return new WaitForSeconds(skill.Data.AnimSpacing);
            }
            // 战斗停止或收尾时不再发射
            if (!GameFacade.Instance.MIsGameing || CommonData.enemy != null && CommonData.enemy.IsStartDraw)
            {
                yield break;
            }
            if (children[i] != null)
            {
                controller.AddAnimItem(new BaseItem(CommonData.ItemDataDic[skill.Data.Refresh_Item], controller,
                    new ItemAnimProgramStraegy(children[i]), skill));
            }
        }
    }
}
