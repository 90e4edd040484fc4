using System.Collections.Generic;

/// <summary>
/// Read-only skill (wave) row: Group lists the SkillEffectData ids it fires, Sound plays with it.
/// </summary>
public class SkillData
{
    private int id;
    private string name;
    private string content;
    private List<int> group;
    private List<int> special;
    private int sound;

    public SkillData(int id, string name, string content, List<int> group, List<int> special, int sound)
    {
        this.id = id;
        this.name = name;
        this.content = content;
        this.group = group;
        this.special = special;
        this.sound = sound;
    }

    public int Id { get => id; }
    public string Name { get => name; }
    public string Content { get => content; }
    public List<int> Group { get => group; }
    public List<int> Special { get => special; }
    public int Sound { get => sound; }
}
