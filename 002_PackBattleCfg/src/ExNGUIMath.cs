using UnityEngine;

/// <summary>
/// The game's additions to NGUIMath: bounds of a sliced sprite's inner area and of box colliders in
/// another transform's space, and the vertical part of keeping a rect inside an area.
/// </summary>
public static class ExNGUIMath
{
    /// <summary>
    /// Bounds of the sprite's area inside its border (left, bottom, right, top), in the space of
    /// relativeTo.
    /// </summary>
    public static Bounds CalculateRelativeInnerBounds(Transform relativeTo, UISprite sprite)
    {
        if (relativeTo == null || sprite == null) return new Bounds(Vector3.zero, Vector3.zero);
        Vector3[] corners = sprite.localCorners;
        Vector4 border = sprite.border;
        float x0 = corners[0].x + border.x;
        float y0 = corners[0].y + border.y;
        float x1 = corners[2].x - border.z;
        float y1 = corners[2].y - border.w;
        Transform t = sprite.cachedTransform;
        Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        Vector3[] inner = { new Vector3(x0, y0, 0f), new Vector3(x0, y1, 0f), new Vector3(x1, y1, 0f), new Vector3(x1, y0, 0f) };
        for (int i = 0; i < inner.Length; i++)
        {
            Vector3 v = relativeTo.InverseTransformPoint(t.TransformPoint(inner[i]));
            vMax = Vector3.Max(v, vMax);
            vMin = Vector3.Min(v, vMin);
        }
        Bounds b = new Bounds(vMin, Vector3.zero);
        b.Encapsulate(vMax);
        return b;
    }

    /// <summary>
    /// Bounds of the enabled box colliders on trans and its children, in trans's own space; zero
    /// size when there is none.
    /// </summary>
    public static Bounds NewCalculateRelativeBoxColliderBounds(Transform trans)
    {
        if (trans == null) return new Bounds(Vector3.zero, Vector3.zero);
        BoxCollider[] boxes = trans.GetComponentsInChildren<BoxCollider>();
        Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
        Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);
        bool any = false;
        for (int i = 0; i < boxes.Length; i++)
        {
            BoxCollider box = boxes[i];
            if (!box.enabled) continue;
            Vector3 c = box.center;
            Vector3 e = box.size * 0.5f;
            for (int j = 0; j < 8; j++)
            {
                Vector3 corner = new Vector3(
                    (j & 1) == 0 ? c.x - e.x : c.x + e.x,
                    (j & 2) == 0 ? c.y - e.y : c.y + e.y,
                    (j & 4) == 0 ? c.z - e.z : c.z + e.z);
                Vector3 v = trans.InverseTransformPoint(box.transform.TransformPoint(corner));
                vMax = Vector3.Max(v, vMax);
                vMin = Vector3.Min(v, vMin);
                any = true;
            }
        }
        if (!any) return new Bounds(Vector3.zero, Vector3.zero);
        Bounds b = new Bounds(vMin, Vector3.zero);
        b.Encapsulate(vMax);
        return b;
    }

    /// <summary>
    /// The vertical offset that brings the rect (minRect..maxRect) inside the area (minArea..maxArea);
    /// a rect taller than the area may overhang it by the difference on both sides. x is always 0.
    /// </summary>
    public static Vector2 ConstrainHeight(Vector2 minRect, Vector2 maxRect, Vector2 minArea, Vector2 maxArea)
    {
        Vector2 offset = Vector2.zero;
        float contentY = maxRect.y - minRect.y;
        float areaY = maxArea.y - minArea.y;
        if (contentY > areaY)
        {
            float diff = contentY - areaY;
            minArea.y -= diff;
            maxArea.y += diff;
        }
        if (minRect.y < minArea.y) offset.y += minArea.y - minRect.y;
        if (maxRect.y > maxArea.y) offset.y -= maxRect.y - maxArea.y;
        return offset;
    }
}
