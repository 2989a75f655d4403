/*
 * Renders one row of a battle-end list that shows the own camp and the rival camp side by side.
 * Awake caches two panels with their name and reward labels. OnInitItem uses the inherited mIndex
 * as the row number, fetches both camps from IMBattleManager, and fills or hides each side.
 * GetRewardContent turns a member's reward items into one rich-label string.
 */
using UnityEngine;
using System;

internal class UIPlayerInfo : UIListItem
{
    private GameObject MyObj;
    private GameObject OtObj;

    private UILabel MyName;
    private ExUIRichLabel MyRed;

    private UILabel OtName;
    private ExUIRichLabel OtRed;

    private ZentaRix.PBBtlEndCampInfo selfCampReward;
    private ZentaRix.PBBtlEndCampInfo rivalryCampReward;

    void Awake()
    {
        // A missing panel leaves its labels null, so OnInitItem checks every reference before
        // using it.
        MyObj = ObjectCommon.GetChild(gameObject, "p0", false);
        {
            if (null != MyObj)
            {
                MyName = ObjectCommon.GetChildUILabel(MyObj, "l0");
                MyRed = ObjectCommon.GetChildExUIRichLabel(MyObj, "l1");
            }
        }

        OtObj = ObjectCommon.GetChild(gameObject, "p1", false);
        {
            if (null != OtObj)
            {
                OtName = ObjectCommon.GetChildUILabel(OtObj, "l0");
                OtRed = ObjectCommon.GetChildExUIRichLabel(OtObj, "l1");
            }
        }
    }

    /// <summary>
    /// Drops cached references, including the camp info taken from the manager.
    /// </summary>
    void OnDestroy()
    {
        MyObj = null;
        OtObj = null;

        MyName = null;
        MyRed = null;

        OtName = null;
        OtRed = null;

        selfCampReward = null;
        rivalryCampReward = null;
    }

    public override void OnInitItem()
    {
        selfCampReward = T3GameClient.Singleton<IMBattleManager>.GetInstance().GetSelfCampInfo();
        rivalryCampReward = T3GameClient.Singleton<IMBattleManager>.GetInstance().GetRivalryCampInfo();

        // If either camp or its member list is missing, the method returns without touching the
        // panels, so they keep their previous state.
        if (selfCampReward == null || rivalryCampReward == null || selfCampReward.member_infos == null || rivalryCampReward.member_infos == null)
            return;

        // The row count is the larger camp size. For example, with 5 own and 3 rival members, rows
        // 0 to 4 exist, and the rival panel is hidden on rows 3 and 4.
        int count = selfCampReward.member_infos.Count > rivalryCampReward.member_infos.Count ? selfCampReward.member_infos.Count : rivalryCampReward.member_infos.Count;
        // An index outside this range also leaves the row unchanged.
        if (mIndex > -1 && mIndex < count)
        {
            if (mIndex < selfCampReward.member_infos.Count && selfCampReward.member_infos[mIndex] != null)
            {
                if (MyObj != null)
                    MyObj.SetActive(true);
                if (MyName != null)
                    MyName.text = selfCampReward.member_infos[mIndex].member_name;
                if (MyRed != null)
                    MyRed.text = GetRewardContent(selfCampReward.member_infos[mIndex].rewardItem);
            }
            else if (MyObj != null)
            {
                MyObj.SetActive(false);
            }

            if (mIndex < rivalryCampReward.member_infos.Count && rivalryCampReward.member_infos[mIndex] != null)
            {
                if (OtObj != null)
                    OtObj.SetActive(true);
                if (OtName != null)
                    OtName.text = rivalryCampReward.member_infos[mIndex].member_name;
                if (OtRed != null)
                    OtRed.text = GetRewardContent(rivalryCampReward.member_infos[mIndex].rewardItem);
            }
            else if (OtObj != null)
            {
                OtObj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Returns an empty string for a null or empty list. Items are skipped when they are null, have
    /// no item sheet, or yield no image string, so a reward with no matching images shows nothing.
    /// </summary>
    string GetRewardContent(System.Collections.Generic.List<ZentaRix.PBMsgItemQuantity> infos)
    {
        string content = string.Empty;
        if (infos == null || infos.Count <= 0)
            return content;

        ZentaRix.PBMsgItemQuantity item = null;
        int len = infos.Count;
        for (int count = 0; count < len; count ++)
        {
            item = infos[count];
            if (item == null)
                continue;

            BellaZo.ItemSheet itemInfo = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(item.sheet_id);
            if (itemInfo == null)
                continue;

            // A null sheetID gives an empty key, which is still passed to the image lookup.
            string key = itemInfo.sheetID == null ? string.Empty : itemInfo.sheetID.GetSheetID();

            string imageString = string.Empty;
            imageString = T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetImgStringFromCurrencyItemSS(key);

            if(!string.IsNullOrEmpty(imageString))
                content += string.Format("{0}{1}{2} ", imageString, GalsaTix.StringManagerParser.instance().GetStaticStringVal("ChengHao"), item.count.ToString());
        }

        return content;
    }
}
