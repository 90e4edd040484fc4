// Stand-in for Steamworks.NET's SteamUserStats: not Steam. See README.
// Keeps stats and achievements in memory for this process; no names are predefined:
// - Writes (RequestCurrentStats, SetAchievement, SetStat, StoreStats) return false and change
//   nothing while SteamManager.Initialized is false, as with no Steam client; otherwise true.
//   Any name is accepted.
// - GetStat returns false and 0 for a stat never set. Reads work whether or not Steam is initialized.
// - StoreStats stores the achievements set so far (GetStoredAchievement, stand-in only, for tests);
//   Reset (stand-in only) clears everything.
using System.Collections.Generic;

namespace Steamworks
{
    public static class SteamUserStats
    {
        static readonly Dictionary<string, int> stats = new Dictionary<string, int>();
        static readonly HashSet<string> achievements = new HashSet<string>();
        static HashSet<string> storedAchievements = new HashSet<string>();

        public static bool RequestCurrentStats() => SteamManager.Initialized;

        public static bool SetAchievement(string pchName)
        {
            if (!SteamManager.Initialized || pchName == null) return false;
            achievements.Add(pchName);
            return true;
        }

        public static bool SetStat(string pchName, int nData)
        {
            if (!SteamManager.Initialized || pchName == null) return false;
            stats[pchName] = nData;
            return true;
        }

        public static bool GetStat(string pchName, out int pData)
        {
            pData = 0;
            return pchName != null && stats.TryGetValue(pchName, out pData);
        }

        public static bool StoreStats()
        {
            if (!SteamManager.Initialized) return false;
            storedAchievements = new HashSet<string>(achievements);
            return true;
        }

        /// <summary>Stand-in only: whether the achievement was set when StoreStats last ran.</summary>
        public static bool GetStoredAchievement(string pchName) => pchName != null && storedAchievements.Contains(pchName);

        /// <summary>Stand-in only: forgets every stat and achievement (for tests).</summary>
        public static void Reset()
        {
            stats.Clear();
            achievements.Clear();
            storedAchievements.Clear();
        }
    }
}
