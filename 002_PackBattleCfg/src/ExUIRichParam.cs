/*
 * Groups the parsed attributes of one rich text segment: font, style, event, raw tag info,
 * alignment and location. Free resets them all to null or the default alignment.
 */
using UnityEngine;

public class ExUIRichParam
{
    public ExUIRichFont             mRichFont;
    public ExUIRichStyle            mRichStyle;
	public ExUIRichEvent			mRichEvent;
	public ExUIRichRawInfo			mRichRawInfo;
	public ExUIAlign                mRichAlign = ExUIAlign.ExUIAlign_AtDefault;
    public string                   mLocation;
	
	public bool Init()
	{
		return true;
	}

	public void Free()
	{
		mRichFont = null;
		mRichStyle = null;
		mRichEvent = null;
		mRichRawInfo = null;
		mRichAlign = ExUIAlign.ExUIAlign_AtDefault;
        mLocation = null;
    }

    public ExUIRichFont richFont
    {
        get { return mRichFont; }
        set { mRichFont = value; }
    }

    public ExUIRichStyle richStyle
    {
        get { return mRichStyle; }
        set { mRichStyle = value; }
    }

	public ExUIRichEvent richEvent
	{
		get { return mRichEvent; }
		set { mRichEvent = value; }
	}

	public ExUIRichRawInfo richRawInfo
	{
		get { return mRichRawInfo; }
		set { mRichRawInfo = value; }
	}

    public string location
    {
        get { return mLocation; }
        set { mLocation = value; }
    }
	
	/// <summary>
	/// True only when neither a style nor a plain font is set.
	/// </summary>
	public bool IsUseDefaultFont()
	{
		if(mRichStyle != null || mRichFont != null)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Same precedence as ExUIRichCommon.GetFontInfo: the style frame first, then the plain font,
	/// otherwise null.
	/// </summary>
	public UIFont GetFont(int nFrameIndex)
	{		
		if (mRichStyle != null)
		{
			ExUIRichFontStyle fontFrame = mRichStyle.GetFontStyle(nFrameIndex);
			if (fontFrame != null)
			{
				return fontFrame.GetFont();
			}			
		}
		
		if (mRichFont != null)
		{
			return mRichFont.mFont;
		}
		
		return null;
	}
}
