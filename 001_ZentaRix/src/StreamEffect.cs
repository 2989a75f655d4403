/*
 * Scrolls the _EffectTex offset of this object's material at a constant rate in X and Y.
 */
using UnityEngine;

public class StreamEffect : MonoBehaviour
{
    public float MainTex_ScrollSpeed_X;
    public float MainTex_ScrollSpeed_Y = 0.5f;

    private void Start()
    {
    }

    private void Update()
    {
        float x = Time.time * MainTex_ScrollSpeed_X;
        float y = Time.time * MainTex_ScrollSpeed_Y;

        // Truncation toward zero keeps each offset in (-1, 1); time 3.4 at speed 0.5 gives 1.7,
        // stored as 0.7.
        int m = (int)(x);
        x -= m;
        int n = (int)(y);
        y -= n;

        base.renderer.material.SetTextureOffset("_EffectTex", new Vector2(x, y));
    }
}
