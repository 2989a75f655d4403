// Stand-in for the standard-assets script SmoothRandom: smooth noise over time, each axis in about -1..1, faster with a higher speed.
using UnityEngine;

public static class SmoothRandom
{
    public static Vector3 GetVector3(float speed)
    {
        float time = Time.time * 0.01f * speed;
        return new Vector3(Noise(time, 15.73f), Noise(time, 63.94f), Noise(time, 0.2f));
    }

    // Value noise: smooth steps between pseudo-random values at whole numbers.
    static float Noise(float t, float seed)
    {
        float x = t * 100f + seed * 7.1f;
        int i = Mathf.FloorToInt(x);
        float f = x - i;
        float u = f * f * (3f - 2f * f);
        return Mathf.Lerp(Hash(i, seed), Hash(i + 1, seed), u);
    }

    static float Hash(int n, float seed)
    {
        unchecked
        {
            int h = n * 374761393 + (int)(seed * 668265263f);
            h = (h ^ (h >> 13)) * 1274126177;
            h ^= h >> 16;
            return (h & 0xFFFF) / 32767.5f - 1f;
        }
    }
}
