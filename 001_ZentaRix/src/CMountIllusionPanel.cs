/*
 * Drives the mount fashion panel, where the player previews fashions for the current mount, rents
 * or buys them for a chosen duration, and applies one. Awake binds widgets once, and OnShow loads
 * the current mount unit from the mount manager, then fills the level, the fashion list and the
 * stats. Picking a fashion runs MountFashionChange, which redraws the avatar, the time and
 * duration boxes, the selection marks and the buy-or-info view. The duration boxes set
 * m_ChargeType and recompute the cost, and the buy button reads that cost before it sends a
 * request. Events from the client event manager refresh the list, the level or the stats after
 * server changes.
 */
using UnityEngine;

public class CMountIllusionPanel : GameUIPanelBase
{
    /// <summary>
    /// Number of fashion list slots, bound in Awake as children "it0" to "it7". FlushFashionList
    /// never fills more than this even when the unit reports more fashions.
    /// </summary>
    private const int MOUNT_FASHION_MAX = 8;

    // 租赁的时长数目7天，30天，永久
    private const int BUY_TIME_NUM = 3;

    // 坐骑的Unit
    T3GameClient.MountUnit m_CurSelectMountUnit;

    // 时间勾选Box
    private ExUICheckbox m_SevenDayCheckBox;
    private ExUICheckbox m_ThirtyDayCheckBox;
    private ExUICheckbox m_ForeverCheckBox;

    private BoxCollider m_SevenDayBox;
    private GameObject m_CostGo;
    private UIRichLabel m_CostLabel;
    private UILabel m_FashionNameLabel;
    private UILabel m_DeadLineTimeLabel;
    private UILabel m_BattleScoreLabel;
    private UISlicedSprite m_MountSprite;
    private UILabel m_MountNameLabel;
    private UILabel m_SpeedLabel;
    private GameObject m_FinishTimeGo;
    private UIButton m_BuyTimeBtn;

    private UILabel m_MountLevelLabel;

    /// <summary>
    /// Holds one entry per slot, in the order of the child indices. A slot left unfilled by Awake
    /// stays null, and every loop skips null entries.
    /// </summary>
    private MountIllusionListItem[] m_FashionItems = new MountIllusionListItem[MOUNT_FASHION_MAX];

    /// <summary>
    /// Slot id of the fashion now selected in the panel, shared by almost every method here. It is
    /// -1 until OnShow copies the unit's shown index into it.
    /// </summary>
    private int m_FashionSlotId = -1;

    private GameObject m_MountInfo1;
    private GameObject m_MountInfo2;
    private ExUIRichLabel m_MountInfo2RLabel;

    /// <summary>
    /// The cost and currency come from FlushBuySpend. MountFashionChange resets them to 0 and None.
    /// OnClickBuyTimeBtn treats None as a missing price configuration.
    /// </summary>
    private int m_CostMoney;
    private Common.MountFashionChargeMoneyType m_CostType = Common.MountFashionChargeMoneyType.None;
    /// <summary>
    /// Only the RedMoney and BlueMoney branches of FlushBuySpend set this. It decides between the
    /// confirm-purchase dialog and the not-enough-money path.
    /// </summary>
    private bool m_IfMoneyEnough;
    private UIButton m_SaveBtn;
    /// <summary>
    /// Records whether the three event handlers are registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    private bool mEveListen;
    /// <summary>
    /// The duration checkbox handlers set this. FlushBuySpend uses it to look up the price, and Buy
    /// sends it as an int.
    /// </summary>
    private Common.MountFashionChargeType m_ChargeType;

    void Awake()
    {
        // If "p0" is missing the method returns at once, so every later widget field stays null.
        // The null checks in the other methods keep the panel from failing in that case.
        GameObject fashionRootGo = ObjectCommon.GetChild(this.gameObject, "p0");
        if (fashionRootGo == null)
        {
            return;
        }

        GameObject fashionGo = ObjectCommon.GetChild(fashionRootGo, "fashions");
        for (int i = 0; i < MOUNT_FASHION_MAX; i++)
        {
            m_FashionItems[i] = new MountIllusionListItem();
            // Item i binds to child "it" + i, so slot 0 maps to "it0".
            m_FashionItems[i].InitGo(ObjectCommon.GetChild(fashionGo, "it" + i));
        }

        m_MountInfo1 = ObjectCommon.GetChild(fashionRootGo, "mount_info1");
        m_MountInfo2 = ObjectCommon.GetChild(fashionRootGo, "mount_info2");
        m_MountInfo2RLabel = ObjectCommon.GetChildExUIRichLabel(fashionRootGo, "mount_info2/rl");
        GameObject daysGo = ObjectCommon.GetChild(fashionRootGo, "mount_info1/days");
        if (daysGo != null)
        {
            m_SevenDayCheckBox = ObjectCommon.GetChildCheckBox(daysGo, "cb0");
            if (m_SevenDayCheckBox != null)
            {
                // The seven-day box's collider is kept apart from the checkbox so FlushTimeInfo
                // can also turn off its click area when the fashion is owned forever.
                m_SevenDayBox = m_SevenDayCheckBox.GetComponent<BoxCollider>();
                m_SevenDayCheckBox.onClickEvent = OnClickSevenCheckBox;
                // Seven days starts checked and the other two start unchecked, and all three use
                // the mutex checkbox type.
                m_SevenDayCheckBox.isChecked = true;
                m_SevenDayCheckBox.type = ExUICheckbox.CheckboxType.CBT_MUTEX;
            }

            m_ThirtyDayCheckBox = ObjectCommon.GetChildCheckBox(daysGo, "cb1");
            if (m_ThirtyDayCheckBox != null)
            {
                m_ThirtyDayCheckBox.onClickEvent = OnClickThirtyCheckBox;
                m_ThirtyDayCheckBox.isChecked = false;
                m_ThirtyDayCheckBox.type = ExUICheckbox.CheckboxType.CBT_MUTEX;
            }

            m_ForeverCheckBox = ObjectCommon.GetChildCheckBox(daysGo, "cb2");
            if (m_ForeverCheckBox != null)
            {
                m_ForeverCheckBox.onClickEvent = OnClickForeverCheckBox;
                m_ForeverCheckBox.isChecked = false;
                m_ForeverCheckBox.type = ExUICheckbox.CheckboxType.CBT_MUTEX;
            }
        }

        m_CostGo = ObjectCommon.GetChild(fashionRootGo, "mount_info1/o_cost");
        if (m_CostGo != null)
        {
            m_CostLabel = ObjectCommon.GetChildUIRichLabel(m_CostGo, "cost");
            if (m_CostLabel != null)
            {
                m_CostLabel.text = string.Empty;
            }
        }

        m_FashionNameLabel = ObjectCommon.GetChildUILabel(fashionRootGo, "item_name");
        if (m_FashionNameLabel != null)
        {
            m_FashionNameLabel.text = string.Empty;
        }

        m_FinishTimeGo = ObjectCommon.GetChild(fashionRootGo, "mount_info1/finish_time");
        if (m_FinishTimeGo != null)
        {
            m_DeadLineTimeLabel = ObjectCommon.GetChildUILabel(m_FinishTimeGo, "deadline_time");
            if (m_DeadLineTimeLabel != null)
            {
                m_DeadLineTimeLabel.text = string.Empty;
            }
        }

        m_BuyTimeBtn = ObjectCommon.GetChildUIButton(fashionRootGo, "mount_info1/Btn0");
        if (m_BuyTimeBtn != null)
        {
            EventDelegate.Set(m_BuyTimeBtn.onClick, OnClickBuyTimeBtn);
        }

        UIButton useFashionBtn = ObjectCommon.GetChildUIButton(fashionRootGo, "Btn1");
        if (useFashionBtn != null)
        {
            EventDelegate.Set(useFashionBtn.onClick, OnClickUseFashionBtn);
        }

        GameObject showRootGo = ObjectCommon.GetChild(this.gameObject, "show");
        if (showRootGo != null)
        {
            // 战力
            m_BattleScoreLabel = ObjectCommon.GetChildUILabel(showRootGo, "zhanli");
            if (m_BattleScoreLabel != null)
            {
                m_BattleScoreLabel.text = string.Empty;
            }

            // 名字
            m_MountNameLabel = ObjectCommon.GetChildUILabel(showRootGo, "name");
            if (m_MountNameLabel != null)
            {
                m_MountNameLabel.text = string.Empty;
            }

            // 速度
            m_SpeedLabel = ObjectCommon.GetChildUILabel(showRootGo, "speed");
            if (m_SpeedLabel != null)
            {
                m_SpeedLabel.text = string.Empty;
            }

            m_MountSprite = ObjectCommon.GetChildUISlicedSprite(showRootGo, "Renwuguadian");
            // Registers the preview sprite with the avatar manager. FlushMountFashionAvatarShow
            // later builds the mount avatar into this same sprite.
            T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().AddUserAvatarSprite(m_MountSprite, "mount_panel", true);
        }

        // 坐骑等级
        m_MountLevelLabel = ObjectCommon.GetChildUILabel(this.gameObject, "lv1");
        if (m_MountLevelLabel != null)
        {
            m_MountLevelLabel.text = string.Empty;
        }
    }

    public override void OnShow(object showParam = null)
    {
        // Listening starts before the unit is fetched, so it stays on even when the early return
        // below fires.
        SetEventListen(true);
        m_CurSelectMountUnit = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetMountUnitBySlotID
            (T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId);
        if (m_CurSelectMountUnit == null)
        {
            Debug.LogError("MountUnit cann't be null!!!");
            return;
        }
        // Starting from the fashion the mount shows now lets FlushFashionList find and select that
        // item.
        m_FashionSlotId = (int)m_CurSelectMountUnit.m_ShowIndex;
        FlushMountLevel();
        // The list must fill before the selected item is clicked, and that click drives avatar,
        // time and state refresh through MountFashionChange.
        FlushFashionList();
        FlushMountProperty();
    }

    public override void OnClose()
    {
        if (m_MountSprite != null)
        {
            // Hides the preview and clears the mount avatar. FlushMountFashionAvatarShow turns the
            // sprite back on the next time a fashion is shown.
            m_MountSprite.gameObject.SetActive(false);
        }
        T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().ClearMount();
    }

    public override void OnRemove()
    {
        m_CurSelectMountUnit = null;
        m_SevenDayCheckBox = null;
        m_ThirtyDayCheckBox = null;
        m_ForeverCheckBox = null;

        m_CostGo = null;
        m_CostLabel = null;
        m_FashionNameLabel = null;
        m_DeadLineTimeLabel = null;
        m_BattleScoreLabel = null;
        m_MountSprite = null;
        m_MountNameLabel = null;
        m_SpeedLabel = null;
        m_FinishTimeGo = null;

        if (m_FashionItems == null)
        {
            return;
        }

        // Each item releases its own bound objects. The array itself is kept, so the null check
        // above is the only guard.
        for (int i = 0; i < m_FashionItems.Length; i++)
        {
            if (m_FashionItems[i] == null)
            {
                continue;
            }
            m_FashionItems[i].ReleaseGo();
        }
        m_MountInfo1 = null;
        m_MountInfo2 = null;
        m_MountInfo2RLabel = null;
    }

    // 监听动作
    private void SetEventListen(bool bListen)
    {
        // Asking for the state already in place does nothing, so OnShow can run again without
        // registering handlers twice.
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMMountFashionInfoChanged, OnFashionInfoChange);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMountAdvance, OnMountAdvance);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEUIMountUpgradeSuccessed, OnUpgradeSuccess);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMMountFashionInfoChanged, OnFashionInfoChange);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMountAdvance, OnMountAdvance);
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUIMountUpgradeSuccessed, OnUpgradeSuccess);
            mEveListen = false;
        }
    }

    private void FlushMountLevel()
    {
        if (m_MountLevelLabel == null || m_CurSelectMountUnit == null)
        {
            return;
        }
        // The level is shown as a bare number, with no format string.
        m_MountLevelLabel.text = m_CurSelectMountUnit.m_level.ToString();
    }

    private void FlushMountProperty()
    {
        // Speed comes from the manager's current level definition, not from m_CurSelectMountUnit.
        // Without that definition neither label is updated, including the battle score.
        BellaZo.DfnMountLevelUpInfo info = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetCurLevelDfn();
        if (info == null)
        {
            return;
        }

        if (m_SpeedLabel != null)
        {
            string tips = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountMoveSpeed"), info.Speed);
            m_SpeedLabel.text = tips;
        }

        if (m_BattleScoreLabel != null && m_CurSelectMountUnit != null)
        {
            m_BattleScoreLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountBattleScore"),
                m_CurSelectMountUnit.m_MountBattleScore);
        }
    }

    // 坐骑幻化列表刷新
    private void FlushFashionList()
    {
        if (m_CurSelectMountUnit == null || m_FashionItems == null)
        {
            return;
        }

        // Fills items 0 up to min(showFashionNum, slot count) with their fashion slot ids and
        // MountFashionChange as callback. For example, 5 fashions fill and activate items 0 to 4,
        // and the last loop then clears items 5 to 7.
        int showFashionNum = m_CurSelectMountUnit.GetShowFashionNum();
        int fashiondId = 0;
        int i = 0;
        for (; i < showFashionNum; i++)
        {
            // Stops once all slots are used. With 10 fashions and 8 slots, i ends at 8 and the
            // clearing loop below does nothing.
            if (i >= m_FashionItems.Length)
            {
                break;
            }

            if (m_FashionItems[i] == null)
            {
                continue;
            }

            fashiondId = m_CurSelectMountUnit.GetFashionSlotIdByIndex(i);
            m_FashionItems[i].FlushUIItem(fashiondId, m_CurSelectMountUnit, MountFashionChange);
            m_FashionItems[i].SetActive(true);
        }

        // Clicks, with a null argument, every item whose slot id equals the selected fashion.
        for (int ii = 0; ii < m_FashionItems.Length; ii++)
        {
            if (m_FashionItems[ii] != null && m_FashionSlotId == m_FashionItems[ii].GetFashionSlotId())
            {
                m_FashionItems[ii].OnClickFashion(null);
            }
        }

        // Continues from where the first loop stopped and resets the unused slots with id -1 and
        // no callback.
        for (; i < m_FashionItems.Length; i++)
        {
            if (m_FashionItems[i] == null)
            {
                continue;
            }

            m_FashionItems[i].FlushUIItem(-1, m_CurSelectMountUnit, null);
        }
    }

    private void ChangeFashionInfo()
    {
        if (m_FashionItems == null)
        {
            return;
        }

        for (int i = 0; i < m_FashionItems.Length; i++)
        {
            if (m_FashionItems[i] == null)
            {
                continue;
            }

            // Updates only each item's owned marker from the unit, without rebinding ids or
            // callbacks.
            m_FashionItems[i].FlushAlreadyHaveGO(m_CurSelectMountUnit);
        }
    }

    private void MountFashionChange(int slotId)
    {
        // Clears the last price so a buy click cannot use a cost from the fashion selected before.
        m_CostMoney = 0;
        m_CostType = Common.MountFashionChargeMoneyType.None;
        // Must run before m_FashionSlotId is set, because it compares the old id with the new one
        // to decide whether to clear the old avatar.
        FlushMountFashionAvatarShow(slotId);
        m_FashionSlotId = slotId;
        // Resets the duration boxes and, for fashions not owned forever, recomputes the seven-day
        // cost.
        FlushTimeInfo();
        if (m_MountNameLabel != null && m_CurSelectMountUnit != null)
        {
            m_MountNameLabel.text = m_CurSelectMountUnit.GetShowFashionName(m_FashionSlotId);
        }

        if (m_FashionItems == null)
        {
            return;
        }

        for (int i = 0; i < m_FashionItems.Length; i++)
        {
            if (m_FashionItems[i] == null)
            {
                continue;
            }
            // Marks only the item whose slot matches the new selection, and unmarks all others.
            m_FashionItems[i].SelectItem(m_FashionItems[i].GetFashionSlotId() == m_FashionSlotId);
        }

        FlushMountUnitState();
    }

    // 刷新幻化状态
    private void FlushMountUnitState()
    {
        if (m_CurSelectMountUnit == null)
        {
            return;
        }

        // When the unit reports false, a definition with FashionType 1 still forces the purchase
        // view. If that definition is missing, the method returns and leaves both views as they
        // were.
        bool notHaveFashion = m_CurSelectMountUnit.IfCanUseMountFashion(m_FashionSlotId);
        if (!notHaveFashion)
        {
            BellaZo.DfnMountShow dfnMountShow = m_CurSelectMountUnit.GetShowDfnByIndex(m_FashionSlotId);
            if (dfnMountShow == null)
            {
                return;
            }

            if (dfnMountShow.FashionType == 1)
            {
                notHaveFashion = true;
            }
        }

        if (m_MountInfo1 != null)
        {
            // mount_info1 holds the duration and cost widgets, and mount_info2 holds a text tip.
            // Exactly one of the two is visible.
            m_MountInfo1.gameObject.SetActive(notHaveFashion);
        }

        if (m_MountInfo2 != null)
        {
            m_MountInfo2.gameObject.SetActive(!notHaveFashion);
        }

        if (m_MountInfo2RLabel != null)
        {
            // The tip key is built from the slot id, so slot 3 reads "mount_fashion_tip_3".
            string tipsTxt = GalsaTix.StringManagerParser.instance().GetStaticStringVal(string.Format("mount_fashion_tip_{0}",
                m_FashionSlotId));
            m_MountInfo2RLabel.text = tipsTxt;
        }
    }

    // 刷新时间信息
    private void FlushTimeInfo()
    {
        if (m_CurSelectMountUnit == null)
        {
            return;
        }

        BellaZo.DfnMountShow dfnMountShow = m_CurSelectMountUnit.GetShowDfnByIndex(m_FashionSlotId);
        if (dfnMountShow == null)
        {
            return;
        }

        if (m_FashionNameLabel != null)
        {
            m_FashionNameLabel.text = dfnMountShow.Name;
        }

        // For a fashion owned forever, this hides cost, end time and buy button, checks and locks
        // the forever box, and disables the seven-day collider.
        bool ifOwnForver = m_CurSelectMountUnit.IfOwnMountFashionForever(m_FashionSlotId);
        if (m_CostGo != null)
        {
            m_CostGo.gameObject.SetActive(!ifOwnForver);
        }

        if (m_FinishTimeGo != null)
        {
            m_FinishTimeGo.gameObject.SetActive(!ifOwnForver);
        }

        if (m_ForeverCheckBox != null)
        {
            m_ForeverCheckBox.isChecked = ifOwnForver;
            m_ForeverCheckBox.enabled = !ifOwnForver;
        }

        if (m_ThirtyDayCheckBox != null)
        {
            // When not owned forever, both rental boxes are set checked here. The
            // OnClickSevenCheckBox call below then keeps seven days, unchecks thirty and prices
            // it.
            m_ThirtyDayCheckBox.isChecked = !ifOwnForver;
            m_ThirtyDayCheckBox.enabled = !ifOwnForver;
        }

        if (m_SevenDayCheckBox != null)
        {
            m_SevenDayCheckBox.isChecked = !ifOwnForver;
            m_SevenDayCheckBox.enabled = !ifOwnForver;

            if (m_SevenDayBox != null)
            {
                m_SevenDayBox.enabled = !ifOwnForver;
            }
        }

        if (m_BuyTimeBtn != null)
        {
            m_BuyTimeBtn.gameObject.SetActive(!ifOwnForver);
        }

        if (ifOwnForver == false)
        {
            // Sets the default duration to seven days and fills the cost label each time a fashion
            // not owned forever is selected.
            OnClickSevenCheckBox();
        }

        UpdateLeftTimeShow();
    }

    private void UpdateLeftTimeShow()
    {
        if (m_CurSelectMountUnit == null || m_DeadLineTimeLabel == null)
        {
            return;
        }

        uint expirationTime = m_CurSelectMountUnit.GetExpirationTime(m_FashionSlotId);
        // An expiration of 0 gives an empty label. Any other value is formatted as local date-time
        // to hours and minutes.
        if (expirationTime == 0)
        {
            m_DeadLineTimeLabel.text = string.Empty;
            return;
        }

        string timeStr = string.Empty;
        ClientRTextSupport.GetLocalTimeRTextEx(expirationTime, ClientRTextSupport.TDateTimeType.enDateTimeHHmm, ref timeStr);
        m_DeadLineTimeLabel.text = timeStr;
    }

    public void FlushBuySpend()
    {
        if (m_CurSelectMountUnit == null)
        {
            return;
        }

        // The price is looked up by fashion slot and m_ChargeType. With no config entry, the cost
        // is cleared so the buy button reports a missing config.
        T3GameClient.MountFashionCost mountFashionCost = m_CurSelectMountUnit.GetMountFashionCfgUnit(m_FashionSlotId, m_ChargeType);
        if (mountFashionCost == null)
        {
            m_CostMoney = 0;
            m_CostType = Common.MountFashionChargeMoneyType.None;
            if (m_CostLabel != null)
            {
                m_CostLabel.text = string.Empty;
            }
            return;
        }

        string moneyTypeStr = string.Empty;
        m_CostMoney = mountFashionCost.m_nCostMoney;
        m_CostType = mountFashionCost.m_nChangeMoneyType;
        switch (m_CostType)
        {
            case Common.MountFashionChargeMoneyType.RedMoney:
                moneyTypeStr = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
                // For RedMoney, bound and unbound currency are each checked alone against the full
                // cost. The two balances are not summed, and the bound one is tried first.
                m_IfMoneyEnough = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().CanAfford(
                    T3GameClient.T3MoneyType.BOUND_YUANBAO, m_CostMoney);
                if (!m_IfMoneyEnough)
                {
                    m_IfMoneyEnough = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().CanAfford(
                        T3GameClient.T3MoneyType.UNBOUND_YUANBAO, m_CostMoney);
                }
                break;
            // BlueMoney is checked against the unbound currency only.
            case Common.MountFashionChargeMoneyType.BlueMoney:
                moneyTypeStr = "<I=1,34,34>#ui_icon_1:xianyu</I>";
                m_IfMoneyEnough = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().CanAfford(
                    T3GameClient.T3MoneyType.UNBOUND_YUANBAO, m_CostMoney);
                break;
        }

        if (m_CostLabel != null)
        {
            // Red text marks a cost the player cannot afford. The label shows the currency markup
            // and then the amount, for example markup + "100".
            m_CostLabel.color = m_IfMoneyEnough ? PkgSetting.MainText : Color.red;
            m_CostLabel.text = moneyTypeStr + m_CostMoney;
        }
    }

    // 刷新坐骑幻化显示
    private void FlushMountFashionAvatarShow(int showFashionSlotIndex)
    {
        if (m_CurSelectMountUnit == null)
        {
            return;
        }

        // The old avatar is cleared only when the slot changes, and CreateMountAvatar runs every
        // time.
        if (m_FashionSlotId != showFashionSlotIndex)
        {
            T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().ClearMount();
            m_FashionSlotId = showFashionSlotIndex;
        }

        if (m_MountSprite != null && !m_MountSprite.gameObject.activeSelf)
        {
            m_MountSprite.gameObject.SetActive(true);
        }
        T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().CreateMountAvatar(m_MountSprite,
            m_CurSelectMountUnit.m_Sheet, showFashionSlotIndex);
    }

    // 7天租赁勾选改变时
    private void OnClickSevenCheckBox()
    {
        // Returns when the box is unchecked, so only a checked duration changes the charge type.
        if (m_SevenDayCheckBox == null || m_SevenDayCheckBox.isChecked == false)
        {
            return;
        }
        // The thirty-day box is unchecked here as well, which keeps the two boxes in step when
        // FlushTimeInfo has set both checked.
        m_SevenDayCheckBox.isChecked = true;
        if (m_ThirtyDayCheckBox != null)
        {
            m_ThirtyDayCheckBox.isChecked = false;
        }
        m_ChargeType = Common.MountFashionChargeType.SevenDays;
        FlushBuySpend();
    }

    // 30天租赁勾选改变时
    private void OnClickThirtyCheckBox()
    {
        if (m_ThirtyDayCheckBox == null || m_ThirtyDayCheckBox.isChecked == false)
        {
            return;
        }
        m_ChargeType = Common.MountFashionChargeType.ThirtyDays;
        FlushBuySpend();
    }

    // 永久勾选改变时
    private void OnClickForeverCheckBox()
    {
        if (m_ForeverCheckBox == null || m_ForeverCheckBox.isChecked == false)
        {
            return;
        }
        m_ChargeType = Common.MountFashionChargeType.Forever;
        FlushBuySpend();
    }

    // 购买按钮点击
    private void OnClickBuyTimeBtn()
    {
        // The prompt inserts this label's text as the fashion name, so the method stops when the
        // label is missing.
        if (m_FashionNameLabel == null)
        {
            return;
        }

        // None means FlushBuySpend found no price, or MountFashionChange cleared it and no
        // duration was picked since.
        if (m_CostType == Common.MountFashionChargeMoneyType.None)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("MOUNTFASHIONCFGNONE");
            return;
        }

        if (m_IfMoneyEnough)
        {
            string prompt = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuyPrompt");
            string moneyStr = GetMoneyStr(m_CostType) + m_CostMoney;
            string content = string.Format(prompt, m_FashionNameLabel.text, moneyStr);
            // The purchase request is sent only if the player confirms the dialog.
            T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(content, Buy);
        }
        else
        {
            switch (m_CostType)
            {
                // Missing RedMoney only shows a message. Missing BlueMoney opens a dialog whose
                // confirm leads to ChargetMoney.
                case Common.MountFashionChargeMoneyType.RedMoney:
                    T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("REDMONEY_NOT_ENOUGH");
                    break;
                case Common.MountFashionChargeMoneyType.BlueMoney:
                    string tip = GalsaTix.StringManagerParser.instance().GetStaticStringVal("consum_not_enough_noReplace");
                    string content = string.Format(tip, m_CostMoney);
                    T3GameClient.Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(content, ChargetMoney);
                    break;
            }
        }
    }

    /// <summary>
    /// Returns the same markup prefix FlushBuySpend uses for each currency, and an empty string for
    /// any other type.
    /// </summary>
    private string GetMoneyStr(Common.MountFashionChargeMoneyType moneyType)
    {
        string moneyStr = string.Empty;
        switch (moneyType)
        {
            case Common.MountFashionChargeMoneyType.BlueMoney:
                moneyStr = "<I=1,34,34>#ui_icon_1:xianyu</I>";
                break;
            case Common.MountFashionChargeMoneyType.RedMoney:
                moneyStr = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
                break;
        }

        return moneyStr;
    }

    private void Buy()
    {
        // The mount slot is read from the manager's current slot rather than from
        // m_CurSelectMountUnit.
        T3GameClient.MountManager.SendBuyMountFashionRequest
            (T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId, m_FashionSlotId, (int)m_ChargeType);
    }

    private  void ChargetMoney()
    {
        T3GameClient.Singleton<T3GameClient.ChargeManager>.GetInstance().Go2Charge();
    }

    // 使用幻化
    private void OnClickUseFashionBtn()
    {
        if (m_CurSelectMountUnit == null)
        {
            return;
        }

        // Applying the fashion the mount already shows is refused with a message, and no request
        // is sent.
        if (m_CurSelectMountUnit.m_ShowIndex == m_FashionSlotId)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("MOUNT_FASHION_USED");
            return;
        }

        T3GameClient.MountManager.SendMountChangeShowRequest(m_CurSelectMountUnit.m_MountSlotID, m_FashionSlotId);
    }

    // 坐骑幻化信息改变时
    private void OnFashionInfoChange(ClientEvent eve)
    {
        if (eve == null || m_CurSelectMountUnit == null || m_FashionItems == null)
        {
            return;
        }
        // The unit is fetched again from the manager after the change and its fashion list is
        // sorted before the owned markers are redrawn.
        m_CurSelectMountUnit = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetMountUnitBySlotID(
            T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId);
        m_CurSelectMountUnit.SortDfnMountFashion();
        ChangeFashionInfo();
        // Also resets the duration boxes and the cost for the selected fashion, since its
        // ownership may have changed.
        FlushTimeInfo();
        BellaZo.DfnMountShow dfnMountShow = m_CurSelectMountUnit.GetShowDfnByIndex(m_FashionSlotId);
        if (dfnMountShow != null)
        {
            // Reports success using the name of the selected fashion's definition, and shows
            // nothing if that definition is missing.
            string labelTips = T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStr("ChangeMountSuccess", new string[] { dfnMountShow.Name });
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(labelTips, string.Empty);
        }
    }

    // 当升级进阶时才刷新等级
    private void OnUpgradeSuccess(ClientEvent eve)
    {
        // Only the level label is refreshed, and the stats stay as they were.
        FlushMountLevel();
    }

    // 当进阶时才刷新属性
    private void OnMountAdvance(ClientEvent eve)
    {
        // Only the speed and battle score labels are refreshed.
        FlushMountProperty();
    }
}
