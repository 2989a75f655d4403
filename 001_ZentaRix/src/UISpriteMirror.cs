using UnityEngine;

/// <summary>
/// A sprite drawn twice: its left half as the atlas holds it and its right half as the mirror
/// image of it, so a symmetric frame needs only half the atlas space.
/// </summary>
public class UISpriteMirror : UISprite
{
    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        int start = verts.size;
        base.OnFill(verts, uvs, cols);
        int end = verts.size;
        if (end <= start)
        {
            return;
        }
        // The sprite is filled into the left half, then each of its vertices is copied mirrored
        // about the widget's centre line into the right half.
        // The widget's x runs from -px * width to (1 - px) * width for a pivot at px (0 left,
        // 0.5 centre, 1 right), so its centre line is at (0.5 - px) * width.
        float px = ((int)pivot % 3) * 0.5f;
        float centerX = (0.5f - px) * width;
        for (int i = start; i < end; i++)
        {
            Vector3 v = verts[i];
            verts[i] = new Vector3(centerX + (v.x - centerX) * 0.5f - width * 0.25f, v.y, v.z);
        }
        for (int i = start; i < end; i++)
        {
            Vector3 v = verts[i];
            verts.Add(new Vector3(2f * centerX - v.x, v.y, v.z));
            uvs.Add(uvs[i]);
            cols.Add(cols[i]);
        }
    }
}
