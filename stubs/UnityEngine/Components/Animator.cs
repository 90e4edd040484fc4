// Stand-in for Unity's Animator (not the engine; lets the game's scripts run. See README).
// The controllers are blank (no states, no transitions), so the current state has always run
// to its end: normalizedTime is 1. A trigger set on it is never consumed and changes nothing.
namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        public float normalizedTime { get; internal set; }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
            => new AnimatorStateInfo { normalizedTime = 1f };

        public void SetTrigger(string name) { }
    }
}
