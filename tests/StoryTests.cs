// Story tests: the talk scene run by TalkUI and TalkController, from a stage button to the end.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoryTests
{
    // The main scene holds one slot a stage under StageParent; StageUI reads the stage id from its button's name.
    private static void ToMainWithStages()
    {
        GameRun.New();
        // The handler runs on every scene load but acts only for Main. For each id it adds a child
        // "Slot" holding a Button named id plus "Button", for example "6000Button".
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            if (scene.name != "Main") return;
            Transform parent = GameObject.Find("StageParent").transform;
            foreach (int id in new[] { 6000, 6001, 6002 })
            {
                GameObject slot = new GameObject("Slot");
                slot.transform.SetParent(parent, false);
                GameObject button = new GameObject(id + "Button");
                button.transform.SetParent(slot.transform, false);
                button.AddComponent<Button>();
            }
        };
        // The first wait reaches the Main scene. The second waits until loading 0 has finished, so
        // the buttons respond.
        GameRun.Until(() => GameRun.Scene == "Main", 40);
        GameRun.Until(() => !GameFacade.Instance.isLoad(0), 5);
    }

    /// <summary>
    /// Takes GameFacade's private UIManager field umg, then its private uiDic, and casts the entry
    /// for the type. A UI that has not been opened throws KeyNotFoundException, and a wrong T
    /// throws InvalidCastException.
    /// </summary>
    private static T Ui<T>(UIType type) where T : BaseUI =>
        (T)GameRun.Private<Dictionary<UIType, BaseUI>>(GameRun.Private<UIManager>(GameFacade.Instance, "umg"), "uiDic")[type];

    private static T Talk<T>(string field) => GameRun.Private<T>(Ui<TalkUI>(UIType.Talk), field);

    /// <summary>
    /// Gives "" when the content field or its text is null, so waits on Length don't throw before
    /// the talk UI exists.
    /// </summary>
    private static string Text => Talk<Text>("content")?.text ?? "";

    /// <summary>The main menu, then the stage's story as StageUI starts it, up to its first line typing.</summary>
    private static void ToStory(int stageId)
    {
        // Goes straight to StartTalk on the facade and skips the stage buttons, so stage slots
        // aren't needed here.
        GameRun.ToMain();
        GameFacade.Instance.StartTalk(stageId);
        GameRun.Until(() => Text.Length > 0, 5);
    }

    /// <summary>Waits for the line to be typed out, then clicks on to its command.</summary>
    private static void Advance()
    {
        // Waits on three conditions. TalkUI's own event must be the current CommonData.talkEvent,
        // the shown text must equal its full Content, and the private isTextOver flag must be set.
        // The click therefore comes only after typing is done.
        GameRun.Until(() => Talk<TalkEvent>("talkEvent") == CommonData.talkEvent && Text == CommonData.talkEvent.Content && Talk<bool>("isTextOver"), 10);
        GameRun.Click();
    }

    [Fact]
    public void StageButtonOpensItsStoryAndTheFirstLineTypesOut()
    {
        ToMainWithStages();
        // StartGame opens the stage list. The 6000 button made by ToMainWithStages then starts
        // that stage's story.
        GameObject.Find("StartGame").GetComponent<Button>().onClick.Invoke();
        GameObject.Find("6000Button").GetComponent<Button>().onClick.Invoke();
        GameRun.Until(() => GameRun.Scene == "Talk", 1);
        Image black = Talk<Image>("blackBack");
        // The Talk scene opens fully black. The cover fades to alpha 0, and typing then shows its
        // first character.
        Assert.Equal(1, black.color.a);
        GameRun.Until(() => black.color.a == 0, 2);
        GameRun.Until(() => Text.Length == 1, 6);
        Assert.Equal(100001, CommonData.talkEvent.Id);
        Assert.Equal("阿青", Talk<Text>("characterName").text);
        Assert.Equal("AQing", Talk<Image>("character").sprite.name);
        Assert.Equal("Bg1", Talk<Image>("backGround").sprite.name);

        // Space shows the whole line at once, and the next click moves on to event 100002.
        GameRun.Press(KeyCode.Space);
        Assert.Equal("你来了。", Text);
        GameRun.Click();
        Assert.Equal(100002, CommonData.talkEvent.Id);
    }

    [Fact]
    public void HoldingLeftControlRunsOnUpToAChoice()
    {
        ToStory(6000);
        // The key stays held for the rest of the test.
        StandIn.SetKey(KeyCode.LeftControl, true);
        GameRun.Seconds(0.5f);
        // Within half a second the held key has already moved past the first line. After another
        // second, 100002 is fully shown with the choice open and the event unchanged, so running
        // on stops at a choice.
        Assert.Equal(100002, CommonData.talkEvent.Id);
        GameRun.Seconds(1);
        Assert.Equal("拔刀吧。", Text);
        Assert.True(Talk<GameObject>("select").activeSelf);
        Assert.Equal(100002, CommonData.talkEvent.Id);
    }

    [Fact]
    public void CommandsRunThroughAWonFightToTheEnd()
    {
        ToStory(6000);
        Advance();
        Assert.Equal(100002, CommonData.talkEvent.Id);
        GameRun.Until(() => Talk<GameObject>("select").activeSelf, 5);
        Talk<Button>("firstSelect").onClick.Invoke();
        GameRun.Until(() => GameRun.Scene == "Fight", 1);
        Button next = GameObject.Find("Next").GetComponent<Button>();
        Button knifePage = GameObject.Find("F_Exit").GetComponent<Button>();
        // Marking the level won, then pressing F_Exit up to five times 0.6 seconds apart, gives
        // the win screen about three seconds for Next to appear.
        CommonData.level.Result(true);
        for (int i = 0; i < 5 && !next.gameObject.activeSelf; i++)
        {
            knifePage.onClick.Invoke();
            GameRun.Seconds(0.6f);
        }
        // Next goes back to the story at the event that follows the win.
        next.onClick.Invoke();
        GameRun.Until(() => GameRun.Scene == "Talk", 1);
        Assert.Equal(100101, CommonData.talkEvent.Id);
        Assert.True(GameObject.Find("Audio/BGM").GetComponent<AudioSource>().isPlaying);

        // I(3000) with the DLC locked: on to event 3000, as J.
        Advance();
        Assert.Equal(300001, CommonData.talkEvent.Id);
        Advance();
        GameRun.Until(() => GameRun.Scene == "Main", 1);
        // The ending appears both in the live player data and in what LoadAndSave.Load reads back,
        // so it was saved.
        Assert.Equal(new List<int> { 40000 }, CommonData.player.Data.endResult);
        Assert.Equal(new List<int> { 40000 }, LoadAndSave.Load().endResult);
        // The stage panel is checked one frame after the return to Main.
        GameRun.Frames(1);
        Assert.True(GameRun.Private<GameObject>(Ui<StageUI>(UIType.Stage), "stagePanel").activeSelf);
    }

    [Fact]
    public void AChoiceShowsBothOptionsAndTheChosenOneIsRecordedAndFollowed()
    {
        ToStory(6000);
        Advance();
        GameRun.Until(() => Talk<GameObject>("select").activeSelf, 5);
        Assert.Equal("应战", Talk<Button>("firstSelect").GetComponentInChildren<Text>().text);
        Assert.Equal("离开", Talk<Button>("secondSelect").GetComponentInChildren<Text>().text);
        // A click while the options are shown doesn't advance the event.
        GameRun.Click();
        Assert.Equal(100002, CommonData.talkEvent.Id);

        // Choosing the second option records the value 2 under event 100002 and jumps to 100201 at
        // once.
        Talk<Button>("secondSelect").onClick.Invoke();
        // A new event starts under the black cover.
        Assert.Equal(1, Talk<Image>("blackBack").color.a);
        Assert.Equal(2, CommonData.player.Data.talkResult[100002]);
        Assert.Equal(100201, CommonData.talkEvent.Id);
        Assert.False(Talk<GameObject>("select").activeSelf);
        // The ending that asks for this choice (and no cleared stage) opens at the end.
        Advance();
        GameRun.Until(() => GameRun.Scene == "Main", 1);
        Assert.Equal(new List<int> { 40001 }, CommonData.player.Data.endResult);
    }

    [Fact]
    public void LeavingAfterALostFightForgetsTheEventTheFightWouldLeadTo()
    {
        ToStory(6000);
        Advance();
        GameRun.Until(() => Talk<GameObject>("select").activeSelf, 5);
        Talk<Button>("firstSelect").onClick.Invoke();
        GameRun.Until(() => GameRun.Scene == "Fight", 1);
        Button exit = GameObject.Find("ExitLose").GetComponent<Button>();
        // A lost fight left through ExitLose returns to Main. Starting stage 6000 again begins
        // back at 100001.
        CommonData.level.Result(false);
        exit.onClick.Invoke();
        GameRun.Until(() => GameRun.Scene == "Main", 1);

        GameFacade.Instance.StartTalk(6000);
        GameRun.Until(() => GameRun.Scene == "Talk", 1);
        Assert.Equal(100001, CommonData.talkEvent.Id);
    }

    [Fact]
    public void EachLinePlaysItsSoundsThatExist()
    {
        ToStory(6000);
        // Reads AudioController's private sourceDic, keyed by AudioType, through GameFacade's
        // private audioController field.
        var sources = GameRun.Private<Dictionary<AudioType, AudioSource>>(GameRun.Private<AudioController>(GameFacade.Instance, "audioController"), "sourceDic");
        Assert.Equal("bgm_talk", sources[AudioType.bgm].clip.name);
        Assert.Equal("voice", sources[AudioType.talk].clip.name);
        Assert.False(sources[AudioType.sound].isPlaying);

        // Stopping the talk source first means the isPlaying check after Advance can only come
        // from the second line starting its own voice.
        sources[AudioType.talk].Stop();
        Advance();
        // Line 2 has no BGM of its own: the story's music plays on.
        Assert.True(sources[AudioType.bgm].isPlaying);
        Assert.True(sources[AudioType.talk].isPlaying);
        Assert.Equal("click", sources[AudioType.sound].clip.name);
        Assert.True(sources[AudioType.sound].isPlaying);
    }

    [Fact]
    public void EscapePausesAndTheStopMenuContinuesSetsReturnsAndQuits()
    {
        ToStory(6000);
        // Escape sets timeScale to 0 and shows stopMask. The text stays the same through a second,
        // so typing follows scaled time.
        GameRun.Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Talk<GameObject>("stopMask").activeSelf);
        string typed = Text;
        GameRun.Seconds(1);
        Assert.Equal(typed, Text);

        // Stop_CG sets timeScale back to 1 and hides the mask. Typing then moves on within half a
        // second.
        GameObject.Find("Stop_CG").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Talk<GameObject>("stopMask").activeSelf);
        GameRun.Seconds(0.5f);
        Assert.NotEqual(typed, Text);

        GameRun.Press(KeyCode.Escape);
        // Stop_Set opens the settings UI from the pause menu. Stop_EG's quit request is read back
        // through StandIn.QuitRequested.
        GameObject.Find("Stop_Set").GetComponent<Button>().onClick.Invoke();
        Assert.True(Ui<SetUI>(UIType.Set).IsActive());
        GameObject.Find("Stop_EG").GetComponent<Button>().onClick.Invoke();
        Assert.True(StandIn.QuitRequested);

        // The game is paused again here, yet Stop_RM sets timeScale back to 1. It then returns to
        // Main with talking ended and both talkEvent and level cleared.
        GameObject.Find("Stop_RM").GetComponent<Button>().onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        GameRun.Until(() => GameRun.Scene == "Main", 1);
        Assert.False(GameFacade.Instance.MIsTalking);
        Assert.Null(CommonData.talkEvent);
        Assert.Null(CommonData.level);
    }
}
