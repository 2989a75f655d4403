// Stand-in for the NGUI plug-in's UIPanel: holds the depth, alpha, clipping and render queue set on a panel and the widgets under it; nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

public class UIPanel : UIRect
{
    public enum RenderQueue
    {
        Automatic,
        StartAt,
        Explicit,
    }

    public delegate void OnGeometryUpdated();
    public delegate void OnClippingMoved(UIPanel panel);

    public OnGeometryUpdated onGeometryUpdated;
    public OnClippingMoved onClipMove;

    public RenderQueue renderQueue = RenderQueue.Automatic;
    public int startingRenderQueue = 3000;
    public bool alwaysOnScreen = false;
    public bool usedForUI = true;
    public UIDrawCall.Clipping clipping = UIDrawCall.Clipping.None;

    int mDepth;
    Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
    Vector2 mClipOffset = Vector2.zero;
    Vector2 mClipSoftness = new Vector2(4f, 4f);
    readonly List<Component> mSorted = new List<Component>();

    public int depth
    {
        get { return mDepth; }
        set { mDepth = value; }
    }

    // Centre (x, y) and size (z, w) of the clipping region.
    public Vector4 baseClipRegion
    {
        get { return mClipRange; }
        set
        {
            mClipRange = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    public Vector2 clipOffset
    {
        get { return mClipOffset; }
        set
        {
            mClipOffset = value;
            if (onClipMove != null) onClipMove(this);
        }
    }

    // The visible region with the clip offset applied: centre (x, y) and size (z, w); the whole screen when not clipping.
    public Vector4 finalClipRegion
    {
        get
        {
            if (clipping != UIDrawCall.Clipping.None)
                return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w);
            return new Vector4(0f, 0f, UIRoot.mScale * Screen.width, UIRoot.mScale * Screen.height);
        }
    }

    public Vector2 clipSoftness
    {
        get { return mClipSoftness; }
        set { mClipSoftness = value; }
    }

    // The widgets under this panel that no nearer panel owns.
    public List<UIWidget> widgets
    {
        get
        {
            List<UIWidget> list = new List<UIWidget>();
            foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
                if (NGUITools.FindInParents<UIPanel>(w.gameObject) == this) list.Add(w);
            return list;
        }
    }

    // Corners of the visible area (bottom-left, top-left, top-right, bottom-right) in the panel's space.
    public Vector3[] localCorners
    {
        get
        {
            Vector4 cr = finalClipRegion;
            float x0 = cr.x - 0.5f * cr.z, y0 = cr.y - 0.5f * cr.w;
            float x1 = x0 + cr.z, y1 = y0 + cr.w;
            return new Vector3[] { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        }
    }

    public Vector3[] worldCorners
    {
        get
        {
            Vector3[] c = localCorners;
            Transform t = cachedTransform;
            for (int i = 0; i < 4; i++) c[i] = t.TransformPoint(c[i]);
            return c;
        }
    }

    // The game's particle adapters register here to be sorted with the panel's widgets.
    public void AddUISort(Component item)
    {
        if (item != null && !mSorted.Contains(item)) mSorted.Add(item);
    }

    public void RemoveUISort(Component item)
    {
        mSorted.Remove(item);
    }

    // Nothing is batched, so no widget has a draw call.
    public UIDrawCall FindDrawCall(UIWidget w)
    {
        return w != null ? w.drawCall : null;
    }
}
