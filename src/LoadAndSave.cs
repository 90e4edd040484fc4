/*
 * Writes the player's save as JSON to one file under persistentDataPath and reads it back, falling
 * back to a fresh PlayerData when the file is absent.
 */
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// 存档读写：CommonData.player.Data以JSON保存在persistentDataPath下。
/// </summary>
public static class LoadAndSave
{
    private static string SavePath { get => Path.Combine(Application.persistentDataPath, "PlayerData.json"); }

    public static void Save()
    {
        // The folder is created first because WriteAllText throws when the directory is missing.
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(SavePath, JsonConvert.SerializeObject(CommonData.player.Data));
    }

    /// <summary>
    /// 没有存档时返回新存档。读入时替换构造函数填好的列表，不在其后追加。
    /// </summary>
    public static PlayerData Load()
    {
        if (!File.Exists(SavePath))
        {
            return new PlayerData();
        }
        return JsonConvert.DeserializeObject<PlayerData>(File.ReadAllText(SavePath),
            new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace });
    }
}
