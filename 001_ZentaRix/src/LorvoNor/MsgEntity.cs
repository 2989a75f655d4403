/*
 * Connects server messages to client game systems for the player entity. RegisterMessageHandler
 * binds text-named and Dalrotec-id messages to handlers. Each handler decodes its payload and
 * passes it to singletons such as AIController, UserEntity, VipManager and NewCharInfoManager. The
 * static senders build requests for the server. Senders that write a bit stream reset the shared
 * MsgClient.mOutMsg buffer, write a header with PushNameToStream, serialize their fields and call
 * PushToServer, while protobuf senders fill a message object and pass it to SendToServer.
 * Pathfinding and teleport replies drive AIController's map walking, and the teleport notice moves
 * the user entity and reports the new position back to the server.
 */
using Common;
using System.Collections.Generic;
using T3GameClient;
using ZenraLix;
using UnityEngine;
using ZentaRix;
using TargetType = Common.TTargetType;

namespace LorvoNor
{
    public class MsgEntity : MsgSuperFather
    {
 		/// <summary>
 		/// Scratch vector that OnTeleportStart fills with (cx, 0, cz) as the ground probe for
 		/// SceneManager.GetHeight; as an instance field it keeps its last value between calls.
 		/// </summary>
 		private Vector3 mTmpVector = Vector3.zero;

        public MsgEntity()
        {
        }

        /// <summary>
        /// Text-named handlers read raw bit fields in sequence, while the Dalrotec-id handlers each
        /// decode one protobuf message with ReadPB.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            // Delegates built from instance methods such as OnTeleportStart and
            // ImpulseFindPathResult keep a reference to this object, so it and its mTmpVector stay
            // alive while they are registered.
            AddMessageHandler("TP:PATH_RESULT", new MsgHeaderDelegate(ImpulseFindPathResult));
            AddMessageHandler("USER:AUDIO_NOTICE", new MsgHeaderDelegate(ImpulseAudioNotice));
            AddMessageHandler("USER:EXCHANGE_RATE", new MsgHeaderDelegate(ImpulseExchangeRate));
            AddMessageHandler("USER:FASHION_TRANS_PRICE", new MsgHeaderDelegate(ImpulseFashionTransPrice));
            AddMessageHandler("DEATH:T3_RESPAWN_INFO", new MsgHeaderDelegate(ImpulseRespawnInfo));
            AddMessageHandler("USER:CONFIG_INFO", new MsgHeaderDelegate(ImpulseConfigInfoChanged));
            AddMessageHandler("USER:BATTLE_SCORE", new MsgHeaderDelegate(ImpulseBattleScore));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Teleport_Inform, new MsgHeaderDelegate(OnTeleportStart));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_Robolet_InfoImpulse, new MsgHeaderDelegate(ImpulseVipCardInfoChanged));
            //处理寻路结果
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_PathFind_Response, new MsgHeaderDelegate(OnMessagePathFindResponse));
            //处理传送结果
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_NpcTeleport_Response, new MsgHeaderDelegate(OnMessageNpcTeleportResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FriendHeadIcon_Response, new MsgHeaderDelegate(onChangeHeadIconResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_FriendCheckIconState_Response, new MsgHeaderDelegate(onPortraitIsInCheckingResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_PlayerBaseInfo_Notice, new MsgHeaderDelegate(OnNewCharInfoInform));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ItemTeleport_Response, new MsgHeaderDelegate(onItemTeleportResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CharInfo_Response, new MsgHeaderDelegate(OnCharInfoResponse));
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_CharCountInfo_Notice, new MsgHeaderDelegate(OnCharCountInfoNotice));
        }

        /// <summary>
        /// The character's counters (times done and left of each dungeon and activity), kept by
        /// TimeManager.
        /// </summary>
        static public void OnCharCountInfoNotice(ref BitMemStream msg)
        {
            // The decoded counter notice goes straight to TimeManager.ResponseTimeChange; nothing
            // is inspected or stored here.
            Singleton<TimeManager>.GetInstance().ResponseTimeChange(msg.ReadPB<PBMsgCharCountInfoNotice>());
        }

        /// <summary>
        /// The reply to SendCharInfoGet: another player's information, read by OtherCharManager
        /// through GameClient.SerialOtherChar.
        /// </summary>
        static public void OnCharInfoResponse(ref BitMemStream msg)
        {
            // The stream is passed by ref, so SerialOtherChar reads the payload from the current
            // position itself; nothing is read here first.
            GameClient.GetInstance().SerialOtherChar(ref msg);
        }


        /// <summary>
        /// Applies a server teleport: it updates the reference position, places the user entity on
        /// the ground, reports the position to the server and resets AI walking and dialog buttons.
        /// </summary>
        public void OnTeleportStart(ref BitMemStream impulse)
        {
            // If ReadPB returns null the handler ends before any state is changed.
            ZentaRix.PBCharPosition pos = impulse.ReadPB<ZentaRix.PBCharPosition>();
            if (pos == null)
                return;
            
            // map_id is cast to ushort to compare with GameClient.MapID. A different map flags
            // AutoBattleManager that the scene is changing, while a jump within the same map calls
            // TemporaryOperator(0f) instead.
            ushort newMapId = (ushort)pos.map_id;
            if (Singleton<GameClient>.GetInstance().MapID != newMapId)
            {
                Singleton<AutoBattleManager>.GetInstance().isChangeScene = true;
            }
            else
            {
                Singleton<AutoBattleManager>.GetInstance().TemporaryOperator(0f);
            }
            // The reference position keeps the raw server coordinates and heading; the
            // client-space coordinates for the entity are computed separately from the same values
            // cast to int.
            Singleton<GameClient>.GetInstance().SetReferencePosition(pos.x, pos.y, pos.z, pos.heading, newMapId);
            float cx = 0.0f;
            float cy = 0.0f;
            float cz = 0.0f;
            GameClient.ServerPosToClientPos((int)pos.x, (int)pos.y, (int)pos.z, ref cx, ref cy, ref cz, newMapId);
            //target的高度会在地图加载前设定好，高度从0修改到stillHeight会有
            //激烈的过渡动画。这里设置事先判定地图是否加载，如果加载，
            //正确设置高度，避免突兀的动画。
            if (SceneManager.GetInstance().mSceneLoaded)
            {
                // Example: if conversion gives (120.5, cy, 88.0) and the ground there is at 14.2,
                // the user is placed at y 14.25 because of the 0.05 lift below; with no scene
                // loaded, the converted cy is used unchanged.
                mTmpVector.Set(cx, 0, cz);
                cy = SceneManager.GetInstance().GetHeight(mTmpVector);
            }
            // Without a user entity, the move, server report, pet patrol point, shadow and heading
            // steps are all skipped, but the AI stop and dialog refresh below still run.
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user != null)
            {
                // 因为加载地图是异步的，所以这时候才设置主角位置
                user.SetPosition(cx, cy + 0.05f, cz);
                // 通知服务器先改变主角位置
                C2SUpdatePosition((int)pos.x, (int)pos.y, (int)pos.z, pos.heading, (int)pos.x, (int)pos.y, 3, true);
                CPetAIBase.SetPatrolPos(user.GetPosition());
                user.UpdateNewShadow(); //地图传送后阴影错位 
                user.HeadTo(pos.heading);
            }
            // StopWithoutBreakMaps is used here, whereas the failure handlers further down call
            // AIController.Stop.
            AIController.GetInstance().StopWithoutBreakMaps();
            Singleton<CDialogBtnShowController>.GetInstance().FlushStatus(true);
        }

        /// <summary>
        /// Reads the bit-stream path reply in strict order: a reachability bool, a uint node count,
        /// then per node a ushort scene id, a uint entry count and, per entry, a presence bool.
        /// Only when that bool is set do int x, int y, uint NPC sheet id and byte menu index
        /// follow. Changing the order on either side misaligns every later field.
        /// </summary>
        public void ImpulseFindPathResult(ref BitMemStream impulse)
        {
            uint nodeCount = 0;
            bool bCanArrived = false;
            impulse.Serial(ref bCanArrived);
            // An unreachable result shows PATH_CANT_ARRIVED and returns before the node count is
            // read, so no nodes are added and no walk starts.
            if (!bCanArrived)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("PATH_CANT_ARRIVED");
                return;
            }
            impulse.Serial(ref nodeCount);
            for (uint i = 0; i < nodeCount; ++i)
            {
                ushort sceneId = 0;
                impulse.Serial(ref sceneId);
                uint pathPos = 0;
                impulse.Serial(ref pathPos);
                List<KeyMapPath.TpInfo> tpList = new List<KeyMapPath.TpInfo>();
                bool hasPoint = false;
                // pathPos counts every entry, including empty ones: pathPos 3 with flags true,
                // false, true reads two teleport points and yields a two-item tpList.
                for (uint j = 0; j < pathPos; ++j)
                {
                    impulse.Serial(ref hasPoint);
                    if (hasPoint == true)
                    {
                        int x = 0;
                        int y = 0;
                        uint npcSheetId = 0;
                        byte menuIndex = 0;
                        impulse.Serial(ref x);
                        impulse.Serial(ref y);
                        impulse.Serial(ref npcSheetId);
                        impulse.Serial(ref menuIndex);
                        KeyMapPath.TpInfo info = new KeyMapPath.TpInfo();
                        info.mPos.x = x;
                        info.mPos.y = y;
                        info.mNpcId = npcSheetId;
                        info.mMenuIndex = menuIndex;
                        tpList.Add(info);
                    }
                }
                // A node is added even when its tpList is empty, so nodes follow the server's
                // scene order one per read.
                AIController.GetInstance().mKeyMapPath.AddPathNode(sceneId, tpList);
            }
            // The walk starts only after all nodes are added, including when nodeCount is 0.
            AIController.GetInstance().StartMapsWalk();
        }
        /// <summary>
        /// The seven fields are read straight into the static UserEntity.UserRespawnInfo in the
        /// server's order, so they are stored before either branch below runs.
        /// </summary>
        public static void ImpulseRespawnInfo(ref BitMemStream impulse)
        {
            impulse.Serial(ref UserEntity.UserRespawnInfo.costSheetID);
            impulse.Serial(ref UserEntity.UserRespawnInfo.costCount);
            impulse.Serial(ref UserEntity.UserRespawnInfo.payedTime);
            impulse.Serial(ref UserEntity.UserRespawnInfo.totalTime);
            impulse.Serial(ref UserEntity.UserRespawnInfo.pointRespawnInfo);
            impulse.Serial(ref UserEntity.UserRespawnInfo.moneyType);
            impulse.Serial(ref UserEntity.UserRespawnInfo.moneyCount);
            //in-process state ref save this info.
            if (Global.IsMainClient())
            {
                // If no user entity exists yet, the values still remain in UserRespawnInfo and
                // only the notification is skipped.
                UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
                if (user != null)
                {
                    user.OnRespawnInfoImpulse();
                }
            }
            else//loadscene out-process state ref not save this info.
            {
                // Requests a respawn at once through WantT3Respawn with index 2.
                WantT3Respawn(2);
            }
        }

        public static void ImpulseConfigInfoChanged(ref BitMemStream impulse)
        {
            // ConfigInfo consumes the payload; the rest of this handler reads nothing more from
            // the stream.
            ConfigInfo.OnBasicInfoReceived(ref impulse);
            GameStateType curState = Singleton<GameStateManager>.GetInstance().GetCurrentStateType();
            // Reconnect completion runs only in the load-scene or main-game state, and only when
            // ReturnLoginManagerEx is present and reports a relogin inside a scene; in other
            // states the config is still applied.
            if (curState == GameStateType.ELoadScene || curState == GameStateType.EMainGame)
            {
                if (ReturnLoginManagerEx.GetInstance())
                {
                    if (ReturnLoginManagerEx.GetInstance().IsReLoginInScence)
                    {
                        ReturnLoginManagerEx.GetInstance().OnReConnectedServerSuccess();
                    }
                }
            }
        }

        public static void ImpulseBattleScore(ref BitMemStream impulse)
        {
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            // If the user entity or its battle-score object is missing, the payload is left unread
            // and dropped.
            if (null == user)
            {
                return;
            }
            CUserBattleScore userBattleScore = user.GetUserBattleScore();
            if (null == userBattleScore)
            {
                return;
            }
            // CUserBattleScore parses the payload itself from the stream.
            userBattleScore.Serial(ref impulse);
        }

        public static void ImpulseVipCardInfoChanged(ref BitMemStream bms)
        {
            PBMsgRoboletInfo package = bms.ReadPB<PBMsgRoboletInfo>();

            Singleton<VipManager>.GetInstance().OnVipCardChanged(ref package);
        }

        /// <summary>
        /// Writes POS_R2 as the synced server tick, destination x/y/z, heading, source x/y and a
        /// cause byte, in that order, all coordinates as server-space ints. OnTeleportStart passes
        /// its target as both destination and source and is the caller here that sets sendNow.
        /// </summary>
        public static void C2SUpdatePosition(int destX, int destY, int destZ, float org, int srcX,
            int srcY, byte cause, bool sendNow = false)
        {
            // mOutMsg is one shared buffer, and resetting it discards anything left from an
            // earlier message, so bit-stream messages must be built and pushed one at a time.
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("POS_R2", ref bitMsg))
            {
                // The tick is copied into a local because Serial takes its argument by ref.
                uint tickTmp = ClientTime.GetInstance().SynServerTick;
                bitMsg.Serial(ref tickTmp);
                bitMsg.Serial(ref destX);
                bitMsg.Serial(ref destY);
                bitMsg.Serial(ref destZ);
                bitMsg.Serial(ref org);
                bitMsg.Serial(ref srcX);
                bitMsg.Serial(ref srcY);
                bitMsg.Serial(ref cause);
                PushToServer(bitMsg, sendNow);
            }
            else
            {
                // An unknown header name logs an error and nothing is sent.
                DebugLog.LogError("error msg name about POS_R2");
            }
        }

        public static void SelectTarget(byte slot)
        {
            // Only the slot goes through the net manager, with target type None.
            Singleton<GameClient>.GetInstance().GetNetManager().PushTargetSlot(slot, TargetType.None);
        }

        /// <summary>
        /// After the FSM_STATE:SWITCH header come three bytes: level id, state before and state
        /// after.
        /// </summary>
        public static void C2SStateSwitch(byte levelId, byte stateFrom, byte stateTo)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("FSM_STATE:SWITCH", ref bitMsg))
            {
                bitMsg.Serial(ref levelId);
                bitMsg.Serial(ref stateFrom);
                bitMsg.Serial(ref stateTo);
                PushToServer(bitMsg, false);
            }
            else
            {
                DebugLog.LogError("error msg name about FSM_STATE:SWITCH");
            }
        }

        public static void ImpulseAudioNotice(ref BitMemStream impulse)
        {
            string audioStr = string.Empty;
            impulse.Serial(ref audioStr);
            // An empty or missing audio name plays nothing.
            if (!string.IsNullOrEmpty(audioStr))
            {
                Singleton<AudioManager>.GetInstance().PlayAudioSimple(audioStr);
            }
        }

        public static void ImpulseExchangeRate(ref BitMemStream impulse)
        {
            // Rates are cleared before reading, so each message replaces the whole table; a count
            // of 0 leaves it empty.
            Singleton<VItemManager>.GetInstance().ClearExchangeRate();
            ushort count = 0;
            impulse.Serial(ref count);
            for (ushort i = 0; i < count; ++i)
            {
                int srcType = 0;
                int dstType = 0;
                int val = 0;
                impulse.Serial(ref srcType);
                impulse.Serial(ref dstType);
                impulse.Serial(ref val);
                // Each triple is read as three ints, and source and target are cast to
                // TConsumeType.
                Singleton<VItemManager>.GetInstance().ChangeExChangeRate((TConsumeType)srcType, (TConsumeType)dstType, val, 1);
            }
        }

        public static void ImpulseFashionTransPrice(ref BitMemStream impulse)
        {
            // FashionTransManager parses the price payload directly from the stream.
            Singleton<FashionTransManager>.GetInstance().OnImpulseFashionTransPrice(ref impulse);
        }

        /// <summary>
        /// Sends one ushort index after the DEATH:T3_RESPAWN header.
        /// </summary>
        public static void WantT3Respawn(ushort index)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("DEATH:T3_RESPAWN", ref bitMsg))
            {
                bitMsg.Serial(ref index);
                PushToServer(bitMsg, false);
            }
            else
            {
                DebugLog.LogError("error msg name about DEATH:T3_RESPAWN");
            }
        }

        /// <summary>
        /// Sends start and end as ushorts; replies named TP:PATH_RESULT are parsed by
        /// ImpulseFindPathResult.
        /// </summary>
        static public void GetMapPath(ushort start, ushort end)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("TP:FIND_PATH", ref bitMsg))
            {
                bitMsg.Serial(ref start);
                bitMsg.Serial(ref end);
                PushToServer(bitMsg, false);
            }
            else
            {
                DebugLog.LogError("error msg name about TP:FIND_PATH");
            }
        }

        /// <summary>
        /// Header-only request with no payload; an unknown header name returns silently, unlike the
        /// senders above that log an error.
        /// </summary>
        static public void GetEnergy()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("ASK_LEVELUP:ADD_ENERGY", ref bitMsg))
            {
                PushToServer(bitMsg, false);
            }
        }


        /// <summary>
        /// Same header-only pattern as GetEnergy, also silent on an unknown name.
        /// </summary>
        static public void FillEnergy()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("ENERGY:FILL_ENERGY", ref bitMsg))
            {
                PushToServer(bitMsg, false);
            }
        }

        /// <summary>
        /// Converts the client position to server ints, then sends the slot with the server X and Y
        /// as an EntityPos through the net manager.
        /// </summary>
        static public void SendEntityHitRun(byte slot, float x, float y, float z)
        {
            EntityPos path;
            int color_x = 0;
            int color_y = 0;
            int color_z = 0;
            GameClient.ClientPosToServerPos(x, y, z, ref color_x, ref color_y, ref color_z);
            path.Slot = slot;
            path.XPos = color_x;
            path.YPos = color_y;
            Singleton<GameClient>.GetInstance().GetNetManager().PushTargetsPos(ref path);
        }

        /// <summary>
        /// A null typeList is replaced by five default types (base, property, items, gem, pet); a
        /// non-null list, even an empty one, is sent as given.
        /// </summary>
        static public void SendCharInfoGet(ulong charId, List<ZentaRix.PBEGetCharInfoType> typeList = null)
        {
            if (typeList == null)
            {
                typeList = new List<ZentaRix.PBEGetCharInfoType>();
                typeList.Add(ZentaRix.PBEGetCharInfoType.eGetCharInfo_Base);
                typeList.Add(ZentaRix.PBEGetCharInfoType.eGetCharInfo_Property);
                typeList.Add(ZentaRix.PBEGetCharInfoType.eGetCharInfo_Items);
                typeList.Add(ZentaRix.PBEGetCharInfoType.eGetCharInfo_Gem);
                typeList.Add(ZentaRix.PBEGetCharInfoType.eGetCharInfo_Pet);
            }
            ZentaRix.PBMsgCharInfoResquest proto = new ZentaRix.PBMsgCharInfoResquest();
            proto.char_id = charId;
            proto.get_type = typeList;

            SendToServer(EDalrotecMessageId.MSG_CharInfo_Request, proto);
        }

        /// <summary>
        /// Header-only request; an unknown header name returns without logging.
        /// </summary>
        static public void SendBattleScoreRequire()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream bitMsg = MsgClient.mOutMsg;
            if (!Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("USER:GET_BATTLE_SCORE", ref bitMsg))
            {
                return;
            }
            PushToServer(bitMsg, false);
        }

        //发送寻路消息请求
        static public void SendPathFindRequest(int map_from, int map_to, int camp_from, int camp_to, int path_ty = 2)
        {
            // path_ty defaults to 2 and is sent as given together with the map and camp ids.
            PBMsgPathFindRequest proto = new ZentaRix.PBMsgPathFindRequest();
            proto.map_from = map_from;
            proto.map_to = map_to;
            proto.camp_from = camp_from;
            proto.camp_to = camp_to;
            proto.path_ty = path_ty;

            SendToServer(EDalrotecMessageId.MSG_PathFind_Request, proto);
        }

        //处理寻路消息回应
        static public void OnMessagePathFindResponse(ref BitMemStream msg)
        {
            PBMsgPathFindResponse proto = msg.ReadPB<PBMsgPathFindResponse>();
            // A missing message or node list ends the handler before ret_code is checked, so such
            // a reply neither stops the AI nor shows a message.
            if (proto == null || proto.path_nodes == null)
                return;

            // 1 is the only success code; any other code stops AIController and is shown through
            // MessageCodeMgr as a string.
            if (proto.ret_code != 1) 
            {
                AIController.GetInstance().Stop();
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(proto.ret_code.ToString());
                return;
            }

            // The node list must be stored on AIController before StartMapsWalkEX is called.
            AIController.GetInstance().mPathFindNodeList = proto.path_nodes;
            AIController.GetInstance().StartMapsWalkEX();
        }

        //发送传送给NPC的请求
        static public void SendNpcTeleportRequest(ulong npc_id, string npc_name, int line_id = 0)
        {
            // A null npc_name leaves that field unset; line_id defaults to 0.
            PBMsgNpcTeleportRequest proto = new ZentaRix.PBMsgNpcTeleportRequest();
            proto.line_id = line_id;
            proto.npc_id = npc_id;
            if (npc_name != null)
            {
                proto.npc_name = npc_name;
            }
            SendToServer(EDalrotecMessageId.MSG_NpcTeleport_Request, proto);
        }

        //处理传送给NPC的回应
        static public void OnMessageNpcTeleportResponse(ref BitMemStream msg)
        {
            PBMsgNpcTeleportResponse proto = msg.ReadPB<PBMsgNpcTeleportResponse>();
            if (proto == null)
                return;

            // This code returns before the generic failure branch, so the AI keeps running and no
            // message is shown.
            if (proto.ret_code == 104660)//和npc距离太远
                return;
            // Other non-success codes stop the AI and show the code with its code_param; success
            // needs no action in this handler.
            if (proto.ret_code != 1)
            {
                AIController.GetInstance().Stop();
                Singleton<MessageCodeMgr>.GetInstance().ShowServerMessageCode(proto.ret_code.ToString(), proto.code_param);
                return;
            }

        }

        static public void OnNewCharInfoInform(ref BitMemStream msg)
        {
            // Sets the player camp in AIController first, then stores the head icon with
            // NewCharInfoManager.
            PBMsgCharBaseInfo proto = msg.ReadPB<PBMsgCharBaseInfo>();
            if (proto == null)
                return;
            AIController.GetInstance().SetCurPlayerCamp((int)proto.server_camp);
            Singleton<NewCharInfoManager>.GetInstance().SaveData(proto.head_icon);
        }

        /// <summary>
        /// Sends the file id and update flag; the MSG_FriendHeadIcon_Response reply is handled by
        /// onChangeHeadIconResponse.
        /// </summary>
        static public void sendChangePortraitRequest(string fileID, bool update)
        {
            PBMsgChangeHeadIconRequest proto = new PBMsgChangeHeadIconRequest();
            proto.update = update;
            proto.head_icon = fileID;

            SendToServer(EDalrotecMessageId.MSG_FriendHeadIcon_Request, proto);
        }

        static public void onChangeHeadIconResponse(ref BitMemStream impulse)
        {
            PBMsgChangeHeadIconResponse proto = impulse.ReadPB<PBMsgChangeHeadIconResponse>();
            if (proto == null)
                return;

            // Only the result code is forwarded to NewCharInfoManager; the rest of the reply is
            // not used here.
            int code = proto.result_code;

            Singleton<NewCharInfoManager>.GetInstance().ChangeHeadResultCode(code);
        }

        /// <summary>
        /// operateType is sent as given; the reply carries its own operate_type, which
        /// onPortraitIsInCheckingResponse passes on with the result code.
        /// </summary>
        static public void sendPortraitIsInCheckingRequest(int operateType)
        {
            PBMsgHeadIconIsInCheckingRequest proto = new PBMsgHeadIconIsInCheckingRequest();
            proto.operate_type = operateType;

            SendToServer(EDalrotecMessageId.MSG_FriendCheckIconState_Request, proto);
        }

        static public void onPortraitIsInCheckingResponse(ref BitMemStream impulse)
        {
            PBMsgHeadIconIsInCheckingResponse proto = impulse.ReadPB<PBMsgHeadIconIsInCheckingResponse>();
            if (proto == null)
                return;

            int code = proto.result_code;
            int operateType = proto.operate_type;
            Singleton<NewCharInfoManager>.GetInstance().PortraitIsInCheckingResult(code, operateType);
        }

        /// <summary>
        /// Builds an item teleport request: a camp id plus a position holding coordinates, map,
        /// line and a dungeon id that defaults to 0.
        /// </summary>
        static public void SendChangePortraitRequest(int camp_id, uint map_id, int x, int y, int z, uint line_id, ulong dungeon_id = 0)
        {
            PBMsgItemTeleportRequest proto = new PBMsgItemTeleportRequest();
            proto.camp_id = camp_id;
            // A fresh message may have no position object, so one is created before its fields are
            // set.
            if (proto.position == null) proto.position = new PBPosition();
            proto.position.x = x;
            proto.position.y = y;
            proto.position.z = z;
            proto.position.map_id = map_id;
            proto.position.line_id = line_id;
            proto.position.dungeon_id = dungeon_id;
            SendToServer(EDalrotecMessageId.MSG_ItemTeleport_Request, proto);
        }

        static public void onItemTeleportResponse(ref BitMemStream impulse)
        {
            PBMsgItemTeleportResponse proto = impulse.ReadPB<PBMsgItemTeleportResponse>();
            if (proto == null)
                return;

            // Only failures show the code; a successful reply needs no action here.
            if (proto.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage(proto.ret_code.ToString());
            }
        }


    }
}
