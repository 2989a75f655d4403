using T3GameClient;
using ZentaRix;

/// <summary>
/// The guild warehouse: its operation record as the server last sent it, and whether its items
/// changed since the warehouse was last shown (the items are in the enGroupWarehouse inventory).
/// </summary>
public class GroupWarehouseManager : Singleton<GroupWarehouseManager>
{
    private PBMsgItemOperateRecordList mOperateRecordList = null;
    private bool mItemsChanged = false;

    public void OnMsgUpdateGroupWarehouse(PBMsgItemOperateRecordList recordList)
    {
        mOperateRecordList = recordList;
    }

    public void OnItemChanged()
    {
        mItemsChanged = true;
    }
}
