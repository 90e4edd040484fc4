/*
 * Checks whether this object's position falls inside the main camera's viewport, and remembers the
 * first time it does.
 */
using UnityEngine;

/// <summary>
/// 是否在屏幕内, by Camera.main.WorldToViewportPoint; IsAlreadyInCamera once it has been.
/// </summary>
public class InCamera : MonoBehaviour
{
    private bool isAlreadyInCamera;

    public bool IsInCamera
    {
        get
        {
            Vector3 v = Camera.main.WorldToViewportPoint(transform.position);
            bool isIn = v.x >= 0 && v.x <= 1 && v.y >= 0 && v.y <= 1;
            // This flag is set only by reading IsInCamera and is never cleared.
            isAlreadyInCamera |= isIn;
            return isIn;
        }
    }

    public bool IsAlreadyInCamera
    {
        get
        {
            return IsInCamera || isAlreadyInCamera;
        }
    }
}
