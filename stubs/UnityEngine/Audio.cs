// Stand-in for the Unity engine: audio clips and sources. Nothing is heard; a source's playing
// state and time advance with the frames until its clip ends, unless it loops.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; internal set; }
    }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;

        private bool mPlaying;
        private readonly List<float> mOneShotsLeft = new List<float>();

        public float time { get; set; }

        /// <summary>True while the clip or a one-shot plays.</summary>
        public bool isPlaying { get { return mPlaying || mOneShotsLeft.Count > 0; } }

        public void Play()
        {
            time = 0;
            mPlaying = clip != null;
        }

        /// <summary>Stops the clip started by Play; one-shots play on.</summary>
        public void Stop()
        {
            mPlaying = false;
            time = 0;
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            mOneShotsLeft.Add(oneShot.length);
        }

        internal void Advance(float seconds)
        {
            for (int i = mOneShotsLeft.Count - 1; i >= 0; i--)
                if ((mOneShotsLeft[i] -= seconds * pitch) <= 0)
                    mOneShotsLeft.RemoveAt(i);
            if (!mPlaying)
                return;
            time += seconds * pitch;
            if (time >= clip.length)
            {
                if (loop && clip.length > 0)
                    time %= clip.length;
                else
                    Stop();
            }
        }
    }
}
