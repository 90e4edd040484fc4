// Stand-in for Unity's colliders (not the engine; lets the game's scripts run. See README).
// There is no physics engine: a collider only keeps its shape and enabled state. Contacts are
// sent by the caller with SendMessage("OnTriggerEnter2D", collider) etc., as the engine would.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class BoxCollider : Collider { }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D { }

    public class PolygonCollider2D : Collider2D
    {
        private Owned<List<Vector2[]>> own;
        private List<Vector2[]> Paths => Owned<List<Vector2[]>>.Get(ref own, this, () => new List<Vector2[]>(), p => new List<Vector2[]>(p));

        /// <summary>Growing adds empty paths; shrinking drops the last ones.</summary>
        public int pathCount
        {
            get => Paths.Count;
            set
            {
                List<Vector2[]> p = Paths;
                int n = value < 0 ? 0 : value;
                if (n < p.Count) p.RemoveRange(n, p.Count - n);
                while (p.Count < n) p.Add(new Vector2[0]);
            }
        }
        /// <summary>Keeps a copy of the points; an index past the end makes pathCount grow to it.</summary>
        public void SetPath(int index, Vector2[] points)
        {
            if (index < 0) throw new System.ArgumentOutOfRangeException(nameof(index));
            if (index >= pathCount) pathCount = index + 1;
            Paths[index] = points == null ? new Vector2[0] : (Vector2[])points.Clone();
        }
    }
}
