// Replacement for DOTween's DOTweenAnimation (the tween component made in the editor), written for
// this project. See README. Here its tween is blank (no configured animation, `tween` stays null):
// DORestart/DOPlay/DOPause move nothing and only keep the playing state.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public Tween tween;

        /// <summary>Stand-in only: whether the (blank) tween is playing. Not playing until played.</summary>
        public bool IsPlaying { get; private set; }

        public void DOPlay() { IsPlaying = true; }
        public void DOPause() { IsPlaying = false; }
        /// <summary>Rewinds the tween and plays it from the start.</summary>
        public void DORestart() { IsPlaying = true; }
    }
}
