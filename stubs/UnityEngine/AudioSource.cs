// Stand-in for the Unity engine: plays no sound, but keeps what it was asked to play.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool isPlaying { get; private set; }
        /// <summary>Not Unity API: every clip asked for, in order, so that the host can show it.</summary>
        public List<AudioClip> played;

        public void Play()
        {
            isPlaying = clip != null;
            Log(clip);
        }

        public void Pause() => isPlaying = false;

        public void PlayOneShot(AudioClip oneShot) => Log(oneShot);

        void Log(AudioClip asked) => (played ??= new List<AudioClip>()).Add(asked);
    }
}
