/// <summary>
/// 衣服类型; values are the table codes of AttrFactory.GetClothType.
/// </summary>
public enum ClothType
{
    none = 0,
    normal = 1,
    wake = 2,
}
