/*
 * Holds the data for the item preview panel and opens that panel. At config load,
 * LoadGiftsItemConfig parses "Gifts" XML blocks into a map from gift name to item list, plus a
 * per-gift probability flag. The SetItemInfo and SetShowItemInfo overloads put a sheet list, a
 * configured gift's list or a list built from other records into shared fields, with optional
 * button and title string IDs and a click callback. Most of them then call ShowPanel, which opens
 * "gifts_show_panel" with "ItemSheet" or "GiftsName", and the panel reads the fields back through
 * the getters. ClearInfo resets the per-show fields when the panel closes; Clear also empties the
 * loaded config.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using T3GameClient;
using BellaZo;

namespace T3GameClient
{
/// <summary>
/// One row to preview: an item sheet ID name and the count to show with it.
/// </summary>
class ShowItemInfo
{
    public string itemName;
    public int itemNumber;
}

class ItemShowManager : Singleton<ItemShowManager>
{
    public delegate void ButtonClicked();
    /// <summary>
    /// Static, so every caller shares one callback; the overloads set it, Clear and ClearInfo null
    /// it, and the panel's confirm button runs it.
    /// </summary>
    public static ButtonClicked mButtonClicked;

    /// <summary>
    /// Confirm and Gift_Preview are the string IDs the panel falls back to when no button name or
    /// title was given.
    /// </summary>
    public static string Confirm = "Confirm";

    public static string Gift_Preview = "Gift_Preview";

    public static string reward = "reward";

    public static string Gift_Show_Button_Name = "Gift_Show_Button_Name";

    public static string Gift_Show_Title = "Gift_Show_Title";

    public static string Goods_Preview = "Goods_Preview";


    public ItemShowManager()
	{

	}

    List<ItemSheet> mItemSheetList;

    List<int> mItemCountList;

    List<ShowItemInfo> mItemInfoList;

    string mButtonName = string.Empty;

    string mTitle = string.Empty;

    /// <summary>
    /// "false" hides the panel's probability note; any other value shows it.
    /// </summary>
    string mProbability = "false";

    bool isDisable = true;


    /// <summary>
    /// Filled only by LoadGiftsItemConfig and keyed by the Name attribute of each GiftsName
    /// element.
    /// </summary>
    Dictionary<string, List<ShowItemInfo>> mGiftsItemDict = new Dictionary<string, List<ShowItemInfo>>();

    Dictionary<string, string> mGiftsProbability = new Dictionary<string, string>();
    public void Init()
    {
        // Registers the parser and Clear with the config loader under the config "gifts_item".
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCGiftsItem, "gifts_item", LoadGiftsItemConfig, Clear);
    }

    public void Clear()
    {
        mItemSheetList = null;
        mItemCountList = null;
        mItemInfoList = null;
        mButtonName = string.Empty;
        mTitle = string.Empty;
        mButtonClicked = null;
        // Unlike ClearInfo, this also empties both dictionaries built from the config.
        mGiftsItemDict.Clear();
        mGiftsProbability.Clear();
        mProbability = "false";
    }

    /// <summary>
    /// 显示抽奖的物品信息
    /// </summary>
    public void SetShowItemInfo(DungeonRushManager.SLootItem[] lootItem)
    {
        // Builds the list from loot entries, skipping sheets that cannot be found, with itemNumber
        // taken from each entry's quality field; it neither opens the panel nor changes the
        // button, title or callback.
        if (null == lootItem) { return; }

        mItemInfoList = new List<ShowItemInfo>();
        mItemInfoList.Clear();

        for (int i = 0; i < lootItem.Length; i++)
        {
            ShowItemInfo mShowItemInfo = new ShowItemInfo();
            ItemSheet  itemsheet = SheetManager.GetInstance().GetItemSheet(lootItem[i].sheetId);
            if (null == itemsheet) { continue; }
            mShowItemInfo.itemName = itemsheet.sheetID.GetSheetID();
            mShowItemInfo.itemNumber = lootItem[i].quality;

            mItemInfoList.Add(mShowItemInfo);
        }
    }

    public void ClearInfo()
    {
        mItemSheetList = null;
        mItemCountList = null;
        mItemInfoList = null;
        mButtonName = string.Empty;
        mTitle = string.Empty;
        mButtonClicked = null;
        mProbability = "false";
    }

    private void LoadGiftsItemConfig(string xmlText)
    {
        // Each Gifts block starts with an empty name and list; for example a block with GiftsName
        // Name="A" followed by two Item elements stores mGiftsItemDict["A"] with two entries. A
        // later block with the same name replaces the earlier one, and mGiftsProbability is not
        // cleared here, so its old entries stay unless overwritten.
        mGiftsItemDict.Clear();

        XmlReader reader = XmlReader.Create(new StringReader(xmlText));
       while (reader.Read())
        {
            string mGiftName = string.Empty;
            string mIsProbability = string.Empty;
            List<ShowItemInfo> mItemInfoList = new List<ShowItemInfo>();
            // MoveToContent skips whitespace, comments and declarations so that the name test sees
            // the next element.
            if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "Gifts")
            {
                XmlReader mSubtreeReader = reader.ReadSubtree();
                if (null == mSubtreeReader) { continue; }
                while (mSubtreeReader.Read())
                {
                    ShowItemInfo mShowItemInfo = new ShowItemInfo();

                    if (mSubtreeReader.MoveToContent() == XmlNodeType.Element && mSubtreeReader.Name == "GiftsName")
                    {
                        if (mSubtreeReader.HasAttributes)
                        {
                            if (mSubtreeReader.GetAttribute("Name") != null)
                            {
                                mGiftName = mSubtreeReader.GetAttribute("Name");
                            }

                            if (mSubtreeReader.GetAttribute("IsProbability") != null)
                            {
                                mIsProbability = mSubtreeReader.GetAttribute("IsProbability");
                            }

                            // Stored lowercased, so "TRUE" and "true" both become "true".
                            mGiftsProbability[mGiftName] = mIsProbability.ToLower();
                        }
                    }
                    else if (mSubtreeReader.MoveToContent() == XmlNodeType.Element && mSubtreeReader.Name == "Item")
                    {
                        if (mSubtreeReader.HasAttributes)
                        {
                            if (mSubtreeReader.GetAttribute("ItemName") != null)
                            {
                                mShowItemInfo.itemName = mSubtreeReader.GetAttribute("ItemName");
                            }

                            int mItemNumber = 0;
                            if (mSubtreeReader.GetAttribute("ItemNumber") != null)
                            {
                                // TryParse sets its out value to 0 on failure, so "5" gives 5
                                // while "x" or a missing attribute gives 0.
                                bool mIsSuccess = int.TryParse(mSubtreeReader.GetAttribute("ItemNumber"), out mItemNumber);
                                if(!mIsSuccess)
                                {
                                    mShowItemInfo.itemNumber = 0;
                                }
                                mShowItemInfo.itemNumber = mItemNumber;
                            }
                            else
                            {
                                mShowItemInfo.itemNumber = 0;
                            }
                        }

                        // An Item that comes before a named GiftsName in its block is dropped.
                        if (mGiftName != string.Empty && mGiftName != string.Empty && mShowItemInfo != null)
                        {
                            mItemInfoList.Add(mShowItemInfo);
                        }
                    }
                }
                // Closing the subtree reader leaves the outer reader on the end of the Gifts
                // element, so the outer loop continues after this block.
                mSubtreeReader.Close();
            }

            // Blocks without a name, and passes over nodes that are not Gifts, store nothing.
            if (mGiftName != string.Empty && mGiftName != string.Empty && mItemInfoList != null)
            {
                mGiftsItemDict[mGiftName] = mItemInfoList;
            }
        }
        reader.Close();
    }


    /// <summary>
    /// 弹出界面 带itemSheetList按钮回调使用委托函数 自定义按钮名字，title名字的接口
    /// 按钮名字为多语言id字符串
    /// Title名字为多语言id字符串
    /// </summary>
    public void SetItemInfo(List<ItemSheet> itemSheetList, List<int> itemCountList, ButtonClicked fun = null, string buttonName = null, string title = null)
    {
        // A null sheet list opens nothing; the count list is stored as given and is read by index
        // alongside the sheets.
        if (null == itemSheetList) { return; }
        mButtonClicked = fun;
        mItemSheetList = itemSheetList;
        mItemCountList = itemCountList;
        mButtonName = buttonName;
        mTitle = title;

        List<string> args = new List<string>();
        args.Add("ItemSheet");
        ShowPanel(args);

    }

    /// <summary>
    /// 单个道具调用预览
    /// </summary>
    /// <param name="itemSheet"></param>
    public void SetItemInfo(ItemSheet itemSheet, ButtonClicked fun = null, string buttonName = null, string title = null)
    {
        if (null == itemSheet) { return; }
        // A single sheet is previewed as the gift whose name equals its sheetID.Name.
        SetItemInfo (itemSheet.sheetID.Name, fun,  buttonName,  title);
    }

    public List<ShowItemInfo> GetShowItemInfoByItemSheet(ItemSheet itemSheet)
    {
        if (mGiftsItemDict == null || itemSheet.sheetID == null)
        {
            return null;
        }

        List<ShowItemInfo> mShowItemInfo = null;
        // Returns the configured contents for the sheet's name, or null when no gift of that name
        // was loaded.
        if (mGiftsItemDict.ContainsKey(itemSheet.sheetID.Name))
        {
            mShowItemInfo = mGiftsItemDict[itemSheet.sheetID.Name];
        }
        
       
        return mShowItemInfo;
    }

    /// <summary>
    /// 弹出界面 带itemSheetList按钮回调使用委托函数 自定义按钮名字，title名字的接口
    /// 按钮名字为多语言id字符串
    /// Title名字为多语言id字符串
    /// </summary>
    public void SetItemInfo(string giftsName, ButtonClicked fun = null, string buttonName = null, string title = null)
    {
        if (giftsName == null || giftsName == string.Empty || giftsName == string.Empty)
        {
            return;
        }

        // A name that is not a configured gift opens the item's normal tooltip instead of the
        // panel, leaving the button, title and callback untouched.
        ItemSheet mItemSheet = SheetManager.GetInstance().GetItemSheet(giftsName);
        if (null == mGiftsProbability || null == mGiftsItemDict)
        {
            if (mItemSheet != null)
            {
                CommonTipsManager.GetInstance().ShowItemToolTip(mItemSheet, ShowTipsType.STT_ItemSheet);
            }
            return;
        }

        // The list is nulled before the lookup, so a failed lookup also drops the previous list.
        mItemInfoList = null;
        if (mGiftsItemDict.ContainsKey(giftsName))
        {
            mItemInfoList = mGiftsItemDict[giftsName];
        }
        
        if (null == mItemInfoList)
        {
            if (mItemSheet != null)
            {
                CommonTipsManager.GetInstance().ShowItemToolTip(mItemSheet, ShowTipsType.STT_ItemSheet);
            }
            return;
        }
        
        mButtonClicked = fun;
        mButtonName = buttonName;
        mTitle = title;

        // Without an entry for this gift, mProbability keeps its previous value, which is "false"
        // after ClearInfo.
        if (mGiftsProbability.ContainsKey(giftsName))
        {
            mProbability = mGiftsProbability[giftsName];
        }

        List<string> args = new List<string>();
        args.Add("GiftsName");
        ShowPanel(args);
    }

    public void SetItemInfo(GameItemSlot gameItem, ButtonClicked fun = null, string buttonName = null, string title = null)
    {
        if (null == gameItem || null == gameItem.GetSheet()) { return; }
        ItemShowManager.GetInstance().SetItemInfo(gameItem.GetSheet().sheetID.Name,fun, buttonName,title);
    }

    /// <summary>
    /// 显示领取的物品信息
    /// </summary>
    public void SetShowItemInfo(PresentManager.SActivePresentItem[] ActiveItems, ButtonClicked fun = null, string buttonName = null, string title = null)
    {
        if (null == ActiveItems) { return; }

        // Reuses the "GiftsName" display mode; the probability flag is not touched here.
        mItemInfoList = new List<ShowItemInfo>();
        mButtonClicked = fun;
        mButtonName = buttonName;
        mTitle = title;

        // A fresh list is filled here, so the list the panel last showed is left as it was.
        mItemInfoList.Clear();
        for (int i = 0; i < ActiveItems.Length; i++)
        {
            if (null == ActiveItems[i]) { continue; }

            if (null == ActiveItems[i].itemSheet) { continue; }
            ItemSheet itemsheet = ActiveItems[i].itemSheet;
            ShowItemInfo mShowItemInfo = new ShowItemInfo();
            mShowItemInfo.itemName = itemsheet.sheetID.GetSheetID();
            // The count is cast to int for display.
            mShowItemInfo.itemNumber = (int)ActiveItems[i].ItemCount;

            mItemInfoList.Add(mShowItemInfo);
        }

        List<string> args = new List<string>();
        args.Add("GiftsName");
        ShowPanel(args);
    }

    public void ShowPanel(List<string> args)
    {
        if (null == args || args.Count <= 0) { return; }

        // An already visible panel is not shown again, so data set while it is open is not
        // displayed by this call.
        if (!GameUIManager.instance.IsPanelVisible("gifts_show_panel"))
        {
            GameUIManager.instance.ShowWindow("gifts_show_panel", true,args,null);
        }
    }

    public List<ItemSheet> GetItemSheetList()
    {
        return mItemSheetList;
    }

    public List<int> GetItemCountList()
    {
        return mItemCountList;
    }

    public List<ShowItemInfo> GetItemInfoList()
    {
        return mItemInfoList;
    }

    public string GetButtonName()
    {
        return mButtonName;
    }

    public string GetTitle()
    {
        return mTitle;
    }

    public string GetProbability()
    {
        return mProbability;
    }

    public bool GiftsIsExist(string giftsName)
    {
        if (mGiftsItemDict == null)
        {
            return false;
        }

        return mGiftsItemDict.ContainsKey(giftsName);
    }

    /// <summary>
    /// Starts true, and the panel sets it true on every close; while it is false, the panel forces
    /// the Confirm label on its button.
    /// </summary>
    public bool IsDisable
    {
        get { return isDisable; }
        set { isDisable = value; }
    }
}
}
