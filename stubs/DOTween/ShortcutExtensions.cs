// Replacement for DOTween (DG.Tweening): the DO… shortcuts the game's scripts call, written for
// this project (not DOTween's code). See README.
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static float L(float a, float b, float e) => e >= 1f ? b : a + (b - a) * e;
        static Vector3 L(Vector3 a, Vector3 b, float e) => new Vector3(L(a.x, b.x, e), L(a.y, b.y, e), L(a.z, b.z, e));

        // Transform
        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Add(t, duration, () => { Vector3 a = t.position; return e => t.position = L(a, endValue, e); });

        public static Tweener DOMoveY(this Transform t, float endValue, float duration) =>
            DOTween.Add(t, duration, () => { float a = t.position.y; return e => { Vector3 p = t.position; p.y = L(a, endValue, e); t.position = p; }; });

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Add(t, duration, () => { Vector3 a = t.localPosition; return e => t.localPosition = L(a, endValue, e); });

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) =>
            DOTween.Add(t, duration, () => { float a = t.localPosition.x; return e => { Vector3 p = t.localPosition; p.x = L(a, endValue, e); t.localPosition = p; }; });

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) =>
            DOTween.Add(t, duration, () => { float a = t.localPosition.y; return e => { Vector3 p = t.localPosition; p.y = L(a, endValue, e); t.localPosition = p; }; });

        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Add(t, duration, () => { Vector3 a = t.localScale; return e => t.localScale = L(a, endValue, e); });

        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            t.DOScale(new Vector3(endValue, endValue, endValue), duration);

        // RectTransform
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration) =>
            DOTween.Add(t, duration, () =>
            {
                Vector2 a = t.sizeDelta;
                return e => t.sizeDelta = new Vector2(L(a.x, endValue.x, e), L(a.y, endValue.y, e));
            });

        // Camera
        public static Tweener DOOrthoSize(this Camera c, float endValue, float duration) =>
            DOTween.Add(c, duration, () => { float a = c.orthographicSize; return e => c.orthographicSize = L(a, endValue, e); });

        // UI
        public static Tweener DOColor(this Graphic g, Color endValue, float duration) =>
            DOTween.Add(g, duration, () =>
            {
                Color a = g.color;
                return e => g.color = new Color(L(a.r, endValue.r, e), L(a.g, endValue.g, e), L(a.b, endValue.b, e), L(a.a, endValue.a, e));
            });

        /// <summary>
        /// Types endValue over the duration: the first part of endValue (by progress) shows, followed by
        /// the rest of the old text. With richTextEnabled, tags count as no characters and show whole.
        /// </summary>
        public static Tweener DOText(this Text text, string endValue, float duration, bool richTextEnabled = true,
            ScrambleMode scrambleMode = ScrambleMode.None, string scrambleChars = null)
        {
            endValue = endValue ?? "";
            return DOTween.Add(text, duration, () =>
            {
                string a = text.text ?? "";
                return e => text.text = e >= 1f ? endValue : Typed(a, endValue, e, richTextEnabled);
            });
        }

        static string Typed(string from, string to, float e, bool rich)
        {
            // Visible characters of the end text (tags excluded when rich).
            int visible = 0;
            for (int i = 0; i < to.Length; i++)
            {
                int close = rich && to[i] == '<' ? to.IndexOf('>', i) : -1;
                if (close > 0) i = close; else visible++;
            }
            int n = (int)(visible * e), shown = 0;
            var sb = new StringBuilder();
            for (int i = 0; i < to.Length && shown < n; i++)
            {
                int close = rich && to[i] == '<' ? to.IndexOf('>', i) : -1;
                if (close > 0) { sb.Append(to, i, close - i + 1); i = close; }
                else { sb.Append(to[i]); shown++; }
            }
            if (from.Length > n) sb.Append(from, n, from.Length - n);
            return sb.ToString();
        }

        /// <summary>Kills the tweens whose target is this component; returns how many.</summary>
        public static int DOKill(this Component target, bool complete = false) => DOTween.Kill(target, complete);
    }
}
