/*
 * Immutable row of camera-move settings, set once in the constructor and read through getters.
 * CameraController keeps the rows whose Group equals the level's Camera_lens, keys them by
 * Cam_order and steps through them.
 */
using System.Collections.Generic;
using UnityEngine;

public class CamData 
{
    private int id;
    private int group;
    private string name;
    private int cam_order;
    /// <summary>
    /// Seconds to hold after the move completes, counted down by Time.deltaTime.
    /// </summary>
    private float dumpTime;
    /// <summary>
    /// How many times the step may be picked again once the ordered pass ends.
    /// </summary>
    private int loopTime;
    private float xPosition;
    private float yPosition;
    private float scale;
    /// <summary>
    /// Move duration in milliseconds: 1500 becomes a 1.5 s tween.
    /// </summary>
    private float speedTime;
    /// <summary>
    /// Keys are cloth point ids. The values become PreSkill, and only non-zero values go to the
    /// level's skill setup after a move.
    /// </summary>
    private Dictionary<int, int> show_points;
    private Dictionary<int, float> skillItems;

    public int Id
    {
        get
        {
            return id;
        }
    }

    public int Group
    {
        get
        {
            return group;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
    }

    public int Cam_order
    {
        get
        {
            return cam_order;
        }
    }

    public float DumpTime
    {
        get
        {
            return dumpTime;
        }
    }

    public float XPosition
    {
        get
        {
            return xPosition;
        }
    }

    public float YPosition
    {
        get
        {
            return yPosition;
        }
    }

    public float Scale
    {
        get
        {
            return scale;
        }
    }

    public float SpeedTime
    {
        get
        {
            return speedTime;
        }
    }

    public Dictionary<int, int> Show_points
    {
        get
        {
            return show_points;
        }
    }

    public Dictionary<int, float> SkillItems
    {
        get
        {
            return skillItems;
        }
    }

    public int LoopTime
    {
        get
        {
            return loopTime;
        }
    }

    public CamData(int id, int group, string name, int cam_order, float dumpTime,int loopTime, float xPosition, float yPosition, float scale, float speedTime, Dictionary<int, int> show_points, Dictionary<int, float> skillItems)
    {
        this.id = id;
        this.group = group;
        this.name = name;
        this.cam_order = cam_order;
        this.dumpTime = dumpTime;
        this.loopTime = loopTime;
        this.xPosition = xPosition;
        this.yPosition = yPosition;
        this.scale = scale;
        this.speedTime = speedTime;
        // Both dictionaries are kept by reference, so later changes made by the caller are visible
        // here.
        this.show_points = show_points;
        this.skillItems = skillItems;
    }

}
