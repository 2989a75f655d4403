/*
 * Shows one selectable list in a single panel, with rows and button actions chosen by the select
 * type held in the shared CommonSelectManager singleton. OnShow reads that type, lets a matching
 * fill method clear and refill the one list view with a row class and preselect a row, switches
 * between two button layouts, and shows a tip when no rows exist. OnClickOKBtn switches on the
 * same type: most cases find the selected row through GetSelectItem and let that row handle the
 * choice, while battle mode, mount food and package sell apply their results here. Event handlers
 * are registered once per show and removed on close, and closing also clears the manager's data.
 * The static fields outlive any one panel instance and are publicly reachable.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
using INVENTORY;
using ZentaRix;
using BattleModule;

/// <summary>
/// Every close path passes the same literal window name "skill_select_panel" to
/// CloseWindowToRollback, so renaming the window means changing each of those calls.
/// </summary>
class CSkillSelectPanel : GameUIPanelBase
{
    /// <summary>
    /// The only list view, shared by every select type: each fill method clears it and adds rows of
    /// its own class, and its dataCount drives the no-data tip, the select-all loops and the
    /// selected-row search.
    /// </summary>
    UIListView m_ListView;
    UILabel m_TitleLabel;
    GameObject m_Style1Obj;
    GameObject m_Style2Obj;
    GameObject m_NoDataObj;
    UIButton m_OkBtn;
    /// <summary>
    /// Filtered copy of the initiative skill list, holding only non-null skills with a level above
    /// zero. It is static, and it is cleared and refilled in place rather than reallocated, so any
    /// outside reference to it sees each refill.
    /// </summary>
    static public List<PBSkillInfo> m_SkillList = null;
    /// <summary>
    /// Replaced only when OnShow gets a non-null showParam for CST_PetSkillAtlas, so a later show
    /// without a parameter keeps the previous list.
    /// </summary>
    static public List<BattleModule.SkillUIInfoData> m_PetSkillAtlasList = null;
    /// <summary>
    /// Set by PlushSkillList to the skill whose row it preselects.
    /// </summary>
    PBSkillInfo m_CurrSkill = null;
    /// <summary>
    /// Written only by PlushBattleModeList from the user entity's attack mode, and read by the
    /// CST_BattleMode branch of OnClickOKBtn.
    /// </summary>
    TAttactMode m_AttactMode;
    /// <summary>
    /// Tracks whether the two event handlers are registered, so repeated OnShow calls do not add
    /// them twice and OnClose does not remove them twice.
    /// </summary>
    bool mEveListen = false;
    public CSkillSelectPanel()
    {

    }
    /// <summary>
    /// Static and replaced only when OnShow gets a non-null showParam for CST_Skill, so a show
    /// without a parameter reuses the last equip; while it is null, PlushSkillList does nothing.
    /// </summary>
    static public PBSkillEquip m_SkillEquip = null;

    //------------------------------------------------------------------------
    //
    //                          Awake
    //
    //------------------------------------------------------------------------

    void Awake()
    {
        UIButton btn;
        // If "Anchor/window" is missing, every field stays null and each later method's null
        // checks turn it into a no-op.
        GameObject window = ObjectCommon.GetChild(this.gameObject, "Anchor/window", false);
        if (null != window)
        {
            m_ListView = ObjectCommon.GetChildUIListView(window, "listview/ListView");

            btn = ObjectCommon.GetChildUIButton(window, "btn0");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickCloseBtn);
            }

            m_Style1Obj = ObjectCommon.GetChild(window, "style1", false);
            m_Style2Obj = ObjectCommon.GetChild(window, "style2", false);
            // Only the style1 OK button is kept in a field, because OnShow toggles its enabled
            // state; the style2 OK button (Btn3) is wired below with no field.
            m_OkBtn = ObjectCommon.GetChildUIButton(window, "style1/Btn1");
            if (null != m_OkBtn)
            {
                EventDelegate.Set(m_OkBtn.onClick, OnClickOKBtn);
            }

            // Btn2 and Btn4 share one handler because OnClickSelectAllBtn flips the state itself;
            // ChangeStyle2Mode makes sure only one of them is visible at a time.
            btn = ObjectCommon.GetChildUIButton(window, "style2/Btn2");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickSelectAllBtn);
            }

            btn = ObjectCommon.GetChildUIButton(window, "style2/Btn4");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickSelectAllBtn);
            }

            // Btn1 and Btn3 both route to OnClickOKBtn, so OK works in whichever layout
            // ChangeShowStyle makes visible.
            btn = ObjectCommon.GetChildUIButton(window, "style2/Btn3");
            if (null != btn)
            {
                EventDelegate.Set(btn.onClick, OnClickOKBtn);
            }

            m_TitleLabel = ObjectCommon.GetChildUILabel(window, "Label");
            m_NoDataObj = ObjectCommon.GetChild(window, "none", false);
            if (null != m_NoDataObj)
            {
                // Hidden at start; OnShow shows it after filling when the list has no rows.
                m_NoDataObj.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Shows exactly one of Btn2 and Btn4: true shows Btn4 and hides Btn2, false does the reverse.
    /// Callers pass the manager's all-selected flag, so the visible button follows the current
    /// check state.
    /// </summary>
    void ChangeStyle2Mode(bool isShowCancel)
    {
        if (null != m_Style2Obj)
        {
            GameObject select_all_btn = ObjectCommon.GetChild(m_Style2Obj, "Btn2", false);
            if (null != select_all_btn)
            {
                select_all_btn.gameObject.SetActive(!isShowCancel);
            }

            GameObject cancel_select_btn = ObjectCommon.GetChild(m_Style2Obj, "Btn4", false);
            if (null != cancel_select_btn)
            {
                cancel_select_btn.gameObject.SetActive(isShowCancel);
            }
        }
    }

    /// <summary>
    /// Shows exactly one of the two button layouts: false shows style1 (Btn1), true shows style2
    /// (Btn2/Btn3/Btn4).
    /// </summary>
    void ChangeShowStyle(bool isShowStyle2)
    {
        if (null != m_Style1Obj)
        {
            m_Style1Obj.gameObject.SetActive(!isShowStyle2);
        }

        if (null != m_Style2Obj)
        {
            m_Style2Obj.gameObject.SetActive(isShowStyle2);
        }
    }

    void ChangeNoDataStatus(bool status)
    {
        if (null != m_NoDataObj)
        {
            m_NoDataObj.gameObject.SetActive(status);
            if (status)
            {
                ExUIRichLabel label_tip = ObjectCommon.GetChildRichLabel(m_NoDataObj.gameObject, "LabelTip");
                if (null != label_tip)
                {
                    // The tip key is built from the numeric select type, so a type whose value is
                    // 5 looks up "cst_no_context_5".
                    string str_key = String.Format("cst_no_context_{0}", (int)Singleton<CommonSelectManager>.GetInstance().GetCommonSelectType());
                    string str_value = GalsaTix.StringManagerParser.instance().GetStaticStringVal(str_key);
                    // A returned value equal to the key is treated as a missing entry, and the
                    // generic "cst_no_context_0" text is used instead.
                    if (str_value == str_key)
                    {
                        str_value = GalsaTix.StringManagerParser.instance().GetStaticStringVal("cst_no_context_0");
                    }

                    label_tip.text = str_value;
                }
            }
        }
    }

    //------------------------------------------------------------------------
    //
    //                          OnShow
    //
    //------------------------------------------------------------------------

    override public void OnShow(object showParam = null)
    {
        if (null != m_TitleLabel)
        {
            string title = Singleton<CommonSelectManager>.GetInstance().GetPanelTitle();
            // An empty title key falls back to "cst_default_title"; the key, not the text, is what
            // gets passed to the string lookup.
            title = title == String.Empty ? "cst_default_title" : title;
            m_TitleLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(title);
        }

        if (null != m_OkBtn)
        {
            m_OkBtn.isEnabled = Singleton<CommonSelectManager>.GetInstance().BtnEnable;
        }

        // Each show resets to the style1 layout first; only CST_PackageSell and CST_MountFood
        // switch to style2 below.
        ChangeShowStyle(false);

        switch (Singleton<CommonSelectManager>.GetInstance().GetCommonSelectType())
        {
            // With no type set, the panel closes at once and returns, skipping the no-data check
            // and handler registration.
            case CommonSelectType.None:
                GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
                return;
            case CommonSelectType.CST_Skill:
                if (null != showParam)
                {
                    // The "as" cast turns a parameter of any other type into null, which clears
                    // the static equip and stops the fill below.
                    m_SkillEquip = showParam as PBSkillEquip;
                }

                if (null != m_SkillEquip)
                {
                    PlushSkillList();
                }
                break;
            case CommonSelectType.CST_BattleMode:
                PlushBattleModeList();
                break;
            case CommonSelectType.CST_PetSkillAtlas:
                if (null != showParam)
                {
                    m_PetSkillAtlasList = showParam as List<BattleModule.SkillUIInfoData>;
                }

                // This fill sizes the list from the PetSkillAltasManager count, not from
                // m_PetSkillAtlasList.
                PlushPetSkillAtlasList();
                break;
            case CommonSelectType.CST_StateTip:
                PlushStateTipList();
                break;
            case CommonSelectType.CST_AutoBattleMedicine:
                PlushAutoBattleMedicineList();
                break;
            case CommonSelectType.CST_JewelSelect:
            // These four types share the same jewel row class and the same show parameter from
            // ItemJewelSelectManager; they differ only in what the rows do when chosen.
            case CommonSelectType.CST_PetSkillLearn:
            case CommonSelectType.CST_PetSkillPick:
            case CommonSelectType.CST_RuneSelect:
                PlushJewelSelectList();
                break;
            case CommonSelectType.CST_PetSavvyItem:
                PlushPetSavvyList();
                break;
            case CommonSelectType.CST_PetLevelItem:
                PlushPetLevelList();
                break;
            case CommonSelectType.CST_ItemGiftUse:
                PlushItemGiftUse();
                break;
            case CommonSelectType.CST_GuildBattle:
                PlushGuildEnemy();
                break;
            case CommonSelectType.CST_FengMoEnemyList:
                PlushFengMoEnemy();
                break;
            case CommonSelectType.CST_PackageSell:
                PlushPackageSellInfos();
                ChangeShowStyle(true);
                break;
            case CommonSelectType.CST_MountFood:
                PlushMountFoodInfos();
                ChangeShowStyle(true);
                break;
            case CommonSelectType.CST_ItemSheet:
                // The three item-sheet types build the same rows; OnClickOKBtn treats
                // CST_LivenessGift differently from the other two.
                PlushItemSheetInfos();
                break;
            case CommonSelectType.CST_ItemGiftShow:
                PlushItemSheetInfos();
                break;
            case CommonSelectType.CST_LivenessGift:
                PlushItemSheetInfos();
                break;
            case CommonSelectType.CST_InvLocation:
            case CommonSelectType.CST_FashionColorItem:
                PlushInvLocationInfos();
                break;
            case CommonSelectType.CSTEnchantOneCostItem:
                PlushEnchantOneCostItemList();
                break;
            default:
                break;
        }

        // The row count is read after the fill, so the tip reflects what the chosen fill method
        // actually added.
        int count = 0;
        if (null != m_ListView)
        {
            count = m_ListView.dataCount;
        }
        ChangeNoDataStatus(count == 0);

        // Handlers are registered after the list is built, so a refresh event can only arrive once
        // rows exist to be checked or rebuilt.
        SetEventListen(true);
    }

    //------------------------------------------------------------------------
    //
    //                           OnClose
    //
    //------------------------------------------------------------------------
    override public void OnClose()
    {
        // Handlers are removed first so no event reaches the panel while the manager's data is
        // being cleared.
        SetEventListen(false);

        Singleton<CommonSelectManager>.GetInstance().ClearAllData();
    }

    //------------------------------------------------------------------------
    //
    //                           OnRemove
    //
    //------------------------------------------------------------------------
    override public void OnRemove()
    {
        // Handlers that can still run check for a null list view and return early.
        m_ListView = null;
    }

    //------------------------------------------------------------------------
    //
    //                          GetRollbackdata
    //
    //------------------------------------------------------------------------

    override public void GetRollbackdata(ref object data)
    {
        
    }
    /// <summary>
    /// Does nothing when asked for the state it is already in, which keeps add and remove calls
    /// paired one to one.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GECommonSelectStatusChange, OnCommonSelectStatusChange);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEItemGiftUseRefreshList, OnItemGiftUseRefreshList);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GECommonSelectStatusChange, OnCommonSelectStatusChange);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEItemGiftUseRefreshList, OnItemGiftUseRefreshList);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Keeps only learned skills (level above zero); for example, skills with levels 3, 0 and 1
    /// give two rows. With no such skills it returns before touching the list view.
    /// </summary>
    void PlushSkillList()
    {
        if (m_SkillEquip == null)
        {
            return;
        }
        List<PBSkillInfo> skillList = Singleton<SkillManager>.GetInstance().m_InitiativeSkillList;
        if(skillList == null)
        {
            return;
        }
        if (m_SkillList == null)
        {
            m_SkillList = new List<PBSkillInfo>();
        }
        m_SkillList.Clear();
        for (int i = 0; i < skillList.Count; ++i)
        {
            if(skillList[i] == null)
            {
                continue;
            }
            if (skillList[i].level == 0)
            {
                continue;
            }
            m_SkillList.Add(skillList[i]);
        }
        if (null == m_SkillList || m_SkillList.Count <= 0)
        {
            return;
        }
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        int itemCount = m_SkillList.Count;
        // Rows are added one per filtered skill, so row index i matches m_SkillList[i] in the
        // preselection search below.
        m_ListView.AddItem<CSkillSelectItem>(itemCount);

        // An id of zero or less selects row 0. Otherwise the row with the equip's skill id is
        // scrolled to and selected, and if no row matches, row 0 is used.
        if (m_SkillEquip.skill_secial_id <= 0)
        {
            m_CurrSkill = m_SkillList[0];
            m_ListView.SetSelectByIndex(0);
        }
        else
        {
            bool set = false;
            for (int i = 0; i < m_SkillList.Count; ++i)
            {
                if (m_SkillList[i] == null)
                {
                    continue;
                }
                if (m_SkillList[i].skill_secial_id == m_SkillEquip.skill_secial_id)
                {
                    set = true;
                    m_CurrSkill = m_SkillList[i];
                    m_ListView.MoveTo(i, true);
                    m_ListView.SetSelectByIndex(i);
                    break;
                }
            }

            if (!set)
            {
                m_CurrSkill = m_SkillList[0];
                m_ListView.SetSelectByIndex(0);
            }
        }
    }

    void PlushBattleModeList()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        // Always four rows, and a row index doubles as the attack mode value through the
        // TAttactMode cast.
        int count = 4;
        m_ListView.AddItem<CBattleModeItem>(count);

        UserEntity uEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (null == uEntity)
        {
            m_ListView.SetSelectByIndex(0);
            m_AttactMode = TAttactMode.Peace;
            return;
        }

        // Only modes 0 to 3 pick their own row; for example, mode 2 selects row 2 and stores
        // (TAttactMode)2. Any other value, or no user entity, selects row 0 and stores Peace.
        int index = uEntity.GetAttackMode();

        if (index < count && index > -1)
        {
            m_ListView.SetSelectByIndex(index);
            m_AttactMode = (TAttactMode)index;
        }
        else
        {
            m_ListView.SetSelectByIndex(0);
            m_AttactMode = TAttactMode.Peace;
        }
    }

    void PlushPetSkillAtlasList()
    {
        if (null == m_ListView)
        {
            return;
        }
        m_ListView.Clear();

        // Row 0 is selected even when the count is zero.
        int count = Singleton<PetSkillAltasManager>.GetInstance().GetSkillUIInfoDataCount();
        m_ListView.AddItem<CPetSkillAtlasItem>(count);
        m_ListView.SetSelectByIndex(0);
    }

    void PlushJewelSelectList()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        var showParam = Singleton<ItemJewelSelectManager>.GetInstance().FetchShowParam();
        // Without a show parameter the method returns after Clear, which leaves an empty list and
        // brings up the no-data tip.
        if (null == showParam)
        {
            return;
        }
        List<TInvLocation> list = showParam.mItemList;
        int itemCount = null == list ? 0 : list.Count;
        m_ListView.AddItem<CJewelSelectItem>(itemCount);

        // Row 0 is selected first, as the default when the scan below finds nothing.
        m_ListView.SetSelectByIndex(0);

        CJewelSelectItem item = null;
        for (int i = 0; i < itemCount; ++i)
        {
            item = m_ListView.GetInstance<CJewelSelectItem>(i);
            if (null == list[i])
            {
                continue;
            }
            // Each inventory location is resolved to its slot so the item sheet's gem type can be
            // checked; null locations and empty slots are skipped.
            var slot = Singleton<PlayerInvManager>.GetInstance().GetItem(list[i]);
            if (slot == null)
            {
                continue;
            }
            // Moves the selection to the first item whose gem type is not in the inlaid set. For
            // example, if rows 0 and 1 hold types already inlaid and row 2 does not, row 2 becomes
            // selected and scrolled into view.
            if (!GemSlotManager.Instance.IsContainsInlayGemItemType(slot.GetSheet().gemType))
            {
                m_ListView.SetSelectByIndex(i);
                m_ListView.MoveTo(i, true);
                break;
            }
        }
    }

    void PlushPetSavvyList()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        // A null list returns after Clear, which leaves no rows.
        List<SelectUnit> list = Singleton<PetManager>.GetInstance().GetPetSavvay();
        if (null == list)
        {
            return;
        }
        int itemCount = null == list ? 0 : list.Count;
        m_ListView.AddItem<CPetSavvyItem>(itemCount);
        m_ListView.SetSelectByIndex(0);
    }

    void PlushPetLevelList()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        // Same as the savvy list, using the pet level item list and its row class.
        List<SelectUnit> list = Singleton<PetManager>.GetInstance().GetPetLevel();
        if (null == list)
        {
            return;
        }
        int itemCount = null == list ? 0 : list.Count;
        m_ListView.AddItem<CPetLevelItem>(itemCount);
        m_ListView.SetSelectByIndex(0);
    }

	void PlushItemGiftUse()
	{
		if (null == m_ListView)
		{
			return;
		}
		
		m_ListView.Clear();

		int itemCount = 0;
		// A null gift list yields zero rows. This method is also run again by
		// OnItemGiftUseRefreshList.
		List<TInvLocation> pInvList = Singleton<PlayerInvManager>.GetInstance().GetOpenGiftIvnLocationList();
		if (null != pInvList)
		{
			itemCount = pInvList.Count;
		}
		m_ListView.AddItem<CItemGiftUseItem>(itemCount);
		m_ListView.SetSelectByIndex(0);
	}

    void PlushGuildEnemy()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        int itemCount = 0;
        var members = Singleton<IMBattleManager>.GetInstance().GetLastestEnemyMembers();
        // Both the result and its inner members list are checked, so either being null gives an
        // empty list.
        if (members != null && members.members != null)
        {
            itemCount = members.members.Count;
        }
        m_ListView.AddItem<CGuildEnemyItem>(itemCount);
        m_ListView.SetSelectByIndex(0);
    }

    void PlushFengMoEnemy()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        int itemCount = 0;
        // A null enemy list gives zero rows.
        List<PBBattlefieldStatInfo> list = Singleton<BattlefieldManager>.GetInstance().EnemyInfoList;
        if (null != list)
        {
            itemCount = list.Count;
        }
        m_ListView.AddItem<CFengMoEnemyItem>(itemCount);
        m_ListView.SetSelectByIndex(0);
    }

    void PlushPackageSellInfos()
    {
        // Resets select-all state before building rows: the flag is cleared and each row's
        // checkbox state in the manager is cleared, so ChangeStyle2Mode(false) then shows Btn2.
        Singleton<CommonSelectManager>.GetInstance().IsAllCheckBoxSelected = false;

        Singleton<CommonSelectManager>.GetInstance().ClearCheckBoxSelectDictStatus();

        ChangeStyle2Mode(Singleton<CommonSelectManager>.GetInstance().IsAllCheckBoxSelected);

        // The checkbox state is keyed by row index, which is also the position in this location
        // list; OnPackageSellConfirmed depends on that match.
        List<TInvLocation> locationList = Singleton<CommonSelectManager>.GetInstance().GetInvLocations();
        if (null == m_ListView || null == locationList)
        {
            return;
        }

        m_ListView.Clear();
        m_ListView.AddItem<CPackageSellItem>(locationList.Count);
        m_ListView.SetSelectByIndex(0);
    }

	void PlushMountFoodInfos()
	{
		// Unlike package sell, only the all-selected flag is reset here; the checkbox states and
		// the Btn2/Btn4 visibility are left as they were.
		Singleton<CommonSelectManager>.GetInstance().IsAllCheckBoxSelected = false;
		
		List<TInvLocation> locationList = Singleton<CommonSelectManager>.GetInstance().GetInvLocations();
		if (null == m_ListView || null == locationList)
		{
			return;
		}
		
		m_ListView.Clear();
		m_ListView.AddItem<CMountFoodItem>(locationList.Count);
		m_ListView.SetSelectByIndex(0);
	}


    void PlushItemSheetInfos()
    {
        // Returns before Clear when the list view or the sheet list is null.
        List<BellaZo.ItemSheet> itemSheetList = Singleton<CommonSelectManager>.GetInstance().GetItemSheets();
        if (null == m_ListView || null == itemSheetList)
        {
            return;
        }

        m_ListView.Clear();
        m_ListView.AddItem<CItemSheetItem>(itemSheetList.Count);
        m_ListView.SetSelectByIndex(0);
    }

    void PlushInvLocationInfos()
    {
        // Shared by CST_InvLocation and CST_FashionColorItem; it returns before Clear when either
        // source is null.
        List<TInvLocation> lvInvList = Singleton<CommonSelectManager>.GetInstance().GetInvLocations();
        if (null == m_ListView || null == lvInvList)
        {
            return;
        }

        m_ListView.Clear();
        m_ListView.AddItem<CInvLocationItem>(lvInvList.Count);
        m_ListView.SetSelectByIndex(0);
    }

    void PlushStateTipList()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        var list = Singleton<StateTipManager>.GetInstance().GetStateTipList();
        // An empty or missing tip list returns after Clear, so the no-data tip appears.
        if (null == list ||
            list.Count <= 0)
        {
            return;
        }
        int itemCount = list.Count;
        m_ListView.AddItem<CStateTipItem>(itemCount);
        m_ListView.SetSelectByIndex(0);
    }


    void PlushAutoBattleMedicineList()
    {
        if (null == m_ListView)
        {
            return;
        }

        m_ListView.Clear();

        // A null list returns after Clear, which leaves no rows.
        List<SelectUnit> list = Singleton<AutoBattleManager>.GetInstance().GetInitSelectList();
        if (null == list)
        {
            return;
        }
        int itemCount = list.Count;
        m_ListView.AddItem<CAutoBattleMedicineItem>(itemCount);
        m_ListView.SetSelectByIndex(0);
    }

    void PlushEnchantOneCostItemList()
    {
        List<BellaZo.DfnEnchantOneCost> lvInvList = Singleton<CommonSelectManager>.GetInstance().mDfnEnchantOneCostList;
        if (null == m_ListView || null == lvInvList)
        {
            return;
        }

        m_ListView.Clear();
        m_ListView.AddItem<CEnchantOneCostItem>(lvInvList.Count);
        // With no current cost chosen, row 0 is selected. Otherwise the first row whose CostItem
        // equals the current cost's CostItem is scrolled to and selected, and row 0 is used when
        // none matches.
        if (Singleton<CommonSelectManager>.GetInstance().mCurrDfnEnchantOneCost == null)
        {
            m_ListView.MoveTo(0, true);
            m_ListView.SetSelectByIndex(0);
        }
        else
        {
            bool set = false;
            for (int i = 0; i < lvInvList.Count; ++i)
            {
                if (lvInvList[i] == null)
                {
                    continue;
                }
                if (lvInvList[i].CostItem == Singleton<CommonSelectManager>.GetInstance().mCurrDfnEnchantOneCost.CostItem)
                {
                    m_ListView.MoveTo(i, true);
                    m_ListView.SetSelectByIndex(i);
                    set = true;
                    break;
                }
            }

            if (!set)
            {
                m_ListView.MoveTo(0, true);
                m_ListView.SetSelectByIndex(0);
            }

        }
    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }

    /// <summary>
    /// Scans the rows in order and returns the first one that reports itself selected, or null when
    /// the view is gone or no row is selected. Callers pass the row class that the current type's
    /// fill method added.
    /// </summary>
    public T GetSelectItem<T>() where T : CSelectItemParent
    {
        if (null == m_ListView)
        {
            return null;
        }

        for (int i = 0; i < m_ListView.dataCount; ++i)
        {
            T item = m_ListView.GetInstance<T>(i);
            if (null == item)
            {
                continue;
            }
            if (item.IsSelected())
            {
                return item;
            }
        }

        return null;
    }

    //------------------------------------------------------------------------
    //
    //                          OnClickOKBtn
    //
    //------------------------------------------------------------------------
    void OnClickOKBtn()
    {
        // Most row-based types hand the choice to the selected row's HandleSelectItemEvent and do
        // not close the panel here; the jewel types, battle mode, mount food and the view-only
        // types close it themselves.
        switch (Singleton<CommonSelectManager>.GetInstance().GetCommonSelectType())
        {
            case CommonSelectType.None:
                GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
                break;
            case CommonSelectType.CST_Skill:
                {
                    var skillItem = GetSelectItem<CSkillSelectItem>();
                    if (null != skillItem)
                    {
                        skillItem.HandleSelectItemEvent();
                    }
                }
                break;
            case CommonSelectType.CST_BattleMode:
                {
                    // Without a user entity the panel closes and no mode is applied.
                    UserEntity uEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
                    if (null == uEntity)
                    {
                        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
                        return;
                    }
                    int mode = (int)m_AttactMode;

                    // The same mode is written as both the default and the current attack mode.
                    uEntity.DefaultAttackMode = mode;
                    uEntity.SetAttackMode(mode);

                    GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
                }
                break;
            case CommonSelectType.CST_StateTip:
                {
                    var stateTipItem = GetSelectItem<CStateTipItem>();
                    if (null != stateTipItem)
                    {
                        stateTipItem.HandleSelectItemEvent();
                    }
                }
                break;
            case CommonSelectType.CST_AutoBattleMedicine:
                {
                    var medicineItem = GetSelectItem<CAutoBattleMedicineItem>();
                    if (null != medicineItem)
                    {
                        medicineItem.HandleSelectItemEvent();
                    }
                }
                break;
            case CommonSelectType.CST_JewelSelect:
            case CommonSelectType.CST_PetSkillLearn:
            case CommonSelectType.CST_PetSkillPick:
            case CommonSelectType.CST_RuneSelect:
                {
                    var jewelItem = GetSelectItem<CJewelSelectItem>();
                    if (null != jewelItem)
                    {
                        jewelItem.HandleSelectItemEvent();
                    }

                    // The jewel-type branch closes the panel even when no row is selected.
                    GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
                }
                break;
            case CommonSelectType.CST_PetSavvyItem:
                {
                    var savvyItem = GetSelectItem<CPetSavvyItem>();
                    if (null != savvyItem)
                    {
                        savvyItem.HandleSelectItemEvent();
                    }
                }
                break;
            case CommonSelectType.CST_PetLevelItem:
                {
                    var levelItem = GetSelectItem<CPetLevelItem>();
                    if (null != levelItem)
                    {
                        levelItem.HandleSelectItemEvent();
                    }
                }
                break;

            case CommonSelectType.CST_GuildBattle:
                {
                    var gUseItem = GetSelectItem<CGuildEnemyItem>();
                    if (null != gUseItem)
                    {
                        gUseItem.HandleSelectItemEvent();
                    }
                }
                break;
            case CommonSelectType.CST_FengMoEnemyList:
                {
                    var gUseItem = GetSelectItem<CFengMoEnemyItem>();
                    if (null != gUseItem)
                    {
                        gUseItem.HandleSelectItemEvent();
                    }
                }
                break;
            case CommonSelectType.CST_PackageSell:
                // Package sell first asks for confirmation: the affirm panel is given
                // OnPackageSellConfirmed as its callback, and this panel stays open until then.
                Singleton<AffrimManager>.GetInstance().OnAffirmed = OnPackageSellConfirmed;
                Singleton<AffrimManager>.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("warning_pet_sell");
                GameUIManager.instance.ShowWindow("affirm_panel");
                break;
            case CommonSelectType.CST_PetSkillAtlas:
            case CommonSelectType.CST_ItemGiftUse:
            case CommonSelectType.CST_ItemSheet:
            case CommonSelectType.CST_ItemGiftShow:
                GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
                break;
            case CommonSelectType.CST_LivenessGift:
                {
                    // Liveness gifts pass the OK to the manager with no row, then close.
                    Singleton<CommonSelectManager>.GetInstance().HandleOkBtnClicked(null);
                    GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
                }
                break;
            case CommonSelectType.CST_InvLocation:
            case CommonSelectType.CST_FashionColorItem:
                {
                    var invItem = GetSelectItem<CInvLocationItem>();
                    if (null != invItem)
                    {
                        invItem.HandleSelectItemEvent();
                    }
                }
                break;
            case CommonSelectType.CSTEnchantOneCostItem:
                {
                    var invItem = GetSelectItem<CEnchantOneCostItem>();
                    if (null != invItem)
                    {
                        invItem.HandleSelectItemEvent();
                    }
                }
                break;
			case CommonSelectType.CST_MountFood:
			{
				// An empty or missing selection closes the panel without touching the mount's
				// swallow list.
				List<SelectUnit> food = Singleton<CommonSelectManager>.GetInstance().GetSelectMountRuneList();
				if(null == food || food.Count == 0)
				{
					GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
					return;
				}

				// The existing swallow list is reused and cleared when present, then given the
				// selected food, and only then is the change event raised, so its handlers read
				// the new contents.
				if(null == Singleton<MountManager>.GetInstance().mSelSwallowList)
				{
					Singleton<MountManager>.GetInstance().mSelSwallowList = new List<SelectUnit>();
				}
				else
				{
					Singleton<MountManager>.GetInstance().mSelSwallowList.Clear();
				}

				Singleton<MountManager>.GetInstance().mSelSwallowList.AddRange(food);

				Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIMountUpgradeFoodChanged);

				GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
			}
			break;
            default:
                break;
        }
    }

    //------------------------------------------------------------------------
    //
    //                          OnClickSelectAllBtn
    //
    //------------------------------------------------------------------------

    void OnClickSelectAllBtn()
    {
        // Only package sell acts on select all; every other type ignores the click.
        if (Singleton<CommonSelectManager>.GetInstance().GetCommonSelectType() != CommonSelectType.CST_PackageSell)
        {
        }
        else
        {
            if (null == m_ListView)
            {
                return;
            }

            // Flips the all-selected flag, so a first click checks every row and a second click
            // unchecks them.
            bool state = !Singleton<CommonSelectManager>.GetInstance().IsAllCheckBoxSelected;

            Singleton<CommonSelectManager>.GetInstance().IsAllCheckBoxSelected = state;

            for (int i = 0; i < m_ListView.dataCount; ++i)
            {
                // The manager's state is written for every index even when no row instance exists
                // there, so the stored state covers every row.
                Singleton<CommonSelectManager>.GetInstance().SetCheckBoxSelectDictStatus(i, state);

                CPackageSellItem item = m_ListView.GetInstance<CPackageSellItem>(i);
                if (null == item)
                {
                    continue;
                }

                item.HandleCheckBoxSelected(state);
            }

            // After checking all rows, Btn4 shows; after unchecking them, Btn2 shows.
            ChangeStyle2Mode(Singleton<CommonSelectManager>.GetInstance().IsAllCheckBoxSelected);
        }
    }

    /// <summary>
    /// Runs as the affirm panel's callback. It collects the checked locations by index, keeps only
    /// those in the bag, and sends their slot numbers in one sell request before closing.
    /// </summary>
    void OnPackageSellConfirmed()
    {
        if (null == m_ListView)
        {
            return;
        }

        List<TInvLocation> locationList = Singleton<CommonSelectManager>.GetInstance().GetInvLocations();
        if (null == locationList)
        {
            return;
        }

        List<TInvLocation> tmpList = new List<TInvLocation>();
        for (int i = 0; i < locationList.Count; ++i)
        {
            TInvLocation invLacation = locationList[i];
            if (null == invLacation)
            {
                continue;
            }

            // Index i is both the position in the location list and the checkbox key, because
            // PlushPackageSellInfos added one row per location in the same order.
            if (Singleton<CommonSelectManager>.GetInstance().IsCheckBoxSelected(i))
            {
                tmpList.Add(invLacation);
            }
        }

        List<int> slotNums = new List<int>();
        for (int i = 0; i < tmpList.Count; ++i)
        {
            TInvLocation invLacation = tmpList[i];
            if (null == invLacation)
            {
                continue;
            }
            
            if (invLacation.InvType != TInventory.enBag)//注意啦：只有背包里面的装备才允许出售
            {
                continue;
            }

            // For example, checked locations (bag slot 3) and (another inventory, slot 1) plus an
            // unchecked (bag slot 7) give the slot list [3]. If nothing is checked, the request is
            // still sent with an empty list.
            slotNums.Add(invLacation.Slot);
        }

        Singleton<PlayerInvManager>.GetInstance().RequireSellItemList(slotNums);

        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }

    //------------------------------------------------------------------------
    //
    //                              OnCommonSelectStatusChange
    //
    //------------------------------------------------------------------------

    void OnCommonSelectStatusChange(ClientEvent eve)
    {
        if (null == m_ListView)
        {
            return;
        }

        // True until any row is found unchecked; with zero rows it stays true and Btn4 is shown.
        bool isSelected = true;
        for (int i = 0; i < m_ListView.dataCount; ++i)
        {
            if (!Singleton<CommonSelectManager>.GetInstance().IsCheckBoxSelected(i))
            {
                isSelected = false;
                break;
            }
        }

        ChangeStyle2Mode(isSelected);
        // The flag is synced to the rows' real state, so the next select-all click flips from what
        // is actually checked.
        Singleton<CommonSelectManager>.GetInstance().IsAllCheckBoxSelected = isSelected;
    }
	
	//------------------------------------------------------------------------
	//
	//                              OnItemGiftUseRefreshList
	//
	//------------------------------------------------------------------------
	
	void OnItemGiftUseRefreshList(ClientEvent eve)
	{
		// This runs whenever the panel is listening, whatever the current select type, and returns
		// only once OnRemove has released the list view.
		if (null == m_ListView)
		{
			return;
		}
		// The list is rebuilt from the current gift list on every event.
		PlushItemGiftUse();
	}
}
