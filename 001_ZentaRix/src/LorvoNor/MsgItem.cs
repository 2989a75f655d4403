/*
 * Item and inventory traffic between the game client and its server: static Send methods build
 * outgoing requests, and the handlers bound in RegisterMessageHandler decode incoming replies.
 * Requests use one of two formats. Older ones write a message name through
 * GenericXmlMsgHeaderManager and then serialize fields into the shared MsgClient.mOutMsg buffer
 * before PushToServer. Newer ones fill a protobuf object and pass it to SendToServer with an
 * EDalrotecMessageId. Incoming protobuf replies are read with ReadPB and either handed to a
 * manager singleton (PlayerInvManager, CEquipFixManager, MoneyManger, CEquipOperateManager) or
 * posted as a ClientEvent that carries the decoded message. Many replies check ret_code first and
 * show MessageCodeMgr text instead of raising the event.
 */
using Common;
using ZentaRix;
using System;
using System.Collections.Generic;
using T3GameClient;
using ZenraLix;
using UnityEngine;

namespace LorvoNor
{
    /// <summary>
    /// Message module for item, bag, enhancement, evaluation, compose and durability operations; it
    /// inherits the registration helpers and the SendToServer and PushToServer plumbing from
    /// MsgSuperFather.
    /// </summary>
    internal class MsgItem : MsgSuperFather
    {
        /// <summary>
        /// Binds every inbound message this class understands. String keys route name-tagged
        /// BitMemStream messages, and EDalrotecMessageId keys route protobuf replies. Each bound
        /// method calls ReadPB for one specific protobuf type, so an id must stay paired with the
        /// handler that decodes its matching type, or the payload will be parsed as the wrong
        /// message.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            AddMessageHandler("ITEM:REWARD", impulsePlayPickToBagFx);
            AddMessageHandler("ITEM:COMPOSE_SUCCESS", impulseComposeSuccess);
            AddMessageHandler("ITEM_INFO:SET_BUYBACK", impulseSetBuyBackInfo);

            // The six handlers from here down (item, inventory, add, gift, remove, move) pass
            // their decoded message straight to PlayerInvManager, which keeps the client copy of
            // the inventory.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Item_Response, OnItemResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Inv_Response, OnInvResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemAdd_Response, OnItemAdd);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_OpenGift_Notice, OnGiftItemOpen);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemRm_Response, OnItemRemove);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemMove_Response, OnItemMove);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemDis_Response, OnItemDisResponse);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EchInfo_Response, OnItemEchInfoResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Enchant_Response, OnItemEchResponse);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_VitaInfo_Response, OnVitaInfoResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Vita_Response, OnVitalizeResponse);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EvaInfo_Response, OnEvalInfoResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Evaluate_Response, OnEvaluateResponse);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Slot_Inform, OnItemSlotInform);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CombineInfo_Response, OnCombineInfoResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Combine_Response, OnCombineResponse);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Legacy_Response, OnItemLegacyResponse);
            // The echo-one and material-compose handlers both check ret_code and raise an event
            // only on success.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_EchOne_Response, OnItemEchOneReaponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MatComb_Response, OnItemComposePropReaponse);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Item_ResponseEX, OnTwoCharItemResponse);

            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ExtenBag_Response, OnBagExpandResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemReNew_ResponseEX, OnRenewResponseEx);

            // Money and justice notices are pushed by the server rather than answering a request,
            // and both are handed to MoneyManger.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_UpdateCharMoney_Notice, OnUpdateCharMoney);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_JusticeInfo_Notice, OnUpdateZhengXie);

            // All five durability messages end up in CEquipFixManager. The normal and Xianfu
            // replies share one result handler because both are read as
            // PBMsgItemEnduranceResponse.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemEndurance_Cost_Response, OnItemEnduranceCostResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemEnduranceNormal_Response, OnItemEnduranceNormalResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemEnduranceXianfu_Response, OnItemEnduranceXianfuResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemEnduranceReset_Response, OnItemEnduranceResetResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemEndurance_Notice, OnItemEnduranceNotice);
        }

        /// <summary>
        /// Returns true for any non-success code and false only for COMMON_SUCCESS, so callers
        /// negate it to get "succeeded". For example, COMMON_SUCCESS gives false with no message,
        /// COMMON_FAILED_SILENT gives true with no message, and any other code gives true after
        /// MessageCodeMgr shows the text registered under that code's decimal string.
        /// </summary>
        private static bool ShowErrorMsgIfErrorCode(int code)
        {
            if (code == (int)EMessageCode.COMMON_SUCCESS) //成功
            {
                return false;
            }
            if (code != (int)EMessageCode.COMMON_FAILED_SILENT) //静默失败 ,预留的
            {
                MessageCodeMgr.Instance.ShowMessage(code.ToString());
            }

            return true;
        }

        void impulsePlayPickToBagFx(ref BitMemStream impluse)
        {
           
        }

        void impulseComposeSuccess(ref BitMemStream impluse)
        {
            
        }

        /// <summary>
        /// The buy-back payload is parsed from the stream by TradeManager first, so when the shop
        /// UI reacts to GEUIBuybackShopFill the data is already stored.
        /// </summary>
        void impulseSetBuyBackInfo(ref BitMemStream impluse)
        {
            TradeManager.Instance.setBuyBackItemInfo(ref impluse);

            //向商店界面广播
            ClientEventManager.Instance.AddEvent(Common.GameEventID.GEUIBuybackShopFill);
        }

        /// <summary>
        /// Both indices must be below INVENTORY_BAG__COUNT, or nothing is sent. For example, with a
        /// count of 40, indices 0 to 39 pass and 40 is dropped. Both sides of the swap use the
        /// enBag inventory.
        /// </summary>
        public static void SendSwapItemInBag(ushort idxFrom, ushort idxTo)
        {
            if (idxFrom >= DBNodeCount.INVENTORY_BAG__COUNT || idxTo >= DBNodeCount.INVENTORY_BAG__COUNT)
            {
                return;
            }
            ushort inv = (ushort)INVENTORY.TInventory.enBag;
            SendSwapItem(inv, idxFrom, inv, idxTo);
        }

        public static void SendSwapItem(ushort invFrom, ushort idxFrom, ushort invTo, ushort idxTo)
        {
            return;
        }

        /// <summary>
        /// Writes a fixed field order after the ITEM:POLISHSWAP name: source inventory, source
        /// index, target inventory, target index, quality (default 1), each as ushort. The server
        /// reads them by position, so this order must not change. If the name cannot be written,
        /// nothing is sent.
        /// </summary>
        public static void SendSwapPolishItem(ushort invFrom, ushort idxFrom, ushort invTo, ushort idxTo, ushort quality = 1)
        {
            // mOutMsg is one shared buffer for all name-tagged sends, so every sender resets it
            // before writing. Without the reset, bytes from the previous message would be
            // prepended to this one.
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:POLISHSWAP", ref impluse))
            {
                impluse.Serial(ref invFrom);
                impluse.Serial(ref idxFrom);
                impluse.Serial(ref invTo);
                impluse.Serial(ref idxTo);
                impluse.Serial(ref quality);
                PushToServer(impluse, false);
            }
            else
            {
            }
        }

        /// <summary>
        /// The inventory enum is narrowed to a single byte before it is serialized, so the value
        /// must fit in 0 to 255.
        /// </summary>
        public static void SendTidyItem(INVENTORY.TInventory inventory)
        {
            byte i = (byte)inventory;
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:TIDY", ref impluse))
            {
                impluse.Serial(ref i);
                impluse.Serial(ref i);
                PushToServer(impluse, false);
            }
            else
            {
            }
        }

        /// <summary>
        /// Sends a single uint identifying what to pick up under the ITEM:PICK name.
        /// </summary>
        public static void SendPickItem(uint dataSetId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:PICK", ref impluse))
            {
                impluse.Serial(ref dataSetId);
                PushToServer(impluse, false);
            }
            else
            {
            }
        }

        /// <summary>
        /// Always writes three uints. Omitted ids default to 0 and are still serialized, so picking
        /// one item sends (id0, 0, 0).
        /// </summary>
        public static void SendPickItemEx(uint id0, uint id1 = 0, uint id2 = 0)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:PICKEX", ref impluse))
            {
                impluse.Serial(ref id0);
                impluse.Serial(ref id1);
                impluse.Serial(ref id2);
                PushToServer(impluse, false);
            }
        }

        /// <summary>
        /// The protobuf requests below build their message object, fill it and call SendToServer
        /// with the matching request id. The id decides how the server decodes the payload.
        /// </summary>
        public static void SendEquip(int nBagSlot)
        {
            PBMsgEquipRequest msg = new PBMsgEquipRequest();

            if (msg == null)
            {
                return;
            }

            msg.slot = nBagSlot;

            SendToServer<PBMsgEquipRequest>(EDalrotecMessageId.MSG_Equip_Request, msg);
        }

        /// <summary>
        /// nEquipSlot is an index into the equipped set, whereas SendEquip takes a bag slot, so
        /// each direction names its own source slot.
        /// </summary>
        public static void SendUnequip(int nEquipSlot)
        {
            PBMsgUnEquipRequest msg = new PBMsgUnEquipRequest();

            if (msg == null)
            {
                return;
            }

            msg.slot = nEquipSlot;

            SendToServer<PBMsgUnEquipRequest>(EDalrotecMessageId.MSG_UnEquip_Request, msg);
        }

        /// <summary>
        /// Sends slot, count and a free-form parameter string together. The string is copied into
        /// use_param as given.
        /// </summary>
        public static void SendUseItemEx(int nSlot, int nCount, string strParam)
        {
            PBMsgItemUseExRequest msg = new PBMsgItemUseExRequest();
            if (msg == null)
            {
                return;
            }

            msg.slot = nSlot;
            msg.count = nCount;
            msg.use_param = strParam;

            SendToServer<PBMsgItemUseExRequest>(EDalrotecMessageId.MSG_ItemUse_Request, msg);
        }

        /// <summary>
        /// Like SendUseItemEx, but it goes under a separate request id and carries an integer
        /// logic_code (default 0) instead of a string.
        /// </summary>
        public static void SendUseItemSpecial(int nSlot, int nCount, int nLogicCode = 0)
        {
            PBMsgItemUseSpecialRequest msg = new PBMsgItemUseSpecialRequest();

            if (msg == null)
            {
                return;
            }

            msg.slot = nSlot;
            msg.count = nCount;
            msg.logic_code = nLogicCode;

            SendToServer<PBMsgItemUseSpecialRequest>(EDalrotecMessageId.MSG_ItemUse_Special_Request, msg);
        }

        /// <summary>
        /// The horn text is written with SerialUnicodeString after the ushort index, so the server
        /// reads a Unicode string, not a byte string.
        /// </summary>
        public static void SendUseHorn(ushort index, string text)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:USE_HORN", ref impluse))
            {
                impluse.Serial(ref index);
                impluse.SerialUnicodeString(ref text);
                PushToServer(impluse, false);
            }
        }

        /// <summary>
        /// The target id is 64 bits wide, so it is written with SerialUInt64 rather than the
        /// generic Serial overloads used for the smaller fields.
        /// </summary>
        public static void SendUseFlower(ushort slot, short num, ulong shortId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:USE_FLOWER", ref impluse))
            {
                impluse.Serial(ref slot);
                impluse.Serial(ref num);
                impluse.SerialUInt64(ref shortId);
                PushToServer(impluse, false);
            }
        }

        /// <summary>
        /// Name-tagged renewal that identifies the item by a bare uint slot. SendRenewItemEx
        /// addresses it by inventory type plus slot instead.
        /// </summary>
        public static void SendReNewItem(uint slot, int days)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:RENEW", ref impluse))
            {
                impluse.Serial(ref slot);
                impluse.Serial(ref days);
                PushToServer(impluse, false);
            }
        }

        /// <summary>
        /// A null location or a non-positive day count is dropped locally, so a request only goes
        /// out for at least one day. For example, days = 0 sends nothing and days = 7 sends a
        /// seven-day renewal for that inventory slot.
        /// </summary>
        public static void SendRenewItemEx(INVENTORY.TInvLocation tInv, int days)
        {
            if (tInv == null || days <= 0)
            {
                return;
            }

            PBMsgItemReNewRequest msg = new PBMsgItemReNewRequest();

            PBMsgSlot pbSlot = new PBMsgSlot();
            pbSlot.inv_type = (int)tInv.InvType;
            pbSlot.slot = tInv.Slot;
            msg.itemSlot = pbSlot;

            msg.days = days;

            SendToServer<PBMsgItemReNewRequest>(EDalrotecMessageId.MSG_ItemReNew_RequestEX, msg);
        }

        /// <summary>
        /// ret_code is not inspected here. Listeners of GEHonorEquipRes receive the decoded renewal
        /// response whatever its outcome and must check it themselves.
        /// </summary>
        public void OnRenewResponseEx(ref BitMemStream msg)
        {
            PBMsgItemReNewResponse renew = msg.ReadPB<PBMsgItemReNewResponse>();
            ClientEvent renewItem = ClientEventManager.Instance.AddEvent(Common.GameEventID.GEHonorEquipRes);
            if (renewItem != null)
            {
                renewItem.AddParameter(renew);
            }
        }

        /// <summary>
        /// Name-tagged enchant that sends two bytes, the active slot and then the optional
        /// parameter (default 0). The overload taking a TInvLocation sends the protobuf enchant
        /// request instead.
        /// </summary>
        public static void SendEnchantItem(byte activeSlot, byte optionalParam = 0)
        {
            byte param1 = activeSlot;
            byte param2 = optionalParam;
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:ENCHANT", ref impluse))
            {
                impluse.Serial(ref param1);
                impluse.Serial(ref param2);
                PushToServer(impluse, false);
            }
        }

        /// <summary>
        /// Field order after BOTCHAT:BUY is index, quantity and shop type as ushort, then the sheet
        /// id as uint. The server parses them by position.
        /// </summary>
        public static void SendBotBuy(ushort index, ushort quantity, ushort shopType, uint sheetId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (GenericXmlMsgHeaderManager.Instance.PushNameToStream("BOTCHAT:BUY", ref impluse))
            {
                impluse.Serial(ref index);
                impluse.Serial(ref quantity);
                impluse.Serial(ref shopType);
                impluse.Serial(ref sheetId);
                PushToServer(impluse, false);
            }
            else
            {
            }
        }

        /// <summary>
        /// The character and item ids are each split into high and low 32-bit halves, written high
        /// first. Here a failed name write returns before any field is written, so no partial
        /// message is pushed.
        /// </summary>
        public static void SendItemInfoGet(uint charIdH, uint charIdL, uint itIdH, uint itIdL)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (!GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM_INFO:GET", ref impluse))
            {
                return;
            }

            impluse.Serial(ref charIdH);
            impluse.Serial(ref charIdL);
            impluse.Serial(ref itIdH);
            impluse.Serial(ref itIdL);
            PushToServer(impluse, false);
        }
        /// <summary>
        /// 发送寄售物品列表申请
        /// </summary>
        public static void SendBuyBackItemInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (!GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM_INFO:GET_BUYBACK", ref impluse))
            {
                return;
            }

            PushToServer(impluse, false);
        }
        /// <summary>
        /// 发送寄售物品详细信息申请
        /// </summary>
        /// <param name="nItemId">寄售物品Id</param>
        public static void SendBuyBackItemSpecificInfo(ulong nItemId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (!GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM_INFO:GET_BUYBACK_INFO", ref impluse))
            {
                return;
            }
            impluse.SerialUInt64(ref nItemId);
            PushToServer(impluse, false);
        }

        /// <summary>
        /// The inventory goes out as ushort, the slot as int and the amount as uint. The sizes
        /// follow the parameter types, so changing a parameter type changes the wire layout.
        /// </summary>
        public static void SendSwallowItem(ushort uInventory, int nItemSlot, uint sum)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (!GenericXmlMsgHeaderManager.Instance.PushNameToStream("ITEM:SWALLOW_ITEM", ref impluse))
            {
                return;
            }

            impluse.Serial(ref uInventory);
            impluse.Serial(ref nItemSlot);
            impluse.Serial(ref sum);
            PushToServer(impluse, false);
        }

        /// <summary>
        /// 消耗品分解
        /// </summary>
        /// <param name="mCurrentInvList"></param>
        public static void SendDisintegrateItem(List<INVENTORY.TInvLocation> mCurrentInvList)
        {
            if (null == mCurrentInvList)
            {
                return;
            }

            if (mCurrentInvList.Count < 1)
            {
                return;
            }

            List<int> sendDataList = new List<int>();
            for (int i = 0; i < mCurrentInvList.Count; i++)
            {
                if (null != mCurrentInvList[i])
                {
                    sendDataList.Add(mCurrentInvList[i].Slot);
                }
            }

            PBMsgItemDisRequest data = new PBMsgItemDisRequest();
            if (null == data || null == data.slot_list)
            {
                return;
            }
            // The slot list is emptied before the collected slots are added, so the request
            // carries exactly the slots gathered above.
            data.slot_list.Clear();
            data.slot_list.AddRange(sendDataList);

            SendToServer<PBMsgItemDisRequest>(EDalrotecMessageId.MSG_ItemDis_Request, data);
        }

        /// <summary>
        /// 鉴定信息
        /// </summary>
        /// <param name="tInv"></param>
        public static void SendEvaInfoRequest(INVENTORY.TInvLocation tInv)
        {
            if (tInv == null)
            {
                return;
            }

            PBMsgEvaInfoRequest msg = new PBMsgEvaInfoRequest();

            if (msg == null)
            {
                return;
            }

            PBMsgSlot pbSlot = new PBMsgSlot();

            pbSlot.inv_type = (int)tInv.InvType;
            pbSlot.slot = tInv.Slot;
            msg.slot = pbSlot;

            SendToServer<PBMsgEvaInfoRequest>(EDalrotecMessageId.MSG_EvaInfo_Request, msg);
        }

        /// <summary>
        /// 鉴定或取消
        /// </summary>
        public static void SendEvaluateRequest(INVENTORY.TInvLocation tInv, int oper)
        {
            if (tInv == null)
            {
                return;
            }

            PBMsgEvaRequest msg = new PBMsgEvaRequest();

            PBMsgSlot pbSlot = new PBMsgSlot();
            pbSlot.inv_type = (int)tInv.InvType;
            pbSlot.slot = tInv.Slot;
            msg.slot = pbSlot;

            msg.oper = oper;

            SendToServer<PBMsgEvaRequest>(EDalrotecMessageId.MSG_Evaluate_Request, msg);
        }

        /// <summary>
        /// On a failing ret_code the code's message is shown and no event is raised. On success
        /// GEEquipEvaInfo carries the whole response to listeners.
        /// </summary>
        public static void OnEvalInfoResponse(ref BitMemStream msg)
        {
            if (msg == null)
            {
                return;
            }

            PBMsgEvaInfoResponse evalInfo = msg.ReadPB<PBMsgEvaInfoResponse>();

            if (evalInfo.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(evalInfo.ret_code.ToString());
                return;
            }

            ClientEvent chrEvaInfo = ClientEventManager.Instance.AddEvent(Common.GameEventID.GEEquipEvaInfo);
            if (chrEvaInfo != null)
            {
                chrEvaInfo.AddParameter(evalInfo);
            }
        }

        /// <summary>
        /// A cancel reply raises enEvent_EquipPropertyUpdate with only eva_info, because the item's
        /// properties are what changed. Any other operation raises GEEquipEvaResult with the full
        /// response.
        /// </summary>
        public static void OnEvaluateResponse(ref BitMemStream msg)
        {
            if (msg == null)
            {
                return;
            }

            PBMsgEvaResponse evaRes = msg.ReadPB<PBMsgEvaResponse>();
            if (evaRes.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(evaRes.ret_code.ToString());
                return;
            }

            if (evaRes.oper == (int)EvaluateOper.EvaluateOper_Cancel)
            {
                ClientEvent item_update = ClientEventManager.Instance.AddEvent(Common.GameEventID.enEvent_EquipPropertyUpdate);
                if (item_update != null)
                {
                    item_update.AddParameter(evaRes.eva_info);
                }
            }
            else
            {
                ClientEvent chrEvaRes = ClientEventManager.Instance.AddEvent(Common.GameEventID.GEEquipEvaResult);
                if (chrEvaRes != null)
                {
                    chrEvaRes.AddParameter(evaRes);
                }
            }
        }

        /// <summary>
        /// 灵魂相关
        /// </summary>
        /// <param name="msg"></param>
        public static void OnVitaInfoResponse(ref BitMemStream msg)
        {
            PBMsgVitInfoResponse vitInfo = msg.ReadPB<PBMsgVitInfoResponse>();

            if (vitInfo == null)
            {
                return;
            }

            if (vitInfo == null)
            {
                return;
            }

            if (vitInfo.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(vitInfo.ret_code.ToString());
                return;
            }

            CEquipOperateManager.Instance.m_PBMsgVitaInfo = vitInfo.vita_info;
            ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEVitaInfoUpdate);
        }

        /// <summary>
        /// 灵魂炼化返回
        /// </summary>
        /// <param name="msg"></param>
        public static void OnVitalizeResponse(ref BitMemStream msg)
        {
            PBMsgVitResponse vitInfo = msg.ReadPB<PBMsgVitResponse>();
            if (vitInfo == null)
            {
                return;
            }

            CEquipOperateManager.Instance.m_PBMsgVitResponse = vitInfo;
            ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEEquipVitaResult);
        }

        /// <summary>
        /// 消耗品分解响应
        /// </summary>
        /// <param name="msg"></param>
        public static void OnItemDisResponse(ref BitMemStream msg)
        {
            PBMsgItemDisResponse responses = msg.ReadPB<PBMsgItemDisResponse>();
            if (responses == null)
            {
                return;
            }

            if (responses.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(responses.ret_code.ToString());
                return;
            }

            ClientEvent itemDis = ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEItemDisRet);
            if (itemDis != null)
            {
                itemDis.AddParameter(responses);
            }
        }
        /// <summary>
        /// 角色金钱更新
        /// </summary>
        /// <param name="msg"></param>
        public static void OnUpdateCharMoney(ref BitMemStream msg)
        {
            PBMsgUpdateCharMoneyNotice pbMsgUpdateCharMoneyNotice = msg.ReadPB<PBMsgUpdateCharMoneyNotice>();
            MoneyManger.Instance.UpdateCharMoney(pbMsgUpdateCharMoneyNotice);
        }
        /// <summary>
        /// 更新角色正邪数值
        /// </summary>
        /// <param name="msg"></param>
        public static void OnUpdateZhengXie(ref BitMemStream msg)
        {
            PBMsgJusticeInfoNotice pbMsgJusticeInfoNotice = msg.ReadPB<PBMsgJusticeInfoNotice>();
            if (null == pbMsgJusticeInfoNotice)
            {
                return;
            }
            MoneyManger.Instance.UpdateZhengXieProperty(pbMsgJusticeInfoNotice);
        }
        /// <summary>
        /// 装备，重排提供栏位改变
        /// </summary>
        /// <param name="msg"></param>
        public static void OnItemSlotInform(ref BitMemStream msg)
        {
            PBMsgSlotInform pbMsgSlotInform = msg.ReadPB<PBMsgSlotInform>();
            PlayerInvManager.Instance.OnSlotInform(pbMsgSlotInform);
        }

        /// <summary>
        /// 合成信息响应
        /// </summary>
        /// <param name="msg"></param>
        public static void OnCombineInfoResponse(ref BitMemStream msg)
        {
            PBMsgCombineInfoResponse combomeInfo = msg.ReadPB<PBMsgCombineInfoResponse>();
            if (combomeInfo == null)
            {
                return;
            }

            if (combomeInfo.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(combomeInfo.ret_code.ToString());
                return;
            }

            ClientEvent composeInfo = ClientEventManager.Instance.AddEvent(Common.GameEventID.GEComposeInfo);
            if (composeInfo != null)
            {
                composeInfo.AddParameter(combomeInfo);
            }
        }

        /// <summary>
        /// Both locations are required. The designer slot and legacy slot become separate PBMsgSlot
        /// objects, so the server can tell the two roles apart.
        /// </summary>
        public static void SendComposeInfoRequest(INVENTORY.TInvLocation designerSlot, INVENTORY.TInvLocation legacySlot)
        {
            if (designerSlot == null || legacySlot == null)
            {
                return;
            }

            PBMsgCombineInfoRequest msg = new PBMsgCombineInfoRequest();

            PBMsgSlot pbDSlot = new PBMsgSlot();
            pbDSlot.inv_type = (int)designerSlot.InvType;
            pbDSlot.slot = designerSlot.Slot;
            msg.designer_slot = pbDSlot;

            PBMsgSlot pbLSlot = new PBMsgSlot();
            pbLSlot.inv_type = (int)legacySlot.InvType;
            pbLSlot.slot = legacySlot.Slot;
            msg.legacy_slot = pbLSlot;

            SendToServer<PBMsgCombineInfoRequest>(EDalrotecMessageId.MSG_CombineInfo_Request, msg);
        }

        /// <summary>
        /// 合成返回
        /// </summary>
        /// <param name="msg"></param>
        public static void OnCombineResponse(ref BitMemStream msg)
        {
            PBMsgCombineResponse combine = msg.ReadPB<PBMsgCombineResponse>();
            if (combine == null)
            {
                return;
            }

            if (combine.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(combine.ret_code.ToString());
                return;
            }

            ClientEvent composeSuccess = ClientEventManager.Instance.AddEvent(Common.GameEventID.GEComposeSuccess);
            if (composeSuccess != null)
            {
                composeSuccess.AddParameter(combine);
            }
        }

        /// <summary>
        /// Builds the compose request from the same two slots as SendComposeInfoRequest and adds a
        /// binding flag and a legacy state.
        /// </summary>
        public static void SendComponse(INVENTORY.TInvLocation designerSlot, INVENTORY.TInvLocation legacySlot, bool legacyState,bool IsBinded)
        {
            if (designerSlot == null || legacySlot == null)
            {
                return;
            }

            PBMsgCombineRequest msg = new PBMsgCombineRequest();

            PBMsgSlot pbDSlot = new PBMsgSlot();
            pbDSlot.inv_type = (int)designerSlot.InvType;
            pbDSlot.slot = designerSlot.Slot;
            msg.designer_slot = pbDSlot;

            PBMsgSlot pbLSlot = new PBMsgSlot();
            pbLSlot.inv_type = (int)legacySlot.InvType;
            pbLSlot.slot = legacySlot.Slot;
            msg.legacy_slot = pbLSlot;
                       
            // is_bind is sent as the negation of IsBinded. For example, passing IsBinded = true
            // puts false on the wire.
            msg.is_bind = !IsBinded;

            
            // The boolean legacyState is mapped to the Legacy_State enum's integer,
            // Legacy_State_Yes or Legacy_State_No, because the message field is an int.
            if (legacyState)
            {
                msg.legacy_state = (int)Legacy_State.Legacy_State_Yes;
            }
            else
            {
                msg.legacy_state = (int)Legacy_State.Legacy_State_No;
            }

            SendToServer<PBMsgCombineRequest>(EDalrotecMessageId.MSG_Combine_Request, msg);
        }

        /// <summary>
        /// 传承请求
        /// </summary>
        /// <param name="oldInvLoc"></param>
        /// <param name="newInvLoc"></param>
        public static void SendLegacyRequest(INVENTORY.TInvLocation oldInvLoc, INVENTORY.TInvLocation newInvLoc)
        {
            if (oldInvLoc == null || newInvLoc == null)
            {
                return;
            }

            PBMsgSlot oldItem = new PBMsgSlot();
            oldItem.inv_type = (int)oldInvLoc.InvType;
            oldItem.slot = oldInvLoc.Slot;

            PBMsgSlot newItem = new PBMsgSlot();
            newItem.inv_type = (int)newInvLoc.InvType;
            newItem.slot = newInvLoc.Slot;

            if (oldItem == null || newItem == null)
            {
                return;
            }

            PBMsgLegacyRequest msg = new PBMsgLegacyRequest();
            msg.old_item = oldItem;
            msg.new_item = newItem;

            if (msg == null)
            {
                return;
            }

            SendToServer<PBMsgLegacyRequest>(EDalrotecMessageId.MSG_Legacy_Request, msg);
        }

        /// <summary>
        /// 传承响应
        /// </summary>
        /// <param name="msg"></param>
        public static void OnItemLegacyResponse(ref BitMemStream msg)
        {
            PBMsgLegacyResponse legacy = msg.ReadPB<PBMsgLegacyResponse>();
            ClientEvent legacyRes = ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEItemLegacyRet);
            if (legacyRes != null)
            {
                legacyRes.AddParameter(legacy);
            }
        }

        /// <summary>
        /// 强化信息请求
        /// </summary>
        /// <param name="invLocation"></param>
        public static void SendEnchantInfoItem(INVENTORY.TInvLocation invLocation)
        {
            if (invLocation == null)
            {
                return;
            }

            PBMsgSlot slot = new PBMsgSlot();
            if (slot == null)
            {
                return;
            }

            slot.inv_type = (int)invLocation.InvType;
            slot.slot = invLocation.Slot;

            PBMsgEchInfoRequest msg = new PBMsgEchInfoRequest();
            msg.slot = slot;

            if (msg == null)
            {
                return;
            }

            SendToServer<PBMsgEchInfoRequest>(EDalrotecMessageId.MSG_EchInfo_Request, msg);
        }

        /// <summary>
        /// Posts the decoded response without checking its result code.
        /// </summary>
        public static void OnItemEchInfoResponse(ref BitMemStream msg)
        {
            PBMsgEchInfoResponse response = msg.ReadPB<PBMsgEchInfoResponse>();
            ClientEvent pItemEchInfoResponse = ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEItemEchInfoRet);
            if (pItemEchInfoResponse != null)
            {
                pItemEchInfoResponse.AddParameter(response);
            }
        }

        /// <summary>
        /// 强化请求
        /// </summary>
        /// <param name="invLocation"></param>
        /// <param name="operation"></param>
        public static void SendEnchantItem(INVENTORY.TInvLocation invLocation, int operation)
        {
            if (invLocation == null)
            {
                return;
            }

            PBMsgSlot slot = new PBMsgSlot();
            slot.inv_type = (int)invLocation.InvType;
            slot.slot = invLocation.Slot;

            if (slot == null)
            {
                return;
            }

            PBMsgEchRequest msg = new PBMsgEchRequest();
            msg.slot = slot;
            msg.oper = operation;

            if (msg == null)
            {
                return;
            }

            SendToServer<PBMsgEchRequest>(EDalrotecMessageId.MSG_Enchant_Request, msg);
        }

        /// <summary>
        /// Posts the enhancement reply as enGEItemEchRet without checking its ret_code.
        /// </summary>
        public static void OnItemEchResponse(ref BitMemStream msg)
        {
            PBMsgEchResponse response = msg.ReadPB<PBMsgEchResponse>();

            ClientEvent pItemEchResponse = ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEItemEchRet);
            if (pItemEchResponse != null)
            {
                pItemEchResponse.AddParameter(response);
            }
        }

        /// <summary>
        /// 附魔请求
        /// </summary>
        /// <param name="invLocation"></param>
        /// <param name="echType"></param>
        public static void SendSingleEnchant(INVENTORY.TInvLocation invLocation, int echType)
        {
            if (invLocation == null)
            {
                return;
            }
            PBMsgSlot slot = new PBMsgSlot();
            if (slot == null)
            {
                return;
            }

            slot.inv_type = (int)invLocation.InvType;
            slot.slot = invLocation.Slot;
            PBMsgEchOneRequest msg = new PBMsgEchOneRequest();
            if (msg == null)
            {
                return;
            }
            msg.item_slot = slot;
            msg.ech_type = echType;

            SendToServer<PBMsgEchOneRequest>(EDalrotecMessageId.MSG_EchOne_Request, msg);
        }

        /// <summary>
        /// Raises enGEItemEchOneRet only on success; a failure shows the message code and stops.
        /// </summary>
        public static void OnItemEchOneReaponse(ref BitMemStream msg)
        {
            PBMsgEchOneResponse reponse = msg.ReadPB<PBMsgEchOneResponse>();
            if (null == reponse)
            {
                return;
            }

            if (reponse.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(reponse.ret_code.ToString());
                return;
            }

            ClientEvent pItemEchOneResponse = ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEItemEchOneRet);
            if (pItemEchOneResponse != null)
            {
                pItemEchOneResponse.AddParameter(reponse);
            }
        }
       
        /// <summary>
        /// The location is sent as designer_slot together with the number of combines and the
        /// binding flag, which is sent exactly as given, unlike in SendComponse.
        /// </summary>
        public static void SendComposePropRequest(INVENTORY.TInvLocation invLocation,int combine_count, bool is_bind)
        {
            if (invLocation == null )
            {
                return;
            }

            PBMsgSlot slot = new PBMsgSlot();
            if (slot == null)
            {
                return;
            }

            slot.inv_type = (int)invLocation.InvType;
            slot.slot = invLocation.Slot;

            PBMsgMatComRequest msg = new PBMsgMatComRequest();
            if (msg == null)
            {
                return;
            }

            msg.designer_slot = slot;
            msg.combine_count = combine_count;
            msg.is_bind = is_bind;

            SendToServer<PBMsgMatComRequest>(EDalrotecMessageId.MSG_MatComb_Request, msg);
        }

        /// <summary>
        /// On success the reply is posted as enGEItemPropComRet; otherwise the message code is
        /// shown.
        /// </summary>
        public static void OnItemComposePropReaponse(ref BitMemStream msg)
        {
            PBMsgMatComResponse response = msg.ReadPB<PBMsgMatComResponse>();
            if (null == response)
            {
                return;
            }
            if (response.ret_code != (int)EMessageCode.COMMON_SUCCESS)
            {
                MessageCodeMgr.Instance.ShowMessage(response.ret_code.ToString());
                return;
            }
            ClientEvent pItemEchOneResponse = ClientEventManager.Instance.AddEvent(Common.GameEventID.enGEItemPropComRet);
            if (pItemEchOneResponse != null)
            {
                pItemEchOneResponse.AddParameter(response);
            }
        }
        /// <summary>
        /// 发送物品信息请求
        /// </summary>
        /// <param name="charId"></param>
        /// <param name="nQueID"></param>
        /// <param name="sSlotList"></param>
        public static void SendItemRequest(ulong charId, int nQueID, List<INVENTORY.TInvLocation> sSlotList)
        {
            if (sSlotList == null || sSlotList.Count <= 0)
            {
                return;
            }

            PBMsgItemRequest req = new PBMsgItemRequest();
            req.char_id = charId;
            req.seq_id = nQueID;

            int nCount = sSlotList.Count;
            for (int i = 0; i < nCount; ++i)
            {
                INVENTORY.TInvLocation tInv = sSlotList[i];

                if (tInv == null)
                {
                    continue;
                }

                PBMsgSlot slot = new PBMsgSlot();
                slot.inv_type = (int)tInv.InvType;
                slot.slot = tInv.Slot;
                req.slot_list.Add(slot);
            }

            SendToServer<PBMsgItemRequest>(EDalrotecMessageId.MSG_Item_Request, req);
        }
        /// <summary>
        /// 发送对方物品信息请求
        /// </summary>
        /// <param name="tQueneID"></param>
        /// <param name="charIDList"></param>
        /// <param name="tInv"></param>
        public static void SendTwoCharItemRequest(int tQueneID,List<ulong> charIDList,INVENTORY.TInvLocation tInv)
        {
            if (charIDList == null || charIDList.Count < 1 || tInv == null)
                return;
            PBMsgItemRequestEX req = new PBMsgItemRequestEX();
            req.seq_id = tQueneID;

            for (int i = 0,iMax = charIDList.Count; i < iMax; i++ )
            {
                ulong tempCharID = charIDList[i];
                PBMsgSlotEX slot = new PBMsgSlotEX();
                slot.char_id = tempCharID;
                slot.inv_type = (int)tInv.InvType;
                slot.slot = tInv.Slot;
                req.slot_list.Add(slot);
            }

            SendToServer<PBMsgItemRequestEX>(EDalrotecMessageId.MSG_Item_RequestEX, req);
        }

        /// <summary>
        /// The reply is decoded as PBMsgItemInfoResponse, the same type as OnItemResponse reads,
        /// but it is raised as GETwoCharItemResponse instead of updating the player's own
        /// inventory.
        /// </summary>
        public static void OnTwoCharItemResponse(ref BitMemStream msg)
        {
            PBMsgItemInfoResponse response = msg.ReadPB<PBMsgItemInfoResponse>();
            ClientEvent temp = ClientEventManager.Instance.AddEvent(Common.GameEventID.GETwoCharItemResponse);
            if (temp != null)
            {
                temp.AddParameter(response);
            }
        }
        /// <summary>
        /// 出售道具
        /// </summary>
        /// <param name="slotList"></param>
        public static void SendSellItem(List<PBMsgSlotQuantity> slotList)
        {
            if (slotList == null || slotList.Count <= 0)
            {
                return;
            }

            PBMsgSellRequest req = new PBMsgSellRequest();
            if (req == null || req.slot_list == null)
                return;

            req.slot_list.AddRange(slotList);

            SendToServer<PBMsgSellRequest>(EDalrotecMessageId.MSG_ItemSell_Request, req);
        }

        /// <summary>
        /// Requests vita info for one location. OnVitaInfoResponse stores the answer on
        /// CEquipOperateManager.
        /// </summary>
        public static void SendVitaInfo(INVENTORY.TInvLocation tLoc)
        {
            if (tLoc == null)
            {
                return;
            }

            PBMsgVitInfoRequest msg = new PBMsgVitInfoRequest();
            if (msg == null)
            {
                return;
            }

            PBMsgSlot slot = new PBMsgSlot();
            slot.inv_type = (int)tLoc.InvType;
            slot.slot = tLoc.Slot;
            msg.slot = slot;

            SendToServer<PBMsgVitInfoRequest>(EDalrotecMessageId.MSG_VitaInfo_Request, msg);
        }

        /// <summary>
        /// A negative nSoulLevel is dropped locally. The value is sent in the vit_slot field next
        /// to the item's slot.
        /// </summary>
        public static void SendVitalize(INVENTORY.TInvLocation tLoc, int nSoulLevel)
        {
            if (tLoc == null || nSoulLevel < 0)
            {
                return;
            }

            PBMsgVitRequest msg = new PBMsgVitRequest();
            if (msg == null)
            {
                return;
            }

            PBMsgSlot slot = new PBMsgSlot();
            slot.inv_type = (int)tLoc.InvType;
            slot.slot = tLoc.Slot;
            msg.item_slot = slot;
            msg.vit_slot = nSoulLevel;

            SendToServer<PBMsgVitRequest>(EDalrotecMessageId.MSG_Vita_Request, msg);
        }

        public static void OnItemResponse(ref BitMemStream msg)
        {
            PBMsgItemInfoResponse response = msg.ReadPB<PBMsgItemInfoResponse>();
            PlayerInvManager.Instance.OnMsgItemInfo(response);
        }

        public static void OnInvResponse(ref BitMemStream msg)
        {
            PBMsgInvInfoInform inv = msg.ReadPB<PBMsgInvInfoInform>();
            PlayerInvManager.Instance.OnMsgPlayerInvInfo(inv);
        }

        public static void OnItemAdd(ref BitMemStream msg)
        {
            PBMsgItemAddInform add = msg.ReadPB<PBMsgItemAddInform>();
            PlayerInvManager.Instance.OnMsgItemAdd(add);
        }

        public static void OnGiftItemOpen(ref BitMemStream msg)
        {
            PBMsgOpenGiftNotice giftNotice = msg.ReadPB<PBMsgOpenGiftNotice>();
            PlayerInvManager.Instance.OpenGiftInfoSelectPanel(giftNotice);
        }

        public static void OnItemRemove(ref BitMemStream msg)
        {
            PBMsgItemRemoveInform remove = msg.ReadPB<PBMsgItemRemoveInform>();
            PlayerInvManager.Instance.OnMsgItemRemove(remove);
        }

        public static void OnItemMove(ref BitMemStream msg)
        {
            PBMsgItemMoveInform move = msg.ReadPB<PBMsgItemMoveInform>();
            PlayerInvManager.Instance.OnMsgItemMove(move);
        }

        /// <summary>
        /// The bag expansion result is passed straight to PlayerInvManager.
        /// </summary>
        public static void OnBagExpandResponse(ref BitMemStream msg)
        {
            PBMsgExternBagResponse evt = msg.ReadPB<PBMsgExternBagResponse>();
            PlayerInvManager.Instance.OnBagExpandResponse(evt);
        }

        /// <summary>
        /// 背包扩展请求
        /// </summary>
        public static void BagExpandRequest(int nDestSlot, INVENTORY.TInventory type = INVENTORY.TInventory.enBag)
        {
            PBMsgExternBagRequest req = new PBMsgExternBagRequest();
            req.dest_slot = nDestSlot;
            req.bag_type = (int)type;

            SendToServer<PBMsgExternBagRequest>(EDalrotecMessageId.MSG_ExtenBag_Request, req);
        }

        public static void SendItemEnduranceCostRequest(List<PBMsgItemEnduranceCost> list)
        {
            PBMsgItemEnduranceCostRequest req = new PBMsgItemEnduranceCostRequest();
            // The caller's list object is assigned to slot_list itself, not copied into it.
            req.slot_list = list;
            
            SendToServer<PBMsgItemEnduranceCostRequest>(EDalrotecMessageId.MSG_ItemEndurance_Cost_Request, req);
        }

        /// <summary>
        /// showMsg ends up true only when the response exists and ret_code is success, because the
        /// helper returns false on success. For example, a successful reply refreshes the cost
        /// list, and a failing one shows the error and leaves the list alone.
        /// </summary>
        public static void OnItemEnduranceCostResponse(ref BitMemStream msg)
        {
            PBMsgItemEnduranceCostResponse res = msg.ReadPB<PBMsgItemEnduranceCostResponse>();
            bool showMsg = false;
            if (res != null)
            {
                showMsg = !ShowErrorMsgIfErrorCode(res.ret_code);
            }

            if (showMsg)
            {
                CEquipFixManager.Instance.RefreshCostList(res.cost_list);
            }
        }

        public static void SendItemEnduranceNormalRequest(int slot, int bag_type)
        {
            PBMsgItemEnduranceRequest req = new PBMsgItemEnduranceRequest();
            req.slot = slot;
            req.bag_type = bag_type;

            SendToServer<PBMsgItemEnduranceRequest>(EDalrotecMessageId.MSG_ItemEnduranceNormal_Request, req);
        }

        /// <summary>
        /// Shared by the normal and Xianfu repair replies. On success CEquipFixManager receives the
        /// repaired slot and its new durability value.
        /// </summary>
        public static void OnItemEnduranceResult(BitMemStream msg)
        {
            PBMsgItemEnduranceResponse res = msg.ReadPB<PBMsgItemEnduranceResponse>();
            bool showMsg = false;
            if (res != null)
            {
                showMsg = !ShowErrorMsgIfErrorCode(res.ret_code);
            }

            if (showMsg)
            {
                CEquipFixManager.Instance.RefreshCurEnduranceCostInfo(res.slot, res.endurance);
            }
        }

        public static void OnItemEnduranceNormalResponse(ref BitMemStream msg)
        {
            OnItemEnduranceResult(msg);
        }

        /// <summary>
        /// Builds the same request type as the normal repair but sends it under the Xianfu request
        /// id, so the server chooses the repair mode from the id alone.
        /// </summary>
        public static void SendItemEnduranceXianfuRequest(int slot, int bag_type)
        {
            PBMsgItemEnduranceRequest req = new PBMsgItemEnduranceRequest();
            req.slot = slot;
            req.bag_type = bag_type;

            SendToServer<PBMsgItemEnduranceRequest>(EDalrotecMessageId.MSG_ItemEnduranceXianfu_Request, req);
        }

        public static void OnItemEnduranceXianfuResponse(ref BitMemStream msg)
        {
            OnItemEnduranceResult(msg);
        }

        /// <summary>
        /// Resets maximum durability for the equipment slot, naming the consumed item by sheet id
        /// and the amount to use.
        /// </summary>
        public static void SendItemEnduranceResetRequest(int slot, int bag_type, int sheet_id, int consume_num)
        {
            PBMsgItemEnduranceMaxRequest req = new PBMsgItemEnduranceMaxRequest();
            req.equip_slot = slot;
            req.bag_type = bag_type;
            req.sheet_id = sheet_id;
            req.consume_num = consume_num;

            SendToServer<PBMsgItemEnduranceMaxRequest>(EDalrotecMessageId.MSG_ItemEnduranceReset_Request, req);
        }

        /// <summary>
        /// On success the slot and the current, maximum and after-reset durability values are
        /// passed to CEquipFixManager so it can show the recovery.
        /// </summary>
        public static void OnItemEnduranceResetResponse(ref BitMemStream msg)
        {
            PBMsgItemEnduranceMaxResponse res = msg.ReadPB<PBMsgItemEnduranceMaxResponse>();
            bool showMsg = false;
            if (res != null)
            {
                showMsg = !ShowErrorMsgIfErrorCode(res.ret_code);
            }

            if (showMsg)
            {
                int slot = res.slot;
                int nCurEndurance = res.cur_endurance;
                int nMaxEndurance = res.max_endurance;
                int nAfterEndurance = res.after_endurance;

                CEquipFixManager.Instance.RefreshEnduranceRecoverValue(slot, nCurEndurance, nMaxEndurance, nAfterEndurance);
            }
        }

        /// <summary>
        /// The durability notice is handed to CEquipFixManager directly, with no ret_code or null
        /// check in this handler.
        /// </summary>
        public static void OnItemEnduranceNotice(ref BitMemStream msg)
        {
            PBMsgItemEnduranceNotice res = msg.ReadPB<PBMsgItemEnduranceNotice>();
            CEquipFixManager.Instance.RefreshItemEnduranceInfo(res);
        }
    }

}
