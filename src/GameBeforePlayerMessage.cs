/// <summary>
/// The player's level, damage and max hp before a fight; BattleUI's result panels compare with it.
/// </summary>
public struct GameBeforePlayerMessage
{
    public int level;
    public int damage;
    public int hp;

    public GameBeforePlayerMessage(int level, int damage, int hp)
    {
        this.level = level;
        this.damage = damage;
        this.hp = hp;
    }
}
