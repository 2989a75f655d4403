// Stand-in for the NGUI plug-in's UIRoot: the root of the UI, scaling its manual height to the screen; publishes the scale factors the game reads.
using UnityEngine;

public class UIRoot : MonoBehaviour
{
    // UI units per screen pixel.
    public static float mScale = 1f;
    // The scale of the root transform (two world units over the UI height).
    public static float mRootScale = 1f;

    public int manualHeight = 720;

    protected virtual void Awake() { UpdateScale(); }

    void Update() { UpdateScale(); }

    void UpdateScale()
    {
        int h = Mathf.Max(2, manualHeight);
        if (Screen.height > 0) mScale = (float)h / Screen.height;
        mRootScale = 2f / h;
        transform.localScale = new Vector3(mRootScale, mRootScale, mRootScale);
    }
}
