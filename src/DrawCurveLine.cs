/*
 * Draws a trailing swipe line for the current knife and keeps a 2D polygon collider along it.
 * SetLinePrefab must run before drawing: it wraps the named object's first child as the main line,
 * and its second child as the vice line when there are exactly two. Each held-button call appends
 * one point and schedules removal of the oldest point 0.2 s later. Knife 205 mirrors each point
 * onto the vice line. UpdateDrawingCollider rebuilds the collider outlines from the current
 * points, and mouse up clears both lines.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Bundles one drawable line: its transform (retagged Knife, so Knife-tag trigger checks see it),
/// its LineRenderer, its PolygonCollider2D, an optional TuoWei trail child, and index, which is
/// kept one more than the renderer's point count.
/// </summary>
public class LineCombin
{
    public Transform lineTransform;
    public LineRenderer line;
    public PolygonCollider2D col;
    public int index;
    public GameObject tuoWei;

    public LineCombin(Transform lineTransform)
    {
        this.lineTransform = lineTransform;
        lineTransform.tag = "Knife";
        line = lineTransform.GetComponent<LineRenderer>();
        col = lineTransform.GetComponent<PolygonCollider2D>();
        index = 1;
        // Find returns null when there is no TuoWei child, so .gameObject throws and the catch
        // records that this line has no trail.
        try
        {
            tuoWei = lineTransform.Find("TuoWei").gameObject;
            tuoWei.SetActive(false);
        }
        catch (System.Exception e)
        {
            tuoWei = null;
        }
    }
}
// 绘制曲线
public class DrawCurveLine : DrawBase
{
    protected LineCombin lineCombinMain;
    protected LineCombin lineCombinVice;

    /// <summary>
    /// Effect object for knives 203 and 205, created on each press and destroyed when the main line
    /// is cleared.
    /// </summary>
    GameObject follower;
    /// <summary>
    /// Set on press and cleared by ClearMainLine; UpdateMouseButton ignores input until a press has
    /// been seen.
    /// </summary>
    bool isDown;

    #region 初始化
    public override void Start()
    {
        base.Start();
        isDown = false;
    }
    #endregion

    // 清空主线
    public override void ClearMainLine()
    {
        // The base call stops all coroutines, including pending DestroyLine and DestroyViceLine
        // trims, so none of them can shift points in the emptied line.
        base.ClearMainLine();
        isDown = false;
        if (follower != null)
        {
            Destroy(follower);
        }
        if (lineCombinMain != null)
        {
            if (lineCombinMain.tuoWei != null)
            {
                lineCombinMain.tuoWei.SetActive(false);
            }
            lineCombinMain.index = 1;
            lineCombinMain.line.positionCount = 0;
            // A path count of zero empties the collider, so a cleared line can no longer touch
            // anything.
            lineCombinMain.col.pathCount = 0;
        }
    }
    // 清空副线
    public override void ClearViceLine()
    {
        base.ClearViceLine();
        if (lineCombinVice != null)
        {
            if (lineCombinVice.tuoWei != null)
            {
                lineCombinVice.tuoWei.SetActive(false);
            }
            lineCombinVice.index = 1;
            lineCombinVice.line.positionCount = 0;
            lineCombinVice.col.pathCount = 0;
        }
    }
    // 更新线段碰撞器
    public override void UpdateDrawingCollider()
    {
        base.UpdateDrawingCollider();
        if (lineCombinMain != null)
        {
            // index is passed so AddCollider reads points index-2 down to 0, which is every point
            // currently in the renderer.
            AddCollider(lineCombinMain.index, lineCombinMain.line, lineCombinMain.col);
        }
        if (lineCombinVice != null)
        {
            AddCollider(lineCombinVice.index, lineCombinVice.line, lineCombinVice.col);
        }
    }

    #region 鼠标按下
    public override void UpdateMouseButtonDown(Vector3 InputPosition)
    {
        base.UpdateMouseButtonDown(InputPosition);


        // Knives 203 and 205 each load a follower prefab; other knives draw without one. It is
        // parked at local -100 on every axis until the first drag point moves it.
        switch (CommonData.player.CurrentKnife.Attr.Id)
        {
            case 203:
                follower = FactoryManager.AssetFactory.LoadEffectPrefab("LineFeiGong");
                break;
            case 205:
                follower = FactoryManager.AssetFactory.LoadEffectPrefab("LineShuangYan");
                break;
        }
        if (follower != null)
        {
            follower.transform.SetParent(GameObject.Find("LineParent").transform, false);
            follower.transform.localPosition = Vector3.one * -100;
        }
        isDown = true;
    }
    #endregion

    #region 鼠标按住
    public override void UpdateMouseButton(Vector3 InputPosition)
    {
        base.UpdateMouseButton(InputPosition);
        if (!isDown)
        {
            return;
        }
        if (lineCombinMain.tuoWei != null)
        {
            lineCombinMain.tuoWei.SetActive(true);
        }
        LineRenderer _line = lineCombinMain.line;
        if (!isCanDraw)
        {
            return;
        }
        Debug.Log("curretnplay " + !CommonData.player.CurrentKnife.IsCanUse);
        if (CommonData.player == null)
        {
            return;
        }
        if (!CommonData.player.CurrentKnife.IsCanUse)
        {
            return;
        }
        Vector3 worldPoint = useCamera.ScreenToWorldPoint(InputPosition);
        _line.startWidth = 1;
        _line.endWidth = 1;
        // Setting positionCount to index makes room for one point at slot index-1. For example,
        // the first call with index 1 gives count 1 and writes point 0, and index then becomes 2.
        _line.positionCount = lineCombinMain.index;
        Vector3 drawPoint = new Vector3(worldPoint.x, worldPoint.y, worldPoint.z + 10);
        _line.SetPosition(lineCombinMain.index - 1, drawPoint);
        if (lineCombinMain.tuoWei != null)
        {
            lineCombinMain.tuoWei.transform.position = drawPoint;
        }
        if (follower != null)
        {
            follower.transform.position = drawPoint;
            // The position is set in world space first, and then local z is zeroed so the follower
            // lies in LineParent's plane.
            follower.transform.localPosition = new Vector3(follower.transform.localPosition.x, follower.transform.localPosition.y, 0);
        }

        lineCombinMain.index++;
        // Knife 205 also draws the vice line, offset one unit right and one unit up from each main
        // point.
        if (CommonData.player.CurrentKnife.Attr.Id == 205)
        {
            DrawViceLine(drawPoint + new Vector3(1, 1, 0));
        }
        // Each point schedules its own removal after 0.2 s, so at one point per frame the line
        // keeps about 0.2 s of movement (about 12 points at 60 fps).
        StartCoroutine("DestroyLine");
    }

    public void DrawViceLine(Vector3 point)
    {
        if (lineCombinVice != null)
        {
            if (lineCombinVice.tuoWei != null)
            {
                lineCombinVice.tuoWei.SetActive(true);
            }
        }
        LineRenderer _line = lineCombinVice.line;
        _line.startWidth = 1;
        _line.endWidth = 1;
        _line.positionCount = lineCombinVice.index;
        if (lineCombinVice.tuoWei != null)
        {
            lineCombinVice.tuoWei.transform.position = point;
        }
        _line.SetPosition(lineCombinVice.index - 1, point);
        lineCombinVice.index++;
        StartCoroutine("DestroyViceLine");
    }
    #endregion

    public override void SetLinePrefab(string linePrefab)
    {
        base.SetLinePrefab(linePrefab);
        // transform.Find searches this object's children by name; the named child's children are
        // the actual line objects.
        Transform _lineTransform = transform.Find(linePrefab);
        lineCombinMain = new LineCombin(_lineTransform.GetChild(0));
        // Exactly two children means there is a vice line. Otherwise the vice slot is set to null,
        // so ClearViceLine and UpdateDrawingCollider skip it.
        if (_lineTransform.childCount == 2)
        {
            lineCombinVice = new LineCombin(_lineTransform.GetChild(1));
        }
        else
        {
            lineCombinVice = null;
        }
    }

    #region 鼠标抬起
    public override void UpdateMouseUp(Vector3 InputPosition)
    {
        base.UpdateMouseUp(InputPosition);
        ClearMainLine();
        ClearViceLine();
    }
    #endregion

    #region 移动线段
    public IEnumerator DestroyLine()
    {
        yield return new WaitForSeconds(0.2f);

        // index > 1 means at least one point remains, so a trim that fires after the line was
        // cleared does nothing.
        if (lineCombinMain.index > 1)
        {
            // Shifts every point one slot toward the start, dropping point 0, the oldest; for
            // example, A,B,C becomes B,C and the count drops from 3 to 2.
            for (int i = 0; i < lineCombinMain.line.positionCount - 1; i++)
            {
                lineCombinMain.line.SetPosition(i, lineCombinMain.line.GetPosition(i + 1));
            }
            lineCombinMain.line.positionCount = lineCombinMain.line.positionCount - 1;
            lineCombinMain.index--;
        }
    }

    public IEnumerator DestroyViceLine()
    {
        yield return new WaitForSeconds(0.2f);

        if (lineCombinVice.index > 1)
        {
            for (int i = 0; i < lineCombinVice.line.positionCount - 1; i++)
            {
                lineCombinVice.line.SetPosition(i, lineCombinVice.line.GetPosition(i + 1));
            }
            lineCombinVice.line.positionCount = lineCombinVice.line.positionCount - 1;
            lineCombinVice.index--;
        }
    }
    #endregion


    public void AddCollider(int pointIndex, LineRenderer _line, PolygonCollider2D _col)
    {
        if (_col == null)
        {
            return;
        }

        List<Vector3> pointList3 = new List<Vector3>();
        List<Vector2> pointList2;
        if (pointIndex > 1)
        {

            // Points are read newest first, so for index 4 the list gets points 2, 1, 0.
            for (int i = pointIndex - 2; i >= 0; i--)
            {
                pointList3.Add(_line.GetPosition(i));
            }
        }
        pointList2 = GetColliderPath(_line, pointList3);
        // An empty path (zero or one point, since one point has no segment) disables the collider;
        // otherwise a single path holds the outline.
        if (pointList2.Count == 0)
        {
            _col.pathCount = 0;
            _col.enabled = false;
        }
        else
        {
            _col.pathCount = 1;
            _col.enabled = true;
        }
        _col.SetPath(0, pointList2.ToArray());

        
    }

    // 获取碰撞体顶点
    public List<Vector2> GetColliderPath(LineRenderer _line, List<Vector3> pointList3)
    {
        List<Vector2> pointList2 = new List<Vector2>();

        if (_line == null)
        {
            return pointList2;
        }

        // The outline's width is 0.3 of the line's start width; at the width of 1 set while
        // drawing, that puts each side 0.15 from the centre.
        float ScaleWidthRatio = _line.startWidth * 0.3f;
        if (pointList3.Count == 0)
        {
            return pointList2;
        }
        for (int i = 0; i < pointList3.Count; i++)
        {
            // Converting Vector3 to Vector2 drops z, so the outline lies in the xy plane.
            pointList2.Add(pointList3[i]);
        }
        List<Vector2> pathList = new List<Vector2>();
        for (int i = 1; i < pointList2.Count; ++i)
        {
            // For each segment, the perpendicular of the step from point i to point i-1 offsets
            // point i-1 to both sides. The down offsets are prepended and the up offsets appended,
            // so one closed polygon wraps the line. For example, points (0,0),(1,0) give
            // (1,-0.15),(0,-0.15),(0,0.15),(1,0.15).
            Vector2 vertical = Vector3.Cross(pointList2[i - 1] - pointList2[i], Vector3.forward).normalized;
            Vector2 upOffset = pointList2[i - 1] + 0.5f * ScaleWidthRatio * vertical;
            Vector2 downOffset = pointList2[i - 1] - 0.5f * ScaleWidthRatio * vertical;
            pathList.Insert(0, downOffset);
            pathList.Add(upOffset);
            // The final point has no following segment, so it reuses the last segment's
            // perpendicular.
            if (i == pointList2.Count - 1)
            {
                upOffset = pointList2[i] + 0.5f * ScaleWidthRatio * vertical;
                downOffset = pointList2[i] - 0.5f * ScaleWidthRatio * vertical;
                pathList.Insert(0, downOffset);
                pathList.Add(upOffset);
            }
        }
        return pathList;
    }
}
