/*
 * Immutable UI sound entry whose getters expose its constructor values. AudioController picks the
 * entries whose Scene matches and joins Path and ControlName with no separator. A hierarchy path
 * therefore needs its trailing slash in Path: "Canvas/" plus "Start" gives "Canvas/Start".
 */
using UnityEngine;

public class SoundAttr
{
    private int id;
    private string content;
    private int resId;
    private int scene;
    private string path;
    /// <summary>
    /// Name of the UI object, appended to Path to locate it.
    /// </summary>
    private string controlName;
    private UISoundType type;
    /// <summary>
    /// Seconds; passed along with ResId and Type to the attached UIAudios component.
    /// </summary>
    private float delay;

    public SoundAttr(int id, string content, int resId, int scene, string path, string controlName, UISoundType type, float delay)
    {
        this.id = id;
        this.content = content;
        this.resId = resId;
        this.scene = scene;
        this.path = path;
        this.controlName = controlName;
        this.type = type;
        this.delay = delay;
    }

    public int Id
    {
        get
        {
            return id;
        }
    }

    public string Content
    {
        get
        {
            return content;
        }
    }

    public int Scene
    {
        get
        {
            return scene;
        }
    }

    public string Path
    {
        get
        {
            return path;
        }
    }

    public string ControlName
    {
        get
        {
            return controlName;
        }
    }

    public float Delay
    {
        get
        {
            return delay;
        }
    }

    public int ResId
    {
        get
        {
            return resId;
        }
    }

    public UISoundType Type
    {
        get
        {
            return type;
        }
    }
}
