// Stand-in for Unity's asset types (not the engine; lets the game's scripts run. See README).
// Blank assets: Resources.Load<T> makes one with `new T()`; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class Texture : Object { }

    public class Texture2D : Texture { }

    public class RuntimeAnimatorController : Object { }

    public class AudioClip : Object { }

    /// <summary>Keeps the shader floats set on it; a name never set reads 0.</summary>
    public class Material : Object
    {
        private readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public Material() { }
        public Material(Material source)
        {
            name = source.name;
            floats = new Dictionary<string, float>(source.floats);
        }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) => floats.TryGetValue(name, out float v) ? v : 0f;
    }
}
