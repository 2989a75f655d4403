// Stand-in for the Unity engine's UnityEngine.AudioSource (with AudioClip, AudioListener, AudioType): holds clips and settings; a source plays for its clip's length of frame time and nothing is heard.
namespace UnityEngine
{
    public enum AudioType { UNKNOWN = 0, ACC = 1, AIFF = 2, IT = 10, MOD = 12, MPEG = 13, OGGVORBIS = 14, S3M = 17, WAV = 20, XM = 21, XMA = 22, VAG = 23, AUDIOQUEUE = 24 }

    public sealed class AudioClip : Object
    {
        public float length { get; private set; }
        public int samples { get; private set; }
        public int channels { get; private set; }

        // Reads the length of a PCM WAV; other data holds no samples (no decoder).
        internal static AudioClip FromData(string name, byte[] data)
        {
            AudioClip clip = new AudioClip { name = name };
            if (data != null && data.Length >= 44 && data[0] == 'R' && data[1] == 'I' && data[2] == 'F' && data[3] == 'F' && data[8] == 'W')
            {
                clip.channels = data[22] | (data[23] << 8);
                int frequency = data[24] | (data[25] << 8) | (data[26] << 16) | (data[27] << 24);
                int bits = data[34] | (data[35] << 8);
                int bytesPerFrame = clip.channels * bits / 8;
                if (bytesPerFrame > 0) clip.samples = (data.Length - 44) / bytesPerFrame;
                if (frequency > 0) clip.length = (float)clip.samples / frequency;
            }
            return clip;
        }
    }

    public class AudioSource : Behaviour
    {
        float startedAt = -1f;
        bool paused;

        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; } = true;
        public int priority { get; set; } = 128;
        public float minDistance { get; set; } = 1f;
        public float maxDistance { get; set; } = 500f;

        public float time
        {
            get
            {
                if (startedAt < 0f || clip == null || clip.length <= 0f) return 0f;
                float t = (Time.time - startedAt) * pitch;
                return loop ? t % clip.length : System.Math.Min(t, clip.length);
            }
            set { startedAt = Time.time - value; }
        }

        public bool isPlaying
        {
            get
            {
                if (startedAt < 0f || paused || clip == null) return false;
                return loop || (Time.time - startedAt) * pitch < clip.length;
            }
        }

        public void Play() { startedAt = Time.time; paused = false; }
        /// <summary>
        /// The delay is ignored and play starts now. Unity waits that many samples, counted at
        /// 44100 Hz.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void PlayDelayed(float delay) { startedAt = Time.time + delay; paused = false; }
        public void Stop() { startedAt = -1f; paused = false; }
        /// <summary>
        /// Here this only makes isPlaying false: time keeps counting from the last Play. Unity
        /// holds a paused source at its position.
        /// </summary>
        public void Pause() { paused = true; }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
}
