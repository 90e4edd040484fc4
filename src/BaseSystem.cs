/*
 * Base game-system lifecycle: Init sets IsInit, Release clears it, Update is an empty overridable
 * per-frame hook.
 */
using UnityEngine;


public abstract class BaseSystem 
{
    protected bool isInit;
    public bool IsInit
    {
        get
        {
            return isInit;
        }
    }
    public virtual void Init() {
        isInit = true;
    }

    public virtual void Update(){

    }

    public virtual void Release() {
        isInit = false;
    }
}
