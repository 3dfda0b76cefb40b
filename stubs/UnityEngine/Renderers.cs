// Stand-in for the Unity engine (UnityEngine): renderers and the particle system. Plain: they keep their settings; nothing is drawn or emitted.
namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
    }

    public sealed class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public sealed class ParticleSystem : Component
    {
        private bool playing;

        /// <summary>
        /// This stays true until Stop here, whereas Unity stops a non-looping system by itself once
        /// its duration and particles end.
        /// </summary>
        public bool isPlaying => playing;
        public float startLifetime { get; set; } = 1f;
        public float duration { get; set; } = 1f;

        public void Play(bool withChildren = true) => Set(true, withChildren);

        public void Stop(bool withChildren = true) => Set(false, withChildren);

        private void Set(bool value, bool withChildren)
        {
            if (!withChildren)
            {
                playing = value;
                return;
            }
            foreach (ParticleSystem p in gameObject.GetComponentsInChildren<ParticleSystem>())
            {
                p.playing = value;
            }
        }
    }
}
