/// <summary>
/// Renders one cell of the rune bag grid and handles clicks on it. OnInitItem reads the owned rune
/// locations from RuneManager.m_OwenRuneList and the slot count of the rune inventory. Indices
/// inside the owned list show that rune, indices between the list length and the slot count show an
/// open empty cell, and indices at or past the slot count show a masked, locked cell. Clicking a
/// locked empty cell starts a paid bag expansion through VItemManager.WantConsume, with
/// HandleBagExpandConsumeTip and SendBagExpandRequest passed as callbacks. Clicking a filled cell
/// opens the rune tip, and every non-null click stores mIndex in RuneManager.m_SelectIndex.
/// </summary>
internal class InlayRuneItem : UIListItem
{
    /// <summary>
    /// Minimum number of seconds between two expansion requests from this cell, measured against
    /// m_LastRequireBagExpandTimeStamp.
    /// </summary>
    private const float m_RequestInternelProtect = 1f;
    UIDynamicEffect m_Effect;
    private UIGameItemEx2 m_UIItem;
    T3GameClient.MountUnit m_CurMountUnit;
    System.Collections.Generic.List<INVENTORY.TInvLocation> m_DataList;
    /// <summary>
    /// Set only in SendBagExpandRequest, so the throttle counts from the last request actually
    /// sent, not from the last click.
    /// </summary>
    float m_LastRequireBagExpandTimeStamp;

    void Awake()
    {
        m_UIItem = gameObject.GetComponent<UIGameItemEx2>();
        if (m_UIItem == null)
            m_UIItem = gameObject.AddComponent<UIGameItemEx2>();

        m_Effect = ObjectCommon.GetChildComponent<UIDynamicEffect>(gameObject, "effect");
    }

    public override void OnInitItem()
    {
        if (m_UIItem == null)
            return;

        m_CurMountUnit = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance()
            .GetMountUnitBySlotID(T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId);

        if (m_CurMountUnit == null)
            return;

        m_UIItem.Clear();
        m_UIItem.SetOnClicked(OnBagItemClicked);
        m_DataList = T3GameClient.Singleton<RuneManager>.GetInstance().m_OwenRuneList;

        if (m_DataList == null)
            return;

        InvBase tInventory = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetInventory(INVENTORY.TInventory.enRune);
        if (tInventory == null)
            return;

        int CurInventorySlotCount = tInventory.GetSlotCount();
        if (mIndex < 0)
            return;

        if (mIndex < T3GameClient.Singleton<RuneManager>.GetInstance().m_OwenRuneList.Count)
        {
            INVENTORY.TInvLocation m_Location = m_DataList[mIndex];
            if (m_Location == null)
                return;

            m_UIItem.SetMask(false);
            m_UIItem.SetLock(false);
            m_UIItem.SetInfo(m_Location);

            // The swallow highlight plays once: after it starts, m_SwallowedRuneSlotId is reset to
            // -1, so later refreshes of this cell or any other cell do not replay it.
            if (m_Effect != null && T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_SwallowedRuneSlotId == m_Location.Slot)
            {
                m_Effect.gameObject.SetActive(true);
                m_Effect.OnPlay(-1);
                T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_SwallowedRuneSlotId = -1;
            }
        }
        else
        {
            m_UIItem.Clear();
            // Example with 5 owned runes and 20 slots: index 7 is an open empty cell, and index 20
            // is masked and locked until the bag grows.
            if (mIndex < CurInventorySlotCount)
            {
                m_UIItem.SetMask(false);
                m_UIItem.SetLock(false);
            }
            else
            {
                m_UIItem.SetMask(true);
                m_UIItem.SetLock(true);
            }
        }

    }

    private void OnBagItemClicked(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
            return;


        T3GameClient.Singleton<RuneManager>.GetInstance().m_SelectIndex = mIndex;

        // A cell with no info is either an open empty slot or a locked one. Only indices at or
        // past the slot count go on to the expansion flow; open empty cells do nothing beyond
        // recording the selection.
        if (currentSelect.GetInfo() == null)
        {
            float Now = UnityEngine.Time.time;
            // A click within 1 second of the last sent request shows the frequency message and
            // starts nothing.
            if (Now - m_LastRequireBagExpandTimeStamp < m_RequestInternelProtect)
            {
                T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("CLIENT_REQUIRE_TOO_FREQUENCLY");
                return;
            }

            InvBase tInventory = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetInventory(INVENTORY.TInventory.enRune);
            if (tInventory == null)
                return;

            int CurInventorySlotCount = tInventory.GetSlotCount();

            if (mIndex >= CurInventorySlotCount)
            {
                // The cost is computed from the current slot count up to the clicked index. A zero
                // or negative cost starts no consume prompt.
                int moneyToCost = T3GameClient.Singleton<PlayerInvManager>.GetInstance().CalcRuneExpandCost(CurInventorySlotCount, mIndex);
                if (moneyToCost > 0)
                {
                    T3GameClient.Singleton<VItemManager>.GetInstance().WantConsume(Common.TConsumeFunction.BagExpand,
                    moneyToCost, SendBagExpandRequest,
                    null,
                    null,
                    false,
                    HandleBagExpandConsumeTip,
                    0);
                }
            }
            return;
        }

        UIToolTipManagerEx.CTipBtnCSS buttonCss = T3GameClient.Singleton<UIToolTipManagerEx>.GetInstance().GetTipButton(UIToolTipManagerEx.TTipPlaceType.enMountRune, currentSelect.GetInfo());

        // The tip opens only when the inventory resolves the clicked location to a GameItemSlot.
        GameItemSlot GameSlot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(currentSelect.GetInfo());

        if (null == GameSlot)
            return;

        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowRuneTip(GameSlot, ShowTipsType.STT_RunePackSlot, buttonCss);
    }

    private void SendBagExpandRequest()
    {
        m_LastRequireBagExpandTimeStamp = UnityEngine.Time.time;
        // Asks for expansion up to this cell's index, so all locked cells before it open as well.
        T3GameClient.Singleton<PlayerInvManager>.GetInstance().BagExpand(mIndex, INVENTORY.TInventory.enRune);
    }

    private string HandleBagExpandConsumeTip(string content)
    {
        string tip = string.Empty;
        InvBase tInventory = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetInventory(INVENTORY.TInventory.enRune);
        if (tInventory == null)
            return tip;

        int CurInventorySlotCount = tInventory.GetSlotCount();
        // ExtendNum is the number of new slots needed to reach this cell. For example, with 20
        // slots and mIndex 24 it is 24 - 20 + 1 = 5. Cells already inside the bag give 0 or less
        // and an empty tip.
        int ExtendNum = mIndex - CurInventorySlotCount + 1;
        if (ExtendNum > 0)
        {
            string baseTip = T3GameClient.Singleton<VItemManager>.GetInstance().GetVitemConsumeTip(Common.TConsumeFunction.BagExpand);
            // The localized template receives the slot count as {0} and the text passed in by the
            // caller as {1}.
            tip = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal(baseTip), ExtendNum, content);
        }
        return tip;
    }

    void OnDestroy()
    {
        if (m_UIItem != null)
        {
            m_UIItem.Clear();
        }

        m_UIItem = null;
    }
}
