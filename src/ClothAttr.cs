using System.Collections.Generic;

/// <summary>
/// Read-only cloth (hit) point row. HitPointPrefab names the hit point object; HitpointParent and
/// HitpointPre are null when empty, Subset and ObsuredCloths hold [""] then. Lock marks the red
/// point.
/// </summary>
public class ClothAttr
{
    private int id;
    private int broke_id;
    private string content;
    private ClothType type;
    private string hitPointPrefab;
    private int hp;
    private List<string> hitpointParent;
    private List<int> hitpointPre;
    private List<string> subset;
    private List<string> obsuredCloths;
    private bool isLock;

    public ClothAttr(int id, int broke_id, string content, ClothType type, string hitPointPrefab, int hp, List<string> hitpointParent, List<int> hitpointPre, List<string> subset, List<string> obsuredCloths, bool isLock)
    {
        this.id = id;
        this.broke_id = broke_id;
        this.content = content;
        this.type = type;
        this.hitPointPrefab = hitPointPrefab;
        this.hp = hp;
        this.hitpointParent = hitpointParent;
        this.hitpointPre = hitpointPre;
        this.subset = subset;
        this.obsuredCloths = obsuredCloths;
        this.isLock = isLock;
    }

    public int Id { get => id; }
    public int Broke_id { get => broke_id; }
    public string Content { get => content; }
    public ClothType Type { get => type; }
    public string HitPointPrefab { get => hitPointPrefab; }
    public int Hp { get => hp; }
    public List<string> HitpointParent { get => hitpointParent; }
    /// <summary>
    /// 需先破坏的点 (Broke_id)
    /// </summary>
    public List<int> HitpointPre { get => hitpointPre; }
    public List<string> Subset { get => subset; }
    public List<string> ObsuredCloths { get => obsuredCloths; }
    public bool Lock { get => isLock; }
}
