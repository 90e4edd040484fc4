/// <summary>
/// Read-only player level row: the level reached at Exp, with its Damage and max hp (BaseHp).
/// </summary>
public class PlayerAttr
{
    private int id;
    private int level;
    private int exp;
    private int damage;
    private int baseHp;

    public PlayerAttr(int id, int level, int exp, int damage, int hp)
    {
        this.id = id;
        this.level = level;
        this.exp = exp;
        this.damage = damage;
        baseHp = hp;
    }

    public int Id { get => id; }
    public int Level { get => level; }
    public int Exp { get => exp; }
    public int Damage { get => damage; }
    public int BaseHp { get => baseHp; }
}
