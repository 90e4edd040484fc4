using UnityEngine;

/// <summary>
/// 刀的碰撞 (on knife effects and strokes). An item the current knife targets takes the knife's
/// Attack; a cloth point takes the player's Damage. Only in a fight.
/// </summary>
public class KnifeEvent : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        Hit(other.gameObject);
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        Hit(other.gameObject);
    }

    private void Hit(GameObject other)
    {
        if (!GameFacade.Instance.MIsGameing)
        {
            return;
        }
        // 子弹的2D碰撞体在子物体Item2D上
        BaseItem item = GameFacade.Instance.GetItem(other);
        if (item == null && other.transform.parent != null)
        {
            item = GameFacade.Instance.GetItem(other.transform.parent.gameObject);
        }
        KnifeAttr knife = CommonData.player.CurrentKnife.Attr;
        if (item != null)
        {
            if (knife.Target.Contains(item.Attr.Type))
            {
                item.Damage(knife.Attack);
            }
            return;
        }
        ClothPoint point = CommonData.enemy.GetClothPoint(other);
        if (point != null)
        {
            point.Damage(CommonData.player.Attr.Damage);
        }
    }
}
