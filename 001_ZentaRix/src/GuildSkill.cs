/*
 * A single list row for learning one guild skill. OnInitItem takes the config at its index, finds
 * the player's level in it (0 if none) and loads that level's skill data. From that data it fills
 * the icon, name, current and next effects, and the contribution cost, which turns red when the
 * user can't afford it. The study button confirms through the shared affirm panel before sending
 * the learn request. The icon button shows a tooltip for the current and next levels.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;
using BattleModule;
using T3GameClient;
using GalsaTix;

/// <summary>
/// 研究技能item
/// </summary>
public class GuildSkill : UIListItem
{
	/// <summary>
	/// Contribution cost at the current level, shown in the confirmation text. When no matching
	/// learn_info entry exists it keeps its earlier value.
	/// </summary>
	private int m_ExpendValue;
	/// <summary>
	/// Set in OnInitItem. OnConfirmStudy and OnShowSkillTips read its secial_id.
	/// </summary>
	public ZentaRix.PBSkillLearnCfg m_Skill;
	private SkillCfgData m_CurrData;
	private UISlicedSprite m_Icon;
	private UILabel m_Name;
	private UILabel m_Expend;
	private UILabel m_Cost;
	private UILabel mCurAtr0;
	private ExUIRichLabel mCurAtr1;
	private ExUIRichLabel mNextAtr1;
	private List<PBSkillLearnCfg> mlist;
	private UISprite m_Select;
	private UIIconBaseEx m_IconBase = new UIIconBaseEx();

	void Awake()
	{
		UIButton pcBtn = null;
        m_Icon = ObjectCommon.GetChildUISlicedSprite(gameObject, "it/ss_icon");
        if (m_Icon != null)
	    {
	        m_IconBase.SetSprite(m_Icon);
	    }
		m_Name = ObjectCommon.GetChildUILabel(gameObject, "l0");
		m_Expend = ObjectCommon.GetChildUILabel(gameObject, "l1");
		m_Cost = ObjectCommon.GetChildUILabel(gameObject, "l2value");
		UIButton mBtn = ObjectCommon.GetChildUIButton(this.gameObject,"btn0");
		if(null != mBtn)
		{
			EventDelegate.Set(mBtn.onClick,OnClickStudyBtn);
		}
		
		mCurAtr0 = ObjectCommon.GetChildUILabel(gameObject,"dqlv");
		mCurAtr1 = ObjectCommon.GetChildRichLabel(gameObject,"dqlv_1");
		mNextAtr1 = ObjectCommon.GetChildRichLabel(gameObject,"xylv_1");
		
		
		// The row root's own button selects the row, while the "it/b1" child opens the skill
		// tooltip.
		pcBtn = gameObject.GetComponent<UIButton>();
		if (pcBtn != null)
		{
			EventDelegate.Set(pcBtn.onClick, OnShowSelect);
		}
		pcBtn = ObjectCommon.GetChildUIButton(gameObject, "it/b1");
		if (pcBtn != null)
		{
			EventDelegate.Set(pcBtn.onClick, OnShowSkillTips);
		}
		
		m_Select = ObjectCommon.GetChildUISprite(gameObject, "select");
	}

    

	void OnDestroy()
	{
		if(m_IconBase!=null)
		{
			m_IconBase.Clear();
		}
		m_IconBase = null;
		
		m_ExpendValue = 0;
		m_Skill = null;
		m_CurrData = null;
		m_Icon = null;
		m_Name = null;
		m_Expend = null;
		m_Cost = null;
		mCurAtr0 = null;
		mCurAtr1 = null;
		mNextAtr1 = null;
		mlist = null;
		m_Select = null;
	}

    #region interface
	public override void OnInitItem()
	{
		// The same list the panel used to decide the row count, indexed by this row's mIndex.
		List<PBSkillLearnCfg> skillLearnList = GuildManager.GetInstance().GetSkillLearnList();
		if (skillLearnList == null || skillLearnList.Count == 0)
		{
			return;
		}
		mlist = skillLearnList;
		// An out-of-range index or null entry leaves the row's widgets as they were.
		if (mIndex > -1 && mIndex < mlist.Count)
		{
			if (mlist[mIndex] == null)
			{
				return;
			}
			m_Skill = mlist[mIndex];

			// A skill the player has no info for counts as level 0.
			int skillLevel = 0;
			ZentaRix.PBSkillInfo skillInfo = GuildManager.GetInstance().GetSkillInfo(m_Skill.secial_id);
			if (skillInfo == null)
			{
				skillLevel = 0;
			}
			else
			{
				skillLevel = skillInfo.level;
			}

			// Level-0 data is looked up too. If it or its UI info is missing, nothing below is
			// filled.
			m_CurrData = BattleDataManager.GetInstance().GetSkillCfgData(m_Skill.secial_id, skillLevel);

			if (m_CurrData == null || m_CurrData.m_UIInfoData == null)
			{
				return;
			}

			if (m_IconBase != null)
			{
				m_IconBase.SetIcon(m_CurrData.m_UIInfoData.m_sAtlas,
                    m_CurrData.m_UIInfoData.m_sIcon, DefaultIconType.DIT_Item);
			}

			if (m_Name != null)
			{
				// Without study info the name gets the "WaitStudy" text in brackets. Otherwise it
				// shows learned level over studied level: for example 2 and 5 give "(2/5" followed
				// by the Lvl text and ")".
				ZentaRix.PBSkillStudy studyInfo = GuildManager.GetInstance().GetGSStudyInfo(m_Skill.secial_id);
				if (studyInfo == null)
				{
					m_Name.text = m_CurrData.m_UIInfoData.m_sSkillName + string.Format("({0})", StringManagerParser.instance().GetStaticStringVal("WaitStudy"));
				}
				else
				{
					m_Name.text = m_CurrData.m_UIInfoData.m_sSkillName + string.Format("({0}/{1}{2})", skillLevel, studyInfo.level, StringManagerParser.instance().GetStaticStringVal("Lvl"));
				}
			}
			
			if (m_Expend != null)
			{
				m_Expend.text = m_CurrData.m_UIInfoData.m_sDescriptionEx;
			}
			
			if (mCurAtr0!=null)
			{
				mCurAtr0.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), m_CurrData.m_nLevel.ToString());
			}
			if (mCurAtr1 != null)
			{
				mCurAtr1.text = m_CurrData.m_UIInfoData.m_sDescription;
			}

			// When no data exists for the next level, the next-effect text is cleared.
			BattleModule.SkillCfgData nextData = BattleDataManager.GetInstance().GetSkillCfgData(m_Skill.secial_id, skillLevel + 1);
			if (nextData == null)
			{
				if (mNextAtr1 != null)
				{
					mNextAtr1.text = string.Empty;
					
				}
			}
			else
			{
				if (mNextAtr1 != null)
				{
					mNextAtr1.text = nextData.m_UIInfoData.m_sDescription;
				}
			}

			// The cost of learning is the learn_info entry whose level equals the current level,
			// for example level 2 picks the entry with level 2. With no entry the cost stays unset
			// and the selection highlight isn't updated.
			ZentaRix.PBGSLearnInfoCfg learnInfoCfg = GetGSLearnInfoCfg(skillLevel);
			if (learnInfoCfg == null)
			{
				return;
			}
			
			if (m_Cost != null)
			{
				UserEntity user = EntityManager.GetInstance().GetUserEntity();
				// A missing user entity also ends init before the highlight is set.
				if (user == null)
				{
					return;
				}
				m_ExpendValue = learnInfoCfg.cost_own_contri;
				m_Cost.text = learnInfoCfg.cost_own_contri.ToString();
				
				// For example, a cost of 300 against 250 contribution shows LackRed, and 250
				// against 250 shows MainText.
				if(m_ExpendValue > user.GetGuildContribution())
				{
					m_Cost.color = PkgSetting.LackRed;
				}
				else
				{
					m_Cost.color = PkgSetting.MainText;
				}
			}

			// The highlight follows the list view's selected index, so reused rows don't keep a
			// stale highlight.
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

	/// <summary>
	/// 获取某个等级下所必须的条件
	/// </summary>
	/// <param name="skillLevel"></param>
	/// <returns></returns>
	private ZentaRix.PBGSLearnInfoCfg GetGSLearnInfoCfg(int skillLevel)
	{
		// Linear search that skips null entries and returns the first entry matching the level, or
		// null.
		if (m_Skill == null || m_Skill.learn_info == null)
		{
			return null;
		}
		for (int i = 0; i < m_Skill.learn_info.Count; i++)
		{
			if (m_Skill.learn_info[i] == null)
			{
				continue;
			}
			if (m_Skill.learn_info[i].level == skillLevel)
			{
				return m_Skill.learn_info[i];
			}
		}
		return null;
	}
	#endregion

	void OnClickStudyBtn()
	{
		// AffrimManager is shared, so assigning OnAffirmed replaces whatever callback another row
		// set before.
		AffrimManager.GetInstance().WarningWords = string.Format(StringManagerParser.instance().GetStaticStringVal("ConfirmResearchGuildSkillLearn"), m_ExpendValue);
		AffrimManager.GetInstance().OnAffirmed = OnConfirmStudy;
		GameUIManager.instance.ShowWindow("affirm_panel", true);
	}

	
	void OnConfirmStudy()
	{
		// Only the skill id is sent. The panel refreshes the rows when GEGuildSkillLearn arrives.
		LorvoNor.MsgGuild.SendGuildSkillLearnRequest(m_Skill.secial_id);
	}
	
	void OnShowSkillTips()
	{
		// Selects the row even when no skill is bound yet.
		listView.SetSelectByIndex(mIndex);
		
		if (m_Skill == null)
		{
			return;
		}
		int skillLevel = 0;
		ZentaRix.PBSkillInfo skillInfo = GuildManager.GetInstance().GetSkillInfo(m_Skill.secial_id);
		if (skillInfo == null)
		{
			skillLevel = 0;
		}
		else
		{
			skillLevel = skillInfo.level;
		}
		// Level 0 is shown as level 1: an unlearned skill's tooltip shows level 1 as current and
		// level 2 as next.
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
		// With no next-level data the single-level tooltip is used.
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
}
