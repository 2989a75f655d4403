/*
 * Turns guild server replies into client state, and builds the guild requests the client sends.
 * RegisterMessageHandler binds each named text message or protobuf id to a static reader here.
 * That reader either parses fields itself or passes the stream on to the building, meet, battle or
 * group manager. Parsed results land in the GroupManager singleton's lists, counters and role
 * flags, and are then shown through ClientEvents, MessageCodeMgr keys or the bulletin panel. Text
 * requests all reuse MsgClient.mOutMsg in the order Reset, name header, fields, push. Create, join
 * and member-list replies send the protobuf member request, whose reply rebuilds the member list.
 */
using System;
using ZentaRix;
using UnityEngine;
using T3GameClient;
using ZenraLix;
using System.Collections.Generic;

namespace LorvoNor
{
    /// <summary>
    /// Routes the guild server's replies (named text messages and protobuf Dalrotec messages) into
    /// GroupManager and the related managers, and builds the outgoing guild requests. Every reader
    /// here must pull fields in exactly the order and width the server writes them, because each
    /// Serial call moves the stream on.
    /// </summary>
    class MsgGroup : MsgSuperFather
    {
        /// <summary>
        /// Callback shape for the skill-table reply. ImpulseGetSkillTableInfo calls it once per
        /// message, passing the first uint read, the first int read and two lists it has just
        /// built.
        /// </summary>
        public delegate void ReciveIUSkills(uint guildLevel, int title, List<uint> openSkill, List<uint> learnSkill);
        /// <summary>
        /// Callback shape for the opened-skill reply. The list passed in is created fresh for each
        /// message, so a listener can keep it and a later reply will not change it.
        /// </summary>
        public delegate void ReciveIUOpenSkills(List<uint> openSkill);

        /// <summary>
        /// Static listener slot for the skill table. While it is null the reply is still read in
        /// full and its lists are dropped. Assigning with = replaces any listener already set,
        /// while += adds one.
        /// </summary>
        public static ReciveIUSkills mOnReciveIUSkills=null;
        /// <summary>
        /// Listener slot for the opened-skill list. ImpulseToOpenSkillIU checks it for null before
        /// calling.
        /// </summary>
        public static ReciveIUOpenSkills mOnReciveIUOpenSkills;

        /// <summary>
        /// Each server message name or Dalrotec id maps to one handler. SEND_CHAT_MSG is bound to the
        /// invite and open-skill notices, not to chat text.
        /// </summary>
        override public void RegisterMessageHandler()
        {
            // Each handler registered below either reads its payload field by field or hands the
            // stream unread to a manager that owns that layout.
            AddMessageHandler("IMMORTAL_UNION:SEND_IU_MEMBERS",ImpulseGetIuMembers);
            AddMessageHandler("IMMORTAL_UNION:SEND_IU_INFO", ImpulseGetIuInfo);
            AddMessageHandler("IMMORTAL_UNION:SEND_IU_LIST", ImpulseGetIuList);
            AddMessageHandler("IMMORTAL_UNION:SEND_IU_STATUS", ImpulseGetIuStatus);
            AddMessageHandler("IMMORTAL_UNION:SEND_IU_ACT_STATUS", ImpulseGetIuActStatus);
            AddMessageHandler("IMMORTAL_UNION:SEND_APPLIED_PLAYERS", ImpulseGetIuApplyPlayers);
            // The battle message begins with a one-byte sub-code. ImpulseIMBattles reads that
            // byte, and the chosen IMBattleManager reader takes the rest.
            AddMessageHandler("IMBATTLE:SET_BATTLE", ImpulseIMBattles);
            AddMessageHandler("IMMORTAL_UNION:SEND_SKILL_OPENED_LEARNED", ImpulseToLearnSkillIU);
            AddMessageHandler("IMMORTAL_UNION:SEND_SKILL_TABLE_INFO",ImpulseGetSkillTableInfo);
            AddMessageHandler("IMMORTAL_UNION:SEND_DONATE_RESULT", ImpulseToDonateIU);
            AddMessageHandler("IMMORTAL_UNION:SEND_SKILL_LIST_OPENED", ImpulseToOpenSkillIU);
            AddMessageHandler("IMMORTAL_UNION:UPDATE_INFO_IU", ImpulseSendUpdateInfoIU);
            AddMessageHandler("IMMORTAL_UNION:UPDATE_PERSON_INFO_IU", ImpulseGetOnlineIuStatus);
            AddMessageHandler("IMMORTAL_UNION:SEND_REMOVE_JOIN", ImpulseGetRomveJoINCd);
            AddMessageHandler("IMMORTAL_UNION:SEND_CHAT_MSG", ImpulseSendInviteMsg);
            AddMessageHandler("IMMORTAL_UNION:RECEIVE_BUILD_INFO", ImpulseReceiveBuildInfoMsg);
            AddMessageHandler("IMMORTAL_UNION:RECEIVE_LEVELUP_BUILD", ImpulseReceiveLevelUpInfoMsg);
            AddMessageHandler("IMMORTAL_UNION:RECEIVE_KILL_BUILD_CD", ImpulseReceiKillBuildCdMsg);
            AddMessageHandler("IMMORTAL_UNION:CHANGE_CAPITAL_PERSON", ImpulseOnChangeCapitalPerson);           
            AddMessageHandler("IMMORTAL_UNION:PK_LIMIT_CHANGED", ImplusePkLimitChanged);
            AddMessageHandler("IMMORTAL_UNION:SEL_RWD",ImpulseOnGuildSelectRewardAns);
            AddMessageHandler("IMMORTAL_UNION:CHANGE_LOTTERY_TIMES", ImpulseOnChangeLotteryTimes);

            // The paged list, meet button and meet count replies are forwarded without reading, so
            // GroupManager and GroupMeetManager each parse these payloads from the start.
            AddMessageHandler("IMMORTAL_UNION:SEND_IU_LIST_PAGE", ImpulseOnGroupListReceive);
            AddMessageHandler("IMMORTAL_UNION:FLUSH_ENTER_BUTTON", ImpulseFlushMeetButton);
            AddMessageHandler("IMMORTAL_UNION:RECEIEVE_MEET_TIMES", ImpulseOnReceiveMeetTimes);
            AddMessageHandler("IMMORTAL_UNION:CHANGE_GROUP_CAPITAL", ImpulseGroupCapticalChanged);

            // Protobuf replies are keyed by Dalrotec id, not by name. Their handlers decode the
            // whole message with ReadPB instead of making one Serial call per field.
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ImmortalMembersInfo_Response, OnLoadIUMemberInfo);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ImStore_Operate_Record, OnMsgItemOperateRecordList);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ImStore_Giveout_Response, OnMsgImmortalStoreGiveOutResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_ImStore_Item_List, OnMsgImmortalStoreItemInfo);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_RankInfo_Response, OnMsgIUBtlRankResponse);
            AddDalrotecMessageHandler(EDalrotecMessageId.MSG_SPImBat_EndInfo_Notice, OnMsgIUBtlEndNotice);
        }

        /// <summary>
        /// Forwards the stream unread, so GroupManager.GroupCapticalChanged consumes the whole
        /// payload. This path is separate from ImpulseOnChangeCapitalPerson, which reads a single
        /// int here.
        /// </summary>
        public static void ImpulseGroupCapticalChanged(ref BitMemStream impluse)
        {
            GroupManager.GetInstance().GroupCapticalChanged(ref impluse);
        }

        /// <summary>
        /// PK-limit changes go straight to GroupManager. Reading any field here first would shift
        /// every field that GroupManager reads after it.
        /// </summary>
        public static void ImplusePkLimitChanged(ref BitMemStream bms)
        {
            GroupManager.GetInstance().OnGroupPkLimitChanged(ref bms);
        }

        /// <summary>
        /// The meet count belongs to GroupMeetManager, which reads the payload from its first byte.
        /// </summary>
        public static void ImpulseOnReceiveMeetTimes(ref BitMemStream bms)
        {
            GroupMeetManager.GetInstance().OnReceiveMeetTimes(ref bms);
        }

        /// <summary>
        /// GroupManager parses a page of the group list. The getPre, getNext and
        /// getCurrentPageGroupList senders below each carry a byte page index.
        /// </summary>
        public static void ImpulseOnGroupListReceive(ref BitMemStream impluse)
        {
            GroupManager.GetInstance().OnReceiveGroupPageInfo(ref impluse);
        }
        /// <summary>
        /// The meet button refresh is parsed entirely by GroupMeetManager.
        /// </summary>
        public static void ImpulseFlushMeetButton(ref BitMemStream impulse)
        {
            GroupMeetManager.GetInstance().FlushMeetButton(ref impulse);
        }
        /// <summary>
        /// The building cooldown, level-up and info replies each go to their own
        /// GroupBuildingManager reader, with the stream still at the start of the payload.
        /// </summary>
        public static void ImpulseReceiKillBuildCdMsg(ref BitMemStream impulse)
        {
            GroupBuildingManager.GetInstance().ReceiKillBuildCd(ref impulse);
        }
        public static void ImpulseReceiveLevelUpInfoMsg(ref BitMemStream impulse)
        {
            GroupBuildingManager.GetInstance().ReceiveLevelUpBuild(ref impulse);
        }
        public static void ImpulseReceiveBuildInfoMsg(ref BitMemStream impulse)
        {
            GroupBuildingManager.GetInstance().ReceiveBuildInfo(ref impulse);
        }
        /// <summary>
        /// All four fields are read in a fixed order before the switch, whatever the type. That
        /// keeps the stream position the same whichever branch runs.
        /// </summary>
        public static void ImpulseSendInviteMsg(ref BitMemStream impluse)
        {
            uint msgType = 0;            
            ulong param1 = 0;
            string param2 = string.Empty;
            uint skillId = 0;

            // Read order is: uint type, 64-bit id, Unicode string, uint skill id.
            impluse.Serial(ref msgType);
            impluse.SerialUInt64(ref param1);
            impluse.SerialUnicodeString(ref param2);
            impluse.Serial(ref skillId);

            // Type 0 passes the id and the string to the invite notice. Type 1 passes only the
            // skill id, so type 1 with skill 7 calls sendOpenSkillMsg(7). Any other type is read
            // and ignored.
            switch(msgType)
            {
                case 0:
                    GroupManager.GetInstance().sendInviteMsg(param1, param2);
                    break;
                case 1:
                    GroupManager.GetInstance().sendOpenSkillMsg(skillId);
                    break;
                default:
                    break;
            }        
        }
        /// <summary>
        /// Reads two booleans in order. Only the first one reaches GroupManager, through SetHasIU.
        /// </summary>
        public static void ImpulseGetOnlineIuStatus(ref BitMemStream impluse)
        {
            bool hasIu = false;
            impluse.Serial(ref hasIu);
            bool isleader = false;
            impluse.Serial(ref isleader);

            GroupManager.GetInstance().SetHasIU(hasIu);
        }
        /// <summary>
        /// Three ints, read in the order cd, guild id, total cd, are passed unchanged to
        /// checkToRemoveJoInCd in the same order.
        /// </summary>
        public static void ImpulseGetRomveJoINCd(ref BitMemStream impluse)
        {
            int cd = 0;
            int guildId = 0;
            int totalCd = 0;

            impluse.Serial(ref cd);
            impluse.Serial(ref guildId);
            impluse.Serial(ref totalCd);

            GroupManager.GetInstance().checkToRemoveJoInCd(cd,guildId,totalCd);
        }
        /// <summary>
        /// Donation info is parsed only while mGroupInfo exists. When it is null the payload stays
        /// unread and no grade-change event is queued.
        /// </summary>
        public static void ImpulseSendUpdateInfoIU(ref BitMemStream impluse)
        {
            if(GroupManager.GetInstance().mGroupInfo!=null)
            {
                // GroupInfo reads its own fields. GEGROUPGRADECHANGE is queued only after that, so
                // listeners see the updated values.
                GroupManager.GetInstance().mGroupInfo.OnDonateInfoChanged(ref impluse);
                ClientEvent groupAct = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEGROUPGRADECHANGE);
            }
        }
        /// <summary>
        /// The payload is a uint count followed by that many uint skill ids. For example, 3, 101,
        /// 102, 103 gives a list of three ids. A count of zero still delivers an empty list.
        /// </summary>
        public static void ImpulseToOpenSkillIU(ref BitMemStream impluse)
        {
            uint opSkillListCount = 0;
            impluse.Serial(ref opSkillListCount);
            List<uint> openSkill = new List<uint>();
            for (int i = 0; i < opSkillListCount; i++)
            {
                uint skillId = 0;
                impluse.Serial(ref skillId);
                openSkill.Add(skillId);
            }
            // The list is built even when no listener is set, so the stream is consumed in full
            // either way.
            if(mOnReciveIUOpenSkills!=null)
            {
                mOnReciveIUOpenSkills(openSkill);
            }
        }
        public static void ImpulseToDonateIU(ref BitMemStream impluse)
        {
            int result = 0;
            impluse.Serial(ref result);
        }
        /// <summary>
        /// Reads the result, skill id and level as three ints and attaches them in that order as
        /// parameters of GELearnGroupSkillAns.
        /// </summary>
        public static void ImpulseToLearnSkillIU(ref BitMemStream impluse)
        {
            int result = 0;
            impluse.Serial(ref result);
            int skillIdLearned = 0;
            impluse.Serial(ref skillIdLearned);
            int learnLv = 0;
            impluse.Serial(ref learnLv);
            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GELearnGroupSkillAns);
            // AddEvent can return null. Parameters are attached only when an event came back, but
            // the three reads above have already run in both cases.
            if (evt != null)
            {
                evt.SetID(Common.GameEventID.GELearnGroupSkillAns);
                evt.AddParameter(result);
                evt.AddParameter(skillIdLearned);
                evt.AddParameter(learnLv);
            }
        }
        /// <summary>
        /// Layout: uint title, int capital, int open count and that many uint ids, then int learn
        /// count and that many uint ids. With counts 2 and 1 the stream holds title, capital, 2, a,
        /// b, 1, c.
        /// </summary>
        public static void ImpulseGetSkillTableInfo(ref BitMemStream impluse)
        {
            uint iTitle = 0;
            impluse.Serial(ref iTitle);
            int capitalOnce = 0;
            impluse.Serial(ref capitalOnce);
            // The counts are signed ints. A count of zero or below runs its loop no times and
            // yields an empty list.
            int skillOpenCount = 0;
            impluse.Serial(ref skillOpenCount);
            List<uint> openSkill = new List<uint>();
            for (int i = 0; i < skillOpenCount; i++)
            {
                uint skillId = 0;
                impluse.Serial(ref skillId);
                openSkill.Add(skillId);
            }

            int skillLearnCount = 0;
            impluse.Serial(ref skillLearnCount);
            List<uint> learnSkill = new List<uint>();
            for (int i = 0; i < skillLearnCount; i++)
            {
                uint skillId = 0;
                impluse.Serial(ref skillId);
                learnSkill.Add(skillId);
            }

            // iTitle and capitalOnce go to the delegate as its first and second arguments, in the
            // order they were read.
            if(mOnReciveIUSkills!=null)
            {
                mOnReciveIUSkills(iTitle, capitalOnce, openSkill, learnSkill);
            }
        }

        /// <summary>
        /// Rebuilds the pending-application list from scratch. It clears the list, then adds one
        /// ApproveMemberInfo per counted entry, and each entry reads its own fields from the
        /// stream.
        /// </summary>
        public static void ImpulseGetIuApplyPlayers(ref BitMemStream impluse)
        {
            uint playerCount = 0;
            impluse.Serial(ref playerCount);

            // Clearing first means a count of zero leaves an empty list, not the entries from
            // before.
            GroupManager.GetInstance().mApproveMemberList.Clear();
            for(uint i = 0;i < playerCount;i++)
            {
                ApproveMemberInfo memberInfo = new ApproveMemberInfo();
                memberInfo.SerialInfo(ref impluse);
                GroupManager.GetInstance().mApproveMemberList.Add(memberInfo);
            }

            // Two events follow the rebuild: GEFlushApplyList for the list itself and
            // GEAPPROVECOUNTCHANGED for the pending count.
            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEFlushApplyList);
            ClientEvent evt2 = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEAPPROVECOUNTCHANGED);
        }

        /// <summary>
        /// Reads a uint result code, the member id, the operation id and a signed 64-bit parameter.
        /// Only the result code picks the branch, and each branch uses at most one of the other
        /// three values.
        /// </summary>
        public static void ImpulseGetIuActStatus(ref BitMemStream impluse)
        {
            uint result = 0;
            ulong memberId = 0;
            ulong operationId = 0;
            long param = 0;
            impluse.Serial(ref result);
            impluse.SerialUInt64(ref memberId);
            impluse.SerialUInt64(ref operationId);
            impluse.Serial(ref param);

            // evt holds the last event a branch queued. Branches that queue two events overwrite
            // it with the second.
            ClientEvent evt = null;
            switch (result)
            {
                // Application sent: the member id goes out as a string parameter and the applied
                // counter goes up by one. Case 17 undoes this.
                case 6:
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEApplyForGroupStateChange);
                    if(evt!=null)
                    {
                        evt.SetID(Common.GameEventID.GEApplyForGroupStateChange);
                        evt.AddParameter(memberId.ToString());
                    }
                    Common.MessageCodeMgr.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUApplyForSuc"), string.Empty);
                    // ImpulseGetIuList also zeroes this counter and recounts it when a full group
                    // list arrives. Until that happens, this increment keeps the count current.
                    GroupManager.GetInstance().mHadApplyTotalCount++;
                    break;
                // Most failure codes only put a text on MsgPanelManager and open
                // bulletin_board_panel, and leave GroupManager state untouched.
                case 30:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("group_name_too_short");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 4://解散帮派成功             
                    // Disband resets GroupManager through Clear, then explicitly zeroes the
                    // applied counter and drops the has-group flag.
                    GroupManager.GetInstance().Clear();
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("xianmeng_disband_success");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    GroupManager.GetInstance().mHadApplyTotalCount = 0;
                    GroupManager.GetInstance().SetHasIU(false);
                    break;
                case 12://当帮内成员被移除时，组成员需要重新获取组成员信息
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEFireOutSuccess);
                    break;
                case 31://帮主移交成功
                    break;
                case 15:
                    // Losing leadership clears the leader flag and empties the pending
                    // applications kept for this player.
                    GroupManager.GetInstance().mIsLeader = false;
                    GroupManager.GetInstance().mApproveMemberList.Clear();
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEHandToOther);
                    break;
                case 17://取消申请加入帮派成功
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GECancelForJoinSuccess);
                    if(evt!=null)
                    {
                        evt.SetID(Common.GameEventID.GECancelForJoinSuccess);
                        evt.AddParameter(memberId.ToString());
                    }
                    // Undoes the increment from case 6. No lower bound is applied here.
                    GroupManager.GetInstance().mHadApplyTotalCount--;
                    break;
                case 2://帮派处决成功,恢复到没有帮派的状态
                    // Unlike case 4, this branch does not call Clear. It empties the member list
                    // and swaps in a fresh GroupInfo, so later null checks on mGroupInfo still
                    // pass.
                    GroupManager.GetInstance().mAllMemberList.Clear();
                    GroupManager.GetInstance().mGroupInfo = new GroupInfo();
                    GroupManager.GetInstance().SetHasIU(false);
                    break;
                case 0://通过另外一个玩家的申请
                    // Cases 0 and 10 share this body. The handled applicant, found by operationId,
                    // leaves the pending list. GEApproveStatusChanged carries that id as a string,
                    // then GEAPPROVECOUNTCHANGED follows.
                    GroupManager.GetInstance().removeApproveMember(operationId);
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEApproveStatusChanged);
                    if(evt!=null)
                    {
                        evt.SetID(Common.GameEventID.GEApproveStatusChanged);
                        evt.AddParameter(operationId.ToString());
                    }
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEAPPROVECOUNTCHANGED);
                    break;
                case 21://帮派名有非法字符，创建帮派失败
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("illegal_group_name");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 19://玩家等级不足，不能创建帮派
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("create_group_level_not_enouth");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 20://金币不足，创建帮派失败
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("create_group_money_not_enough");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 22://告诉玩家创建帮派成功
                    // The creator is flagged as having a group and as leader, then the protobuf
                    // member request goes out. Its reply rebuilds the member list in
                    // OnLoadIUMemberInfo.
                    GroupManager.GetInstance().SetHasIU(true);
                    GroupManager.GetInstance().mIsLeader = true;
                    ClientCommon.Log("true here-------------------------------------------1");
                    GetIuMembers();
                    Common.MessageCodeMgr.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUCreatedSuc"), string.Empty);
                    break;
                case 24://要创建的帮派已经存在，告诉玩家创建失败
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("group_exist");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 25://帮派已在跨服中创建，告诉玩家创建失败
                    // A few codes show a message through a MessageCodeMgr key instead of staging a
                    // bulletin-board text.
                    Common.MessageCodeMgr.GetInstance().ShowMessage("GROUP_EXIST_IN_WORLD");
                    break;
                case 10://拒绝申请者加入帮派
                    GroupManager.GetInstance().removeApproveMember(operationId);
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEApproveStatusChanged);
                    if(evt!=null)
                    {
                        evt.SetID(Common.GameEventID.GEApproveStatusChanged);
                        evt.AddParameter(operationId.ToString());
                    }
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEAPPROVECOUNTCHANGED);
                    break;
                case 26://您已经加入别的帮派，不能申请加入其他帮派
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("had_join_group");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 23://有非法字符
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("wrong_char");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 27://被拒绝
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("be_refused");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 28://被帮派处决
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("be_kicked");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    // The chat panel closes only when it is visible and set to the guild channel.
                    // A panel on any other channel stays open.
                    if (GameUIManager.instance.IsPanelVisible("chat_panel") &&
                        ChatManager.GetInstance().GetUIChatChannel() == Common.TChatChannel.guild)
                    {
                        GameUIManager.instance.CloseWindowToRollback("chat_panel");
                    }
                    // After being kicked, the has-group flag drops before GEBEKICKED is queued.
                    GroupManager.GetInstance().SetHasIU(false);
                    evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEBEKICKED);
                    break;
                case 29://帮派已满，玩家不能加入该帮派
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("group_is_full");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 32://创建帮派失败，玩家资源币不足
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("create_group_ubyb_not_enough");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 33:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    string capitalTip = GalsaTix.StringManagerParser.instance().GetStaticStringVal("need_more_capital");
                    // string.Format puts param into any {0} placeholder of the loaded template.
                    // Cases 34, 49 and 54 use the same pattern with their own keys.
                    capitalTip = string.Format(capitalTip, param);
                    MsgPanelManager.GetInstance().msgText = capitalTip;
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 34:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("need_more_growup"), param);
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 35://玩家升级帮派成功
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("level_upgread_suc");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 36://不是帮主，不能这样操作帮派信息
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("not_leader");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 37://学习技能成功
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("learned_skill_suc");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 38://开启技能成功
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("open_skill_suc");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 39://清除关闭7天的时间
                    // param is cast to uint. In an unchecked context only its low 32 bits remain,
                    // so 5 stays 5 and 4294967301 also becomes 5.
                    GroupManager.GetInstance().toRemoveJoInCd((uint)param);
                    break;
                case 40://设置入帮条件的持续时间
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("set_joinin_condition_suc");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 41://PK值不够
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("need_more_pk_value");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 42://修改帮派宣言成功
                    // GroupManager is told about the new notice before the success text is put on
                    // the panel.
                    GroupManager.GetInstance().OnNoticeChanged();
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("notice_changed_suc");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 43:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("neek_more_time");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 49:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    string contributionTip = GalsaTix.StringManagerParser.instance().GetStaticStringVal("need_more_per_contribute");
                    MsgPanelManager.GetInstance().msgText = string.Format(contributionTip, param);
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;

                case 44:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("grade_down");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 45:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("num_assistant_max_over");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 46:  // 邀请加入帮派成功
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("invoit_to_iu_suc");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 47://该技能不能学习
                    Common.MessageCodeMgr.GetInstance().ShowMessage("GROUP_SKILL_CANT_LEARN");
                    break;
                case 48:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("need_more_contribute");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 53:
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUWrongCharInNoticeIu");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 50:    // 清除关闭7天入帮时间cd成功
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUremoveJoInCdSuc");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 54:    // 捐献超过分配上限
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUUnderAssignedAmount"), param);
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                case 55://通知副帮主，服务器设置副帮主
                    {
                        // Cases 55 to 58 set the leader and deputy flags together, so these
                        // branches never leave both true. Each then queues GEUpdateMemberIUSatus.
                        GroupManager mgr = GroupManager.GetInstance();
                        mgr.mIsLeader = false;
                        mgr.mIsDeputyLeader = true;
                        evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUpdateMemberIUSatus);
                    }
                    break;
                case 56://取消副帮主
                    {
                        GroupManager mgr = GroupManager.GetInstance();
                        mgr.mIsLeader = false;
                        mgr.mIsDeputyLeader = false;
                        evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUpdateMemberIUSatus);
                    }
                    break;
                 case 57://通知某人普升帮主成功
                    {
                        MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                        MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUUptoLeader");
                        GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                        GroupManager mgr = GroupManager.GetInstance();
                        mgr.mIsLeader = true;
                        mgr.mIsDeputyLeader = false;
                        evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUpdateMemberIUSatus);
                    }
                    break;
                case 58://通知某人普升副帮主成功
                    {
                        MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                        MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUUptoAssiant");
                        GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                        GroupManager mgr = GroupManager.GetInstance();
                        mgr.mIsLeader = false;
                        mgr.mIsDeputyLeader = true;
                        evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUpdateMemberIUSatus);
                    }
                    break;
                case 59://上升时，权限已达最高。
                    {
                        MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                        MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUUpgradedTop");
                        GameUIManager.instance.ShowWindow("bulletin_board_panel", true);                       
                    }
                    break;
                case 60://您的权限较低，无法进行设置权限。
                    {
                      MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                      MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUNoPowerAsMember");
                      GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    }
                    break;
                case 61://建筑物未达到升级条件
                    {
                        Common.MessageCodeMgr.GetInstance().ShowMessage("BUILD_CANNOT_LEVELUP");
                    }
                    break;
                case 62://建筑物已经升到最高级
                    {
                        Common.MessageCodeMgr.GetInstance().ShowMessage("BUILD_MAX_LEVEL");
                    }
                    break;
                case 63://升级CD时间未过
                    {
                        Common.MessageCodeMgr.GetInstance().ShowMessage("BUILD_TIME_NOT_OVER");
                    }
                    break;
                case 64:
                    {
                       Common.MessageCodeMgr.GetInstance().ShowMessage("IU_LISET_LAST_PAGE");
                    }
                    break;
                case 66:
                    {
                        Common.MessageCodeMgr.GetInstance().ShowMessage("MEET_OPEN_SUCCESS");
                    }
                    break;
                case 65:
                    {
                        Common.MessageCodeMgr.GetInstance().ShowMessage("IU_LIST_FIRST_PAGE");
                    }
                    break;
                case 67:
                    {
                        Common.MessageCodeMgr.GetInstance().ShowMessage("IU_APPLY_FAILED_LEVEL_LIMIT");
                    }
                    break;
                case 7://参加的帮派已满
                    MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                    MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("apply_too_much");
                    GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                    break;
                // Codes not listed here, and case 31, change nothing.
                default:
                    break;
            }            
        }

        public static void ImpulseGetIuStatus(ref BitMemStream impluse)
        {
            // A shorter status message: a uint result followed by a 64-bit member id. The result
            // code picks the branch.
            uint result = 0;
            ulong memberId = 0;
            impluse.Serial(ref result);
            impluse.SerialUInt64(ref memberId);

            switch (result)
            {
                case 8://同意玩家加入帮派申请，告诉玩家你已经加入帮派，客户端需要填充进来相关玩家的帮派信息
                    // Joining as an ordinary member clears the leader flag, sets has-group, then
                    // sends the protobuf member request.
                    GroupManager.GetInstance().mIsLeader = false;
                    GroupManager.GetInstance().SetHasIU(true);
                    GetIuMembers();
                    break;
                case 9://通知玩家，你的帮派已经没有，需要客户端情了该玩家有关该帮派的信息
                    GroupManager.GetInstance().SetHasIU(false);
                    // Losing the group clears only the flag and the member list. mGroupInfo and
                    // the pending list are left as they were.
                    GroupManager.GetInstance().mAllMemberList.Clear();
                    break;
                case 14://创建帮派成功，告诉玩家你已经创建帮派，客户端需要填充进来相关玩家的帮派信息
                    GroupManager.GetInstance().SetHasIU(true);
                    GroupManager.GetInstance().mIsLeader = true;
                    GetIuMembers();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Replaces mGroupList with the parsed groups and recounts how many of them this player has
        /// applied to.
        /// </summary>
        public static void ImpulseGetIuList(ref BitMemStream impluse)
        {
            try
            {
                uint groupCount = 0;
                impluse.Serial(ref groupCount);

                // The counter is zeroed before the loop, so it reflects only this list. Three
                // entries with hadAppliedFor 1, 0, 1 leave it at 2.
                GroupManager.GetInstance().mHadApplyTotalCount = 0;
                GroupManager.GetInstance().mGroupList.Clear();
                for (long i = 0; i < groupCount; i++)
                {
                    MyGroupInfo myGroupInfo = new MyGroupInfo();
                    // Each MyGroupInfo reads its own record. A record read with the wrong width
                    // would misplace every record after it.
                    myGroupInfo.SerialInfo(ref impluse);
                    GroupManager.GetInstance().mGroupList.Add(myGroupInfo);
                    if (myGroupInfo.hadAppliedFor == 1)
                    {
                        GroupManager.GetInstance().mHadApplyTotalCount++;
                    }
                }
            }
            catch (Exception e)
            {
            }
        }

        public static void ImpulseGetIuInfo(ref BitMemStream impluse)
        {
            // Parses straight into the existing mGroupInfo. Then the mCaptichanged callback fires
            // if set and GEFlushGroupInfo is queued, so both see the new values.
            GroupManager.GetInstance().mGroupInfo.SerialInfo(ref impluse);
            if (GroupManager.GetInstance().mCaptichanged != null)
            {
                GroupManager.GetInstance().mCaptichanged();
            }
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEFlushGroupInfo);
        }

        /// <summary>
        /// Rebuilds mAllMemberList from the text payload, then sends the protobuf member request.
        /// That reply clears and rebuilds the same list again in OnLoadIUMemberInfo.
        /// </summary>
        public static void ImpulseGetIuMembers(ref BitMemStream impluse)
        {
            try
            {
                uint memberCount = 0;
                impluse.Serial(ref memberCount);
                GroupManager.GetInstance().mAllMemberList.Clear();
                for (long i = 0; i < memberCount; i++)
                {
                    MemberInfo member = new MemberInfo();
                    member.SerialInfo(ref impluse);
                    GroupManager.GetInstance().mAllMemberList.Add(member);
                }
            }
            catch (Exception e)
            {
            }
            // This call sits outside the try, so the request goes out even when parsing threw.
            GetIuMembers();
        }

        public static void ImpulseIMBattles(ref BitMemStream impulse)
        {
            // The one-byte sub-code selects the IMBattleManager reader for the rest. Codes 9 and
            // anything above 10 match no branch and leave the payload unread.
            byte code = 0;
            impulse.Serial(ref code);

            if (code == 0)
            {
                IMBattleManager.GetInstance().OnImpulseApplyRank(ref impulse);
            }
            else if (code == 1)
            {
                IMBattleManager.GetInstance().OnImpulseBattleLord(ref impulse);
            }
            else if (code == 2)
            {
                IMBattleManager.GetInstance().OnImpulseBattleMembers(ref impulse);
            }
            else if (code == 3)
            {
                IMBattleManager.GetInstance().OnImpulseBattlePVPInfo(ref impulse);
            }
            else if (code == 4)
            {
                IMBattleManager.GetInstance().OnImpulseSyncBattlePVPInfo(ref impulse);
            }
            else if (code == 5)
            {
                IMBattleManager.GetInstance().OnImpulseIMBattleReward(ref impulse);
            }
            else if (code == 6)
            {
                IMBattleManager.GetInstance().OnImpulseIMBattleSetMemeber(ref impulse);
            }
            else if (code == 8)
            {
                IMBattleManager.GetInstance().OnImpulseIMBattleDeleteMember(ref impulse);
            }
            else if (code == 7)
            {
                IMBattleManager.GetInstance().OnImpulseIMBattleAddMember(ref impulse);
            }
            else if (code == 10)
            {
                IMBattleManager.GetInstance().OnImpulseKillInfos(ref impulse);
            }
            else
            {
            }
        }

        /// <summary>
        /// The reply reaches listeners only as GEGuildRewardAns parameters: result, count, then an
        /// id and number pair for each item. A count of 2 gives six parameters: result, 2, id1,
        /// num1, id2, num2.
        /// </summary>
        public static void ImpulseOnGuildSelectRewardAns(ref BitMemStream msg)
        {
            uint itemID = 0;
            uint itemNum = 0;
            uint count = 0;
            int result = 0;
            ClientEvent groupAct = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEGuildRewardAns);
            // All reads happen inside this check. When AddEvent returns null, the payload is not
            // consumed.
            if (groupAct != null)
            {
                msg.Serial(ref result);
                groupAct.AddParameter(result);
                msg.Serial(ref count);
                groupAct.AddParameter(count);
                for (int i = 0; i < count; ++i)
                {
                    msg.Serial(ref itemID);
                    groupAct.AddParameter(itemID);
                    msg.Serial(ref itemNum);
                    groupAct.AddParameter(itemNum);
                }
            }
        }

        public static void ImpulseOnChangeLotteryTimes(ref BitMemStream msg)
        {
            // A single int of remaining lottery times is passed to GroupManager unchanged.
            int leftTimes = 0;
            msg.Serial(ref leftTimes);
            GroupManager.GetInstance().SetGuildLotteryTimes(leftTimes);
        }

        public static void ImpulseOnChangeCapitalPerson(ref BitMemStream msg)
        {
            // The int is read first in every case. It overwrites mGroupInfo.capital and triggers
            // mCaptichanged only when group info exists; otherwise it is dropped.
            int number = 0;
            msg.Serial(ref number);
            if (GroupManager.GetInstance().mGroupInfo != null)
            {
                GroupManager.GetInstance().mGroupInfo.capital = number;
                if (GroupManager.GetInstance().mCaptichanged != null)
                    GroupManager.GetInstance().mCaptichanged();
            }
        }
        /// <summary>
        /// Every text request below follows one pattern on the shared MsgClient.mOutMsg buffer:
        /// reset, write the name header, write any fields, push. When PushNameToStream returns
        /// false, nothing is sent and nothing is reported.
        /// </summary>
        public static void GetIuList()
        {
            // Each sender resets the shared buffer before writing, so fields from the previous
            // request do not stay in front of this one.
            MsgClient.mOutMsg.Reset();
            // impluse is a second reference to that same buffer. It is passed by ref to the header
            // writer and then to PushToServer.
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_IU_LIST", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Writes the name string, then the money type cast to uint, so the enum's numeric value
        /// goes on the wire.
        /// </summary>
        public static void CreateGroup(ref string groupName, GroupCreateMoneyType moneyType)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:CREATE", ref impluse) == true)
            {
                uint type = (uint)moneyType;
                impluse.Serial(ref groupName);
                impluse.Serial(ref type);
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Disband, delayed disband and cancel carry only their name headers. The outcome arrives
        /// later as a result code in ImpulseGetIuActStatus.
        /// </summary>
        public static void DisBandGroup()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:DISBAND", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        public static void DelayDisBandGroup()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:DELAY_DISBAND", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        public static void CancelDisBand()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:CANCEL_DISBAND", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Unlike the text requests, this one is a freshly built PBMsgImmortalMembersRequest sent
        /// under its Dalrotec id. OnLoadIUMemberInfo is registered for the matching response id.
        /// </summary>
        public static void GetIuMembers()
        {
            PBMsgImmortalMembersRequest request = new PBMsgImmortalMembersRequest();
            SendToServer(EDalrotecMessageId.MSG_ImmortalMembersInfo_Request, request);
        }
        public static void GetApplyList()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_APPLIED_LIST", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Group ids travel as 64-bit values through SerialUInt64. Applying does not change the
        /// applied counter here; that happens only when result code 6 arrives.
        /// </summary>
        public static void ApplyForJoin(ulong groupId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:APPLY_FOR_JOIN_IN", ref impluse) == true)
            {
                impluse.SerialUInt64(ref groupId);
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Cancelling does not change the applied counter here either; only result code 17 lowers
        /// it.
        /// </summary>
        public static void CancenForJoin(ulong groupId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:CANCLE_JOIN_IN", ref impluse) == true)
            {
                impluse.SerialUInt64(ref groupId);
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// The member's 64-bit id is the only field. Neither the member list nor the pending list
        /// changes on this side when the request is sent.
        /// </summary>
        public static void FireOutMember(ulong memberId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:FIRE_OUT", ref impluse) == true)
            {
                impluse.SerialUInt64(ref memberId);
                PushToServer(impluse);
            }
        }
        public static void MemberLeave()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:LEAVE", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Sends the applicant's 64-bit id. The pending list is not changed here, only when result
        /// code 0 or 10 arrives.
        /// </summary>
        public static void AgreeMemberJoin(ulong playId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:AGREE_JOIN_IN", ref impluse) == true)
            {
                impluse.SerialUInt64(ref playId);
                PushToServer(impluse);
            }
        }
        public static void RefuseMemberJoin(ulong playId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:REFUSE", ref impluse) == true)
            {
                impluse.SerialUInt64(ref playId);
                PushToServer(impluse);
            }
        }
        public static void GetIuStatus()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_IU_STATUS", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        public static void GetIuInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_IU_INFO", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Uses the same message name that the incoming handler ImpulseSendUpdateInfoIU is
        /// registered under.
        /// </summary>
        public static void GetUpdateInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:UPDATE_INFO_IU", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Writes the member's 64-bit id, then the title as a uint.
        /// </summary>
        public static void SetTitle(ulong id, uint iTitle)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:SET_TITLE", ref impluse) == true)
            {
                impluse.SerialUInt64(ref id);
                impluse.Serial(ref iTitle);
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Writes the new notice text right after the header. Case 42 in ImpulseGetIuActStatus then
        /// calls GroupManager.OnNoticeChanged.
        /// </summary>
        public static void ChangeNotice(string s)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:CHANGE_NOTICE", ref impluse) == true)
            {
                impluse.Serial(ref s);
                PushToServer(impluse);
            }
        }
        public static void CheckOutRemoveJoInCd()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:REMOVE_JOININ_CD", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// The condition value is written as a signed int.
        /// </summary>
        public static void SetJoinInCondition(int value)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:SET_APPLY_FOR_CONDITION", ref impluse) == true)
            {
                impluse.Serial(ref value);
                PushToServer(impluse);
            }
        }
        public static void ToUpgradeIU()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:UPGRADE_IU", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Writes the amount as an int, then pw as a uint, in that order.
        /// </summary>
        public static void ToDonateIU(int amount, uint pw)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:DONATE", ref impluse) == true)
            {
                impluse.Serial(ref amount);
                impluse.Serial(ref pw);
                PushToServer(impluse);
            }
        }
        public static void InviteMembers(int amount)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:INVITE_MEMBERS", ref impluse) == true)
            {
                impluse.Serial(ref amount);
                PushToServer(impluse);
            }
        }
        public static void GetSkillTableInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_SKILL_TABLE_INFO", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Sends the same name as GetSkillListOpened, with no body.
        /// </summary>
        public static void GetOpenSkillInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_SKILL_LIST_OPENED", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Learning and opening each send a single int skill id after their own header.
        /// </summary>
        public static void ToLearnSkillIU(int idSkill)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:TO_LEARN_SKILL", ref impluse) == true)
            {
                impluse.Serial(ref idSkill);
                PushToServer(impluse);
            }
        }
        public static void ToOpenSkillIU(int idSkill)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:TO_OPEN_SKILL", ref impluse) == true)
            {
                impluse.Serial(ref idSkill);
                PushToServer(impluse);
            }
        }
        public static void GetSkillListOpened()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_SKILL_LIST_OPENED", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// Sends the 64-bit id of the player who is to receive leadership. The local leader flag is
        /// changed only when case 15 arrives.
        /// </summary>
        public static void HandToOther(ulong playId)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:DEMISS", ref impluse) == true)
            {
                impluse.SerialUInt64(ref playId);
                PushToServer(impluse);
            }
        }

        /// <summary>
        /// All four values are always written, defaults included, so the payload is always one
        /// byte, two uints and one 64-bit value. IMBattleGet(3) sends 3, 0, 0, 0.
        /// </summary>
        public static void IMBattleGet(byte code, uint param1 = 0, uint param2 = 0, ulong param3 = 0)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMBATTLE:GET_BATTLE", ref impluse) == true)
            {
                impluse.Serial(ref code);
                impluse.Serial(ref param1);
                impluse.Serial(ref param2);
                impluse.SerialUInt64(ref param3);
                PushToServer(impluse);
            }
            else
            {
            }
        }

        public static void SendBuildInfo()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:SEND_BUILD_INFO", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// The building type goes out as a uint after the header.
        /// </summary>
        public static void SendLevelUpBuild(uint buildType)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:SEND_LEVELUP_BUILD", ref impluse) == true)
            {
                impluse.Serial(ref buildType);
                PushToServer(impluse);
            }
        }
        public static void SendKillBuildCd()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:SEND_KILL_BUILD_CD", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        public static void SendSelectGuidReward()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:SEL_RWD", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        public static void SendOpenMeetMsg()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:SEND_OPEN_MEET", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        public static void SendCheckMeetOpen()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:MEET_OPEN_OR_NOT", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }
        public static void SendCheckBossOpen()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:BOSS_OPEN_OR_NOT", ref impluse) == true)
            {              
                PushToServer(impluse);
            }
        }
        /// <summary>
        /// The page index is a byte, so only 0 to 255 can be requested. The previous, next and
        /// current senders differ only in message name.
        /// </summary>
        public static void getPrePageGroupList(byte currentIndex)
        {           
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:IU_LIST_PRE_PAGE", ref impluse) == true)
            {
                impluse.Serial(ref currentIndex);
                Common.DebugLog.Log("the get pre message has being send");
                PushToServer(impluse);
            }
        }
        public static void getNextPageGroupList(byte currentIndex)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:IU_LIST_NEXT_PAGE", ref impluse) == true)
            {
                impluse.Serial(ref currentIndex);
                PushToServer(impluse);
            }
        }
        public static void getCurrentPageGroupList(byte currentIndex)
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:IU_LIST_CURRENT_PAGE", ref impluse) == true)
            {
                impluse.Serial(ref currentIndex);
                PushToServer(impluse);
            }
        }

        public static void GetMeetTimes()
        {
            MsgClient.mOutMsg.Reset();
            BitMemStream impluse = MsgClient.mOutMsg;
            if (Singleton<GenericXmlMsgHeaderManager>.Instance.PushNameToStream("IMMORTAL_UNION:GET_MEET_TIMES", ref impluse) == true)
            {
                PushToServer(impluse);
            }
        }   

        #region ZentaRix
        /// <summary>
        /// Decodes a boss status protobuf from the stream and hands the whole object to
        /// GroupBossManager.
        /// </summary>
        public static void OnLeagueBossStatusRespone(ref BitMemStream msg)
        {
            PBEventLeagueBossStatusResponse response = msg.ReadPB<PBEventLeagueBossStatusResponse>();
            GroupBossManager.GetInstance().GroupBossStatusRespone(response);
        }

        public static void OnLoadIUMemberInfo(ref BitMemStream msg)
        {
            // The protobuf counterpart of ImpulseGetIuMembers. It rebuilds mAllMemberList, then
            // settles the has-group and leader flags.
            PBMsgImmortalMembersResponse msgInfo = msg.ReadPB<PBMsgImmortalMembersResponse>();

            int count = 0;
            // With a null message or member list, the existing list is kept as it was, but the
            // flag logic below still runs.
            if (msgInfo != null && msgInfo.member_list != null)
            {
                count = msgInfo.member_list.Count;
                GroupManager.GetInstance().mAllMemberList.Clear();
                for (int i = 0; i < count; ++i)
                {
                    MemberInfo memberNew = new MemberInfo();
                    memberNew.LoadMemberInfoFromPB(msgInfo.member_list[i]);
                    GroupManager.GetInstance().mAllMemberList.Add(memberNew);
                }
            }

            // When GroupManager reports no group yet, this reply counts as entering one: a notice
            // is shown and the has-group flag is set.
            if (!GroupManager.GetInstance().hasGroup())
            {
                MsgPanelManager.GetInstance().msgType = Common.TMsgType.MsgString;
                MsgPanelManager.GetInstance().msgText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("you_enter_group");
                GameUIManager.instance.ShowWindow("bulletin_board_panel", true);
                GroupManager.GetInstance().SetHasIU(true);
            }
            else
            {
                // A member not yet flagged as leader, whom isGroupLeader now reports as leader, is
                // promoted and GEBeHandedSuccess is queued. GEMemberStatuChange follows whenever a
                // group already existed.
                if (!GroupManager.GetInstance().mIsLeader && GroupManager.GetInstance().isGroupLeader())
                {
                    GroupManager.GetInstance().mIsLeader = true;
                    ClientEvent groupAct = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEBeHandedSuccess);
                }

                ClientEvent groupAct2 = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMemberStatuChange);
            }
        }

        /// <summary>
        /// Copies the four arguments into the protobuf request and sends it under the give-out
        /// request id.
        /// </summary>
        public static void SendImmortalStoreGiveOutRequest(int count, ulong memberId, ulong operatorId, int slot)
        {
            PBMsgImmortalStoreGiveOutRequest request = new PBMsgImmortalStoreGiveOutRequest();
            request.count = count;
            request.memberId = memberId;
            request.operatorId = operatorId;
            request.slot = slot;

            SendToServer(EDalrotecMessageId.MSG_ImStore_Giveout_Request, request);
        }

        public static void OnMsgImmortalStoreGiveOutResponse(ref BitMemStream msg)
        {
            PBMsgImmortalStoreGiveOutResponse msgInfo = msg.ReadPB<PBMsgImmortalStoreGiveOutResponse>();
            if (msgInfo == null)
            {
                return;
            }
        }

        public static void OnMsgItemOperateRecordList(ref BitMemStream msg)
        {
            // A null decode result stops here. Otherwise the whole record list goes to
            // GroupWarehouseManager.
            PBMsgItemOperateRecordList msgInfo = msg.ReadPB<PBMsgItemOperateRecordList>();
            if (msgInfo == null)
            {
                return;
            }
            GroupWarehouseManager.GetInstance().OnMsgUpdateGroupWarehouse(msgInfo);
        }

        public static void OnMsgImmortalStoreItemInfo(ref BitMemStream msg)
        {
            // Both the message and its item_list must be present before PlayerInvManager receives
            // the list.
            PBMsgImmortalStoreItemInfo msgInfo = msg.ReadPB<PBMsgImmortalStoreItemInfo>();
            if (msgInfo == null || msgInfo.item_list == null)
            {
                return;
            }
            PlayerInvManager.GetInstance().OnUpdateWarehouseInfo(msgInfo.item_list);
        }

        public static void SendSPImBatRankInfoRequest()
        {
            // The rank request carries no data, only an empty protobuf under its id.
            PBEmpty request = new PBEmpty();
            SendToServer(EDalrotecMessageId.MSG_SPImBat_RankInfo_Request, request);
        }

        public static void OnMsgIUBtlRankResponse(ref BitMemStream msg)
        {
            // All three parts must be present. The player's own entry is applied before the full
            // ranking list.
            PBMsgIUBtlRankResponse msgInfo = msg.ReadPB<PBMsgIUBtlRankResponse>();
            if (msgInfo == null || msgInfo.rank_iu == null || msgInfo.owner_iu == null)
            {
                return;
            }
            GroupWarRankManager.GetInstance().OnUpdateMyBtlRankIUInfo(msgInfo.owner_iu);
            GroupWarRankManager.GetInstance().OnUpdateBtlRankIUInfoList(msgInfo.rank_iu);
        }

        public static void OnMsgIUBtlEndNotice(ref BitMemStream msg)
        {
            // A null notice stops here, so no panels close and no summary is opened.
            PBMsgIUBtlEndNotice msgInfo = msg.ReadPB<PBMsgIUBtlEndNotice>();
            if (msgInfo == null)
            {
                return;
            }
            //  set battle summary data
            IMBattleManager.GetInstance().SetIMBattleResultData(msgInfo);
            // close all panel
            GameUIManager.instance.HideAllActivePanel(false);
            //  show battle summary panel
            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIOPEN);
            // The panel name is attached only when AddEvent returned an event.
            if (evt != null)
                evt.AddParameter("bangpai_summary_panel");
        }
        #endregion
    }
}
