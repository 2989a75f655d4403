// Stand-in for the NGUI plug-in's UISprite: holds the atlas and sprite name set on it; nothing is drawn.
using UnityEngine;

public class UISprite : UIBasicSprite
{
    UIAtlas mAtlas;
    string mSpriteName;
    UISpriteData mSprite;

    public UIAtlas atlas
    {
        get { return mAtlas; }
        set
        {
            if (mAtlas == value) return;
            mAtlas = value;
            mSprite = null;
        }
    }

    public string spriteName
    {
        get { return mSpriteName; }
        set
        {
            mSpriteName = value;
            mSprite = null;
        }
    }

    // The atlas entry of the current sprite name, or null.
    protected UISpriteData GetAtlasSprite()
    {
        if (mSprite == null && mAtlas != null && !string.IsNullOrEmpty(mSpriteName))
            mSprite = mAtlas.GetSprite(mSpriteName);
        return mSprite;
    }

    protected void SetAtlasSprite(UISpriteData sp)
    {
        mSprite = sp;
        mSpriteName = sp != null ? sp.name : null;
    }

    public override Material material
    {
        get { return mAtlas != null ? mAtlas.spriteMaterial : null; }
        set { }
    }

    // The sprite's border: x = left, y = bottom, z = right, w = top.
    public Vector4 border
    {
        get
        {
            UISpriteData sp = GetAtlasSprite();
            if (sp == null) return Vector4.zero;
            return new Vector4(sp.borderLeft, sp.borderBottom, sp.borderRight, sp.borderTop);
        }
    }

    public override int minWidth
    {
        get
        {
            Vector4 b = border;
            return Mathf.Max(base.minWidth, Mathf.RoundToInt(b.x + b.z));
        }
    }

    public override int minHeight
    {
        get
        {
            Vector4 b = border;
            return Mathf.Max(base.minHeight, Mathf.RoundToInt(b.y + b.w));
        }
    }

    // Sizes the widget to the sprite's own size in the atlas.
    public override void MakePixelPerfect()
    {
        UISpriteData sp = GetAtlasSprite();
        if (sp == null) return;
        if (type == Type.Simple || type == Type.Filled)
        {
            mWidth = sp.width + sp.paddingLeft + sp.paddingRight;
            mHeight = sp.height + sp.paddingTop + sp.paddingBottom;
        }
    }
}
