/*
 * Sends mount and rune requests and routes each reply to MountManager, to a client event, or to
 * both. RegisterMessageHandler ties each response id to one handler. Most handlers drop a null
 * message and pass the result code through IsSuccess, so a failed reply only shows a message and
 * changes nothing. The lottery, open-slot, equip and unequip handlers make no result-code check.
 * They update MountManager first and then raise their event, so listeners see the manager already
 * changed. Requests copy slot ids into a message and send it, and ids bound for unsigned fields
 * are cast from int.
 */
using System.Collections.Generic;
using Common;
using INVENTORY;
using T3GameClient;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// 坐骑与符文消息: the mount and rune requests, and the replies handed to MountManager, with the
    /// events the mount and rune panels wait for.
    /// </summary>
    public class MsgMount : MsgSuperFather
    {
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MountInfo_Response, OnMountInfoResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MountLevelUp_Response, OnMountLevelUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MountClassUp_Response, OnMountClassUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MountRideOrRest_Response, OnMountRideOrRestResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MountChangeShow_Response, OnMountChangeShowResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MountBuyFashion_Response, OnMountBuyFashionResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MountFashionExchange_Response, OnMountFashionExchangeResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneLevelUp_Response, OnRuneLevelUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneClassUp_Response, OnRuneClassUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneLvUpQueryResponse, OnRuneLevelUpQueryResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneOneKeyLvupResponse, OnRuneOneKeyLevelUpResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneLottery_Response, OnRuneLotteryResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneOpenSlotResponse, OnRuneOpenSlotResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneMountResponse, OnRuneMountResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RuneUnMountResponse, OnRuneUnMountResponse);
        }

        /// <summary>
        /// A result code other than 1 is shown to the player and the reply goes no further.
        /// </summary>
        private static bool IsSuccess(int retCode)
        {
            // 1 is the only success code; any other value fails, 0 included.
            if (retCode != 1)
            {
                // The code is handed to MessageCodeMgr as its decimal text.
                MessageCodeMgr.GetInstance().ShowMessage(retCode.ToString());
                return false;
            }
            return true;
        }

        #region Server to client
        public static void OnMountInfoResponse(ref BitMemStream msg)
        {
            PBMsgMountInfoResponse pb = msg.ReadPB<PBMsgMountInfoResponse>();
            if (pb == null)
            {
                return;
            }
            // No result code is checked here; the mount list, fashion config and active slot go to
            // the manager as sent.
            MountManager.GetInstance().InitMountInfo(pb.mount_list, pb.fashion_cfg, pb.active_slotid);
        }

        public static void OnMountLevelUpResponse(ref BitMemStream msg)
        {
            PBMsgMountLevelUpResponse pb = msg.ReadPB<PBMsgMountLevelUpResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            MountManager.GetInstance().RsponseMountLevelUp(pb);
        }

        public static void OnMountClassUpResponse(ref BitMemStream msg)
        {
            PBMsgMountClassUpResponse pb = msg.ReadPB<PBMsgMountClassUpResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            MountManager.GetInstance().ResponseAdvanceMountSuccess(pb);
        }

        public static void OnMountRideOrRestResponse(ref BitMemStream msg)
        {
            PBMsgMountRideOrRestResponse pb = msg.ReadPB<PBMsgMountRideOrRestResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            MountManager.GetInstance().ResponseChangeRideOrRestInfo(pb);
        }

        public static void OnMountChangeShowResponse(ref BitMemStream msg)
        {
            PBMsgMountChangeShowResponse pb = msg.ReadPB<PBMsgMountChangeShowResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            // The message's unsigned slot id is cast back to int for the manager.
            MountManager.GetInstance().MountChangeShow((int)pb.mount_slotid, pb.fashion_index);
        }

        public static void OnMountBuyFashionResponse(ref BitMemStream msg)
        {
            PBMsgMountBuyFashionResponse pb = msg.ReadPB<PBMsgMountBuyFashionResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            MountManager.GetInstance().ResponseBuyFashion(pb);
        }

        public static void OnMountFashionExchangeResponse(ref BitMemStream msg)
        {
            PBMsgMountFashionExchangeResponse pb = msg.ReadPB<PBMsgMountFashionExchangeResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            MountManager.GetInstance().ResMountFashionExchange(pb);
        }

        /// <summary>
        /// The rune panel reads the reply itself (its result code included) from GEMountRuneUpgrade.
        /// </summary>
        public static void OnRuneLevelUpResponse(ref BitMemStream msg)
        {
            PBMsgRuneLevelUpResponse pb = msg.ReadPB<PBMsgRuneLevelUpResponse>();
            if (pb == null)
            {
                return;
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMountRuneUpgrade, pb);
        }

        public static void OnRuneClassUpResponse(ref BitMemStream msg)
        {
            PBMsgRuneClassUpResponse pb = msg.ReadPB<PBMsgRuneClassUpResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            // The rune slot is cast to int, while the mount slot and rune item pass through
            // unchanged.
            MountManager.GetInstance().ResponseRuneAdvance(pb.mount_slotid, (int)pb.rune_slotid, pb.rune_item);
        }

        /// <summary>
        /// The rune panels read the preview (its result code included) from GEMountRuneUpgradeQuery.
        /// </summary>
        public static void OnRuneLevelUpQueryResponse(ref BitMemStream msg)
        {
            PBMsgRuneLevelUpQueryResponse pb = msg.ReadPB<PBMsgRuneLevelUpQueryResponse>();
            if (pb == null)
            {
                return;
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMountRuneUpgradeQuery, pb);
        }

        public static void OnRuneOneKeyLevelUpResponse(ref BitMemStream msg)
        {
            PBMsgRuneOneKeyLevelUpResponse pb = msg.ReadPB<PBMsgRuneOneKeyLevelUpResponse>();
            if (pb == null || !IsSuccess(pb.ret_code))
            {
                return;
            }
            // Only a successful one-key upgrade reaches listeners; a failure shows its code and
            // raises no event.
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneOneKeyComposeRes, pb);
        }

        public static void OnRuneLotteryResponse(ref BitMemStream msg)
        {
            PBMsgRuneLotteryResponse pb = msg.ReadPB<PBMsgRuneLotteryResponse>();
            if (pb == null)
            {
                return;
            }
            // No result-code check is made here. The manager is updated before
            // GERuneLotterySuccess fires, so listeners read the state after the draw.
            MountManager.GetInstance().ResMountRuneLottery(pb);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneLotterySuccess, pb);
        }

        public static void OnRuneOpenSlotResponse(ref BitMemStream msg)
        {
            PBMsgRuneOpenSlotResponse pb = msg.ReadPB<PBMsgRuneOpenSlotResponse>();
            if (pb == null)
            {
                return;
            }
            // The manager is updated before the event, as in the lottery reply.
            MountManager.GetInstance().ResMountRuneOpenSlot(pb);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneOpenSlotSuccess, pb);
        }

        public static void OnRuneMountResponse(ref BitMemStream msg)
        {
            PBMsgRuneMountResponse pb = msg.ReadPB<PBMsgRuneMountResponse>();
            if (pb == null)
            {
                return;
            }
            // Equip and unequip raise the same GEMRuneEquipOrUnEquip event, so one listener serves
            // both; the reply object it carries tells them apart.
            MountManager.GetInstance().ResMountRuneEquipSlot(pb);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMRuneEquipOrUnEquip, pb);
        }

        public static void OnRuneUnMountResponse(ref BitMemStream msg)
        {
            PBMsgRuneUnMountResponse pb = msg.ReadPB<PBMsgRuneUnMountResponse>();
            if (pb == null)
            {
                return;
            }
            MountManager.GetInstance().ResMountRuneUnEquipSlot(pb);
            // The same event as equip, raised after the manager has removed the rune.
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMRuneEquipOrUnEquip, pb);
        }
        #endregion

        #region Client to server
        public static void SendMountInfoRequest()
        {
            SendToServer(EDalrotecMessageId.MSG_MountInfo_Request);
        }

        /// <summary>
        /// The bag items the mount swallows, by their bag slots.
        /// </summary>
        public static void SendMountLevelUpRequest(int mountSlotId, List<TInvLocation> itemList)
        {
            // A null list sends nothing. An empty list still sends the request with no item slots.
            if (itemList == null)
            {
                return;
            }
            PBMsgMountLevelUpRequest pb = new PBMsgMountLevelUpRequest();
            pb.mount_slotid = mountSlotId;
            for (int i = 0; i < itemList.Count; i++)
            {
                // Null locations are skipped, so item_slots can hold fewer entries than itemList.
                if (itemList[i] == null)
                {
                    continue;
                }
                PBMsgSlot pbSlot = new PBMsgSlot();
                // The bag type enum travels as its int value beside the slot.
                pbSlot.inv_type = (int)itemList[i].InvType;
                pbSlot.slot = itemList[i].Slot;
                pb.item_slots.Add(pbSlot);
            }
            SendToServer(EDalrotecMessageId.MSG_MountLevelUp_Request, pb);
        }

        public static void SendMountAdvanceUpRequest(int mountSlotId)
        {
            PBMsgMountClassUpRequest pb = new PBMsgMountClassUpRequest();
            pb.mount_slotid = mountSlotId;
            SendToServer(EDalrotecMessageId.MSG_MountClassUp_Request, pb);
        }

        public static void SendMountFlyRequest(PBMsgFlyType flyType)
        {
            PBMsgMountFlyRequest pb = new PBMsgMountFlyRequest();
            pb.fly_type = flyType;
            SendToServer(EDalrotecMessageId.MSG_MountFly_Request, pb);
        }

        public static void SendRideOrRestRequest(int mountSlotId, PBMsgMountOper rideOrRest)
        {
            PBMsgMountRideOrRestRequest pb = new PBMsgMountRideOrRestRequest();
            pb.mount_slotid = mountSlotId;
            // The enum travels as its int value.
            pb.ride_or_rest = (int)rideOrRest;
            SendToServer(EDalrotecMessageId.MSG_MountRideOrRest_Request, pb);
        }

        public static void SendMountChangeShowRequest(int mountSlotId, int fashionIndex)
        {
            PBMsgMountChangeShowRequest pb = new PBMsgMountChangeShowRequest();
            // The id and index are cast to uint, so a negative value would wrap to a large one;
            // callers must pass values of zero or more.
            pb.mount_slotid = (uint)mountSlotId;
            pb.fashion_index = (uint)fashionIndex;
            SendToServer(EDalrotecMessageId.MSG_MountChangeShow_Request, pb);
        }

        public static void SendBuyMountFashionRequest(int mountSlotId, int fashionIndex, int buyIndex)
        {
            PBMsgMountBuyFashionRequest pb = new PBMsgMountBuyFashionRequest();
            pb.mount_slotid = (uint)mountSlotId;
            pb.fashion_index = (uint)fashionIndex;
            // buyIndex is sent in the buytime field.
            pb.buytime = (uint)buyIndex;
            SendToServer(EDalrotecMessageId.MSG_MountBuyFashion_Request, pb);
        }

        /// <summary>
        /// Previews an upgrade of the rune at runeIndex of the bag bagType with the rune materials
        /// at the given bag slots.
        /// </summary>
        public static void SendRuneUpgradeQueryRequest(int mountSlotId, uint runeIndex, uint bagType, List<uint> materialSlots)
        {
            PBMsgRuneLevelUpQueryRequest pb = new PBMsgRuneLevelUpQueryRequest();
            pb.mount_slotid = mountSlotId;
            pb.rune_index = runeIndex;
            pb.bag_type = (int)bagType;
            // A null list sends the query with no materials.
            if (materialSlots != null)
            {
                pb.designer_index.AddRange(materialSlots);
            }
            SendToServer(EDalrotecMessageId.MSG_RuneLvUpQueryRequest, pb);
        }

        /// <summary>
        /// Takes the same fields as the query but performs the upgrade; its reply comes back
        /// through OnRuneLevelUpResponse.
        /// </summary>
        public static void SendRuneUpgradeRequest(int mountSlotId, uint runeIndex, uint bagType, List<uint> materialSlots)
        {
            PBMsgRuneLevelUpRequest pb = new PBMsgRuneLevelUpRequest();
            pb.mount_slotid = mountSlotId;
            pb.rune_index = runeIndex;
            pb.bag_type = (int)bagType;
            if (materialSlots != null)
            {
                pb.designer_index.AddRange(materialSlots);
            }
            SendToServer(EDalrotecMessageId.MSG_RuneLevelUp_Request, pb);
        }

        public static void SendRuneOneKeyLvupRequest(int mountSlotId)
        {
            PBMsgRuneOneKeyLevelUpRequest pb = new PBMsgRuneOneKeyLevelUpRequest();
            pb.mount_slotid = mountSlotId;
            SendToServer(EDalrotecMessageId.MSG_RuneOneKeyLvUpRequest, pb);
        }

        public static void SendRuneLotteryRequest(bool isTen)
        {
            PBMsgRuneLotteryRequest pb = new PBMsgRuneLotteryRequest();
            // The request only chooses between a single draw and a ten draw.
            pb.is_ten = isTen;
            SendToServer(EDalrotecMessageId.MSG_RuneLottery_Request, pb);
        }

        public static void SendRuneOpenSlotRequest(int mountSlotId)
        {
            PBMsgRuneOpenSlotRequest pb = new PBMsgRuneOpenSlotRequest();
            pb.mount_slotid = mountSlotId;
            SendToServer(EDalrotecMessageId.MSG_RuneOpenSlotRequest, pb);
        }

        /// <summary>
        /// Fits the rune at bag slot runeBagSlot into rune slot runeIndex of the mount.
        /// </summary>
        public static void SendRuneEquipRequest(int runeBagSlot, int mountSlotId, int runeIndex)
        {
            PBMsgEquipRuneRequest pb = new PBMsgEquipRuneRequest();
            // The rune's bag slot goes in rune_index, while the target rune slot on the mount goes
            // in des_rune_index.
            pb.rune_index = (uint)runeBagSlot;
            pb.des_mount_slotid = (uint)mountSlotId;
            pb.des_rune_index = (uint)runeIndex;
            SendToServer(EDalrotecMessageId.MSG_RuneMountRequest, pb);
        }

        public static void SendRuneUnEquipRequest(int mountSlotId, int runeIndex)
        {
            PBMsgUnEquipRuneRequest pb = new PBMsgUnEquipRuneRequest();
            // Unequip names the rune only by its mount and rune slot, with no bag slot.
            pb.src_mount_slotid = (uint)mountSlotId;
            pb.src_rune_index = (uint)runeIndex;
            SendToServer(EDalrotecMessageId.MSG_RuneUnMountRequest, pb);
        }
        #endregion
    }
}
