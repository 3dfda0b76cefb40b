// Stand-in for the Unity engine (UnityEngine): AudioClip and AudioSource. Plain: no sound; a source plays its clip for the clip's length over its pitch.
using System;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        // A blank clip from Resources lasts one second.
        internal AudioClip()
        {
        }

        public float length { get; private set; } = 1f;

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public sealed class AudioSource : Behaviour
    {
        private bool playing;
        private double time;

        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool mute { get; set; }
        public bool isPlaying => playing;

        // From the start; a source without a clip, disabled or inactive does not play.
        public void Play()
        {
            if (clip != null && Scene.IsRunning(this))
            {
                playing = true;
                time = 0;
            }
        }

        public void Stop()
        {
            playing = false;
            time = 0;
        }

        // Unscaled seconds; past the end it wraps when looping, else stops.
        internal void Advance(double seconds)
        {
            if (!playing)
            {
                return;
            }
            if (clip == null)
            {
                Stop();
                return;
            }
            time += seconds * Math.Abs(pitch);
            if (time >= clip.length)
            {
                if (loop && clip.length > 0)
                {
                    time %= clip.length;
                }
                else
                {
                    Stop();
                }
            }
        }

        internal override void EngineDisabled() => Stop();

        // A copy starts silent.
        internal override void AfterClone()
        {
            base.AfterClone();
            Stop();
        }
    }
}
