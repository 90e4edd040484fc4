/*
 * Runs the main menu. Init records the home positions of the title and the button column, wires
 * the four buttons, plays the menu music and hides the history button when DLC.isLock is set.
 * Opening a sub-panel slides the title up and the column down by 1000 over 0.2 s before asking the
 * manager to open that panel. ReturnMain slides both back to the recorded positions.
 */
using UnityEngine;
using UnityEngine.UI;
using DLCKnife;
using DG.Tweening;

public class MainUI : BaseUI
{
    private GameObject mainPanel;

    private Transform bgName;
    private Transform vertical;

    /// <summary>
    /// World positions captured once in Init. Both slide directions use them as targets, so
    /// repeated opens do not add up offsets.
    /// </summary>
    Vector3 bgName_position;
    private Vector3 vertical_position;

    private Button startGame;
    private Button set;
    private Button style;
    private Button exit;


    public MainUI(UIManager manager) : base(manager)
    {

    }
    public override void Init(params object[] args)
    {
        base.Init(args);

        bgName = GameObject.Find("BG_Name").transform;
        vertical = GameObject.Find("Vertical").transform;
        bgName_position = bgName.position;
        vertical_position = vertical.position;

        mainPanel = GameObject.Find("MainPanel");
        startGame = GameObject.Find("StartGame").GetComponent<Button>();
        set = GameObject.Find("Set").GetComponent<Button>();
        style = GameObject.Find("Style").GetComponent<Button>();
        exit = GameObject.Find("Exit").GetComponent<Button>();
        AddListener();

        BGMSet bGM = GameObject.Find("BGM").GetComponent<BGMSet>();
        bGM.PlayBgm(bGM.mainMenuAudio);

        if (DLC.isLock)
        {
            style.gameObject.SetActive(false);
        }
        else
        {
            style.gameObject.SetActive(true);
        }

        manager.SetLoadActive(false);

    }

    public void AddListener()
    {
        startGame.onClick.AddListener(StartGame);
        style.onClick.AddListener(OpenHistory);
        exit.onClick.AddListener(ExitGame);
        set.onClick.AddListener(OpenSet);
    }

    public void StartGame()
    {
        MoveComponent(true);
        manager.OpenOrClosePanel<StageUI>(UIType.Stage, true);
    }
    /// <summary>
    /// Hides the column, fades the title's alpha from 0 to 1 over one second, then shows the column
    /// again.
    /// </summary>
    public void StartFirst()
    {
        vertical.gameObject.SetActive(false);
        bgName.GetComponent<Image>().color = new Color(1, 1, 1, 0);
        bgName.GetComponent<Image>().DOColor(new Color(1, 1, 1, 1), 1).OnComplete(()=> 
        {
            vertical.gameObject.SetActive(true);
        });
    }

    public void OpenHistory()
    {
        MoveComponent(true);
        manager.OpenOrClosePanel<HistoryUI>(UIType.History, true);
    }

    /// <summary>
    /// Jumps out of view instead of sliding, after killing any running tweens on the two elements.
    /// </summary>
    public void OpenHistoryWhenOpen()
    {
        SetComponentPosition(true);
        manager.OpenOrClosePanel<HistoryUI>(UIType.History, true);
    }

    public void OpenSet()
    {
        MoveComponent(true);
        manager.OpenOrClosePanel<SetUI>(UIType.Set, true);
    }

    private void MoveComponent(bool isActive)
    {
        if (isActive)
        {
            bgName.DOMoveY(bgName_position.y + 1000, 0.2f);
            vertical.DOMoveY(vertical_position.y - 1000, 0.2f);
        }
        else
        {
            bgName.DOMoveY(bgName_position.y, 0.2f);
            vertical.DOMoveY(vertical_position.y, 0.2f);
        }
    }

    private void SetComponentPosition(bool isActive)
    {
        if (isActive)
        {
            bgName.DOKill(false);
            vertical.DOKill(false);
            Debug.Log("直接上去");
            // The 1000 offsets here apply to localPosition, whereas MoveComponent moves in world
            // y.
            bgName.transform.localPosition += new Vector3(0, 1000, 0);
            vertical.transform.localPosition -= new Vector3(0, 1000, 0);
        }
        else
        {
            bgName.transform.position = bgName_position;
            vertical.transform.position = vertical_position;
        }
    }

    public void ReturnMain()
    {
        MoveComponent(false);
    }

    public void ExitGame()
    {
        Application.Quit();
    }

    /// <summary>
    /// Clears the player's data and writes that empty state to the save before quitting.
    /// </summary>
    public void ExitGameWithOutGame()
    {
        CommonData.player.ClearData();
        LoadAndSave.Save();
        Debug.Log("清空存档");
        Application.Quit();
    }
}
