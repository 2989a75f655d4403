// Stand-in for the NGUI plug-in's UIDrawCall: a batch of widgets of one panel with its render queue; nothing is drawn.
using UnityEngine;

public class UIDrawCall : MonoBehaviour
{
    public enum Clipping
    {
        None = 0,
        TextureMask = 1,
        SoftClip = 3,
        ConstrainButDontClip = 4,
    }

    public int renderQueue;

    // No draw calls are pooled by the stand-in, so there are none to release.
    public static void ReleaseInactive() { }
}
