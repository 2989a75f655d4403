/*
 * One row of the sweep result list, representing a single rush. Awake caches the run label, the
 * "l2" empty placeholder and up to six item slots ("it0" to "it5"); clicking a slot shows that
 * item's tooltip. OnInitItem reads entry mIndex of CRegionMapManager.m_RushList, fills the slots
 * with its awards and hides the rest. When no award can be shown, it shows the placeholder.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using Common;
using GalsaTix;

class UIRushInfo : UIListItem
{

    private UILabel mNum;
    /// <summary>
    /// Fixed at MAXAWARD slots; a slot stays null when its child object is missing.
    /// </summary>
    private UIGameItemEx2[] mUIItemList = new UIGameItemEx2[6];
    private const int MAXAWARD = 6;
    private GameObject mNull;
    private List<CRegionRush> rushList;

    void Awake()
    {
        mNum = ObjectCommon.GetChildUILabel(this.gameObject, "Label0");

        mNull = ObjectCommon.GetChild(this.gameObject, "l2", false);
        if (null != mNull)
        {
            mNull.SetActive(false);
        }

        GameObject obj = null;
        for (int i = 0; i < MAXAWARD; i++)
        {
            obj = ObjectCommon.GetChild(this.gameObject, "it" + i, false);
            if (null != obj)
            {
                mUIItemList[i] = obj.AddComponent<UIGameItemEx2>();
                if (null != mUIItemList[i])
                {
                    mUIItemList[i].SetOnClicked(OnButtonDrugClicked);
                }
            }
        }
    }

    void OnDestroy()
    {
        mNum = null;
        mNull = null;
        // Nulls every slot reference so that the destroyed row holds none.
        System.Array.Clear(mUIItemList, 0, MAXAWARD);
    }

    private void OnButtonDrugClicked(UIGameItemEx2 current)
    {
        if (current == null)
        {
            return;
        }

        ItemSheet itemSheet = current.GetSheet();
        if (itemSheet == null)
        {
            return;
        }

        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(itemSheet, ShowTipsType.STT_ItemSheet);
    }

    public override void OnInitItem()
    {
        // The shared list is re-read on every init, because the list view reuses rows.
        rushList = CRegionMapManager.GetInstance().m_RushList;

        if (rushList == null)
        {
            return;
        }

        // Indices outside the list leave the row unchanged.
        if (mIndex > -1 && mIndex < rushList.Count)
        {
            CRegionRush rushInfo = CRegionMapManager.GetInstance().m_RushList[mIndex];
            if (rushInfo == null)
                return;

            if (null != mNum)
            {
                mNum.text = string.Format(StringManagerParser.instance().GetStaticStringVal("dungeon_rush_times"), rushInfo.m_Num);
            }
            int shownCount = 0;

            for (int i = 0; i < rushInfo.m_AwardList.Count; i++)
            {
                ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(rushInfo.m_AwardList[i].m_sheetId);
                if (itemSheet == null)
                {
                    continue;
                }

                // Awards past the sixth have no slot and are not shown.
                if (i < mUIItemList.Length && null != mUIItemList[i])
                {
                    mUIItemList[i].SetSheet(itemSheet, rushInfo.m_AwardList[i].m_Count, false);
                    mUIItemList[i].gameObject.SetActive(true);
                    shownCount++;
                }

            }

            // For example, with four shown awards, slots 4 and 5 are hidden.
            for (int i = shownCount; i < mUIItemList.Length; i++)
            {
                mUIItemList[i].gameObject.SetActive(false);
            }

            // The placeholder appears only when no award was placed in a slot.
            if (shownCount == 0)
            {
                if (null != mNull)
                    mNull.SetActive(true);
            }
            else
            {
                if (null != mNull)
                    mNull.SetActive(false);
            }
        }
    }
}
