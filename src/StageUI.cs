/*
 * Runs the stage-select panel: a horizontal row of chapter buttons under StageParent, left and
 * right arrows that slide that row, and boxes that open the knife and zhuanji panels. Init finds
 * the controls, locks stage buttons whose unlock rule the player has not met, wires listeners and
 * hides the panel. Opening the panel starts a short spread animation driven by timer in Update,
 * and nowMoveIndex tracks the row page, from 0 to 2, to enable the arrows. Update also refreshes
 * the player's level, hp and damage text and the two reminder marks each frame; closing resets
 * layout and tweens and returns to the main menu.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class StageUI : BaseUI
{
    private GameObject stagePanel;
    private Transform stageParent;
    private HorizontalLayoutGroup stageHorizontal;

    private Button knifeBox;
    private Button zhuanjiBox;
    private Button returnMain;

    private Button rightButton;
    private Button leftButton;

    private Image zhuanjiTint;
    private Image knifeTint;

    /// <summary>
    /// Page of the stage row: 0 is the leftmost, 2 the rightmost; changed by MoveStageParent and
    /// reset to 0 on close.
    /// </summary>
    private int nowMoveIndex;

    /// <summary>
    /// True while the row is animating, either from the opening animation or an arrow tween;
    /// MoveStageParent ignores clicks while it is set.
    /// </summary>
    private bool isMove;

    private Text levelText;
    private Text hpText;
    private Text attackText;

    /// <summary>
    /// Counts down from 0.2 after opening; Update runs the spread animation while it is above 0.
    /// </summary>
    private float timer;

    public StageUI(UIManager manager) : base(manager) { }

    public override void Init(params object[] args)
    {
        base.Init(args);
        nowMoveIndex = 0;
        isMove = false;

        stagePanel = GameObject.Find("StagePanel");
        stageParent = GameObject.Find("StageParent").transform;
        knifeBox = GameObject.Find("SwordBox").GetComponent<Button>();
        zhuanjiBox = GameObject.Find("ZhuanjiBox").GetComponent<Button>();
        returnMain = GameObject.Find("StageExit").GetComponent<Button>();
        rightButton = GameObject.Find("RightButton").GetComponent<Button>();
        leftButton = GameObject.Find("LeftButton").GetComponent<Button>();

        levelText = GameObject.Find("Level").GetComponent<Text>();
        hpText = GameObject.Find("HpText").GetComponent<Text>();
        attackText = GameObject.Find("MpText").GetComponent<Text>();

        stageHorizontal = stageParent.GetComponent<HorizontalLayoutGroup>();
        // Starting spacing only; the SetPanelActive(false) call at the end of Init sets it to
        // -1650.
        stageHorizontal.spacing = -1700;
        zhuanjiTint = GameObject.Find("TanHao").GetComponent<Image>();
        knifeTint = GameObject.Find("SwordTanHao").GetComponent<Image>();
        if (DLC.isLock)
        {
            zhuanjiBox.gameObject.SetActive(false);
        }
        AddListener();
        SetPanelActive(false);
    }


    public override void Update()
    {
        base.Update();

        // Escape is ignored while the knife or zhuanji panel is open, so it closes that panel's
        // context first rather than this one.
        if (Input.GetKeyDown(KeyCode.Escape) && stagePanel.activeSelf && !manager.IsKnifeOrZhuanjiActive())
        {
            returnMain.GetComponent<FlowerController>().SetFlowerSpeed(0);
            SetPanelActive(false);
        }

        if (CommonData.player != null && CommonData.player.Attr != null)
        {
            if (levelText != null)
            {
                levelText.text = "" + CommonData.player.Attr.Level;
            }
            if (hpText != null)
            {
                hpText.text = "生命力:" + CommonData.player.Attr.BaseHp;
            }
            if (attackText != null)
            {
                attackText.text = "内力:" + CommonData.player.Attr.Damage;
            }
        }

        //模拟移动动画
        if (timer > 0 && stageHorizontal != null)
        {
            timer = Mathf.Clamp(timer - Time.deltaTime, 0f, 0.5f);

            // Progress is 1 - timer*5: at the starting timer 0.2 it is 0, giving spacing -1800 and
            // x 0; at 0.1 it is 0.5, giving -3050 and 1150; at 0 it is 1, giving -4300 and 2300.
            stageHorizontal.spacing = (1 - timer * 5) * -2500 - 1800;
            stageParent.transform.localPosition = new Vector2((1 - timer * 5) * 2300, 0);

            // Clamp makes timer land exactly on 0, so this check is reached, the arrows are freed,
            // and the animation block stops running.
            if (timer == 0)
            {
                isMove = false;
            }
        }

        // Arrow availability follows nowMoveIndex every frame, keeping it within 0 to 2: two right
        // moves reach 2 and disable the right arrow.
        if (nowMoveIndex == 2)
        {
            rightButton.interactable = false;
        }
        else
        {
            rightButton.interactable = true;
        }

        if (nowMoveIndex == 0)
        {
            leftButton.interactable = false;
        }
        else
        {
            leftButton.interactable = true;
        }

        CheckJieJu();
        CheckKnife();
    }

    /// <summary>
    /// The zhuanji mark hides only when checkJieJu equals the number of endResult entries; any
    /// other count, higher or lower, shows it.
    /// </summary>
    private void CheckJieJu()
    {
        //全看完关闭提醒
        if (CommonData.player.Data.checkJieJu == CommonData.player.Data.endResult.Count)
        {
            zhuanjiTint.gameObject.SetActive(false);
        }
        else
        {
            zhuanjiTint.gameObject.SetActive(true);
        }
    }

    private void CheckKnife()
    {
        // Same rule for the knife mark; the knifeBox handler sets checkKnife to the list count,
        // which hides the mark until knifeIndexList grows.
        if (CommonData.player.Data.checkKnife == CommonData.player.Data.knifeIndexList.Count)
        {
            knifeTint.gameObject.SetActive(false);
        }
        else
        {
            knifeTint.gameObject.SetActive(true);
        }
    }

    public void AddListener()
    {
        returnMain.onClick.AddListener(() =>
        {
            returnMain.GetComponent<FlowerController>().SetFlowerSpeed(0);
            SetPanelActive(false);
        });

        // Each stage slot's first child holds its Button, whose name begins with a four-digit
        // level id used as the LevelDataDic key.
        for (int i = 0; i < stageParent.childCount; i++)
        {
            //添加解锁条件
            int stageId = i;
            // stageId and btn are declared inside the loop so each click lambda captures its own
            // slot rather than the last loop value.
            Button btn = stageParent.GetChild(i).GetChild(0).GetComponent<Button>();
            // Buttons start interactable; only a failed beat or block rule below turns one off,
            // and the rule is judged once, when AddListener runs.
            btn.interactable = true;
            try
            {
                int id = System.Convert.ToInt32(btn.name.Substring(0, 4));
                LevelData data = CommonData.LevelDataDic[id];
                if (data != null && data.Unlock != null && data.Unlock.Length > 0)
                {
                    // Unlock text has the form kind_number: beat_N needs IsAccessLevel(N) and
                    // block_N needs IsAccessLevelAndBrokePoint(N); any other kind leaves the
                    // button open.
                    string[] str = data.Unlock.Split('_');
                    if (str[0] == "beat")
                    {
                        if (!CommonData.player.IsAccessLevel(System.Convert.ToInt32(str[1])))
                        {
                            btn.interactable = false;
                        }
                    }
                    else if (str[0] == "block")
                    {
                        if (!CommonData.player.IsAccessLevelAndBrokePoint(System.Convert.ToInt32(str[1])))
                        {
                            btn.interactable = false;
                        }
                    }
                }
            }
            catch
            {
                // Any exception in parsing the name, the dictionary lookup or the unlock text
                // skips this slot, so its button stays interactable but gets no click handler.
                continue;
            }

            btn.onClick.AddListener(() =>
            {
                ClickStageButton(btn, stageId);
            });
        }
        leftButton.onClick.AddListener(() =>
        {
            // The left arrow passes 1 and the right arrow 0, matching MoveStageParent's direction
            // codes.
            MoveStageParent(1);
        });
        rightButton.onClick.AddListener(() =>
        {
            MoveStageParent(0);
        });
        knifeBox.onClick.AddListener(() =>
        {
            manager.OpenOrClosePanel<KnifeIntroduceUI>(UIType.KnifeIntroduce, true);
            // Marks every current knife entry as seen and saves, which hides the knife mark from
            // the next frame.
            CommonData.player.Data.checkKnife = CommonData.player.Data.knifeIndexList.Count;
            LoadAndSave.Save();
        });
        zhuanjiBox.onClick.AddListener(() =>
        {
            manager.OpenOrClosePanel<ZhuanJiUI>(UIType.ZhuanJi, true);
        });
    }

    /// <summary>
    /// 0右 1左
    /// </summary>
    public void MoveStageParent(int direction)
    {
        // Each step slides the row 445 units over 0.3 seconds; nowMoveIndex changes at once while
        // isMove clears only when the tween completes, so repeat clicks during a slide are
        // dropped.
        if (isMove)
        {
            return;
        }
        isMove = true;
        if (direction == 1)
        {
            stageParent.DOLocalMoveX(stageParent.localPosition.x + 445, 0.3f).OnComplete(() =>
            {
                isMove = false;
            });
            nowMoveIndex--;
        }
        else
        {
            stageParent.DOLocalMoveX(stageParent.localPosition.x - 445, 0.3f).OnComplete(() =>
            {
                isMove = false;
            });
            nowMoveIndex++;
        }
    }

    public void ClickStageButton(Button btn, int stageId)
    {
        // The first four characters of the button name are the chapter id, used for the ZhangJie
        // sprite on the loading screen and for GameFacade.StartTalk.
        int chapterId = System.Convert.ToInt32(btn.name.Substring(0, 4));
        manager.SetLoadActive(true, FactoryManager.AssetFactory.LoadSprite("ZhangJie/" + chapterId), 1);
        Singleton<GameFacade>.Instance.StartTalk(chapterId);
    }

    public override void SetPanelActive(bool isActive)
    {
        base.SetPanelActive(isActive);
        stagePanel.SetActive(isActive);
        if (isActive)
        {
            // Setting isMove here makes the arrows ignored until Update's spread animation brings
            // timer to 0.
            timer = 0.2f;
            isMove = true;
        }
        else
        {
            nowMoveIndex = 0;
            isMove = false;
            returnMain.GetComponent<ButtonScale>().Reset();
            returnMain.GetComponent<FlowerController>().Reset();
            stageHorizontal.spacing = -1650;
            stageParent.transform.localPosition = new Vector2(0, 0);
            // Killing tweens on stageParent stops an unfinished arrow slide, so it cannot move the
            // row after it was put back at the origin.
            DG.Tweening.DOTween.Kill(stageParent);
            // Closing always returns to the main menu, whatever the game or talk state.
            manager.ReturnMain();
        }
    }
}
