/*
 * Carries the magic-weapon (pet) features between the client and the server in both directions.
 * Outgoing requests are static Send methods, and they come in two kinds. Name-based senders reset
 * the shared MsgClient.mOutMsg stream, write a message name with GenericXmlMsgHeaderManager,
 * serialize their arguments in a fixed order, and call PushToServer. Protobuf senders fill a PB
 * request and pass it, with a Dalrotec request id, to SendToServer. RegisterMessageHandler maps
 * each reply name or id to a static handler, which either hands the raw stream to a client manager
 * singleton or decodes a PB reply, checks ret_code and forwards it. The only mutable state kept
 * here is mWaitingForHelpRequest.
 */
using UnityEngine;
using System;
using Common;
using ZenraLix;
using ZentaRix;

namespace LorvoNor
{
    /// <summary>
    /// Every member except RegisterMessageHandler is static, so handlers and senders can be called
    /// without an instance. The registration and sending helpers come from MsgSuperFather.
    /// </summary>
    public class MsgMagicWeapon : MsgSuperFather
    {
        /// <summary>
        /// Gates ImpulseRecieveFakeMWListEx. SendRequirHelp sets it to true once its request is
        /// pushed. The first FAKEMWLIST_EX reply that arrives while it is true is consumed and
        /// clears it. Replies that arrive while it is false are dropped without the stream being
        /// read. Within this class, that handler is the only place that clears it.
        /// </summary>
        public static bool mWaitingForHelpRequest = false;
        /// <summary>
        /// Name-string handlers read a BitMemStream field by field in the server's write order.
        /// Dalrotec handlers decode one protobuf message selected by its id. The name strings must
        /// match the server's exactly or the reply never reaches this class.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            //主界面相关
            AddMessageHandler("MAGIC_WEAPON:ADVANCE_PRE_VIEW", ImpulseAdvancePreview);
            // The swallow preview arrives on two channels: this name-based one and
            // MSG_MagicWeaponSwallowPreview_Response further down. Both end in PetSwallowManager,
            // but they fill it through different members.
            AddMessageHandler("MAGIC_WEAPON:SWALLOW_PRE_VIEW", ImpulseSwallowPreview);
            // This is the reply to the REQUIRE_FAKEMWLIST request sent by SendRequirHelp. Its
            // handler reads it only while mWaitingForHelpRequest is set.
            AddMessageHandler("MAGIC_WEAPON:FAKEMWLIST_EX", ImpulseRecieveFakeMWListEx);
            AddMessageHandler("MAGIC_WEAPON:INFOS_EX", ImpulsePetHouseInfo);
            AddMessageHandler("MAGIC_WEAPON:HATCHFINISH_EX", ImpulseHatchFinish);
            AddMessageHandler("MAGIC_WEAPON:ADD_PET_EX", ImpulseAddPet);
            AddMessageHandler("MAGIC_WEAPON:REMOVE_PET", ImpulseRemovePet);
            AddMessageHandler("MAGIC_WEAPON:BROADCAST_SWALLOW_PET_EX", ImpulseBroadcastSwallowPet);
            AddMessageHandler("MAGIC_WEAPON:BROADCAST_ADVANCE_PET_EX", ImpulseBroadcastAdvancePet);
            AddMessageHandler("MAGIC_WEAPON:BROADCAST_ACTIVE_PET_EX", ImpulseBroadcastActivePet);
            AddMessageHandler("MAGIC_WEAPON:PLAY_PET_SUCCESS", ImpulsePlayPetSuccess);
            AddMessageHandler("MAGIC_WEAPON:READY_FOR_PLAY", ImpulseReadyForPlay);
           
            // Like the other pet-house replies registered above, this one is handed to a
            // PetHouseManager method that reads the payload itself.
            AddMessageHandler("MAGIC_WEAPON:WAIT_FOR_PLAY", ImpulseWaitForPlay);
            AddMessageHandler("MAGIC_WEAPON:FLUSH_PLAY_FX", ImpulseFlushPlayFx);
            AddMessageHandler("MAGIC_WEAPON:BROADCAST_PET_CHANGED", ImpulseBroadcastPetChanged);

            //形象相关
            AddMessageHandler("MAGIC_WEAPON:ALL_FORMATION_INFOS", ImpulseLoadAllFormationInfos);
            // The formation replies in this group all go to FormationManager, one method per
            // message name.
            AddMessageHandler("MAGIC_WEAPON:SEND_LEVEL_INFO", ImpulseFormationLevelInfo);
            AddMessageHandler("MAGIC_WEAPON:SEND_MEMBER_INFO", ImpulseChangeMemberInfo);
            AddMessageHandler("MAGIC_WEAPON:ACTIVATE_FORMATION", ImpulseActivateFormation);
            AddMessageHandler("MAGIC_WEAPON:SEND_USE_FORMATION", ImpulseStartUseFormation);
            //召唤相关
            AddMessageHandler("CALL_PET:SEND_CALL_LIST", ImpulseCallPetInfo);
            // The call-pet replies go to CallPetManager. Each one answers a CALL_PET request sent
            // by the methods below.
            AddMessageHandler("CALL_PET:SEND_EXPENSIVE_TIP", ImpulseExpensiveTip);
            AddMessageHandler("CALL_PET:SEND_SUCCESS", ImpulseCallPetSuccess);
            //装备碎片相关
            AddMessageHandler("MAGIC_WEAPON:SEND_DEBRIS_INFO", ImpulseDebrisInfo);
            // The resolve success reply on this channel goes to MagicWeaponManager.ResolveReuslt.
            // The protobuf decompose reply registered below goes to PetBookManager instead.
            AddMessageHandler("MAGIC_WEAPON:SEND_RESOLVE_SUCCESS", ImpulseResolveSuccess);
            AddMessageHandler("MAGIC_WEAPON:SEND_EXCHANGE_SUCCESS", ImpulseExchangeSuccess);
            //通过消息框架通道
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponFosterInfo_Response, OnFosterInfoResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponFoster_Response, OnFosterResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponFosterAffirm_Response, OnFosterAffirmResponse);

            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponSwallowPreview_Response, OnPetSwallowPreviewResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponSwallow_Response, OnPetSwallowResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponBookInfo_Response, OnPetBookInfoResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponBookActivateGroup_Response, OnPetBookActivateGroupResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_CallMagicWeaponUseStone_Response, OnCallPetUseStoneResponse);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponOp_Response, OnCallMagicWeaponOp);
            // OnResolvePet answers SendResolvePet, which sends MSG_MagicWeaponDecompose_Request.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponDecompose_Response, OnResolvePet);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponExchange_Response, OnMagicWeaponExchange);
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponDebrisInfo_Response, OnMagicWeaponDebrisInfo);
            // The advance preview also has a name-based request, SendTryAdvance. Only this PB
            // reply is registered for it here.
            AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MagicWeaponTryAdvance_Response, OnMagicWeaponTryAdvance);
        }

        /// <summary>
        /// This is the shape shared by every name-based sender. The shared stream is reset, the
        /// message name is written, and the payload is appended only if that name write returns
        /// true. When it returns false, nothing is sent and no error is reported.
        /// </summary>
        static public void SendSwapSkill(ulong magicWeaponId)
        {
            // mOutMsg is one static stream used by every name-based sender in this class. It is
            // reset before each message is built, so only the current message's fields are in it.
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:SWAP_SKILL", ref os) == true)
            {
                // Serial and SerialUInt64 take their argument by ref because the same calls are
                // used to read incoming streams in the Impulse handlers. Here the call writes the
                // parameter's value as a 64-bit field.
                os.SerialUInt64(ref magicWeaponId); // 法宝 id
                PushToServer(os);
            }
        }
        static public void SendActive(ulong magicWeaponId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:ACTIVE", ref os) == true)
            {
                os.SerialUInt64(ref magicWeaponId); // 法宝 id
                PushToServer(os);
            }
        }
        /// <summary>
        /// The message carries only its name and no weapon id.
        /// </summary>
        static public void SendDeactive()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:DEACTIVE", ref os) == true)
            {
                PushToServer(os);
            }
        }
        static public void SendRemove(ulong magicWeaponId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:REMOVE", ref os) == true)
            {
                os.SerialUInt64(ref magicWeaponId); // 法宝 id

                PushToServer(os);
            }
        }
        /// <summary>
        /// Writes the main id followed by each vice id in array order, with no count in front. The
        /// number of vice ids is carried only by the message length. For example, main id 7 with
        /// vices [3, 9] puts three 64-bit values on the stream: 7, 3, 9. An empty array sends just
        /// the main id. A null array throws at viceMWs.Length after the name has been written.
        /// </summary>
        static public void SendSwallow(ulong magicWeaponId, ulong[] viceMWs)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:SWALLOW", ref os) == true)
            {
                os.SerialUInt64(ref magicWeaponId); // 主法宝 id
                for (uint i = 0; i < viceMWs.Length; ++i)
                {
                    os.SerialUInt64(ref viceMWs[i]); // 辅法宝 id
                }

                PushToServer(os);
            }
        }

        /// <summary>
        /// Uses the same payload layout as SendSwallow, under the TRY_SWALLOW name.
        /// </summary>
        static public void SendTrySwallow(ulong magicWeaponId, ulong[] viceMWs)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:TRY_SWALLOW", ref os) == true)
            {
                os.SerialUInt64(ref magicWeaponId); // 主法宝 id
                for (uint i = 0; i < viceMWs.Length; ++i)
                {
                    os.SerialUInt64(ref viceMWs[i]); // 辅法宝 id
                }

                PushToServer(os);
            }
        }

        /// <summary>
        /// Sends a single 64-bit weapon id under RECAST.
        /// </summary>
        static public void SendRecast(ulong magicWeaponId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:RECAST", ref os) == true)
            {
                os.SerialUInt64(ref magicWeaponId); // 法宝 id

                PushToServer(os);
            }
        }
        /// <summary>
        /// Sends a single 64-bit weapon id under ADVANCE. SendTryAdvance uses the same layout for
        /// the preview request.
        /// </summary>
        static public void SendAdvance(ulong magicWeaponId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:ADVANCE", ref os) == true)
            {
                os.SerialUInt64(ref magicWeaponId); // 法宝 id

                PushToServer(os);
            }
        }

        /// <summary>
        /// There is also a protobuf preview request, SendMagicWeaponTryAdvance, whose reply goes to
        /// OnMagicWeaponTryAdvance.
        /// </summary>
        static public void SendTryAdvance(ulong magicWeaponId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:TRY_ADVANCE", ref os) == true)
            {
                os.SerialUInt64(ref magicWeaponId); // 法宝 id

                PushToServer(os);
            }
        }
        /// <summary>
        /// Sends a payload-free request for the fake list, then arms both the wait flag and a
        /// timeout event. If the name cannot be written, none of these three steps happens.
        /// </summary>
        static public void SendRequirHelp()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:REQUIRE_FAKEMWLIST", ref os) == true)
            {
                PushToServer(os);
                // The flag is set after the push. This is what lets the matching FAKEMWLIST_EX
                // reply be accepted by ImpulseRecieveFakeMWListEx.
                mWaitingForHelpRequest = true;

                // AddEvent may return null. In that case no time lapse is set on an event, but the
                // wait flag stays true.
                ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEBorrowPetTimeOut);
                if (clientEvent != null)
                {
                    clientEvent.SetID(GameEventID.GEBorrowPetTimeOut);
                    // The delay used is the waitTimeOut constant declared just below.
                    clientEvent.SetTimeLapse(waitTimeOut);
                }
            }
        }
        /// <summary>
        /// The time lapse given to the GEBorrowPetTimeOut event that SendRequirHelp schedules.
        /// </summary>
        public const float waitTimeOut = 3.0f;
        /// <summary>
        /// The field order is sheetId as uint, then level as a single byte through the Byte
        /// overload of Serial, then owner as 64 bits.
        /// </summary>
        static public void SendRequirInfo(uint sheetId, Byte level, ulong owner)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream os = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:REQUIRINFO", ref os) == true)
            {
                os.Serial(ref sheetId);
                os.Serial(ref level);
                os.SerialUInt64(ref owner);

                PushToServer(os);
            }
        }
        // 请求进入宠物驯养界面
        static public void SendEnterPetHouse(ulong charId)
        {
            // The same reset, write-name and push pattern as above. The only payload is the 64-bit
            // character id.
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:ENTER_PET_HOUSE", ref outStream) == true)
            {
                outStream.SerialUInt64(ref charId);//玩家id
                PushToServer(outStream);
            }
        }
        // 请求清除孵化CD
        static public void SendKillHatchCDTime(ulong petId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:KILL_HATCH_CD", ref outStream) == true)
            {
                // The pet id is the only field sent with KILL_HATCH_CD.
                outStream.SerialUInt64(ref petId);
                PushToServer(outStream);
            }
        }
        //请求出战
        static public void SendPlayPet(ulong petId, uint sheetId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:PLAY_PET", ref outStream) == true)
            {
                // The 64-bit pet id is written first, followed by the sheet id as uint.
                outStream.SerialUInt64(ref petId);
                outStream.Serial(ref sheetId);
                // The session log line is written before the push, so it marks when the request
                // was made, not a server reply.
                Common.T3App.WriteSessionSlog("开始出战");
                PushToServer(outStream);
            }
        }
        // 请求清除出战CD
        static public void SendKillPlayCDTime()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            // KILL_PLAY_CDTIME carries no payload beyond its name.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:KILL_PLAY_CDTIME", ref outStream) == true)
            {
                PushToServer(outStream);
            }
        }
        // 请求学习技能
        static public void SendLearnSkill(ulong petId, uint itemSlot)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:LEARN_SKILL", ref outStream) == true)
            {
                // The pet id is written first, followed by the item slot as uint.
                outStream.SerialUInt64(ref petId);
                outStream.Serial(ref itemSlot);
                PushToServer(outStream);
            }
        }
        // 确认学习技能--替换原有技能
        static public void SendLearnSkillAffirm(ulong petId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            // Only the pet id is sent. The affirm request identifies the pet and carries no skill
            // or slot field.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:LEARN_SKILL_AFFIRM", ref outStream) == true)
            {
                outStream.SerialUInt64(ref petId);
                PushToServer(outStream);
            }
        }
        // 使用宠物形象
        static public void SendStartUse(int nFormationId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:START_USE_FORMATION", ref outStream) == true)
            {
                // The formation id is serialized as an int.
                outStream.Serial(ref nFormationId);
                PushToServer(outStream);
            }
        }
        // 升级形象
        static public void SendFormUpgrade(int nFormationId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:FORMATION_LEVEL_UP", ref outStream) == true)
            {
                // The same single-int payload as SendStartUse, under FORMATION_LEVEL_UP.
                outStream.Serial(ref nFormationId);
                PushToServer(outStream);
            }
        }
        /// <summary>
        /// Mirrors SendFormUpgrade under the FORMATION_LEVEL_DOWN name.
        /// </summary>
        static public void SendFormDowngrade(int nFormationId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:FORMATION_LEVEL_DOWN", ref outStream) == true)
            {
                outStream.Serial(ref nFormationId);
                PushToServer(outStream);
            }
        }
        // 设置形象成员
        static public void SendSetFormationMember(int nFormationId, ulong uPetId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:SET_FORMATION_MEMBER", ref outStream) == true)
            {
                // The formation id is written first as an int, followed by the pet id as 64 bits.
                outStream.Serial(ref nFormationId);
                outStream.SerialUInt64(ref uPetId);
                PushToServer(outStream);
            }
        }

        // 请求形象信息
        static public void SendRequestFormationInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            // A payload-free request. FormationManager.LoadData handles the ALL_FORMATION_INFOS
            // data.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:REQUEST_FORMATION_INFO", ref outStream) == true)
            {
                PushToServer(outStream);
            }
        }
        // 请求召唤宠物信息
        static public void SendRequestCallPetInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            // A payload-free request. The call list arrives through CALL_PET:SEND_CALL_LIST.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("CALL_PET:REQUEST_CALL_INFO", ref outStream) == true)
            {
                PushToServer(outStream);
            }
        }
        // 免费召唤类型
        static public void SendTryFreeCallPet(Common.TCallType type)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("CALL_PET:FREE_CALL", ref outStream) == true)
            {
                // The enum is copied into an int because Serial needs a ref to a concrete integer.
                // What goes on the wire is the member's numeric value, so TCallType values must
                // line up with what the server expects.
                int data = (int)type;
                outStream.Serial(ref data);
                PushToServer(outStream);
            }
        }
        // 高级召唤类型
        static public void SendTryExpensiveCallPet(Common.TCallType type)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("CALL_PET:EXPENSIVE_CALL", ref outStream) == true)
            {
                // Uses the same enum-to-int encoding as SendTryFreeCallPet, under EXPENSIVE_CALL.
                int data = (int)type;
                outStream.Serial(ref data);
                PushToServer(outStream);
            }
        }

        //请求兑换宠物
        static public void SendExchangePet(uint sheetId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:EXCHANGE_PET", ref outStream) == true)
            {
                // The sheet id goes out as uint on this channel. SendMagicWeaponExchange sends the
                // same kind of id inside a PB as int.
                outStream.Serial(ref sheetId);
                PushToServer(outStream);
            }
        }
        //分解法宝请求
        static public void SendResolvePet(ulong[] petIds)
        {
            // A null array sends nothing. An empty array, or one holding only zeros, still sends a
            // request with an empty id list.
            if (petIds == null)
                return;
            PBMagicWeaponDecomposeRequest pb = new PBMagicWeaponDecomposeRequest();
            int count = petIds.Length;
            for (int i = 0; i < count; i++)
            {
                // Zero ids are skipped, so [5, 0, 8] produces a request listing 5 and 8.
                if (petIds[i] == 0)
                    continue;
                pb.magicweapon_id.Add(petIds[i]);
            }

            // SendToServer takes the PB object and the request id. No manual stream building is
            // done here.
            MsgSuperFather.SendToServer<PBMagicWeaponDecomposeRequest>(EDalrotecMessageId.MSG_MagicWeaponDecompose_Request, pb);
        }

        //分解法宝应答
        static public void OnResolvePet(ref BitMemStream msg)
        {
            // If ReadPB returns null, the handler returns without any message. A ret_code of 1
            // means success. Any other value is turned into its decimal string and shown through
            // MessageCodeMgr, so ret_code 2 becomes ShowMessage("2").
            PBMagicWeaponDecomposeResponse response = msg.ReadPB<PBMagicWeaponDecomposeResponse>();
            if (response == null)
                return;      
            if (response.ret_code != 1)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }
            // The whole decoded response is forwarded to PetBookManager, which reads whatever
            // fields it needs.
            T3GameClient.Singleton<T3GameClient.PetBookManager>.GetInstance().OnResolvePet(response);
        }
        //向服务器发送请求碎片列表
        static public void SendRequestDebrisInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream outStream = MsgClient.mOutMsg;
            // This is the name-based debris request. SendMagicWeaponDebrisInfo sends the protobuf
            // variant.
            if (T3GameClient.Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("MAGIC_WEAPON:REQUEST_DEBRIS_INFO", ref outStream) == true)
            {
                PushToServer(outStream);
            }
        }

        // 请求吞噬预览
        static public void SendSwallowPreview(PBMagicWeaponSwallowRequest pb)
        {
            // The caller builds the PB itself. A null object is logged and dropped before anything
            // is sent.
            if (pb == null)
            {
                Debug.LogError("PBPetSwallowRequest pb == null");
                return;
            }
            // Preview and the real swallow send the same PB type. Only the request id differs, and
            // that id is what selects the server action.
            MsgSuperFather.SendToServer<PBMagicWeaponSwallowRequest>(EDalrotecMessageId.MSG_MagicWeaponSwallowPreview_Request, pb);
        }

        //吞噬
        static public void SendSwallowEx(PBMagicWeaponSwallowRequest pb)
        {
            if (pb == null)
            {
                Debug.LogError("PBPetSwallowRequest pb == null");
                return;
            }
            // The same guard and PB type as SendSwallowPreview, sent under the real swallow id.
            MsgSuperFather.SendToServer<PBMagicWeaponSwallowRequest>(EDalrotecMessageId.MSG_MagicWeaponSwallow_Request, pb);
        }
    
        #region 收到协议

        //收协议
        static public void ImpulseAdvancePreview(ref BitMemStream impulse)
        {
            // Reads exactly five values, in index order, straight into
            // MagicWeaponManager.mPropertyPrevie[0..4]. That array must hold at least five
            // elements, and the loop count must match how many values the server writes.
            for (Byte i = 0; i < 5; ++i)
            {
                impulse.Serial(ref T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().mPropertyPrevie[i]);
            }
            // The event is raised only after all five values are stored, so listeners see a
            // complete preview.
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMWAdvancePrevie);
        }
        static public void ImpulseSwallowPreview(ref BitMemStream impulse)
        {
            // The field order is fixed: level, exp, max exp, money, then five property values.
            // Reordering these reads would shift every later field on the stream.
            impulse.Serial(ref T3GameClient.Singleton<T3GameClient.PetSwallowManager>.GetInstance().mLevelPreview);
            impulse.Serial(ref T3GameClient.Singleton<T3GameClient.PetSwallowManager>.GetInstance().mPreViewExp);
            impulse.Serial(ref T3GameClient.Singleton<T3GameClient.PetSwallowManager>.GetInstance().mPreViewMaxExp);
            impulse.Serial(ref T3GameClient.Singleton<T3GameClient.PetSwallowManager>.GetInstance().mPreViewMoneyNeed);
            // Five property values follow the scalars, each written into
            // PetSwallowManager.mPropertyPrevie at its index.
            for (Byte i = 0; i < 5; ++i)
            {
                impulse.Serial(ref T3GameClient.Singleton<T3GameClient.PetSwallowManager>.GetInstance().mPropertyPrevie[i]);
            }

            // GEMWSwallowPreview is raised after the whole payload has been read into the manager.
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMWSwallowPreview);
        }
        static public void ImpulseRecieveFakeMWListEx(ref BitMemStream impulse)
        {
            // When no request is pending, the stream is left unread and the list is ignored.
            if (mWaitingForHelpRequest)
            {
                // The flag is cleared before the list is built, so a second reply to the same
                // request is dropped.
                mWaitingForHelpRequest = false;

                T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().BuildFakeMWListEx(ref impulse);
            }
        }
        static public void ImpulseAddPet(ref BitMemStream impulse)
        {
            // This handler and the pet-house handlers below are pass-throughs. The named
            // PetHouseManager method reads the entire payload from the stream.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnRecvAddPetInfo(ref impulse);
        }
        static public void ImpulseRemovePet(ref BitMemStream impulse)
        {
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnRecvRemovePetInfo(ref impulse);
        }
        static public void ImpulsePetHouseInfo(ref BitMemStream impulse)
        {
            // INFOS_EX is handed to getPetListInfo.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().getPetListInfo(ref impulse);
        }
        static public void ImpulseHatchFinish(ref BitMemStream impulse)
        {
            // HATCHFINISH_EX is handed to OnHatchFinish with the stream unread.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnHatchFinish(ref impulse);
        }
        static public void ImpulseBroadcastSwallowPet(ref BitMemStream impulse)
        {
            // The three broadcast handlers each call their own PetHouseManager method, one per
            // broadcast name.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnBroadcastSwallowPetInfo(ref impulse);
        }
        static public void ImpulseBroadcastAdvancePet(ref BitMemStream impulse)
        {
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnBroadcastAdvancePetInfo(ref impulse);
        }
        static public void ImpulseBroadcastActivePet(ref BitMemStream impulse)
        {
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnBroadcastActivePetInfo(ref impulse);
        }
        static public void ImpulsePlayPetSuccess(ref BitMemStream impulse)
        {
            // PLAY_PET_SUCCESS is handed to OnPlayPetSuccess.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnPlayPetSuccess(ref impulse);
        }
        static public void ImpulseReadyForPlay(ref BitMemStream impulse)
        {
            // READY_FOR_PLAY is handed to OnReadyForPlay.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnReadyForPlay(ref impulse);
        }
       
        static public void ImpulseWaitForPlay(ref BitMemStream impulse)
        {
            // WAIT_FOR_PLAY is handed to OnWaitForPlay.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnWaitForPlay(ref impulse);
        }
        static public void ImpulseFlushPlayFx(ref BitMemStream impulse)
        {
            // FLUSH_PLAY_FX is handed to setAllPetCanPlay, which receives the stream.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().setAllPetCanPlay(ref impulse);
        }
        static public void ImpulseBroadcastPetChanged(ref BitMemStream impulse)
        {
            // BROADCAST_PET_CHANGED is handed to OnBroadcastPetChanged.
            T3GameClient.Singleton<T3GameClient.PetHouseManager>.GetInstance().OnBroadcastPetChanged(ref impulse);
        }
        //加载所有形象列表(所有形象级别+阵法数据)
        static public void ImpulseLoadAllFormationInfos(ref BitMemStream impulse)
        {
            // FormationManager.LoadData reads the whole formation payload from the stream.
            T3GameClient.Singleton<T3GameClient.FormationManager>.GetInstance().LoadData(ref impulse);
        }
        //增加阵法等级
        static public void ImpulseFormationLevelInfo(ref BitMemStream impulse)
        {
            // SEND_LEVEL_INFO is handed to ChangeFormationLevel.
            T3GameClient.Singleton<T3GameClient.FormationManager>.GetInstance().ChangeFormationLevel(ref impulse);
        }
        //改变阵法队员
        static public void ImpulseChangeMemberInfo(ref BitMemStream impulse)
        {
            // SEND_MEMBER_INFO is handed to ChangeMemberInfo.
            T3GameClient.Singleton<T3GameClient.FormationManager>.GetInstance().ChangeMemberInfo(ref impulse);
        }
        //激活某个形象
        static public void ImpulseActivateFormation(ref BitMemStream impulse)
        {
            // ACTIVATE_FORMATION is handed to ActivateFormation.
            T3GameClient.Singleton<T3GameClient.FormationManager>.GetInstance().ActivateFormation(ref impulse);
        }
        //玩家使用宠物形象
        static public void ImpulseStartUseFormation(ref BitMemStream impulse)
        {
            // SEND_USE_FORMATION is handed to StartUseFormation.
            T3GameClient.Singleton<T3GameClient.FormationManager>.GetInstance().StartUseFormation(ref impulse);
        }
        //收到召唤宠物列表
        static public void ImpulseCallPetInfo(ref BitMemStream impulse)
        {
            // CallPetManager.GetCallPetInfo reads the list from the stream.
            T3GameClient.Singleton<T3GameClient.CallPetManager>.GetInstance().GetCallPetInfo(ref impulse);
        }
        //显示高级召唤次数
        static public void ImpulseExpensiveTip(ref BitMemStream impulse)
        {
            // SEND_EXPENSIVE_TIP is handed to GetExpensiveTip.
            T3GameClient.Singleton<T3GameClient.CallPetManager>.GetInstance().GetExpensiveTip(ref impulse);
        }
        //召唤宠物成功
        static public void ImpulseCallPetSuccess(ref BitMemStream impulse)
        {
            // SEND_SUCCESS is handed to GetCallPetSuccess.
            T3GameClient.Singleton<T3GameClient.CallPetManager>.GetInstance().GetCallPetSuccess(ref impulse);
        }
        //收到宠物碎片列表
        static public void ImpulseDebrisInfo(ref BitMemStream impulse)
        {
            // Debris info arrives on two channels. This name-based reply goes to PetBagManager,
            // while the Dalrotec reply in OnMagicWeaponDebrisInfo goes to PetBookManager.
            T3GameClient.Singleton<T3GameClient.PetBagManager>.GetInstance().LoadData(ref impulse);
        }
        //分解成功
        static public void ImpulseResolveSuccess(ref BitMemStream impulse)
        {
            // This name-based result goes to MagicWeaponManager. The PB decompose reply is handled
            // by OnResolvePet.
            T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().ResolveReuslt(ref impulse);
        }
        //碎片兑换成功
        static public void ImpulseExchangeSuccess(ref BitMemStream impulse)
        {
            // The name-based exchange result goes to PetBagManager. OnMagicWeaponExchange sends
            // the PB result to PetBookManager.
            T3GameClient.Singleton<T3GameClient.PetBagManager>.GetInstance().ExchangeSuccess(ref impulse);
        }
        #endregion
        //到传道士处请求培养信息

        static public void SendFosterInfoRequest(ulong petId)
        {
            // The three foster requests each carry the weapon id in magicweapon_id.
            PBMagicWeaponFosterInfoRequest pb = new PBMagicWeaponFosterInfoRequest();
            pb.magicweapon_id = petId;
            MsgSuperFather.SendToServer<PBMagicWeaponFosterInfoRequest>(EDalrotecMessageId.MSG_MagicWeaponFosterInfo_Request, pb);

        }
        //到传道士处请求培养
        static public void SendFosterRequest(ulong petId, int fosterType)
        {
            PBMagicWeaponFosterRequest pb = new PBMagicWeaponFosterRequest();
            // fosterType is copied into the PB unchanged and is not checked here.
            pb.foster_type = fosterType;
            pb.magicweapon_id = petId;
            MsgSuperFather.SendToServer<PBMagicWeaponFosterRequest>(EDalrotecMessageId.MSG_MagicWeaponFoster_Request, pb);

        }
        //到培养处请求确认培养
        static public void SendFosterAffirmRequest(ulong petId)
        {
            // Only the weapon id is sent with the affirm request.
            PBMagicWeaponFosterAffirmRequest pb = new PBMagicWeaponFosterAffirmRequest();
            pb.magicweapon_id = petId;
            MsgSuperFather.SendToServer<PBMagicWeaponFosterAffirmRequest>(EDalrotecMessageId.MSG_MagicWeaponFosterAffirm_Request, pb);
        }
        //请求图鉴信息
        static public void SendPetBookRequest()
        {
            // The book info request has no fields, so an empty PB is sent.
            PBEmpty pb = new PBEmpty();
            MsgSuperFather.SendToServer<PBEmpty>(EDalrotecMessageId.MSG_MagicWeaponBookInfo_Request, pb);
        }
        //激活图鉴组
        static public void SendActivateGroupRequest(int groupId)
        {
            PBMagicWeaponBookActivateGroupRequest pb = new PBMagicWeaponBookActivateGroupRequest();
            // The group id is passed through unchanged.
            pb.group_id = groupId;
            MsgSuperFather.SendToServer<PBMagicWeaponBookActivateGroupRequest>(EDalrotecMessageId.MSG_MagicWeaponBookActivateGroup_Request, pb);
        }
        //培养信息查询
        static public void OnFosterInfoResponse(ref BitMemStream msg)
        {
            // The three foster replies share one decode-and-check pattern. ReadPB returning null
            // is ignored, a ret_code other than 1 is shown through MessageCodeMgr, and success
            // goes to a matching PetFosterManager method.
            PBMagicWeaponFosterInfoResponse response = msg.ReadPB<PBMagicWeaponFosterInfoResponse>();
            if (response == null)
                return;

            if (response.ret_code != 1)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }
            T3GameClient.Singleton<T3GameClient.PetFosterManager>.GetInstance().OnFosterInfoResponse(response);

        }
        //请求培养
        static public void OnFosterResponse(ref BitMemStream msg)
        {
            // This reply is decoded with PBMagicWeaponFosterInfoResponse, the same type used for
            // the info reply, so data under this id must follow that layout.
            PBMagicWeaponFosterInfoResponse response = msg.ReadPB<PBMagicWeaponFosterInfoResponse>();
            if (response == null)
                return;

            if (response.ret_code != 1)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }
            T3GameClient.Singleton<T3GameClient.PetFosterManager>.GetInstance().OnFosterResponse(response);
        }
        //确认培养
        static public void OnFosterAffirmResponse(ref BitMemStream msg)
        {
            // Also decoded as PBMagicWeaponFosterInfoResponse. On success it goes to
            // OnFosterAffirmResponse.
            PBMagicWeaponFosterInfoResponse response = msg.ReadPB<PBMagicWeaponFosterInfoResponse>();
            if (response == null)
                return;

            if (response.ret_code != 1)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }
            T3GameClient.Singleton<T3GameClient.PetFosterManager>.GetInstance().OnFosterAffirmResponse(response);
        }
        #region 吞噬协议
        //预览
        static public void OnPetSwallowPreviewResponse(ref BitMemStream msg)
        {
            // There is no ret_code check here. Every non-null response, including failures, goes
            // to PetSwallowManager.
            PBMagicWeaponSwallowPreviewResponse response = msg.ReadPB<PBMagicWeaponSwallowPreviewResponse>();
            if (response == null)
                return;

            T3GameClient.Singleton<T3GameClient.PetSwallowManager>.GetInstance().OnPetSwallowPreviewResponse(response);
        }
        //吞噬成功
        static public void OnPetSwallowResponse(ref BitMemStream msg)
        {
            // The real swallow reply uses its own PB type and is likewise forwarded without a
            // ret_code check.
            PBMagicWeaponSwallowRealResponse response = msg.ReadPB<PBMagicWeaponSwallowRealResponse>();
            if (response == null)
                return;

            T3GameClient.Singleton<T3GameClient.PetSwallowManager>.GetInstance().OnPetSwallowResponse(response);
        }
        #endregion
        #region 图鉴协议
        
        //请求图鉴信息
        static public void OnPetBookInfoResponse(ref BitMemStream msg)
        {
            // Uses the same decode, ret_code and ShowMessage pattern as the foster replies. On
            // success the response goes to OnPetBookInfoResponse.
            PBMagicWeaponBookInfoResponse response = msg.ReadPB<PBMagicWeaponBookInfoResponse>();
            if (response == null)
                return;

            if (response.ret_code != 1)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }
            T3GameClient.Singleton<T3GameClient.PetBookManager>.GetInstance().OnPetBookInfoResponse(response);
        }
        //激活图鉴组
        static public void OnPetBookActivateGroupResponse(ref BitMemStream msg)
        {
            // The activate-group reply is decoded with the book info type and, on success, goes to
            // OnActivateGroupResponse.
            PBMagicWeaponBookInfoResponse response = msg.ReadPB<PBMagicWeaponBookInfoResponse>();
            if (response == null)
                return;

            if (response.ret_code != 1)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }

            T3GameClient.Singleton<T3GameClient.PetBookManager>.GetInstance().OnActivateGroupResponse(response);
        }
        #endregion

        #region 召唤灵召唤相关
        //使用扭蛋 
        static public void SendCallPetUseStoneBest(int mCallType)
        {
            // The int parameter is copied into callType unchanged.
            PBCallMagicWeaponUseStoneRequest pb = new PBCallMagicWeaponUseStoneRequest();
            pb.callType = mCallType;
            MsgSuperFather.SendToServer<PBCallMagicWeaponUseStoneRequest>(EDalrotecMessageId.MSG_CallMagicWeaponUseStone_Request, pb);
        }
        //应答
        static public void OnCallPetUseStoneResponse(ref BitMemStream msg)
        {
            // A ret_code other than 1 is shown and logged. On success, this handler does nothing
            // further and forwards nothing.
            PBCallMagicWeaponUseStoneResponse response = msg.ReadPB<PBCallMagicWeaponUseStoneResponse>();
            if (response == null)
                return;
            
            if (response.ret_code != 1)
            {
                T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                Debug.Log("response.ret_code  +++  " + response.ret_code);
                return;
            }
        }

        #endregion

        #region 召唤灵 和宠物协议1105 操作宠物 1107吞噬宠物
        //请求召唤, 宠物图鉴协议
        static public void SendCallMagicWeaponOp(ulong magicId, uint opType)
        {
            // The op type is sent as uint next to the weapon id. Its values are passed through
            // without checks.
            PBMagicWeaponOpRequest pb = new PBMagicWeaponOpRequest();
            pb.op_type = opType;
            pb.magicweapon_id = magicId;
            MsgSuperFather.SendToServer<PBMagicWeaponOpRequest>(EDalrotecMessageId.MSG_MagicWeaponOp_Request, pb);
        }
        //回应
        static public void OnCallMagicWeaponOp(ref BitMemStream msg)
        {
            // A null decode returns silently.
            PBMagicWeaponOpResponse response = msg.ReadPB<PBMagicWeaponOpResponse>();
            if (response == null)
            {
                return;
            }
            // Only ret_code 1 reaches PetBookManager. Other codes are written to the debug log,
            // and no message is shown to the player, unlike the foster and book handlers.
            if (response.ret_code == 1)//成功
            {
                T3GameClient.Singleton<T3GameClient.PetBookManager>.GetInstance().CallMagicWeaponOp(response);
            }
            else
            {
                Debug.Log("response.ret_code  +++  " + response.ret_code);
            }                      
        }
        #endregion


        #region 宠物兑换   宠物碎片信息
        //发送兑换请求
        static public void SendMagicWeaponExchange(uint sheetId)
        {
            PBMagicWeaponExchangeRequest pb = new PBMagicWeaponExchangeRequest();
            // In C#'s default unchecked context, a uint above int.MaxValue wraps when cast. For
            // example, 3000000000 becomes -1294967296.
            pb.sheet_id = (int)sheetId;
            MsgSuperFather.SendToServer<PBMagicWeaponExchangeRequest>(EDalrotecMessageId.MSG_MagicWeaponExchange_Request, pb);
        }
        //收到兑换应答
        static public void OnMagicWeaponExchange(ref BitMemStream msg)
        {          
            // On success the reply goes to PetBookManager.MagicWeaponExchange. Other codes are
            // only logged.
            PBMagicWeaponExchangeResponse response = msg.ReadPB<PBMagicWeaponExchangeResponse>();
            if(response == null)
            {
                return;
            }              
            if (response.ret_code == 1)
            {
                T3GameClient.Singleton<T3GameClient.PetBookManager>.GetInstance().MagicWeaponExchange(response);
            }
            else
            {
                Debug.Log("response.ret_code  +++  " + response.ret_code);
            }

        }
        //发送查询碎片信息请求
        static public void SendMagicWeaponDebrisInfo()
        {
            // The debris request PB is sent with no fields set.
            PBMagicWeaponDebrisInfoRequest pb = new PBMagicWeaponDebrisInfoRequest();
            MsgSuperFather.SendToServer<PBMagicWeaponDebrisInfoRequest>(EDalrotecMessageId.MSG_MagicWeaponDebrisInfo_Request, pb);
        }
        //收到碎片信息
        static public void OnMagicWeaponDebrisInfo(ref BitMemStream msg)
        {
            // This PB reply goes to PetBookManager. The name-based debris reply goes to
            // PetBagManager.
            PBMagicWeaponDebrisInfoResponse response = msg.ReadPB<PBMagicWeaponDebrisInfoResponse>();
            if(response == null)
            {
                return;
            }
               
            if (response.ret_code == 1)
            {
                T3GameClient.Singleton<T3GameClient.PetBookManager>.GetInstance().MagicWeaponDebrisInfo(response);
            }
            else
            {
                Debug.Log("response.ret_code  +++  " + response.ret_code);
            }

        }
        #endregion

        #region 法宝进阶前预览信息
        //发送预览信息
        static public void SendMagicWeaponTryAdvance(ulong magicweaponId)
        {
            // This is the protobuf counterpart of SendTryAdvance, carrying the weapon id in
            // magicweapon_id.
            PBMagicWeaponTryAdvanceRequest pb = new PBMagicWeaponTryAdvanceRequest();
            pb.magicweapon_id = magicweaponId;
            MsgSuperFather.SendToServer<PBMagicWeaponTryAdvanceRequest>(EDalrotecMessageId.MSG_MagicWeaponTryAdvance_Request, pb);
        }

        //收到预览信息
        static public void  OnMagicWeaponTryAdvance(ref BitMemStream msg)
        {
            // On success the reply goes to PetBookManager.MagicWeaponTryAdvance. Other codes are
            // only logged, and a null decode is ignored.
            PBMagicWeaponTryAdvanceResponse response = msg.ReadPB<PBMagicWeaponTryAdvanceResponse>();
            if (response == null)
            {
                return;
            }
               
            if (response.ret_code == 1)
            {
                T3GameClient.Singleton<T3GameClient.PetBookManager>.GetInstance().MagicWeaponTryAdvance(response);
            }
            else
            {
                Debug.Log("response.ret_code  +++  " + response.ret_code);
            }

        }
        #endregion
    }
}
