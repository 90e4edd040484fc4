/*
 * Raises a knife slot by upHeight or returns it to its rest height with a short DOTween move,
 * using the rest height recorded in Init.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 选刀栏中的一把刀。UpOrDown升起或放下，只在状态改变时移动。
/// </summary>
public class KnifeButton : MonoBehaviour
{
    private const float upHeight = 30;

    private BaseKnife knife;
    private float downY;
    private bool isUp;

    public BaseKnife Knife { get => knife; }

    public void Init(BaseKnife knife)
    {
        this.knife = knife;
        Init();
    }

    public void Init()
    {
        // Call this while the button is at rest, because the current y becomes downY; calling it
        // mid-tween records a raised height.
        downY = transform.localPosition.y;
        isUp = false;
    }

    public void UpOrDown(bool up)
    {
        if (isUp == up)
        {
            return;
        }
        isUp = up;
        // Killing the running tween first stops a quick up-then-down from leaving two tweens
        // moving y.
        transform.DOKill(false);
        transform.DOLocalMoveY(up ? downY + upHeight : downY, 0.1f);
    }

    /// <summary>
    /// 立即放下
    /// </summary>
    public void ResetDown()
    {
        isUp = false;
        transform.DOKill(false);
        transform.localPosition = new Vector3(transform.localPosition.x, downY, transform.localPosition.z);
    }
}
