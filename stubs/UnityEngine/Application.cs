// Stand-in for Unity's Application, Debug and Resources: not the engine; lets the game's scripts
// run. See README.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        /// <summary>Folder of this game under the user's data folder (like Unity's company/product).</summary>
        public const string GameFolder = "GameSave";

        /// <summary>This game's player setting: keeps running when the window loses focus.</summary>
        public static bool runInBackground { get; set; } = true;
        /// <summary>There is no window here to lose focus.</summary>
        public static bool isFocused => true;
        public static int targetFrameRate { get; set; } = -1;
        /// <summary>StreamingAssets under the program's folder.</summary>
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        /// <summary>&lt;LocalApplicationData&gt;/GameSave, or StandIn.PersistentDataPath when a caller set it;
        /// created when asked for, as Unity does.</summary>
        public static string persistentDataPath
        {
            get
            {
                string p = StandIn.PersistentDataPath ??
                    Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), GameFolder);
                Directory.CreateDirectory(p);
                return p;
            }
        }
        /// <summary>Sets StandIn.QuitRequested; the program's loop decides when to stop.</summary>
        public static void Quit() => StandIn.QuitRequested = true;
        internal static void Reset() { runInBackground = true; targetFrameRate = -1; }
    }

    /// <summary>Prints to the console (when StandIn.LogToConsole); exceptions are also kept in
    /// StandIn.Exceptions for tests.</summary>
    public static class Debug
    {
        public static void Log(object message) => Write("", message);
        public static void LogError(object message) => Write("Error: ", message);
        public static void LogException(Exception exception)
        {
            if (StandIn.Exceptions.Count < 1000) StandIn.Exceptions.Add(exception);
            Write("Exception: ", exception);
        }
        static void Write(string prefix, object message)
        {
            if (StandIn.LogToConsole) Console.WriteLine(prefix + (message == null ? "Null" : message.ToString()));
        }
    }

    /// <summary>No asset files here: Load answers a blank asset named after the path's last part
    /// (one per path and type); for GameObject a placeholder prefab that is in no scene.</summary>
    public static class Resources
    {
        internal static readonly Dictionary<(string, Type), Object> loaded = new Dictionary<(string, Type), Object>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        internal static Object Load(string path, Type type)
        {
            if (loaded.TryGetValue((path, type), out Object o) && o) return o;
            string n = path.Substring(path.LastIndexOf('/') + 1);
            if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                var prefab = new GameObject(n, true, true, true, null);
                o = type == typeof(GameObject) ? prefab : prefab.GetComponent(type);
            }
            else if (!type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null)
            {
                o = (Object)Activator.CreateInstance(type);
                o.name = n;
            }
            if (o is null) return null;
            loaded[(path, type)] = o;
            return o;
        }
    }
}
