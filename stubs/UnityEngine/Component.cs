// Stand-in for Unity's Component, Behaviour, MonoBehaviour and coroutine types: not the engine;
// lets the game's scripts run. See README.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public override string name { get => go != null ? go.name : base.name; set { if (go != null) go.name = value; else base.name = value; } }
        public string tag { get => go.tag; set => go.tag = value; }

        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>(false);

        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true;
        public bool enabled
        {
            get => enabledFlag;
            set
            {
                if (enabledFlag == value) return;
                enabledFlag = value;
                if (this is MonoBehaviour m) StandIn.Refresh(m);
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started, enableCalled;

        // ---- coroutines (run by StandIn.Step after Update) ----
        public Coroutine StartCoroutine(IEnumerator routine) => StandIn.StartRoutine(this, routine);
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = StandIn.FindMessage(GetType(), methodName, null);
            if (m == null || !typeof(IEnumerator).IsAssignableFrom(m.ReturnType))
            {
                Debug.LogError("Coroutine '" + methodName + "' couldn't be started!");
                return null;
            }
            var e = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new object[] { null } : null);
            return StandIn.StartRoutine(this, e);
        }
        public void StopAllCoroutines() => StandIn.coroutines.ForEach(c => { if (c.owner == this) c.done = true; });

        // ---- Invoke (scaled time; runs on disabled scripts and inactive objects too, as in Unity) ----
        public void Invoke(string methodName, float time)
        {
            if (StandIn.FindMessage(GetType(), methodName, null) == null)
            {
                Debug.LogError("Trying to Invoke method: " + GetType().Name + "." + methodName + " couldn't be called.");
                return;
            }
            StandIn.invokes.Add(new StandIn.InvokeEntry { owner = this, method = methodName, due = Time.time + time });
        }
    }

    public class YieldInstruction { }

    /// <summary>Waits the given seconds of scaled time (Time.time).</summary>
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>A running coroutine: a stack of nested enumerators and what it waits for.</summary>
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly System.Collections.Generic.Stack<IEnumerator> stack = new System.Collections.Generic.Stack<IEnumerator>();
        internal bool done;
        internal object wait;      // what the last yield returned
        internal float resumeAt;   // for WaitForSeconds
        internal int yieldFrame;   // frame of the last yield: resumes in a later frame
        internal Coroutine() { }
    }
}
