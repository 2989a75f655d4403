/*
 * Shows a purchase dialog for one of two consumables, chosen by the TConsumeType passed to OnShow:
 * energy, or resets of the dungeon currently selected in DungeonManager. OnShow stores the type,
 * and FlushUI fills in several things: the description, a left info block for the player's current
 * VIP level, and a right block for a higher level. FlushUI also sets mCanGet by comparing
 * purchases already made with the current limit. ChangeOkBtnStatus relabels the OK button from
 * mCanGet, and OnOkClick either sends the matching purchase request and closes, or just closes.
 * The static GetConsumeLabelImgByType maps a consume type to inline icon markup for rich labels.
 */
using UnityEngine;
using GalsaTix;
using T3GameClient;
using BellaZo;
using Common;
public class CGoodsBuyPanel : GameUIPanelBase
{
    #region memeber
    private UIRichLabel mContentRichLabel = null;
    private UIButton mCloseBtn = null;
    private UIButton mOkBtn = null;
    private UILabel mOkBtnLabel = null;
    private GameObject mCloseBg = null;

    /// <summary>
    /// Info blocks attached in Awake: the left one describes the current VIP level and its limit,
    /// the right one a higher level and its limit.
    /// </summary>
    VipGoodsBuyInfo mLeftInfo = null;
    VipGoodsBuyInfo mRightInfo = null;

    /// <summary>
    /// Consume type from the last OnShow; FlushUI and OnOkClick both branch on it, so it must be
    /// set before either runs.
    /// </summary>
    TConsumeType mData;

    /// <summary>
    /// True while the player still has purchases left under the current limit; set only at the end
    /// of the two flush methods and read by OnOkClick and ChangeOkBtnStatus.
    /// </summary>
    bool mCanGet = false;
    #endregion
    #region UI event function
    void Awake()
    {
        mContentRichLabel = ObjectCommon.GetChildUIRichLabel(gameObject, "Anchor/Window/rl1");
        mCloseBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Window/b3");
        if(null != mCloseBtn) EventDelegate.Add(mCloseBtn.onClick, OnCloseClick);

        mOkBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Window/b1");
        if(null != mOkBtn)
        {
            mOkBtnLabel = ObjectCommon.GetChildUILabel(mOkBtn.gameObject, "l1");

            EventDelegate.Add(mOkBtn.onClick, OnOkClick);
        }

        mCloseBg = ObjectCommon.GetChild(gameObject, "Anchor/Window/ss1");
        // Clicking the background object behaves like the close button.
        if(null != mCloseBg) UIEventListener.Get(mCloseBg).onClick = (go) => { OnCloseClick(); };

        GameObject mleftObj  = ObjectCommon.GetChild(gameObject, "Anchor/Window/p0");
        // VipGoodsBuyInfo is added at runtime rather than looked up, so the child objects need no
        // script attached beforehand.
        if (null != mleftObj) mLeftInfo = mleftObj.AddComponent<VipGoodsBuyInfo>();

        GameObject mrightObj = ObjectCommon.GetChild(gameObject, "Anchor/Window/p1");
        if (null != mrightObj) mRightInfo = mrightObj.AddComponent<VipGoodsBuyInfo>();

    }
    void OnCloseClick()
    {
        // Closes the window registered under this name through the rollback path; the panel's
        // exits go through here.
        GameUIManager.instance.CloseWindowToRollback("tili_buy_panel");
    }

    void OnOkClick()
    {
        // When nothing can be bought, the OK button is labelled as a close button, so it only
        // closes.
        if(mCanGet)
        {
            switch(mData)
            {
                case TConsumeType.Energy:
                    {
                        LorvoNor.MsgWelfare.SendVipEnergyBuy();
                    }
                    break;
                case TConsumeType.ResetDungeonNum:
                    {
                        // The reset request targets whatever dungeon is currently selected;
                        // without one, nothing is sent and the panel stays open.
                        DungeonDetail mCurSelInfo = T3GameClient.Singleton<DungeonManager>.GetInstance().GetCurrentDungeonDetail();
                        if (null == mCurSelInfo)
                        {
                            return;
                        }

                        LorvoNor.MsgDungeon.SendDungeonResetCount(mCurSelInfo.mSheetId);
                    }
                    break;
                default:
                    {
                        OnCloseClick();
                    }
                    break;
            }

            // Runs after a request is sent, so a successful click both sends and closes.
            OnCloseClick();
        }
        else
        {
            OnCloseClick();
        }
    }
    #endregion
    #region interface funtion
    public override void OnShow(object showParam = null)
    {
        // showParam must hold a boxed int; the cast unboxes to int first, so null or another boxed
        // type throws here.
        mData = (TConsumeType)(int)showParam;

        FlushUI();
    }

    public override void OnClose()
    {
    }

    public override void OnRemove()
    {
    }

    void FlushUI()
    {
        // Any type other than the two handled closes the panel instead of showing text.
        switch(mData)
        {
            case TConsumeType.Energy:
                {
                    FlushEnergyData();
                }
                break;
            case TConsumeType.ResetDungeonNum:
                {
                    FlushDungeonNumData();
                }
                break;
            default:
                {
                    OnCloseClick();
                }
                break;
        }
    }
    /*
      - 体力购买：恢复体力需要XX元宝/次。
                  [ 2级（已达上限）+即将购买次数+2级（上限次数）]
    */
    void FlushEnergyData()
    {
        string mDesc = StringManagerParser.instance().GetStaticStringVal("BuyEnergyTips");

        int mDoneTime = 0;
        uint mCurTimeLimit = 0;
        uint mNextTimeLimit = 0;
        int mCurPriceGrashVal = 0;
        int mCurVipLevel = 0;
        int mNextVipLevel = 0;

        // Number of energy purchases already made; it is used both as the price-table index and
        // against the VIP limit.
        mDoneTime = T3GameClient.Singleton<TimeManager>.GetInstance().GetDoneTime(1u, 2);

        PlayerEntity mUserEnity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        // A missing user entity is treated as VIP level 0.
        mCurVipLevel = (null != mUserEnity) ? mUserEnity.GetVipLevelValue() : 0;

        PriceGradeTableSheet tmpSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPriceGradeTableSheet("price_grade.price_grade_table");
        // Without a price table, the method returns before touching the labels, mCanGet or the
        // button.
        if (null == tmpSheet || null == tmpSheet.GetDfnPriceGrade() || null == tmpSheet.GetDfnPriceGrade().GetTimesRecoverEnergy())
        {
            return;
        }

        int[] mTimesRecoverArr = tmpSheet.GetDfnPriceGrade().GetTimesRecoverEnergy();
        if (null == mTimesRecoverArr || mTimesRecoverArr.Length <= 0)
        {
            return;
        }

        // The next purchase's price is the entry at the count already done, clamped to the last
        // entry. With prices {10, 20, 50}, 0 done gives 10, 1 gives 20 and 5 gives 50, so the last
        // tier repeats once the table runs out.
        if (mDoneTime <= 0)
        {
            mCurPriceGrashVal = mTimesRecoverArr[0];
        }
        else
        {
            if (mDoneTime >= 0 && mDoneTime < mTimesRecoverArr.Length)
            {
                mCurPriceGrashVal = mTimesRecoverArr[mDoneTime];
            }
            else
            {
                mCurPriceGrashVal = mTimesRecoverArr[mTimesRecoverArr.Length - 1];
            }
        }


        // If the VIP limit sheet is missing, both limits stay 0 and mCanGet ends up false.
        VipLimitTableSheet mVipLimitSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName("vip_limit.vip_limit_table") as VipLimitTableSheet;
        if (null != mVipLimitSheet)
        {
            var mCurDfn = mVipLimitSheet.GetCurVipListDfn(mCurVipLevel);
            if (null == mCurDfn) return;

            mNextVipLevel = mCurVipLevel;

            DfnVipLimit mNextVipDfn = null;
            // Walks upward from the current level until a level allows more energy purchases than
            // the current one, or until the sheet has no entry. The first pass looks at the
            // current level itself, which cannot exceed its own limit. Example: with limits of 4
            // at levels 3 and 4 and 6 at level 5, starting at level 3 stops at 5, so the right
            // block shows level 5 with limit 6.
            while (true)
            {
                mNextVipDfn = mVipLimitSheet.GetCurVipListDfn(mNextVipLevel);
                if (null == mNextVipDfn || mNextVipDfn.EnergyBuyTimes > mCurDfn.EnergyBuyTimes)
                {
                    break;
                }

                ++ mNextVipLevel;
            }

            // No higher level raises the limit, so the next level is shown if it exists, otherwise
            // the current level appears on both sides. Example: if levels 3 and 4 both allow 4 and
            // there is no level 5, the loop stops on null and the right block shows level 4 with
            // limit 4.
            if(null == mNextVipDfn)
            {
                if (mVipLimitSheet.GetCurVipListDfn(mCurVipLevel + 1) == null)
                {
                    mNextVipLevel = mCurVipLevel;
                    mNextVipDfn = mCurDfn;
                }
                else
                {
                    mNextVipLevel = mCurVipLevel + 1;
                    mNextVipDfn = mVipLimitSheet.GetCurVipListDfn(mCurVipLevel + 1);
                }
            }

            mCurTimeLimit = mCurDfn.EnergyBuyTimes;
            mNextTimeLimit = mNextVipDfn.EnergyBuyTimes;
        }

        string mPriceLabelStr = string.Empty;
        // The price icon markup comes from the main consume type of the virtual item record read
        // here; if the record or its consume data is missing, the price shows as a bare number.
        VItemTableSheet mVItemSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(xyjClient.Setting.VitemTableSheet) as VItemTableSheet;
        if (null != mVItemSheet)
        {
            DfnVItemRecord mCurDfn = mVItemSheet.GetVItemRecordBy(27);
            if (null != mCurDfn && null != mCurDfn.Vitem && null != mCurDfn.Vitem.MainConsume)
            {
                mPriceLabelStr = GetConsumeLabelImgByType(mCurDfn.Vitem.MainConsume.ConsumeType);
            }
        }

        // The localized template receives one argument: the price with the icon markup appended.
        mDesc = string.Format(mDesc,mCurPriceGrashVal.ToString() + mPriceLabelStr);
        if (null != mContentRichLabel)
        {
            mContentRichLabel.text = mDesc;
        }

        if (null != mLeftInfo)
        {
            string mTips = string.Format(StringManagerParser.instance().GetStaticStringVal("BuyInfo1"), mDoneTime.ToString(), mCurTimeLimit.ToString());
            mLeftInfo.SetData(true, mCurVipLevel, mTips);
        }

        if (null != mRightInfo)
        {
            string mTips = string.Format(StringManagerParser.instance().GetStaticStringVal("BuyInfo2"), mNextTimeLimit.ToString());
            mRightInfo.SetData(false, mNextVipLevel, mTips);
        }

        // Purchases remain while the done count is below the current level's limit.
        mCanGet = (mDoneTime < mCurTimeLimit) ? true : false;
        ChangeOkBtnStatus();
    }

    /*
      副本重置次数
      - 购买提示：购买副本重置次数需要XX元宝/次。已经重置过N次，玩家当前VIP等级可以重置M次，玩家当前VIP等级N+1可以重置L次。
                  [2级（已达到上线）+即将购买次数+2级（上限次数）]
    */
    void FlushDungeonNumData()
    {
        // As in the energy path, a missing dungeon or user returns before mCanGet is updated.
        DungeonDetail mCurSelInfo = T3GameClient.Singleton<DungeonManager>.GetInstance().GetCurrentDungeonDetail();
        if(null == mCurSelInfo)
        {
            return;
        }

        UserEntity mUserEnity = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if(null == mUserEnity)
        {
            return;
        }

        // This value is used as the reset limit for the current VIP level: it is compared with the
        // resets already done and shown as the left block's limit.
        uint mNextNeedVipLevel = T3GameClient.Singleton<VipManager>.GetInstance().GetDungeonBuyTimes(mUserEnity.GetVipLevelValue());   
        int mDungeonResetNum = T3GameClient.Singleton<TimeManager>.GetInstance().GetCurDungeonResetNum(mCurSelInfo.mSheetId);
        // Once the limit is reached a message is shown, but the panel still fills in, and the OK
        // button then reads as close.
        if(mDungeonResetNum >= mNextNeedVipLevel)
        {
            T3GameClient.Singleton<MessageCodeMgr>.GetInstance().ShowMessage("DungeonReset");
        }
      
        PriceGradeTableSheet tmpSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPriceGradeTableSheet("price_grade.price_grade_table");
        if (null == tmpSheet || null == tmpSheet.GetDfnPriceGrade() || null == tmpSheet.GetDfnPriceGrade().GetDungeonResetValue())
        {
            return;
        }

        int mCurPriceGrashVal = 0;
        int[] mResetValueArr = tmpSheet.GetDfnPriceGrade().GetDungeonResetValue();
        if (null == mResetValueArr || mResetValueArr.Length <= 0)
        {
            return;
        }

        // Same clamped price lookup as for energy, indexed by the resets already done on this
        // dungeon.
        if (mDungeonResetNum <= 0)
        {
            mCurPriceGrashVal = mResetValueArr[0];
        }
        else
        {
            if (mDungeonResetNum >= 0 && mDungeonResetNum < mResetValueArr.Length)
            {
                mCurPriceGrashVal = mResetValueArr[mDungeonResetNum];
            }
            else
            {
                mCurPriceGrashVal = mResetValueArr[mResetValueArr.Length - 1];
            }
        }

        // The template takes the resets done, the limit and the price, in that order; unlike the
        // energy text, no currency icon is appended.
        string mDesc = string.Format(StringManagerParser.instance().GetStaticStringVal("DungeonReset"),mDungeonResetNum.ToString(),mNextNeedVipLevel.ToString(),mCurPriceGrashVal.ToString());
        if(null != mContentRichLabel)
        {
            mContentRichLabel.text = mDesc;
        }

        if(null != mLeftInfo)
        {
            string mTips = string.Format(StringManagerParser.instance().GetStaticStringVal("BuyInfo1"), mDungeonResetNum.ToString(), mNextNeedVipLevel.ToString());
            mLeftInfo.SetData(true, mUserEnity.GetVipLevelValue(), mTips);
        }

        mCanGet = (mDungeonResetNum < mNextNeedVipLevel) ? true : false;
        uint tmpNextNeedVipLevel = 0;
        // Limit for one VIP level higher; a result of 0 hides the right block, so the player sees
        // only the left one.
        tmpNextNeedVipLevel = T3GameClient.Singleton<VipManager>.GetInstance().GetDungeonBuyTimes(mUserEnity.GetVipLevelValue() + 1);
        if (tmpNextNeedVipLevel > 0)
        {
            if(null != mRightInfo)
            {
                string mTips = string.Format(StringManagerParser.instance().GetStaticStringVal("BuyInfo2"), tmpNextNeedVipLevel.ToString());
                mRightInfo.SetData(false, mUserEnity.GetVipLevelValue() + 1, mTips);
                mRightInfo.gameObject.SetActive(true);
            }  
        }
        else if(null != mRightInfo)
        {
            mRightInfo.gameObject.SetActive(false);
        }
    }

    void ChangeOkBtnStatus()
    {
        if(null != mOkBtnLabel)
        {
            // The same button either confirms a purchase or, with no purchases left, just closes,
            // so its label follows mCanGet.
            mOkBtnLabel.text = mCanGet ? StringManagerParser.instance().GetStaticStringVal("buybtn") : StringManagerParser.instance().GetStaticStringVal("CloseBtn");
        }
    }
    #endregion

    #region static 
    /// <summary>
    /// Returns inline image markup for a rich label; types 8 and 14 share one icon, and any type
    /// not listed returns an empty string, so callers append nothing.
    /// </summary>
    public static string GetConsumeLabelImgByType(uint consumeType)
    {
        string mCurCoinString = string.Empty;
        switch (consumeType)
        {
            case 8:
            case 14:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:tongqian</I>";
                }
                break;
            case 5:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:xianyu</I>";
                }
                break;
            case 6:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
                }
                break;
            case 9:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:lingqi</I>";
                }
                break;
            case 10:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:zhenqi</I>";
                }
                break;
            case 17:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:banggong</I>";
                }
                break;
            case 7:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:rongyu</I>";
                }
                break;
            case 19:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:shengwang</I>";
                }
                break;
            case 20:
                {
                    mCurCoinString = "<I=1,34,34>#ui_icon_1:gongxun</I>";
                }
                break;
        }

        return mCurCoinString;
    }
    #endregion
}
