/*
 * Keeps the client's view of the player's team, applicants and matchmaking state, and turns server
 * notices into UI events. Network handlers write into three objects: a four-slot teammate array, a
 * twenty-slot applicant array and a team flag object, each created lazily by the SureXxxValid
 * helpers. After writing, they raise ClientEventManager events that carry the changed slot index
 * as a byte so panels can redraw. Teammate slots are located by role id through GetIndexByRoleId,
 * which also claims an empty slot for an unknown id; applicant slots are located by full id or by
 * the first slot not marked Present. Player actions go straight out through MsgTeam, and notices
 * that need an answer are shown through AffrimManager windows whose callbacks send that answer.
 * Clear drops the arrays and flag and resets the load guard so that a later Init rebuilds them.
 */
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using BellaZo;
using LorvoNor;
using ProtoBuf;
using UnityEngine;
using System.Xml;
using System.Text;

namespace T3GameClient
{
    /// <summary>
    /// 组队管理器，负责队伍相关功能功能
    /// </summary>
    public class TeamManager : Singleton<TeamManager>
    {
        /// <summary>
        /// Team purpose last set through SetTeamActive. It becomes null after Clear, or when
        /// OnTeamFlagChanged sees the player out of a team.
        /// </summary>
        public PBMsgTeamPurposeNotice mTeamActive
        {
            private set;
            get;
        }

        /// <summary>
        /// Sizes the teammate array, so slot indices run 0 to 3; these are the values the member
        /// events carry as a byte.
        /// </summary>
        public const int ConstMaxTeamMateCount = 4;
        public const int ConstMaxApplyerCount = 20;    //申请列表最大值
        /// <summary>
        /// Returned by GetMIndex and GetLeaderIndex when there is no flag object or the player is
        /// not in a team. Read as an int it is 255, which fails the length checks that getLeaderId
        /// and GetLeaderName make against the teammate array.
        /// </summary>
        public const byte ConstInvalidTeamIndex = 255;
        public const ushort ConstInvalidTeamId = 0;

        /// <summary>
        /// Guards Init so slot creation and the config loader registration happen once per
        /// Init/Clear cycle.
        /// </summary>
        private bool mIsLoad = false;
        /// <summary>
        /// Current matchmaking sign-ups. RefreshMacthList rebuilds the list wholesale, IsMatching
        /// and GetMatchTime search it, and Clear empties it.
        /// </summary>
        public List<MacthData> m_MacthList = new List<MacthData>();
        /// <summary>
        /// Rows of the quick match config. LoadMatchCfg refills the list, GetActivityIcon reads it,
        /// and Clear leaves it in place.
        /// </summary>
        public List<MacthInfo> m_MacthInfoList = new List<MacthInfo>();
        //队员
        private CTeamMemberDataEx[] mTeamMates;
        //申请者
        private CTMBasicData[] mTeamApplyers;
        //组队成员信息
        private CTeamFlag mTeamFlag;
        //邀请者信息
        private STeamInvitorInfo mInvitorInfo;
        // 当前匹配的队伍信息
        private PBActivityTeamListResponse mPBMatchTeamList = null;

        public ActivityTeamInfo mActivityTeamInfo = null;
        /// <summary>
        /// Function id and type taken from the most recent match confirmation notice. SendAgree and
        /// SendCancle read them when the player answers, so a later notice overwrites the pair
        /// before an earlier one is answered.
        /// </summary>
        public uint m_funcId = 0;
        public uint m_Type = 0;
        /// <summary>
        /// Nearby players as reported by the server, rebuilt by OnOpenInvitUI. This list is
        /// separate from the one GetScreenPlayers builds from local entities on each call.
        /// </summary>
        public List<ScreenPlayer> m_ServerScreenPlayerList = new List<ScreenPlayer>();

        public void Init()
        {
            // Creates the teammate slots, the applicant slots and the team flag, then registers
            // LoadMatchCfg to receive the quick_match_config text under the eCMacthList id. The
            // mIsLoad guard makes repeat calls do nothing until Clear resets it.
            if (mIsLoad)
            {
                return;
            }
            SureTeamMembersDataValid();
            SureTeamApplyersDataValid();
            SureTeamFlagValid();
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCMacthList, "quick_match_config", LoadMatchCfg);
            mIsLoad = true;
        }

        /// <summary>
        /// 加载快速匹配配置表
        /// </summary>
        /// <param name="xmlText">配置文本</param>
        private void LoadMatchCfg(string xmlText)
        {
            XmlDocument doc = new XmlDocument();
            // With XmlResolver set to null, the parser does not fetch external entities or DTDs
            // referenced by the config text.
            doc.XmlResolver = null;
            // On malformed XML the method returns before the list is cleared, so the rows loaded
            // earlier stay in place.
            try
            {
                doc.LoadXml(xmlText);
            }
            catch (Exception)
            {
                return;
            }
            if (m_MacthInfoList == null)
            {
                m_MacthInfoList = new List<MacthInfo>();
            }
            m_MacthInfoList.Clear();

            // Each matchnode element under the MatchList root becomes one row. GetAttribute
            // returns an empty string for an attribute that is absent, so such a row keeps empty
            // text fields rather than nulls.
            XmlNodeList typeInfoNodeList = doc.SelectNodes("MatchList/matchnode");
            if (typeInfoNodeList != null)
            {
                for (int i = 0; i < typeInfoNodeList.Count; i++)
                {
                    XmlElement ele = typeInfoNodeList[i] as XmlElement;
                    if (ele == null)
                        continue;
                    var info = new MacthInfo();
                    info.macthsheetID = ele.GetAttribute("sheet_id");
                    info.macthTimes = ele.GetAttribute("sheet_Time");
                    // TryParse leaves macthtype at 0 when the attribute is missing or not a
                    // number, and the row is still added; the same holds for macthlevel two lines
                    // down.
                    int.TryParse(ele.GetAttribute("activity_type"), out info.macthtype);
                    info.macthicon = ele.GetAttribute("activity_icon");
                    int.TryParse(ele.GetAttribute("Level"), out info.macthlevel);
                    m_MacthInfoList.Add(info);
                }
            }
        }

        /// <summary>
        /// 确保队员列表数据有效
        /// </summary>
        private void SureTeamMembersDataValid()
        {
            // The array is built only when it is null, so existing slot contents survive repeated
            // calls. Every slot gets an object, so later code can call Clear or Init on a slot
            // straight away.
            if (mTeamMates != null)
            {
                return;
            }
            mTeamMates = new CTeamMemberDataEx[TeamManager.ConstMaxTeamMateCount];
            for (byte i = 0; i < TeamManager.ConstMaxTeamMateCount; i++)
            {
                mTeamMates[i] = new CTeamMemberDataEx();
            }
        }

        /// <summary>
        /// 确保申请者列表数据有效
        /// </summary>
        private void SureTeamApplyersDataValid()
        {
            // On first use, fills all ConstMaxApplyerCount slots with blank entries; an array that
            // already exists is left untouched.
            if (mTeamApplyers != null)
            {
                return;
            }
            mTeamApplyers = new CTMBasicData[TeamManager.ConstMaxApplyerCount];
            for (byte i = 0; i < TeamManager.ConstMaxApplyerCount; i++)
            {
                mTeamApplyers[i] = new CTMBasicData();
            }
        }

        /// <summary>
        /// 在申请者数组中查找无效的基本数据（未被占用者）
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        CTMBasicData FindUnValidApplerBasicData(ref int index)
        {
            // Returns the first slot whose Present flag is false and reports its position through
            // index. When every slot is occupied it returns null with index at -1, and the caller
            // then drops the new applicant.
            SureTeamApplyersDataValid();
            index = -1;
            for (int i = 0; i < mTeamApplyers.Length; i++)
            {
                if (!mTeamApplyers[i].Present)
                {
                    index = i;
                    return mTeamApplyers[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 在申请者数组中用数据库ID查找绑定好的基本数据（已被占用者）
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        CTMBasicData FindApplerBasicDataByDatasetID(ref int index, ulong fullId)
        {
            // The match tests FullId only and does not look at Present. The first equal slot wins;
            // with no match the method returns null and index stays -1.
            SureTeamApplyersDataValid();
            index = -1;
            for (int i = 0; i < mTeamApplyers.Length; i++)
            {
                if (mTeamApplyers[i].FullId == fullId)
                {
                    index = i;
                    return mTeamApplyers[i];
                }
            }
            return null;
        }

        /// <summary>
        /// 确保组队基本信息有效
        /// </summary>
        private void SureTeamFlagValid()
        {
            // Lazily creates the flag object that IsInTeam, IsLeader, GetMIndex and GetLeaderIndex
            // read.
            if (mTeamFlag != null)
            {
                return;
            }
            mTeamFlag = new CTeamFlag();
        }

        /// <summary>
        /// 清空数据
        /// </summary>
        public void Clear()
        {

            // The arrays and flag are set to null instead of being cleared slot by slot, so the
            // next Init builds fresh objects; resetting mIsLoad is what allows that Init to run.
            // The config rows, the invitor info and the stored matched team list are not touched
            // here.
            mTeamActive = null;
            mTeamMates = null;
            mTeamApplyers = null;
            mTeamFlag = null;
            mIsLoad = false;

            if (m_MacthList != null)
                m_MacthList.Clear();
        }

        public void GetActivityIcon(string sheetName, ref string atlas, ref string spriteName)
        {
            // Scans every row whose macthsheetID equals sheetName and splits its icon text at the
            // first colon. For example, "teamAtlas:icon_boss" sets atlas to teamAtlas and
            // spriteName to icon_boss. The loop does not stop at a hit, so the last qualifying row
            // decides, and without any hit the ref arguments keep the values the caller passed in.
            if (m_MacthInfoList == null)
                return;
            for (int i = 0; i < m_MacthInfoList.Count; i++)
            {
                if (m_MacthInfoList[i] == null || m_MacthInfoList[i].macthsheetID != sheetName)
                    continue;
                string[] names = m_MacthInfoList[i].macthicon.Split(':');
                if (names.Length > 1)
                {
                    atlas = names[0];
                    spriteName = names[1];
                }
            }
        }

        /// <summary>
        /// 更新队伍的信息
        /// </summary>
        public void OnUpdateTeamFlagNotify(PBMsgTeamFlagUpdateNotice response)
        {
            if (response == null)
            {
                return;
            }
            // The flag is reinitialised before OnTeamFlagChanged runs, so that method sees the new
            // in-team state and can wipe the teammate and applicant slots when the player has
            // left. The two events that follow prompt the applicant panel and the activity team
            // list to refresh.
            SureTeamFlagValid();
            mTeamFlag.Init(response);
            OnTeamFlagChanged();
            //通知各个UI自己更新
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEUITeamApplyerChanged);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERequestActTeamList);
        }

        /// <summary>
        /// 根据role id找队伍角色位置，没有找到返回-1
        /// </summary>
        /// <param name="roleId"></param>
        /// <returns></returns>
        public int GetIndexByRoleId(uint roleId)
        {
            // Besides looking up a slot, this method claims one. If roleId is not stored anywhere,
            // it writes roleId into the last slot whose RoleId is 0 and returns that index.
            // Example: stored RoleIds [5, 0, 7, 0] and roleId 9 give index 3, with slot 3 now
            // holding 9. If no slot has RoleId 0, it returns -1 and changes nothing. A slot
            // already holding roleId is returned as soon as the loop reaches it.
            if (mTeamMates == null)
            {
                return -1;
            }
            int emptyIndex = -1;
            for (int i = 0; i < mTeamMates.Length; i++)
            {
                CTeamMemberDataEx member = mTeamMates[i];
                if (member == null)
                {
                    continue;
                }
                if (member.RoleId == roleId)
                {
                    return i;
                }
                else if (member.RoleId == 0)
                {
                    //找一个空位置
                    emptyIndex = i;
                }
            }
            //新成员加入，找一个空位置
            if (emptyIndex != -1)
            {
                mTeamMates[emptyIndex].RoleId = roleId;
            }
            return emptyIndex;
        }

        /// <summary>
        /// 有队员离开
        /// </summary>
        /// <param name="response"></param>
        public void OnUpdateMemberClearNotify(PBMsgTeamMemberClearNotice response)
        {
            if (response == null)
            {
                return;
            }
            // This lookup runs before the array is ensured, so a null array yields -1 and the
            // notice is ignored. The range check also rejects the -1 that a full team returns for
            // an unknown role.
            int index = GetIndexByRoleId(response.role_id);
            SureTeamMembersDataValid();
            if (index < 0 || index >= TeamManager.ConstMaxTeamMateCount)
            {
                return;
            }
            // After the slot is freed, AutoAddMemberToTeam gets a chance to fill the gap from
            // waiting applicants.
            mTeamMates[index].Clear();
            OnMemberChanged(index);
            AutoAddMemberToTeam();
        }

        /// <summary>
        /// 申请者离开
        /// </summary>
        /// <param name="response"></param>
        public void OnUpdateApplyerClearNotify(PBMsgTeamApplyerClearNotice response)
        {
            if (response == null)
            {
                return;
            }
            // FindApplerBasicDataByDatasetID overwrites index, so its starting value has no
            // effect.
            int index = 0;
            CTMBasicData applyerBasicData = FindApplerBasicDataByDatasetID(ref index, response.applyer_full_id);
            if (applyerBasicData == null)
            {
                return;
            }
            applyerBasicData.Clear();
            //通知UI
            OnApplyerChanged(index);
        }

        /// <summary>
        /// 自动进组设置下的自动加入
        /// </summary>
        public void AutoAddMemberToTeam() 
        {
            // Does anything only when the auto battle manager asks for team joining and fewer than
            // four teammate slots are Present. The member count is read once, before the loop, and
            // the loop then sends ApplyAccept for each Present applicant slot.
            if (!AutoBattleManager.GetInstance().AutoBattleIfNeedAddTeam())
                return;

            int memberCount = Singleton<TeamManager>.GetInstance().GetMemberCount();
            if (memberCount >= TeamManager.ConstMaxTeamMateCount)
                return;

            //自动加入
            if (mTeamApplyers != null)
            {
                for (int i = 0; i < mTeamApplyers.Length; i++)
                {
                    if (mTeamApplyers[i] == null || !mTeamApplyers[i].Present)
                        continue;
                    Singleton<TeamManager>.GetInstance().ApplyAccept(mTeamApplyers[i].FullId);
                }
            }
        }

        /// <summary>
        /// 队员基本信息
        /// </summary>
        /// <param name="response"></param>
        public void OnUpdateMemberBasicNotify(PBMsgTeamBaseDataUpdateNotice response)
        {
            if (response == null)
            {
                return;
            }
            // The slots are ensured before the lookup so that a basic data notice for an unknown
            // role can claim an empty slot. With a full team and an unknown role the lookup gives
            // -1 and the notice is dropped.
            SureTeamMembersDataValid();
            int index = GetIndexByRoleId(response.role_id);
            if (index < 0 || index >= TeamManager.ConstMaxTeamMateCount)
            {
                return;
            }
            mTeamMates[index].InitBasic(response.base_data);
            //通知UI
            OnMemberChanged(index);
            // A member update can change the count that AutoAddMemberToTeam checks, so pending
            // applicants are tried again here.
            AutoAddMemberToTeam();

        }

        /// <summary>
        /// 申请者基本信息
        /// </summary>
        /// <param name="response"></param>
        public void OnUpdateApplyerBasicDataNotify(PBMsgTeamApplyerBaseDataNotice response)
        {
            if (response == null)
            {
                return;
            }
            // No search by FullId is made: each notice fills the first free slot. When all slots
            // are occupied the notice is dropped without any event.
            int index = -1;
            CTMBasicData applyerBasicData = FindUnValidApplerBasicData(ref index);
            if (applyerBasicData == null)
            {
                return;
            }
            applyerBasicData.Init(response.base_data);
            //通知UI
            OnApplyerChanged(index);
            // A newly stored applicant may be accepted at once when auto battle asks for team
            // joining.
            AutoAddMemberToTeam();
        }

        /// <summary>
        /// 队员血量信息
        /// </summary>
        /// <param name="response"></param>
        public void OnUpdateMemberHpMpNotify(PBMsgTeamSyncHPMPUpdateNotice response)
        {
            if (response == null)
            {
                return;
            }
            // Uses the same slot lookup as the basic data handler, so an HP/MP notice for a role
            // not yet seen also reserves an empty slot.
            SureTeamMembersDataValid();
            int index = GetIndexByRoleId(response.role_id);
            if (index < 0 || index >= TeamManager.ConstMaxTeamMateCount)
            {
                return;
            }
            mTeamMates[index].InitHPMP(response.hpmp_data);
            //通知UI
            OnMemberHPMPChanged(index);
        }

        /// <summary>
        /// 队员buff信息
        /// </summary>
        /// <param name="response"></param>
        public void OnUpdateMemberBuffNotify(PBMsgTeamSyncBuffInfoUpdateNotice response)
        {
            if (response == null)
            {
                return;
            }
            // As with HP/MP, a buff notice for an unknown role claims a free slot before the buff
            // data is stored.
            SureTeamMembersDataValid();
            int index = GetIndexByRoleId(response.role_id);
            if (index < 0 || index >= TeamManager.ConstMaxTeamMateCount)
            {
                return;
            }
            mTeamMates[index].InitBuff(response.buffInfo);
            //通知UI
            OnMemberBuffChanged(index);
        }

        /// <summary>
        /// 队员坐标信息更新
        /// </summary>
        /// <param name="response"></param>
        public void OnUpdateMemberPosNotify(PBMsgTeamSyncPosUpdateNotice response)
        {
            if (response == null)
            {
                return;
            }
            // The position is stored in the slot found by role id, with the same claim-on-unknown
            // behaviour as the other member handlers.
            SureTeamMembersDataValid();
            int index = GetIndexByRoleId(response.role_id);
            if (index < 0 || index >= TeamManager.ConstMaxTeamMateCount)
            {
                return;
            }
            mTeamMates[index].InitPos(response.pos_data);
            OnMemberPosChanged(index);
        }

        /// <summary>
        /// 队长确认通知
        /// </summary>
        /// <param name="notify"></param>
        public void OnTeamLeaderSureNotify(PBMsgTeamProposalExamineNotice notify)
        {
            if (notify == null)
            {
                return;
            }

            // Shows the leader a confirm window about a member inviting someone else; either
            // answer is sent back with the invitee and inviter ids. The inviter is looked up among
            // the current teammates, which needs the teammate array to exist; when no teammate
            // matches, the literal "xxx" is shown as the name.
            CTeamMemberDataEx leader = GetTeamMemberDataByFullId(notify.invater_full_id);
            string myLeaderName = leader != null ? leader.Name : "xxx";
            // The invitee name arrives as UTF-8 bytes and is decoded before being formatted into
            // the other_member_invite text.
            string otherName = System.Text.Encoding.UTF8.GetString(notify.invatee_name);
            string words = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("other_member_invite"), myLeaderName, otherName);
            AffrimManager.GetInstance().ShowAffrimWindow(words, () =>
            {
                MsgTeam.SendExamineAnswerRequest(PBTeamAnswerType.enPBTeamAnswerType_Agree, notify.invatee_full_id, notify.invater_full_id);
            },
            () =>
                {
                    MsgTeam.SendExamineAnswerRequest(PBTeamAnswerType.enPBTeamAnswerType_Refuse, notify.invatee_full_id, notify.invater_full_id);
                }
            );
        }

        /// <summary>
        /// 确认通知
        /// </summary>
        /// <param name="notify"></param>
        public void OnTeamSureNotify(PBMsgTeamProposalNotice notify)
        {
            if (notify == null)
            {
                return;
            }
            // The inviter's id, team id and name are kept in the invitor struct so that
            // GetPlayerFullID and GetInviteTeamId can report them after the window closes.
            mInvitorInfo.fullId = notify.invater_full_id;
            mInvitorInfo.teamid = notify.team_id;
            mInvitorInfo.playerName = System.Text.Encoding.UTF8.GetString(notify.invater_name);

            string words = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("join_proposale_content"), mInvitorInfo.playerName);


            //自动加入队伍
            if (AutoBattleManager.GetInstance().AutoBattleIfNeedAddTeam())
            {
                // Under auto battle the invitation is accepted at once and no window is shown.
                JoinProposalAccept();
                return;
            }
            AffrimManager.GetInstance().ShowAffrimWindow(words, JoinProposalAccept, JoinProposalDecline);
        }

        /// <summary>
        /// 更新匹配队伍列表
        /// </summary>
        public void RefreshMathTeam(PBActivityTeamListResponse pbResponse)
        {

            // Keeps the whole response. GetMatchTeamList, GetMyMatchTeam and InMatchTeam read it
            // later, and a null response makes them report no list.
            mPBMatchTeamList = pbResponse;
        }


        #region 外部接口
        /// <summary>
        /// 是否有队伍
        /// </summary>
        /// <returns></returns>
        public bool IsInTeam()
        {
            if (mTeamFlag == null)
            {
                return false;
            }
            return mTeamFlag.mIsInTeam;
        }

        /// <summary>
        /// 队伍人数是否可以进副本
        /// </summary>
        /// <returns></returns>
        public bool IsEnoughTeamNum()
        {
            if (mTeamMates == null)
            {
                return false;
            }
            // Succeeds when the number of Present teammates reaches
            // xyjClient.Setting.EntryDungeonNeedNum. For example, two present members against a
            // requirement of 3 gives false.
            if (GetMemberCount() >= xyjClient.Setting.EntryDungeonNeedNum)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 是否为队长
        /// </summary>
        /// <returns></returns>
        public bool IsLeader()
        {
            // True only when a flag object exists, it reports the player in a team, and the
            // leader's slot index equals the player's own slot index.
            if (mTeamFlag == null)
            {
                return false;
            }
            if (!mTeamFlag.mIsInTeam)
            {
                return false;
            }
            if (mTeamFlag.mLeaderIndex != mTeamFlag.mMyIndex)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 队伍索引是否相等 
        /// </summary>
        /// <param name="fullId1"></param>
        /// <param name="fullId2"></param>
        /// <returns></returns>
        public static bool IsShortIdEqual(ulong fullId1, ulong fullId2)
        {
            // Compares the bits from position 24 upward, keeping 32 of them after the shift, so
            // the low 24 bits and the top 8 bits play no part. Example: 0x01000005 and 0x01FFFFFF
            // both shift to 1 and compare equal.
            return ((uint)(fullId1 >> 24)) == ((uint)(fullId2 >> 24));
        }

        /// <summary>
        /// 获得队伍索引
        /// </summary>
        /// <returns>若不在队伍，或者队伍无效，返回0xff</returns>
        public byte GetMIndex()
        {
            if (mTeamFlag == null)
            {
                return TeamManager.ConstInvalidTeamIndex;
            }
            if (!mTeamFlag.mIsInTeam)
            {
                return TeamManager.ConstInvalidTeamIndex;
            }

            return mTeamFlag.mMyIndex;
        }

        /// <summary>
        /// 获得队长索引
        /// </summary>
        /// <returns></returns>
        public byte GetLeaderIndex()
        {
            if (mTeamFlag == null)
            {
                return TeamManager.ConstInvalidTeamIndex;
            }
            if (!mTeamFlag.mIsInTeam)
            {
                return TeamManager.ConstInvalidTeamIndex;
            }

            return mTeamFlag.mLeaderIndex;
        }

        /// <summary>
        /// 获得队长FullId
        /// </summary>
        /// <returns></returns>
        public ulong getLeaderId()
        {
            if (mTeamMates == null)
            {
                return 0;
            }

            // When the player is not in a team, GetLeaderIndex yields 255, which fails the length
            // check, so the method returns 0 instead of indexing out of range. A null slot also
            // gives 0.
            int Index = GetLeaderIndex();
            if(Index < 0 || Index >= mTeamMates.Length)
                return 0;

            if (mTeamMates[Index] == null)
            {
                return 0;
            }
            ulong fulldId = 0;
            fulldId = mTeamMates[Index].FullId;
            return fulldId;
        }

        /// <summary>
        /// 获得队长名字
        /// </summary>
        /// <param name="rOutLeaderName"></param>
        /// <returns>获得成功，返回true，获得失败，返回false, rOutLeaderName为string.empty</returns>
        public bool GetLeaderName(ref string rOutLeaderName)
        {
            rOutLeaderName = string.Empty;
            if (mTeamMates == null)
            {
                return false;
            }

            // Uses the same guard as getLeaderId: the 255 index returned outside a team fails the
            // bound check, and the output stays empty with a false result.
            int Index = GetLeaderIndex();
            if (Index < 0 || Index >= mTeamMates.Length)
                return false;

            if (mTeamMates[Index] == null)
            {
                return false;
            }
            rOutLeaderName = mTeamMates[Index].Name;
            return true;
        }

        /// <summary>
        /// 获得队伍人数
        /// </summary>
        /// <returns></returns>
        public int GetMemberCount()
        {
            // Counts slots whose Present flag is set, and returns 0 while the array does not
            // exist.
            int count = 0;
            if (mTeamMates == null)
            {
                return count;
            }
            for (int i = 0, imax = mTeamMates.Length; i < imax; i++)
            {
                CTeamMemberDataEx member = mTeamMates[i];
                if (member == null)
                {
                    continue;
                }
                if (member.Present)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获取所有队伍成员下标，显示的时候把有效的队员靠前显示
        /// </summary>
        public List<int> GetAllTeamMembersIndex()
        {
            // Returns each of the four slot indices once: Present slots first in slot order, then
            // the rest. For example, with slots 1 and 3 present the result is [1, 3, 0, 2]. The
            // array is created here if needed, so the list always has ConstMaxTeamMateCount
            // entries.
            List<int> validList = new List<int>();
            List<int> nullList = new List<int>();
            SureTeamMembersDataValid();
            for (int i = 0; i < mTeamMates.Length; i++)
            {
                if (mTeamMates[i] != null && mTeamMates[i].Present)
                {
                    validList.Add(i);
                }
                else
                {
                    nullList.Add(i);
                }
            }
            List<int> memebersList = new List<int>();
            memebersList.AddRange(validList);
            memebersList.AddRange(nullList);
            return memebersList;
        }

        /// <summary>
        /// 获取有效的队伍成员
        /// </summary>
        /// <returns></returns>
        public List<int> GetValidTeamMembersIndex()
        {
            // Works like GetAllTeamMembersIndex but without the trailing non-present slots, so the
            // list is empty when no slot is Present.
            List<int> validList = new List<int>();
            SureTeamMembersDataValid();
            for (int i = 0; i < mTeamMates.Length; i++)
            {
                if (mTeamMates[i] != null && mTeamMates[i].Present)
                {
                    validList.Add(i);
                }
            }
            return validList;
        }

        /// <summary>
        /// 获得队伍成员
        /// </summary>
        /// <param name="index">队伍内部编号</param>
        /// <returns></returns>
        public CTeamMemberDataEx GetTeamMember(int index)
        {
            if (index < 0 || mTeamMates == null || mTeamMates.Length <= index)
            {
                return null;
            }
            return mTeamMates[index];
        }

        /// <summary>
        /// 获得申请组队者
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public CTMBasicData GetTeamApplyer(int index)
        {
            // The constant bound is checked first and the actual array second, so a null array
            // before Init yields null rather than an exception.
            if (index < 0 || index >= TeamManager.ConstMaxApplyerCount)
            {
                return null;
            }
            if (mTeamApplyers == null || mTeamApplyers.Length <= index)
            {
                return null;
            }
            return mTeamApplyers[index];
        }

        /// <summary>
        /// 清空申请者
        /// </summary>
        public void ClearTeamApplyer()
        {
            // Blanks each slot in place instead of dropping the array, then raises a single change
            // event with index 0 for the whole list. That event is raised even when the array is
            // null.
            if (mTeamApplyers != null)
            {
                for (int i = 0; i < mTeamApplyers.Length; i++)
                {
                    if (mTeamApplyers[i] == null)
                    {
                        continue;
                    }
                    mTeamApplyers[i].Clear();
                }
            }
            OnApplyerChanged(0);
        }

        /// <summary>
        /// 得到申请者个数
        /// </summary>
        /// <returns></returns>
        public int GetApplyersCount()
        {
            // Returns 0 when this client is not the leader or the applicant array does not exist
            // yet; otherwise it counts Present slots in the loop below.
            if (!IsLeader())
            {
                return 0;
            }
            if (mTeamApplyers == null)
            {
                return 0;
            }
            if (!IsInTeam())
            {
                return 0;
            }
            int count = 0;
            for (int i = 0; i < TeamManager.ConstMaxTeamMateCount; i++)
            {
                if(mTeamApplyers.Length <= i || mTeamApplyers[i] == null)
                {
                    continue;
                }
                if (mTeamApplyers[i].Present)
                {
                    count++;
                }
            }
            return count;
        }

        /// <summary>
        /// 获取邀请者的id
        /// </summary>
        /// <returns></returns>
        public ulong GetPlayerFullID()
        {
            // Reads the invitor struct that OnTeamSureNotify fills. Before any invitation arrives,
            // the struct's fields hold their default values.
            return mInvitorInfo.fullId;
        }

        /// <summary>
        /// 获得邀请者的队伍ID
        /// </summary>
        /// <returns></returns>
        public uint GetInviteTeamId()
        {
            return mInvitorInfo.teamid;
        }
        /// <summary>
        /// 获得匹配队伍的列表
        /// </summary>
        /// <returns></returns>
        public List<PBActivityTeam> GetMatchTeamList()
        {
            // Returns null until RefreshMathTeam has stored a response.
            if (mPBMatchTeamList == null)
            {
                return null;
            }
            return mPBMatchTeamList.acvitity_team;
        }

        /// <summary>
        /// 判断是否在匹配状态
        /// </summary>
        /// <returns></returns>
        public bool InMatchTeam()
        {
            // GetMyMatchTeam returns only entries whose my_team flag is set, so any non-null
            // result makes this method return true.
            PBActivityTeam my_team = GetMyMatchTeam();
            if (my_team == null)
            {
                return false;
            }
            if (my_team.my_team == true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the first entry in the stored list that is flagged my_team, skipping null
        /// entries. It returns null when there is no response, no list, or no flagged entry.
        /// </summary>
        public PBActivityTeam GetMyMatchTeam()
        {
            if (mPBMatchTeamList == null)
            {
                return null;
            }
            if (mPBMatchTeamList.acvitity_team == null)
            {
                return null;
            }
            for (int i = 0, imax = mPBMatchTeamList.acvitity_team.Count; i < imax; i++)
            {
                PBActivityTeam team_info = mPBMatchTeamList.acvitity_team[i];
                if (team_info == null)
                {
                    continue;
                }
                if (team_info.my_team)
                {
                    return team_info;
                }
            }
            return null;
        }

        #endregion

        /// <summary>
        /// 组队状态改变
        /// </summary>
        private void OnTeamFlagChanged()
        {
            // When the flag says the player is no longer in a team, every teammate slot is
            // cleared, the team purpose is dropped (which raises its own events), and the
            // applicants are wiped. The identity change event fires in both cases. With a null
            // flag nothing is cleared.
            if (mTeamFlag != null && !mTeamFlag.mIsInTeam)
            {
                if (mTeamMates != null)
                {
                    for (int i = 0; i < mTeamMates.Length; i++)
                    {
                        if (mTeamMates[i] == null)
                        {
                            continue;
                        }
                        mTeamMates[i].Clear();
                    }
                }
                SetTeamActive(null);
                ClearTeamApplyer();
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEUITeamIdentityChanged);
        }

        /// <summary>
        /// Passing null, as OnTeamFlagChanged does, clears the purpose. Both the target change
        /// event and the activity red point event fire on every call, even when the value is
        /// unchanged.
        /// </summary>
        public void SetTeamActive(PBMsgTeamPurposeNotice response)
        {
            mTeamActive = response;
            ClientEventManager.GetInstance().AddEvent(GameEventID.GETeamTargetActiveChange);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEActivityRedPointNotice);
        }

        /// <summary>
        /// 队员状态改变
        /// </summary>
        /// <param name="index"></param>
        private void OnMemberChanged(int index)
        {
            // The slot index travels as a byte parameter on the event. Callers pass only indices 0
            // to 3, so the narrowing cast keeps the value intact. If AddEvent returns null,
            // nothing is attached.
            ClientEvent memberUpdateEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUITeamMemberChanged);
            if (memberUpdateEvent == null)
            {
                return;
            }
            byte memberIndex = (byte)index;
            memberUpdateEvent.AddParameter(memberIndex);
        }

        private void OnMemberHPMPChanged(int index)
        {
            // Follows the same pattern as OnMemberChanged, but raises the HP/MP change event.
            ClientEvent memberHPMPUpdateEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUITeamMemHPMPChanged);
            if (memberHPMPUpdateEvent == null)
            {
                return;
            }
            byte memberIndex = (byte)index;
            memberHPMPUpdateEvent.AddParameter(memberIndex);
        }

        private void OnMemberBuffChanged(int index)
        {
            // Follows the same pattern as OnMemberChanged, but raises the buff change event.
            ClientEvent memberBuffUpdateEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUITeamMemBuffChanged);
            if (memberBuffUpdateEvent == null)
            {
                return;
            }
            byte memberIndex = (byte)index;
            memberBuffUpdateEvent.AddParameter(memberIndex);
        }

        private void OnMemberPosChanged(int index)
        {

        }

        /// <summary>
        /// 申请者状态改变
        /// </summary>
        /// <param name="index"></param>
        private void OnApplyerChanged(int index)
        {
            {
                // Applicant indices run 0 to 19 and fit in the byte parameter. ClearTeamApplyer
                // passes 0 for its single event after wiping every slot.
                ClientEvent applyerUpdateEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUITeamApplyerChanged);
                if (applyerUpdateEvent == null)
                {
                    return;
                }
                byte applyerIndex = (byte)index;
                applyerUpdateEvent.AddParameter(applyerIndex);
            }
        }

        /// <summary>
        /// 是否是队友
        /// </summary>
        /// <param name="entityID"></param>
        /// <returns></returns>
        public bool IsTeammate(long entityID)
        {
            // Compares the entity id, converted to ulong, against each slot's FullId, whether or
            // not the slot is Present. A non-positive id or a missing array gives false.
            if (mTeamMates == null || entityID <= 0)
                return false;
            for (int i = 0; i < mTeamMates.Length; i++)
            {
                if (mTeamMates[i] == null)
                    continue;
                if (mTeamMates[i].FullId == (ulong)entityID)
                    return true;
            }
            return false;
        }

        public CTeamMemberDataEx GetTeamMemberDataByFullId(ulong fullid)
        {
            // Requires the teammate array to exist, that is, after Init. Returns the first slot
            // with that FullId, whether Present or not, or null if none matches.
            for (int i = 0; i < mTeamMates.Length; i++)
            {
                if (mTeamMates[i] == null)
                    continue;
                if (mTeamMates[i].FullId == fullid)
                    return mTeamMates[i];
            }

            return null;
        }

        #region 操作

        /// <summary>
        /// 队长解散队伍
        /// </summary>
        public void DisMissTeam()
        {
            MsgTeam.Dismiss();
        }

        /// <summary>
        /// 队长任命队员
        /// </summary>
        public void SetLeader(ulong fullId)
        {                   
            MsgTeam.SetLeader(fullId);
        }

        /// <summary>
        /// 队员在邀请确认界面选择接受
        /// </summary>
        public void JoinProposalAccept()
        {
            // Also serves as the accept callback of the invitation window built in
            // OnTeamSureNotify, and is called directly under auto battle.
            MsgTeam.JoinProposalAccept();
        }

        /// <summary>
        /// 队员脱队
        /// </summary>
        public void LeaveTeam()
        {

            MsgTeam.Leave();
        }

        /// <summary>
        /// 其他人向队伍发出邀请请求
        /// </summary>
        /// <param name="fullId"></param>
        public void JoinProposal(ulong fullId)
        {

            MsgTeam.JoinOther(fullId);
        }

        /// <summary>
        /// 队员在邀请确认界面选择拒绝
        /// </summary>
        public void JoinProposalDecline()
        {
            // Passed as the decline callback of the invitation window in OnTeamSureNotify.
            MsgTeam.JoinPropersalDecline();
        }

        /// <summary>
        /// 队长踢队员
        /// </summary>
        /// <param name="fullId"></param>
        public void KickMember(ulong fullId)
        {

            MsgTeam.KickMember(fullId);
        }

        /// <summary>
        /// 其他人申请加入队伍
        /// </summary>
        /// <param name="charId"></param>
        public void ApplyTeam(ulong charId,bool isForce = false)
        {

            // isForce is passed through unchanged to the apply request.
            MsgTeam.Apply(charId,isForce);
        }

        /// <summary>
        /// 队长会话框式接受
        /// </summary>
        /// <param name="fullId"></param>
        public void ApplyAccept(ulong fullId)
        {                     
            // AutoAddMemberToTeam calls this for each Present applicant, in addition to the dialog
            // path.
            MsgTeam.ApplyAccept(fullId);
        }

        /// <summary>
        /// 队长会话框式拒绝
        /// </summary>
        /// <param name="fullId"></param>
        public void ApplyDecline(ulong fullId)
        {

            MsgTeam.ApplyDecline(fullId);
        }

        /// <summary>
        /// 组建队伍
        /// </summary>
        public void BuildTeam()
        {                    
            // Used as the confirm callback when OnTeamBtnClicked finds the player without a team.
            MsgTeam.Build();
        }



        #endregion

        #region UI相关
        public void OnTeamBtnClicked()
        {
            // Without a team, the button offers to build one through a confirm window that has no
            // cancel action. With a team, it toggles team_panel, closing it through the rollback
            // path when it is visible.
            if (!IsInTeam())
            {
                string words = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildTeamTips");
                AffrimManager.GetInstance().ShowAffrimWindow(words, BuildTeam,null);
                return;
            }
            if (GameUIManager.instance.IsPanelVisible("team_panel"))
            {
                GameUIManager.instance.CloseWindowToRollback("team_panel");
            }
            else
            {
                GameUIManager.instance.ShowWindow("team_panel");
            }
        }
        #endregion

        /// <summary>
        /// Holds one sign-up from the server's match list: the function id, the function type and
        /// the signup time as sent.
        /// </summary>
        public struct MacthData
        {
            public uint m_funcId;
            public uint m_type;
            public ulong m_SignTime;
        }

        public void RefreshMacthList(PBMsgMatchListNotice response)
        {
            if (response == null)
                return;
            // Replaces the whole list, so matches missing from the notice are forgotten.
            // ActivityManager is told about each stored entry in order, null entries are skipped,
            // and a single red point event follows.
            m_MacthList.Clear();
            for (int i = 0; i < response.matchingList.Count; i++)
            {
                if (response.matchingList[i] == null)
                    continue;
                MacthData macth;
                macth = new MacthData();
                macth.m_funcId = response.matchingList[i].func_id;
                macth.m_type = response.matchingList[i].func_type;
                macth.m_SignTime = response.matchingList[i].signup_time;
                m_MacthList.Add(macth);
                ActivityManager.GetInstance().MatchingListChange(macth.m_funcId, macth.m_type);
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEActivityRedPointNotice);
        }


        /// <summary>
        /// 匹配配置信息
        /// </summary>
        public class MacthInfo
        {
            public string macthsheetID;
            /// <summary>
            /// Kept as the raw sheet_Time text; it is not parsed here.
            /// </summary>
            public string macthTimes;
            public int macthtype;
            /// <summary>
            /// Icon text in the atlas:sprite form that GetActivityIcon splits.
            /// </summary>
            public string macthicon;
            public int macthlevel;
        }

        /// <summary>
        /// 判断是否在匹配
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public bool IsMatching(uint funcId,ECounterType type)
        {
            // Both the function id and the numeric value of the counter type must match the same
            // sign-up entry.
            for (int i = 0; i < m_MacthList.Count; i++)
            {
                if (m_MacthList[i].m_funcId == funcId)
                {
                    if ((uint)type == m_MacthList[i].m_type)
                    {
                        return true;
                    }                   
                }
            }

            return false;
        }

        /// <summary>
        /// 返回目前正在匹配的个数
        /// </summary>
        public uint GetMatchingCount()
        {
            if(m_MacthList == null)
                return 0;
            return (uint)m_MacthList.Count;
        }

        /// <summary>
        /// 获得匹配开始时间
        /// </summary>
        /// <param name="funcId"></param>
        /// <returns></returns>
        public ulong GetMatchTime(uint funcId)
        {
            // Matches on function id only, ignoring the type, and returns the first matching
            // sign-up's time; returns 0 when nothing matches.
            for (int i = 0; i < m_MacthList.Count; i++)
            {
                if (m_MacthList[i].m_funcId == funcId)
                {
                    return m_MacthList[i].m_SignTime;
                }
            }

            return 0;
        }

        /// <summary>
        /// 发送第二确认匹配
        /// </summary>
        /// <param name="funcId"></param>
        public void SendMatch(uint funcId,uint funcType, PBMatchConfirmAnswerType type)
        {

           
            MsgTeam.SendMatchConfirmAnswerRequest(funcId,funcType, type);
        }

        /// <summary>
        /// 发送报名匹配
        /// </summary>
        /// <param name="funcId"></param>
        public void SendBook(uint funcId,uint funcType)
        {

            MsgTeam.SendMatchSignedUpRequest(funcId, funcType);
        }


        /// <summary>
        /// 发送匹配取消协议
        /// </summary>
        /// <param name="funcId"></param>
        public void SendCancleBook(uint funcId, uint funcType)
        {

            MsgTeam.SendMatchCancelRequest(funcId, funcType);
        }


        public void TeamSureNotice(PBMsgMatchConfirmNotice response)
        {
            if (response == null)
            {
                return;
            }

            // The ids are stored before the window opens because the confirm and cancel callbacks,
            // SendAgree and SendCancle, take no arguments and read these fields. A second notice
            // arriving before the answer replaces them. The callbacks and warning text are set on
            // AffrimManager before affirm_panel is shown.
            m_funcId = response.func_id;
            m_Type = response.func_type;
            AffrimManager.GetInstance().OnAffirmed = SendAgree;
            AffrimManager.GetInstance().OnCanceled = SendCancle;
            AffrimManager.GetInstance().WarningWords = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Team_Sure_Words"); 
            GameUIManager.instance.ShowWindow("affirm_panel");
        }
        

        public void SendRequireMatchTeam()
        {

            MsgTeam.SendMatchTeamRequire();
        }

        public void SendAgree()
        {
            // Sends the stored function id and type; before any confirm notice has arrived, both
            // are 0.
            MsgTeam.SendMatchConfirmAnswerRequest(m_funcId,m_Type, PBMatchConfirmAnswerType.PBMatchConfirmAnswerType_Agree);
        }
        public void SendCancle()
        {
            MsgTeam.SendMatchConfirmAnswerRequest(m_funcId,m_Type, PBMatchConfirmAnswerType.PBMatchConfirmAnswerType_Refuse);
        }

        public void SendActivityTeamListReq(uint counterType, uint counterId)
        {

            // The argument order flips here: counterId goes first in the request call.
            MsgTeam.SendActTeamListRequest(counterId, counterType);
        }

        /// <summary>
        /// 发送找好友辅助
        /// </summary>
        /// <param name="funcId"></param>
        /// <param name="type"></param>
        public void SendFriend(uint funcId, uint type,string toActivityName)
        {
            // If the player is already signed up for this function and type, the call-friend
            // request goes out at once. Otherwise ActivityManager is asked to confirm switching to
            // toActivityName, and the request is sent only from that confirmation.
            if (Singleton<TeamManager>.GetInstance().IsMatching(funcId, (ECounterType)type))
            {
                MsgTeam.SendTeamCallFriendRequest(funcId, type);
                return;
            }

            VoidDelegate affirmDele = () => {
                MsgTeam.SendTeamCallFriendRequest(funcId, type);
            };
            ActivityManager.GetInstance().SureEntryOtherActivity(affirmDele, toActivityName);
        }

        /// <summary>
        /// 队伍ID请求
        /// </summary>
        /// <param name="teamId"></param>
        public void SendJoinFriend(int teamId)
        {

            MsgTeam.SendTeamJoinCallRequest(teamId);
        }
        #region 周边玩家

        /// <summary>
        /// One entry in a nearby-player list, filled either from local entities by GetScreenPlayers
        /// or from the server response by OnOpenInvitUI. Each source leaves some fields at their
        /// defaults; for example, the local scan never sets mTeamMemberCount and the server path
        /// never sets mIsInTeam.
        /// </summary>
        public class ScreenPlayer
        {
            public string mRoleName;
            public Common.ESex mSex;
            public Common.ERole mRole;
            public string mCustomIcon;
            public bool mIsInTeam;
            public long mEntityID;
            public int mLevel;   //等级

            public int mVipLevel;    //VIP
            public int mPower;       //战斗力

            public int mCamp;

            public string mFamily;
            public long mFamilyId;
            public int mTeamMemberCount;
        }
        /// <summary>
        /// 获取屏幕范围内附件玩家
        /// </summary>
        /// <returns></returns>
        public List<ScreenPlayer> GetScreenPlayers()
        {
            // Builds a fresh list on every call from the entity manager's array. It keeps
            // non-null, active, player-type entities that cast to PlayerEntity and have a
            // non-empty short name. The team flag and guild name come from the entity's bars and
            // stay at their defaults when the entity has none.
            List<ScreenPlayer> playerList = new List<ScreenPlayer>();
            EntityCL[] entities = EntityManager.GetInstance().entityList;
            for (int i = 0; i < entities.Length; i++)
            {
                if (entities[i] == null || entities[i].GetEntityType() != EntityType.Player || !entities[i].IsActive())
                    continue;
                PlayerEntity playerEntity = entities[i] as PlayerEntity;
                if (playerEntity != null)
                {
                    ScreenPlayer screenPlayer = new ScreenPlayer();
                    screenPlayer.mEntityID = playerEntity.mEntityID;
                    screenPlayer.mSex = playerEntity.mPlayerSex;
                    screenPlayer.mCustomIcon = string.Empty;
                    screenPlayer.mRole = playerEntity.mPlayerRole;
                    screenPlayer.mFamilyId = playerEntity.GuildId;
                    screenPlayer.mLevel = playerEntity.GetLevelValue();
                    screenPlayer.mPower = playerEntity.GetLevelValue();
                    screenPlayer.mVipLevel = playerEntity.GetVipLevelValue();

                    screenPlayer.mRoleName = playerEntity.GetShortName();
                    screenPlayer.mCamp = playerEntity.mSSCampType;
                    EnttityBars bar = playerEntity.GetBars();
                    if (bar != null)
                    {
                        screenPlayer.mIsInTeam = bar.isImTeam;
                        screenPlayer.mFamily = bar.mGuildName;
                    }
                    if (string.IsNullOrEmpty(screenPlayer.mRoleName))
                    {
                        continue;
                    }
                    playerList.Add(screenPlayer);
                }
            }
            return playerList;
        }

        public List<ScreenPlayer> GetServerScreenPlayersData()
        {
            return m_ServerScreenPlayerList;
        }

        public void OnOpenInvitUI(PBMsgScreenPlayerInfoResponse response)
        {
            if (response == null)
                return;
            // Clears the list and refills it in response order, skipping null and nameless
            // entries, then raises one nearby-player change event.
            if (m_ServerScreenPlayerList == null)
            {
                m_ServerScreenPlayerList = new List<ScreenPlayer>();
            }

            m_ServerScreenPlayerList.Clear();
            for (int i = 0; i < response.infos.Count; i++)
            {
                if (response.infos[i] == null)
                    continue;
                ScreenPlayer screenPlayer = new ScreenPlayer();
                screenPlayer.mRoleName = response.infos[i].player_name;
                screenPlayer.mTeamMemberCount = response.infos[i].member_count;
                screenPlayer.mSex = (Common.ESex)response.infos[i].player_sex;
                screenPlayer.mRole = (Common.ERole)response.infos[i].role_type;
                screenPlayer.mCustomIcon = response.infos[i].head_icon;
                screenPlayer.mEntityID = response.infos[i].player_id;
                screenPlayer.mLevel = response.infos[i].level;
                screenPlayer.mVipLevel=response.infos[i].vip_level;
                screenPlayer.mPower= response.infos[i].fight_power;
                screenPlayer.mFamily = response.infos[i].guild_name;
                screenPlayer.mFamilyId = (long)response.infos[i].guild_id;

                // Camp is taken from the matching local entity rather than from the response. This
                // rescans all entities for every response entry, and mCamp stays 0 for players not
                // currently on screen.
                ScreenPlayer lPlayer = GetScreenPlayerById(screenPlayer.mEntityID, false);
                if (lPlayer != null)
                {
                    screenPlayer.mCamp = lPlayer.mCamp;
                }

                if (string.IsNullOrEmpty(screenPlayer.mRoleName))
                {
                    continue;
                }
                m_ServerScreenPlayerList.Add(screenPlayer);
            }
            ClientEventManager.GetInstance().AddEvent(GameEventID.GENearbyPalyerChanged);
        }

        public ScreenPlayer GetScreenPlayerById(long playerId, bool isGetFromServerData = true)
        {
            List<ScreenPlayer> playerList;
            // By default searches the last server list; with false it scans local entities afresh.
            // Returns the first entry with that id, or null.
            if (isGetFromServerData)
            {
                playerList = m_ServerScreenPlayerList;
            }
            else
            {
                playerList = GetScreenPlayers();
            }
            if (playerList == null)
            {
                return null;
            }

            for (int i = 0; i < playerList.Count; i++)
            {
                if (playerList[i] == null)
                {
                    continue;
                }
                if (playerList[i].mEntityID == playerId)
                {
                    return playerList[i];
                }
            }
            return null;
        }
        #endregion

        public void MatchingEntryNotice(List<string> actNameList)
        {
            // Opens one confirm window for each activity name that resolves to an entry sheet;
            // names that do not resolve are skipped without notice.
            if (actNameList == null)
                return;
            for (int i = 0; i < actNameList.Count; i++)
            {
                // difIndex is declared inside the loop, so each window's callback captures its own
                // difficulty index along with its own sheet.
                int difIndex;
                uint actSheetId = SheetManager.GetInstance().GetSheetIDByName(actNameList[i]);
                ActivityEntrySheet activityEntrySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(actSheetId, out difIndex);
                if (activityEntrySheet == null)
                    continue;
                string tips = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("matchNumEnough"), activityEntrySheet.GetName());
                VoidDelegate affirmDele = () =>
                {
                    ItemSheet costItem = null;
                    int myHave = 0;
                    int costNum = 0;
                    ActivityManager.GetInstance().GetActivityCostItem(activityEntrySheet, difIndex, ref costItem, ref costNum, ref myHave);
                    // When the cost exceeds what the player holds and the cost item is known,
                    // confirming opens a quick purchase instead of starting the activity. For
                    // example, costNum 2 with myHave 1 goes to QuickBuy, while 2 against 2 starts
                    // the battle. A null cost item also leads to TryBeginBattle.
                    if (costNum > myHave && costItem != null && costItem.sheetID != null)
                    {
                        SuperTradeManager.GetInstance().QuickBuy(costItem.sheetID.Name);
                    }
                    else
                    {
                        ActivityManager.GetInstance().TryBeginBattle(activityEntrySheet, difIndex);
                    }


                };
                AffrimManager.GetInstance().ShowAffrimWindow(tips, affirmDele, null);
            }
        }

        /// <summary>
        /// 活动队伍信息
        /// </summary>
        public class ActivityTeamInfo
        {
            public int m_ActType;
            public int m_ActParam;
            public List<PBMsgTeamInfo> mActivityTeamInfoList;
        }

        public struct STeamInvitorInfo
        {
            /// <summary>
            /// Because this struct is stored in a field of the manager, OnTeamSureNotify updates
            /// its members in place; fullId and teamid read as 0 until an invitation arrives.
            /// </summary>
            public ulong fullId;
            public string playerName;
            public uint teamid;
        }
    }
}
