/*
 * Runs the game through the GameRun harness in two xUnit facts. The first nulls, by reflection,
 * every public CommonData field whose name ends in "Dic", then has the attribute factory rebuild
 * the tables and checks one entry in each. The second follows the intro from its first frame: the
 * fades, a click that skips the video, the loading into the Main scene, and the title's fade-in.
 * Each fact starts from GameRun.New().
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using Xunit;

public class StartTests
{
    [Fact]
    public void AttrFactoryBuildsEveryTableFromTheShippedData()
    {
        GameRun.New();
        // Clearing the tables first means the asserts can pass only if CreateCommonData fills each
        // table itself. SetValue with a null target works only on static fields, so every matching
        // field is expected to be static.
        foreach (FieldInfo field in typeof(CommonData).GetFields())
            if (field.Name.EndsWith("Dic"))
                field.SetValue(null, null);

        FactoryManager.AttrFactory.CreateCommonData();

        Assert.Equal("Boss1", CommonData.EnemyAttrDic[1001].Res_name);
        Assert.Equal(new List<int> { 101, 102, 103 }, CommonData.EnemyAttrDic[1001].Hit_point_group);
        Assert.Equal(120, CommonData.PlayerAttrDic[2].BaseHp);
        Assert.Equal("Point101", CommonData.ClothAttrDic[101].HitPointPrefab);
        // HitPointPrefab holds a name while HitpointPre stays null, so the test expects the
        // factory to record the prefab's name without setting the prefab itself.
        Assert.Null(CommonData.ClothAttrDic[101].HitpointPre);
        Assert.Equal(new List<string> { "equip_202", "equip_203", "exp_100" }, CommonData.LevelDataDic[6000].First_reward);
        Assert.Equal("ShiZi", CommonData.ItemDataDic[501].Res_name);
        Assert.Equal(10, CommonData.ItemEffectDic[1].Damage);
        Assert.Equal(KnifeType.SlideConstLength, CommonData.KnifeAttrDic[201].Type);
        Assert.Equal(new List<int> { 701 }, CommonData.KnifeAttrDic[201].Effect);
        Assert.Equal("无", CommonData.KnifeEffectDic[701].Content);
        Assert.Equal("HitEffect", CommonData.EffectDic[601].Res_name);
        Assert.Equal("StageExit", CommonData.SoundUIDic[1].ControlName);
        Assert.Equal("knife_box", CommonData.SoundDic[5001].Res_name);
        Assert.Equal(120, CommonData.CamDic[1].YPosition);
        Assert.Equal(new List<int> { 401 }, CommonData.SkillDic[301].Group);
        Assert.Equal(3, CommonData.SkillEffectDic[401].Num);
        Assert.Equal(1, CommonData.SkillRandomDic[1].GroupId);
        Assert.Equal("O(2)", CommonData.TalkEventDic[100001].Choice);
        Assert.Equal(1000, CommonData.TalkDic[1000].EventId);
        Assert.Equal(3000, CommonData.InteractionDic[3000].EventEnd);
        Assert.Equal("Qin", CommonData.InteractFactionDic[3101].Interact);
        Assert.Equal("E", CommonData.InteractionEventDic[3201].Choice);
        Assert.Equal(1f, CommonData.SpecialDic[9001].Time);
        Assert.Equal(new List<int> { 6000 }, CommonData.EndDataDic[40000].LockLevel);
        Assert.Equal(50000, CommonData.EndEventDic[500001].EventId);
    }

    [Fact]
    public void IntroPlaysItsStagesAndAClickSkipsTheVideo()
    {
        GameRun.New();
        GameObject mianZe = GameObject.Find("MianZe");
        GameObject tutu = GameObject.Find("tutu");
        Image black = GameObject.Find("Black").GetComponent<Image>();
        VideoPlayer video = GameObject.Find("VideoImage").GetComponent<VideoPlayer>();
        // One frame lets the intro's start-up run before the first checks.
        GameRun.Frames(1);
        Assert.False(mianZe.activeSelf);
        Assert.False(Cursor.visible);

        // -2: the black cover fades out; -1: black again while the logo shows, then it hides; 0: fade out.
        GameRun.Until(() => black.color.a == 0, 1);
        // The Until calls run in order, so a stage that stalls fails at its own step rather than
        // at a later one.
        GameRun.Until(() => black.color.a == 1, 3);
        GameRun.Until(() => !tutu.activeSelf, 2);
        // 1: the video plays; a click ends it at once.
        GameRun.Until(() => video.frame == 0, 2);
        // The asserts straight after the click show that the skip takes effect within the click.
        // MianZe is already active and the video is still at frame 0.
        GameRun.Click();
        Assert.True(mianZe.activeSelf);
        Assert.Equal(0, video.frame);

        // 2 to 6: notices, loading, then the main menu.
        GameRun.Until(() => GameRun.Scene == "Main", 20);
        Assert.True(Cursor.visible);
        // The loading flag is still set on arrival. About 1.1 seconds later it is cleared and the
        // title's alpha has gone from 0 to 1.
        Assert.True(GameFacade.Instance.isLoad(0));
        Image title = GameObject.Find("BG_Name").GetComponent<Image>();
        Assert.Equal(0, title.color.a);
        GameRun.Seconds(1.1f);
        Assert.False(GameFacade.Instance.isLoad(0));
        Assert.Equal(1, title.color.a);
    }
}
