/*
 * Holds one skill effect row as fixed values read through getters. The constructor maps
 * normalSpeed and speedUp to StartSpeed and AddSpeed, and builds Start and End as Vector2 from
 * integer coordinates.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Read-only skill effect row: Num items of Refresh_Item, Interval ms apart. A programmed path
/// (IsAnimie false) flies Program from Start to End; an animated one loads the Fly_patch prefab,
/// AnimSpacing s between its children. RandomGroup, when not 0, picks a SkillRandom area.
/// </summary>
public class SkillEffectData
{
    private int id;
    private string name;
    private string content;
    private int refresh_Item;
    private int num;
    /// <summary>
    /// Skill.Update counts down in ms and adds this after each emit: with 100 and 40 ms frames the
    /// first item leaves at once, the countdown goes 60, 20, -20, and the second leaves on the
    /// third frame. At 0 all remaining items leave in one frame.
    /// </summary>
    private int interval;
    private float startSpeed;
    private float addSpeed;
    private bool isAnimie;
    private string fly_patch;
    private List<int> program;
    private Vector2 start;
    private Vector2 end;
    private float angle;
    private int animNum;
    private float animSpacing;
    private float itemScale;
    /// <summary>
    /// 0 means no random area; a group with no SkillRandom rows also falls back to Start, as
    /// Skill.GetStart returns Start on an empty area list.
    /// </summary>
    private int randomGroup;

    public SkillEffectData(int id, string name, string content, int refresh_Item, int num, int interval, float normalSpeed, float speedUp, bool isAnimie, string fly_patch, List<int> program, int startX, int startY, int endX, int endY, float angle, int animNum, float animSpacing, float itemScale, int randomGroup)
    {
        this.id = id;
        this.name = name;
        this.content = content;
        this.refresh_Item = refresh_Item;
        this.num = num;
        this.interval = interval;
        startSpeed = normalSpeed;
        addSpeed = speedUp;
        this.isAnimie = isAnimie;
        this.fly_patch = fly_patch;
        this.program = program;
        // Skill.GetStart returns start unless a random area is picked, while End is passed
        // unchanged to CreateItem as the target.
        start = new Vector2(startX, startY);
        end = new Vector2(endX, endY);
        this.angle = angle;
        this.animNum = animNum;
        this.animSpacing = animSpacing;
        this.itemScale = itemScale;
        this.randomGroup = randomGroup;
    }

    public int Id { get => id; }
    public string Name { get => name; }
    public string Content { get => content; }
    public int Refresh_Item { get => refresh_Item; }
    public int Num { get => num; }
    public int Interval { get => interval; }
    public float StartSpeed { get => startSpeed; }
    public float AddSpeed { get => addSpeed; }
    public bool IsAnimie { get => isAnimie; }
    public string Fly_patch { get => fly_patch; }
    public List<int> Program { get => program; }
    public Vector2 Start { get => start; }
    public Vector2 End { get => end; }
    public float Angle { get => angle; }
    public int AnimNum { get => animNum; }
    public float AnimSpacing { get => animSpacing; }
    public float ItemScale { get => itemScale; }
    public int RandomGroup { get => randomGroup; }
}
