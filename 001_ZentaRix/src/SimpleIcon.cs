/*
 * Shows one UI sprite picked by atlas and sprite name, gets the atlas through UIResourceManager
 * and gives back its reference count when the icon is cleared or destroyed. SetIcon stores the
 * names and calls OnEnable. OnEnable uses the atlas at once if it is already there, or else waits
 * for IconLoadComplete. That callback falls back to a default atlas from Resources when the batch
 * load did not complete.
 */
using UnityEngine;
using Common;

public class SimpleIcon : MonoBehaviour 
{
    public UISprite mSprite;
    /// <summary>
    /// Empty until SetIcon runs; OnEnable and OnDestroy do nothing while either name is empty.
    /// </summary>
    private string mAtlasName = string.Empty;
    private string mSpriteName = string.Empty;

    /// <summary>
    /// Read by MakePixelPerfect after each atlas assignment; every SetIcon call sets it, even when
    /// the names are unchanged.
    /// </summary>
    public bool isMakePixelPerfect { get; private set; }

    void Awake()
    {
        Init();
    }

    public void Init()
    {
        // Keeps a sprite assigned from outside and only falls back to a UISprite on this same
        // GameObject.
        if (mSprite == null)
        {
            mSprite = gameObject.GetComponent<UISprite>();
        }
    }

    void OnEnable()
    {
        if (mSprite == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(mAtlasName) || string.IsNullOrEmpty(mSpriteName))
        {
            return;
        }

        //加载图集
        UIAtlas atlas = UIResourceManager.instance.GetAtlasResource(mAtlasName, mSprite, IconLoadComplete);
        //刚好加载图集的时候有该图集
        if (atlas != null)
        {
            // A non-null return means the atlas is already loaded, so it is applied here;
            // otherwise IconLoadComplete applies it later.
            mSprite.atlas = atlas;
            mSprite.spriteName = mSpriteName;
            MakePixelPerfect();
        }
    }

    void OnDisable()
    {
    }

    void OnDestroy()
    {
        if (mSprite == null || mSprite.atlas == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(mAtlasName) || string.IsNullOrEmpty(mSpriteName))
        {
            return;
        }

        // The count is released under the name of the atlas now on the sprite, not under
        // mAtlasName.
        UIResourceManager.instance.ReduceAtlasCount(mSprite, mSprite.atlas.name);
    }

    public void SetIcon(string atlas, string sprite, bool isMakePixelPerfect = false)
    {
        this.isMakePixelPerfect = isMakePixelPerfect;
        // Reloading only on a change keeps repeated calls with the same names from releasing and
        // re-requesting the atlas; ClearIcon runs before the names are replaced so the old atlas
        // reference is released.
        if (this.mAtlasName != atlas || this.mSpriteName != sprite)
        {
            ClearIcon();
            this.mAtlasName = atlas;
            this.mSpriteName = sprite;
            // Called directly so the new atlas is requested right away, not only when the object
            // is next enabled.
            OnEnable();
        }
    }

    void MakePixelPerfect()
    {
        if (mSprite != null && isMakePixelPerfect)
        {
            mSprite.MakePixelPerfect();
        }
    }

    public void SetAtlasSize(int width, int heigth)
    {
        if (mSprite == null)
        {
            return;
        }

        mSprite.width = width;
        mSprite.height = heigth;
    }

    public string GetIconAtlas()
    {
        return mAtlasName;
    }

    public string GetIconSpriteName()
    {
        return mSpriteName;
    }

    public void ClearIcon()
    {
        if (mSprite != null && mSprite.atlas != null)
        {
            //此处清掉该图集所有引用
            UIResourceManager.instance.ReduceAtlasCount(mSprite, mSprite.atlas.name);
        }

        mAtlasName = string.Empty;
        mSpriteName = string.Empty;
        if (mSprite != null)
        {
            mSprite.atlas = null;
            mSprite.spriteName = string.Empty;
        }
    }

    //称作瘦身图集 对于打包机 为减少包大小所作改动 如果图集中该精灵删除 则显示默认图集
    void IconLoadComplete(WWWLoaderBatch loaderBatch)
    {
        if (loaderBatch == null || !loaderBatch.IsBatchLoadCompleted)
        {
            // A null or incomplete batch falls back to the "default" sprite of an atlas loaded
            // from Resources; if that asset is missing the sprite stays empty.
            UIAtlas dAtlas = Resources.Load("default_atlas") as UIAtlas;
            if (dAtlas != null)
            {
                mSprite.atlas = dAtlas;
                mSprite.spriteName = "default";
                MakePixelPerfect();
            }
            return;
        }   

        // After a completed batch the atlas is fetched again without a callback; a null result
        // leaves the sprite empty.
        UIAtlas defaultAtlas = UIResourceManager.instance.GetAtlasResource(mAtlasName, mSprite);
        if (defaultAtlas != null && mSprite != null)
        {
            mSprite.atlas = defaultAtlas;
            mSprite.spriteName = mSpriteName;
            MakePixelPerfect();
        }
    }
}
