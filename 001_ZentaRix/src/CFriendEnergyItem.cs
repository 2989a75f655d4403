/*
 * Draws one friend row of the energy page and sends the gather or give request for that friend.
 * OnInitItem reads the shared data list at the row's mIndex, fills the widgets and stores the
 * friend's char_id. The two button handlers send that id, and they do nothing while it is still 0.
 * An out-of-range index, a null entry or a null char_base leaves the row and its stored id
 * unchanged.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Row of the friend panel's energy page: one close friend from
/// FriendEnergyListViewDataManager.m_ListViewDataList at mIndex, with a button to take the energy
/// the friend gave (gather_status 1: energy waiting) and one to give energy to the friend
/// (give_status 1: already given today). The head, level, name and online state use the same
/// widgets as the friend list row.
/// </summary>
public class CFriendEnergyItem : UIListItem
{
    private UILabel mLevel;
    private UILabel mName;
    private UILabel mStatus;
    private UIButton mGatherBtn;
    private UIButton mGiveBtn;
    /// <summary>
    /// Created when the field is initialised, so Awake can hand it its sprite and texture before
    /// any data is set.
    /// </summary>
    private HeadIconBase mHeadIcon = new HeadIconBase();
    /// <summary>
    /// 0 means no friend is bound yet, and both handlers then return without sending.
    /// </summary>
    private ulong mCharId = 0;

    void Awake()
    {
        UISprite customIconSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "it1/ss_icon");
        UITexture customIcon = ObjectCommon.GetChildUITexture(gameObject, "it1/head_tex");
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIcon(customIconSprite, customIcon);
        }
        mLevel = ObjectCommon.GetChildUILabel(gameObject, "it1/l_lv");
        mName = ObjectCommon.GetChildUILabel(gameObject, "l0");
        mStatus = ObjectCommon.GetChildUILabel(gameObject, "l2");
        mGatherBtn = ObjectCommon.GetChildUIButton(gameObject, "b1");
        if (mGatherBtn != null)
        {
            EventDelegate.Set(mGatherBtn.onClick, OnGatherClick);
        }
        mGiveBtn = ObjectCommon.GetChildUIButton(gameObject, "b2");
        if (mGiveBtn != null)
        {
            EventDelegate.Set(mGiveBtn.onClick, OnGiveClick);
        }
    }

    void OnDestroy()
    {
        mLevel = null;
        mName = null;
        mStatus = null;
        mGatherBtn = null;
        mGiveBtn = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }

    public override void OnInitItem()
    {
        List<T3GameClient.FriendDate> list = FriendEnergyListViewDataManager.GetInstance().m_ListViewDataList;
        // Checks both ends of the range, because the shared list can be shorter than the list
        // view's row count.
        if (list == null || mIndex < 0 || mIndex >= list.Count)
        {
            return;
        }
        T3GameClient.FriendDate date = list[mIndex];
        if (date == null || date.char_base == null)
        {
            return;
        }
        // Stored before any widget is touched, so the buttons act on this friend even if some
        // widgets are missing.
        mCharId = date.char_base.char_id;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon.SetIconData(date.char_base.char_gender, date.char_base.char_job, date.char_base.head_icon);
        }
        if (mLevel != null)
        {
            mLevel.text = "Lv." + date.char_base.char_level.ToString();
        }
        if (mName != null)
        {
            mName.text = date.char_base.char_name;
        }
        if (mStatus != null)
        {
            // Online when the ECharBase_IsOnline bit is set in char_state. For example, a state
            // with only other bits set shows "nologin".
            bool online = (date.char_base.char_state & (uint)EBase.ECharBase_IsOnline) != 0;
            mStatus.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(online ? "online" : "nologin");
        }
        if (mGatherBtn != null)
        {
            // Enabled only when gather_status is exactly 1; every other value disables gathering.
            mGatherBtn.isEnabled = date.gather_status == 1;
        }
        if (mGiveBtn != null)
        {
            // Enabled for every give_status other than 1.
            mGiveBtn.isEnabled = date.give_status != 1;
        }
    }

    private void OnGatherClick()
    {
        if (mCharId == 0)
        {
            return;
        }
        // The ulong id is cast to long. An id above long.MaxValue would reach the request as a
        // negative number.
        LorvoNor.MsgFriend.GatherEnergy((long)mCharId);
    }

    private void OnGiveClick()
    {
        if (mCharId == 0)
        {
            return;
        }
        LorvoNor.MsgFriend.GiveEnergy((long)mCharId);
    }
}
