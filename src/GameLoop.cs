/*
 * Sets the cursor and frame-rate options, keeps this object across scene loads and drives a
 * SceneStateController each frame, starting from StartState. If Steam is not initialised at Start,
 * the controller stays null and the updates do nothing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameLoop : MonoBehaviour
{

    private SceneStateController controller;

    private void Awake()
    {
        Cursor.lockState = CursorLockMode.Confined;
        Application.targetFrameRate = 60;
        // Reads SteamManager.Initialized during Awake, before Start checks it.
        var init = SteamManager.Initialized;
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        if (!SteamManager.Initialized)
        {
            Debug.LogError("未初始化Steam！！");
            return;
        }
        controller = new SceneStateController();
        controller.SetState(new StartState(controller),false);
    }

    void Update()
    {
        controller?.StateUpdate();
    }

    private void LateUpdate()
    {
        controller?.StateLaterUpdate();
    }

    private void OnDestroy()
    {
        
    }
}
