/*
 * Drives one reward box on the liveness bar as a plain class bound to an existing GameObject. Init
 * caches the box's widgets and hooks its click, and Flush redraws the box from the manager's award
 * state for mRewardCfg.mId. A click loads the reward items into CommonSelectManager and opens a
 * selection window. That window's callback, OnGetReward, either requests the award by index or
 * explains why it cannot be taken. Flush and the click both do nothing until Init has stored a
 * config.
 */
using System.Text;
using UnityEngine;
using T3GameClient;
using Common;

using BellaZo;

    class LivenessItemReward
    {
        private ActivitiesReward mRewardCfg;
        /// <summary>
        /// Position of the box: sent as-is in the award request and shown plus one in the
        /// not-enough message.
        /// </summary>
        private int mIndex;

        private UILabel mLabelLiveness;
        private GameObject mAlreadyGetGo;
        private UISprite mBgSp;
        private StringBuilderEx mStrBuilder = new StringBuilderEx(32);
        private UIButton mAwardBtn;
        private UIDynamicEffect m_DymicEffect;
        private UIGameItemEx2 m_ItemEx;
        GameObject m_FinishGo;

        public void Init(GameObject obj, int index, ActivitiesReward rewardConf)
        {
            // On this early return every field stays null, so later Flush and click calls return
            // at once.
            if (obj == null || mStrBuilder == null || rewardConf == null) return;

            mRewardCfg = rewardConf;
            mIndex = index;

            mLabelLiveness = ObjectCommon.GetChildUILabel(obj, "l_10");
            if (mLabelLiveness != null)
            {
                mLabelLiveness.text = string.Empty;   
            }
            
            // The button is the box object itself, and its background sprite is looked up under
            // it.
            mAwardBtn = obj.GetComponent<UIButton>();
            if (mAwardBtn != null)
            {
                mBgSp = ObjectCommon.GetChildUISprite(mAwardBtn.gameObject, "bg");
                EventDelegate.Set(mAwardBtn.onClick, OnClick);                
            }
            m_ItemEx = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, "it");

            m_DymicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(obj, "effect");

            m_FinishGo = ObjectCommon.GetChild(obj, "Finish", false);
            if (m_FinishGo != null)
            {
                m_FinishGo.SetActive(false);
            }
        }

        private void OnClick()
        {
            // 匹配奖励面板信息
            if (mRewardCfg == null || 
               mRewardCfg.mRewardList == null)
            {
                return;
            }

            SheetManager sheetManager = SheetManager.GetInstance();
            CommonSelectManager commonSelect = CommonSelectManager.GetInstance();
            // The shared item list is cleared first so items from an earlier box do not pile up.
            commonSelect.ClearItemSheetsInfo();
            for (int i = 0; i < mRewardCfg.mRewardList.Count; ++i)
            {
                // Null reward entries and names that do not resolve to an ItemSheet are skipped.
                if (mRewardCfg.mRewardList[i] == null)
                {
                    continue;
                }

                ItemSheet itemSheet = sheetManager.GetSheetByName(mRewardCfg.mRewardList[i].mSheetName) as ItemSheet;
                if (itemSheet == null)
                {
                    continue;
                }

                commonSelect.AddItemSheetInfo(itemSheet, mRewardCfg.mRewardList[i].mCount);
            }

            // The window opens only if at least one item resolved. It is marked claimable only
            // when the award state is normal.
            if (CommonSelectManager.GetInstance().GetItemSheets() != null && CommonSelectManager.GetInstance().GetItemSheets().Count > 0)
            {
                 bool isAvilied = ActivityManager.GetInstance().GetAwardState(mRewardCfg.mId) == ELivenessAwardState.e_Reward_Normal;
                 CommonSelectManager.GetInstance().InitSelectInfo(CommonSelectType.CST_LivenessGift, OnGetReward, "liveness_title", isAvilied);
                GameUIManager.instance.ShowWindow("skill_select_panel", true, null);
            }
        }

        private void OnGetReward(object param = null)
        {
            if (mRewardCfg == null)
            {
                return;
            }

            ELivenessAwardState awardState = ActivityManager.GetInstance().GetAwardState(mRewardCfg.mId);
            switch (awardState)
            {
                // Only the normal state sends a request; other states just show a message.
                case ELivenessAwardState.e_Reward_Normal:
                    ActivityManager.GetInstance().SendGetLivenessAward(mIndex);
                    break;
                case ELivenessAwardState.e_Reward_NotEnough:
                    {
                        int curLiveness = ActivityManager.GetInstance().CurAllLiveness;
                        if (mStrBuilder == null)
                        {
                            break;
                        }
                        mStrBuilder.Length = 0;

                        // Shows the missing amount and the box number, e.g. a reward needing 60
                        // with 45 current at index 2 gives 15 and 3.
                        mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("CheckLiveness"), 
                            mRewardCfg.mLiveness - curLiveness, mIndex + 1);
                        MessageCodeMgr.GetInstance().ShowClauseText(mStrBuilder.ToString(), string.Empty);
                    }
                    break;
                case ELivenessAwardState.e_Reward_Received:
                    MessageCodeMgr.GetInstance().ShowClauseText(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GetLivenessGift"), string.Empty);
                    break;
                default:
                    break;
            }
        }

        public void Flush()
        {
            if (mRewardCfg == null)
            {
                return;
            }
            // The finish mark shows only once received, and the effect only while claimable. The
            // effect is started even when its object was just hidden.
            ELivenessAwardState awardState = ActivityManager.GetInstance().GetAwardState(mRewardCfg.mId);

            //是否领取
            bool isFinish = (awardState == ELivenessAwardState.e_Reward_Received);
            //完成标志
            if (m_FinishGo != null)
            {
                m_FinishGo.SetActive(isFinish);
            }

            if (mBgSp != null)
            {
                mBgSp.spriteName = mRewardCfg.mBgSpriteName;
            }

            if (m_DymicEffect != null)
            {
                m_DymicEffect.gameObject.SetActive(awardState == ELivenessAwardState.e_Reward_Normal);
                m_DymicEffect.OnPlay(-1);   
            }

            if (m_ItemEx != null)
            {
                // The displayed item comes from mItemSheet, separate from the reward list the
                // click shows.
                ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(mRewardCfg.mItemSheet);
                m_ItemEx.SetSheet(itemSheet);
            }

            if (mLabelLiveness != null)
            {
                mLabelLiveness.text = mRewardCfg.mLiveness.ToString();
            }
        }
    }
