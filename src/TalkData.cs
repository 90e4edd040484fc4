/// <summary>
/// Read-only story event row; its lines are the TalkEvents with this EventId.
/// </summary>
public class TalkData
{
    private int id;
    private string remark;
    private int eventId;
    private int type;
    private string condition;

    public TalkData(int id, string remark, int eventId, int type, string condition)
    {
        this.id = id;
        this.remark = remark;
        this.eventId = eventId;
        this.type = type;
        this.condition = condition;
    }

    public int Id { get => id; }
    public string Remark { get => remark; }
    public int EventId { get => eventId; }
    public int Type { get => type; }
    public string Condition { get => condition; }
}
