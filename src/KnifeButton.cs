using DG.Tweening;
using UnityEngine;

/// <summary>
/// 选刀栏中的一把刀。UpOrDown升起或放下，只在状态改变时移动。
/// 选刀栏每帧先升起离鼠标最近的一把，再放下上一把（常是同一把），所以同一帧里升起优先。
/// </summary>
public class KnifeButton : MonoBehaviour
{
    private const float upHeight = 30;

    private BaseKnife knife;
    private float downY;
    private bool isUp;
    private int upFrame = -1;//最近一次要求升起的帧

    public BaseKnife Knife { get => knife; }

    public void Init(BaseKnife knife)
    {
        this.knife = knife;
        Init();
    }

    public void Init()
    {
        downY = transform.localPosition.y;
        isUp = false;
    }

    public void UpOrDown(bool up)
    {
        if (up)
        {
            upFrame = Time.frameCount;
        }
        else if (upFrame == Time.frameCount)
        {
            return;
        }
        if (isUp == up)
        {
            return;
        }
        isUp = up;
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
