/*
 * Fashion-related client messages. Outgoing requests are built in two ways: named bit-stream
 * messages written into the shared MsgClient.mOutMsg buffer, or protobuf messages sent by id
 * through SendToServer. RegisterMessageHandler binds protobuf response ids to static handlers.
 * Each handler decodes its response, drops a null result, and passes the rest to
 * FashionTransManager, FashionAdvanceManager or FashionColorManager. The dye handlers first check
 * ret_code and show an error message instead of forwarding on failure.
 */
using ZentaRix;
using Common;
using T3GameClient;

namespace LorvoNor
{
    /// <summary>
    /// Message group derived from MsgSuperFather, which supplies the registration and send helpers
    /// used below.
    /// </summary>
    public class MsgFashion : MsgSuperFather
    {
        /// <summary>
        /// Each response id maps to exactly one static handler below; a response whose id is not
        /// added here does not reach these methods.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FashionTrans_Response, onFashTransSuccess);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FashionAdvance_Response, onReceiveAdvance);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FashionAdvanceCost_Response, onReceiveCombineCost);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Item_Dye_Response, OnItemDyeResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Item_Dye_Replace_Response, OnItemDyeReplaceResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Item_Dye_Clear_Response, OnItemDyeClearResponse);
        }

        #region Impulse
        public static void ImpulseReceiveAdvance(ref ZenraLix.BitMemStream bms)
        {

        }

        public static void ImpulseReceiveCombineCost(ref ZenraLix.BitMemStream bms)
        {

        }

        public static void ImpulseFashTransSuccess(ref ZenraLix.BitMemStream bms)
        {

        }
        public static void ImpulseDebrisInfo(ref ZenraLix.BitMemStream impulse)
        {

        }

        public static void ImpulseExchangeSuccess(ref ZenraLix.BitMemStream impulse)
        {

        }
        #endregion

        #region send messages
        /// <summary>
        /// Bit-stream request carrying the main and vice slot numbers as ints.
        /// </summary>
        public static void SendAdvance(int mainSlot, int viceSlot)
        {
            // The outgoing buffer is one shared static stream, so it is reset before each message
            // to drop bytes left from the previous send.
            MsgClient.mOutMsg.Reset();

            ZenraLix.BitMemStream bitStream = MsgClient.mOutMsg;
            // The name header is written first; if PushNameToStream fails, nothing is serialized
            // and nothing is sent.
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FASHION:SEND_ADVANCE", ref bitStream))
            {
                // Fields are written in a fixed order, main slot then vice slot, and must be read
                // back in that order.
                bitStream.Serial(ref mainSlot);
                bitStream.Serial(ref viceSlot);
                PushToServer(bitStream, false);
            }
        }

        /// <summary>
        /// Same layout as SendAdvance (header, main slot, vice slot) under the CLIENT_COMBINE_COST
        /// name.
        /// </summary>
        public static void SendCombineCost(int mainSlot, int viceSlot)
        {
            MsgClient.mOutMsg.Reset();

            ZenraLix.BitMemStream bitStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FASHION:CLIENT_COMBINE_COST", ref bitStream))
            {
                bitStream.Serial(ref mainSlot);
                bitStream.Serial(ref viceSlot);
                PushToServer(bitStream, false);
            }
        }

        /// <summary>
        /// Sends a show or hide toggle for one TCharAuth value, writing the flag before the enum
        /// value.
        /// </summary>
        public static void sendChangeCharAuth(TCharAuth tCharAuth, bool active)
        {
            int auth = (int)tCharAuth;
            MsgClient.mOutMsg.Reset();
            ZenraLix.BitMemStream bitStream = MsgClient.mOutMsg;
            // The bool is sent as a uint, 1 for true and 0 for false, e.g. active = false writes
            // 0.
            uint bActive = active ? (uint)1 : (uint)0;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("HIDEORSHOW:CLIENT_HIDE_SHOW", ref bitStream))
            {
                bitStream.Serial(ref bActive);
                bitStream.Serial(ref auth);
                PushToServer(bitStream, false);
            }
        }

        /// <summary>
        /// Bit-stream form of the transfer request; here the slots are serialized as uint, unlike
        /// the int slots of SendAdvance.
        /// </summary>
        public static void sendFashionTrans(uint mainSlot, uint viceSlot)
        {
            MsgClient.mOutMsg.Reset();
            ZenraLix.BitMemStream bitStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FASHION:FASHION_TRANS", ref bitStream))
            {
                bitStream.Serial(ref mainSlot);
                bitStream.Serial(ref viceSlot);
                PushToServer(bitStream, false);
            }
        }

        /// <summary>
        /// Writes a single sheet id under the MAGIC_WEAPON:EXCHANGE_PET name.
        /// </summary>
        public static void sendExchangeFashion(uint sheetId)
        {
            MsgClient.mOutMsg.Reset();
            ZenraLix.BitMemStream bitStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:EXCHANGE_PET", ref bitStream))
            {
                bitStream.Serial(ref sheetId);
                PushToServer(bitStream, false);
            }
        }

        /// <summary>
        /// Protobuf form of the transfer request; a reply arrives as MSG_FashionTrans_Response and
        /// is handled by onFashTransSuccess.
        /// </summary>
        public static void sendFashionTransRequest(PBMsgSlot mainSlot, PBMsgSlot viceSlot)
        {
            PBMsgFashionTransRequest trans = new PBMsgFashionTransRequest();
            trans.mainSlot = mainSlot;
            trans.viceSlot = viceSlot;
            SendToServer(EDalrotecMessageId.MSG_FashionTrans_Request, trans);
        }

        public static void sendFashionAdvanceRequest(PBMsgSlot mainSlot, PBMsgSlot viceSlot, bool bLegacy)
        {
            PBMsgFashionAdvanceRequest fashAdvanceReques = new PBMsgFashionAdvanceRequest();
            fashAdvanceReques.mainSlot = mainSlot;
            fashAdvanceReques.viceSlot = viceSlot;
            // Copies bLegacy into legacy_prop, alongside the two slots.
            fashAdvanceReques.legacy_prop = bLegacy;
            SendToServer(EDalrotecMessageId.MSG_FashionAdvance_Request, fashAdvanceReques);
        }

        /// <summary>
        /// Asks for the advance cost using only the main slot; the reply is handled by
        /// onReceiveCombineCost.
        /// </summary>
        public static void SendFashionAdvanceCost(PBMsgSlot mainSlot)
        {
            PBMsgFashionAdvanceCostRequest fashionAdvanceCostRequest = new PBMsgFashionAdvanceCostRequest();
            fashionAdvanceCostRequest.mainSlot = mainSlot;
            SendToServer(EDalrotecMessageId.MSG_FashionAdvanceCost_Request, fashionAdvanceCostRequest);
        }
        #endregion

        #region response messages
        /// <summary>
        /// Decodes the transfer response and passes it to FashionTransManager.OnTransSuccess; a
        /// response that decodes to null is dropped silently.
        /// </summary>
        public static void onFashTransSuccess(ref ZenraLix.BitMemStream msg)
        {
            PBMsgFashionTransResponse response = msg.ReadPB<PBMsgFashionTransResponse>();
            if (response == null)
                return;
            FashionTransManager.Instance.OnTransSuccess(response);
        }

        public static void onReceiveAdvance(ref ZenraLix.BitMemStream msg)
        {
            PBMsgFashionAdvanceResponse advanceResponse = msg.ReadPB<PBMsgFashionAdvanceResponse>();
            if (advanceResponse == null)
                return;
            FashionAdvanceManager.Instance.onReceiveAdvance(advanceResponse);
        }

        public static void onReceiveCombineCost(ref ZenraLix.BitMemStream msg)
        {
            PBMsgFashionAdvanceCostResponse combineCostResponse = msg.ReadPB<PBMsgFashionAdvanceCostResponse>();
            if (combineCostResponse == null)
                return;
            FashionAdvanceManager.Instance.onReceiveCombineCost(combineCostResponse);
        }

        /// <summary>
        /// Sends the dye request with the equipment slot, the dye item slot and a part index.
        /// </summary>
        public static void SendItemDyeRequest(PBMsgSlot equip_slot, PBMsgSlot dye_slot, int part_slot)
        {
            PBMsgDyeRequire item_Dye = new PBMsgDyeRequire();
            item_Dye.equip_slot = equip_slot;
            item_Dye.dye_slot = dye_slot;
            item_Dye.part_slot = part_slot;
            SendToServer(EDalrotecMessageId.MSG_Item_Dye_Request, item_Dye);
        }
        public static void OnItemDyeResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgDyeResponse item_Dye_Response = msg.ReadPB<PBMsgDyeResponse>();

            if (item_Dye_Response == null)
                return;

            // Any ret_code other than ERROR_SUCCESSED stops here, and FashionColorManager is not
            // called.
            if (item_Dye_Response.ret_code != (uint)Common.ERROR_CODE.ERROR_SUCCESSED)
            {
                // The message key is the enum member's name for the code; a code with no matching
                // member turns into its digits, e.g. 57 becomes "57".
                Common.MessageCodeMgr.Instance.ShowMessage(((Common.ERROR_CODE)item_Dye_Response.ret_code).ToString());
                return;
            }
            FashionColorManager.Instance.OnItemDyeResponse(item_Dye_Response);
        }

        public static void SendItemDyeReplaceRequest(PBMsgSlot equip_slot, int part_slot)
        {
            PBMsgDyeReplaceRequire item_Dye_Replace = new PBMsgDyeReplaceRequire();
            item_Dye_Replace.equip_slot = equip_slot;
            item_Dye_Replace.part_slot = part_slot;
            SendToServer(EDalrotecMessageId.MSG_Item_Dye_Replace_Request, item_Dye_Replace);
        }
        /// <summary>
        /// Same decode, success check and error display as OnItemDyeResponse, forwarding to
        /// FashionColorManager.OnItemDyeReplaceResponse.
        /// </summary>
        public static void OnItemDyeReplaceResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgDyeReplaceResponse item_Dye_Replace_Response = msg.ReadPB<PBMsgDyeReplaceResponse>();

            if (item_Dye_Replace_Response == null)
                return;

            if (item_Dye_Replace_Response.ret_code != (uint)Common.ERROR_CODE.ERROR_SUCCESSED)
            {
                Common.MessageCodeMgr.Instance.ShowMessage(((Common.ERROR_CODE)item_Dye_Replace_Response.ret_code).ToString());
                return;
            }
            FashionColorManager.Instance.OnItemDyeReplaceResponse(item_Dye_Replace_Response);
        }

        public static void SendItemDyeClearRequest(PBMsgSlot equip_slot)
        {
            PBMsgClearDye item_Dye_Clear = new PBMsgClearDye();
            item_Dye_Clear.equip_slot = equip_slot;
            SendToServer(EDalrotecMessageId.MSG_Item_Dye_Clear_Request, item_Dye_Clear);
        }
        /// <summary>
        /// Same decode, success check and error display as OnItemDyeResponse, forwarding to
        /// FashionColorManager.OnItemDyeClearResponse.
        /// </summary>
        public static void OnItemDyeClearResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgClearDyeResponse item_Dye_Clear_Response = msg.ReadPB<PBMsgClearDyeResponse>();

            if (item_Dye_Clear_Response == null)
                return;

            if (item_Dye_Clear_Response.ret_code != (uint)Common.ERROR_CODE.ERROR_SUCCESSED)
            {
                Common.MessageCodeMgr.Instance.ShowMessage(((Common.ERROR_CODE)item_Dye_Clear_Response.ret_code).ToString());
                return;
            }
            FashionColorManager.Instance.OnItemDyeClearResponse(item_Dye_Clear_Response);
        }
        #endregion
    }
}
