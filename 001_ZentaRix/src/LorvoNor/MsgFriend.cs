/*
 * Carries the friend and chat-sync features between the client and the server in two wire formats:
 * named impulses, whose fields are read or written in a fixed order on a BitMemStream, and
 * numbered EDalrotecMessageId messages, whose bodies are decoded as protobuf objects.
 * RegisterMessageHandler binds each incoming name or ID to a static handler. Handlers decode first
 * and stop on a zero id or a null body, then update the FriendManager, PlayerMenuManager or
 * OtherCharManager singletons, queue ClientEvent IDs for the UI, or do both. Named senders all
 * reset and reuse the static MsgClient.mOutMsg buffer, while protobuf senders fill a request
 * object and pass it to SendToServer. Most protobuf responses pass their return code through
 * ShowErrorMsgIfErrorCode before acting.
 */
using System;
using T3GameClient;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{	
	/// <summary>
	/// Handles the friend messages. Named "FRIEND:" and "STRING:" impulses are read field by field
	/// from a BitMemStream, and Dalrotec message IDs are read as protobuf bodies. It also holds the
	/// static senders for both kinds.
	/// </summary>
	public class MsgFriend: MsgSuperFather
	{
        public MsgFriend()
		{
		}

		/// <summary>
		/// Binds each incoming impulse name and message ID to its handler. Any name or ID left out
		/// here is never decoded by this class. A second binding for the same key depends on what
		/// AddMessageHandler does with duplicates, so keep the keys unique.
		/// </summary>
		public override void RegisterMessageHandler()
		{
            // FRIEND:GET_ENERGY, FRIEND:GIVE_ENERGY, FRIEND:SHOW_MENU and FRIEND:ADD_LAST_CHAT are
            // also written by the named senders below. The same name therefore labels an outgoing
            // request and an incoming impulse, and their payload layouts differ.
            AddMessageHandler("FRIEND:ADD",                     ImpulseAddFriend);
            AddMessageHandler("FRIEND:DELETE_ANS",              ImpulseDeleteFriend);
            AddMessageHandler("FRIEND:FIND_ANS",                ImpulseFindFriend);
            AddMessageHandler("FRIEND:OFFLINE",                 ImpulseFriendOffline);
            AddMessageHandler("FRIEND:ONLINE",                  ImpulseFriendOnline);
            AddMessageHandler("FRIEND:RECOMMEND",               ImpulseRecomandFriend);
            AddMessageHandler("FRIEND:GET_ENERGY",              ImpulseFriendGiveEnergyTimesChange);
            AddMessageHandler("FRIEND:GIVE_ENERGY",             ImpulseGiveEnergyToFriendTimesChange);
            AddMessageHandler("FRIEND:SHOW_MENU",               ImpulseShowMenu);
            AddMessageHandler("FRIEND:ADD_LAST_CHAT",           ImpulseAddLastChat);

            AddMessageHandler( "STRING:SYNC_INFO",              ImpulseChaterSyncInfo );
			
			// Response IDs pair with the Request IDs used by the Send* methods further down.
			// Notice IDs arrive without any request from this class.
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_AddTFriend_Response,				OnAddFriend);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RemoveTFriend_Response,			OnRemoveFriend);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SearchFriend_Response,				OnFriendSearch);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SearchCondtion_Response,           OnFriendSearchCondtion);
			
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_AddTFriends_Notice,				OnAddFriendNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RemoveTFriends_Notice,				OnRemoveFriendNotice);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_UpdateTFriends_Notice,				OnUpdateInfo);
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FriendData_Notice,					OnRefreshFriendInfo);
				
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_AddFriendWithAckResponse,			OnAddFriendWithAck);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_AddFriendAckResponse,				OnAddFriendAck);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_AddFriendAskTargetNotice,			OnAddFriendWithNotice);
			
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_RemoveFriendResponse,				OnRemoveFriendWith);
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_MoveTarget_Response,				OnMoveBlack);
			
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FriendGatherEnergy_Response,		RecvGatherEnergy);
			AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FriendGiveEnergy_Response,			RecvGiveEnergy);
		}
		
        /// <summary>
        /// Reads a uint list type and then a full FriendInfo, and the reads must stay in the
        /// sender's field order. The type picks the approve list, the friend list or the blacklist.
        /// A type matching none of the three changes nothing.
        /// </summary>
        public static void ImpulseAddFriend( ref BitMemStream impulse )
        {
            uint type = 0;
            FriendInfo info = new FriendInfo();

            impulse.Serial(ref type);
            info.SerialInfo(ref impulse);

            // An entry whose fullID is zero is dropped before any list is touched, so no
            // zero-keyed friend is ever stored.
            if (info.fullID == 0)
            {
                return;
            }

            if (type == (uint)ZentaRix.EDalrotecFriendType.GEFriendType_Pending)
            {
                Singleton<FriendManager>.GetInstance().AddToApproveList(info);
            }
            else if (type == (uint)ZentaRix.EDalrotecFriendType.GEFriendType_Friend)
            {
                Singleton<FriendManager>.GetInstance().AddToFriendList(info);
            }
            else if (type == (uint)ZentaRix.EDalrotecFriendType.GEFriendType_Black)
            {
                Singleton<FriendManager>.GetInstance().AddToBlacklist(info);
            }
        }

        /// <summary>
        /// Uses the same three-way type dispatch as ImpulseAddFriend. The payload is only a 64-bit
        /// id, so removal works by id, not by a decoded FriendInfo.
        /// </summary>
        public static void ImpulseDeleteFriend( ref BitMemStream impulse )
        {
            uint type = 0;
            ulong fullId = 0;

            impulse.Serial(ref type);
            impulse.SerialUInt64(ref fullId);

            if (type == (uint)ZentaRix.EDalrotecFriendType.GEFriendType_Pending)
            {
                Singleton<FriendManager>.GetInstance().DeleteFromApproveList(fullId);
            }
            else if (type == (uint)ZentaRix.EDalrotecFriendType.GEFriendType_Friend)
            {
                Singleton<FriendManager>.GetInstance().DeleteFromFriendList(fullId);
            }
            else if (type == (uint)ZentaRix.EDalrotecFriendType.GEFriendType_Black)
            {
                Singleton<FriendManager>.GetInstance().DeleteFromBlacklist(fullId);
            }
        }

        /// <summary>
        /// The decoded FriendInfo reaches the UI only as the parameter of a GEFindFriendAns event.
        /// If AddEvent returns null, the result is discarded and nothing else records it.
        /// </summary>
        public static void ImpulseFindFriend( ref BitMemStream impulse )
        {
            FriendInfo info = new FriendInfo();
            info.SerialInfo(ref impulse); 

            // The event ID is passed to AddEvent and then set again with SetID before the
            // parameter is attached, so listeners see both the ID and the info.
            ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GEFindFriendAns);
            if (evt != null)
            {
                evt.SetID(Common.GameEventID.GEFindFriendAns);
                evt.AddParameter(info);
            }
        }

        /// <summary>
        /// Reads a single 64-bit player id and hands it to FriendManager. How the online flag
        /// changes is up to FriendOffline.
        /// </summary>
        public static void ImpulseFriendOffline( ref BitMemStream impulse )
        {
            ulong playerId = 0;

            impulse.SerialUInt64(ref playerId);

            Singleton<FriendManager>.GetInstance().FriendOffline(playerId);
        }

        public static void ImpulseFriendOnline( ref BitMemStream impulse )
        {
            ulong playerId = 0;

            impulse.SerialUInt64(ref playerId);

            Singleton<FriendManager>.GetInstance().FriendOnline(playerId);
        }

        /// <summary>
        /// Field order is id, name, level. The name is read with plain Serial here, unlike the
        /// SerialUnicodeString read in ImpulseShowMenu, so the two impulses encode strings
        /// differently.
        /// </summary>
        public static void ImpulseRecomandFriend( ref BitMemStream impulse )
        {
            ulong charId = 0;
            string name = string.Empty;
            int level = 0;

            impulse.SerialUInt64(ref charId);
            impulse.Serial(ref name);
            impulse.Serial(ref level);

            Singleton<FriendManager>.GetInstance().RecommandFriend(charId, name, level);
        }

        /// <summary>
        /// Has the same layout as ImpulseGiveEnergyToFriendTimesChange, a 64-bit id and then an int
        /// count. The two differ only in which FriendManager setter receives the pair.
        /// </summary>
        public static void ImpulseFriendGiveEnergyTimesChange( ref BitMemStream impulse )
        {
            ulong playerId = 0;
            int givenTimes = 0;

            impulse.SerialUInt64(ref playerId);
            impulse.Serial(ref givenTimes);

            Singleton<FriendManager>.GetInstance().ChangeFriendGiveEnergyTimes(playerId, givenTimes);
        }

        public static void ImpulseGiveEnergyToFriendTimesChange( ref BitMemStream impulse )
        {
            ulong playerId = 0;
            int givenTimes = 0;

            impulse.SerialUInt64(ref playerId);
            impulse.Serial(ref givenTimes);

            Singleton<FriendManager>.GetInstance().ChangeGiveEnergyToFriendTimes(playerId, givenTimes);
        }

        /// <summary>
        /// Reads a 64-bit id, a Unicode name and a UInt16 team id in that order. It then fills
        /// PlayerMenuManager, opens the other-character menu outside wild scenes, and closes a
        /// visible chat panel.
        /// </summary>
        public static void ImpulseShowMenu( ref BitMemStream impulse )
        {
            ulong fullId = 0;
            string name = string.Empty;
            UInt16 teamId = 0;

            impulse.SerialUInt64(ref fullId);
            impulse.SerialUnicodeString(ref name);
            impulse.Serial(ref teamId);


            Singleton<PlayerMenuManager>.GetInstance().PlayerId = fullId;
            Singleton<PlayerMenuManager>.GetInstance().PlayerName = name;
            // The name is stored twice, once as the player name and once as the chat title.
            Singleton<PlayerMenuManager>.GetInstance().ChatTiTle = name;
            Singleton<PlayerMenuManager>.GetInstance().TeamId = teamId;
            ZentaRix.PBEScenePlayType nowPlayType = Singleton<CMapManager>.GetInstance().GetScenePlayType(Singleton<GameClient>.GetInstance().MapID);
            // Only the eSPT_Wild and esPT_BianJing play types of the current map count as wild.
            // For example, any other play type makes isWild false and leads to the menu request
            // below.
            bool isWild = nowPlayType== ZentaRix.PBEScenePlayType.eSPT_Wild ||nowPlayType == ZentaRix.PBEScenePlayType.esPT_BianJing;
            if (!isWild)
            {
            // The info object comes from the manager rather than being built here. Clear runs
            // first so that no field from an earlier use remains when only playerId, name and
            // teamid are set.
            OtherCharInfo otherCharInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
                otherCharInfo.Clear();
                otherCharInfo.playerId = fullId;
                otherCharInfo.name = name;
                otherCharInfo.teamid = teamId;
                // The second argument is passed as true for every request made from this impulse.
                Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(otherCharInfo, true);
            }

            // The chat panel closes only if it is currently visible, and it closes through the
            // rollback path rather than a plain close.
            if (GameUIManager.instance.IsPanelVisible("chat_panel"))
            {
                    GameUIManager.instance.CloseWindowToRollback("chat_panel");
            }
        }

        public static void ImpulseAddLastChat( ref BitMemStream impulse )
        {
            FriendInfo info = new FriendInfo();

            info.SerialInfo(ref impulse);

            Singleton<FriendManager>.GetInstance().AddToLastChatList(info);
        }

        /// <summary>
        /// Fills the existing CChatSyncInfo.ChaterSyncInfo in place and then queues GEChatSyncInfo.
        /// When that object is null, the impulse is left unread and no event is raised.
        /// </summary>
        public static void ImpulseChaterSyncInfo( ref BitMemStream impulse )
        {
            if (CChatSyncInfo.ChaterSyncInfo == null)
            {
                return;
            }
            CChatSyncInfo.ChaterSyncInfo.Serial( ref impulse );
            Singleton<ClientEventManager>.GetInstance().AddEvent( (uint)Common.GameEventID.GEChatSyncInfo );

        }

        /// <summary>
        /// Sends STRING:GET_SYNC_INFO followed by the 64-bit id.
        /// </summary>
        public static void SendChatSync( ulong id )
        {
            // mOutMsg is one static buffer shared by every named sender. Resetting it first keeps
            // bytes from the previous message from leading this one.
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            // PushNameToStream writes the impulse name as the header. When it returns false, the
            // payload is not written and nothing is sent.
            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream( "STRING:GET_SYNC_INFO", ref tOutMsg ))
            {
                tOutMsg.SerialUInt64(ref id);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// Checks the local blacklist before sending. A blacklisted id shows
        /// BLACKLIST_CANNOT_ADD_FRIEND and sends no FRIEND:APPLY.
        /// </summary>
        public static void ApplyForFriend(ulong fullId)
        {
            if (Singleton<FriendManager>.GetInstance().IsInBlackList(fullId))
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("BLACKLIST_CANNOT_ADD_FRIEND");
                return;
            }

            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:APPLY", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// Applies the same local blacklist check as ApplyForFriend before FRIEND:APPROVE is
        /// written.
        /// </summary>
        public static void ApproveAddFriend(ulong fullId)
        {
            if (Singleton<FriendManager>.GetInstance().IsInBlackList(fullId))
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("BLACKLIST_CANNOT_ADD_FRIEND");
                return;
            }

            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:APPROVE", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// Unlike apply and approve, refusing does no blacklist check and always attempts the send.
        /// </summary>
        public static void RefuseAddFriend(ulong fullId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:REFUSE", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// Sends FRIEND:DELETE with only the 64-bit id. The list type is not sent, unlike the
        /// incoming FRIEND:DELETE_ANS impulse, which carries one.
        /// </summary>
        public static void DeleteFriend(ulong fullId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:DELETE", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

        public static void FindFriend(ulong fullId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:FIND", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// Writes the FRIEND:GET_ENERGY name, which is also bound as an incoming impulse that
        /// carries an id and a count.
        /// </summary>
        public static void GetEnergyFromFriend(ulong fullId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:GET_ENERGY", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

        public static void GiveEnergyToFriend(ulong fullId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:GIVE_ENERGY", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// Writes a 32-bit uint with Serial. The incoming FRIEND:SHOW_MENU impulse instead starts
        /// with a 64-bit id, a name and a team id.
        /// </summary>
        public static void ShowMenu(uint dataSetId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:SHOW_MENU", ref tOutMsg))
            {
                tOutMsg.Serial(ref dataSetId);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// The id is written with SerialUInt64 even though it is called shortId.
        /// </summary>
        public static void RequestAddLastChat(ulong shortId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:ADD_LAST_CHAT", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref shortId);

                PushToServer(tOutMsg);
            }
        }

        /// <summary>
        /// One request name covers both adding to and removing from the blacklist, and only the id
        /// is sent. Which of the two happens is not chosen on this side.
        /// </summary>
        public static void SendAddOrRemoveBlacklist(ulong fullId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream tOutMsg = MsgClient.mOutMsg;

            if (Singleton<ZenraLix.GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FRIEND:ADD_OR_REMOVE_BLACKLIST", ref tOutMsg))
            {
                tOutMsg.SerialUInt64(ref fullId);

                PushToServer(tOutMsg);
            }
        }

		#region Protobuf messages
		
		/// <summary>
		/// 显示错误
		/// </summary>
		/// <returns>
		/// true: 确实有错误
		/// </returns>
        private static bool ShowErrorMsgIfErrorCode(int code)
        {
            // Code 1 is the only value that returns false, and callers continue. Code 4 returns
            // true but shows nothing. Any other code shows the message keyed by its decimal text
            // and returns true. For example, code 7 shows message "7" and the caller stops.
            if (code == 1)
            {
                return false;
            }

            // 动态弹出提示框，稍后关闭
            if(code != 4)
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(code.ToString());
            
            return true;
        }
		
		/// <summary>
		/// 添加好友
		/// </summary>
		/// <param name='type'>
		/// 添加类型
		/// </param>
		/// <param name='charId'>
		/// 被添加者的角色id
		/// </param>
		public static void SendAddFriend(ZentaRix.EFriendAddType type, UInt64 charId)
		{
			// Sets the add type and the target character id, then sends the request as
			// MSG_AddTFriend_Request.
			PBMsgFriendAddTFriendRequest nSendMsg = new PBMsgFriendAddTFriendRequest(); 

			nSendMsg.add_ty = type;
			nSendMsg.char_id = charId;
			SendToServer<PBMsgFriendAddTFriendRequest>(ZentaRix.EDalrotecMessageId.MSG_AddTFriend_Request, nSendMsg);
		}
		
		/// <summary>
		/// OnAddFriend
		/// </summary>
		public static void OnAddFriend(ref BitMemStream msg)
		{
            // ReadPB returning null stops the handler, so a body that fails to decode changes
            // nothing.
            PBMsgFriendAddTFriendResponse nRecvMsg = msg.ReadPB<PBMsgFriendAddTFriendResponse>();
			
			if (nRecvMsg == null)
				return;
			
            // These two return codes end the handler silently, before the error helper could show
            // a message for them.
            if (nRecvMsg.ret_code == 105164 || nRecvMsg.ret_code == 105170)
            {
                return;
            }

            // This code refreshes both the friend list and the apply list but shows no message and
            // skips the error helper. The success path below also queues both refreshes.
            if (nRecvMsg.ret_code == 105124)
            {
                Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GERefreshFriendList);
                Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GERefreshApplyList);
                return;
            }

			// Every code other than 1 and the three handled above stops here. The helper shows a
			// message for each of them except 4.
			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;

            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("ADD_FRIEND_SUCCESS");
			
			// Both lists are refreshed because one add can change the friend list and the
			// pending-apply list.
			Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GERefreshFriendList);
            Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GERefreshApplyList);
		}
		
		/// <summary>
		/// 删除好友
		/// </summary>
		/// <param name='type'>
		/// 删除类型
		/// </param>
		/// <param name='charId'>
		/// 被删除者的角色id
		/// </param>
		public static void SendRemoveFriend(ZentaRix.EFriendRemoveType type, UInt64 charId)
		{
			PBMsgFriendRemoveTFriendRequest nSendMsg = new PBMsgFriendRemoveTFriendRequest(); 

			nSendMsg.remove_ty = type;
			nSendMsg.char_id = charId;
			SendToServer<PBMsgFriendRemoveTFriendRequest>(ZentaRix.EDalrotecMessageId.MSG_RemoveTFriend_Request, nSendMsg);
		}
		
		/// <summary>
		/// OnRemoveFriend
		/// </summary>
		public static void OnRemoveFriend (ref BitMemStream msg)
		{
            // On success this handler only shows DEL_FRIEND_SUCCESS and leaves FriendManager
            // untouched.
            PBMsgFriendRemoveTFriendResponse nRecvMsg = msg.ReadPB<PBMsgFriendRemoveTFriendResponse>();
			
			if (nRecvMsg == null)
				return;
			
			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;
			
            Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("DEL_FRIEND_SUCCESS");
		}
		
		/// <summary>
		/// 查找好友
		/// </summary>
		/// <param name='nameinfo'>
		/// 昵称或角色ID
		/// </param>
		public static void SendFriendSearch(String nameinfo)
		{
			PBMsgFriendSearchFriendRequest nSendMsg = new PBMsgFriendSearchFriendRequest(); 
			
			nSendMsg.info = nameinfo;
			SendToServer<PBMsgFriendSearchFriendRequest>(ZentaRix.EDalrotecMessageId.MSG_SearchFriend_Request, nSendMsg);

		}
		
		/// <summary>
		/// OnFriendSearch
		/// </summary>
		public static void OnFriendSearch(ref BitMemStream msg)
		{
			// The whole decoded response goes to SearchSingle, so FriendManager, not this handler,
			// reads the result fields.
			PBMsgFriendSearchFriendResponse nRecvMsg = msg.ReadPB<PBMsgFriendSearchFriendResponse>();
			
			if (nRecvMsg == null)
				return;
			
			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;

            Singleton<T3GameClient.FriendManager>.GetInstance().SearchSingle(nRecvMsg);
		}
        /// <summary>
        /// 通过条件查找好友
        /// </summary>
        /// <param name="type">查找类型 1为同城好友2为徽章好友3为在线好友</param>
        public static void SendFriendSearchCondtion(ZentaRix.EFriendCondtionType type,int param)
        {
            // Sends the condition type together with an int parameter whose meaning depends on
            // that type.
            PBMsgFriendSearchCondtionRequest msg = new PBMsgFriendSearchCondtionRequest();
            msg.condition_type = type;
            msg.search_param = param;
            SendToServer<PBMsgFriendSearchCondtionRequest>(ZentaRix.EDalrotecMessageId.MSG_SearchCondtion_Request, msg);
        }
        public static void OnFriendSearchCondtion(ref BitMemStream msg)
        {
            // Follows the same decode, null check and error check as OnFriendSearch before
            // SearchCondtion receives the full response.
            PBMsgFriendSearchCondtionResponse nrecv = msg.ReadPB<PBMsgFriendSearchCondtionResponse>();

            if (nrecv == null)
                return;

            if (ShowErrorMsgIfErrorCode(nrecv.ret_code))
                return;

            Singleton<T3GameClient.FriendManager>.GetInstance().SearchCondtion(nrecv);
        }

		/// <summary>
		/// 增加好友
		/// </summary>
		public static void OnAddFriendNotice(ref BitMemStream msg)
		{
			// Passes only the friend_infos collection to AddTFriend and then queues
			// GEFriendInfoChanged. It does not use the two list-refresh events that the remove
			// notice queues.
			PBMsgFriendAddTFriendsNotice nRecvMsg = msg.ReadPB<PBMsgFriendAddTFriendsNotice>();

			if (nRecvMsg == null)
				return;
			
			Singleton<T3GameClient.FriendManager>.GetInstance().AddTFriend(nRecvMsg.friend_infos);
            Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GEFriendInfoChanged);
		}
		
		
		/// <summary>
		/// 删除好友
		/// </summary>
		public static void OnRemoveFriendNotice(ref BitMemStream msg)
		{
			// RemoveFriend receives the whole notice and picks out the ids itself. Both the friend
			// list and the apply list are then refreshed.
			PBMsgFriendRemoveTFriendsNotice nRecvMsg = msg.ReadPB<PBMsgFriendRemoveTFriendsNotice>();

			if (nRecvMsg == null)
				return;

            Singleton<T3GameClient.FriendManager>.GetInstance().RemoveFriend(nRecvMsg);

			Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GERefreshFriendList);
            Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GERefreshApplyList);
		}
		
		/// <summary>
		/// 好友上线 or 更新好友信息
		/// </summary>
		public static void OnUpdateInfo (ref BitMemStream msg)
		{
			// Hands the notice to UpdataFriendInfo without queuing any event here, so any UI
			// refresh is left to FriendManager.
			PBMsgFriendUpdateTFriendsNotice nRecvMsg = msg.ReadPB<PBMsgFriendUpdateTFriendsNotice>();
			
			if (nRecvMsg == null)
				return;

			Singleton<T3GameClient.FriendManager>.GetInstance().UpdataFriendInfo(nRecvMsg);
		}
		
		/// <summary>
		/// 刷新好友信息
		/// </summary>
		public static void OnRefreshFriendInfo (ref BitMemStream msg)
		{
			// The full friend data notice goes to InitFriend, and this handler queues no event of
			// its own.
			PBMsgFriendFriendDataNotice nRecvMsg = msg.ReadPB<PBMsgFriendFriendDataNotice>();
			if (nRecvMsg == null)
				return;
				
            Singleton<T3GameClient.FriendManager>.GetInstance().InitFriend(nRecvMsg);
		}
		
		
		/// <summary>
		/// 添加好友
		/// </summary>
		/// <param name='CharId'>
		/// 被添加者的角色id
		/// </param>
		public static void SendAddFriendWithAck (UInt64 CharId)
		{
			// 添加好友
			Singleton<T3GameClient.FriendManager>.GetInstance().mIsPic = true;
			// mIsPic is set to true just before this request is built. OnAddFriendWithAck reads it
			// to pick between the AddFriendSuccess and ADD_FRIEND_SUCCESS messages, and clears it
			// on its success path.
			PBMsgFriendAddFriendWithAckRequest nSendMsg = new PBMsgFriendAddFriendWithAckRequest();
			
			nSendMsg.char_id = CharId;
			SendToServer<PBMsgFriendAddFriendWithAckRequest>(ZentaRix.EDalrotecMessageId.MSG_AddFriendWithAckReuqest, nSendMsg);
		}
		
		/// <summary>
		/// 添加好友
		/// </summary>
		public static void OnAddFriendWithAck (ref BitMemStream msg)
		{
			// 添加好友
			PBMsgFriendAddFriendWithAckResponse nRecvMsg = msg.ReadPB<PBMsgFriendAddFriendWithAckResponse>();
			
			if (nRecvMsg == null)
				return;
			
			// Error codes return here, before the mIsPic check, so the flag is not cleared on this
			// path.
			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;

            // When the flag is set, the handler shows AddFriendSuccess and resets the flag to
            // false. Otherwise it shows ADD_FRIEND_SUCCESS.
            if (Singleton<T3GameClient.FriendManager>.GetInstance().mIsPic)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("AddFriendSuccess");
                Singleton<T3GameClient.FriendManager>.GetInstance().mIsPic = false;
            }
            else
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("ADD_FRIEND_SUCCESS");
			
			// A null or empty recommend list only triggers GERefreshFriendList. A non-empty list
			// is filtered instead and triggers GEFindFriendAns, so the event raised depends on
			// which list the add came from.
			if (Singleton<T3GameClient.FriendManager>.GetInstance().mRecommonList == null || Singleton<T3GameClient.FriendManager>.GetInstance().mRecommonList.Count == 0)
            {
    			Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GERefreshFriendList);
    			return;
            }
            else
            {
                // Removes each recommend entry whose char_id equals mCurAddId. The value of
                // mCurAddId is not set anywhere in this class.
                for (int i = 0; i < Singleton<T3GameClient.FriendManager>.GetInstance().mRecommonList.Count; i++)
                {
                    // Null entries in the recommend list are stepped over rather than compared.
                    if (Singleton<T3GameClient.FriendManager>.GetInstance().mRecommonList[i] == null)
                        continue;
                    if (Singleton<T3GameClient.FriendManager>.GetInstance().mRecommonList[i].char_id == Singleton<T3GameClient.FriendManager>.GetInstance().mCurAddId)
                    {
                        Singleton<T3GameClient.FriendManager>.GetInstance().mRecommonList.RemoveAt(i);
                    }
                }
                Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GEFindFriendAns);
            }

        }
		
		/// <summary>
		/// 添加好友认证
		/// </summary>
		/// <param name='CharId'>
		/// 申请者的角色id
		/// </param>
		/// <param name='type'>
		/// 是否同意
		/// </param>
		public static void SendAddFriendAck (UInt64 CharId, Common.EFriendAck type)
		{
			// Sends the approval as an int by casting the Common.EFriendAck value into is_agree.
			PBMsgFriendAddFriendAckRequest nSendMsg = new PBMsgFriendAddFriendAckRequest();
			
			nSendMsg.char_id = CharId;
			nSendMsg.is_agree = (int)type;
			SendToServer<PBMsgFriendAddFriendAckRequest>(ZentaRix.EDalrotecMessageId.MSG_AddFriendAckRequest, nSendMsg);
		}
		
		/// <summary>
		/// 添加好友认证
		/// </summary>
		public static void OnAddFriendAck (ref BitMemStream msg)
		{
			// 添加好友
			PBMsgFriendAddFriendAckResponse nRecvMsg = msg.ReadPB<PBMsgFriendAddFriendAckResponse>();
			
			if (nRecvMsg == null)
				return;

			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;
			
            // The localized ReadyFriend template is filled by string.Format, with str_param as its
            // argument, and the result is shown as the message.
            string tMsg = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ReadyFriend"),nRecvMsg.str_param);
			Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(tMsg);
		}
		
		/// <summary>
		/// 好友申请
		/// </summary>
		public static void OnAddFriendWithNotice (ref BitMemStream msg)
		{
			// Only a null check is applied to the decoded notice, and GEFriendAdd is queued with
			// no parameter attached.
			PBMsgFriendAddFriendAskTargetNotice nRecvMsg = msg.ReadPB<PBMsgFriendAddFriendAskTargetNotice>();
			
			if (nRecvMsg == null)
				return;
			
			Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent((uint)Common.GameEventID.GEFriendAdd);
		}
		
		/// <summary>
		/// 删除好友
		/// </summary>
		/// <param name='CharId'>
		/// 被删除者的角色id
		/// </param>
		public static void SendRemoveFriendWith (UInt64 CharId)
		{
			PBMsgFriendRemoveFriendRequest nSendMsg = new PBMsgFriendRemoveFriendRequest();

			nSendMsg.char_id = CharId;
			SendToServer<PBMsgFriendRemoveFriendRequest>(ZentaRix.EDalrotecMessageId.MSG_RemoveFriendRequest, nSendMsg);
		}
		
		/// <summary>
		/// 删除好友
		/// </summary>
		public static void OnRemoveFriendWith (ref BitMemStream msg)
		{
			// On success this handler takes no action. Only the error path has a visible effect,
			// through ShowErrorMsgIfErrorCode.
			PBMsgFriendRemoveFriendResponse nRecvMsg = msg.ReadPB<PBMsgFriendRemoveFriendResponse>();
				
			if (nRecvMsg == null)
				return;

			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;
		}
		
		/// <summary>
		/// 添加黑名单
		/// </summary>
		/// <param name='CharId'>
		/// 被移动者的角色id
		/// </param>
		public static void SendMoveBlack (UInt64 CharId)
		{
			// 移动
			PBMsgFriendMoveTargetRequest nSendMsg = new PBMsgFriendMoveTargetRequest();
			
			// Both list types are fixed values, so this sender only ever asks for the same single
			// move for the given character.
			nSendMsg.char_id = CharId;
			nSendMsg.from_ty = 1; // 好友
			nSendMsg.to_ty = 4;
			SendToServer<PBMsgFriendMoveTargetRequest>(ZentaRix.EDalrotecMessageId.MSG_MoveTarget_Request, nSendMsg);
		}
		
		/// <summary>
		/// 移动
		/// </summary>
		public static void OnMoveBlack (ref BitMemStream msg)
		{
			// As in OnRemoveFriendWith, only error display happens here. No list is updated by
			// this handler.
			PBMsgFriendMoveTargetResponse nRecvMsg = msg.ReadPB<PBMsgFriendMoveTargetResponse>();
			
			if (nRecvMsg == null)
				return;
			
			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;
		}
		
		/// <summary>
        /// 送好友能量
        /// </summary>
        /// <param name='id'>
        /// 角色ID
        /// </param>
        public static void GiveEnergy(Int64 id, bool isAll = false)
        {
            // target_id takes the signed Int64 id as given, while the named senders above use
            // ulong ids.
            PBMsgFriendGiveEnergyRequest nSendMsg = new PBMsgFriendGiveEnergyRequest();

            nSendMsg.target_id = id;
            nSendMsg.is_all = 0;

            SendToServer<PBMsgFriendGiveEnergyRequest>(ZentaRix.EDalrotecMessageId.MSG_FriendGiveEnergy_Request, nSendMsg);
        }

        /// <summary>
        /// OnGiveEnergy
        /// </summary>
        public static void RecvGiveEnergy(ref BitMemStream msg)
        {
            // Handles its return code itself rather than calling ShowErrorMsgIfErrorCode, so that
            // str_param can be passed through PBParam. Codes 1 and 4 show nothing. For example,
            // code 7 calls ShowServerMessageCode with "7" and the parameter string.
            PBMsgFriendGiveEnergyResponse nRecvMsg = msg.ReadPB<PBMsgFriendGiveEnergyResponse>();

            if (nRecvMsg == null)
                return;

            // 成功 不需要信息
            if (nRecvMsg.ret_code == 1)
            {
                return;
            }

            if (nRecvMsg.ret_code != 4)
            {
                PBParam pbStr = new PBParam();
                pbStr.param_str = nRecvMsg.str_param;
                // 动态弹出提示框，稍后关闭
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowServerMessageCode(nRecvMsg.ret_code.ToString(), pbStr);
            }
            
        }
		
		/// <summary>
        /// 获取好友能量
        /// </summary>
        /// <param name='id'>
        /// 角色ID
        /// </param>
        public static void GatherEnergy(Int64 id, bool isAll = false)
        {
            // Builds the gather request with the same two fields as GiveEnergy but sends it under
            // MSG_FriendGatherEnergy_Request.
            PBMsgFriendGatherEnergyRequest nSendMsg = new PBMsgFriendGatherEnergyRequest();

            nSendMsg.target_id = id;
            nSendMsg.is_all = 0;
			
            SendToServer<PBMsgFriendGatherEnergyRequest>(ZentaRix.EDalrotecMessageId.MSG_FriendGatherEnergy_Request, nSendMsg);
        }

        /// <summary>
        /// OnGatherEnergy
        /// </summary>
        public static void RecvGatherEnergy(ref BitMemStream msg)
        {
            // Shows any error through the helper, and on success takes no further action in this
            // handler.
            PBMsgFriendGatherEnergyResponse nRecvMsg = msg.ReadPB<PBMsgFriendGatherEnergyResponse>();
			
			if (nRecvMsg == null)
				return;

			if (ShowErrorMsgIfErrorCode(nRecvMsg.ret_code))
				return;
        }
		
		/// <summary>
		/// 添加认识好友
		/// </summary>
		/// <param name='charId'>
		/// 角色ID
		/// </param>
		public static void SendAddContach(UInt64 charId)
		{
			// Sends only the character id as MSG_FriendAddContact_Request.
			PBMsgAddContachRequest nSendMsg = new PBMsgAddContachRequest();
			
			nSendMsg.char_id = charId;

			SendToServer<PBMsgAddContachRequest>(ZentaRix.EDalrotecMessageId.MSG_FriendAddContact_Request, nSendMsg);
		}
		
		#endregion
    }
}
