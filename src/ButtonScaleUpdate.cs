/*
 * Pulses the object's scale back and forth between 1 and 0.8, with each half-second tween's
 * completion starting the opposite tween.
 */
using DG.Tweening;
using UnityEngine;

public class ButtonScaleUpdate : MonoBehaviour
{
    private void Start()
    {
        ToSmall();
    }

    public void ToBig()
    {
        transform.DOScale(Vector3.one, 0.5f).OnComplete(ToSmall);
    }

    public void ToSmall()
    {
        transform.DOScale(Vector3.one * 0.8f, 0.5f).OnComplete(ToBig);
    }
}
