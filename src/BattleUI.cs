/*
 * Runs the battle HUD and its result screens. Init must run first: it looks up every scene object
 * by name, records the player's level, damage and base HP before the fight, builds the knife
 * buttons and wires the pause and result buttons. Each frame, Update refreshes the HP and energy
 * bars and the knife wheel, and sets the time scale from the pause and wheel state. The shared
 * flags isStop, isAnim and isKnifeOpen gate that input. A win pages through newly gained knives
 * before the stat comparison, while a loss plays a dissolve that ends in the lose panel.
 */
using DG.Tweening;
using PalmGameFrameWork;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static ConfigUtils;

/// <summary>
/// 战斗界面
/// </summary>
public class BattleUI : BaseUI
{
    private Image hp;
    private Image mp;
    Text hpText;
    Text mpText;
    private Image stopMask;
    private Image knifeMask;
    private GameObject state;

    private GameObject resultParent;
    private GameObject winPanel;
    private GameObject losePanel;
    private RectTransform winItem;
    private RectTransform knifeItem;

    private GameObject levelUp;
    private GameObject damageUp;
    private GameObject hpUp;
    private Button exitWinButton;
    private Button continueButton;
    private Button exitFirstButton;

    private GameObject loseLevelUp;
    private GameObject loseDamageUp;
    private GameObject loseHpUp;
    private Button exitLoseButton;
    private Button againButton;

    //layer2
    Image newKnifeName;
    Image newknifePic;
    Text newknifeDamage;
    Text newknifeQi;
    Text newknifeReply;
    Text newknifeIntroduce;

    private GameObject knifeParent;
    private Transform knifeRight;
    private Transform knifeLeft;
    /// <summary>
    /// Resting local positions of the two wheel halves, captured in Init; the open tween offsets
    /// from them and the close tween returns to them.
    /// </summary>
    private Vector3 rightV;
    private Vector3 leftV;
    /// <summary>
    /// Holds only the slots whose knife the player owns, so hover and selection never land on an
    /// unowned slot.
    /// </summary>
    List<Transform> knifeButtons;
    /// <summary>
    /// True while an open or close tween is running; it blocks right-click toggling and mouse
    /// selection until the tween's OnComplete clears it.
    /// </summary>
    bool isAnim;

    //暂停界面
    private Button contineGame;
    private Button reGame;
    private Button setGame;
    private Button reMain;
    private Button exitGame;

    //结算动画
    private Image loseAnim;
    /// <summary>
    /// Counts down from 1 to 0 after a loss; while above 0, Update drives the dissolve shader from
    /// it.
    /// </summary>
    private float rongjieTime;
    //右边刀装备的小刀
    Image middleKnife;
    /// <summary>
    /// The button currently raised by hover, kept so it can be lowered when the nearest button
    /// changes; OverKnife clears it.
    /// </summary>
    Transform lastTransform;
    /// <summary>
    /// Set true only when the opening tween completes, so selection does not start while the panels
    /// are still sliding in.
    /// </summary>
    bool isKnifeOpen;
    /// <summary>
    /// Snapshot of level, damage and base HP taken at Init; the result panels compare it with the
    /// player's values after the fight.
    /// </summary>
    GameBeforePlayerMessage message;
    /// <summary>
    /// Pause flag. Escape toggles it, the continue button clears it, and losing focus sets it when
    /// the app does not run in the background.
    /// </summary>
    bool isStop;
    public BattleUI(UIManager manager) : base(manager)
    {
    }

    public override void Init(params object[] args)
    {

        base.Init(args);
        hp = GameObject.Find("Hp").GetComponent<Image>();
        mp = GameObject.Find("Mp").GetComponent<Image>();
        hpText = hp.transform.parent.GetComponentInChildren<Text>();
        mpText = mp.transform.parent.GetComponentInChildren<Text>();

        stopMask = GameObject.Find("StopMask").GetComponent<Image>();
        knifeMask = GameObject.Find("KnifeMask").GetComponent<Image>();
        state = GameObject.Find("State");
        isAnim = false;
        knifeParent = GameObject.Find("Knife");
        knifeRight = knifeParent.transform.Find("KnifeRight");
        knifeLeft = knifeParent.transform.Find("KnifeLeft");

        // Positions are captured before anything moves, so later tweens always return to the
        // layout's original spot.
        rightV = knifeRight.localPosition;
        leftV = knifeLeft.localPosition;
        isKnifeOpen = false;

        InitKnifes();
        // The wheel is hidden only after InitKnifes has walked its children, because
        // GameObject.Find skips inactive objects.
        knifeParent.SetActive(false);
        isStop = false;
        //结算界面
        resultParent = GameObject.Find("Result");
        winPanel = GameObject.Find("WinPanel");
        losePanel = GameObject.Find("LosePanel");

        winItem = GameObject.Find("WinItem").GetComponent<RectTransform>();
        knifeItem = GameObject.Find("BottonBord").GetComponent<RectTransform>();

        levelUp = GameObject.Find("R_Level");
        damageUp = GameObject.Find("R_Damage");
        hpUp = GameObject.Find("R_Hp");

        continueButton = GameObject.Find("Next").GetComponent<Button>();
        exitWinButton = GameObject.Find("ExitWin").GetComponent<Button>();
        exitLoseButton = GameObject.Find("ExitLose").GetComponent<Button>();
        againButton = GameObject.Find("Again").GetComponent<Button>();

        loseLevelUp = GameObject.Find("R_Level_Lose");
        loseDamageUp = GameObject.Find("R_Damage_Lose");
        loseHpUp = GameObject.Find("R_Hp_Lose");

        newKnifeName = GameObject.Find("KnifeName").GetComponent<Image>();
        newknifePic = GameObject.Find("NewKnifePic").GetComponent<Image>();
        newknifeDamage = GameObject.Find("F_DamageText").GetComponent<Text>();
        newknifeQi = GameObject.Find("F_DaoQiText").GetComponent<Text>();
        newknifeReply = GameObject.Find("F_DaoQiReplyText").GetComponent<Text>();
        newknifeIntroduce = GameObject.Find("IntroduceText").GetComponent<Text>();
        exitFirstButton = GameObject.Find("F_Exit").GetComponent<Button>();

        contineGame= GameObject.Find("Stop_CG").GetComponent<Button>();
        reGame = GameObject.Find("Stop_RG").GetComponent<Button>();
        setGame = GameObject.Find("Stop_Set").GetComponent<Button>();
        reMain = GameObject.Find("Stop_RM").GetComponent<Button>();
        exitGame = GameObject.Find("Stop_EG").GetComponent<Button>();

        middleKnife= GameObject.Find("KnifeEffect").GetComponent<Image>();

        loseAnim = GameObject.Find("AnimDong").GetComponent<Image>();
        // The dissolve parameter starts at 0; Update raises it toward 1 only during the lose
        // animation.
        loseAnim.material.SetFloat("_Rongjie_Power", 0f);
        rongjieTime = 0f;

        // The result panels are hidden only after all their children have been found by name,
        // since GameObject.Find cannot find inactive objects.
        winPanel.SetActive(false);
        losePanel.SetActive(false);
        resultParent.SetActive(false);

        PlayerAttr playerAttr = CommonData.player.Attr;
        // Recorded before any fight progress, so a level gained during the battle shows up as a
        // difference in ShowResult and ShowLoseResult.
        message = new GameBeforePlayerMessage(playerAttr.Level, playerAttr.Damage, playerAttr.BaseHp);
        hp.fillAmount = 1f;
        mp.fillAmount = 1f;

        knifeMask.gameObject.SetActive(false);
        stopMask.gameObject.SetActive(false);

        Sprite back = FactoryManager.AssetFactory.LoadSprite("BattleGround/" + CommonData.level.Data.BackGround);
        GameObject.Find("GroundSprite").GetComponent<SpriteRenderer>().sprite = back;

        //切换为当前的小刀
        middleKnife.sprite = FactoryManager.AssetFactory.LoadSprite("KnifeSprite/" + CommonData.player.CurrentKnife.Attr.Name);
        AddListeners();

        // All Select markers are cleared and then only the first slot under KnifeHorizontal is
        // lit, so exactly one highlight shows at start.
        KnifeEffectFalse();

        knifeRight.Find("KnifeHorizontal").GetChild(0).Find("Select").gameObject.SetActive(true);
        // The loading screen is hidden last, once every lookup and listener is in place; Update
        // does nothing while it is active.
        manager.SetLoadActive(false, null, 3f);
    }

    /// <summary>
    /// Turns off the Select marker on every slot, so ChangeKnife can then light exactly one.
    /// </summary>
    private void KnifeEffectFalse()
    {
        Transform pTransform = knifeRight.Find("KnifeHorizontal").transform;
        for (int i = 0; i < pTransform.childCount; i++)
        {
            pTransform.GetChild(i).Find("Select").gameObject.SetActive(false);

        }
    }

    public override void Update()
    {
        base.Update();
        Debug.Log("timer is "+Time.timeScale);
        // While the loading screen is up, every per-frame step is skipped, including the
        // time-scale control and the dissolve.
        if (manager.IsLoadActive())
            return;
        HpChange();
        SpChange();
        ActiveKnifeParent();
        StateActive();
        SelectKnife();
        StopGame();
        // Only sets the pause flag; ActiveKnifeParent applies it through the time scale on the
        // next frame.
        if(!Application.runInBackground && !Application.isFocused)
        {
            isStop = true;
        }
        // Trace: rongjieTime 1, deltaTime 0.02 gives 0.98 and shader power 0.02. The clamp makes
        // the value land exactly on 0, so the equality check fires ShowLoseResult once, and the >
        // 0 guard stops later frames. deltaTime is scaled, so the dissolve freezes while time is
        // paused.
        if (rongjieTime>0)
        {
            rongjieTime = Mathf.Clamp(rongjieTime -Time.deltaTime,0f,1f);
            loseAnim.material.SetFloat("_Rongjie_Power", (1f- rongjieTime));

            if(rongjieTime==0)
            {
                ShowLoseResult();
            }
        }
    }

    /// <summary>
    /// Each child of the wheel's second child is a slot named with an underscore and a numeric id,
    /// for example "Knife_3" gives id 3. Convert.ToInt32 throws if that part is not numeric. For an
    /// owned knife, the first child of KnifePic is hidden and a KnifeButton is attached; for a
    /// knife the player lacks, it is shown.
    /// </summary>
    public void InitKnifes()
    {
        if (CommonData.player == null)
        {
            Debug.LogError("角色未创建，初始化刀具列表失败");
            return;
        }
        knifeButtons = new List<Transform>();
        for (int i = 0; i < knifeRight.GetChild(1).transform.childCount; i++)
        {
            Transform targetTransform = knifeRight.GetChild(1).GetChild(i);//目标刀

            string knifeId = targetTransform.name.Split('_')[1];
            BaseKnife knife = CommonData.player.GetKnifeById(Convert.ToInt32(knifeId));
            if (knife != null)
            {
                targetTransform.Find("KnifePic").GetChild(0).gameObject.SetActive(false);
                knifeButtons.Add(targetTransform);
                targetTransform.gameObject.AddComponent<KnifeButton>().Init(knife); 
            }
            else
            {
                targetTransform.Find("KnifePic").GetChild(0).gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Called once from Init; calling it again would add a second handler to each button.
    /// </summary>
    public void AddListeners()
    {
        exitWinButton.onClick.AddListener(ReturnMainEvent);
        exitLoseButton.onClick.AddListener(ReturnMainEvent);
        continueButton.onClick.AddListener(JumpTalkEvent);
        againButton.onClick.AddListener(AgainGameEvent);

        contineGame.onClick.AddListener(
            ()=> {
                // The pause flowers are reset on every resume, as they are on every Escape toggle.
                SetFlowerOver();
                isStop = false;
            }
            );
        reGame.onClick.AddListener(
            () => {
                manager.SetLoadActive(true, FactoryManager.AssetFactory.LoadSprite("BattleTint/" + CommonData.level.Data.Id), 1f);
                // The time scale is set back to 1 because pausing left it at 0, and the restarted
                // fight would otherwise stay frozen.
                Time.timeScale = 1f;
                Singleton<GameFacade>.Instance.StartFight();
            }
            );
        setGame.onClick.AddListener(() => {
            OpenSet();
       
        });
        reMain.onClick.AddListener(
            () => {
                // The gaming and talking flags are cleared before ending, so ActiveKnifeParent and
                // SelectKnife stop acting on this scene.
                manager.SetLoadActive(true, null, 1f);
                Singleton<GameFacade>.Instance.MIsGameing = false;
                Singleton<GameFacade>.Instance.MIsTalking = false;
                Time.timeScale = 1f;
                Singleton<GameFacade>.Instance.GameEndZhongTu();

            }
            );
        exitGame.onClick.AddListener(() => {
            Application.Quit();
        });
    }

    public void OpenSet()
    {
      manager.OpenOrClosePanel<SetUI>(UIType.Set,true);
    }
    /// <summary>
    /// 改变刀
    /// </summary>
    public void ChangeKnife(BaseKnife knife, Transform targetTransform)
    {
        if (CommonData.player == null)
            return;
        KnifeEffectFalse();
        GameObject pic = targetTransform.Find("KnifePic").gameObject;
        GameObject name = targetTransform.Find("Name").gameObject;

        var knifeyuanhua = GameObject.Find("Knife_ICON").GetComponentsInChildren<ParticleSystem>();
        foreach (var item in knifeyuanhua)
        {
            item.Play();
        }

        middleKnife.sprite = pic.GetComponent<Image>().sprite;
        pic.transform.parent.Find("Select").gameObject.SetActive(true);
        middleKnife.transform.Find("KnifeText").GetComponent<Image>().sprite = name.GetComponent<Image>().sprite;

        CommonData.player.SetPlayerUseKnife(knife.Attr.Id);
    }

    /// <summary>
    /// Escape has no effect while the settings panel is open, so closing settings with Escape does
    /// not also toggle pause.
    /// </summary>
    public void StopGame()
    {
        if(Input.GetKeyDown(KeyCode.Escape)&&!manager.IsSetActive())
        {
            isStop = !isStop;
            SetFlowerOver();
        }
    }

    /// <summary>
    /// Owns the time scale each frame. An enemy draw forces normal speed and enables the mouse
    /// before any input is read. Otherwise pause gives 0, an open wheel gives 0.5 slow motion, and
    /// anything else gives 1. isZiDan is true exactly when time is slowed or stopped.
    /// </summary>
    public void ActiveKnifeParent()
    {
        if (knifeParent == null)
            return;
        if (CommonData.player == null)
            return;
        if (!Singleton<GameFacade>.Instance.MIsGameing)
            return;
        if (CommonData.enemy.IsStartDraw)
        {
            Time.timeScale = 1f;
            CommonData.isZiDan = false;
            knifeMask.gameObject.SetActive(false);
            CommonData.player.SetMouseOperationActive(true);
            return;
        }
        // Right-click toggles the wheel only when not paused and not mid-tween, so a second click
        // during the slide is ignored.
        if (Input.GetMouseButtonDown(1) && !isStop && !isAnim)
        {
            ActiveKnife(!knifeParent.activeSelf);
            CommonData.player.KnifeOver();
        }
        if (isStop)
        {
            Time.timeScale = 0f;
            CommonData.isZiDan = true;
            stopMask.gameObject.SetActive(true);
            CommonData.player.SetMouseOperationActive(false);
        }
        else
        {
            stopMask.gameObject.SetActive(false);
            if (knifeParent.activeSelf)
            {
                Time.timeScale = 0.5f;
                CommonData.isZiDan = true;
                knifeMask.gameObject.SetActive(true);
                CommonData.player.SetMouseOperationActive(false);

            }
            else
            {
                Time.timeScale = 1f;
                CommonData.isZiDan = false;
                knifeMask.gameObject.SetActive(false);
                CommonData.player.SetMouseOperationActive(true);

            }
        }
    }

    /// <summary>
    /// Opening slides the left half 1300 units left and the right half 140 units right over 0.2
    /// seconds. It restarts the first two DOTweenAnimation components on LIUGUANG, which must have
    /// at least two, and plays sound 5001. Closing lowers every button, returns both halves to rest
    /// in 0.1 seconds and then runs OverKnife.
    /// </summary>
    public void ActiveKnife(bool active)
    {
        if (active)
        {
            isAnim = true;
            knifeParent.SetActive(true);
            knifeLeft.DOLocalMoveX(leftV.x - 1300, 0.2f);
            GameObject hitObj = knifeRight.Find("KnifeEffect").Find("LIUGUANG").gameObject;
            var firDotween = hitObj.GetComponents<DOTweenAnimation>()[0];
            firDotween.DORestart();
            firDotween.DOPlay();
            var secDotween = hitObj.GetComponents<DOTweenAnimation>()[1];
            secDotween.DORestart();
            secDotween.DOPlay();
            Singleton<GameFacade>.Instance.PlayAudio(AudioType.item, 5001, "");
            // Only this tween's completion unlocks selection; the left-half tween runs for the
            // same duration without a callback.
            knifeRight.DOLocalMoveX(rightV.x + 140, 0.2f).OnComplete(() =>
            {
                isKnifeOpen = true;
                isAnim = false;
            });
        }
        else
        {
            isAnim = true;
            foreach (var item in knifeButtons)
            {
                item.GetComponent<KnifeButton>().ResetDown();
            }
            knifeLeft.DOLocalMoveX(leftV.x, 0.1f);
            knifeRight.DOLocalMoveX(rightV.x, 0.1f).OnComplete(OverKnife);
        }
    }
    //刀装备完成
    private void OverKnife()
    {
        knifeParent.SetActive(false);
        isKnifeOpen = false;
        lastTransform = null;
        isAnim = false;
    }
    //装备刀
    public void SelectKnife()
    {
        if (!Singleton<GameFacade>.Instance.MIsGameing || (CommonData.enemy != null && CommonData.enemy.IsStartDraw))
        {
            knifeParent.SetActive(false);
            knifeMask.gameObject.SetActive(false);
            return;
        }
        // While closed or animating, every button is lowered, so none stays raised from the last
        // open.
        if (!isKnifeOpen || isAnim)
        {
            foreach (Transform item in knifeButtons)
            {
                item.GetComponent<KnifeButton>().UpOrDown(false);
            }
            return;
        }
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // -1 marks that no distance has been recorded yet, since real distances are never
        // negative.
        float minDis = -1;
        Transform targetTransform = null;
        foreach (Transform item in knifeButtons)
        {
            float dis = Mathf.Abs(mousePosition.x - item.position.x);
            if (minDis == -1)
            {
                minDis = dis;
                targetTransform = item;
                continue;
            }
            else
            {
                if (dis < minDis)
                {
                    minDis = dis;
                    targetTransform = item;
                }
            }
        }
        if (targetTransform != null)
        {
            targetTransform.GetComponent<KnifeButton>().UpOrDown(true);

            if (lastTransform != null && lastTransform != targetTransform)
            {
                lastTransform.GetComponent<KnifeButton>().UpOrDown(false);
            }
            lastTransform = targetTransform;

        }
        if (Input.GetMouseButtonDown(0))
        {
            ChangeKnife(targetTransform.GetComponent<KnifeButton>().Knife, targetTransform);
            ActiveKnife(false);
        }
    }

    //血量改变
    public void HpChange()
    {
        if (CommonData.player == null)
            return;
        // The float cast avoids integer division: 45 of 100 fills 0.45 instead of 0, and the text
        // reads "45/100".
        hp.fillAmount = (float)CommonData.player.CurrentHp / CommonData.player.Attr.BaseHp;
        hpText.text = CommonData.player.CurrentHp + "/" + CommonData.player.Attr.BaseHp;
    }
    //能量值改变
    public void SpChange()
    {
        if (CommonData.player == null)
            return;
        if (CommonData.player.CurrentKnife == null)
            return;
        BaseKnife curKnife = CommonData.player.CurrentKnife;
        // The text truncates current energy toward zero, so 37.8 of 100 reads "37/100" while the
        // bar fills to 0.378.
        mp.fillAmount = curKnife.CurrentSp / curKnife.Attr.Blade_sp;
        mpText.text = ((int)CommonData.player.CurrentKnife.CurrentSp).ToString() + "/" + curKnife.Attr.Blade_sp;
    }
    public void StateActive()
    {
        // The status area is visible only during active play outside an enemy draw, which matches
        // the conditions that hide the knife wheel.
        if (!Singleton<GameFacade>.Instance.MIsGameing || (CommonData.enemy != null && CommonData.enemy.IsStartDraw))
        {
            state.SetActive(false);
            return;
        }

        state.SetActive(true);
    }

    public void JumpTalkEvent()
    {
        Singleton<GameFacade>.Instance.StartTalk(-1);
    }
    public void ReturnMainEvent()
    {
        Singleton<GameFacade>.Instance.GameEnd(false);
    }
    public void ReturnStageEvent()
    {
        Singleton<GameFacade>.Instance.GameEnd(true);
    }
    public void AgainGameEvent()
    {
        Singleton<GameFacade>.Instance.StartFight();
    }
    /// <summary>
    /// 拿到新刀
    /// </summary>
    /// <param name="index">现在拿到的是第几个新刀</param>
    public void ContinueNextPage(List<int> knifeIds, int index)
    {
        if (index == knifeIds.Count)
        {
            knifeItem.transform.DOLocalMoveX(-1300, 0.5f);
            winItem.transform.DOLocalMoveX(0, 0.5f).OnComplete(() =>
            {
                exitWinButton.gameObject.SetActive(true);
                continueButton.gameObject.SetActive(true);
            });
            exitFirstButton.gameObject.SetActive(false);
            ShowResult(true, false);
        }
        else
        {
            ShowResult(knifeIds, index);
        }
    }

    /// <summary>
    /// Resets the FlowerController on every child of the pause mask's first child; this runs on
    /// every pause toggle and on resume.
    /// </summary>
    private void SetFlowerOver()
    {
        for (int i = 0; i < stopMask.transform.GetChild(0).childCount; i++)
        {
            Transform child = stopMask.transform.GetChild(0).GetChild(i);
            child.GetComponent<FlowerController>().Reset();
        }
    }

    /// <summary>
    /// 显示结果
    /// </summary>
    /// <param name="isWin">是否胜利</param>
    /// <param name="isEnterByDirection">是否从上方白色按钮直接进入</param>
    public void ShowResult(bool isWin, bool isEnterByDirection)
    {
        resultParent.SetActive(true);
        Player player = CommonData.player;
        if (isWin)
        {
            if (isEnterByDirection)
            {
                exitFirstButton.gameObject.SetActive(false);
                knifeItem.localPosition = new Vector3(-1300, 0, 0);
            }
            winPanel.SetActive(true);
            //当前角色数据
            levelUp.transform.Find("OneNum").GetComponent<Text>().text = message.level.ToString();
            damageUp.transform.Find("OneNum").GetComponent<Text>().text = message.damage.ToString();
            hpUp.transform.Find("OneNum").GetComponent<Text>().text = message.hp.ToString();
            //升级后角色数据
            bool isLevelUp = player.Attr.Level != message.level;
            levelUp.transform.Find("Show").gameObject.SetActive(isLevelUp);
            damageUp.transform.Find("Show").gameObject.SetActive(isLevelUp);
            hpUp.transform.Find("Show").gameObject.SetActive(isLevelUp);
            if (isLevelUp)
            {
                levelUp.transform.Find("Show").Find("SecondNum").GetComponent<Text>().text = player.Attr.Level.ToString();
                damageUp.transform.Find("Show").Find("SecondNum").GetComponent<Text>().text = player.Attr.Damage.ToString();
                hpUp.transform.Find("Show").Find("SecondNum").GetComponent<Text>().text = player.Attr.BaseHp.ToString();
            }
        }
        else
        {
            //播放溶解动画
            rongjieTime = 1f;
        }
    }

    /// <summary>
    /// Fills the lose panel with the same before-and-after comparison as the win branch; it is
    /// reached only from the dissolve ending in Update.
    /// </summary>
    public void ShowLoseResult()
    {
        losePanel.SetActive(true);
        Player player = CommonData.player;
       
        loseLevelUp.transform.Find("OneNum").GetComponent<Text>().text = message.level.ToString();
        loseDamageUp.transform.Find("OneNum").GetComponent<Text>().text = message.damage.ToString();
        loseHpUp.transform.Find("OneNum").GetComponent<Text>().text = message.hp.ToString();
        //升级后角色数据
        bool isLevelUp = player.Attr.Level != message.level;
        loseLevelUp.transform.Find("Show").gameObject.SetActive(isLevelUp);
        loseDamageUp.transform.Find("Show").gameObject.SetActive(isLevelUp);
        loseHpUp.transform.Find("Show").gameObject.SetActive(isLevelUp);
        if (isLevelUp)
        {
            loseLevelUp.transform.Find("Show").Find("SecondNum").GetComponent<Text>().text = player.Attr.Level.ToString();
            loseDamageUp.transform.Find("Show").Find("SecondNum").GetComponent<Text>().text = player.Attr.Damage.ToString();
            loseHpUp.transform.Find("Show").Find("SecondNum").GetComponent<Text>().text = player.Attr.BaseHp.ToString();
        }
    }

    /// <summary>
    /// Shows the knife card for knifeIds[index]. The stat card is parked at 1300 and only the
    /// knife-page exit button stays visible.
    /// </summary>
    public void ShowResult(List<int> knifeIds, int index)
    {
        resultParent.SetActive(true);
        winPanel.SetActive(true);
        exitWinButton.gameObject.SetActive(false);
        continueButton.gameObject.SetActive(false);
        exitFirstButton.gameObject.SetActive(true);
        winItem.localPosition = new Vector3(1300, 0, 0);
        knifeItem.localPosition = new Vector3(0, 0, 0);

        KnifeAttr newKnifeAttr = CommonData.KnifeAttrDic[knifeIds[index]];
        if (newKnifeAttr == null)
            return;
        newknifePic.sprite = FactoryManager.AssetFactory.LoadSprite("KnifeSprite/" + newKnifeAttr.Name);
        newKnifeName.sprite = FactoryManager.AssetFactory.LoadSprite("KnifeIntroduce/" + newKnifeAttr.Name);
        newknifeDamage.text = "伤害: " + newKnifeAttr.Attack;
        newknifeQi.text = "刀气: " + newKnifeAttr.Blade_sp;
        newknifeReply.text = "刀气回复: " + newKnifeAttr.Reply_sp;
        newknifeIntroduce.text = newKnifeAttr.Content;
        // Old listeners are removed first so one click advances exactly one page. The handler
        // captures this call's index and increments it before passing it on.
        exitFirstButton.onClick.RemoveAllListeners();
        exitFirstButton.onClick.AddListener(() =>
        {
            ContinueNextPage(knifeIds, ++index);
        });
    }
}
