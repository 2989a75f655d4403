/*
 * Caches battle data on the client and tells registered listeners when it changes. Data arrives
 * two ways: raw BitMemStream messages handled by the OnImpulse methods, and protobuf responses
 * handled by the On methods. Each pair fills the same cached objects and then calls the same
 * delegate with the battle id. The battle list is rebuilt from scratch on each list message and
 * drives the battle state tip. The camp-member add, delete and modify handlers depend on an
 * earlier full member set and share one scratch record. Requests go out through LorvoNor.MsgGroup
 * or LorvoNor.MsgGuild, and Clear drops all cached data.
 */
using System.Collections.Generic;
using System;
using Common;
using ProtoBuf;
using ZentaRix;
using UnityEngine;
using ZenraLix;

/// <summary>
/// Reached through the Singleton property. The constructor only creates the empty battle list. Each
/// other cache is created by the first message that fills it.
/// </summary>
public class IMBattleManager : T3GameClient.Singleton<IMBattleManager>
{
    public static IMBattleManager Singleton
    {
        get { return GetInstance(); }
    }

    /// <summary>
    /// The argument is the battle id read from the data just stored, so a listener can ignore
    /// updates for battles it does not show.
    /// </summary>
    public delegate void OnIMBattleChange(UInt64 battleId);

    /// <summary>
    /// Rebuilt by OnImpulseBattleLord and OnGetBattleLord. AddBattle keeps the ids unique.
    /// </summary>
    private List<CIMBattle> mAllBattles;

    /// <summary>
    /// Each of these snapshots is reused and overwritten in place by the next message of its kind.
    /// The getters return the same instances, so a caller holding one sees later updates.
    /// </summary>
    private IMBattlePVPInfo mLastestBattlePvPInfo;
    private IMSyncBattlePVPInfo mLastestSyncInfo;
    private IMBattleReward mLastestBattleReward;
    private SIMKillInfo mLastestKillRank;
    private IMBattleCampMembers mLastestCampMembers;
    /// <summary>
    /// Scratch record used by the member add, delete and modify handlers to hold the incoming
    /// member before it is matched by playerId. It is never added to a list itself.
    /// </summary>
    private IMBattleMemberInfo mTempMemberInfo;

    /// <summary>
    /// Set only through SetIMBattleResultData and read by the two camp lookups below.
    /// </summary>
    private ZentaRix.PBMsgIUBtlEndNotice mIMBattleResult;

    public IMBattleManager()
    {
        mAllBattles = new List<CIMBattle>();
    }

    /// <summary>
    /// One entry of the battle list: the list data plus a fixed array of apply slots, indexed by
    /// the slot number the server sends.
    /// </summary>
    public class CIMBattle
    {
        private UInt64 mId;
        public IMBattleInfo mBattleInfo;
        public IMBattleApplyInfo[] mApplyInfos;
        public List<List<IMBattleMemberInfo>> mMembers;

        public CIMBattle(UInt64 id)
        {
            mId = id;
            mBattleInfo = new IMBattleInfo();
            mApplyInfos = new IMBattleApplyInfo[IMBattleCommonShare.MaxApplyCount];
            mMembers = new List<List<IMBattleMemberInfo>>();
        }

        public UInt64 ID
        {
            get
            {
                return mId;
            }
        }

        /// <summary>
        /// Puts info into the slot named by its own index and replaces whatever was there. For
        /// example, index 3 lands in mApplyInfos[3], while index 20 or above is dropped without
        /// effect. Recreates the array if it has been set to null.
        /// </summary>
        public void FlushApplyInfo(IMBattleApplyInfo info)
        {
            if (null == info)
                return;

            if (info.index >= IMBattleCommonShare.MaxApplyCount)
                return;

            if (null == mApplyInfos)
            {
                mApplyInfos = new IMBattleApplyInfo[IMBattleCommonShare.MaxApplyCount];
            }

            mApplyInfos[info.index] = info;
        }

        /// <summary>
        /// Nulls every slot but keeps the array, so the refresh that follows can refill it. Slots
        /// missing from the new list then do not keep old entries.
        /// </summary>
        public void ClearInfos()
        {
            if(null == mApplyInfos)
                return;
            for (int i = 0; i < mApplyInfos.Length; i++)
            {
                mApplyInfos[i] = null;
            }
        }

    }

    #region 帮会战事件通知

    /// <summary>
    /// Takes no argument because it covers the whole battle list. The other delegates pass a battle
    /// id.
    /// </summary>
    private Common.VoidDelegate mOnBattleChange;
    private OnIMBattleChange mOnBattleApplyChange;
    private OnIMBattleChange mOnBattleMemberChange;
    private OnIMBattleChange mOnBattlePVPInfoChange;
    private OnIMBattleChange mOnSyncBattlePvPInfoChange;
    private OnIMBattleChange mOnEnemyChange;
    private OnIMBattleChange mOnKillRankChange;
    #endregion

    #region 注册事件
    /// <summary>
    /// Each Register/UnRegister pair ignores a null handler. Delegate += does not deduplicate, so a
    /// handler registered twice fires twice and needs two UnRegister calls.
    /// </summary>
    public void RegisterBattleChange(VoidDelegate handle)
    {
        if (null == handle)
            return;

        mOnBattleChange += handle;
    }

    public void UnRegisterBattleChange(VoidDelegate handle)
    {
        if (null == handle)
            return;

        mOnBattleChange -= handle;
    }

    public void RegisterBattleApplyChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnBattleApplyChange += handle;
    }

    public void UnRegisterBattleApplyChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnBattleApplyChange -= handle;
    }

    public void RegisterBattleMemberChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnBattleMemberChange += handle;
    }

    public void UnRegisterBattleMemberChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnBattleMemberChange -= handle;
    }

    public void RegisterBattlePVPInfoChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnBattlePVPInfoChange += handle;
    }

    public void UnRegisterBattlePVPInfoChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnBattlePVPInfoChange -= handle;
    }
    public void RegisterSyncBattleInfoChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnSyncBattlePvPInfoChange += handle;
    }

    public void UnRegisterSyncBattleInfoChange(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnSyncBattlePvPInfoChange -= handle;
    }

    public void RegisterEnemyMemberChanged(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnEnemyChange += handle;
    }

    public void UnRegisterEnemyMemberChanged(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnEnemyChange -= handle;
    }

    public void RegisterKillRankChanged(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnKillRankChange += handle;
    }

    public void UnRegisterKillRankChanged(OnIMBattleChange handle)
    {
        if (null == handle)
            return;

        mOnKillRankChange -= handle;
    }
    #endregion
     
    #region 客户端请求
    /// <summary>
    /// Every request in this region sends IMBattleGet with a type byte, a uint value, a constant 0
    /// and a battle id. Here the apply value goes in the value slot. A negative int wraps to a
    /// large uint when cast.
    /// </summary>
    public void WantApply(UInt64 battleId, int apply)
    {
        byte type = (byte)T3SIMBattleGetType.IMBATTLE_LORD;
        LorvoNor.MsgGroup.IMBattleGet(type, (uint)apply, 0, battleId);
    }

    public void WantGetApplyRank(UInt64 battleId)
    {
        byte type = (byte)T3SIMBattleGetType.IMBATTLE_APPLYRANK;
        LorvoNor.MsgGroup.IMBattleGet(type, 0, 0, battleId);
    }

    /// <summary>
    /// Sends battle id 0 because it asks for the whole battle list, not one battle.
    /// </summary>
    public void WantGetBattleLord()
    {
        byte type = (byte)T3SIMBattleGetType.IMBATTLE_BATTLELIST;
        LorvoNor.MsgGroup.IMBattleGet(type, 0, 0, 0);
    }

    /// <summary>
    /// The member index travels in the same value slot that WantApply uses for its amount.
    /// </summary>
    public void WantKickPlayer(UInt64 battleId, int memberIndex)
    {
        byte type = (byte)T3SIMBattleGetType.IMBATTLE_KICKPLAYER;
        LorvoNor.MsgGroup.IMBattleGet(type, (uint)memberIndex, 0, battleId);
    }

    public void wantGetMember(UInt64 battleId)
    {
        byte type = (byte)T3SIMBattleGetType.IMBATTLE_BATTLE_MEMBER;
        LorvoNor.MsgGroup.IMBattleGet(type, 0, 0, battleId);
    }
    
    public void wantJoinPvP(UInt64 battleId)
    {
        byte type = (byte)T3SIMBattleGetType.IMBATTLE_JOIN_BATTLE;
        LorvoNor.MsgGroup.IMBattleGet(type, 0, 0, battleId);
    }
    #endregion

    #region 服务器返回impulse解释

    /// <summary>
    /// Reads an Int32 count, then that many IMBattleInfo records. The list is cleared first, so
    /// battles absent from this message disappear, and a count of zero or less leaves it empty.
    /// showName is replaced by its localized string before storing. Listeners are told after the
    /// whole list is built, and then the state tip is recomputed.
    /// </summary>
    public void OnImpulseBattleLord(ref BitMemStream impulse)
    {
        Int32 count = 0;
        impulse.Serial(ref count);

        if (null != mAllBattles)
        {
            mAllBattles.Clear();
        }

        for (int i = 0; i < count; i++)
        {
            IMBattleInfo info = new IMBattleInfo();
            info.Serial(ref impulse);

            CIMBattle battle = new CIMBattle(info.battleId);
            battle.mBattleInfo = info;
            battle.mBattleInfo.showName = GalsaTix.StringManagerParser.instance().GetZhCNStringValue(battle.mBattleInfo.showName);
            AddBattle(battle);
        }
        if (mOnBattleChange != null)
        {
            mOnBattleChange();
        }

        OnStateChanged();
    }

    /// <summary>
    /// Clears the slots of a known battle before refilling them. Records for an unknown battle are
    /// still read so the stream is fully consumed, but they are discarded. The apply-change
    /// delegate fires either way, with the id from the message.
    /// </summary>
    public void OnImpulseApplyRank(ref BitMemStream impulse)
    {
        UInt64 battleId = 0;
        impulse.SerialUInt64(ref battleId);

         CIMBattle battle = GetBattle(battleId);
        if (null != battle)
        {
            battle.ClearInfos();
        }

        int count = 0;
        impulse.Serial(ref count);
         
        for (int i = 0; i < count; i++)
        {
            IMBattleApplyInfo info = new IMBattleApplyInfo();
            info.Serial(ref impulse);
            if (battle == null)
                continue;

            battle.FlushApplyInfo(info);
        }

        if (mOnBattleApplyChange != null)
        {
            mOnBattleApplyChange(battleId);
        }
    }

    public void OnImpulseBattleMembers(ref BitMemStream impulse)
    {

    }

    /// <summary>
    /// Reuses one instance: it is cleared, filled from the stream, and the listeners get the
    /// battleId just read.
    /// </summary>
    public void OnImpulseBattlePVPInfo(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;
        if (null == mLastestBattlePvPInfo)
        {
            mLastestBattlePvPInfo = new IMBattlePVPInfo();
        }
        mLastestBattlePvPInfo.Clear();
        mLastestBattlePvPInfo.Serial(ref impulse);
        if (null != mOnBattlePVPInfoChange)
        {
            mOnBattlePVPInfoChange(mLastestBattlePvPInfo.battleId);
        }
    }

    /// <summary>
    /// Besides notifying listeners, this queues a GEIMBATTLETOKENCHANGE client event carrying
    /// tokenPlayer cast to uint. If AddEvent returns null, no event is sent.
    /// </summary>
    public void OnImpulseSyncBattlePVPInfo(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;
        if (null == mLastestSyncInfo)
        {
            mLastestSyncInfo = new IMSyncBattlePVPInfo();
        }
        mLastestSyncInfo.Clear();
        mLastestSyncInfo.Serial(ref impulse);
        if (null != mOnSyncBattlePvPInfoChange)
        {
            mOnSyncBattlePvPInfoChange(mLastestSyncInfo.battleId);
        }

        var ev = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEIMBATTLETOKENCHANGE);
        if (null != ev)
        {
            ev.SetID(GameEventID.GEIMBATTLETOKENCHANGE);
            ev.AddParameter((uint)mLastestSyncInfo.tokenPlayer);
        }
    }

    /// <summary>
    /// Raises no change delegate. The data is read later through GetLastestReward.
    /// </summary>
    public void OnImpulseIMBattleReward(ref BitMemStream impulse)
    {
        if (null == mLastestBattleReward)
        {
            mLastestBattleReward = new IMBattleReward();
        }
        mLastestBattleReward.Serial(ref impulse);
    }

    /// <summary>
    /// Replaces the whole camp member set. The add, delete and modify handlers below only work on
    /// top of this set.
    /// </summary>
    public void OnImpulseIMBattleSetMemeber(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;
        if (null == mLastestCampMembers)
        {
            mLastestCampMembers = new IMBattleCampMembers();
        }
        mLastestCampMembers.Clear();
        mLastestCampMembers.Serial(ref impulse);

        if (null != mOnEnemyChange)
        {
            mOnEnemyChange(mLastestCampMembers.battleId);
        }
    }

    /// <summary>
    /// Reads the member into the scratch record. Returns if no member set has arrived yet or if the
    /// playerId is already listed. Otherwise it appends a new record copied from the scratch, so
    /// the list never holds the scratch object. For example, with ids 5 and 7 listed, an add of 7
    /// changes nothing, while an add of 9 appends and fires mOnEnemyChange.
    /// </summary>
    public void OnImpulseIMBattleAddMember(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;
        if (null == mTempMemberInfo)
        {
            mTempMemberInfo = new IMBattleMemberInfo();
        }
        mTempMemberInfo.Clear();
        mTempMemberInfo.Serial(ref impulse);

        if (null == mLastestCampMembers)
            return;

        // A null member list counts as empty here and is created just before the append below.
        int count = 0;
        if (null == mLastestCampMembers.members)
        {
            count = 0;
        }
        else
        {
            count = mLastestCampMembers.members.Count;
        }

        for (int i = 0; i < count; i++)
        {
            if (null == mLastestCampMembers.members[i])
                continue;

            if (mLastestCampMembers.members[i].playerId == mTempMemberInfo.playerId)
                return;
        }


        if (null == mLastestCampMembers.members)
        {
            mLastestCampMembers.members = new List<IMBattleMemberInfo>();
        }

        IMBattleMemberInfo mInfo = new IMBattleMemberInfo();
        mInfo.version = mTempMemberInfo.version;
        mInfo.playerId = mTempMemberInfo.playerId;
        mInfo.playerName = mTempMemberInfo.playerName;
        mLastestCampMembers.members.Add(mInfo);

        if (null != mOnEnemyChange)
        {
            mOnEnemyChange(mLastestCampMembers.battleId);
        }

    }

    /// <summary>
    /// Removes the first entry whose playerId matches. The break after RemoveAt stops the loop
    /// before the shifted indices are used. Listeners are told only when something was removed.
    /// </summary>
    public void OnImpulseIMBattleDeleteMember(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;
        if (null == mTempMemberInfo)
        {
            mTempMemberInfo = new IMBattleMemberInfo();
        }
        mTempMemberInfo.Clear();
        mTempMemberInfo.Serial(ref impulse);

        if (null == mLastestCampMembers)
            return;

        int count = 0;
        if (null == mLastestCampMembers.members)
        {
            count = 0;
        }
        else
        {
            count = mLastestCampMembers.members.Count;
        }

        bool hasFind = false;
        for (int i = 0; i < count; i++)
        {
            if (null == mLastestCampMembers.members[i])
                continue;

            if (mLastestCampMembers.members[i].playerId == mTempMemberInfo.playerId)
            {
                mLastestCampMembers.members.RemoveAt(i);
                hasFind = true;
                break;
            }
        }


        if (hasFind)
        {
            if (null != mOnEnemyChange)
            {
                mOnEnemyChange(mLastestCampMembers.battleId);
            }
        }
    }

    /// <summary>
    /// Updates the matching entry in place with the incoming version and name. A member not in the
    /// list is not added, and no delegate fires.
    /// </summary>
    public void OnImpulseIMBattleModifyMember(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;

        if (null == mTempMemberInfo)
        {
            mTempMemberInfo = new IMBattleMemberInfo();
        }
        mTempMemberInfo.Clear();
        mTempMemberInfo.Serial(ref impulse);

        if (null == mLastestCampMembers)
            return;

        int count = 0;
        if (null == mLastestCampMembers.members)
        {
            count = 0;
        }
        else
        {
            count = mLastestCampMembers.members.Count;
        }

        bool hasFind = false;
        for (int i = 0; i < count; i++)
        {
            if (null == mLastestCampMembers.members[i])
                continue;

            if (mLastestCampMembers.members[i].playerId == mTempMemberInfo.playerId)
            {
                mLastestCampMembers.members[i].version = mTempMemberInfo.version;
                mLastestCampMembers.members[i].playerId = mTempMemberInfo.playerId;
                mLastestCampMembers.members[i].playerName = mTempMemberInfo.playerName;

                hasFind = true;
                break;
            }
        }


        if (hasFind)
        {
            if (null != mOnEnemyChange)
            {
                mOnEnemyChange(mLastestCampMembers.battleId);
            }
        }
    }

    /// <summary>
    /// Replaces the kill ranking snapshot and notifies with its battleId.
    /// </summary>
    public void OnImpulseKillInfos(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;

        if (null == mLastestKillRank)
        {
            mLastestKillRank = new SIMKillInfo();
        }
        mLastestKillRank.Clear();
        mLastestKillRank.Serial(ref impulse);

        if (null != mOnKillRankChange)
        {
            mOnKillRankChange(mLastestKillRank.battleId);
        }
    }

    #endregion

    #region 帮会战内部数据

    /// <summary>
    /// Stores the reference as given. The camp lookups read whatever this object holds when they
    /// are called.
    /// </summary>
    public void SetIMBattleResultData(ZentaRix.PBMsgIUBtlEndNotice pbBattleEnd)
    {
        mIMBattleResult = pbBattleEnd;
    }

    public ZentaRix.PBMsgIUBtlEndNotice GetIMBattleResultData()
    {
        return mIMBattleResult;
    }

    /// <summary>
    /// Compares each camp's iu_id with the player's own guild id from GuildManager, camp A first.
    /// Returns null when no result is stored or neither camp matches.
    /// </summary>
    public ZentaRix.PBBtlEndCampInfo GetSelfCampInfo()
    {
        if (null == mIMBattleResult)
            return null;

        UInt64 selfGuildId = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildID;

        ZentaRix.PBBtlEndCampInfo selfCampInfo = mIMBattleResult.campA_info;
        if (selfCampInfo != null && selfCampInfo.iu_id == selfGuildId)  
            return selfCampInfo;

        selfCampInfo = mIMBattleResult.campB_info;
        if (selfCampInfo != null && selfCampInfo.iu_id == selfGuildId)
            return selfCampInfo;

        return null;
    }

    /// <summary>
    /// Returns the first non-null camp whose iu_id differs from the player's guild id, checking
    /// camp A first. If the player's guild is in neither camp, camp A is returned.
    /// </summary>
    public ZentaRix.PBBtlEndCampInfo GetRivalryCampInfo()
    {
        if (null == mIMBattleResult)
            return null;

        UInt64 selfGuildId = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildID;

        ZentaRix.PBBtlEndCampInfo campInfo = mIMBattleResult.campA_info;
        if (campInfo != null && campInfo.iu_id != selfGuildId)
            return campInfo;

        campInfo = mIMBattleResult.campB_info;
        if (campInfo != null && campInfo.iu_id != selfGuildId)
            return campInfo;
        return null;
    }
    #endregion

    /// <summary>
    /// myCampIndex 0 means camp A is the player's, so A is mine and B is the other. With 1 the two
    /// are swapped. Any other index, or no PvP info yet, returns false with both names empty.
    /// </summary>
    public bool GetIMBattleGroupName(out string rMyGroupName, out string rOtherGroupName)
    {
        rMyGroupName = string.Empty;
        rOtherGroupName = string.Empty;

        if (null == mLastestBattlePvPInfo)
        {
            return false;
        }

        if (mLastestBattlePvPInfo.myCampIndex == 0)
        {
            rMyGroupName = mLastestBattlePvPInfo.campAName;
            rOtherGroupName = mLastestBattlePvPInfo.campBName;
            return true;
        }
        else if (mLastestBattlePvPInfo.myCampIndex == 1)
        {
            rMyGroupName = mLastestBattlePvPInfo.campBName;
            rOtherGroupName = mLastestBattlePvPInfo.campAName;
            return true;
        }

        return false;
    }
    #region 重登

    /// <summary>
    /// Assigns a new list instead of clearing the old one, so a list already returned by
    /// GetAllBattle keeps its entries. mIMBattleResult and the registered delegates are not reset.
    /// </summary>
    public void Clear()
    {
        mAllBattles = new List<CIMBattle>();

        mLastestBattlePvPInfo = null;
        mLastestSyncInfo = null;
        mLastestBattleReward = null;
        mLastestCampMembers = null;
        mLastestKillRank = null;
        mTempMemberInfo = null;
    }

    #endregion 

    #region 帮会战数据管理

    /// <summary>
    /// Skips a battle whose id is already listed, so with duplicate ids in one message the first
    /// one wins.
    /// </summary>
    private void AddBattle(CIMBattle battle)
    {
        if (null == battle)
            return;
        CIMBattle temp = GetBattle(battle.ID);
        if (null != temp)
            return;

        if (null == mAllBattles)
        {
            mAllBattles = new List<CIMBattle>();
        }
        mAllBattles.Add(battle);
    }

    /// <summary>
    /// Linear search by id. Returns null on an empty list or when no id matches.
    /// </summary>
    public CIMBattle GetBattle(UInt64 battleId)
    {
        if (null == mAllBattles || mAllBattles.Count == 0)
            return null;

        for (int i = 0; i < mAllBattles.Count; i++)
        {
            if (mAllBattles[i].ID == battleId)
                return mAllBattles[i];
        }

        return null;
    }

    /// <summary>
    /// Returns the live list. Callers see later rebuilds until Clear swaps in a new one.
    /// </summary>
    public List<CIMBattle> GetAllBattle()
    {
        return mAllBattles;
    }

    /// <summary>
    /// Returns the lordImName of the first battle whose dunSheetid matches. If none matches,
    /// groupName is empty and the result is false.
    /// </summary>
    public bool GetGroupCaptureName(uint dunSheetId, ref string groupName)
    {
        if (null == mAllBattles)
        {
            groupName = string.Empty;
            return false;
        }

        for (int i = 0; i < mAllBattles.Count; i++)
        {
            if(null != mAllBattles[i].mBattleInfo && mAllBattles[i].mBattleInfo.dunSheetid == dunSheetId )
            {
                groupName = mAllBattles[i].mBattleInfo.lordImName;
                return true;
            }

            groupName = string.Empty;
        }

        groupName = string.Empty;
        return false;
    }

    public IMBattlePVPInfo GetLastestPVPBattelInfo()
    {
        return mLastestBattlePvPInfo;
    }

    public IMSyncBattlePVPInfo GetLastSyncInfo()
    {
        return mLastestSyncInfo;
    }

    public IMBattleReward GetLastestReward()
    {
        return mLastestBattleReward;
    }

    public SIMKillInfo GetLastestKillRank()
    {
        return mLastestKillRank;
    }

    public IMBattleCampMembers GetLastestEnemyMembers()
    {
        return mLastestCampMembers;
    }
    #endregion

    /// <summary>
    /// Turns the GroupBattle state tip on if any listed battle has battleProg equal to
    /// IMBATTLE_OPEN, and off otherwise. Null entries are skipped.
    /// </summary>
    private void OnStateChanged()
    {
        if (null == mAllBattles)
            return;

        bool battleOpen = false;
        for (int i = 0, count = mAllBattles.Count; i < count; ++i)
        {
            if (null == mAllBattles[i])
                continue;

            IMBattleInfo info = mAllBattles[i].mBattleInfo;
            if (info.battleProg == (byte)(T3SIMBattleState.IMBATTLE_OPEN))
            {
                battleOpen = true;
                break;
            }
        }
        if (battleOpen)
        {
            T3GameClient.Singleton<T3GameClient.StateTipManager>.GetInstance().ChangeState(
                true, Common.StateTipType.GroupBattle, Common.StateTipStatus.Open, 0);
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.StateTipManager>.GetInstance().ChangeState(
                false, Common.StateTipType.GroupBattle, Common.StateTipStatus.Open, 0);
        }
    }

#region 发送服务器请求
    /// <summary>
    /// A second request path that goes through LorvoNor.MsgGuild, paired with the protobuf handlers
    /// below.
    /// </summary>
    public void SendBattleList()
    {
        LorvoNor.MsgGuild.SendGetBattleLordRequest();
    }

    public void SendRank(ulong battleid)
    {
        LorvoNor.MsgGuild.SendApplyRankRequest(battleid);
    }

    public void SendApply(int mCost, ulong battleid)
    {
        LorvoNor.MsgGuild.SendSignGuildBattleRequest(mCost, battleid);
    }

    public void SendJoin(ulong battleid)
    {
        LorvoNor.MsgGuild.SendJoinBattle(battleid);
    }
#endregion
    
#region 接收服务器返回
    /// <summary>
    /// Protobuf form of OnImpulseBattleLord, copied field by field. A null response or list returns
    /// before the old list is cleared, so the current battles stay.
    /// </summary>
    public void OnGetBattleLord(ZentaRix.PBMsgGetBattleLordResponse response)
    {
        if (null == response || null == response.guild_battle)
            return;

        int count = response.guild_battle.Count;

        if(null != mAllBattles)
        {
            mAllBattles.Clear();
        }

        for (int i = 0; i < count; i++)
        {
            IMBattleInfo info = new IMBattleInfo();
            info.battleId = response.guild_battle[i].battle_id;
            info.battleProg = (byte)response.guild_battle[i].battle_prog;
            info.dunSheetid = response.guild_battle[i].dungeon_sheet_id;
            info.linkDunId = response.guild_battle[i].link_dungeon_id;
            info.lordImName = response.guild_battle[i].lord_guild_name;
            info.showName = response.guild_battle[i].show_name;
            info.signEndTime = response.guild_battle[i].sign_end_time;

            CIMBattle battle = new CIMBattle(info.battleId);
            battle.mBattleInfo = info;
            battle.mBattleInfo.showName = GalsaTix.StringManagerParser.instance().GetZhCNStringValue(battle.mBattleInfo.showName);
            AddBattle(battle);
        }
        if (mOnBattleChange != null)
        {
            mOnBattleChange();
        }

        OnStateChanged();
    }

    /// <summary>
    /// Protobuf form of OnImpulseApplyRank. Index is cast to byte before the slot check, so by
    /// default it wraps modulo 256. For example, 260 becomes slot 4.
    /// </summary>
    public void OnGetApplyRank(ZentaRix.PBMsgApplyRankResponse response)
    {
        if (null == response || null == response.apply_list)
            return;

        CIMBattle battle = GetBattle(response.battle_id);
        if(null != battle)
        {
            battle.ClearInfos();
        }

        int count = response.apply_list.Count;

        for (int i = 0; i < count; i++)
        {
            IMBattleApplyInfo info = new IMBattleApplyInfo();
            info.apply = (uint)response.apply_list[i].apply;
            info.battleId = response.apply_list[i].battle_id;
            info.imId = response.apply_list[i].guild_id;
            info.index = (byte)response.apply_list[i].index;
            info.iuName = response.apply_list[i].guild_name;
            if (battle == null)
                continue;

            battle.FlushApplyInfo(info);
        }

        if(mOnBattleApplyChange != null)
        {
            mOnBattleApplyChange(response.battle_id);
        }
    }

    /// <summary>
    /// Fills the PvP snapshot from the join response. myCampIndex is cast to byte and then read by
    /// GetIMBattleGroupName.
    /// </summary>
    public void OnGetBattleInfo(ZentaRix.PBMsgJoinIMBattleResponse response)
    {
        if (null == response || null == response.battle_info)
            return;

        if(null == mLastestBattlePvPInfo)
        {
            mLastestBattlePvPInfo = new IMBattlePVPInfo();
        }
        mLastestBattlePvPInfo.Clear();
        mLastestBattlePvPInfo.battleId = response.battle_info.battleId;
        mLastestBattlePvPInfo.campAId = response.battle_info.campAId;
        mLastestBattlePvPInfo.campAName = response.battle_info.campAName;
        mLastestBattlePvPInfo.campAScore = response.battle_info.campAScore;
        mLastestBattlePvPInfo.campBId = response.battle_info.campBId;
        mLastestBattlePvPInfo.campBName = response.battle_info.campBName;
        mLastestBattlePvPInfo.campBScore = response.battle_info.campBScore;
        mLastestBattlePvPInfo.hasMember = response.battle_info.hasMember;
        mLastestBattlePvPInfo.myCampIndex = (byte)response.battle_info.myCampIndex;

        if(null != mOnBattlePVPInfoChange)
        {
            mOnBattlePVPInfoChange(mLastestBattlePvPInfo.battleId);
        }
    }

    /// <summary>
    /// Protobuf form of OnImpulseSyncBattlePVPInfo, including the same token-change client event.
    /// </summary>
    public void OnBattlePVPInfo(ZentaRix.PBMsgBattleDynamicInfoNotice response)
    {
        if (null == response || null == response.info)
            return;

        if (null == mLastestSyncInfo)
        {
            mLastestSyncInfo = new IMSyncBattlePVPInfo();
        }
        mLastestSyncInfo.Clear();
        mLastestSyncInfo.battleId = response.info.battleId;
        mLastestSyncInfo.campAScore = response.info.campAScore;
        mLastestSyncInfo.campBScore = response.info.campBScore;
        mLastestSyncInfo.tokenCampA = response.info.tokenCampA;
        mLastestSyncInfo.tokenCampB = response.info.tokenCampB;
        mLastestSyncInfo.tokenPlayer = response.info.tokenPlayer;

        if (null != mOnSyncBattlePvPInfoChange)
        {
            mOnSyncBattlePvPInfoChange(mLastestSyncInfo.battleId);
        }

        var ev = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(GameEventID.GEIMBATTLETOKENCHANGE);
        if (null != ev)
        {
            ev.SetID(GameEventID.GEIMBATTLETOKENCHANGE);
            ev.AddParameter((uint)mLastestSyncInfo.tokenPlayer);
        }
    }

    /// <summary>
    /// The infos array is sized to the server count. A null source entry leaves its slot null, so
    /// readers of infos must skip nulls. Each item's sheetId comes straight from the item id list.
    /// No change delegate is raised.
    /// </summary>
    public void OnBattleReward(ZentaRix.PBMsgBattleRewardNotice response)
    {
       if(null ==response || null == response.reward)
           return;

        if(null == mLastestBattleReward)
        {
            mLastestBattleReward = new IMBattleReward();
        }
        mLastestBattleReward.Clear();
        mLastestBattleReward.battleId = response.reward.battleId;
        mLastestBattleReward.winIuId = response.reward.winIuId;
        mLastestBattleReward.infos = new IMBattleRewrdInfo[response.reward.infos.Count];
        for (int i = 0; i < response.reward.infos.Count; i++)
        {
            if (null == response.reward.infos[i])
                continue;

            IMBattleRewrdInfo rInfo = new IMBattleRewrdInfo();

            rInfo.imId = response.reward.infos[i].imId;
            rInfo.memberName = response.reward.infos[i].memberName;
            rInfo.infos = new IMBattleRewrdInfo.ItemInfo[response.reward.infos[i].itemInfo.Count];
            for (int j = 0; j < response.reward.infos[i].itemInfo.Count; j++)
            {
                IMBattleRewrdInfo.ItemInfo info;
                info = new IMBattleRewrdInfo.ItemInfo();

                info.sheetId = response.reward.infos[i].itemInfo[j];
                rInfo.infos[j] = info;
            }
            rInfo.version = (byte)response.reward.infos[i].version;
            mLastestBattleReward.infos[i] = rInfo;
        }
    }

    /// <summary>
    /// Builds a fresh member list. Null source entries are skipped, so the list can be shorter than
    /// the server's.
    /// </summary>
    public void OnBattleSetMemeber(ZentaRix.PBMsgSetCampMemberNotice response)
    {
        if (null == response || null == response.camp_member)
            return;

        if(null == mLastestCampMembers)
        {
            mLastestCampMembers = new IMBattleCampMembers();
        }
        mLastestCampMembers.Clear();
        mLastestCampMembers.battleId = response.camp_member.battleId;
        mLastestCampMembers.iuId = response.camp_member.iuId;
        mLastestCampMembers.version = (byte)response.camp_member.version;
        mLastestCampMembers.members = new List<IMBattleMemberInfo>();
        for (int i = 0; i < response.camp_member.members.Count; i++)
        {
            if (null == response.camp_member.members[i])
                continue;

            IMBattleMemberInfo mInfo = new IMBattleMemberInfo();
            mInfo.playerId = response.camp_member.members[i].player_id;
            mInfo.playerName = response.camp_member.members[i].player_name;
            mInfo.version = (byte)response.camp_member.members[i].version;
            mLastestCampMembers.members.Add(mInfo);
        }

        if(null != mOnEnemyChange)
        {
            mOnEnemyChange(mLastestCampMembers.battleId);
        }
    }

    /// <summary>
    /// Protobuf form of OnImpulseIMBattleAddMember, with the same duplicate check on playerId and
    /// the same copy into a new record.
    /// </summary>
    public void OnBattleAddMember(ZentaRix.PBMsgAddCampMemberNotice response)
    {
        if (null == response || null == response.member)
            return;

        if (null == mTempMemberInfo)
        { 
            mTempMemberInfo = new IMBattleMemberInfo();
        }
        mTempMemberInfo.Clear();
        mTempMemberInfo.playerId = response.member.player_id;
        mTempMemberInfo.playerName = response.member.player_name;
        mTempMemberInfo.version = (byte)response.member.version;

        if (null == mLastestCampMembers)
            return;

        int count = 0;
        if (null == mLastestCampMembers.members)
        {
            count = 0;
        }
        else
        {
            count = mLastestCampMembers.members.Count;
        }

        for (int i = 0; i < count; i++)
        {
            if(null == mLastestCampMembers.members[i])
                continue;

            if (mLastestCampMembers.members[i].playerId == mTempMemberInfo.playerId)
                return;
        }


        if(null == mLastestCampMembers.members)
        {
            mLastestCampMembers.members = new List<IMBattleMemberInfo>();
        }

        IMBattleMemberInfo mInfo = new IMBattleMemberInfo();
        mInfo.version = mTempMemberInfo.version;
        mInfo.playerId = mTempMemberInfo.playerId;
        mInfo.playerName = mTempMemberInfo.playerName;
        mLastestCampMembers.members.Add(mInfo);

        if(null != mOnEnemyChange)
        {
            mOnEnemyChange(mLastestCampMembers.battleId);
        }
        
    }

    /// <summary>
    /// Protobuf form of OnImpulseIMBattleDeleteMember. Only the first match is removed, and
    /// listeners are told only when one was found.
    /// </summary>
    public void OnBattleDeleteMember(ZentaRix.PBMsgDeleteCampMemberNotice response)
    {
        if (null == response || null == response.member)
            return;

        if(null == mTempMemberInfo)
        {
            mTempMemberInfo = new IMBattleMemberInfo();
        }
        mTempMemberInfo.Clear();
        mTempMemberInfo.playerId = response.member.player_id;
        mTempMemberInfo.playerName = response.member.player_name;
        mTempMemberInfo.version = (byte)response.member.version;

        if (null == mLastestCampMembers)
            return;

        int count = 0;
        if (null == mLastestCampMembers.members)
        {
            count = 0;
        }
        else
        {
            count = mLastestCampMembers.members.Count;
        }

        bool hasFind = false;
        for (int i = 0; i < count; i++)
        {
            if(null == mLastestCampMembers.members[i])
                continue;

            if (mLastestCampMembers.members[i].playerId == mTempMemberInfo.playerId)
            {
                mLastestCampMembers.members.RemoveAt(i);
                hasFind = true;
                break;
            }
        }


        if(hasFind)
        { 
            if(null != mOnEnemyChange)
            { 
                mOnEnemyChange(mLastestCampMembers.battleId);
            }
        }
    }

    /// <summary>
    /// Builds a new ranking list each time. Null source entries are skipped. Each entry's member is
    /// copied into a new IMBattleMemberInfo, so nothing refers to protobuf objects.
    /// </summary>
    public void OnKillInfos(ZentaRix.PBMsgMemberKillInfoNotice response)
    {
        if (null == response || null == response.kill_info)
            return;

        if(null==mLastestKillRank)
        { 
            mLastestKillRank = new SIMKillInfo();
        }
        mLastestKillRank.Clear();
        mLastestKillRank.battleId = response.kill_info.battleId;
        mLastestKillRank.myKill = response.kill_info.myKill;
        mLastestKillRank.myRank = response.kill_info.myRank;
        mLastestKillRank.version = (byte)response.kill_info.version;
        mLastestKillRank.memberKillInof = new List<SIMMemberKillInfo>();
        for (int i = 0; i < response.kill_info.member_kill_info.Count; i++)
        {
            if (null == response.kill_info.member_kill_info[i])
                continue;

            SIMMemberKillInfo sInfo = new SIMMemberKillInfo();
            sInfo.killCount = response.kill_info.member_kill_info[i].killCount;

            IMBattleMemberInfo mInfo = new IMBattleMemberInfo();
            mInfo.playerId = response.kill_info.member_kill_info[i].member.player_id;
            mInfo.playerName = response.kill_info.member_kill_info[i].member.player_name;
            mInfo.version = (byte)response.kill_info.member_kill_info[i].member.version;
            sInfo.member = mInfo;
            sInfo.version = (byte)response.kill_info.member_kill_info[i].version;
            mLastestKillRank.memberKillInof.Add(sInfo);
        }

        if(null !=mOnKillRankChange)
        {
            mOnKillRankChange(mLastestKillRank.battleId);
        }
    }
    #endregion

}
