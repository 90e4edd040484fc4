/*
 * Runs a visual-novel style dialogue screen. Each frame Update picks up a new CommonData.talkEvent
 * in SetContent, which loads the background, speaker name and portrait. SetContent then reaches
 * AfterCharacter, either at once or after the portrait fades in, and AfterCharacter types the text
 * with a DOTween tween that ends in FinishText, where a two-button choice may appear. InputCheck
 * either completes the typing or runs the event's command through AnylseCommond, which asks
 * GameFacade to jump elsewhere. Escape toggles a pause panel that sets Time.timeScale and shares
 * its state through CommonData.isZiDan. Nothing runs while the load overlay is visible, and
 * blackBack's alpha gates both new lines and ClearUI.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Google.Protobuf.Collections;
using UnityEngine.Events;

public class TalkUI : BaseUI
{
    private Image character;
    private GameObject select;
    private Button firstSelect;
    private Button secondSelect;
    private Text content;
    private Text characterName;
    private Image blackBack;
    private Image zheZhao;

    private Image backGround;
    private GameObject stopMask;
    private Button contineGame;
    private Button setGame;
    private Button reMain;
    private Button exitGame;

    /// <summary>
    /// Event currently on screen, compared by reference with CommonData.talkEvent so each event is
    /// set up only once.
    /// </summary>
    private TalkEvent talkEvent;
    /// <summary>
    /// Last CommonData.talkData for which ClearUI has already hidden the previous dialogue.
    /// </summary>
    private TalkData talkData;
    /// <summary>
    /// Decides what input does: while false a press finishes the typing, and once true it advances.
    /// </summary>
    private bool isTextOver;

    private Tween tween;
    /// <summary>
    /// Seconds LeftControl has been held since the last auto-advance.
    /// </summary>
    private float timer;

    public TalkUI(UIManager manager) : base(manager) { }

    public override void Init(params object[] args)
    {
        base.Init(args);
        character = GameObject.Find("Character").GetComponent<Image>();
        select = GameObject.Find("Select");
        firstSelect = select.transform.Find("First").GetComponent<Button>();
        secondSelect = select.transform.Find("Second").GetComponent<Button>();
        content = GameObject.Find("Talk").GetComponent<Text>();
        characterName = GameObject.Find("TalkName").GetComponent<Text>();

        blackBack = GameObject.Find("BlackBack").GetComponent<Image>();
        zheZhao = GameObject.Find("ZheZhao").GetComponent<Image>();
        backGround = GameObject.Find("BackGround").GetComponent<Image>();

        stopMask = GameObject.Find("StopMask");
        contineGame = GameObject.Find("Stop_CG").GetComponent<Button>();
        setGame = GameObject.Find("Stop_Set").GetComponent<Button>();
        reMain = GameObject.Find("Stop_RM").GetComponent<Button>();
        exitGame = GameObject.Find("Stop_EG").GetComponent<Button>();

        // GameObject.Find only returns active objects, so these panels are looked up first and
        // hidden only afterwards.
        stopMask.SetActive(false);
        zheZhao.gameObject.SetActive(false);

        timer = 0;

        select.SetActive(false);

        // Alpha 0 marks the portrait as not yet shown, so the first line with a character fades it
        // in.
        character.color = new Color(0, 0, 0, 0);

        AddListener();

        // Schedules the load overlay to hide after 3 seconds, and Update does nothing until it has
        // gone.
        manager.SetLoadActive(false, null, 3f);
    }

    public override void Update()
    {
        base.Update();

        if (manager.IsLoadActive())
        {
            return;
        }

        // SetContent runs before InputCheck, so a new event is set up before any input that frame
        // can act on it.
        SetContent();
        InputCheck();
        ClearUI();

        //判断是否点击ESC
        if (Input.GetKeyDown(KeyCode.Escape) && !manager.IsSetActive())
        {
            // The settings panel blocks the toggle. InputCheck also reads this flag to stop
            // advancing while paused.
            CommonData.isZiDan = !CommonData.isZiDan;

            stopMask.SetActive(CommonData.isZiDan);
            if (!stopMask.activeSelf)
            {
                SetFlowerOver();
            }
            if (CommonData.isZiDan)
            {
                Time.timeScale = 0;
            }
            else
            {
                Time.timeScale = 1;
            }
        }
    }

    /// <summary>
    /// Calls Reset on the FlowerController of every child under stopMask's first child, so each of
    /// those children must carry one.
    /// </summary>
    private void SetFlowerOver()
    {
        for (int i = 0; i < stopMask.transform.GetChild(0).childCount; i++)
        {
            stopMask.transform.GetChild(0).GetChild(i).GetComponent<FlowerController>().Reset();
        }
    }

    /// <summary>
    /// Init calls this once, and every further call would add another handler to each button.
    /// </summary>
    public void AddListener()
    {
        contineGame.onClick.AddListener(() => {
            Time.timeScale = 1;
            CommonData.isZiDan = false;
            SetFlowerOver();
            stopMask.SetActive(false);
        });
        setGame.onClick.AddListener(() => {
            manager.OpenOrClosePanel<SetUI>(UIType.Set, true);
        });
        reMain.onClick.AddListener(() => {
            // Leaving to the main screen from a paused state restores time first. Hiding the panel
            // clears talkEvent and talkData, and GameFacade is told talking has stopped before the
            // game ends.
            Time.timeScale = 1;//强制设置；
            SetPanelActive(false);
            manager.SetLoadActive(true, null);
            Singleton<GameFacade>.Instance.MIsTalking = false;
            Singleton<GameFacade>.Instance.GameEndZhongTu();
        });
        exitGame.onClick.AddListener(() => {
            Application.Quit();
        });
    }

    public void SetContent()
    {
        Debug.Log("talkEvent is " + CommonData.talkEvent);
        if (CommonData.talkEvent == null)
        {
            return;
        }
        // The same event reference means it is already on screen.
        if (talkEvent!=null && talkEvent == CommonData.talkEvent)
        {
            return;
        }

        //更改背景图片
        backGround.sprite = FactoryManager.AssetFactory.LoadSprite("BackGround/" + CommonData.talkEvent.Background);

        //是否开始新对话
        if (blackBack.color.a != 0)
        {
            // The background is swapped even while blackBack is visible, but the event is not
            // taken until its alpha is 0, so SetContent retries every frame.
            return;
        }
        // Storing the event here is what marks it as handled for later frames.
        talkEvent = CommonData.talkEvent;

        //当前说话的人是否震动
        if (talkEvent.IsShake)
        {
            // A shaking line restarts the parent's tween from the beginning, and a non-shaking
            // line pauses it where it is.
            character.transform.parent.GetComponent<DOTweenAnimation>().DORestart();
            character.transform.parent.GetComponent<DOTweenAnimation>().DOPlay();
        }
        else
        {
            character.transform.parent.GetComponent<DOTweenAnimation>().DOPause();
        }

        //当前说话人不为空
        if (talkEvent.Name != null && talkEvent.Name.Length > 0)
        {
            // The name plate is shown only for a non-empty name.
            characterName.transform.parent.gameObject.SetActive(true);
            characterName.text = talkEvent.Name;
        }
        else
        {
            characterName.transform.parent.gameObject.SetActive(false);
        }

        //是否需要显示对话板
        if (!content.transform.parent.gameObject.activeSelf)
        {
            content.transform.parent.gameObject.SetActive(true);
        }

        //是否需要变更角色图片
        if (talkEvent.Character != null && talkEvent.Character.Length > 0)
        {
            character.sprite = FactoryManager.AssetFactory.LoadSprite("CharacterBiaoQing/" + talkEvent.Character);

            //是否为人物出现的第一次说话
            if (character.color.a == 0)
            {
                // A 1-second fade to opaque runs first, and typing starts only when the fade
                // completes. InputCheck ignores input until alpha reaches 1.
                character.DOColor(new Color(1, 1, 1, 1), 1f).OnComplete(AfterCharacter);
            }
            else
            {
                AfterCharacter();
            }
        }
        else
        {
            // A line without a portrait hides the image through alpha and starts typing at once.
            character.color = new Color(1, 1, 1, 0);
            AfterCharacter();
        }
    }

    public void AfterCharacter()
    {
        // Typing takes 0.2 s per character, so a 10-character line takes 2 s. The tween is kept so
        // AnysicText can kill it.
        isTextOver = false;
        content.text = "";
        tween = content.DOText(talkEvent.Content, 0.2f * talkEvent.Content.Length).OnComplete(FinishText);
    }

    public void FinishText()
    {
        // Reached either when the tween completes or when AnysicText skips the typing.
        isTextOver = true;
        //是否为选择题
        if (talkEvent.IsOptional)
        {
            zheZhao.gameObject.SetActive(true);
            select.SetActive(true);
            firstSelect.GetComponentInChildren<Text>().text = talkEvent.Content1;
            secondSelect.GetComponentInChildren<Text>().text = talkEvent.Content2;

            //设置按钮大小
            firstSelect.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Clamp(talkEvent.Content1.Length * 50, 400, 100000), 84);
            // Width is 50 per character with a minimum of 400, and height is fixed at 84. For
            // example, 6 characters give 300, clamped to 400, while 12 characters give 600.
            secondSelect.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Clamp(talkEvent.Content2.Length * 50, 400, 100000), 84);
            // Clearing old listeners keeps one handler per button. The lambdas read talkEvent when
            // clicked, not when added.
            firstSelect.onClick.RemoveAllListeners();
            secondSelect.onClick.RemoveAllListeners();
            firstSelect.onClick.AddListener(()=> {
                AddButtonListener(talkEvent.Choice1,1);
            });
            secondSelect.onClick.AddListener(()=> {
                AddButtonListener(talkEvent.Choice2,2);
            });
        }
        else
        {
            select.SetActive(false);
        }
    }

    public void AddButtonListener(string command,int choiceIndex)
    {
        // The command runs first. The choice panel is then hidden, and choice index 1 or 2 is
        // recorded against the event id.
        AnylseCommond(command);
        select.SetActive(false);
        zheZhao.gameObject.SetActive(false);
        CommonData.player.AccessEventData(talkEvent.Id, choiceIndex);
    }

    public void InputCheck()
    {
        // Input counts only when an event is shown, blackBack is transparent, the dialogue panel
        // is active, the portrait is fully visible if CommonData.talkEvent has one, and the game
        // is not paused.
        if (talkEvent == null)
        {
            return;
        }

        if (blackBack.color.a != 0)
        {
            //正在播放过程
            return;
        }

        if (!content.transform.parent.gameObject.activeSelf)
        {
            //说话区域未激活
            return;
        }

        if (character.color.a != 1 && CommonData.talkEvent.Character != null && CommonData.talkEvent.Character.Length > 0)
        {
            //人物未显示
            return;
        }
        if (CommonData.isZiDan)
        {
            return;
        }

        // A click or Space advances once per press.
        if (Input.GetMouseButtonDown(0) || Input.GetKeyDown(KeyCode.Space))
        {
            AnysicText();
        }

        // Holding LeftControl advances roughly every 0.2 s, so holding it for 0.5 s advances about
        // twice. Releasing it resets the count.
        if (Input.GetKey(KeyCode.LeftControl))
        {
            timer += Time.deltaTime;
            if (timer >= 0.2f)
            {
                timer = 0;
                AnysicText();
            }
        }
        else
        {
            timer = 0;
        }
    }

    private void AnysicText()
    {
        if (!isTextOver)
        {
            // Kill(false) stops the tween without firing OnComplete, so FinishText is called here
            // exactly once.
            content.text = talkEvent.Content;
            tween.Kill(false);
            FinishText();
        }
        else
        {
            if (talkEvent.IsOptional)
            {
                // An optional event can only be left through its choice buttons.
                return;
            }
            content.text = "";
            AnylseCommond(talkEvent.Choice);
        }
    }

    public void ClearUI()
    {
        // Runs once per new CommonData.talkData, and only while blackBack is fully opaque, so the
        // old portrait, dialogue and choices vanish behind the cover.
        if (talkData != null && talkData == CommonData.talkData)
        {
            return;
        }
        if (blackBack.color.a != 1)
        {
            return;
        }
        //清理
        character.color = new Color(1, 1, 1, 0);
        content.transform.parent.gameObject.SetActive(false);
        select.SetActive(false);

        talkData = CommonData.talkData;
    }

    #region 对话指令解析
    public void AnylseCommond(string command)
    {
        // The first character picks the action, so an empty command throws here.
        string type = command.Substring(0,1);
        if (type == "E")
        {
            // "E" needs no id and jumps with (4, 0).
            Singleton<GameFacade>.Instance.JumpEvent(4,0);
            return;
        }
        else
        {
            // The id sits in parentheses. For example, "O(12)" splits into "O", "12" and an empty
            // string, giving 12 and JumpEvent(0, 12). A non-numeric id throws.
            int id = System.Convert.ToInt32(command.Split('(', ')')[1]);
            if (type == "O")
            {
                Singleton<GameFacade>.Instance.JumpEvent(0,id);
            }
            else if (type == "J")
            {
                Singleton<GameFacade>.Instance.JumpEvent(1, id);
            }
            else if (type == "B")
            {
                Singleton<GameFacade>.Instance.JumpEvent(2, id);
                // A battle jump also shows the load overlay with the current level's BattleTint
                // image.
                manager.SetLoadActive(true, FactoryManager.AssetFactory.LoadSprite("BattleTint/" + CommonData.level.Data.Id));
            }
            else if (type == "I")
            {
                // With DLC.isLock set, an "I" command jumps the same way as "J". A letter not
                // handled here is parsed and then ignored.
                if (DLC.isLock)
                {
                    Singleton<GameFacade>.Instance.JumpEvent(1, id);
                }
                else
                {
                    Singleton<GameFacade>.Instance.JumpEvent(3, id);
                    manager.SetLoadActive(true, null);
                }
            }
        }
    }
    #endregion

    public override void SetPanelActive(bool isActive)
    {
        base.SetPanelActive(isActive);
        // Clearing both fields lets a reopened panel show and clear the same CommonData event
        // again.
        if (!isActive)
        {
            talkEvent = null;
            talkData = null;
        }
    }
}
