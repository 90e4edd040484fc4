// Stand-in for Unity's renderers and particle systems (not the engine; lets the game's scripts
// run. See README). Nothing is drawn; the components keep what is set on them.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        private Owned<Material> own;
        /// <summary>This renderer's own material (a blank one, made on first use, as Unity copies the
        /// shared one); an instantiated copy of the renderer copies it again.</summary>
        public Material material => Owned<Material>.Get(ref own, this, () => new Material(), m => new Material(m));
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
    }

    public class LineRenderer : Renderer
    {
        private Owned<List<Vector3>> own;
        private List<Vector3> Points => Owned<List<Vector3>>.Get(ref own, this, () => new List<Vector3>(), p => new List<Vector3>(p));

        public float startWidth { get; set; } = 1f;
        public float endWidth { get; set; } = 1f;
        /// <summary>Growing adds points at the origin; shrinking drops the last ones.</summary>
        public int positionCount
        {
            get => Points.Count;
            set
            {
                List<Vector3> p = Points;
                int n = value < 0 ? 0 : value;
                if (n < p.Count) p.RemoveRange(n, p.Count - n);
                while (p.Count < n) p.Add(Vector3.zero);
            }
        }
        public void SetPosition(int index, Vector3 position)
        {
            if (index < 0 || index >= Points.Count) { Debug.LogError("LineRenderer.SetPosition index out of bounds!"); return; }
            Points[index] = position;
        }
        public Vector3 GetPosition(int index)
        {
            if (index < 0 || index >= Points.Count) { Debug.LogError("LineRenderer.GetPosition index out of bounds!"); return Vector3.zero; }
            return Points[index];
        }
    }

    public class ParticleSystem : Component
    {
        public void Play() { }
    }
}
