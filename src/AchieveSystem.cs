/*
 * Wraps Steam user stats for achievements and does nothing when SteamManager is not initialized.
 * One path unlocks an achievement by name directly. The other adds to an integer stat and unlocks
 * the achievement once that stat reaches a threshold. Both store stats afterwards.
 */
using Steamworks;
using UnityEngine;

public class AchieveSystem : BaseSystem
{
    /// <summary>
    /// Scratch value that GetStat fills and the next lines reuse.
    /// </summary>
    int item;

    public AchieveSystem() {
        if (!SteamManager.Initialized) { return; }
        SteamUserStats.RequestCurrentStats();
    }

    public void UnlockAchievements(string achiName) {
        if (!SteamManager.Initialized) { return; }
        bool isNow = SteamUserStats.SetAchievement(achiName);
        Debug.Log("解锁成就" + achiName + "结果" + isNow);
        SteamUserStats.StoreStats();
    }

    /// <summary>
    /// Example: the stat is at 8, num is 2 and maxNum is 10, giving 10, which unlocks the
    /// achievement.
    /// </summary>
    public void UnlockAchievements(string achiName,string itemName,int num,int maxNum)
    {
        if (!SteamManager.Initialized)
        {
            return;
        }
        Debug.Log("读取结果 ：" + SteamUserStats.GetStat(itemName, out item));
        item += num;
        bool result = SteamUserStats.SetStat(itemName, item);
        Debug.Log("写入结果 ： " + result);
        CheckAchievements(achiName,itemName, item, maxNum);
        SteamUserStats.StoreStats();
    }

    private void CheckAchievements(string achiName, string itemName, int itemNow, int maxNum) {
        if (!SteamManager.Initialized) { return; }
        Debug.Log("成就完成率" + achiName + " 参数" + itemName + " " + itemNow + "/" + maxNum);
        if (itemNow >= maxNum) {
            UnlockAchievements(achiName);
        }
    }
}
