using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Player progress, the save file, settings, stage select, knife showcase, achievements.</summary>
public class ProgressTests
{
    /// <summary>
    /// GameRun.Private throws a NullReferenceException if the field name is wrong, because GetField
    /// then returns null.
    /// </summary>
    static UIManager Umg => GameRun.Private<UIManager>(GameFacade.Instance, "umg");
    /// <summary>
    /// The indexer throws KeyNotFoundException if the manager has not registered a UI of that type
    /// yet.
    /// </summary>
    static BaseUI Ui(UIType type) => GameRun.Private<Dictionary<UIType, BaseUI>>(Umg, "uiDic")[type];
    static T Field<T>(UIType type, string field) => GameRun.Private<T>(Ui(type), field);
    /// <summary>
    /// Invoking onClick runs the listeners directly, so no pointer input or raycast is involved.
    /// </summary>
    static void Open(UIType type, string button) => Field<Button>(type, button).onClick.Invoke();
    /// <summary>
    /// SaveDir carries the process id, so parallel test processes do not share a save.
    /// </summary>
    static string SaveFile => Path.Combine(GameRun.SaveDir, "PlayerData.json");

    /// <summary>A fresh game (with this save, if given) played to the main menu, whose scene holds the
    /// stage buttons named by stage id and the showcase's knife slots x_201 (left) and x_202 (right).</summary>
    static void ToMain(string save = null, Action setup = null)
    {
        // New deletes the save folder, so a given save is written only after it and before any
        // frame runs, when the start sequence reads it.
        GameRun.New();
        if (save != null)
        {
            Directory.CreateDirectory(GameRun.SaveDir);
            File.WriteAllText(SaveFile, save);
        }
        setup?.Invoke();
        // The handler stays subscribed for later loads too and acts only on Main; placing x_201 at
        // -100 and x_202 at +100 gives the showcase tests a known left and right slot.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Main")
                return;
            Transform stages = GameObject.Find("StageParent").transform;
            for (int i = 0; i < 3; i++)
                stages.Find("Stage" + i + "/" + (6000 + i));
            Transform knives = GameObject.Find("KnifeRight").transform.GetChild(1);
            knives.Find("x_201").localPosition = new Vector3(-100, 0, 0);
            knives.Find("x_202").localPosition = new Vector3(100, 0, 0);
        };
        // At 60 steps a second this allows up to 2400 frames for the intro to reach Main.
        GameRun.Until(() => GameRun.Scene == "Main", 40);
        GameRun.Until(() => !GameFacade.Instance.isLoad(0), 5);
    }

    /// <summary>
    /// Each stage holder's first child carries the stage's Button.
    /// </summary>
    static Button Stage(int i) => Field<Transform>(UIType.Stage, "stageParent").GetChild(i).GetChild(0).GetComponent<Button>();

    [Fact]
    public void SettingsSlidersSetTheVolumesAndSaveTheScreenButtonsSetTheModeAndTheNextStartLoadsThem()
    {
        ToMain();
        // a UI sound playing: the event system's pointer enter on the stage panel's exit button
        GameObject.Find("StageExit").GetComponent<UIAudios>().OnPointerEnter(new PointerEventData(null));
        AudioSource sound = GameObject.Find("StageExit").GetComponent<AudioSource>();
        Transform title = GameObject.Find("BG_Name").transform;
        float titleY = title.position.y;
        Open(UIType.Main, "set");
        Assert.True(Umg.IsSetActive());

        // Slider and sound pairs differ: backGroundAudio feeds SoundType.scene and laugaugeAudio
        // feeds SoundType.talk, which is why the expected array is ordered all, scene, effect,
        // talk.
        Field<Slider>(UIType.Set, "mainAudio").value = 5;
        Field<Slider>(UIType.Set, "effectAudio").value = 4;
        Field<Slider>(UIType.Set, "backGroundAudio").value = 2;
        Field<Slider>(UIType.Set, "laugaugeAudio").value = 6;
        GameRun.Frames(1);
        Assert.Equal(new[] { 0.4, 0.25, 0.5, 0.75 }, new[] { SoundType.all, SoundType.scene, SoundType.effect, SoundType.talk }
            .Select(t => Math.Round(CommonData.soundAudio[t], 3)));
        // A UI sound plays at all × effect: 0.4 × 0.5 = 0.2.
        Assert.Equal(0.2f, sound.volume, 3);
        // Changing a slider writes the save at once, with the value stored as a float.
        Assert.Contains("\"bgm\":5.0", File.ReadAllText(SaveFile));

        // The window button sets screenType 2 and the fullscreen button sets 1.
        Open(UIType.Set, "windowImage");
        Assert.False(Screen.fullScreen);
        Assert.Equal(2, CommonData.screenType);
        Open(UIType.Set, "fullScreenImage");
        Assert.True(Screen.fullScreen);
        Assert.Equal(1, CommonData.screenType);

        // Opening settings moves the title; after Escape and 0.3 s of tweening it must be back at
        // its old height.
        GameRun.Press(KeyCode.Escape);
        Assert.False(Umg.IsSetActive());
        GameRun.Seconds(0.3f);
        Assert.Equal(titleY, title.position.y, 1);
        Open(UIType.Main, "set");
        Open(UIType.Set, "exit");
        Assert.False(Umg.IsSetActive());
        // in the next scene the story's music plays at the set volumes (all 0.4 × scene 0.25)
        GameFacade.Instance.StartTalk(6000);
        GameRun.Until(() => GameRun.Scene == "Talk" && CommonData.talkEvent != null, 2);
        GameRun.Frames(1);
        // The story's music plays at all × scene: 0.4 × 0.25 = 0.1.
        Assert.Equal(0.1f, GameObject.Find("Audio/BGM").GetComponent<AudioSource>().volume, 3);

        // keepSave leaves the file in place, and two frames let the start sequence load it into
        // the sliders.
        GameRun.New(keepSave: true);
        GameRun.Frames(2);
        Assert.Equal(new[] { 5f, 2f, 4f, 6f }, new[] { "mainAudio", "backGroundAudio", "effectAudio", "laugaugeAudio" }
            .Select(f => Field<Slider>(UIType.Set, f).value));
    }

    [Fact]
    public void TheSaveFileIsLoadedByTheNextStartAndANewOrClearedSaveOwnsTheLowestKnifeAtFullVolume()
    {
        // A fresh save owns only knife 201 and holds bgm 10 with the other volumes at 8.
        ToMain();
        PlayerData data = CommonData.player.Data;
        Assert.Equal(new List<int> { 201 }, data.knifeIndexList);
        Assert.Equal((201, 10f, 8f, 8f, 8f), (data.useKnife, data.bgm, data.backAudio, data.effectAudio, data.talkAudio));
        CommonData.player.AccessLevel(6000);
        CommonData.player.AddKnife(202, true);
        CommonData.player.SetPlayerUseKnife(202);
        CommonData.player.AccessEventData(100001, 2);
        // The save is written explicitly so the restart below reads these changes from disk.
        LoadAndSave.Save();

        GameRun.New(keepSave: true);
        GameRun.Frames(1);
        data = CommonData.player.Data;
        Assert.Equal(new List<int> { 201, 202 }, data.knifeIndexList);
        Assert.Equal((202, 2), (data.useKnife, data.talkResult[100001]));
        Assert.True(CommonData.player.IsAccessLevel(6000));
        Assert.Equal(202, CommonData.player.CurrentKnife.Attr.Id);

        GameRun.Until(() => GameRun.Scene == "Main", 40);
        ((MainUI)Ui(UIType.Main)).ExitGameWithOutGame();
        Assert.True(StandIn.QuitRequested);
        GameRun.New(keepSave: true);
        GameRun.Frames(1);
        Assert.Equal(new List<int> { 201 }, CommonData.player.Data.knifeIndexList);
        Assert.Empty(CommonData.player.Data.accessLevelIds);
    }

    [Fact]
    public void StageSelectLocksStagesMovesTheCarouselAndAnOpenStageStartsItsStory()
    {
        ToMain();
        Open(UIType.Main, "startGame");
        GameRun.Seconds(0.3f);
        // On a new save only the first stage is open; the knife showcase's tint shows and the
        // ending gallery's does not.
        Assert.Equal(new[] { true, false, false }, Enumerable.Range(0, 3).Select(i => Stage(i).interactable));
        Assert.True(Field<Image>(UIType.Stage, "knifeTint").gameObject.activeSelf);
        Assert.False(Field<Image>(UIType.Stage, "zhuanjiTint").gameObject.activeSelf);

        Transform carousel = Field<Transform>(UIType.Stage, "stageParent");
        Button right = Field<Button>(UIType.Stage, "rightButton"), left = Field<Button>(UIType.Stage, "leftButton");
        // With three stages, two right moves reach the end: left becomes usable, right does not,
        // and the carousel has shifted by 890 in total. Each wait of 0.35 s lets a move finish.
        float x = carousel.localPosition.x;
        Assert.False(left.interactable);
        right.onClick.Invoke();
        GameRun.Seconds(0.35f);
        right.onClick.Invoke();
        GameRun.Seconds(0.35f);
        Assert.Equal((false, true), (right.interactable, left.interactable));
        Assert.Equal(x - 890, carousel.localPosition.x, 1);

        Stage(0).onClick.Invoke();
        GameObject load = GameRun.Private<GameObject>(Umg, "loadCanvas");
        Assert.True(load.activeSelf);
        // The load canvas's chapter image is the sprite named after the stage id.
        Assert.Equal("6000", load.transform.Find("Back/ZhangJie").GetComponent<Image>().sprite.name);
        GameRun.Until(() => GameRun.Scene == "Talk", 2);
        Assert.Equal(6000, CommonData.level.Data.Id);
        Assert.True(GameFacade.Instance.MIsTalking);
    }

    [Fact]
    public void UnlockRulesNeedTheStageClearedAndForBlockEveryClothPointOfItsEnemyBroken()
    {
        ToMain();
        Player player = CommonData.player;
        // Rebuilds the main and stage UI so the lock rules are checked again, and returns whether
        // stages 1 and 2 are open.
        Func<bool[]> open = () =>
        {
            GameFacade.Instance.StartMain(0);
            GameRun.Frames(2);
            return Enumerable.Range(1, 2).Select(i => Stage(i).interactable).ToArray();
        };
        // beat_6000 met; block_6001: every point of enemy 1002 broken but 6001 not cleared
        player.AccessLevel(6000);
        // Broken points are kept by enemy id as the names of the point objects.
        player.Data.alreadyAccessBoss[1002] = new List<string> { "Point111", "Point112" };
        Assert.Equal(new[] { true, false }, open());
        // cleared, one point (the red one) not broken
        player.AccessLevel(6001);
        Assert.Equal(new[] { true, false }, open());
        player.Data.alreadyAccessBoss[1002].Add("Point113");
        Assert.Equal(new[] { true, true }, open());
    }

    [Fact]
    public void PlayerLevelIsTheRowTheSavedExpReachesAndUpExpRaisesIt()
    {
        // A save holding only exp 150 reaches the level 2 row.
        ToMain("{\"exp\":150}");
        Assert.Equal(2, CommonData.player.Attr.Level);
        Open(UIType.Main, "startGame");
        GameRun.Frames(1);
        Text level = Field<Text>(UIType.Stage, "levelText"), hp = Field<Text>(UIType.Stage, "hpText");
        Assert.Equal(("2", "生命力:120", "内力:15"), (level.text, hp.text, Field<Text>(UIType.Stage, "attackText").text));
        // 150 + 149 = 299 stays at level 2; one more exp (300) reaches level 3, which has 150 hp.
        CommonData.player.UpExp(149);
        GameRun.Frames(1);
        Assert.Equal("2", level.text);
        CommonData.player.UpExp(1);
        GameRun.Frames(1);
        Assert.Equal(("3", "生命力:150"), (level.text, hp.text));
    }

    [Fact]
    public void KnifeShowcaseShowsOwnedKnivesStatsOthersUnknownAndMarksThemSeen()
    {
        ToMain();
        Open(UIType.Main, "startGame");
        GameRun.Frames(1);
        Open(UIType.Stage, "knifeBox");
        // Opening the showcase marks it seen and saves at once, and its tint fades out within 0.3
        // s.
        Assert.Equal(1, CommonData.player.Data.checkKnife);
        Assert.Contains("\"checkKnife\":1", File.ReadAllText(SaveFile));
        GameRun.Seconds(0.3f);
        Assert.False(Field<Image>(UIType.Stage, "knifeTint").gameObject.activeSelf);

        Transform slots = GameObject.Find("KnifeRight").transform.GetChild(1);
        Transform owned = slots.Find("x_201"), other = slots.Find("x_202");
        // The overlay under KnifePic hides on owned knives and shows on others.
        Assert.Equal((false, true), (owned.Find("KnifePic").GetChild(0).gameObject.activeSelf,
            other.Find("KnifePic").GetChild(0).gameObject.activeSelf));
        Text intro = Field<Text>(UIType.KnifeIntroduce, "knifeIntroduce");
        Text damage = Field<Image>(UIType.KnifeIntroduce, "damageKnife").GetComponentInChildren<Text>();

        // Adding half the screen width turns the slot's world x into a mouse x, as these canvases
        // are centred at zero.
        StandIn.MousePosition = new Vector3(owned.position.x + Screen.width / 2, 540, 0);
        GameRun.Click();
        Assert.Equal(("一往无前。", "伤害：1"), (intro.text, damage.text));
        // the slot nearest the mouse rises, the one left lowers
        StandIn.MousePosition = new Vector3(other.position.x + Screen.width / 2, 540, 0);
        GameRun.Seconds(0.3f);
        // Only the slot nearest the pointer rises to 30; the one the pointer left returns to 0.
        Assert.Equal((0f, 30f), (owned.localPosition.y, other.localPosition.y));
        GameRun.Click();
        // A knife not owned shows the locked text and unknown damage.
        Assert.Equal(("未解锁", "伤害：未知"), (intro.text, damage.text));
    }

    [Fact]
    public void ViewingAnEndingSetsAndCountsAchievementsOnlyWithSteam()
    {
        // Each pass calls ToMain, which resets the Steam stats. The setup runs after that reset,
        // so its DLC and Steam flags hold for the run.
        foreach (bool steam in new[] { false, true })
        {
            ToMain("{\"endResult\":[40000]}", () =>
            {
                DLC.isLock = false;
                SteamManager.Initialized = steam;
            });
            Open(UIType.Main, "startGame");
            Open(UIType.Stage, "zhuanjiBox");
            // The gallery is keyed by ending id; the saved endResult 40000 makes that entry's
            // button show.
            Button ending = Field<Dictionary<int, GameObject>>(UIType.ZhuanJi, "jiejuTus")[40000].transform.GetChild(1).GetComponent<Button>();
            Assert.True(ending.gameObject.activeSelf);
            for (int i = 0; i < 3; i++)
                ending.onClick.Invoke();
            // Three views count 3 and store both achievements only when Steam is initialised;
            // without it nothing is recorded.
            SteamUserStats.GetStat("star_watch", out int watched);
            Assert.Equal((steam ? 3 : 0, steam, steam),
                (watched, SteamUserStats.GetStoredAchievement("WATCH"), SteamUserStats.GetStoredAchievement("KNIFE")));
        }
    }
}
