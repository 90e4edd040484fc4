/*
 * Holds one save's progress and settings as public fields; the constructor builds a fresh save and
 * needs CommonData.KnifeAttrDic filled first.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// 存档数据，由LoadAndSave以JSON保存。新存档只拥有编号最小的刀，四个音量为满格。
/// </summary>
public class PlayerData
{
    public List<int> knifeIndexList;//已拥有的刀
    public int useKnife;//当前使用的刀
    public int exp;
    public List<int> accessLevelIds;//已通关的关卡
    public Dictionary<int, int> talkResult;//对话事件id：选项（1或2）
    public List<int> endResult;//已解锁的结局
    public Dictionary<int, List<string>> alreadyAccessBoss;//boss id：已破坏的受击点名
    public float bgm;
    public float backAudio;
    public float effectAudio;
    public float talkAudio;
    public int checkJieJu;//已查看的结局数
    public int checkKnife;//已查看的刀数

    public PlayerData()
    {
        // Min throws on an empty knife table; the lowest knife id is both the one in use and the
        // only one owned.
        useKnife = CommonData.KnifeAttrDic.Keys.Min();
        knifeIndexList = new List<int>() { useKnife };
        accessLevelIds = new List<int>();
        talkResult = new Dictionary<int, int>();
        endResult = new List<int>();
        alreadyAccessBoss = new Dictionary<int, List<string>>();
        bgm = 10;
        backAudio = 8;
        effectAudio = 8;
        talkAudio = 8;
    }
}
