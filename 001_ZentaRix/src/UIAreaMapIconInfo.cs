/*
 * A pooled map icon that shows one atlas sprite for a map feature, filled from either a CMarkInfo,
 * which also supplies a hex color, or a CMarkUIInfo. SetInfo stores the atlas and sprite names and
 * calls SetSprite, which releases the atlas reference the sprite already holds before requesting
 * the new one. If the atlas is still loading, AtlasLoadComplete repeats SetSprite once it arrives.
 * Clear releases the atlas, hides the object and renames it to -1.
 */
using UnityEngine;
using T3GameClient;

/// <summary>
/// 地图功能图标（传送门、采集点、怪物等）basesprite
/// </summary>
public class UIAreaMapIconInfo : MonoBehaviour
{
    protected UISprite mSprite;

    protected string mAtlasName = string.Empty;
    protected string mSpriteName = string.Empty;
    /// <summary>
    /// Only the CMarkInfo overload sets this, so a CMarkUIInfo icon keeps whatever color was set
    /// last, which is white at first.
    /// </summary>
    protected Color mColor = Color.white;

    public UISprite sprite
    {
        get
        {
            if(mSprite == null)
            {
                mSprite = gameObject.GetComponent<UISprite>();
            }
            return mSprite;
        }
    }

    public void Clear()
    {
        if (sprite != null && sprite.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(sprite, sprite.atlas.name);
            sprite.atlas = null;
        }

        name = "-1";
        gameObject.SetActive(false);

        mAtlasName = string.Empty;
        mSpriteName = string.Empty;
    }

    public void SetInfo(CMarkInfo info)
    {
        if (info == null)
        {
            Clear();
            return;
        }

        mAtlasName = info.atlasName;
        mSpriteName = info.spriteName;
        mColor = MapMarkManager.Get16Str2Color(info.color);

        name = info.text;

        SetSprite(AtlasLoadComplete);              
    }

    public void SetInfo(CMarkUIInfo info)
    {
        if (info == null)
        {
            Clear();
            return;
        }

        mAtlasName = info.atlasName;
        mSpriteName = info.spriteName;

        name = info.text;

        SetSprite(AtlasLoadComplete);  
    }

    protected void SetSprite(WWWLoaderBatch.BatchComplete fun = null)
    {
        if (sprite == null || string.IsNullOrEmpty(mSpriteName) || string.IsNullOrEmpty(mAtlasName))
        {
            return;
        }

        if (sprite.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(sprite, sprite.atlas.name);            
        }

        // A null result means the atlas is not ready; the sprite is left untouched until fun is
        // called.
        UIAtlas atlas = UIResourceManager.instance.GetAtlasResource(mAtlasName, sprite, fun);

        if (atlas != null)
        {
            sprite.atlas = atlas;
            sprite.spriteName = mSpriteName;
            sprite.color = mColor;

            sprite.enabled = true;

            sprite.MakePixelPerfect();
        }
    }

    protected void AtlasLoadComplete(WWWLoaderBatch NullPointer)
    {
        SetSprite();
    }
}
