using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On first contact with any listed tag, this spawns a 0.3 s hit effect at its own position and
/// destroys itself.
/// </summary>
public class ZiYanScript : MonoBehaviour
{
    List<string> strs;
    public void Start()
    {
        strs = new List<string>();
        strs.Add("ClothPoint");
        strs.Add("Item");
        strs.Add("ShengGuang");
        strs.Add("ProccessPoint");
        strs.Add("ClothPoint2D");
        strs.Add("Item2D");
        strs.Add("ShengGuang2D");
        strs.Add("ProccessPoint2D");
    }

    public void OnTriggerEnter(Collider other)
    {
        if (strs.Contains(other.tag))
        {
            CreateEffect();
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (strs.Contains(collision.tag))
        {
            CreateEffect();
        }
    }

    private void CreateEffect()
    {
        GameObject New = FactoryManager.AssetFactory.LoadEffectPrefab("HitCloth/Hit_ZiYan");
        // The effect is parented without keeping its world position, then moved explicitly onto
        // this object.
        New.transform.SetParent(GameObject.Find("Effect").transform,false);
        New.transform.position = transform.position;
        Destroy(New, 0.3f);
        Destroy(gameObject);
    }

}
