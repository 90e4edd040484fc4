/*
 * Base for the drawing input handlers. Start finds the EnemyCamera, which converts screen input to
 * world points, and the Effect object that spawned effects are parented to, so Start must run
 * before any input hook. Every base hook is empty except ClearMainLine, which stops all of this
 * component's coroutines.
 */
using UnityEngine;

public class DrawBase : MonoBehaviour
{
    protected bool isCanDraw = true;
    protected GameObject effectParent;
    protected Camera useCamera;
    // Start is called before the first frame update
    public virtual void Start()
    {
        useCamera = GameObject.Find("EnemyCamera").GetComponent<Camera>();
        effectParent = GameObject.Find("Effect");
    }

    public virtual void ClearMainLine()
    {
        StopAllCoroutines();
    }

    public virtual void ClearViceLine()
    {

    }

    public virtual void UpdateDrawingCollider()
    {

    }

    

    public virtual void UpdateMouseButtonDown(Vector3 InputPosition)
    {
    }

    public virtual void UpdateMouseButton(Vector3 InputPosition)
    {
        
    }

    public virtual void UpdateMouseUp(Vector3 InputPosition)
    {
    }

    public virtual void SetLinePrefab(string linePrefab)
    {
    }
}
