/*
 * Carries the data for one tooltip request: button layout, item locations, opaque handler
 * parameters, placement source and position.
 */
using UnityEngine;
using System.Collections.Generic;

public class TipShowParam
{
    public UIToolTipManagerEx.CTipBtnCSS mTipButtons;
    public List<INVENTORY.TInvLocation> mItemList;
    public object mHandleParam;

    public object mNextParam;

    public UIToolTipManagerEx.TTipPlaceType mTipSource;
    public Vector3 mPos;
    public ShowTipsType m_ShowTipsType;

    public TipShowParam()
    {
        mTipButtons = null;
        mItemList = null;
        mHandleParam = null;


        mTipSource = UIToolTipManagerEx.TTipPlaceType.enNB;
        m_ShowTipsType = ShowTipsType.STT_None;
    }

    public int GetTipCount()
    {
        // A null item list counts as zero tips.
        if (mItemList == null)
        {
            return 0;
        }
        return mItemList.Count;
    }

    /// <summary>
    /// Restores the constructor defaults and zeroes mPos, but leaves mNextParam and m_ShowTipsType
    /// unchanged.
    /// </summary>
    public void Clear()
    {
        mTipButtons = null;
        mItemList = null;
        mHandleParam = null;
        mTipSource = UIToolTipManagerEx.TTipPlaceType.enNB;
        mPos= Vector3.zero;
    }
}
