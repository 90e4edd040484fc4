// Stand-in for Unity's AudioSource (not the engine; lets the game's scripts run. See README).
// No sound is produced: the source keeps its clip, volume and play state.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        private float vol = 1f;
        public AudioClip clip { get; set; }
        public float volume { get => vol; set => vol = value < 0f ? 0f : value > 1f ? 1f : value; }
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        /// <summary>True from PlayDelayed (with a clip) until Stop.</summary>
        public bool isPlaying { get; private set; }

        public void PlayDelayed(float delay) { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
    }
}
