/*
 * Runs the scene stages as a state machine: each subclass names its scene and, in StateStart,
 * hands itself to the matching GameFacade init method. The JumpTo methods build a new stage and
 * pass it to SceneStateController.SetState. The base per-frame methods forward to GameFacade, so
 * each shown subclass overrides only StateStart.
 */
using UnityEngine;

/// <summary>
/// 场景阶段。每个阶段对应一个场景，开始时交给GameFacade初始化，之后每帧由SceneStateController刷新。
/// </summary>
public abstract class ISceneState
{
    private string sceneName;
    protected SceneStateController controller;

    public string SceneName { get => sceneName; }

    public ISceneState(string sceneName, SceneStateController controller)
    {
        this.sceneName = sceneName;
        // The controller is kept so that the JumpTo methods can switch stage from inside any
        // stage.
        this.controller = controller;
    }

    /// <summary>
    /// 场景载入后调用一次
    /// </summary>
    public abstract void StateStart();

    public virtual void StateUpdate()
    {
        // A subclass that overrides this without calling base stops GameFacade's per-frame update
        // for its stage.
        GameFacade.Instance.Update();
    }

    public virtual void StateLaterUpdate()
    {
        GameFacade.Instance.LaterUpdate();
    }

    //======切换阶段=========
    public void JumpToMain(int showType)
    {
        // showType is stored by MainState and used only when that stage's StateStart runs.
        controller.SetState(new MainState(controller, showType));
    }

    public void JumpToFight()
    {
        controller.SetState(new FightState(controller));
    }

    public void JumpToTalk()
    {
        controller.SetState(new TalkState(controller));
    }

    public void JumpToInteraction()
    {
        controller.SetState(new InteractionState(controller));
    }
}

//开场
public class StartState : ISceneState
{
    public StartState(SceneStateController controller) : base("Start", controller) { }

    public override void StateStart()
    {
        GameFacade.Instance.InitStart(this);
    }
}

//主界面，showType交给UIManager.StartInMain选择打开的界面
public class MainState : ISceneState
{
    private int showType;

    public MainState(SceneStateController controller, int showType) : base("Main", controller)
    {
        this.showType = showType;
    }

    public override void StateStart()
    {
        GameFacade.Instance.InitMain(this, showType);
    }
}

//剧情
public class TalkState : ISceneState
{
    public TalkState(SceneStateController controller) : base("Talk", controller) { }

    public override void StateStart()
    {
        GameFacade.Instance.InitTalk(this);
    }
}

//战斗
public class FightState : ISceneState
{
    public FightState(SceneStateController controller) : base("Fight", controller) { }

    public override void StateStart()
    {
        GameFacade.Instance.InitFight(this);
    }
}

//互动
public class InteractionState : ISceneState
{
    public InteractionState(SceneStateController controller) : base("Interaction", controller) { }

    public override void StateStart()
    {
        GameFacade.Instance.InitInteraction(this);
    }
}
