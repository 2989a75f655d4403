/*
 * Keeps the client's friend state in two sets of lists and tells the UI about every change through
 * ClientEventManager events. Server notices fill the FriendDate lists: InitFriend rebuilds them
 * from a full snapshot, AddTFriend and RemoveFriend apply additions and removals, and
 * UpdataFriendInfo changes single fields. The separate FriendInfo lists are kept by the AddTo,
 * DeleteFrom and online or energy methods, which match characters by comparing parts of a 64-bit
 * id rather than the whole value. Init has to register the config handler before the friend limits
 * are loaded. GetCurList sorts the stored lists in place and hands them back. A recommendation
 * prompt is held back until the next scene load ends.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Xml;
using GalsaTix;
using UnityEngine;

namespace T3GameClient
{
    public class FriendManager : Singleton<FriendManager>
    {
        #region extern method

        public const int MAX_FRIEND_NUM = 80;
        public const int MAX_APPROVE_NUM = 30;
        /// <summary>
        /// Cap that AddToLastChatList enforces on mLastChatList: when the list holds exactly this
        /// many entries, the tail entry is dropped before a new one is inserted at the front.
        /// </summary>
        public const int MAX_LAST_CHAT_NUM = 20;
		/// <summary>
		/// Pairs an index with a list of sprites; nodeSelect below holds instances of this type.
		/// </summary>
		public class FriendTemplate
		{
			public int index;
			public List<UISprite> m_Select = new List<UISprite>();
		}

        #endregion

        #region common

        /// <summary>
        /// ApproveList, mFriendList, mLastChatList and mBlackList hold FriendInfo records matched
        /// by fullID. The AddTo and DeleteFrom methods below keep them, apart from the FriendDate
        /// lists that the server notices fill.
        /// </summary>
        public List<FriendInfo> ApproveList = new List<FriendInfo>();

        public List<FriendInfo> mFriendList = new List<FriendInfo>();

        /// <summary>
        /// The recommendation id, name and points are stored by RecommandFriend, read when
        /// ProcessFriendPoint runs after the next scene load, and reset by Clear.
        /// </summary>
        private ulong mRecommandId = 0;

        private string mRecommandName = string.Empty;

        private int mFriendPoint = 0;

        public List<FriendInfo> mLastChatList = new List<FriendInfo>();

        public List<FriendInfo> mBlackList = new List<FriendInfo>();

        /// <summary>
        /// Character id that FriendAccept and FriendDecline pass to SendAddFriendAck, so it must be
        /// set before either of them runs.
        /// </summary>
        public ulong mCurCharId;

        public ulong mCurAddId;

        public bool mIsPic;

        public EFriendTab mFriendTab;

        /// <summary>
        /// The four limits are filled by LoadFriendConfig from one value_cfg element;
        /// GetFriendLimit adds a bonus to mMyFriendLimit.
        /// </summary>
        public int mMyFriendLimit;

        public int mMyBlackLimit;

        public int mMyNeGative;

        public int mMyEneny;

        /// <summary>
        /// When true, each contact entry that AddTFriend adds switches mFriendTab to ELately and
        /// opens friends_panel if it is not already visible.
        /// </summary>
        public bool mPrivate;

        /// <summary>
        /// Set to true by UpdataFriendInfo when a close friend's or recent contact's state changes;
        /// nothing in this class sets it back to false.
        /// </summary>
        public bool mIsRefreshStatus;

        /// <summary>
        /// Id of the latest contact entry handled by AddTFriend. If that entry has no char_base,
        /// the previous id stays and is still used for the chat lookup.
        /// </summary>
        public ulong mLastCharId;

        public bool mPrivateRed;

        public List<ZentaRix.PBCharTFriend> m_FriendList = new List<ZentaRix.PBCharTFriend>();

        /// <summary>
        /// Close friends: positive and normal entries from the server share this one list and are
        /// told apart by FriendDate.type.
        /// </summary>
        public List<FriendDate> mCloseList = new List<FriendDate>();

        public List<FriendDate> mLastList = new List<FriendDate>();

        /// <summary>
        /// Blocked characters as FriendDate records. This is not mBlackList above, which holds
        /// FriendInfo; IsInBlackList, IsOnLine and IsFriendOrBlackOrLast read this list.
        /// </summary>
        public List<FriendDate> mBlacklist = new List<FriendDate>();

        /// <summary>
        /// Pending applications (negative entries), filled by InitFriend and AddTFriend and pruned
        /// when the same character becomes a close friend.
        /// </summary>
        public List<FriendDate> mApplyList = new List<FriendDate>();

        public List<FriendDate> mEnemyList = new List<FriendDate>();

        /// <summary>
        /// Search results, rebuilt from scratch by SearchSingle and SearchCondtion.
        /// </summary>
        public List<RecommonFriend> mRecommonList = new List<RecommonFriend>();

        public FriendDate mFriendInfo = new FriendDate();

        public List<friendItem> mCurObj = new List<friendItem>();

        public List<FriendDate> mCurList = new List<FriendDate>();

        #endregion

        #region new friend system add

        public FriendManager()
        {
        }
        public void Init()
        {
            // Registers LoadFriendConfig as the handler for the friend config. If Init has not run
            // before the loader delivers that config, the four limit fields keep their default of
            // 0.
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCFriendConfig, "friend_config", LoadFriendConfig);
        }
        /// <summary>
        /// Reads the config XML and copies four attributes of each value_cfg element into the limit
        /// fields. If several such elements exist, the last one wins. A null or empty string logs
        /// an error and leaves the limits untouched.
        /// </summary>
        private void LoadFriendConfig(string friendConfig)
        {
            if (string.IsNullOrEmpty(friendConfig))
            {
                DebugLog.LogError("friendConfig is null or  \"\"! ");
                return;
            }
            XmlReader xmlReader = XmlReader.Create(new System.IO.StringReader(friendConfig));
            if (xmlReader == null)
            {
                Debug.LogError("xmlReader null");
                return;
            }

            while (xmlReader.Read())
            {
                // MoveToContent skips non-content nodes such as whitespace and comments, so the
                // name test runs on an element.
                if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name == "value_cfg")
                {
                    // A value_cfg element without attributes is passed over and changes no limit.
                    if (!xmlReader.HasAttributes)
                    {
                        continue;
                    }
                    mMyFriendLimit = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("max_friend"), 0);
                    mMyBlackLimit = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("max_black"), 0);
                    mMyNeGative = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("max_negative"), 0);
                    mMyEneny = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("max_enemy"), 0);
                }
            }
            xmlReader.Close();
        }
        //获取好友上限值
        public int GetFriendLimit()
        {
            // The limit is the configured max_friend plus the justice level from MoneyManger when
            // that data exists. For example, max_friend 50 and justice_level 3 give 53; with no
            // justice data the result is just 50.
            if (MoneyManger.GetInstance().mJusticeEvilValue != null)
            {
                return MoneyManger.GetInstance().mJusticeEvilValue.justice_level + mMyFriendLimit;
            }
            return mMyFriendLimit;
        }
        #endregion
        #region ZentaRix.PBChar转FriendDate
        /// <summary>
        /// Rebuilds the FriendDate lists from a full friend-data notice. Each section is handled
        /// only when present: a null section leaves its list as it was, and null entries inside a
        /// section are skipped.
        /// </summary>
        public void InitFriend(ZentaRix.PBMsgFriendFriendDataNotice response)
        {
            if (response == null || response.friend_data == null)
            {
                return;
            }
            if (response.friend_data.positive_infos != null)
            {
                // Only the positive section clears mCloseList; the normal section below appends to
                // it, so both kinds end up in one list. If positive_infos is null the list is not
                // cleared, and normal entries are added to whatever it already holds.
                if (mCloseList != null)
                {
                    mCloseList.Clear();
                }
                for (int i = 0; i < response.friend_data.positive_infos.Count; i++)
                {
                    if (response.friend_data.positive_infos[i] == null)
                    {
                        continue;
                    }

                    // Positive entries copy sign, focus, friend value and guild but no energy
                    // fields, so their energy statuses stay at the FriendDate defaults.
                    FriendDate date = new FriendDate();
                    date.char_base = response.friend_data.positive_infos[i].char_base;
                    date.char_sign = response.friend_data.positive_infos[i].char_sign;
                    date.focus_state = response.friend_data.positive_infos[i].focus_state;
                    date.friend_val = response.friend_data.positive_infos[i].friend_val;
                    date.guild_id = response.friend_data.positive_infos[i].guild_id;
                    date.type = ZentaRix.EFriendType.EFriendType_Positive;
                    mCloseList.Add(date);
                }
            }

            if (response.friend_data.normal_infos != null)
            {
                for (int i = 0; i < response.friend_data.normal_infos.Count; i++)
                {
                    if (response.friend_data.normal_infos[i] == null)
                    {
                        continue;
                    }

                    // Normal entries also copy the gather and give energy amounts and statuses
                    // that the energy methods below read.
                    FriendDate date = new FriendDate();
                    date.gather_energy = response.friend_data.normal_infos[i].gather_energy;
                    date.gather_status = response.friend_data.normal_infos[i].gather_state;
                    date.give_energy = response.friend_data.normal_infos[i].give_energy;
                    date.give_status = response.friend_data.normal_infos[i].give_state;
                    date.char_base = response.friend_data.normal_infos[i].char_base;
                    date.char_sign = response.friend_data.normal_infos[i].char_sign;
                    date.focus_state = response.friend_data.normal_infos[i].focus_state;
                    date.friend_val = response.friend_data.normal_infos[i].friend_val;
                    date.guild_id = response.friend_data.normal_infos[i].guild_id;
                    date.type = ZentaRix.EFriendType.EFriendType_Normal;
                    mCloseList.Add(date);
                }
                // The merged close list is sorted only inside this block, that is only when
                // normal_infos is present; GetCurList sorts it again whenever its tab is read.
                mCloseList = FriendSort(mCloseList);
            }
            //拉黑列表
            if (response.friend_data.black_infos != null)
            {
                if (mBlacklist != null)
                {
                    mBlacklist.Clear();
                }
                for (int i = 0; i < response.friend_data.black_infos.Count; i++)
                {
                    if (response.friend_data.black_infos[i] == null)
                    {
                        continue;
                    }

                    // Blocked entries copy only char_base, so their FriendSort weight comes from
                    // level, camp and state bit alone.
                    FriendDate date = new FriendDate();
                    date.char_base = response.friend_data.black_infos[i].char_base;
                    date.type = ZentaRix.EFriendType.EFriendType_Black;
                    mBlacklist.Add(date);
                }
                mBlacklist = FriendSort(mBlacklist);
            }
            //申请列表
            if (response.friend_data.negative_infos != null)
            {
                if (mApplyList != null)
                {
                    mApplyList.Clear();
                }
                for (int i = 0; i < response.friend_data.negative_infos.Count; i++)
                {
                    if (response.friend_data.negative_infos[i] == null)
                    {
                        continue;
                    }

                    // Applications, enemies and contacts also copy only char_base and are not
                    // sorted here; GetCurList sorts them when their tab is requested.
                    FriendDate date = new FriendDate();
                    date.char_base = response.friend_data.negative_infos[i].char_base;
                    date.type = ZentaRix.EFriendType.EFriendType_Negative;
                    mApplyList.Add(date);
                }
            }
            //仇人列表
            if (response.friend_data.enemy_infos != null)
            {
                if (mEnemyList != null)
                {
                    mEnemyList.Clear();
                }
                for (int i = 0; i < response.friend_data.enemy_infos.Count; i++)
                {
                    if (response.friend_data.enemy_infos[i] == null)
                    {
                        continue;
                    }

                    FriendDate date = new FriendDate();
                    date.char_base = response.friend_data.enemy_infos[i].char_base;
                    date.type = ZentaRix.EFriendType.EFriendType_Enemy;
                    mEnemyList.Add(date);
                }
            }
            //最近联系人列表
            if (response.friend_data.contact_infos != null)
            {
                if (mLastList != null)
                {
                    mLastList.Clear();
                }
                for (int i = 0; i < response.friend_data.contact_infos.Count; i++)
                {
                    if (response.friend_data.contact_infos[i] == null)
                    {
                        continue;
                    }

                    FriendDate date = new FriendDate();
                    date.char_base = response.friend_data.contact_infos[i].char_base;
                    date.type = ZentaRix.EFriendType.EFriendType_Contact;
                    mLastList.Add(date);
                }
            }
            // GERefreshFriendList is raised even when every section was null and no list changed.
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendList);
        }
        //好友排序
        public List<FriendDate> FriendSort(List<FriendDate> mlist)
        {
            // Gives each entry a weight in mPrivate and sorts the list in place by descending
            // weight, returning the same list object. Entries whose char_sign equals the literal
            // tested here get 1000. Others get level plus camp, plus 200 when bit 0 of char_state
            // is set: level 40 and camp 2 give 242 with the bit set and 42 without. A flagged
            // entry therefore ranks above an unflagged one unless the unflagged total is at least
            // 200 higher.
            if (mlist == null)
            {
                return null;
            }
            for (int i = 0; i < mlist.Count; i++)
            {
                if (!string.IsNullOrEmpty(mlist[i].char_sign) && mlist[i].char_sign.Equals("mishu"))
                {
                    mlist[i].mPrivate = 1000;
                }
                else
                {
                    FriendDate date = mlist[i];
                    if (date == null || date.char_base == null)
                    {
                        // An entry without char_base keeps whatever mPrivate it had before and is
                        // still sorted by it.
                        continue;
                    }
                    if ((date.char_base.char_state & 0x1) != 0)
                    {
                        date.mPrivate = 200 + date.char_base.char_level + date.char_base.char_camp;
                    }
                    else
                    {
                        date.mPrivate = 0 + date.char_base.char_level + date.char_base.char_camp;
                    }
                }
            }
            // List.Sort is not stable, so entries with equal weight may change their relative
            // order from one call to the next.
            mlist.Sort(delegate(FriendDate param1, FriendDate param2)
            {
                if (param1.mPrivate == param2.mPrivate)
                {
                    return 0;
                }
                return param1.mPrivate > param2.mPrivate ? -1 : 1;
            });
            return mlist;
        }
        /// <summary>
        /// Moves one entry to the front: the entry with IsChat set that sits closest to the end.
        /// With [A, B*, C, D*], where * marks IsChat, D is removed and reinserted at index 0,
        /// giving [D, A, B, C]; B keeps its place. A list with no such entry comes back unchanged.
        /// The list is changed in place and also returned.
        /// </summary>
        public List<FriendDate> LastSort(List<FriendDate> mlist)
        {
            if (mlist == null)
            {
                return null;
            }
            FriendDate stickInfo = null;
            int count = mlist.Count;
            // The scan runs backwards and breaks right after RemoveAt, so no index is read after
            // the removal shifts the elements.
            for (int i = count - 1; i >= 0; i--)
            {
                if (mlist[i] == null)
                {
                    continue;
                }
                if (mlist[i].IsChat)
                {
                    stickInfo = mlist[i];
                    mlist.RemoveAt(i);
                    break;
                }
            }
            if (stickInfo != null)
            {
                mlist.Insert(0, stickInfo);
            }
            return mlist;
        }
        /// <summary>
        /// Replaces the search results with the single character in the response and raises
        /// GEFindFriendAns. Unlike SearchCondtion, it keeps a character who is already a close
        /// friend.
        /// </summary>
        public void SearchSingle(ZentaRix.PBMsgFriendSearchFriendResponse response)
        {
            if (response == null)
            {
                return;
            }
            if (mRecommonList != null)
            {
                mRecommonList.Clear();
            }
            RecommonFriend recommon = new RecommonFriend();
            recommon.add_time = response.char_base.add_time;
            recommon.char_gender = response.char_base.char_gender;
            recommon.char_head = response.char_base.char_head;
            recommon.char_id = response.char_base.char_id;
            recommon.char_job = response.char_base.char_job;
            recommon.char_level = response.char_base.char_level;
            recommon.char_name = response.char_base.char_name;
            recommon.char_state = response.char_base.char_state;
            // The battle score is stored as power and char_camp as camp_type on the result.
            recommon.power = response.char_base.char_battlescore;
            recommon.camp_type = response.char_base.char_camp;
            recommon.headIcon = response.char_base.head_icon;
            mRecommonList.Add(recommon);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFindFriendAns);
        }
        /// <summary>
        /// Rebuilds the search results from a condition search, leaves out characters already in
        /// mCloseList, orders them by level and raises GEFindFriendAns.
        /// </summary>
        public void SearchCondtion(ZentaRix.PBMsgFriendSearchCondtionResponse response)
        {
            if (response == null || response.char_infos == null)
            {
                return;
            }
            if (mRecommonList != null)
            {
                mRecommonList.Clear();
            }
            // The results are cleared before this check. An empty response therefore leaves the
            // list empty, shows the NO_FRIEND_CONDITION message and raises no answer event.
            if (response.char_infos.Count == 0)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_FRIEND_CONDITION");
                return;
            }
            // A null close list also ends the call after the clear, without the answer event.
            if (mCloseList == null)
            {
                return;
            }
            for (int i = 0; i < response.char_infos.Count; i++)
            {
                if (response.char_infos[i] == null)
                {
                    continue;
                }
                bool isFriend = false;
                for (int j = 0; j < mCloseList.Count; j++)
                {
                    if (mCloseList[j] == null || mCloseList[j].char_base == null)
                    {
                        continue;
                    }
                    // Friendship is tested by exact char_id equality here, not by the short-id
                    // comparison that CheckIsFriend uses.
                    if (mCloseList[j].char_base.char_id == response.char_infos[i].char_id)
                    {
                        isFriend = true;
                        break;
                    }
                }
                if (!isFriend)
                {
                    RecommonFriend recommon = new RecommonFriend();
                    recommon.add_time = response.char_infos[i].add_time;
                    recommon.char_gender = response.char_infos[i].char_gender;
                    recommon.char_head = response.char_infos[i].char_head;
                    recommon.char_id = response.char_infos[i].char_id;
                    recommon.char_job = response.char_infos[i].char_job;
                    recommon.char_level = response.char_infos[i].char_level;
                    recommon.char_name = response.char_infos[i].char_name;
                    recommon.char_state = response.char_infos[i].char_state;
                    recommon.power = response.char_infos[i].char_battlescore;
                    recommon.camp_type = response.char_infos[i].char_camp;
                    recommon.headIcon = response.char_infos[i].head_icon;
                    mRecommonList.Add(recommon);
                }
            }
            // CompareRecommon puts higher levels first; because List.Sort is unstable, characters
            // of equal level may come out in any order.
            mRecommonList.Sort(CompareRecommon);
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFindFriendAns);
        }
        /// <summary>
        /// Orders by descending char_level: the first argument gets -1 when its level is higher.
        /// Levels 30 and 25 give -1, 25 and 30 give 1, and equal levels or a null argument give 0.
        /// </summary>
        static int CompareRecommon(RecommonFriend rhs, RecommonFriend lhs)
        {
            if (rhs == null || lhs == null)
            {
                return 0;
            }
            if (rhs.char_level != lhs.char_level)
            {
                if (rhs.char_level > lhs.char_level)
                {
                    return -1;
                }
                else if (rhs.char_level < lhs.char_level)
                {
                    return 1;
                }
            }
            return 0;
        }
        /// <summary>
        /// Applies incremental friend additions: each entry becomes a FriendDate and goes to a list
        /// chosen by friend_type. The proto's str_param, si_param1 and si_param2 become char_sign,
        /// focus_state and friend_val. GERefreshFriendList is raised once at the end, also for an
        /// empty list.
        /// </summary>
        public void AddTFriend(List<ZentaRix.PBCharTFriend> friendList)
        {
            if (friendList == null)
            {
                return;
            }
            for (int i = 0; i < friendList.Count; i++)
            {
                if (friendList[i] == null)
                {
                    continue;
                }
                FriendDate friend = new FriendDate();
                friend.char_base = friendList[i].char_base;
                friend.char_sign = friendList[i].str_param;
                friend.focus_state = friendList[i].si_param1;
                friend.friend_val = friendList[i].si_param2;
                friend.type = friendList[i].friend_type;
                // Before a new close friend is appended, every pending application with the same
                // exact char_id is removed. The loop walks backwards so that RemoveAt does not
                // skip the next element. The close list is not re-sorted here.
                if (friendList[i].friend_type == ZentaRix.EFriendType.EFriendType_Normal
                    || friendList[i].friend_type == ZentaRix.EFriendType.EFriendType_Positive)
                {
                    if (mApplyList != null)
                    {
                        //删除申请列表中的
                        for (int j = mApplyList.Count - 1; j >= 0; j--)
                        {
                            if (mApplyList[j] == null)
                            {
                                continue;
                            }
                            if (mApplyList[j].char_base.char_id == friendList[i].char_base.char_id)
                            {
                                mApplyList.RemoveAt(j);
                            }
                        }
                    }
                    mCloseList.Add(friend);
                }
                // An application is stored only when the sender is not already a close friend by
                // short id, but GEFriendAdd and GERefreshApplyList are raised for every such entry
                // either way.
                if (friendList[i].friend_type == ZentaRix.EFriendType.EFriendType_Negative)
                {
                    if (friend.char_base != null && !CheckIsFriend(friend.char_base.char_id))
                    {
                        mApplyList.Add(friend);
                    }
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendAdd);
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshApplyList);
                }
                if (friendList[i].friend_type == ZentaRix.EFriendType.EFriendType_Black)
                {
                    mBlacklist.Add(friend);
                }
                if (friendList[i].friend_type == ZentaRix.EFriendType.EFriendType_Enemy)
                {
                    // Enemies are inserted at the front, so the newest comes first; the other
                    // lists append at the end.
                    mEnemyList.Insert(0, friend);
                }
                if (friendList[i].friend_type == ZentaRix.EFriendType.EFriendType_Contact)
                {
                    if (friend.char_base != null)
                    {
                        mLastCharId = friend.char_base.char_id;
                    }
                    // The chat manager is asked for a pending chat with this contact. A non-null
                    // answer sets IsChat, which LastSort uses to pin the entry to the top of the
                    // recent list.
                    FriendChatInfo bean = FriendChatManager.GetInstance().GetNextChatInfoBy(mLastCharId);
                    if (bean != null)
                    {
                        friend.IsChat = true;
                    }
                    mLastList.Add(friend);
                    // In this mode a new contact switches the panel to the recent tab and opens it
                    // with the "Friend" parameter unless it is already showing.
                    if (FriendManager.GetInstance().mPrivate == true)
                    {
                        FriendManager.GetInstance().mFriendTab = EFriendTab.ELately;
                        if (!GameUIManager.instance.IsPanelVisible("friends_panel"))
                        {
                            List<string> param = new List<string>();
                            param.Add("Friend");
                            GameUIManager.instance.ShowWindow("friends_panel", true, param);
                        }
                    }
                }
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendList);
        }
        /// <summary>
        /// Removes each listed id from the one list chosen by response.friend_type, which applies
        /// to every id in the notice. Matching uses exact char_id equality and removes all
        /// duplicates. If the chosen list is null, the method returns before raising
        /// GERefreshFriendList; otherwise the event is raised once, also when nothing matched.
        /// </summary>
        public void RemoveFriend(ZentaRix.PBMsgFriendRemoveTFriendsNotice response)
        {
            if (response == null || response.friend_ids == null)
            {
                return;
            }
            for (int i = 0; i < response.friend_ids.Count; i++)
            {
                // Normal and positive removals both act on mCloseList, since the two kinds share
                // it.
                if (response.friend_type == ZentaRix.EFriendType.EFriendType_Normal
                    || response.friend_type == ZentaRix.EFriendType.EFriendType_Positive)
                {
                    if (mCloseList == null)
                    {
                        return;
                    }
                    // Walking backwards lets RemoveAt drop an element without shifting one that
                    // has not been checked yet.
                    for (int j = mCloseList.Count - 1; j >= 0; j--)
                    {
                        if (mCloseList[j] == null || mCloseList[j].char_base == null)
                        {
                            continue;
                        }
                        if (mCloseList[j].char_base.char_id == response.friend_ids[i])
                        {
                            mCloseList.RemoveAt(j);
                        }
                    }
                }
                else if (response.friend_type == ZentaRix.EFriendType.EFriendType_Black)
                {
                    if (mBlacklist == null)
                    {
                        return;
                    }
                    for (int j = mBlacklist.Count - 1; j >= 0; j--)
                    {
                        if (mBlacklist[j] == null || mBlacklist[j].char_base == null)
                        {
                            continue;
                        }
                        if (mBlacklist[j].char_base.char_id == response.friend_ids[i])
                        {
                            mBlacklist.RemoveAt(j);
                        }
                    }
                }
                else if (response.friend_type == ZentaRix.EFriendType.EFriendType_Negative)
                {
                    if (mApplyList == null)
                    {
                        return;
                    }
                    for (int j = mApplyList.Count - 1; j >= 0; j--)
                    {
                        if (mApplyList[j] == null || mApplyList[j].char_base == null)
                        {
                            continue;
                        }
                        if (mApplyList[j].char_base.char_id == response.friend_ids[i])
                        {
                            mApplyList.RemoveAt(j);
                        }
                    }
                }
                else if (response.friend_type == ZentaRix.EFriendType.EFriendType_Enemy)
                {
                    if (mEnemyList == null)
                    {
                        return;
                    }
                    for (int j = mEnemyList.Count - 1; j >= 0; j--)
                    {
                        if (mEnemyList[j] == null || mEnemyList[j].char_base == null)
                        {
                            continue;
                        }
                        if (mEnemyList[j].char_base.char_id == response.friend_ids[i])
                        {
                            mEnemyList.RemoveAt(j);
                        }
                    }
                }
                else if (response.friend_type == ZentaRix.EFriendType.EFriendType_Contact)
                {
                    if (mLastList == null)
                    {
                        return;
                    }
                    for (int j = mLastList.Count - 1; j >= 0; j--)
                    {
                        if (mLastList[j] == null || mLastList[j].char_base == null)
                        {
                            continue;
                        }
                        if (mLastList[j].char_base.char_id == response.friend_ids[i])
                        {
                            mLastList.RemoveAt(j);
                        }
                    }
                }
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendList);
        }
        /// <summary>
        /// Applies a single-field change, chosen by key_type, to the entry with response.char_id in
        /// the list chosen by friend_type, then raises GERefreshFriendStatus with that entry's
        /// index. Close friends take every update type; blocked, enemy and contact entries take
        /// only level and state changes and ignore other keys.
        /// </summary>
        public void UpdataFriendInfo(ZentaRix.PBMsgFriendUpdateTFriendsNotice response)
        {
            if (response == null)
            {
                return;
            }
            // A null close list ends the call for every friend type, not only for close friends.
            if (mCloseList == null)
            {
                return;
            }
            // x holds the index of the last matching entry. When nothing matches it stays 0, and 0
            // is still sent with the event. GetCurList re-sorts lists in place, so the index fits
            // only the list's current order.
            int x = 0;
            bool isEnergy = false;
            // friend_type is compared as an integer here, hence the casts to the enum values.
            if (response.friend_type == (int)ZentaRix.EFriendType.EFriendType_Normal
                || response.friend_type == (int)ZentaRix.EFriendType.EFriendType_Positive)
            {
                for (int i = 0; i < mCloseList.Count; i++)
                {
                    if (mCloseList[i] == null || mCloseList[i].char_base == null)
                    {
                        continue;
                    }
                    if (mCloseList[i].char_base.char_id == response.char_id)
                    {
                        x = i;
                        switch (response.key_type)
                        {
                            // Level, state, focus, friend value and the energy fields come from
                            // sint_val, the guild id from sint64_val cast to ulong, and the sign
                            // from str_val.
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_Level:
                                {
                                    mCloseList[i].char_base.char_level = response.sint_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_State:
                                {
                                    // A state change marks mIsRefreshStatus before the new value
                                    // is written.
                                    mIsRefreshStatus = true;
                                    mCloseList[i].char_base.char_state = (uint)response.sint_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_Focus:
                                {
                                    mCloseList[i].focus_state = response.sint_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_FriendVal:
                                {
                                    mCloseList[i].friend_val = response.sint_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_GuildId:
                                {
                                    mCloseList[i].guild_id = (ulong)response.sint64_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_Sign:
                                {
                                    mCloseList[i].char_sign = response.str_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_GatherState:
                                {
                                    // Each of the four energy updates sets isEnergy, which adds a
                                    // full list refresh after the status event.
                                    mCloseList[i].gather_status = (uint)response.sint_val;
                                    isEnergy = true;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_GatherEnergy:
                                {
                                    mCloseList[i].gather_energy = response.sint_val;
                                    isEnergy = true;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_GiveState:
                                {
                                    mCloseList[i].give_status = (uint)response.sint_val;
                                    isEnergy = true;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_GiveEnergy:
                                {
                                    mCloseList[i].give_energy = response.sint_val;
                                    isEnergy = true;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }

                // AddEvent returns the queued event, which then gets its id and the index
                // parameter; a null return skips both.
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendStatus);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GERefreshFriendStatus);
                    eve.AddParameter(x);
                }
                if (isEnergy)
                {
                    //刷新体力
                    Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendList);
                }
            }
            else if (response.friend_type == (int)ZentaRix.EFriendType.EFriendType_Black)
            {
                if (mBlacklist == null)
                {
                    return;
                }
                for (int i = 0; i < mBlacklist.Count; i++)
                {
                    if (mBlacklist[i] == null || mBlacklist[i].char_base == null)
                    {
                        continue;
                    }
                    if (mBlacklist[i].char_base.char_id == response.char_id)
                    {
                        x = i;
                        switch (response.key_type)
                        {
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_State:
                                {
                                    mBlacklist[i].char_base.char_state = (uint)response.sint_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_Level:
                                {
                                    mBlacklist[i].char_base.char_level = response.sint_val;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendStatus);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GERefreshFriendStatus);
                    eve.AddParameter(x);
                }
            }
            else if (response.friend_type == (int)ZentaRix.EFriendType.EFriendType_Enemy)
            {
                if (mEnemyList == null)
                {
                    return;
                }
                for (int i = 0; i < mEnemyList.Count; i++)
                {
                    if (mEnemyList[i] == null || mEnemyList[i].char_base == null)
                    {
                        continue;
                    }
                    if (mEnemyList[i].char_base.char_id == response.char_id)
                    {
                        x = i;
                        switch (response.key_type)
                        {
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_State:
                                {
                                    mEnemyList[i].char_base.char_state = (uint)response.sint_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_Level:
                                {
                                    mEnemyList[i].char_base.char_level = response.sint_val;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendStatus);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GERefreshFriendStatus);
                    eve.AddParameter(x);
                }
            }
            else if (response.friend_type == (int)ZentaRix.EFriendType.EFriendType_Contact)
            {
                if (mLastList == null)
                {
                    return;
                }
                for (int i = 0; i < mLastList.Count; i++)
                {
                    if (mLastList[i] == null || mLastList[i].char_base == null)
                    {
                        continue;
                    }
                    if (mLastList[i].char_base.char_id == response.char_id)
                    {
                        x = i;
                        switch (response.key_type)
                        {
                            // For contacts a state change also sets mIsRefreshStatus, which the
                            // blocked and enemy branches do not do.
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_State:
                                {
                                    mIsRefreshStatus = true;
                                    mLastList[i].char_base.char_state = (uint)response.sint_val;
                                }
                                break;
                            case ZentaRix.EFriendUpdateType.EFriendUpdateType_Level:
                                {
                                    mLastList[i].char_base.char_level = response.sint_val;
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GERefreshFriendStatus);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GERefreshFriendStatus);
                    eve.AddParameter(x);
                }
            }
        }
        /// <summary>
        /// Requests a friend search using the level condition with the value 0.
        /// </summary>
        public void FindCondition()
        {
            LorvoNor.MsgFriend.SendFriendSearchCondtion(ZentaRix.EFriendCondtionType.EFriendCondtionType_Level, 0);
        }
        #endregion

        #region 查找好友界面 new

        /// <summary>
        /// FriendTemplate instances, held in the order they were added.
        /// </summary>
        public List<FriendTemplate> nodeSelect = new List<FriendTemplate>();

		/// <summary>
		/// Wraps the sprite in a UIIconBaseEx and points it at the head icon that
		/// CreatePlayerManager returns for the job. Jobs 1, 4 and 5 pass 0 as the first lookup
		/// argument and jobs 2, 3 and 6 pass 1, each with the job itself as the second. Any other
		/// job skips the lookup, and SetIcon gets the two empty names. A null sprite does nothing.
		/// </summary>
		public void setIcon(UISprite m_Icon, int job)
		{
			if (m_Icon != null)
			{
				UIIconBaseEx mHeadIcon = new UIIconBaseEx();
				mHeadIcon.SetSprite(m_Icon);
				string atlasName = string.Empty;
				string iconName = string.Empty;
				switch (job)
				{
				case 1:
					Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, 1, ref atlasName, ref iconName);
					break;
				case 2:
					Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, 2, ref atlasName, ref iconName);
					break;
				case 3:
					Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, 3, ref atlasName, ref iconName);
					break;
				case 4:
					Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, 4, ref atlasName, ref iconName);
					break;
				case 5:
					Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(0, 5, ref atlasName, ref iconName);
					break;
				case 6:
					Singleton<CreatePlayerManager>.GetInstance().GetRoleHeadIconInfo(1, 6, ref atlasName, ref iconName);
					break;
				default:
					break;
				}
				mHeadIcon.SetIcon(atlasName, iconName, DefaultIconType.DIT_Item);
			}
		}
        #endregion

        #region 申请列表界面 new
        /// <summary>
        /// Sends the agree answer for the request from mCurCharId.
        /// </summary>
        void FriendAccept()
        {
            LorvoNor.MsgFriend.SendAddFriendAck(mCurCharId, EFriendAck.enFriend_Agree);
        }
        /// <summary>
        /// Sends the cancel answer for the request from mCurCharId.
        /// </summary>
        void FriendDecline()
        {
            LorvoNor.MsgFriend.SendAddFriendAck(mCurCharId, EFriendAck.enFriend_Cancle);
        }
        #endregion

        #region 好友列表界面 new

        #region Status
        /// <summary>
        /// Returns the backing list for a tab after sorting it in place. The caller gets the live
        /// field, not a copy, and its order also changes for anyone else holding it. The recent tab
        /// is weighted by FriendSort and then has its chat entry pinned by LastSort; unknown tabs
        /// fall back to close friends.
        /// </summary>
        public List<FriendDate> GetCurList(EFriendTab type)
        {
            switch (type)
            {
                case EFriendTab.EMyFriend:
                    return FriendSort(mCloseList);
                case EFriendTab.ELately:
                    {
                        mLastList = FriendSort(mLastList);
                        mLastList = LastSort(mLastList);
                        return mLastList;
                    }
                case EFriendTab.EEnemy:
                    return FriendSort(mEnemyList);
                case EFriendTab.EBlack:
                    return FriendSort(mBlacklist);
                case EFriendTab.EAddFriend:
                    return FriendSort(mApplyList);
                default:
                    return FriendSort(mCloseList);
            }
        }

        /// <summary>
        /// True when a recent contact shares the short id of fullID; a null list gives false.
        /// </summary>
        public bool CheckIsLast(ulong fullID)
        {
            if (mLastList == null)
            {
                return false;
            }
            for (int i = 0; i < mLastList.Count; i++)
            {
                FriendDate info = mLastList[i];
                if (info != null && info.char_base != null && FriendManager.IsShortIdEqual(fullID, info.char_base.char_id))
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// True when a close friend shares the short id of fullID; a null list gives false.
        /// </summary>
        public bool CheckIsFriend(ulong fullID)
        {
            if (mCloseList == null)
            {
                return false;
            }
            for (int i = 0; i < mCloseList.Count; i++)
            {
                FriendDate info = mCloseList[i];
                if (info != null && info.char_base != null && FriendManager.IsShortIdEqual(fullID, info.char_base.char_id))
                {
                    return true;
                }
            }
            return false;
        }
        #endregion

        //获得好友数量
        public int GetFriendNum()
        {
            // Counts the FriendInfo list mFriendList, not the server-fed mCloseList.
            return mFriendList.Count;
        }
        public List<FriendInfo> GetSortFriendList()
        {
            // Returns the live list in whatever order the last SortFriendList left it.
            // SortFriendList replaces the field with a new object, so a reference taken earlier
            // keeps the old list.
            return mFriendList;
        }
        /// <summary>
        /// Queues a request unless the sender is already a close friend, checked against
        /// mCloseList, or is already queued with the same short id. Otherwise it raises GEFriendAdd
        /// with FriendListType.Approve and the info.
        /// </summary>
        public void AddToApproveList(FriendInfo info)
        {
            if (info == null || IsFriend(info.fullID))
            {
                return;
            }
            for (int i = 0, count = ApproveList.Count; i < count; ++i)
            {
                FriendInfo apply = ApproveList[i];
                if (apply != null && FriendManager.IsShortIdEqual(apply.fullID, info.fullID))
                {
                    return;
                }
            }

            //刷新
            ApproveList.Add(info);
            {
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendAdd);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GEFriendAdd);
                    eve.AddParameter(FriendListType.Approve);
                    eve.AddParameter(info);
                }
            }
        }

        /// <summary>
        /// Inserts or updates by short id. An existing entry is replaced in place and
        /// GEFriendOnlineStateChange is raised with the new isOnline and fullID. Otherwise the info
        /// is appended and GEFriendAdd is raised with FriendListType.Friend. The list is not
        /// re-sorted in either case.
        /// </summary>
        public void AddToFriendList(FriendInfo info)
        {
            if (info == null)
            {
                return;
            }

            bool isUpdata = false;
            for (int i = 0, count = mFriendList.Count; i < count; ++i)
            {
                FriendInfo friend = mFriendList[i];
                if (friend != null && FriendManager.IsShortIdEqual(friend.fullID, info.fullID))
                {
                    mFriendList[i] = info;
                    isUpdata = true;
                    break;
                }
            }

            //刷新
            if (isUpdata == true)
            {
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendOnlineStateChange);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GEFriendOnlineStateChange);
                    eve.AddParameter(info.isOnline);
                    eve.AddParameter(info.fullID);
                }

                return;
            }

            mFriendList.Add(info);
            {
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendAdd);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GEFriendAdd);
                    eve.AddParameter(FriendListType.Friend);
                    eve.AddParameter(info);
                }
            }
        }

        /// <summary>
        /// Matches with IsUniqueIdEqual, which compares all but the low 8 bits, whereas the friend
        /// and approve lists match on the short id. A duplicate is ignored and raises no event.
        /// </summary>
        public void AddToBlacklist(FriendInfo info)
        {
            if (info == null)
            {
                return;
            }
            //判断是否已经添加黑名单
            for (int i = 0, count = mBlackList.Count; i < count; ++i)
            {
                FriendInfo blacklist = mBlackList[i];
                if (blacklist != null && FriendManager.IsUniqueIdEqual(blacklist.fullID, info.fullID))
                {
                    return;
                }
            }

            mBlackList.Add(info);
            {
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendAdd);
                if (eve != null)
                {
                    eve.AddParameter(FriendListType.Blacklist);
                    eve.AddParameter(info);
                }
            }
        }
        /// <summary>
        /// Rebuilds mFriendList by insertion: online entries come first and offline entries after
        /// them, each group by descending pvpScore, and null entries are dropped. The field is then
        /// replaced by the new list object.
        /// </summary>
        public void SortFriendList()
        {
            List<FriendInfo> sortFriendList = new List<FriendInfo>();
            for (int i = 0, count = mFriendList.Count; i < count; ++i)
            {
                FriendInfo friend = mFriendList[i];
                if (friend == null)
                {
                    continue;
                }
                int sortCount = sortFriendList.Count;
                // The first entry goes in directly whatever its online state. Later online entries
                // are placed only at index 0 or right after another online entry, so the online
                // block stays at the front.
                if (sortCount == 0)
                {
                    sortFriendList.Add(friend);
                }
                else if (friend.isOnline == true)
                {
                    int insertIndex = 0;
                    for (int j = 0; j < sortCount; ++j)
                    {
                        FriendInfo sort = sortFriendList[j];
                        if (sort == null || sort.isOnline == false)
                        {
                            continue;
                        }

                        // The new entry goes right after the last online entry whose score is at
                        // least its own. If there is none, it goes to the front.
                        if (friend.pvpScore <= sort.pvpScore)
                        {
                            insertIndex = j + 1;
                        }
                    }

                    // Example: with online scores [900, 500] and a new online 700, index 0 is the
                    // last entry with 700 <= 900, so insertIndex is 1 and the result is [900, 700,
                    // 500]. A new entry with an equal score lands after the existing equal ones.
                    sortFriendList.Insert(insertIndex, friend);
                }
                else
                {
                    bool isAdded = false;
                    for (int j = 0; j < sortCount; ++j)
                    {
                        FriendInfo sort = sortFriendList[j];
                        if (sort == null || sort.isOnline == true)
                        {
                            continue;
                        }

                        // An offline entry goes before the first offline entry whose score is not
                        // above its own, or at the end. With offline [800, 300], a new 500 goes
                        // before 300, and a new 800 goes before the existing 800.
                        if (friend.pvpScore >= sort.pvpScore)
                        {
                            sortFriendList.Insert(j, friend);
                            isAdded = true;
                            break;
                        }
                    }

                    if (isAdded == false)
                    {
                        sortFriendList.Add(friend);
                    }
                }
            }

            mFriendList = sortFriendList;
        }
        /// <summary>
        /// Removes the first entry with the same short id and raises GEFriendDelete with Approve
        /// and the id passed in. The break is needed because the loop keeps the count taken before
        /// the removal. Nothing is raised when no entry matches.
        /// </summary>
        public void DeleteFromApproveList(ulong fullId)
        {
            FriendInfo info = null;
            for (int i = 0, count = ApproveList.Count; i < count; ++i)
            {
                info = ApproveList[i];
                if (info != null && FriendManager.IsShortIdEqual(info.fullID, fullId))
                {
                    ApproveList.Remove(info);
                    //刷新 
                    {
                        ClientEvent friendDeleteEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendDelete);
                        if (friendDeleteEvent != null)
                        {
                            friendDeleteEvent.SetID(GameEventID.GEFriendDelete);
                            friendDeleteEvent.AddParameter(FriendListType.Approve);
                            friendDeleteEvent.AddParameter(fullId);
                        }
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Same as DeleteFromApproveList but for mFriendList, with FriendListType.Friend in the
        /// delete event.
        /// </summary>
        public void DeleteFromFriendList(ulong fullId)
        {
            FriendInfo info = null;
            for (int i = 0, count = mFriendList.Count; i < count; ++i)
            {
                info = mFriendList[i];
                if (info != null && FriendManager.IsShortIdEqual(info.fullID, fullId))
                {
                    mFriendList.Remove(info);
                    //刷新 
                    {
                        ClientEvent friendDeleteEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendDelete);
                        if (friendDeleteEvent != null)
                        {
                            friendDeleteEvent.SetID(GameEventID.GEFriendDelete);
                            friendDeleteEvent.AddParameter(FriendListType.Friend);
                            friendDeleteEvent.AddParameter(fullId);
                        }
                    }
                    break;
                }
            }
        }

        /// <summary>
        /// Removes the first blocked FriendInfo with the same unique id, masking off only the low 8
        /// bits, and raises GEFriendDelete with Blacklist and the id.
        /// </summary>
        public void DeleteFromBlacklist(ulong fullId)
        {
            FriendInfo info = null;
            for (int i = 0, count = mBlackList.Count; i < count; ++i)
            {
                info = mBlackList[i];
                if (info != null && FriendManager.IsUniqueIdEqual(info.fullID, fullId))
                {
                    mBlackList.Remove(info);

                    //刷新
                    ClientEvent friendDeleteEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendDelete);
                    if (friendDeleteEvent != null)
                    {
                        friendDeleteEvent.AddParameter(FriendListType.Blacklist);
                        friendDeleteEvent.AddParameter(fullId);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Puts a new chat partner at the front of mLastChatList and raises GELastChatAdd. A
        /// partner already present by short id is ignored without an event.
        /// </summary>
        public void AddToLastChatList(FriendInfo info)
        {
            if (info == null || mLastChatList == null)
            {
                return;
            }

            int listCount = mLastChatList.Count;
            for (int i = 0; i < listCount; ++i)
            {
                FriendInfo chat = mLastChatList[i];
                if (chat != null && FriendManager.IsShortIdEqual(info.fullID, chat.fullID))
                {
                    return;
                }
            }

            //判断界面数量
            if (listCount == MAX_LAST_CHAT_NUM && listCount >= 1)
            {
                mLastChatList.RemoveAt(listCount - 1);
            }

            mLastChatList.Insert(0, info);

            {
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GELastChatAdd);
                if (eve != null)
                {
                    eve.SetID(GameEventID.GELastChatAdd);
                    eve.AddParameter(info);
                }
            }
        }

        /// <summary>
        /// Looks in mBlacklist, the FriendDate list, by unique id, not in the FriendInfo mBlackList
        /// that AddToBlacklist and DeleteFromBlacklist keep.
        /// </summary>
        public bool IsInBlackList(ulong fullId)
        {
            for (int i = 0, count = mBlacklist.Count; i < count; ++i)
            {
                FriendDate black = mBlacklist[i];
                if (black == null || black.char_base == null)
                {
                    continue;
                }

                if (black != null && FriendManager.IsUniqueIdEqual(black.char_base.char_id, fullId))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Sets friendGiveEnergyTimes on the first mFriendList entry with the same short id and
        /// raises two events. The second always carries both counters, giveEnergyToFriendTimes
        /// first, whichever one changed. Nothing is raised when no entry matches.
        /// </summary>
        public void ChangeFriendGiveEnergyTimes(ulong fullId, int times)
        {
            FriendInfo info = null;
            for (int i = 0, count = mFriendList.Count; i < count; ++i)
            {
                info = mFriendList[i];
                if (info != null && FriendManager.IsShortIdEqual(info.fullID, fullId))
                {
                    info.friendGiveEnergyTimes = times;

                    ClientEvent ene = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendEnergyStateChange);
                    if (ene != null)
                    {
                        ene.SetID(GameEventID.GEFriendEnergyStateChange);
                        ene.AddParameter(fullId);
                    }
                    ene = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.CEFriendPanelStateChanged);
                    if (ene != null)
                    {
                        ene.SetID(GameEventID.CEFriendPanelStateChanged);
                        ene.AddParameter(info.giveEnergyToFriendTimes);
                        ene.AddParameter(info.friendGiveEnergyTimes);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Counterpart of ChangeFriendGiveEnergyTimes for giveEnergyToFriendTimes; both events
        /// carry the same parameters in the same order.
        /// </summary>
        public void ChangeGiveEnergyToFriendTimes(ulong fullId, int times)
        {
            FriendInfo info = null;
            for (int i = 0, count = mFriendList.Count; i < count; ++i)
            {
                info = mFriendList[i];
                if (info != null && FriendManager.IsShortIdEqual(info.fullID, fullId))
                {
                    info.giveEnergyToFriendTimes = times;

                    ClientEvent ene = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendEnergyStateChange);
                    if (ene != null)
                    {
                        ene.SetID(GameEventID.GEFriendEnergyStateChange);
                        ene.AddParameter(fullId);
                    }
                    ene = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.CEFriendPanelStateChanged);
                    if (ene != null)
                    {
                        ene.SetID(GameEventID.CEFriendPanelStateChanged);
                        ene.AddParameter(info.giveEnergyToFriendTimes);
                        ene.AddParameter(info.friendGiveEnergyTimes);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Clears isOnline on the first short-id match and raises GEFriendOnlineStateChange. The
        /// entry stays in place; only SortFriendList moves it into the offline group.
        /// </summary>
        public void FriendOffline(ulong fullId)
        {
            FriendInfo info = null;
            for (int i = 0, count = mFriendList.Count; i < count; ++i)
            {
                info = mFriendList[i];
                if (info != null && FriendManager.IsShortIdEqual(info.fullID, fullId))
                {
                    info.isOnline = false;

                    ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendOnlineStateChange);
                    if (eve != null)
                    {
                        eve.SetID(GameEventID.GEFriendOnlineStateChange);
                        eve.AddParameter(info.isOnline);
                        eve.AddParameter(fullId);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Sets isOnline on the first short-id match and raises the same change event; the order of
        /// mFriendList is not touched.
        /// </summary>
        public void FriendOnline(ulong fullId)
        {
            FriendInfo info = null;
            for (int i = 0, count = mFriendList.Count; i < count; ++i)
            {
                info = mFriendList[i];
                if (info != null && FriendManager.IsShortIdEqual(info.fullID, fullId))
                {
                    info.isOnline = true;

                    ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFriendOnlineStateChange);
                    if (eve != null)
                    {
                        eve.SetID(GameEventID.GEFriendOnlineStateChange);
                        eve.AddParameter(info.isOnline);
                        eve.AddParameter(fullId);
                    }
                    break;
                }
            }
        }
        /// <summary>
        /// Same short-id test against mCloseList as CheckIsFriend.
        /// </summary>
        public bool IsFriend(ulong fullId)
        {
            FriendDate info = null;
            for (int i = 0, count = mCloseList.Count; i < count; ++i)
            {
                info = mCloseList[i];
                if (info == null || info.char_base == null)
                {
                    continue;
                }

                if (info != null && FriendManager.IsShortIdEqual(info.char_base.char_id, fullId))
                {
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Returns 1 for a close friend, 2 for a blocked character, 3 for a recent contact and 0
        /// otherwise, all by short id. The lists are checked in that order, so a character found in
        /// several gets the lowest code.
        /// </summary>
        public int IsFriendOrBlackOrLast(ulong fullId)
        {
            FriendDate info = null;
            for (int i = 0, count = mCloseList.Count; i < count; ++i)
            {
                info = mCloseList[i];
                if (info == null || info.char_base == null)
                {
                    continue;
                }

                if (info != null && FriendManager.IsShortIdEqual(info.char_base.char_id, fullId))
                {
                    return 1;
                }
            }

            for (int i = 0, count = mBlacklist.Count; i < count; ++i)
            {
                info = mBlacklist[i];
                if (info == null || info.char_base == null)
                {
                    continue;
                }

                if (info != null && FriendManager.IsShortIdEqual(info.char_base.char_id, fullId))
                {
                    return 2;
                }
            }

            for (int i = 0, count = mLastList.Count; i < count; ++i)
            {
                info = mLastList[i];
                if (info == null || info.char_base == null)
                {
                    continue;
                }

                if (info != null && FriendManager.IsShortIdEqual(info.char_base.char_id, fullId))
                {
                    return 3;
                }
            }

            return 0;
        }
        /// <summary>
        /// Shifts out the low 24 bits and keeps the next 32 by truncating to uint, so bits 24 to 55
        /// form the short id. For example, 0x0500007F and 0x050000FF both give 5, so IsShortIdEqual
        /// treats them as the same character. Bits 56 to 63 are ignored.
        /// </summary>
        public static uint FullIdToShortId(ulong fullId)
        {
            return (uint)(fullId >> 24);
        }
        public static bool IsShortIdEqual(ulong fullId1, ulong fullId2)
        {
            return FullIdToShortId(fullId1) == FullIdToShortId(fullId2);
        }
        /// <summary>
        /// Compares every bit except the low 8: 0x05000001 and 0x050000FF are equal here, but
        /// 0x05000100 and 0x05000000 are not, although both pairs are equal by short id.
        /// </summary>
        public static bool IsUniqueIdEqual(ulong fullId1, ulong fullId2)
        {
            return FriendManager.GetUidByFullId(fullId1) == FriendManager.GetUidByFullId(fullId2);
        }
        /// <summary>
        /// Compares the short id with the RoleID of the selected character; with no selected
        /// character the answer is false.
        /// </summary>
        public bool IsMySelf(ulong fullId)
        {
            uint shortId = (uint)(fullId >> 24);
            CharSummary charSum = GameClient.GetInstance().GetSelectChar();
            if (charSum == null)
            {
                return false;
            }
            if (shortId == charSum.RoleID)
            {
                return true;
            }
            return false;
        }
        //清除低8位
        public static ulong GetUidByFullId(ulong fullId)
        {
            // ~byte.MaxValue is the int -256. Converting it to ulong sign-extends it to
            // 0xFFFFFFFFFFFFFF00, so the mask keeps all 56 upper bits.
            int filter = ~byte.MaxValue;
            return (fullId & (ulong)filter);
        }
        /// <summary>
        /// True when a close friend or blocked character with the same short id has bit 0 of
        /// char_state set. A match with the bit clear does not end the search, so a later entry
        /// with the same short id can still return true.
        /// </summary>
        public bool IsOnLine(ulong fullId)
        {
            FriendDate info = null;
            for (int i = 0, count = mCloseList.Count; i < count; ++i)
            {
                info = mCloseList[i];
                if (info == null || info.char_base == null)
                {
                    continue;
                }

                if (info != null && FriendManager.IsShortIdEqual(info.char_base.char_id, fullId) && (info.char_base.char_state & 0x1) != 0)
                {
                    return true;
                }
            }
            for (int i = 0, count = mBlacklist.Count; i < count; ++i)
            {
                info = mBlacklist[i];
                if (info == null || info.char_base == null)
                {
                    continue;
                }

                if (info != null && FriendManager.IsShortIdEqual(info.char_base.char_id, fullId) && (info.char_base.char_state & 0x1) != 0)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns a new list of close friends, without entries whose char_sign equals the literal
        /// below, ordered by an energy weight from 0 to 5 in ascending order. The weight is written
        /// into mEnergySortWeight on the shared FriendDate objects, so mCloseList's entries carry
        /// it too.
        /// </summary>
        public List<FriendDate> GetFriendEnergyList()
        {
            List<FriendDate> energyList = new List<FriendDate>();
            if (mCloseList != null)
            {

                for (int i = 0; i < mCloseList.Count; i++)
                {
                    if (!string.IsNullOrEmpty(mCloseList[i].char_sign) && mCloseList[i].char_sign.Equals("mishu"))
                    {
                        continue;
                    }
                    energyList.Add(mCloseList[i]);
                    FriendDate date = mCloseList[i];
                    // Weight 0 or 1 when gather_status is 1, weight 2 or 3 when give_status is not
                    // 1, otherwise 4 or 5; the lower value of each pair applies when bit 0 of
                    // char_state is set. Example: bit clear, gather_status 0 and give_status 0
                    // give 3; bit set, gather_status 2 and give_status 1 give 4.
                    if ((date.char_base.char_state & 0x1) != 0 && date.gather_status == 1)
                    {
                        mCloseList[i].mEnergySortWeight = 0;
                    }
                    else if ((date.char_base.char_state & 0x1) == 0 && date.gather_status == 1)
                    {
                        mCloseList[i].mEnergySortWeight = 1;
                    }
                    else if ((date.char_base.char_state & 0x1) != 0 && date.give_status != 1)
                    {
                        mCloseList[i].mEnergySortWeight = 2;
                    }
                    else if ((date.char_base.char_state & 0x1) == 0 && date.give_status != 1)
                    {
                        mCloseList[i].mEnergySortWeight = 3;
                    }
                    else if ((date.char_base.char_state & 0x1) != 0)
                    {
                        mCloseList[i].mEnergySortWeight = 4;
                    }
                    else
                    {
                        mCloseList[i].mEnergySortWeight = 5;
                    }
                }
            }
            // Ascending sort by weight; List.Sort is unstable, so entries with equal weight keep
            // no fixed order.
            energyList.Sort(delegate(FriendDate param1, FriendDate param2)
            {
                if (param1.mEnergySortWeight == param2.mEnergySortWeight)
                {
                    return 0;
                }
                return param1.mEnergySortWeight > param2.mEnergySortWeight ? 1 : -1;
            });
            return energyList;
        }
        /// <summary>
        /// Counts close friends with gather_status 2 into gatherCount and those with give_status 1
        /// into sendCount. Both outputs are zeroed first, so values passed in by the caller do not
        /// carry over. One friend can count in both.
        /// </summary>
        public void GetFriendEnergyData(ref int sendCount, ref int gatherCount)
        {
            sendCount = 0;
            gatherCount = 0;
            if (mCloseList != null)
            {
                for (int i = 0; i < mCloseList.Count; i++)
                {
                    if (mCloseList[i] == null)
                    {
                        continue;
                    }
                    if (mCloseList[i].gather_status == 2)
                    {
                        gatherCount++;
                    }
                    if (mCloseList[i].give_status == 1)
                    {
                        sendCount++;
                    }
                }
            }
        }
        #endregion

        #region reset

        /// <summary>
        /// Empties both the FriendInfo and FriendDate lists and the recommendation state, zeroes
        /// FriendMsgCount when RedIconManger exists, then raises GEAddTalkMsgMention. mEnemyList,
        /// mCurList, the limits and the tab and id fields keep their values.
        /// </summary>
        public void Clear()
        {
            ApproveList.Clear();
            mFriendList.Clear();
            mLastChatList.Clear();
            mBlackList.Clear();
            mRecommandId = 0;
            mRecommandName = string.Empty;
            mFriendPoint = 0;
            mCloseList.Clear();
            mLastList.Clear();
            mBlacklist.Clear();
            mApplyList.Clear();
            mRecommonList.Clear();
            if (Singleton<RedIconManger>.Instance != null)
            {
                Singleton<RedIconManger>.Instance.FriendMsgCount = 0;
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAddTalkMsgMention);
        }

        #endregion

        #region recommond friendpoint

        /// <summary>
        /// Stores a recommendation and holds back the prompt until a scene load ends.
        /// ProcessFriendPoint is registered on GELoadSceneEnd2 when
        /// HardWareQuality.mSplitSceneLoaded is set, otherwise on GELoadSceneEnd. Calling again
        /// before then overwrites the stored id, name and points.
        /// </summary>
        public void RecommandFriend(ulong friendId, string friendName, int friendPoint)
        {
            if (HardWareQuality.mSplitSceneLoaded)
            {
                Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd2, ProcessFriendPoint);
            }
            else
            {
                Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, ProcessFriendPoint);
            }
            mRecommandId = friendId;
            mRecommandName = friendName;
            mFriendPoint = friendPoint;
        }

        /// <summary>
        /// Applies for friendship with the stored recommendation id; ProcessFriendPoint sets it as
        /// the confirmation callback.
        /// </summary>
        void OnRealApply()
        {
            LorvoNor.MsgFriend.ApplyForFriend(mRecommandId);
        }

        /// <summary>
        /// Unregisters itself from the event chosen by the same flag, so it runs once per
        /// registration, then checks friendship by short id. A non-friend gets a confirmation
        /// window whose accept callback is OnRealApply; an existing friend gets a plain message.
        /// Both format strings receive the name first and then the points.
        /// </summary>
        void ProcessFriendPoint(ClientEvent eve)
        {
            if (HardWareQuality.mSplitSceneLoaded)
            {
                Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd2, ProcessFriendPoint);
            }
            else
            {
                Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, ProcessFriendPoint);
            }

            if (IsFriend(mRecommandId) == false)
            {
                Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(StringManagerParser.instance().GetStaticStringVal("warning_apply_friend"), mRecommandName, mFriendPoint);
                Singleton<AffrimManager>.GetInstance().OnAffirmed = OnRealApply;

                GameUIManager.instance.ShowWindow("affirm_panel");
            }
            else
            {
                string str = string.Format(StringManagerParser.instance().GetStaticStringVal("warning_get_freind_point"), mRecommandName, mFriendPoint);
                Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(str);
            }
        }
        #endregion
        #region 聊天主界面刷新数据
        /// <summary>
        /// Clears IsChat on the first close friend with the same short id, so that friend no longer
        /// counts as having a pending chat.
        /// </summary>
        public void CheckFriend(ulong charId)
        {
            if (mCloseList == null)
            {
                return;
            }
            for (int i = 0; i < mCloseList.Count;i++)
            {
                if (mCloseList[i] == null || mCloseList[i].char_base == null)
                {
                    continue;
                }
                if (IsShortIdEqual(mCloseList[i].char_base.char_id, charId))
                {
                    mCloseList[i].IsChat = false;
                    break;
                }
            }
        }
        /// <summary>
        /// Clears IsChat on the first recent contact with the same short id; LastSort then stops
        /// pinning that contact to the top of the recent list.
        /// </summary>
        public void CheckLast(ulong charId)
        {
            if (mLastList == null)
            {
                return;
            }
            for (int i = 0; i < mLastList.Count; i++)
            {
                if (mLastList[i] == null || mLastList[i].char_base == null)
                {
                    continue;
                }
                if (IsShortIdEqual(mLastList[i].char_base.char_id, charId))
                {
                    mLastList[i].IsChat = false;
                    break;
                }
            }
        }
        #endregion
    }
}
