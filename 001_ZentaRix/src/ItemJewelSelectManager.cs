/*
 * Holds the shared state of the item select window. ShowItemSelect stores the caller's item list,
 * selection cap and confirm callback in one reused SelectUIShowParam and opens the window, and the
 * panel and its rows then read that object through FetchShowParam. Rows write the last clicked
 * item and its checked flag into m_CurrentSelectItem and m_IsCheck, which the panel reads when it
 * handles the selection-changed event.
 */
using System.Collections.Generic;
using Common;

public class ItemJewelSelectManager : T3GameClient.Singleton<ItemJewelSelectManager>
{
    public delegate void HandleItemSelected(List<INVENTORY.TInvLocation> selectedList);
    public delegate void HandleItemOneSelected(INVENTORY.TInvLocation selectedItem);
    /// <summary>
    /// One instance is created on the first ShowItemSelect and reused afterwards, so readers always
    /// see the parameters of the most recent call.
    /// </summary>
    public class SelectUIShowParam
    {
        public TSelectUIType mShowType;
        public List<INVENTORY.TInvLocation> mItemList;
        public int mMaxSelectCount;
        public HandleItemSelected mHandleItemSelected;
        public HandleItemOneSelected mHandleItemOneSelected;
        public bool mCloseConfirm;
        public string mSelectTip;
        public SelectUIShowParam()
        {
            mShowType = TSelectUIType.enCommon;
            mItemList = null;
            mMaxSelectCount = 1;
            mHandleItemSelected = null;
            mHandleItemOneSelected = null;
            mCloseConfirm = true;
            mSelectTip = string.Empty;
        }
        /// <summary>
        /// Restores the constructor defaults except mSelectTip, which ShowItemSelect overwrites
        /// right after.
        /// </summary>
        public void Clear()
        {		
            mShowType = TSelectUIType.enCommon;
            mItemList = null;
            mMaxSelectCount = 1;
            mHandleItemSelected = null;
            mHandleItemOneSelected = null;
            mCloseConfirm = true;
        }
        
    }
    public enum TSelectUIType
    {		
        enCommon = 0,
        enSell = 1,		
    }
    SelectUIShowParam mUIShowParam = null;
    /// <summary>
    /// Null until ShowItemSelect has run once.
    /// </summary>
    public SelectUIShowParam FetchShowParam()
    {
        return mUIShowParam;
    }
    public bool m_IsCheck = false;
    public UIGameItemEx2 m_CurrentSelectItem = null;
    public List<INVENTORY.TInvLocation> m_ItemList = new List<INVENTORY.TInvLocation>();
    //uiStyle:选择界面模式 itemList:UI显示物品源 nSelectMax:最大选择数(1或0代表单选，大于1代表多选)
    //handleItemSelected:外部处理函数 closeConfirm:外部按钮处理完成后是否关闭窗口
    public void ShowItemSelect(TSelectUIType uiStyle, 
        List<INVENTORY.TInvLocation> itemList, 
        HandleItemOneSelected handleItemSelected,
        int nSelectMax = 1,        
        bool closeConfirm = true,
        string selectTip = "",CommonSelectType type = CommonSelectType.Default)
    {
        if(null == mUIShowParam)
        {
            mUIShowParam = new SelectUIShowParam();
        }
        // Because of this reset, the multi-select callback mHandleItemSelected is null after every
        // call, since no parameter sets it.
        mUIShowParam.Clear();        
        mUIShowParam.mShowType = uiStyle;
        mUIShowParam.mMaxSelectCount = nSelectMax;
        mUIShowParam.mItemList = itemList;
        mUIShowParam.mHandleItemOneSelected = handleItemSelected;
        mUIShowParam.mCloseConfirm = closeConfirm;
        mUIShowParam.mSelectTip = selectTip;
        // Also prepares CommonSelectManager with the given type and the default title key before
        // the window opens.
        T3GameClient.Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(type, null, "cst_default_title", true);       
        GameUIManager.instance.ShowWindow("skill_select_panel", true, null, null);
    }
}
