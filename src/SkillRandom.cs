using UnityEngine;

/// <summary>
/// Read-only random area row: a rectangle from Start to End; GroupId is what a skill's RandomGroup
/// names.
/// </summary>
public class SkillRandom
{
    private int id;
    private Vector2 start;
    private Vector2 end;
    private int groupId;

    public SkillRandom(int id, Vector2 start, Vector2 end, int groupId)
    {
        this.id = id;
        this.start = start;
        this.end = end;
        this.groupId = groupId;
    }

    public int Id { get => id; }
    public Vector2 Start { get => start; }
    public Vector2 End { get => end; }
    public int GroupId { get => groupId; }
}
