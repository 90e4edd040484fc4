/// <summary>
/// 刀片类型 (how the knife draws); values are the table codes of AttrFactory.GetKnifeType.
/// </summary>
public enum KnifeType
{
    None = 0,
    Slide = 1,
    Drag = 2,
    Click = 3,
    SlideConstLength = 4,
}
