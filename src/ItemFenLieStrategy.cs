/*
 * Strategy for the two halves made when an item with special 9004 dies. It clones the dying item's
 * parent, places the clone at the split point turned by addEuler, and halves the item's scale.
 * Each frame it then moves the clone straight along its own x axis unless it is dodging, counts
 * down a short invincibility, and destroys the clone once it leaves the camera.
 */
using UnityEngine;

public class ItemFenLieStrategy : ItemStrategy
{
    public ItemFenLieStrategy(Vector3 point, float addEuler, BaseItem item)
    {
        itemParent = GameObject.Instantiate(item.Strategy.ItemParent);
        itemParent.GetComponent<RotateAngle>().enabled = false;
        itemObject = itemParent.transform.GetChild(0).gameObject;
        itemParent.transform.SetParent(GameObject.Find("ItemParent").transform,false);
        itemParent.transform.position = point;
        itemParent.transform.eulerAngles = item.Strategy.ItemParent.transform.eulerAngles + new Vector3(0, 0, addEuler);
        itemObject.transform.localPosition = Vector3.zero;
        itemObject.transform.localScale = item.Strategy.ItemObject.transform.localScale / 2;

        //设置无敌时间，目的，防止计算出错误
        wudiTimer = 0.3f;


      
    }

    public override void ActiveUpdate()
    {
        base.ActiveUpdate();
        if (isMoveByNormal)
        {

            // Moves 4 units per second along the clone's rotated x axis, so the +120 and −120
            // degree halves fly apart.
            itemParent.transform.Translate(Vector3.right *4* Time.deltaTime, Space.Self);
        }
        CheckIsInCamera();
        if(wudiTimer > 0)
        {
            wudiTimer -= Time.deltaTime;
        }
    }


}
