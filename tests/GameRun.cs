// Test helper: runs the game behind its Steam check on the Unity stand-in, the way GameLoop.Start
// would (a SceneStateController with the StartState, driven in Update and LateUpdate each frame).
using System;
using System.IO;
using System.Reflection;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class GameRun
{
    private class Loop : MonoBehaviour
    {
        public SceneStateController controller;
        void Update() => controller.StateUpdate();
        void LateUpdate() => controller.StateLaterUpdate();
    }

    public static readonly string SaveDir = Path.Combine(Path.GetTempPath(), "game-tests-save-" + Environment.ProcessId);

    /// <summary>A fresh stand-in, a fresh game (no save unless keepSave) and the start scene.</summary>
    public static void New(bool keepSave = false)
    {
        DOTween.KillAll(false);
        StandIn.Reset();
        StandIn.LogToConsole = false;
        StandIn.PersistentDataPath = SaveDir;
        if (!keepSave && Directory.Exists(SaveDir))
            Directory.Delete(SaveDir, true);
        typeof(Singleton<GameFacade>).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        CommonData.player = null;
        CommonData.enemy = null;
        CommonData.level = null;
        CommonData.interact = null;
        CommonData.talkEvent = null;
        CommonData.talkData = null;
        CommonData.isZiDan = false;
        CommonData.isBoWen = false;
        CommonData.isCameraTime = false;
        SteamManager.Initialized = false;
        Steamworks.SteamUserStats.Reset();
        DLC.isLock = true;
        // The start scene holds these objects for the whole game; the settings' controls lie in SetCanvas.
        Transform setCanvas = GameObject.Find("SetCanvas").transform;
        foreach (string control in new[] { "quanping", "window", "TalkList", "MainAudio", "BeiJingAudio", "EffectAudio", "LanguageAudio", "ExitSet" })
            GameObject.Find(control).transform.SetParent(setCanvas);
        GameObject exitSet = GameObject.Find("ExitSet");
        exitSet.GetComponent<ButtonScale>();
        exitSet.GetComponent<FlowerController>();
        foreach (string kept in new[] { "BGM", "Audio", "LoadCanvas", "SetCanvas" })
            UnityEngine.Object.DontDestroyOnLoad(GameObject.Find(kept));
        SceneStateController controller = new SceneStateController();
        controller.SetState(new StartState(controller), false);
        GameObject loop = new GameObject("GameLoop");
        UnityEngine.Object.DontDestroyOnLoad(loop);
        loop.AddComponent<Loop>().controller = controller;
    }

    public static void Frames(int count)
    {
        for (int i = 0; i < count; i++)
            StandIn.Step();
    }

    public static void Seconds(float seconds) => Frames((int)Math.Ceiling(seconds * 60));

    /// <summary>Steps frames until the condition holds; fails after maxSeconds.</summary>
    public static void Until(Func<bool> condition, float maxSeconds = 30)
    {
        for (int i = 0; i < maxSeconds * 60; i++)
        {
            if (condition())
                return;
            StandIn.Step();
        }
        Assert.True(condition(), "condition not reached in " + maxSeconds + " s");
    }

    public static string Scene => SceneManager.GetActiveScene().name;

    /// <summary>Plays the intro with a click during the video and waits for the main menu's load canvas to go.</summary>
    public static void ToMain()
    {
        New();
        Until(() => Scene == "Main", 40);
        Until(() => !GameFacade.Instance.isLoad(0), 5);
    }

    /// <summary>A key or mouse press of one frame.</summary>
    public static void Press(KeyCode key)
    {
        StandIn.SetKey(key, true);
        StandIn.Step();
        StandIn.SetKey(key, false);
        StandIn.Step();
    }

    public static void Click()
    {
        StandIn.SetMouseButton(0, true);
        StandIn.Step();
        StandIn.SetMouseButton(0, false);
        StandIn.Step();
    }

    public static T Private<T>(object target, string field) =>
        (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
}
