/*
 * Holds the client data for summoned-boss events: the per-sheet summon list from the status
 * response, the live damage statistics and the end-of-fight statistics. Response handlers store
 * the protobuf object as received and raise GEFlushSummonButton, GEFlushDmgRank or
 * GEShowSummonCalculate so the UI refreshes. The query methods read from those stored objects and
 * find the local player's row by matching char_id to the user entity's dataset id. Init and Free
 * add and remove the GEEnterSummonBoss handler, which turns a sheet id parameter into a join
 * request, and Clear drops all stored data.
 */
using System.Collections.Generic;
using Common;
using ZentaRix;
using LorvoNor;
using BellaZo;
using UnityEngine;

namespace T3GameClient
{
    class SummonBossManager : Singleton<SummonBossManager>
    {
        /// <summary>
        /// Null until the first status response; SummonOpenStatus and GetSummonTime treat null as
        /// closed with zero summons.
        /// </summary>
        private List<PBEventSummonInfo> mSummonInfos;
        private PBSummonStatInform mStatInfo;
        private PBSummonEndStatInform mEndStatInfo;
        public PBSummonStatInform StatInfo
        {
            get
            {
                return mStatInfo;
            }
        }

        public PBSummonEndStatInform EndStatInfo
        {
            get
            {
                return mEndStatInfo;
            }
        }

        public void Init()
        {
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEEnterSummonBoss, OnEnterSummonBoss);
        }

        public void Free()
        {
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEEnterSummonBoss, OnEnterSummonBoss);
        }

        public void Clear()
        {
            mSummonInfos = null;
            mStatInfo = null;
            mEndStatInfo = null;
        }

        private void OnEnterSummonBoss(ClientEvent eve)
        {
            if(null == eve)
            {
                return;
            }
            string idString = string.Empty;
            // Parameter 0 carries the sheet id as text; a value that is not a valid uint makes
            // Convert.ToUInt32 throw, which is caught and logged, so the event is dropped.
            eve.GetParameterString(ref idString, 0);

            try
            {
                uint id = System.Convert.ToUInt32(idString);
                ActivitySheet activitySheet = SheetManager.Instance.GetActivitySheet(id);
                // No request is sent when the id has no activity sheet; the sheet's GetIsCanSpan
                // value is passed along with the request.
                if (activitySheet != null)
                {
                    MsgActivity.SendJoinActivityRequest(id, activitySheet.GetIsCanSpan());
                }
            }
            catch (System.Exception e)
            {
                Common.DebugLog.LogException(e.Message.ToString());
            }
        }

        /// <summary>
        /// True only if the latest status response has an entry for this sheet, whatever that entry
        /// contains.
        /// </summary>
        public bool SummonOpenStatus(uint sheetId)
        {
            if(null == mSummonInfos)
            {
                return false;
            }
            PBEventSummonInfo eventInfo = GetSummonInfoBySheetId(sheetId);
            if(null == eventInfo)
            {
                return false;
            }
            return true;
        }

        public int GetSummonTime(uint sheetId)
        {
            if (null == mSummonInfos)
            {
                return 0;
            }
            PBEventSummonInfo eventInfo = GetSummonInfoBySheetId(sheetId);
            if (null == eventInfo)
            {
                return 0;
            }
            // Returns 0 both when nothing is stored and when the sheet has no entry.
            return eventInfo.summon_times;
        }

        public void OnSummonBossStatusResponse(PBSummonBossStatusResponse pb)
        {
            if(null == pb)
            {
                return;
            }
            mSummonInfos = pb.summon_info;
            ClientEventManager.Instance.AddEvent(GameEventID.GEFlushSummonButton);
        }

        /// <summary>
        /// Expects mSummonInfos to be non-null, which both callers check first; returns the first
        /// non-null entry with a matching sheet id.
        /// </summary>
        private PBEventSummonInfo GetSummonInfoBySheetId(uint sheetId)
        {
            foreach(PBEventSummonInfo info in mSummonInfos)
            {
                if(null != info && info.sheet_id == sheetId)
                {
                    return info;
                }
            }
            return null;
        }

        public string GetSummonBossPrice(uint sheetId)
        {
            ActivitySheet activitySheet = SheetManager.Instance.GetActivitySheet(sheetId);
            if(null == activitySheet)
            {
                return string.Empty;
            }
            DfnCost[] costs = activitySheet.GetOpenCostList();
            // Only the first cost entry is used; a missing sheet, an empty cost list or a first
            // cost with count 0 or less gives an empty string.
            if(null == costs || costs.Length <= 0 || null == costs[0] || costs[0].Count <= 0)
            {
                return string.Empty;
            }
            int moneyValue = costs[0].Count;
            // The cost item is mapped to a consume type so the amount is formatted with the
            // matching money text.
            TConsumeType type = MoneyManger.Instance.GetConsumeTypeFromCurrencyItem(costs[0].Item);

            return ClientRTextSupport.GetMoneyRTextEx(type, moneyValue);
        }

        public void EnterSummonBossActivity(uint sheetId)
        {
            ActivitySheet activitySheet = SheetManager.Instance.GetActivitySheet(sheetId);
            if (activitySheet != null)
            {
                MsgActivity.SendJoinActivityRequest(sheetId, activitySheet.GetIsCanSpan());
            }
        }

        public void OnSummonStatResponse(PBSummonStatInform statInform)
        {
            if(null == statInform)
            {
                return;
            }
            mStatInfo = statInform;
            ClientEventManager.Instance.AddEvent(GameEventID.GEFlushDmgRank);
        }

        public void OnSummonEndStatPlayerInfo(PBSummonEndStatInform endStatInform)
        {
            if(null == endStatInform)
            {
                return;
            }
            mEndStatInfo = endStatInform;
            ClientEventManager.Instance.AddEvent(GameEventID.GEShowSummonCalculate);
        }

        /// <summary>
        /// With boss_hp_max 1000 and damage 250, the percent is 250 / 1000 * 100 = 25, giving "250
        /// [25.00%]". Zero damage, no statistics yet or a zero max HP return the localized
        /// no-damage string instead, which also avoids dividing by zero.
        /// </summary>
        public string GetDamagePercent(int damage)
        {
            uint bossHpMax = 0;
            if(StatInfo != null)
            {
                bossHpMax = StatInfo.boss_hp_max;
            }
            string damageString = string.Empty;
            if (bossHpMax == 0 || damage == 0)
            {
                string noDmg = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SummonBoss_NoDmg");
                return noDmg;
            }

            // The cast forces float division; integer division would give 0 for any damage below
            // the max HP.
            float percent = (float)damage / bossHpMax * 100;
            damageString = string.Format("{0} [{1:0.00}%]", damage, percent);
            return damageString;
        }

        /// <summary>
        /// Returns the localized no-item string when there is no player info, no reward, an unknown
        /// item sheet or a count of 0 or less.
        /// </summary>
        public string GetRewardItem(PBSummonEndStatPlayerInfo playerInfo)
        {
            string noRewardItem = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SummonBoss_NoItem");
            if (playerInfo == null || playerInfo.rewardItem == null)
            {
                return noRewardItem;
            }
            ItemSheet item = SheetManager.Instance.GetItemSheet(playerInfo.rewardItem.sheet_id);

            if (item == null || playerInfo.rewardItem.count <= 0)
            {
                return noRewardItem;
            }
            return ClientRTextSupport.GetRewardRTextEx(item, playerInfo.rewardItem.count);
        }

        /// <summary>
        /// 获得自己的击杀Boss数据
        /// </summary>
        /// <returns></returns>
        public PBSummonStatInfo GetUserStatInfo()
        {
            PBSummonStatInform statInform = StatInfo;
            if(null == statInform || null == statInform.stat_info)
            {
                return null;
            }

            UserEntity entity = EntityManager.Instance.GetUserEntity();
            if(null == entity)
            {
                return null;
            }

            // Returns the first entry whose char_id equals the local user's dataset id, or null
            // when the user is absent from the statistics.
            for(int i = 0; i < statInform.stat_info.Count; ++i)
            {
                if(statInform.stat_info[i].char_id == entity.GetDatasetId())
                {
                    return statInform.stat_info[i];
                }
            }

            return null;
        }

        /// <summary>
        /// 获得自己的击杀Boss结算数据
        /// </summary>
        /// <returns></returns>
        public PBSummonEndStatPlayerInfo getUserEndStatInfo()
        {
            PBSummonEndStatInform endStatInform = EndStatInfo;
            if (null == endStatInform || null == endStatInform.stat_info)
            {
                return null;
            }

            UserEntity entity = EntityManager.Instance.GetUserEntity();
            if (null == entity)
            {
                return null;
            }

            for (int i = 0; i < endStatInform.stat_info.Count; ++i)
            {
                // Null entries are skipped here.
                if(null == endStatInform.stat_info[i])
                {
                    continue;
                }
                if (endStatInform.stat_info[i].char_id == entity.GetDatasetId())
                {
                    return endStatInform.stat_info[i];
                }
            }

            return null;
        }

        public PBSummonEndStatPlayerInfo GetSummonEndPlayerStatInfoByIndex(int index)
        {
            PBSummonEndStatInform endStatInform = EndStatInfo;
            if (null == endStatInform || null == endStatInform.stat_info)
            {
                return null;
            }
            // Out-of-range indexes return null instead of throwing; a null entry at a valid index
            // is also returned as null.
            if (index < 0 || index >= endStatInform.stat_info.Count)
            {
                return null;
            }
            return endStatInform.stat_info[index];
        }
        
    }
}
