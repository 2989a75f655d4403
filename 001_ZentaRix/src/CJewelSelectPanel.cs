/*
 * Runs a list panel where the player picks which gem to transform a given gem into, and reports
 * the choice back through a callback on GemSlotManager. OnShow parses the source gem's sheet id,
 * has GemSlotManager build m_TransfromList, fills one JewelItem per entry and preselects one row.
 * Clicking a row raises GEJewelSelectedChange with the item's sheet name, and the panel's handler
 * stores that name and confirms at once. Confirming invokes m_JewelSelect with the stored name and
 * closes the window. Panel and items share GemSlotManager.m_TransfromList, indexed by each item's
 * mIndex.
 */
using System;
using System.Collections.Generic;
using Common;
using BellaZo;
using T3GameClient;
using UnityEngine;

class CJewelSelectPanel : GameUIPanelBase
{
    private UIListView m_ListView;
    private UIButton m_ConfirmBtn;
    /// <summary>
    /// Set only by the selection event, so it stays null until a row is clicked; confirm passes
    /// whatever it holds to the callback.
    /// </summary>
    private string m_SelectSheetName = null;

    void Awake()
    {
        GameObject windowObj = ObjectCommon.GetChild(gameObject, "Anchor/window", false);
        if (windowObj == null)
        {
            return;
        }

        m_ListView = ObjectCommon.GetChildUIListView(windowObj, "listview/ListView");

        UIButton backBtn = ObjectCommon.GetChildUIButton(windowObj, "btn0");
        if (backBtn != null)
        {
            EventDelegate.Set(backBtn.onClick, OnClickCloseBtn);
        }

        m_ConfirmBtn = ObjectCommon.GetChildUIButton(windowObj, "Btn1");
        if (m_ConfirmBtn != null)
        {
            EventDelegate.Set(m_ConfirmBtn.onClick, OnClickConfirmBtn);
        }

        // Paired with RemoveProcessFunction in OnRemove; without that removal a destroyed panel
        // would still receive selection events.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEJewelSelectedChange, OnJewelSelectChange);
    }

    public override void OnShow(object showParam = null)
    {
        uint sheetId;
        string sheetIdStr = showParam as string;
        // TryParse leaves sheetId at 0 when showParam is null or not a number, so the later
        // lookups run with id 0.
        uint.TryParse(sheetIdStr, out sheetId);

        // Must run before AddItem, because the row count is taken from the m_TransfromList this
        // call fills.
        Singleton<GemSlotManager>.GetInstance().GetGemToTransformList(sheetId);
        if (m_ListView != null && Singleton<GemSlotManager>.GetInstance().m_TransfromList != null)
        {
            m_ListView.AddItem<JewelItem>(Singleton<GemSlotManager>.GetInstance().m_TransfromList.Count, false);
            
            InitListViewIndex(sheetId);
        }
    }

    /// <summary>
    /// Picks the row to preselect. A target already recorded for this sheet in m_TransfromToList
    /// wins by exact name; otherwise the first gem of the same level but another type is chosen;
    /// otherwise row 0. Each match also scrolls the list to it.
    /// </summary>
    private void InitListViewIndex(uint sheetId)
    {
        List<string> sheetList = Singleton<GemSlotManager>.GetInstance().m_TransfromList;
        if (sheetList == null)
            return;

        string getGemSheetName = string.Empty;
        if (Singleton<GemSlotManager>.GetInstance().m_TransfromToList.ContainsKey(sheetId))
        {
            getGemSheetName = Singleton<GemSlotManager>.GetInstance().m_TransfromToList[sheetId];
        }

        ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByID(sheetId) as ItemSheet;
        if (sheet == null)
            return;

        for (int index=0;index<sheetList.Count;index++)
        {
            if (sheetList[index] == null)
                continue;

            ItemSheet temp = Singleton<SheetManager>.GetInstance().GetItemSheet(sheetList[index]);
            if (temp == null || temp.sheetID == null)
                continue;

            if (getGemSheetName != string.Empty)
            {
                if (temp.sheetID.Name == getGemSheetName)
                {
                    m_ListView.SetSelectByIndex(index);
                    m_ListView.MoveTo(index, true);
                    return;
                }  
            }
            else
            {
                // Example: for a level 3 gem of type A, the first level 3 gem whose type is not A
                // is selected.
                if (sheet.gemLevel == temp.gemLevel && sheet.gemType != temp.gemType)
                {
                    m_ListView.SetSelectByIndex(index);
                    m_ListView.MoveTo(index, true);
                    return;
                }
            }
        }

        if (sheetList.Count > 0)
        {
            m_ListView.SetSelectByIndex(0);
            m_ListView.MoveTo(0, true);
        }
    }

    private void OnJewelSelectChange(ClientEvent eve)
    {
        if (eve == null)
            return;

        string gemName = string.Empty;
        int gemIndex = 0;
        eve.GetParameterString(ref gemName, 0);
        eve.GetParameterInt32(ref gemIndex, 1);

        // Confirming straight away means one click on a row both reports it and closes the panel.
        m_SelectSheetName = gemName;
        OnClickConfirmBtn();
    }

    public override void OnClose()
    {
        if (m_ListView != null)
        {
            m_ListView.Clear();
        }
    }

    public override void OnRemove()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEJewelSelectedChange, OnJewelSelectChange);

        m_ListView = null;
        m_ConfirmBtn = null;
    }

    private void OnClickCloseBtn()
    {
        // Closing goes through confirm, so the callback always fires, with null if no row was
        // clicked.
        OnClickConfirmBtn();
    }

    private void OnClickConfirmBtn()
    {
        if (Singleton<GemSlotManager>.GetInstance().m_JewelSelect != null)
        {
            Singleton<GemSlotManager>.GetInstance().m_JewelSelect(m_SelectSheetName);
        }

        GameUIManager.instance.CloseWindowToRollback("jewel_select_trans_panel");
    }

}

/// <summary>
/// One row of the transform list; mIndex ties it to an entry of GemSlotManager.m_TransfromList.
/// </summary>
class JewelItem : UIListItem
{
    private UIButton m_BgBtn;

    private UILabel m_ItemNameLabel;
    private UILabel m_ItemProLabel;
    private UIGameItemEx2 m_GameItem;

    private UILabel mLabName;

    private UISprite m_BgSp;
    private UISprite m_SelectSprite;

    private string m_SheetName;

    void Awake()
    {
        m_BgBtn = ObjectCommon.GetChildUIButton(gameObject, "btn");
        if (m_BgBtn != null)
        {
            EventDelegate.Set(m_BgBtn.onClick, OnClickSelectBtn);
            m_BgSp = ObjectCommon.GetChildUISprite(m_BgBtn.gameObject, "Background");
            m_SelectSprite = ObjectCommon.GetChildUISprite(m_BgBtn.gameObject, "select");
            if (m_SelectSprite != null)
            {
                m_SelectSprite.gameObject.SetActive(false);
            }
        }

        m_ItemNameLabel = ObjectCommon.GetChildUILabel(gameObject, "l0");
        m_ItemProLabel = ObjectCommon.GetChildUILabel(gameObject, "l1");
        m_GameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it");

        if (m_GameItem != null)
        {
            mLabName = ObjectCommon.GetChildUILabel(m_GameItem.gameObject, "l_name");
        }

        if (mLabName != null)
        {
            mLabName.fontSize = 24;
        }
    }

    public override void OnInitItem()
    {
        List<string> sheetList = Singleton<GemSlotManager>.GetInstance().m_TransfromList;
        // Rows past the end of the list, or with a null entry, are left blank.
        if (sheetList == null || mIndex >= sheetList.Count || sheetList[mIndex] == null)
            return;

        ItemSheet tSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheetList[mIndex]);
        if (tSheet == null || tSheet.sheetID == null)
            return;

        // Kept so the click event can send the name without another lookup.
        m_SheetName = tSheet.sheetID.Name;
        if (m_GameItem != null)
        {
            m_GameItem.SetSheet(tSheet, false);
        }
        if (m_ItemNameLabel != null)
        {
            m_ItemNameLabel.text = tSheet.m_Name;
        }
        if (m_ItemProLabel != null)
        {
            m_ItemProLabel.text = GetGemProperty(tSheet);
        }
    }

    void OnDestroy()
    {
        m_BgBtn = null;
        m_ItemNameLabel = null;
        m_ItemProLabel = null;
        if (m_GameItem != null)
        {
            m_GameItem.Clear();
        }
        m_GameItem = null;
        m_BgSp = null;
        m_SelectSprite = null;

        mLabName = null;
    }

    private string GetGemProperty(ItemSheet gemSheet)
    {
        if (gemSheet == null || gemSheet.gemGemPropertys == null)
            return string.Empty;

        System.Text.StringBuilder sb = new System.Text.StringBuilder();
        for (int index = 0; index < gemSheet.gemGemPropertys.Length; index++)
        {
            if (gemSheet.gemGemPropertys[index] == null)
                continue;

            // Entries are joined with no separator: two properties give, for example, "X +10Y +5";
            // null entries are skipped.
            sb.Append(string.Format("{0} +{1}", Singleton<GemSlotManager>.GetInstance().GetGemPropertyName((int)gemSheet.gemGemPropertys[index].PropertyType), gemSheet.gemGemPropertys[index].Value));
        }

        return sb.ToString();
    }

    private void OnClickSelectBtn()
    {
        // The panel's OnJewelSelectChange receives this event, using parameter 0 (the name) as the
        // chosen gem.
        ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEJewelSelectedChange);
        if (e != null)
        {
            e.AddParameter(m_SheetName);
            e.AddParameter((object)mIndex);
        }

        listView.SetSelectByIndex(index);
    }

    public override void SetSelect(bool state)
    {
        // With no background sprite the row ignores selection changes, even if a select sprite
        // exists.
        if (m_BgSp == null)
            return;

        if (m_SelectSprite != null)
        {
            m_SelectSprite.gameObject.SetActive(state);
        }
    }

}
