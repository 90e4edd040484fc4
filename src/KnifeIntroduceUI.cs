/*
 * Shows the knife catalogue and the stats of a chosen knife. Init loads paired sprites for owned
 * and unowned knives, builds knifeButtons from the children of KnifeRight's second child, and
 * snaps the panel shut without animation. Each frame, Update checks Escape and runs SelectKnife,
 * which raises the button nearest the mouse horizontally and shows its details on a left click.
 * SetPanelActive slides the two halves in or out. isKnifeOpen becomes true only after the opening
 * slide ends, and it gates selection, Escape and the return button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class KnifeIntroduceUI : BaseUI
{
    private GameObject knifePanel;
    private GameObject knifeRight;
    private GameObject knifeLeft;

    private Sprite backSprite;
    private Sprite noBackSprite;

    private Sprite title;
    private Sprite noTitle;

    private Sprite duan;
    private Sprite noDuan;

    private Image bordPanel;
    private Image damageKnife;
    private Image qiKnife;
    private Image replyKnife;
    private Image hengDuan;

    private Text knifeIntroduce;

    private Button returnMain;

    /// <summary>
    /// Maps each button to its KnifeAttr, or to null when the player does not have that knife.
    /// ShowTarget uses the null to show the greyed unknown view.
    /// </summary>
    private Dictionary<Transform, KnifeAttr> knifeButtons;

    /// <summary>
    /// Button currently raised by hovering. Cleared by SetPanelActive so the next open starts
    /// fresh.
    /// </summary>
    private Transform lastTransform;

    /// <summary>
    /// Button currently showing its Select marker, so the marker can be moved to the next choice.
    /// </summary>
    private Transform lastSelectTransform;

    private bool isKnifeOpen;


    public KnifeIntroduceUI(UIManager manager):base(manager)
    {
    }

    public override void Init(params object[] args)
    {
        base.Init(args);

        knifePanel = GameObject.Find("KnifeBack");
        knifeRight = GameObject.Find("KnifeRight");
        knifeLeft = GameObject.Find("KnifeLeft");

        backSprite = FactoryManager.AssetFactory.LoadSprite("KnifeIntroduce/Al_bord");
        noBackSprite = FactoryManager.AssetFactory.LoadSprite("KnifeIntroduce/No_bord");

        title = FactoryManager.AssetFactory.LoadSprite("KnifeIntroduce/Al_title");
        noTitle = FactoryManager.AssetFactory.LoadSprite("KnifeIntroduce/No_title");

        duan = FactoryManager.AssetFactory.LoadSprite("KnifeIntroduce/Al_duan");
        noDuan = FactoryManager.AssetFactory.LoadSprite("KnifeIntroduce/No_duan");

        bordPanel = GameObject.Find("KnifeCurrentCondition").GetComponent<Image>();
        damageKnife = GameObject.Find("DamageKnife").GetComponent<Image>();
        qiKnife = GameObject.Find("QiKnife").GetComponent<Image>();
        replyKnife = GameObject.Find("ReplyKnife").GetComponent<Image>();
        knifeIntroduce = GameObject.Find("KnifeIntroduce").GetComponent<Text>();
        hengDuan = GameObject.Find("HengGe").GetComponent<Image>();

        returnMain = GameObject.Find("ReturnIntroduce").GetComponent<Button>();
        // Clicks made while the opening slide is still running are ignored.
        returnMain.onClick.AddListener(()=> 
        {
            if (isKnifeOpen)
            { 
                SetPanelActive(false);
            }
        });

        lastTransform = null;
        lastSelectTransform = null;
        isKnifeOpen = false;

        SetCurrentKnife();
        SetPanelActiveFalse();
    }

    public override void Update()
    {
        base.Update();
        // GetKey is true every frame the key is held, but closing clears isKnifeOpen, so holding
        // it closes the panel once.
        if (Input.GetKey(KeyCode.Escape))
        {
            if (isKnifeOpen)
            {
                SetPanelActive(false);
            }
        }
        // Runs even when closed, so all buttons are lowered whenever the panel is not open.
        SelectKnife();
    }
    #region 刀具操作
    /// <summary>
    /// 初始化当前的刀具
    /// </summary>
    public void SetCurrentKnife()
    {
        // Returns before knifeButtons is built.
        if(CommonData.player == null)
        {
            Debug.LogError("角色未创建，初始化刀具列表失败");
            return;
        }

        knifeButtons = new Dictionary<Transform, KnifeAttr>();
        for (int i = 0; i < knifeRight.transform.GetChild(1).childCount; i++)
        {
            Transform item = knifeRight.transform.GetChild(1).GetChild(i);
            item.Find("Select").gameObject.SetActive(false);
            // The id is the text after the first underscore of the button name, so "Knife_3" gives
            // 3. A name with no underscore makes the index throw, and a non-numeric part makes
            // Convert throw.
            string id = item.name.Split('_')[1];
            KnifeAttr knifeAttr = CommonData.player.GetKnifeAttrById(System.Convert.ToInt32(id));
            if(knifeAttr != null)
            {
                // The first child of KnifePic is hidden for owned knives and shown for the rest.
                item.Find("KnifePic").GetChild(0).gameObject.SetActive(false);
                knifeButtons.Add(item, knifeAttr);
            }
            else
            {
                item.Find("KnifePic").GetChild(0).gameObject.SetActive(true);
                knifeButtons.Add(item, null);
            }
            // Adds a new KnifeButton on each call. Init calls this once.
            item.gameObject.AddComponent<KnifeButton>().Init();
        }
    }

    public void ShowTarget(Transform knifeTransform)
    {
        // Moves the Select marker from the previous choice to this one.
        if (lastSelectTransform != null)
        {
            lastSelectTransform.Find("Select").gameObject.SetActive(false);
        }
        lastSelectTransform = knifeTransform;
        knifeTransform.Find("Select").gameObject.SetActive(true);

        KnifeAttr attr = knifeButtons[knifeTransform];
        // Unowned knives get the "No" sprites and grey (0.5) placeholder text. Owned knives get
        // the attack, blade and recovery values, with recovery per second, and the dark brown text
        // color.
        if (attr == null)
        {
            bordPanel.sprite = noBackSprite;

            damageKnife.sprite = noTitle;
            damageKnife.GetComponentInChildren<Text>().text = "伤害：未知";
            damageKnife.GetComponentInChildren<Text>().color = new Color(0.5f, 0.5f, 0.5f);
            qiKnife.sprite = noTitle;
            qiKnife.GetComponentInChildren<Text>().text = "刀气：未知";
            qiKnife.GetComponentInChildren<Text>().color = new Color(0.5f, 0.5f, 0.5f);
            replyKnife.sprite = noTitle;
            replyKnife.GetComponentInChildren<Text>().text = "刀气恢复：未知";
            replyKnife.GetComponentInChildren<Text>().color = new Color(0.5f, 0.5f, 0.5f);
            hengDuan.sprite = noDuan;

            knifeIntroduce.text = "未解锁";
            knifeIntroduce.color = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            bordPanel.sprite = backSprite;


            damageKnife.sprite = title;
            damageKnife.GetComponentInChildren<Text>().text = "伤害：" + attr.Attack;
            damageKnife.GetComponentInChildren<Text>().color = new Color(0.25f, 0.2f, 0.16f);
            qiKnife.sprite = title;
            qiKnife.GetComponentInChildren<Text>().text = "刀气：" + attr.Blade_sp;
            qiKnife.GetComponentInChildren<Text>().color = new Color(0.25f, 0.2f, 0.16f);
            replyKnife.sprite = title;
            replyKnife.GetComponentInChildren<Text>().text = "刀气恢复：" + attr.Reply_sp + "/s";
            replyKnife.GetComponentInChildren<Text>().color = new Color(0.25f, 0.2f, 0.16f);
            hengDuan.sprite = duan;

            knifeIntroduce.text = attr.Content;
            knifeIntroduce.color = new Color(0.25f, 0.2f, 0.16f);
        }
    }

    /// <summary>
    /// 选择刀具
    /// </summary>
    public void SelectKnife()
    {
        if (!isKnifeOpen)
        {
            foreach (Transform item in knifeButtons.Keys)
            {
                item.GetComponent<KnifeButton>().UpOrDown(false);
            }
            return;
        }
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        float nearestDistance = -1;
        Transform currentTransform = null;
        foreach (Transform item in knifeButtons.Keys)
        {
            float distance = Mathf.Abs(mousePos.x - item.position.x);
            if (nearestDistance == -1)
            {
                nearestDistance = distance;
                currentTransform = item;
            }
            else
            {
                if(distance < nearestDistance)
                {
                    nearestDistance = distance;
                    currentTransform = item;
                }
            }
        }
        if(currentTransform != null)
        {
            currentTransform.GetComponent<KnifeButton>().UpOrDown(true);
            // Lowers the previously raised button when the nearest one changes.
            if (lastTransform != null && lastTransform != currentTransform)
            {
                lastTransform.GetComponent<KnifeButton>().UpOrDown(false);
            }
            lastTransform = currentTransform;
        }

        // A left click anywhere selects the current nearest button, even if the pointer is not
        // over it.
        if(Input.GetMouseButtonDown(0))
        {
            ShowTarget(currentTransform);
        }
    }

    #endregion

    #region 面板控制

    /// <summary>
    /// Places both halves at their closed x (410 and -1260) instantly, with no tween. Used by Init.
    /// </summary>
    public void SetPanelActiveFalse()
    {
        Vector3 pos1 = knifeRight.GetComponent<RectTransform>().localPosition;
        Vector3 pos2 = knifeLeft.GetComponent<RectTransform>().localPosition;
        knifeRight.GetComponent<RectTransform>().localPosition = new Vector3(410, pos1.y, pos1.z);
        knifeLeft.GetComponent<RectTransform>().localPosition = new Vector3(-1260, pos2.y, pos2.z);
        knifePanel.SetActive(false);
        isKnifeOpen = false;
    }

    /// <summary>
    /// knifePanel stays active during the closing slide until that tween completes, so this still
    /// reports true then.
    /// </summary>
    public bool IsActive()
    {
        return knifePanel.activeSelf;
    }

    /// <summary>
    /// Closing clears isKnifeOpen at once and hides knifePanel only when the right half's slide
    /// ends. Opening shows the panel, slides the halves to 582 and -2515 in 0.2 s, and sets
    /// isKnifeOpen when the right half arrives. It also plays a sound and resets the return
    /// button's effects.
    /// </summary>
    public override void SetPanelActive(bool isActive)
    {
        base.SetPanelActive(isActive);
        lastTransform = null;
        if (!isActive)
        {
            knifeRight.GetComponent<RectTransform>().DOLocalMoveX(410, 0.2f).OnComplete(() =>
            {
                knifePanel.SetActive(false);
            });
            knifeLeft.GetComponent<RectTransform>().DOLocalMoveX(-1260, 0.2f);
            isKnifeOpen = false;
        }
        else
        {
            knifePanel.SetActive(true);
            knifeRight.GetComponent<RectTransform>().DOLocalMoveX(582, 0.2f).OnComplete(() =>
            {
                isKnifeOpen = true;
            });
            knifeLeft.GetComponent<RectTransform>().DOLocalMoveX(-2515, 0.2f);

            Singleton<GameFacade>.Instance.PlayAudio(AudioType.item, 5001, "");

            returnMain.GetComponent<FlowerController>().Reset();
            returnMain.GetComponent<ButtonScale>().Reset();
        }
    }

    #endregion
}
