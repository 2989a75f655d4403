/*
 * Holds the settings for the shared item selection window and opens it. A caller passes
 * ShowItemSelect the candidate items, a callback, the selection limit and whether to close after
 * confirming. These go into one SelectUIShowParam that is reused between calls, and then the
 * "item_sell_panel" window is shown. The panel reads that object back through FetchShowParam when
 * it opens, so a later ShowItemSelect call replaces the earlier settings. The two overloads differ
 * only in which callback kind they store, and each clears the other, so at most one callback is
 * set.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

public class ItemSelectManager : Singleton<ItemSelectManager>
{
    public enum TSelectUIType
    {
        enCommon = 0,
        enSell = 1,
    }

    public delegate void HandleItemOneSelected(INVENTORY.TInvLocation selectedItem);
    public delegate void HandleItemSelected(List<INVENTORY.TInvLocation> selectedList);

    public class SelectUIShowParam
    {
        public SelectUIShowParam()
        {
            mShowType = TSelectUIType.enCommon;
            mItemList = null;
            mMaxSelectCount = 1;
            mHandleItemSelected = null;
            mHandleItemOneSelected = null;
            mCloseConfirm = true;
        }
        public void Clear()
        {
            mShowType = TSelectUIType.enCommon;
            mItemList = null;
            mMaxSelectCount = 1;
            mHandleItemSelected = null;
            mHandleItemOneSelected = null;
            mCloseConfirm = true;
        }
        /// <summary>
        /// Upper bound on how many items stay checked; the panel unchecks the oldest pick once it
        /// is exceeded.
        /// </summary>
        public int mMaxSelectCount = 1;


        public TSelectUIType mShowType;
        public List<INVENTORY.TInvLocation> mItemList;


        public HandleItemSelected mHandleItemSelected;
        public HandleItemOneSelected mHandleItemOneSelected;
        public bool mCloseConfirm;
    }

    SelectUIShowParam mUIShowParam = null;

    /// <summary>
    /// Returns null until the first ShowItemSelect call creates the object.
    /// </summary>
    public SelectUIShowParam FetchShowParam()
    {
        return mUIShowParam;
    }

    public void ShowItemSelect(TSelectUIType uiStyle,List<INVENTORY.TInvLocation> itemList ,
        HandleItemOneSelected handleItemSelected ,int nSelectMax = 1 , bool closeConfirm = true)
    {
        if (mUIShowParam == null)
        {
            mUIShowParam = new SelectUIShowParam();
        }
        // Clear runs first so no field from a previous request carries over.
        mUIShowParam.Clear();
        mUIShowParam.mShowType = uiStyle;
        mUIShowParam.mMaxSelectCount = nSelectMax;
        mUIShowParam.mItemList = itemList;
        mUIShowParam.mHandleItemSelected = null;
        mUIShowParam.mHandleItemOneSelected = handleItemSelected;
        mUIShowParam.mCloseConfirm = closeConfirm;
        GameUIManager.instance.ShowWindow("item_sell_panel",true);
    }

    public void ShowItemSelect(TSelectUIType uiStyle, List<INVENTORY.TInvLocation> itemList,
        HandleItemSelected handleItemSelected, int nSelectMax = 1, bool closeConfirm = true)
    {
        if (mUIShowParam == null)
        {
            mUIShowParam = new SelectUIShowParam();
        }
        mUIShowParam.Clear();
        mUIShowParam.mShowType = uiStyle;
        mUIShowParam.mMaxSelectCount = nSelectMax;
        mUIShowParam.mItemList = itemList;
        mUIShowParam.mHandleItemOneSelected = null;
        mUIShowParam.mHandleItemSelected = handleItemSelected;
        mUIShowParam.mCloseConfirm = closeConfirm;
        GameUIManager.instance.ShowWindow("item_sell_panel",true);
    }
}
