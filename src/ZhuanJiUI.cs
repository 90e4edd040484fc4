/*
 * Runs a book-style gallery of game endings. When the panel opens, DOTween slides the covers apart
 * and widens the pages; arrow buttons then scroll a container between four fixed x offsets. Each
 * unlocked ending picture has a button that opens a result panel. That panel fades in the ending's
 * background and plays its dialogue lines in Order within one event id. Update handles Escape,
 * arrow state and two timers, and a mouse click either finishes the line being typed or moves to
 * the next one; closing the panel resets layout, tweens and dialogue state.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ZhuanJiUI : BaseUI
{
    #region Param
    /// <summary> ×ÜÒ³Ãæ </summary>
    private GameObject zhuanjiPanel;
    /// <summary> ×óÊé±³ </summary>
    private RectTransform zuoBian;
    /// <summary> ÖÐÊé±³ </summary>
    private RectTransform zhi;
    /// <summary> ÖÐ°õÖ½±³ </summary>
    private RectTransform zhuanjiZhe;
    /// <summary> ÓÒÊé±³ </summary>
    private RectTransform youBian;
    /// <summary> »¬¶¯ÎïÈÝÆ÷ </summary>
    private RectTransform yidong;
    /// <summary> ÃÅ¶À°õÖ½±³ </summary>
    private RectTransform zhe;

    /// <summary> Ending pictures by ending id </summary>
    private Dictionary<int, GameObject> jiejuTus;
    /// <summary> Final ending picture </summary>
    private GameObject zuiZhongJieju;
    /// <summary> Fragments by ending id </summary>
    private Dictionary<int, GameObject> suiPian;
    /// <summary> Final ending button </summary>
    private Button zuiZhongSuiPian;
    private Button left;
    private Button right;
    private Button returnButton;

    private GameObject resultPanel;
    private Image jiejuImage;
    private GameObject talkBord;
    private Text talkName;
    private Text talk;
    /// <summary>
    /// Delay before the first line appears: Talk sets it to 0.5, and Update calls RealTalk when it
    /// reaches 0.
    /// </summary>
    private float talkTimer;
    /// <summary>
    /// Line state: -1 means no line has started, a positive value means the current line is still
    /// typing, and 0 means a click may advance to the next line.
    /// </summary>
    private float talkJianGe;
    /// <summary>
    /// Key into CommonData.EndDataDic used to pick the background picture; 0 while the result panel
    /// is closed.
    /// </summary>
    private int currentEndId;
    /// <summary>
    /// Together with currentOrder, selects which EndEvent RealTalk shows next; currentOrder starts
    /// at 1 and goes up by one per shown line.
    /// </summary>
    private int currentEventId;
    private int currentOrder;
    /// <summary>
    /// Full text of the current line, so a click can show all of it at once after its typewriter
    /// tween is killed.
    /// </summary>
    private string talkText;

    /// <summary>
    /// Blocks page buttons until the 0.3 s scroll tween finishes, so two scrolls never run at once.
    /// </summary>
    private bool isMoveOver;
    private List<float> localYiDongPosition;
    /// <summary>
    /// Index into localYiDongPosition; Update reads it to disable whichever arrow sits at either
    /// end of the list.
    /// </summary>
    private int nowPositionIndex;
    #endregion

    #region Init
    public ZhuanJiUI(UIManager manager) : base(manager)
    {
    }
    /// <summary>
    /// All lookups use GameObject.Find, which returns only active objects, so every named object
    /// must be active when Init runs; the panel is hidden only at the end.
    /// </summary>
    public override void Init(params object[] args)
    {
        base.Init(args);
        #region Name
        //×Ü¸¸Îï¼þ
        zhuanjiPanel = GameObject.Find("ZhuanJi");
        //×óÊé±³
        zuoBian = GameObject.Find("ZhuanjiZuo").GetComponent<RectTransform>();
        //ÓÒÊé±³
        youBian = GameObject.Find("ZhuanjiHou").GetComponent<RectTransform>();
        //ÖÐÊé±³
        zhi = GameObject.Find("ZhuanjiZhi").GetComponent<RectTransform>();
        //ÖÐ±³°õÖ½
        zhuanjiZhe = GameObject.Find("ZhuanjiZhe").GetComponent<RectTransform>();
        //»¬¶¯ÎïÈÝÆ÷
        yidong = GameObject.Find("YiDong").GetComponent<RectTransform>();
        //ÃÅ¶ù°õÖ½±³
        zhe = GameObject.Find("Zhe").GetComponent<RectTransform>();
        left = GameObject.Find("ZhuanjiLeft").GetComponent<Button>();
        right = GameObject.Find("ZhuanjiRight").GetComponent<Button>();
        returnButton = GameObject.Find("ZhuanjiReturn").GetComponent<Button>();
        zuiZhongSuiPian = GameObject.Find("SuiPianQuan").GetComponent<Button>();

        // Ending ids 40000 to 40003 map to pictures and fragments; the final ending 40004 has its
        // own button.
        jiejuTus = new Dictionary<int, GameObject>();
        jiejuTus.Add(40000, GameObject.Find("Tu1"));
        jiejuTus.Add(40001, GameObject.Find("Tu2"));
        jiejuTus.Add(40002, GameObject.Find("Tu3"));
        jiejuTus.Add(40003, GameObject.Find("Tu4"));
        zuiZhongJieju = GameObject.Find("Tu5");

        suiPian = new Dictionary<int, GameObject>();
        suiPian.Add(40000, GameObject.Find("SuiPian1"));
        suiPian.Add(40001, GameObject.Find("SuiPian2"));
        suiPian.Add(40002, GameObject.Find("SuiPian3"));
        suiPian.Add(40003, GameObject.Find("SuiPian4"));
        #endregion

        #region Add Event
        right.onClick.AddListener(NextPage);
        left.onClick.AddListener(PreviousPage);
        returnButton.onClick.AddListener(() =>
        {
            returnButton.GetComponent<FlowerController>().SetFlowerSpeed(0);
            SetResultPanelActive(false, 0);
            SetPanelActive(false);
        });
        #endregion

        resultPanel = GameObject.Find("ResultPanel");
        jiejuImage = GameObject.Find("ResultPic").GetComponent<Image>();
        talkBord = GameObject.Find("TalkBord");
        talkName = GameObject.Find("TalkName").GetComponent<Text>();
        talk = GameObject.Find("Talk").GetComponent<Text>();

        // Four page offsets, so nowPositionIndex is valid from 0 to 3.
        localYiDongPosition = new List<float>();
        localYiDongPosition.Add(0);
        localYiDongPosition.Add(-545);
        localYiDongPosition.Add(-1000);
        localYiDongPosition.Add(-1300);

        // Child 1 of each picture is the view button that SetJieJu shows only for reached endings;
        // each listener keeps its own id.
        foreach (int tu in jiejuTus.Keys)
        {
            int id = tu;
            jiejuTus[id].transform.GetChild(1).GetComponent<Button>().onClick.AddListener(() =>
            {
                currentEndId = id;
                SetResultPanelActive(true, CommonData.EndDataDic[id].EndEvent);
                // Records how many endings the player had reached when one was last viewed.
                CommonData.player.Data.checkJieJu = CommonData.player.Data.endResult.Count;
                Singleton<GameFacade>.Instance.Achievement("WATCH");
                Singleton<GameFacade>.Instance.Achievement("KNIFE", "star_watch", 1, 3);
                LoadAndSave.Save();
            });
        }
        // The final button uses id 40004; unlike the picture buttons it gives no achievements and
        // does not save.
        zuiZhongSuiPian.onClick.AddListener(() =>
        {
            currentEndId = 40004;
            SetResultPanelActive(true, CommonData.EndDataDic[40004].EndEvent);
            CommonData.player.Data.checkJieJu = CommonData.player.Data.endResult.Count;
        });

        currentEndId = 0;
        currentEventId = 0;
        currentOrder = 1;
        talkText = "";
        talkTimer = 0;
        // -1 keeps clicks from advancing dialogue before any line has started.
        talkJianGe = -1;
        ReSetPosition();
        // Hidden here before SetJieJu, which turns it back on only when all four fragments are
        // unlocked.
        zuiZhongSuiPian.gameObject.SetActive(false);
        SetJieJu();
        SetPanelActive(false);
    }
    #endregion

    #region operate
    /// <summary>
    /// Example: at index 1 a click moves yidong to x -1000 over 0.3 s. The index is not
    /// bounds-checked here; Update disables the right arrow at index 3.
    /// </summary>
    public void NextPage()
    {
        if (!isMoveOver)
            return;
        nowPositionIndex++;
        isMoveOver = false;
        yidong.DOLocalMove(new Vector2(localYiDongPosition[nowPositionIndex], 0), 0.3f).OnComplete(() =>
        {
            isMoveOver = true;
        });
    }

    /// <summary>
    /// Mirror of NextPage; Update disables the left arrow at index 0.
    /// </summary>
    public void PreviousPage()
    {
        if (!isMoveOver)
            return;
        nowPositionIndex--;
        isMoveOver = false;
        yidong.DOLocalMove(new Vector2(localYiDongPosition[nowPositionIndex], 0), 0.3f).OnComplete(() =>
        {
            isMoveOver = true;
        });
    }

    /// <summary>
    /// Closed-book layout: covers at the origin, the three middle parts 0 wide at height 674,
    /// container on page 0, arrows hidden until MovePosition finishes.
    /// </summary>
    private void ReSetPosition()
    {
        zuoBian.localPosition = Vector3.zero;
        youBian.localPosition = Vector3.zero;
        zhi.sizeDelta = new Vector2(0, 674);
        zhuanjiZhe.sizeDelta = new Vector2(0, 674);
        nowPositionIndex = 0;
        yidong.localPosition = new Vector2(0, 0);
        zhe.sizeDelta = new Vector2(0, 674);
        isMoveOver = true;
        right.interactable = true;
        left.interactable = false;
        right.gameObject.SetActive(false);
        left.gameObject.SetActive(false);
    }

    /// <summary>
    /// Opens the book over 0.4 s: covers to x -750 and 637, middle parts to width 1368. The arrows
    /// appear only when the slowest tween (0.5 s) completes.
    /// </summary>
    private void MovePosition()
    {
        zuoBian.DOLocalMove(new Vector2(-750, 0), 0.4f);
        youBian.DOLocalMove(new Vector2(637, 0), 0.4f);
        zhi.DOSizeDelta(new Vector2(1368, 674), 0.4f);
        zhe.DOSizeDelta(new Vector2(1368, 674), 0.4f);
        zhuanjiZhe.DOSizeDelta(new Vector2(1368, 674), 0.5f).OnComplete(() =>
        {
            right.gameObject.SetActive(true);
            left.gameObject.SetActive(true);
        });
    }
    #endregion

    #region in out
    public override void Update()
    {
        base.Update();
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            SetResultPanelActive(false, 0);
            SetPanelActive(false);
        }
        // Recomputed every frame from nowPositionIndex, so the arrow state always matches the
        // current page.
        if (nowPositionIndex == localYiDongPosition.Count - 1)
            right.interactable = false;
        else
            right.interactable = true;
        if (nowPositionIndex == 0)
            left.interactable = false;
        else
            left.interactable = true;

        if (talkTimer > 0)
        {
            // Clamped at 0, so the countdown lands on exactly 0 and RealTalk runs once. Example:
            // starting at 0.5, that takes about half a second of frames.
            talkTimer = Mathf.Clamp(talkTimer - Time.deltaTime, 0, 1);
            if (talkTimer == 0)
                RealTalk();
        }
        if (talkJianGe > 0)
        {
            // Counts down from the 1.5 s that RealTalk sets, matching the typewriter duration.
            talkJianGe = Mathf.Clamp(talkJianGe - Time.deltaTime, 0, 20);
        }
        if (Input.GetMouseButtonDown(0))
        {
            // Empty text means no line is on screen (before the first line or after closing), so
            // the click is ignored.
            if (talk.text == "")
                return;
            if (talkJianGe > 0)
            {
                // Clicking while a line is typing kills its DOText tween and shows the full text;
                // setting 0 lets the next click advance.
                DOTween.Kill(talk);
                talk.text = talkText;
                talkJianGe = 0;
                return;
            }
            if (talkJianGe == 0)
                RealTalk();
        }
    }

    /// <summary>
    /// Shows the view button and child 2 of each picture only for endings in endResult. Fragments
    /// are shown and counted the same way; once every fragment is unlocked they are hidden in
    /// favour of the final button. This method never hides the final button itself.
    /// </summary>
    public void SetJieJu()
    {
        foreach (int c in jiejuTus.Keys)
        {
            if (!CommonData.player.Data.endResult.Contains(c))
            {
                jiejuTus[c].transform.GetChild(1).gameObject.SetActive(false);
                jiejuTus[c].transform.GetChild(2).gameObject.SetActive(false);
            }
            else
            {
                jiejuTus[c].transform.GetChild(1).gameObject.SetActive(true);
                jiejuTus[c].transform.GetChild(2).gameObject.SetActive(true);
            }
        }
        int count = 0;
        foreach (int d in suiPian.Keys)
        {
            if (!CommonData.player.Data.endResult.Contains(d))
            {
                suiPian[d].gameObject.SetActive(false);
            }
            else
            {
                suiPian[d].gameObject.SetActive(true);
                count++;
            }
        }
        if (count == suiPian.Count)
        {
            foreach (GameObject piece in suiPian.Values)
            {
                piece.gameObject.SetActive(false);
            }
            zuiZhongSuiPian.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Closing clears all dialogue state and turns the image black, so the next opening fades in
    /// from black again. Opening starts the given event at order 1.
    /// </summary>
    public void SetResultPanelActive(bool isActive, int talkId)
    {
        resultPanel.SetActive(isActive);
        // Killing the fade first keeps a pending OnComplete(Talk) from reopening the talk board
        // after a close.
        KillDoTweenJieJu();
        if (!isActive)
        {
            talkBord.SetActive(false);
            talk.text = "";
            talkName.text = "";
            talkName.transform.parent.gameObject.SetActive(false);
            currentEventId = 0;
            currentOrder = 1;
            jiejuImage.color = Color.black;
            talkTimer = 0;
            talkJianGe = -1;
            currentEndId = 0;
            talkText = "";
            return;
        }
        currentEventId = talkId;
        currentOrder = 1;
        StartTalk();
    }

    /// <summary>
    /// With DLC.isLock false it tries the "_1" variant of the picture first and falls back to the
    /// base name if that sprite is null. The image then fades from black to white over 1 s after a
    /// 0.5 s delay before Talk starts the line timer.
    /// </summary>
    private void StartTalk()
    {
        resultPanel.SetActive(true);
        if (DLC.isLock)
        {
            jiejuImage.sprite = FactoryManager.AssetFactory.LoadSprite("BackGround/" + CommonData.EndDataDic[currentEndId].Pic);
        }
        else
        {
            Sprite sprite = FactoryManager.AssetFactory.LoadSprite("BackGround/" + CommonData.EndDataDic[currentEndId].Pic + "_1");
            if (sprite == null)
                sprite = FactoryManager.AssetFactory.LoadSprite("BackGround/" + CommonData.EndDataDic[currentEndId].Pic);
            jiejuImage.sprite = sprite;
        }
        jiejuImage.DOColor(Color.white, 1).SetDelay(0.5f).OnComplete(Talk);
    }

    private void Talk()
    {
        talkBord.SetActive(true);
        talk.text = "";
        talkTimer = 0.5f;
    }

    /// <summary>
    /// Scans every EndEvent for the current event id and order and types the first match over 1.5
    /// s. If nothing matches, the dialogue is over and the result panel closes. A name that is
    /// empty or a single space hides the name box.
    /// </summary>
    private void RealTalk()
    {
        bool isEnd = true;
        talk.text = "";
        foreach (EndEvent evtdata in CommonData.EndEventDic.Values)
        {
            if (evtdata.EventId == currentEventId && evtdata.Order == currentOrder)
            {
                if (evtdata.Name == " " || evtdata.Name.Length == 0)
                {
                    talkName.transform.parent.gameObject.SetActive(false);
                }
                else
                {
                    talkName.transform.parent.gameObject.SetActive(true);
                    talkName.text = evtdata.Name;
                }
                talkText = evtdata.Content;
                talk.DOText(evtdata.Content, 1.5f, true, ScrambleMode.None, null);
                currentOrder++;
                isEnd = false;
                break;
            }
        }
        if (isEnd)
            SetResultPanelActive(false, 0);
        talkJianGe = 1.5f;
    }
    #endregion

    #region Display
    /// <summary>
    /// Tweens are killed before either branch, so a new open or close never competes with one still
    /// running. Opening plays MovePosition; closing collapses the book, closes the result panel and
    /// resets both return-button components.
    /// </summary>
    public override void SetPanelActive(bool isActive)
    {
        base.SetPanelActive(isActive);
        zhuanjiPanel.SetActive(isActive);
        KillDoTween();
        if (isActive)
        {
            MovePosition();
            return;
        }
        ReSetPosition();
        SetResultPanelActive(false, 0);
        returnButton.GetComponent<FlowerController>().Reset();
        returnButton.GetComponent<ButtonScale>().Reset();
    }
    #endregion

    #region set/get
    /// <summary>
    /// Reports the root panel's own active flag, not whether it is visible in the hierarchy.
    /// </summary>
    public bool IsActive()
    {
        return zhuanjiPanel.activeSelf;
    }

    /// <summary>
    /// Kills tweens by target, which covers both position and size tweens on each part, including
    /// any page scroll in progress.
    /// </summary>
    private void KillDoTween()
    {
        DOTween.Kill(zuoBian);
        DOTween.Kill(youBian);
        DOTween.Kill(zhi);
        DOTween.Kill(zhe);
        DOTween.Kill(zhuanjiZhe);
        DOTween.Kill(yidong);
    }

    private void KillDoTweenJieJu()
    {
        DOTween.Kill(jiejuImage);
    }
    #endregion
}
