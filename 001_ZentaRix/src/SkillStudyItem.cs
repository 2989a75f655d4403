/*
 * A list row for researching one guild skill, fed from GuildManager's study list rather than the
 * learn list. PlushInfo reads the research level and cooldown from study info and fills the name,
 * level and icon. It also switches between a research view (button and guild-money cost) and a
 * cooldown view. During the cooldown, UpdateRefreshTime runs once a second, counting the time down
 * and pricing an early clear, and it switches back to the research view at zero. The research and
 * cooldown buttons each go through the shared affirm panel before sending their request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using BattleModule;
using ZentaRix;
using T3GameClient;
using GalsaTix;

public class SkillStudyItem : UIListItem
{
	private UISlicedSprite m_Icon;
	private UILabel m_Name;
	private UILabel m_Expend;
	private UILabel m_Desc;
	private UILabel m_Level;
	private UIButton m_ResearchBtn;
	private GameObject m_CD;
	private UILabel m_Time;
	private UILabel m_Money;
	/// <summary>
	/// Price to clear the cooldown. It is recomputed on each timer tick and quoted in the clear
	/// confirmation, and is 0 until a tick has run.
	/// </summary>
	private int m_MoneyValue;
	
	public ZentaRix.PBSkillStudyCfg m_Skill;
	private int m_ExpendValue;
	/// <summary>
	/// Remaining cooldown, lowered by one per tick of a 1-second repeat, so it is counted in
	/// seconds.
	/// </summary>
	private int m_CDTime;
	private SkillCfgData m_CurrData;
	private UIIconBaseEx m_IconBase = new UIIconBaseEx();
	public DelegateOnClick OnClick;
	
	/// <summary>
	/// Hidden together with the cost label while a cooldown runs.
	/// </summary>
	private GameObject mImg;
	private UISprite m_Select;
	
	public delegate void DelegateOnClick();
	
	void Awake()
	{
		UIButton cBtn = null;
		m_Icon = ObjectCommon.GetChildUISlicedSprite(gameObject,"it/ss_icon");
		if(m_Icon!=null)
		{
			m_IconBase.SetSprite(m_Icon);
		}
		m_Name = ObjectCommon.GetChildUILabel(gameObject,"l0");
        mImg = ObjectCommon.GetChild(gameObject,"img0");
		m_Expend = ObjectCommon.GetChildUILabel(gameObject,"l2value");
		m_Desc = ObjectCommon.GetChildUILabel(gameObject,"l1");
		m_Level = ObjectCommon.GetChildUILabel(gameObject,"l3");
		m_ResearchBtn = ObjectCommon.GetChildUIButton(gameObject,"btn0");
		if(m_ResearchBtn!=null)
		{
			EventDelegate.Set(m_ResearchBtn.onClick,OnClickResearchBtn);
		}
		
		// The cooldown view groups the time label, the price label and the clear button.
		m_CD = ObjectCommon.GetChild(gameObject,"CD");
		m_Time = ObjectCommon.GetChildUILabel(gameObject,"CD/l2");
		m_Money = ObjectCommon.GetChildUILabel(gameObject,"CD/l4");
		
		cBtn = ObjectCommon.GetChildUIButton(gameObject,"CD/btn1");
		if(cBtn!=null)
		{
			EventDelegate.Set(cBtn.onClick,OnClickCDBtn);
		}
		
		cBtn = gameObject.GetComponent<UIButton>();
		if (cBtn != null)
		{
			EventDelegate.Set(cBtn.onClick, OnShowSelect);
		}
		
		cBtn = ObjectCommon.GetChildUIButton(gameObject,"it/b1");
		if (cBtn != null)
		{
			EventDelegate.Set(cBtn.onClick, OnShowSkillTips);
		}
		
		m_Select = ObjectCommon.GetChildUISprite(gameObject,"select");
	}
	
	void OnDestroy()
	{
		if(m_IconBase!=null)
		{
			m_IconBase.Clear();
		}
		m_IconBase = null;
		m_Icon = null;
		m_Name = null;
		m_Expend = null;
		m_Desc = null;
		m_Level = null;
		m_ResearchBtn = null;
		m_CD = null;
		m_Time = null;
		m_Money = null;
		m_MoneyValue = 0;
		m_Skill = null;		
		m_ExpendValue = 0;
		m_CDTime = 0;
		m_CurrData = null;
		m_Select = null;
		OnClick = null;
        mImg = null;
	}

	public override void OnInitItem()
	{
		List<PBSkillStudyCfg> skillLearnList = GuildManager.GetInstance().GetSkillStudyList();
		if (skillLearnList == null || skillLearnList.Count == 0)
		{
			return;
		}
		if (mIndex > -1 && mIndex < skillLearnList.Count)
		{
			if (skillLearnList[mIndex] == null)
			{
				return;
			}
			
			// All filling is done in PlushInfo, which can also be called directly with a config.
			PlushInfo(skillLearnList[mIndex]);
			if (mIndex == mSelectIndex)
			{
				SetSelect(true);
			}
			else
			{
				SetSelect(false);
			}
		}
        
	}

	public override void SetSelect(bool state)
	{
		if (m_Select != null)
		{
			m_Select.gameObject.SetActive(state);
		}
	}
	
	void OnShowSkillTips()
	{
		listView.SetSelectByIndex(mIndex);

		if (m_Skill == null)
		{
			return;
		}
		int skillLevel = 0;
		// The tooltip level here comes from research info (GetGSStudyInfo), not from learned skill
		// info.
		ZentaRix.PBSkillStudy studyInfo = GuildManager.GetInstance().GetGSStudyInfo(m_Skill.secial_id);
		if (studyInfo == null)
		{
			skillLevel = 0;
		}
		else
		{
			skillLevel = studyInfo.level;
		}
		if (skillLevel == 0)
		{
			skillLevel = 1;
		}
		BattleModule.SkillCfgData curData = BattleDataManager.GetInstance().GetSkillCfgData(m_Skill.secial_id, skillLevel);
		if (curData == null)
		{
			return;
		}
		
		BattleModule.SkillCfgData nextData = BattleDataManager.GetInstance().GetSkillCfgData(m_Skill.secial_id, skillLevel + 1);
		if (nextData == null)
		{
			CommonTipsManager.GetInstance().ShowSkillToolTip(curData);
		}
		else
		{
			CommonTipsManager.GetInstance().ShowSkillToolTip(curData, nextData);
		}
	}
	
	void OnShowSelect()
	{
		listView.SetSelectByIndex(mIndex);
	}
	
	public void PlushInfo(PBSkillStudyCfg skill)
	{
		if (skill == null)
		{
			return;
		}

		m_Skill = skill;
		int skillLevel = 0;
		PBSkillStudy studyInfo = GuildManager.GetInstance().GetGSStudyInfo(m_Skill.secial_id);
		if (studyInfo == null)
		{
			// No study info means no cooldown and level 0.
			m_CDTime = 0;
			skillLevel = 0;
		}
		else
		{
			m_CDTime = (int)studyInfo.cd_time;
			skillLevel = studyInfo.level;
		}
		m_CurrData = BattleDataManager.GetInstance().GetSkillCfgData(m_Skill.secial_id, skillLevel);
		// A missing config returns before the cooldown handling, so the view and any running timer
		// stay as they were.
		if (m_CurrData == null || m_CurrData.m_UIInfoData == null)
		{
			return;
		}
		
		if (m_Name != null)
		{
			m_Name.text = m_CurrData.m_UIInfoData.m_sSkillName;
		}
		if (m_Level != null)
		{
			m_Level.text = skillLevel.ToString() + StringManagerParser.instance().GetStaticStringVal("Lvl");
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
            // A reused row may still have a timer from an earlier call, so it is cancelled here.
            CancelInvoke("UpdateRefreshTime");
            if (m_ResearchBtn != null)
            {
                m_ResearchBtn.gameObject.SetActive(true);
            }
            
            if (null != mImg)
            {
                mImg.SetActive(true);
            }
            if (null != m_Expend)
            {
                m_Expend.gameObject.SetActive(true);
            }
		}
		else
		{
			if (m_CD != null)
            {
                m_CD.SetActive(true);
            }
            // Cancelling before InvokeRepeating keeps repeated refreshes from stacking timers,
            // which would count down several times per second. The 0-second delay fills the time
            // text at once.
            CancelInvoke("UpdateRefreshTime");
            InvokeRepeating("UpdateRefreshTime", 0f, 1f);
			if (m_ResearchBtn != null)
            {
                m_ResearchBtn.gameObject.SetActive(false);
            }
			if (null != mImg)
            {
                mImg.SetActive(false);
            }
            if (null != m_Expend)
            {
                m_Expend.gameObject.SetActive(false);
            }
		}
		
		// The research cost is the study_info entry at the current level. With no entry the cost
		// label keeps its old text.
		ZentaRix.PBGSStudyInfoCfg studyInfoCfg = GetGSStudyInfoCfg(skillLevel);
		if (studyInfoCfg == null)
		{
			return;
		}
		
		if (m_Expend != null)
		{
			m_ExpendValue = studyInfoCfg.cost_guild_contri;
			m_Expend.text = studyInfoCfg.cost_guild_contri.ToString();
			
			// Compared with the guild's money in m_MyGuildDetail, not with the user's own
			// contribution.
			if(m_ExpendValue > GuildManager.GetInstance().m_MyGuildDetail.guild_money)
			{
				m_Expend.color = PkgSetting.LackRed;
			}
			else
			{
				m_Expend.color = PkgSetting.MainText;
			}
		}		
	}
	
	public void UpdateRefreshTime()
	{
		if (m_Time != null)
		{
			m_Time.text = ClientRTextSupport.GetCountDownRTextEx(m_CDTime);
		}
		
		// One unit per started minute: 61 seconds cost 2, 60 cost 1, and 1 costs 1. It is computed
		// before the decrement.
		m_MoneyValue = (int)Mathf.Ceil(m_CDTime / 60.0f);
		if (m_Money != null)
		{
			ClientRTextSupport.SetPriceLabelText(Common.TConsumeType.UnBoundYuanBao, m_MoneyValue, m_Money);
		}
		
		// Displayed before decrementing. Starting at 2, ticks show 2 and then 1, and on the second
		// tick the value reaches 0 and the research view returns.
		m_CDTime -- ;
		if (m_CDTime <= 0)
		{
            if (m_CD != null)
            {
                m_CD.SetActive(false);
            }
            // Stops its own repeat from inside the invoked method once the cooldown ends.
            CancelInvoke("UpdateRefreshTime");
            if (m_ResearchBtn != null)
            {
                m_ResearchBtn.gameObject.SetActive(true);
            }
            
            if (null != mImg)
            {
                mImg.SetActive(true);
            }
            if (null != m_Expend)
            {
                m_Expend.gameObject.SetActive(true);
            }
		}
	}

	/// <summary>
	/// 获得研究某个等级需要的参数
	/// </summary>
	/// <param name="skillLevel"></param>
	/// <returns></returns>
	private ZentaRix.PBGSStudyInfoCfg GetGSStudyInfoCfg(int skillLevel)
	{
		// Same lookup as GetGSLearnInfoCfg but over study_info: it skips null entries and returns
		// the first level match, or null.
		if (m_Skill == null || m_Skill.study_info == null)
		{
			return null;
		}
		for (int i = 0; i < m_Skill.study_info.Count; i++)
		{
			if (m_Skill.study_info[i] == null)
			{
				continue;
			}
			if (m_Skill.study_info[i].level == skillLevel)
			{
				return m_Skill.study_info[i];
			}
		}
		return null;
	}
	
	#region research
	void OnClickResearchBtn()
	{
		// Quotes m_ExpendValue, the guild cost set by PlushInfo.
		AffrimManager.GetInstance().WarningWords = string.Format(StringManagerParser.instance().GetStaticStringVal("ConfirmResearchGuildSkillStudy"), m_ExpendValue);
		AffrimManager.GetInstance().OnAffirmed = OnConfirmResearch;
		GameUIManager.instance.ShowWindow("affirm_panel", true);
	}
	
	void OnConfirmResearch()
	{
		LorvoNor.MsgGuild.SendGuildSkillStudyRequest(m_Skill.secial_id);
	}
	#endregion
	
	#region cd
	void OnClickCDBtn()
	{
		// The quoted price is the one last computed by UpdateRefreshTime, so it can be up to a
		// tick behind.
		AffrimManager.GetInstance().WarningWords = string.Format(StringManagerParser.instance().GetStaticStringVal("ConfirmDeleteGuildSkillStudyCD"), m_MoneyValue);
		AffrimManager.GetInstance().OnAffirmed = OnConfirmCD;
		GameUIManager.instance.ShowWindow("affirm_panel", true);
	}
	
	void OnConfirmCD()
	{
		// Sends only the skill id to ask for the cooldown to be cleared.
		LorvoNor.MsgGuild.SendGuildSkillCDTimeRequest(m_Skill.secial_id);
	}
	#endregion
}
