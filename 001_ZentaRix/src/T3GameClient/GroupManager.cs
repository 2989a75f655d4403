using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// The player's guild (group): whether the player is in one and leads it, the applications,
    /// the guild chat already seen, and who is told when the guild capital changes. Not yet here:
    /// the guild, member and application lists (GroupInfo, MemberInfo, ApproveMemberInfo,
    /// MyGroupInfo) and the requests built from them.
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

        private bool mHasIU = false;
        private int mGuildLotteryTimes = 0;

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
            mGuildLotteryTimes = 0;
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
        /// Guild lottery draws left, as the server last told.
        /// </summary>
        public void SetGuildLotteryTimes(int leftTimes)
        {
            mGuildLotteryTimes = leftTimes;
        }

        public void RegisterGroupCapitcalChanged(CapitalChangedDelegate func)
        {
            mCaptichanged += func;
        }

        public void UnRegisterGroupCapitcalChanged(CapitalChangedDelegate func)
        {
            mCaptichanged -= func;
        }
    }
}
