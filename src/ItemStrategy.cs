/*
 * Base for item movement strategies. It holds the item's GameObject, its parent, the owning
 * BaseItem and an invincibility timer, and leaves the per-frame hooks and object creation to
 * subclasses. Two behaviours are shared: MoveToAnthorPosition turns off normal movement and tweens
 * the parent off the farther screen side, and CheckIsInCamera destroys the item, damaging the
 * player, once it has been on screen and left.
 */
using DG.Tweening;
using UnityEngine;


public abstract class ItemStrategy
{
    protected bool isMoveByNormal = true;

    protected BaseItem item;

    protected GameObject itemObject;
    protected GameObject itemParent;

    protected float wudiTimer;

    public GameObject ItemObject { get => itemObject;}
    public GameObject ItemParent { get => itemParent; }

    public float WudiTimer { get => wudiTimer;}

    public void SetItem(BaseItem item)
    {
        this.item = item;
    }

    public virtual void ActiveUpdate()
    {
      

    }

    public virtual void ActiveLaterUpdate()
    {
      
    }

    public virtual void CreateObject(string resName, float size)
    {
        
    }

    public void MoveToAnthorPosition(Vector3 v)
    {
        isMoveByNormal = false;


        // Bounds assume a centred origin. For example, with width 1920 and x = 300, the left
        // distance is 1260 and the right is 660, so the item moves left to 100 past the edge over
        // 1260 / 1920 × 5 ≈ 3.28 s.
        float leftValue = -Screen.width / 2f;
        float rightValue = Screen.width / 2f;

        //得到distanceleft  distanceRight
        float distanceleft = v.x - leftValue;
        float distanceRight = rightValue - v.x;

        float distance = Mathf.Max(distanceleft, distanceRight);

        //杀死tween
        DOTween.Kill(itemParent);
       
        float randomValue = Random.Range(-Screen.height/2f, Screen.height/2f);

        if (distance == distanceleft)//向左移动
        {
            itemParent.transform.DOLocalMove(new Vector2(leftValue-100,randomValue), (distanceleft / Screen.width)*5f);
            Debug.Log("距离是 "+ distanceleft);
        }
        else if(distance == distanceRight)//向右移动
        {
            itemParent.transform.DOLocalMove(new Vector2(rightValue+100, randomValue), (distanceRight / Screen.width) * 5f);
            Debug.Log("距离是 " + distanceRight);
        }
       
    }

    /// <summary>
    /// The item is destroyed only when InCamera reports it was in camera before and is not now, so
    /// an item that starts outside the view is kept.
    /// </summary>
    protected void CheckIsInCamera()
    {
        if (!itemObject.GetComponent<InCamera>().IsInCamera && itemObject.GetComponent<InCamera>().IsAlreadyInCamera)
        {
            item.Destroy(true);
        }
    }
}
