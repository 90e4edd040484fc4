// Stand-in for Unity's Transform and RectTransform: not the engine; lets the game's scripts run.
// See README.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Keeps each transform's local position, rotation and scale and works out world values by
    /// walking up the parent chain. Reparenting goes through StandIn, so activity messages follow
    /// the change. Transforms of placeholder objects create missing parents and children when
    /// asked.
    /// </summary>
    public enum Space { World = 0, Self = 1 }

    /// <summary>Position, rotation and scale relative to the parent; world values go through the
    /// parent chain (world = parent * translate * rotate * scale).</summary>
    public class Transform : Component
    {
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;
        internal Transform parentTr;
        internal List<Transform> children = new List<Transform>();

        internal Transform() { }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentTr == null ? localPos : parentTr.TransformPoint(localPos);
            set => localPos = parentTr == null ? value : parentTr.InverseTransformPoint(value);
        }
        public Quaternion rotation
        {
            get => parentTr == null ? localRot : parentTr.rotation * localRot;
            set => localRot = parentTr == null ? value : Quaternion.Inverse(parentTr.rotation) * value;
        }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        /// <summary>World scale as the product of the chain's scales (rotation skew ignored).</summary>
        public Vector3 lossyScale => parentTr == null ? localScl : Vector3.Scale(parentTr.lossyScale, localScl);

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPos + localRot * Vector3.Scale(localScl, p);
            return parentTr == null ? local : parentTr.TransformPoint(local);
        }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 inParent = parentTr == null ? p : parentTr.InverseTransformPoint(p);
            Vector3 v = Quaternion.Inverse(localRot) * (inParent - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }
        static float Div(float a, float b) => b == 0 ? 0 : a / b;

        public void Translate(Vector3 translation) => Translate(translation, Space.Self);
        public void Translate(Vector3 translation, Space relativeTo) =>
            position += relativeTo == Space.World ? translation : rotation * translation;

        // ---- hierarchy ----
        /// <summary>The parent; a placeholder root gets a blank placeholder parent when asked.</summary>
        public Transform parent
        {
            get
            {
                // Unlike Unity, where a root's parent is null, a placeholder root never reports a
                // null parent here.
                if (parentTr == null && gameObject.placeholder)
                {
                    var p = new GameObject("Parent", gameObject.asset, true, true, null);
                    p.dontDestroy = gameObject.dontDestroy;
                    SetParentRaw(p.transform);
                }
                return parentTr;
            }
        }
        public Transform root { get { Transform t = this; while (t.parentTr != null) t = t.parentTr; return t; } }
        public int childCount => children.Count;

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == this) return;
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            StandIn.ChangeActivity(gameObject, () => SetParentRaw(p));
            if (worldPositionStays)
            {
                rotation = wr; position = wp;
                Vector3 ps = parentTr == null ? Vector3.one : parentTr.lossyScale;
                localScl = new Vector3(Div(ws.x, ps.x), Div(ws.y, ps.y), Div(ws.z, ps.z));
            }
        }
        internal void SetParentRaw(Transform p)
        {
            parentTr?.children.Remove(this);
            parentTr = p;
            if (p != null)
            {
                p.children.Add(this);
                if (!gameObject.asset) gameObject.dontDestroy = false;
            }
        }

        /// <summary>Child by index; on a placeholder, blank children are made up to that index.</summary>
        public Transform GetChild(int index)
        {
            // Unity throws for any index past the last child. On a placeholder, blank children
            // named "Child" plus the current child count are made up to the index instead. Only a
            // negative index still throws.
            if (gameObject.placeholder)
                while (children.Count <= index) FindOrMake("Child" + children.Count, true);
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        /// <summary>Child by name or path "A/B" (inactive ones too); on a placeholder the missing parts
        /// are made.</summary>
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                GameObject g = t.FindOrMake(part, t.gameObject.placeholder);
                if (g == null) return null;
                t = g.transform;
            }
            return t;
        }
        internal GameObject FindOrMake(string childName, bool make)
        {
            foreach (Transform c in children) if (c.gameObject.name == childName) return c.gameObject;
            if (!make) return null;
            var g = new GameObject(childName, gameObject.asset, true, true, null);
            g.transform.SetParentRaw(this);
            return g;
        }

        // ---- stand-in internals ----
        internal Transform CopyPose()
        {
            var t = (Transform)MemberwiseClone();
            t.parentTr = null; t.children = new List<Transform>(); t.go = null; t.destroyed = false; t.instanceId = ++lastId;
            return t;
        }
        /// <summary>Unity turns an object's Transform into a RectTransform when UI is added.</summary>
        internal void BecomeRect()
        {
            var r = new RectTransform { localPos = localPos, localRot = localRot, localScl = localScl, parentTr = parentTr, children = children, go = go };
            if (parentTr != null) parentTr.children[parentTr.children.IndexOf(this)] = r;
            foreach (Transform c in children) c.parentTr = r;
            go.ReplaceTransform(r);
            destroyed = true;
        }
    }

    /// <summary>UI transform: adds the size.</summary>
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        public RectTransform() { }
    }

    public class UnityException : System.Exception
    {
        public UnityException(string message) : base(message) { }
    }
}
