/*
 * Holds the state behind the shared selection panel: the kind of list, its title, whether its
 * button is enabled, the data lists that rows read by index, and the caller's OK delegate. A
 * caller fills the data through AddInvLocationInfo, AddItemSheetInfo, ShowItemSelect or the public
 * enchant list, and sets the type and delegate with InitSelectInfo or ShowItemSelect. Rows then
 * read and change selection here. Check state is kept in two ways: a per-index dictionary for
 * independent checkboxes, and an ordered index list capped at m_TotalSelectNum.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;
using T3GameClient;

/// <summary>
/// Kinds of list the panel can show. Count follows the last real kind and None comes after Count,
/// so None lies outside the range 0 to Count-1.
/// </summary>
public enum CommonSelectType
{
    GuildEnemyStat,               //行会战选择对战势力
    FengMoEnemyStat,              //选择对战势力
    PackageSell,                  //批量出售装备
    MountRune,                    //坐骑符文
    mount_food,                   //坐骑强化
    sheet_list,
    OpenNumGift,
    EnchantOneCost,              //消耗品附魔
    CST_Skill,
    CST_BattleMode,
    CST_StateTip,
    CST_AutoBattleMedicine,
    CST_PetSkillAtlas,
    CST_PetSkillLearn,
    CST_PetSkillPick,
    CST_PetLevelItem,
    CST_PetSavvyItem,
    CST_JewelSelect,
    CST_InvLocation,
    CST_ItemSheet,
    CST_ItemGiftShow,
    CST_ItemGiftUse,
    CST_LivenessGift,
    CST_FashionColorItem,
    Default,

    Count,

    None,
    // The names the select panel and its callers use for the types above.
    CST_GuildBattle = GuildEnemyStat,
    CST_FengMoEnemyList = FengMoEnemyStat,
    CST_PackageSell = PackageSell,
    CST_RuneSelect = MountRune,
    CST_MountFood = mount_food,
    /// <summary>
    /// A member added after this line without an explicit value would get 8, continuing from
    /// EnchantOneCost's 7, and so share a value with CST_Skill.
    /// </summary>
    CSTEnchantOneCostItem = EnchantOneCost,
};

class CommonSelectManager : Singleton<CommonSelectManager>
{
    public static CommonSelectManager Singleton
    {
        get { return GetInstance(); }
    }

    /// <summary>
    /// Callback that confirms a choice. param carries the chosen row's data, such as an inventory
    /// location or an enchant cost entry.
    /// </summary>
    public delegate void OkBtnClicked(object param = null);

    private OkBtnClicked m_OkBtnClicked = null;
    private CommonSelectType m_CommonSelectType;
    private string mPanelTitle = string.Empty;

    /// <summary>
    /// Cap on the ordered select list; RemoveSelectIndexList drops the oldest index when an add
    /// goes past it. ClearAllData leaves this value unchanged.
    /// </summary>
    public int m_TotalSelectNum;

    private bool mBtnIsEnable = true;

    public DfnEnchantOneCost mCurrDfnEnchantOneCost = null;		//装备附魔的一次费用信息
    public List<DfnEnchantOneCost> mDfnEnchantOneCostList = new List<DfnEnchantOneCost>();

    /// <summary>
    /// Sets the type, delegate, title and button state without opening the panel or touching the
    /// data lists, so data added before or after this call is kept.
    /// </summary>
    public void InitSelectInfo(CommonSelectType selectType, OkBtnClicked okBtnDelegate = null, string panelTitle = "cst_default_title", bool isEnable = true)
    {
        m_CommonSelectType = selectType;
        m_OkBtnClicked = okBtnDelegate;

        mPanelTitle = panelTitle;

        mBtnIsEnable = isEnable;
    }

    /// <summary>
    /// Keeps the caller's list object itself as the location list, then opens the panel. The button
    /// state stays as the last InitSelectInfo call left it. Because the list is shared,
    /// ClearInvLocations later empties the caller's list too.
    /// </summary>
    public void ShowItemSelect(CommonSelectType selectType, OkBtnClicked okBtnDelegate, List<INVENTORY.TInvLocation> invLocations, string panelTitle = "cst_default_title")
    {
        m_CommonSelectType = selectType;
        m_OkBtnClicked = okBtnDelegate;

        InvLocations = invLocations;

        mPanelTitle = panelTitle;

        GameUIManager.instance.ShowWindow("skill_select_panel");
    }

    public CommonSelectType GetCommonSelectType()
    {
        return m_CommonSelectType;
    }

    public string GetPanelTitle()
    {
        // Only an exactly empty title falls back to the default key.
        if (mPanelTitle == string.Empty)
            return "cst_default_title";

        return mPanelTitle;
    }

    public bool BtnEnable
    {
        get { return mBtnIsEnable; }
    }

    /// <summary>
    /// Resets the data and selection only. The type, title, delegate, button state, cap and enchant
    /// list keep their values.
    /// </summary>
    public void ClearAllData()
    {
        ClearItemSheetsInfo();
        ClearInvLocations();
        ClearCheckBoxSelectDictStatus();
        ClearSelectIndexList();

        PlayerInvManager.instance.ClearOpenGiftListData();
    }

    #region 	//select info

    public bool IsAllCheckBoxSelected { get; set; }
    /// <summary>
    /// Sparse map from row index to checked state. It is created on the first write and set to null
    /// on clear, so an index never written reads as unchecked.
    /// </summary>
    private Dictionary<int, bool> CheckBoxSelectDict { get; set; }

    public void ClearCheckBoxSelectDictStatus()
    {
        if (CheckBoxSelectDict != null)
            CheckBoxSelectDict.Clear();
        CheckBoxSelectDict = null;
    }

    public void SetCheckBoxSelectDictStatus(int index, bool value)
    {
        if (CheckBoxSelectDict == null)
            CheckBoxSelectDict = new Dictionary<int, bool>();

        if (!CheckBoxSelectDict.ContainsKey(index))
        {
            CheckBoxSelectDict.Add(index, value);
        }
        else
            CheckBoxSelectDict[index] = value;
    }

    public bool IsCheckBoxSelected(int index)
    {
        bool isSelected = false;
        if (CheckBoxSelectDict != null && CheckBoxSelectDict.ContainsKey(index))
        {
            isSelected = CheckBoxSelectDict[index];
        }

        return isSelected;
    }

    /// <summary>
    /// Checks only the indices that were written. With no dictionary it returns false, but an empty
    /// dictionary gives true. For example, entries {0: true, 2: true} checked against true give
    /// true even though row 1 was never touched.
    /// </summary>
    public bool IsAllCheckBoxSelectEqualsStatus(bool status)
    {
        if (CheckBoxSelectDict == null || CheckBoxSelectDict.Keys == null)
            return false;

        foreach(int index in CheckBoxSelectDict.Keys)
        {
            if (IsCheckBoxSelected(index) != status)
                return false;
        }

        return true;
    }

    #endregion

    #region 	//itemsheet info

    /// <summary>
    /// ItemSheets and ItemSheetCounts are parallel: AddItemSheetInfo appends to both, so entry i of
    /// one matches entry i of the other.
    /// </summary>
    private List<ItemSheet> ItemSheets { get; set; }
    private List<int> ItemSheetCounts { get; set; }
    public List<ItemSheet> GetItemSheets()
    {
        return ItemSheets;
    }

    public List<int> GetItemSheetCounts()
    {
        return ItemSheetCounts;
    }

    public void ClearItemSheetsInfo()
    {
        if (ItemSheets != null)
            ItemSheets.Clear();
        ItemSheets = null;
        
        if (ItemSheetCounts != null)
            ItemSheetCounts.Clear();
        ItemSheetCounts = null;
    }

    public void AddItemSheetInfo(ItemSheet itemSheet, int count)
    {
        if (ItemSheets == null)
            ItemSheets = new List<ItemSheet>();
        if (ItemSheets != null)
            ItemSheets.Add(itemSheet);

        if (ItemSheetCounts == null)
            ItemSheetCounts = new List<int>();
        if (ItemSheetCounts != null)
            ItemSheetCounts.Add(count);
    }
    #endregion

    #region 	//inv loc info

    private List<INVENTORY.TInvLocation> InvLocations { get; set; }

    public List<INVENTORY.TInvLocation> GetInvLocations()
    {
        return InvLocations;
    }

    public void AddInvLocationInfo(INVENTORY.TInvLocation loc)
    {
        if (InvLocations == null)
            InvLocations = new List<INVENTORY.TInvLocation>();
        if (InvLocations != null)
            InvLocations.Add(loc);
    }

    public void ClearInvLocations()
    {
        if (InvLocations != null)
            InvLocations.Clear();
        InvLocations = null;
    }
    #endregion

    /// <summary>
    /// Forwards param to the registered delegate; when none is registered the click is ignored.
    /// </summary>
    public void HandleOkBtnClicked(object param = null)
    {
        if (m_OkBtnClicked != null)
            m_OkBtnClicked(param);
    }

    /// <summary>
    /// Toggles rather than only removing. An index already in the list is removed; otherwise it is
    /// appended, and if the list then exceeds m_TotalSelectNum the oldest entry is dropped. For
    /// example, with a cap of 2 and the list [3, 5], toggling 7 gives [3, 5, 7] and then [5, 7],
    /// and toggling 5 next gives [7]. With a cap of 0, every add is dropped at once.
    /// </summary>
    public void RemoveSelectIndexList(int index)
    {
        if (mSelectIndexList == null)
            return;

        var curCheckIndex = -1;
        for (var i = 0; i < mSelectIndexList.Count; i++)
        {
            if (mSelectIndexList[i] == index)
            {
                curCheckIndex = i;
                break;
            }
        }

        if (curCheckIndex != -1)
        {
            mSelectIndexList.RemoveAt(curCheckIndex);
        }
        else
        {
            mSelectIndexList.Add(index);

            if (mSelectIndexList.Count > CommonSelectManager.instance.m_TotalSelectNum)
            {
                mSelectIndexList.RemoveAt(0);
            }
        }
    }

    public bool FindInSelectIndexList(int index)
    {
        if (mSelectIndexList == null || mSelectIndexList.Count == 0)
            return false;

        for (var i = 0; i < mSelectIndexList.Count; i++)
        {
            if (index == mSelectIndexList[i])
                return true;
        }

        return false;
    }

    /// <summary>
    /// Builds one unit per selected index, in selection order, pairing each inventory location with
    /// its sheet id. Returns null when nothing is selected or no locations exist. Indices outside
    /// the location list are skipped, and a unit whose sheet cannot be found has no mSheetID
    /// assigned.
    /// </summary>
    public List<SelectUnit> GetSelectMountRuneList()
    {
        if (mSelectIndexList == null || mSelectIndexList.Count == 0 || InvLocations == null)
            return null;

        List<SelectUnit> selectMounts = new List<SelectUnit>();
        int count = mSelectIndexList.Count;
        for (int i = 0; i < count; ++i)
        {
            int index = mSelectIndexList[i];
            if (index < 0 || index >= InvLocations.Count)
                continue;
            SelectUnit unit = new SelectUnit();
            unit.mItemSlot = InvLocations[index];

            ItemSheet sheet = PlayerInvManager.instance.GetItemSheet(InvLocations[index]);
            if (sheet != null && sheet.sheetID != null)
            {
                unit.mSheetID = sheet.sheetID.ID;
            }
            selectMounts.Add(unit);
        }
        return selectMounts;
    }

    /// <summary>
    /// Empties the list but keeps the same object, unlike the other clear methods, which set their
    /// data to null.
    /// </summary>
    public void ClearSelectIndexList()
    {
        if (mSelectIndexList == null)
            return;

        mSelectIndexList.Clear();
    }

    /// <summary>
    /// Selected row indices, oldest first. The list is created with the manager, so the null checks
    /// above matter only if this public field is reassigned.
    /// </summary>
    public List<int> mSelectIndexList = new List<int>();
}
