using UnityEngine;

/// <summary>
/// 旋转: spins the object about z by speed degrees a frame (at 60 frames a second, unscaled, so it
/// also turns in the pause menu).
/// </summary>
public class RotateFeiBiao : MonoBehaviour
{
    public float speed;

    private void Update()
    {
        transform.localEulerAngles = transform.localEulerAngles + new Vector3(0, 0, speed * 60 * Time.unscaledDeltaTime);
    }
}
