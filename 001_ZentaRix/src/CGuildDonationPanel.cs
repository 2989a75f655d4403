/*
 * Drives the guild donation panel, where the player donates from the unbound money balance (copper
 * tab) or from the unbound yuanbao balance (diamond tab). The tab handlers set m_type and load a
 * default amount. OnInputMoneyChanged clamps the typed amount to the matching balance and previews
 * the gains using the guild donate config. OnClickOKBtn opens a consume or confirm step, and its
 * callback re-reads the input before calling MsgGuild.SendGuildDonateRequest. While the panel is
 * shown, donation and money events refresh it, and kick-out or guild-destroy events close it.
 */
using UnityEngine;
using System;
using ZentaRix;
using T3GameClient;
using LorvoNor;
using Common;
using GalsaTix;

//公会捐献
internal class CGuildDonationPanel : GameUIPanelBase
{
    private ExUITab m_MoneyTab;
    private ExUITab m_DiamondTab;

    private UILabel m_MyMoney;
    private UILabel m_GuildMoney;
    private UILabel m_ContributionAddValue;
    private UILabel m_TreasureAddValue;
    private UILabel m_MyTongqian;
    private UILabel m_MyYuanbao;
    private UIInput m_InputMoney;
    private ExUIRichLabel m_Desc;
    /// <summary>
    /// Guards SetEventListen so each handler is added and removed at most once across repeated
    /// OnShow and OnClose calls.
    /// </summary>
    private bool mEveListen = false;

    /// <summary>
    /// Selected donation kind, shared by the tab handlers, the input preview and the OK button.
    /// Item pairs with the unbound money balance and blue with the unbound yuanbao balance. It
    /// starts as item.
    /// </summary>
    private PBEGuildDonateType m_type = PBEGuildDonateType.eGuildDonate_Item;

    private void Awake()
    {
        UIButton button = null;

        // All widgets are looked up under Anchor/Window; if that child is missing, no handlers are
        // wired and every field stays null.
        GameObject window = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (window != null)
        {
            button = ObjectCommon.GetChildUIButton(window, "Btn0");
            if (button != null)
            {
                EventDelegate.Set(button.onClick, new EventDelegate.Callback(OnClickCloseBtn));
            }

            button = ObjectCommon.GetChildUIButton(window, "Btn3");
            if (button != null)
            {
                EventDelegate.Set(button.onClick, new EventDelegate.Callback(OnClickOKBtn));
            }

            m_DiamondTab = ObjectCommon.GetChildExUITab(window, "P1");
            if (m_DiamondTab != null)
            {
                m_DiamondTab.OnClickHandler = OnClickDiamondBtn;
            }

            m_MoneyTab = ObjectCommon.GetChildExUITab(window, "P0");
            if (m_MoneyTab != null)
            {
                m_MoneyTab.OnClickHandler = OnClickCopperBtn;
            }

            m_InputMoney = ObjectCommon.GetChildUIInput(window, "InputMoney");
            if (m_InputMoney != null)
            {
                // Only sets the on-screen keyboard; the text itself is parsed and filtered in
                // OnInputMoneyChanged.
                m_InputMoney.keyboardType = UIInput.KeyboardType.NumbersAndPunctuation;
                m_InputMoney.value = string.Empty;
                EventDelegate.Set(m_InputMoney.onChange, new EventDelegate.Callback(OnInputMoneyChanged));
            }


            m_MyMoney = ObjectCommon.GetChildUILabel(window, "P3/l1");

            m_TreasureAddValue = ObjectCommon.GetChildUILabel(window, "P3/l2");
            if (m_TreasureAddValue != null)
            {
                m_TreasureAddValue.text = string.Empty;
            }

            m_GuildMoney = ObjectCommon.GetChildUILabel(window, "P4/l1");

            m_ContributionAddValue = ObjectCommon.GetChildUILabel(window, "P4/l2");
            if (m_ContributionAddValue != null)
            {
                m_ContributionAddValue.text = string.Empty;
            }

            m_Desc = ObjectCommon.GetChildRichLabel(window, "rl");

            m_MyYuanbao = ObjectCommon.GetChildUILabel(window, "P5/l1");

            m_MyTongqian = ObjectCommon.GetChildUILabel(window, "P6/l1");
        }
    }
       
    public override void OnShow(System.Object showParam = null)
    {
        // Reflects the remembered m_type on the tabs, but PlushInfo, which runs next, selects the
        // copper tab again whenever a guild detail exists.
        if (m_type == PBEGuildDonateType.eGuildDonate_Item)
        {
            if (m_MoneyTab != null)
                m_MoneyTab.pressed = true;
        }
        else if (m_type == PBEGuildDonateType.eGuildDonate_Blue)
        {
            if (m_DiamondTab != null)
                m_DiamondTab.pressed = true;
        }
		PlushInfo();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        // Drops the handlers so a hidden panel neither refreshes nor closes itself on guild or
        // money events.
        SetEventListen(false);
    }

    public override void OnRemove()
    {
        m_MoneyTab = null;
        m_DiamondTab = null;

        m_MyMoney = null;
        m_GuildMoney = null;

        m_ContributionAddValue = null;
        m_TreasureAddValue = null;

        m_InputMoney = null;
    }

    public override void GetRollbackdata(ref object data)
    {
       
    }

    private void SetEventListen(bool bListen)
    {
        // Returning on an unchanged state keeps the event manager from getting the same handler
        // twice, or a removal without a prior add.
        if (bListen == mEveListen)
            return;

        if (bListen == true)
        {           
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildDonate, UpdateGuildInfo);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            // Being kicked out and the guild being destroyed both go to BeKickoutGuild, which
            // closes the panel.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildDestroy, BeKickoutGuild);

            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildDonate, UpdateGuildInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEBeKickoutGuild, BeKickoutGuild);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildDestroy, BeKickoutGuild);

            mEveListen = false;
        }
    }
    /// <summary>
    /// Refreshes the balances and resets the form. It stops with nothing shown when there is no
    /// guild detail, and with only the guild money filled in when there is no user entity. Because
    /// the GEGuildDonate and GEMoneyChanged handlers call it, any such event also clears a typed
    /// amount and reloads the copper default.
    /// </summary>
    public void PlushInfo()
    {
        if (GuildManager.GetInstance().m_MyGuildDetail == null)
            return;

        if (m_GuildMoney != null)
        {
            m_GuildMoney.text = GuildManager.GetInstance().m_MyGuildDetail.guild_money.ToString();
        }

        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null)
            return;

        if (m_MyMoney != null)
        {
            m_MyMoney.text = entity.GetGuildContribution().ToString();
        }

        if (m_MyYuanbao != null)
        {
            m_MyYuanbao.text = MoneyManger.GetInstance().GetMoneyValue(TConsumeType.UnBoundYuanBao).ToString();
        }

        if (m_MyTongqian != null)
        {
            m_MyTongqian.text = MoneyManger.GetInstance().GetMoneyValue(TConsumeType.UnBoundMoney).ToString();
        }

        // Clears the input and both preview labels, then selects the copper tab. If that tab is
        // already pressed, OnClickCopperBtn is called directly to set m_type and load the default
        // item count; otherwise the tab is only marked pressed.
        Clear();
        if (m_MoneyTab != null)
        {
            if (m_MoneyTab.pressed)
            {
                OnClickCopperBtn(m_MoneyTab);
            }
            else
            {
                m_MoneyTab.pressed = true;
            }
        }

        if(m_Desc != null)
        {
            // Fixed rich-text description with inline icon tags; it does not follow the donate
            // config.
            m_Desc.text = "1<I=1,34,34>#ui_icon_1:banggong</I> = 1<I=1,34,34>#ui_icon_1:bangpaizijin</I> = 5000<I=1,34,34>#ui_icon_1:tongqian</I> = 1<I=1,34,34>#ui_icon_1:xianyu</I>";
        }
    }
    private void Clear()
    {
        if (m_InputMoney != null)
        {
            m_InputMoney.value = string.Empty;
        }
        if (m_TreasureAddValue != null)
        {
            m_TreasureAddValue.text = string.Empty;
        }
        if (m_ContributionAddValue != null)
        {
            m_ContributionAddValue.text = string.Empty;
        }
    }

    /// <summary>
    /// Runs on every edit of the amount field. Unparseable text and zero clear the field. Otherwise
    /// the amount is clamped to the balance for the current m_type, and both preview labels show it
    /// divided by the config rates using integer division. Example with item_rate 5000,
    /// contribution_rate 1 and a balance of 20000: typing 12000 shows +2 on both labels, while
    /// typing 30000 rewrites the text to 20000 and shows +4.
    /// </summary>
    private void OnInputMoneyChanged()
    {
        // Without a donate config nothing is clamped or previewed, and the typed text stays as
        // entered.
        PBGuildDonateConfig guildDonateConfig = GuildManager.GetInstance().GetGuildDonateConfig();
        if (guildDonateConfig == null)
            return;

        int amount = 0;
        bool rv = int.TryParse(UIInput.current.value, out amount);

        // Only zero and non-numbers are rejected here; the 5000 minimum for the money path is
        // checked later, in OnClickOKBtn and OnDonateOK.
        if (!rv || amount == 0)
        {
            UIInput.current.value = string.Empty;
            return;
        }

        if (m_type == PBEGuildDonateType.eGuildDonate_Item)
        {
            // An amount equal to the balance also takes the clamping branch, which yields the same
            // number.
            if (amount < MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_MONEY))
            {
                m_InputMoney.value = UIInput.current.value;
            }
            else
            {
                amount = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_MONEY);
                m_InputMoney.value = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_MONEY).ToString();
            }

            if (m_ContributionAddValue != null)
            {
                m_ContributionAddValue.text = string.Format("+{0}", (amount / guildDonateConfig.item_rate).ToString());
            }
            if (m_TreasureAddValue != null)
            {
                m_TreasureAddValue.text = string.Format("+{0}", (amount / guildDonateConfig.item_rate / guildDonateConfig.contribution_rate).ToString());
            }

        }
        else if (m_type == PBEGuildDonateType.eGuildDonate_Blue)
        {
            // Same clamp and preview as the money path, but against the unbound yuanbao balance
            // and blue_rate.
            if (amount < MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO))
            {
                m_InputMoney.value = UIInput.current.value;
            }
            else
            {
                amount = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO);
                m_InputMoney.value = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
            }

            if (m_ContributionAddValue != null)
            {
                m_ContributionAddValue.text = string.Format("+{0}", (amount / guildDonateConfig.blue_rate).ToString());
            }
            if (m_TreasureAddValue != null)
            {
                m_TreasureAddValue.text = string.Format("+{0}", (amount / guildDonateConfig.blue_rate / guildDonateConfig.contribution_rate).ToString());
            }
        }
    }


    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("guild_donation_panel");
    }

    /// <summary>
    /// Neither branch sends the request directly; it is sent from a callback, which parses the
    /// input again at that time.
    /// </summary>
    private void OnClickOKBtn()
    {
        if (m_type == PBEGuildDonateType.eGuildDonate_Item)
        {
            if (null == m_InputMoney)
                return;

            int nCopper = 0;
            if (m_InputMoney != null && m_InputMoney.value != string.Empty)
            {
                int.TryParse(m_InputMoney.value, out nCopper);
            }

            // An empty or unparseable field parses to 0, so it also shows
            // GuildDonateLimitTongqian.
            if (nCopper < 5000)
            {
                MessageCodeMgr.GetInstance().ShowMessage("GuildDonateLimitTongqian");
                return;
            }

            // OnDonateOK is passed as the callback here, and that method does the send.
            VItemManager.GetInstance().WantConsume(TConsumeFunction.CreateImmortal, nCopper, OnDonateOK);
        }
        else if (m_type == PBEGuildDonateType.eGuildDonate_Blue)
        {
            int nBlue = 0;
            if (m_InputMoney != null && m_InputMoney.value != string.Empty)
            {
                int.TryParse(m_InputMoney.value, out nBlue);
            }

            // The blue path has no minimum, and an empty field becomes 0. The amount plus an icon
            // tag fills the vitem_consume template for the confirmation text.
            string xianyu = nBlue + "<I=1,34,34>#ui_icon_1:xianyu</I>";
            string content = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("vitem_consume"), xianyu); ;

            // OnClickAccessOK is passed as the confirm callback; it holds the balance check and
            // the send.
            AffrimManager.GetInstance().ShowAffrimWindow(content, OnClickAccessOK);
        }
    }

    /// <summary>
    /// Blue-path callback: parses the input again, shows GMPETHATCHFIALTIPS when the yuanbao
    /// balance cannot cover the amount, and otherwise sends the request with the current m_type.
    /// </summary>
    private void OnClickAccessOK()
    {
        if (null == m_InputMoney)
            return;

        int nBlue = 0;
        if (m_InputMoney != null && m_InputMoney.value != string.Empty)
        {
            int.TryParse(m_InputMoney.value, out nBlue);
        }

        if (!MoneyManger.GetInstance().CanAfford(T3MoneyType.UNBOUND_YUANBAO, nBlue))
        {
            MessageCodeMgr.GetInstance().ShowMessage("GMPETHATCHFIALTIPS");
            return;
        }
        MsgGuild.SendGuildDonateRequest(m_type, nBlue);
 
    }

    /// <summary>
    /// Money-path callback: repeats the 5000 minimum silently, because the field may have changed
    /// since OnClickOKBtn, then sends the request with the current m_type.
    /// </summary>
    private void OnDonateOK()
    {
        if (null == m_InputMoney)
            return;

        int nCopper = 0;
        if (m_InputMoney != null && m_InputMoney.value != string.Empty)
        {
            int.TryParse(m_InputMoney.value, out nCopper);
        }

        if (nCopper < 5000)
        {
            return;
        }
        MsgGuild.SendGuildDonateRequest(m_type, nCopper);
    }

    /// <summary>
    /// Switches to yuanbao donation and clears the previews. The field is left empty when the guild
    /// config or its donate config is missing.
    /// </summary>
    private void OnClickDiamondBtn(ExUIWidget sender)
    {
        m_type = PBEGuildDonateType.eGuildDonate_Blue;
        Clear();

        if (m_InputMoney != null
            && GuildManager.GetInstance().m_GuildConfig != null
            && GuildManager.GetInstance().m_GuildConfig.donate_config != null)
        {
            m_InputMoney.value = GuildManager.GetInstance().m_GuildConfig.donate_config.default_blue_count.ToString();
        }
    }

    /// <summary>
    /// Switches to money donation and clears the previews. The configured default item count is
    /// loaded only when the guild config and its donate config both exist.
    /// </summary>
    private void OnClickCopperBtn(ExUIWidget sender)
    {
        m_type = PBEGuildDonateType.eGuildDonate_Item;
        Clear();

        if (m_InputMoney != null
            && GuildManager.GetInstance().m_GuildConfig != null
            && GuildManager.GetInstance().m_GuildConfig.donate_config != null)
        {
            m_InputMoney.value = GuildManager.GetInstance().m_GuildConfig.donate_config.default_item_count.ToString();
        }
    }

    private void RefreshMoneyInfo(ClientEvent eve)
    {
        PlushInfo();
    }

    private void UpdateGuildInfo(ClientEvent eve)
    {
        PlushInfo();
    }

    /// <summary>
    /// Closes by the same window key as the close button.
    /// </summary>
    private void BeKickoutGuild(ClientEvent eve)
    {
        GameUIManager.instance.CloseWindowToRollback("guild_donation_panel");
    }
}
