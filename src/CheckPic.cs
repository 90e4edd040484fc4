/*
 * Plays a short squash on the parent when an object with a KnifeEvent enters a 2D or 3D trigger.
 * The parent's scale tweens to 0.9 in 0.05 s, then back to 1 in 0.1 s. isDown blocks further
 * squashes until the return tween completes, and IsDown exposes it.
 */
using DG.Tweening;
using UnityEngine;

public class CheckPic : MonoBehaviour
{
    private bool isDown = true;
    public bool IsDown {
        get { return isDown; }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (isDown)
        {
            if (collision.GetComponent<KnifeEvent>() != null)
            {
                isDown = false;
                transform.parent.DOScale(Vector3.one * 0.9f, 0.05f).OnComplete(ReBackNormal);
            }
        }
    }
    private void OnTriggerEnter(Collider other)
    {
        if (isDown)
        {
            if (other.GetComponent<KnifeEvent>() != null)
            {
                isDown = false;
                transform.parent.DOScale(Vector3.one * 0.9f, 0.05f).OnComplete(ReBackNormal);
            }
        }
    }

    private void ReBackNormal()
    {
        transform.parent.DOScale(Vector3.one, 0.1f).OnComplete(()=> { isDown = true; });
    }
}
