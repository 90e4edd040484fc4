/*
 * Holds the game's shared state as static fields, so any class reaches the current player, enemy,
 * level, talk and interaction without passing them along. The dictionaries map row ids to
 * read-only rows, and Player and Enemy read them in their constructors, so the tables must be
 * filled before the save is loaded or a fight begins.
 */
using System.Collections.Generic;

/// <summary>
/// 全局数据. The tables are filled by AttrFactory (a null table is built on the next
/// CreateCommonData); the rest is the state of the running game.
/// </summary>
public static class CommonData
{
    public static Player player;
    /// <summary>
    /// Null between fights, since CharacterSystem.Release clears it; Player.SetPlayerUseKnife and
    /// AddEnemyMessage test it for null before use.
    /// </summary>
    public static Enemy enemy;
    public static Level level;
    public static Interact interact;
    //当前剧情行与剧情
    public static TalkEvent talkEvent;
    public static TalkData talkData;
    //暂停中
    public static bool isZiDan;
    public static bool isBoWen;
    //运镜中
    public static bool isCameraTime;
    //1 全屏, 2 窗口
    public static int screenType;
    //各类音量, set by AudioController and SetUI
    public static Dictionary<SoundType, float> soundAudio;

    public static Dictionary<int, EnemyAttr> EnemyAttrDic;
    public static Dictionary<int, PlayerAttr> PlayerAttrDic;
    /// <summary>
    /// Enemy and Player scan every value here and match rows by Broke_id against Hit_point_group;
    /// when two rows share a Broke_id, the enemy keeps only the first one found.
    /// </summary>
    public static Dictionary<int, ClothAttr> ClothAttrDic;
    public static Dictionary<int, LevelData> LevelDataDic;
    public static Dictionary<int, ItemAttr> ItemDataDic;
    public static Dictionary<int, ItemEffect> ItemEffectDic;
    public static Dictionary<int, KnifeAttr> KnifeAttrDic;
    public static Dictionary<int, KnifeEffect> KnifeEffectDic;
    public static Dictionary<int, EffectData> EffectDic;
    public static Dictionary<int, SoundAttr> SoundUIDic;
    public static Dictionary<int, SoundData> SoundDic;
    public static Dictionary<int, CamData> CamDic;
    public static Dictionary<int, SkillData> SkillDic;
    public static Dictionary<int, SkillEffectData> SkillEffectDic;
    public static Dictionary<int, SkillRandom> SkillRandomDic;
    public static Dictionary<int, TalkEvent> TalkEventDic;
    public static Dictionary<int, TalkData> TalkDic;
    public static Dictionary<int, InteractionData> InteractionDic;
    public static Dictionary<int, InteractFaction> InteractFactionDic;
    public static Dictionary<int, InteractionEvent> InteractionEventDic;
    public static Dictionary<int, SpecialEffect> SpecialDic;
    public static Dictionary<int, EndData> EndDataDic;
    public static Dictionary<int, EndEvent> EndEventDic;
}
