// Stand-in for the NGUI plug-in's UIScrollView: holds its scroll settings; resetting puts the content back at the start (nothing moves on screen).
using UnityEngine;

public class UIScrollView : MonoBehaviour
{
    public enum Movement
    {
        Horizontal,
        Vertical,
        Unrestricted,
        Custom,
    }

    public delegate void OnDragNotification();

    public Movement movement = Movement.Horizontal;
    public bool restrictWithinPanel = true;
    public OnDragNotification onDragStarted;

    Vector3 mStartPos;
    Vector2 mStartClip;
    bool mHasStart;

    void Awake() { Remember(); }

    void Remember()
    {
        if (mHasStart) return;
        mHasStart = true;
        mStartPos = transform.localPosition;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) mStartClip = panel.clipOffset;
    }

    // Puts the content back where it started.
    public void ResetPosition()
    {
        Remember();
        transform.localPosition = mStartPos;
        UIPanel panel = GetComponent<UIPanel>();
        if (panel != null) panel.clipOffset = mStartClip;
    }

    // No scroll bars are drawn.
    public void UpdateScrollbars(bool recalculateBounds) { }
}
