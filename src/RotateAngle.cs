using UnityEngine;

/// <summary>
/// 朝向移动方向: turns the object about z so its x axis points the way it moved last frame.
/// </summary>
public class RotateAngle : MonoBehaviour
{
    private Vector3 lastPosition;

    private void Start()
    {
        lastPosition = transform.position;
    }

    private void Update()
    {
        Vector3 move = transform.position - lastPosition;
        lastPosition = transform.position;
        if (move.x != 0 || move.y != 0)
        {
            transform.eulerAngles = new Vector3(0, 0, Mathf.Atan2(move.y, move.x) * Mathf.Rad2Deg);
        }
    }
}
