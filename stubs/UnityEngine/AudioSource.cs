// Stand-in for UnityEngine.AudioSource: the speaker; it keeps what it plays and whether it is muted.
namespace UnityEngine
{
    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool loop, mute;
        public bool isPlaying { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }
}
