/*
 * Shows a skill panel with two tabbed windows: initiative skills with four equip slots, and
 * passive skills. Awake binds child widgets and hides the two row templates. OnShow selects the
 * first tab, reads skill and equip lists from the SkillManager singleton, fills the rows,
 * refreshes the tab dots and subscribes to skill-up and skill-equip events; OnClose unsubscribes.
 * Rows are CSkillItem or CTalentItem wrappers around template clones: existing rows are reused,
 * surplus rows are hidden, and missing rows are cloned one per frame by a coroutine. Each
 * CSkillItem shows one skill, checks player level and currency against the next level, and sends
 * the level-up request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using T3GameClient;
using BattleModule;

class CPropertySkillPanel : GameUIPanelBase
{
	GameObject			m_InstantiateObj;
	GameObject			m_Tasble;
	GameObject			m_Template;
	
	ExUITab				m_InstantiateTab;
	ExUITab				m_PassivityTab;
	
	UISprite			m_InstantiateDot;
	UISprite			m_PassivityDot;
	
	GameObject			m_PassivityObj;
	GameObject			m_PassivityTasble;
	GameObject			m_PassivityTemplate;

	/// <summary>
	/// Four slots, filled in Awake from children "zd/it0" to "zd/it3"; a slot stays null when its
	/// child is missing.
	/// </summary>
	private			CEquipSkillIcon[]		m_SkillIconList		= new CEquipSkillIcon[4];
	/// <summary>
	/// Row wrappers in display order. Index i shows entry i of the initiative skill list, and the
	/// row's y position is i * -142.
	/// </summary>
	private			List<CSkillItem>		m_SkillItemList		= new List<CSkillItem>();
	/// <summary>
	/// Skills that have no row yet. PlushSkill fills this and UpdateSkillList consumes it; null
	/// skills are left out.
	/// </summary>
	private			List<PBSkillInfo>		m_InstantiatekillList	= new List<PBSkillInfo>();
	
	private			List<CTalentItem>		m_PassivitySkillItemList	= new List<CTalentItem>();
	private			List<PBSkillInfo>		m_PassivitykillList	= new List<PBSkillInfo>();

	/// <summary>
	/// Records whether the two event handlers are registered, so SetEventListen never adds or
	/// removes them twice.
	/// </summary>
	bool	mEveListen				= false;

	void Awake()
	{
		UnityEngine.GameObject skillicon = null;
		m_InstantiateObj	= ObjectCommon.GetChild(gameObject, "Anchor/Window1", false);
		if (m_InstantiateObj != null)
		{
			for (int i = 0; i < 4; i ++ )
			{
				skillicon = ObjectCommon.GetChild(m_InstantiateObj, string.Format("zd/it{0}", i), false);
				if (skillicon != null)
				{
					m_SkillIconList[i] = skillicon.AddComponent<CEquipSkillIcon>();
				}
			}
		
			m_Tasble		= ObjectCommon.GetChild(m_InstantiateObj, "LIst/Tasble", false);
			m_Template		= ObjectCommon.GetChild(m_InstantiateObj, "LIst/Tasble/template", false);
			if (m_Template != null)
			{
				// The template is hidden so it serves only as a clone source for UpdateSkillList
				// and never appears as a row.
				m_Template.SetActive(false);
			}
		}
		
		m_InstantiateTab	= ObjectCommon.GetChildExUITab(gameObject, "Anchor/Window0/Tab0");
		if (m_InstantiateTab != null)
		{
			m_InstantiateDot	= ObjectCommon.GetChildUISprite(m_InstantiateTab.gameObject, "dot");
			m_InstantiateTab.OnClickHandler	= OnClickInstantiateTab;
		}
		
		m_PassivityTab		= ObjectCommon.GetChildExUITab(gameObject, "Anchor/Window0/Tab1");
		if (m_PassivityTab != null)
		{
			m_PassivityDot		= ObjectCommon.GetChildUISprite(m_PassivityTab.gameObject, "dot");
			m_PassivityTab.OnClickHandler	= OnClickPassivityTab;
		}
		
		m_PassivityObj		= ObjectCommon.GetChild(gameObject, "Anchor/Window2", false);
		if (m_PassivityObj != null)
		{
			m_PassivityTasble	= ObjectCommon.GetChild(m_PassivityObj, "LIst/Tasble", false);
			m_PassivityTemplate	= ObjectCommon.GetChild(m_PassivityObj, "LIst/Tasble/template", false);	
			if (m_PassivityTemplate != null)
			{
				// Hidden for the same reason as m_Template; UpdatePassivitySkillList clones it.
				m_PassivityTemplate.SetActive(false);
			}
		}
		
		UIButton SkillEquipUpLineBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Window0/Btn0");
		if (SkillEquipUpLineBtn != null)
		{
			EventDelegate.Set(SkillEquipUpLineBtn.onClick, OnClickGuildskillBtn);
		}
	}
	
	public override void OnShow(System.Object showParam)
	{
		if (m_InstantiateTab != null)
		{
			// Reopening the panel always returns to the initiative tab, and PlushInitiativeWindow
			// below makes the visible window match it.
			m_InstantiateTab.pressed = true;
		}
		
		PlushInitiativeWindow(); 
		PlushInitiativeSkill();
		PlushSkillEquipList();
		PlushPassivitySkill();
		UpdateDot();
		// Subscribing last means the rows and dots already exist before any skill event can update
		// them.
		SetEventListen(true);
	}

	public override void OnClose()
	{
		SetEventListen(false);
	}

	/// <summary>
	/// Drops references and calls Remove on every row wrapper. Both skill lists are emptied so that
	/// a later fill starts from zero rows.
	/// </summary>
	public override void OnRemove()
	{
		m_InstantiateObj	= null;
		System.Array.Clear(m_SkillIconList, 0, 4);
		m_Tasble			= null;
		m_Template			= null;
		for (int i = 0; i < m_SkillItemList.Count; i ++)
		{
			if (m_SkillItemList[i] == null)
			{
				continue;
			}
			m_SkillItemList[i].Remove();
		}
		m_SkillItemList.Clear();
		m_InstantiatekillList.Clear();
		
		m_InstantiateTab	= null;
		m_PassivityTab		= null;
		
		m_PassivityObj		= null;
		m_PassivityTasble	= null;
		m_PassivityTemplate	= null;
		
		for (int i = 0; i < m_PassivitySkillItemList.Count; i ++)
		{
			if (m_PassivitySkillItemList[i] == null)
			{
				continue;
			}
			m_PassivitySkillItemList[i].Remove();
		}
		m_PassivitySkillItemList.Clear();
		m_PassivitykillList.Clear();
		
		m_InstantiateDot	= null;
		m_PassivityDot		= null;
	}

	public override void GetRollbackdata(ref object data)
	{
	}
	
	void SetEventListen(bool bListen)
	{
		// A repeated call with the current state returns at once, so a handler is never registered
		// twice or removed when absent.
		if (bListen == mEveListen)
		{
			return ;
		}
		
		if (bListen)
		{
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GESkillUp,			OnSkillUp);
			Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GESkillEquip,		OnSkillEquip);
			mEveListen = true;
		}
		else
		{
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GESkillUp,		OnSkillUp);
			Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GESkillEquip,		OnSkillEquip);
			mEveListen = false;
		}
	}
	
	void PlushInitiativeWindow()
	{
		if (m_InstantiateObj != null)
		{
			m_InstantiateObj.SetActive(true);
		}
		
		if (m_PassivityObj != null)
		{
			m_PassivityObj.SetActive(false);
		}
	}
	
	void PlushPassivityWindow()
	{
		if (m_InstantiateObj != null)
		{
			m_InstantiateObj.SetActive(false);
		}
		
		if (m_PassivityObj != null)
		{
			m_PassivityObj.SetActive(true);
		}
	}
	
	/// <summary>
	/// Reads the SkillManager list on every call, so it always shows the current data.
	/// UpdateSkillItem also calls it after a level-up.
	/// </summary>
	public void PlushInitiativeSkill()
	{
		List<PBSkillInfo> skillList = Singleton<SkillManager>.GetInstance().m_InitiativeSkillList;
		PlushSkill(skillList);
	}
	
	public void PlushPassivitySkill()
	{
		List<PBSkillInfo> skillList = Singleton<SkillManager>.GetInstance().m_PassiviteSkillList;
		PlushPassivitySkill(skillList);
	}

	/// <summary>
	/// Matches rows to skills by index. Worked case: 5 skills and 3 rows gives rows 0-2 refilled
	/// and skills 3-4 queued for cloning. With 2 skills and 3 rows, rows 0-1 are refilled and row 2
	/// is hidden. A null list leaves the rows untouched.
	/// </summary>
	public void PlushSkill(List<PBSkillInfo> skillList)
	{
		if (skillList == null)
		{
			return ;
		}
		
		if (skillList.Count > m_SkillItemList.Count)
		{
			for (int i = 0; i < m_SkillItemList.Count; i ++)
			{
				if (m_SkillItemList[i] != null && skillList[i] != null)
				{
					if (m_SkillItemList[i].m_Obj != null)
					{
						m_SkillItemList[i].m_Obj.SetActive(true);
					}
					
					m_SkillItemList[i].SetSkillInfo(skillList[i]);
				}
			}
			
			// Only skills beyond the current row count are queued. Rows cloned by an earlier,
			// stopped run are already counted in m_SkillItemList.Count.
			m_InstantiatekillList.Clear();
			for (int i = m_SkillItemList.Count; i < skillList.Count; i ++)
			{
				if (skillList[i] == null)
				{
					continue;
				}
				m_InstantiatekillList.Add(skillList[i]);
			}
			// The coroutine is stopped by name before it starts, so only one instance appends rows
			// at a time. A run cut off midway keeps the rows it already added.
			StopCoroutine("UpdateSkillList");
			StartCoroutine("UpdateSkillList");
		}
		else
		{
			for (int i = 0; i < skillList.Count; i ++)
			{
				if (m_SkillItemList[i] != null && skillList[i] != null)
				{
					if (m_SkillItemList[i].m_Obj != null)
					{
						m_SkillItemList[i].m_Obj.SetActive(true);
					}
					
					m_SkillItemList[i].SetSkillInfo(skillList[i]);
				}
			}
			
			// Surplus rows are only hidden, not destroyed, so a longer list later can reuse them.
			for (int i = skillList.Count; i < m_SkillItemList.Count; i ++)
			{
				if (m_SkillItemList[i] != null && m_SkillItemList[i].m_Obj != null)
				{
					m_SkillItemList[i].m_Obj.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Clones one row per frame from m_Template and appends it to m_SkillItemList. With two rows
	/// present, the first new row is named "Skill2" and placed at y = 2 * -142 = -284.
	/// </summary>
	public IEnumerator UpdateSkillList()
	{
		if (m_Template == null || m_Tasble == null)
		{
			yield break;
		}
				
		// The row count is taken once, before the loop, so each new row's index is count + i even
		// though the list grows as rows are added.
		int count = m_SkillItemList.Count;

		for(int i = 0; i < m_InstantiatekillList.Count; i++)
		{	
			GameObject SkillItem = Instantiate(m_Template) as GameObject;
			SkillItem.SetActive(true);
			SkillItem.name = string.Format("Skill{0}", count + i);
			SkillItem.transform.parent = m_Tasble.transform;
			SkillItem.transform.localScale = Vector3.one;
			SkillItem.transform.localPosition = new Vector3(0, (count + i) * -142, -1);
			CSkillItem scriptItem = new CSkillItem();
			scriptItem.Init(SkillItem);
			scriptItem.SetSkillInfo(m_InstantiatekillList[i]);
			m_SkillItemList.Add(scriptItem);

			// Yielding after each clone spreads the instantiation over frames instead of building
			// every row in one frame.
			yield return 1;
		}
	}

	/// <summary>
	/// Fills the four equip slots from the SkillManager list, then shows locked icons for slots
	/// from the learned-skill count up to 3.
	/// </summary>
	public void PlushSkillEquipList()
	{
		List<ZentaRix.PBSkillEquip> SkillEquipList = Singleton<SkillManager>.GetInstance().m_SkillEquipList;
		// Slots are assigned only when the equip list has at least as many entries as there are
		// slots; otherwise the slots keep their previous icons.
		if (SkillEquipList.Count >= m_SkillIconList.Length)
		{
			for (int i = 0; i < m_SkillIconList.Length; i ++)
			{
				if (m_SkillIconList[i] == null)
				{
					continue;
				}
				
				m_SkillIconList[i].SetSkillIcon(SkillEquipList[i]);
			}
		}
		
		SingleSkillLogic skillLogic = null;
		int learnSkillcnt = Singleton<SkillManager>.GetInstance().GetLearnSkillCnt();
		// Example: GetLearnSkillCnt() returns 2, so slots 2 and 3 get locked icons with the id and
		// level from GetSingleSkillLogic. A count of 4 or more skips the loop.
		for (int i = learnSkillcnt; i < 4; i ++)
		{
			skillLogic = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(i);
			if (skillLogic != null)
			{
				if (i < m_SkillIconList.Length)
				{
					m_SkillIconList[i].SetSkillIconWithLock(skillLogic.GetSkillID(), skillLogic.GetSkillLevel());
				}
			}
		}
	}
	
	/// <summary>
	/// Same reuse, hide and clone rules as PlushSkill, applied to the passive list and CTalentItem
	/// rows.
	/// </summary>
	public void PlushPassivitySkill(List<PBSkillInfo> skillList)
	{
		if (skillList == null)
		{
			return ;
		}
		
		if (skillList.Count > m_PassivitySkillItemList.Count)
		{
			for (int i = 0; i < m_PassivitySkillItemList.Count; i ++)
			{
				if (m_PassivitySkillItemList[i] != null && skillList[i] != null)
				{
					if (m_PassivitySkillItemList[i].m_Obj != null)
					{
						m_PassivitySkillItemList[i].m_Obj.SetActive(true);
					}
					
					m_PassivitySkillItemList[i].SetSkillInfo(skillList[i]);
				}
			}
			
			m_PassivitykillList.Clear();
			for (int i = m_PassivitySkillItemList.Count; i < skillList.Count; i ++)
			{
				if (skillList[i] == null)
				{
					continue;
				}
				m_PassivitykillList.Add(skillList[i]);
			}
			StopCoroutine("UpdatePassivitySkillList");
			StartCoroutine("UpdatePassivitySkillList");
		}
		else
		{
			for (int i = 0; i < skillList.Count; i ++)
			{
				if (m_PassivitySkillItemList[i] != null && skillList[i] != null)
				{
					if (m_PassivitySkillItemList[i].m_Obj != null)
					{
						m_PassivitySkillItemList[i].m_Obj.SetActive(true);
					}
					
					m_PassivitySkillItemList[i].SetSkillInfo(skillList[i]);
				}
			}
			
			for (int i = skillList.Count; i < m_PassivitySkillItemList.Count; i ++)
			{
				if (m_PassivitySkillItemList[i] != null && m_PassivitySkillItemList[i].m_Obj != null)
				{
					m_PassivitySkillItemList[i].m_Obj.SetActive(false);
				}
			}
		}
	}
	
	/// <summary>
	/// Passive counterpart of UpdateSkillList: it uses the same -142 row spacing and the same
	/// one-clone-per-frame pacing.
	/// </summary>
	public IEnumerator UpdatePassivitySkillList()
	{
		if (m_PassivityTasble == null || m_PassivityTemplate == null)
		{
			yield break;
		}
				
		int count = m_PassivitySkillItemList.Count;

		for (int i = 0; i < m_PassivitykillList.Count; i++)
		{	
			GameObject talentItem = Instantiate(m_PassivityTemplate) as GameObject;
			talentItem.SetActive(true);
			talentItem.name = string.Format("Skill{0}", count + i);
			talentItem.transform.parent = m_PassivityTasble.transform;
			talentItem.transform.localScale = Vector3.one;
			talentItem.transform.localPosition = new Vector3(0, (count + i) * -142, -1);
			
			CTalentItem scriptItem = new CTalentItem();
			scriptItem.Init(talentItem);
			scriptItem.SetSkillInfo(m_PassivitykillList[i]);
			m_PassivitySkillItemList.Add(scriptItem);

			yield return 1;
		}
	}
	
	/// <summary>
	/// Each tab's dot is shown only when SkillManager reports a skill in that group that can level
	/// up.
	/// </summary>
	void UpdateDot()
	{
		bool isShow = Singleton<SkillManager>.GetInstance().IfHasInitiativeSkillCanLevelUp();
		if (m_InstantiateDot != null)
		{
			m_InstantiateDot.gameObject.SetActive(isShow);
		}
		
		isShow = Singleton<SkillManager>.GetInstance().IfHasPassiviteSkillCanLevelUp();
		if (m_PassivityDot != null)
		{
			m_PassivityDot.gameObject.SetActive(isShow);
		}
	}
	
	void OnClickInstantiateTab(ExUIWidget sender)
	{
		PlushInitiativeWindow();
	}
	
	void OnClickPassivityTab(ExUIWidget sender)
	{
		PlushPassivityWindow();
	}
	
	/// <summary>
	/// Opens the guild skill study window only when the player is in a guild (m_MyGuildID &gt; 0)
	/// and the first non-null skill tower building has level above 0. Without a guild it shows
	/// "not_group", sends a guild search and opens the guild window. Otherwise it shows
	/// "UpGuildSkillTower".
	/// </summary>
	void OnClickGuildskillBtn()
	{
		if (Singleton<GuildManager>.GetInstance().m_MyGuildID <= 0)
		{
			Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("not_group");
			LorvoNor.MsgGuild.SendGuildSearchRequest(0);
			GameUIManager.instance.ShowWindow("guild_general_panel");
			return;
		}
		
		PBGuildBuilding myBuilding = Singleton<GuildManager>.GetInstance().m_MyGuildBuilding;
		if (myBuilding == null || myBuilding.buildings == null || myBuilding.buildings.Count <= 0)
		{
			Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("UpGuildSkillTower");
			return ;
		}
		
		for (int i = 0; i < myBuilding.buildings.Count; i ++)
		{
			if (myBuilding.buildings[i] == null)
			{
				continue;
			}
			
			// The first matching skill tower decides the outcome; any later buildings of that type
			// are never checked.
			if (myBuilding.buildings[i].type == PBEGuildingBuildingType.eGuildBuilding_SkillTower)
			{
				if (myBuilding.buildings[i].level <= 0)
				{
					Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("UpGuildSkillTower");
					return ;
				}
				LorvoNor.MsgGuild.SendGuildSkillInfoRequest();
				GameUIManager.instance.ShowWindow("guild_skill_study_panel");
				return ;
			}
		}
		Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("UpGuildSkillTower");
	}
	#region Event
	/// <summary>
	/// Handles GESkillUp. Rows refresh only when ret_code is 1, but the tab dots refresh for any
	/// non-null response.
	/// </summary>
	void OnSkillUp(ClientEvent eve)
	{
		if (eve == null)
		{
			return;
		}
		
		PBMsgSkillLvUpResponse response = eve.GetParameter<PBMsgSkillLvUpResponse>();
		if (response == null)
    	{
    		return;
    	}
    	
    	if (response.ret_code == 1)
    	{
    		UpdateSkillItem(response.info);
    	}
    	
    	UpdateDot();
	}
	
	/// <summary>
	/// Picks the initiative or passive list with IsCanInitiativeSkil, refreshes that list, then
	/// plays the level-up feedback on the rows whose skill_secial_id matches info.
	/// </summary>
	void UpdateSkillItem(PBSkillInfo info)
	{
		if (info == null)
		{
			return ;
		}
		
		bool isInitiative = Singleton<SkillManager>.GetInstance().IsCanInitiativeSkil(info);
		if (isInitiative)
		{
			PlushInitiativeSkill();
		
			for (int i = 0; i < m_SkillItemList.Count; i ++)
			{
				if (m_SkillItemList[i] == null)
				{
					continue;
				}
				
				if (m_SkillItemList[i].m_Skill == null)
				{
					continue;
				}
				
				// More than one row may match the same id; each matching row plays the effect.
				if (m_SkillItemList[i].m_Skill.skill_secial_id == info.skill_secial_id)
				{
					m_SkillItemList[i].UpdateSkill();
				}
			}
		}
		else
		{
			PlushPassivitySkill();
			for (int i = 0; i < m_PassivitySkillItemList.Count; i ++)
			{
				if (m_PassivitySkillItemList[i] == null)
				{
					continue;
				}
				
				if (m_PassivitySkillItemList[i].m_Skill == null)
				{
					continue;
				}
				
				if (m_PassivitySkillItemList[i].m_Skill.skill_secial_id == info.skill_secial_id)
				{
					m_PassivitySkillItemList[i].PlayEffect();
				}
			}
		}
	}
    
    /// <summary>
    /// Equipping a skill changes only the equip slots, so only PlushSkillEquipList is rerun here.
    /// </summary>
    void OnSkillEquip(ClientEvent eve)
    {
    	PlushSkillEquipList();
    }
    #endregion
}

/// <summary>
/// Wraps one cloned row of the initiative list: it binds the row's widgets, shows a PBSkillInfo,
/// and sends the level-up request.
/// </summary>
class CSkillItem
{
	UIButton			m_UpLevel;
	UILabel				m_Name;
	UILabel				m_Level;
	ExUIRichLabel		m_Detial;
	ExUIRichLabel		m_UpLimit;
	ExUIRichLabel		m_UpMoney;
	
	UnityEngine.GameObject		m_SkillIcon;
	UIDynamicEffect				m_Effect;
	UISprite					m_Bg0;
	UISprite					m_Bg1;
	UISprite					m_f0;
	UIIconBaseEx				mSprIcon = new UIIconBaseEx();	
	public		PBSkillInfo			m_Skill;
	public		UnityEngine.GameObject		m_Obj;
	
	/// <summary>
	/// Set by SetSkillInfo. It is false when the player level or any listed currency is below the
	/// next level's requirement, and it gates both the button collider and the send in
	/// OnClickedUpLevelBtn.
	/// </summary>
	bool		m_IsCanUp			= true;
	
	/// <summary>
	/// A null object leaves every widget reference unset, and later calls then skip those widgets
	/// through their null checks.
	/// </summary>
	public void Init(UnityEngine.GameObject obj)
	{
		if (obj == null)
		{
			return;
		}
		
		m_Obj = obj;
		m_f0	= ObjectCommon.GetChildUISprite(obj, "f0");
		m_Bg0	= ObjectCommon.GetChildUISprite(obj, "bg0");
		m_Bg1	= ObjectCommon.GetChildUISprite(obj, "bg1");
		
		m_UpLevel		= ObjectCommon.GetChildUIButton(obj, "Btn0");
		if (m_UpLevel != null)
		{
			EventDelegate.Set(m_UpLevel.onClick, OnClickedUpLevelBtn);
		}
		
		m_Name			= ObjectCommon.GetChildUILabel(obj, "rl0");
		m_Level			= ObjectCommon.GetChildUILabel(obj, "rl1");
		
		m_Detial		= ObjectCommon.GetChildRichLabel(obj, "rl2");
		m_UpLimit		= ObjectCommon.GetChildRichLabel(obj, "rl3");
		m_UpMoney		= ObjectCommon.GetChildRichLabel(obj, "rl4");
		
		m_SkillIcon		= ObjectCommon.GetChild(obj, "it0", false);
		if (m_SkillIcon != null)
		{
			UISlicedSprite skillSprite = ObjectCommon.GetChildUISlicedSprite(m_SkillIcon, "ss3");
			if (skillSprite != null)
			{
				mSprIcon.SetSprite(skillSprite);
			}
			
			UIButton btn = ObjectCommon.GetChildUIButton(m_SkillIcon, "b1");
			if (btn != null)
			{
				EventDelegate.Set(btn.onClick, OnClichSkillBtn);
			}
		}
		
		UnityEngine.GameObject effectObj = ObjectCommon.GetChild(obj, "effect", false);
		if (effectObj != null)
		{
			m_Effect = effectObj.GetComponent<UIDynamicEffect>();
		}
	}
	
	/// <summary>
	/// Empties every text and the icon, so a skill with no config leaves the row blank rather than
	/// showing the previous skill.
	/// </summary>
	public void Clear()
	{
		if (m_Name != null)
		{
			m_Name.text = string.Empty;
		}
		
		if (m_Level != null)
		{
			m_Level.text = string.Empty;
		}
		
		if (m_Detial != null)
		{
			m_Detial.text = string.Empty;
		}
		
		
		if (m_UpLimit != null)
		{
			m_UpLimit.text = string.Empty;
		}
		
		if (m_UpMoney != null)
		{
			m_UpMoney.text = string.Empty;
		}
		
		if (mSprIcon != null)
		{
			mSprIcon.Clear();
		}
	}
	
	public void UpdateSkill()
	{
		if (m_Effect != null)
		{
			// Plays the row's level-up effect; a row without an "effect" child only gets the
			// message prompt below.
			m_Effect.OnPlay (-1, false);
		}
		
		Singleton<MessagePromptMgr>.GetInstance().AddMessagePromptByStaticString("SkillLvUp", "SkillLvUp", null, Singleton<AudioConfigManager>.GetInstance().GetAudioNameByType(ExAudioType.EATUIRculture), EmMessagePopType.EmDonotAffectOthers, 0.8f);
	}
	
	/// <summary>
	/// Shows the config for the current level, or the next level's config when the current one is
	/// missing. Example: a level 0 skill with no level 0 config shows level 1's name and icon. If
	/// neither config exists, the row stays cleared but m_Skill still holds the new skill.
	/// </summary>
	public void SetSkillInfo(PBSkillInfo skill)
	{
		if (skill == null)
		{
			return;
		}
		
		Clear();
		// The flag is reset before the checks below because the row is reused for different
		// skills.
		m_IsCanUp = true;
		m_Skill = skill;
		
		SkillCfgData skillCfgData = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(m_Skill.skill_secial_id, m_Skill.level);
		SkillCfgData nextSkillCfgData = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(m_Skill.skill_secial_id, m_Skill.level + 1);
		
		SkillCfgData showCfgData = null;
		if (skillCfgData != null)
		{
			showCfgData = skillCfgData;
		}
		else if (nextSkillCfgData != null)
		{
			showCfgData = nextSkillCfgData;
		}
		
		if (showCfgData == null || showCfgData.m_UIInfoData == null)
		{
			return;
		}

		if (m_Name != null)
		{
			m_Name.text			= showCfgData.m_UIInfoData.m_sSkillName;
		}
		
		if (m_Level != null)
		{
			m_Level.text 			= string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), m_Skill.level);
		}
			
		if (m_Detial != null)
		{
			m_Detial.text 		= string.Format("{0}", showCfgData.m_UIInfoData.m_sSkillTypeDes);
		}
		
		
		// A next-level config exists, so requirements and costs are shown. Without one, both texts
		// are emptied and the button is left in its previous state.
		if (nextSkillCfgData != null)
		{
			UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
			if (m_UpLimit != null)
			{
				m_UpLimit.text 	= string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("needLevel"), nextSkillCfgData.m_nNeedLevel);
				if (user != null)
				{
					int userLevel = user.GetLevelValue();
					if (userLevel >= nextSkillCfgData.m_nNeedLevel)
					{
						m_UpLimit.color	= PkgSetting.MainText;
					}
					else
					{
						m_UpLimit.color = PkgSetting.LackRed;
						m_IsCanUp = false;
					}
				}
			}
			
			if (m_UpMoney != null)
			{
				System.Text.StringBuilder Builder = new System.Text.StringBuilder();
				for (int i = 0; i < nextSkillCfgData.m_LevelUpCurrencyList.Count; i ++)
				{
					if (nextSkillCfgData.m_LevelUpCurrencyList[i] == null)
					{
						continue;
					}
					
					int haveValue = Singleton<MoneyManger>.GetInstance().GetMoneyValue(nextSkillCfgData.m_LevelUpCurrencyList[i].m_CurrencyType);
					// A negative amount from GetMoneyValue never blocks the upgrade; only a
					// non-negative amount below the cost clears m_IsCanUp.
					if (haveValue >= 0 && haveValue < nextSkillCfgData.m_LevelUpCurrencyList[i].m_CurrencyValue)
					{
						m_IsCanUp	= false;
					}
					
					// Every listed cost is shown even after one fails, so the player sees the
					// whole price, with two spaces between entries.
					Builder.Append(ClientRTextSupport.GetPriceRichTextEx1(nextSkillCfgData.m_LevelUpCurrencyList[i].m_CurrencyType, nextSkillCfgData.m_LevelUpCurrencyList[i].m_CurrencyValue, Common.TSizeType.TST_30));
					Builder.Append("  ");
				}
				
				m_UpMoney.text	= Builder.ToString();
			}
			
			if (m_UpLevel != null)
			{
				// Disabling the collider stops clicks, and the sprite swap shows the state. The
				// hover sprite becomes the normal look when the upgrade is allowed.
				m_UpLevel.collider.enabled = m_IsCanUp;
				if ( m_IsCanUp )
				{
					m_UpLevel.normalSprite = m_UpLevel.hoverSprite;
				}
				else
				{
					m_UpLevel.normalSprite = m_UpLevel.disabledSprite;
				}
			}
		}
		else
		{
			if (m_UpLimit != null)
			{
				m_UpLimit.text = string.Empty;
			}
			
			if (m_UpMoney != null)
			{
				m_UpMoney.text = string.Empty;
			}
		}
		
		if( mSprIcon != null )
		{
			// Level 0 shows the icon grey and a positive level shows it in colour; a negative
			// level leaves the grey state as it was.
			if (m_Skill.level == 0)
				mSprIcon.SetGrey( true );
			else if (m_Skill.level > 0)
				mSprIcon.SetGrey( false );
			mSprIcon.SetIcon(showCfgData.m_UIInfoData.m_sAtlas,
				showCfgData.m_UIInfoData.m_sIcon, DefaultIconType.DIT_Item);
		}
	}
	
	void OnClickedUpLevelBtn()
	{
		// Sends only when SetSkillInfo allowed the upgrade. The panel updates rows and dots in
		// OnSkillUp when a GESkillUp event arrives.
		if (m_IsCanUp)
		{
			LorvoNor.MsgSkill.SendSkillLvUpRequest(m_Skill.skill_secial_id);
		}
	}
	
	void OnClichSkillBtn()
	{
		T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowSkillToolTip(m_Skill);
	}
		
	/// <summary>
	/// Drops widget references after clearing the icon; the GameObject itself is not destroyed
	/// here.
	/// </summary>
	public void Remove()
	{
		m_UpLevel		= null;
		m_Name			= null;
		m_Level			= null;
		
		m_Detial		= null;
		m_UpLimit		= null;
		m_UpMoney		= null;
		
		m_SkillIcon		= null;
		mSprIcon.Clear();
		mSprIcon		= null;

		m_Effect		= null;
		m_Bg0			= null;
		m_Bg1			= null;
		m_f0			= null;
		m_Skill			= null;
		m_Obj			= null;
	}
}
