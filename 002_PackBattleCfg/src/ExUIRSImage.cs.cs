//富文本类
using UnityEngine;
using System.Collections.Generic;

public class ExUIRSImage : ExUIRSBase 
{
    /// <summary>
    /// The handler fills the sprite list by reference for a symbol and is handed a callback to call
    /// once loading finishes.
    /// </summary>
    public delegate void Delegate_GetSprite(string symbol, ref List<UIExFrameASprite.FASprite> Sprites, UISprite sprite, ExUIRichLabel.VoidDelegate fun);
    //根据代码获得sprite精灵
	public static Delegate_GetSprite GetSpriteHandler;
	//精灵动画
    public UIExFrameASprite mFrameASprite;

    /// <summary>
    /// Each call raises the animated sprite's depth by one more.
    /// </summary>
    protected override void UpdateDepth()
    {
        if (mFrameASprite == null)
            return;
        mFrameASprite.depth += 1;
    }

    protected override void OnExUIRSDestroy()
    {
        base.OnExUIRSDestroy();
        mFrameASprite = null;
    }

    public override void SetAlpha(float alpha)
    {
        if (mFrameASprite != null)
            mFrameASprite.alpha = alpha;
    }

    public void SetImageClipCircle(UIWidget.OnPostFillCallback callBack)
    {
        mFrameASprite.onPostFill = callBack;
    }

    //返回该对象基类类型
    public override RSType GetRSType()
    {
        return RSType.RSType_Image;
    }

    /// <summary>
    /// Reuse from the cache also clears the animation's own state.
    /// </summary>
    public override void Clear()
    {
        base.Clear();
        if (mFrameASprite != null)
        {
            mFrameASprite.Clear();
        }
    }
	//富文本节点变更
	protected override void OnRichNodeChange()
	{
		if (mFrameASprite != null) {
            // The node's interval is copied before the sprites are requested. When the handler
            // leaves the list empty, the atlas is cleared so nothing is drawn.
            mFrameASprite.mInterval = richNode.mMaxInterval;
			if(GetSpriteHandler != null && richNode != null)
            {
				//根据标识符返回一批sprite,符合的则显示
				GetSpriteHandler (
					richNode.mImageSmybol, ref mFrameASprite.mSprites, mFrameASprite,new ExUIRichLabel.VoidDelegate( ImageLoadComplete));

                if (mFrameASprite.mSprites.Count <= 0)
                    mFrameASprite.atlas = null;
			}
		}
    }

    public delegate void VoidDelegate();

    /// <summary>
    /// Asks again for the same symbol with no callback, so the reload does not chain further, then
    /// reinitialises the animation with the filled list.
    /// </summary>
    public void ImageLoadComplete()
    {
        if (GetSpriteHandler != null && richNode != null)
        {
            //根据标识符返回一批sprite,符合的则显示
            GetSpriteHandler(
              richNode.mImageSmybol, ref mFrameASprite.mSprites, mFrameASprite, null);

        }
        if (mFrameASprite != null)
        {
            mFrameASprite.Init();
        }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
