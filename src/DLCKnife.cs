namespace DLCKnife
{
    /// <summary>
    /// Placeholder only: MainUI imports this namespace and uses nothing from it, and C# cannot
    /// import an empty namespace.
    /// </summary>
    internal static class DLCKnifeMarker
    {
    }
}
