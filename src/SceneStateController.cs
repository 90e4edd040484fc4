/*
 * Drives the current game phase: StateUpdate first switches to a queued phase, calling its
 * StateStart once, then runs the current phase's StateUpdate, while StateLaterUpdate only
 * forwards.
 */
using UnityEngine.SceneManagement;

/// <summary>
/// 场景阶段控制。SetState只记下新阶段，下一次StateUpdate才载入场景并开始它，
/// 因为切换常在UIManager.Update遍历界面时被请求。
/// </summary>
public class SceneStateController
{
    private ISceneState state;
    private ISceneState nextState;
    private bool isLoadScene;

    public void SetState(ISceneState state, bool loadScene = true)
    {
        nextState = state;
        isLoadScene = loadScene;
    }

    public void StateUpdate()
    {
        if (nextState != null)
        {
            // Clearing nextState before StateStart lets StateStart queue yet another phase without
            // losing it.
            state = nextState;
            nextState = null;
            if (isLoadScene)
            {
                SceneManager.LoadScene(state.SceneName);
            }
            state.StateStart();
        }
        if (state != null)
        {
            state.StateUpdate();
        }
    }

    public void StateLaterUpdate()
    {
        if (state != null)
        {
            state.StateLaterUpdate();
        }
    }
}
