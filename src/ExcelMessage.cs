/*
 * Reads each game data table from a binary file in the StreamingAssets DataConfig folder and
 * parses it with the generated parser of that table's array type. Every public getter names one
 * file, loads all its bytes through ReadDataConfig and hands them to Parser.ParseFrom. AttrFactory
 * then walks the Items of each result. Nothing is cached here, so every call reopens and reparses
 * its file.
 */
using System.IO;
using UFramework;

/// <summary>
/// All members are static, so no instance is needed.
/// </summary>
public class ExcelMessage
{
    /// <summary>
    /// 获取玩家属性数据
    /// </summary>
    /// <returns></returns>
    public static PLAYERDATA_ARRAY GetPlayerDataArray()
    {
        // A missing file makes File.Open throw before parsing, so one absent table stops
        // AttrFactory at that builder.
        byte[] bytes = ReadDataConfig("playerdata.bin");

        return PLAYERDATA_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取敌人所有数据
    /// </summary>
    /// <returns></returns>
    public static MONSTER_BASE_DATA_ARRAY GetMonsterArray()
    {
        byte[] bytes = ReadDataConfig("monster_base_data.bin");

        return MONSTER_BASE_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取衣服伤害数据
    /// </summary>
    /// <returns></returns>
    public static MONSTER_HIT_POINT_ARRAY GetClothArray()
    {
        byte[] bytes = ReadDataConfig("monster_hit_point.bin");

        return MONSTER_HIT_POINT_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取关卡数据
    /// </summary>
    /// <returns></returns>
    public static STAGEDATA_ARRAY GetLevelArray()
    {
        byte[] bytes = ReadDataConfig("stagedata.bin");

        return STAGEDATA_ARRAY.Parser.ParseFrom(bytes);
    }

    /// <summary>
    /// 获取技能数据
    /// </summary>
    /// <returns></returns>
    public static COMBAT_SKILL_DATA_ARRAY GetSkillArray()
    {
        byte[] bytes = ReadDataConfig("combat_skill_data.bin");

        return COMBAT_SKILL_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取技能效果数据
    /// </summary>
    /// <returns></returns>
    public static COMBAT_SKILL_EFFECT_ARRAY GetSkillEffectArray()
    {
        byte[] bytes = ReadDataConfig("combat_skill_effect.bin");

        return COMBAT_SKILL_EFFECT_ARRAY.Parser.ParseFrom(bytes);

    }
    /// <summary>
    /// 获取破坏物品基础属性数据
    /// </summary>
    /// <returns></returns>
    public static ITEM_BASE_DATA_ARRAY GetItemArray()
    {
        byte[] bytes = ReadDataConfig("item_base_data.bin");

        return ITEM_BASE_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取破坏物品表现数据
    /// </summary>
    /// <returns></returns>
    public static ITEM_EFFECT_DATA_ARRAY GetItemEffectArray()
    {
        byte[] bytes = ReadDataConfig("item_effect_data.bin");

        return ITEM_EFFECT_DATA_ARRAY.Parser.ParseFrom(bytes);
    }

    /// <summary>
    /// 获取刀片基础属性数据
    /// </summary>
    /// <returns></returns>
    public static EQUIP_BASE_DATA_ARRAY GetKnifeArray()
    {
        byte[] bytes = ReadDataConfig("equip_base_data.bin");

        return EQUIP_BASE_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取破坏刀片属性数据
    /// </summary>
    /// <returns></returns>
    public static EQUIP_EFFECT_DATA_ARRAY GetKnifeEffectArray()
    {
        byte[] bytes = ReadDataConfig("equip_effect_data.bin");

        return EQUIP_EFFECT_DATA_ARRAY.Parser.ParseFrom(bytes);
    }

    /// <summary>
    /// 获取特效数据
    /// </summary>
    /// <returns></returns>
    public static EFFECTDATA_ARRAY GetEffectArray()
    {
        byte[] bytes = ReadDataConfig("effectdata.bin");

        return EFFECTDATA_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取音效数据
    /// </summary>
    /// <returns></returns>
    public static SOUNDDATA_ARRAY GetSoundArray()
    {
        byte[] bytes = ReadDataConfig("sounddata.bin");

        return SOUNDDATA_ARRAY.Parser.ParseFrom(bytes);
    }
    public static SOUND_UI_DATA_ARRAY GetUISoundArray()
    {
        byte[] bytes = ReadDataConfig("sound_ui_data.bin");

        return SOUND_UI_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    /// <summary>
    /// 获取镜头数据
    /// </summary>
    /// <returns></returns>
    public static CAMDATA_ARRAY GetCameraArray()
    {
        byte[] bytes = ReadDataConfig("camdata.bin");
        return CAMDATA_ARRAY.Parser.ParseFrom(bytes);
    }
    public static EVENT_BASE_DATA_ARRAY GetEventBaseArray()
    {
        byte[] bytes = ReadDataConfig("event_base_data.bin");

        return EVENT_BASE_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    public static EVENT_CONTENGT_DATA_ARRAY GetEventContentArray()
    {
        // The file name must match the file on disk exactly as spelled here.
        byte[] bytes = ReadDataConfig("event_contengt_data.bin");

        return EVENT_CONTENGT_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    public static INTERACTION_DATA_ARRAY GetInteractionDataArray()
    {
        byte[] bytes = ReadDataConfig("interaction_data.bin");

        return INTERACTION_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    public static INTERACTION_FUNCTION_ARRAY GetInteractionFunctionDataArray()
    {
        byte[] bytes = ReadDataConfig("interaction_function.bin");

        return INTERACTION_FUNCTION_ARRAY.Parser.ParseFrom(bytes);
    }
    public static INTERACTION_EVENT_ARRAY GetInteractionEventArray()
    {
        byte[] bytes = ReadDataConfig("interaction_event.bin");

        return INTERACTION_EVENT_ARRAY.Parser.ParseFrom(bytes);
    }
    public static SPECIALDATA_ARRAY GetSpecialArray()
    {
        byte[] bytes = ReadDataConfig("specialdata.bin");

        return SPECIALDATA_ARRAY.Parser.ParseFrom(bytes);
    }
    public static COMBAT_SKILL_RANDOM_ARRAY GetSkillRandom()
    {
        byte[] bytes = ReadDataConfig("combat_skill_random.bin");

        return COMBAT_SKILL_RANDOM_ARRAY.Parser.ParseFrom(bytes);
    }
    public static END_DATA_ARRAY GetEndDataArray()
    {
        byte[] bytes = ReadDataConfig("end_data.bin");

        return END_DATA_ARRAY.Parser.ParseFrom(bytes);
    }
    public static END_EVENT_ARRAY GetEndEventArray()
    {
        byte[] bytes = ReadDataConfig("end_event.bin");

        return END_EVENT_ARRAY.Parser.ParseFrom(bytes);

    }





    /// <summary>
    /// Reads the whole file into one buffer sized from the stream length, then closes the stream.
    /// It returns null only when GetDataFileStream returns null, which happens for a null or empty
    /// name.
    /// </summary>
    private static byte[] ReadDataConfig(string fileName)
    {
        FileStream fs = GetDataFileStream(fileName);
        if (fs != null)
        {
            byte[] bytes = new byte[fs.Length];
            fs.Read(bytes, 0, (int)fs.Length);
            fs.Close();

            return bytes;
        }

        return null;
    }

    private static FileStream GetDataFileStream(string fileName)
    {
        // A null or empty name is rejected before the path is built. Any other name is opened
        // directly.
        if (fileName == null || fileName.Length <= 0) return null;

        // The path is the StreamingAssets folder, then "/DataConfig/", then the name.
        // FileMode.Open never creates a file and throws when the file does not exist.
        return File.Open(UnityEngine.Application.streamingAssetsPath + "/DataConfig/" + fileName, FileMode.Open);
    }
}
