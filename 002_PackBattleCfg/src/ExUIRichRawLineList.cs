/*
 * Keeps an ordered list of raw text segments, each an ExUIRichRawTextNode holding a string, a
 * length and a reference count. Segments are appended, put at the head, or placed next to an
 * existing segment found by reference; an insert that cannot be placed returns null and leaves the
 * list unchanged. Segment text is edited in place with Insert and DeleteText, which recompute the
 * stored length from the resulting string.
 */
using System;
using System.Collections.Generic;


//富文本原始段落列表
public class ExUIRichRawLineList
{
    private List<ExUIRichRawTextNode> mRawLineList = new List<ExUIRichRawTextNode>();

    public ExUIRichRawLineList()
    {
    }

    public void Init()
    {

    }

    public void Free()
    {
        mRawLineList.Clear();
    }

    //增加一个纯文本
    public ExUIRichRawTextNode AddRawText(ExUIRichRawTextNode richRawLine)
    {
        if (richRawLine == null)
        {
            return null;
        }
        mRawLineList.Add(richRawLine);
        return richRawLine;
    }
    /// <summary>
    /// Null, empty or non-positive length is refused with null; otherwise a new node is appended
    /// with the given length, which may differ from the string's own length.
    /// </summary>
    public ExUIRichRawTextNode AddRawText(string text, int nTextLen)
    {
        if (text == null || text.Length < 1 || nTextLen <= 0)
        {
            return null;
        }

        ExUIRichRawTextNode addRawTextNode = new ExUIRichRawTextNode();
        addRawTextNode.Init();
        addRawTextNode.SetText(text, nTextLen);
        mRawLineList.Add(addRawTextNode);
        return addRawTextNode;
    }

    //插入到列头
    public ExUIRichRawTextNode InsertHead(ExUIRichRawTextNode richRawLine)
    {
        if (richRawLine == null)
        {
            return null;
        }
        mRawLineList.Insert(0, richRawLine);
        return richRawLine;
    }
    public ExUIRichRawTextNode InsertHead(string text, int nTextLen)
    {
        if (text == null || text.Length < 1 || nTextLen <= 0)
        {
            return null;
        }

        ExUIRichRawTextNode updateTextParam = new ExUIRichRawTextNode();
        updateTextParam.Init();
        updateTextParam.SetText(text, nTextLen);
        return InsertHead(updateTextParam);
    }

    /// <summary>
    /// A null anchor is accepted only for an empty list, where the new node becomes the head; an
    /// anchor not in the list gives null. The list is rebuilt with the new node before every
    /// occurrence of the anchor, so an anchor present twice gets the same node inserted twice.
    /// </summary>
    public ExUIRichRawTextNode InsertBefore(ExUIRichRawTextNode rawTextBefore, ExUIRichRawTextNode richRawLine)
    {
        if (richRawLine == null)
        {
            return null;
        }
        if (rawTextBefore == null)
        {
            if (GetCount() == 0)
            {
                InsertHead(richRawLine);    //空的话，插入到头部
                return richRawLine;
            }
            return null;
        }
        if (!mRawLineList.Contains(rawTextBefore))
        {
            return null;
        }

        List<ExUIRichRawTextNode> tempList = new List<ExUIRichRawTextNode>();
        for (int i = 0; i < mRawLineList.Count; i++)
        {
            ExUIRichRawTextNode rawTextNode = mRawLineList[i];
            if (rawTextNode == rawTextBefore)
            {
                tempList.Add(richRawLine);
            }
            tempList.Add(rawTextNode);
        }
        mRawLineList.Clear();
        for (int i = 0; i < tempList.Count; i++)
        {
            ExUIRichRawTextNode temp = tempList[i];
            mRawLineList.Add(temp);
        }
        tempList.Clear();

        return richRawLine;
    }
    /// <summary>
    /// Same rules as InsertBefore, but the new node goes after each occurrence of the anchor.
    /// </summary>
    public ExUIRichRawTextNode InsertAfter(ExUIRichRawTextNode rawTextAfter, ExUIRichRawTextNode richRawLine)
    {
        if (richRawLine == null)
        {
            return null;
        }
        if (rawTextAfter == null)
        {
            if (GetCount() == 0)
            {
                InsertHead(richRawLine);
                return richRawLine;
            }
            return null;
        }
        if (!mRawLineList.Contains(rawTextAfter))
        {
            return null;
        }

        List<ExUIRichRawTextNode> tempList = new List<ExUIRichRawTextNode>();
        for (int i = 0; i < mRawLineList.Count; i++)
        {
            ExUIRichRawTextNode rawTextNode = mRawLineList[i];
            tempList.Add(rawTextNode);
            if (rawTextNode == rawTextAfter)
            {
                tempList.Add(richRawLine);
            }
        }
        mRawLineList.Clear();
        for (int i = 0; i < tempList.Count; i++)
        {
            ExUIRichRawTextNode temp = tempList[i];
            mRawLineList.Add(temp);
        }
        tempList.Clear();

        return richRawLine;
    }
    public ExUIRichRawTextNode InsertAfter(ExUIRichRawTextNode rawTextAfter, string rawText, int nRawTextLen)
    {
        if (rawText == null || rawText.Length < 1 || nRawTextLen <= 0)
        {
            return null;
        }

        ExUIRichRawTextNode updateTextParam = new ExUIRichRawTextNode();
        updateTextParam.Init();
        updateTextParam.SetText(rawText, nRawTextLen);
        // When placement fails the new node is reset and null is returned, so nothing half-built
        // escapes.
        if (InsertAfter(rawTextAfter, updateTextParam) == null)
        {
            updateTextParam.Free();
            updateTextParam = null;
        }

        return updateTextParam;
    }

    public int GetCount()
    {
        return mRawLineList.Count;
    }
    /// <summary>
    /// Returns null for any index outside 0 to count-1.
    /// </summary>
    private ExUIRichRawTextNode GetRawTextNode(int nRawIndex)
    {
        if (nRawIndex < 0)
        {
            return null;
        }

        if (nRawIndex >= mRawLineList.Count)
        {
            return null;
        }
        return mRawLineList[nRawIndex];
    }
};




//段落节点
public class ExUIRichRawTextNode
{
    private int mMaxTextLen;
    private string mRawText;
    /// <summary>
    /// Set from the caller's value by SetText and from the real string length after Insert or
    /// DeleteText.
    /// </summary>
    private int mTextLen;
    /// <summary>
    /// Moved only by AddRef and ReleaseRef, with no lower bound; Free resets it to 0.
    /// </summary>
    private int mRefCount;

    public ExUIRichRawTextNode()
    {
    }

    public void Init()
    {
        // Same as Free: text, lengths and count are reset.
        Free();
    }

    public void Free()
    {
        if (mRawText != null && mRawText.Length > 0)
        {
            mRawText = null;
        }
        mMaxTextLen = 0;
        mTextLen = 0;
        mRefCount = 0;
    }

    public void SetText(string text, int nTextLen)
    {
        // Invalid input leaves the previous text and length unchanged.
        if (text == null || text.Length < 1 || nTextLen <= 0)
        {
            return;
        }

        mRawText = text;
        mTextLen = nTextLen;
    }

    //在指定的位置插入一段字符
    //nInsetIndex 为在字符串中的位置, 0 <= nInsetIndex <= mTextLen , nInsertTextLen 为插入的长度 
    //如果插入的位置大于字符串的长度则失败. 
    public bool Insert(int nInsetIndex, string textInsert, int nInsertTextLen)
    {
        // The whole textInsert string is inserted; nInsertTextLen is only checked to be positive.
        // Example: "abc" with "XY" at 1 becomes "aXYbc" with length 5.
        if (nInsetIndex < 0 || nInsetIndex > mTextLen)
        {
            return false;
        }

        if (nInsertTextLen <= 0)
        {
            return false;
        }

        mRawText = mRawText.Insert(nInsetIndex, textInsert);

        mTextLen = mRawText.Length;

        return true;
    }

    //删除指定原子开始的nDelTextLen个原子
    //nStartIndex 要删除的原字符开始位置 0 <= nStartIndex <= mTextLen - 1
    //nCount 要删除的原子个数必须大于0
    //删除范围超出纯文本mRawText长度, 则删除到mRawText末尾为止
    public bool DeleteText(int nStartIndex, int nDelTextLen)
    {
        if (nStartIndex < 0 || nStartIndex > mTextLen - 1 || nDelTextLen <= 0)
        {
            return false;
        }

        // Example: "abcdef" from 4 with count 10 removes 2 and leaves "abcd".
        if (nDelTextLen > mTextLen - nStartIndex)
        {
            nDelTextLen = mTextLen - nStartIndex;
        }

        mRawText = mRawText.Remove(nStartIndex, nDelTextLen); //删除子字符串,第一个参数nStartIndex开始索引，第二个被删除的原子个数

        mTextLen = mRawText.Length;

        return true;
    }

    public void AddRef()
    {
        mRefCount++;
    }

    public void ReleaseRef()
    {
        mRefCount--;
    }

    public int GetRefCount()
    {
        return mRefCount;
    }

    public int GetLength()
    {
        return mTextLen;
    }

    public string GetText()
    {
        return mRawText;
    }

    //剩余容量
    protected int GetRemainLen()
    {
        return mMaxTextLen - mTextLen;
    }
};
