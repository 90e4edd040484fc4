// Stand-in for Unity's SceneManager: not the engine; lets the game's scripts run. See README.
// Scenes have no content files here: loading one clears the old scene's objects, and its content
// is what the scripts find (placeholders) or what a sceneLoaded handler builds.
using System;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public struct Scene : IEquatable<Scene>
    {
        readonly int id;
        readonly string sceneName;
        internal Scene(int id, string name) { this.id = id; sceneName = name; }

        public string name => sceneName;
        public bool Equals(Scene o) => id == o.id;
        public override bool Equals(object o) => o is Scene s && s.id == id;
        public override int GetHashCode() => id;
        public override string ToString() => sceneName;
    }

    public static class SceneManager
    {
        static int lastId;
        static Scene active;

        /// <summary>Raised after a load, once the new scene is the active one.</summary>
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => active;

        /// <summary>Destroys every root object not marked DontDestroyOnLoad (OnDisable and OnDestroy
        /// run), makes the new scene active, raises sceneLoaded. Done at once, within the call.</summary>
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject g in StandIn.objects.ToArray())
                if (!g.destroyed && g.transform.parentTr == null && !g.dontDestroy) StandIn.DestroyNow(g);
            active = NewScene(sceneName);
            sceneLoaded?.Invoke(active, LoadSceneMode.Single);
        }

        static SceneManager() => StandIn.Touch();
        internal static Scene NewScene(string name) => new Scene(++lastId, name);
        internal static void Reset(string firstScene, bool clearHandlers)
        {
            if (clearHandlers) sceneLoaded = null;
            active = NewScene(firstScene);
        }
    }
}
