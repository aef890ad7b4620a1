// Stand-in for Unity's VideoPlayer: plays from the start when playOnAwake is set and advances
// one frame per engine frame while playing; frameCount is set by the scene.
namespace UnityEngine.Video
{
    public class VideoPlayer : Behaviour
    {
        public bool playOnAwake = true;
        public bool isPlaying;
        public long frame = -1;
        public ulong frameCount;
        bool awoken;

        public void Play() { isPlaying = true; }

        internal override void EngineUpdate()
        {
            if (!awoken && playOnAwake) isPlaying = true;
            awoken = true;
            if (!isPlaying) return;
            frame++;
            if ((ulong)frame + 1 >= frameCount) isPlaying = false;
        }

        public override string Describe() { return base.Describe() + " frame " + frame + "/" + frameCount + (isPlaying ? " playing" : ""); }
    }
}
