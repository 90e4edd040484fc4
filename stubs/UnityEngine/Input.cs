// Stand-in for Unity's Time, Input, KeyCode, Screen and Cursor: not the engine; lets the game's
// scripts run. See README. Time advances and input changes only through UnityEngine.StandIn.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1f;
        /// <summary>Frame time × timeScale.</summary>
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        /// <summary>Scaled seconds since the start.</summary>
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
        public static float timeScale { get => scale; set => scale = value < 0 ? 0 : value; }
        internal static void Reset() { deltaTime = unscaledDeltaTime = time = 0; frameCount = 0; scale = 1f; }
    }

    public enum KeyCode
    {
        Escape = 27, Space = 32, LeftControl = 306,
        Mouse0 = 323,
    }

    /// <summary>Reads the input state the caller set through StandIn (SetKey, SetMouseButton,
    /// MousePosition). Down/Up are true during the one frame after the change.</summary>
    public static class Input
    {
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> pendingDown = new HashSet<KeyCode>(), pendingUp = new HashSet<KeyCode>();

        public static Vector3 mousePosition => StandIn.MousePosition;
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static bool GetMouseButton(int button) => held.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonDown(int button) => down.Contains(KeyCode.Mouse0 + button);
        public static bool GetMouseButtonUp(int button) => up.Contains(KeyCode.Mouse0 + button);

        internal static void Set(KeyCode key, bool pressed)
        {
            if (pressed == held.Contains(key)) return;
            if (pressed) { held.Add(key); pendingDown.Add(key); } else { held.Remove(key); pendingUp.Add(key); }
        }
        internal static void NextFrame()
        {
            down.Clear(); up.Clear();
            down.UnionWith(pendingDown); up.UnionWith(pendingUp);
            pendingDown.Clear(); pendingUp.Clear();
        }
        internal static void Reset() { held.Clear(); down.Clear(); up.Clear(); pendingDown.Clear(); pendingUp.Clear(); }
    }

    public struct Resolution
    {
        public int width, height;
    }

    /// <summary>A 1920×1080 screen (the one resolution offered).</summary>
    public static class Screen
    {
        public static int width { get; private set; } = 1920;
        public static int height { get; private set; } = 1080;
        public static bool fullScreen { get; set; } = true;
        public static Resolution[] resolutions => new[] { new Resolution { width = 1920, height = 1080 } };
        /// <summary>
        /// In this stub, SetResolution applies width, height and fullScreen at once. Unity applies
        /// a resolution switch only when the current frame ends, so its Screen values change a
        /// frame later.
        /// </summary>
        public static void SetResolution(int w, int h, bool full) { width = w; height = h; fullScreen = full; }
        internal static void Reset() { width = 1920; height = 1080; fullScreen = true; }
    }

    public enum CursorLockMode { None = 0, Confined = 2 }
    public enum CursorMode { ForceSoftware = 1 }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
        public static CursorLockMode lockState { get; set; }
        /// <summary>
        /// This stub keeps only the texture and ignores the hotspot and cursor mode. Unity uses the
        /// hotspot as the click point and the mode to pick hardware or software drawing.
        /// </summary>
        public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) => StandIn.CursorTexture = texture;
        internal static void Reset() { visible = true; lockState = CursorLockMode.None; StandIn.CursorTexture = null; }
    }
}
