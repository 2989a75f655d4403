using System.Collections.Generic;

/// <summary>
/// The equipment repair window ("equip_repair_panel"). Its rows (CEquipFixItem) read the worn
/// equipment from m_EquipInvList by their index; the list is taken when the window shows.
/// </summary>
public class CEquipFixPanel : GameUIPanelBase
{
    public static List<INVENTORY.TInvLocation> m_EquipInvList;

    public override void OnShow(object showParam = null)
    {
        // The worn equipment, in the order CEquipFixManager scans it for wear.
        m_EquipInvList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBagEquip, null);
    }

    public override void OnClose()
    {
        m_EquipInvList = null;
    }

    public override void OnRemove()
    {
        m_EquipInvList = null;
    }
}
