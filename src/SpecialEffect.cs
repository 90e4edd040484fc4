using System.Collections.Generic;

/// <summary>
/// Read-only special row (an item's special, e.g. the camera sway of 9006/9010): lasts Time s.
/// </summary>
public class SpecialEffect
{
    private int id;
    private string content;
    private float time;
    private List<int> num;

    public SpecialEffect(int id, string content, float time, List<int> num)
    {
        this.id = id;
        this.content = content;
        this.time = time;
        this.num = num;
    }

    public int Id { get => id; }
    public string Content { get => content; }
    public float Time { get => time; }
    public List<int> Num { get => num; }
}
