/*
 * Builds one row of the pet skill atlas from the data PetSkillAltasManager returns for mIndex. It
 * marks the icon as worn when CSkillSelectPanel.m_PetSkillAtlasList contains the same UI info, and
 * shows the level followed by a localized suffix. Both the icon and the row route to selecting the
 * row and opening ShowSkillToolTip2; no window is closed.
 */
using System;
using UnityEngine;
using BattleModule;
using T3GameClient;

class CPetSkillAtlasItem : CSelectItemParent
{
    private SkillUIInfoDataForTips mCurrData;

    public override void OnInitItem()
    {
        mCurrData = T3GameClient.Singleton<PetSkillAltasManager>.GetInstance().GetSkillUIInfoDataByIndex(mIndex);

        if (mCurrData == null)
            return;
        if (null != m_UIItem)
        {
            // Contains uses the list's equality check on the UI info object; a null list counts as
            // not worn.
            bool isInWearingList = null != CSkillSelectPanel.m_PetSkillAtlasList && CSkillSelectPanel.m_PetSkillAtlasList.Contains(mCurrData.m_UiInfo);
            m_UIItem.SetSkillUIInfo(mCurrData.m_UiInfo, isInWearingList);
        }
        if (null != m_Name)
            m_Name.text = mCurrData.m_UiInfo.m_sSkillName;

        if (null != m_Level)
            m_Level.text = string.Format("{0}{1}", mCurrData.m_Level, GalsaTix.StringManagerParser.instance().GetStaticStringVal("Lvl"));

        if (mSelectIndex == mIndex)
            SetSelect(true);
        else
            SetSelect(false);
    }

    public override void OnClickGameItemEx2(UIGameItemEx2 currentSelect)
    {
        OnClickSelectItem();
    }

    public override void OnClickSelectItem()
    {
        listView.SetSelectByIndex(mIndex);
        HandleSelectItemEvent();
    }

    public void HandleSelectItemEvent()
    {
        if (null == mCurrData || null == m_UIItem)
            return;

        var tipsManager = T3GameClient.Singleton<CommonTipsManager>.GetInstance();
        tipsManager.ShowSkillToolTip2(mCurrData);
    }
}
