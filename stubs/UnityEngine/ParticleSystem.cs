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
        public float startSpeed { get; set; } = 5f;
        public float startSize { get; set; } = 1f;
        public float startRotation { get; set; }
        public Color startColor { get; set; } = Color.white;
        public float playbackSpeed { get; set; } = 1f;
        public float emissionRate { get; set; } = 10f;
        public bool enableEmission { get; set; } = true;
        public int maxParticles { get; set; } = 1000;
        public int particleCount { get { return 0; } }

        public float time
        {
            get { return startedAt < 0f ? 0f : (Time.time - startedAt) * playbackSpeed; }
            set { startedAt = Time.time - value; }
        }

        public bool isPlaying { get { return startedAt >= 0f && !paused && (loop || time < startDelay + duration + startLifetime); } }
        public bool isPaused { get { return paused; } }
        public bool isStopped { get { return !isPlaying && !paused; } }

        public void Play() { Play(true); }

        public void Play(bool withChildren)
        {
            foreach (ParticleSystem ps in Systems(withChildren)) { if (!ps.paused) ps.startedAt = Time.time; ps.paused = false; }
        }

        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) { ps.startedAt = -1f; ps.paused = false; } }
        public void Pause() { Pause(true); }
        public void Pause(bool withChildren) { foreach (ParticleSystem ps in Systems(withChildren)) ps.paused = true; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { Simulate(t, true, true); }
        public void Simulate(float t, bool withChildren) { Simulate(t, withChildren, true); }

        public void Simulate(float t, bool withChildren, bool restart)
        {
            foreach (ParticleSystem ps in Systems(withChildren)) { ps.startedAt = Time.time - t / ps.playbackSpeed; ps.paused = true; }
        }

        public void Emit(int count) { }

        ParticleSystem[] Systems(bool withChildren)
        {
            return withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this };
        }
    }
}
