/*
 * Turns a tagged markup string into an ordered list of ExUIRichTextNodeEx nodes: text runs, line
 * breaks and images, each carrying the alignment, location, font, style and event of the tags
 * around it. ParseRichText(string) walks the text through the indexed ParseRichText, which
 * classifies the token at the cursor with GetNextRichType and hands it to a tag parser. Each tag
 * parser locates its header and matching close tag with GetTag, checks the span with
 * InspectLicity, then recursively parses its contents with a modified parameter copy. All helpers
 * read the shared mRichText, which holds the source only while a parse runs.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// State lives in fields, so one instance parses one string at a time and each new parse replaces
/// the previous node list.
/// </summary>
public class ExUIRichParser
{
    /// <summary>
    /// Source being parsed; set at the start of ParseRichText(string) and reset to empty when it
    /// finishes, so GetNextRichType returns ExUIRichTypeNull outside a parse.
    /// </summary>
    private string mRichText = null;
    /// <summary>
    /// Copy of the last input, stored only while mCacheRawFlag is set; mRawTextLen holds its
    /// length.
    /// </summary>
    private string mRawText = null;
    private int mRawTextLen = 0;

    private string mShowText = null;
    /// <summary>
    /// False until Init runs; while false, ParseRichText(string) neither caches the raw text nor
    /// fills the whole-text raw range.
    /// </summary>
    private bool mCacheRawFlag;

    public bool mEditMode = false;

    /// <summary>
    /// Font used by font tags that are not nested inside another font tag.
    /// </summary>
    public UIFont mFont = null;
    public UIFont mHoverFont = null;
    /// <summary>
    /// Alignment every top-level segment starts with; an align tag overrides it for its contents.
    /// </summary>
    public ExUIAlign mAlign = ExUIAlign.ExUIAlign_AtDefault;
    public int mMaxCharCount;

    /// <summary>
    /// Nodes are appended in source order as the recursive parse reaches them; tags themselves add
    /// no node, only the text, line breaks and images inside them do.
    /// </summary>
    private List<ExUIRichTextNodeEx> mRichTextList = new List<ExUIRichTextNodeEx>();     //富文本内容

    public ExUIRichParser()
    {
    }

    /// <summary>
    /// Resets parser state, turns on raw caching and sets mMaxCharCount to int.MaxValue.
    /// </summary>
    public void Init()
    {
        mRawText = string.Empty;
        mCacheRawFlag = true;
        mEditMode = false;
        mMaxCharCount = int.MaxValue;

        mRichText = string.Empty;
        mRawTextLen = 0;
    }

    /// <summary>
    /// Empties the node list and cached raw text; ParseRichText(string) calls it first, so the
    /// previous result is discarded even when the new input is rejected.
    /// </summary>
    public void Free()
    {
        mRichTextList.Clear();
        if (mRawText != null)
        {
            mRawText = string.Empty;
        }
    }

    //判断富文本是否可以认为是一个单一的文本结点
    public bool IsSingleTextNode()
    {
        // Line-break nodes are ignored; the first other node is the reference, and every other
        // non-newline node must match its font, event, style and type as compared with !=. An
        // empty list, a single node or a list of only line breaks counts as single.
        if (mRichTextList.Count <= 1)
        {
            return true;
        }

        int nStandardIndex = -1;
        for (int i = 0; i < mRichTextList.Count; i++)
        {
            ExUIRichTextNodeEx richTextNode = mRichTextList[i];
            if (richTextNode.mRichType != ExUIRichType.ExUIRichTypeNewLine)
            {
                nStandardIndex = i;
                break;
            }
        }
        // Only line breaks were found, so there is nothing to compare.
        if (nStandardIndex == -1)
        {
            return true;
        }
        ExUIRichTextNodeEx standardRichTextNode = mRichTextList[nStandardIndex];

        for (int i = 0; i < mRichTextList.Count; i++)
        {
            if (nStandardIndex == i) continue;

            ExUIRichTextNodeEx otherRichTextNode = mRichTextList[i];
            if (otherRichTextNode.mRichType == ExUIRichType.ExUIRichTypeNewLine)
            {
                continue;
            }

            if (standardRichTextNode.mRichFont != otherRichTextNode.mRichFont)
            {
                return false;
            }
            if (standardRichTextNode.mRichEvent != otherRichTextNode.mRichEvent)
            {
                return false;
            }
            if (standardRichTextNode.mRichStyle != otherRichTextNode.mRichStyle)
            {
                return false;
            }
            if (standardRichTextNode.mRichType != otherRichTextNode.mRichType)
            {
                return false;
            }
        }

        return true;
    }
    public int GetNodeCount()
    {
        return mRichTextList.Count;
    }

    public ExUIRichTextNodeEx GetRichTextNode(int nNodeIndex)
    {
        // Out-of-range indices give null instead of throwing.
        if (nNodeIndex < 0 || nNodeIndex >= mRichTextList.Count)
        {
            return null;
        }
        return mRichTextList[nNodeIndex];
    }

    //获取下一节点RichType
    public ExUIRichType GetNextRichType(int richIndex)
    {
        // Classifies the token at richIndex: a real '\n' or the two-character escape backslash-n
        // is a line break; "[X=" with X one of I, E, F, S or A opens an image, event, font, style
        // or align tag. Anything else, including closing tags such as "[/F]" and fewer than three
        // remaining characters, is ExUIRichTypeNull, which the dispatcher treats as plain text.
        if (mRichText == null || mRichText == string.Empty || mRichText.Length <= richIndex)
        {
            return ExUIRichType.ExUIRichTypeNull;
        }
        if (mRichText[richIndex] == '\n')
        {
            return ExUIRichType.ExUIRichTypeNewLine;
        }
        else if (mRichText.Length > (richIndex + 1) && mRichText[richIndex] == '\\' && mRichText[richIndex + 1] == 'n')
        {
            return ExUIRichType.ExUIRichTypeNewLine;
        }

        if (mRichText.Length - richIndex < 3)
        {
            return ExUIRichType.ExUIRichTypeNull;
        }

        if (mRichText[richIndex] != '[' || mRichText[richIndex + 2] != '=')
        {
            return ExUIRichType.ExUIRichTypeNull;
        }
        switch (mRichText[richIndex + 1])
        {
            case 'I':
                return ExUIRichType.ExUIRichTypeImage;
            case 'E':
                return ExUIRichType.ExUIRichTypeEvent;
            case 'F':
                return ExUIRichType.ExUIRichTypeFont;
            case 'S':
                return ExUIRichType.ExUIRichTypeStyle;
            case 'A':
                return ExUIRichType.ExUIRichTypeAlign;
            default:
                return ExUIRichType.ExUIRichTypeNull;
        }
    }

    /// <summary>
    /// Checks a span found by GetTag; callers pass the whole span from '[' through the close tag as
    /// rRetParamIndex and rRetParamLen. It needs at least 8 characters, the shortest form
    /// "[X=][/X]", must end with "[/X]" for the same letter, and the first ']' after its start must
    /// come before both the end of the value and the close tag. Example: "[F=1]a[/F]" at 0 has
    /// length 10, close tag at 6 and first ']' at 4, so it passes.
    /// </summary>
    private bool InspectLicity(char cTag, int rRetParamIndex, int rRetParamLen, int rRetValueIndex, int rRetValueLen)
    {
        if (rRetParamLen < 8)
        {
            return false;
        }

        int nCloseTagIndex = rRetParamIndex + rRetParamLen - 4;
        if (mRichText.Length < (nCloseTagIndex + 4)
            || mRichText[nCloseTagIndex] != '[' || mRichText[nCloseTagIndex + 1] != '/' || mRichText[nCloseTagIndex + 2] != cTag || mRichText[nCloseTagIndex + 3] != ']')
        {
            return false;
        }

        int nTagEndIndex = mRichText.IndexOf(']', rRetParamIndex);
        if (nTagEndIndex == -1 || nTagEndIndex >= rRetValueIndex + rRetValueLen || nTagEndIndex >= nCloseTagIndex)
        {
            return false;
        }

        return true;
    }

    //解析标签头，同时找到对应闭合标签的位置
    public int GetTag(int richIndex, int nTextLen, ExUIRichType nParentType, char cTag, ref int rRetParamIndex, ref int rRetParamLen, ref int rRetValueIndex, ref int rRetValueLen)
    {
        // The header's ']' must lie within the first nTextLen characters; if none is found the
        // method returns -1 and leaves the ref outputs untouched, which is why callers preset
        // rRetParamIndex to -1 and test it. Otherwise parameters run from richIndex+3 up to the
        // ']' and the value starts after it.
        int carryPosition = -1;
        int nTagEndIndex = mRichText.IndexOf(']', richIndex, nTextLen);
        if (nTagEndIndex == -1)
        {
            return -1;
        }
        rRetParamIndex = richIndex + 3;
        rRetParamLen = nTagEndIndex - rRetParamIndex;
        rRetValueIndex = nTagEndIndex + 1;

        // Nesting depth: each opener of the same type inside the value adds one and each "[/X]"
        // removes one, so the close that reaches zero matches the outer tag. Example:
        // "[F=1]a[F=2]b[/F][/F]" skips the "[/F]" at 12 at depth 2 and stops at 16.
        int tagCount = 1;
        int tempRichIndex = rRetValueIndex;
        ExUIRichType tempRichType = ExUIRichType.ExUIRichTypeNull;
        // Scan budget in characters; it limits how far the search for the close tag can run.
        int tempLen = nTextLen;

        while (tempRichIndex < mRichText.Length && tempLen > 0)
        {
            if ((mRichText.Length - tempRichIndex >= 4)
                && (mRichText[tempRichIndex] == '[' && mRichText[tempRichIndex + 1] == '/' && mRichText[tempRichIndex + 2] == cTag && mRichText[tempRichIndex + 3] == ']'))
            {
                tagCount--;
                if (tagCount == 0)
                {
                    break;
                }
                tempRichIndex += 4;
                tempLen -= 4;
            }
            else
            {
                tempRichType = GetNextRichType(tempRichIndex);
                if (nParentType == tempRichType)
                {
                    tagCount++;
                }
                tempRichIndex++;
                tempLen--;
            }
        }
        // If the scan stopped before the last character, the value ends there and the result skips
        // the four-character close tag; otherwise the value runs to the end of the given range and
        // the result is the end of the text. Example: "[F=255,0,0]hi[/F]" at 0 gives parameters
        // "255,0,0" from 3, value at 11 with length 2, and returns 17.
        if (mRichText.Length > (tempRichIndex + 1))
        {
            rRetValueLen = tempRichIndex - rRetValueIndex;
            carryPosition = tempRichIndex + 4;
        }
        else
        {
            rRetValueLen = richIndex + nTextLen - rRetValueIndex;
            carryPosition = mRichText.Length;
        }
        return carryPosition;

    }

    //获取位置信息列表
    public int GetLocationList(ref ExUIRichLocationList retRichLocationList)
    {
        int nRet = 0;

        // Nodes with a null or empty location are skipped; the returned count is whatever GetCount
        // reports after the additions, so entries already in the list count too.
        foreach (var richNode in mRichTextList)
        {
            if (richNode.mLocation != null
                && richNode.mLocation.Length > 0)
            {
                retRichLocationList.AddLocation(richNode.mLocation);
            }
        }

        nRet = retRichLocationList.GetCount();

        return nRet;
    }

    //获取纯文本格式
    public string GetRawText()
    {
        // Holds the last input only when Init enabled raw caching; otherwise it keeps its earlier
        // value.
        return mRawText;
    }
    public int GetRawTextLen()
    {
        return mRawTextLen;
    }

    //寻找换行符
    public int FindNewlineTag(int richIndex, int nTextLen)
    {
        // Searches only richIndex through richIndex+nTextLen-1 and returns the absolute index of
        // the first '\n' or backslash-n pair, or -1; the pair counts only if its 'n' is also in
        // range. Example: for a, b, backslash, n, c searched from 0 over 5 characters it returns
        // 2.
        for (int ni = 0; ni < nTextLen; ni++)
        {
            if (mRichText[ni + richIndex] == '\n')
            {
                return richIndex + ni;
            }
            else if (ni + 1 < nTextLen && mRichText[ni + richIndex] == '\\' && mRichText[ni + richIndex + 1] == 'n')
            {
                return richIndex + ni;
            }
        }
        return -1;
    }

    /// <summary>
    /// Text that Convert.ToInt32 rejects yields 0: the inner catch absorbs the exception, so
    /// convertError is left as it was.
    /// </summary>
    public int ConvertStringToInt(string text, int defaultValue, ref bool convertError)
    {
        try
        {
            int temp = 0;
            try
            {
                temp = Convert.ToInt32(text);
            }
            catch (Exception)
            {
            }

            return temp;
        }
        catch
        {
            convertError = true;
            return defaultValue;
        }
    }




    /// <summary>
    /// Returns false only for null or empty input, after Free has already cleared the old nodes;
    /// any other input returns true whatever the markup looks like.
    /// </summary>
    public bool ParseRichText(string richText)
    {
        Free();

        if (richText == null || richText.Length < 1)
        {
            return false;
        }

        int nRichIndex = -1;
        int nRichTextLen = 0;

        ExUIRichRawInfo rawInfo = new ExUIRichRawInfo();
        ExUIRichParam richParam = new ExUIRichParam();

        mRichText = richText;
        // With caching on, the raw range spans the whole input, so top-level text nodes record 0
        // and the input length as their enclosing tag range.
        if (mCacheRawFlag)
        {
            mRawText = richText;
            mRawTextLen = richText.Length;
            rawInfo.mTagStart = 0;
            rawInfo.mTagLength = richText.Length;
            rawInfo.mValueStart = 0;
            rawInfo.mValueLength = richText.Length;
        }

        nRichIndex = 0;
        // Each pass parses one segment from the cursor and returns where the next begins; -1 from
        // any parser ends the walk early, and reaching the end of the string ends it normally.
        while (nRichIndex != -1)
        {
            nRichTextLen = richText.Length - nRichIndex;
            if (nRichIndex >= richText.Length)
            {
                break;
            }
            richParam.richRawInfo = rawInfo;
            richParam.mRichAlign = mAlign;
            nRichIndex = ParseRichText(nRichIndex, nRichTextLen, richParam);
        }

        // Clearing the source here means the index helpers see no text once the call returns.
        mRichText = string.Empty;
        return true;
    }

    /*
    ** 此函数转换富文本
    */
    public int ParseRichText(int richIndex, int nTextLen, ExUIRichParam param)
    {
        // Parameters are copied so that a tag parser can change font, style, event, alignment or
        // location for its own contents without the change reaching the caller or later siblings.
        ExUIRichParam richParam = new ExUIRichParam();
        richParam.location = param.location;
        richParam.richEvent = param.richEvent;
        richParam.richFont = param.richFont;
        richParam.richRawInfo = param.richRawInfo;
        richParam.richStyle = param.richStyle;
        richParam.mRichAlign = param.mRichAlign;

        ExUIRichType nRichType = ExUIRichType.ExUIRichTypeNull;
        int nRetPos = -1;

        // Returns the index after the parsed token, or -1 when the cursor is past the end or a
        // parser gives up.
        if (richIndex >= mRichText.Length)
        {
            return -1;
        }
        nRetPos = richIndex;
        nRichType = GetNextRichType(nRetPos);
        switch (nRichType)
        {
            case ExUIRichType.ExUIRichTypeImage:
                {
                    nRetPos = ParseImage(nRetPos, nTextLen, richParam);
                }
                break;
            case ExUIRichType.ExUIRichTypeFont:
                {
                    nRetPos = ParseFont(nRetPos, nTextLen, richParam);
                }
                break;
            case ExUIRichType.ExUIRichTypeNewLine:
                {
                    nRetPos = ParseNewLine(nRetPos, nTextLen, richParam);
                }
                break;
            case ExUIRichType.ExUIRichTypeEvent:
                {
                    nRetPos = ParseEvent(nRetPos, nTextLen, richParam);
                }
                break;
            case ExUIRichType.ExUIRichTypeStyle:
                {
                    nRetPos = ParseStyle(nRetPos, nTextLen, richParam);
                }
                break;
            case ExUIRichType.ExUIRichTypeAlign:
                {
                    nRetPos = ParseAlign(nRetPos, nTextLen, richParam);
                }
                break;
            case ExUIRichType.ExUIRichTypeLocation:
                {
                    nRetPos = ParseLocation(nRetPos, nTextLen, richParam);
                }
                break;
            default:
                {
                    nRetPos = ParsePlainText(nRetPos, nTextLen, richParam);
                }
                break;
        }

        return nRetPos;
    }

    //解析纯文本
    protected int ParsePlainText(int richIndex, int nTextLen, ExUIRichParam richParam)
    {
        // Builds one text node from the cursor up to the next tag opener or line break. The search
        // stops at the first '['; if it opens a tag after the cursor, the text ends there, but if
        // it starts no tag, sits at the cursor itself, or no bracket exists, the whole range is
        // used, and FindNewlineTag then cuts it at the first line break. Example: "ab[F=1]x[/F]"
        // from 0 yields "ab" and returns 2.
        int nParsedLen = 0;
        int rfRetIndex = -1;
        ExUIRichType richType = ExUIRichType.ExUIRichTypeNull;

        int nIndexStart = richIndex;
        while (nIndexStart != -1 && nIndexStart < mRichText.Length)
        {
            nIndexStart = mRichText.IndexOf('[', nIndexStart);
            if (nIndexStart == -1)
            {
                nParsedLen = nTextLen;
                break;
            }

            nParsedLen = nIndexStart - richIndex;
            richType = GetNextRichType(nIndexStart);
            if (richType != ExUIRichType.ExUIRichTypeText)
            {
                break;					//找到下一个标签，解析下一段Token
            }
        }

        if (richType == ExUIRichType.ExUIRichTypeNull)
        {
            nParsedLen = nTextLen;
        }
        else if (nIndexStart == -1 || nParsedLen <= 0)
        {
            nParsedLen = nTextLen;							//没找到下一个Tag标签
        }

        nIndexStart = FindNewlineTag(richIndex, nParsedLen);
        if (nIndexStart != -1)
        {
            nParsedLen = nIndexStart - richIndex;
        }
        rfRetIndex = richIndex + nParsedLen;

        ExUIRichTextNodeEx newTextNode = new ExUIRichTextNodeEx();
        if (newTextNode == null)
        {
            return -1;
        }
        if (false == newTextNode.Init(ExUIRichType.ExUIRichTypeText))
        {
            newTextNode = null;
            return -1;
        }
        string newTextNodeStr = mRichText.Substring(richIndex, nParsedLen);
        newTextNode.mAlgin = richParam.mRichAlign;
        newTextNode.SetLocation(richParam.location);
        newTextNode.SetText(newTextNodeStr, nParsedLen);
        newTextNode.SetRichFont(richParam.mRichFont);
        newTextNode.SetRichStyle(richParam.richStyle);
        newTextNode.SetRichEvent(richParam.richEvent);
        // Raw info pairs the enclosing tag's span with this text's own source range.
        if (richParam.richRawInfo != null) 
        {
            newTextNode.SetRichRawInfo(richParam.richRawInfo.mTagStart, richParam.richRawInfo.mTagLength,
                richIndex, nParsedLen);
        }
        mRichTextList.Add(newTextNode);

        return rfRetIndex;

    }
    //解析交互节点
    protected int ParseEvent(int richIndex, int nTextLen, ExUIRichParam richParam)
    {
        // Parses "[E=id,arg,...]content[/E]": the content is parsed recursively with the event and
        // a default event style set, so text nodes inside receive both. Returns the index after
        // "[/E]", or -1 when the header has no ']', the id field is empty, or the nested parse
        // stops.
        int nEndPos = -1;
        int nParsedLen = 0;

        ExUIRichEvent newEvent = new ExUIRichEvent();

        int nRichParamIndex = -1;
        int nRichParamLen = 0;
        int nRichValueIndex = -1;
        int nRichValueLen = 0;
        int nRetPos = GetTag(richIndex, nTextLen, ExUIRichType.ExUIRichTypeEvent, 'E', ref nRichParamIndex, ref nRichParamLen, ref nRichValueIndex, ref nRichValueLen);
        // Without a header ']' the rest of the range becomes plain text and -1 ends the
        // surrounding walk; the other tag parsers behave the same way.
        if (nRichParamIndex == -1)
        {
            ParsePlainText(richIndex, nTextLen, richParam);
            return -1;
        }

        ExUIRichRawInfo rawInfo = new ExUIRichRawInfo();
        if (richParam.mRichRawInfo != null)
        {
            // tagEnd is the index just past "[/E]", clamped to the end of the given range so the
            // span never reaches beyond the text this call owns.
            int tagEnd = nRichValueIndex + nRichValueLen + 4;
            tagEnd = (tagEnd > (richIndex + nTextLen)) ? (richIndex + nTextLen) : tagEnd;
            rawInfo.mTagStart = richIndex;
            rawInfo.mTagLength = tagEnd - richIndex;
            rawInfo.mValueStart = nRichValueIndex;
            rawInfo.mValueLength = nRichValueLen;

            newEvent.mTagStart = rawInfo.mTagStart;
            newEvent.mTagLength = rawInfo.mTagLength;
        }

        // A malformed span becomes one plain-text node, cut at its first line break, and parsing
        // resumes after the close tag.
        if (!InspectLicity('E', rawInfo.mTagStart, rawInfo.mTagLength, rawInfo.mValueStart, rawInfo.mValueLength))
        {
            ParsePlainText(rawInfo.mTagStart, rawInfo.mTagLength, richParam);
            return nRetPos;
        }

        string strEventParam = mRichText.Substring(nRichParamIndex, nRichParamLen);
        string[] strvalArray = strEventParam.Split(new char[1]
		{
			','
		});
        // An empty id field returns -1, which ends every enclosing walk up to the top level, not
        // just this tag.
        if (strvalArray.Length < 1 || strvalArray[0].Length <= 0)
        {
            return -1;
        }

        // 0x00FFFFFF is what the id holds when the first field is not an integer.
        newEvent.mEventID = 0x00FFFFFF;
        try
        {
            newEvent.mEventID = System.Convert.ToInt32(strvalArray[0]);
        }
        catch (System.Exception)
        {
            newEvent.mEventID = 0x00FFFFFF;
        }

        // Empty fields after the id are dropped, so "5,,x" stores only "x".
        for (int nIndex = 1; nIndex < strvalArray.Length; nIndex++)
        {
            if (strvalArray[nIndex].Length > 0)
            {
                newEvent.mAcParam.Add(strvalArray[nIndex]);
            }
        }

        nEndPos = nRichValueIndex;

        richParam.richRawInfo = rawInfo;
        richParam.richEvent = newEvent;

        // Content inside an event gets a new style with an empty tag range, replacing any style
        // inherited from outside.
        ExUIRichStyle eventStyle = new ExUIRichStyle();
        eventStyle.Init("DefaultEventStyle");
        eventStyle.mTagStart = 0;
        eventStyle.mTagLength = 0;
        richParam.richStyle = eventStyle;

        // Each nested call gets the part of the value not yet consumed. Example: value at 10 with
        // length 5, after a node ending at 12, the next call covers 3 characters from 12.
        while (nEndPos != -1 && nEndPos < mRichText.Length)
        {
            nParsedLen = nRichValueLen - (nEndPos - nRichValueIndex);
            if (nParsedLen <= 0)
            {
                break;		//此处异常
            }
            nEndPos = ParseRichText(nEndPos, nParsedLen, richParam);
        }

        richParam.richEvent = null;

        return nEndPos != -1 ? nRetPos : -1;
    }

    /// <summary>
    /// Parses "[A=n]content[/A]": the first parameter becomes the alignment for everything parsed
    /// inside; the header, validation and nested walk match ParseEvent.
    /// </summary>
    protected int ParseAlign(int nRichText, int nTextLen, ExUIRichParam richParam)
    {
        int nEndPos = -1;
        int nParsedLen = 0;
        int nRichParamIndex = -1;
        int nRichParamLen = 0;
        int nRichValueIndex = -1;
        int nRichValueLen = 0;
        int nRetPos = GetTag(nRichText, nTextLen, ExUIRichType.ExUIRichTypeAlign, 'A', ref nRichParamIndex, ref nRichParamLen, ref nRichValueIndex, ref nRichValueLen);
        if (nRichParamIndex == -1)
        {
            ParsePlainText(nRichText, nTextLen, richParam);
            return -1;
        }

        ExUIRichRawInfo rawInfo = new ExUIRichRawInfo();
        if (richParam.mRichRawInfo != null)
        {
            int tagEnd = nRichValueIndex + nRichValueLen + 4;
            tagEnd = (tagEnd > (nRichText + nTextLen)) ? (nRichText + nTextLen) : tagEnd;
            rawInfo.mTagStart = nRichText;
            rawInfo.mTagLength = tagEnd - nRichText;
            rawInfo.mValueStart = nRichValueIndex;
            rawInfo.mValueLength = nRichValueLen;
        }

        if (!InspectLicity('A', rawInfo.mTagStart, rawInfo.mTagLength, rawInfo.mValueStart, rawInfo.mValueLength))
        {
            ParsePlainText(rawInfo.mTagStart, rawInfo.mTagLength, richParam);
            return nRetPos;
        }

        int alginSet = -1;

        string str_subRichText = mRichText.Substring(nRichParamIndex, nRichParamLen);
        string[] strvalArray = str_subRichText.Split(new char[1]
		{
			','
		});
        // Split always yields at least one element, so an empty or non-numeric parameter also
        // lands here and gives -1 cast to ExUIAlign.
        if (strvalArray.Length >= 1)
        {
            try
            {
                alginSet = -1;
                try
                {
                    alginSet = Convert.ToInt32(strvalArray[0]);
                }
                catch (Exception)
                {

                }
            }
            catch
            {
                alginSet = -1;
            }
            richParam.mRichAlign = (ExUIAlign)alginSet;
        }

        nEndPos = nRichValueIndex;
        while (nEndPos != -1 && nEndPos < mRichText.Length)
        {
            nParsedLen = nRichValueLen - (nEndPos - nRichValueIndex);
            if (nParsedLen <= 0)
            {
                break;
            }
            nEndPos = ParseRichText(nEndPos, nParsedLen, richParam);
        }

        return nEndPos != -1 ? nRetPos : -1;

    }

    //解析位置信息
    protected int ParseLocation(int nRichText, int nTextLen, ExUIRichParam richParam)
    {
        // Parses "[L=name]content[/L]": the raw parameter text becomes the location of every node
        // produced inside, which GetLocationList later collects; the other steps match ParseEvent.
        int nEndPos = -1;
        int nParsedLen = 0;

        int nRichParamIndex = -1;
        int nRichParamLen = 0;
        int nRichValueIndex = -1;
        int nRichValueLen = 0;
        //获取标签
        int nRetPos = GetTag(nRichText, nTextLen, ExUIRichType.ExUIRichTypeLocation, 'L', ref nRichParamIndex, ref nRichParamLen, ref nRichValueIndex, ref nRichValueLen);
        if (nRichParamIndex == -1)
        {
            ParsePlainText(nRichText, nTextLen, richParam);
            return -1;
        }

        //处理子标签
        ExUIRichRawInfo rawInfo = new ExUIRichRawInfo();
        if (richParam.mRichRawInfo != null)
        {
            int tagEnd = nRichValueIndex + nRichValueLen + 4;
            tagEnd = (tagEnd > (nRichText + nTextLen)) ? (nRichText + nTextLen) : tagEnd;
            rawInfo.mTagStart = nRichText;
            rawInfo.mTagLength = tagEnd - nRichText;
            rawInfo.mValueStart = nRichValueIndex;
            rawInfo.mValueLength = nRichValueLen;
        }

        if (!InspectLicity('L', rawInfo.mTagStart, rawInfo.mTagLength, rawInfo.mValueStart, rawInfo.mValueLength))
        {
            ParsePlainText(rawInfo.mTagStart, rawInfo.mTagLength, richParam);
            return nRetPos;
        }

        string locParam = mRichText.Substring(nRichParamIndex, nRichParamLen);
        richParam.location = locParam;

        nEndPos = nRichValueIndex;
        while (nEndPos != -1 && nEndPos < mRichText.Length)
        {
            nParsedLen = nRichValueLen - (nEndPos - nRichValueIndex);
            if (nParsedLen <= 0)
            {
                break;
            }
            nEndPos = ParseRichText(nEndPos, nParsedLen, richParam);
        }

        return nEndPos != -1 ? nRetPos : -1;

    }

    //解析换行
    protected int ParseNewLine(int nRichText, int nTextLen, ExUIRichParam richParam)
    {
        // A real newline consumes one source character and the backslash-n escape two, but the
        // node's text is always a single '\n'; the raw info keeps the source span, and the return
        // value is the index after the consumed characters.
        int nParsedLen = 1;
        if (mRichText[nRichText] == '\n')
        {
            nParsedLen = 1;
        }
        else
        {
            nParsedLen = 2;
        }

        ExUIRichTextNodeEx newTextNode = new ExUIRichTextNodeEx();
        if (newTextNode == null)
        {
            return -1;
        }
        if (false == newTextNode.Init(ExUIRichType.ExUIRichTypeNewLine))
        {
            newTextNode = null;
            return -1;
        }
        newTextNode.mAlgin = richParam.mRichAlign;
        newTextNode.SetLocation(richParam.location);
        newTextNode.SetText("\n", 1);
        if (richParam.mRichRawInfo != null)
        {
            newTextNode.SetRichRawInfo(richParam.mRichRawInfo.mTagStart, richParam.mRichRawInfo.mTagLength,
                nRichText, nParsedLen);
        }
        mRichTextList.Add(newTextNode);

        return nRichText + nParsedLen;
    }


    //解析图片
    protected int ParseImage(int nRichText, int nTextLen, ExUIRichParam richParam)
    {
        // Parses "[I=frames,width,height,frameIndex,imageSet]name[/I]" into one image node; the
        // value is the image name and is not parsed further. Fields fill from the left, so
        // "[I=4,32,32]icon[/I]" gives 4 frames of 32 by 32 with frameIndex -1 and imageSet 0.
        // Returns the index after "[/I]".
        int nRichParamIndex = -1;
        int nRichParamLen = 0;
        int nRichValueIndex = -1;
        int nRichValueLen = 0;
        int nWidth = 0;
        int nHeight = 0;
        int nFrameCount = 1;
        int nImageSet = 0;
        int nSetFrameIndex = -1;
        int nRetPos = GetTag(nRichText, nTextLen, ExUIRichType.ExUIRichTypeImage, 'I', ref nRichParamIndex, ref nRichParamLen, ref nRichValueIndex, ref nRichValueLen);
        if (nRichParamIndex == -1)
        {
            ParsePlainText(nRichText, nTextLen, richParam);
            return -1;
        }

        // These stay zero when the parameters carry no raw info; a zero-length span fails
        // InspectLicity, and then no image node is made.
        int rawTagStart = 0;
        int rawTagLen = 0;
        int rawValStart = 0;
        int rawValLen = 0;
        if (richParam.mRichRawInfo != null)
        {
            int tagEnd = nRichValueIndex + nRichValueLen + 4;
            tagEnd = (tagEnd > (nRichText + nTextLen)) ? (nRichText + nTextLen) : tagEnd;
            rawTagStart = nRichText;
            rawTagLen = tagEnd - nRichText;
            rawValStart = nRichValueIndex;
            rawValLen = nRichValueLen;
        }

        if (!InspectLicity('I', rawTagStart, rawTagLen, rawValStart, rawValLen))
        {
            ParsePlainText(rawTagStart, rawTagLen, richParam);
            return nRetPos;
        }

        string imageName = mRichText.Substring(nRichValueIndex, nRichValueLen);

        int nDefaultFrame = 1;
        int nDefaultWidth = 16;
        int nDefaultHeight = 16;
        int defaultImageSet = 0;
        int defaultFrameCount = -1;
        bool nConvertError = false;
        // With no parameters the defaults hold: one frame, size 0 by 0, frameIndex -1 and imageSet
        // 0.
        if (nRichParamLen > 0)
        {
            string str_subRichText = mRichText.Substring(nRichParamIndex, nRichParamLen);
            string[] strvalArray = str_subRichText.Split(new char[1]
			{
				','
			});
            if (strvalArray.Length >= 5)
            {
                nFrameCount = ConvertStringToInt(strvalArray[0], nDefaultFrame, ref nConvertError);
                nWidth = ConvertStringToInt(strvalArray[1], nDefaultWidth, ref nConvertError);
                nHeight = ConvertStringToInt(strvalArray[2], nDefaultHeight, ref nConvertError);
                nSetFrameIndex = ConvertStringToInt(strvalArray[3], defaultFrameCount, ref nConvertError);
                nImageSet = ConvertStringToInt(strvalArray[4], defaultImageSet, ref nConvertError);
            }
            else if (strvalArray.Length == 4)
            {
                nFrameCount = ConvertStringToInt(strvalArray[0], nDefaultFrame, ref nConvertError);
                nWidth = ConvertStringToInt(strvalArray[1], nDefaultWidth, ref nConvertError);
                nHeight = ConvertStringToInt(strvalArray[2], nDefaultHeight, ref nConvertError);
                nSetFrameIndex = ConvertStringToInt(strvalArray[3], defaultFrameCount, ref nConvertError);
            }
            else if (strvalArray.Length == 3)
            {
                nFrameCount = ConvertStringToInt(strvalArray[0], nDefaultFrame, ref nConvertError);
                nWidth = ConvertStringToInt(strvalArray[1], nDefaultWidth, ref nConvertError);
                nHeight = ConvertStringToInt(strvalArray[2], nDefaultHeight, ref nConvertError);
            }
            else if (strvalArray.Length == 2)
            {
                nFrameCount = ConvertStringToInt(strvalArray[0], nDefaultFrame, ref nConvertError);
                nWidth = ConvertStringToInt(strvalArray[1], nDefaultWidth, ref nConvertError);
            }
            else if (strvalArray.Length == 1)
            {
                nFrameCount = ConvertStringToInt(strvalArray[0], nDefaultFrame, ref nConvertError);
            }
        }

        ExUIRichTextNodeEx newTextNode = new ExUIRichTextNodeEx();
        if (newTextNode == null)
        {
            return -1;
        }
        if (false == newTextNode.Init(ExUIRichType.ExUIRichTypeImage))
        {
            newTextNode = null;
            return -1;
        }
        newTextNode.mAlgin = richParam.mRichAlign;
        newTextNode.SetLocation(richParam.location);
        newTextNode.SetImage(imageName, nWidth, nHeight, nFrameCount);
        if (richParam.mRichRawInfo != null)
        {
            newTextNode.SetRichRawInfo(rawTagStart, rawTagLen, rawValStart, rawValLen);
        }

        newTextNode.mImageTypeSet = (ExUIRichImageTypeSet)nImageSet;    
        newTextNode.mSetFrameIndex = nSetFrameIndex;
        newTextNode.SetRichEvent(richParam.mRichEvent);
        mRichTextList.Add(newTextNode);

        return nRetPos;
    }

    //解析字体
    protected int ParseFont(int nRichText, int nTextLen, ExUIRichParam richParam)
    {
        // Parses "[F=r,g,b]content[/F]" with components from 0 to 255 and attaches the new font to
        // the nodes inside; richStyle is cleared for the contents. Example: "255,128,0" gives
        // colour 1, about 0.502 and 0; missing components count as 0.
        int nParsedLen = 0;

        int nRichParamIndex = -1;
        int nRichParamLen = 0;
        int nRichValueIndex = -1;
        int nRichValueLen = 0;

        int rColorR = 0;
        int rColorG = 0;
        int rColorB = 0;
        int rHoverColorR = -1;
        int rHoverColorG = -1;
        int rHoverColorB = -1;
        string rfFontName = string.Empty;
        int rUnderLine = 0;

        ExUIRichRawInfo rawInfo = new ExUIRichRawInfo();
        ExUIRichFont newRichfont = new ExUIRichFont();

        richParam.richStyle = null;

        int nRetPos = GetTag(nRichText, nTextLen, ExUIRichType.ExUIRichTypeFont, 'F', ref nRichParamIndex, ref nRichParamLen, ref nRichValueIndex, ref nRichValueLen);
        if (nRichParamIndex == -1)
        {
            ParsePlainText(nRichText, nTextLen, richParam);
            return -1;
        }

        if (richParam.mRichRawInfo != null)
        {
            int tagEnd = nRichValueIndex + nRichValueLen + 4;
            tagEnd = (tagEnd > (nRichText + nTextLen)) ? (nRichText + nTextLen) : tagEnd;
            rawInfo.mTagStart = nRichText;
            rawInfo.mTagLength = tagEnd - nRichText;
            rawInfo.mValueStart = nRichValueIndex;
            rawInfo.mValueLength = nRichValueLen;
        }

        if (!InspectLicity('F', rawInfo.mTagStart, rawInfo.mTagLength, rawInfo.mValueStart, rawInfo.mValueLength))
        {
            ParsePlainText(rawInfo.mTagStart, rawInfo.mTagLength, richParam);
            return nRetPos;
        }

        newRichfont.mFont = mFont;
        if (richParam.mRichFont != null)
        {
            // When a font is already inherited, the new object takes its font. The inherited
            // object keeps its own tag range and colour.
            newRichfont.mFont = richParam.richFont.mFont;
        }

        newRichfont.mTagStart = nRichText;
        // mTagEnd receives a length, from the tag's '[' to just past "[/F]", not an end index.
        newRichfont.mTagEnd = nRichValueIndex + nRichValueLen + 4 - nRichText;

        bool nConvertError = false;
        string str_subRichText = mRichText.Substring(nRichParamIndex, nRichParamLen);
        string[] strvalArray = str_subRichText.Split(new char[1]
		{
			','
		});
        if (strvalArray.Length >= 3)
        {
            rColorR = ConvertStringToInt(strvalArray[0], 0, ref nConvertError);
            rColorG = ConvertStringToInt(strvalArray[1], 0, ref nConvertError);
            rColorB = ConvertStringToInt(strvalArray[2], 0, ref nConvertError);
        }
        else if (strvalArray.Length == 2)
        {
            rColorR = ConvertStringToInt(strvalArray[0], 0, ref nConvertError);
            rColorG = ConvertStringToInt(strvalArray[1], 0, ref nConvertError);
        }
        else if (strvalArray.Length == 1)
        {
            rColorR = ConvertStringToInt(strvalArray[0], 0, ref nConvertError);
        }

        // A component of -1, or nConvertError being set, gives black and marks mColorError instead
        // of using the parsed colour.
        if (!nConvertError && rColorR != -1 && rColorG != -1 && rColorB != -1)
        {
            newRichfont.color = new Color((float)rColorR / 255.0f, (float)rColorG / 255.0f, (float)rColorB / 255.0f);
        }
        else
        {
            newRichfont.color = new Color(0, 0, 0);
            newRichfont.mColorError = true;
        }
        if (rfFontName != null && rfFontName.Length > 0)
        {
            newRichfont.fontName = rfFontName;
        }
        newRichfont.mUnderLine = rUnderLine == 0 ? false : true;
        newRichfont.mHoverFont = newRichfont.mFont;
        if (rHoverColorR != -1 && rHoverColorG != -1 && rHoverColorB != -1)
        {
            newRichfont.hoverColor = new Color((float)rHoverColorR, (float)rHoverColorG, (float)rHoverColorB);
        }
        else
        {
            newRichfont.hoverColor = new Color(0, 0, 0);
            newRichfont.mHoverColorError = true;
        }

        richParam.richFont = newRichfont;		//保存之前的字体
        richParam.richRawInfo = rawInfo;	//保存字体的Raw信息
        richParam.richStyle = null;

        // nParsedLen is a cursor here, not a length: it walks the value range until the nested
        // parse reaches the end or returns -1.
        nParsedLen = nRichValueIndex;
        int hoverParsedLen = 0;
        while (nParsedLen != -1 && nParsedLen < mRichText.Length)
        {
            hoverParsedLen = nRichValueLen - (nParsedLen - nRichValueIndex);
            if (hoverParsedLen <= 0)
            {
                break;
            }
            nParsedLen = ParseRichText(nParsedLen, hoverParsedLen, richParam);
        }

        richParam.richFont = null;
        return nParsedLen == -1 ? -1 : nRetPos;
    }

    //解析样式
    protected int ParseStyle(int nRichText, int nTextLen, ExUIRichParam richParam)
    {
        // Parses "[S=param]content[/S]": the parameter text initialises a new style that the text
        // nodes inside receive, while richFont is cleared for the contents; header, validation and
        // nested walk follow ParseEvent.
        int nParsedLen = 0;
        int nRichParamIndex = -1;
        int nRichParamLen = 0;
        int nRichValueIndex = -1;
        int nRichValueLen = 0;
        string rfParam = string.Empty;

        ExUIRichRawInfo rawInfo = new ExUIRichRawInfo();
        ExUIRichStyle styleElememt = new ExUIRichStyle();

        richParam.richFont = null;

        int nRetPos = GetTag(nRichText, nTextLen, ExUIRichType.ExUIRichTypeStyle, 'S', ref nRichParamIndex, ref nRichParamLen, ref nRichValueIndex, ref nRichValueLen);
        // As in the other tag parsers, -1 here means GetTag found no header ']'.
        if (nRichParamIndex == -1 && nRichParamIndex < mRichText.Length)
        {
            ParsePlainText(nRichText, nTextLen, richParam);
            return -1;
        }

        if (richParam.mRichRawInfo != null)
        {
            int tagEnd = nRichValueIndex + nRichValueLen + 4;
            tagEnd = (tagEnd > (nRichText + nTextLen)) ? (nRichText + nTextLen) : tagEnd;
            rawInfo.mTagStart = nRichText;
            rawInfo.mTagLength = tagEnd - nRichText;
            rawInfo.mValueStart = nRichValueIndex;
            rawInfo.mValueLength = nRichValueLen;
        }

        if (!InspectLicity('S', rawInfo.mTagStart, rawInfo.mTagLength, rawInfo.mValueStart, rawInfo.mValueLength))
        {
            ParsePlainText(rawInfo.mTagStart, rawInfo.mTagLength, richParam);
            return nRetPos;
        }

        rfParam = mRichText.Substring(nRichParamIndex, nRichParamLen);

        styleElememt.Init(rfParam);
        styleElememt.mTagStart = nRichText;			//这些标签内容是富文本的
        styleElememt.mTagLength = nRichValueIndex + nRichValueLen + 4 - nRichText;        //该字段表示结束标签（不包括）的长度

        // Style and raw info set here apply to the nested walk below, so text nodes inside record
        // this tag's span.
        richParam.richStyle = styleElememt;
        richParam.richRawInfo = rawInfo;

        nParsedLen = nRichValueIndex;
        int tempParsedLen = 0;
        while (nParsedLen != -1 && nParsedLen < mRichText.Length)
        {
            tempParsedLen = nRichValueLen - (nParsedLen - nRichValueIndex);
            if (tempParsedLen <= 0)
            {
                break;		//此处异常
            }
            nParsedLen = ParseRichText(nParsedLen, tempParsedLen, richParam);
        }

        return nParsedLen != -1 ? nRetPos : -1;
    }



}
