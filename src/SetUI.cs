/*
 * Runs the settings panel: it finds the panel's controls in the scene, loads the sprites it swaps,
 * and links the two screen-mode buttons, four volume sliders and exit button to handlers. Init
 * must run first; it seeds the sliders and the shared CommonData.soundAudio table from the saved
 * player data before adding listeners, then hides the panel. Each slider change writes the scaled
 * volume into soundAudio, redraws that slider's dot row, stores the raw value on the player data
 * and saves. Update closes the panel on Escape and repaints both screen buttons every frame from
 * CommonData.screenType, which SetScreen writes.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SetUI : BaseUI
{
    private GameObject setCanvas;

    private Button fullScreenImage;
    private Button windowImage;
    private Dropdown laugauge;

    private Slider mainAudio;
    private Slider backGroundAudio;
    private Slider effectAudio;
    private Slider laugaugeAudio;


    private Sprite fullSpriteNormal;
    private Sprite fullSpriteSelect;

    private Sprite windowSpriteNormal;
    private Sprite windowSpriteSelect;

    private Sprite diziNormal;
    private Sprite diziSelect;

    private Button exit;

    /// <summary>
    /// Set near the end of Init, after the buttons and sprites are assigned; Update skips the
    /// screen-button repaint until then, because those fields are still null.
    /// </summary>
    private bool isInit;
    public SetUI(UIManager manager) : base(manager) { }


    public override void Init(params object[] args)
    {
        setCanvas = GameObject.Find("SetCanvas");

        fullScreenImage = GameObject.Find("quanping").GetComponent<Button>();
        windowImage = GameObject.Find("window").GetComponent<Button>();
        laugauge = GameObject.Find("TalkList").GetComponent<Dropdown>();

        mainAudio = GameObject.Find("MainAudio").GetComponentInChildren<Slider>();
        backGroundAudio = GameObject.Find("BeiJingAudio").GetComponentInChildren<Slider>();
        effectAudio = GameObject.Find("EffectAudio").GetComponentInChildren<Slider>();
        laugaugeAudio = GameObject.Find("LanguageAudio").GetComponentInChildren<Slider>();
        exit = GameObject.Find("ExitSet").GetComponent<Button>();


        fullSpriteNormal = FactoryManager.AssetFactory.LoadSprite("Set/FullScreenNormal");
        fullSpriteSelect = FactoryManager.AssetFactory.LoadSprite("Set/FullScreenSelect");

        windowSpriteNormal = FactoryManager.AssetFactory.LoadSprite("Set/WindowNormal");
        windowSpriteSelect = FactoryManager.AssetFactory.LoadSprite("Set/WindowSelect");

        diziNormal = FactoryManager.AssetFactory.LoadSprite("Set/笛子小孔");
        diziSelect = FactoryManager.AssetFactory.LoadSprite("Set/音量点");

        // InitSound runs before AddListener, so assigning the slider values there does not reach
        // the volume handlers and does not call LoadAndSave.Save.
        InitSound();
        isInit = true;
        AddListener();
        // Init ends hidden; SetPanelActive(false) also returns to the main menu when no game or
        // talk is running.
        SetPanelActive(false);
    }

    public bool IsActive()
    {
        return setCanvas.activeSelf;
    }

    public void AddListener()
    {
        fullScreenImage.onClick.AddListener(() =>
        {
            SetScreen(1);
        });
        windowImage.onClick.AddListener(() =>
        {
            SetScreen(0);
        });

        mainAudio.onValueChanged.AddListener(MainAudioValue);
        backGroundAudio.onValueChanged.AddListener(BackAudioValue);
        effectAudio.onValueChanged.AddListener(EffectAudioValue);
        laugaugeAudio.onValueChanged.AddListener(TalkAudioValue);

        exit.onClick.AddListener(() =>
        {
            // Stops the exit button's FlowerController before hiding; SetPanelActive(false) then
            // resets it and the ButtonScale on the same button.
            exit.GetComponent<FlowerController>().SetFlowerSpeed(0);
            SetPanelActive(false);
        });
    }


    public void InitSound()
    {
        // Main volume is scaled by 0.08 while the other three channels use 0.125, so a stored 8
        // gives 0.64 here but 1.0 for the scene, effect and talk entries.
        CommonData.soundAudio[SoundType.all] = CommonData.player.Data.bgm * 0.08f;
        SetAudioSprite(mainAudio.transform.Find("Background/ItemAll"), CommonData.player.Data.bgm);
        mainAudio.value = CommonData.player.Data.bgm;

        CommonData.soundAudio[SoundType.scene] = CommonData.player.Data.backAudio * 0.125f;
        SetAudioSprite(backGroundAudio.transform.Find("Background/ItemAll"), CommonData.player.Data.backAudio);
        backGroundAudio.value = CommonData.player.Data.backAudio;

        CommonData.soundAudio[SoundType.effect] = CommonData.player.Data.effectAudio * 0.125f;
        SetAudioSprite(effectAudio.transform.Find("Background/ItemAll"), CommonData.player.Data.effectAudio);
        effectAudio.value = CommonData.player.Data.effectAudio;

        CommonData.soundAudio[SoundType.talk] = CommonData.player.Data.talkAudio * 0.125f;
        SetAudioSprite(laugaugeAudio.transform.Find("Background/ItemAll"), CommonData.player.Data.talkAudio);
        laugaugeAudio.value = CommonData.player.Data.talkAudio;
    }


    public override void Update()
    {
        base.Update();
        // Escape only acts while the canvas is visible and takes the same steps as the exit
        // button.
        if (Input.GetKeyDown(KeyCode.Escape) && setCanvas.activeSelf)
        {
            exit.GetComponent<FlowerController>().SetFlowerSpeed(0);
            SetPanelActive(false);
        }

        if (isInit)
        {
            // Only 1 counts as full screen; SetScreen stores 2 for windowed, and any value other
            // than 1 paints the window button as selected.
            if (CommonData.screenType == 1)
            {
                fullScreenImage.GetComponent<Image>().sprite = fullSpriteSelect;
                windowImage.GetComponent<Image>().sprite = windowSpriteNormal;
            }
            else
            {
                fullScreenImage.GetComponent<Image>().sprite = fullSpriteNormal;
                windowImage.GetComponent<Image>().sprite = windowSpriteSelect;
            }
        }
    }

    /// <summary>
    /// 设置屏幕分辨率
    /// </summary>
    /// <param name="type">0为窗口 1为全屏</param>
    public void SetScreen(int type)
    {
        // SetResolution is always given the last entry of Screen.resolutions with the full-screen
        // flag true; the branch below then sets Screen.fullScreen for the chosen mode. An empty
        // resolutions array would give index -1 and throw.
        Resolution[] resolutions = Screen.resolutions;
        Screen.SetResolution(resolutions[resolutions.Length - 1].width, resolutions[resolutions.Length - 1].height, true);
        Debug.Log("当前分辨率" + resolutions[resolutions.Length - 1].width + " " + resolutions[resolutions.Length - 1].height);
        if (type == 1)
        {
            CommonData.screenType = 1;
            Screen.fullScreen = true;
        }
        else
        {
            CommonData.screenType = 2;
            Screen.fullScreen = false;
        }
    }

    public void MainAudioValue(float value)
    {
        // Same steps InitSound takes for this channel, with the same 0.08 factor, plus a save on
        // every value change, so dragging the slider saves once per change.
        CommonData.soundAudio[SoundType.all] = value * 0.08f;
        SetAudioSprite(mainAudio.transform.Find("Background/ItemAll"), value);
        CommonData.player.Data.bgm = value;
        LoadAndSave.Save();
    }

    public void BackAudioValue(float value)
    {
        CommonData.soundAudio[SoundType.scene] = value * 0.125f;
        SetAudioSprite(backGroundAudio.transform.Find("Background/ItemAll"), value);
        CommonData.player.Data.backAudio = value;
        LoadAndSave.Save();
    }

    public void EffectAudioValue(float value)
    {
        CommonData.soundAudio[SoundType.effect] = value * 0.125f;
        SetAudioSprite(effectAudio.transform.Find("Background/ItemAll"), value);
        CommonData.player.Data.effectAudio = value;
        LoadAndSave.Save();
    }

    public void TalkAudioValue(float value)
    {
        CommonData.soundAudio[SoundType.talk] = value * 0.125f;
        SetAudioSprite(laugaugeAudio.transform.Find("Background/ItemAll"), value);
        CommonData.player.Data.talkAudio = value;
        LoadAndSave.Save();
    }

    /// <summary>
    /// Lights every child whose index is not greater than value: value 3 gives children 0 to 3 the
    /// select sprite at 18 by 18 and the rest the normal sprite at 10 by 10. Any value of 0 or more
    /// keeps child 0 lit; itemParent is the slider's Background/ItemAll transform.
    /// </summary>
    public void SetAudioSprite(Transform itemParent, float value)
    {
        for (int i = 0; i < itemParent.childCount; i++)
        {
            if (i <= value)
            {
                itemParent.GetChild(i).GetComponent<Image>().sprite = diziSelect;
                itemParent.GetChild(i).GetComponent<RectTransform>().sizeDelta = new Vector2(18, 18);
            }
            else
            {
                itemParent.GetChild(i).GetComponent<Image>().sprite = diziNormal;
                itemParent.GetChild(i).GetComponent<RectTransform>().sizeDelta = new Vector2(10, 10);
            }
        }
    }



    public override void SetPanelActive(bool isActive)
    {
        base.SetPanelActive(isActive);
        setCanvas.SetActive(isActive);
        if (!isActive)
        {
            // Closing returns to the main menu only when GameFacade reports neither a game nor a
            // talk running, so closing settings mid-game leaves the current screen in place.
            if (!Singleton<GameFacade>.Instance.MIsGameing && !Singleton<GameFacade>.Instance.MIsTalking)
            {
                manager.ReturnMain();
            }
            // Both button effects are reset on every close, whether by exit button, Escape or the
            // hide at the end of Init.
            exit.GetComponent<ButtonScale>().Reset();
            exit.GetComponent<FlowerController>().Reset();
        }
    }
}
