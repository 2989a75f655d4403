// Stand-in for the Unity engine's UnityEngine.ParticleSystem: holds its settings and play state (playing for its duration of frame time unless looping); no particle is simulated.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        float startedAt = -1f;
        bool paused;

        public float duration { get; set; } = 5f;
        public bool loop { get; set; } = true;
        public bool playOnAwake { get; set; } = true;
        public float startDelay { get; set; }
        public float startLifetime { get; set; } = 5f;
        public bool enableEmission { get; set; } = true;

        public float time
        {
            get { return startedAt < 0f ? 0f : Time.time - startedAt; }
            set { startedAt = Time.time - value; }
        }

        public bool isPlaying { get { return startedAt >= 0f && !paused && (loop || time < startDelay + duration + startLifetime); } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren)) { if (!ps.paused) ps.startedAt = Time.time; ps.paused = false; }
        }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) { ps.startedAt = -1f; ps.paused = false; } }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) ps.paused = true; }
        /// <summary>
        /// Clear and Emit do nothing here. In Unity they remove or emit particles.
        /// </summary>
        public void Clear() { }
        public void Clear(bool withChildren) { }

        public void Emit(int count) { }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }
}
