/// <summary>
/// BattleUI imports this with "using static" and uses nothing from it.
/// </summary>
public static class ConfigUtils
{
}
