/*
 * Drives one text run inside a rich label by restyling its UILabel. OnRichNodeChange picks the
 * first font style from the inherited mStyle and hands it to the currentFontInfo setter. That
 * setter pushes underline markup, font, color, alpha, gradient, outline and size to the label.
 * Press and hover switch to the style's alternate font infos, and release or un-hover restore the
 * normal one or just the node color. When a style has several frames, FixedUpdate cycles them on a
 * tick interval but leaves the look alone while pressed or hovered.
 */
using UnityEngine;
using System.Collections.Generic;

public class ExUIRSText:ExUIRSBase
{
	public UILabel                   mLabel;

	protected Color                  mColor             = new Color(1f,1f,1f,1f);
	protected UIFont                 mFont;
	protected ExUIRichFontStyle      mCurrentFontStyle;
	protected bool                   mMultiStyle;
	protected int                    mCurrentFontStyleIndex;
	protected int                    mCurrentInterval;
	protected bool                   mIsPressed;
	protected bool                   mIsHover;
	protected ExUIFont               mCurrentFontInfo;
	/// <summary>
	/// When true, the color setter takes alpha from the rich label; when false it forces mAlpha.
	/// </summary>
	protected bool                   mDefaultAlpha      = true;
	protected float                  mAlpha             = 1f;

	public float alpha
	{
		get
		{
			return mAlpha;
		}
		set
		{
			if (mAlpha != value)
			{
				mAlpha = value;
				if (mLabel != null)
				{
					mLabel.alpha = mAlpha;
				}
			}
		}
	}
	/// <summary>
	/// Assignments are dropped, not stored, until both mRichLabel and mLabel exist. With default
	/// alpha, an opaque color inherits the rich label's alpha (label at 0.5 gives a = 0.5), while a
	/// color that is already translucent keeps its own.
	/// </summary>
	public new Color color
	{
		get
		{
			return mColor;
		}
		set
		{
			if ((mRichLabel == null)||(mLabel == null))
			{
				return;
			}
			if (mColor != value)
			{
				mColor = value;
				if(mDefaultAlpha)
				{
					if(mColor.a == 1f && mRichLabel.alpha != 1f)
					{
						mColor.a = mRichLabel.alpha;
					}
				}
				else
				{
					mColor.a = mAlpha;
				}			
				mLabel.color = mColor;
			}
		}
	}
	
	public UIFont font 
	{
		get 
		{	
			return mFont; 
		}
		set
		{
			if(mLabel == null)
			{
				return;
			}
			if (mFont != value)
			{
				mFont = value;				
				mLabel.bitmapFont = mFont;				
			}
		}
	}

	/// <summary>
	/// Acts only when the value changes, and the field is stored even if mRichLabel is null, so
	/// assigning the same info again later will not reapply it.
	/// </summary>
	protected ExUIFont currentFontInfo
	{
		set
		{
			if(mCurrentFontInfo != value)
			{
				mCurrentFontInfo = value;
				if(mRichLabel == null || mCurrentFontInfo == null)
				{
					return;
				}
				// Must follow the assignment above, because the underline check reads the new
				// mCurrentFontInfo.
				ResetUnderLabel();
				font = mCurrentFontInfo.mFont;				
				if(!mCurrentFontInfo.mDefaultColor)
				{
					color = mCurrentFontInfo.mFontColor;
				}		
				if(!mCurrentFontInfo.mDefaultAlpha)
				{
					mDefaultAlpha = false;
					alpha = mCurrentFontInfo.alpha;
				}
				else
				{
					mDefaultAlpha = true;
					alpha = mRichLabel.alpha;
				}
				if(mCurrentFontInfo.mIsOpenGradient)
				{
					mLabel.gradientTop = mCurrentFontInfo.mGradientUpColor;
					mLabel.gradientBottom = mCurrentFontInfo.mGradientDownColor;
					mLabel.applyGradient = true;
				}
				else
				{
					mLabel.applyGradient = false;
				}
				if(mCurrentFontInfo.mIsOutLineFlag)
				{
					mLabel.effectStyle = UILabel.Effect.Outline;
					mLabel.effectColor = mCurrentFontInfo.mOutLineColor;
					mLabel.effectDistance = new Vector2(mCurrentFontInfo.mOutLineWidth,mCurrentFontInfo.mOutLineWidth);
				}
				else
				{
					mLabel.effectStyle = UILabel.Effect.None;
				}
				// A size of zero or below means fall back to the label's default size.
				mLabel.fontSize = mCurrentFontInfo.mFontSize <= 0 ? mLabel.defaultFontSize : mCurrentFontInfo.mFontSize;
			}
		}

		get
		{
			return mCurrentFontInfo;
		}
	}
	
	protected override void UpdateDepth()
	{
		if(mLabel == null)
		{
			return;
		}
		// Cumulative: each call lifts the label one more depth step.
		mLabel.depth += 1;
	}
	
	protected override void OnExUIRSDestroy()
	{
		base.OnExUIRSDestroy ();

		mLabel = null;
		mFont = null;
		mCurrentFontStyle = null;		
		mCurrentFontInfo = null;
	}
	
	public override RSType GetRSType()
	{
		return RSType.RSType_Text;
	}
	
	/// <summary>
	/// mFont is nulled while the label keeps its bitmap font, so a later non-null font assignment
	/// is pushed to the label again.
	/// </summary>
	public override void Clear()
	{		
		base.Clear ();

		if(mLabel != null)
		{
			mLabel.text = string.Empty;
		}		
		mColor = Color.white;
		mFont = null;
		mCurrentFontStyle = null;	
		mMultiStyle = false;		
		mCurrentFontStyleIndex = 0;
		mCurrentInterval = 0;
		mIsPressed = false;
		mIsHover = false;
		mCurrentFontInfo = null;
		mDefaultAlpha = true;
		mAlpha = 1f;
	}
	
	/// <summary>
	/// Writes only to the label and leaves mAlpha untouched, so the alpha property neither reports
	/// nor compares against this value.
	/// </summary>
	public override void SetAlpha(float alpha)
	{	
		if (mLabel != null)
		{
			mLabel.alpha = alpha;
		}
	}
	
	/// <summary>
	/// More than one style enables frame cycling in FixedUpdate from frame 0; exactly one applies
	/// it statically; none keeps the current info. Any node color then overrides the style's color.
	/// </summary>
	protected override void OnRichNodeChange ()
	{
		mMultiStyle = false;	
		if((mStyle != null))
		{			
			if(mStyle.GetCount() > 1)
			{
				mMultiStyle = true;
				//首先用第一个
				mCurrentFontStyleIndex = 0;					
				mCurrentInterval = 0;
				mCurrentFontStyle = mStyle.GetFontStyle(mCurrentFontStyleIndex);
				if(mCurrentFontStyle != null && mCurrentFontStyle.GetFontInfo() != null)
				{
					currentFontInfo = mCurrentFontStyle.GetFontInfo();										
				}				
			}
			else if(mStyle.GetCount() == 1)
			{
				mCurrentFontStyleIndex = 0;
				mCurrentFontStyle = mStyle.GetFontStyle(mCurrentFontStyleIndex);
				if(mCurrentFontStyle != null)
				{
					ExUIFont fontInfo = mCurrentFontStyle.GetFontInfo();
					if(fontInfo != null)
					{
						currentFontInfo = fontInfo;
					}
				}
			}
		}		
		if(mFontColorInfo != null)
		{
			color = mFontColorInfo.color;			
		}
	}

	public override void OnMouseDown()
	{		
		mIsPressed = true;
		if(mCurrentFontStyle != null)
		{
			ExUIFont fontInfo = mCurrentFontStyle.GetPressFontInfo();
			if(fontInfo != null)
			{
				currentFontInfo = fontInfo;
			}
		}
	}

	/// <summary>
	/// When the node has its own color, only that color is reapplied and the font info chosen on
	/// press stays.
	/// </summary>
	public override void OnMouseUp()
	{
		mIsPressed = false;
		if(mCurrentFontStyle != null)
		{
			ExUIFont fontInfo = mCurrentFontStyle.GetFontInfo();
			if(mFontColorInfo == null && fontInfo != null)
			{
				currentFontInfo = fontInfo;
			}
			else if(mFontColorInfo != null)
			{
				color = mFontColorInfo.color;
			}
		}
	}

	/// <summary>
	/// Spreads hover to every run sharing this node's event info, so the segments of one link
	/// highlight together; this run may receive SetHover twice.
	/// </summary>
	void OnHover(bool isOver) 
	{
		SetHover (isOver);
		if (mRichLabel != null && mRichNode != null && mRichNode.mEventInfo != null) {
			List<ExUIRSBase> rsList = mRichLabel.GetRSListAtEvent(mRichNode.mEventInfo);
			for (int i = 0; i < rsList.Count; i++) {
				ExUIRSBase rsb = rsList[i];
				rsb.SetHover (isOver);
			}
		}
	}

	public override void SetHover(bool isHover)
	{
		mIsHover = isHover;
		if(isHover)
		{
			if(mCurrentFontStyle != null)
			{
				ExUIFont fontInfo = mCurrentFontStyle.GetHoverFontInfo();
				if(fontInfo != null)
				{
					currentFontInfo = fontInfo;
				}
			}
		}
		else
		{
			if(mCurrentFontStyle != null)
			{
				ExUIFont fontInfo = mCurrentFontStyle.GetFontInfo();
				if(mFontColorInfo == null && fontInfo != null)
				{
					currentFontInfo = fontInfo;
				}
				else if(mFontColorInfo != null)
				{
					color = mFontColorInfo.color;
				}
			}
		}
	}
	
	/// <summary>
	/// Removal assumes the text is exactly wrapped as "[u]...[/u]": "[u]abc[/u]" (length 10)
	/// becomes Substring(3, 3) = "abc". Adding the tag also turns on supportEncoding so the label
	/// parses it.
	/// </summary>
	protected void ResetUnderLabel()
	{
		if(mLabel == null)
		{
			return;
		}
		string strText = mLabel.text;
		
		if(mCurrentFontInfo == null || !mCurrentFontInfo.mUnderLine)
		{
			if(strText.Contains("[u]"))
			{
				int length = strText.Length;
				if(length >= 7)
				{
					mLabel.text = strText.Substring(3, length - 7);
				}
			}
		}
		else
		{
			if(!strText.Contains("[u]"))
			{
				mLabel.text = string.Format("[u]{0}[/u]", strText);
			}
			if(!mLabel.supportEncoding)
			{
				mLabel.supportEncoding = true;
			}
		}
	}
	
	void Start () 
	{	
	}
	
	/// <summary>
	/// Both checks use post-increment. With interval 2 the counter reads 0, 1, 2, so a switch
	/// happens every third tick; with 3 styles the index runs 0, 1, 2, 0. While pressed or hovered
	/// the index still advances but nothing is applied.
	/// </summary>
	void FixedUpdate () 
	{	
		if(mMultiStyle && mStyle != null)
		{
			if(mCurrentInterval++ >= mStyle.GetFrameInterval())
			{
				mCurrentInterval = 0;
				if(mCurrentFontStyleIndex++ >= mStyle.GetCount() - 1)
				{
					mCurrentFontStyleIndex = 0;
				}
				mCurrentFontStyle = mStyle.GetFontStyle(mCurrentFontStyleIndex);
				if(mCurrentFontStyle != null && mCurrentFontStyle.GetFontInfo() != null && !mIsHover && !mIsPressed)
				{				
					currentFontInfo = mCurrentFontStyle.GetFontInfo();					
				}
			}
		}
	}
	
	void Update () 
	{	
	}
}
