/*
 * Shows a scroll-style gallery of boss models and lets the player reopen a visited boss's
 * interaction from it. The constructor reads the config once to map, for each boss, an unlock
 * point name to the cloth parts it reveals. Init registers the boss objects, and every hide runs
 * InitChu, which resets the scroll and reapplies the save. Each open slides the rollers apart and
 * widens the mask, then plays a one-second dissolve in Update. Only once that dissolve ends do
 * EnterObject, ClickObject and ExitObject respond; they share the hover flag and the stored rest
 * pose.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HistoryUI : BaseUI
{
    private GameObject historyPanel;

    private RectTransform centerMesk;

    private RectTransform leftZhou;
    private RectTransform rightZhou;

    private GameObject characterParent;
    private GameObject animDong;

    /// <summary>
    /// These three maps share the enemy id as key and are filled together in Init. enemyZ and
    /// enemyScale hold the rest pose that ExitObject restores.
    /// </summary>
    private Dictionary<int, GameObject> enemys;
    private Dictionary<int, Vector3> enemyScale;
    private Dictionary<int, float> enemyZ;

    /// <summary>
    /// Every enemy in EnemyAttrDic gets an inner map, empty if no cloth matches, so the
    /// enemyCloth[enemyId] lookup in ShowMaSaiKe does not fail for a configured id.
    /// </summary>
    private Dictionary<int, Dictionary<string, List<string>>> enemyCloth; //boss id：解锁点（受击点name：需要开启的部位）
    private List<GameObject> alreadyEnemy;

    private Text enemyIntroduce; //boss介绍文本

    private bool isCanClick; //是否可以介绍

    /// <summary>
    /// Set by EnterObject and cleared by ExitObject. It blocks a second Enter before an Exit and is
    /// required by ClickObject.
    /// </summary>
    private bool isMouseEnter;

    /// <summary>
    /// Dissolve countdown in seconds. ShowDongHua sets it to 1, Update lowers it, and reaching 0
    /// enables clicks.
    /// </summary>
    private float rongJieNum;


    private Button returnButton;

    public HistoryUI(UIManager manager) : base(manager)
    {
        // A cloth entry belongs to an enemy when its Broke_id is in the enemy's Hit_point_group.
        // Dictionary.Add throws if two such entries share a HitPointPrefab for the same enemy.
        enemyCloth = new Dictionary<int, Dictionary<string, List<string>>>();
        foreach (EnemyAttr attr in CommonData.EnemyAttrDic.Values)
        {
            Dictionary<string, List<string>> cloth = new Dictionary<string, List<string>>();
            enemyCloth.Add(attr.Id, cloth);
            foreach (ClothAttr attr2 in CommonData.ClothAttrDic.Values)
            {
                if (attr.Hit_point_group.Contains(attr2.Broke_id))
                {
                    // Skips entries whose list is null, empty or starts with an empty name, so
                    // only entries that name parts to reveal are stored.
                    if(attr2.ObsuredCloths != null && attr2.ObsuredCloths.Count > 0 && attr2.ObsuredCloths[0] != "")
                    {
                        cloth.Add(attr2.HitPointPrefab, attr2.ObsuredCloths);
                    }
                }
            }
        }
    }

    public override void Init(params object[] args)
    {
        base.Init(args);

        returnButton = GameObject.Find("Return").GetComponent<Button>();
        returnButton.onClick.AddListener(ButtonClick);

        historyPanel = GameObject.Find("History");

        centerMesk = GameObject.Find("CenterMask").GetComponent<RectTransform>();

        leftZhou = GameObject.Find("LeftZhou").GetComponent<RectTransform>();
        rightZhou = GameObject.Find("RightZhou").GetComponent<RectTransform>();

        characterParent = GameObject.Find("CharacterPic");
        animDong = GameObject.Find("AnimDong");
        enemys = new Dictionary<int, GameObject>();
        enemyZ = new Dictionary<int, float>();
        enemyScale = new Dictionary<int, Vector3>();
        isCanClick = false;
        isMouseEnter = false;

        // A child of CharacterPic is registered when its name equals an enemy's Res_name. Children
        // that match no enemy are ignored and get no hover or click handling.
        for (int i = 0; i < characterParent.transform.childCount; i++)
        {
            GameObject gameObject = characterParent.transform.GetChild(i).gameObject;
            foreach (EnemyAttr attr in CommonData.EnemyAttrDic.Values)
            {
                if(attr.Res_name == gameObject.name)
                {
                    enemys.Add(attr.Id, gameObject);
                    enemyZ.Add(attr.Id, gameObject.transform.localPosition.z);
                    enemyScale.Add(attr.Id, gameObject.transform.localScale);
                }
            }
        }


        enemyIntroduce = GameObject.Find("Shi").GetComponent<Text>();


        // Hiding here also runs InitChu, so the panel starts closed with the saved progress
        // already applied.
        SetPanelActive(false);
    }

    private void InitChu()
    {
        isCanClick = false;
        leftZhou.localPosition = Vector3.zero;
        rightZhou.localPosition = Vector3.zero;

        // FindGameObjectsWithTag returns only active objects. Collecting and hiding every "Ma"
        // piece before the boss loop lets ShowMaSaiKe turn back on just the pieces for saved
        // unlock points.
        GameObject[] mas = GameObject.FindGameObjectsWithTag("Ma");
        centerMesk.Find("JuanZhou").Find("NeiRong").gameObject.SetActive(false);
        // Zero width collapses the mask, and MoveJunZhou later widens it to 1636 at the same
        // height of 852.
        centerMesk.sizeDelta = new Vector2(0, 852);
        // Power 1 and alpha 1 are the start values that the Update countdown lowers toward 0.
        animDong.GetComponent<Image>().material.SetFloat("_Rongjie_Power", 1);
        animDong.GetComponent<Image>().material.SetFloat("_Alpha", 1);
        animDong.SetActive(false);

        alreadyEnemy = new List<GameObject>();
        foreach (GameObject ma in mas)
        {
            ma.SetActive(false);
        }

        // A boss counts as visited when the save holds its id. Visited bosses get power 1 and a
        // HistoryPoint (one, however often the panel hides) for hover and click, and unvisited
        // ones get 0. The saved names are hidden among the children of the boss's first grandchild.
        foreach (int enemyKey in enemys.Keys)
        {
            GameObject enemy = enemys[enemyKey];
            if (CommonData.player.Data.alreadyAccessBoss.ContainsKey(enemyKey))
            {
                alreadyEnemy.Add(enemy);
                SetMaterialPower(enemy, 1);
                HistoryPoint historyPoint = enemy.GetComponent<HistoryPoint>();
                if (historyPoint == null)
                    historyPoint = enemy.AddComponent<HistoryPoint>();
                historyPoint.Init(this, enemyKey);
                List<string> alreadyAccessBoss = CommonData.player.Data.alreadyAccessBoss[enemyKey];
                for (int i = 0; i < enemy.transform.GetChild(0).GetChild(0).childCount; i++)
                {
                    GameObject child = enemy.transform.GetChild(0).GetChild(0).GetChild(i).gameObject;

                    if (alreadyAccessBoss.Contains(child.name))
                    {
                        child.SetActive(false);
                    }
                }
                ShowMaSaiKe(enemyKey, enemy, alreadyAccessBoss);
            }
            else
            {
                SetMaterialPower(enemy, 0);
            }
        }

        enemyIntroduce.text = "";
        rongJieNum = 0;
    }

    /// <summary>
    /// For each saved name that is an unlock point of this boss, finds each listed cloth part by
    /// name among the first grandchild's direct children and activates the part's children tagged
    /// "Ma". Parts that are not found are skipped. For example, if A maps to B and C and only B
    /// exists, only B's pieces appear.
    /// </summary>
    public void ShowMaSaiKe(int enemyId, GameObject enemy, List<string> alreadyAccessBoss)
    {
        Dictionary<string, List<string>> clothsByHitPoint = enemyCloth[enemyId];
        foreach (string key in alreadyAccessBoss)
        {
            //解锁点key
            //衣服集合points
            if (clothsByHitPoint.ContainsKey(key))
            {
                foreach (string pointName in clothsByHitPoint[key])
                {
                    Transform point = enemy.transform.GetChild(0).GetChild(0).Find(pointName);
                    if (point != null)
                    {
                        Debug.Log("no " + point.name);
                        for (int i = 0; i < point.childCount; i++)
                        {
                            if (point.GetChild(i).tag == "Ma")
                            {
                                point.GetChild(i).gameObject.SetActive(true);
                            }
                        }
                    }
                }
            }
        }
    }
    /// <summary>
    /// Does nothing until the dissolve has finished or while a hover is already active. The boss
    /// moves to local z -60 and gains 2 on each axis of its stored scale, so 1,1,1 becomes 3,3,3.
    /// Its power is set to 2, and the Content of the first LevelData for this enemy is shown.
    /// </summary>
    public void EnterObject(int enemyKey)
    {
        if(!isCanClick)
        {
            return;
        }
        if(isMouseEnter)
        {
            return;
        }
        GameObject enemy = enemys[enemyKey];
        enemy.transform.localPosition = new Vector3(enemy.transform.localPosition.x, enemy.transform.localPosition.y, -60);
        enemy.transform.localScale = new Vector3(enemyScale[enemyKey].x + 2, enemyScale[enemyKey].y + 2, enemyScale[enemyKey].z + 2);
        SetMaterialPower(enemy, 2);

        foreach (LevelData levelData in CommonData.LevelDataDic.Values)
        {
            if(levelData.Enemy == enemyKey)
            {
                enemyIntroduce.text = levelData.Content;
                break;
            }
        }
        isMouseEnter = true;

    }

    /// <summary>
    /// Needs both the finished dissolve and an active hover. It turns on the loading screen, then
    /// starts the interaction of the first LevelData whose Enemy matches.
    /// </summary>
    public void ClickObject(int enemyKey)
    {
        if (!isCanClick)
        {
            return;
        }
        if (!isMouseEnter)
        {
            return;
        }
        manager.SetLoadActive(true);
        foreach (LevelData levelData in CommonData.LevelDataDic.Values)
        {
            if (levelData.Enemy == enemyKey)
            {
                Singleton<GameFacade>.Instance.StartInteraction(levelData.InteractId, enemyKey, true);
                return;
            }
        }
    }

    /// <summary>
    /// The hover flag is cleared before the click check, so leaving during the dissolve still
    /// leaves EnterObject usable afterwards.
    /// </summary>
    public void ExitObject(int enemyKey)
    {
        isMouseEnter = false;
        if (!isCanClick)
        {
            return;
        }
        GameObject enemy = enemys[enemyKey];
        enemy.transform.localPosition = new Vector3(enemy.transform.localPosition.x, enemy.transform.localPosition.y, enemyZ[enemyKey]);
        enemy.transform.localScale = new Vector3(enemyScale[enemyKey].x, enemyScale[enemyKey].y, enemyScale[enemyKey].z);
        SetMaterialPower(enemy, 1);
        enemyIntroduce.text = "";
    }

    /// <summary>
    /// Sets _Power on every MeshRenderer under the object, including the object itself. This class
    /// uses 0 for unvisited, 1 for visited and 2 for hovered. Renderer.material gives each renderer
    /// its own material instance.
    /// </summary>
    public void SetMaterialPower(GameObject materialParent, float num)
    {
        MeshRenderer[] meshRenderers = materialParent.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer meshRenderer in meshRenderers)
        {
            meshRenderer.material.SetFloat("_Power", num);
        }
    }

    public override void Update()
    {
        base.Update();

        if(Input.GetKeyDown(KeyCode.Escape))
        {
            if(historyPanel.activeSelf)
            {
                ButtonClick();
            }
        }

        // rongJieNum falls from 1 to 0 over about one second and drives _Rongjie_Power directly.
        // Alpha is only changed below 0.5, where it is twice the countdown, so at 0.25 alpha is
        // 0.5. The value can end slightly below 0, and then the block stops running.
        if(rongJieNum > 0)
        {
            rongJieNum -= Time.deltaTime;
            animDong.GetComponent<Image>().material.SetFloat("_Rongjie_Power", rongJieNum);
            if (rongJieNum <= 0.5f)
            {
                animDong.GetComponent<Image>().material.SetFloat("_Alpha", rongJieNum*2);
            }
            if (rongJieNum <= 0)
            {
                isCanClick = true;
            }
        }
    }

    /// <summary>
    /// Hiding resets the panel through InitChu, and the manager then brings the main menu back.
    /// </summary>
    public void ButtonClick()
    {
        SetPanelActive(false);
        manager.ReturnMain();
    }

    public override void SetPanelActive(bool isActive)
    {
        base.SetPanelActive(isActive);
        if(isActive)
        {
            MoveJunZhou();
        }
        else
        {
            // Kills the running tweens without completing them, so a half-finished opening cannot
            // move the rollers or call ShowDongHua after InitChu has reset everything.
            rightZhou.DOKill(false);
            leftZhou.DOKill(false);
            centerMesk.DOKill(false);
            InitChu();

            returnButton.GetComponent<ButtonScale>().Reset();
            returnButton.GetComponent<FlowerController>().Reset();
        }
        historyPanel.gameObject.SetActive(isActive);
    }

    /// <summary>
    /// Both rollers and the mask run for 0.5 s. Only the mask tween's completion starts the
    /// dissolve.
    /// </summary>
    private void MoveJunZhou()
    {
        leftZhou.DOLocalMoveX(-820, 0.5f);

        rightZhou.DOLocalMoveX(820, 0.5f);

        centerMesk.DOSizeDelta(new Vector2(1636, 852), 0.5f).OnComplete(ShowDongHua);
    }

    private void ShowDongHua()
    {
        animDong.SetActive(true);

        centerMesk.Find("JuanZhou").Find("NeiRong").gameObject.SetActive(true);
        // Starts the one-second countdown that Update runs and that ends by enabling clicks.
        rongJieNum = 1;
    }
}
