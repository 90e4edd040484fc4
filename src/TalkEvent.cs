/// <summary>
/// Read-only story line row. Choice is the command run after the line ("O(n)", "J(n)", "B(n)",
/// "I(n)", "E"); an optional line offers Content1/Content2 with the commands Choice1/Choice2.
/// </summary>
public class TalkEvent
{
    private int id;
    /// <summary>
    /// Ties the line to a TalkData through its EventId, not its Id; TalkController gathers an
    /// event's lines by this value.
    /// </summary>
    private int eventId;
    /// <summary>
    /// Position within the event: an event starts at its lowest Order, and an O(n) command jumps to
    /// the line whose Order is n.
    /// </summary>
    private int order;
    private string name;
    private string character;
    private string background;
    private bool isShake;
    private string content;
    /// <summary>
    /// Audio ids that TalkController plays as bgm, talk and sound each time this line becomes
    /// current.
    /// </summary>
    private int bgm;
    private int voice;
    private int sound;
    private bool isOptional;
    /// <summary>
    /// TalkController.ReceviceEvent takes these commands as types 0 to 4 in the order O, J, B, I,
    /// E, with n as its num.
    /// </summary>
    private string choice;
    private string content1;
    private string choice1;
    private string content2;
    private string choice2;
    private int insertType;
    private string insert;
    private int appearanceMode;

    /// <summary>
    /// Stores each column as given, with no parsing or checks, so the command strings stay raw
    /// text.
    /// </summary>
    public TalkEvent(int id, int eventId, int order, string name, string character, string background, bool isShake, string content, int bgm, int voice, int sound, bool isOptional, string choice, string content1, string choice1, string content2, string choice2, int insertType, string insert, int appearanceMode)
    {
        this.id = id;
        this.eventId = eventId;
        this.order = order;
        this.name = name;
        this.character = character;
        this.background = background;
        this.isShake = isShake;
        this.content = content;
        this.bgm = bgm;
        this.voice = voice;
        this.sound = sound;
        this.isOptional = isOptional;
        this.choice = choice;
        this.content1 = content1;
        this.choice1 = choice1;
        this.content2 = content2;
        this.choice2 = choice2;
        this.insertType = insertType;
        this.insert = insert;
        this.appearanceMode = appearanceMode;
    }

    /// <summary>
    /// Every getter is read-only, so a loaded line cannot be edited after construction.
    /// </summary>
    public int Id { get => id; }
    public int EventId { get => eventId; }
    public int Order { get => order; }
    public string Name { get => name; }
    public string Character { get => character; }
    public string Background { get => background; }
    public bool IsShake { get => isShake; }
    public string Content { get => content; }
    public int Bgm { get => bgm; }
    public int Voice { get => voice; }
    public int Sound { get => sound; }
    public bool IsOptional { get => isOptional; }
    public string Choice { get => choice; }
    public string Content1 { get => content1; }
    public string Choice1 { get => choice1; }
    public string Content2 { get => content2; }
    public string Choice2 { get => choice2; }
    public int InsertType { get => insertType; }
    public string Insert { get => insert; }
    public int AppearanceMode { get => appearanceMode; }
}
