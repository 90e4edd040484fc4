/*
 * Abstract UI panel base that keeps its UIManager; Init, Update, Release and SetPanelActive are
 * empty virtual hooks.
 */
using UnityEngine;

public abstract class BaseUI 
{
    protected UIManager manager;
    public BaseUI(UIManager manager) {
        this.manager = manager;
    }

    public virtual void Init(params object[] args) { 
    }

    public virtual void Update() { }

    public virtual void Release() { 
    }

    public virtual void SetPanelActive(bool isActive) { 
    }
}
