/*
 * Shows one skill slot as an icon with an optional lock overlay, and opens the skill selection
 * window when an unlocked slot is clicked. Awake caches the child sprites and the lock object, so
 * the setters only draw after it has run. SetSkillIcon resolves an equipped slot to the player's
 * active skill and the config for its level. SetSkillIconWithLock draws a given skill and level
 * and then shows the lock. OnClick reads the lock flag that the private helper sets.
 */
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;

class CEquipSkillIcon : UnityEngine.MonoBehaviour
{
    //screen bg
    UISlicedSprite m_SkillBg;

    //screen icon
    UISlicedSprite m_Icon;
    UIIconBaseEx mSprIcon = new UIIconBaseEx();

    GameObject m_LockGameObj;
    /// <summary>
    /// Changed only together with the lock object's visibility, so it keeps its last value if the
    /// "lock" child is missing.
    /// </summary>
    bool m_bLockStatus;
    
    public PBSkillEquip m_SkillEquip;
    public PBSkillInfo m_Skill;

    void Awake()
    {
        m_SkillBg = ObjectCommon.GetChildUISlicedSprite(this.gameObject, "b1/bg");
        m_Icon = ObjectCommon.GetChildUISlicedSprite(this.gameObject, "ss3");

        if (m_Icon != null)
        {
            mSprIcon.SetSprite(m_Icon);
        }

        m_LockGameObj = ObjectCommon.GetChild(this.gameObject, "lock", false);
    }

    public void SetSkillIcon(PBSkillEquip skillEquip)
    {
        if (skillEquip == null)
        {
            return;
        }

        // Clear wipes the previous slot and icon but not the lock state, which the next line
        // resets.
        Clear();

        SetLockGameObjShowFlag(false);

        m_SkillEquip = skillEquip;

        List<PBSkillInfo> vPlayerActiveSkillList = T3GameClient.Singleton<BattleModule.SkillManager>.GetInstance().m_InitiativeSkillList;
        // The first non-null active skill whose id matches the slot is kept. With no match,
        // m_Skill stays null after Clear and no icon is drawn.
        for (int i = 0; i < vPlayerActiveSkillList.Count; i++)
        {
            if(vPlayerActiveSkillList[i] == null)
            {
                continue;
            }

            if (vPlayerActiveSkillList[i].skill_secial_id == skillEquip.skill_secial_id)
            {
                m_Skill = vPlayerActiveSkillList[i];
                break;
            }
        }

        BattleModule.SkillCfgData skillCfgData = null;

        if(m_Skill == null)
        {
            return;
        }

        // A level 0 skill shows its level 1 config, and level 3 looks up level 3. A negative level
        // finds no config and returns.
        if (m_Skill.level == 0)
        {
            skillCfgData = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(m_Skill.skill_secial_id, m_Skill.level + 1);
        }
        else if (m_Skill.level > 0)
        {
            skillCfgData = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(m_Skill.skill_secial_id, m_Skill.level);
        }

        if(skillCfgData == null || skillCfgData.m_UIInfoData == null)
        {
            return;
        }

        if (mSprIcon != null)
        {
            mSprIcon.SetIcon(skillCfgData.m_UIInfoData.m_sAtlas, skillCfgData.m_UIInfoData.m_sIcon, DefaultIconType.DIT_Item);
        }
    }

    public void SetSkillIconWithLock(int skillID, int level)
    {
        Clear();

        BattleModule.SkillCfgData skillCfgData = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(skillID, level);
        if (skillCfgData == null || skillCfgData.m_UIInfoData == null)
        {
            return;
        }

        if (mSprIcon != null)
        {
            mSprIcon.SetIcon(skillCfgData.m_UIInfoData.m_sAtlas, skillCfgData.m_UIInfoData.m_sIcon, DefaultIconType.DIT_Item);
        }

        // Only reached when a config was found, so a missing config leaves the previous lock state
        // in place.
        SetLockGameObjShowFlag(true);
    }
	
	public void Clear()
	{
        m_SkillEquip        = null;

        m_Skill = null;

		if(mSprIcon != null)
		{
			mSprIcon.Clear();
		}
	}

    void OnClick()
    {
        // Unlocked slots pass the stored equip slot to the selection window; it is null if only
        // SetSkillIconWithLock ran.
        if (GetLockStatus())
            return;

        T3GameClient.Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(CommonSelectType.CST_Skill, null, "cst_default_title", true);
        GameUIManager.instance.ShowWindow("skill_select_panel", true, m_SkillEquip, null);
    }

    public bool GetLockStatus()
    {
        return m_bLockStatus;
    }

    private void SetLockGameObjShowFlag(bool bShow)
    {
        if (m_LockGameObj == null)
        {
            return;
        }

        m_LockGameObj.SetActive(bShow);
        m_bLockStatus = bShow;
    }

	void OnDestroy()
	{
        m_SkillBg           = null;
		mSprIcon.Clear();
		mSprIcon 			= null;
        m_Icon              = null;
        m_LockGameObj       = null;
        m_bLockStatus       = false;
        m_SkillEquip = null;
        m_Skill = null;
    }

}
