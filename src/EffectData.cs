/// <summary>
/// Read-only effect row; Res_name names the effect prefab.
/// </summary>
public class EffectData
{
    private int id;
    private string name;
    private string content;
    private string res_name;

    /// <summary>
    /// Stores the values as given with no checks, so an empty Res_name is passed on unchanged to
    /// whatever loads the prefab.
    /// </summary>
    public EffectData(int id, string name, string content, string res_name)
    {
        this.id = id;
        this.name = name;
        this.content = content;
        this.res_name = res_name;
    }

    public int Id { get => id; }
    public string Name { get => name; }
    public string Content { get => content; }
    public string Res_name { get => res_name; }
}
