/*
 * Shows the player's guild level, funds, upkeep costs, level-up cost and construction progress,
 * and sends the level-up request. PlushInfo reads the summary, detail and config from GuildManager
 * and changes nothing unless all three are present. It runs on show and again on
 * GEGuildLevelUpSuccess while the panel is open. The add button opens guild_donation_panel.
 */
using UnityEngine;
using Common;
using T3GameClient;

class CGuildLevelupPanel : GameUIPanelBase
{
    UILabel m_Level;
    UILabel m_Money;
    UILabel m_CurExpend;
    UILabel m_NextExpend;
    UILabel m_UpExpend;
    UILabel m_BuildValue;
    UISlider m_BuildBar;

    bool mEveListen = false;
    public CGuildLevelupPanel()
    {
    }

    void Awake()
    {
        UIButton pBtn = null;
        GameObject pRoot = ObjectCommon.GetChild(base.gameObject, "Anchor/Window");
        if (pRoot != null)
        {
            m_Level = ObjectCommon.GetChildUILabel(pRoot, "group1/Label1");
            m_Money = ObjectCommon.GetChildUILabel(pRoot, "group1/Label2");
            m_CurExpend = ObjectCommon.GetChildUILabel(pRoot, "group1/Label3");
            m_NextExpend = ObjectCommon.GetChildUILabel(pRoot, "group1/Label4");
            m_UpExpend = ObjectCommon.GetChildUILabel(pRoot, "group1/Label5");
            m_BuildValue = ObjectCommon.GetChildUILabel(pRoot, "group1/Label6");
            m_BuildBar = ObjectCommon.GetChildUISlider(pRoot, "group1/bar");

            pBtn = ObjectCommon.GetChildUIButton(pRoot, "group0/Btn0");
            if (pBtn != null)
            {
                EventDelegate.Set(pBtn.onClick, OnClickAddBtn);
            }

            pBtn = ObjectCommon.GetChildUIButton(pRoot, "Btn1");
            if (pBtn != null)
            {
                EventDelegate.Set(pBtn.onClick, OnClickOKBtn);
            }
        }
    }

    public override void OnShow(System.Object showParam = null)
    {
        PlushInfo();
        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

	public override void  OnRemove()
	{
        m_Level = null;
        m_Money = null;
        m_CurExpend = null;
        m_NextExpend = null;
        m_UpExpend = null;
	}

	public override void  GetRollbackdata(ref System.Object data)
	{
		
	}

    /// <summary>
    /// Returns early when already in the requested state, so OnLevelUpSuccess is never registered
    /// twice.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuildLevelUpSuccess, OnLevelUpSuccess);

            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuildLevelUpSuccess, OnLevelUpSuccess);

            mEveListen = false;
        }
    }

    public void PlushInfo()
    {
        var pMySum = GuildManager.GetInstance().m_MyGuildSummary;
        var pMyDetail = GuildManager.GetInstance().m_MyGuildDetail;
        var pCfg = GuildManager.GetInstance().m_GuildConfig;
        // Leaves every label as it was when any of the three sources is missing.
        if (pMySum == null || pMyDetail == null ||  pCfg == null)
        {
            return;
        }
        
        if (m_Level != null)
        {
            m_Level.text = string.Format("Lv.{0}", pMySum.guild_level);
        }
        if (m_Money != null)
        {
            m_Money.text = pMyDetail.guild_money.ToString();
        }
        if (m_CurExpend != null)
        {
            m_CurExpend.text = pMyDetail.next_maintenance_cost.ToString();
        }
        if (m_NextExpend != null)
        {
            m_NextExpend.text = pMyDetail.levelup_maintenance_cost.ToString();
        }
        if (m_UpExpend != null)
        {
            m_UpExpend.text = pMyDetail.levelup_cost.ToString();
        }
        if (m_BuildValue != null)
        {
            // level_config is indexed by the current guild_level, so the target is that level's
            // guild_exp. For example, with 150 experience and a target of 300 the label reads
            // "150/300".
            m_BuildValue.text = string.Format("{0}/{1}", pMyDetail.guild_exp, pCfg.level_config[pMySum.guild_level].guild_exp);
        }
        if (m_BuildBar !=  null)
        {
           // Both operands are cast to float so the ratio keeps its fraction even when the fields
           // are integers; 150 of 300 gives a bar value of 0.5.
           m_BuildBar.value = (float)pMyDetail.guild_exp / (float)pCfg.level_config[pMySum.guild_level].guild_exp;
        }
    }

    //升级
    private void OnClickOKBtn()
    {
        // Sends the request only; the panel refreshes when GEGuildLevelUpSuccess comes back.
        LorvoNor.MsgGuild.SendGuildLevelupRequest();
    }

    //捐赠
    private void OnClickAddBtn()
    {
        GameUIManager.instance.ShowWindow("guild_donation_panel");
    }

    public void OnLevelUpSuccess(ClientEvent eve)
    {
        PlushInfo();
    }
}
