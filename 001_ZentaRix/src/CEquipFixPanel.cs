/*
 * Shows the player's equipment in a list, lets the player pick one piece, and asks the server to
 * repair it. OnShow stores the sorted equipment list in the static m_EquipInvList and builds one
 * row for each entry. It then subscribes to two client events and sends one cost request that
 * covers every listed piece. A row click arrives as GEEquipFixItemChanged and sets the location
 * the fix button sends. GEEnduranceRefresh redraws every row.
 */
using System.Collections.Generic;
using Common;
using T3GameClient;

/// <summary>
/// The equipment repair window ("equip_repair_panel"). Its rows (CEquipFixItem) read the
/// equipment from m_EquipInvList by their index; the list is taken when the window shows.
/// </summary>
public class CEquipFixPanel : GameUIPanelBase
{
    /// <summary>
    /// Static, so it is shared by every instance. It is null before the first show and after close
    /// or remove, so rows may only index it while the window is shown.
    /// </summary>
    public static List<INVENTORY.TInvLocation> m_EquipInvList;

    private UIListView m_EquipList;
    /// <summary>
    /// Null until a row reports a click, and the fix button sends nothing while it is null. Close
    /// does not reset it, so a reopened window keeps the last picked location until a new click
    /// arrives.
    /// </summary>
    private INVENTORY.TInvLocation m_CurrInvLocation = null;
    /// <summary>
    /// Lets SetEventListen add the handlers at most once and remove them only after they were
    /// added.
    /// </summary>
    private bool mEveListen = false;

    private void Awake()
    {
        m_EquipList = ObjectCommon.GetChildComponent<UIListView>(gameObject, "Anchor/ListView");
        UIButton fixBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/BtnFix");
        if (fixBtn != null)
        {
            EventDelegate.Set(fixBtn.onClick, OnClickFixBtn);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // The equipment worn and in the bag, in the order CEquipFixManager scans it for wear.
        m_EquipInvList = PlayerInvManager.Instance.GetSortedList(PlayerInvManager.Instance.GetFormulaFilterParam(TItemSelectType.Equip), TItemAssemble.enBagEquip);
        // The list must be assigned before PushEquipList, which reads its Count to size the rows.
        SetEventListen(true);
        PushEquipList();

        // The server's repair cost and wear of each piece, for the rows' wear tips.
        List<ZentaRix.PBMsgItemEnduranceCost> costList = new List<ZentaRix.PBMsgItemEnduranceCost>();
        for (int i = 0; i < m_EquipInvList.Count; i++)
        {
            ZentaRix.PBMsgItemEnduranceCost cost = new ZentaRix.PBMsgItemEnduranceCost();
            cost.slot = m_EquipInvList[i].Slot;
            cost.slot_type = (int)m_EquipInvList[i].InvType;
            costList.Add(cost);
        }
        LorvoNor.MsgItem.SendItemEnduranceCostRequest(costList);
    }

    public override void OnClose()
    {
        SetEventListen(false);
        m_EquipInvList = null;
    }

    public override void OnRemove()
    {
        m_EquipInvList = null;
        m_EquipList = null;
    }

    private void SetEventListen(bool bListen)
    {
        // A repeated call with the same value returns here, so OnShow and OnClose can be called in
        // any number.
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEquipFixItemChanged, OnEquipItemClicked);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEEnduranceRefresh, OnEnduranceRefresh);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEquipFixItemChanged, OnEquipItemClicked);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEEnduranceRefresh, OnEnduranceRefresh);
            mEveListen = false;
        }
    }

    private void PushEquipList()
    {
        if (m_EquipList == null)
        {
            return;
        }
        m_EquipList.Clear();
        // Adds one row per listed piece. With an empty list no row is added, but index 0 is still
        // selected.
        m_EquipList.AddItem<CEquipFixItem>(m_EquipInvList.Count, false);
        m_EquipList.SetSelectByIndex(0);
    }

    private void OnEquipItemClicked(ClientEvent eve)
    {
        INVENTORY.TInvLocation invLoc = null;
        // Parameter 0 is the clicked location. A null parameter keeps the previous selection.
        eve.GetParameter<INVENTORY.TInvLocation>(ref invLoc, 0);
        if (invLoc != null)
        {
            m_CurrInvLocation = invLoc;
        }
    }

    private void OnEnduranceRefresh(ClientEvent eve)
    {
        if (m_EquipList != null)
        {
            m_EquipList.ChangeAllItem();
        }
    }

    private void OnClickFixBtn()
    {
        if (m_CurrInvLocation == null)
        {
            return;
        }
        // Sends the same slot and int-cast inventory type pair that identified the piece in the
        // cost request.
        LorvoNor.MsgItem.SendItemEnduranceNormalRequest(m_CurrInvLocation.Slot, (int)m_CurrInvLocation.InvType);
    }
}
