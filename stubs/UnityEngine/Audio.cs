// Stand-in for the Unity engine (UnityEngine): audio sources, clips and listeners. Nothing is heard;
// a source knows whether it is playing, so a test can see music start and stop.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;
        public bool isPlaying { get; private set; }

        // Host side: the last clip played by PlayOneShot.
        public AudioClip LastOneShot { get; private set; }

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip clip) { LastOneShot = clip; }
        public void PlayOneShot(AudioClip clip, float volumeScale) { LastOneShot = clip; }
    }

    public class AudioListener : Behaviour { }
}
