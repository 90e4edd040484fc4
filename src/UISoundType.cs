/// <summary>
/// UI 音效类型; values are the table codes of AttrFactory.GetUISoundType.
/// </summary>
public enum UISoundType
{
    None = 0,
    Click = 1,
    Enter = 2,
    AnimStart = 3,
    AnimEnd = 4,
    EffectStart = 5,
    EffectEnd = 6,
}
