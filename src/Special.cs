using UnityEngine;

/// <summary>
/// 子弹的特殊效果: UseSpecial shows the effect of the same id (if any) for SpecialEffect.Time
/// seconds; 9006 and 9010 also sway the camera for that time, and Update ends the sway.
/// </summary>
public class Special
{
    private CameraZhengDong zhengDong;
    private float huangTimer;//摇晃剩余秒数

    public void UseSpecial(int specialId, Vector3 position)
    {
        if (!CommonData.SpecialDic.TryGetValue(specialId, out SpecialEffect special))
        {
            return;
        }
        CreateEffect(specialId, position, special.Time);
        if (specialId == 9006 || specialId == 9010)
        {
            // 摇晃的是主相机的子相机 (it copies the main camera's size)
            zhengDong = Camera.main.transform.GetChild(0).GetComponent<CameraZhengDong>();
            zhengDong.huang = true;
            huangTimer = Mathf.Max(huangTimer, special.Time);
        }
    }

    public void Update()
    {
        if (huangTimer <= 0)
        {
            return;
        }
        huangTimer -= Time.deltaTime;
        if (huangTimer <= 0)
        {
            zhengDong.huang = false;
            zhengDong.HuangEnd();
        }
    }

    /// <summary>
    /// 在position处显示EffectData特效，time秒后删除 (nothing for an unknown id)
    /// </summary>
    public static void CreateEffect(int effectId, Vector3 position, float time)
    {
        if (!CommonData.EffectDic.TryGetValue(effectId, out EffectData data))
        {
            return;
        }
        GameObject effect = FactoryManager.AssetFactory.LoadEffectPrefab(data.Res_name);
        if (effect == null)
        {
            return;
        }
        effect.transform.SetParent(GameObject.Find("Effect").transform, false);
        effect.transform.position = position;
        Object.Destroy(effect, time);
    }
}
