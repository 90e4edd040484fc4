using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The MonoBehaviours that scenes and prefabs carry, put on objects as the editor would.</summary>
public class ComponentTests
{
    /// <summary>
    /// One shared event object serves every handler call; the stub's constructor ignores the null
    /// EventSystem.
    /// </summary>
    static readonly PointerEventData Pointer = new PointerEventData(null);

    /// <summary>
    /// SetParent with worldPositionStays false keeps the local pose, so a new child sits at local
    /// zero under its parent whatever the parent's scale or position.
    /// </summary>
    static GameObject Make(string name, Transform parent = null, string tag = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        if (tag != null) go.tag = tag;
        return go;
    }

    /// <summary>
    /// Float checks allow ±0.01, so an angle of 30 may read anywhere from 29.99 to 30.01.
    /// </summary>
    static void Near(float expected, float actual) => Assert.InRange(actual, expected - 0.01f, expected + 0.01f);

    /// <summary>
    /// Reaches a running battle: StartTalk(6000) must bring the Talk scene, then StartFight must
    /// bring the Fight scene with MIsGameing set, each within a limit of 5.
    /// </summary>
    static void ToFight()
    {
        GameFacade.Instance.StartTalk(6000);
        GameRun.Until(() => GameRun.Scene == "Talk", 5);
        GameFacade.Instance.StartFight();
        GameRun.Until(() => GameRun.Scene == "Fight" && GameFacade.Instance.MIsGameing, 5);
    }

    [Fact]
    public void ButtonEffectShowsHoverNormalAndNotInteractSprites()
    {
        GameRun.New();
        GameObject go = Make("Button");
        Button button = go.AddComponent<Button>();
        Image image = go.AddComponent<Image>();
        ButtonEffect effect = go.AddComponent<ButtonEffect>();
        effect.normalSprite = new Sprite();
        effect.overSprite = new Sprite();
        effect.NotInteractSprite = new Sprite();
        // One frame lets Start run, after which the normal sprite must be showing.
        GameRun.Frames(1);
        Assert.Same(effect.normalSprite, image.sprite);

        ((IPointerEnterHandler)effect).OnPointerEnter(Pointer);
        GameRun.Frames(2);
        Assert.Same(effect.overSprite, image.sprite);
        ((IPointerExitHandler)effect).OnPointerExit(Pointer);
        GameRun.Frames(1);
        Assert.Same(effect.normalSprite, image.sprite);

        // Once the button is not interactable, the not-interact sprite must win, even over a later
        // pointer enter.
        button.interactable = false;
        GameRun.Frames(1);
        Assert.Same(effect.NotInteractSprite, image.sprite);
        ((IPointerEnterHandler)effect).OnPointerEnter(Pointer);
        Assert.Same(effect.NotInteractSprite, image.sprite);
        // Without a NotInteractSprite the sprite is left as it is; disabling shows the normal one.
        effect.NotInteractSprite = null;
        image.sprite = effect.overSprite;
        GameRun.Frames(1);
        Assert.Same(effect.overSprite, image.sprite);
        // No frame is stepped here, so the normal sprite must come back during the disable call
        // itself, through OnDisable.
        effect.enabled = false;
        Assert.Same(effect.normalSprite, image.sprite);
    }

    [Fact]
    public void ButtonScaleGrowsOnPressAndBackAndButtonScaleUpdatePulses()
    {
        GameRun.New();
        GameObject go = Make("Button");
        go.transform.localScale = Vector3.one * 2;
        ButtonScale scale = go.AddComponent<ButtonScale>();
        scale.scaleSize = 1.5f;
        ((IPointerDownHandler)scale).OnPointerDown(Pointer);
        GameRun.Seconds(0.25f);
        // The press sets an absolute scale of 1.5 rather than multiplying it (2 × 1.5 would give
        // 3). Releasing returns to the 2 the object had before.
        Assert.Equal(Vector3.one * 1.5f, go.transform.localScale);
        ((IPointerUpHandler)scale).OnPointerUp(Pointer);
        GameRun.Seconds(0.25f);
        Assert.Equal(Vector3.one * 2, go.transform.localScale);
        go.transform.localScale = Vector3.one;
        // Reset restores the scale recorded earlier (2), not the 1 just set.
        scale.Reset();
        Assert.Equal(Vector3.one * 2, go.transform.localScale);
        // On an object not yet active (no Awake) Reset keeps the scale.
        GameObject off = Make("Off");
        // Inactive, so Awake never runs, nothing is recorded, and Reset must leave the scale at 1.
        off.SetActive(false);
        off.AddComponent<ButtonScale>().Reset();
        Assert.Equal(Vector3.one, off.transform.localScale);

        Transform pulse = Make("Pulse").AddComponent<ButtonScaleUpdate>().transform;
        // Two rounds of shrinking to 0.8 and growing back to 1 show that the pulse repeats rather
        // than running once.
        for (int i = 0; i < 2; i++)
        {
            GameRun.Until(() => Vector3.Distance(pulse.localScale, Vector3.one * 0.8f) < 1e-5f, 0.55f);
            GameRun.Until(() => Vector3.Distance(pulse.localScale, Vector3.one) < 1e-5f, 0.55f);
        }
    }

    [Fact]
    public void FlowerControllerShowsAndSpinsItsFlowersWhileHovered()
    {
        GameRun.New();
        GameObject exit = Make("Exit");
        Transform back = Make("Back", exit.transform).transform;
        RotateFeiBiao left = Make("FlowerLeft", back).AddComponent<RotateFeiBiao>();
        RotateFeiBiao right = Make("FlowerRight", back).AddComponent<RotateFeiBiao>();
        FlowerController flowers = exit.AddComponent<FlowerController>();
        Assert.False(left.gameObject.activeSelf || right.gameObject.activeSelf);

        ((IPointerEnterHandler)flowers).OnPointerEnter(Pointer);
        Assert.True(left.gameObject.activeSelf && right.gameObject.activeSelf);
        // Unscaled: the flowers also turn in the pause menu, 3 degrees a frame.
        Time.timeScale = 0;
        GameRun.Frames(10);
        Near(30, left.transform.localEulerAngles.z);
        Near(30, right.transform.localEulerAngles.z);

        ((IPointerExitHandler)flowers).OnPointerExit(Pointer);
        Assert.False(left.gameObject.activeSelf || right.gameObject.activeSelf);
        // Leaving the button must also zero the flowers' speed, not only hide them.
        Assert.Equal(0, left.speed);
    }

    [Fact]
    public void CursorTypeSwapsMenuAndBattleCursorsAndKeepsANamedOneUntilExitInteract()
    {
        GameRun.ToMain();
        GameObject go = Make("Cursor");
        // Kept through scene loads, so the same CursorType sees the change to the battle scene in
        // ToFight.
        Object.DontDestroyOnLoad(go);
        go.AddComponent<CursorType>();
        Assert.Equal("NormalCursor", StandIn.CursorTexture.name);
        StandIn.SetMouseButton(0, true);
        GameRun.Frames(1);
        Assert.Equal("ClickCursor", StandIn.CursorTexture.name);
        StandIn.SetMouseButton(0, false);
        GameRun.Frames(1);
        Assert.Equal("NormalCursor", StandIn.CursorTexture.name);

        ToFight();
        Assert.Equal("BattleNormal", StandIn.CursorTexture.name);
        StandIn.SetMouseButton(0, true);
        GameRun.Frames(1);
        Assert.Equal("BattleClick", StandIn.CursorTexture.name);

        // A named cursor must survive the button release and two frames; only ExitInteract ends
        // it.
        CursorType.SetCursor("Hand");
        StandIn.SetMouseButton(0, false);
        GameRun.Frames(2);
        Assert.Equal("Hand", StandIn.CursorTexture.name);
        // ExitInteract shows NormalCursor at once. The next frame must switch to BattleNormal
        // because a battle is running.
        CursorType.ExitInteract();
        Assert.Equal("NormalCursor", StandIn.CursorTexture.name);
        GameRun.Frames(1);
        Assert.Equal("BattleNormal", StandIn.CursorTexture.name);
    }

    [Fact]
    public void DelayHidesItsObjectThenShowsItAgain()
    {
        GameRun.New();
        GameObject go = Make("Tip");
        GameObject child = Make("Text", go.transform);
        go.AddComponent<Delay>().delayTime = 0.5f;
        GameRun.Frames(1);
        // activeSelf of the child is checked too, so the child itself must be switched off, not
        // just hidden through its parent.
        Assert.False(go.activeSelf || child.activeSelf);
        GameRun.Seconds(0.4f);
        Assert.False(go.activeSelf);
        // 0.4 s plus 0.1 s reaches the 0.5 s delay, and both objects must be active again.
        GameRun.Seconds(0.1f);
        Assert.True(go.activeSelf && child.activeSelf);
    }

    [Fact]
    public void CameraZhengDongCopiesTheSizeSwaysAndComesBack()
    {
        GameRun.New();
        GameObject parent = Make("Main Camera");
        parent.AddComponent<Camera>().orthographicSize = 300;
        GameObject go = Make("ZhengDong", parent.transform);
        Camera camera = go.AddComponent<Camera>();
        CameraZhengDong sway = go.AddComponent<CameraZhengDong>();
        GameRun.Frames(1);
        // The child camera must copy the parent's orthographicSize of 300 on its first frame.
        Assert.Equal(300, camera.orthographicSize);
        Assert.Equal(Vector3.zero, go.transform.localPosition);

        sway.huang = true;
        GameRun.Frames(30);
        // After 30 frames the sway must put y at 2·sin(1), about 1.68.
        Near(2 * Mathf.Sin(1), go.transform.localPosition.y);
        sway.huang = false;
        // HuangEnd must bring the camera back to the centre within 0.25 s. The second sway then
        // repeats the same height, so no offset carries over.
        sway.HuangEnd();
        GameRun.Seconds(0.25f);
        Assert.Equal(Vector3.zero, go.transform.localPosition);
        // The next sway starts from the centre.
        sway.huang = true;
        GameRun.Frames(30);
        Near(2 * Mathf.Sin(1), go.transform.localPosition.y);
    }

    [Fact]
    public void MoveUpdateMovesAlongItsForward()
    {
        GameRun.New();
        GameObject go = Make("Blade");
        // A 90° turn about y points forward along +x. After 60 frames the blade must be 12 units
        // along x and still at z 0.
        go.transform.rotation = Quaternion.Euler(0, 90, 0);
        go.AddComponent<MoveUpdate>();
        GameRun.Frames(60);
        Near(12, go.transform.position.x);
        Near(0, go.transform.position.z);
    }

    [Fact]
    public void ZiYanScriptLeavesAHitEffectOnAListedTagAndGoes()
    {
        GameRun.New();
        // Found by name. A missing object would come back as an active placeholder, so effects is
        // never null.
        Transform effects = GameObject.Find("Effect").transform;
        GameObject ziYan = Make("ZiYan");
        ziYan.transform.position = new Vector3(5, 6, 0);
        ziYan.AddComponent<ZiYanScript>();
        GameObject ziYan3D = Make("ZiYan3D");
        ziYan3D.AddComponent<ZiYanScript>();
        GameRun.Frames(1);

        // An untagged collider must leave nothing: the ZiYan stays and no effect appears.
        ziYan.SendMessage("OnTriggerEnter2D", Make("Back").AddComponent<BoxCollider2D>());
        GameRun.Frames(1);
        Assert.True(ziYan != null);
        Assert.Equal(0, effects.childCount);

        ziYan.SendMessage("OnTriggerEnter2D", Make("Point2D", null, "ProccessPoint2D").AddComponent<BoxCollider2D>());
        // SendMessage is synchronous, so the hit effect must already sit under Effect, at the
        // ZiYan's (5, 6, 0), before any frame.
        Assert.Equal(1, effects.childCount);
        Assert.Equal(new Vector3(5, 6, 0), effects.GetChild(0).position);
        GameRun.Frames(1);
        // Unity-style equality: a destroyed object compares equal to null.
        Assert.True(ziYan == null);
        ziYan3D.SendMessage("OnTriggerEnter", Make("Point", null, "ClothPoint").AddComponent<BoxCollider>());
        GameRun.Frames(1);
        Assert.True(ziYan3D == null);
        Assert.Equal(2, effects.childCount);
        // Both hit effects must be gone within 0.3 s.
        GameRun.Seconds(0.3f);
        Assert.Equal(0, effects.childCount);
    }

    [Fact]
    public void CheckPicShrinksAndRegrowsItsParentOnAKnifeHit()
    {
        GameRun.New();
        Transform pic = Make("Pic").transform;
        CheckPic check = Make("Check", pic).AddComponent<CheckPic>();
        // A collider on an object without KnifeEvent must not shrink the parent picture.
        check.gameObject.SendMessage("OnTriggerEnter2D", Make("Item").AddComponent<BoxCollider2D>());
        GameRun.Frames(5);
        Assert.True(check.IsDown);
        Assert.Equal(Vector3.one, pic.localScale);

        GameObject knife = Make("Knife");
        knife.AddComponent<KnifeEvent>();
        check.gameObject.SendMessage("OnTriggerEnter2D", knife.AddComponent<BoxCollider2D>());
        Assert.False(check.IsDown);
        // After a knife hit the parent must shrink to 0.9 within 0.1, then return to 1 with IsDown
        // set again within 0.15.
        GameRun.Until(() => Vector3.Distance(pic.localScale, Vector3.one * 0.9f) < 1e-5f, 0.1f);
        GameRun.Until(() => check.IsDown, 0.15f);
        Assert.Equal(Vector3.one, pic.localScale);
    }

    [Fact]
    public void Event2DAndClothEventFollowKnifeAndItemOverlaps()
    {
        GameRun.ToMain();
        ToFight();
        GameObject item = Make("Item", null, "Item");
        GameObject item2D = Make("Item2D", item.transform);
        Event2D overlap = item2D.AddComponent<Event2D>();
        GameRun.Frames(1);
        // Only a collider tagged Knife counts; an untagged stroke must leave IsEnterByKnife false.
        item2D.SendMessage("OnTriggerStay2D", Make("Line").AddComponent<BoxCollider2D>());
        Assert.False(overlap.IsEnterByKnife);
        Collider2D stroke = Make("Stroke", null, "Knife").AddComponent<BoxCollider2D>();
        item2D.SendMessage("OnTriggerStay2D", stroke);
        Assert.True(overlap.IsEnterByKnife);
        item2D.SendMessage("OnTriggerExit2D", stroke);
        Assert.False(overlap.IsEnterByKnife);

        // An item lying over a cloth point covers it until it leaves or is destroyed.
        ClothPoint point = CommonData.enemy.GetClothPoint(101);
        GameObject hitPoint = GameObject.Find("Point101");
        // A collider tagged Enemy must not cover the cloth point; only the item's collider does.
        hitPoint.SendMessage("OnTriggerEnter", Make("Enemy", null, "Enemy").AddComponent<BoxCollider>());
        GameRun.Frames(1);
        Assert.False(point.IsCover);
        Collider itemCollider = item.AddComponent<BoxCollider>();
        hitPoint.SendMessage("OnTriggerEnter", itemCollider);
        GameRun.Frames(1);
        Assert.True(point.IsCover);
        hitPoint.SendMessage("OnTriggerExit", itemCollider);
        GameRun.Frames(1);
        Assert.False(point.IsCover);
        hitPoint.SendMessage("OnTriggerEnter", itemCollider);
        // Object.Destroy only schedules the removal; StandIn runs it after LateUpdate. One frame
        // therefore destroys the item, and the second lets the point notice it is gone and
        // uncover.
        Object.Destroy(item);
        GameRun.Frames(2);
        Assert.False(point.IsCover);
    }

    [Fact]
    public void ArcPathMoverRunsInArcsFromT1ToT2AndStops()
    {
        GameRun.New();
        Transform root = Make("Root").transform;
        Make("T1", root);
        Make("T2", root).transform.localPosition = new Vector3(400, 0, 0);
        ArcPathMover arc = Make("Ball", root).AddComponent<ArcPathMover>();
        arc.t1 = root.Find("T1").gameObject;
        arc.t2 = root.Find("T2").gameObject;
        // Each hudu entry bends one of the two segments.
        arc.hudu = new float[] { 1, 1 };
        arc.startSpeed = 100;
        arc.addSpeed = 100;
        // Two segments of 200, each bent above its chord through the points 0, 200 and 400.
        float highest = 0, lowest = 0;
        bool passedMiddle = false;
        for (int i = 0; i < 120; i++)
        {
            GameRun.Frames(1);
            Vector3 p = arc.transform.localPosition;
            highest = Mathf.Max(highest, p.y);
            lowest = Mathf.Min(lowest, p.y);
            passedMiddle |= Vector3.Distance(p, new Vector3(200, 0, 0)) <= 0.01f;
        }
        Assert.True(passedMiddle);
        Assert.InRange(highest, 40, 61);
        Assert.True(lowest > -0.01f);
        Assert.True(Vector3.Distance(new Vector3(400, 0, 0), arc.transform.localPosition) <= 0.01f);
        // Script exceptions are caught by StandIn and logged rather than thrown, so the test
        // searches the logged ones for any raised inside ArcPathMover.
        Assert.DoesNotContain(StandIn.Exceptions, e => e.StackTrace.Contains("ArcPathMover"));
    }

    [Fact]
    public void MainMenuButtonsGetTheirEnterAndClickSoundsAndBgmSetPlaysTheMenuMusic()
    {
        GameRun.New();
        BGMSet bgm = GameObject.Find("BGM").AddComponent<BGMSet>();
        bgm.mainMenuAudio = 5011;
        // Mostly the game's own startup: the menu music must be bgm_talk and playing once the Main
        // scene is reached.
        GameRun.Until(() => GameRun.Scene == "Main", 40);
        AudioSource music = bgm.GetComponent<AudioSource>();
        Assert.Equal("bgm_talk", music.clip.name);
        Assert.True(music.isPlaying);
        // Asking for track 1 while it is already playing must neither stop it nor change its clip.
        bgm.PlayBgm(1);
        Assert.True(music.isPlaying);
        Assert.Equal("bgm_talk", music.clip.name);

        // Scene 3's rows: one UIAudios on StageExit with both sounds; Stop_CG's rows are other scenes'.
        Assert.Empty(GameObject.Find("Stop_CG").GetComponents<UIAudios>());
        GameObject exit = GameObject.Find("StageExit");
        UIAudios audios = Assert.Single(exit.GetComponents<UIAudios>());
        AudioSource source = exit.GetComponent<AudioSource>();
        ((IPointerEnterHandler)audios).OnPointerEnter(Pointer);
        Assert.Equal("enter", source.clip.name);
        ((IPointerClickHandler)audios).OnPointerClick(Pointer);
        Assert.Equal("click", source.clip.name);
        Assert.True(source.isPlaying);
        // Stopped first, so the final isPlaying check shows that a non-interactable button plays
        // neither the enter nor the click sound.
        source.Stop();
        exit.GetComponent<Button>().interactable = false;
        ((IPointerEnterHandler)audios).OnPointerEnter(Pointer);
        ((IPointerClickHandler)audios).OnPointerClick(Pointer);
        Assert.False(source.isPlaying);
    }
}
