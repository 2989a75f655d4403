using T3GameClient;
using ZentaRix;

/// <summary>
/// The guild warehouse (its items are in the enGroupWarehouse inventory). No panel shows its
/// operation record or asks whether its items changed, so neither is kept.
/// </summary>
public class GroupWarehouseManager : Singleton<GroupWarehouseManager>
{
    public void OnMsgUpdateGroupWarehouse(PBMsgItemOperateRecordList recordList)
    {
    }

    public void OnItemChanged()
    {
    }
}
