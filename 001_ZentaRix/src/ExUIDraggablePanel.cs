using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scrolls the content of a clipped UIPanel: the items under it (ExUIDragPanelContents) pass their
/// presses and drags here, and the panel moves its content along the axes that scale allows
/// (x for a horizontal list, y for a vertical one), keeping some momentum after a release. The
/// content moves by shifting the panel and its clip offset the other way, as NGUI does.
/// </summary>
public class ExUIDraggablePanel : MonoBehaviour
{
    public delegate void OnDragFinished();

    public Vector3 scale = new Vector3(1f, 0f, 0f);
    public float momentumAmount = 35f;
    /// <summary>
    /// Where ResetPosition puts the content: 0 aligns its left/top edge with the clip region's,
    /// 1 its right/bottom edge.
    /// </summary>
    public Vector2 relativePositionOnReset = Vector2.zero;
    public OnDragFinished onDragFinished;
    public Vector3 currentMomentum = Vector3.zero;
    public bool mEnableDrag = true;

    private bool mAllowDrag = true;
    private bool mPressed = false;
    private UIPanel mPanel;
    private Vector3 mOriginPos;
    private bool mOriginSet = false;

    public bool AllowDrag
    {
        get { return mAllowDrag; }
        set
        {
            mAllowDrag = value;
            if (!value)
            {
                currentMomentum = Vector3.zero;
            }
        }
    }

    public UIPanel panel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
            }
            return mPanel;
        }
    }

    /// <summary>
    /// The bounds of the content, in the panel's space.
    /// </summary>
    public Bounds bounds
    {
        get { return NGUIMath.CalculateRelativeWidgetBounds(transform, transform); }
    }

    void Awake()
    {
        RememberOrigin();
    }

    void Update()
    {
        if (mPressed || currentMomentum == Vector3.zero)
        {
            return;
        }
        MoveRelative(currentMomentum);
        // The momentum fades out within a few frames after the release.
        currentMomentum *= 0.8f;
        if (currentMomentum.sqrMagnitude < 0.01f)
        {
            currentMomentum = Vector3.zero;
        }
    }

    private bool CanDrag
    {
        get { return mAllowDrag && mEnableDrag && panel != null; }
    }

    public void Press(bool pressed)
    {
        if (!CanDrag)
        {
            return;
        }
        RememberOrigin();
        mPressed = pressed;
        if (pressed)
        {
            currentMomentum = Vector3.zero;
        }
        else if (onDragFinished != null)
        {
            onDragFinished();
        }
    }

    public void Drag(Vector2 delta)
    {
        if (!CanDrag)
        {
            return;
        }
        RememberOrigin();
        Vector3 offset = new Vector3(delta.x * scale.x, delta.y * scale.y, 0f);
        MoveRelative(offset);
        currentMomentum = offset * (momentumAmount * 0.01f);
    }

    /// <summary>
    /// True while the content stands where it stood before the first drag.
    /// </summary>
    public bool IsOriginePos()
    {
        RememberOrigin();
        return (transform.localPosition - mOriginPos).sqrMagnitude < 0.01f;
    }

    /// <summary>
    /// Puts the content back at relativePositionOnReset.
    /// </summary>
    public void ResetPosition()
    {
        currentMomentum = Vector3.zero;
        SetDragAmount(relativePositionOnReset.x, relativePositionOnReset.y);
    }

    public void MoveToTop()
    {
        currentMomentum = Vector3.zero;
        SetDragAmount(0f, 0f);
    }

    public void MoveToBottom()
    {
        currentMomentum = Vector3.zero;
        SetDragAmount(1f, 1f);
    }

    /// <summary>
    /// Brings the line-th line of items (items standing at the same place along the scroll axis
    /// form a line) to the top (or left) of the clip region.
    /// </summary>
    public void MoveToIndex(int line)
    {
        if (panel == null || line < 0)
        {
            return;
        }
        bool vertical = scale.y != 0f;
        List<float> places = new List<float>();
        ExUIDragPanelContents[] items = GetComponentsInChildren<ExUIDragPanelContents>();
        for (int i = 0; i < items.Length; i++)
        {
            Vector3 pos = transform.InverseTransformPoint(items[i].transform.position);
            float place = vertical ? -pos.y : pos.x;
            bool known = false;
            for (int p = 0; p < places.Count; p++)
            {
                if (Mathf.Abs(places[p] - place) < 1f)
                {
                    known = true;
                    break;
                }
            }
            if (!known)
            {
                places.Add(place);
            }
        }
        if (line >= places.Count)
        {
            return;
        }
        places.Sort();
        currentMomentum = Vector3.zero;
        Vector4 clip = GetClipRegion();
        Bounds b = bounds;
        if (vertical)
        {
            float top = clip.y + clip.w * 0.5f;
            float target = b.max.y - (places[line] - places[0]);
            MoveRelative(new Vector3(0f, top - target, 0f));
        }
        else
        {
            float left = clip.x - clip.z * 0.5f;
            float target = b.min.x + (places[line] - places[0]);
            MoveRelative(new Vector3(left - target, 0f, 0f));
        }
    }

    /// <summary>
    /// Moves the content; the clip offset moves the other way so the clip region stays put.
    /// </summary>
    private void MoveRelative(Vector3 offset)
    {
        if (panel == null)
        {
            return;
        }
        transform.localPosition += offset;
        Vector2 clipOffset = panel.clipOffset;
        clipOffset.x -= offset.x;
        clipOffset.y -= offset.y;
        panel.clipOffset = clipOffset;
    }

    /// <summary>
    /// Aligns the content in the clip region along the scroll axes: 0 puts its left (top) edge on
    /// the region's, 1 its right (bottom) edge.
    /// </summary>
    private void SetDragAmount(float x, float y)
    {
        if (panel == null)
        {
            return;
        }
        Vector4 clip = GetClipRegion();
        Bounds b = bounds;
        Vector3 offset = Vector3.zero;
        if (scale.x != 0f)
        {
            float left = clip.x - clip.z * 0.5f;
            float right = clip.x + clip.z * 0.5f;
            float want = Mathf.Lerp(left - b.min.x, right - b.max.x, x);
            offset.x = want;
        }
        if (scale.y != 0f)
        {
            float top = clip.y + clip.w * 0.5f;
            float bottom = clip.y - clip.w * 0.5f;
            float want = Mathf.Lerp(top - b.max.y, bottom - b.min.y, y);
            offset.y = want;
        }
        MoveRelative(offset);
    }

    /// <summary>
    /// The clip region (centre x, y and size) in the panel's space.
    /// </summary>
    private Vector4 GetClipRegion()
    {
        Vector4 region = panel.baseClipRegion;
        Vector2 clipOffset = panel.clipOffset;
        region.x += clipOffset.x;
        region.y += clipOffset.y;
        return region;
    }

    private void RememberOrigin()
    {
        if (!mOriginSet)
        {
            mOriginPos = transform.localPosition;
            mOriginSet = true;
        }
    }
}
