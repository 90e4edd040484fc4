/// <summary>
/// Read-only knife effect row.
/// </summary>
public class KnifeEffect
{
    private int id;
    private string content;
    private int number;

    /// <summary>
    /// Stores id, text and Number as given; this class gives Number no unit or range.
    /// </summary>
    public KnifeEffect(int id, string content, int number)
    {
        this.id = id;
        this.content = content;
        this.number = number;
    }

    public int Id { get => id; }
    public string Content { get => content; }
    public int Number { get => number; }
}
