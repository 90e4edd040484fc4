/*
 * Moves this object from t1 to t2 along a chain of arcs, one per entry in hudu. Start cuts the
 * straight line between the two local positions into equal segments and derives a sag for each
 * segment from its hudu value. Update then slerps across the current segment around a lowered
 * centre and moves to the next segment on arrival, until all segments are done.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ArcPathMover : MonoBehaviour
{
    public GameObject t1;
    public GameObject t2;
    /// <summary>
    /// One curvature factor per segment; the length sets how many segments the line is cut into.
    /// </summary>
    public float[] hudu;
    Vector3 startPosition;
    Vector3 endPosition;
    int currentDuan = 0;
    private List<float> duanDu;
    private List<Vector3> duanList;
    float timer = 0;
    public float startSpeed;
    public float addSpeed;
    float currentSpeed;
    float currentAddSpeed;

    // Start is called before the first frame update
    public void Start()
    {
        currentSpeed = 0;
        duanDu = new List<float>();
        duanList = new List<Vector3>();

        for (int i = 0; i <= hudu.Length; i++)
        {
            duanList.Add(Yun(i));
        }

        for (int i = 0; i < duanList.Count - 1; i++)
        {
            float tempDis = Vector3.Distance(duanList[i], duanList[i + 1]);
            Debug.Log(tempDis + " dis is");
            // Example: three 300-unit segments, Screen.width 1500 and hudu 2 give 2 * 0.2 * 10/3 ≈
            // 1.33, which lowers the arc centre by about 133 units.
            duanDu.Add(hudu[i] * (tempDis / Screen.width) * (10.0f / hudu.Length));
            Debug.Log("duan" + duanDu[i]);
        }

        currentAddSpeed = 0;
    }

    // Update is called once per frame
    void Update()
    {
        UpdateYun();
    }

    void UpdateYun()
    {
        if (currentDuan > hudu.Length - 1)
        {
            return;
        }
        timer += Time.deltaTime;
        currentSpeed = Mathf.Clamp(currentSpeed + currentAddSpeed + timer * 0.25f * hudu.Length *startSpeed/100, 0, 1);
        Vector3 center = (duanList[currentDuan] + duanList[currentDuan + 1]) * 0.5f;
        center -= new Vector3(0, duanDu[currentDuan] * 100, 0);

        Vector3 dis1 = duanList[currentDuan] - center;
        Vector3 dis2 = duanList[currentDuan + 1] - center;
        transform.localPosition = Vector3.Slerp(dis1, dis2, currentSpeed);
        transform.localPosition += center;

        // Speed is clamped to 1, so the slerp lands on the segment end and this test passes. The
        // next segment then restarts with a speed that grows with elapsed time.
        if (Vector3.Distance(duanList[currentDuan + 1], transform.localPosition) <= 0.01f)
        {
            currentDuan++;
            
            currentSpeed = timer * 0.25f *  addSpeed / 100 * currentDuan;
        }

        currentAddSpeed += addSpeed * Time.deltaTime / 100;

    }

    Vector3 Yun(int i) {
        Debug.Log(Vector3.Distance(t1.transform.position, t2.transform.position));
        float distance = Vector3.Distance(t2.transform.localPosition, t1.transform.localPosition);
        Vector3 dir = (t2.transform.localPosition - t1.transform.localPosition).normalized;
        float tempDis = distance * (i / (hudu.Length * 1.0f));
        return dir * tempDis + t1.transform.localPosition;
    }
}
