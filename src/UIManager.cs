/*
 * Owns one instance of each screen, keyed by UIType, and each frame forwards Update only to the
 * screens in currentUI. AdjustCurrentUI replaces currentUI as a whole. Each StartIn method runs
 * when a scene begins: it initialises that scene's screens and then chooses which of them receive
 * updates. StartInStart must run first, because it finds LoadCanvas, which SetLoadActive,
 * IsLoadActive and Update all use. The loading overlay appears at once but is hidden through
 * loadTimer, which Update counts down.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class UIManager
{

    /// <summary>
    /// Filled once in the constructor, so each screen object lives as long as the manager and keeps
    /// its fields across scenes unless its Init resets them.
    /// </summary>
    private Dictionary<UIType, BaseUI> uiDic;
    private List<BaseUI> currentUI;

    private GameObject loadCanvas;
    /// <summary>
    /// Seconds left before the overlay hides. Zero means no hide is pending.
    /// </summary>
    private float loadTimer;//加载时间计算

    public bool isRealStart;

    public UIManager()
    {
        uiDic=new Dictionary<UIType, BaseUI>();
        currentUI = new List<BaseUI>();

        // Each screen receives this manager so it can call back into it.
        uiDic.Add(UIType.Start, new StartUI(this));
        uiDic.Add(UIType.Main, new MainUI(this));
        uiDic.Add(UIType.History, new HistoryUI(this));
        uiDic.Add(UIType.Stage, new StageUI(this));
        uiDic.Add(UIType.KnifeIntroduce, new KnifeIntroduceUI(this));
        uiDic.Add(UIType.Battle, new BattleUI(this));
        uiDic.Add(UIType.Talk, new TalkUI(this));
        uiDic.Add(UIType.Interaction, new InteractionUI(this));
        uiDic.Add(UIType.Set, new SetUI(this));
        uiDic.Add(UIType.ZhuanJi, new ZhuanJiUI(this));

        loadTimer = 0;
    }

    #region 场景开始时UI初始化
    public void StartInStart(params object[] args)
    {
        loadCanvas = GameObject.Find("LoadCanvas");

        SetLoadActive(false, null);

        // Set is initialised only here. Later scenes add UIType.Set to the update list without
        // initialising it again.
        InitUI(UIType.Set,args);
        InitUI(UIType.Start, args);

        AdjustCurrentUI(UIType.Set, UIType.Start);
    }

    public void StartInMain(int showType, params object[] args)
    {
        InitUI(UIType.Main, args);
        InitUI(UIType.History, args);
        InitUI(UIType.KnifeIntroduce, args);
        InitUI(UIType.ZhuanJi, args);
        InitUI(UIType.Stage, args);

        AdjustCurrentUI(UIType.Main, UIType.History, UIType.Stage, UIType.Set, UIType.KnifeIntroduce, UIType.ZhuanJi);

        // -1 calls StartFirst, 1 calls StartGame and 2 calls OpenHistoryWhenOpen. Any other value
        // leaves Main as Init set it.
        if (showType == -1)
        {
            (uiDic[UIType.Main] as MainUI).StartFirst();
        }
        else if(showType == 1)
        {
            (uiDic[UIType.Main] as MainUI).StartGame();
        }
        else if(showType == 2)
        {
            (uiDic[UIType.Main] as MainUI).OpenHistoryWhenOpen();
        }
    }

    public void StartInTalk(params object[] args)
    {
        InitUI(UIType.Talk, args);
        AdjustCurrentUI(UIType.Talk, UIType.Set);
    }

    public void StartInFight(params object[] args)
    {
        InitUI(UIType.Battle, args);
        AdjustCurrentUI(UIType.Battle, UIType.Set);
    }

    public void StartInInteraction(params object[] args)
    {
        InitUI(UIType.Interaction, args);
        AdjustCurrentUI(UIType.Interaction,UIType.Set);
    }

    #endregion

    public void InitUI(UIType type, params object[] args)
    {
        // Unregistered types are ignored.
        if (!uiDic.ContainsKey(type))
        {
            return;
        }

        uiDic[type].Init(args);
    }

    public void Update()
    {
        // Screens update in the order given to AdjustCurrentUI, for example Talk before Set.
        foreach (BaseUI uI in currentUI)
        {
            uI.Update();
        }    

        if (loadTimer > 0)
        {
            // Clamping makes the equality test reliable. For example, 0.05 minus a 0.1 frame
            // clamps to exactly 0, which hides the overlay and restores the cursor.
            loadTimer = Mathf.Clamp(loadTimer - Time.deltaTime, 0, 10);
            if (loadTimer == 0)
            {
                Cursor.visible = true;
                loadCanvas.SetActive(false);
            }
        }
    }

    public void AdjustCurrentUI(params UIType[] type)
    {
        // The previous list is replaced, not extended.
        currentUI.Clear();
                foreach (UIType ui_type in type)
        {
            if (uiDic.ContainsKey(ui_type))
            {
                currentUI.Add(uiDic[ui_type]);
            }
        }
    }

    public void OpenOrClosePanel<T>(UIType type, bool active) where T:BaseUI
    {
        // A missing key throws, and a wrong T makes the cast null and throws on the call. Both
        // cases are only logged.
        try
        {
            (uiDic[type] as T).SetPanelActive(active);
        }
        catch (Exception)
        {
            Debug.LogError("无法打开对应UI");
        }
    }

    #region 其他函数
    
    public void ShowBattleResult(bool isWin,List<int> knifeIds)
    {
        BattleUI battleUI = uiDic[UIType.Battle] as BattleUI;
        // With no knife ids the result is shown with isWin. Otherwise the id-list overload is
        // used, and isWin is not passed.
        if (knifeIds.Count == 0)
        {
            battleUI.ShowResult(isWin, true);
        }
        else
        {
            battleUI.ShowResult(knifeIds, 0);
        }
    }

    public void ChangeKnife(BaseKnife knife, Transform targetTransform)
    {
        (uiDic[UIType.Battle] as BattleUI).ChangeKnife(knife, targetTransform);
    }

    public void ReturnMain()
    {
        Debug.Log("返回主界面");

         (uiDic[UIType.Main] as MainUI).ReturnMain();
    }

    /// <summary>
    /// Showing takes effect at once and hides the cursor. Hiding only schedules a countdown of
    /// timer seconds. Showing clears a pending countdown, so a hide scheduled earlier does not end
    /// the new overlay.
    /// </summary>
    public void SetLoadActive(bool active,Sprite sprite = null,float timer=1f)
    {
        if (active)
        {
            if (sprite != null)
            {
                // A non-null sprite fills the Back/ZhangJie image, and null hides that child.
                loadCanvas.transform.Find("Back/ZhangJie").gameObject.SetActive(true);
                loadCanvas.transform.Find("Back/ZhangJie").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
            }
            else
            {
                loadCanvas.transform.Find("Back/ZhangJie").gameObject.SetActive(false);
            }
            Cursor.visible = false;
            loadCanvas.SetActive(true);
            // Because loadTimer is 0 after a show, IsLoadActive with a delay reports false until a
            // hide is scheduled.
            loadTimer = 0;
        }
        else
        {
            loadTimer = timer;
        }
    }

    public bool IsSetActive()
    {
        return (uiDic[UIType.Set] as SetUI).IsActive();
    }

    public bool IsKnifeOrZhuanjiActive()
    {
        KnifeIntroduceUI introduceUI = uiDic[UIType.KnifeIntroduce] as KnifeIntroduceUI;
        ZhuanJiUI zhuanjiUI = uiDic[UIType.ZhuanJi] as ZhuanJiUI;
        // Returns true when either of the two screens is open.
        if (!introduceUI.IsActive() && !zhuanjiUI.IsActive())
        {
            return false;
        }
        return true;
    }

    public bool IsLoadActive(float delay = 0)
    {
        if (delay == 0)
        {
            // With no delay the answer is simply whether the canvas is visible.
            return loadCanvas.activeSelf;
        }
        else
        {
            // With a delay the answer is true only while more than that many seconds remain. For
            // example, loadTimer 2.5 with delay 1 gives true, and 0.8 gives false.
            if (loadTimer <= delay)
            {
                return false;
            }
            return true;
        }
    }

    public void JumpToMain()
    {
        Singleton<GameFacade>.Instance.StartMain(-1);
    }
    #endregion
}
