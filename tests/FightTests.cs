// Fight tests: stage 6000's fight, started from its story's B line as the game does.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Starts and plays stage 6000's fight; the test plays the physics engine's part.</summary>
public static class Fight
{
    /// <summary>From the main menu through stage 6000's talk into its fight; returns when the
    /// countdown has run (with play false, on the fight's first frame). build adds named scene content.</summary>
    public static void Start(Action build = null, bool play = true)
    {
        GameRun.ToMain();
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Fight")
                return;
            // Objects the scripts hide (GameObject.Find sees only active ones).
            foreach (string name in new[] { "DJS", "LosePanel", "WinPanel", "Next", "ExitWin", "Knife", "StopMask", "KnifeMask" })
                Scene[name] = GameObject.Find(name);
            build?.Invoke();
        };
        Story(play);
    }

    /// <summary>Stage 6000's story (as StageUI starts it) runs on to its choice; the first takes
    /// the B(1001) line.</summary>
    public static void Story(bool play = true)
    {
        GameFacade.Instance.StartTalk(6000);
        StandIn.SetKey(KeyCode.LeftControl, true);
        GameRun.Until(() => GameRun.Scene == "Talk" && CommonData.talkEvent?.Id == 100002, 10);
        GameRun.Seconds(1);
        StandIn.SetKey(KeyCode.LeftControl, false);
        GameObject.Find("Select/First").GetComponent<Button>().onClick.Invoke();
        GameRun.Until(() => GameRun.Scene == "Fight", 1);
        StandIn.Exceptions.Clear();
        if (!play)
            return;
        GameRun.Until(() => CommonData.isCameraTime, 5);
        GameRun.Until(() => !CommonData.isCameraTime, 6);
    }

    /// <summary>Breaks 101 and 102 and plays (cutting) until the closing stroke.</summary>
    public static void Close()
    {
        BreakPoints();
        Play(30, true, () => CommonData.enemy.IsStartDraw);
    }

    /// <summary>Breaks 101 and 102, the points before the last camera step.</summary>
    public static void BreakPoints()
    {
        foreach (string point in new[] { "101", "101", "102", "102", "102" })
            Touch(GameObject.Find("Boss1/Point" + point));
    }

    public static Dictionary<string, GameObject> Scene = new Dictionary<string, GameObject>();

    public static AudioSource Audio(AudioType type) => GameRun.Private<Dictionary<AudioType, AudioSource>>(
        GameRun.Private<AudioController>(GameFacade.Instance, "audioController"), "sourceDic")[type];

    public static List<BaseItem> Items => GameRun.Private<List<BaseItem>>(
        GameRun.Private<ItemController>(GameFacade.Instance, "itemController"), "itemList");

    /// <summary>A knife effect (its prefab carries KnifeEvent) touching other's 2D collider.</summary>
    public static void Touch(GameObject other, KnifeEvent knife = null)
    {
        knife = knife ?? new GameObject("Cut").AddComponent<KnifeEvent>();
        knife.SendMessage("OnTriggerEnter2D", other.GetComponent<Collider2D>() ?? other.AddComponent<BoxCollider2D>());
    }

    public static void Touch(BaseItem item, KnifeEvent knife = null) => Touch(item.ItemObject.transform.Find("Item2D").gameObject, knife);

    /// <summary>Plays on (until stop holds); when cut, a knife touches every item a few times a second.</summary>
    public static void Play(float seconds, bool cut = false, Func<bool> stop = null)
    {
        for (int i = 0; i < seconds * 60 && !(stop?.Invoke() ?? false); i++)
        {
            if (cut && i % 6 == 0)
                foreach (BaseItem item in Items.ToArray())
                    Touch(item);
            StandIn.Step();
        }
    }
}

public class FightTests
{
    [Fact]
    public void FightStartsWithFullBarsThenCountdownThenCameraSteps()
    {
        Fight.Start(play: false);
        GameRun.Frames(2);
        GameObject djs = Fight.Scene["DJS"];
        Assert.True(GameFacade.Instance.MIsGameing);
        Assert.Equal("Ground1", GameObject.Find("GroundSprite").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("bgm_fight", Fight.Audio(AudioType.bgm).clip.name);
        Assert.False(djs.activeSelf);

        // The load canvas goes, the camera intro plays, then the 4.5 s countdown.
        GameRun.Until(() => CommonData.isCameraTime, 5);
        GameRun.Until(() => djs.activeSelf, 2);
        Assert.Equal("countdown", Fight.Audio(AudioType.item).clip.name);
        foreach (string bar in new[] { "Hp", "Mp" })
        {
            Image image = GameObject.Find(bar).GetComponent<Image>();
            Assert.Equal(1, image.fillAmount);
            Assert.Equal("100/100", image.transform.parent.GetComponentInChildren<Text>().text);
        }
        GameRun.Seconds(4.4f);
        Assert.True(CommonData.isCameraTime);
        GameRun.Seconds(0.2f);
        Assert.False(djs.activeSelf);
        Assert.False(CommonData.isCameraTime);

        // Step 1 (1 s move to (0, 120), size 5), held 3 s, then step 2 (60, -40), size 6.
        Transform route = GameObject.Find("Route").transform;
        GameRun.Seconds(0.5f);
        Assert.InRange(route.position.y, 1, 119);
        GameRun.Seconds(0.6f);
        Assert.Equal(new Vector3(0, 120, -44), route.position);
        Assert.Equal(5, Camera.main.orthographicSize);
        Assert.Equal(new List<int> { 101 }, CommonData.level.GetCurrentCamData());
        GameRun.Seconds(2.8f);
        Assert.Equal(new Vector3(0, 120, -44), route.position);
        GameRun.Seconds(1.3f);
        Assert.Equal(new Vector3(60, -40, -44), route.position);
        Assert.Equal(6, Camera.main.orthographicSize);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void CameraLoopSkipsBrokenStepsHidesUsedOnesThenTheClosingPhaseBegins()
    {
        Fight.Start();
        GameObject p101 = GameObject.Find("Point101");
        Fight.Touch(p101);
        Fight.Touch(p101);
        Assert.True(CommonData.enemy.GetClothPoint(101).IsBroke);

        // Arrivals: steps 1 and 2, then the loop skips step 1 (its point is broken) and runs step 2
        // once more (LoopTime 1); then the script ends.
        List<int> arrivals = new List<int>();
        bool down = false;
        Fight.Play(30, true, () =>
        {
            if (CommonData.level.IsCameraMoveDown() != down && (down = !down))
                arrivals.Add(CommonData.level.GetCurrentCamData()[0]);
            return CommonData.enemy.DrawTime > 0;
        });
        Assert.Equal(new List<int> { 101, 102, 102 }, arrivals);
        Assert.True(CommonData.enemy.GetClothPoint(102).IsHide);
        Assert.False(GameObject.Find("Boss1/Point102").activeSelf);

        // DrawTime counts 2 s down, then the closing phase: items cleared, waves stopped.
        CommonData.level.SetSkill(new Dictionary<int, float> { { 302, 1700 } }, null);
        Fight.Play(1.9f);
        Assert.False(CommonData.enemy.IsStartDraw);
        Assert.Single(Fight.Items);
        Fight.Play(0.2f);
        Assert.True(CommonData.enemy.IsStartDraw);
        Fight.Play(3);
        Assert.Empty(Fight.Items);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void BreakingTheHeldStepsPointsMovesOnAtOnceAndAfterTheLastStepStartsTheClosing()
    {
        Fight.Start();
        GameRun.Until(() => CommonData.level.IsCameraMoveDown(), 2);
        Fight.Touch(GameObject.Find("Boss1/Point101"));
        Fight.Touch(GameObject.Find("Boss1/Point101"));
        Assert.False(CommonData.level.IsCameraMoveDown());
        Assert.Equal(new List<int> { 102 }, CommonData.level.GetCurrentCamData());

        GameRun.Until(() => CommonData.level.IsCameraMoveDown(), 2);
        Assert.Equal(0, CommonData.enemy.DrawTime);
        for (int i = 0; i < 3; i++)
            Fight.Touch(GameObject.Find("Boss1/Point102"));
        Assert.Equal(2, CommonData.enemy.DrawTime);
    }

    [Fact]
    public void WavesFireAtTheirTimesAndItemsFlyTheirPaths()
    {
        // The animated path prefab's children are its items' paths.
        Fight.Start(() =>
        {
            for (int i = 0; i < 3; i++)
                new GameObject("Path" + i).transform.SetParent(Resources.Load<GameObject>("FeiBiao").transform);
        });
        Func<int, List<BaseItem>> of = id => Fight.Items.Where(it => it.Skill.Data.Id == id).ToList();
        GameRun.Until(() => CommonData.level.IsCameraMoveDown(), 2);
        // Step 1: point 101's PreSkill 301 at once (3 stones 300 ms apart), wave 303 at 1000 ms.
        GameRun.Frames(1);
        Assert.Single(of(401));
        GameRun.Seconds(0.65f);
        Assert.Equal(3, of(401).Count);
        BaseItem stone = of(401)[0];
        Assert.Equal(0, stone.ItemObject.transform.position.y, 3);
        Assert.InRange(stone.ItemObject.transform.position.x, -1099, 1099);
        Assert.Empty(of(403));
        GameRun.Seconds(0.4f);
        Assert.Single(of(403));
        Assert.IsType<ItemAnimProgramStraegy>(of(403)[0].Strategy);
        Assert.Equal("Path0", of(403)[0].ItemParent.name);
        GameRun.Seconds(0.4f);
        Assert.Equal(new[] { "Path0", "Path1", "Path2" }, of(403).Select(it => it.ItemParent.name).OrderBy(n => n));

        // Step 2: bombs on arcs at 500 ms, random stones and a shield at 1500 ms.
        GameRun.Until(() => !CommonData.level.IsCameraMoveDown(), 3);
        GameRun.Until(() => CommonData.level.IsCameraMoveDown(), 2);
        GameRun.Seconds(0.45f);
        Assert.Empty(of(402));
        GameRun.Seconds(1);
        Vector3 bomb = of(402)[0].ItemObject.transform.position;
        Assert.True(Mathf.Abs(bomb.y - bomb.x * 200 / 1100) > 20, "off the chord: " + bomb);
        Assert.Empty(of(404));
        GameRun.Frames(4);
        Vector3 start = of(404)[0].ItemObject.transform.position;
        Assert.InRange(start.x, -1200, -1000);
        Assert.InRange(start.y, -400, 400);
        Assert.NotEqual(0, start.y);
        Assert.Single(of(410));
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void ItemsLeavingTheScreenHurtUntilTheFightIsLostThenAgainOrExit()
    {
        Fight.Start();
        SteamManager.Initialized = true;
        // The first stone leaves the screen: its ItemEffect damage, 10.
        GameRun.Until(() => CommonData.player.CurrentHp < 100, 10);
        Assert.Equal(90, CommonData.player.CurrentHp);
        GameRun.Frames(1);
        Assert.Equal("90/100", GameObject.Find("Hp").transform.parent.GetComponentInChildren<Text>().text);

        // At 0 hp: the failed reward, "die", the save; then the dissolve and the lose panel.
        GameRun.Until(() => !GameFacade.Instance.MIsGameing, 30);
        Assert.Equal(0, CommonData.player.CurrentHp);
        Assert.Equal(10, CommonData.player.Data.exp);
        Assert.True(Steamworks.SteamUserStats.GetStoredAchievement("die"));
        Assert.Equal(10, LoadAndSave.Load().exp);
        Material dissolve = GameObject.Find("AnimDong").GetComponent<Image>().material;
        GameObject lose = Fight.Scene["LosePanel"];
        GameRun.Seconds(0.5f);
        Assert.InRange(dissolve.GetFloat("_Rongjie_Power"), 0.3f, 0.7f);
        Assert.False(lose.activeSelf);
        GameRun.Seconds(0.6f);
        Assert.True(lose.activeSelf);

        // "Again" restarts the fight; "ExitLose" goes back to the main menu.
        GameObject.Find("Again").GetComponent<Button>().onClick.Invoke();
        GameRun.Frames(2);
        Assert.True(GameFacade.Instance.MIsGameing);
        Assert.Equal(100, CommonData.player.CurrentHp);
        GameRun.Until(() => !GameFacade.Instance.MIsGameing, 40);
        GameRun.Seconds(1.1f);
        GameObject.Find("ExitLose").GetComponent<Button>().onClick.Invoke();
        GameRun.Frames(2);
        Assert.Equal("Main", GameRun.Scene);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void ClothPointsTakeHitsWhenUncoveredAndBreakAtZero()
    {
        Fight.Start();
        Enemy enemy = CommonData.enemy;
        GameObject p101 = GameObject.Find("Boss1/Point101"), p102 = GameObject.Find("Boss1/Point102");
        GameObject cloth101 = GameObject.Find("Boss1/Cloth101"), effects = GameObject.Find("Effect");
        // 102 waits for 101 (HitpointPre); the red point for the closing stroke.
        Fight.Touch(p102);
        Fight.Touch(GameObject.Find("Boss1/Point103"));
        Assert.Equal(30, enemy.GetClothPoint(102).CurrentHp);
        Assert.Equal(10, enemy.GetClothPoint(103).CurrentHp);

        // An item lying over 101 shields it until it is gone.
        GameRun.Until(() => Fight.Items.Count > 0, 3);
        BaseItem item = Fight.Items[0];
        item.ItemObject.tag = "Item";
        p101.SendMessage("OnTriggerEnter", item.ItemObject.GetComponent<BoxCollider>());
        GameRun.Frames(1);
        Fight.Touch(p101);
        Assert.Equal(20, enemy.GetClothPoint(101).CurrentHp);
        Fight.Touch(item);
        GameRun.Frames(2);
        int effectNum = effects.transform.childCount;
        Fight.Touch(p101);
        Assert.Equal(10, enemy.GetClothPoint(101).CurrentHp);
        Assert.Equal("hit", Fight.Audio(AudioType.cloth).clip.name);
        Assert.Equal(effectNum + 1, effects.transform.childCount);

        // At 0 hp it breaks: it and its parts hide, DestroyNum counts it; then 102 takes hits.
        Fight.Touch(p101);
        Assert.True(enemy.GetClothPoint(101).IsBroke);
        Assert.False(p101.activeSelf);
        Assert.False(cloth101.activeSelf);
        Assert.Equal(1, enemy.DestroyNum);
        Assert.Equal("broke", Fight.Audio(AudioType.cloth).clip.name);
        Fight.Touch(p102);
        Assert.Equal(20, enemy.GetClothPoint(102).CurrentHp);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void AWonFightRewardsShowsNewKnivesThenStatsThenGoesOn()
    {
        Fight.Start();
        SteamManager.Initialized = true;
        Fight.Close();
        Fight.Touch(GameObject.Find("Boss1/Point103"));
        // First clear: knives 202 and 203, exp 100 (level 2), the enemy's broken points, saved.
        Player player = CommonData.player;
        Assert.NotNull(player.GetKnifeById(203));
        Assert.Equal(2, player.Attr.Level);
        Assert.Equal(new[] { "Point101", "Point102", "Point103" }, player.Data.alreadyAccessBoss[1001].OrderBy(n => n));
        Assert.True(player.IsAccessLevelAndBrokePoint(6000));
        Assert.True(Steamworks.SteamUserStats.GetStoredAchievement("broke_once"));
        Assert.Contains(202, LoadAndSave.Load().knifeIndexList);

        // A page a new knife, then the stats with the level up.
        Text intro = GameObject.Find("IntroduceText").GetComponent<Text>();
        Button page = GameObject.Find("F_Exit").GetComponent<Button>(), next = Fight.Scene["Next"].GetComponent<Button>();
        Assert.True(Fight.Scene["WinPanel"].activeSelf);
        Assert.Equal("指哪打哪。", intro.text);
        page.onClick.Invoke();
        Assert.Equal("随手而动。", intro.text);
        page.onClick.Invoke();
        Transform level = GameObject.Find("R_Level").transform;
        Assert.Equal("1", level.Find("OneNum").GetComponent<Text>().text);
        Assert.Equal("2", level.Find("Show/SecondNum").GetComponent<Text>().text);
        GameRun.Seconds(0.6f);
        Assert.True(next.gameObject.activeSelf);

        // "Next" goes on with the story (event 1001, to its end); a second win gives the normal reward.
        next.onClick.Invoke();
        GameRun.Until(() => GameRun.Scene == "Talk", 2);
        Assert.Equal(1001, CommonData.talkData.EventId);
        StandIn.SetKey(KeyCode.LeftControl, true);
        GameRun.Until(() => GameRun.Scene == "Main", 10);
        StandIn.SetKey(KeyCode.LeftControl, false);
        Fight.Story();
        Fight.Close();
        Fight.Touch(GameObject.Find("Boss1/Point103"));
        Assert.Equal(150, player.Data.exp);
        Fight.Scene["ExitWin"].GetComponent<Button>().onClick.Invoke();
        GameRun.Frames(2);
        Assert.Equal("Main", GameRun.Scene);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void ItemSpecialsActAtBirthHitAndDeath()
    {
        Fight.Start();
        Func<int, BaseItem> make = id =>
        {
            GameFacade.Instance.CreateItem(new Skill(CommonData.SkillEffectDic[id]), new Vector2(-500, 0), new Vector2(1100, 0));
            return Fight.Items.Last();
        };
        BaseItem bomb = make(402), split = make(405), ghost = make(406), swallow = make(407), vital = make(408);
        // 9005: born unseen, then on screen it flickers.
        Image ghostImage = ghost.ItemObject.GetComponent<Image>();
        Assert.Equal(0, ghostImage.color.a);
        Assert.False(ghost.ItemObject.transform.Find("Plane").gameObject.activeSelf);
        GameRun.Seconds(0.7f);
        float alpha = ghostImage.color.a;
        GameRun.Seconds(0.1f);
        Assert.True(alpha > 0 && ghostImage.color.a != alpha);

        // 9008: a hit makes it leave its path.
        Fight.Touch(swallow);
        Assert.Equal(2, swallow.CurrentHp);
        Assert.False(GameRun.Private<bool>(swallow.Strategy, "isMoveByNormal"));

        // 9001: its effect where it dies; 9004: two half-size pieces; 9006: the camera sways 2 s.
        Transform effects = GameObject.Find("Effect").transform;
        Fight.Touch(bomb);
        Assert.Contains("BaoZha", effects.GetChild(effects.childCount - 1).name);
        Fight.Touch(split);
        Fight.Touch(split);
        List<BaseItem> pieces = Fight.Items.Where(it => it.Strategy is ItemFenLieStrategy).ToList();
        Assert.Equal(2, pieces.Count);
        Assert.Equal(Vector3.one / 2, pieces[1].ItemObject.transform.localScale);
        Assert.Equal(1, split.Skill.CurrentDestroyNum);
        Fight.Touch(vital);
        CameraZhengDong sway = Camera.main.transform.GetChild(0).GetComponent<CameraZhengDong>();
        Assert.True(sway.huang);
        GameRun.Seconds(2.1f);
        Assert.False(sway.huang);
        // a sway started just before the closing stroke also ends after its time
        Fight.BreakPoints();
        Fight.Play(30, true, () => CommonData.enemy.DrawTime > 0 && CommonData.enemy.DrawTime < 0.5f);
        Fight.Touch(make(408));
        Fight.Play(1, false, () => CommonData.enemy.IsStartDraw);
        Assert.True(CommonData.enemy.IsStartDraw && sway.huang);
        GameRun.Seconds(2);
        Assert.False(sway.huang);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void RewardsParseKnivesAndExpAndIgnoreOtherTypes()
    {
        GameRun.ToMain();
        Level level = new Level(CommonData.LevelDataDic[6000]);
        Assert.Equal(new List<int> { 204 }, level.AnalysisAward(new List<string> { "equip_204", "exp_120", "gold_5" }));
        Assert.Equal(2, CommonData.player.Attr.Level);
        level.AnalysisAward(new List<string> { "equip_204" });
        Assert.Equal(new List<int> { 201, 204 }, CommonData.player.Data.knifeIndexList);
        Assert.ThrowsAny<Exception>(() => level.AnalysisAward(new List<string> { "exp" }));
    }
}
