/// <summary>
/// 界面类型, in the order UIManager makes the panels.
/// </summary>
public enum UIType
{
    Start,
    Main,
    History,
    Stage,
    KnifeIntroduce,
    Battle,
    Talk,
    Interaction,
    Set,
    ZhuanJi,
}
