/*
 * Fills one row of the world boss result list. When the list view initialises a row, it reads the
 * shared result list held by the BossSummaryManager singleton and shows the entry at this row's
 * index as a name, damage with percentage, and a coin reward.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BossSummaryItem : UIListItem
{
    public UILabel m_Name;
    public UILabel m_Hurt;
    public UISprite m_Award2;
    public UILabel m_AwardValue2;

    /// <summary>
    /// Child widgets are found by fixed child names. Any that are missing stay null and are skipped
    /// in OnInitItem.
    /// </summary>
    private void Awake()
    {
        m_Name = ObjectCommon.GetChildUILabel(gameObject, "l0");
        m_Hurt = ObjectCommon.GetChildUILabel(gameObject, "l1");
        m_Award2 = ObjectCommon.GetChildUISprite(gameObject, "img1");
        m_AwardValue2 = ObjectCommon.GetChildUILabel(gameObject, "l3");
    }

    /// <summary>
    /// BOSS战结算列表数据显示
    /// </summary>
    public override void OnInitItem()
    {
        List<ZentaRix.PBMsgWorldBossResultItem> listitems = T3GameClient.Singleton<BossSummaryManager>.GetInstance().GetWorldBossResult();
        if (listitems == null)
        {
            return;
        }
        // mIndex comes from the list item base. An index outside the list, such as -1 or a value
        // equal to Count, leaves the row's labels unchanged.
        if (mIndex > -1 && mIndex < listitems.Count)
        {
            // 世界BOSS结算
            ZentaRix.PBMsgWorldBossResultItem item = listitems[mIndex];
            if (item == null)
            {
                return;
            }
            if (m_Name != null)
            {
                m_Name.text = item.item_name;
            }
            if (m_Hurt != null)
            {
                // Damage and percentage share one label; for example, damage 1200 and percent 35
                // give "1200(35%)".
                m_Hurt.text = string.Format("{0}({1}%)", item.item_damge, item.item_percent);
            }
            if (m_AwardValue2 != null)
            {
                m_AwardValue2.text = item.item_money.ToString();
            }
            if (m_Award2 != null)
            {
                m_Award2.spriteName = "tongqian";
            }
        }
    }
}
