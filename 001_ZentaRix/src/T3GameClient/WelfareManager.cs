/*
 * Client-side state for the welfare features: newcomer sign-in, monthly daily sign-in, level-up
 * rewards, online rewards, energy supply and the item-use config. Static config arrives through
 * CfgDataResolve, and server state arrives through OnRefreshNotify and the per-feature response
 * handlers. Each handler overwrites its fields, recomputes the red-dot counts with
 * RefreshAllRedDot, and then posts client events so the UI can redraw. The red-dot counts combine
 * the config lists with status bitmasks and per-day state codes, plus data read from the VIP,
 * quest and entity managers. The energy section chooses between using an energy item, showing a
 * limit message, or opening the buy panel.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Assets.Scripts.Logic.Utility;
using Common;
using ZentaRix;
using T3GameClient;
using BellaZo;
using UnityEngine;

namespace T3GameClient
{
    public class WelfareManager : Singleton<WelfareManager>
    {
        #region Property

        public uint m_NewerSignDays { get; private set; }
        /// <summary>
        /// Bitmask of claimed newcomer rewards: bit n is set once the reward with id n has been
        /// claimed.
        /// </summary>
        public uint m_NewerSignStatus { get; private set; }
        public uint m_DailySignDaysCount { get; private set; }
        /// <summary>
        /// Per-day entries with an id and an integer state code; the helpers below count and look
        /// up these codes.
        /// </summary>
        public List<PBMsgDailySignStateList> m_DailySignStateList { get; private set; }
        /// <summary>
        /// Bitmask of claimed level rewards, tested against each reward's id in GetLevelUpNewData.
        /// </summary>
        public uint m_LevelUpStatus { get; private set; }
        public uint m_OnlineAwardStatus { get; private set; }
        public PBAddEnergyStatus m_KitchenStatus { get; private set; }
        public int m_DailySignCostNum { get; private set; }
        public string m_DailySignCostSheet { get; private set; }
        public PBNewerSign mPBNewerSign { get; private set; }
        public List<PBLevelRewardList> m_LevelUpDataList { get; private set; }
        public List<PBMonthsignReward> m_DailySignDataList { get; private set; }
        public List<PBOnlineRewardList> m_OnlineAwardDataList { get; private set; }
        public List<PBAddEnergyCfg> m_AddEnergyDataList { get; private set; }
        public string buqian_sprite { get; private set; }
        public string lingqu_sprite { get; private set; }
        public string vip_sprite { get; private set; }
        public string daytag_sprite { get; private set; }

        public ItemUseCfg mItemUseCfg;

        #endregion

        #region System Func

        public void Init()
        {
            // Registers LoadItemUseCfg as the parser for item_use_config, so mItemUseCfg stays
            // null until the config loader calls it.
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCItemUseConfig, "item_use_config", LoadItemUseCfg);
        }

        void LoadItemUseCfg(string xmlText)
        {
            try
            {
                mItemUseCfg = GenericXmlSerializer.ReadFromXmlString<ItemUseCfg>(xmlText);
            }
            catch (Exception ex)
            {
                // A parse failure only logs and leaves mItemUseCfg unchanged; OnEnergyItemCheck
                // falls back to AddEnergy when the config is null.
                Debug.LogWarning(ex.Message);
            }
        }

        public void CfgDataResolve(PBSignBaseConfig data)
        {
            // A null message keeps the previous config as it is.
            if (data == null)
            {
                return;
            }

            mPBNewerSign = data.newsign_list;
            // A missing sub-section gives a null list, or an empty string or zero cost for the
            // monthly fields, and does not keep the old value.
            m_LevelUpDataList = data.levelreward_list != null ? data.levelreward_list.levelreward_list : null;
            m_DailySignDataList = data.monthsign_list != null ? data.monthsign_list.monthsign_reward : null;
            m_DailySignCostNum = data.monthsign_list != null ? data.monthsign_list.cost_num : 0;
            m_DailySignCostSheet = data.monthsign_list != null ? data.monthsign_list.cost_sheet : string.Empty;
            buqian_sprite = data.monthsign_list != null ? data.monthsign_list.buqian_sprite : string.Empty;
            lingqu_sprite = data.monthsign_list != null ? data.monthsign_list.lingqu_sprite : string.Empty;
            vip_sprite = data.monthsign_list != null ? data.monthsign_list.vip_sprite : string.Empty;
            daytag_sprite = data.monthsign_list != null ? data.monthsign_list.daytag_sprite : string.Empty;
            m_OnlineAwardDataList = data.onlinereward_list != null ? data.onlinereward_list.onlinereward_list : null;
            m_AddEnergyDataList = data.add_energy_list != null ? data.add_energy_list.add_energy : null;
            // The sign-in, level-up and newcomer dots read these lists, so they are recounted as
            // soon as the config changes.
            RefreshAllRedDot();
        }

        public void OnRefreshNotify(PBMsgSignInfo info)
        {
            // info is not null-checked. The daily-sign list is replaced as a whole here, and
            // SetDailyStatus later edits entries of this same list in place.
            m_NewerSignDays = info.newersign_logindays;
            m_NewerSignStatus = info.newersign_rewardstate;
            m_LevelUpStatus = info.level_rewardstate;
            m_OnlineAwardStatus = info.online_rewardstate;
            m_DailySignStateList = info.dailysign_list;
            m_DailySignDaysCount = info.month_day;

            RefreshAllRedDot();

            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshEightDays);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshSignIn);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshLevelUp);

        }

        public List<PBNewersignReward> GetNewerSignAwardList()
        {
            // Returns an empty list instead of null so that callers can iterate without a check.
            return (mPBNewerSign == null || mPBNewerSign.newsign_reward == null) ? new List<PBNewersignReward>() : mPBNewerSign.newsign_reward;
        }

        public void OnRefreshEightDays(PBMsgNewerSignRewardResponse response)
        {
            // Only the claim bitmask changes; the login-day count stays as the last full refresh
            // left it.
            m_NewerSignStatus = response.state;
            RefreshAllRedDot();
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshEightDays);
        }

        public void OnRefreshLevelUp(PBMsgLevelRewardResponse response)
        {
            m_LevelUpStatus = response.state;
            RefreshAllRedDot();

            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshLevelUp);
        }

        public List<ZentaRix.PBLevelRewardList> GetLevelUpNewData()
        {
            List<ZentaRix.PBLevelRewardList> needShow = new List<ZentaRix.PBLevelRewardList>();
            if (m_LevelUpDataList != null)
            {
                for (int i = 0; i < m_LevelUpDataList.Count; i++)
                {
                    PBLevelRewardList item = m_LevelUpDataList[i];
                    if (item == null)
                    {
                        continue;
                    }
                    // An entry is kept only while its bit in the claim mask is clear. Example:
                    // with m_LevelUpStatus 8 (binary 1000), id 3 is hidden as claimed, while id 0
                    // is kept.
                    if (((1 << item.id) & m_LevelUpStatus) == 0)
                    {
                        needShow.Add(item);
                    }
                }
            }
            // Sorts ascending by level. List.Sort is not stable, so entries with equal levels can
            // come out in any order.
            needShow.Sort((item1, item2) => { if (item1.level == item2.level) { return 0; } return item1.level > item2.level ? 1 : -1; });
            return needShow;
        }

        /// <summary>
        /// 已签天数
        /// </summary>
        public int GetDailySignedDays()
        {
            int ret = 0;
            if (m_DailySignStateList != null)
            {
                for (int i = 0; i < m_DailySignStateList.Count; i++)
                {
                    if (m_DailySignStateList[i] == null)
                    {
                        continue;
                    }
                    // States 2, 4 and 5 all count toward the signed total. Null entries are
                    // skipped, and a null list gives 0.
                    if (m_DailySignStateList[i].state == 2 || m_DailySignStateList[i].state == 4 || m_DailySignStateList[i].state == 5)
                    {
                        ret++;
                    }
                }
            }
            return ret;
        }

        public int GetDailySignLostDays()
        {
            int ret = 0;
            if (m_DailySignStateList != null)
            {
                for (int i = 0; i < m_DailySignStateList.Count; i++)
                {
                    if (m_DailySignStateList[i] == null)
                    {
                        continue;
                    }
                    // Counts only the entries whose state is 1.
                    if (m_DailySignStateList[i].state == 1)
                    {
                        ret++;
                    }
                }
            }
            return ret;
        }

        public int GetDailySignCurrent()
        {
            if (m_DailySignStateList != null)
            {
                for (int i = 0; i < m_DailySignStateList.Count; i++)
                {
                    if (m_DailySignStateList[i] == null)
                    {
                        continue;
                    }
                    // Returns the list index, not the id, of the first entry in state 3, or -1
                    // when there is none or the list is null.
                    if (m_DailySignStateList[i].state == 3)
                    {
                        return i;
                    }
                }
            }
            return -1;
        }

        public int GetDailySignStatusById(int id)
        {
            if (m_DailySignStateList != null)
            {
                for (int i = 0; i < m_DailySignStateList.Count; i++)
                {
                    if (m_DailySignStateList[i] == null)
                    {
                        continue;
                    }
                    if (m_DailySignStateList[i].id == id)
                    {
                        return m_DailySignStateList[i].state;
                    }
                }
            }
            // 6 is returned for an unknown id or a null list. RedDotOfSignIn counts only 2 and 3,
            // so such days never add a dot.
            return 6;
        }

        /// <summary>
        /// 服务器返回签到消息
        /// </summary>
        public void RefreshSignInData(PBMsgDailySignRewardResponse data)
        {
            if (data == null)
            {
                return;
            }
            // The sign-in, retroactive-sign and VIP-claim responses all apply the returned state
            // to the matching day in the same way.
            SetDailyStatus(data.id, data.state);
            RefreshAllRedDot();
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshSignIn);
        }

        /// <summary>
        /// 服务器返回补签消息
        /// </summary>
        /// <param name="data"></param>
        public void RefreshReSignInData(PBMsgDailyRetroactiveResponse data)
        {
            if (data == null)
            {
                return;
            }
            SetDailyStatus(data.id, data.state);
            RefreshAllRedDot();
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshSignIn);
        }

        /// <summary>
        /// 服务器返回VIP领取消息
        /// </summary>
        /// <param name="data"></param>
        public void RefreshReGetSignInData(PBMsgDailySignVipRewardResponse data)
        {
            if (data == null)
            {
                return;
            }
            SetDailyStatus(data.id, data.state);
            RefreshAllRedDot();
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshSignIn);
        }

        /// <summary>
        /// If the list is null it is only created empty and never filled, so an id that is not in
        /// the list is silently ignored. Every entry with a matching id is updated, and the uint
        /// status is cast to int.
        /// </summary>
        private void SetDailyStatus(int id, uint status)
        {
            if (m_DailySignStateList == null)
            {
                m_DailySignStateList = new List<PBMsgDailySignStateList>();
            }
            for (int i = 0; i < m_DailySignStateList.Count; i++)
            {
                if (m_DailySignStateList[i] == null)
                {
                    continue;
                }
                if (m_DailySignStateList[i].id == id)
                {
                    m_DailySignStateList[i].state = (int)status;
                }
            }
        }

        /// <summary>
        /// 补给
        /// </summary>
        /// <param name="data"></param>
        public void OnRefreshKitchenData(PBAddEnergyStatus data)
        {
            // Stored as given, even when null; RedDotOfEnergy treats null as no dot.
            m_KitchenStatus = data;
            RefreshAllRedDot();
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERefreshKitchenStatus);
        }

        /// <summary>
        /// Linear search by id; returns null when the list is null or empty or has no match.
        /// </summary>
        public PBAddEnergyCfg GetKitchenCfg(int id)
        {
            if (m_AddEnergyDataList != null && m_AddEnergyDataList.Count > 0)
            {
                for (int i = 0; i < m_AddEnergyDataList.Count; i++)
                {
                    if (m_AddEnergyDataList[i] != null && m_AddEnergyDataList[i].id == id)
                    {
                        return m_AddEnergyDataList[i];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// 清空数据列表
        /// </summary>
        public void Clear()
        {
            // Clears the existing list objects in place, so any caller that holds one of these
            // references sees it become empty. Null lists are replaced with new empty ones.
            if (m_LevelUpDataList != null)
            {
                m_LevelUpDataList.Clear();
            }
            else
            {
                m_LevelUpDataList = new List<PBLevelRewardList>();
            }

            if (m_DailySignDataList != null)
            {
                m_DailySignDataList.Clear();
            }
            else
            {
                m_DailySignDataList = new List<PBMonthsignReward>();
            }

            if (m_OnlineAwardDataList != null)
            {
                m_OnlineAwardDataList.Clear();
            }
            else
            {
                m_OnlineAwardDataList = new List<PBOnlineRewardList>();
            }

            if (m_AddEnergyDataList != null)
            {
                m_AddEnergyDataList.Clear();
            }
            else
            {
                m_AddEnergyDataList = new List<PBAddEnergyCfg>();
            }
        }

        /// <summary>
        /// Resets only the newcomer progress and the energy status; the daily, level and online
        /// state keep their values, and the red dots are not recounted.
        /// </summary>
        public void ClearData()
        {
            m_NewerSignDays = 0;
            m_NewerSignStatus = 0;
            m_KitchenStatus = null;
        }

        #endregion

        #region RedDot

        /// <summary>
        /// Total from the last RefreshAllRedDot call, read through GetWelfareDotNum.
        /// </summary>
        private uint mWelfareDotNum;
        public uint mMonthCardDotNum { get; private set; }     //月卡红点
        public uint mLevelUpDotNum { get; private set; }       // 升级红点
        public uint mNewerSignDotNum { get; private set; }     // 新手7日红点
        public uint mAchiveDotNum { get; private set; }        // 成就红点
        public uint mSignInDotNum { get; private set; }        // 签到红点 
        public uint mEnergyDotNum { get; private set; }        // 补给红点

        //福利入口红点
        public uint GetWelfareDotNum()
        {
            return mWelfareDotNum;
        }

        //福利界面所有红点
        public void RefreshAllRedDot()
        {
            // Each RedDotOf* call also stores its own count in its property, so the per-tab values
            // and the total are updated together.
            uint dotNum = 0;

            dotNum += RedDotOfMonthCard();
            // Newcomer and seven-day activity dots are added only while ServerSevenDay is on;
            // mNewerSignDotNum then keeps whatever it last held.
            if(DiffManagerKorea.GetInstance().ServerSevenDay)
            {
                dotNum += RedDotOfNewerSign();
                dotNum += Activity7DaysManager.GetInstance().GetNewServerActivityDotNum();
            }
            dotNum += RedDotOfAchive();
            dotNum += RedDotOfSignIn();
            dotNum += RedDotOfLevelUp();
            dotNum += RedDotOfEnergy();

            mWelfareDotNum = dotNum;

            // The notice event is posted on every refresh, even when the total has not changed.
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEWelefareRedDotNotice);
        }

        //月卡红点
        public uint RedDotOfMonthCard()
        {
            uint dotNum = 0;

            PBMsgRoboletInfo info = VipManager.GetInstance().GetRoboletInfo();

            if (info != null)
            {
                uint nowtime = ClientCommon.GetServerCurTime();
                // A card counts while it is active and its expiration is not before the server
                // time (equal still counts) and it has a gift. Each of the two cards adds at most
                // 1, so the result is 0 to 2.
                bool show = info.active && !(info.expiration < nowtime);
                if (show && info.has_gift)
                {
                    dotNum += 1;
                }
            }

            PBMsgQuarterCardNotice seasonInfo = VipManager.GetInstance().GetSeasonInfo();

            if (seasonInfo != null)
            {
                uint nowtime = ClientCommon.GetServerCurTime();
                bool show = seasonInfo.active && !(seasonInfo.expiration < nowtime);
                if (show && seasonInfo.has_gift)
                {
                    dotNum += 1;
                }
            }

            mMonthCardDotNum = dotNum;

            return dotNum;
        }

        //新手7日红点
        public uint RedDotOfNewerSign()
        {
            uint dotNum = 0;
            // 新手服务器7日签到配置表
            if (mPBNewerSign == null || mPBNewerSign.newsign_reward == null)
            {
                return dotNum;
            }
            
            for (int i = 0; i < mPBNewerSign.newsign_reward.Count; i++)
            {
                PBNewersignReward info = mPBNewerSign.newsign_reward[i];
                if (info == null)
                {
                    continue;
                }

                // Day id is claimable once the login days reach id + 1 and its bit is clear.
                // Example: id 2, 3 login days, status 3 (binary 011) gives 3 <= 3 and bit 4 clear,
                // so it adds a dot.
                uint rewardBit = (uint)1 << info.id;
                if (info.id + 1 <= m_NewerSignDays && (m_NewerSignStatus & rewardBit) == 0)
                {
                    dotNum += 1;
                }
            }

            mNewerSignDotNum = dotNum;

            return dotNum;
        }

        //成就红点
        public uint RedDotOfAchive()
        {
            uint dotNum = 0;
            // 成就全部任务数据
            List<PBQuest> achiveList = QuestMgrEx.GetInstance().GetOtherQuestList(enQuestType.MISSION_TYPE_ACHIEVE);

            if (achiveList == null)
            {
                return dotNum;
            }

            for (int i = 0; i < achiveList.Count; i++)
            {
                PBQuest q = achiveList[i];
                if (q == null)
                {
                    continue;
                }

                // Each achievement quest in state 3 adds one dot.
                if (q.quest_state == 3)
                {
                    dotNum += 1;
                    continue;
                }
            }

            mAchiveDotNum = dotNum;

            return dotNum;
        }

        //签到红点
        public uint RedDotOfSignIn()
        {
            uint dotNum = 0;

            List<PBMonthsignReward> list = m_DailySignDataList;

            if (list == null)
            {
                return dotNum;
            }

            for (int i = 0; i < list.Count; i++)
            {
                PBMonthsignReward item = list[i];
                if (item == null)
                {
                    continue;
                }

                // The state is looked up by config id through GetDailySignStatusById; a state of 2
                // or 3 adds one dot.
                int state = GetDailySignStatusById(item.id);
                if (state == 2 || state == 3)
                {
                    dotNum += 1;
                }
            }

            mSignInDotNum = dotNum;

            return dotNum;
        }

        //升级红点
        public uint RedDotOfLevelUp()
        {
            uint dotNum = 0;

            UserEntity entity = EntityManager.GetInstance().GetUserEntity();
            if (entity == null)
            {
                return dotNum;
            }

            int curLevel = entity.GetLevelValue();

            // GetLevelUpNewData has already removed claimed rewards and never returns null.
            // Example: at level 25, unclaimed rewards for levels 20 and 30 give 1 dot.
            List<PBLevelRewardList> levelList = GetLevelUpNewData();
            if (levelList == null)
            {
                return dotNum;
            }

            for (int i = 0; i < levelList.Count; i++)
            {
                PBLevelRewardList item = levelList[i];
                if (item == null)
                {
                    continue;
                }

                if (curLevel >= item.level)
                {
                    dotNum += 1;
                }
            }

            mLevelUpDotNum = dotNum;

            return dotNum;
        }

        //补给红点
        public uint RedDotOfEnergy()
        {
            uint dotNum = 0;

            // One dot at most, only when the stored status says can_get.
            if (m_KitchenStatus != null && m_KitchenStatus.can_get)
            {
                dotNum += 1;
            }

            mEnergyDotNum = dotNum;

            return dotNum;
        }


        #endregion

        #region 体力补充

        public void OnEnergyItemCheck()
        {
            // A missing config, or one with no items, goes straight to the buy flow.
            ItemUseCfg itemCfg = WelfareManager.GetInstance().mItemUseCfg;
            if (itemCfg == null || itemCfg.energyItemUse == null || itemCfg.energyItemUse.list == null || itemCfg.energyItemUse.list.Count <= 0)
            {
                AddEnergy();
                return;
            }
            // Tries each configured sheet in order; the first successful UseItemBySheetName ends
            // the check, and if none succeeds it falls back to AddEnergy.
            for (int i = 0; i < itemCfg.energyItemUse.list.Count; i++)
            {
                string sheet = itemCfg.energyItemUse.list[i].sheet;
                if (PlayerInvManager.GetInstance().UseItemBySheetName(sheet, true)) return;
            }
            AddEnergy();
        }

        public void AddEnergy()
        {
            int done = 0;
            uint curBuyTimes = 0;
            uint nextBuyTimes = 0;
            int curVip = 0;
            int nextVip = 0;

            done = TimeManager.GetInstance().GetDoneTime(1, 2);    // 每日购买体力总数
            PlayerEntity p = EntityManager.GetInstance().GetUserEntity();
            curVip = p != null ? p.GetVipLevelValue() : 0;   // 当前VIP等级
            VipLimitTableSheet vip = SheetManager.GetInstance().GetSheetByName("vip_limit.vip_limit_table") as VipLimitTableSheet;
            // If the VIP sheet is missing, both caps stay 0, so the later test depends only on
            // whether done is 0.
            if (vip != null)
            {
                DfnVipLimit curVipLimit = vip.GetCurVipListDfn(curVip);
                if (curVipLimit == null)
                {
                    // If there is no row for the current VIP level, nothing is shown at all.
                    return;
                }
                nextVip = curVip;
                DfnVipLimit nextVipLimit = null;
                // Walks up from the current level to the first row whose EnergyBuyTimes exceeds
                // the current cap, stopping at the first missing row. Example: caps 5, 5, 8 for
                // VIP 0, 1, 2 with curVip 0 stop at VIP 2 with a cap of 8.
                while (true)
                {
                    nextVipLimit = vip.GetCurVipListDfn(nextVip);
                    if (nextVipLimit == null || nextVipLimit.EnergyBuyTimes > curVipLimit.EnergyBuyTimes) break;
                    nextVip++;
                }
                // No higher limit exists, so the next level or, at the top, the current level is
                // used; then curBuyTimes equals nextBuyTimes.
                if (nextVipLimit == null)
                {
                    if (vip.GetCurVipListDfn(curVip + 1) == null)
                    {
                        nextVip = curVip;
                        nextVipLimit = curVipLimit;
                    }
                    else
                    {
                        nextVip = curVip + 1;
                        nextVipLimit = vip.GetCurVipListDfn(curVip + 1);
                    }
                }

                curBuyTimes = curVipLimit.EnergyBuyTimes;
                nextBuyTimes = nextVipLimit.EnergyBuyTimes;
            }
            // The limit message appears only when today's purchases equal the current cap and no
            // higher VIP level raises it. Example: cap 5, done 5, next cap 8 opens the panel; cap
            // 5, done 5, next cap 5 shows the message.
            if (curBuyTimes == done && curBuyTimes == nextBuyTimes)
            {
                MessageCodeMgr.GetInstance().ShowMsgText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CantBuyEnergyTips"));
            }
            else
            {
                GameUIManager.instance.ShowWindow("tili_buy_panel", true, TConsumeType.Energy, null);
            }
        }

        #endregion

        /// <summary>
        /// XML model for item_use_config: an item_use_cfg root holding energy_item_use, which holds
        /// item elements that each carry a sheet attribute.
        /// </summary>
        [XmlTypeAttribute(TypeName = "item_use_cfg")]
        public class ItemUseCfg
        {
            [XmlElementAttribute("energy_item_use", Order = 1)]

            public EnergyItemUse energyItemUse;
        }

        [XmlTypeAttribute(TypeName = "energy_item_use")]
        public class EnergyItemUse
        {
            [XmlElementAttribute("item", Order = 2)]
            public List<EnergyItem> list;
        }

        [XmlTypeAttribute(TypeName = "item")]
        public class EnergyItem
        {
            /// <summary>
            /// Defaults to empty when the sheet attribute is absent.
            /// </summary>
            [XmlAttribute("sheet")]
            public string sheet = string.Empty;
        }
    }
}
