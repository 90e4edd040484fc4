// Replacement for DOTween's DOTweenAnimation (the tween component made in the editor), written for
// this project. See README. Here its tween is blank (no configured animation): DORestart, DOPlay
// and DOPause move nothing.
using UnityEngine;

namespace DG.Tweening
{
    public class DOTweenAnimation : MonoBehaviour
    {
        public void DOPlay() { }
        public void DOPause() { }
        /// <summary>Rewinds the tween and plays it from the start.</summary>
        public void DORestart() { }
    }
}
