using UnityEngine;

/// <summary>
/// Put by CameraRayUser on an object that stands between the camera and the player: while the
/// camera ray keeps hitting it (IsUpdate set on each hit), its renderers fade to see-through; once
/// the ray no longer hits it, it fades back (IsReverse) and the component removes itself.
/// </summary>
public class RayObject : MonoBehaviour
{
    /// <summary>
    /// Set by CameraRayUser on each hit; read and cleared here.
    /// </summary>
    public bool IsUpdate = false;

    /// <summary>
    /// True while fading back to the full colour.
    /// </summary>
    public bool IsReverse = false;

    /// <summary>
    /// Alpha of the object while it hides the player, and the alpha change per second.
    /// </summary>
    public float MinAlpha = 0.3f;
    public float FadeSpeed = 2f;

    // CameraRayUser casts its ray every third frame, so a hit holds for that many frames.
    private const int HitHoldFrames = 3;

    private Renderer[] mRenderers;
    private float mAlpha = 1f;
    private int mLastHitFrame = 0;

    private void Awake()
    {
        mRenderers = gameObject.GetComponentsInChildren<Renderer>();
        mLastHitFrame = Time.renderedFrameCount;
    }

    private void Update()
    {
        if (IsUpdate)
        {
            IsUpdate = false;
            mLastHitFrame = Time.renderedFrameCount;
        }
        else if (Time.renderedFrameCount - mLastHitFrame > HitHoldFrames)
        {
            IsReverse = true;
        }

        float before = mAlpha;
        if (IsReverse)
        {
            mAlpha = Mathf.Min(1f, mAlpha + FadeSpeed * Time.deltaTime);
        }
        else
        {
            mAlpha = Mathf.Max(MinAlpha, mAlpha - FadeSpeed * Time.deltaTime);
        }
        // The materials are only touched while the alpha moves, not every frame it holds.
        if (mAlpha != before)
        {
            SetAlpha(mAlpha);
        }

        if (IsReverse && mAlpha >= 1f)
        {
            Destroy(this);
        }
    }

    private void SetAlpha(float alpha)
    {
        if (mRenderers == null)
        {
            return;
        }
        for (int i = 0; i < mRenderers.Length; i++)
        {
            Renderer r = mRenderers[i];
            if (r == null)
            {
                continue;
            }
            Material[] materials = r.materials;
            for (int j = 0; j < materials.Length; j++)
            {
                if (materials[j] == null)
                {
                    continue;
                }
                Color c = materials[j].color;
                c.a = alpha;
                materials[j].color = c;
            }
        }
    }
}
