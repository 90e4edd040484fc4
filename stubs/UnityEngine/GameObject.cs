// Stand-in for Unity's GameObject: not the engine; lets the game's scripts run. See README.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        Transform tr;
        internal bool activeSelfFlag = true;
        /// <summary>A prefab / loaded asset: not in any scene, gets no messages.</summary>
        internal bool asset;
        /// <summary>Stands for unwritten scene or prefab content (see StandIn).</summary>
        internal bool placeholder;
        internal bool dontDestroy;

        public GameObject(string name) : this(name, false, false, false, null) { }
        internal GameObject(string name, bool asset, bool placeholder, bool rect, Transform copyPose)
        {
            this.name = name;
            this.asset = asset;
            this.placeholder = placeholder;
            Transform t = copyPose != null ? copyPose.CopyPose() : rect ? new RectTransform() : new Transform();
            tr = t;
            Attach(t);
            if (!asset) StandIn.objects.Add(this);
        }
        internal void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
            if (c is MonoBehaviour m && !asset && !destroyed) StandIn.behaviours.Add(m);
        }
        internal void ReplaceTransform(Transform t) { components[components.IndexOf(tr)] = t; tr = t; }

        public GameObject gameObject => this;
        public Transform transform => tr;
        string tagName = "Untagged";
        /// <summary>
        /// Any string is accepted as a tag here, whereas Unity throws when it is given a tag that
        /// is not defined in the project.
        /// </summary>
        public string tag { get => tagName; set => tagName = value ?? "Untagged"; }
        public bool CompareTag(string tag) => tagName == tag;

        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy
        {
            get
            {
                for (Transform t = tr; t != null; t = t.parentTr) if (!t.gameObject.activeSelfFlag) return false;
                return true;
            }
        }
        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            StandIn.ChangeActivity(this, () => activeSelfFlag = value);
        }
        /// <summary>Old Unity call: sets this object and every descendant.</summary>
        public void SetActiveRecursively(bool state) =>
            StandIn.ChangeActivity(this, () => { foreach (GameObject g in StandIn.Tree(this)) g.activeSelfFlag = state; });

        // ---- components ----
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (type == typeof(Transform)) return tr;
            if (type == typeof(RectTransform)) { if (!(tr is RectTransform)) tr.BecomeRect(); return tr; }
            var c = (Component)Activator.CreateInstance(type, true);
            if (c is EventSystems.UIBehaviour && !(tr is RectTransform)) tr.BecomeRect(); // UI needs a RectTransform
            Attach(c);
            if (c is MonoBehaviour m) StandIn.Refresh(m);
            return c;
        }

        /// <summary>First component of type T; on a placeholder a missing concrete T is created.</summary>
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type)
        {
            foreach (Component c in components) if (type.IsInstanceOfType(c)) return c;
            return placeholder ? MakeMissing(type) : null;
        }
        internal Component MakeMissing(Type type)
        {
            if (!typeof(Component).IsAssignableFrom(type) || type.IsAbstract || type.IsInterface) return null;
            if (type.GetConstructor(Type.EmptyTypes) == null && type != typeof(RectTransform)) return null;
            return AddComponent(type);
        }
        public T[] GetComponents<T>()
        {
            var list = new List<T>();
            foreach (Component c in components) if (c is T t) list.Add(t);
            return list.ToArray();
        }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive)
        {
            foreach (GameObject g in StandIn.Tree(this))
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.components) if (c is T t) return t;
            }
            return placeholder ? (T)(object)MakeMissing(typeof(T)) : default;
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            var list = new List<T>();
            foreach (GameObject g in StandIn.Tree(this))
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                foreach (Component c in g.components) if (c is T t) list.Add(t);
            }
            return list.ToArray();
        }

        // ---- messages ----
        /// <summary>Calls the method of that name (no argument or one) on each script of this active
        /// object, disabled ones too; with no receiver an error is logged, as in Unity.</summary>
        public void SendMessage(string methodName, object value)
        {
            bool received = false;
            if (activeInHierarchy && !destroyed)
                foreach (Component c in components.ToArray())
                    if (c is MonoBehaviour m && !m.destroyed && StandIn.CallMessage(m, methodName, value)) received = true;
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        // ---- finding ----
        /// <summary>The active object of that name or path ("A/B/C"); when there is none, an active
        /// placeholder is created (with the path's parts), standing for the scene's content.</summary>
        public static GameObject Find(string name)
        {
            bool rooted = name.StartsWith("/");
            string[] parts = name.Trim('/').Split('/');
            foreach (GameObject g in StandIn.objects)
            {
                if (g.destroyed || g.name != parts[parts.Length - 1] || !g.activeInHierarchy) continue;
                Transform t = g.tr;
                int i = parts.Length - 2;
                for (; i >= 0; i--) { t = t.parentTr; if (t == null || t.gameObject.name != parts[i]) break; }
                if (i < 0 && (!rooted || t.parentTr == null)) return g;
            }
            GameObject cur = null;
            foreach (string part in parts)
            {
                if (cur == null)
                {
                    foreach (GameObject g in StandIn.objects)
                        if (!g.destroyed && g.name == part && g.activeInHierarchy && (!rooted || g.tr.parentTr == null)) { cur = g; break; }
                    cur ??= new GameObject(part, false, true, true, null);
                }
                else cur = cur.tr.FindOrMake(part, true);
            }
            return cur;
        }

        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            var list = new List<GameObject>();
            foreach (GameObject g in StandIn.objects)
                if (!g.destroyed && g.tagName == tag && g.activeInHierarchy) list.Add(g);
            return list.ToArray();
        }
    }
}
