// Stand-in for the NGUI plug-in's UIProgressBar: holds its value (0..1), its background/foreground widgets and thumb, turns a screen point into a value, and fires onChange when the value changes.
using System.Collections.Generic;
using UnityEngine;

public class UIProgressBar : UIWidgetContainer
{
    public enum FillDirection
    {
        LeftToRight,
        RightToLeft,
        BottomToTop,
        TopToBottom,
    }

    public delegate void OnDragFinished();

    public static UIProgressBar current;

    public List<EventDelegate> onChange = new List<EventDelegate>();
    public OnDragFinished onDragFinished;
    public Transform thumb;

    [SerializeField] protected UIWidget mBG;
    [SerializeField] protected UIWidget mFG;
    [SerializeField] protected float mValue = 1f;
    [SerializeField] protected FillDirection mFill = FillDirection.LeftToRight;

    protected Camera mCam;
    protected float mOffset = 0f;

    public float value
    {
        get { return mValue; }
        set
        {
            float val = Mathf.Clamp01(value);
            if (mValue == val) return;
            mValue = val;
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    public bool isHorizontal { get { return mFill == FillDirection.LeftToRight || mFill == FillDirection.RightToLeft; } }

    public bool isInverted { get { return mFill == FillDirection.RightToLeft || mFill == FillDirection.TopToBottom; } }

    protected void Start() { OnStart(); }

    protected virtual void OnStart() { }

    // The value under a screen point, seen through mCam (the current UI camera).
    protected float ScreenToValue(Vector2 screenPos)
    {
        Camera cam = mCam != null ? mCam : NGUITools.FindCameraForLayer(gameObject.layer);
        if (cam == null) return value;
        Transform trans = transform;
        Plane plane = new Plane(trans.rotation * Vector3.back, trans.position);
        Ray ray = cam.ScreenPointToRay(screenPos);
        float dist;
        if (!plane.Raycast(ray, out dist)) return value;
        return LocalToValue(trans.InverseTransformPoint(ray.GetPoint(dist)));
    }

    // The value at a point in the bar's own space, measured along the foreground widget.
    protected virtual float LocalToValue(Vector2 localPos)
    {
        if (mFG == null) return value;
        Vector3[] corners = mFG.localCorners;
        Transform fg = mFG.cachedTransform;
        Transform trans = transform;
        Vector3 c0 = trans.InverseTransformPoint(fg.TransformPoint(corners[0]));
        Vector3 c2 = trans.InverseTransformPoint(fg.TransformPoint(corners[2]));
        Vector3 size = c2 - c0;
        float diff;
        if (isHorizontal) diff = size.x != 0f ? (localPos.x - c0.x) / size.x : 0f;
        else diff = size.y != 0f ? (localPos.y - c0.y) / size.y : 0f;
        return isInverted ? 1f - diff : diff;
    }
}
