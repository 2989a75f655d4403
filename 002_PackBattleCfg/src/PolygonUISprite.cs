/*
 * Reshapes a Simple-type UISprite into a polygon whose corner distances from the center are set
 * separately for each side. The constructor hooks ChangeAttributeDisplay into the sprite's
 * onPostFill, so after the sprite fills its normal quad the callback rebuilds vertices, UVs and
 * colors from the ratios in mfPercent. SetPercentByIndex stores a ratio and marks the sprite
 * changed, so the next fill picks it up.
 */
using UnityEngine;

/// <summary>
/// 多边形UISprite
/// </summary>
public class PolygonUISprite
{
    public PolygonUISprite(UISprite sprite, int sides)
    {
        // With fewer than three sides nothing is stored: mfPercent stays null and m_sides stays 0,
        // so SetPercentByIndex and the fill callback both return early.
        if (sides < 3)
        { return; }
        m_sprite = sprite;
        m_sides = sides;
        // All ratios start at 0, so every polygon corner sits at the center until
        // SetPercentByIndex is called.
        mfPercent = new float[sides];
        if (m_sprite != null)
        {
            // Assignment replaces any other onPostFill handler already set on this sprite.
            m_sprite.onPostFill = ChangeAttributeDisplay;
        }
    }

    /// <summary>
    /// 设置 sprite 指定边的长度
    /// </summary>
    /// <param name="index">边索引</param>
    /// <param name="val">比例值 [0-1]</param>
    public void SetPercentByIndex(int index, float val)
    {
        if (index < 0 || index >= m_sides)
        { return; }
        // Values outside 0..1 are clamped: 1.5 stores 1, which puts the corner on the sprite's
        // edge, and -0.2 stores 0, which puts it at the center.
        mfPercent[index] = Mathf.Clamp01(val);
        if (m_sprite != null)
        {
            m_sprite.MarkAsChanged();
        }
    }

    private void ChangeAttributeDisplay(UIWidget widget, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        if (widget == null || m_sides < 3)
        { return; }
        UISprite uiSprite = widget as UISprite;
        if (uiSprite == null || uiSprite.type != UIBasicSprite.Type.Simple)
        { return; }

        int nCount = m_sides;
        //顶点
        float x1 = verts[0].x, x2 = verts[2].x;
        float y1 = verts[0].y, y2 = verts[2].y;
        // Corners 0 and 2 of the Simple fill are taken as opposite corners of the sprite
        // rectangle, giving its center and half extents; for example, x1=-50 and x2=50 give a half
        // width of 50 and a center of 0.
        float fHalfWidth = (x2 - x1) / 2;
        float fHalfHeight = (y2 - y1) / 2;
        float fCenterX = x1 + fHalfWidth;
        float fCenterY = y1 + fHalfHeight;
        float fAngleDiff = 360f / nCount * Mathf.Deg2Rad;
        float fAngle = 0;
        verts.Clear();
        Vector3[] vecVerts = new Vector3[nCount];
        for (int i = 0; i < nCount; ++i)
        {
            fAngle = i * fAngleDiff;
            // Corner i lies at angle i*360/sides from the +x axis, scaled by its ratio; with 4
            // sides, a half width of 50 and mfPercent[0]=0.5, corner 0 is at x=25 on the center's
            // row.
            vecVerts[i].x = fCenterX + Mathf.Cos(fAngle) * fHalfWidth * mfPercent[i];
            vecVerts[i].y = fCenterY + Mathf.Sin(fAngle) * fHalfHeight * mfPercent[i];
        }
        // Each side emits one four-vertex group (center, corner i, i+1, i+2, wrapping with
        // modulo), so the list ends with 4*sides entries.
        for (int i = 0; i < nCount; ++i)
        {
            verts.Add(new Vector3(fCenterX, fCenterY, 0));
            verts.Add(vecVerts[i]);
            verts.Add(vecVerts[(i + 1) % nCount]);
            verts.Add(vecVerts[(i + 2) % nCount]);
        }

        //UV纹理坐标
        float u1 = uvs[0].x, u2 = uvs[2].x;
        float v1 = uvs[0].y, v2 = uvs[2].y;
        // UVs repeat the same polar construction inside the sprite's UV rectangle, so texture
        // coordinates follow the reshaped vertices one to one.
        fHalfWidth = (u2 - u1) / 2;
        fHalfHeight = (v2 - v1) / 2;
        fCenterX = u1 + fHalfWidth;
        fCenterY = v1 + fHalfHeight;
        fAngleDiff = 360f / nCount * Mathf.Deg2Rad;
        fAngle = 0;
        uvs.Clear();
        Vector2[] vecUVs = new Vector2[nCount];
        for (int i = 0; i < nCount; ++i)
        {
            fAngle = i * fAngleDiff;
            vecUVs[i].x = fCenterX + Mathf.Cos(fAngle) * fHalfWidth * mfPercent[i];
            vecUVs[i].y = fCenterY + Mathf.Sin(fAngle) * fHalfHeight * mfPercent[i];
        }
        for (int i = 0; i < nCount; ++i)
        {
            uvs.Add(new Vector2(fCenterX, fCenterY));
            uvs.Add(vecUVs[i]);
            uvs.Add(vecUVs[(i + 1) % nCount]);
            uvs.Add(vecUVs[(i + 2) % nCount]);
        }

        //顶点颜色
        Color32 headColor = cols[0];
        // The first original color is repeated 4*sides times, which keeps the color count equal to
        // the vertex count.
        cols.Clear();
        nCount *= 4;
        for (int i = 0; i < nCount; ++i)
        {
            cols.Add(headColor);
        }
    }

    private float[] mfPercent;
    private UISprite m_sprite;
    private int m_sides;
}
