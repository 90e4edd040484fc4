/// <summary>
/// Read-only interaction (replayed scene) row: its functions are the InteractFaction rows of
/// InteractGroup; EventEnd is the story event to go back to; Bgm plays meanwhile.
/// </summary>
public class InteractionData
{
    private int id;
    private string remark;
    private int interactGroup;
    private int eventEnd;
    private int maxValue;
    private float minCam;
    private float maxCam;
    private int bgm;

    public InteractionData(int id, string remark, int interactGroup, int eventEnd, int maxValue, float minCam, float maxCam, int bgm)
    {
        this.id = id;
        this.remark = remark;
        this.interactGroup = interactGroup;
        this.eventEnd = eventEnd;
        this.maxValue = maxValue;
        this.minCam = minCam;
        this.maxCam = maxCam;
        this.bgm = bgm;
    }

    public int Id { get => id; }
    public string Remark { get => remark; }
    public int InteractGroup { get => interactGroup; }
    public int EventEnd { get => eventEnd; }
    public int MaxValue { get => maxValue; }
    public float MinCam { get => minCam; }
    public float MaxCam { get => maxCam; }
    public int Bgm { get => bgm; }
}
