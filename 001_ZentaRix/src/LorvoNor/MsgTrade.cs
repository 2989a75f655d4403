/*
 * Sends shop, mall, buy-back and consignment requests to the server and passes the replies to the
 * trade, super-trade and consign managers. Requests go out in two forms. Header-named messages are
 * built field by field on the shared static stream MsgClient.mOutMsg and sent with PushToServer.
 * Protobuf objects are passed to SendToServer together with an EDalrotecMessageId. The reply
 * handlers are bound in RegisterMessageHandler. In protobuf replies a ret_code of 1 leads to the
 * success path, and any other code is shown through MessageCodeMgr as its decimal text.
 */
namespace LorvoNor
{
    using Common;
    using ZentaRix;
    using System.Collections.Generic;
    using T3GameClient;
    using ZenraLix;

    /// <summary>
    /// Every member except RegisterMessageHandler is static, so senders and handlers need no
    /// instance of this class.
    /// </summary>
    public class MsgTrade : MsgSuperFather
    {
        /// <summary>
        /// Sends a BOTCHAT:OFFICIALSHOP header with no payload. Like every header-based sender
        /// here, it resets the shared stream first and sends nothing when PushNameToStream returns
        /// false.
        /// </summary>
        public static void BuildOfficialShop()
        {
            MsgClient.mOutMsg.Reset();
            // The local is passed by ref, so the field writes that follow go to whatever stream
            // PushNameToStream leaves in it, not necessarily to MsgClient.mOutMsg.
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:OFFICIALSHOP", ref mOutMsg))
            {
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// Turns a search keyword into the sheet ids of matching item names. A null or empty key
        /// returns null; otherwise the result is a list that may be empty. For example, a key
        /// matching three names, one of which resolves to sheet id 0, gives a list of two ids.
        /// </summary>
        private static List<uint> GetSearchItemIdList(string strKey)
        {
            if (string.IsNullOrEmpty(strKey))
            {
                return null;
            }
            List<uint> list = new List<uint>();
            List<string> itemNames = Singleton<StrMgrEx>.GetInstance().SearchItemByKey(strKey);
            // A null search result counts as zero matches, so the loop is skipped and an empty
            // list comes back.
            int nameCount = (itemNames == null) ? 0 : itemNames.Count;
            for (int i = 0; i < nameCount; i++)
            {
                uint sheetIDByName = Singleton<SheetManager>.GetInstance().GetSheetIDByName(itemNames[i]);
                // Sheet id 0 is the not-found result here and is never added.
                if (sheetIDByName != 0)
                {
                    list.Add(sheetIDByName);
                }
            }
            return list;
        }

        /// <summary>
        /// Most impulse handlers pass the raw stream straight on, so the manager they call reads
        /// the fields and decides their order.
        /// </summary>
        public static void impulseAddMyConsign(ref BitMemStream impulse)
        {
            Singleton<ConsignManager>.GetInstance().AddMyConsign(ref impulse);
        }

        public static void impulseAnswerConsign(ref BitMemStream impulse)
        {
            Singleton<ConsignManager>.GetInstance().OnRecieveConsingGoods(ref impulse);
        }

        public static void impulseAnswerMyConsign(ref BitMemStream impulse)
        {
            Singleton<ConsignManager>.GetInstance().OnRecievedMyConsign(ref impulse);
        }

        public static void impulseMysteryInfo(ref BitMemStream impulse)
        {
            Singleton<SuperTradeManager>.GetInstance().OnMysteryInfoChanged(ref impulse);
        }

        /// <summary>
        /// The sold-goods data is processed before the fashion-debris and exchange events are
        /// raised. OnMessageShopGoodsSoldNotice raises the same pair for the protobuf form.
        /// </summary>
        public static void impulseOnGoodsSold(ref BitMemStream impulse)
        {
            Singleton<SuperTradeManager>.GetInstance().OnGoodsSold(ref impulse);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushFashionDebris);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMExchange);
        }

        public static void impulseReciveShopInfo(ref BitMemStream impulse)
        {
            Singleton<SuperTradeManager>.GetInstance().ReceiveShopInfo(ref impulse);
        }

        public static void impulseRemoveConsign(ref BitMemStream impulse)
        {
            Singleton<ConsignManager>.GetInstance().OnRemoveConsign(ref impulse);
        }

        public static void impulseRemoveMyConsign(ref BitMemStream impulse)
        {
            Singleton<ConsignManager>.GetInstance().OnRemoveMyConsign(ref impulse);
        }

        public static void impulseSetShopName(ref BitMemStream impulse)
        {
            // The values 3 and an empty string are only initial values until the stream fills
            // them. The type byte is read before the name, so this order has to match the byte
            // layout of the message.
            byte shopTyp = 3;
            string shopName = string.Empty;
            impulse.Serial(ref shopTyp);
            impulse.Serial(ref shopName);
            // The raw byte is cast to ShopType with no range check, so any byte value the stream
            // holds is passed on as a ShopType.
            Singleton<TradeManager>.GetInstance().OnRecieveShopName((ShopType) shopTyp, shopName);
        }

        public static void impulseShopInfo(ref BitMemStream impulse)
        {
            Singleton<SuperTradeManager>.GetInstance().ImpulseShopInfo(ref impulse);
        }

        public static void impulseUpdateMyConsign(ref BitMemStream impulse)
        {
            Singleton<ConsignManager>.GetInstance().OnUpdateMyConsign(ref impulse);
        }

        /// <summary>
        /// Only failures lead to action here. A ret_code of 1 triggers nothing.
        /// </summary>
        public static void OnMessageBackGoodsBuyResponse(ref BitMemStream msg)
        {
            PBBackGoodsBuyResponse response = msg.ReadPB<PBBackGoodsBuyResponse>();
            if (response != null)
            {
                // The code is shown as its decimal text; for example, ret_code 5 is passed to
                // ShowMessage as "5".
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
            }
        }

        public static void OnMessageBuyBackInfoResponse(ref BitMemStream msg)
        {
            PBBuyBackInfoResponse response = msg.ReadPB<PBBuyBackInfoResponse>();
            // The error is shown only when item_list is present, so a failing reply with a null
            // list is dropped without any message. A successful reply also triggers nothing here.
            if (((response != null) && (response.item_list != null)) && (response.ret_code != 1))
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
            }
        }

        /// <summary>
        /// The consign replies share one pattern: decode the protobuf, stop on null, show ret_code
        /// when it isn't 1, and otherwise hand the whole response to the matching ConsignManager
        /// Dispose method.
        /// </summary>
        public static void OnMessageConsignBuyResponse(ref BitMemStream msg)
        {
            PBMsgConsignBuyResponse response = msg.ReadPB<PBMsgConsignBuyResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    Singleton<ConsignManager>.GetInstance().DisposeConsignBuyResponse(response);
                }
            }
        }

        public static void OnMessageConsignDownResponse(ref BitMemStream msg)
        {
            PBMsgConsignDownResponse response = msg.ReadPB<PBMsgConsignDownResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    Singleton<ConsignManager>.GetInstance().DisposeConsignDownResponse(response);
                }
            }
        }

        public static void OnMessageConsignGetRewardResponse(ref BitMemStream msg)
        {
            PBMsgConsignGetRewardResponse response = msg.ReadPB<PBMsgConsignGetRewardResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    Singleton<ConsignManager>.GetInstance().DisposeConsignGetRewardResponse(response);
                }
            }
        }

        public static void OnMessageConsignListResponse(ref BitMemStream msg)
        {
            PBMsgConsignListResponse response = msg.ReadPB<PBMsgConsignListResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    Singleton<ConsignManager>.GetInstance().DisposeConsignListResponse(response);
                }
            }
        }

        public static void OnMessageConsignMyListResponse(ref BitMemStream msg)
        {
            PBMsgConsignMyListResponse response = msg.ReadPB<PBMsgConsignMyListResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    Singleton<ConsignManager>.GetInstance().DisposeConsignMyListResponse(response);
                }
            }
        }

        public static void OnMessageConsignTipResponse(ref BitMemStream msg)
        {
            PBMsgConsignToolTipResponse response = msg.ReadPB<PBMsgConsignToolTipResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else if (response.item != null)
                {
                    Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(response.item);
                }
            }
        }

        public static void OnMessageConsignUpResponse(ref BitMemStream msg)
        {
            PBMsgConsignUpResponse response = msg.ReadPB<PBMsgConsignUpResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    Singleton<ConsignManager>.GetInstance().DisposeConsignUpResponse(response);
                }
            }
        }

        public static void OnMessageMallGoodsBuyResponse(ref BitMemStream msg)
        {
            PBMallGoodsBuyResponse response = msg.ReadPB<PBMallGoodsBuyResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    // The pending callback runs once and is then cleared, so a later successful
                    // purchase won't run it again. It is cleared only after it returns, so an
                    // exception thrown inside it leaves it set.
                    if (SuperBuyPanel.OnVipAffirmed != null)
                    {
                        SuperBuyPanel.OnVipAffirmed();
                        SuperBuyPanel.OnVipAffirmed = null;
                    }
                    // The fashion-debris event is raised only on the success path, whether or not
                    // a callback was pending.
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushFashionDebris);
                }
            }
        }

        public static void OnMessageMallInfoResponse(ref BitMemStream msg)
        {
            PBMallInfoResponse response = msg.ReadPB<PBMallInfoResponse>();
            // A reply with no shop is dropped before ret_code is checked, so its error code is
            // never shown.
            if ((response == null) || (response.shop == null))
            {
                return;
            }
            if (response.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
            }
            else
            {
                Singleton<SuperTradeManager>.GetInstance().DisposeMallInfoResponse(response);
            }
        }

        public static void OnMessageShopGoodsBuyResponse(ref BitMemStream msg)
        {
            PBShopGoodsBuyResponse response = msg.ReadPB<PBShopGoodsBuyResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                }
                else
                {
                    Singleton<SuperTradeManager>.GetInstance().DisposeShopGoodsBuyResponse(response);
                }
            }
        }

        public static void OnMessageShopGoodsSoldNotice(ref BitMemStream msg)
        {
            PBShopGoodsSoldNotice response = msg.ReadPB<PBShopGoodsSoldNotice>();
            if (response != null)
            {
                Singleton<SuperTradeManager>.GetInstance().DisposeShopGoodsSoldNotice(response);
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushFashionDebris);
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMExchange);
            }
        }

        public static void OnMessageShopInfoResponse(ref BitMemStream msg)
        {
            PBShopInfoResponse response = msg.ReadPB<PBShopInfoResponse>();
            if (response == null)
            {
                return;
            }
            // Unlike the mall reply, the error code here is shown even when shop is missing. A
            // success whose shop is null is ignored.
            if (response.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
            }
            else if (response.shop != null)
            {
                Singleton<SuperTradeManager>.GetInstance().DisposeShopInfoResponse(response);
            }
        }

        public static void OnMessageShopRefreshResponse(ref BitMemStream msg)
        {
            PBShopRefreshResponse response = msg.ReadPB<PBShopRefreshResponse>();
            // A successful refresh triggers nothing here; only a non-1 ret_code produces output.
            if ((response != null) && (response.ret_code != 1))
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
            }
        }

        /// <summary>
        /// Older replies are keyed by a header name and protobuf replies by EDalrotecMessageId. Every
        /// Send method below expects its reply to be registered here.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            base.AddMessageHandler("BOTCHAT:SHOP_NAME", new MsgHeaderDelegate(MsgTrade.impulseSetShopName));
            base.AddMessageHandler("BOTCHAT:ANSWER_CONSIGN", new MsgHeaderDelegate(MsgTrade.impulseAnswerConsign));
            base.AddMessageHandler("BOTCHAT:Add_MY_CONSIGN", new MsgHeaderDelegate(MsgTrade.impulseAddMyConsign));
            base.AddMessageHandler("BOTCHAT:ANSWER_MY_CONSIGN", new MsgHeaderDelegate(MsgTrade.impulseAnswerMyConsign));
            base.AddMessageHandler("BOTCHAT:UPDATE_MY_CONSIGN", new MsgHeaderDelegate(MsgTrade.impulseUpdateMyConsign));
            base.AddMessageHandler("BOTCHAT:REMOVE_MY_CONSIGN", new MsgHeaderDelegate(MsgTrade.impulseRemoveMyConsign));
            base.AddMessageHandler("BOTCHAT:SHOP_INFO_EX", new MsgHeaderDelegate(MsgTrade.impulseReciveShopInfo));
            base.AddMessageHandler("BOTCHAT:REMOVE_CONSIGN", new MsgHeaderDelegate(MsgTrade.impulseRemoveConsign));
            base.AddMessageHandler("BOTCHAT:MYSTERY_INFO", new MsgHeaderDelegate(MsgTrade.impulseMysteryInfo));
            base.AddMessageHandler("BOTCHAT:ON_GOODS_SOLD", new MsgHeaderDelegate(MsgTrade.impulseOnGoodsSold));
            // impulseShopInfo receives the raw stream even for this protobuf id, so
            // SuperTradeManager.ImpulseShopInfo does the decoding. The OnMessage handlers below
            // decode with ReadPB themselves.
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ShopList_Response, new MsgHeaderDelegate(MsgTrade.impulseShopInfo));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MallInfo_Response, new MsgHeaderDelegate(MsgTrade.OnMessageMallInfoResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ShopGoodsSold_Notice, new MsgHeaderDelegate(MsgTrade.OnMessageShopGoodsSoldNotice));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ShopInfo_Response, new MsgHeaderDelegate(MsgTrade.OnMessageShopInfoResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ShopGoodsBuy_Response, new MsgHeaderDelegate(MsgTrade.OnMessageShopGoodsBuyResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MallGoodsBuy_Response, new MsgHeaderDelegate(MsgTrade.OnMessageMallGoodsBuyResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_BuyBackInfo_Response, new MsgHeaderDelegate(MsgTrade.OnMessageBuyBackInfoResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_BackGoodsBuy_Response, new MsgHeaderDelegate(MsgTrade.OnMessageBackGoodsBuyResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ShopRefresh_Response, new MsgHeaderDelegate(MsgTrade.OnMessageShopRefreshResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Consign_List_Response, new MsgHeaderDelegate(MsgTrade.OnMessageConsignListResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Consign_Up_Response, new MsgHeaderDelegate(MsgTrade.OnMessageConsignUpResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Consign_Down_Response, new MsgHeaderDelegate(MsgTrade.OnMessageConsignDownResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Consign_Buy_Response, new MsgHeaderDelegate(MsgTrade.OnMessageConsignBuyResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Consign_MyList_Response, new MsgHeaderDelegate(MsgTrade.OnMessageConsignMyListResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Consign_Tip_Response, new MsgHeaderDelegate(MsgTrade.OnMessageConsignTipResponse));
            base.AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Consign_GetReward_Response, new MsgHeaderDelegate(MsgTrade.OnMessageConsignGetRewardResponse));
        }

        /// <summary>
        /// RefreshMystery and RequireLuckyInfo each send a header-only message with no payload.
        /// </summary>
        public static void RefreshMystery()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:MYSTERY_REFRESH", ref mOutMsg))
            {
                PushToServer(mOutMsg, false);
            }
        }

        public static void RequireLuckyInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:LUCKY_INFO", ref mOutMsg))
            {
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// The payload is slot, quantity, then price, with price the only signed field. The byte
        /// layout follows the order of these Serial calls, so reordering them changes the message.
        /// </summary>
        public static void SendAddConsign(uint slot, uint quantity, int price)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:ADD_CONSIGN", ref mOutMsg))
            {
                mOutMsg.Serial(ref slot);
                mOutMsg.Serial(ref quantity);
                mOutMsg.Serial(ref price);
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// Requests the buy-back list with an empty request object. The reply with that id goes to
        /// OnMessageBuyBackInfoResponse.
        /// </summary>
        public static void SendBuyBackInfoRequest()
        {
            PBBuyBackInfoRequest p = new PBBuyBackInfoRequest();
            SendToServer<PBBuyBackInfoRequest>(EDalrotecMessageId.MSG_BuyBackInfo_Request, p);
        }

        /// <summary>
        /// This overload sends MSG_BackGoodsBuy_Request for a single item id. Its reply id is bound
        /// to OnMessageBackGoodsBuyResponse.
        /// </summary>
        public static void SendBuyBackInfoRequest(ulong item_id)
        {
            PBBackGoodsBuyRequest request = new PBBackGoodsBuyRequest {
                item_id = item_id
            };
            SendToServer<PBBackGoodsBuyRequest>(EDalrotecMessageId.MSG_BackGoodsBuy_Request, request);
        }

        /// <summary>
        /// SendBuyConsign, SendCancelMyConsign, SendHarvestMyConsign and SendToolTipConsign each
        /// write one 64-bit id with SerialUInt64 after the header and nothing else.
        /// </summary>
        public static void SendBuyConsign(ulong slot)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:BUY_CONSIGN", ref mOutMsg))
            {
                mOutMsg.SerialUInt64(ref slot);
                PushToServer(mOutMsg, false);
            }
        }

        public static void SendCancelMyConsign(ulong id)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:CANCEL_CONSIGN", ref mOutMsg))
            {
                mOutMsg.SerialUInt64(ref id);
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// Each protobuf consign request carries only the consign id. Its reply id is bound to the
        /// matching OnMessageConsign handler.
        /// </summary>
        public static void SendConsignBuyRequest(ulong consign_id)
        {
            PBMsgConsignBuyRequire request = new PBMsgConsignBuyRequire {
                consign_id = consign_id
            };
            SendToServer<PBMsgConsignBuyRequire>(EDalrotecMessageId.MSG_Consign_Buy_Request, request);
        }

        public static void SendConsignDownRequest(ulong consign_id)
        {
            PBMsgConsignDownRequire request = new PBMsgConsignDownRequire {
                consign_id = consign_id
            };
            SendToServer<PBMsgConsignDownRequire>(EDalrotecMessageId.MSG_Consign_Down_Request, request);
        }

        public static void SendConsignGetRewardRequest(ulong consign_id)
        {
            PBMsgConsignGetRewardRequire request = new PBMsgConsignGetRewardRequire {
                consign_id = consign_id
            };
            SendToServer<PBMsgConsignGetRewardRequire>(EDalrotecMessageId.MSG_Consign_GetReward_Request, request);
        }

        /// <summary>
        /// The my-list request has no fields, so a PBEmpty message is sent under the MyList id.
        /// </summary>
        public static void SendConsignMyListRequest()
        {
            PBEmpty p = new PBEmpty();
            SendToServer<PBEmpty>(EDalrotecMessageId.MSG_Consign_MyList_Request, p);
        }

        public static void SendConsignToolTipRequest(ulong consign_id)
        {
            PBMsgConsignToolTipRequire request = new PBMsgConsignToolTipRequire {
                consign_id = consign_id
            };
            SendToServer<PBMsgConsignToolTipRequire>(EDalrotecMessageId.MSG_Consign_Tip_Request, request);
        }

        /// <summary>
        /// Quantity is signed here, while the header-based SendAddConsign takes it unsigned. The
        /// slot stays a uint in both.
        /// </summary>
        public static void SendConsignUpRequest(uint slot, int quantity, int price)
        {
            PBMsgConsignUpRequire request = new PBMsgConsignUpRequire {
                item_slot = slot,
                price = price,
                quantity = quantity
            };
            SendToServer<PBMsgConsignUpRequire>(EDalrotecMessageId.MSG_Consign_Up_Request, request);
        }

        /// <summary>
        /// The fields go out as receiver, goods, quantity, shop type, which is not the parameter
        /// order; the order of these calls sets the layout.
        /// </summary>
        public static void SendGiftBuy(int goodsId, uint quantity, uint recieverId, int shopType)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:GIFT_BUY2SER", ref mOutMsg))
            {
                mOutMsg.Serial(ref recieverId);
                mOutMsg.Serial(ref goodsId);
                mOutMsg.Serial(ref quantity);
                mOutMsg.Serial(ref shopType);
                PushToServer(mOutMsg, false);
            }
        }

        public static void SendHarvestMyConsign(ulong id)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:INSTAND", ref mOutMsg))
            {
                mOutMsg.SerialUInt64(ref id);
                PushToServer(mOutMsg, false);
            }
        }

        public static void SendMallGoodsBuyRequest(int shop_id, int goodsId, int quantity)
        {
            PBMallGoodsBuyRequest request = new PBMallGoodsBuyRequest();
            request.shop_id = shop_id;
            // The cast wraps negative ids, so a goodsId of -1 is sent as 4294967295.
            request.goods_id = (uint) goodsId;
            request.quantity = quantity;
            SendToServer<PBMallGoodsBuyRequest>(EDalrotecMessageId.MSG_MallGoodsBuy_Request, request);
        }

        public static void SendMallInfoRequest(int shop_id)
        {
            // Mall and shop info requests carry only a shop id. Their replies are bound to
            // OnMessageMallInfoResponse and OnMessageShopInfoResponse.
            SendToServer<PBMallInfoRequest>(EDalrotecMessageId.MSG_MallInfo_Request, new PBMallInfoRequest { shop_id = shop_id });
        }

        public static void SendRequestConsignList(int typeKey, string keyWord, uint beginPos, uint number)
        {
            // A null or empty keyword leaves id_list null. The uint position and count are cast to
            // int, so values above int.MaxValue become negative; for example, 2147483648 is sent
            // as -2147483648.
            PBMsgConsignListRequest request = new PBMsgConsignListRequest {
                type_key = typeKey,
                id_list = GetSearchItemIdList(keyWord),
                start_index = (int) beginPos,
                number = (int) number
            };
            SendToServer<PBMsgConsignListRequest>(EDalrotecMessageId.MSG_Consign_List_Request, request);
        }

        public static void SendRequireShop(TSHOPTYPE shopType)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:REQUIRE_SHOP_EX", ref mOutMsg))
            {
                // Serial takes its argument by ref, and a cast expression can't be passed by ref.
                // So the enum is copied into an int local and written as 32 bits.
                int v = (int) shopType;
                mOutMsg.Serial(ref v);
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// The three SendShopGoodsBuyRequest overloads identify the goods differently: by index in
        /// the shop, by sheet name with a count and sel_index, or by goods id with a count. Fields
        /// that an overload doesn't set keep whatever the new PBShopGoodsBuyInfo holds.
        /// </summary>
        public static void SendShopGoodsBuyRequest(int shop_id, int goods_index, uint goods_price, uint npc_id = 0)
        {
            PBShopGoodsBuyRequest request = new PBShopGoodsBuyRequest {
                shop_id = shop_id
            };
            // The goods fields are written right after this, so the check makes sure there is an
            // object to write into, whatever the request constructor leaves in goods.
            if (request.goods == null)
            {
                request.goods = new PBShopGoodsBuyInfo();
            }
            request.goods.goods_index = goods_index;
            request.goods.goods_price = goods_price;
            request.goods.npc_id = npc_id;
            SendToServer<PBShopGoodsBuyRequest>(EDalrotecMessageId.MSG_ShopGoodsBuy_Request, request);
        }

        /// <summary>
        /// sel_index defaults to 1 and npc_id to 0 when the caller omits them.
        /// </summary>
        public static void SendShopGoodsBuyRequest(int shop_id, string goodsSheetName, uint goods_count, uint goods_price, int sel_index = 1, uint npc_id = 0)
        {
            PBShopGoodsBuyRequest request = new PBShopGoodsBuyRequest {
                shop_id = shop_id
            };
            if (request.goods == null)
            {
                request.goods = new PBShopGoodsBuyInfo();
            }
            request.goods.goods_sheet_name = goodsSheetName;
            request.goods.goods_count = goods_count;
            request.goods.goods_price = goods_price;
            request.goods.npc_id = npc_id;
            request.goods.sel_index = sel_index;
            SendToServer<PBShopGoodsBuyRequest>(EDalrotecMessageId.MSG_ShopGoodsBuy_Request, request);
        }

        /// <summary>
        /// A uint variable as the second argument selects this goods-id overload, because there is
        /// no implicit conversion from uint to int. An int variable there binds to the index
        /// overload instead.
        /// </summary>
        public static void SendShopGoodsBuyRequest(int shop_id, uint goods_count, uint goods_id, uint goods_price, uint npc_id = 0)
        {
            PBShopGoodsBuyRequest request = new PBShopGoodsBuyRequest {
                shop_id = shop_id
            };
            if (request.goods == null)
            {
                request.goods = new PBShopGoodsBuyInfo();
            }
            request.goods.goods_count = goods_count;
            request.goods.goods_id = goods_id;
            request.goods.goods_price = goods_price;
            request.goods.npc_id = npc_id;
            SendToServer<PBShopGoodsBuyRequest>(EDalrotecMessageId.MSG_ShopGoodsBuy_Request, request);
        }

        public static void SendShopInfoRequest(int shop_id)
        {
            SendToServer<PBShopInfoRequest>(EDalrotecMessageId.MSG_ShopInfo_Request, new PBShopInfoRequest { shop_id = shop_id });
        }

        /// <summary>
        /// Only failures of this request produce output, through OnMessageShopRefreshResponse.
        /// </summary>
        public static void SendShopRefreshRequest(int shop_id)
        {
            PBShopRefreshRequest request = new PBShopRefreshRequest {
                shop_id = shop_id
            };
            SendToServer<PBShopRefreshRequest>(EDalrotecMessageId.MSG_ShopRefresh_Request, request);
        }

        /// <summary>
        /// SendStartBotTrade, SendTradeBuy and SendTradeBuyBackList log a line when the header name
        /// can't be written. The other header senders skip without a trace.
        /// </summary>
        public static void SendStartBotTrade()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:START_TRADE_ITEM", ref mOutMsg))
            {
                PushToServer(mOutMsg, false);
            }
            else
            {
                ClientCommon.Log("botchat:start_trade_item is not exists");
            }
        }

        /// <summary>
        /// The payload order is shop type as a 32-bit int, then goods id, then quantity.
        /// </summary>
        public static void SendSuperBuy(TSHOPTYPE shopType, int goodsId, uint quantity)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:SUPER_BUY", ref mOutMsg))
            {
                int v = (int) shopType;
                mOutMsg.Serial(ref v);
                mOutMsg.Serial(ref goodsId);
                mOutMsg.Serial(ref quantity);
                PushToServer(mOutMsg, false);
            }
        }

        /// <summary>
        /// The goods id is 64-bit and written with SerialUInt64. It is followed by a 32-bit
        /// quantity and a single shop-type byte.
        /// </summary>
        public static void SendTradeBuy(ulong goodsId, uint quantity, byte shopType)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:BUY", ref mOutMsg))
            {
                mOutMsg.SerialUInt64(ref goodsId);
                mOutMsg.Serial(ref quantity);
                mOutMsg.Serial(ref shopType);
                PushToServer(mOutMsg, false);
            }
            else
            {
                ClientCommon.Log("botchat:buy is not a msg");
            }
        }

        public static void SendTradeBuyBackList(ulong itemId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:BUY_BUYBACK", ref mOutMsg))
            {
                mOutMsg.SerialUInt64(ref itemId);
                PushToServer(mOutMsg, false);
            }
            else
            {
                ClientCommon.Log("botchat:BOTCHAT:BUY_BUYBAC is not a msg");
            }
        }

        /// <summary>
        /// This is the header form of the consign tooltip request. SendConsignToolTipRequest is the
        /// protobuf form, and its reply reaches OnMessageConsignTipResponse.
        /// </summary>
        public static void SendToolTipConsign(ulong id)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream mOutMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("BOTCHAT:TOOLTIP_CONSIGN", ref mOutMsg))
            {
                mOutMsg.SerialUInt64(ref id);
                PushToServer(mOutMsg, false);
            }
        }
    }
}
