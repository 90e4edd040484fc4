/*
 * Shows the FlowerLeft and FlowerRight RotateFeiBiao children under Back, spinning at speed 3,
 * while the pointer is over this UI element. On exit and in Awake they are hidden with speed 0.
 * Awake must find both children, since every other method uses them.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class FlowerController : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{
    RotateFeiBiao flowerLeft;
    RotateFeiBiao flowerRight;
    public void Awake()
    {
        flowerLeft = transform.Find("Back").Find("FlowerLeft").GetComponent<RotateFeiBiao>();
        flowerRight = transform.Find("Back").Find("FlowerRight").GetComponent<RotateFeiBiao>();
        SetFlowerSpeed(0);
        SetActive(false);
    }
    public void OnPointerEnter(PointerEventData eventData)
    {
        SetFlowerSpeed(3);
        SetActive(true);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        Reset();
    }
    public void SetActive(bool isActive)
    {
        flowerLeft.gameObject.SetActive(isActive);
        flowerRight.gameObject.SetActive(isActive);
    }

    public void Reset() {
        SetFlowerSpeed(0);
        SetActive(false);
    }

    public void SetFlowerSpeed(float speed)
    {
        flowerRight.speed = speed;
        flowerLeft.speed = speed;
    }
}
