/*
 * Shows a pet's details in a panel, using the pet record returned by OtherCharManager.GetPBPetInfo
 * and its PetSheet looked up by sheet_id. OnShow calls FlushInfo and then FlushUI, and that order
 * matters. FlushInfo clones the property and skill templates into a fixed grid and registers the
 * avatar sprite. FlushUI then writes text into those clones, fills the skill slots and creates the
 * pet avatar. The two methods share m_CurPetInfo, m_petSheet, mSkillItem, the two AttributeLabel
 * arrays and mAvatarSprite. OnClose releases the pet avatar, and OnRemove drops every reference so
 * a later FlushInfo rebuilds the attribute rows.
 */
using System;
using UnityEngine;

internal class CPlayerPetPanel : GameUIPanelBase
{
	/// <summary>
	/// Holds the name and value labels of one cloned property row. A default value has both labels
	/// null, and FlushInfo reads that as "row not created yet".
	/// </summary>
	struct AttributeLabel
	{
		public UILabel mAttriName;

		public UILabel mAttriValue;
	}

	/// <summary>
	/// Sizes mSkillItem. FlushInfo, FlushUI and OnRemove repeat 12 as a literal, so a change here
	/// has to be mirrored in those places.
	/// </summary>
	private const int MAXSKILL = 12;

	/// <summary>
	/// Sizes mOneAttri and mTweAttri. The FlushInfo loops (5, and 5..15) and the Array.Clear calls
	/// in OnRemove repeat these counts as literals.
	/// </summary>
	private const int MAXONE = 5;

	private const int MAXTWE = 10;

	public GameObject m_PetNone;

	public GameObject m_LeftInfo;

	public GameObject m_RightInfo;

	public UILabel m_Name;

	public UILabel m_PetType;

	public UILabel m_Power;

	public UILabel m_Life;

	public UILabel m_WXValue;

	public UILabel[] m_TLKeys;

	public UILabel[] m_TLValues;

	public GameObject m_SkillTemplate;

	/// <summary>
	/// Skill slot clones of m_SkillTemplate. They are destroyed and recreated on every FlushInfo
	/// call.
	/// </summary>
	private GameObject[] m_SkillObjs;

	/// <summary>
	/// UIGameItemEx2 components added to m_SkillObjs, kept at matching indices.
	/// </summary>
	private UIGameItemEx2[] mSkillItem = new UIGameItemEx2[MAXSKILL];

	public GameObject m_PropertyTemplate;

	private AttributeLabel[] mOneAttri = new AttributeLabel[MAXONE];

	private AttributeLabel[] mTweAttri = new AttributeLabel[MAXTWE];

	public GameObject mAvatarObj;

	private UISlicedSprite mAvatarSprite;

	private bool mEveListen;

	private ZentaRix.PBPetInfo m_CurPetInfo;

	private BellaZo.PetSheet m_petSheet;

	/// <summary>
	/// Number of skill slots FlushUI filled on its last run. It also sets how far the property
	/// block is pushed down.
	/// </summary>
	private int nCount;

	private void Awake()
	{
	}

	public override void OnReflectionInit()
	{
		OnStart();
	}

	/// <summary>
	/// FlushInfo must run first, because FlushUI only writes into rows and slots that FlushInfo has
	/// created. The event argument is not read by FlushUI, so null is passed.
	/// </summary>
	public override void OnShow(object showParam = null)
	{
		SetEventListen(true);
		FlushInfo();
		FlushUI(null);
	}

	public override void OnClose()
	{
		// Releases the pet avatar that FlushUI created through CreatePetAvatar.
		T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().ClearPet();
		SetEventListen(false);
	}

	public override void OnRemove()
	{
		m_PetNone = null;
		m_LeftInfo = null;
		m_RightInfo = null;
		m_Name = null;
		m_PetType = null;
		m_Power = null;
		m_Life = null;
		m_WXValue = null;
		m_TLKeys = null;
		m_TLValues = null;
		m_SkillTemplate = null;
		m_SkillObjs = null;
		m_PropertyTemplate = null;
		mAvatarObj = null;
		mAvatarSprite = null;
		m_CurPetInfo = null;
		m_petSheet = null;
		// Each skill item is cleared while its reference is still held; the Array.Clear below
		// removes those references.
		if (mSkillItem != null)
		{
			foreach (UIGameItemEx2 skillItem in mSkillItem)
			{
				if (skillItem != null)
				{
					skillItem.Clear();
				}
			}
		}
		Array.Clear(mSkillItem, 0, 12);
		// Clearing the struct arrays resets every entry to two null labels, so the next FlushInfo
		// instantiates fresh property rows.
		Array.Clear(mOneAttri, 0, 5);
		Array.Clear(mTweAttri, 0, 10);
	}

	public override void GetRollbackdata(ref object data)
	{
	}

	/// <summary>
	/// Only writes mEveListen when the requested state differs from the current one; nothing else
	/// happens here.
	/// </summary>
	private void SetEventListen(bool bListen)
	{
		if (bListen != mEveListen)
		{
			if (bListen)
			{
				mEveListen = true;
			}
			else
			{
				mEveListen = false;
			}
		}
	}

	/// <summary>
	/// Does nothing when there is no pet record or no sheet for it. Property rows are created only
	/// for entries whose labels are still null, so repeated calls reuse them. Skill slots are
	/// rebuilt on every call.
	/// </summary>
	private void FlushInfo()
	{
		m_CurPetInfo = T3GameClient.Singleton<OtherCharManager>.GetInstance().GetPBPetInfo();
		if (m_CurPetInfo == null)
		{
			return;
		}
		m_petSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(m_CurPetInfo.sheet_id);
		if (m_petSheet != null)
		{
			if (m_PropertyTemplate != null)
			{
				// The template stays hidden and is only used as a source for clones. Clones start
				// inactive until FlushUI fills them.
				m_PropertyTemplate.SetActive(false);
				for (int i = 0; i < 5; i++)
				{
					if (mOneAttri[i].mAttriName != null && mOneAttri[i].mAttriValue != null)
					{
						continue;
					}
					AttributeLabel oneLabel = default(AttributeLabel);
					GameObject oneObj = UnityEngine.Object.Instantiate(m_PropertyTemplate) as GameObject;
					oneObj.SetActive(false);
					oneObj.transform.parent = m_PropertyTemplate.transform.parent;
					oneObj.transform.localScale = Vector3.one;
					// Two columns 260 apart and rows 35 apart. For example, i = 3 gives x = 33 +
					// 260 = 293 and y = -50 - 35 = -85.
					oneObj.transform.localPosition = new Vector3(33 + i % 2 * 260, -50 - 35 * (i / 2), -1f);
					oneLabel.mAttriName = ObjectCommon.GetChildUILabel(oneObj, "l0");
					oneLabel.mAttriValue = ObjectCommon.GetChildUILabel(oneObj, "l0value");
					mOneAttri[i] = oneLabel;
				}
				// j continues the same grid after the five first-group rows, and j - 5 indexes
				// mTweAttri. For example, j = 5 gives (293, -120), which sits beside i = 4 at (33,
				// -120).
				for (int j = 5; j < 15; j++)
				{
					if (mTweAttri[j - 5].mAttriName != null && mTweAttri[j - 5].mAttriValue != null)
					{
						continue;
					}
					AttributeLabel tweLabel = default(AttributeLabel);
					GameObject tweObj = UnityEngine.Object.Instantiate(m_PropertyTemplate) as GameObject;
					tweObj.SetActive(false);
					tweObj.transform.parent = m_PropertyTemplate.transform.parent;
					tweObj.transform.localScale = Vector3.one;
					tweObj.transform.localPosition = new Vector3(33 + j % 2 * 260, -50 - 35 * (j / 2), -1f);
					tweLabel.mAttriName = ObjectCommon.GetChildUILabel(tweObj, "l0");
					tweLabel.mAttriValue = ObjectCommon.GetChildUILabel(tweObj, "l0value");
					mTweAttri[j - 5] = tweLabel;
				}
			}
			// Old clones are destroyed immediately before 12 new ones are made, so repeated shows
			// do not pile up slots. The UIGameItemEx2 components on them go with them and are
			// replaced below.
			if (m_SkillObjs != null)
			{
				for (int k = 0; k < m_SkillObjs.Length; k++)
				{
					GameObject skillObj = m_SkillObjs[k];
					if (null != skillObj)
					{
						UnityEngine.Object.DestroyImmediate(skillObj);
					}
				}
			}
			if (m_SkillTemplate != null)
			{
				m_SkillObjs = new GameObject[12];
				m_SkillTemplate.SetActive(false);
				for (int l = 0; l < 12; l++)
				{
					m_SkillObjs[l] = (UnityEngine.Object.Instantiate(m_SkillTemplate) as GameObject);
					// A failed clone leaves a null entry, and its mSkillItem entry keeps whatever
					// it held before.
					if (null == m_SkillObjs[l])
					{
						continue;
					}
					m_SkillObjs[l].SetActive(true);
					m_SkillObjs[l].transform.parent = m_SkillTemplate.transform.parent;
					m_SkillObjs[l].transform.localScale = Vector3.one;
					// Four columns 120 apart and rows 100 apart. For example, l = 5 gives x = 33 +
					// 120 = 153 and y = -56 - 100 = -156.
					m_SkillObjs[l].transform.localPosition = new Vector3(33 + l % 4 * 120, -56 - 100 * (l / 4), -1f);
					mSkillItem[l] = m_SkillObjs[l].AddComponent<UIGameItemEx2>();
					if (!(null == mSkillItem[l]))
					{
						// Clicking a slot goes to OnClickItemBtn, which opens the skill tooltip.
						mSkillItem[l].SetOnClicked(OnClickItemBtn);
					}
				}
			}
			if (mAvatarObj != null)
			{
				// This sprite is what FlushUI later hands to CreatePetAvatar. If mAvatarObj is
				// null, mAvatarSprite keeps its previous value.
				mAvatarSprite = mAvatarObj.GetComponent<UISlicedSprite>();
				if (mAvatarSprite != null)
				{
					T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().AddUserAvatarSprite(mAvatarSprite, "player_pet_panel", true);
				}
			}
		}
	}

	/// <summary>
	/// Starts in the empty state: the "no pet" object is shown and both info panes are hidden. If
	/// the pet record or its sheet is missing, the panel stays that way. The record and sheet are
	/// fetched again rather than reusing what FlushInfo stored.
	/// </summary>
	private void FlushUI(ClientEvent eve)
	{
		if (m_PetNone != null)
		{
			m_PetNone.SetActive(true);
		}
		if (m_LeftInfo != null)
		{
			m_LeftInfo.SetActive(false);
		}
		if (m_RightInfo != null)
		{
			m_RightInfo.SetActive(false);
		}
		m_CurPetInfo = T3GameClient.Singleton<OtherCharManager>.GetInstance().GetPBPetInfo();
		if (m_CurPetInfo == null)
		{
			return;
		}
		m_petSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(m_CurPetInfo.sheet_id);
		if (m_petSheet == null)
		{
			return;
		}
		if (m_CurPetInfo != null)
		{
			if (m_PetNone != null)
			{
				m_PetNone.SetActive(false);
			}
			if (m_LeftInfo != null)
			{
				m_LeftInfo.SetActive(true);
			}
			if (m_RightInfo != null)
			{
				m_RightInfo.SetActive(true);
			}
			if (null != m_Name)
			{
				m_Name.text = m_CurPetInfo.name;
			}
			if (null != m_PetType)
			{
				m_PetType.text = T3GameClient.Singleton<PetManager>.GetInstance().GetPetType(m_petSheet.mProfessionID);
			}
			if (null != m_Power)
			{
				m_Power.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Score"), m_CurPetInfo.battle_score.ToString());
			}
			if (null != m_Life)
			{
				m_Life.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("PetLifeTT"), m_CurPetInfo.life.ToString(), m_petSheet.mLifeTime.ToString());
			}
			if (null != m_WXValue)
			{
				// Savvy is stored scaled by 10000, so 15000 is shown as 1.5.
				float savvy = m_CurPetInfo.savvy / 10000f;
				m_WXValue.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), savvy.ToString());
			}
			if (m_TLKeys != null && m_TLValues != null)
			{
				// Each growth row is written only when both label arrays and the property list
				// reach that index. Rows beyond the data keep whatever text they had.
				if (0 < m_TLKeys.Length && 0 < m_TLValues.Length && 0 < m_CurPetInfo.grow_pro.property.Count)
				{
					if (m_TLKeys[0] != null)
					{
						m_TLKeys[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetCon");
					}
					if (m_TLValues[0] != null)
					{
						// The stored growth value is divided by 10 for display, so 150 shows as
						// 15.
						m_TLValues[0].text = (m_CurPetInfo.grow_pro.property[0] / 10).ToString();
					}
				}
				if (1 < m_TLKeys.Length && 1 < m_TLValues.Length && 1 < m_CurPetInfo.grow_pro.property.Count)
				{
					if (m_TLKeys[1] != null)
					{
						m_TLKeys[1].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetSpr");
					}
					if (m_TLValues[1] != null)
					{
						m_TLValues[1].text = (m_CurPetInfo.grow_pro.property[1] / 10).ToString();
					}
				}
				if (2 < m_TLKeys.Length && 2 < m_TLValues.Length && 2 < m_CurPetInfo.grow_pro.property.Count)
				{
					if (m_TLKeys[2] != null)
					{
						m_TLKeys[2].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetStr");
					}
					if (m_TLValues[2] != null)
					{
						m_TLValues[2].text = (m_CurPetInfo.grow_pro.property[2] / 10).ToString();
					}
				}
				if (3 < m_TLKeys.Length && 3 < m_TLValues.Length && 3 < m_CurPetInfo.grow_pro.property.Count)
				{
					if (m_TLKeys[3] != null)
					{
						m_TLKeys[3].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetWis");
					}
					if (m_TLValues[3] != null)
					{
						m_TLValues[3].text = (m_CurPetInfo.grow_pro.property[3] / 10).ToString();
					}
				}
				if (4 < m_TLKeys.Length && 4 < m_TLValues.Length && 4 < m_CurPetInfo.grow_pro.property.Count)
				{
					if (m_TLKeys[4] != null)
					{
						m_TLKeys[4].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetSta");
					}
					if (m_TLValues[4] != null)
					{
						m_TLValues[4].text = (m_CurPetInfo.grow_pro.property[4] / 10).ToString();
					}
				}
				// Unlike rows 0 to 4, this row does not depend on grow_pro. It shows grow_battle
				// scaled by 10000, the same way as savvy.
				if (5 < m_TLKeys.Length && 5 < m_TLValues.Length)
				{
					if (m_TLKeys[5] != null)
					{
						m_TLKeys[5].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PetZha");
					}
					float growBattle = m_CurPetInfo.grow_battle / 10000f;
					if (m_TLValues[5] != null)
					{
						m_TLValues[5].text = growBattle.ToString();
					}
				}
			}
			nCount = 0;
			// This count is the size of the first skill list, and it decides how many slots stay
			// visible and unlocked before skills are placed.
			int spSkillNum = GetSpSkillNum();
			if (m_SkillTemplate != null)
			{
				for (int i = 0; i < 12; i++)
				{
					if (mSkillItem[i] != null)
					{
						mSkillItem[i].Clear();
						mSkillItem[i].SetSkillType(false);
						// Slots at index spSkillNum and above are hidden here; slots later filled
						// with self or master skills are reactivated when the skill is placed.
						if (i < spSkillNum)
						{
							mSkillItem[i].SetLock(false);
						}
						else
						{
							mSkillItem[i].gameObject.SetActive(false);
						}
					}
				}
				// List 0 supplies up to 2 special skills, list 1 up to 4 self skills and list 2 up
				// to 4 master skills. Any further lists are ignored, and nCount stops at 10, so
				// slots 10 and 11 are never filled. For example, 2 special, 3 self and 4 master
				// skills fill slots 0-1, 2-4 and 5-8, leaving nCount at 9.
				for (int j = 0; j < m_CurPetInfo.skill_list.Count; j++)
				{
					ZentaRix.PBPetSkillList skillList = m_CurPetInfo.skill_list[j];
					// The whole list is skipped when the slot at the current nCount is missing.
					if (skillList == null || mSkillItem[nCount] == null)
					{
						continue;
					}
					if (j == 0)
					{
						for (int k = 0; k < skillList.skill.Count && k < 2; k++)
						{
							if (skillList.skill[k] == null)
							{
								continue;
							}
							BattleModule.SkillCfgData spSkillData = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[k].skill_secial_id, skillList.skill[k].level);
							if (spSkillData == null)
							{
								continue;
							}
							if (nCount < 10)
							{
								// Special skills do not reactivate their slot. They land at
								// indices below spSkillNum, which the loop above left active.
								mSkillItem[nCount].SetSkill(spSkillData, Common.EPetSkillType.e_PetSkill_Sp);
								mSkillItem[nCount].SetSkillType(true);
								nCount++;
							}
						}
					}
					else if (j == 1)
					{
						for (int l = 0; l < skillList.skill.Count && l < 4; l++)
						{
							if (skillList.skill[l] == null)
							{
								continue;
							}
							BattleModule.SkillCfgData selfSkillData = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[l].skill_secial_id, skillList.skill[l].level);
							if (selfSkillData == null)
							{
								continue;
							}
							if (nCount < 10)
							{
								mSkillItem[nCount].gameObject.SetActive(true);
								mSkillItem[nCount].SetSkill(selfSkillData, Common.EPetSkillType.e_PetSkill_Self);
								mSkillItem[nCount].SetSkillType(false);
								nCount++;
							}
						}
					}
					else if (j == 2)
					{
						for (int m = 0; m < skillList.skill.Count && m < 4; m++)
						{
							if (skillList.skill[m] == null)
							{
								continue;
							}
							BattleModule.SkillCfgData masterSkillData = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(skillList.skill[m].skill_secial_id, skillList.skill[m].level);
							if (masterSkillData == null)
							{
								continue;
							}
							if (nCount < 10)
							{
								mSkillItem[nCount].gameObject.SetActive(true);
								mSkillItem[nCount].SetSkill(masterSkillData, Common.EPetSkillType.e_PetSkill_Master);
								mSkillItem[nCount].SetSkillType(false);
								nCount++;
							}
						}
					}
				}
			}
			if (m_PropertyTemplate != null && m_CurPetInfo != null && m_CurPetInfo.property != null)
			{
				// This is the number of four-slot skill rows, rounded up. For example, nCount 9
				// gives (8 / 4) + 1 = 3 rows, which puts the property block at y = -300; nCount 0
				// leaves it at 0.
				int skillRows = (nCount != 0) ? ((nCount - 1) / 4 + 1) : 0;
				Transform parent = m_PropertyTemplate.transform.parent;
				Vector3 localPosition = parent.transform.localPosition;
				localPosition.y = -skillRows * 100;
				parent.transform.localPosition = localPosition;
				if (0 < mOneAttri.Length)
				{
					if (mOneAttri[0].mAttriName != null)
					{
						// Activates the cloned row, which FlushInfo created inactive.
						mOneAttri[0].mAttriName.transform.parent.gameObject.SetActive(true);
						mOneAttri[0].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CCons");
					}
					if (mOneAttri[0].mAttriValue != null)
					{
						mOneAttri[0].mAttriValue.text = m_CurPetInfo.property.con.ToString();
					}
				}
				if (1 < mOneAttri.Length)
				{
					if (mOneAttri[1].mAttriName != null)
					{
						mOneAttri[1].mAttriName.transform.parent.gameObject.SetActive(true);
						mOneAttri[1].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CEne");
					}
					if (mOneAttri[1].mAttriValue != null)
					{
						mOneAttri[1].mAttriValue.text = m_CurPetInfo.property.spr.ToString();
					}
				}
				if (2 < mOneAttri.Length)
				{
					if (mOneAttri[2].mAttriName != null)
					{
						mOneAttri[2].mAttriName.transform.parent.gameObject.SetActive(true);
						mOneAttri[2].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CStr");
					}
					if (mOneAttri[2].mAttriValue != null)
					{
						mOneAttri[2].mAttriValue.text = m_CurPetInfo.property.str.ToString();
					}
				}
				if (3 < mOneAttri.Length)
				{
					if (mOneAttri[3].mAttriName != null)
					{
						mOneAttri[3].mAttriName.transform.parent.gameObject.SetActive(true);
						mOneAttri[3].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CIntl");
					}
					if (mOneAttri[3].mAttriValue != null)
					{
						mOneAttri[3].mAttriValue.text = m_CurPetInfo.property.wis.ToString();
					}
				}
				if (4 < mOneAttri.Length)
				{
					if (mOneAttri[4].mAttriName != null)
					{
						mOneAttri[4].mAttriName.transform.parent.gameObject.SetActive(true);
						mOneAttri[4].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CDex");
					}
					if (mOneAttri[4].mAttriValue != null)
					{
						mOneAttri[4].mAttriValue.text = m_CurPetInfo.property.sta.ToString();
					}
				}
				if (0 < mTweAttri.Length)
				{
					if (mTweAttri[0].mAttriName != null)
					{
						mTweAttri[0].mAttriName.transform.parent.gameObject.SetActive(true);
						// Second-group names get a ":" appended, while first-group names are used
						// exactly as the string table returns them.
						mTweAttri[0].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAttackMax") + ":";
					}
					if (mTweAttri[0].mAttriValue != null)
					{
						mTweAttri[0].mAttriValue.text = m_CurPetInfo.property.phy_attack_max.ToString();
					}
				}
				if (1 < mTweAttri.Length)
				{
					if (mTweAttri[1].mAttriName != null)
					{
						mTweAttri[1].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[1].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MAttackMax") + ":";
					}
					if (mTweAttri[1].mAttriValue != null)
					{
						mTweAttri[1].mAttriValue.text = m_CurPetInfo.property.mag_Attack_max.ToString();
					}
				}
				if (2 < mTweAttri.Length)
				{
					if (mTweAttri[2].mAttriName != null)
					{
						mTweAttri[2].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[2].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PDefence") + ":";
					}
					if (mTweAttri[2].mAttriValue != null)
					{
						mTweAttri[2].mAttriValue.text = m_CurPetInfo.property.phy_defence.ToString();
					}
				}
				if (3 < mTweAttri.Length)
				{
					if (mTweAttri[3].mAttriName != null)
					{
						mTweAttri[3].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[3].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MDefence") + ":";
					}
					if (mTweAttri[3].mAttriValue != null)
					{
						mTweAttri[3].mAttriValue.text = m_CurPetInfo.property.mag_defence.ToString();
					}
				}
				if (4 < mTweAttri.Length)
				{
					if (mTweAttri[4].mAttriName != null)
					{
						mTweAttri[4].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[4].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PhyDodge") + ":";
					}
					if (mTweAttri[4].mAttriValue != null)
					{
						mTweAttri[4].mAttriValue.text = m_CurPetInfo.property.phy_dodge.ToString();
					}
				}
				if (5 < mTweAttri.Length)
				{
					if (mTweAttri[5].mAttriName != null)
					{
						mTweAttri[5].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[5].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MagDodge") + ":";
					}
					if (mTweAttri[5].mAttriValue != null)
					{
						mTweAttri[5].mAttriValue.text = m_CurPetInfo.property.mag_dodge.ToString();
					}
				}
				if (6 < mTweAttri.Length)
				{
					if (mTweAttri[6].mAttriName != null)
					{
						mTweAttri[6].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[6].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PhyAccurate") + ":";
					}
					if (mTweAttri[6].mAttriValue != null)
					{
						mTweAttri[6].mAttriValue.text = m_CurPetInfo.property.phy_accurate.ToString();
					}
				}
				if (7 < mTweAttri.Length)
				{
					if (mTweAttri[7].mAttriName != null)
					{
						mTweAttri[7].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[7].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_MagAccurate") + ":";
					}
					if (mTweAttri[7].mAttriValue != null)
					{
						mTweAttri[7].mAttriValue.text = m_CurPetInfo.property.mag_accurate.ToString();
					}
				}
				if (8 < mTweAttri.Length)
				{
					if (mTweAttri[8].mAttriName != null)
					{
						mTweAttri[8].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[8].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAPhyBonus") + ":";
					}
					if (mTweAttri[8].mAttriValue != null)
					{
						mTweAttri[8].mAttriValue.text = m_CurPetInfo.property.phy_bonus.ToString();
					}
				}
				if (9 < mTweAttri.Length)
				{
					if (mTweAttri[9].mAttriName != null)
					{
						mTweAttri[9].mAttriName.transform.parent.gameObject.SetActive(true);
						mTweAttri[9].mAttriName.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_PAMagBonus") + ":";
					}
					if (mTweAttri[9].mAttriValue != null)
					{
						mTweAttri[9].mAttriValue.text = m_CurPetInfo.property.mag_bonus.ToString();
					}
				}
			}
			// Reached only when both the pet record and its sheet exist. It uses the sprite that
			// FlushInfo registered.
			T3GameClient.Singleton<T3GameClient.AvatarManager>.GetInstance().CreatePetAvatar(mAvatarSprite, m_petSheet.sheetID.ID);
		}
	}

	/// <summary>
	/// Returns the size of the first skill list, which holds the special skills, or 0 when there is
	/// no record, no list or an empty list.
	/// </summary>
	public int GetSpSkillNum()
	{
		if (m_CurPetInfo == null || m_CurPetInfo.skill_list == null)
		{
			return 0;
		}
		if (0 < m_CurPetInfo.skill_list.Count)
		{
			return m_CurPetInfo.skill_list[0].skill.Count;
		}
		return 0;
	}

	private void OnClickItemBtn(UIGameItemEx2 currentSelect)
	{
		// Shows the tooltip only for a slot whose skill data carries m_UIInfoData, so an empty or
		// cleared slot does nothing when clicked.
		if (!(currentSelect == null))
		{
			BattleModule.SkillCfgData skillData = currentSelect.GetSkillData();
			if (skillData != null && skillData.m_UIInfoData != null)
			{
				T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowSkillToolTip(skillData);
			}
		}
	}
}
