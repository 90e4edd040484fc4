// Stand-in for Steamworks.NET's SteamManager (the Steam start-up script): not Steam. See README.
// There is no Steam client here, so Initialized is false. Nothing in the game, the example or a
// setting sets it; only a test's own assignment may (for the achievement tests).
public static class SteamManager
{
    public static bool Initialized { get; set; }
}
