/*
 * Keeps the client's list of server-sent presents (gift activities) and answers filtered queries
 * over it. The server message handlers ImpulsePersentList and ImpulsePersentListEx replace the
 * whole array from a bit stream, with each record decoded by SActivePresent.Serial. They then call
 * the registered change delegate and queue gift-state events. Query methods get an activity's type
 * by integer-dividing its id by PresentTypeFilter, so ids fall into blocks of one hundred million,
 * and they treat Status 1 as a present with a reward waiting. GetActivePresents fills one shared
 * result list that callers can reuse without rebuilding it.
 */
#define __DEBUG__

using System;
using System.Collections.Generic;
using UnityEngine;

using ZentaRix;

using GalsaTix;
using LorvoNor;
using T3GameClient;
using BellaZo;
using ZenraLix;
/// <summary>
/// 赠送物资，vip，连续登陆
/// </summary>
public class PresentManager:T3GameClient.Singleton<PresentManager>
{
    /// <summary>
    /// Divisor that turns an activity id into its type: for id 305000012, 305000012 / 100000000
    /// gives type 3. GetPresentType, GetActivityNameById, IsHideType and the type filters all use
    /// it.
    /// </summary>
    public const int PresentTypeFilter = 100000000;
    public const float FlushMinCD = 10;

    /// <summary>
    /// One reward entry of a present: an item sheet id and a count, with the sheet looked up once
    /// when the entry is decoded.
    /// </summary>
    public class SActivePresentItem
    {
        public uint ItemSheetId;
        public uint ItemCount;

        /// <summary>
        /// Set only by Serial, so it stays null until the item has been decoded; Clear resets id
        /// and count but leaves this cached sheet as it was.
        /// </summary>
        private ItemSheet mCachedItemSheet = null;
        public ItemSheet itemSheet
        {
            get
            {
                return this.mCachedItemSheet;
            }
        }

        public void Clear()
        {
            this.ItemSheetId = 0;
            this.ItemCount = 0;
        }
        /// <summary>
        /// Reads the id and then the count, in the order the stream carries them; the sheet lookup
        /// comes after the id read so it uses the decoded value.
        /// </summary>
        public void Serial(ref BitMemStream f)
        {
            if (null == f)
                return;
            f.Serial(ref this.ItemSheetId);
            f.Serial(ref this.ItemCount);
            this.mCachedItemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(this.ItemSheetId);
        }
    }
    /// <summary>
    /// One gift activity as the server sends it, with its reward items, status, time window and an
    /// extra parameter used as a scope.
    /// </summary>
    public class SActivePresent
    {
        public uint ActiveId;
        public SActivePresentItem[] ActiveItems;
        public string Des = string.Empty;
        /// <summary>
        /// The value 1 marks a present that counts as having a reward; the reward filters skip
        /// other values.
        /// </summary>
        public int Status;
        public int Pad;
        public int StartTime;
        public int EndTime;
        /// <summary>
        /// GetPresentScope returns this value, and the rank-reward filters compare it with
        /// ERankScope values.
        /// </summary>
        public uint unParam;

        public void Clear()
        {
            ActiveId = 0;
            ActiveItems = null;
            Status = 0;
            Pad = 0;
            StartTime = 0;
            EndTime = 0;
            Des = string.Empty;
            unParam = 0;
        }
        /// <summary>
        /// Reads fields in wire order: id, item count, each item, status, pad, start, end, the
        /// optional description, then unParam. withDesc must match what the sender wrote, because
        /// skipping or adding the string shifts every later field.
        /// </summary>
        public void Serial(ref BitMemStream f, bool withDesc)
        {
            if (null == f)
                return;
            try
            {
                f.Serial(ref this.ActiveId);
                uint count = 0;
                f.Serial(ref count);
                // With a count of zero, ActiveItems is not assigned, so a fresh object keeps null
                // rather than getting an empty array.
                if (count > 0)
                {
                    this.ActiveItems = new SActivePresentItem[count];
                    for (uint i = 0; i < count; ++i)
                    {
                        this.ActiveItems[i] = new SActivePresentItem();
                        this.ActiveItems[i].Serial(ref f);
                    }
                }
                f.Serial(ref this.Status);
                f.Serial(ref this.Pad);
                f.Serial(ref this.StartTime);
                f.Serial(ref this.EndTime);
                if (withDesc)
                    f.SerialUnicodeString(ref this.Des);

                f.Serial(ref unParam);
            }
            catch (System.Exception)
            {
                // Any exception while reading resets this record to its cleared state, and the
                // stream position stays wherever the failure happened.
                this.Clear();
            }
        }

        public uint GetPresentType()
        {
            // Integer division drops the lower eight decimal digits; for example, ActiveId
            // 205000001 gives type 2.
            return ActiveId / PresentManager.PresentTypeFilter;
        }

        public uint GetPresentScope()
        {
            return unParam;
        }
    }

    /// <summary>
    /// Replaced as a whole on each list message; set to null when the server sends zero entries.
    /// </summary>
    private SActivePresent[] PresentList = null;
    /// <summary>
    /// Multicast delegate called after every list replacement; handlers are added and removed
    /// through the Register and UnRegister methods.
    /// </summary>
    private Common.CommonDelegateDefines.CommonVVDelegate mPresenListChangedHandle = null;

    // 临时列表，保存过滤后的做佚列表，避免太多列表变量，此处有隐患，无法保证该列表不被其他地方使用，目前使用可以
    List<SActivePresent> m_PresentResults = null;
    
    /// <summary>
    /// Builds the key Pre_&lt;type&gt; from the id's type and returns the localized text; for
    /// example, id 305000000 looks up Pre_3.
    /// </summary>
    public string GetActivityNameById(uint id)
    {
        string returnValue = string.Empty;
        uint type = id / PresentManager.PresentTypeFilter;
        returnValue = StringManagerParser.instance().GetStaticStringVal(string.Format("Pre_{0}", type));
        return returnValue;
    }
    /// <summary>
    /// Returns true for the listed present types, which GetPresentListCount skips, and false for
    /// every other type.
    /// </summary>
    public bool IsHideType(uint activityId)
    {
        int activityType = (int)(activityId / PresentTypeFilter);
        bool returnValue = true;
        switch (activityType)
        {
            case (int)Common.EPresentType.LevelPresent:
            case (int)Common.EPresentType.GroupPresent:
            case (int)Common.EPresentType.TeamPresent:
            case (int)Common.EPresentType.StartPresent:
            case (int)Common.EPresentType.LoginTimePresent:
            case (int)Common.EPresentType.NetConfigNotify:
            case (int)Common.EPresentType.NewsNotify:
            case (int)Common.EPresentType.NewsNotifyNew:
                {
                    returnValue = true;
                }
                break;
            default:
                {
                    returnValue = false;
                }
                break;
        }
        return returnValue;
    }
    /// <summary>
    /// Counts non-null entries that are not hidden, and with onlyHasReward only those whose Status
    /// is 1; returns 0 when no list has been received.
    /// </summary>
    public int GetPresentListCount(bool onlyHasReward = true)
    {
        if (null == PresentList)
            return 0;
        int count = 0;
        for (int i = 0; i < PresentList.Length; ++i)
        {
            if (null == PresentList[i])
                continue;
            if (this.IsHideType(PresentList[i].ActiveId))
                continue;
            if (onlyHasReward)
            {
                if (PresentList[i].Status == 1)
                {
                    count++;
                }
            }
            else
            {
                count++;
            }
        }
        return count;
    }
    public SActivePresent[] GetPresent()
    {
        return PresentList;
    }
    /// <summary>
    /// Counts Status 1 presents of the given type, but only when the first present of that type has
    /// at least one item with a resolved item sheet; otherwise the result is 0. Presents with no
    /// items are skipped.
    /// </summary>
    public int GetRedIconCount(int type)
    {
        int count = 0;
        List<SActivePresent> presents = Singleton<PresentManager>.GetInstance().GetPresentsByType(type);
        if (presents != null && presents.Count != 0 && presents[0].ActiveItems != null && presents[0].ActiveItems.Length != 0 && presents[0].ActiveItems[0].itemSheet != null)
        {
            for (int i = 0; i < presents.Count; i++)
            {
                if (null == presents[i] || null == presents[i].ActiveItems || presents[i].ActiveItems.Length == 0)
                {
                    continue;
                }
                if (presents[i].Status == 1) { count++; }
            }
        }
        return count;
    }
    /// <summary>
    /// Returns a new list of presents whose id divides to the given type; returns null when no list
    /// has been received and an empty list when none match.
    /// </summary>
    public List<SActivePresent> GetPresentsByType(int type)
    {
        if (null == PresentList)
            return null;
        List<SActivePresent> newList = new List<SActivePresent>();
        for (int i = 0; i < PresentList.Length; ++i)
        {
            if ((PresentList[i].ActiveId / PresentTypeFilter) == type)
                newList.Add(PresentList[i]);
        }
        return newList;
    }
    /// <summary>
    /// Linear search for an exact activity id.
    /// </summary>
    public bool HavePresent(uint ActivityId)
    {
        if (null == PresentList)
            return false;
        for (int i = 0; i < PresentList.Length; i++ )
        {
            if (PresentList[i].ActiveId == ActivityId)
                return true;
        }
        return false;
    }
    /// <summary>
    /// Handles the full list message: it reads and discards a leading uint, then reads the count
    /// and that many records, each decoded with its description. Afterwards it calls the change
    /// delegate and queues both the gift-state and rank-reward-change events.
    /// </summary>
    public void ImpulsePersentListEx(ref BitMemStream f)
    {
        if (null == f)
            return;
        uint zero = 0;
        f.Serial(ref zero);
        uint count = 0;
        f.Serial(ref count);
        // Zero entries set the list to null instead of an empty array, and the query methods treat
        // null as having no data.
        if (0 == count)
        {
            PresentList = null;
        }
        else
        {
            PresentList = new SActivePresent[count];
            for (uint i = 0; i < count; ++i)
            {
                PresentList[i] = new SActivePresent();
                PresentList[i].Serial(ref f,true);
            }
        }
        if (null != this.mPresenListChangedHandle)
            this.mPresenListChangedHandle();
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEGiftStateChange);

        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERankObtainRewardChange);
    }
    /// <summary>
    /// Uses the same layout as ImpulsePersentListEx, but the records carry no description and only
    /// the gift-state event is queued.
    /// </summary>
    public void ImpulsePersentList(ref BitMemStream f)
    {
        if (null == f)
            return;
        uint zero = 0;
        f.Serial(ref zero);
        uint count = 0;
        f.Serial(ref count);
        if (0 == count)
        {
            PresentList = null;
        }
        else
        {
            PresentList = new SActivePresent[count];
            for (uint i = 0; i < count; ++i)
            {
                PresentList[i] = new SActivePresent();
                PresentList[i].Serial(ref f,false);
            }
        }
        if (null != this.mPresenListChangedHandle)
            this.mPresenListChangedHandle();
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEGiftStateChange);
    }
    /// <summary>
    /// Null handles are ignored; registering the same handle twice adds it twice, because combined
    /// delegates append.
    /// </summary>
    public void RegisterPresentListChangedHandle(Common.CommonDelegateDefines.CommonVVDelegate handle)
    {
        if (null == handle)
            return;
        this.mPresenListChangedHandle += handle;
    }
    public void UnRegisterPresentListChangedHandle(Common.CommonDelegateDefines.CommonVVDelegate handle)
    {
        if (null == handle)
            return;
        this.mPresenListChangedHandle -= handle;
    }
    public void WantGetPresentListFromServer()
    {
        MsgPresent.SendGetPresentList();
    }

    public void WantGetPresent(uint activeId)
    {
        MsgPresent.SendGetPresent(activeId);
    }

    /// <summary>
    /// Matches both type and scope, for example rank rewards for one leaderboard limited to one
    /// camp scope; returns null when no list exists.
    /// </summary>
    public List<SActivePresent> GetRankPresentsByType(int type, int scope)
    {
        if (null == PresentList)
            return null;
        List<SActivePresent> newList = new List<SActivePresent>();
        for (int i = 0; i < PresentList.Length; ++i)
        {
            if (PresentList[i].GetPresentType() == type && PresentList[i].GetPresentScope() == scope)
                newList.Add(PresentList[i]);
        }

        return newList;
    }

    /// <summary>
    /// Maps a leaderboard kind to the present type whose rewards it grants; kinds with no mapping
    /// log a warning and return 0.
    /// </summary>
    public int GetPresentTypeByERankType(ERankType rankType)
    {
        int type = 0;

        switch (rankType)
        {
            case ERankType.ERank_PlayerBegin:
                {
                    type = (int)Common.EPresentType.RankLevelReward;
                }
                break;
            case ERankType.ERank_PlayerBattleScore:
                {
                    type = (int)Common.EPresentType.RankOrcCurseReward;
                }
                break;
            case ERankType.ERank_PlayerPetBattleScore:
                {
                    type = (int)Common.EPresentType.RankPetReward;
                }
                break;
            case ERankType.ERank_PlayerJustice:
                {
                    type = (int)Common.EPresentType.RankPlayerJusticeReward;
                }
                break;
            case ERankType.ERank_PlayerEvil:
                {
                    type = (int)Common.EPresentType.RankPlayerEvilReward;
                }
                break;
            case ERankType.ERank_PlayerPVPScore:
                {
                    type = (int)Common.EPresentType.RankPvpReward;
                }
                break;
            case ERankType.ERank_PlayerCharmPoint:
                {
                    type = (int)Common.EPresentType.RankCharmReward;
                }
                break;
            case ERankType.ERank_PlayerKiller:
                {
                    type = (int)Common.EPresentType.RankPlayerKillerReward;
                }
                break;
            case ERankType.ERank_PlayerDeath:
                {
                    type = (int)Common.EPresentType.RankPlayerDeathReward;
                }
                break;
            case ERankType.ERank_PlayerClimbTower:
                {
                    type = (int)Common.EPresentType.RankTopRaiderReward;
                }
                break;

            default:
                {
                    Debug.LogWarning("RankType error");
                }
                break;
        }

        return type;
    }

    public uint GetPresentDotNum()
    {
        uint count = 0;

        return count;
    }

    // 列出所有有奖励的活动，这一步只是预过滤
    public List<SActivePresent> GetActivePresents(bool reset = true)
    {
        // With reset false and an earlier result present, the cached list comes back unchanged
        // even if PresentList has been replaced since.
        if (null == PresentList)
            return null;

        if (!reset && m_PresentResults != null)
        {
            return m_PresentResults;
        }
        // The same list object is cleared and refilled, so a caller still holding an earlier
        // result sees its contents change.
        if (m_PresentResults != null)
        {            
            m_PresentResults.Clear();
        }
        else
        {
            m_PresentResults = new List<SActivePresent>(); 
        }

        // Scope defaults to global; when a user entity exists, its camp type is cast to ERankScope
        // and used instead.
        ERankScope ss = ERankScope.ERankScope_Global;
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user != null)
        {
            ss = (ERankScope)user.mSSCampType;
        }

        foreach (SActivePresent present in PresentList)
        {
            if (1 == present.Status)
            {
                Common.EPresentType pt = (Common.EPresentType)(int)present.GetPresentType();

                // Evil-ranking and charm-ranking rewards are never included here.
                if (pt == Common.EPresentType.RankPlayerEvilReward || pt == Common.EPresentType.RankCharmReward)
                {
                    continue;
                }

                ERankScope scope = (ERankScope)(int)present.GetPresentScope();

                // A present passes when its scope is global or equals the player's camp scope;
                // with camp scope X, only global presents and X presents are kept.
                if (scope == ERankScope.ERankScope_Global || scope == ss)
                {
                    m_PresentResults.Add(present);
                }
            }
        }

        return m_PresentResults;
    }
}
