/*
 * Scrolls the renderer's _MainTex offset over time at the given speeds per second.
 */
using UnityEngine;

public class ScrollUV : MonoBehaviour {

    public float MainTex_ScrollSpeed_X = 0.0f;
    public float MainTex_ScrollSpeed_Y = 0.5f;

    void Start() {
    }

    void Update() {
        float MainTex_Offset_X = Time.time * MainTex_ScrollSpeed_X;
        float MainTex_Offset_Y = Time.time * MainTex_ScrollSpeed_Y;

        // Only X is wrapped to its fractional part: after 3.4 seconds at speed 0.5, the X offset
        // 1.7 becomes 0.7, while Y keeps growing.
        int integer = (int)MainTex_Offset_X;
        MainTex_Offset_X -= integer;

        renderer.material.SetTextureOffset("_MainTex", new Vector2(MainTex_Offset_X, MainTex_Offset_Y));
    }
}
