namespace PalmGameFrameWork
{
    /// <summary>
    /// Placeholder only: BattleUI imports this namespace and uses nothing from it, and C# cannot
    /// import an empty namespace.
    /// </summary>
    internal static class PalmGameFrameWorkMarker
    {
    }
}
