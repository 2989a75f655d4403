/*
 * Shows VIP level rewards one level per page, with page index N standing for VIP level N+1. Awake
 * finds child widgets by path, wires buttons and the checkbox, binds the single reused
 * VipRewardItem to the "it1" child and subscribes to VIP exp and level events, which OnRemove
 * unsubscribes. OnShow subscribes to VIP quest changes and OnClose unsubscribes them, and each
 * such change calls ShowInfo. ShowInfo sizes the pager to the max VIP level, picks a page,
 * refreshes the exp bar and name checkbox, then RefurbishInfo pushes that page's quest,
 * description and accumulated-charge text into the view. The arrow buttons move the page and call
 * RefurbishInfo again.
 */
using UnityEngine;
using Common;
using T3GameClient;
using LorvoNor;
using ZentaRix;
using BellaZo;
using System;
using System.Text;
using GalsaTix;
using QUEST_STATE = ZentaRix.enRewardState;

class VipRewardPanel : TempPanelBase
{
    /// <summary>
    /// The "it1" child, used directly as the view of the single reward item.
    /// </summary>
    private GameObject mPrefabObj;
    private UIButton mChargeBtn;
    private UIButton mLeftButton;
    private UIButton mRightButton;
    private UILabel mVipLabel;
    private UISlider mVipExpBar;
    private ExUIRichLabel mVipExpValueLabel;// 经验值
    private ExUICheckbox mUICheckBox;
    private ExUIRichLabel mAccumulativeChargeLabel;

    private UILabel mItemUILabel;
    /// <summary>
    /// The one reward view reused for every page; it is redrawn in place on each page change and
    /// set to null in OnRemove.
    /// </summary>
    private VipRewardItem mVipItem = new VipRewardItem();
    /// <summary>
    /// One item per page, so the page index doubles as the quest index, the desArray index and VIP
    /// level minus one. OnRemove sets it to null, and ShowInfo creates a new one if needed.
    /// </summary>
    private PageInfo mPageInfo = new PageInfo();
    /// <summary>
    /// Per-level descriptions, indexed by page; read once in Awake.
    /// </summary>
    private string[] desArray;
    /// <summary>
    /// Items per page passed to PageInfo.Init; at 1, page count equals the max VIP level.
    /// </summary>
    private const int SHOW_ITEM_NUMBER = 1;

    GameObject window;
    /// <summary>
    /// Any child path not found leaves its field null, and later code checks each field for null
    /// before use. The exp and level handlers added here are removed only in OnRemove, so they stay
    /// registered while the panel is closed.
    /// </summary>
    void Awake()
    {
        window = gameObject;
        if (window == null)
        {
            return;
        }
        mChargeBtn = ObjectCommon.GetChildUIButton(window, "lv1/b1");
        if (null != mChargeBtn)
        {
            EventDelegate.Add(mChargeBtn.onClick, OnClickCharge);
        }
        mLeftButton = ObjectCommon.GetChildUIButton(window, "lv1/b_left");
        if (mLeftButton != null)
        {
            EventDelegate.Add(mLeftButton.onClick, OnButtonPrePageClicked);
        }
        mRightButton = ObjectCommon.GetChildUIButton(window, "lv1/b_right");
        if (mRightButton != null)
        {
            EventDelegate.Add(mRightButton.onClick, OnButtonNextPageClicked);
        }
        mItemUILabel = ObjectCommon.GetChildUILabel(window, "lv1/l2");

        mVipExpBar = ObjectCommon.GetChildComponent<UISlider>(window, "lv1/pb");
        mVipLabel = ObjectCommon.GetChildUILabel(window, "lv1/pb/vip_level");
        if(mVipLabel != null)
        {
            // Cleared so the labels show nothing until SetVipExpValue fills them.
            mVipLabel.text = string.Empty;
        }
        mVipExpValueLabel = ObjectCommon.GetChildRichLabel(window, "lv1/pb/rl1");
        if (mVipExpValueLabel != null)
        {
            mVipExpValueLabel.text = string.Empty;
        }
        mUICheckBox = ObjectCommon.GetChildComponent<ExUICheckbox>(window, "lv1/ro1");
        if(mUICheckBox !=  null)
        {
            // Plain assignment replaces any earlier handler instead of adding one.
            mUICheckBox.onClickEvent = OnCheckBoxClick;
        }

        mAccumulativeChargeLabel = ObjectCommon.GetChildRichLabel(window, "lv0/rl1");

        mPrefabObj = ObjectCommon.GetChild(window, "it1", false);
        if (mPrefabObj != null)
        {
            mPrefabObj.SetActive(true);
            if (mVipItem != null)
            {
                mVipItem.InitItem(mPrefabObj);
            }
        }

        // Removed in OnRemove, not OnClose, unlike the quest-change handler.
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEVipExpChanged, OnVipExpChanged);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEVipLevelChanged, OnVipLevelChanged);   

        desArray = VipManager.GetInstance().GetDescriptionArray();
    }

    public override void OnShow(object showParam = null)
    {
        // Paired with the removal in OnClose, so quest changes redraw the panel only while it is
        // shown.
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEVIPQuestChange, OnVIPQuestChanged);
    }

    private void OnVIPQuestChanged(ClientEvent eve)
    {
        // Called without isEvent, so the page the user is on is kept.
        ShowInfo();
    }
    /// <summary>
    /// With isEvent true the pager jumps to the user's own level (VIP 5 gives page 4); otherwise it
    /// stays on the current page. At VIP 0 the requested index is -1, and RefurbishInfo treats
    /// index -1 as showing no reward.
    /// </summary>
    public void ShowInfo(bool isEvent = false)
    {
        // Needed because OnRemove nulls the pager.
        if (mPageInfo == null)
        {
            mPageInfo = new PageInfo();
        }
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }
        mPageInfo.Init(VipManager.GetInstance().GetVipMaxLevel(), SHOW_ITEM_NUMBER);
        int lvl = user.GetVipLevelValue();
        int pageIndex = 0;
        if (isEvent)
        {
            pageIndex = user.GetVipLevelValue() - 1;
        }
        else
        {
            pageIndex = mPageInfo.GetPageIndex();
        }
        mPageInfo.PageTo(pageIndex);

        if(mItemUILabel != null)
        {
            mItemUILabel.text = mPageInfo.GetPageText();
        }

        SetVipExpValue();
        // The level handler ignores its argument, so null is passed.
        OnVipLevelChanged(null);

        if (mUICheckBox != null)
        {
            bool value = false;

            // If HardWareQuality reports no "SS.VIP" key, the setting is first stored as false and
            // the checkbox shows unchecked.
            if (HardWareQuality.HasKey("SS.VIP"))
            {
                value = SysSetPlayerPrefsManager.GetInstance().GetSysConfigBool("SS.VIP");
            }
            else
            {
                SysSetPlayerPrefsManager.GetInstance().SetSysConfigBool("SS.VIP", false);
            }
            mUICheckBox.isChecked = value;
        }

        // Runs after PageTo so the item and charge label match the chosen page.
        RefurbishInfo();
    }

    public override void OnClose()
    {
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEVIPQuestChange, OnVIPQuestChanged);
    }

    /// <summary>
    /// Drops the widget references and clears the reward view. ShowInfo can still run afterwards,
    /// but RefurbishInfo then skips the item because mVipItem is null.
    /// </summary>
    public override void OnRemove()
    {
        mPageInfo = null;
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEVipExpChanged, OnVipExpChanged);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEVipLevelChanged, OnVipLevelChanged);

        mPrefabObj = null;
        mChargeBtn = null;
        mLeftButton = null;
        mRightButton = null;
        mVipExpBar = null;
        mUICheckBox = null;
        mVipExpValueLabel = null;
        mAccumulativeChargeLabel = null;
        if (mVipItem != null)
        {
            mVipItem.Clear();
            mVipItem = null;
        }

        window = null;
    }

    #region UI functions


    /// <summary>
    /// The target is the next level's exp threshold, or the current level's once the max level is
    /// reached. Example: current exp 250 with a next threshold of 500 shows "250/500" and a
    /// half-full bar. A zero target sets the bar to 0 instead of dividing.
    /// </summary>
    private void SetVipExpValue()
    {
        UserEntity user = EntityManager.GetInstance().GetUserEntity();

        if (user != null)
        {
            byte vipLvl = user.GetVipLevelValue();
            int vipMaxLvl = VipManager.GetInstance().GetVipMaxLevel();
            long curvipExpValue = user.GetVipExpValue();
            int targetVipExpValue = 0;
            if (vipLvl < vipMaxLvl)
            {
                // vipLvl is a byte; adding 1 promotes it to int, so there is no byte wraparound.
                targetVipExpValue = (int)(VipManager.GetInstance().GetVipExpByLvl(vipLvl + 1));
            }
            else
            {
                targetVipExpValue = (int)(VipManager.GetInstance().GetVipExpByLvl(vipLvl));
            }

            if (mVipLabel != null)
            {
                mVipLabel.text = string.Format("VIP{0}", vipLvl.ToString());
            }

            if (mVipExpValueLabel != null)
            {
                // The current and target values are followed by the currency icon markup.
                mVipExpValueLabel.text = string.Format("{0}/{1}{2}", curvipExpValue, targetVipExpValue, "<I=1,34,34>#ui_icon_1:xianyu</I>");
            }

            if (mVipExpBar != null)
            {
                if (targetVipExpValue > 0)
                {
                    mVipExpBar.sliderValue = (float)curvipExpValue / (float)targetVipExpValue;
                }
                else
                {
                    mVipExpBar.sliderValue = 0.0f;
                }
            }
        }
    }

    private void ShowAccumulativeChargeStr()
    {
        // Page 0 shows the VIP1 total, page 1 the VIP2 total, and so on.
        int lvl = mPageInfo.GetPageIndex() + 1;
        if (mAccumulativeChargeLabel != null)
        {
            mAccumulativeChargeLabel.text = GetAccumulativeChargeStr(lvl);
        }
    }
    /// <summary>
    /// Builds a VIP badge tag, then the localized "accumulative_charge" text with the level's real
    /// exp cut to an int, then the currency icon. The localized text is a one-argument format
    /// string, so a placeholder above {0} in it throws FormatException.
    /// </summary>
    public string GetAccumulativeChargeStr(int vipLvl)
    {
        System.Text.StringBuilder strBuilder = new StringBuilder();
        float vipRealExp = VipManager.GetInstance().GetVipRealExpByLvl(vipLvl);
        strBuilder.Length = 0;
        strBuilder.AppendFormat("<I=1,80,34>#vip:vip{0}</I>", vipLvl);
        strBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("accumulative_charge"), (int)vipRealExp);
        strBuilder.Append("<I=1,34,34>#ui_icon_1:xianyu</I>");
        return strBuilder.ToString();
    }
    #endregion

    #region Event handler
    private void OnVipExpChanged(ClientEvent eve)
    {
        // Only the exp bar and labels change; the page and reward item are left as they are.
        SetVipExpValue();
    }
    private void OnVipLevelChanged(ClientEvent eve)
    {
    }
    #endregion

    #region Button callback
    private void OnClickCharge()
    {
        ChargeManager.GetInstance().Go2Charge();
        GameUIManager.instance.CloseWindowToRollback("top_up_panel");
    }
    /// <summary>
    /// At VIP 0 a prompt is shown and the method returns before sending or saving anything.
    /// Otherwise a checked box sends flag 0 and an unchecked box sends 1. The state is then saved
    /// under "SS.VIP" as bool.ToString text, "True" or "False". If no user entity exists, the level
    /// check is skipped and the flag is still sent.
    /// </summary>
    private void OnCheckBoxClick()
    {
        if (mUICheckBox != null)
        {
            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            if (user != null)
            {
                byte vipLvl = user.GetVipLevelValue();
                if (vipLvl == 0)
                {
                    MessageCodeMgr.GetInstance().ShowClauseText(StringManagerParser.instance().GetStaticStringVal("become_vip_get_title"), string.Empty);
                    return;
                }
            }
            if (mUICheckBox.isChecked)
            {
                MsgBotChat.sendChangeVipNameFlag(0u);
            }
            else
            {
                MsgBotChat.sendChangeVipNameFlag(1u);
            }

            UnityEngine.PlayerPrefs.SetString("SS.VIP", mUICheckBox.isChecked.ToString());
            UnityEngine.PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// When PageUpCheck returns true, the CONSIGN_PAGE_HEAD message is shown and the page is not
    /// moved. The next-page handler below works the same way with PageDownCheck and
    /// CONSIGN_PAGE_TAIL.
    /// </summary>
    private void OnButtonPrePageClicked()
    {
        if (mPageInfo == null)
        {
            return;
        }

        if (mPageInfo.PageUpCheck())
        {
            MessageCodeMgr.GetInstance().ShowMessage("CONSIGN_PAGE_HEAD");
            return;
        }

        mPageInfo.PageUp();
        RefurbishInfo();
    }
    private void OnButtonNextPageClicked()
    {
        if (mPageInfo == null)
        {
            return;
        }

        if (mPageInfo.PageDownCheck())
        {
            MessageCodeMgr.GetInstance().ShowMessage("CONSIGN_PAGE_TAIL");
            return;
        }

        mPageInfo.PageDown();
        RefurbishInfo();
    }
    #endregion

    /// <summary>
    /// Index -1 turns the reward state off, so Flush hides the button, effect and item and clears
    /// the icon. Any other index loads that page's quest.
    /// </summary>
    private void RefurbishInfo()
    {
        if (mVipItem != null && mPageInfo != null)
        {
            int index = mPageInfo.GetPageIndex();
            if (mItemUILabel != null)
            {
                mItemUILabel.text = mPageInfo.GetPageText();
            }
            if (index != -1)
            {
                mVipItem.SetRewardState(true);
                // For a non-null quest SetQuest already flushes. The explicit Flush after it also
                // runs for a null quest, which empties the reward slots.
                mVipItem.SetQuest(QuestMgrEx.GetInstance().GetVIPQuestByIndex(index), index);
                mVipItem.Flush();
            }
            else
            {
                mVipItem.SetRewardState(false);
                mVipItem.Flush();
            }
            // An out-of-range index, or an empty description, leaves the previous description text
            // on screen.
            if ( desArray != null && index >= 0 && index < desArray.Length)
            {
                mVipItem.SetDescLabelText(desArray[index]);
            }
        }

        // 显示该VIP等级的累积充值
        ShowAccumulativeChargeStr();
    }

    /// <summary>
    /// Wraps the "it1" prefab: description label "rl1", up to mRewardCount reward slots under
    /// "item", claim button "item/b_ok", done marker "s1", effect, prompt and icon "ss".
    /// mRewardState decides whether Flush shows the rewards or hides them.
    /// </summary>
    private class VipRewardItem
    {
        UIButton mStateButton;

        GameObject mParentObj;
        ExUIRichLabel mDescriptionLabel;
        GameObject mDoneObj;
        GameObject mEffect;
        bool mRewardState;

        /// <summary>
        /// Fixes both the slot array size and the lookup loop in InitItem, which reads item/it0 to
        /// item/it3.
        /// </summary>
        private const int mRewardCount = 4;
        UIGameItemEx2[] mSimpleRewards = new UIGameItemEx2[mRewardCount];
        System.Text.StringBuilder mStrBuilder = new System.Text.StringBuilder();
        GameObject mItemObj;
        GameObject mPrompt;
        private SimpleIcon mRewardIcon;

        /// <summary>
        /// Quest for the page shown, or null when the page has none.
        /// </summary>
        PBQuest mQuest;

        /// <summary>
        /// The icon is refreshed first whatever the quest is. A null quest is stored without
        /// flushing, so the caller must call Flush.
        /// </summary>
        public void SetQuest(PBQuest pbQuest, int index)
        {
            FlushIcon(index);
            if (pbQuest == null)
            {
                mQuest = null;
                return;
            }
            mQuest = pbQuest;
            Flush();
        }

        /// <summary>
        /// The page index becomes a level key: index 0 gives "1". With no icon info, the sprite
        /// named by Setting.NameSpriteBox is used. A non-empty DefaultIconStr applies to every
        /// role. Otherwise the icon depends on the player's role.
        /// </summary>
        private void FlushIcon(int index)
        {
            if (mRewardIcon == null)
            {
                return;
            }
            string lvl = (index + 1).ToString();
            RewardIconInfo info = VipRewardManager.Instance.GetRewardIconInfo(lvl);
            string atlasName = string.Empty; 
            string spriteName = string.Empty;
            int atlasWidth = 0;
            int atlasHeight = 0;
            if(info == null)
            {
                VipRewardManager.GetInstance().GetSpriteInfo(ref atlasName, ref spriteName, ref atlasWidth, ref atlasHeight, xyjClient.Setting.NameSpriteBox);
                mRewardIcon.SetIcon(atlasName, spriteName, false);
                mRewardIcon.SetAtlasSize(atlasWidth, atlasHeight);
            }
            else
            {
                if(info.DefaultIconStr != string.Empty && info.DefaultIconStr != string.Empty)
                {
                    VipRewardManager.GetInstance().GetSpriteInfo(ref atlasName,ref spriteName,ref atlasWidth,ref atlasHeight,info.DefaultIconStr);
                    mRewardIcon.SetIcon(atlasName, spriteName, false);
                    mRewardIcon.SetAtlasSize(atlasWidth, atlasHeight);
                    return;
                }
                UserEntity user = EntityManager.Instance.GetUserEntity();
                if(user == null)
                {
                        // With no user entity the icon keeps whatever it showed before.
                        return;
                }
                if(user.mPlayerRole == ERole.TianMen)
                {
                    VipRewardManager.GetInstance().GetSpriteInfo(ref atlasName, ref spriteName, ref atlasWidth, ref atlasHeight, info.TianMenIconStr);
                }
                else if(user.mPlayerRole == ERole.MiaoYin)
                {
                    VipRewardManager.GetInstance().GetSpriteInfo(ref atlasName, ref spriteName, ref atlasWidth, ref atlasHeight, info.MiaoYinIconStr);
                }
                else if(user.mPlayerRole == ERole.BaiCao)
                {
                    VipRewardManager.GetInstance().GetSpriteInfo(ref atlasName, ref spriteName, ref atlasWidth, ref atlasHeight, info.BaiCaoIconStr);
                }
                else if(user.mPlayerRole == ERole.LingYun)
                {
                    VipRewardManager.GetInstance().GetSpriteInfo(ref atlasName, ref spriteName, ref atlasWidth, ref atlasHeight, info.LingYunIconStr);
                }
                // For a role other than the four checked, atlasName and spriteName stay empty
                // strings when they reach SetIcon.
                mRewardIcon.SetIcon(atlasName, spriteName, false);
                mRewardIcon.SetAtlasSize(atlasWidth, atlasHeight);
            }
        }

        /// <summary>
        /// First step: with a quest, the done marker shows only when award_state is FINISH; without
        /// one, every slot is cleared and the done marker keeps its last state. Second step: if the
        /// reward state is on and a quest exists, rewards fill the slots; if the reward state is
        /// off, the button, effect and item are hidden and the icon is cleared.
        /// </summary>
        public void Flush()
        {

            if (mQuest != null)
            {
                if (mDoneObj != null)
                {
                    mDoneObj.SetActive((mQuest.award_state == (uint)QUEST_STATE.QUEST_STATE_FINISH));
                }
            }
            else
            {
                if (mSimpleRewards != null)
                {
                    for (int i = 0; i < mSimpleRewards.Length; ++i)
                    {
                        if (mSimpleRewards[i] != null)
                        {
                            mSimpleRewards[i].Clear();
                        }
                    }
                }
            }

            if (mRewardState)
            {
                if (mQuest != null)
                {
                    uint state = mQuest.award_state;
                    if (mItemObj != null)
                    {
                        mItemObj.SetActive(true);
                    }
                    if(mSimpleRewards != null)
                    {
                        for(int i = 0; i < mSimpleRewards.Length; ++i)
                        {
                            UIGameItemEx2 item = mSimpleRewards[i];
                            if(null == item)
                            {
                                continue;
                            }
                            // Slots past the reward list get a null sheet. With 2 rewards, slots 0
                            // and 1 are filled and slots 2 and 3 are emptied.
                            if ((mQuest.rewards == null || i >= mQuest.rewards.Count))
                            {
                                item.SetSheet(null, 0, false);
                            }
                            else
                            {
                                uint sheetID = mQuest.rewards[i].sheet_id;
                                ItemSheet sheet = SheetManager.GetInstance().GetItemSheet(sheetID);
                                item.SetSheet(sheet, mQuest.rewards[i].quantity, false);
                            }
                        }
                    }

                    if(mStateButton != null)
                    {
                        // FINISH hides the button, READY shows it enabled, and any other state
                        // shows it disabled. The effect shows only on READY.
                        mStateButton.gameObject.SetActive(state != (uint)QUEST_STATE.QUEST_STATE_FINISH);
                        mStateButton.isEnabled = state == (uint)QUEST_STATE.QUEST_STATE_READY;
                    }

                    if(mEffect != null)
                    {
                        mEffect.gameObject.SetActive(state == (uint)QUEST_STATE.QUEST_STATE_READY);
                    }
                }
            }
            else
            {
                if(mStateButton != null)
                {
                    mStateButton.gameObject.SetActive(false);
                }

                if(mEffect != null)
                {
                    mEffect.gameObject.SetActive(false);
                }

                if(mItemObj != null)
                {
                    mItemObj.SetActive(false);
                }

                if(mRewardIcon != null)
                {
                    mRewardIcon.ClearIcon();
                }
            }
        }

        /// <summary>
        /// A null parent returns at once and leaves every reference null. A missing slot child
        /// leaves its array entry null, and every loop over the slots skips null entries.
        /// </summary>
        public void InitItem(GameObject parentObj)
        {
            if (parentObj == null)
            {
                return;
            }
            mParentObj = parentObj;
            mDescriptionLabel = ObjectCommon.GetChildRichLabel(parentObj, "rl1");
            if(mDescriptionLabel != null)
            {
                mDescriptionLabel.gameObject.SetActive(true);
            }

            for (byte i = 0; i < mRewardCount; ++i)
            {
                GameObject simpleReward = ObjectCommon.GetChild(parentObj, string.Format("item/it{0}", i), false);
                if (simpleReward != null)
                {
                    mSimpleRewards[i] = simpleReward.AddComponent<UIGameItemEx2>();
                    if(mSimpleRewards[i] != null)
                    {
                        mSimpleRewards[i].SetOnClicked(OnItemClick);
                    }
                }
            }
            mStateButton = ObjectCommon.GetChildUIButton(parentObj, "item/b_ok");
            if(mStateButton != null)
            {
                EventDelegate.Add(mStateButton.onClick, OnButtonClicked);   
            }

            mDoneObj = ObjectCommon.GetChild(parentObj, "s1", false);
            mEffect = ObjectCommon.GetChild(mParentObj, "item/effect", false);
            mItemObj = ObjectCommon.GetChild(mParentObj, "item", false);
            mPrompt = ObjectCommon.GetChild(mParentObj, "rl2", false);
            if(mPrompt != null)
            {
                mPrompt.SetActive(true);
            }
            mRewardIcon = ObjectCommon.AddChildSimpleIcon(mParentObj, "ss");
        }

        /// <summary>
        /// Null or empty text leaves the old description. Square brackets become angle brackets, so
        /// "[b]" is displayed as "&lt;b&gt;" in the rich label.
        /// </summary>
        public void SetDescLabelText(string str)
        {
            if (string.IsNullOrEmpty(str) || str == string.Empty)
            {
                return;
            }
            str = str.Replace("[", "<");
            str = str.Replace("]", ">");
            if (mDescriptionLabel != null)
            {
                mDescriptionLabel.text = str;
            }
        }

        public void SetRewardState(bool state)
        {
            mRewardState = state;
        }

        private void OnItemClick(UIGameItemEx2 obj)
        {
            if(obj == null)
            {
                return;
            }
            // Slots without a sheet show no tooltip.
            ItemSheet sheet = obj.GetSheet();
            if (sheet != null)
            {
                CommonTipsManager.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
            }
        }

        private void OnButtonClicked()
        {
            if (mQuest != null)
            {
                // Does nothing when the page has no quest.
                QuestMgrEx.GetInstance().AwardVIP(mQuest.quest_id);
            }
        }

        /// <summary>
        /// Totals of 10000 or more are divided by 10000, rounded to four decimals and followed by
        /// the localized "Myriad" unit: 25000 shows 2.5 then that unit. Smaller totals are shown as
        /// whole numbers, so 9999 shows 9999.
        /// </summary>
        public string GetAccumulativeChargeStr(int vipLvl)
        {
            float vipRealExp = VipManager.GetInstance().GetVipRealExpByLvl(vipLvl);
            
            if (vipRealExp >= 10000)
            {
                vipRealExp = vipRealExp / 10000.0f;
                mStrBuilder.Length = 0;
                mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("accumulative_charge"),System.Math.Round(vipRealExp,4));
                mStrBuilder.Append(StringManagerParser.instance().GetStaticStringVal("Myriad"));
                mStrBuilder.Append("<I=1,34,34>#ui_icon_1:xianyu</I>");
            }
            else
            {
                mStrBuilder.Length = 0;
                mStrBuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("accumulative_charge"),(int) vipRealExp);
                mStrBuilder.Append("<I=1,34,34>#ui_icon_1:xianyu</I>");
            }
            return mStrBuilder.ToString();
        }

        public GameObject GetParentObj()
        {
            return mParentObj;
        }

        /// <summary>
        /// The slot components are cleared but kept in the array, and mQuest and mRewardIcon keep
        /// their values.
        /// </summary>
        public void Clear()
        {
            mStrBuilder.Length = 0;
            if (mSimpleRewards != null)
            {
                for (int i = 0; i < mSimpleRewards.Length; ++i)
                {
                    if(mSimpleRewards[i] != null)
                    {
                        mSimpleRewards[i].Clear();
                    }
                }
            }
            mStateButton = null;
            mParentObj = null;
            mDescriptionLabel = null;
            mDoneObj = null;
            mEffect = null;
            mRewardState = false;
            mItemObj = null;
            mPrompt = null;
        }
    }
}
