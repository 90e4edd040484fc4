using System.Collections;
using UnityEngine;

/// <summary>
/// 子弹的特殊效果: UseSpecial shows the effect of the same id (if any) for SpecialEffect.Time
/// seconds; 9006 and 9010 also sway the camera for that time. Update ends the sway; the camera
/// also runs it while swaying, since ItemController stops calling Update when the fight stops or
/// the closing stroke begins.
/// </summary>
public class Special
{
    private CameraZhengDong zhengDong;
    private float huangEndTime;//摇晃结束时间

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
            bool started = !zhengDong.huang;
            zhengDong.huang = true;
            huangEndTime = Mathf.Max(huangEndTime, Time.time + special.Time);
            if (started)
            {
                zhengDong.StartCoroutine(Huang());
            }
        }
    }

    public void Update()
    {
        if (zhengDong != null && zhengDong.huang && Time.time >= huangEndTime)
        {
            zhengDong.huang = false;
            zhengDong.HuangEnd();
        }
    }

    private IEnumerator Huang()
    {
        while (zhengDong.huang)
        {
            yield return null;
            Update();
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
