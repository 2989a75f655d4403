/*
 * Tracks a sweep ("rush") through trial tower layers: the cleared and highest layers the server
 * reports, how many more layers the player picks, and the countdown and ticket cost for that pick.
 * It also keeps the rewards gained. Server replies come in through the response and notice
 * handlers, which update layer counts and status, file per-layer drops into mRewardMap, the totals
 * and a log string, and raise the static delegates. StartRushShilian checks tickets and sends the
 * request, and OnUpdate ticks the countdown once a second while a sweep runs. A sweep ends on a
 * notice with state 0, on a cancel reply, or on loading a BianJing scene.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Text;
using System.Linq;
using BellaZo;
using GalsaTix;
using ZentaRix;
using ZenraLix;
using Common;

namespace T3GameClient
{
    class ShilianRushManager : Singleton<ShilianRushManager>
    {
        private byte mAlreadyRushWave = 0;//已经扫荡的层数
        private byte mHighestWave = 0;//当前最大波数
        /// <summary>
        /// Layers still to sweep past mAlreadyRushWave; the target layer sent to the server is
        /// mAlreadyRushWave + mRushWave.
        /// </summary>
        private byte mRushWave = 0;//当前要扫荡的层数
        /// <summary>
        /// Remaining sweep time in seconds, estimated from per-layer cd values and decremented by
        /// OnUpdate.
        /// </summary>
        private uint mCutdownTime;
        /// <summary>
        /// realtimeSinceStartup of the last countdown tick; set when the server accepts a sweep.
        /// </summary>
        private float mBeginTime;

        //当前信息
        private ShilianRushStatu mRushStatu = ShilianRushStatu.IsFree;//是否已经开始
        /// <summary>
        /// Drops keyed by absolute layer number (e.g. 11, 12), emptied when a new sweep is
        /// accepted.
        /// </summary>
        private Dictionary<int, List<ShilisnRushDrop>> mRewardMap = new Dictionary<int, List<ShilisnRushDrop>>();
        private uint mGainZq = 0; //临时真气
        private uint mGainExp = 0;
        private uint mGaimMoney = 0;
        /// <summary>
        /// Ticket count the current mRushWave would cost; OnCostMoneyChanged recomputes it.
        /// </summary>
        private uint mNeedCostMoney = 0;//需要花费的扫荡券
        /// <summary>
        /// Shared scratch builder; each Build...String method resets it before use and appends the
        /// result to mGainItemString.
        /// </summary>
        private StringBuilderEx mStrBuilder = new StringBuilderEx(1024);
        /// <summary>
        /// Grows by one block per layer and per begin line; only ClearRewardData and Clear reset
        /// it.
        /// </summary>
        private string mGainItemString = string.Empty;

        //事件
        public delegate void BeginRushShilian();
        public delegate void EndRushShilian();//扫荡结束
        public delegate void OnWaveChanged();
        public delegate void OneLayerRushOver();//扫荡过一层事件
        /// <summary>
        /// Clear does not reset these static delegates, so subscribers stay attached across it.
        /// </summary>
        public static OneLayerRushOver mOneLayerRushOver;//扫荡过一层事件
        public static BeginRushShilian mBeginRushShilian;//通知UI开始扫荡
        public static BeginRushShilian mAddBeginItem;//扫荡第一层之前
        public static EndRushShilian mEndRushShilian;//扫荡结束
        public static OnWaveChanged mOnWaveChanged;

        public ShilianRushManager()
        {

            // Registered once when the singleton is created; the handler ignores scene loads
            // unless a sweep is running.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, OnLoadSceneEnd);//离开试炼场景 缺少离开所有战斗场景事件
        }
        public void OnLoadSceneEnd(ClientEvent eve)
        {
            if (mRushStatu != ShilianRushStatu.IsInRush)//不是在试炼扫荡的过程中
            {
                return;
            }
            PBEScenePlayType id = Singleton<CMapManager>.GetInstance().GetScenePlayType(Singleton<GameClient>.GetInstance().MapID);
            if (id == PBEScenePlayType.esPT_BianJing)//变境
            {
                //打断扫荡
                Singleton<MessageCodeMgr>.Instance.ShowMessage("SHILIAN_RUSH_CANCEL");
                // Time and cost are recomputed, then end subscribers run while the status is still
                // IsInRush, and only then does IsFree hide the state tip.
                OnShilianRushEnd();
                if (mEndRushShilian != null)
                {
                    mEndRushShilian();
                }
                SetShilianRushStatus(ShilianRushStatu.IsFree);
            }
        }
        /// <summary>
        /// Resets all sweep state and the reward log, but not the static delegates or the scene
        /// event handler.
        /// </summary>
        public void Clear()
        {
            mRushStatu = ShilianRushStatu.IsFree;
            mRushWave = 0;
            mAlreadyRushWave = 0;
            mHighestWave = 0;
            mCutdownTime = 0;
            mBeginTime = 0;
            mGainZq = 0;
            mGainExp = 0;
            mGaimMoney = 0;
            mNeedCostMoney = 0;
            mStrBuilder.Length = 0;
            mGainItemString = string.Empty;
            mRewardMap.Clear();
        }

        public void ResetRushWave()
        {
            SetRushWave(0);
        }

        public uint GetNeedCostSheetNum()
        {
            return mNeedCostMoney;
        }

        public string getGainItemString()
        {
            return mGainItemString;
        }

        public void BuildGainItemString(List<ShilisnRushDrop> drop)
        {
            if (drop == null)
            {
                return;
            }
            // Resets the shared builder so only this layer's text is built; mGainItemString keeps
            // the earlier layers.
            mStrBuilder.Length = 0;
            mStrBuilder.Append("\n");
            for (int i = 0; i < drop.Count; i++)
            {

                ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(drop[i].sheetId) as ItemSheet;

                // Drops whose id does not resolve to an ItemSheet are left out of the text, though
                // GainOneLayerReward has already counted them if they are exp, money or zq.
                if (itemSheet == null)
                {
                    continue;
                }

                // Each drop becomes one markup entry carrying the sheet id, the item class for the
                // name style, the bracketed name and a ×count suffix.
                mStrBuilder.AppendFormat("<A=0><E=43, {0}><S=TipNameLv{1}>{2}{3}{4}</S></E>×{5}</A> ",
                    itemSheet.sheetID.GetSheetID(),
                    itemSheet.itemClassValue,
                    StringManagerParser.instance().GetStaticStringVal("LeftMB"),
                    itemSheet.m_Name,
                    StringManagerParser.instance().GetStaticStringVal("RightMB"),
                    drop[i].count);
            }
            mStrBuilder.Append("\n");
            mStrBuilder.Append("\n");
            // The layer count shown is mAlreadyRushWave at call time, which
            // OnTowerRushResultNotice updates before filing rewards.
            mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("rush_shilian_one_over"), Singleton<ShilianRushManager>.GetInstance().GetAlreadyRushWave());
            mStrBuilder.Append("\n");
            mStrBuilder.Append("\n");
            mGainItemString += mStrBuilder.ToString();
        }

        private void BuildRushBeginString()
        {
            mStrBuilder.Length = 0;
            // Announces the next layer to sweep, one past the cleared layers, e.g. 11 after 10.
            mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("rush_shilian_start"), Singleton<ShilianRushManager>.GetInstance().GetAlreadyRushWave() + 1);
            mStrBuilder.Append("\n");
            mStrBuilder.Append("\n");
            mGainItemString += mStrBuilder.ToString();
        }


        public uint GetGainExp()
        {
            return mGainExp;
        }

        public uint GetGainMoney()
        {
            return mGaimMoney;
        }

        public uint GetGainZq()
        {
            return mGainZq;
        }

        public void OnCutdownTimeChanged()
        {
            // Uses entry 0's cd for every layer, so 5 layers at the default 60 give 300.
            int rushCd = GetRushcdByWave(0);
            mCutdownTime = (uint)(mRushWave * rushCd);
        }

        public void OnCurWaveLevelTimeChanged(int rush_cd)
        {
            // Only the current layer uses the server's remaining rush_cd, e.g. 4 layers, cd 60 and
            // rush_cd 25 give 3*60+25 = 205; with 0 or 1 layer the result is just rush_cd.
            int rushCd = GetRushcdByWave(0);//客户端默认的波数60秒
            if (mRushWave > 1)
            {
                mCutdownTime = (uint)((mRushWave - 1) * rushCd);
                mCutdownTime = mCutdownTime + (uint)rush_cd;
            }
            else
            {
                mCutdownTime = (uint)rush_cd;
            }
        }

        public void OnCostMoneyChanged()
        {
            mNeedCostMoney = getNeedMoneyByRushWave(mRushWave);
        }

        public int GetRushcdByWave(int wave)
        {
            // 60 is returned when the config, its rush info, the list, the index or the entry is
            // missing.
            int defaultCd = 60;
            PBClimbTowerCfg sheet = CClimbTowerManager.GetInstance().GetClimbTowerCfg();
            if (null == sheet || null == sheet.tower_rush_info)
                return defaultCd;
            List<PBTowerRunshInfo> list = sheet.tower_rush_info.tower_rush;
            if (null == list || wave < 0 || wave >= list.Count)
            {
                return defaultCd;
            }
            if (list[wave] == null)
            {
                return defaultCd;
            }
            return list[wave].rush_cd;
        }


        public int GetRushCostSheetNum()
        {
            string itemName = GetRushCostSheetName();
            // Counts the ticket item in the bag; a null name from a missing config is passed
            // straight to GetItemCount.
            int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(itemName, TItemAssemble.enBagEquip);
            return itemCount;
        }

        public string GetRushCostSheetName()
        {
            PBClimbTowerCfg sheet = CClimbTowerManager.GetInstance().GetClimbTowerCfg();
            if (null == sheet || null == sheet.tower_rush_info)
                return null;
            return sheet.tower_rush_info.rush_cost_sheet;
        }

        public string GetClearItemSheetName()
        {
            PBClimbTowerCfg sheet = CClimbTowerManager.GetInstance().GetClimbTowerCfg();
            if (null == sheet || null == sheet.tower_rush_info)
                return null;
            return sheet.tower_rush_info.cd_sheet;
        }

        public int GetClearItemSheetCount()
        {
            PBClimbTowerCfg sheet = CClimbTowerManager.GetInstance().GetClimbTowerCfg();
            if (null == sheet || null == sheet.tower_rush_info)
                return 0;
            return sheet.tower_rush_info.cd_num;
        }

        public uint getNeedMoneyByRushWave(byte rushWave)
        {
            uint result = 0;
            PBClimbTowerCfg sheet = CClimbTowerManager.GetInstance().GetClimbTowerCfg();
            if (null == sheet || null == sheet.tower_rush_info)
                return result;

            // Cost scales with the current mRushWave, e.g. rush_cost_num 2 and 5 layers give 10;
            // the result is 0 when the config is missing.
            result = (uint)(sheet.tower_rush_info.rush_cost_num * mRushWave);
            return result;
        }

        public void SetMaxRushWave()
        {
            // mAlreadyRushWave is clamped to mHighestWave when server messages set it, so this
            // gives the layers left, e.g. 30 - 12 = 18.
            byte rushWave = (byte)(mHighestWave - mAlreadyRushWave);
            SetRushWave(rushWave);
        }

        public void SetRushWave(byte rushWave)
        {
            // Rejects values above mHighestWave; the limit is the total layer count, not the
            // layers left.
            if (rushWave < 0 || rushWave > mHighestWave)
            {
                return;
            }
            mRushWave = rushWave;
            OnCutdownTimeChanged();
            OnCostMoneyChanged();
            // Time and cost are refreshed before listeners are told, so they read current values.
            if (mOnWaveChanged != null)
            {
                mOnWaveChanged();
            }
        }

        public void AddRushWave()
        {
            // Stops at the last layer, e.g. with 20 highest, 15 cleared and 5 picked it shows a
            // message instead; time and cost are refreshed either way, and mOnWaveChanged is not
            // raised here.
            if (mAlreadyRushWave + mRushWave < mHighestWave)
            {
                mRushWave++;
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage("TZ_RUSH_LAST_WAVE");
            }
            OnCutdownTimeChanged();
            OnCostMoneyChanged();
        }

        public void MinusRushWave()
        {
            // Keeps at least one layer picked.
            if (mRushWave > 1)
            {
                mRushWave--;
            }
            else
            {
                MessageCodeMgr.GetInstance().ShowMessage("TZ_RUSH_FIRST_WAVE");
            }
            OnCutdownTimeChanged();
            OnCostMoneyChanged();
        }

        public byte GetHighestWave()
        {
            return mHighestWave;
        }

        public byte GetAlreadyRushWave()
        {
            return mAlreadyRushWave;
        }

        public byte GetRushWave()
        {
            return mRushWave;
        }

        public uint GetCutdownTime()
        {
            return mCutdownTime;
        }

        public ShilianRushStatu GetShilianRushStatus()
        {
            return mRushStatu;
        }

        internal static class EShilianRushStatus
        {
            /// <summary>
            /// Alias, so callers can test for a running sweep with GOING.
            /// </summary>
            public const ShilianRushStatu GOING = ShilianRushStatu.IsInRush;
        }

        /// <summary>
        /// Returns null for a layer with no recorded drops.
        /// </summary>
        public List<ShilisnRushDrop> GetRewardList(int wave)
        {
            if (mRewardMap.ContainsKey(wave))
            {

                return mRewardMap[wave];

            }
            return null;

        }

        public int GetRewardMapCount()
        {
            return mRewardMap.Count;
        }

        public Dictionary<int, List<ShilisnRushDrop>> GetRewardMap()
        {
            return mRewardMap;
        }

        public void HandleStateTip()
        {
            // Only reopens the state tip; SetShilianRushStatus closes it when the status becomes
            // IsFree.
            if (mRushStatu == ShilianRushStatu.IsInRush)
            {
                Singleton<StateTipManager>.GetInstance().ChangeState(true, StateTipType.ShilianRush, StateTipStatus.Open, 0);
            }
        }

        //设置扫荡状态
        public void SetShilianRushStatus(ShilianRushStatu status)
        {
            // A repeated status does nothing, so the tip is hidden once per change to IsFree.
            if (mRushStatu == status)
            {
                return;
            }
            mRushStatu = status;
            if (status == ShilianRushStatu.IsInRush)
            {
            }
            else if (status == ShilianRushStatu.IsFree)
            {
                Singleton<StateTipManager>.GetInstance().ChangeState(false, StateTipType.ShilianRush, StateTipStatus.Open, 0);
            }
        }

        public void OnTowerRushStateResponse(ref BitMemStream msg)
        {
            PBMsgTowerRushStateResponse rushStateResp = msg.ReadPB<PBMsgTowerRushStateResponse>();
            if (rushStateResp == null)
            {
                Debug.LogError("PBMsgTowerRushStateResponse == null");
                return;
            }
            // 1 means success; any other code is shown as a message keyed by its number.
            if (rushStateResp.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.Instance.ShowMessage(rushStateResp.ret_code.ToString());
                return;
            }
            mHighestWave = (byte)rushStateResp.max_layer;
            mAlreadyRushWave = (byte)rushStateResp.cur_layer;
            // Clamping keeps mHighestWave - mAlreadyRushWave within byte range for SetMaxRushWave.
            if (mAlreadyRushWave > mHighestWave)
            {
                mAlreadyRushWave = mHighestWave;
            }
            // client_layer is the server's target layer, e.g. 10 cleared and target 15 leave
            // mRushWave 5; a target behind the cleared layer gives 0.
            if (rushStateResp.client_layer < rushStateResp.cur_layer)
            {
                mRushWave = 0;
            }
            else
            {
                mRushWave = (byte)(rushStateResp.client_layer - rushStateResp.cur_layer);
            }

            if (rushStateResp.rush_state == 1)
            {
                // The countdown is rebuilt from the server's remaining cd only for a running
                // sweep; a free state leaves mCutdownTime as it was.
                OnCurWaveLevelTimeChanged(rushStateResp.rush_cd);
                Singleton<ShilianRushManager>.GetInstance().SetShilianRushStatus(ShilianRushStatu.IsInRush);
            }
            else if (rushStateResp.rush_state == 0)
            {
                Singleton<ShilianRushManager>.GetInstance().SetShilianRushStatus(ShilianRushStatu.IsFree);
            }
            // Raised after every successful reply, whatever rush_state is.
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShilianInfoReady, null);
        }

        public void OnTowerRushResponse(ref BitMemStream msg)
        {
            PBToweRushResponse rushResp = msg.ReadPB<PBToweRushResponse>();
            if (rushResp == null)
            {
                Debug.LogError("PBToweRushResponse == null");
                return;
            }
            if (rushResp.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.Instance.ShowMessage(rushResp.ret_code.ToString());
                return;
            }
            // A newly accepted sweep starts with empty rewards, totals and log, then adds the
            // first begin line.
            if (mRewardMap != null)
            {
                mRewardMap.Clear();
            }
            ClearRewardData();
            BuildRushBeginString();
            if (mBeginRushShilian != null)
            {
                mBeginRushShilian.Invoke();
            }
            if (mAddBeginItem != null)
            {
                mAddBeginItem.Invoke();
            }
            // OnUpdate's one-second ticks count from here.
            mBeginTime = Time.realtimeSinceStartup;
        }

        public void OnTowerRushResultNotice(ref BitMemStream msg)
        {
            PBToweRushNotice rushNotice = msg.ReadPB<PBToweRushNotice>();
            if (rushNotice == null)
            {
                Debug.LogError("PBToweRushNotice == null");
                return;
            }
            // Captured before the update so result i is filed under layer preWave + i + 1, e.g. 10
            // cleared and two results give layers 11 and 12.
            int preWave = mAlreadyRushWave;
            mAlreadyRushWave = (byte)rushNotice.cur_layer;
            if (mAlreadyRushWave > mHighestWave)
            {
                mAlreadyRushWave = mHighestWave;
            }
            // Same remaining-layer rule as the state response, with max_clientlayer as the target.
            if (rushNotice.max_clientlayer < rushNotice.cur_layer)
            {
                mRushWave = 0;
            }
            else
            {
                mRushWave = (byte)(rushNotice.max_clientlayer - rushNotice.cur_layer);
            }

            if (rushNotice.rush_state == 1)
            {
                Singleton<ShilianRushManager>.GetInstance().SetShilianRushStatus(ShilianRushStatu.IsInRush);
            }
            else if (rushNotice.rush_state == 0)
            {
                Singleton<ShilianRushManager>.GetInstance().SetShilianRushStatus(ShilianRushStatu.IsFree);
            }
            List<PBTowerDungeonResult> dungeonRsult = rushNotice.results;
            if (dungeonRsult != null)
            {
                for (int i = 0, iMax = dungeonRsult.Count; i < iMax; i++)
                {
                    List<PBMsgDrawReward> lstDrawReward = dungeonRsult[i].awards;
                    if (null == lstDrawReward)
                    {
                        // A result without awards still records an empty entry for its layer.
                        lstDrawReward = new List<PBMsgDrawReward>();
                    }
                    List<ShilisnRushDrop> rushDrops = new List<ShilisnRushDrop>();
                    for (int j = 0, jMax = lstDrawReward.Count; j < jMax; j++)
                    {
                        if (lstDrawReward[j] == null)
                        {
                            continue;
                        }
                        ShilisnRushDrop r = new ShilisnRushDrop();
                        r.sheetId = lstDrawReward[j].draw_sheed_id;
                        r.count = (uint)lstDrawReward[j].num;
                        rushDrops.Add(r);
                    }
                    GainOneLayerReward(rushDrops, preWave + i + 1);
                }
            }

            // Raised for each notice, after its rewards are recorded.
            if (mAddBeginItem != null)
            {
                mAddBeginItem.Invoke();
            }

            // While still running it announces the next layer and resets the countdown to entry-0
            // cd times the layers left; when stopped it refreshes time and cost and shows the
            // finished message, and mEndRushShilian is not raised on this path.
            if (rushNotice.rush_state == 1)
            {
                BuildRushBeginString();
                OnCutdownTimeChanged();
            }
            else if (rushNotice.rush_state == 0)
            {
                OnShilianRushEnd();
                Singleton<MessageCodeMgr>.Instance.ShowMessage("103306");
            }
            if (mOneLayerRushOver != null)//触发一层扫荡完取协议事件
            {
                mOneLayerRushOver();
            }
        }

        public bool StartRushShilian(int rushWave)
        {
            // Set first so mNeedCostMoney matches the pick; a value above mHighestWave is rejected
            // and the previous pick stays.
            Singleton<ShilianRushManager>.GetInstance().SetRushWave((byte)rushWave);
            // Tickets are checked before the zero-layer case, so with 0 layers and cost 0 this
            // returns false without a message.
            if (GetRushCostSheetNum() < GetNeedCostSheetNum())
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("ShilianRushTikNull");
                return false;
            }
            if (Singleton<ShilianRushManager>.GetInstance().GetRushWave() <= 0)//已经扫荡完成所有的层数
            {
                return false;
            }
            // The request carries the absolute target layer with the current difficulty, e.g. 10
            // cleared plus 5 gives 15.
            int result = Singleton<ShilianRushManager>.GetInstance().GetRushWave() + Singleton<ShilianRushManager>.GetInstance().GetAlreadyRushWave();
            LorvoNor.MsgShilianRush.SendTowerRushRequest(CClimbTowerManager.GetInstance().m_CurDiffcult, result);
            return true;
        }

        public void OnTowerRushClearCDResponse(ref BitMemStream msg)
        {
            PBMsgTowerRushClearCDResponse r = msg.ReadPB<PBMsgTowerRushClearCDResponse>();
            if (r == null)
            {
                Debug.LogError("PBMsgTowerRushClearCDResponse == null");
                return;
            }

            if (r.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.Instance.ShowMessage(r.ret_code.ToString());
                return;
            }

            // Only shows a message; mCutdownTime is not changed here.
            Singleton<MessageCodeMgr>.Instance.ShowMessage("JS_RUSH_SUCCESS");
        }

        public void GainOneLayerReward(List<ShilisnRushDrop> drop, int wave)
        {
            if (drop == null || mRewardMap == null)
            {
                return;
            }
            // A repeated layer replaces its list, but its exp, money and zq below are added to the
            // totals again.
            if (mRewardMap.ContainsKey(wave))
            {
                mRewardMap[wave] = drop;
            }
            else
            {
                mRewardMap.Add(wave, drop);
            }

            // The three currency items are looked up by sheet name and compared by id; a sheet
            // that is not found is simply not counted.
            ItemSheet mExpSheet = Singleton<SheetManager>.GetInstance().GetSheetByName("700001002.sitem") as ItemSheet;
            ItemSheet mMoneySheet = Singleton<SheetManager>.GetInstance().GetSheetByName("700001009.sitem") as ItemSheet;
            ItemSheet mZqSheet = Singleton<SheetManager>.GetInstance().GetSheetByName("700001008.sitem") as ItemSheet;
            for (int i = 0; i < drop.Count; i++)
            {
                ShilisnRushDrop r = drop[i];

                // Exp, money and zq are summed into totals; other drops only appear in the log
                // text built next.
                if (mExpSheet != null && r.sheetId == mExpSheet.sheetID.ID)
                {
                    mGainExp += r.count;
                    continue;
                }

                if (mMoneySheet != null && r.sheetId == mMoneySheet.sheetID.ID)
                {
                    mGaimMoney += r.count;
                    continue;
                }

                if (mZqSheet != null)
                {
                    if (drop[i].sheetId == mZqSheet.sheetID.ID)
                    {
                        mGainZq += r.count;
                        continue;
                    }
                }

            }
            BuildGainItemString(drop);
        }

        void OnShilianRushEnd()
        {
            OnCutdownTimeChanged();
            OnCostMoneyChanged();
        }

        void ClearRewardData()
        {
            mGainExp = 0;
            mGainZq = 0;
            mGaimMoney = 0;
            mGainItemString = string.Empty;//清理获得的奖励
        }

        public void OnUpdate()
        {
            if (mRushStatu == ShilianRushStatu.IsInRush)
            {
                float curTime = Time.realtimeSinceStartup;
                float spanTime = curTime - mBeginTime;
                // At most one second is ticked per call; mBeginTime resets to now, so time past
                // the whole second is dropped and a long frame still counts as one tick.
                if (spanTime > 1.0f)
                {
                    // Stops at 0 rather than wrapping the unsigned value.
                    if (mCutdownTime > 0)
                    {
                        mCutdownTime--;
                    }
                    mBeginTime = curTime;
                }
            }
        }

        /// <summary>
        /// Returns null when the sheet or its reward data is missing, an empty item when no detail
        /// matches the layer, and otherwise the first matching detail with its items.
        /// </summary>
        ShilianRushRewardItem getItemByWave(byte wave)
        {

            ShilianRushRewardItem rewardItem = new ShilianRushRewardItem();
            ShilianRushSheet rushSheet = getShilianRushSheet();
            if (rushSheet == null)
            {
                DebugLog.Log("the sheet is null  in getItemByWave");
                return null;
            }

            DfnShilianRushReward reward = rushSheet.GetShilianRushReward();
            if (reward == null)
            {
                return null;
            }

            if (reward.ShilianRushRewardList == null)
            {
                return null;
            }
            for (int i = 0; i < reward.ShilianRushRewardList.Length; i++)
            {
                DfnShilianRushDetail rewardDetail = reward.ShilianRushRewardList[i];
                if (rewardDetail == null)
                {
                    continue;
                }
                if (rewardDetail.Wave == wave)
                {
                    rewardItem.exp = rewardDetail.Exp;
                    rewardItem.lingqi = rewardDetail.Lingqi;
                    rewardItem.zhenqi = rewardDetail.Zhenqi;
                    rewardItem.money = rewardDetail.Money;
                    DfnShilianRushItem[] items = rewardDetail.ShilianReward;
                    if (items == null)
                    {
                        break;
                    }
                    for (int j = 0; j < items.Length; j++)
                    {
                        if (items[j] == null)
                        {
                            continue;
                        }
                        ShilianRewad worldItem = new ShilianRewad();
                        worldItem.itemName = items[j].ItemName;
                        worldItem.itemCount = items[j].ItemCount;
                        rewardItem.rewardList.Add(worldItem);
                    }
                    break;
                }
            }
            return rewardItem;
        }

        public ShilianRushSheet getShilianRushSheet()
        {
            return Singleton<SheetManager>.GetInstance().GetSheetByName(xyjClient.Setting.ShilianRushSheetName) as ShilianRushSheet;
        }

        public void OnTowerRushCancelResponse(ref BitMemStream msg)
        {
            PBMsgTowerRushCancalResponse rushCancel = msg.ReadPB<PBMsgTowerRushCancalResponse>();
            if (rushCancel == null)
            {
                Debug.LogError("PBMsgTowerRushCancalResponse == null");
                return;
            }
            if (rushCancel.ret_code != 1)
            {
                Singleton<MessageCodeMgr>.Instance.ShowMessage(rushCancel.ret_code.ToString());
                return;
            }
            Singleton<MessageCodeMgr>.Instance.ShowMessage("SHILIAN_RUSH_CANCEL");
            // Same order as on a scene change: recompute, notify end subscribers while still
            // IsInRush, then mark the status free.
            OnShilianRushEnd();
            if (mEndRushShilian != null)
            {
                mEndRushShilian();
            }
            Singleton<ShilianRushManager>.GetInstance().SetShilianRushStatus(ShilianRushStatu.IsFree);
        }
    }

    /// <summary>
    /// Reward totals and item list for one layer, filled from the rush sheet by getItemByWave.
    /// </summary>
    class ShilianRushRewardItem
    {
        public int money;
        public int zhenqi;
        public int lingqi;
        public int exp;
        public List<ShilianRewad> rewardList = new List<ShilianRewad>();
    }
}
