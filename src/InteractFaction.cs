/// <summary>
/// Read-only interaction function row (one thing to touch in an interaction of this Group).
/// </summary>
public class InteractFaction
{
    private int id;
    private string remark;
    private int group;
    private string interact;
    private int unlockValue;
    private string interactIcon;
    /// <summary>
    /// Read through the property Event rather than EventId, so callers use that name.
    /// </summary>
    private int eventId;
    private int sound;
    private int rewardValue;

    /// <summary>
    /// Takes the values in table column order and stores them unchecked; unlockValue and
    /// rewardValue are plain ints, and no range is enforced here.
    /// </summary>
    public InteractFaction(int id, string remark, int group, string interact, int unlockValue, string interactIcon, int eventId, int sound, int rewardValue)
    {
        this.id = id;
        this.remark = remark;
        this.group = group;
        this.interact = interact;
        this.unlockValue = unlockValue;
        this.interactIcon = interactIcon;
        this.eventId = eventId;
        this.sound = sound;
        this.rewardValue = rewardValue;
    }

    public int Id { get => id; }
    public string Remark { get => remark; }
    public int Group { get => group; }
    public string Interact { get => interact; }
    /// <summary>
    /// Returned as given; this class never compares it with InteractionData.MaxValue.
    /// </summary>
    public int UnlockValue { get => unlockValue; }
    public string InteractIcon { get => interactIcon; }
    public int Event { get => eventId; }
    public int Sound { get => sound; }
    public int RewardValue { get => rewardValue; }
}
