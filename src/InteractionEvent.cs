/// <summary>
/// Read-only interaction line row; the lines of one EventId run by Order.
/// </summary>
public class InteractionEvent
{
    private int id;
    private int eventId;
    /// <summary>
    /// Orders lines within one EventId; nothing here rejects two lines that share both EventId and
    /// Order, so the caller decides their order.
    /// </summary>
    private int order;
    private string content;
    private int voice;
    /// <summary>
    /// Kept as raw text; this class does not parse it.
    /// </summary>
    private string choice;

    public InteractionEvent(int id, int eventId, int order, string content, int voice, string choice)
    {
        this.id = id;
        this.eventId = eventId;
        this.order = order;
        this.content = content;
        this.voice = voice;
        this.choice = choice;
    }

    public int Id { get => id; }
    public int EventId { get => eventId; }
    public int Order { get => order; }
    public string Content { get => content; }
    public int Voice { get => voice; }
    public string Choice { get => choice; }
}
