// Stand-in for Unity's Object (base of scene objects, components and assets): not the engine;
// lets the game's scripts run. See README.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static int lastId;
        internal int instanceId = ++lastId;
        string objectName = "";
        /// <summary>Set when destroyed: the object then compares equal to null (as in Unity).</summary>
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;
        public override int GetHashCode() => instanceId;
        public override string ToString() => name + " (" + GetType().FullName + ")";

        // ---- destruction ----
        /// <summary>Destroys at the end of the current frame (or t seconds of scaled time later).</summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            if (obj is null || obj.destroyed) return;
            StandIn.ScheduleDestroy(obj, t);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component)?.gameObject;
            if (go is null) return;
            // For an object inside a hierarchy, this stub marks the topmost ancestor, so the whole
            // tree survives a scene load. Unity applies DontDestroyOnLoad only to root GameObjects
            // or components on them, and for a child object it logs a warning instead.
            Transform root = go.transform.root;
            root.gameObject.dontDestroy = true;
        }

        // ---- instantiation ----
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original);

        static Object Clone(Object original)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo is null)
            {
                Object copy = (Object)original.MemberwiseClone();
                copy.instanceId = ++lastId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            GameObject clone = Cloner.CloneTree(srcGo, map);
            clone.name = srcGo.name + "(Clone)";
            Transform ct = clone.transform, st = srcGo.transform;
            if (st.parentTr != null) { ct.localPosition = st.position; ct.localRot = st.rotation; }
            StandIn.RefreshTree(clone);
            return map[original];
        }

        /// <summary>Deep copy of a hierarchy: stand-in components (native state in Unity) are copied
        /// field by field; game scripts get a fresh instance with their serialized (public) fields
        /// copied, as Unity does. References to objects inside the copied hierarchy are remapped.</summary>
        static class Cloner
        {
            static readonly Assembly own = typeof(Object).Assembly;

            internal static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map)
            {
                var made = new List<(Component src, Component dst)>();
                GameObject root = CopyObject(src, map, made);
                foreach (var (s, d) in made)
                {
                    var visited = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
                    for (Type t = d.GetType(); t != typeof(Component) && t != null; t = t.BaseType)
                    {
                        if (t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(Transform)) continue;
                        foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        {
                            // For script classes, only public, writable fields are copied here.
                            // Private fields marked SerializeField, which Unity copies on
                            // Instantiate, keep whatever value the fresh instance's constructor
                            // gave them.
                            if (t.Assembly == own) f.SetValue(d, CopyValue(f.GetValue(s), map, visited, 0));
                            else if (f.IsPublic && !f.IsInitOnly && !f.IsNotSerialized && IsSerializable(f.FieldType))
                                f.SetValue(d, CopyValue(f.GetValue(s), map, visited, 0));
                        }
                    }
                }
                return root;
            }

            static GameObject CopyObject(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> made)
            {
                var go = new GameObject(src.name, false, src.placeholder, src.transform is RectTransform, src.transform);
                go.tag = src.tag; go.activeSelfFlag = src.activeSelfFlag;
                map[src] = go; map[src.transform] = go.transform;
                foreach (Component c in src.components)
                {
                    if (c is Transform) continue;
                    Component d;
                    if (c.GetType().Assembly == own) { d = (Component)c.MemberwiseClone(); d.instanceId = ++lastId; }
                    else d = (Component)Activator.CreateInstance(c.GetType(), true);
                    d.destroyed = false;
                    if (d is Behaviour b) b.enabledFlag = ((Behaviour)c).enabledFlag;
                    if (d is MonoBehaviour m) m.awoken = m.started = m.enableCalled = false;
                    go.Attach(d);
                    map[c] = d; made.Add((c, d));
                }
                foreach (Transform child in src.transform.children.ToArray())
                    CopyObject(child.gameObject, map, made).transform.SetParentRaw(go.transform);
                return go;
            }

            static object CopyValue(object v, Dictionary<Object, Object> map, Dictionary<object, object> visited, int depth)
            {
                if (v == null || v is string || v is Delegate || v.GetType().IsValueType) return v;
                if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
                if (depth > 8) return v;
                if (visited.TryGetValue(v, out var done)) return done;
                Type t = v.GetType();
                if (v is Array a)
                {
                    Array na = Array.CreateInstance(t.GetElementType(), a.Length);
                    visited[v] = na;
                    for (int i = 0; i < a.Length; i++) na.SetValue(CopyValue(a.GetValue(i), map, visited, depth + 1), i);
                    return na;
                }
                if (v is IList list && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var nl = (IList)Activator.CreateInstance(t);
                    visited[v] = nl;
                    foreach (object e in list) nl.Add(CopyValue(e, map, visited, depth + 1));
                    return nl;
                }
                if (v is IDictionary dict && t.GetConstructor(Type.EmptyTypes) != null)
                {
                    var nd = (IDictionary)Activator.CreateInstance(t);
                    visited[v] = nd;
                    foreach (DictionaryEntry e in dict) nd[e.Key] = CopyValue(e.Value, map, visited, depth + 1);
                    return nd;
                }
                if (t.IsSerializable && !IsSystem(t))
                {
                    object c = memberwiseClone.Invoke(v, null);
                    visited[v] = c;
                    for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
                        foreach (FieldInfo f in bt.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                            f.SetValue(c, CopyValue(f.GetValue(v), map, visited, depth + 1));
                    return c;
                }
                return v;
            }
            static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
            static bool IsSystem(Type t) => t.Namespace != null && t.Namespace.StartsWith("System");

            /// <summary>What Unity serializes in a script: primitives, enums, strings, engine value
            /// types, Unity objects, [Serializable] classes, and arrays / Lists of these.</summary>
            static bool IsSerializable(Type t)
            {
                if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
                if (t.IsValueType && t.Assembly == own) return true;
                if (t.IsArray) return t.GetArrayRank() == 1 && IsSerializable(t.GetElementType());
                if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && IsSerializable(t.GetGenericArguments()[0]);
                return t.IsSerializable && !IsSystem(t) && !typeof(Delegate).IsAssignableFrom(t) && !t.IsAbstract;
            }
        }
    }
}
