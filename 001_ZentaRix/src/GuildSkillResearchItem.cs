/*
 * One row of the guild skill research list. PlushInfo takes a skill config and finds the guild's
 * study record for that skill id in the guild building data, which gives the current level and
 * remaining cooldown. It fetches the skill data for that level to fill the name, level,
 * description and icon. It then shows either the research button or a cooldown panel. The cooldown
 * panel is driven by UpdateRefreshTime, repeated once per second. The cost comes from the skill's
 * per-level study info and turns red when it exceeds guild money. The research and cooldown
 * buttons open the affirm panel with a formatted message. They set a callback that sends the
 * matching guild request.
 */
using UnityEngine;
using System.Collections.Generic;
using BattleModule;


class GuildSkillResearchItem : MonoBehaviour
{
    private UISlicedSprite m_Icon;
    private UILabel m_Name;
    private UILabel m_Expend;
    private ExUIRichLabel m_Desc;
    private UILabel m_Level;
    private UIButton m_ResearchBtn;
    private GameObject m_CD;
    private UILabel m_Time;
    private UILabel m_Money;
    private int m_MoneyValue;

    public ZentaRix.PBSkillStudyCfg m_Skill;
    // proxy method
    public delegate void DelegateOnClick();
    public DelegateOnClick OnClick;
    /// <summary>
    /// Cost of the current level, shown in the research confirmation message.
    /// </summary>
    private int m_ExpendValue;
    /// <summary>
    /// Remaining cooldown in seconds. UpdateRefreshTime lowers it by one on each once-per-second
    /// call.
    /// </summary>
    private int m_CDTime;
    /// <summary>
    /// Skill data for the current level. The skill icon button shows it as a tooltip.
    /// </summary>
    private SkillCfgData m_CurrData;

    //逻辑图标
    private UIIconBaseEx m_IconBase = new UIIconBaseEx();
    
    void Awake()
    {
        UIButton btn = null;

        m_Icon = ObjectCommon.GetChildUISlicedSprite(gameObject, "it/ss_icon");
        if (m_Icon != null)
        {
             // Hands the sprite to the icon helper, which later sets the atlas and icon on it.
             m_IconBase.SetSprite(m_Icon);
        }
        btn = ObjectCommon.GetChildUIButton(gameObject, "it/b1");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickSkillBtn);
        }

        m_Name = ObjectCommon.GetChildUILabel(gameObject, "l0");
        m_Expend = ObjectCommon.GetChildUILabel(gameObject, "l2value");
        m_Desc = ObjectCommon.GetChildRichLabel(gameObject, "l1");
        m_Level = ObjectCommon.GetChildUILabel(gameObject, "l3");

        m_ResearchBtn = ObjectCommon.GetChildUIButton(gameObject, "btn0");
        if (m_ResearchBtn != null)
        {
            EventDelegate.Set(m_ResearchBtn.onClick, OnClickResearchBtn);
        }
        m_CD = ObjectCommon.GetChild(gameObject, "CD");
        m_Time = ObjectCommon.GetChildUILabel(gameObject, "CD/l3");
        m_Money = ObjectCommon.GetChildUILabel(gameObject, "CD/l4");

        btn = ObjectCommon.GetChildUIButton(gameObject, "CD/btn1");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickCDBtn);
        }
    }

    void OnDestroy()
    {
        if (m_IconBase != null)
        {
            m_IconBase.Clear();
        }
        m_IconBase = null;

        m_Icon = null;
        m_Name = null;
        m_Expend = null;
        m_Desc = null;
        m_ResearchBtn = null;
        m_CD = null;
        m_Time = null;
        m_Money = null;
        m_Level = null;
    }
    
    public void PlushInfo(ZentaRix.PBSkillStudyCfg skill)
    {
        if (skill == null) return;
        m_Skill = skill;

        int skill_level = 0;
        // A skill with no study record is treated as level 0 with no cooldown.
        ZentaRix.PBSkillStudy studyInfo = GetGSStudyInfo(skill.secial_id);
        if (studyInfo == null)
        {
            m_CDTime = 0;
            skill_level = 0;
        }
        else
        {
            m_CDTime = (int)studyInfo.cd_time;
            skill_level = studyInfo.level;
        }

        m_CurrData = BattleDataManager.GetInstance().GetSkillCfgData(m_Skill.secial_id, skill_level);
        // Returns before the cooldown and cost steps, so any cooldown panel, timer and cost from
        // an earlier call stay as they were.
        if (m_CurrData == null || m_CurrData.m_UIInfoData == null)
            return;

        if (m_Name != null)
        {
            m_Name.text = m_CurrData.m_UIInfoData.m_sSkillName;
        }
        if (m_Level != null)
        {
            m_Level.text = string.Format("Lv.{0}", skill_level);
        }
        if (m_Desc != null)
        {
            m_Desc.text = string.Format("{0}", m_CurrData.m_UIInfoData.m_sSkillTypeDes);
        }
        if (m_IconBase != null)
        {
            m_IconBase.SetIcon(m_CurrData.m_UIInfoData.m_sAtlas, m_CurrData.m_UIInfoData.m_sIcon, DefaultIconType.DIT_Item);
        }
        if (m_CDTime <= 0)
        {
            if (m_CD != null)
            {
                m_CD.SetActive(false);
            }
            // Stops a countdown left running from an earlier skill, so it cannot switch the panel
            // back on.
            CancelInvoke("UpdateRefreshTime");
            if (m_ResearchBtn != null)
            {
                m_ResearchBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            if (m_CD != null)
            {
                m_CD.SetActive(true);
            }
            // Cancelling before restarting keeps a single timer. Repeated PlushInfo calls would
            // otherwise stack timers, and the cooldown would drop faster than once per second.
            CancelInvoke("UpdateRefreshTime");
            // A delay of 0 runs the first tick at once, so the time and price appear without a
            // one-second gap.
            InvokeRepeating("UpdateRefreshTime", 0, 1.0f);
            if (m_ResearchBtn != null)
            {
                m_ResearchBtn.gameObject.SetActive(false);
            }
        }

        // The cost is looked up for the level the guild has now.
        ZentaRix.PBGSStudyInfoCfg skillInfoCfg = GetGSStudyInfoCfg(skill_level);
        if (skillInfoCfg == null)
            return;

        if (m_Expend != null)
        {
            m_ExpendValue = skillInfoCfg.cost_guild_contri;

            m_Expend.text = skillInfoCfg.cost_guild_contri.ToString();
            // Shown red when the cost is higher than the guild's money. Equal cost stays white.
            if (m_ExpendValue > GuildManager.GetInstance().m_MyGuildDetail.guild_money)
            {
                m_Expend.color = PkgSetting.LackRed;
            }
            else
            {
                m_Expend.color = Color.white;
            }
        }

    }

    public void UpdateRefreshTime()
    {
        if (m_Time != null)
        {
            m_Time.text = ClientRTextSupport.GetCountDownRTextEx(m_CDTime);
        }

        if (m_Money != null)
        {
            // Price is the remaining minutes rounded up. For example, 61 s gives 2 and 60 s gives
            // 1.
            m_MoneyValue = (int)Mathf.Ceil(m_CDTime / 60.0f);
            ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.UnBoundYuanBao, m_MoneyValue, m_Money);
        }
        // Decremented after display. Starting at 3, the ticks show 3, 2 and 1, and the tick that
        // shows 1 also reaches 0 and hides the panel.
        m_CDTime--;
        if (m_CDTime <= 0)
        {
            if (m_CD != null)
            {
                m_CD.SetActive(false);
            }
            CancelInvoke("UpdateRefreshTime");

            if (m_ResearchBtn != null)
            {
                m_ResearchBtn.gameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Returns the first study record with a matching id, skipping null entries, or null when the
    /// building data is missing.
    /// </summary>
    ZentaRix.PBSkillStudy GetGSStudyInfo(int secial_id)
    {
        ZentaRix.PBGuildBuilding guild_building = GuildManager.GetInstance().m_MyGuildBuilding;
        if(guild_building == null || guild_building.skill_tower_level == null)
            return null;
        List<ZentaRix.PBSkillStudy> info = guild_building.skill_tower_level;
        for(int i=0; i<info.Count; ++i)
        {
            if(info[i] == null) continue;
            if(info[i].secial_id == secial_id)
            {
                return info[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first per-level study config whose level matches, or null.
    /// </summary>
    ZentaRix.PBGSStudyInfoCfg GetGSStudyInfoCfg(int skillLevel)
    {
        if(m_Skill == null || m_Skill.study_info == null)
            return null;
        for(int i=0; i<m_Skill.study_info.Count; ++i)
        {
            if(m_Skill.study_info[i] == null) continue;
            if(m_Skill.study_info[i].level == skillLevel)
            {
                return m_Skill.study_info[i];
            }
        }
        return null;
    }

    void OnClickResearchBtn()
    {
        AffrimManager affrimMgr = AffrimManager.GetInstance();
        // The message uses m_ExpendValue as set by the last PlushInfo call.
        affrimMgr.WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmResearchGuildSkillStudy"),m_ExpendValue);
        affrimMgr.OnAffirmed = OnConfirmResearch;

        GameUIManager.instance.ShowWindow("affirm_panel", true);
    }

    void OnConfirmResearch()
    {
        LorvoNor.MsgGuild.SendGuildSkillStudyRequest(m_Skill.secial_id);
    }
    void OnClickCDBtn()
    {
        AffrimManager affrimMgr = AffrimManager.GetInstance();
        // The message uses the price computed on the most recent countdown tick.
        affrimMgr.WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ConfirmDeleteGuildSkillStudyCD"),m_MoneyValue);
        affrimMgr.OnAffirmed = OnConfirmCD;

        GameUIManager.instance.ShowWindow("affirm_panel", true);
    }

    void OnConfirmCD()
    {
        LorvoNor.MsgGuild.SendGuildSkillCDTimeRequest(m_Skill.secial_id);
    }



    void OnClickSkillBtn()
    {
        if (m_CurrData == null)
            return;
        //调用弹tips的接口
        CommonTipsManager.GetInstance().ShowSkillToolTip(m_CurrData);
    }
}
