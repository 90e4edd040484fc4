/*
 * Destroys this object on its first trigger contact, 3D or 2D, with anything carrying one of the
 * hitTags. Before that, it spawns a Hit_ZiYan effect at its position under the Effect object,
 * lasting 0.3 s. One tag list serves both physics systems, holding both the plain tags and their
 * 2D-suffixed forms.
 */
using System.Collections.Generic;
using UnityEngine;

public class ZiYanScript : MonoBehaviour
{
    List<string> hitTags;
    public void Start()
    {
        hitTags = new List<string>();
        hitTags.Add("ClothPoint");
        hitTags.Add("Item");
        hitTags.Add("ShengGuang");
        hitTags.Add("ProccessPoint");
        hitTags.Add("ClothPoint2D");
        hitTags.Add("Item2D");
        hitTags.Add("ShengGuang2D");
        hitTags.Add("ProccessPoint2D");
    }

    public void OnTriggerEnter(Collider other)
    {
        if (hitTags.Contains(other.tag))
        {
            CreateEffect();
        }
    }

    public void OnTriggerEnter2D(Collider2D collision)
    {
        if (hitTags.Contains(collision.tag))
        {
            CreateEffect();
        }
    }

    private void CreateEffect()
    {
        GameObject effect = FactoryManager.AssetFactory.LoadEffectPrefab("HitCloth/Hit_ZiYan");
        effect.transform.SetParent(GameObject.Find("Effect").transform,false);
        effect.transform.position = transform.position;
        Destroy(effect, 0.3f);
        Destroy(gameObject);
    }

}
