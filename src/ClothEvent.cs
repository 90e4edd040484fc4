/*
 * Tracks which objects tagged Item overlap this 3D trigger and writes to the ClothPoint's IsCover
 * each frame, setting it true while any remain. Init must run first, because it supplies the point
 * and creates the list that the trigger callbacks fill.
 */
using System.Collections.Generic;
using UnityEngine;

public class ClothEvent : MonoBehaviour
{
    ClothPoint point;
    List<GameObject> itemList;
    public void Init(ClothPoint point)
    {
        this.point = point;
        itemList = new List<GameObject>();
    }
    public void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Item")
        {
            if(!itemList.Contains(other.gameObject))
            itemList.Add(other.gameObject);
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "Item")
        {
            if (itemList.Contains(other.gameObject))
                itemList.Remove(other.gameObject);
        }
    }

    public void Update()
    {
        if(point == null)
        {
            return;
        }
        // Walking backwards keeps the indices valid while removing entries whose objects have been
        // destroyed, which Unity's overloaded null check reports as null.
        for(int i= itemList.Count-1;i>=0;i--)
        {
            if (itemList[i] == null)
            {
                itemList.RemoveAt(i);
            }
        }
        if(itemList.Count == 0)
        {
            point.IsCover = false;
        }
        else
        {
            point.IsCover = true;
        }
    }

    public void Destroy()
    {
        itemList.Clear();
    }
}
