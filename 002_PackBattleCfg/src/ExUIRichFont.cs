/*
 * Font settings for a tagged span: normal and hover fonts and colors, line alignment, tag bounds,
 * underline and color error flags. Init only returns true, and Free and Copy do nothing.
 */
using UnityEngine;

public class ExUIRichFont
{
	public UIFont                   mFont;
	public UIFont                   mHoverFont;
	public Color                    color = new Color(1.0f, 1.0f, 1.0f);
	public Color                    hoverColor;
	public ExUIAlign                mLineAlign;
    public string                   fontName;
	public bool                     mDefaultFlag;
	public int						mTagStart;
	public int						mTagEnd;
	public bool						mUnderLine;
	public bool						mColorError;
	public bool						mHoverColorError;
	
	public bool Init(ExUIAlign lineAlign)
	{
		return true;
	}
	
	public void Free()
	{
	}
	
	public void Copy(ref ExUIRichFont richFont)
	{
	}
}
