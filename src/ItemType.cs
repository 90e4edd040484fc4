/// <summary>
/// 道具类型; values are the table codes of AttrFactory.GetItemType.
/// </summary>
public enum ItemType
{
    None = 0,
    Hinder = 1,
    Damage = 2,
}
