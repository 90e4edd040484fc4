/*
 * Spawns the current knife's blade effect at the pressed world point on mouse down, provided
 * drawing is allowed, a player exists and the knife is usable. The effect goes under the Effect
 * object with its local z set to 0; knife id 202's effect is destroyed after 0.3 s.
 */
using UnityEngine;
public class DrawClick : DrawBase
{

    public override void UpdateMouseButtonDown(Vector3 InputPosition)
    {
        base.UpdateMouseButtonDown(InputPosition);
        if (!isCanDraw)
        {
            return;
        }
        if (CommonData.player == null)
        {
            return;
        }
        if (!CommonData.player.CurrentKnife.IsCanUse)
        {
            return;
        }
        CreateEffect(useCamera.ScreenToWorldPoint(InputPosition));
    }

    public void CreateEffect(Vector3 position)
    {
        GameObject effect = FactoryManager.AssetFactory.LoadEffectPrefab("Knife/" + CommonData.player.CurrentKnife.Attr.Blade_name);
        if (CommonData.player.CurrentKnife.Attr.Id == 202)
        {
            Destroy(effect, 0.3f);
        }
		effect.transform.SetParent(effectParent.transform);
        effect.transform.position = position;
        effect.transform.localPosition = new Vector3(effect.transform.localPosition.x, effect.transform.localPosition.y, 0);
    }
}
