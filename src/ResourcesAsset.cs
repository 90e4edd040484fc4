using UnityEngine;

/// <summary>
/// 资源工厂: loads assets from Resources by path. The prefab loaders return a new instance, or null
/// when no prefab is there.
/// </summary>
public class ResourcesAsset
{
    public Sprite LoadSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    public Texture2D LoadTexture2D(string path)
    {
        return Resources.Load<Texture2D>(path);
    }

    public AudioClip LoadAudioClip(string path)
    {
        return Resources.Load<AudioClip>(path);
    }

    public RuntimeAnimatorController LoadAnimator(string path)
    {
        return Resources.Load<RuntimeAnimatorController>(path);
    }

    public GameObject LoadEffectPrefab(string path)
    {
        return LoadPrefab(path);
    }

    public GameObject LoadItemPrefab(string path)
    {
        return LoadPrefab(path);
    }

    private GameObject LoadPrefab(string path)
    {
        GameObject prefab = Resources.Load<GameObject>(path);
        if (prefab == null)
            return null;
        return Object.Instantiate(prefab);
    }
}
