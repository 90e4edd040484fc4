/*
 * Holds shared static instances of AttrFactory and ResourcesAsset behind properties that any
 * caller can read or replace.
 */
using UnityEngine;

public class FactoryManager
{
    /// <summary>
    /// 属性工厂
    /// </summary>
    private static AttrFactory attrFactory = new AttrFactory();
    public static AttrFactory AttrFactory { get => attrFactory; set => attrFactory = value; }
    /// <summary>
    /// 资源工厂
    /// </summary>
    private static ResourcesAsset assetFactory = new ResourcesAsset();
    public static ResourcesAsset AssetFactory { get => assetFactory; set => assetFactory = value; }

}
