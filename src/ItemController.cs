/*
 * Owns every live BaseItem and runs them each frame. CreateItem builds items in one of two ways:
 * edited paths become a BaseItem with ItemProgramStrategy, and animated paths load a shot prefab
 * and start its UbhShotCtrl. Shot prefabs are kept until they have no children left. Items leave
 * the list through DestroyItem, split copies are added through CreateFenLieItem, and special ids
 * are forwarded to the Special created in Init.
 */
using System.Collections.Generic;
using UnityEngine;

public class ItemController
{
    private List<BaseItem> itemList;

    private List<GameObject> effectAnimObject;

    private Special special;

    public ItemController()
    {
        itemList = new List<BaseItem>();

        effectAnimObject = new List<GameObject>();
    }

    /// <summary>
    /// Until Init runs, special is null: Update skips it, but UseSpecial would throw.
    /// </summary>
    public void Init()
    {
        special = new Special();
    }

    /// <summary>
    /// 按照技能进行创建物体
    /// </summary>
    /// <param name="skill"></param>
    public void CreateItem(Skill skill,Vector2 startPos,Vector2 endPos)
    {
        SkillEffectData si = skill.Data;
        if (!si.IsAnimie)//编辑轨迹
        {
            itemList.Add(new BaseItem(CommonData.ItemDataDic[si.Refresh_Item], this, new ItemProgramStrategy(si.Program,  startPos, endPos),skill));
        }
        else//动画轨迹
        {
            GameObject go = FactoryManager.AssetFactory.LoadItemPrefab(skill.Data.Fly_patch);
            go.transform.SetParent(GameObject.Find("ItemParent").transform,false);
            UbhShotCtrl shot = go.GetComponent<UbhShotCtrl>();
            // The number of child objects in the shot prefab is stored on the skill before the
            // shot starts.
            skill.SkillsonNum = go.transform.childCount;
            shot.Init(skill, this);
            shot.StartShotRoutine();
            // Kept so that Update can destroy the container once all its children are gone.
            effectAnimObject.Add(go);
        }
        
    }

    public void UseSpecial(int specialId,Vector3 v)
    {
        special.UseSpecial(specialId, v);
    }

    public void CreateFenLieItem(BaseItem item)
    {
        // Two halves spawn at the dying item's position, turned +120 and −120 degrees from its
        // parent. This is called from the dying item's death specials.
        itemList.Add(new BaseItem(item.Attr, this, new ItemFenLieStrategy(item.Strategy.ItemObject.transform.position, 120f, item),item.Skill));
        itemList.Add(new BaseItem(item.Attr, this, new ItemFenLieStrategy(item.Strategy.ItemObject.transform.position, -120f, item), item.Skill));
        
    }

    public void Update()
   {   //游戏结束 或者游戏停止，则删除所有子弹
        // && binds tighter than ||: items are cleared when the game is not running, or when an
        // enemy exists and has started drawing.
        if(!GameFacade.Instance.MIsGameing || CommonData.enemy!=null && CommonData.enemy.IsStartDraw)
        {
            DestroyAllItem();
            return;
        }
        //使用特效判断
        if (special != null)
        {
            special.Update();
        }

        // Walks backwards because an item's Update can destroy it, which removes it from itemList
        // during the loop.
        for (int i = itemList.Count-1; i >=0; i--)
        {
            itemList[i].Update();
          
        }



        /****动画平面*****/
        for (int i = effectAnimObject.Count-1; i >= 0; i--)
        {
            if(effectAnimObject[i].transform.childCount == 0)
            {
                GameObject.Destroy(effectAnimObject[i]);
                effectAnimObject.RemoveAt(i);
            }
        }
        /**************************/
    }

    public void LaterUpdate()
    {   
        for (int i = itemList.Count - 1; i >= 0; i--)
        {
            itemList[i].LaterUpdate();

        }
    }

    public void AddAnimItem(BaseItem item)
    {
        
            itemList.Add(item);
        
        
    }

    public BaseItem GetItem(GameObject prefab)
    {
        foreach (var item in itemList)
        {
            if (item.ItemObject == prefab)
            {
                return item;
            }
        }
        return null;
    }

    public void DestroyItem(BaseItem item)
    {
        // Items that are unknown or already removed are ignored, so a second call does nothing.
        if (!itemList.Contains(item)) return;
        itemList.Remove(item);
    }

    public void DestroyAllItem()
    {
        // Treats every item as not split: each one adds to its skill's destroy count, destroys its
        // objects and removes itself from the list.
        for (int i = itemList.Count - 1; i >= 0; i--)
        {
            itemList[i].DestroyItem(false);
        }
    }
    
}
