/*
 * Builds one row of the skill picker. It reads a PBSkillInfo by index from
 * CSkillSelectPanel.m_SkillList and looks up its config by special id and level for the icon and
 * name. Clicking the icon selects the row and shows a skill tooltip. Clicking the row sends an
 * equip request for the panel's m_SkillEquip slot and closes the window.
 */
using System.Collections.Generic;
using ZentaRix;
using LorvoNor;
using BattleModule;

internal class CSkillSelectItem : CSelectItemParent
{
    private PBSkillInfo m_SkillInfo;

    public override void OnInitItem()
    {
        List<PBSkillInfo> listAbility = CSkillSelectPanel.m_SkillList;
        if (null == listAbility)
            return;

        // An out-of-range index keeps the previous m_SkillInfo instead of clearing it.
        if (mIndex > -1 && mIndex < listAbility.Count)
            m_SkillInfo = listAbility[mIndex];

        if (null == m_SkillInfo)
            return;

        var data = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(m_SkillInfo.skill_secial_id, m_SkillInfo.level);
        if (null == data || null == data.m_UIInfoData)
            return;

        if (null != m_UIItem)
            m_UIItem.SetSkillUIInfo(data.m_UIInfoData, false);
        if (null != m_Name)
            m_Name.text = data.m_UIInfoData.m_sSkillName;
        if (null != m_Level)
            m_Level.text = string.Format("{0}{1}", m_SkillInfo.level.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        listView.SetSelectByIndex(mIndex);
        if (null == m_SkillInfo)
            return;

        var tipsManager = T3GameClient.Singleton<CommonTipsManager>.GetInstance();
        tipsManager.ShowSkillToolTip(m_SkillInfo);
    }

    public override void OnClickSelectItem()
    {
        HandleSelectItemEvent();
    }

    public void HandleSelectItemEvent()
    {
        if (null == m_SkillInfo)
            return;

        // With no m_SkillEquip, nothing is sent and the window stays open.
        var skillEquip = CSkillSelectPanel.m_SkillEquip;
        if (null == skillEquip)
            return;

        // The request carries the skill's special id, -1, and the target slot index.
        MsgSkill.SendSkillEquipRequest(m_SkillInfo.skill_secial_id, -1, skillEquip.slot_idx);
        GameUIManager.instance.CloseWindowToRollback("skill_select_panel");
    }
}
