/// <summary>
/// Read-only record of one ending event entry. Constructor arguments are stored unchanged and
/// exposed through properties: the owning EventId, its Order, a name, a content text, a voice id
/// and a choice string.
/// </summary>
public class EndEvent
{
    private int id;
    private int eventId;
    private int order;
    private string name;
    private string content;
    private int voice;
    private string choice;

    public EndEvent(int id, int eventId, int order, string name, string content, int voice, string choice)
    {
        this.id = id;
        this.eventId = eventId;
        this.order = order;
        this.name = name;
        this.content = content;
        this.voice = voice;
        this.choice = choice;
    }

    public int Id => id;
    public int EventId => eventId;
    public int Order => order;
    public string Name => name;
    public string Content => content;
    public int Voice => voice;
    public string Choice => choice;
}
