/*
 * Builds every game subsystem once in its constructor, then forwards the per-frame Update and
 * LaterUpdate calls to them and offers thin wrappers for audio, items, talk events, UI and
 * achievements. Stage changes take two steps: a Start method asks currectStage to jump, and an
 * Init method takes the new state, stores it in currectStage and prepares audio, systems and UI
 * for that stage. A Start method therefore throws until some Init method has stored a state. Much
 * of the state is shared through static fields on CommonData.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

//主类
public class GameFacade : Singleton<GameFacade>
{
    private UIManager umg;

    private LevelSystem levelSystem;
    private CharacterSystem characterSystem;
    private ItemController itemController;
    private TalkController talkController;
    private AudioController audioController;
    private AchieveSystem achieveSystem;

    //游戏中为true
    private bool mIsGameing = false;
    public bool MIsGameing
    {
        get { return mIsGameing; }
        set { mIsGameing = value; }
    }

    //是否是剧情模式
    private bool mIsTalking = false;
    public bool MIsTalking
    {
        get { return mIsTalking; }
        set { mIsTalking = value; }
    }

    /// <summary>
    /// 当前所属场景阶段
    /// </summary>
    private ISceneState currectStage;

	/// <summary>
	/// Length in seconds of each FPS sampling window. passedTime and frameCount count up within the
	/// window, and realtimeFps keeps the average of the last window that finished.
	/// </summary>
	private float fpsByDeltatime = 1.5f;
	private float passedTime;
	private int frameCount;
	private float realtimeFps;

    /// <summary>
    /// Common data is loaded first, and audioController is created and initialised before
    /// BGMSet.Init receives it. The scene must hold an object named BGM with a BGMSet component, or
    /// the last line throws.
    /// </summary>
    public GameFacade()
	{
		//加载数值
        FactoryManager.AttrFactory.CreateCommonData();
        //初始化Manager
        umg = new UIManager();

        levelSystem = new LevelSystem();
        characterSystem = new CharacterSystem();
        talkController = new TalkController();
        audioController = new AudioController();
		itemController = new ItemController();
        achieveSystem = new AchieveSystem();

        //初始化Audio
        audioController.Init();

        characterSystem.LoadPlayerData();
        //初始化背景音乐
        GameObject.Find("BGM").GetComponent<BGMSet>().Init(audioController);
    }

    public void Update()
    {
        // Frames are sampled only when timeScale is exactly 1, so paused or slowed time does not
        // change the FPS figure.
        if (Time.timeScale == 1)
			GetFPS();

		// Mouse input reaches the player before any subsystem updates in the same frame.
		MouseOperation();

        umg.Update();
        characterSystem.Update();
        levelSystem.Update();
        itemController.Update();
        audioController.Update();
        achieveSystem.Update();
    }

    public void LaterUpdate()
    {
        itemController.LaterUpdate();
    }

    //鼠标操作
    public void MouseOperation()
    {
        // Only the left button is read. A press frame reports Down rather than Over. Up is only
        // checked when the button is not held, and None is still sent each frame while a player
        // exists.
        MouseOperationType type = MouseOperationType.None;
        if (Input.GetMouseButtonDown(0))
            type = MouseOperationType.Down;
        else if (Input.GetMouseButton(0))
            type = MouseOperationType.Over;
        else if (Input.GetMouseButtonUp(0))
            type = MouseOperationType.Up;
        if (CommonData.player != null)
            CommonData.player.MouseOperation(type, Input.mousePosition);
    }


    //======初始化相关阶段=========
    public void InitStart(ISceneState state)
    {
        currectStage = state;
        umg.StartInStart();
    }

    /// <summary>
    /// GameEnd passes showType 1 when returning to main and 0 otherwise, and it is handed on
    /// unchanged to umg.StartInMain.
    /// </summary>
    public void InitMain(ISceneState state, int showType)
    {
        StopAudio(AudioType.bgm);
        audioController.AddAudioUI(3);
        currectStage = state;
        umg.StartInMain(showType);
    }

    /// <summary>
    /// CommonData.level must already be set, because its Bgm id is read first. The item controller
    /// initialised here is the new one that StartFight created.
    /// </summary>
    public void InitFight(ISceneState state)
    {
        StopAudio(AudioType.bgm);
        audioController.AddAudioUI(1);
        PlayAudio(AudioType.bgm, CommonData.level.Data.Bgm);
        MIsGameing = true;
        currectStage = state;
        levelSystem.Init();
        characterSystem.SetCurrentPlayer();
        characterSystem.SetCurrentEnemy();
        itemController.Init();
        CommonData.isBoWen = false;
        umg.StartInFight();
    }

    /// <summary>
    /// MIsTalking and the stage are set even when no level exists. In that case the talk controller
    /// and UI are left untouched.
    /// </summary>
    public void InitTalk(ISceneState state)
    {
        MIsTalking = true;
        StopAudio(AudioType.bgm);
        audioController.AddAudioUI(4);
        currectStage = state;
        if (CommonData.level == null)
        {
            return;
        }
        talkController.Init();
        talkController.JumpEvent();
        umg.StartInTalk();
    }

    public void InitInteraction(ISceneState state)
    {
        StopAudio(AudioType.bgm);
        PlayAudio(AudioType.bgm, CommonData.interact.CurrentData.Bgm);
        currectStage = state;
        umg.StartInInteraction();
    }

    //切换阶段
    public void StartMain(int type)
    {
        currectStage.JumpToMain(type);
    }

    /// <summary>
    /// A new ItemController replaces the old one before the jump, so items from an earlier fight
    /// are no longer reached through this facade.
    /// </summary>
    public void StartFight()
    {
        itemController = new ItemController();
        currectStage.JumpToFight();
    }

    /// <summary>
    /// A level that is already set wins over levelId, and -1 means no id was given. For example,
    /// with no level and StartTalk(5), level 5 is set, then the jump happens only if
    /// CommonData.level is no longer null. With neither, nothing happens.
    /// </summary>
    public void StartTalk(int levelId = -1)
    {
        if (CommonData.level == null && levelId != -1)
        {
            levelSystem.SetCurrentLevel(levelId);
        }
        if (CommonData.level != null)
        {
            currectStage.JumpToTalk();
        }
     
    }

    public void StartInteraction(int interactId, int enemyId, bool isFromGallery)
    {
        // Throws KeyNotFoundException if interactId is not in InteractionDic.
        CommonData.interact = new Interact(CommonData.InteractionDic[interactId], isFromGallery);
        currectStage.JumpToInteraction();
    }

    //结算
    public void ShowResult(bool isWin,List<int> knifeId)
    {
        MIsGameing = false;
        umg.ShowBattleResult(isWin,knifeId);
    }

    //游戏结束回到主场景
    public void GameEnd(bool isReturnMain)
    {
        // Endings are unlocked before the count check and the save, and the save runs before the
        // systems are released. For example, with 5 of 5 endings unlocked, both achievements fire.
        MIsTalking = false;
        umg.SetLoadActive(true);

        JieSuoJieJu();
        Debug.Log("解锁结局数 " + CommonData.player.Data.endResult.Count +
                       "一共结局 ：" + CommonData.EndDataDic.Count);
        if (CommonData.player.Data.endResult.Count == CommonData.EndDataDic.Count)
        {
            Singleton<GameFacade>.Instance.Achievement("achievement");
            Singleton<GameFacade>.Instance.Achievement("last_end");
        }

        LoadAndSave.Save();

        characterSystem.Release();
        levelSystem.Release();
        talkController.Release();
        if(isReturnMain)
        {
            StartMain(1);
        }
        else
        {
            StartMain(0);
        }
        CommonData.isZiDan = false;
    }

    //解锁结局。
    public void JieSuoJieJu()
    {
        // An ending unlocks only if it is not already unlocked, every LockLevel id is in
        // accessLevelIds, and each LockChoice event has a talkResult equal to the required choice.
        // An ending with empty LockLevel and LockChoice unlocks at once. With LockChoice {12: 2}
        // and talkResult[12] = 1, it stays locked.
        PlayerData playerData = CommonData.player.Data;
        foreach (var item in CommonData.EndDataDic.Values)
        {
            if(!playerData.endResult.Contains(item.Id))
            {
                bool isok = true;
                foreach (var level in item.LockLevel)
                {
                    if(!playerData.accessLevelIds.Contains(level))
                    {
                        isok = false;
                        break;
                    }
                }
                if(isok)
                {                    
                    foreach (var eventId in item.LockChoice.Keys)
                    {
                        if(!playerData.talkResult.ContainsKey(eventId))
                        {
                            isok = false;
                            break;
                        }
                        else
                        {
                            if(playerData.talkResult[eventId] != item.LockChoice[eventId])
                            {
                                isok = false;
                                break;
                            }
                        }
                    }
                    if(isok)
                    {
                      
                        CommonData.player.AccessEnd(item.Id);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Unlike GameEnd, this method checks no endings, saves nothing, shows no load screen and
    /// leaves MIsTalking as it is. It kills every DOTween tween without completing it, after the
    /// jump to main.
    /// </summary>
    public void GameEndZhongTu()
    {
        characterSystem.Release();
        levelSystem.Release();
        talkController.Release();
        StartMain(0);
        DOTween.KillAll(false);
        CommonData.isZiDan = false;
       
    }

    /// <summary>
    /// 获取一个子弹
    /// </summary>
    /// <param name="prefab"></param>
    /// <returns></returns>
    public BaseItem GetItem(GameObject prefab)
    {
        return itemController.GetItem(prefab);
    }

    /// <summary>
    /// 接受事件通知
    /// </summary>
    /// <param name="type"></param>
    public void JumpEvent(int type, int num)
    {
        talkController.ReceviceEvent(type, num);
    }

    public void CreateItem(Skill skill, Vector2 startPos, Vector2 endPos)
    {
        itemController.CreateItem(skill, startPos, endPos);
    }

    /// <summary>
    /// 播放声音
    /// </summary>
    /// <param name="type"></param>
    /// <param name="path"></param>
    public void PlayAudio(AudioType type, int soundId, string path = "")
    {
        audioController.PlayAudio(type, soundId, path);
    }

    /// <summary>
    /// 停止声音
    /// </summary>
    /// <param name="type"></param>
    public void StopAudio(AudioType type)
    {
        audioController.StopAudio(type);
    }

    public void LoadJiaZai()
    {
        umg.SetLoadActive(true);
    }

    public bool isLoad(float delay)
    {
       return umg.IsLoadActive(delay);
    }

    public void ChangeKnife(BaseKnife knife, Transform target)
    {
        umg.ChangeKnife(knife, target);
    }

    public void Achievement(string achName)
    {
        achieveSystem.UnlockAchievements(achName);
    }

    public void Achievement(string achName, string itemName, int num, int maxNum)
    {
        achieveSystem.UnlockAchievements(achName, itemName, num, maxNum);
    }

	public float RealtimeFps { get => realtimeFps; set => realtimeFps = value; }

	/// <summary>
	/// Example: 90 frames over 1.5 seconds gives 90 / 1.5 = 60 FPS, then both counters restart from
	/// zero.
	/// </summary>
	private void GetFPS()
	{
		frameCount++;
		passedTime += Time.deltaTime;

		if (passedTime >= fpsByDeltatime)
		{
			realtimeFps = frameCount / passedTime;
			passedTime = 0;
			frameCount = 0;
		}
	}
}
