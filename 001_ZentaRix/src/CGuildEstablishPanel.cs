/*
 * Runs the guild creation form. Awake wires the name, info and power inputs and the create button,
 * and registers the background sprite for the avatar. OnShow shows the creation coin cost from the
 * guild config and refreshes the avatar. OnClickCreateBtn validates the inputs, then sends
 * MsgGuild.SendGuildCreateRequest with gold coin as the currency. OnClose clears NPC avatars
 * through AvatarManager.
 */
using UnityEngine;
using ZentaRix;
using T3GameClient;
using GalsaTix;
using Common;

//公会建立
internal class CGuildEstablishPanel : GameUIPanelBase
{
    private UILabel m_Value;
    private ExUIButton m_IconBtn;
    private UISlicedSprite m_Icon;
    private UIInput m_Name;
    private UIInput m_Info;
    private UIInput m_Power;

    private GuildIcon m_SelectIcon;
    private UIIconBaseEx m_IconBase = new UIIconBaseEx();

    private UISlicedSprite m_AvaterSp;
    private bool mEveListen = false;

    private void Awake()
    {
        GameObject window = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (window != null)
        {
            m_Value = ObjectCommon.GetChildUILabel(window, "lanzuan/l1");
            m_IconBtn = ObjectCommon.GetChildExUIButton(window, "guildFlag/b1");
            if (m_IconBtn != null)
            {
                m_IconBtn.OnButtonSender = OnClickIconBtn;
            }

            m_Icon = ObjectCommon.GetChildUISlicedSprite(window, "guildFlag/ss_icon");
            if (m_Icon != null)
            {
                m_IconBase.SetSprite(m_Icon);
            }


            UIButton button = ObjectCommon.GetChildUIButton(window, "Btn1");
            if(button != null)
            {
                EventDelegate.Set(button.onClick, new EventDelegate.Callback(OnClickCreateBtn));
            }
            
            GameObject uiInputObj = ObjectCommon.GetChild(window, "Input0", false);
            if (uiInputObj != null)
            {
                m_Name = uiInputObj.GetComponent<UIInput>();
                if (m_Name != null)
                {
                    m_Name.defaultText = StringManagerParser.instance().GetStaticStringVal("CreateClanName");
                    // A characterLimit of 0 leaves the field unbounded; length limits are checked
                    // in OnClickCreateBtn instead.
                    m_Name.characterLimit = 0;
                }
            }

            uiInputObj = ObjectCommon.GetChild(window, "Input1", false);
            if (uiInputObj != null)
            {
                m_Info = uiInputObj.GetComponent<UIInput>();
                if (m_Info != null)
                {
                    m_Info.defaultText = StringManagerParser.instance().GetStaticStringVal("CreateClanInfo");
                    m_Info.characterLimit = 0;
                }
            }
            uiInputObj = ObjectCommon.GetChild(window, "Input2", false);
            if (uiInputObj != null)
            {
                m_Power = uiInputObj.GetComponent<UIInput>();
                if (m_Power != null)
                {
                    m_Power.defaultText = StringManagerParser.instance().GetStaticStringVal("CreateClanPower");
                    // The power field gets a change handler that filters its text, and it keeps
                    // its own character limit.
                    EventDelegate.Set(m_Power.onChange, OnInputPowerChanged);
                }
            }

            m_AvaterSp = ObjectCommon.GetChildUISlicedSprite(window, "bg");
            // Registers the background sprite under the key guild_establish_panel, the same key
            // that FlushAvater passes to NpcAvaterManager.
            AvatarManager.GetInstance().AddUserAvatarSprite(m_AvaterSp, "guild_establish_panel", false);
        }
    }
      
    public override void OnShow(System.Object showParam = null)
    {
        // Without a guild config, everything in OnShow is skipped, including SetEventListen and
        // the avatar refresh.
        if(GuildManager.GetInstance().m_GuildConfig == null)
            return;

        if (m_Value != null)
        {
            m_Value.text = GuildManager.GetInstance().m_GuildConfig.creation_coin_cost.ToString();
        }
        SetEventListen(true);

        FlushAvater();
    }

    public override void OnClose()
    {
        SetEventListen(false);

        AvatarManager.GetInstance().ClearNpc();
    }

    public override void OnRemove()
    {
        m_Value = null;
        m_IconBtn = null;
        m_Icon = null;
        if (m_IconBase != null)
        {
            m_IconBase.Clear();
        }
        m_IconBase = null;
        m_Name = null;
        m_Info = null;
        m_SelectIcon = null;

        m_Power = null;
        m_AvaterSp = null;
    }

    public override void GetRollbackdata(ref object data)
    {
      
    }

    /// <summary>
    /// Only tracks the flag; no event handlers are added or removed here.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen == true)
        {
            mEveListen = true;
        }
        else
        {
            mEveListen = false;
        }
    }

    /// <summary>
    /// Clears the power field when its text is not a number or is zero; any other value is written
    /// back unchanged.
    /// </summary>
    private void OnInputPowerChanged()
    {
        int result = 0;
        bool rv = int.TryParse(UIInput.current.value, out result);

        if (!rv || result == 0)
        {
            UIInput.current.value = string.Empty;
            return;
        }

        m_Power.value = UIInput.current.value;
    }

    /// <summary>
    /// Checks in this order, each failure showing its own message key: empty name, name longer than
    /// 6 characters, info longer than 20 characters. If a user entity exists, it then sends the
    /// name, the player's role as an int, the info, and the parsed power, which is 0 when the field
    /// is empty.
    /// </summary>
    private void OnClickCreateBtn()
    {
        if(string.IsNullOrEmpty(m_Name.value))
        {
            //名称不能为空             Guild_Name_Is_Null
            MessageCodeMgr.GetInstance().ShowMessage("Guild_Name_Is_Null");
            return;
        }

        if (m_Name.value.Length > 6)
        {
            MessageCodeMgr.GetInstance().ShowMessage("Guild_Name_Is_Long");
            return;
        }

        if (m_Info.value.Length > 20)
        {
            MessageCodeMgr.GetInstance().ShowMessage("Guild_Info_Is_Null");
            return;
        }
        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null)
            return;

        int popularity = 0;
        if (m_Power != null && m_Power.value != string.Empty)
        {
            int.TryParse(m_Power.value, out popularity);
        }
        
        LorvoNor.MsgGuild.SendGuildCreateRequest(PBCurrencyType.eCT_GoldCoin, m_Name.value, (int)entity.mPlayerRole, m_Info.value, popularity); 
    }

    private void OnClickIconBtn(ExUIWidget sender)
    {

    }

    /// <summary>
    /// Refreshes the avatar only when the background sprite was found in Awake.
    /// </summary>
    void FlushAvater()
    {
        if (m_AvaterSp != null)
            NpcAvaterManager.GetInstance().SetAvaterUI(m_AvaterSp, "guild_establish_panel", -1, -1);
    }
}
