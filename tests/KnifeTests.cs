// Knife tests: drawing, cutting, picker, pause, the closing stroke (helpers in FightTests.cs).
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class KnifeTests
{
    private static Transform Effects => GameObject.Find("Effect").transform;
    private static Transform Last => Effects.GetChild(Effects.childCount - 1);

    /// <summary>One frame with the pointer at (x, y) and, when given, the left button set.</summary>
    private static void Mouse(float x, float y, bool? down = null)
    {
        StandIn.MousePosition = new Vector3(x, y, 0);
        if (down != null)
            StandIn.SetMouseButton(0, down.Value);
        StandIn.Step();
    }

    /// <summary>Press at the centre, move by (dx, dy), release.</summary>
    private static void Swipe(float dx = 100, float dy = 0)
    {
        Mouse(960, 540, true);
        Mouse(960 + dx, 540 + dy);
        Mouse(960 + dx, 540 + dy, false);
    }

    /// <summary>The save owns knife id and the fight takes it up.</summary>
    private static BaseKnife Use(int id)
    {
        CommonData.player.AddKnife(id, true);
        CommonData.player.SetPlayerUseKnife(id);
        return CommonData.player.CurrentKnife;
    }

    [Fact]
    public void SwipeAndClickKnivesMakeTheirEffectsAndCostSp()
    {
        Fight.Start();
        BaseKnife knife = CommonData.player.CurrentKnife;
        Assert.Equal(KnifeType.SlideConstLength, knife.Attr.Type);
        // A swipe up: one effect turned to it (+90), Consume_sp 10.
        Swipe(0, 100);
        Assert.Equal(1, Effects.childCount);
        Assert.Equal("QingFeng(Clone)", Last.name);
        Assert.Equal(180, Last.localEulerAngles.z, 3);
        Assert.InRange(knife.CurrentSp, 90, 91);
        // Moving on while held makes no second effect; a press held 0.5 s before moving makes none
        Mouse(960, 540, true);
        Mouse(1060, 540);
        Mouse(1160, 540);
        Mouse(1160, 540, false);
        Assert.Equal(2, Effects.childCount);
        // (Its effects are gone after 0.5 s.)
        Mouse(960, 540, true);
        GameRun.Seconds(0.55f);
        Mouse(1060, 540);
        Mouse(1060, 540, false);
        Assert.Equal(0, Effects.childCount);

        // A click knife: an effect at the click, gone after 0.3 s.
        knife = Use(202);
        Mouse(1160, 740, true);
        Mouse(1160, 740, false);
        Assert.Equal("DianXing(Clone)", Last.name);
        Assert.Equal(new Vector3(200, 200, 0), Last.position);
        Assert.InRange(knife.CurrentSp, 95, 96);
        GameRun.Seconds(0.35f);
        Assert.Equal(0, Effects.childCount);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void LineKnivesDrawTrimmedStrokesWithTheirFollowers()
    {
        // Knife 205's blade holds two strokes.
        Fight.Start(() => GameObject.Find("Draw/ShuangYan").transform.GetChild(1));
        BaseKnife knife = Use(203);
        LineRenderer line = GameObject.Find("Draw/FeiGong").transform.GetChild(0).GetComponent<LineRenderer>();
        PolygonCollider2D collider = line.GetComponent<PolygonCollider2D>();
        Mouse(960, 540, true);
        Transform follower = GameObject.Find("LineParent").transform.GetChild(0);
        Assert.Equal("LineFeiGong(Clone)", follower.name);
        for (int i = 1; i <= 5; i++)
            Mouse(960 + 10 * i, 540);
        Assert.Equal(5, line.positionCount);
        Assert.Equal(new Vector3(50, 0, 10), line.GetPosition(4));
        Assert.Equal(new Vector3(50, 0, 0), follower.position);
        Assert.True(collider.enabled && collider.pathCount == 1);
        // Each point is trimmed 0.2 s after it was drawn.
        GameRun.Seconds(1);
        Assert.InRange(line.positionCount, 11, 13);
        // The end clears the stroke and its follower and costs Consume_sp once.
        Mouse(1010, 540, false);
        Assert.Equal(0, line.positionCount);
        Assert.True(follower == null);
        Assert.InRange(knife.CurrentSp, 90, 91);

        // 205: its own follower and a second stroke one unit up and right.
        Use(205);
        Transform blade = GameObject.Find("Draw/ShuangYan").transform;
        Mouse(960, 540, true);
        Mouse(970, 540);
        Assert.Equal("LineShuangYan(Clone)", GameObject.Find("LineParent").transform.GetChild(0).name);
        Assert.Equal(new Vector3(11, 1, 10), blade.GetChild(1).GetComponent<LineRenderer>().GetPosition(0));
        Assert.Equal(new Vector3(10, 0, 10), blade.GetChild(0).GetComponent<LineRenderer>().GetPosition(0));
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void NothingIsDrawnWithTheMouseOffOrInCameraTime()
    {
        // The load canvas is up: the battle UI has not turned the mouse on.
        Fight.Start(play: false);
        GameRun.Frames(2);
        Swipe();
        Assert.Equal(0, Effects.childCount);
        // Then camera time: the intro and the countdown.
        GameRun.Until(() => !GameFacade.Instance.isLoad(0), 5);
        GameRun.Frames(1);
        Assert.True(CommonData.isCameraTime);
        Swipe();
        Assert.Equal(0, Effects.childCount);
        GameRun.Until(() => !CommonData.isCameraTime, 6);
        Swipe();
        Assert.Equal(1, Effects.childCount);
    }

    [Fact]
    public void SpPaysForEachCutRegainsAndAKnifeShortOfItDrawsNothing()
    {
        Fight.Start();
        BaseKnife knife = CommonData.player.CurrentKnife;
        Image bar = GameObject.Find("Mp").GetComponent<Image>();
        while (knife.IsCanUse)
            Swipe();
        Transform last = Last;
        float sp = knife.CurrentSp;
        Swipe();
        Assert.Equal(last, Last);
        Assert.InRange(knife.CurrentSp, sp + 0.9f, sp + 1.1f);
        // The bar shows the Sp of the frame before.
        float shown = bar.fillAmount * 100;
        Assert.InRange(knife.CurrentSp - shown, 0.3f, 0.4f);
        Assert.Equal((int)shown + "/100", bar.transform.parent.GetComponentInChildren<Text>().text);
        // Reply_sp 20 a second, up to Blade_sp.
        GameRun.Seconds(1);
        Assert.InRange(knife.CurrentSp, sp + 20.9f, sp + 21.1f);
        GameRun.Seconds(5);
        Assert.Equal(100, knife.CurrentSp);

        // Sp that just covers Consume_sp still cuts.
        BaseKnife spare = new BaseKnife(knife.Attr);
        for (int i = 0; i < 9; i++)
            spare.Use();
        Assert.True(spare.IsCanUse);
        spare.Use();
        Assert.False(spare.IsCanUse);
    }

    [Fact]
    public void KnivesCutTheItemsTheyTargetAndClothPointsTakeThePlayersDamage()
    {
        Fight.Start();
        Swipe();
        // The knife effect's prefab carries KnifeEvent.
        KnifeEvent cut = Last.gameObject.AddComponent<KnifeEvent>();
        BaseItem[] items = new[] { 410, 405, 401 }.Select(id =>
        {
            GameFacade.Instance.CreateItem(new Skill(CommonData.SkillEffectDic[id]), new Vector2(-500, 0), new Vector2(1100, 0));
            return Fight.Items.Last();
        }).ToArray();
        BaseItem shield = items[0], split = items[1], stone = items[2];
        // Knife 201 (Attack 1) cuts both types.
        Fight.Touch(split, cut);
        Assert.Equal(1, split.CurrentHp);
        Assert.Equal("hit", Fight.Audio(AudioType.item).clip.name);
        Fight.Touch(stone, cut);
        Assert.DoesNotContain(stone, Fight.Items);
        Assert.Equal("dead", Fight.Audio(AudioType.item).clip.name);
        Assert.Equal(1, stone.Skill.CurrentDestroyNum);
        GameRun.Frames(1);
        Assert.True(stone.ItemObject == null);
        // Knife 202 cuts only damage items (type 2), not the shield.
        Use(202);
        Fight.Touch(shield, cut);
        Assert.Equal(2, shield.CurrentHp);
        Fight.Touch(split, cut);
        Assert.Equal(0, split.CurrentHp);
        // A cloth point takes the player's Damage (10).
        Fight.Touch(GameObject.Find("Boss1/Point101"), cut);
        Assert.Equal(10, CommonData.enemy.GetClothPoint(101).CurrentHp);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void RightClickOpensThePickerAndAClickTakesTheNearestOwnedKnife()
    {
        Fight.Start(() =>
        {
            CommonData.player.AddKnife(203, true); // the save owns 201 and 203
            Transform right = GameObject.Find("Knife/KnifeRight").transform;
            GameObject liuGuang = right.Find("KnifeEffect/LIUGUANG").gameObject;
            liuGuang.AddComponent<DOTweenAnimation>();
            liuGuang.AddComponent<DOTweenAnimation>();
            for (int i = 0; i < 3; i++)
                right.Find("KnifeHorizontal/x_" + (201 + i)).localPosition = new Vector3(300 * i - 300, 0, 0);
        });
        Transform slots = Fight.Scene["Knife"].transform.Find("KnifeRight/KnifeHorizontal");
        Assert.True(slots.Find("x_202/KnifePic").GetChild(0).gameObject.activeSelf);
        Assert.False(slots.Find("x_203/KnifePic").GetChild(0).gameObject.activeSelf);

        // The pointer is nearest the locked 202; 203 is the nearest owned one.
        StandIn.MousePosition = new Vector3(1110, 540, 0);
        StandIn.SetMouseButton(1, true);
        GameRun.Frames(1);
        StandIn.SetMouseButton(1, false);
        GameRun.Frames(1);
        Assert.True(Fight.Scene["Knife"].activeSelf);
        Assert.Equal(0.5f, Time.timeScale);
        GameRun.Seconds(1);
        Assert.Equal(30, slots.Find("x_203").localPosition.y, 3);
        Assert.Equal(0, slots.Find("x_201").localPosition.y);
        GameRun.Click();
        Assert.Equal(203, CommonData.player.CurrentKnife.Attr.Id);
        GameRun.Seconds(0.5f);
        Assert.False(Fight.Scene["Knife"].activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.Empty(StandIn.Exceptions);
    }

    [Fact]
    public void EscapePausesAndTheStopMenuContinuesSetsQuitsRestartsAndReturns()
    {
        Fight.Start();
        Application.runInBackground = false;
        System.Func<string, Button> stop = name => GameObject.Find(name).GetComponent<Button>();
        SetUI set = (SetUI)GameRun.Private<Dictionary<UIType, BaseUI>>(GameRun.Private<UIManager>(GameFacade.Instance, "umg"), "uiDic")[UIType.Set];
        GameRun.Press(KeyCode.Escape);
        Assert.Equal(0, Time.timeScale);
        Assert.True(Fight.Scene["StopMask"].activeSelf);
        Swipe();
        Assert.Equal(0, Effects.childCount);
        stop("Stop_CG").onClick.Invoke();
        GameRun.Frames(2);
        Assert.Equal(1, Time.timeScale);

        GameRun.Press(KeyCode.Escape);
        stop("Stop_Set").onClick.Invoke();
        Assert.True(set.IsActive());
        GameRun.Press(KeyCode.Escape);
        Assert.False(set.IsActive());
        Assert.Equal(0, Time.timeScale);
        stop("Stop_EG").onClick.Invoke();
        Assert.True(StandIn.QuitRequested);

        // Restart: the fight loads again from its start.
        stop("Stop_RG").onClick.Invoke();
        Assert.Equal(1, Time.timeScale);
        GameRun.Frames(2);
        Assert.True(GameFacade.Instance.isLoad(0));
        GameRun.Until(() => CommonData.isCameraTime, 5);
        GameRun.Until(() => !CommonData.isCameraTime, 6);
        GameRun.Press(KeyCode.Escape);
        stop("Stop_RM").onClick.Invoke();
        GameRun.Frames(2);
        Assert.Equal("Main", GameRun.Scene);
        Assert.False(GameFacade.Instance.MIsGameing);
    }

    [Fact]
    public void TheClosingStrokeTakesTheEndKnifeAndAHitOnTheRedPointWins()
    {
        Fight.Start();
        Use(203);
        GameObject red = GameObject.Find("Boss1/Point103");
        Fight.Touch(red);
        Assert.False(CommonData.enemy.GetClothPoint(103).IsBroke);
        Fight.Close();
        GameRun.Frames(1);
        Assert.Equal(201, CommonData.player.CurrentKnife.Attr.Id);
        Assert.Equal(203, CommonData.player.Data.useKnife);
        Swipe();
        Fight.Touch(red, Last.gameObject.AddComponent<KnifeEvent>());
        Assert.Equal("end_hit", Fight.Audio(AudioType.enemy).clip.name);
        Assert.False(red.activeSelf);
        Assert.Equal(3, CommonData.enemy.DestroyNum);
        Assert.False(GameFacade.Instance.MIsGameing);
        Assert.Contains(6000, CommonData.player.Data.accessLevelIds);
        Assert.True(Fight.Scene["WinPanel"].activeSelf);
        // The fight is over: nothing more is drawn.
        int effects = Effects.childCount;
        Swipe();
        Assert.Equal(effects, Effects.childCount);
        Assert.Empty(StandIn.Exceptions);
    }
}
