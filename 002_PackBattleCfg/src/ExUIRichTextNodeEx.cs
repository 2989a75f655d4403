/*
 * Holds one piece of a rich-text line: its text or image data, a cached pixel size and a
 * highlighted selection range. Init resets the node through Free and Clear and sets its type.
 * SetText, SetImage and SetRichEvent then fill in the content and mCharLen, the count of
 * displayable characters; image, event and newline nodes count as one character. SetText resets
 * mCharLen, so calling it after SetImage or SetRichEvent replaces their count of 1. GetWidth and
 * GetHeight compute the size on first use and cache it in mWidth and mHeight. SetSelect and Copy
 * take character positions checked against mCharLen.
 */
using UnityEngine;

public class ExUIRichTextNodeEx
{	
	public string mText = null;		       // 富文本节点文本内容 	 	

	public int mTextLen;			       // 文本长度 UTF8格式 	

	public int mCharLen;			       // 文本字符串里面有几个ascii字符,即能在显示出来的字符数目 

	public ExUIRichType mRichType;         // 富文本类型 

	public ExUIRichFont mRichFont = null;   // 富文本字体 	 

	public ExUIRichStyle mRichStyle = null;  // 富文本样式 	 

	public ExUIRichEvent mRichEvent = null;  //  富文本事件

	public ExUIRichRawInfo mRichRawInfo = null;  // 富文本的原始数据信息 	 

	public string mImageSmybol;			  // 富文本里要显示的图片路径	
	public int mImgWidth;				  // 图片的宽度 

	public int mImgHeight;				 // 图片的高度 

	public int mFrameCount;              // 动画图片帧数，设为0表示静态图 

	public int mFrameInterval;           // 动画间隔, 单位0.01秒, 100为一秒

	public int mSetFrameIndex;          // 画面定格之后的那帧数

	public ExUIRichImageTypeSet mImageTypeSet; // 图片样式

	/// <summary>
	/// Cached pixel width. While it is 0, GetWidth measures again and stores the result here. Clear
	/// and ClearText reset it to 0.
	/// </summary>
	public int mWidth;

	public int mHeight;
	
	public ExUIAlign mAlgin;  //  富文本的对齐方式

	public string mLocation = null;  // 本行文字所在的路径位置

	public int mOffsetX;  // 节点文本在整行文本的偏移量

	public bool mIsDefaultFont;  // 是否是默认字体格式

	/** 高亮选中
	 */
	public int mSelStartCharIndex;  // 被选中的文字开始index

	public int mSelCharCount;   // 被选中的文字个数

	public bool mSelectFlag;    // 是否正在被选中

	public int mSelectOffsetX;  // 被选中区域的左上角对相对行左上交的偏移量

	public int mSelectWidth;    // 被选中的宽度							

	public ExUIRichTextNodeEx( ){}

	/// <summary>
	/// Always returns true. It calls Free first, so a reused node drops its text, font, style,
	/// event and raw info before it takes the new type.
	/// </summary>
	public bool Init(ExUIRichType richType) 
	{
		Free();
		mRichType = richType;
		return true;
	}

	public void Free( ) 
	{
		Clear();
	}

	public void Clear( ) 
	{
		ClearText();
		if( mRichFont != null )
		{
			mRichFont = null;
		}
		if( mRichStyle != null )
		{
			mRichStyle = null;
		}
		if( mRichEvent != null )
		{
			mRichEvent = null;
		}
		if( mRichRawInfo != null )
		{
			mRichRawInfo = null;
		}
		mWidth = 0;
		mHeight = 0;
	}

	/// <summary>
	/// Null or empty text leaves the node cleared, with mText null and every length 0. nTextLen is
	/// stored as given. mCharLen is text.Length, except for a newline node, where it is 1 whatever
	/// the text; a two-character text still gives 1.
	/// </summary>
	public void SetText(string text, int nTextLen) 
	{
		ClearText();
		if( text == null || text.Length < 1 )
		{
			return;
		}
		mText = text;
		mTextLen = nTextLen;
		if( mRichType == ExUIRichType.ExUIRichTypeNewLine )
		{
			mCharLen = 1;
		}
		else
		{
			mCharLen = text.Length;
		}
	}

	/// <summary>
	/// Passing null leaves mRichFont null. Otherwise the node keeps the passed reference.
	/// </summary>
	public void SetRichFont(ExUIRichFont richFont) 
	{
		if( mRichFont != null )
		{
			mRichFont = null;
		}
		if( richFont == null )
		{
			return;
		}
		mRichFont = richFont;
		if( mRichFont == null )
		{
			return;
		}
		mRichFont.Init(ExUIAlign.ExUIAlign_AtCenter);
		mRichFont.Copy(ref richFont);
	}

	public void SetRichStyle(ExUIRichStyle richStyle) 
	{
		if( mRichStyle != null )
		{
			mRichStyle = null;
		}
		if( richStyle == null )
		{
			return;
		}
		mRichStyle = richStyle;
	}

	/// <summary>
	/// A non-null event makes the node count as one character, so selection and copy handle the
	/// whole label as a unit. A null event only clears the reference and leaves mCharLen unchanged.
	/// </summary>
	public void SetRichEvent(ExUIRichEvent richEvent) 
	{
		if( mRichEvent != null )
		{
			mRichEvent = null;
		}
		if( richEvent == null )
		{
			return;
		}

		mRichEvent = richEvent;
		if( mRichEvent == null )
		{
			return;
		}
		mCharLen = 1;
	}

	/// <summary>
	/// Creates the raw-info holder on first use and overwrites its four positions on later calls.
	/// Clear drops it, so the next call allocates a new one.
	/// </summary>
	public void SetRichRawInfo(int nTagStart, int nTagLength, int nValueStart, int nValueLength) 
	{
		if( mRichRawInfo == null )
		{
			mRichRawInfo = new ExUIRichRawInfo();
		}
		mRichRawInfo.mTagStart = nTagStart;
		mRichRawInfo.mTagLength = nTagLength;
		mRichRawInfo.mValueStart = nValueStart;
		mRichRawInfo.mValueLength = nValueLength;
	}

	public void SetLocation(string location)
	{
		// Null or empty input stores string.Empty rather than null.
		mLocation = string.Empty;
		if( location == null || location.Length < 1 )
		{
			return;
		}
		mLocation = location;
	}


	/// <summary>
	/// Does not touch mWidth or mHeight. GetWidth and GetHeight read mImgWidth and mImgHeight only
	/// while their cached values are 0.
	/// </summary>
	public void SetImage(string imgPath, int nImgWidth, int nImgHeight, int nFrameInterval) 
	{
		mImageSmybol   = imgPath;
		mImgWidth   = nImgWidth;
		mImgHeight  = nImgHeight;
		mFrameInterval  = nFrameInterval;
		mCharLen = 1;
	}


	public string GetText() { return null; }

	public string GetRichText( ) { return null; }

	/// <summary>
	/// Clamps a character count to what is left of the text. A negative start moves into the count:
	/// start -2 with count 5 becomes start 0 with count 3. The result is then min(count, nTextLen -
	/// start); for example, nTextLen 10, start 4 and count 8 give 6. It returns 0 when the count is
	/// not positive, textIndex is -1 or textIndex is past mText. mText must be non-null whenever
	/// the count is positive.
	/// </summary>
	public int GetTextLen( int textIndex, int nTextLen, int nCharStartIndex, int nCharCountLeft ) 
	{
		if( nCharStartIndex < 0 )
		{
			nCharCountLeft = nCharCountLeft + nCharStartIndex;
			nCharStartIndex = 0;
		}
		if( nCharCountLeft <= 0 || textIndex == -1 || textIndex >= mText.Length )
		{
			return 0;
		}
		int nTextLeft = nTextLen - nCharStartIndex;
		if( nCharCountLeft <= nTextLeft ) 
		{
			return nCharCountLeft;
		}
		return nTextLeft;
	}

	public int GetTextLen() { return mTextLen; }
	public int GetCharLen() { return mCharLen; }  

	/// <summary>
	/// Returns the cached height when it is positive. Otherwise an image node uses mImgHeight, and
	/// any other node uses the defaultSize of the font that GetFontInfo picks for nFrameIndex. With
	/// no font the result stays 0 and is looked up again on the next call.
	/// </summary>
	public int GetHeight( int nFrameIndex )
	{
		if( mHeight > 0 )
		{
			return mHeight;
		}
		if( mRichType == ExUIRichType.ExUIRichTypeImage )
		{
			mHeight = mImgHeight;
			return mHeight;
		}
		UIFont font = ExUIRichCommon.GetFontInfo( mRichStyle, mRichFont, nFrameIndex );
		if( font != null )
		{
			mHeight = font.defaultSize;
		}			
		return mHeight;
	}

	/// <summary>
	/// Returns the pixel width of nCharCount characters starting at nStartCharIndex. Event and
	/// image nodes are a single character. Any range that covers index 0 gets the whole cached
	/// mWidth: start 0 with count 1 returns mWidth, and start 1 returns 0. That width is 0 until
	/// GetWidth has run.
	/// </summary>
	public int GetCharWidth ( int nStartCharIndex, int nCharCount ) 
	{
		if( nCharCount <= 0 ) 
		{
			return 0;
		}
		int nEndCharIndex = nStartCharIndex + nCharCount - 1;
		if( mRichEvent != null ) 
		{
			if( nStartCharIndex <= 0 && nEndCharIndex >= 0 ) 
			{
				return mWidth;
			}
			return 0;
		}

		switch( mRichType )
		{
			case ExUIRichType.ExUIRichTypeNewLine:	// 换行符号不需要显示 
				return 0;
			
			case ExUIRichType.ExUIRichTypeImage:
				if( nStartCharIndex <= 0 && nEndCharIndex >= 0 ) 
				{
					return mWidth;
				}
				return 0;

			default:			
				if( mText == null || mText.Length < 1 ) 
				{
					return 0;
				}

				
				// The font lookup here always uses frame 0, while GetWidth and GetHeight pass a
				// frame index.
				UIFont font = ExUIRichCommon.GetFontInfo( mRichStyle, mRichFont, 0 );
				
				// This is min(nStartCharIndex, mTextLen), which keeps Substring in range. For
				// example, start 12 on 10 characters gives 10. The measured span runs from there
				// for nCharCount characters, limited to the end of mText.
				int startIndex = GetTextLen( 0, mTextLen, 0, nStartCharIndex );
				int nCount = GetTextLen( 0, mText.Length, startIndex, nCharCount );
				return ExUIRichCommon.GetStringWidth( mText.Substring( startIndex, nCount ), nCount, font );
		}
	}



	/// <summary>
	/// Cached in the same way as GetHeight. An image node takes mImgWidth. Other nodes measure all
	/// of mText, with mTextLen as its length, using the font for nFrameIndex. A missing font leaves
	/// the width at 0.
	/// </summary>
	public int GetWidth( int nFrameIndex )
	{
		if( mWidth > 0 )
		{
			return mWidth;
		}
		if( mRichType == ExUIRichType.ExUIRichTypeImage )
		{
			mWidth = mImgWidth;
			return mWidth;
		}
		UIFont font = ExUIRichCommon.GetFontInfo( mRichStyle, mRichFont, nFrameIndex );
		if( font != null )
		{
			mWidth = ExUIRichCommon.GetStringWidth( mText, mTextLen, font );
		}
		return mWidth;
	}

	// 剪切一个字符
	public bool CutChar()
	{
		return false;
	}


	// 设置被选中的字符范围
	public int SetSelect( int nSelCharStart, int nSelLength) 
	{
		int nLen = GetCharLen();
		if( nSelCharStart < 0 || nSelCharStart > nLen - 1 || nSelLength <= 0 )
		{
			ClearSelect();
			return 0;
		}
		nLen = nLen - nSelCharStart;
		mSelStartCharIndex = nSelCharStart;
		if( nSelLength > nLen ) 
		{
			nSelLength = nLen;
		}
		mSelCharCount = nSelLength;
		mSelectFlag = true;
		// The offset is the width of the characters before the selection, measured from the start
		// of the node.
		mSelectOffsetX = GetCharWidth( 0, nSelCharStart );
		mSelectWidth = GetCharWidth( nSelCharStart, mSelCharCount );
		return mSelCharCount;
	}

	/// <summary>
	/// Copies up to nCharLength characters from nStartCharIndex and returns how many characters
	/// were taken. nRetCopylen receives the number of string characters written. An image node
	/// replaces strRetCopyTo with a single space. An event node replaces it with mText cut to
	/// nMaxCopylen and returns the clipped character count. A text node appends to what
	/// strRetCopyTo already holds.
	/// </summary>
	public int Copy(int nStartCharIndex, int nCharLength, ref string strRetCopyTo, int nMaxCopylen, ref int nRetCopylen) 
	{	
		int nRet = 0;
		int nLen = GetCharLen();
		nRetCopylen = 0;
		if( nStartCharIndex < 0 || nStartCharIndex > nLen - 1 || nCharLength <= 0 )
		{
			return 0;
		}
		if( mText == null || mText.Length < 1 )
		{
			return 0;
		}
		if( strRetCopyTo == null || nMaxCopylen <= 0 )
		{
			return 0;
		}
		nLen = nLen - nStartCharIndex;
		if( nCharLength > nLen ) 
		{
			nCharLength = nLen;
		}
		int nCharIndex = 0;
		int nTextIndex = 0;

		if ( mRichType == ExUIRichType.ExUIRichTypeImage) 
		{
			strRetCopyTo = " ";
			nRet = 1;
			nRetCopylen = 1;
			return nRet;
		}

		if( mRichEvent != null ) 
		{
			nRetCopylen = mText.Length;
			if( nRetCopylen > nMaxCopylen) 
			{
				nRetCopylen = nMaxCopylen;
			}
			strRetCopyTo = mText.Substring( 0, nRetCopylen );			
			nRet = nRetCopylen;
			return nLen;
		}
		
		int nPos;
		// The text index advances once per character. It ends equal to nStartCharIndex, or at
		// mTextLen if that comes first.
		for( nPos = 0; nPos < mTextLen; nPos++ ) 
		{
			if( nCharIndex == nStartCharIndex ) 
			{
				break;
			}
			nCharIndex++;
			nTextIndex++;
		}
		
		int nTextLen = mTextLen - nTextIndex;
		int nCopyLen = 0;
		nLen = 0;
		// Stops at the requested length, at nMaxCopylen or at the end of the text. For "hello"
		// with start 1, length 3 and max 10, it appends "ell" and returns 3.
		for( int nI = 0; nI < nTextLen && nCopyLen < nMaxCopylen; nI++ ) 
		{
			if( nCharLength == nLen ) 
			{
				break;
			}
			strRetCopyTo += mText[nTextIndex + nI];
			nCopyLen++;
			nLen++;
		}
		nRetCopylen = nCopyLen;
		return nLen;
	}


	public int CopyRich(int nStartCharIndex, int nCharLength, ref string strRetCopyTo, int nMaxCopyLen, ref int nRetCopyLen) 
	{		
		return -1;
	} 
	
	/// <summary>
	/// Resets the text, lengths and cached size together, so the next GetWidth or GetHeight
	/// measures again. Selection fields are left as they are.
	/// </summary>
	protected void ClearText() 
	{
		if( mText != null )
		{
			mText = null;
		}
		mTextLen = 0;
		mWidth = 0;
		mHeight = 0;
		mCharLen = 0;
	}

	public  void ClearSelect() 
	{
		mSelectFlag = false;
		mSelStartCharIndex = -1;
		mSelCharCount = 0;
	}
}
