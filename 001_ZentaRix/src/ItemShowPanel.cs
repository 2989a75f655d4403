/*
 * Shows a grid of item icons with a confirm button, a title and an optional probability note. All
 * of that data comes from the ItemShowManager singleton; the show parameter only picks which
 * source to read. ItemShowManager fills its fields and then opens "gifts_show_panel" with a
 * one-string argument list, and OnShow passes it to ShowItem, which runs ShowSheetInfo for
 * "ItemSheet" or ShowGiftsInfo for "GiftsName". Each row is a GiftsItem whose icon component is
 * attached in Init and filled per row. Every close path marks the manager disabled, and OnClose
 * clears the manager's per-show state, so each opening needs fresh data set on the manager first.
 */
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

/// <summary>
/// One list row, which puts either an item sheet with a count, or a ShowItemInfo whose name is
/// resolved through SheetManager, into the UIGameItemEx2 icon on the child "it". A null or
/// unresolvable input leaves an empty icon.
/// </summary>
class GiftsItem : EXUIListItemTest
{
    /// <summary>
    /// Last sheet that filled this row; a null input empties the icon but leaves this value as it
    /// was, and only Release clears it.
    /// </summary>
    BellaZo.ItemSheet mSheet;

    //物品 图标
    UIGameItemEx2 currentItem;

    #region 功能

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        if (null == obj)
        {
            return;
        }

        // If the child "it" is absent, currentItem stays null and every fill and clear below does
        // nothing to the display.
        GameObject Item = ObjectCommon.GetChild(obj, "it", false);
        if (null != Item)
        {
            currentItem = Item.AddComponent<UIGameItemEx2>();
        }
    }

    public void FillSheetInfo(BellaZo.ItemSheet sheet, int count)
    {
        if (sheet == null)
        {
            // Passing null empties the icon, which is how the padding rows built by the panel show
            // as blank slots.
            if (null != currentItem)
                currentItem.SetSheet((BellaZo.ItemSheet)null);
            return;
        }

        mSheet = sheet;

        if (null != currentItem)
            currentItem.SetSheet(mSheet, count);
    }

    public void FillGiftsInfo(ShowItemInfo itemInfo)
    {
        if (itemInfo == null)
        {
            if (null != currentItem)
                currentItem.SetSheet((BellaZo.ItemSheet)null);
            return;
        }

        // The name is a sheet ID; for example {itemName "X", itemNumber 3} shows sheet X with
        // count 3, while a name with no sheet shows an empty slot, as a null entry does.
        BellaZo.ItemSheet sheet = SheetManager.GetInstance().GetItemSheet(itemInfo.itemName);
        if (sheet == null)
        {
            if (null != currentItem)
                currentItem.SetSheet((BellaZo.ItemSheet)null);
            return;
        }

        mSheet = sheet;

        if (null != currentItem)
            currentItem.SetSheet(mSheet, itemInfo.itemNumber);
    }

    public override void Reset(GameObject parent)
    {
        // The icon is cleared before the base reset so that a recycled row does not keep showing
        // the previous item.
        if (null != currentItem)
        { currentItem.Clear(); }

        base.Reset(parent);
    }
    public override void Release()
    {
        mSheet = null;
        mObj = null;

        if (null != currentItem)
        { currentItem.Clear(); }
        currentItem = null;

        base.Release();
    }
    #endregion
}

/// <summary>
/// Gift or reward preview window; the data is read from ItemShowManager at show time, not passed
/// in.
/// </summary>
public class ItemShowPanel : GameUIPanelBase
{
    //强化列表
    ExUIListViewTest mListViewItem = null;

    //退出
    UIButton mButtonQuit = null;

    //界面按钮
    UIButton mDelegateButton = null;

    //按钮Label
    UILabel mDelegateLabel = null;

    //强化等级
    GameObject mRightObj = null;

    // 标题
    UILabel mTitle = null;

    // 概率文本提示
    UILabel mProbabilityPrompt = null;

    #region 功能

    void Awake()
    {
        // All widgets are looked up once under "Anchor/Window"; a widget that is not found leaves
        // its field null, and the code that uses it skips that part.
        GameObject window = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);

        mButtonQuit = ObjectCommon.GetChildUIButton(window, "b2");
        if (null != mButtonQuit)
        {
            EventDelegate.Set(mButtonQuit.onClick, OnButtonQuitClicked);
        }

        mDelegateButton = ObjectCommon.GetChildUIButton(window, "b_lingqu");
        if (null != mDelegateButton)
        {
            EventDelegate.Set(mDelegateButton.onClick, OnButtonClicked);

            mDelegateLabel = ObjectCommon.GetChildUILabel(mDelegateButton.gameObject, "Label");
        }

        GameObject mBackB = ObjectCommon.GetChild(window, "bg3", false);
        if (null != mBackB)
        {
            UIEventListener mUIEventListener = mBackB.GetComponent<UIEventListener>();
            if (null != mUIEventListener)
            {
                // Clicking the background closes the panel the same way as the quit button,
                // without running the manager's callback.
                mUIEventListener.onClick = OnClickCloseBtn;
            }
        }

        mRightObj = ObjectCommon.GetChild(window, "s1", false);
        mTitle = ObjectCommon.GetChildUILabel(window, "lv0/r1");
        mProbabilityPrompt = ObjectCommon.GetChildUILabel(window, "l1");
        //列表控件
        mListViewItem = ObjectCommon.GetChildExUIListViewTest(window, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
        
    }

    public override void OnClose()
    {
        // Drops the manager's per-show lists, texts, probability flag and callback, but not the
        // gift config loaded from XML.
        ItemShowManager.GetInstance().ClearInfo(); 
    }

    /// <summary>
    /// OnOpen
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        ShowItem(showParam);
    }

    void SetButtonState()
    {
        if (null != mDelegateButton)
        {
            // While IsDisable is false, this replaces the label chosen by ShowButtonTitle with the
            // Confirm text.
            if (ItemShowManager.GetInstance().IsDisable == false)
            {
                mDelegateLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(ItemShowManager.Confirm);
            }
        }
    }

    public override void OnRemove()
    {
        mListViewItem = null;
        mButtonQuit = null;
        mDelegateButton = null;
        mRightObj = null;
        mTitle = null;
        mProbabilityPrompt = null;
    }

    void ShowItem(object showParam)
    {
        // The first entry selects the data source; any other value refreshes only the probability
        // note and leaves the list as it was.
        List<string> args = showParam as List<string>;
        if (null == args || args.Count < 1) { return; }

        if (null != mProbabilityPrompt)
        {
            string mProbabilityString = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Gift_Probability_Prompt");

            string mProbability = ItemShowManager.GetInstance().GetProbability();

            // The manager holds "false" by default and after ClearInfo, and the config value is
            // stored lowercased, so only a gift configured with IsProbability other than false
            // shows the note.
            if (mProbability == "false")
            {
                mProbabilityPrompt.gameObject.SetActive(false);
            }
            else
            {
                mProbabilityPrompt.text = mProbabilityString;
                mProbabilityPrompt.gameObject.SetActive(true);
            }
        }

        if (args[0] == "ItemSheet")
        {
            ShowSheetInfo();
        }
        else if (args[0] == "GiftsName")
        {
            ShowGiftsInfo();
        }
    }

    void ShowSheetInfo()
    {
        // Sheets and counts are paired by index, so the count list must be at least as long as the
        // sheet list.
        List<BellaZo.ItemSheet> itemInfoList = ItemShowManager.GetInstance().GetItemSheetList();

        List<int> itemCountList = ItemShowManager.GetInstance().GetItemCountList();

        if (null == itemInfoList) { return; }

        if (null == mListViewItem) { return; }

        if (null != mRightObj)
        {
            // More than four entries show s1 and four or fewer hide it, matching the four-slot
            // padding below.
            if (itemInfoList.Count > 4)
            {
                mRightObj.SetActive(true);
            }
            else
            {
                mRightObj.SetActive(false);
            }
        }

        // Clearing first keeps rows from the previous opening out of the list.
        mListViewItem.Clear();

        ShowButtonTitle();

        int i = 0;

        for (; i < itemInfoList.Count; i++)
        {
            // Null entries add no row but still advance i, so they count toward the four slots;
            // for example [A, null] gives one filled row, and then i runs 2 and 3 to add two blank
            // rows.
            if (itemInfoList[i] != null)
            {
                GiftsItem itemInfoListItem = mListViewItem.AddElmToList<GiftsItem>();
                itemInfoListItem.FillSheetInfo(itemInfoList[i], itemCountList[i]);
            }
        }

        // Pads the list to four slots; 2 entries get 2 blank rows, and 6 entries get none.
        for (; i < 4; i++)
        {
            GiftsItem itemInfoListItem = mListViewItem.AddElmToList<GiftsItem>();
            if (null != itemInfoListItem)
            {
                itemInfoListItem.FillSheetInfo(null, 0);
            }
        }
    }

    void ShowGiftsInfo()
    {
        // Same layout as ShowSheetInfo, but each ShowItemInfo row looks up its own sheet by name
        // and uses itemNumber as the count.
        List<ShowItemInfo> itemInfoList = ItemShowManager.GetInstance().GetItemInfoList();
        if (null == itemInfoList) { return; }
        if (null == mListViewItem) { return; }

        if (null != mRightObj)
        {
            if (itemInfoList.Count > 4)
            {
                mRightObj.SetActive(true);
            }
            else
            {
                mRightObj.SetActive(false);
            }
        }
        mListViewItem.Clear();

        ShowButtonTitle();

        int i = 0;

        for (; i < itemInfoList.Count; i++)
        {
            if (itemInfoList[i] != null)
            {
                GiftsItem itemInfoListItem = mListViewItem.AddElmToList<GiftsItem>();
                if (null != itemInfoListItem)
                {
                    itemInfoListItem.FillGiftsInfo(itemInfoList[i]);
                }
            }
        }

        for (; i < 4; i++)
        {
            GiftsItem itemInfoListItem = mListViewItem.AddElmToList<GiftsItem>();
            if (null != itemInfoListItem)
            {
                itemInfoListItem.FillGiftsInfo(null);
            }
        }
    }


    void ShowButtonTitle()
    {
        // Button and title texts are string IDs resolved through StringManagerParser; a null or
        // empty ID falls back to Confirm for the button and Gift_Preview for the title.
        if (null != mDelegateButton)
        {
            string mButtonName = ItemShowManager.GetInstance().GetButtonName();
            if (mButtonName != null && mButtonName != string.Empty && mButtonName != string.Empty)
            {
                mDelegateLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(mButtonName);
            }
            else
            {
                mDelegateLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(ItemShowManager.Confirm);
            }
        }

        if (null != mTitle)
        {
            string mTitleText = ItemShowManager.GetInstance().GetTitle();
            if (mTitleText != null && mTitleText != string.Empty && mTitleText != string.Empty)
            {
                mTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(mTitleText);
            }
            else
            {
                mTitle.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(ItemShowManager.Gift_Preview);
            }
        }

        // Runs last so that its Confirm override wins over the label set above.
        SetButtonState();
    }

    void OnButtonClicked()
    {
        // The static callback is run before the panel closes, because closing leads to ClearInfo,
        // which nulls it.
        if (null != ItemShowManager.mButtonClicked)
        {
            ItemShowManager.mButtonClicked();
            OnButtonQuitClicked();
        }
        else
        {
            OnButtonQuitClicked();
        }
    }

    void OnButtonQuitClicked()
    {
        // Uses the same window name that ItemShowManager.ShowPanel opens.
        GameUIManager.instance.CloseWindowToRollback("gifts_show_panel");
        ItemShowManager.GetInstance().IsDisable = true;
    }
    /// <summary>
    /// 兑换-关闭界面按钮
    /// </summary>
    /// <param name="obj"></param>
    void OnClickCloseBtn(GameObject obj)
    {
        OnButtonQuitClicked();
    }
    #endregion
}
