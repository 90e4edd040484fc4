// Tests of the DLC content (boss gallery, interaction, endings book, endings unlock) and of the
// DLC lock. DLC.isLock is set false by the tests of the content themselves.
using System;
using System.Collections.Generic;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Each test starts a fresh game with ToMain or GameRun.New. Most tests then press buttons by name
/// and read private fields through GameRun.Private. DLC.isLock and SteamManager.Initialized are set
/// before the menu is awaited, so each test chooses the locked or unlocked path itself.
/// </summary>
public class DlcTests
{
    /// <summary>
    /// The sceneLoaded handler in ToMain sets these fields each time Main loads. That includes
    /// returning to Main from an interaction, so after such a return they point at the newly built
    /// objects.
    /// </summary>
    static GameObject boss1, boss2, broken, whole, mosaic;

    /// <summary>A fresh game to the main menu; the Main scene holds the gallery's boss pictures and
    /// the stage buttons 6000 and 6001, and the save holds what <paramref name="save"/> puts in.</summary>
    static void ToMain(bool locked, Action<PlayerData> save = null, bool steam = false)
    {
        GameRun.New();
        // Both flags are set after GameRun.New and before the wait for Main, so the menu starts
        // with the lock state and Steam flag this test picked.
        DLC.isLock = locked;
        SteamManager.Initialized = steam;
        // The handler stays subscribed and ignores every scene but Main, so each later load of
        // Main builds these objects again.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Main")
                return;
            // Boss pictures by Res_name; parts under the first grandchild: broken hit points, mosaics.
            GameObject pics = new GameObject("CharacterPic");
            boss1 = Child(pics, "Boss1");
            boss1.AddComponent<MeshRenderer>();
            GameObject parts = Child(Child(boss1, "Pic"), "Parts");
            // The tests that read these fields save Point101 as already hit, so the gallery is
            // expected to hide it and keep Point102 shown.
            broken = Child(parts, "Point101");
            whole = Child(parts, "Point102");
            mosaic = Child(Child(parts, "Ma101"), "M");
            // The mosaic carries the tag "Ma" and starts inactive; the gallery test expects it to
            // be active once the gallery has opened.
            mosaic.tag = "Ma";
            mosaic.SetActive(false);
            boss2 = Child(pics, "Boss2");
            boss2.AddComponent<MeshRenderer>();
            // Stage buttons: the first child of each StageParent child, named by level id.
            GameObject stages = new GameObject("StageParent");
            stages.AddComponent<HorizontalLayoutGroup>();
            // Each id gets its own "Stage" child, and the button is that child's first child,
            // named by the id, so ClickButton("6000") finds it.
            foreach (string id in new[] { "6000", "6001" })
                Child(Child(stages, "Stage"), id).AddComponent<Button>();
            // The save as it was at the start (the first load only).
            save?.Invoke(CommonData.player.Data);
            // Clearing the captured parameter means only the first Main load writes the save. A
            // later return to Main, for example from an interaction, leaves the player's data
            // alone.
            save = null;
        };
        // The second argument to Until is a limit in seconds: up to 40 s for Main to load, then up
        // to 5 s for the load cover to go.
        GameRun.Until(() => GameRun.Scene == "Main", 40);
        GameRun.Until(() => !GameFacade.Instance.isLoad(0), 5);
    }

    static GameObject Child(GameObject parent, string name)
    {
        GameObject go = new GameObject(name);
        // worldPositionStays is false, so each child keeps a default local transform under its
        // parent.
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    static T Ui<T>(UIType type) where T : BaseUI =>
        (T)GameRun.Private<Dictionary<UIType, BaseUI>>(GameRun.Private<UIManager>(GameFacade.Instance, "umg"), "uiDic")[type];

    /// <summary>
    /// GameObject.Find only sees active objects, so a hidden button makes this throw a null
    /// reference instead of clicking.
    /// </summary>
    static void ClickButton(string name) => GameObject.Find(name).GetComponent<Button>().onClick.Invoke();

    /// <summary>
    /// The gallery shows a boss's state through the _Power float: 0 for unvisited, 1 for visited
    /// and 2 while hovered, as the gallery test expects.
    /// </summary>
    static float Power(GameObject go) => go.GetComponent<MeshRenderer>().material.GetFloat("_Power");

    static AudioSource Source(AudioType type) =>
        GameRun.Private<Dictionary<AudioType, AudioSource>>(GameRun.Private<AudioController>(GameFacade.Instance, "audioController"), "sourceDic")[type];

    [Fact]
    public void GalleryLightsVisitedBossesAndReplaysTheirStage()
    {
        // Boss 1001 is saved as visited with Point101 hit; no entry is made for the second boss,
        // so only the first should light.
        ToMain(false, d => d.alreadyAccessBoss[1001] = new List<string> { "Point101" });
        HistoryUI gallery = Ui<HistoryUI>(UIType.History);
        GameObject panel = GameRun.Private<GameObject>(gallery, "historyPanel");
        ClickButton("Style");
        Assert.True(panel.activeSelf);
        // 1.6 s lets the gallery finish opening before its pictures are checked.
        GameRun.Seconds(1.6f);
        Assert.Equal(1, Power(boss1));
        Assert.Equal(0, Power(boss2));
        Assert.False(broken.activeSelf);
        Assert.True(whole.activeSelf);
        Assert.True(mosaic.activeSelf);
        // Only visited bosses get a HistoryPoint, so the second boss cannot be hovered or clicked.
        Assert.Null(boss2.GetComponent<HistoryPoint>());

        // The pointer handlers are called directly with a PointerEventData built from a null
        // EventSystem.
        boss1.GetComponent<HistoryPoint>().OnPointerEnter(new PointerEventData(null));
        Assert.Equal(new Vector3(3, 3, 3), boss1.transform.localScale);
        Assert.Equal(-60, boss1.transform.localPosition.z);
        Assert.Equal(2, Power(boss1));
        Text text = GameObject.Find("Shi").GetComponent<Text>();
        Assert.Equal(CommonData.LevelDataDic[6000].Content, text.text);
        boss1.GetComponent<HistoryPoint>().OnPointerExit(new PointerEventData(null));
        Assert.Equal(Vector3.one, boss1.transform.localScale);
        // Leaving the boss empties the text and resets the scale, undoing the hover.
        Assert.Equal("", text.text);

        GameRun.Press(KeyCode.Escape);
        Assert.False(panel.activeSelf);
        ClickButton("Style");
        GameRun.Seconds(1.6f);
        // Escape and the Return button both close the panel; the gallery is reopened in between so
        // that the second way is tested from an open panel.
        ClickButton("Return");
        Assert.False(panel.activeSelf);

        ReplayBoss1();
        Assert.Equal("Interaction", GameRun.Scene);
        Assert.Equal(CommonData.LevelDataDic[6000].InteractId, CommonData.interact.CurrentData.Id);
    }

    /// <summary>Opens the gallery and clicks the hovered first boss.</summary>
    static void ReplayBoss1()
    {
        ClickButton("Style");
        GameRun.Seconds(1.6f);
        // The gallery test opens the gallery several times before this is called, so Single checks
        // that reopening does not add a second HistoryPoint.
        Assert.Single(boss1.GetComponents<HistoryPoint>());
        boss1.GetComponent<HistoryPoint>().OnPointerEnter(new PointerEventData(null));
        boss1.GetComponent<HistoryPoint>().OnPointerClick(new PointerEventData(null));
        // The click starts the load cover at once; two frames let the scene change to Interaction.
        Assert.True(GameFacade.Instance.isLoad(0));
        GameRun.Frames(2);
    }

    /// <summary>Escape once the load cover is gone; the interaction ends a second later.</summary>
    static void EscapeInteraction()
    {
        GameRun.Until(() => !GameFacade.Instance.isLoad(0), 2);
        GameRun.Press(KeyCode.Escape);
        // Escape starts the load cover at once. The scene is still Interaction at 0.9 s and has
        // changed by 1.1 s, so the switch falls near 1 s.
        Assert.True(GameFacade.Instance.isLoad(0));
        GameRun.Seconds(0.9f);
        Assert.Equal("Interaction", GameRun.Scene);
        GameRun.Seconds(0.2f);
    }

    [Fact]
    public void InteractionShowsItsSceneAndEscapeReturnsToTheOpenGallery()
    {
        ToMain(false, d => d.alreadyAccessBoss[1001] = new List<string> { "Point101" });
        ReplayBoss1();
        // The interaction's background sprite is named after interaction 3000.
        Assert.Equal("3000", GameObject.Find("BeiJing").GetComponent<Image>().sprite.name);
        AudioSource bgm = Source(AudioType.bgm);
        Assert.True(bgm.isPlaying);
        Assert.Equal(CommonData.SoundDic[CommonData.InteractionDic[3000].Bgm].Res_name, bgm.clip.name);
        // The interaction's camera limits come from its data: 3 minimum and 6 maximum.
        Assert.Equal((3f, 6f), (CommonData.interact.CurrentData.MinCam, CommonData.interact.CurrentData.MaxCam));

        EscapeInteraction();
        Assert.Equal("Main", GameRun.Scene);
        // On return the gallery panel is found open again.
        Assert.True(GameRun.Private<GameObject>(Ui<HistoryUI>(UIType.History), "historyPanel").activeSelf);
    }

    /// <summary>From the main menu into the story of stage 6000 by its button, then on to event 1001
    /// (as the J command, or B after the fight, leads there), whose line ends with I(3000); its line
    /// is typed out and a click gives the command.</summary>
    static void ToTheInteractionCommand()
    {
        ClickButton("StartGame");
        ClickButton("6000");
        GameRun.Until(() => GameRun.Scene == "Talk", 2);
        GameRun.Until(() => !GameFacade.Instance.isLoad(0), 4);
        // This enters the story at event 1001 directly instead of playing the fight.
        GameFacade.Instance.JumpEvent(1, 1001);
        // Event 100101's line carries the I(3000) command, which runs once the line has been
        // clicked on.
        ClickAfterLine(CommonData.TalkEventDic[100101].Content, 4);
    }

    /// <summary>Waits for the story line to be typed out, then clicks on.</summary>
    static void ClickAfterLine(string text, float maxSeconds)
    {
        TalkUI talk = Ui<TalkUI>(UIType.Talk);
        // The click waits until the typing flag is set and the full line is shown, so it always
        // lands on a finished line.
        GameRun.Until(() => GameRun.Private<bool>(talk, "isTextOver") && GameRun.Private<Text>(talk, "content").text == text, maxSeconds);
        GameRun.Click();
    }

    [Fact]
    public void InteractionFromTheStoryGoesOnAtItsEndEvent()
    {
        ToMain(false);
        ToTheInteractionCommand();
        Assert.True(GameFacade.Instance.isLoad(0));
        GameRun.Frames(1);
        Assert.Equal("Interaction", GameRun.Scene);
        EscapeInteraction();
        Assert.Equal("Talk", GameRun.Scene);
        // Leaving the interaction puts the story at interaction 3000's EventEnd.
        Assert.Equal(CommonData.InteractionDic[3000].EventEnd, CommonData.talkData.EventId);
    }

    [Fact]
    public void LockedDlcHidesTheGalleryAndEndingsAndSkipsInteractions()
    {
        ToMain(true);
        // With the DLC locked, the gallery button on the main menu and the endings box on the
        // stage screen are hidden.
        Assert.False(GameRun.Private<Button>(Ui<MainUI>(UIType.Main), "style").gameObject.activeSelf);
        Assert.False(GameRun.Private<Button>(Ui<StageUI>(UIType.Stage), "zhuanjiBox").gameObject.activeSelf);
        ToTheInteractionCommand();
        GameRun.Frames(2);
        Assert.Equal("Talk", GameRun.Scene);
        // The I(3000) command does nothing here: no interaction is created, and the talk event id
        // stays 3000.
        Assert.Null(CommonData.interact);
        Assert.Equal(3000, CommonData.talkData.EventId);
    }

    [Fact]
    public void LockedDlcSkipsCameraStepsWhosePointsTheBossLacks()
    {
        // Stage 6001's camera has a third step for a DLC cloth point its boss lacks.
        ToMain(true, d => d.accessLevelIds.Add(6000));
        ClickButton("StartGame");
        ClickButton("6001");
        GameRun.Until(() => GameRun.Scene == "Talk", 2);
        ClickAfterLine("又见面了。", 8);
        GameRun.Until(() => GameRun.Scene == "Fight", 1);
        CameraController camera = GameRun.Private<CameraController>(CommonData.level, "cameraController");
        List<int> steps = new List<int>();
        GameRun.Until(() =>
        {
            // LastOrDefault gives 0 on the empty list, so a starting index of 0 is never recorded.
            // The expected result 1, 2, 1 means the third step is skipped and the loop goes back
            // to step 1.
            if (camera.CurrentCamIndex != steps.LastOrDefault())
                steps.Add(camera.CurrentCamIndex);
            return steps.Count == 3;
        }, 20);
        Assert.Equal(new List<int> { 1, 2, 1 }, steps);
    }

    [Fact]
    public void EndingsBookShowsUnlockedEndingsAndPlaysOne()
    {
        // Three endings are unlocked and Steam is marked initialized, so the achievement and stat
        // calls can be checked.
        ToMain(false, d => d.endResult.AddRange(new[] { 40000, 40001, 40002 }), true);
        ZhuanJiUI book = Ui<ZhuanJiUI>(UIType.ZhuanJi);
        ClickButton("StartGame");
        ClickButton("ZhuanjiBox");
        Assert.True(book.IsActive());
        var pictures = GameRun.Private<Dictionary<int, GameObject>>(book, "jiejuTus");
        var pieces = GameRun.Private<Dictionary<int, GameObject>>(book, "suiPian");
        // Ending 40002 is unlocked and shows child 2 with its fragment; ending 40003 is locked and
        // has neither.
        Assert.True(pictures[40002].transform.GetChild(2).gameObject.activeSelf);
        Assert.False(pictures[40003].transform.GetChild(1).gameObject.activeSelf);
        Assert.True(pieces[40002].activeSelf);
        Assert.False(pieces[40003].activeSelf);
        // The final fragment button stays hidden while only three of the four fragments are held.
        Assert.False(GameRun.Private<Button>(book, "zuiZhongSuiPian").gameObject.activeSelf);

        GameRun.Seconds(0.6f);
        RectTransform pages = GameRun.Private<RectTransform>(book, "yidong");
        GameRun.Private<Button>(book, "right").onClick.Invoke();
        GameRun.Seconds(0.4f);
        // One page turn right moves the pages to x = -545 within 0.4 s; the turn left brings them
        // back to 0.
        Assert.Equal(-545, pages.localPosition.x);
        GameRun.Private<Button>(book, "left").onClick.Invoke();
        GameRun.Seconds(0.4f);
        Assert.Equal(0, pages.localPosition.x);

        pictures[40000].transform.GetChild(1).GetComponent<Button>().onClick.Invoke();
        // The value is also read back from the saved file, so playing an ending changes the save
        // as well as memory.
        Assert.Equal(3, CommonData.player.Data.checkJieJu);
        Assert.Equal(3, LoadAndSave.Load().checkJieJu);
        Assert.True(SteamUserStats.GetStoredAchievement("WATCH"));
        Assert.True(SteamUserStats.GetStat("star_watch", out int watched) && watched == 1);
        Image picture = GameRun.Private<Image>(book, "jiejuImage");
        Assert.Equal("End1_1", picture.sprite.name);
        Assert.Equal(Color.black, picture.color);
        GameRun.Seconds(1.6f);
        // The ending picture fades from black to white within 1.6 s.
        Assert.Equal(Color.white, picture.color);
        Text talk = GameRun.Private<Text>(book, "talk");
        Text name = GameRun.Private<Text>(book, "talkName");
        GameRun.Seconds(0.6f);
        GameRun.Click();
        Assert.Equal("此去珍重。", talk.text);
        Assert.Equal("阿青", name.text);
        GameRun.Click();
        GameRun.Seconds(1.6f);
        Assert.Equal("风过无痕。", talk.text);
        // The second line has no speaker, so the name box is hidden.
        Assert.False(name.transform.parent.gameObject.activeSelf);
        GameRun.Click();
        // A click after the last line closes the result panel.
        Assert.False(GameRun.Private<GameObject>(book, "resultPanel").activeSelf);
    }

    [Fact]
    public void AllFourFragmentsOpenTheFinalEnding()
    {
        ToMain(false, d => d.endResult.AddRange(new[] { 40000, 40001, 40002, 40003 }));
        ZhuanJiUI book = Ui<ZhuanJiUI>(UIType.ZhuanJi);
        ClickButton("StartGame");
        ClickButton("ZhuanjiBox");
        // With all four endings, every fragment is hidden and only the final button is shown.
        Assert.All(GameRun.Private<Dictionary<int, GameObject>>(book, "suiPian").Values, p => Assert.False(p.activeSelf));
        Button final = GameRun.Private<Button>(book, "zuiZhongSuiPian");
        Assert.True(final.gameObject.activeSelf);
        final.onClick.Invoke();
        Assert.Equal(4, CommonData.player.Data.checkJieJu);
        Assert.Equal("End5_1", GameRun.Private<Image>(book, "jiejuImage").sprite.name);
        GameRun.Seconds(3.7f);
        Assert.Equal("刀归鞘，人归乡。", GameRun.Private<Text>(book, "talk").text);
    }

    [Fact]
    public void StoryEndUnlocksEndingsAndTheAllEndingsAchievements()
    {
        ToMain(false, d =>
        {
            d.accessLevelIds = new List<int> { 6000, 6001, 6002 };
            // The save holds all three stages as accessed, the answer 120002 = 2 and ending 40004,
            // so choosing 2 for 100002 is the last condition missing.
            d.talkResult[120002] = 2;
            d.endResult = new List<int> { 40004 };
        }, true);
        ClickButton("StartGame");
        ClickButton("6000");
        GameRun.Until(() => GameRun.Scene == "Talk", 2);
        TalkUI talk = Ui<TalkUI>(UIType.Talk);
        ClickAfterLine("你来了。", 8);
        GameRun.Until(() => GameRun.Private<GameObject>(talk, "select").activeSelf, 4);
        GameRun.Private<Button>(talk, "secondSelect").onClick.Invoke();
        Assert.Equal(2, CommonData.player.Data.talkResult[100002]);
        ClickAfterLine("那便走吧。", 4);
        // The new endings are added after 40004 in id order, and the saved file holds all five.
        Assert.Equal(new List<int> { 40004, 40000, 40001, 40002, 40003 }, CommonData.player.Data.endResult);
        Assert.Equal(5, LoadAndSave.Load().endResult.Count);
        Assert.True(SteamUserStats.GetStoredAchievement("achievement"));
        Assert.True(SteamUserStats.GetStoredAchievement("last_end"));
        // One frame after the last line the game is back on the main menu.
        GameRun.Frames(1);
        Assert.Equal("Main", GameRun.Scene);
    }

    [Fact]
    public void AnEndingNeedsEveryStageClearedAndEveryAnswerMatched()
    {
        GameRun.New();
        // One frame lets the new game set up CommonData.player before its data is changed.
        GameRun.Frames(1);
        PlayerData d = CommonData.player.Data;
        d.accessLevelIds.AddRange(new[] { 6000, 6002 });
        d.talkResult[100002] = 2;
        d.talkResult[120002] = 1;
        GameFacade.Instance.JieSuoJieJu();
        GameFacade.Instance.JieSuoJieJu();
        // Only 40000 and 40001 are unlocked, and the second JieSuoJieJu call adds no duplicates.
        Assert.Equal(new List<int> { 40000, 40001 }, d.endResult);
    }
}
