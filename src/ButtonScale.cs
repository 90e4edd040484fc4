using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;

public class ButtonScale : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{
    private Vector3 normalSize;
    public float scaleSize;
    private void Awake()
    {
        // Captured once in Awake. OnPointerUp and Reset always return to this scale, so other
        // changes to localScale are overwritten.
        normalSize = transform.localScale;
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.Log("按下");
        // Uniform scale on all three axes, tweened over 0.2 s.
        transform.DOScale(scaleSize, 0.2f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        transform.DOScale(normalSize,0.2f);
    }

    public void Reset()
    {
        // Before Awake (the editor calls Reset on adding the component) there is no scale to return to.
        if (normalSize != Vector3.zero)
            transform.localScale = normalSize;
    }
}
