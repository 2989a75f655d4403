using System.Collections.Generic;
using T3GameClient;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// The player's guild (group): whether the player is in one and leads it, its info, members
    /// and pending applicants, the guild list, the applications, the guild chat already seen, and
    /// who is told when the guild capital changes.
    /// </summary>
    public class GroupManager : Singleton<GroupManager>
    {
        public delegate void CapitalChangedDelegate();

        public bool mIsLeader = false;
        public bool mIsDeputyLeader = false;
        // Guilds the player has applied to.
        public int mHadApplyTotalCount = 0;
        // Guild chat lines counted when the player last looked; the first count only sets it.
        public uint mPreGroupChatCount = 0;
        public bool isFirstGetGroupChatCount = true;
        public CapitalChangedDelegate mCaptichanged = null;
        // Never null: the info handlers write into it without a check.
        public GroupInfo mGroupInfo = new GroupInfo();
        public List<MemberInfo> mAllMemberList = new List<MemberInfo>();
        public List<ApproveMemberInfo> mApproveMemberList = new List<ApproveMemberInfo>();
        // The guild list (the page last received).
        public List<MyGroupInfo> mGroupList = new List<MyGroupInfo>();
        // Index of the guild list page last received; the page requests send it back.
        public byte mCurPageIndex = 0;

        private bool mHasIU = false;

        public void Init()
        {
        }

        /// <summary>
        /// Sends a text to the guild chat channel.
        /// </summary>
        public void sendMsgToGuildIU(string text)
        {
            Singleton<ChatManager>.GetInstance().SendChannelChat(Common.TChatChannel.guild, text, false);
        }

        /// <summary>
        /// Sends a text to the universe (world) chat channel.
        /// </summary>
        public void sendMsgToUniverseIU(string text)
        {
            Singleton<ChatManager>.GetInstance().SendChannelChat(Common.TChatChannel.universe, text, false);
        }

        /// <summary>
        /// Pays amount (unbound yuanbao) to have the server invite members into the guild.
        /// </summary>
        public void Recruit(int amount)
        {
            LorvoNor.MsgGroup.InviteMembers(amount);
        }

        public void Clear()
        {
            mIsLeader = false;
            mIsDeputyLeader = false;
            mHadApplyTotalCount = 0;
            mPreGroupChatCount = 0;
            isFirstGetGroupChatCount = true;
            mHasIU = false;
            mGroupInfo = new GroupInfo();
            mAllMemberList.Clear();
            mApproveMemberList.Clear();
            mGroupList.Clear();
            mCurPageIndex = 0;
        }

        /// <summary>
        /// Whether the player belongs to a guild (an immortal union).
        /// </summary>
        public void SetHasIU(bool hasIU)
        {
            mHasIU = hasIU;
        }

        public bool hasGroup()
        {
            return mHasIU;
        }

        /// <summary>
        /// Guild lottery draws left, as the server last told; no panel shows them, so they are not
        /// kept.
        /// </summary>
        public void SetGuildLotteryTimes(int leftTimes)
        {
        }

        public void RegisterGroupCapitcalChanged(CapitalChangedDelegate func)
        {
            mCaptichanged += func;
        }

        public void UnRegisterGroupCapitcalChanged(CapitalChangedDelegate func)
        {
            mCaptichanged -= func;
        }

        /// <summary>
        /// The player's guild, or null when the player has none.
        /// </summary>
        public GroupInfo getMyGroupInfo()
        {
            if (!hasGroup())
            {
                return null;
            }
            return mGroupInfo;
        }

        /// <summary>
        /// Level of the player's guild; 0 without a guild.
        /// </summary>
        public uint getGroupLevel()
        {
            GroupInfo info = getMyGroupInfo();
            if (info == null)
            {
                return 0;
            }
            return info.level;
        }

        /// <summary>
        /// Whether the player's own entry in the member list holds the leader title.
        /// </summary>
        public bool isGroupLeader()
        {
            ulong myId = Singleton<GameClient>.GetInstance().UserRoleId;
            for (int i = 0; i < mAllMemberList.Count; i++)
            {
                if (mAllMemberList[i] != null && mAllMemberList[i].playerId == myId)
                {
                    return mAllMemberList[i].title == (uint)ZentaRix.PBEGuildMemberPost.eGMP_Leader;
                }
            }
            return false;
        }

        public void removeApproveMember(ulong playerId)
        {
            mApproveMemberList.RemoveAll(delegate(ApproveMemberInfo member)
            {
                return member == null || member.playerId == playerId;
            });
        }

        /// <summary>
        /// The guild's capital changed: the new whole capital is read, then the listeners told.
        /// </summary>
        public void GroupCapticalChanged(ref BitMemStream impulse)
        {
            int capitalSum = 0;
            impulse.Serial(ref capitalSum);
            mGroupInfo.capitalSum = capitalSum;
            if (mCaptichanged != null)
            {
                mCaptichanged();
            }
        }

        /// <summary>
        /// The PK value asked of applicants changed.
        /// </summary>
        public void OnGroupPkLimitChanged(ref BitMemStream impulse)
        {
            int pkLimit = 0;
            impulse.Serial(ref pkLimit);
            mGroupInfo.pkLimit = pkLimit;
        }

        /// <summary>
        /// One page of the guild list: the page index, the guild count, then the guilds. The list
        /// holds only this page afterwards.
        /// </summary>
        public void OnReceiveGroupPageInfo(ref BitMemStream impulse)
        {
            byte pageIndex = 0;
            uint count = 0;
            impulse.Serial(ref pageIndex);
            impulse.Serial(ref count);
            mCurPageIndex = pageIndex;
            mGroupList.Clear();
            for (uint i = 0; i < count; i++)
            {
                MyGroupInfo info = new MyGroupInfo();
                info.SerialInfo(ref impulse);
                mGroupList.Add(info);
            }
        }

        /// <summary>
        /// The server has the player post the guild's invitation to the universe channel.
        /// </summary>
        public void sendInviteMsg(ulong groupId, string groupName)
        {
            string text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUInviteMsg"), groupName, groupId);
            sendMsgToUniverseIU(text);
        }

        /// <summary>
        /// The server has the player tell the guild chat that a guild skill was opened.
        /// </summary>
        public void sendOpenSkillMsg(uint skillId)
        {
            string text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUOpenSkillMsg"), skillId);
            sendMsgToGuildIU(text);
        }

        /// <summary>
        /// The join cool-down after leaving a guild: cd seconds are left of totalCd. While some are
        /// left the player is asked whether to pay to clear it.
        /// </summary>
        public void checkToRemoveJoInCd(int cd, int guildId, int totalCd)
        {
            if (cd <= 0)
            {
                return;
            }
            AskToRemoveJoInCd(string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUJoinInCdAsk"), cd, totalCd));
        }

        /// <summary>
        /// An application was refused for the join cool-down (leftCd seconds left): the player is
        /// asked whether to pay to clear it.
        /// </summary>
        public void toRemoveJoInCd(uint leftCd)
        {
            AskToRemoveJoInCd(string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("IUJoinInCdAsk"), leftCd, leftCd));
        }

        private void AskToRemoveJoInCd(string text)
        {
            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(text, LorvoNor.MsgGroup.CheckOutRemoveJoInCd);
        }

        /// <summary>
        /// The guild notice was changed: the guild info is asked for again to show it.
        /// </summary>
        public void OnNoticeChanged()
        {
            LorvoNor.MsgGroup.GetIuInfo();
        }
    }
}
