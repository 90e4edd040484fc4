/*
 * Copies the parent camera's orthographic size onto this camera every frame. While huang is true,
 * it bobs the camera vertically on a sine wave: huangPing sets the speed and huangFu the height.
 */
using UnityEngine;
using DG.Tweening;

public class CameraZhengDong : MonoBehaviour
{
    public float huangPing = 2;
    public float huangFu = 2;
    public bool huang = false;
    float huangTime = 0;
    float sinNum = 0;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        SetSize();
        Huang();
    }
    public void Huang()
    {
        if (huang)
        {
            // With huangPing 2 and huangFu 2, after about 0.785 s the phase reaches 1.57, so sin
            // is 1 and y peaks at 2.
            huangTime += Time.deltaTime * huangPing;
            sinNum = Mathf.Sin(huangTime);
            transform.localPosition = new Vector3(0, sinNum * huangFu, 0);
        }
        else
        {
            // Resetting the phase makes the next bob start at sin(0), the centre. This branch
            // leaves the position alone, and HuangEnd tweens it back to the origin.
            huangTime = 0;
            sinNum = 0;
        }
    }

    public void SetSize()
    {
        transform.GetComponent<Camera>().orthographicSize = transform.parent.GetComponent<Camera>().orthographicSize;
    }

    public void HuangEnd()
    {
        transform.DOLocalMove(new Vector3(0,0,0), 0.2f);
    }

}
