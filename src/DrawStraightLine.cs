/*
 * Turns a quick straight swipe into a knife effect. A press records the world start point and
 * opens a 0.5 s window. If, while held, the pointer gets more than 0.5 world units from the start,
 * the swipe direction is turned into an angle and the current knife's effect is spawned once.
 * Release or the timeout ends the attempt. Only knife ids 201, 206 and 207 get a placement and
 * lifetime; other effects are parented but left as loaded.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DrawStraightLine : DrawBase
{
    /// <summary>
    /// True only between a press and the first of three events: an effect being spawned, a release,
    /// or the 0.5 s timeout.
    /// </summary>
    bool down;
    Vector3 startPosition;

    // Start is called before the first frame update
    public override void Start()
    {
        base.Start();
    }

    public override void UpdateMouseButtonDown(Vector3 InputPosition)
    {
        base.UpdateMouseButtonDown(InputPosition);
        if (!isCanDraw)
        {
            return;
        }
        if (!CommonData.player.CurrentKnife.IsCanUse)
        {
            return;
        }
        down = true;
        startPosition = useCamera.ScreenToWorldPoint(InputPosition);
        // If the distance is not reached, WaitNextPoint cancels the swipe after 0.5 s; an earlier
        // press's wait is stopped first.
        StopAllCoroutines();
        StartCoroutine(WaitNextPoint());
    }

    public override void UpdateMouseButton(Vector3 InputPosition)
    {
        base.UpdateMouseButton(InputPosition);
        if (!isCanDraw)
        {
            return;
        }
        if (CommonData.enemy == null || CommonData.player == null)
        {

            return;
        }
        if (down)
        {
            Vector3 endPoint = useCamera.ScreenToWorldPoint(InputPosition);
            // For example, with a start of (0,0) and the pointer at (0.3,0.5), the distance is
            // about 0.58, which is over 0.5, so the effect fires at atan2(0.5,0.3), about 59
            // degrees.
            if (Vector3.Distance(startPosition, endPoint) > 0.5f)
            {
                // Stopping the timeout and clearing down makes one swipe produce exactly one
                // effect.
                StopAllCoroutines();
                down = false;
                Vector3 directionVector = endPoint - startPosition;
                float angle = Mathf.Atan2(directionVector.y, directionVector.x) * Mathf.Rad2Deg;
                CreateEffect(angle);
            }
        }

    }

    public void CreateEffect(float angle)
    {
        GameObject effect = FactoryManager.AssetFactory.LoadEffectPrefab("Knife/" + CommonData.player.CurrentKnife.Attr.Blade_name);
        effect.transform.SetParent(effectParent.transform);
        switch (CommonData.player.CurrentKnife.Attr.Id)
        {
            // Knife 201 is centred at the Effect parent's origin, rotated to the swipe angle and
            // then a further 90 degrees about z.
            case 201:
                effect.transform.localPosition = Vector3.zero;
                effect.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                effect.transform.localEulerAngles = new Vector3(effect.transform.localEulerAngles.x, effect.transform.localEulerAngles.y, effect.transform.localEulerAngles.z + 90);
                Destroy(effect, 0.5f);
                break;
            case 206:
                // Knife 206 rotates about x by the swipe angle. Its read-back Euler angles are
                // then rebuilt with y fixed at 90 and z at 0, and x is negated when the read-back
                // y is under 90.
                effect.transform.rotation = Quaternion.AngleAxis(angle, Vector3.right);
                Debug.Log("angleaxis is " + effect.transform.localEulerAngles);
                if (effect.transform.localEulerAngles.y < 90)
                {
                    effect.transform.localEulerAngles = new Vector3(-effect.transform.localEulerAngles.x, 90, 0);
                }
                else
                {
                    effect.transform.localEulerAngles = new Vector3(effect.transform.localEulerAngles.x, 90, 0);
                }
                // The effect starts at the swipe's start point, with its local z zeroed under the
                // Effect parent.
                effect.transform.position = startPosition;
                effect.transform.localPosition = new Vector3(effect.transform.localPosition.x, effect.transform.localPosition.y, 0);
                Destroy(effect, 0.3f);
                break;
            case 207:
                effect.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
                effect.transform.position = startPosition;
                effect.transform.localPosition = new Vector3(effect.transform.localPosition.x, effect.transform.localPosition.y, 0);
                Destroy(effect, 1.2f);
                break;
        }
    }

    public IEnumerator WaitNextPoint()
    {
        yield return new WaitForSeconds(0.5f);
        down = false;
    }

    public override void UpdateMouseUp(Vector3 InputPosition)
    {
        base.UpdateMouseUp(InputPosition);
        down = false;
    }
}
