/*
 * Row logic for the shared selection panel that is opened and closed by the name
 * "skill_select_panel", with one class per kind of list. Each row reads its data by its own index,
 * mIndex, from a shared source: the battle managers for enemy lists, or the lists
 * CommonSelectManager holds for locations, sheets and enchant costs. OnInitItem fills the widgets
 * and sets the highlight by comparing mIndex with mSelectIndex. Clicks either raise a client
 * event, change check state kept in CommonSelectManager, or pass the row's data to the manager's
 * OK delegate and close the panel. Where a row has check state, it is stored in the manager by
 * index, so a redrawn row shows it again.
 */
using UnityEngine;
using Common;
using ZentaRix;
using BellaZo;
using T3GameClient;
using GalsaTix;

/// <summary>
/// Row for one enemy member of the latest guild battle. The name comes from IMBattleManager, and
/// choosing the row is reported as an event that carries the player id.
/// </summary>
class CGuildEnemyItem : CSelectItemParent
{
    //敌对方
    private IMBattleMemberInfo mCurrData;

     /// <summary>
     /// Hides m_Item so that only the centred name shows. If the enemy list is missing, is too
     /// short for mIndex, or holds null at mIndex, the method returns before SetSelect, so the
     /// highlight is not updated for this row.
     /// </summary>
     public override void OnInitItem()
     {
         if (m_Item != null)
         {
             m_Item.SetActive(false);
         }

         // The list is fetched again on each call rather than stored, so the row shows the member
         // data current at the time it is drawn.
         var info = IMBattleManager.instance.GetLastestEnemyMembers();
         if (info == null || info.members == null || mIndex >= info.members.Count)
             return;
         var data = info.members[mIndex];
         if (data == null)
             return;

         if (m_Name != null)
         {
             m_Name.pivot = UIWidget.Pivot.Center;
             m_Name.transform.localPosition = Vector3.zero;
             m_Name.text = data.playerName;
             m_Name.fontSize = 24;
         }

         if (mSelectIndex == mIndex)
             SetSelect(true);
         else
             SetSelect(false);
     }

    /// <summary>
    /// Raises GEChangeGuildBattleEnemy with the chosen player's id only when this row is selected
    /// and its member still exists in the latest list. The panel is closed in every case, so
    /// calling this on an unselected row only dismisses the panel.
    /// </summary>
    public void HandleSelectItemEvent()
    {
        var info = IMBattleManager.instance.GetLastestEnemyMembers();
        if (IsSelected() && info != null && info.members != null
            && mIndex < info.members.Count && info.members[mIndex] != null)
        {
            var evt = ClientEventManager.singleton.AddEvent(GameEventID.GEChangeGuildBattleEnemy);
            if (evt != null)
            {
                evt.AddParameter((long)info.members[mIndex].playerId);
            }
        }

        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }

     public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
     {
        if (mCurrData == null || m_UIItem == null)
            return;
     }

     /// <summary>
     /// Only moves the list's selection to this row; the event is raised separately by
     /// HandleSelectItemEvent.
     /// </summary>
     public override void OnClickSelectItem()
     {
        listView.SetSelectByIndex(mIndex);

     }
}


/// <summary>
/// Follows the same row logic as the guild enemy row, but it reads BattlefieldManager's
/// EnemyInfoList, shows char_name and raises GEChangeFengMoBattleEnemy with char_id.
/// </summary>
class CFengMoEnemyItem : CSelectItemParent
{
    //敌对方
    private IMBattleMemberInfo mCurrData;

    /// <summary>
    /// An index past the end of the enemy list, or a null entry, returns before SetSelect and
    /// leaves the highlight as it was.
    /// </summary>
    public override void OnInitItem()
    {
        if (m_Item != null)
        {
            m_Item.SetActive(false);
        }


        var info = BattlefieldManager.singleton.EnemyInfoList;
        if (info == null || mIndex >= info.Count)
            return;
        var data = info[mIndex];
        if (data == null)
            return;

        if (m_Name != null)
        {
            m_Name.pivot = UIWidget.Pivot.Center;
            m_Name.transform.localPosition = Vector3.zero;
            m_Name.text = data.char_name;
            m_Name.fontSize = 24;
        }

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    /// <summary>
    /// The event is sent only for a selected row whose entry is still in range and not null; the
    /// panel closes either way.
    /// </summary>
    public void HandleSelectItemEvent()
    {
        var info = BattlefieldManager.singleton.EnemyInfoList;

        if (IsSelected() && info != null && info != null
            && mIndex < info.Count && info[mIndex] != null)
        {
            var evt = ClientEventManager.singleton.AddEvent(GameEventID.GEChangeFengMoBattleEnemy);
            if (evt != null)
            {
                evt.AddParameter((long)info[mIndex].char_id);
            }
        }

        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (mCurrData == null || m_UIItem == null)
            return;
    }

    /// <summary>
    /// Only moves the selection; no event is sent until HandleSelectItemEvent runs.
    /// </summary>
    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);

    }
}

/// <summary>
/// Batch-sell row with a checkbox. Its checked state is stored in CommonSelectManager's per-index
/// dictionary, so the check survives the row being drawn again.
/// </summary>
class CPackageSellItem : CSelectItemParent
{
    private INVENTORY.TInvLocation mCurrData;
    /// <summary>
    /// Last checkbox value seen. OnCheckBoxClicked writes it to the manager, and it is written
    /// unchanged when the row has no checkbox widget.
    /// </summary>
    private bool mIsCheckBoxSelect = false;

    public override void OnInitItem()
    {
        if (m_Select != null)
            m_Select.gameObject.SetActive(false);
        if (m_CheckBox != null)
        {
            m_CheckBox.gameObject.SetActive(true);
            // The check is read from the manager for this index, not kept in the widget; an index
            // that was never written reads as unchecked.
            m_CheckBox.isChecked = IsCheckBoxSelected();
        }

        // Rows index into the manager's inventory location list. An index past its end leaves the
        // row with only its checkbox set up.
        var locs = CommonSelectManager.instance.GetInvLocations();
        if (locs == null || mIndex >= locs.Count)
            return;
        var loc = locs[mIndex];
        // Stored before the null checks, so the tooltip click works as long as a location and
        // m_UIItem exist, even when the slot or sheet lookup below fails.
        mCurrData = loc;
        if (loc == null || m_UIItem == null)
            return;
        m_UIItem.SetInfo(loc);
        var slot = PlayerInvManager.instance.GetItem(loc);
        if (slot == null)
            return;
        var sheet = slot.GetSheet();
        if (sheet == null)
            return;

        if (m_Name != null)
        {
            m_Name.text = sheet.m_Name;
            m_Name.fontSize = 24;
        }

        if (m_Level != null)
        {
            // Shows the localized "ShtBatScore" prefix followed by the score; for example, a score
            // of 1520 gives the prefix and then "1520". A score of zero leaves the label blank.
            if (slot.GetBattleScore() != 0)
            {
                m_Level.text = string.Format("{0}{1}", StringManagerParser.instance().GetStaticStringVal("ShtBatScore")
                    , slot.GetBattleScore().ToString());
            }
            else
                m_Level.text = string.Empty;
        }

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (mCurrData == null || m_UIItem == null)
            return;

        CommonTipsManager.instance.ShowItemToolTip(mCurrData, ShowTipsType.STT_TInvLocation);
    }

    /// <summary>
    /// A row click flips the checkbox by hand and then follows the same path as a direct checkbox
    /// click, so both kinds of click update the manager and raise the status event once.
    /// </summary>
    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);

        if (m_CheckBox != null)
        {
            // The new value is the opposite of the state stored in the manager, not of what the
            // widget currently shows.
            m_CheckBox.isChecked = !IsCheckBoxSelected();
        }

        OnCheckBoxClicked();
    }

    /// <summary>
    /// Copies the widget's state into mIsCheckBoxSelect, saves it for this index, then raises
    /// GECommonSelectStatusChange so that listeners see the change.
    /// </summary>
    public override void OnCheckBoxClicked()
    {
        if (m_CheckBox != null)
        {
            mIsCheckBoxSelect = m_CheckBox.isChecked;
        }
        CommonSelectManager.instance.SetCheckBoxSelectDictStatus(mIndex, mIsCheckBoxSelect);

        ClientEventManager.singleton.AddEvent(GameEventID.GECommonSelectStatusChange);
    }

    public bool IsCheckBoxSelected()
    {
        bool isSelected = CommonSelectManager.instance.IsCheckBoxSelected(mIndex);

        return isSelected;
    }

    /// <summary>
    /// Sets only the widget. The manager's dictionary changes only when OnCheckBoxClicked runs.
    /// </summary>
    public void HandleCheckBoxSelected(bool isChecked)
    {
        if (m_CheckBox != null)
            m_CheckBox.isChecked = isChecked;
    }
}

/// <summary>
/// Checkbox row whose checked state means that this index is in CommonSelectManager's ordered
/// select list. That list is capped at m_TotalSelectNum and is used here instead of the per-index
/// dictionary.
/// </summary>
class CMountFoodItem : CSelectItemParent
{
    private INVENTORY.TInvLocation mCurrData;
    private bool mIsCheckBoxSelect = false;

    public override void OnInitItem()
    {
        if (m_Select != null)
            m_Select.gameObject.SetActive(false);

        var locs = CommonSelectManager.instance.GetInvLocations();
        if (locs == null || mIndex >= locs.Count)
            return;
        var loc = locs[mIndex];
        mCurrData = loc;
        if (loc == null || m_UIItem == null)
            return;
        m_UIItem.SetInfo(loc);
        var slot = PlayerInvManager.instance.GetItem(loc);
        if (slot == null)
            return;
        var sheet = slot.GetSheet();
        if (sheet == null)
            return;

        FlushName(sheet.m_Name, sheet.ItemClass);
        if (m_Level != null)
        {
            m_Level.text = string.Empty;
        }

        if (m_CheckBox != null)
        {
            m_CheckBox.gameObject.SetActive(true);
            // The check comes from the manager's list, so a row whose index was pushed out by the
            // cap shows unchecked after the next redraw.
            m_CheckBox.isChecked = CommonSelectManager.instance.FindInSelectIndexList(mIndex);
        }

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    /// <summary>
    /// Writes the name and colours it by item class, returning false only when there is no label.
    /// An empty name clears the text and leaves colour and size alone. For classes at or above
    /// yinli only the text is set, so their colour is whatever the label already had. Classes with
    /// no case in the switch also keep the previous colour.
    /// </summary>
    private bool FlushName(string strName, TItemClass tItemClass)
    {
        if (m_Name == null)
            return false;

        if (string.IsNullOrEmpty(strName))
        {
            m_Name.text = string.Empty;
            return true;
        }

        // This depends on the enum's numeric order: every class numbered from yinli upward takes
        // this branch before the switch is reached.
        if (tItemClass >= TItemClass.yinli)
        {
            m_Name.text = strName;
            return true;
        }
        switch (tItemClass)
        {
            case TItemClass.White:
                m_Name.color = UnityEngine.Color.white;
                break;
            case TItemClass.Green:
                m_Name.color = PkgSetting.ClassGreen;
                break;
            case TItemClass.Blue:
                m_Name.color = PkgSetting.ClassBlue;
                break;
            case TItemClass.Purple:
                m_Name.color = PkgSetting.ClassPurple;
                break;
            case TItemClass.Orange:
            case TItemClass.Shen:
            case TItemClass.Sheng:
                m_Name.color = PkgSetting.ClassOrange;
                break;
            default:
                break;
        }

        m_Name.fontSize = 24;

        m_Name.text = strName;
        return true;
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (mCurrData == null || m_UIItem == null)
            return;

        CommonTipsManager.instance.ShowItemToolTip(mCurrData, ShowTipsType.STT_TInvLocation);
    }

    /// <summary>
    /// Sets the widget to the opposite of the current membership, then toggles the membership
    /// through OnCheckBoxClicked, so that the widget and the list end up agreeing.
    /// </summary>
    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);

        if(m_CheckBox != null)
        {
            m_CheckBox.isChecked = !CommonSelectManager.instance.FindInSelectIndexList(mIndex);
        }

        OnCheckBoxClicked();
    }

    /// <summary>
    /// RemoveSelectIndexList toggles this index in or out of the list. Adding can push out the
    /// oldest other index once the cap is passed, so every row is redrawn with ChangeAllItem to
    /// show the new checks.
    /// </summary>
    public override void OnCheckBoxClicked()
    {
        CommonSelectManager.instance.RemoveSelectIndexList(mIndex);

        listView.ChangeAllItem();
    }

    public void HandleSelectItemEvent()
    {
        
    }
}

/// <summary>
/// Row for one sheet from the manager's parallel sheet and count lists, shown together with its
/// count.
/// </summary>
class CItemSheetItem : CSelectItemParent
{
    private ItemSheet mCurrData;

    public override void OnInitItem()
    {
        var sheets = CommonSelectManager.instance.GetItemSheets();
        // Without m_UIItem the method returns before mCurrData is set, so the tooltip click then
        // does nothing.
        if (sheets == null || mIndex >= sheets.Count || m_UIItem == null)
            return;
        var sheet = sheets[mIndex];
        mCurrData = sheet;
        if (sheet == null)
            return;

        var counts = CommonSelectManager.instance.GetItemSheetCounts();
        var count = 0;
        // Counts are matched to sheets by index, and a missing count shows as 0.
        if (counts != null && mIndex < counts.Count)
            count = counts[mIndex];
        m_UIItem.SetSheet(sheet, count);

        if (m_Name != null)
        {
            m_Name.text = sheet.m_Name;
            m_Name.fontSize = 24;
        }

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (mCurrData == null || m_UIItem == null)
            return;

        CommonTipsManager.instance.ShowItemToolTip(mCurrData, ShowTipsType.STT_ItemSheet);
    }

    /// <summary>
    /// Only moves the selection; this row passes nothing to the OK delegate.
    /// </summary>
    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);

        
    }
}

/// <summary>
/// Single-choice row over the manager's inventory locations: one click both selects the row and
/// confirms it.
/// </summary>
class CInvLocationItem : CSelectItemParent
{
    private INVENTORY.TInvLocation mCurrData;

    public override void OnInitItem()
    {
        var locs = CommonSelectManager.instance.GetInvLocations();
        if (locs == null || mIndex >= locs.Count)
            return;
        var loc = locs[mIndex];
        // Stored before the null check, so a null entry is still what the OK delegate receives on
        // a click.
        mCurrData = loc;
        if (loc == null || m_UIItem == null)
            return;
        m_UIItem.SetInfo(loc);
        var sheet = PlayerInvManager.instance.GetItemSheet(loc);
        if (sheet == null)
            return;

        if (m_Name != null)
        {
            m_Name.text = sheet.m_Name;
            m_Name.fontSize = 24;
        }

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (mCurrData == null || m_UIItem == null)
            return;

        CommonTipsManager.instance.ShowItemToolTip(mCurrData, ShowTipsType.STT_TInvLocation);
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);

        HandleSelectItemEvent();
    }

    /// <summary>
    /// Passes the stored location to the OK delegate the caller registered, then closes the panel.
    /// If mCurrData was never set, null is passed.
    /// </summary>
    public void HandleSelectItemEvent()
    {
        CommonSelectManager.instance.HandleOkBtnClicked(mCurrData);

        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }
}

/// <summary>
/// Row for one enchant cost entry from the manager's mDfnEnchantOneCostList. It shows the cost
/// item's sheet together with how many of that item the player holds.
/// </summary>
class CEnchantOneCostItem : CSelectItemParent
{
    private DfnEnchantOneCost mDfnEnchant;
    private ItemSheet mItemSheet;

    public override void OnInitItem()
    {
        var items = CommonSelectManager.instance.mDfnEnchantOneCostList;
        if (items == null || mIndex >= items.Count)
            return;
        mDfnEnchant = items[mIndex];
        if (mDfnEnchant == null || m_UIItem == null)
            return;

        mItemSheet = SheetManager.GetInstance().GetItemSheet(mDfnEnchant.CostItem);
        if (mItemSheet == null)
            return;

        // The count is queried again in the enBagEquip assemble each time the row is drawn.
        var count = PlayerInvManager.instance.GetItemCount(mDfnEnchant.CostItem, TItemAssemble.enBagEquip);
        m_UIItem.SetSheet(mItemSheet, count);

        if (m_Name != null)
        {
            m_Name.text = mItemSheet.m_Name;
            m_Name.fontSize = 24;
        }

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        if (mItemSheet == null || m_UIItem == null)
            return;

        CommonTipsManager.instance.ShowItemToolTip(mItemSheet, ShowTipsType.STT_ItemSheet);
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);

        HandleSelectItemEvent();
    }

    /// <summary>
    /// When no cost entry was loaded this does nothing and leaves the panel open. Otherwise it
    /// hands the entry to the OK delegate and closes the panel.
    /// </summary>
    public void HandleSelectItemEvent()
    {
        if (mDfnEnchant == null)
            return;

        CommonSelectManager.instance.HandleOkBtnClicked(mDfnEnchant);

        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }
}
