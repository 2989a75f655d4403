/*
 * Turns a use trigger of the form id:param,param into client events, item-use requests or a panel
 * for the item at an inventory location. UseDiffItemManager stores the location in currentInv,
 * parses the id and routes by event type. UseItemCanAfford stores the slot and count. When the
 * item costs unbound YuanBao, it hands OnRealUseItem to VItemManager.WantConsume as a callback
 * instead of calling it directly. Callbacks read the stored fields when they run, so the latest
 * call's values are the ones used.
 */
using UnityEngine;

using BellaZo;
using T3GameClient;
using Common;

public class UseItemManager : Singleton<UseItemManager>
{
    public class UseDesigner
    {
        public string[] args;
        public INVENTORY.TInvLocation tInvLoc;

        public UseDesigner(string[] args, INVENTORY.TInvLocation tInvLoc)
        {
            this.args = args;
            this.tInvLoc = tInvLoc;
        }
    }

    /// <summary>
    /// Replaced by each UseDiffItemManager call with a non-null location, even when the trigger
    /// then fails to parse. It is read later by OnSendUseItemMsg and the designer setup.
    /// </summary>
    INVENTORY.TInvLocation currentInv;
    int mUseItemSlot;   // 使用物品的槽位
    int mUseItemCount;  // 使用物品的数量
    
    /// <summary>
    /// 使用物品管理(相应类型和eventType的字段必须写在TipsEventID表中，因为读取该表移植方便.还有就是还必须写在ClientEvent中.和客户端沟通)
    /// </summary>
    /// <param name="eventType"></param>
    /// <param name="tInvLoc"></param>
    public bool UseDiffItemManager(string trigger, UseItemEventType eventType, INVENTORY.TInvLocation tInvLoc)
    {
        if (tInvLoc == null) return false;
        currentInv = tInvLoc;

        if (string.IsNullOrEmpty(trigger)) return false;

        string[] eveArray = trigger.Split(':');
        if (eveArray == null || eveArray.Length < 1) return false;

        // Trigger 105:2,3 gives eID 105 and eveArray holding 105 and 2,3; a non-numeric id returns
        // false. Every path returns false, handled or not.
        int eID = 0;
        if (!int.TryParse(eveArray[0], out eID)) return false;

        switch (eventType)
        {
            case UseItemEventType.Common:
                {
                    UseCommonEvent(eID, eveArray);
                }
                break;
            case UseItemEventType.UseItem:
                {
                    UseUseItemEvent(eID, eveArray);
                }
                break;
            case UseItemEventType.UseDesigner:
                {
                    UseUseDesignerEvent(eID, eveArray);
                }
                break;
            default:
                break;
        }

        return false;
    }

    // 处理使用物品通用事件类型
    public void UseCommonEvent(int eveId, string[] eventAndParam)
    {
        CastUseItemEvent(eveId, eventAndParam);
    }

    // 处理使用可以消耗的道具
    public void UseUseItemEvent(int eveId, string[] eventAndParam)
    {
        // A negative id posts no event: a confirmation window shows the item's background
        // description and gets OnSendUseItemMsg as its confirm callback. Any other id posts the
        // event and requests use at once.
        if (eveId < 0)
        {
            ItemSheet tempSheet = GetItemSheet(currentInv);
            if (tempSheet == null)
                return;

            string txt = tempSheet.GetItemBackGroundDescription();

            AffrimManager.GetInstance().ShowAffrimWindow(txt, OnSendUseItemMsg, null, Common.TConsumeFunction.None);
        }
        else
        {
            CastUseItemEvent(eveId, eventAndParam);
            OnSendUseItemMsg();
        }
    }

    // 处理相应设计图
    public void UseUseDesignerEvent(int eveId, string[] eventAndParam)
    {
        ItemSheet tempSheet = GetItemSheet(currentInv);
        if (tempSheet == null) 
            return;

        // Only the two designer item types open equip_background_panel in ETP_Rouleau produce mode
        // for the current location; other types do nothing.
        if (tempSheet.m_ItemType == TItemType.Designer || tempSheet.m_ItemType == TItemType.ItemDesigner)
        {
            EquipBackgroundData stEquipBackgroundData = new EquipBackgroundData();
            EquipProduceData stEquipProduceData = new EquipProduceData();
            stEquipProduceData.m_CurrLoc = currentInv;
            stEquipProduceData.m_CurEquipProduceType = EquipProduceType.ETP_Rouleau;
            stEquipBackgroundData.m_ShowParam = stEquipProduceData;
            stEquipBackgroundData.m_OperateType = EquipOperateType.EOT_Produce;
            GameUIManager.instance.ShowWindow("equip_background_panel", true, stEquipBackgroundData);
        }
    }

    // 直接广播消息
    public void CastUseItemEvent(int eveId, string[] eventAndParam)
    {
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent((GameEventID)(eveId));
        if (clientEvent == null) return;

        clientEvent.SetID((GameEventID)(eveId));

        // With only an id segment, the event gets no parameters. Otherwise the second segment is
        // split on commas, so 2,3 adds 2 and 3.
        if (eventAndParam.Length <= 1) return;

        string[] paramArrays = eventAndParam[1].Split(',');
        if (paramArrays == null) return;

        for (int i = 0; i < paramArrays.Length; i++)
        {
            clientEvent.AddParameter(paramArrays[i]);
        }
    }

    public void OnSendUseItemMsg()
    {
        // Uses exactly one item from the slot of currentInv as it stands when this runs.
        UseItemCanAfford(currentInv.Slot, 1);
    }

    // 获取类型中的表
    ItemSheet GetItemSheet(INVENTORY.TInvLocation tInvLoc)
    {
        GameItemSlot item = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (item == null) 
            return null;

        return item.GetSheet();
    }

    // 检测使用物品是否足够
    public void UseItemCanAfford(int nSlot, int nCount)
    {
        // The item is looked up in the bag by slot, whatever inventory the location named. Cost is
        // ConsumeCount times nCount, e.g. 10 × 1 = 10. Only a positive unbound-YuanBao cost goes
        // through WantConsume; any other cost uses the item straight away.
        if (nSlot < 0 || nCount <= 0) 
            return;

        GameItemSlot item = PlayerInvManager.GetInstance().GetItem(INVENTORY.TInventory.enBag, nSlot);
        if (item == null) 
            return;

        ItemSheet itemSheet = item.GetSheet();
        if (itemSheet == null)
            return;


        // 保存
        mUseItemSlot = nSlot;
        // Stored before the cost check so that OnRealUseItem, which may run later as a callback,
        // sends these values.
        mUseItemCount = nCount;

        // 检测是否足够了(这里主要处理消耗元宝的情况)
        TConsumeType consumeType = MoneyManger.GetInstance().GetConsumeTypeFromCurrencyItem(itemSheet.ConsumeItem);
        int nConsumevalue = itemSheet.ConsumeCount * nCount;
        if (consumeType == TConsumeType.UnBoundYuanBao && nConsumevalue > 0)
        {
            TConsumeFunction nPrice = TConsumeFunction.GoldenBag;
            VItemManager.GetInstance().WantConsume(nPrice, nConsumevalue, OnRealUseItem);
        }
        else
        {
            OnRealUseItem();
        }
    }

    public INVENTORY.TInvLocation GetCurInvLocation()
    {
        return currentInv;
    }

    void OnRealUseItem()
    {
        PlayerInvManager.GetInstance().RequireUseItem(mUseItemSlot, mUseItemCount);
    }
}
