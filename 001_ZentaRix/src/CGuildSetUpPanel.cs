/*
 * Edits the player's own guild: name, manifesto, join rule, minimum combat power, flag icon and
 * level limit, shown in a form and sent to the server in one modify request. Awake finds the
 * widgets under "Anchor/Window" and binds the buttons; OnShow fills the form from
 * GuildManager.m_MyGuildSummary and then subscribes to GEGuildModify, so each later modify event
 * refills the form through PlushPanelInfo. The arrow buttons change only local fields
 * (m_ApplyType, m_LevelValue, m_IconID) and their labels. OnClickOKBtn reads those fields together
 * with the three text inputs. OnClose unsubscribes, and OnRemove drops the widget references.
 */
using UnityEngine;
using T3GameClient;

class CGuildSetUpPanel : GameUIPanelBase
{
    /// <summary>
    /// Guild name input; OnClickOKBtn reads its text as the new name.
    /// </summary>
    UIInput m_Name = null;
    /// <summary>
    /// Manifesto input, filled from the summary's manifesto and sent as the second request
    /// argument.
    /// </summary>
    UIInput m_Info = null;

    /// <summary>
    /// 最低战斗力
    /// </summary>
    UIInput m_MinBattle = null;

    //申请类型
    UILabel m_Type;
    UISlicedSprite m_Icon;
    /// <summary>
    /// Loads and clears the flag sprite held in m_Icon; it stays usable only until OnRemove sets it
    /// to null.
    /// </summary>
    UIIconBaseEx m_IconBase = new UIIconBaseEx();
    UILabel m_Level;
    /// <summary>
    /// True while UpdateGuildInfo is registered; SetEventListen checks it so the handler is never
    /// added or removed twice.
    /// </summary>
    bool mEveListen = false;
    /// <summary>
    /// Join-rule index kept in the range 0..2 by the arrow buttons; it starts as the summary's
    /// limit_type and is cast back to PBEGuildJointLimitType on send.
    /// </summary>
    int m_ApplyType = 0;
    /// <summary>
    /// Id of the flag icon on show; it stays 0 until PlushPanelInfo finds an icon, and the icon
    /// arrows use it as their starting point.
    /// </summary>
    int m_IconID = 0;
    /// <summary>
    /// Level limit to send; the left arrow clamps it at 0 and the right arrow has no upper bound.
    /// </summary>
    int m_LevelValue = 0;

    void Awake()
    {
        UIButton btn = null;
        GameObject go = null;

        // All widgets live under this child; if it is missing, no widget is found and every field
        // keeps its null default.
        GameObject panel = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (panel != null)
        {
            btn = ObjectCommon.GetChildUIButton(panel, "Btn");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickOKBtn);
            }

            //帮派名称
            go = ObjectCommon.GetChild(panel, "group2/Input", false);
            if (go != null)
            {
                m_Name = go.GetComponent<UIInput>();
            }

            m_Type = ObjectCommon.GetChildUILabel(panel, "group3/Label2");

            btn = ObjectCommon.GetChildUIButton(panel, "group3/Btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickLeftBtn);
            }
            btn = ObjectCommon.GetChildUIButton(panel, "group3/Btn1");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickRightBtn);
            }

            //最低战斗力
            go = ObjectCommon.GetChild(panel, "group4/Input", false);
            if (go != null)
            {
                m_MinBattle = go.GetComponent<UIInput>();
            }

            m_Icon = ObjectCommon.GetChildUISlicedSprite(panel, "group5/guildFlag/ss_icon");
            if (m_Icon != null)
            {
                m_IconBase.SetSprite(m_Icon);
            }

            btn = ObjectCommon.GetChildUIButton(panel, "group5/Btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickLeftIconBtn);
            }
            btn = ObjectCommon.GetChildUIButton(panel, "group5/Btn1");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickRightIconBtn);
            }

            //帮派宣言
            go = ObjectCommon.GetChild(panel, "group6/Input", false);
            if (go != null)
            {
                m_Info = go.GetComponent<UIInput>();
            }

            m_Level = ObjectCommon.GetChildUILabel(panel, "group7/Label2");

            btn = ObjectCommon.GetChildUIButton(panel, "group7/Btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickLeftLevelBtn);
            }
            btn = ObjectCommon.GetChildUIButton(panel, "group7/Btn1");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickRightLevelBtn);
            }
        }
    }

    /// <summary>
    /// Fills the form before subscribing, so the first fill comes from the cached summary and not
    /// from an event.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        PlushPanelInfo();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Unregistering is left to OnClose; this only releases references and clears the icon loader.
    /// </summary>
    public override void OnRemove()
    {
        m_Name = null;
        m_Info = null;
        m_MinBattle = null;
        m_Type = null;
        m_Icon = null;
        if (m_IconBase != null)
        {
            m_IconBase.Clear();
        }
        m_IconBase = null;
        m_Level = null;
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    /// <summary>
    /// Adds or removes UpdateGuildInfo for GEGuildModify, and only when the requested state differs
    /// from mEveListen.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == this.mEveListen)
            return;

        if (bListen)
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEGuildModify, UpdateGuildInfo);
            mEveListen = true;
        }
        else
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEGuildModify, UpdateGuildInfo);
            mEveListen = false;
        }
    }

    /// <summary>
    /// Copies the cached guild summary into the form and the local fields. It returns early unless
    /// both the summary and the detail are loaded, and then the form keeps its previous contents.
    /// Because the modify event also calls this, any unsaved edits are replaced by the cached
    /// values.
    /// </summary>
    public void PlushPanelInfo()
    {
        if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary == null || T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildDetail == null)
        {
            return;
        }
        m_ApplyType = (int)T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.limit_type;
        if (m_Name != null)
        {
            m_Name.value = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.guild_name;
        }
        if (m_Info != null)
        {
            m_Info.value = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.manifesto;
        }
        if (m_MinBattle != null)
        {
            m_MinBattle.value = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.limit_combat_power.ToString();
        }

        if (m_Level != null)
        {
            // m_LevelValue is set only when the level label exists, so without the label the
            // arrows start from 0.
            m_LevelValue = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.limit_level;
            m_Level.text = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.limit_level.ToString();
        }

        if (m_IconBase != null)
        {
            // If no icon matches the summary's icon_id, m_IconID and the displayed flag keep their
            // previous values.
            GuildIcon icon = T3GameClient.Singleton<GuildManager>.GetInstance().GetGuildIconByID(T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.icon_id);
            if (icon != null)
            {
                m_IconID = icon.m_ID;
                m_IconBase.SetIcon(icon.m_AtlasName, icon.m_SpriteName, DefaultIconType.DIT_Item);
            }
        }

        // The text is set for each of the three limit types; for any other value the label keeps
        // its previous text.
        if (m_Type != null)
        {
            if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.limit_type == ZentaRix.PBEGuildJointLimitType.eGJLT_Forbid)
            {
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Forbid");
            }
            else if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.limit_type == ZentaRix.PBEGuildJointLimitType.eGJLT_Restriction)
            {
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Restriction");
            }
            else if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.limit_type == ZentaRix.PBEGuildJointLimitType.eGJLT_Open)
            {
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Open");
            }
        }
    }

    /// <summary>
    /// Sends only when the minimum combat power text parses as an int; otherwise it logs the text
    /// and sends nothing. For example, "12a" is rejected and "3000" is sent as 3000.
    /// </summary>
    void OnClickOKBtn()
    {
        int value = 0;
        bool bResult = int.TryParse(m_MinBattle.value, out value);
        if (bResult == false)
        {
            Common.DebugLog.Log(m_MinBattle.value + "convert to Int32 faild! ");
            return;
        }
        LorvoNor.MsgGuild.SendGuildModifyRequest(m_Name.value, m_Info.value, (ZentaRix.PBEGuildJointLimitType)m_ApplyType, value, m_IconID,m_LevelValue);
    }

    /// <summary>
    /// Steps the join rule back one and wraps from 0 to 2, for example 0 -&gt; -1 -&gt; 2, then
    /// shows that rule's text.
    /// </summary>
    void OnClickLeftBtn()
    {
        if (m_ApplyType >= 0)
        {
            m_ApplyType -= 1;
            if (m_ApplyType < 0)
            {
                m_ApplyType = 2;
            }

            if (m_ApplyType == 0)
            {//禁止申请
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Forbid");
            }
            else if (m_ApplyType == 1)
            {
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Restriction");
            }
            else if (m_ApplyType == 2)
            {//允许直接申请
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Open");
            }
        }
    }

    /// <summary>
    /// Steps the join rule forward one and wraps from 2 to 0, for example 2 -&gt; 3 -&gt; 0, using
    /// the same index-to-text mapping as the left arrow.
    /// </summary>
    void OnClickRightBtn()
    {
        if (m_ApplyType <= 2)
        {
            m_ApplyType += 1;
            if (m_ApplyType > 2)
            {
                m_ApplyType = 0;
            }

            if (m_ApplyType == 0)
            {//禁止申请
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Forbid");
            }
            else if (m_ApplyType == 1)
            {
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Restriction");
            }
            else if (m_ApplyType == 2)
            {//允许直接申请
                m_Type.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GJLT_Open");
            }
        }
    }

    /// <summary>
    /// Lowers the level limit by one but not below 0, for example 0 -&gt; -1 -&gt; 0, and shows the
    /// result.
    /// </summary>
    void OnClickLeftLevelBtn()
    {
        if (m_LevelValue >= 0)
        {
            m_LevelValue -= 1;
            if (m_LevelValue < 0)
            {
                m_LevelValue = 0;
            }
        }

        if (m_Level != null)
        {
            m_Level.text = m_LevelValue.ToString();
        }
    }

    /// <summary>
    /// Raises the level limit by one; no maximum is applied here.
    /// </summary>
    void OnClickRightLevelBtn()
    {
        m_LevelValue += 1;
        if (m_Level != null)
        {
            m_Level.text = m_LevelValue.ToString();
        }
    }

    /// <summary>
    /// Asks GuildManager for the icon to the left of the current one; if it returns none, the
    /// current icon stays.
    /// </summary>
    void OnClickLeftIconBtn()
    {
        if (m_IconBase != null)
        {
            GuildIcon icon = T3GameClient.Singleton<GuildManager>.GetInstance().GetLeftGuildIconByID(m_IconID);
            if (icon != null)
            {
                m_IconID = icon.m_ID;
                m_IconBase.SetIcon(icon.m_AtlasName, icon.m_SpriteName, DefaultIconType.DIT_Item);
            }
        }
    }

    /// <summary>
    /// Same as the left arrow but in the other direction through GuildManager's icon order.
    /// </summary>
    void OnClickRightIconBtn()
    {
        if (m_IconBase != null)
        {
            GuildIcon icon = T3GameClient.Singleton<GuildManager>.GetInstance().GetRightGuildIconByID(m_IconID);
            if (icon != null)
            {
                m_IconID = icon.m_ID;
                m_IconBase.SetIcon(icon.m_AtlasName, icon.m_SpriteName, DefaultIconType.DIT_Item);
            }
        }
    }

    /// <summary>
    /// Runs on GEGuildModify; the event's contents are ignored, and the form is reloaded from the
    /// cached summary.
    /// </summary>
    public void UpdateGuildInfo(ClientEvent eve)
    {
        PlushPanelInfo();
    }
}
