/*
 * Routes the client's guild, guild-battle, guild-boss and drunkery network traffic in both
 * directions. RegisterMessageHandler binds each incoming message id to a static handler. Each
 * handler decodes a protobuf payload from the BitMemStream and checks a result code where the
 * message has one. It then either shows the code through MessageCodeMgr or hands the decoded
 * message to the GuildManager or IMBattleManager singleton, and a few post guild chat instead. The
 * Send methods go the other way: each builds a request object, fills it from its arguments and
 * passes it to MsgSuperFather.SendToServer with the matching request id. A result code of 1 is the
 * success value in every check, and the class keeps no state of its own, so lasting effects live
 * in the singletons it calls.
 */
namespace LorvoNor
{
    using ZentaRix;
    using System.Collections.Generic;
    using T3GameClient;

    /// <summary>
    /// MsgGuild declares no fields and all its handlers and senders are static; its only instance
    /// members are the constructor and the RegisterMessageHandler override.
    /// </summary>
    public class MsgGuild : MsgSuperFather
    {
        /// <summary>
        /// The constructor does no work; handler registration happens only in
        /// RegisterMessageHandler.
        /// </summary>
        public MsgGuild()
        {
        }

        /// <summary>
        /// Pairs each message id with one static handler through the base class's
        /// AddDalrotecMessageHandler. Responses and notices share this table, and a notice and a
        /// response with similar names go to different handlers, for example
        /// MSG_GuildDismiss_Notice and MSG_GuildDismiss_Response. A handler method that has no line
        /// here is not reached through this table, so a new reply type needs both a handler and a
        /// registration line.
        /// </summary>
        public override void RegisterMessageHandler()
        {
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildCreate_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildCreateResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildSearch_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildSearchResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildApplyJoin_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildApplyJoinResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildCancelApply_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildCancelApplyResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildDismiss_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildDismissNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildApplyConfirm_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildApplyConfirmResponse));
            // The kick-out reply goes to OnMessageKickoutResponse, which does not read a payload
            // but asks the server for the member list again.
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildKickout_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageKickoutResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildModify_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildModifyResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildMemberModify_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildMemberModifyResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildDetail_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildDetailResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildDonate_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildDonateResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildLeaderChange_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildLeaderChangeResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildApplicants_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildApplicantsResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildQuickJoin_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildQuickJoinResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildRecruitAd_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildRecruitAdResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildQuit_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildQuitResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildMemberPostChange_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageMemberPostChangeResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildLevelup_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildLevelupResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildMemberList_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildMemberListResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildId_Inform, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildIdInformNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildRecord_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildRecordResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildPayoff_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildPayoffResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildPayoffConfirm_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildPayoffConfirmResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_BuildingLvUp_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildBuildingLvUpResponse));
            // MSG_GuildSkillInfo_Response is bound to SendGuildSkillInfoResponse, which despite
            // its name is a handler: it reads the reply and passes it to GuildManager. The
            // outgoing request is built by SendGuildSkillInfoRequest.
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildSkillInfo_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.SendGuildSkillInfoResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_SkillLearn_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildSkillLearnResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_SkillStudy_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildSkillStudyResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_SkillCDTime_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildSkillCDTimeResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_SkillStudyInfo_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildSkillStudyInfoResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildBless_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildBlessResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_EnterDrunkery_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageEnterDrunkeryNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_LeaveDrunkery_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageLeaveDrunkeryNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_Drink_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildDrinkResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_OpenBanquet_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildOpenBanquetResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MakeWine_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildMakeWineResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildInvite_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildInviteResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildInvite_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildInviteNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_BeKickouted_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageBeKickoutedNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildDismiss_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildDismissResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildCancelDismiss_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildCancelDismissResponse));
            // The handlers bound from here through MSG_MemberKillInfo_Notice forward to
            // IMBattleManager when they forward at all, rather than to GuildManager.
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GetBattleLord_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnGetBattleLordResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_ApplyRank_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnApplyRankResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_SignGuildBattle_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnSignGuildBattleResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_JoinIMBattle_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnJoinBattle));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_BattleDynamicInfo_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnBattleDynamicInfoNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_BattleReward_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnBattleRewardNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_SetCampMember_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnSetCampMemberNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_AddCampMember_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnAddCampMemberNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_DeleteCampMember_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnDeleteCampMemberNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_ModifyCampMember_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnModifyCampMemberNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_MemberKillInfo_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMemberKillInfoNotice));
            // The open-boss response, the open-boss notice and the boss-end notice also switch the
            // GroupBoss state tip through StateTipManager, in addition to updating GuildManager.
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_OpenGuildBoss_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageOpenGuildBossResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_OpenGuildBoss_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageOpenGuildBossNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildBossEnd_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildBossEndNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildBossDamage_Notice, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildBossDamageNotice));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildBossStatus_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnMessageGuildBossStatusResponse));
            // The help-teleport and member-kill replies do not go to a manager; on success their
            // handlers post a formatted line to the guild chat channel.
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildMemberHelpTelport_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnGuildMemberHelpTelportResponse));
            base.AddDalrotecMessageHandler(ZentaRix.EDalrotecMessageId.MSG_GuildMemberKill_Response, new ZenraLix.MsgHeaderDelegate(MsgGuild.OnGuildMemberKillResponse));
        }

        /// <summary>
        /// Forwards the guild id notice only when both the message and its guild_info decode. A
        /// notice without guild_info is dropped with no message, so DisposeGuildIdInformNotice
        /// always receives a message with guild_info present.
        /// </summary>
        public static void OnMessageGuildIdInformNotice(ref ZenraLix.BitMemStream msg)
        {
            PBGuildIdInform inform = msg.ReadPB<PBGuildIdInform>();
            if ((inform != null) && (inform.guild_info != null))
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildIdInformNotice(inform);
            }
        }

        /// <summary>
        /// Camp-member notices carry no result code, so any message that decodes is passed to
        /// IMBattleManager.OnBattleAddMember; a null decode is ignored.
        /// </summary>
        public static void OnAddCampMemberNotice(ref ZenraLix.BitMemStream msg)
        {
            PBMsgAddCampMemberNotice pBMsg = msg.ReadPB<PBMsgAddCampMemberNotice>();
            if (pBMsg != null)
            {
                Singleton<IMBattleManager>.GetInstance().OnBattleAddMember(pBMsg);
            }
        }

        /// <summary>
        /// ShowErrorMsgIfErrorCode returns true for every code but 1, so the rank data reaches
        /// IMBattleManager only on success. Code 4 stops the handler without text, and any other
        /// failing code shows its message first.
        /// </summary>
        public static void OnApplyRankResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgApplyRankResponse pBMsg = msg.ReadPB<PBMsgApplyRankResponse>();
            if (pBMsg != null && !MsgGuild.ShowErrorMsgIfErrorCode(pBMsg.ret_code))
            {
                Singleton<IMBattleManager>.GetInstance().OnGetApplyRank(pBMsg);
            }
        }

        /// <summary>
        /// Dynamic battle info is a notice without a result code; anything that decodes goes to
        /// OnBattlePVPInfo.
        /// </summary>
        public static void OnBattleDynamicInfoNotice(ref ZenraLix.BitMemStream msg)
        {
            PBMsgBattleDynamicInfoNotice pBMsg = msg.ReadPB<PBMsgBattleDynamicInfoNotice>();
            if (pBMsg != null)
            {
                Singleton<IMBattleManager>.GetInstance().OnBattlePVPInfo(pBMsg);
            }
        }

        /// <summary>
        /// Reward notices are forwarded as soon as they decode; there is no code check.
        /// </summary>
        public static void OnBattleRewardNotice(ref ZenraLix.BitMemStream msg)
        {
            PBMsgBattleRewardNotice pBMsg = msg.ReadPB<PBMsgBattleRewardNotice>();
            if (pBMsg != null)
            {
                Singleton<IMBattleManager>.GetInstance().OnBattleReward(pBMsg);
            }
        }

        /// <summary>
        /// Same pattern as the add and set notices: decode, then forward to OnBattleDeleteMember.
        /// </summary>
        public static void OnDeleteCampMemberNotice(ref ZenraLix.BitMemStream msg)
        {
            PBMsgDeleteCampMemberNotice pBMsg = msg.ReadPB<PBMsgDeleteCampMemberNotice>();
            if (pBMsg != null)
            {
                Singleton<IMBattleManager>.GetInstance().OnBattleDeleteMember(pBMsg);
            }
        }

        /// <summary>
        /// Follows the ShowErrorMsgIfErrorCode gate. For example, ret_code 1 forwards to
        /// OnGetBattleLord, ret_code 4 returns quietly, and ret_code 9 passes "9" to
        /// MessageCodeMgr.ShowMessage and returns.
        /// </summary>
        public static void OnGetBattleLordResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgGetBattleLordResponse pBMsg = msg.ReadPB<PBMsgGetBattleLordResponse>();
            if (pBMsg != null && !MsgGuild.ShowErrorMsgIfErrorCode(pBMsg.ret_code))
            {
                Singleton<IMBattleManager>.GetInstance().OnGetBattleLord(pBMsg);
            }
        }

        /// <summary>
        /// On success builds a guild-chat line from the reply and the local player and sends it
        /// through ChatManager. On any code but 1 the code's string goes to MessageCodeMgr instead.
        /// No manager state is changed here.
        /// </summary>
        public static void OnGuildMemberHelpTelportResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgGuildMemberHelpTelportResponse response = msg.ReadPB<PBMsgGuildMemberHelpTelportResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString(), null);
                }
                else
                {
                    // The player's own entity supplies the short name placed in the message;
                    // without it the handler returns and nothing is posted.
                    UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
                    if (userEntity == null)
                    {
                        return;
                    }
                    string myName = userEntity.GetShortName();
                    int line = response.line_id;
                    int mapID = response.map_id;
                    int x = response.pos_x;
                    int y = response.pos_y;
                    // An unknown camp_id yields an empty camp string, so the second format
                    // argument becomes "·" followed by the map name. Camp 2 gives the SSCamp2
                    // text, then "·", then the map name.
                    string campColour = MsgGuild.GetCampIconByID(response.camp_id);
                    // The shown map name is looked up from GameClient's current MapID, while the
                    // reply's map_id is passed separately as a number.
                    string mapName = Singleton<CMapManager>.GetInstance().GetSceneShowName(Singleton<GameClient>.GetInstance().MapID);
                    // The "GoClanRevenge" template is fetched from StringManagerParser and filled
                    // by position. Index {0} is the player's short name and {1} the camp-and-map
                    // text. {2} to {4} are the reply's map id and coordinates, {5} and {6} are
                    // fixed zeros, and the reply's char_id, line and camp id sit at {7} to {9}.
                    // Any edit to the template or to this array must keep those positions aligned.
                    string content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GoClanRevenge"), new object[]
                    {
                    myName,
                    campColour + "·" + mapName,
                    mapID,
                    x,
                    y,
                    0,
                    0,
                    response.char_id,
                    line,
                    response.camp_id
                    });
                    // The finished text goes out on the guild channel only; the false argument is
                    // passed unchanged to SendChannelChat.
                    Singleton<ChatManager>.GetInstance().SendChannelChat(Common.TChatChannel.guild, content, false);
                }
            }
        }

        /// <summary>
        /// Same shape as the help-teleport handler, but fills the "HelpClanRevenge" template with
        /// twelve arguments, including the local entity's id and its current x and z position.
        /// </summary>
        public static void OnGuildMemberKillResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgGuildMemberKillResponse response = msg.ReadPB<PBMsgGuildMemberKillResponse>();
            if (response != null)
            {
                if (response.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString(), null);
                }
                else
                {
                    // Returning on a missing entity matters here because the argument list reads
                    // mEntityID and GetPosition from it.
                    UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
                    if (userEntity == null)
                    {
                        return;
                    }
                    int line = response.line_id;
                    int mapID = response.map_id;
                    string mapName = Singleton<CMapManager>.GetInstance().GetSceneShowName(Singleton<GameClient>.GetInstance().MapID);
                    int x = response.pos_x;
                    int y = response.pos_y;
                    string campColour = MsgGuild.GetCampIconByID(response.camp_id);
                    // Argument positions: {0} is the line and {1} the camp-and-map text. {2} to
                    // {4} are the map id and reply coordinates, and {5} and {6} are zeros. {7} is
                    // mEntityID, {8} the line again and {9} the camp id. {10} and {11} are the
                    // player's x and z cast to int, which truncates toward zero, so 12.9 becomes
                    // 12 and -3.7 becomes -3.
                    string content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("HelpClanRevenge"), new object[]
                    {
                    line,
                    campColour + "·" + mapName,
                    mapID,
                    x,
                    y,
                    0,
                    0,
                    userEntity.mEntityID,
                    line,
                    response.camp_id,
                    (int)userEntity.GetPosition().x,
                    (int)userEntity.GetPosition().z
                    });
                    Singleton<ChatManager>.GetInstance().SendChannelChat(Common.TChatChannel.guild, content, false);
                }
            }
        }

        /// <summary>
        /// Maps camp ids 1, 2 and 3 to the localized strings under keys SSCamp1 to SSCamp3. Every
        /// other id, including 0 and negatives, returns string.Empty rather than throwing, so
        /// callers can always concatenate the result.
        /// </summary>
        private static string GetCampIconByID(int camp_id)
        {
            string result;
            switch (camp_id)
            {
                case 1:
                    result = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp1");
                    break;
                case 2:
                    result = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp2");
                    break;
                case 3:
                    result = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SSCamp3");
                    break;
                default:
                    result = string.Empty;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Join-battle replies pass through ShowErrorMsgIfErrorCode; only ret_code 1 lets
        /// IMBattleManager.OnGetBattleInfo see the message.
        /// </summary>
        public static void OnJoinBattle(ref ZenraLix.BitMemStream msg)
        {
            PBMsgJoinIMBattleResponse pBMsg = msg.ReadPB<PBMsgJoinIMBattleResponse>();
            if (pBMsg != null && !MsgGuild.ShowErrorMsgIfErrorCode(pBMsg.ret_code))
            {
                Singleton<IMBattleManager>.GetInstance().OnGetBattleInfo(pBMsg);
            }
        }

        /// <summary>
        /// Kill-info notices carry no code and go straight to OnKillInfos once decoded.
        /// </summary>
        public static void OnMemberKillInfoNotice(ref ZenraLix.BitMemStream msg)
        {
            PBMsgMemberKillInfoNotice pBMsg = msg.ReadPB<PBMsgMemberKillInfoNotice>();
            if (pBMsg != null)
            {
                Singleton<IMBattleManager>.GetInstance().OnKillInfos(pBMsg);
            }
        }

        /// <summary>
        /// A ret_code-style handler: the whole payload is decoded first, and its ret_code decides
        /// between showing the code's text and calling DisposeGuildCancelDismissResponse. A null
        /// decode does nothing at all, not even an error message.
        /// </summary>
        public static void OnMessageGuildCancelDismissResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgGuildCancelDismissResponse pBMsg = msg.ReadPB<PBMsgGuildCancelDismissResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildCancelDismissResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Drops the notice when the decode fails or its wine field is absent, so
        /// DisposeGuildEnterDrunkeryNotice always receives a message with wine set.
        /// </summary>
        public static void OnMessageEnterDrunkeryNotice(ref ZenraLix.BitMemStream msg)
        {
            PBEnterDrunkeryNotice pBMsg = msg.ReadPB<PBEnterDrunkeryNotice>();
            if ((pBMsg == null) || (pBMsg.wine == null))
            {
                return;
            }
            Singleton<GuildManager>.GetInstance().DisposeGuildEnterDrunkeryNotice(pBMsg);
        }

        public static void OnMessageGuildApplicantsResponse(ref ZenraLix.BitMemStream msg)
        {
            // Handlers in this style take the result from DalrotecMessageManager.MessageCode, not
            // from a ret_code field. The body is read only after the code is 1, so a failed reply
            // never has its payload parsed.
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildApplicantsResponse pBMsg = msg.ReadPB<PBGuildApplicantsResponse>();
                // Both the message and its applicants list must be present before GuildManager
                // sees it; a successful code with a missing list is ignored without a message.
                if ((pBMsg != null) && (pBMsg.applicants != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildApplicantsResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Uses the manager's MessageCode gate, and the body is dispatched only when applicants and
        /// my_guild_info are both present.
        /// </summary>
        public static void OnMessageGuildApplyConfirmResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildApplyConfirmResponse pBMsg = msg.ReadPB<PBGuildApplyConfirmResponse>();
                if ((pBMsg != null) && ((pBMsg.applicants != null) && (pBMsg.my_guild_info != null)))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildApplyConfirmResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Code 4 is tested before the general check, so it returns with no message. Code 1 calls
        /// the argument-less DisposeGuildApplyJoinResponse, so no payload is read, and any other
        /// code is shown.
        /// </summary>
        public static void OnMessageGuildApplyJoinResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode == 4)
            {
                return;
            }
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildApplyJoinResponse();
            }
        }

        /// <summary>
        /// ret_code pattern: 1 forwards to DisposeGuildBlessResponse, and anything else is shown
        /// through MessageCodeMgr.
        /// </summary>
        public static void OnMessageGuildBlessResponse(ref ZenraLix.BitMemStream msg)
        {
            PBGuildBlessResponse pBMsg = msg.ReadPB<PBGuildBlessResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildBlessResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Damage notices have no code and are forwarded whenever they decode.
        /// </summary>
        public static void OnMessageGuildBossDamageNotice(ref ZenraLix.BitMemStream msg)
        {
            PBGuildBossDamageNotice pBMsg = msg.ReadPB<PBGuildBossDamageNotice>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildBossDamageNotice(pBMsg);
            }
        }

        /// <summary>
        /// GuildManager processes the end first, then the GroupBoss state tip is switched off with
        /// ChangeState(false, ...), the counterpart of the true calls in the open-boss handlers.
        /// </summary>
        public static void OnMessageGuildBossEndNotice(ref ZenraLix.BitMemStream msg)
        {
            PBGuildBossEndNotice pBMsg = msg.ReadPB<PBGuildBossEndNotice>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildBossEndNotice(pBMsg);
                Singleton<StateTipManager>.GetInstance().ChangeState(false, Common.StateTipType.GroupBoss, Common.StateTipStatus.Open, 0);
            }
        }

        /// <summary>
        /// Status replies are forwarded without a result check, answering the request sent by
        /// SendGuildBossStatusResponse.
        /// </summary>
        public static void OnMessageGuildBossStatusResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgGuildBossStatusResponse pBMsg = msg.ReadPB<PBMsgGuildBossStatusResponse>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildBossStatusResponse(pBMsg);
            }
        }

        /// <summary>
        /// Building level-up replies use ret_code; only 1 reaches DisposeGuildBuildingLvUpResponse.
        /// </summary>
        public static void OnMessageGuildBuildingLvUpResponse(ref ZenraLix.BitMemStream msg)
        {
            PBBuildingLvUpResponse pBMsg = msg.ReadPB<PBBuildingLvUpResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildBuildingLvUpResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Cancelling an application needs no payload: on code 1, DisposeGuildCancelApplyResponse
        /// is called with no arguments.
        /// </summary>
        public static void OnMessageGuildCancelApplyResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildCancelApplyResponse();
            }
        }

        /// <summary>
        /// Create replies are parsed only after MessageCode is 1, and are forwarded only with
        /// guild_info set.
        /// </summary>
        public static void OnMessageGuildCreateResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildCreateResponse pBMsg = msg.ReadPB<PBGuildCreateResponse>();
                if ((pBMsg != null) && (pBMsg.guild_info != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildCreateResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Same gate as creation: code 1, then a decoded message with guild_info.
        /// </summary>
        public static void OnMessageGuildDetailResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildDetailResponse pBMsg = msg.ReadPB<PBGuildDetailResponse>();
                if ((pBMsg != null) && (pBMsg.guild_info != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildDetailResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// The notice's body is never read; its arrival alone triggers DisposeGuildDestroyResponse.
        /// </summary>
        public static void OnMessageGuildDismissNotice(ref ZenraLix.BitMemStream msg)
        {
            Singleton<GuildManager>.GetInstance().DisposeGuildDestroyResponse();
        }

        /// <summary>
        /// Separate from the dismiss notice: this is the reply to SendGuildDismissRequest, and its
        /// ret_code is checked before DisposeGuildDismissResponse runs.
        /// </summary>
        public static void OnMessageGuildDismissResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgGuildDismissResponse pBMsg = msg.ReadPB<PBMsgGuildDismissResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildDismissResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Donations are forwarded only on code 1 with my_info present.
        /// </summary>
        public static void OnMessageGuildDonateResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildDonateResponse pBMsg = msg.ReadPB<PBGuildDonateResponse>();
                if ((pBMsg != null) && (pBMsg.my_info != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildDonateResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Drink replies are forwarded whole; this handler makes no ret_code or MessageCode check.
        /// </summary>
        public static void OnMessageGuildDrinkResponse(ref ZenraLix.BitMemStream msg)
        {
            PBDrinkeResponse pBMsg = msg.ReadPB<PBDrinkeResponse>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildDrinkeResponse(pBMsg);
            }
        }

        /// <summary>
        /// Invite notices go to GuildManager once decoded, with no field checks.
        /// </summary>
        public static void OnMessageGuildInviteNotice(ref ZenraLix.BitMemStream msg)
        {
            PBGuildInviteNotice pBMsg = msg.ReadPB<PBGuildInviteNotice>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildInviteNotice(pBMsg);
            }
        }

        /// <summary>
        /// Only failure has a visible effect here: a ret_code other than 1 is shown, and a
        /// successful reply is read and dropped.
        /// </summary>
        public static void OnMessageGuildInviteResponse(ref ZenraLix.BitMemStream msg)
        {
            PBGuildInviteResponse pBMsg = msg.ReadPB<PBGuildInviteResponse>();
            if (pBMsg != null && pBMsg.ret_code != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
            }
        }

        /// <summary>
        /// Forwarded on code 1 only when both my_info and new_leader are present.
        /// </summary>
        public static void OnMessageGuildLeaderChangeResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildLeaderChangeResponse pBMsg = msg.ReadPB<PBGuildLeaderChangeResponse>();
                if (((pBMsg != null) && (pBMsg.my_info != null)) && (pBMsg.new_leader != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildLeaderChangeResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Level-up replies need code 1 and guild_info.
        /// </summary>
        public static void OnMessageGuildLevelupResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildLevelupResponse pBMsg = msg.ReadPB<PBGuildLevelupResponse>();
                if ((pBMsg != null) && (pBMsg.guild_info != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildLevelupResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Make-wine replies, requested through the int overload of SendGuildOpenBanquetRequest,
        /// are checked by ret_code before DisposeGuildMakeWineResponse.
        /// </summary>
        public static void OnMessageGuildMakeWineResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMakeWineResponse pBMsg = msg.ReadPB<PBMakeWineResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildMakeWineResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Also reached after a successful kick-out, because OnMessageKickoutResponse sends a
        /// member-list request. The list is forwarded only with guild_member present.
        /// </summary>
        public static void OnMessageGuildMemberListResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildMemberListesponse pBMsg = msg.ReadPB<PBGuildMemberListesponse>();
                if ((pBMsg != null) && (pBMsg.guild_member != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildMemberListesponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// Code 1 and a non-null guild_member are both needed.
        /// </summary>
        public static void OnMessageGuildMemberModifyResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildMemberModifyResponse pBMsg = msg.ReadPB<PBGuildMemberModifyResponse>();
                if ((pBMsg != null) && (pBMsg.guild_member != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildMemberModifyResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// On success, shows the "GuildSetUp" message before GuildManager applies the change; a
        /// reply lacking guild_info shows nothing. ShowMessage is given numeric code strings
        /// elsewhere and this key here.
        /// </summary>
        public static void OnMessageGuildModifyResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildModifyResponse pBMsg = msg.ReadPB<PBGuildModifyResponse>();
                if (pBMsg != null && pBMsg.guild_info != null)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("GuildSetUp", null);
                    Singleton<GuildManager>.GetInstance().DisposeGuildModifyResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// ret_code gate before DisposeGuildOpenBanquetResponse.
        /// </summary>
        public static void OnMessageGuildOpenBanquetResponse(ref ZenraLix.BitMemStream msg)
        {
            PBOpenBanquetResponse pBMsg = msg.ReadPB<PBOpenBanquetResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildOpenBanquetResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// On success, closes "guild_pay_panel" through CloseWindowToRollback and updates no
        /// manager. On failure the panel stays open and the code is shown.
        /// </summary>
        public static void OnMessageGuildPayoffConfirmResponse(ref ZenraLix.BitMemStream msg)
        {
            PBGuildPayoffConfirmResponse pBMsg = msg.ReadPB<PBGuildPayoffConfirmResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    GameUIManager.instance.CloseWindowToRollback("guild_pay_panel");
                }
            }
        }

        /// <summary>
        /// Payoff replies use ret_code; 1 goes to DisposeGuildPayoffResponse.
        /// </summary>
        public static void OnMessageGuildPayoffResponse(ref ZenraLix.BitMemStream msg)
        {
            PBGuildPayoffResponse pBMsg = msg.ReadPB<PBGuildPayoffResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildPayoffResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// A nested form of the apply-join rule: 4 does nothing, 1 decodes and forwards a non-null
        /// message, and any other code is shown. Unlike most MessageCode handlers, no inner field
        /// is checked before forwarding.
        /// </summary>
        public static void OnMessageGuildQuickJoinResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 4)
            {
                if (messageCode != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
                }
                else
                {
                    PBGuildQuickJoinResponse message = msg.ReadPB<PBGuildQuickJoinResponse>();
                    if (message != null)
                    {
                        Singleton<GuildManager>.GetInstance().DisposeGuildQuickJoinResponse(message);
                    }
                }
            }
        }

        /// <summary>
        /// Quit success calls DisposeGuildQuitResponse with no payload.
        /// </summary>
        public static void OnMessageGuildQuitResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildQuitResponse();
            }
        }

        /// <summary>
        /// No code check; the record is forwarded only when record_info is present.
        /// </summary>
        public static void OnMessageGuildRecordResponse(ref ZenraLix.BitMemStream msg)
        {
            PBGuildRecordResponse pBMsg = msg.ReadPB<PBGuildRecordResponse>();
            if ((pBMsg != null) && (pBMsg.record_info != null))
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildRecordResponse(pBMsg);
            }
        }

        /// <summary>
        /// Recruit-ad success calls the argument-less DisposeGuildRecruitAdResponse.
        /// </summary>
        public static void OnMessageGuildRecruitAdResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildRecruitAdResponse();
            }
        }

        /// <summary>
        /// Search results are forwarded on code 1 when guild_list is present. An empty list is
        /// still non-null and is forwarded.
        /// </summary>
        public static void OnMessageGuildSearchResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildSearchResponse pBMsg = msg.ReadPB<PBGuildSearchResponse>();
                if ((pBMsg != null) && (pBMsg.guild_list != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildSearchResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// CD-time replies: ret_code 1 forwards, and other codes are shown.
        /// </summary>
        public static void OnMessageGuildSkillCDTimeResponse(ref ZenraLix.BitMemStream msg)
        {
            PBSkillCDTimeResponse pBMsg = msg.ReadPB<PBSkillCDTimeResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildSkillCDTimeResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// On success, queues a "SkillLvUp" prompt with the AutoSkillLvUp sound before GuildManager
        /// updates. EmDonotAffectOthers and 0.8f are passed straight to
        /// AddMessagePromptByStaticString.
        /// </summary>
        public static void OnMessageGuildSkillLearnResponse(ref ZenraLix.BitMemStream msg)
        {
            PBSkillLearnResponse pBMsg = msg.ReadPB<PBSkillLearnResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<MessagePromptMgr>.GetInstance().AddMessagePromptByStaticString("SkillLvUp", "SkillLvUp", null, Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.AutoSkillLvUp), EmMessagePopType.EmDonotAffectOthers, 0.8f);
                    Singleton<GuildManager>.GetInstance().DisposeGuildSkillLearnResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// ret_code gate before DisposeGuildSkillStudyInfoResponse.
        /// </summary>
        public static void OnMessageGuildSkillStudyInfoResponse(ref ZenraLix.BitMemStream msg)
        {
            PBSkillStudyInfoResponse pBMsg = msg.ReadPB<PBSkillStudyInfoResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildSkillStudyInfoResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// ret_code gate before DisposeGuildSkillStudyResponse.
        /// </summary>
        public static void OnMessageGuildSkillStudyResponse(ref ZenraLix.BitMemStream msg)
        {
            PBSkillStudyResponse pBMsg = msg.ReadPB<PBSkillStudyResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeGuildSkillStudyResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// The reply body is not read. Success triggers SendGuildMemberListRequest, so the member
        /// list is refreshed through OnMessageGuildMemberListResponse instead of being edited
        /// locally.
        /// </summary>
        public static void OnMessageKickoutResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                SendGuildMemberListRequest();
            }
        }

        /// <summary>
        /// Leave notices go to GuildManager once decoded, without the wine check made on entry.
        /// </summary>
        public static void OnMessageLeaveDrunkeryNotice(ref ZenraLix.BitMemStream msg)
        {
            PBLeaveDrunkeryNotice pBMsg = msg.ReadPB<PBLeaveDrunkeryNotice>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildLeaveDrunkeryNotice(pBMsg);
            }
        }

        /// <summary>
        /// Forwarded on code 1 when guild_member is present.
        /// </summary>
        public static void OnMessageMemberPostChangeResponse(ref ZenraLix.BitMemStream msg)
        {
            int messageCode = Singleton<DalrotecMessageManager>.Instance.MessageCode;
            if (messageCode != 1)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(messageCode.ToString(), null);
            }
            else
            {
                PBGuildMemberPostChangeResponse pBMsg = msg.ReadPB<PBGuildMemberPostChangeResponse>();
                if ((pBMsg != null) && (pBMsg.guild_member != null))
                {
                    Singleton<GuildManager>.GetInstance().DisposeMemberPostChangeResponse(pBMsg);
                }
            }
        }

        /// <summary>
        /// After GuildManager handles the open notice, the GroupBoss tip is switched on with the
        /// same call the open-boss response uses.
        /// </summary>
        public static void OnMessageOpenGuildBossNotice(ref ZenraLix.BitMemStream msg)
        {
            PBOpenGuildBossNotice pBMsg = msg.ReadPB<PBOpenGuildBossNotice>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeOpenGuildBossNotice(pBMsg);
                Singleton<StateTipManager>.GetInstance().ChangeState(true, Common.StateTipType.GroupBoss, Common.StateTipStatus.Open, 0);
            }
        }

        public static void OnModifyCampMemberNotice(ref ZenraLix.BitMemStream msg)
        {
            PBMsgModifyCampMemberNotice pBMsg = msg.ReadPB<PBMsgModifyCampMemberNotice>();
            if (pBMsg != null)
            {
            }
        }

        /// <summary>
        /// ret_code gate; on success GuildManager runs first, then the GroupBoss tip is switched
        /// on.
        /// </summary>
        public static void OnMessageOpenGuildBossResponse(ref ZenraLix.BitMemStream msg)
        {
            PBOpenGuildBossResponse pBMsg = msg.ReadPB<PBOpenGuildBossResponse>();
            if (pBMsg != null)
            {
                if (pBMsg.ret_code != 1)
                {
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(pBMsg.ret_code.ToString(), null);
                }
                else
                {
                    Singleton<GuildManager>.GetInstance().DisposeOpenGuildBossResponse(pBMsg);
                    Singleton<StateTipManager>.GetInstance().ChangeState(true, Common.StateTipType.GroupBoss, Common.StateTipStatus.Open, 0);
                }
            }
        }

        /// <summary>
        /// Set-member notices go to OnBattleSetMemeber once decoded.
        /// </summary>
        public static void OnSetCampMemberNotice(ref ZenraLix.BitMemStream msg)
        {
            PBMsgSetCampMemberNotice pBMsg = msg.ReadPB<PBMsgSetCampMemberNotice>();
            if (pBMsg != null)
            {
                Singleton<IMBattleManager>.GetInstance().OnBattleSetMemeber(pBMsg);
            }
        }

        /// <summary>
        /// The result is checked through ShowErrorMsgIfErrorCode, which shows the code unless it is
        /// 1 or 4.
        /// </summary>
        public static void OnSignGuildBattleResponse(ref ZenraLix.BitMemStream msg)
        {
            PBMsgSignGuildBattleResponse pBMsg = msg.ReadPB<PBMsgSignGuildBattleResponse>();
            if (pBMsg != null && !MsgGuild.ShowErrorMsgIfErrorCode(pBMsg.ret_code))
            {
            }
        }

        /// <summary>
        /// Returns whether the code is a failure, and shows text for most failures. For example, 1
        /// returns false with no message, 4 returns true with no message, and 7 passes "7" to
        /// ShowMessage and returns true. Callers negate the result, so only 1 lets them continue.
        /// </summary>
        private static bool ShowErrorMsgIfErrorCode(int code)
        {
            if (code == 1)
            {
                return false;
            }
            if (code != 4)
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(code.ToString(), null);
            }
            return true;
        }

        /// <summary>
        /// Sends an empty battle-lord request; the reply arrives at OnGetBattleLordResponse.
        /// </summary>
        public static void SendGetBattleLordRequest()
        {
            PBMsgGetBattleLordRequest pBMsg = new PBMsgGetBattleLordRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBMsgGetBattleLordRequest>(ZentaRix.EDalrotecMessageId.MSG_GetBattleLord_Request, pBMsg);
        }

        /// <summary>
        /// Kicked-out notices go to DisposeBeKickoutedNotice once decoded, with no field checks.
        /// </summary>
        public static void OnMessageBeKickoutedNotice(ref ZenraLix.BitMemStream msg)
        {
            PBBeKickoutedNotice pBMsg = msg.ReadPB<PBBeKickoutedNotice>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeBeKickoutedNotice(pBMsg);
            }
        }

        /// <summary>
        /// battleId is copied into battle_id unchecked; the reply is handled by
        /// OnApplyRankResponse.
        /// </summary>
        public static void SendApplyRankRequest(ulong battleId)
        {
            PBMsgApplyRankRequest pBMsg = new PBMsgApplyRankRequest();
            pBMsg.battle_id = battleId;
            MsgSuperFather.SendToServer<ZentaRix.PBMsgApplyRankRequest>(ZentaRix.EDalrotecMessageId.MSG_ApplyRank_Request, pBMsg);
        }

        /// <summary>
        /// Sent as a report: no id registered in RegisterMessageHandler names a reply for it.
        /// </summary>
        public static void SendEnterGuildBossReport(string dungeon_id)
        {
            PBEnterGuildBossReport message = new PBEnterGuildBossReport();
            message.dungeon_id = dungeon_id;
            MsgSuperFather.SendToServer<ZentaRix.PBEnterGuildBossReport>(ZentaRix.EDalrotecMessageId.MSG_EnterGuildBoss_Report, message);
        }

        /// <summary>
        /// The empty request's reply arrives at OnMessageGuildApplicantsResponse, which needs a
        /// non-null applicants list.
        /// </summary>
        public static void SendGuildApplicantsRequest()
        {
            PBGuildApplicantsRequest pBMsg = new PBGuildApplicantsRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBGuildApplicantsRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildApplicants_Request, pBMsg);
        }

        /// <summary>
        /// Accepts at most one applicant and any number of refusals in one message, and drops ids
        /// of 0. For example, charid 0 with refusedList [5, 0, 8] sends no agreed id and refused
        /// ids 5 and 8. A null refusedList sends only the agreed id, or an empty confirm when
        /// charid is also 0.
        /// </summary>
        public static void SendGuildApplyConfirmRequest(ulong charid, List<ulong> refusedList)
        {
            PBGuildApplyConfirmRequest pBMsg = new PBGuildApplyConfirmRequest();
            if (charid > 0)
            {
                pBMsg.agreed_char_id.Add(charid);
            }
            if (refusedList != null)
            {
                for (int i = 0; i < refusedList.Count; i++)
                {
                    if (refusedList[i] > 0)
                    {
                        pBMsg.refused_char_id.Add(refusedList[i]);
                    }
                }
            }
            MsgSuperFather.SendToServer<ZentaRix.PBGuildApplyConfirmRequest>(ZentaRix.EDalrotecMessageId.MSG_Guild_InnerOpIdxStart, pBMsg);
        }

        /// <summary>
        /// The reply is handled by OnMessageGuildApplyJoinResponse, which ignores code 4.
        /// </summary>
        public static void SendGuildApplyJoinRequest(ulong guildid)
        {
            PBGuildApplyJoinRequest pBMsg = new PBGuildApplyJoinRequest();
            pBMsg.guild_id = guildid;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildApplyJoinRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildApplyJoin_Request, pBMsg);
        }

        /// <summary>
        /// Bless replies go to OnMessageGuildBlessResponse.
        /// </summary>
        public static void SendGuildBlessRequest()
        {
            PBGuildBlessRequest pBMsg = new PBGuildBlessRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBGuildBlessRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildBless_Request, pBMsg);
        }

        /// <summary>
        /// Builds and sends a boss-status request despite the method's name;
        /// OnMessageGuildBossStatusResponse takes the reply.
        /// </summary>
        public static void SendGuildBossStatusResponse()
        {
            PBMsgGuildBossStatusRequest pBMsg = new PBMsgGuildBossStatusRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBMsgGuildBossStatusRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildBossStatus_Request, pBMsg);
        }

        /// <summary>
        /// type is sent as building_type; the reply goes to OnMessageGuildBuildingLvUpResponse.
        /// </summary>
        public static void SendGuildBuildingLvUpRequest(PBEGuildingBuildingType type)
        {
            PBBuildingLvUpRequest pBMsg = new PBBuildingLvUpRequest();
            pBMsg.building_type = type;
            MsgSuperFather.SendToServer<ZentaRix.PBBuildingLvUpRequest>(ZentaRix.EDalrotecMessageId.MSG_BuildingLvUp_Request, pBMsg);
        }

        /// <summary>
        /// The reply needs no body; OnMessageGuildCancelApplyResponse acts on MessageCode alone.
        /// </summary>
        public static void SendGuildCancelApplyRequest(ulong guildid)
        {
            PBGuildCancelApplyRequest pBMsg = new PBGuildCancelApplyRequest();
            pBMsg.guild_id = guildid;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildCancelApplyRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildCancelApply_Request, pBMsg);
        }

        /// <summary>
        /// The reply is checked by ret_code in OnMessageGuildCancelDismissResponse.
        /// </summary>
        public static void SendGuildCancelDismissRequest()
        {
            PBMsgGuildCancelDismissRequest pBMsg = new PBMsgGuildCancelDismissRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBMsgGuildCancelDismissRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildCancelDismiss_Request, pBMsg);
        }

        /// <summary>
        /// Builds a new PBGuildSummary holding the name, icon id, manifesto and combat-power limit,
        /// and sends it with the currency type. The strings are copied in as given, with no length
        /// or emptiness check in this method.
        /// </summary>
        public static void SendGuildCreateRequest(PBCurrencyType type, string name, int id, string manifesto, int limit_combat_power)
        {
            PBGuildCreateRequest pBMsg = new PBGuildCreateRequest();
            pBMsg.cost_type = type;
            pBMsg.guild_info = new PBGuildSummary();
            pBMsg.guild_info.guild_name = name;
            pBMsg.guild_info.icon_id = id;
            pBMsg.guild_info.manifesto = manifesto;
            pBMsg.guild_info.limit_combat_power = limit_combat_power;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildCreateRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildCreate_Request, pBMsg);
        }

        /// <summary>
        /// guild_id is copied unchanged; the reply needs code 1 and guild_info to reach
        /// GuildManager.
        /// </summary>
        public static void SendGuildDetailRequest(ulong guild_id)
        {
            PBGuildDetailRequest pBMsg = new PBGuildDetailRequest();
            pBMsg.guild_id = guild_id;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildDetailRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildDetail_Request, pBMsg);
        }

        /// <summary>
        /// The empty request's reply is checked by ret_code in OnMessageGuildDismissResponse.
        /// </summary>
        public static void SendGuildDismissRequest()
        {
            PBMsgGuildDismissRequest pBMsg = new PBMsgGuildDismissRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBMsgGuildDismissRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildDismiss_Request, pBMsg);
        }

        /// <summary>
        /// type and count are copied unchanged; count is not checked for zero or negative values
        /// here.
        /// </summary>
        public static void SendGuildDonateRequest(PBEGuildDonateType type, int count)
        {
            PBGuildDonateRequest pBMsg = new PBGuildDonateRequest();
            pBMsg.type = type;
            pBMsg.count = count;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildDonateRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildDonate_Request, pBMsg);
        }

        /// <summary>
        /// wine_type is copied as given; the reply goes to OnMessageGuildDrinkResponse.
        /// </summary>
        public static void SendGuildDrinkRequest(int wine_type)
        {
            PBDrinkRequest pBMsg = new PBDrinkRequest();
            pBMsg.wine_type = wine_type;
            MsgSuperFather.SendToServer<ZentaRix.PBDrinkRequest>(ZentaRix.EDalrotecMessageId.MSG_Drink_Request, pBMsg);
        }

        /// <summary>
        /// On success, the reply's handler does nothing beyond reading it; only failures show a
        /// message.
        /// </summary>
        public static void SendGuildInviteRequest(ulong char_id)
        {
            PBGuildInviteRequest pBMsg = new PBGuildInviteRequest();
            pBMsg.char_id = char_id;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildInviteRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildInvite_Request, pBMsg);
        }

        /// <summary>
        /// The reply is forwarded only when it has both my_info and new_leader.
        /// </summary>
        public static void SendGuildLeaderChangeRequest(ulong new_leader_id)
        {
            PBGuildLeaderChangeRequest pBMsg = new PBGuildLeaderChangeRequest();
            pBMsg.new_leader_id = new_leader_id;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildLeaderChangeRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildLeaderChange_Request, pBMsg);
        }

        /// <summary>
        /// Level-up takes no parameters and sends a PBEmpty body.
        /// </summary>
        public static void SendGuildLevelupRequest()
        {
            PBEmpty pBMsg = new PBEmpty();
            MsgSuperFather.SendToServer<ZentaRix.PBEmpty>(ZentaRix.EDalrotecMessageId.MSG_GuildLevelup_Request, pBMsg);
        }

        /// <summary>
        /// char_id is copied as given; a successful reply posts the help-teleport chat line.
        /// </summary>
        public static void SendGuildMemberHelpTelportRequest(ulong char_id)
        {
            PBMsgGuildMemberHelpTelportRequest pBMsg = new PBMsgGuildMemberHelpTelportRequest();
            pBMsg.char_id = char_id;
            MsgSuperFather.SendToServer<ZentaRix.PBMsgGuildMemberHelpTelportRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildMemberHelpTelport_Request, pBMsg);
        }

        /// <summary>
        /// The request has no fields set; a successful reply posts the "HelpClanRevenge" chat line.
        /// </summary>
        public static void SendGuildMemberKillRequest()
        {
            PBMsgGuildMemberKillRequest pBMsg = new PBMsgGuildMemberKillRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBMsgGuildMemberKillRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildMemberKill_Request, pBMsg);
        }

        /// <summary>
        /// Also called by OnMessageKickoutResponse after a successful kick-out.
        /// </summary>
        public static void SendGuildMemberListRequest()
        {
            PBEmpty pBMsg = new PBEmpty();
            MsgSuperFather.SendToServer<ZentaRix.PBEmpty>(ZentaRix.EDalrotecMessageId.MSG_GuildMemberList_Request, pBMsg);
        }

        /// <summary>
        /// A null list sends nothing, and null entries are skipped, so [a, null, b] sends a and b.
        /// An empty list sends a request with no members.
        /// </summary>
        public static void SendGuildMemberModifyRequest(List<PBGuildMember> list)
        {
            if (list != null)
            {
                PBGuildMemberModifyRequest pBMsg = new PBGuildMemberModifyRequest();
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i] != null)
                    {
                        pBMsg.guild_member.Add(list[i]);
                    }
                }
                MsgSuperFather.SendToServer<ZentaRix.PBGuildMemberModifyRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildMemberModify_Request, pBMsg);
            }
        }

        /// <summary>
        /// The full-settings overload sets the name and manifesto only when they are non-empty, so
        /// null or "" leaves them at the request's defaults. Limit type, combat power, icon and
        /// level are always written, so a level of 0 is sent as 0. It also makes sure
        /// guild_info.detail exists, which the other overloads do not.
        /// </summary>
        public static void SendGuildModifyRequest(string name, string info, PBEGuildJointLimitType type, int guild_power, int iconID, int level)
        {
            PBGuildModifyRequest pBMsg = new PBGuildModifyRequest();
            // The null check keeps any summary the request already holds; otherwise a new one is
            // attached before fields are written.
            if (pBMsg.guild_info == null)
            {
                pBMsg.guild_info = new PBGuildSummary();
            }
            if (pBMsg.guild_info.detail == null)
            {
                pBMsg.guild_info.detail = new PBGuildDetail();
            }
            if (!string.IsNullOrEmpty(name))
            {
                pBMsg.guild_info.guild_name = name;
            }
            if (!string.IsNullOrEmpty(info))
            {
                pBMsg.guild_info.manifesto = info;
            }
            pBMsg.guild_info.limit_type = type;
            pBMsg.guild_info.limit_combat_power = guild_power;
            pBMsg.guild_info.icon_id = iconID;
            pBMsg.guild_info.limit_level = level;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildModifyRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildModify_Request, pBMsg);
        }

        /// <summary>
        /// The manifesto-only overload assigns manifesto even when it is null or empty, unlike the
        /// full-settings overload.
        /// </summary>
        public static void SendGuildModifyRequest(string manifesto)
        {
            PBGuildModifyRequest pBMsg = new PBGuildModifyRequest();
            if (pBMsg.guild_info == null)
            {
                pBMsg.guild_info = new PBGuildSummary();
            }
            pBMsg.guild_info.manifesto = manifesto;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildModifyRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildModify_Request, pBMsg);
        }

        /// <summary>
        /// Sets the direct-join list, the VIP level for direct joining and the combat-power limit
        /// together; other summary fields are left at the request's defaults.
        /// </summary>
        public static void SendGuildModifyRequest(List<PBEGuildDirectJoin> JionTypeList, int vip_level, int power)
        {
            PBGuildModifyRequest pBMsg = new PBGuildModifyRequest();
            if (pBMsg.guild_info == null)
            {
                pBMsg.guild_info = new PBGuildSummary();
            }
            pBMsg.guild_info.direct_limit = JionTypeList;
            pBMsg.guild_info.direct_vip_level = vip_level;
            pBMsg.guild_info.limit_combat_power = power;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildModifyRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildModify_Request, pBMsg);
        }

        /// <summary>
        /// Only limit_combat_power is written. All four overloads share MSG_GuildModify_Request and
        /// the reply handler OnMessageGuildModifyResponse.
        /// </summary>
        public static void SendGuildModifyRequest(int limit_combat_power)
        {
            PBGuildModifyRequest pBMsg = new PBGuildModifyRequest();
            if (pBMsg.guild_info == null)
            {
                pBMsg.guild_info = new PBGuildSummary();
            }
            pBMsg.guild_info.limit_combat_power = limit_combat_power;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildModifyRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildModify_Request, pBMsg);
        }

        /// <summary>
        /// Sends an empty banquet-open request; the reply is handled by
        /// OnMessageGuildOpenBanquetResponse.
        /// </summary>
        public static void SendGuildOpenBanquetRequest()
        {
            PBOpenBanquetRequest pBMsg = new PBOpenBanquetRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBOpenBanquetRequest>(ZentaRix.EDalrotecMessageId.MSG_OpenBanquet_Request, pBMsg);
        }

        /// <summary>
        /// This int overload sends a PBMakeWineRequest under MSG_MakeWine_Request, so its reply
        /// goes to OnMessageGuildMakeWineResponse, not to the banquet handler.
        /// </summary>
        public static void SendGuildOpenBanquetRequest(int type)
        {
            PBMakeWineRequest pBMsg = new PBMakeWineRequest();
            pBMsg.type = type;
            MsgSuperFather.SendToServer<ZentaRix.PBMakeWineRequest>(ZentaRix.EDalrotecMessageId.MSG_MakeWine_Request, pBMsg);
        }

        /// <summary>
        /// A successful reply to this payoff confirmation closes the "guild_pay_panel" window.
        /// </summary>
        public static void SendGuildPayoffConfirmRequest(PBEGuildPayoffType type)
        {
            PBGuildPayoffConfirmRequest pBMsg = new PBGuildPayoffConfirmRequest();
            pBMsg.payoff_type = type;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildPayoffConfirmRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildPayoffConfirm_Request, pBMsg);
        }

        /// <summary>
        /// The reply is handled by OnMessageGuildPayoffResponse.
        /// </summary>
        public static void SendGuildPayoffRequest()
        {
            PBGuildPayoffRequest pBMsg = new PBGuildPayoffRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBGuildPayoffRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildPayoff_Request, pBMsg);
        }

        /// <summary>
        /// Sends a PBEmpty body; the reply handler ignores code 4 and forwards any decoded message
        /// on 1.
        /// </summary>
        public static void SendGuildQuickJoinRequest()
        {
            PBEmpty pBMsg = new PBEmpty();
            MsgSuperFather.SendToServer<ZentaRix.PBEmpty>(ZentaRix.EDalrotecMessageId.MSG_GuildQuickJoin_Request, pBMsg);
        }

        /// <summary>
        /// On success, the quit reply calls DisposeGuildQuitResponse.
        /// </summary>
        public static void SendGuildQuitRequest()
        {
            PBEmpty pBMsg = new PBEmpty();
            MsgSuperFather.SendToServer<ZentaRix.PBEmpty>(ZentaRix.EDalrotecMessageId.MSG_GuildQuit_Request, pBMsg);
        }

        /// <summary>
        /// list must not be null, because the loop reads list.Count with no check. Each entry is
        /// copied into record_type in order, and operator_type takes type.
        /// </summary>
        public static void SendGuildRecordRequest(List<PBEGuildDailyRecordType> list, int type)
        {
            PBGuildRecordRequest pBMsg = new PBGuildRecordRequest();
            pBMsg.operator_type = type;
            for (int i = 0; i < list.Count; i++)
            {
                pBMsg.record_type.Add(list[i]);
            }
            MsgSuperFather.SendToServer<ZentaRix.PBGuildRecordRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildRecord_Request, pBMsg);
        }

        /// <summary>
        /// description is copied unchecked; a reply with code 1 calls
        /// DisposeGuildRecruitAdResponse.
        /// </summary>
        public static void SendGuildRecruitAdRequest(string description)
        {
            PBGuildRecruitAdRequest pBMsg = new PBGuildRecruitAdRequest();
            pBMsg.description = description;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildRecruitAdRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildRecruitAd_Request, pBMsg);
        }

        /// <summary>
        /// Both parameters are optional, so SendGuildSearchRequest() sends guild_id 0 and same_city
        /// false.
        /// </summary>
        public static void SendGuildSearchRequest(ulong guild_id = 0, bool same_city = false)
        {
            PBGuildSearchRequest pBMsg = new PBGuildSearchRequest();
            pBMsg.guild_id = guild_id;
            pBMsg.same_city = same_city;
            MsgSuperFather.SendToServer<ZentaRix.PBGuildSearchRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildSearch_Request, pBMsg);
        }

        /// <summary>
        /// secial_id is passed through under that field name; the reply goes to
        /// OnMessageGuildSkillCDTimeResponse.
        /// </summary>
        public static void SendGuildSkillCDTimeRequest(int secial_id)
        {
            PBSkillCDTimeRequest pBMsg = new PBSkillCDTimeRequest();
            pBMsg.secial_id = secial_id;
            MsgSuperFather.SendToServer<ZentaRix.PBSkillCDTimeRequest>(ZentaRix.EDalrotecMessageId.MSG_SkillCDTime_Request, pBMsg);
        }

        /// <summary>
        /// The reply is handled by SendGuildSkillInfoResponse, the registered handler for
        /// MSG_GuildSkillInfo_Response.
        /// </summary>
        public static void SendGuildSkillInfoRequest()
        {
            PBGuildSkillInfoRequest pBMsg = new PBGuildSkillInfoRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBGuildSkillInfoRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildSkillInfo_Request, pBMsg);
        }

        /// <summary>
        /// This is a handler despite its name. It checks no result code and forwards any decoded
        /// message to DisposeGuildSkillInfoResponse.
        /// </summary>
        public static void SendGuildSkillInfoResponse(ref ZenraLix.BitMemStream msg)
        {
            PBGuildSkillInfoResponse pBMsg = msg.ReadPB<PBGuildSkillInfoResponse>();
            if (pBMsg != null)
            {
                Singleton<GuildManager>.GetInstance().DisposeGuildSkillInfoResponse(pBMsg);
            }
        }

        /// <summary>
        /// A successful reply shows the SkillLvUp prompt before GuildManager updates.
        /// </summary>
        public static void SendGuildSkillLearnRequest(int secial_id)
        {
            PBSkillLearnRequest pBMsg = new PBSkillLearnRequest();
            pBMsg.secial_id = secial_id;
            MsgSuperFather.SendToServer<ZentaRix.PBSkillLearnRequest>(ZentaRix.EDalrotecMessageId.MSG_SkillLearn_Request, pBMsg);
        }

        /// <summary>
        /// The reply's ret_code is checked in OnMessageGuildSkillStudyInfoResponse.
        /// </summary>
        public static void SendGuildSkillStudyInfoRequest()
        {
            PBSkillStudyInfoRequest pBMsg = new PBSkillStudyInfoRequest();
            MsgSuperFather.SendToServer<ZentaRix.PBSkillStudyInfoRequest>(ZentaRix.EDalrotecMessageId.MSG_SkillStudyInfo_Request, pBMsg);
        }

        /// <summary>
        /// The reply is handled by OnMessageGuildSkillStudyResponse through its ret_code.
        /// </summary>
        public static void SendGuildSkillStudyRequest(int secial_id)
        {
            PBSkillStudyRequest pBMsg = new PBSkillStudyRequest();
            pBMsg.secial_id = secial_id;
            MsgSuperFather.SendToServer<ZentaRix.PBSkillStudyRequest>(ZentaRix.EDalrotecMessageId.MSG_SkillStudy_Request, pBMsg);
        }

        /// <summary>
        /// The reply arrives at OnJoinBattle and reaches IMBattleManager only on ret_code 1.
        /// </summary>
        public static void SendJoinBattle(ulong battleid)
        {
            PBMsgJoinIMBattleRequest pBMsg = new PBMsgJoinIMBattleRequest();
            pBMsg.battle_id = battleid;
            MsgSuperFather.SendToServer<ZentaRix.PBMsgJoinIMBattleRequest>(ZentaRix.EDalrotecMessageId.MSG_JoinIMBattle_Request, pBMsg);
        }

        /// <summary>
        /// A null list sends nothing, and zero ids are dropped, so [0, 42, 0] sends only 42. A list
        /// of only zeros still sends a request with no ids. A successful reply triggers a fresh
        /// member-list request.
        /// </summary>
        public static void SendKickoutRequest(List<ulong> charid)
        {
            PBGuildKickoutRequest pBMsg = new PBGuildKickoutRequest();
            if (charid != null)
            {
                for (int i = 0; i < charid.Count; i++)
                {
                    if (charid[i] > 0)
                    {
                        pBMsg.char_id.Add(charid[i]);
                    }
                }
                MsgSuperFather.SendToServer<ZentaRix.PBGuildKickoutRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildKickout_Request, pBMsg);
            }
        }

        /// <summary>
        /// Unlike kick-out, ids are not filtered, so a 0 in list is sent as is. A null list sends
        /// nothing, and every listed member is given the same post.
        /// </summary>
        public static void SendMemberPostChangeRequest(List<ulong> list, PBEGuildMemberPost post)
        {
            if (list != null)
            {
                PBGuildMemberPostChangeRequest message = new PBGuildMemberPostChangeRequest();
                for (int i = 0; i < list.Count; i++)
                {
                    message.member_char_id.Add(list[i]);
                }
                message.post = post;
                MsgSuperFather.SendToServer<ZentaRix.PBGuildMemberPostChangeRequest>(ZentaRix.EDalrotecMessageId.MSG_GuildMemberPostChange_Request, message);
            }
        }

        /// <summary>
        /// dungeon_id is copied as given; a successful reply switches the GroupBoss tip on.
        /// </summary>
        public static void SendOpenGuildBossRequest(string dungeon_id)
        {
            PBOpenGuildBossRequest message = new PBOpenGuildBossRequest();
            message.dungeon_id = dungeon_id;
            MsgSuperFather.SendToServer<ZentaRix.PBOpenGuildBossRequest>(ZentaRix.EDalrotecMessageId.MSG_OpenGuildBoss_Request, message);
        }

        /// <summary>
        /// mCost goes to apply_cost and battleid to battle_id; the reply is checked through
        /// ShowErrorMsgIfErrorCode.
        /// </summary>
        public static void SendSignGuildBattleRequest(int mCost, ulong battleid)
        {
            PBMsgSignGuildBattleRequest pBMsg = new PBMsgSignGuildBattleRequest();
            pBMsg.apply_cost = mCost;
            pBMsg.battle_id = battleid;
            MsgSuperFather.SendToServer<ZentaRix.PBMsgSignGuildBattleRequest>(ZentaRix.EDalrotecMessageId.MSG_SignGuildBattle_Request, pBMsg);
        }
    }
}
