/*
 * Binds one UISprite to an atlas name and a sprite name, keeps the sprite in step with them, and
 * can swap in a grey version of the atlas. The setters store state and call Flush, which asks
 * UIResourceManager for the atlas. When the atlas is not yet available, Flush returns.
 * OnSourceLoadComplete then either runs Flush again or, if loading failed, shows a default icon
 * chosen by DefaultIconType. Each atlas that is replaced, cleared or swapped for its grey version
 * is released with ReduceAtlasCount.
 */
using UnityEngine;

public class UIIconBaseEx 
{
    public bool mIfMakePixelPerfect;			//icon是否需要进行 pixelprefect 调整

    private bool mGrey = false;					//是否需要进行灰色化处理

    private string mAtlasName = string.Empty;	//图集资源名称
    private string mSpriteName = string.Empty;	//图片名称


    private UISprite mSprite = null;			//需要进行属性设置的sprite

    private DefaultIconType mDefaultIconType;	// icon如果没有正确加载时，需要记录下时间类型，用来设置不同类型的默认icon
	
	#region function

    public void SetDepth(int nDepth)
    {
        if (mSprite == null)
        {
            return;
        }

        mSprite.depth = nDepth;
    }
	
    public void SetGrey(bool bGrey)
    {
        mGrey = bGrey;
        Flush();
    }

    /// <summary>
    /// Only stores the sprite; nothing is shown until SetIcon, SetGrey or Clear triggers Flush.
    /// </summary>
    public void SetSprite(UISprite sSlicedSprite)
    {
        mSprite = sSlicedSprite;
    }

    public void SetIcon(string sAtlas, string sSprite,DefaultIconType type = DefaultIconType.DIT_Item)
    {
        
        // The previous atlas is released before mAtlasName is overwritten, because the release
        // needs the old name; on the first call nothing is held yet.
        if (string.IsNullOrEmpty(mAtlasName))
        {
        }
        else
        {
            UIResourceManager.instance.ReduceAtlasCount(mSprite, mAtlasName);
        }

        mAtlasName = sAtlas;
        mSpriteName = sSprite;
        mDefaultIconType = type;
        Flush();
    }

    public void Clear()
    {
        mAtlasName = string.Empty;
        mSpriteName = string.Empty;
        Flush();
    }

    /// <summary>
    /// After Free the sprite reference is gone, so every later call does nothing until SetSprite is
    /// called again.
    /// </summary>
    public void Free()
    {
        Clear();
        mGrey = false;
        mSprite = null;
    }


    /// <summary>
    /// first is true when a setter calls this, and that call registers OnSourceLoadComplete. The
    /// callback passes false and no callback, so an atlas that is still missing does not register
    /// another one.
    /// </summary>
    private void Flush(bool first = true)
    {
        if (mSprite == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(mAtlasName) || string.IsNullOrEmpty(mSpriteName))
        {
            // Releases the atlas the sprite currently shows, by that atlas's own name, before
            // detaching it.
            if (mSprite.atlas != null)
            {
                UIResourceManager.instance.ReduceAtlasCount(mSprite, mSprite.atlas.name);
            }
            mSprite.spriteName = string.Empty;
            mSprite.atlas = null;
        }
        else
        {
            UIAtlas sAtlas = null;
            if (first)
            {
                sAtlas = UIResourceManager.instance.GetAtlasResource(mAtlasName, mSprite, OnSourceLoadComplete);
            }
            else
            {
                sAtlas = UIResourceManager.instance.GetAtlasResource(mAtlasName, mSprite, null);
            }

            // A null atlas means it is not loaded yet; the sprite stays as it is until the
            // callback runs.
            if (sAtlas == null)
            {
                return;
            }


            if (mGrey)
            {
                UIAtlas sAtlasSwitch = ExUIAtlasManager.instance.GetAtals(sAtlas, AtlasSwitchType.ILT_Grey, string.Empty);
                // Without a grey version the sprite is left unchanged.
                if (sAtlasSwitch == null)
                {
                    return;
                }
                // The sprite will show the grey atlas, so the reference taken on the normal atlas
                // is released.
                UIResourceManager.instance.ReduceAtlasCount(mSprite, sAtlas.name);
                mSprite.atlas = sAtlasSwitch;
                mSprite.spriteName = mSpriteName;

                if (mIfMakePixelPerfect)
                {
                    mSprite.MakePixelPerfect();
                }
            }
            else
            {
                mSprite.atlas = sAtlas;
                mSprite.spriteName = mSpriteName;
                if (mIfMakePixelPerfect)
                {
                    mSprite.MakePixelPerfect();
                }
            }
        }
    }

    private void OnSourceLoadComplete(WWWLoaderBatch loaderBatch)
    {
        // A null or incomplete batch counts as a failed load and falls back to the default_icon
        // atlas from Resources.
        if (loaderBatch == null || loaderBatch.IsBatchLoadCompleted == false)
        {
            GameObject go = Resources.Load("default_icon") as GameObject;
            UIAtlas sAtlas = null;
            if (go != null)
            {
                sAtlas = go.GetComponent<UIAtlas>();
            }
            if (mSprite != null && sAtlas != null)
            {
                mSprite.atlas = sAtlas;
                // For DIT_Skill, DIT_Boss, DIT_Moster and DIT_Map the default atlas is assigned,
                // but spriteName keeps its previous value.
                switch (mDefaultIconType)
                {
                    case DefaultIconType.DIT_Item:
                        {
                            mSprite.spriteName = "default_item";
                        }break;
                    case DefaultIconType.DIT_Head:
                        {
                            mSprite.spriteName = "default_head";
                        } break;
                    case DefaultIconType.DIT_Skill:
                        {

                        } break;
                    case DefaultIconType.DIT_Boss:
                        {
                        } break;
                    case DefaultIconType.DIT_Moster:
                        {
                        } break;
                    case DefaultIconType.DIT_Map:
                        {
                        } break;
                    case DefaultIconType.DIT_Activity:
                        {
                            mSprite.spriteName = "default_activity";
                        } break;
                    default:
                        {
                            mSprite.spriteName = "default_item";
                        }break;
                }
                if (mIfMakePixelPerfect)
                {
                    mSprite.MakePixelPerfect();
                }
            }
            
        }
        else
        {
            Flush(false);
        }
    }
	
	#endregion

}
