/*
 * Holds a clickable rich-text event: a command string plus a list of parameters, and turns them
 * into a final command. Parameters are first queued with addParam into a pending list and moved
 * into the active list by ListAppendEventParam. Init, GetParam and GetParamCount read only the
 * active list, so the move must happen before Init. Init then rewrites mCommand through each
 * parameter in order and marks the event ready, which isTitleContainFlag requires. Free releases
 * every parameter in both lists and drops the lists.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class ExUIRichEvent
{
    /// <summary>
    /// Frame index that is stored and read only through SetEventFrameIndex and GetEventFrameIndex;
    /// the constructor and Free reset it to 0.
    /// </summary>
    private int mEventFrameIndex;
    public int mTagEnd;
    public string mCommand;
    public List<ExUIRichEventParam> mEventParamSet;
    public List<ExUIRichEventParam> mEventParamSetAppend;
    public string mFinalCommand;
    public bool mbInit;

    /// <summary>
    /// Each parameter receives the command as rewritten by the previous one, so parameter order
    /// decides the result. With no active parameters it returns without touching mFinalCommand or
    /// mbInit.
    /// </summary>
    public void Init()
    {
        if (GetParamCount() == 0)
        { return; }
        mFinalCommand = mCommand;
        for (int i = 0; i < GetParamCount(); ++i)
        {
            ExUIRichEventParam eventParam = GetParam(i);
            if (eventParam == null)
            {
                continue;
            }
            // A URL-format parameter gets, as its title, the part of mCommand after the first five
            // characters of the tag span, instead of its caption. The > 5 check keeps the
            // Substring length positive.
            if (eventParam.getValueType() == ExUIRichEventValueType.ExUIRichEventValueIsUrlFormat && mTagEnd - mTagStart > 5)
            {
                // Example: mTagStart 10 and mTagEnd 20 give Substring(15, 5).
                string strValueTitle = mCommand.Substring(mTagStart + 5, mTagEnd - mTagStart - 5);
                mFinalCommand = eventParam.GetParamValue(mFinalCommand, strValueTitle);
            }
            else
            {
                mFinalCommand = eventParam.GetParamValue(mFinalCommand, eventParam.getCaption());
            }
        }
        mbInit = true;
    }
    /// <summary>
    /// Moves queued parameters to the end of the active list in queue order and then empties the
    /// queue. A null queue, as left by Free, is skipped.
    /// </summary>
    public void ListAppendEventParam()
    {
        if(null != mEventParamSetAppend)
        {
            int count = mEventParamSetAppend.Count;
            for (int i = 0; i < count; ++i )
            {
                mEventParamSet.Add(mEventParamSetAppend[i]);
            }
            mEventParamSetAppend.Clear();
        }
    }
    /// <summary>
    /// Clears the ready flag only when there are active parameters, so isTitleContainFlag reports
    /// false until Init runs again.
    /// </summary>
    public void Reset()
    {
        if (GetParamCount() == 0)
        { return; }
        mbInit = false;
    }

    public ExUIRichEvent()
    {
        mEventFrameIndex = 0;
        mEventParamSet = new List<ExUIRichEventParam>();
        mEventParamSetAppend = new List<ExUIRichEventParam>();
        mbInit = false;
    }

    /// <summary>
    /// Frees each parameter in both lists, then sets both lists to null. Afterwards GetParamCount
    /// returns 0 and GetParam returns null, and addParam must not be called because it adds to the
    /// queue list.
    /// </summary>
    public void Free()
    {
        if (mEventParamSet != null)
        {
            for (int i = 0; i < mEventParamSet.Count; ++i)
            {
                ExUIRichEventParam param = mEventParamSet[i];
                if (param != null)
                {
                    param.Free();
                }
            }
            mEventParamSet.Clear();
            mEventParamSet = null;
            mEventFrameIndex = 0;
        }

        if (mEventParamSetAppend != null)
        {
            int i=0;
            int max = mEventParamSetAppend.Count;
            while (i<max)
            {
                mEventParamSetAppend[i].Free();
                ++i;
            }
            mEventParamSetAppend.Clear();
            mEventParamSetAppend = null;
        }
    }
    /// <summary>
    /// True only after Init, and only when some active parameter is URL-format and the tag span is
    /// longer than five characters. This is the same test Init uses to pick a title.
    /// </summary>
    public bool isTitleContainFlag()
    {

        if (GetParamCount() == 0 || mbInit == false)
            return false;
        for (int i = 0; i < GetParamCount(); ++i)
        {
            ExUIRichEventParam eventParam = GetParam(i);
            if (eventParam == null)
            {
                continue;
            }
            if (eventParam.getValueType() == ExUIRichEventValueType.ExUIRichEventValueIsUrlFormat && mTagEnd - mTagStart > 5)
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// A null parameter is ignored, and the result is true either way. Added parameters stay
    /// pending until ListAppendEventParam moves them.
    /// </summary>
    public bool addParam(ExUIRichEventParam eventParam)
    {
        if (null == eventParam)
        {
            return true;
        }

        mEventParamSetAppend.Add(eventParam);
        return true;
    }

    /// <summary>
    /// A null or empty name is rejected with false and leaves mCommand unchanged.
    /// </summary>
    public bool setName(ref string strName)
    {
        if (string.IsNullOrEmpty(strName))
        { return false; }
        mCommand = strName;
        return true;
    }

    public string GetName()
    {
        return mCommand;
    }

    public string GetFinalCommand()
    {
        return mFinalCommand;
    }


    public ExUIRichEventParam GetParam(int nIndex)
    {
        if (mEventParamSet == null || nIndex < 0 || nIndex >= mEventParamSet.Count)
        {
            return null;
        }

        return mEventParamSet[nIndex];
    }

    public int GetParamCount()
    {
        if (mEventParamSet == null)
        {
            return 0;
        }

        return mEventParamSet.Count;
    }

    public void OnLButtonUp()
    {
        if (mFinalCommand == null || mFinalCommand.Length < 1)
        {
            return;
        }
    }

    public void OnRButtonUp()
    {
    }

    public void OnLButtonDown()
    {
        if (mFinalCommand == null || mFinalCommand.Length < 1)
        {
            return;
        }
    }
    public int GetEventFrameIndex()
    {
        return mEventFrameIndex;
    }
    public void SetEventFrameIndex(int nIndex)
    {
        mEventFrameIndex = nIndex;
    }
}
