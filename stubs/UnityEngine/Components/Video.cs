// Stand-in for Unity's VideoPlayer (not the engine; lets the game's scripts run. See README).
// The clip is blank: it has no frames (frameCount 0). Each Play call moves `frame` on by one,
// as a player stepping through a clip would; frame is -1 before the first Play.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        private Texture tex;
        public long frame { get; private set; } = -1;
        public ulong frameCount => 0;
        /// <summary>The picture of the current frame (blank); null while no frame is out.</summary>
        public Texture texture => frame < 0 ? null : tex ??= new Texture();

        public void Play() { frame++; }
        public void Pause() { }
    }
}
