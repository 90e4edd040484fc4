// Replacement for DOTween (DG.Tweening): not the original library; a small tween engine written
// for this project so the game's scripts run. See README.
// Tweens run on the UnityEngine stand-in's frames: a DontDestroyOnLoad driver object
// advances them in its Update by Time.deltaTime (scaled time). A tween starts moving in the
// frame after it is made; its start value is read when it starts (after its delay).
// A tween whose target (a UnityEngine.Object) has been destroyed is dropped without its
// OnComplete, as DOTween's safe mode does.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum ScrambleMode { None }

    public abstract class Tween
    {
        public object target;
        internal float duration, delay, elapsed;
        internal TweenCallback onComplete;
        internal bool active = true;
        internal int madeInFrame;
        internal Func<Action<float>> startup;        // reads the start value, returns the setter by eased progress
        Action<float> apply;

        internal void Apply(float t)
        {
            if (apply == null) apply = startup();
            apply(t >= 1f ? 1f : t * (2f - t));     // DOTween's default ease, OutQuad
        }

        internal void Advance(float dt)
        {
            elapsed += dt;
            if (elapsed < delay) return;
            float t = duration <= 0f ? 1f : Mathf.Clamp01((elapsed - delay) / duration);
            Apply(t);
            if (t >= 1f) DOTween.End(this, true);
        }
    }

    public class Tweener : Tween
    {
        internal Tweener() { }
    }

    public static class TweenSettingsExtensions
    {
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
    }

    public static class TweenExtensions
    {
        /// <summary>Stops the tween; with complete, it first jumps to its end and fires OnComplete.</summary>
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete) t.Apply(1f);
            DOTween.End(t, complete);
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Driver driver;

        class Driver : MonoBehaviour
        {
            void Update() { Step(Time.deltaTime); }
        }

        internal static Tweener Add(object target, float duration, Func<Action<float>> startup)
        {
            if (driver == null)
            {
                // First use, or the stand-in was reset (all objects gone): start afresh.
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<Driver>();
            }
            var t = new Tweener { target = target, duration = duration, startup = startup, madeInFrame = Time.frameCount };
            tweens.Add(t);
            return t;
        }

        static void Step(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || t.madeInFrame == Time.frameCount) continue;
                if (t.target is UnityEngine.Object o && o == null) { End(t, false); continue; }
                try { t.Advance(dt); }
                catch (Exception e) { End(t, false); Debug.LogException(e); }
            }
        }

        internal static void End(Tween t, bool fireComplete)
        {
            if (!t.active) return;
            t.active = false;
            tweens.Remove(t);
            if (fireComplete) t.onComplete?.Invoke();
        }

        /// <summary>Kills the tweens whose target is exactly this object; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && ReferenceEquals(t.target, targetOrId)) { t.Kill(complete); n++; }
            return n;
        }

        public static int KillAll(bool complete = false)
        {
            var all = tweens.ToArray();
            foreach (var t in all) t.Kill(complete);
            return all.Length;
        }
    }
}
