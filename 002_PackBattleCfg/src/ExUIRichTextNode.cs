/*
 * Represents one laid-out piece of a rich label: a run of text, an image, a style-animated run, a
 * font change, an event or a line break, chosen through mRichType and the Set methods. Nodes on a
 * line are chained through mLinePrev and mLineNext, and the linking methods keep both directions
 * in step. The node measures itself through ExUIRichCommon and its label's font, and supports a
 * per-node selection and a plain-text copy. It holds a counted reference on the raw node in
 * mRawRange, which SetRawRange takes and Free gives back.
 */
using UnityEngine;

public class ExUIRichTextNode
{
    public ExUIRichLabel mRichLabel;

    //text
    public string mText;

    public int mTagSequenceID;

    //record
    public bool mSelecrFlag = false;

    /// <summary>
    /// Selection start in characters, set by SetSelect; ClearSelect resets it to -1 and
    /// mSelCharCount to 0.
    /// </summary>
    public int mSelStartCharIndex;

    public int mSelCharCount;

    public int mLineInterval;

    //offset 
    public int mSelectOffsetX;

    //select 
    public int mSelectWidth;

    public int mDefaultColor = 0;

    // over
    public bool mIsHover = false;

    //node Type
    public ExUIRichType mRichType;

    public int mNodeHeight;

    public int mNodeWidth;

    public int mMaxInterval;

    public int mInterval;

    public int mFrameCount;

    public int mFrameIndex;

    /// <summary>
    /// Current frame of the style animation as ActiveStyle advances it. It is -1 after Init until
    /// the first step brings it into range.
    /// </summary>
    public int mSetFrameIndex;

    public ExUIRichTextNode mLinePrev;

    public ExUIRichTextNode mLineNext;

    /// <summary>
    /// mTextLen and mCharLength move together in the shown setters: they hold the text length for
    /// text nodes and 1 for images and events.
    /// </summary>
    public int mTextLen;

    public int mCharLength;

    public ExUIRichStyle mStyleInfo;

    public ExUIRichEvent mEventInfo;

    public ExUIRichFont mFontInfo;

    public string mImageSmybol;

    public ExUIRichRawRange mRawRange;

    public ExUIRichImageTypeSet mImageTypeSet;

    public int mRealImgWidth;

    public int mRealImgHeight;

    public int mSInterval;

    public int mSIntervalIndex;

    public int mSFrameCount;

    public int mSFrameIndex;

    public int mSCyclePlayTime;

    public int mSCycleIndex;

    //  X
    public int mNodeX;

    //  Y
    public int mNodeY;

    //  X
    public int mOffsetX;

    //isDefaultFont
    public bool mIsDefaultFont;

    /// <summary>
    /// Only the raw range is created here. Init must run to set the other counters, including
    /// mSetFrameIndex to -1.
    /// </summary>
    public ExUIRichTextNode()
    {
        mRawRange = new ExUIRichRawRange();
    }

    public void Init()
    {
        mInterval = 0;
        mMaxInterval = 0;
        mFrameCount = 0;
        mFrameIndex = 0;
        mRichLabel = null;
        mTagSequenceID = 0;
        mNodeX = 0;
        mNodeY = 0;
        mRawRange.mRawNode = null;
        mText = string.Empty;
        mLineInterval = 0;
        mImageTypeSet = ExUIRichImageTypeSet.ImageTypeSet_Default;
        mRealImgWidth = 0;
        mRealImgHeight = 0;
        mSInterval = 0;
        mSIntervalIndex = 0;
        mSFrameCount = 0;
        mSFrameIndex = 0;
        mSCyclePlayTime = 0;
        mSCycleIndex = 0;
        mSetFrameIndex = -1;
        mIsDefaultFont = false;
    }

    /// <summary>
    /// Gives back the counted reference taken by SetRawRange and frees the raw node once no holders
    /// remain. It then unlinks this node from both neighbours so they no longer point at it.
    /// </summary>
    public void Free()
    {
        mStyleInfo = null;
        mFontInfo = null;
        mRichLabel = null;
        if (mRawRange.mRawNode != null)
        {
            mRawRange.mRawNode.ReleaseRef();
            if (mRawRange.mRawNode.GetRefCount() <= 0)
            {
                mRawRange.mRawNode.Free();
                mRawRange.mRawNode = null;
            }
            mRawRange = new ExUIRichRawRange();
        }

        mEventInfo = null;

        mImageSmybol = null;

        mFrameCount = 0;
        mFrameIndex = 0;

        mInterval = 0;

        if (mLineNext != null)
        {
            mLineNext.LinkPrevNode(null);
            mLineNext = null;
        }
        if (mLinePrev != null)
        {
            mLinePrev.LinkNextNode(null);
            mLinePrev = null;
        }

        if (mText != null)
        {
            mText = string.Empty;
        }
    }

    public void Activate()
    {
        ActiveImg();
        ActiveStyle();
    }

    public void ActiveImg()
    {
        if (mImageSmybol == null || mImageSmybol.Length < 1)
        {
            return;
        }
    }

    /// <summary>
    /// Steps the style animation once per call, using the counters that SetStyle copied. The frame
    /// cursor it moves is mSetFrameIndex, not mSFrameIndex.
    /// </summary>
    public void ActiveStyle()
    {
        if (mStyleInfo == null)
        {
            return;
        }

        mStyleInfo.ControlPlay(ref mSIntervalIndex, ref mSInterval, ref mSetFrameIndex, ref mSFrameCount, ref mSCycleIndex, ref mSCyclePlayTime);
    }

    /// <summary>
    /// Stores at most text.Length characters: "abc" with length 5 keeps "abc" and sets both lengths
    /// to 3. A length of 0 or less leaves the node empty.
    /// </summary>
    public void SetText(string text, int nTextLen)
    {
        FreeText();
        if (nTextLen <= 0)
        {
            return;
        }

        nTextLen = text.Length >= nTextLen ? nTextLen : text.Length;

        mText = text.Substring(0, nTextLen);
        if (mText == null || mText.Length < 1)
        {
            return;
        }

        mTextLen = nTextLen;
        mCharLength = nTextLen;
    }

    /// <summary>
    /// The image takes the given width and height and counts as one character for selection and
    /// copy.
    /// </summary>
    public void SetImage(string imgSmybol, int nImgWidth, int nImgHeiht)
    {
        FreeText();

        mImageSmybol = imgSmybol;

        mRichType = ExUIRichType.ExUIRichTypeImage;

        mFrameCount = 0;
        mFrameIndex = 0;

        mNodeWidth = nImgWidth;
        mNodeHeight = nImgHeiht;

        if (mImageSmybol != null && mImageSmybol.Length > 0 && nImgWidth != 0 && nImgHeiht == 0)
        {
        }

        mTextLen = 1;
        mCharLength = 1;
    }

    /// <summary>
    /// The line interval is added to the height, and a negative interval becomes 0. Example: height
    /// 20 and interval 4 give mNodeHeight 24.
    /// </summary>
    public void SetRect(int nNodeWidth, int nNodeHeight, int nLineInterval)
    {
        if (nLineInterval < 0)
        {
            nLineInterval = 0;
        }

        mNodeWidth = nNodeWidth;
        mNodeHeight = nNodeHeight + nLineInterval;

        mLineInterval = nLineInterval;
    }

    /// <summary>
    /// Copies frame count, interval and cycle count from the style and restarts the counters. A
    /// null style clears mStyleInfo but keeps the current mRichType.
    /// </summary>
    public void SetStyle(ExUIRichStyle styleNode)
    {
        mStyleInfo = styleNode;
        if (styleNode != null)
        {
            mStyleInfo = styleNode;

            mSFrameCount = mStyleInfo.GetCount();
            mSFrameIndex = 0;
            mSIntervalIndex = 0;
            mSCycleIndex = 0;
            mSInterval = mStyleInfo.GetFrameInterval();
            mSCyclePlayTime = mStyleInfo.GetCyclePlayTimes();
            mRichType = ExUIRichType.ExUIRichTypeStyle;
        }
    }

    public void SetFont(ExUIRichFont paramFont)
    {
        if (paramFont == null)
        {
            if (mFontInfo != null)
            {
                mFontInfo = null;
            }
            return;
        }
        mFontInfo = paramFont;
        mRichType = ExUIRichType.ExUIRichTypeFont;
    }

    /// <summary>
    /// An event node counts as one character, and mRichType is left unchanged.
    /// </summary>
    public void SetEvent(ExUIRichEvent eventInfo)
    {
        if (eventInfo == null)
        {
            if (mEventInfo != null)
            {
                mEventInfo = null;
            }
            return;
        }

        mTextLen = 1;
        mEventInfo = eventInfo;

        mCharLength = 1;
    }

    public void SetInterval(int nInterval)
    {
        mMaxInterval = nInterval;
    }

    public void SetHover(bool isHover)
    {
        mIsHover = isHover;
    }

    public ExUIRichEvent GetEvent()
    {
        return mEventInfo;
    }

    public ExUIRichType GetRichType()
    {
        return mRichType;
    }

    /// <summary>
    /// Also points the new neighbour back at this node; a previous neighbour is not unlinked.
    /// </summary>
    public void LinkNextNode(ExUIRichTextNode nextNode)
    {
        mLineNext = nextNode;
        if (nextNode != null)
        {
            nextNode.mLinePrev = this;
        }
    }

    public void LinkPrevNode(ExUIRichTextNode prevNode)
    {
        mLinePrev = prevNode;
        if (prevNode != null)
        {
            prevNode.mLineNext = this;
        }
    }

    /// <summary>
    /// Takes a counted reference on the raw node, which Free releases again.
    /// </summary>
    public void SetRawRange(ExUIRichRawRange rawRange)
    {
        mRawRange = rawRange;
        if (mRawRange.mRawNode != null)
        {
            mRawRange.mRawNode.AddRef();
        }
    }

    public void ClearRawRange()
    {
        mRawRange.mRawNode = null;
        mRawRange.mTagStart = 0;
        mRawRange.mTagLength = 0;
        mRawRange.mValueStart = 0;
        mRawRange.mTagLength = 0;
    }

    public int GetTextLen()
    {
        return mTextLen;
    }

    public int GetCharLength()
    {
        return mCharLength;
    }

    /// <summary>
    /// Returns the smaller of nLeftCharLength and mTextLen, or 0 for empty text or when no
    /// characters are left.
    /// </summary>
    public int GetTextLen(int nLeftCharLength)
    {
        if (nLeftCharLength <= 0)
        {
            return 0;
        }
        if (mText == null || mText.Length < 1)
        {
            return 0;
        }

        if (nLeftCharLength < mTextLen)
        {
            return (nLeftCharLength);
        }
        return (mTextLen);
    }

    /// <summary>
    /// Returns nCharCountLeft only when it fits in nTextLen, and 0 otherwise. With nTextLen 5, a
    /// request of 3 gives 3 and a request of 7 gives 0.
    /// </summary>
    public int GetTextLen(string text, int nTextLen, int nCharCountLeft)
    {
        if (nCharCountLeft <= 0 || text == null || text.Length < 1)
        {
            return 0;
        }

        if (nCharCountLeft <= nTextLen)
        {
            return (nCharCountLeft);
        }

        return 0;
    }

    /// <summary>
    /// Clamps a character range to the text. A negative start shortens the count: start -2 with
    /// count 5 becomes start 0 with count 3. The result is then at most nTextLen minus the start,
    /// so nTextLen 10, start 4 and count 8 give 6.
    /// </summary>
    public int GetTextLen(string text, int nTextLen, int nCharStartIndex, int nCharCountLeft)
    {
        if (nCharStartIndex < 0)
        {
            nCharCountLeft += nCharStartIndex;
            nCharStartIndex = 0;
        }

        if (nCharCountLeft <= 0 || string.IsNullOrEmpty(text))
        {
            return 0;
        }

        int nCountLeft = nTextLen - nCharStartIndex;
        if (nCharCountLeft <= nCountLeft)
        {
            return nCharCountLeft;
        }

        return nCountLeft;
    }

    /// <summary>
    /// Width in pixels of a character range. Event and image nodes are one indivisible unit, so
    /// their whole width counts when the range covers index 0, and nothing otherwise.
    /// </summary>
    public int GetCharWidth(int nStartCharIndex, int nCharCount)
    {
        if (mRichLabel == null)
        {
            return 0;
        }

        if (nCharCount <= 0)
        {
            return 0;
        }

        int nEndCharIndex = nStartCharIndex + nCharCount - 1;

        if (mEventInfo != null)
        {
            if (nStartCharIndex <= 0 && nEndCharIndex >= 0)
            {
                return (mNodeWidth);
            }
            return 0;
        }
        switch (mRichType)
        {
            case ExUIRichType.ExUIRichTypeNewLine:
                {
                    return 0;
                }
            case ExUIRichType.ExUIRichTypeImage:
                {
                    if (nStartCharIndex <= 0 && nEndCharIndex >= 0)
                    {
                        return (mNodeWidth);
                    }
                    return 0;
                }
            default:
                {
                    if (mText == null || mText.Length < 1)
                    {
                        return 0;
                    }

                    // The font comes from the style or font info, falling back to the label's
                    // font.
                    UIFont pFont = ExUIRichCommon.GetFontInfo(mStyleInfo, mFontInfo, 0);
                    if (pFont == null)
                    {
                        pFont = mRichLabel.font;
                    }
                    // Example: text "hello", start 2, count 2. nOffset is 2, the remainder is
                    // "llo", and nCount is 2, so the width of "ll" is measured.
                    int nOffset = GetTextLen(mText, mTextLen, 0, nStartCharIndex);
                    int nCount = GetTextLen(mText.Substring(nOffset), mTextLen - nOffset, 0, nCharCount);
                    return ExUIRichCommon.GetStringWidth(mText.Substring(nOffset), nCount, pFont);
                }
        }
    }

    /// <summary>
    /// Clamps the selection to the node's characters and caches its pixel offset and width. An
    /// invalid start or a non-positive length clears the selection. Example: with 5 characters,
    /// start 3 and length 10 select 2 characters and return 2.
    /// </summary>
    public int SetSelect(int nSelCharStart, int nSelLength)
    {
        int nCharCount = GetCharLength();
        if (nSelCharStart < 0 || nSelCharStart > (nCharCount - 1) || nSelLength <= 0)
        {
            ClearSelect();
            return 0;
        }

        nCharCount -= nSelCharStart;
        mSelStartCharIndex = nSelCharStart;

        if (nSelLength > nCharCount)
        {
            nSelLength = nCharCount;
        }

        mSelCharCount = nSelLength;
        mSelecrFlag = true;
        mSelectOffsetX = GetCharWidth(0, nSelCharStart);
        mSelectWidth = GetCharWidth(nSelCharStart, mSelCharCount);

        return (mSelCharCount);
    }

    public void ClearSelect()
    {
        mSelecrFlag = false;
        mSelStartCharIndex = -1;
        mSelCharCount = 0;
    }

    /// <summary>
    /// Copies up to nCharLength characters from nStartCharIndex, limited by nMaxCopyLen. It returns
    /// the copied count, which is also put in nRetCopyLen; a null strRetCopyTo copies nothing.
    /// </summary>
    public int Copy(int nStartCharIndex, int nCharLength, ref string strRetCopyTo, int nMaxCopyLen, ref int nRetCopyLen)
    {
        int nCopyedLen = 0;

        int nCharCount = GetCharLength();

        nRetCopyLen = 0;

        if (nStartCharIndex < 0 || nStartCharIndex > (nCharCount - 1) || nCharLength <= 0)
        {
            return 0;
        }

        if (strRetCopyTo == null || nMaxCopyLen <= 0)
        {
            return 0;
        }

        nCharCount -= nStartCharIndex;
        if (nCharLength > nCharCount)
        {
            nCharLength = nCharCount;
        }

        int i = 0;
        int nOffset = 0;

        // An image copies as a single space, replacing strRetCopyTo.
        if (mRichType == ExUIRichType.ExUIRichTypeImage)
        {
            strRetCopyTo = " ";
            nCopyedLen = 1;
            nRetCopyLen = 1;
            return nCopyedLen;
        }
        // An event node copies its whole text up to nMaxCopyLen, whatever start and length were
        // asked for, and also replaces strRetCopyTo.
        if (mEventInfo != null)
        {
            nRetCopyLen = mText.Length;
            if (nRetCopyLen > nMaxCopyLen)
            {
                nRetCopyLen = nMaxCopyLen;
            }
            strRetCopyTo = mText.Substring(0, nRetCopyLen);
            nCopyedLen = nRetCopyLen;
            return nCopyedLen;
        }

        // When mTextLen equals the char length, as the setters keep it, this loop ends with
        // nOffset equal to nStartCharIndex.
        for (i = 0; i < mTextLen; ++i)
        {
            if ((i) == nStartCharIndex)
            {
                break;
            }
            ++nOffset;
        }

        string str = mText.Substring(nOffset);
        int nLeft = mTextLen - nOffset;

        int index = 0;
        for (i = 0; i < nLeft && index < nMaxCopyLen; ++i)
        {
            if (nCharLength == nCopyedLen)
            {
                break;
            }
            // Text nodes append to whatever strRetCopyTo already holds, unlike the image and event
            // cases.
            strRetCopyTo += (str[i]);
            ++nCopyedLen;
            ++index;
        }

        nRetCopyLen = index;
        return nCopyedLen;
    }

    public int CopyRich(int nStartCharIndex, int nCharLength, ref string strRetCopyTo, int nMaxCopyLen, ref int nRetCopyLen)
    {
        return 0;
    }

    /// <summary>
    /// Returns the character code, or 0 for empty text or an index outside 0 to mTextLen - 1.
    /// </summary>
    public int GetChar(int nCharIndex)
    {
        if (mText == null || mText.Length < 1)
        {
            return 0;
        }
        if (nCharIndex < 0 || nCharIndex > mTextLen - 1)
        {
            return 0;
        }

        return mText[nCharIndex];
    }

    /// <summary>
    /// True when the node's text starts with a line break.
    /// </summary>
    public bool isBackUp()
    {
        if (mText == null || mText.Length < 1)
        {
            return false;
        }
        if (mText[0] == '\n')
            return true;

        return false;
    }

    public ExUIRichRawRange GetRawRange()
    {
        return mRawRange;
    }


    public string GetText()
    {
        return mText;
    }

    //set default font
    public void SetIsDefaultFont(bool isDefaultFont)
    {
        mIsDefaultFont = isDefaultFont;
    }

    public void SetImageTypeSet(ExUIRichImageTypeSet imgTypeSet, int nRealImgWidth, int nRealImgHeight)
    {
        mImageTypeSet = imgTypeSet;
        mRealImgWidth = nRealImgWidth;
        mRealImgHeight = nRealImgHeight;
    }

    public void SetImgSetFrameIndex(int nSetFrameIndex)
    {
        mSetFrameIndex = nSetFrameIndex;
    }

    /// <summary>
    /// Leaves the string empty and both lengths at 0; all other node data is kept.
    /// </summary>
    protected void FreeText()
    {
        if (mText != null && mText.Length > 0)
        {
            mText = string.Empty;
        }
        mTextLen = 0;
        mCharLength = 0;
    }
}
