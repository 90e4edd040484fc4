/// <summary>
/// DLC ownership. Nothing in this program owns the DLC, so it stays locked.
/// </summary>
public static class DLC
{
    public static bool isLock = true;
}
