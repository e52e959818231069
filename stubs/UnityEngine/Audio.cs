// Stand-in for the game engine's audio (UnityEngine), not the engine itself: a source plays its
// clip for the clip's length (or loops), and every start is noted in `started` for the host to see.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>A placeholder clip with a name and a length in seconds; it holds no sound.</summary>
        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; }
    }

    public class AudioSource : Behaviour
    {
        /// <summary>The names of the clips started, in order; the host reads and clears it.</summary>
        public static readonly List<string> started = new List<string>();

        public AudioClip clip;
        public bool loop;
        public float volume = 1;
        public bool mute;
        float time;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            if (clip == null) return;
            time = 0;
            isPlaying = true;
            started.Add(clip.name);
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0;
        }

        public void Pause() { isPlaying = false; }

        internal void Advance(float seconds)
        {
            if (!isPlaying || clip == null) return;
            time += seconds;
            if (time < clip.length) return;
            if (loop) time -= clip.length;
            else Stop();
        }
    }
}
