/*
 * Strategy for items placed under a parent GameObject given to the constructor. CreateObject sets
 * the item's speed to its start speed, loads the item prefab under that parent, scales it, and
 * adds InCamera to the prefab and InCamera and Event2D to its Item2D child. Each update destroys
 * the item once it leaves the camera.
 */
using File = System.IO.File;
using System.IO;
using UnityEngine;

public class ItemAnimProgramStraegy : ItemStrategy
{
    public ItemAnimProgramStraegy(GameObject go)
    {
        itemParent = go;
    }

    public override void CreateObject(string resName, float size)
    {
        base.CreateObject(resName, size);
        item.CurrentSpeed = item.StartSpeed;
        itemObject = FactoryManager.AssetFactory.LoadItemPrefab("ItemPrefab/" + resName);
        itemObject.name = resName;
        itemObject.transform.SetParent(itemParent.transform,false);

        itemObject.AddComponent<InCamera>();
        itemObject.transform.Find("Item2D").gameObject.AddComponent<InCamera>();
        itemObject.transform.Find("Item2D").gameObject.AddComponent<Event2D>();


        itemObject.transform.localScale = new Vector3(size, size, size);
    }

    public override void ActiveUpdate()
    {
        base.ActiveUpdate();
        CheckIsInCamera();
    }
}
