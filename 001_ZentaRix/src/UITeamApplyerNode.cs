/*
 * Fills one row of the team-applicant list from UITeamApplyerNodeData at this item's mIndex.
 * OnInitItem shows background shade, head icon, class text, power, name, level and camp badge.
 * Accept and refuse send the applicant's FullId to TeamManager's ApplyAccept or ApplyDecline.
 * Clicking the head copies the applicant into the shared OtherCharInfo and asks for the character
 * menu. GetRoleName turns a role into the static-string key used for the class label.
 */
using UnityEngine;
using T3GameClient;
using GalsaTix;
using Common;
using System.Collections.Generic;

public class UITeamApplyerNode : UIListItem
{
    private UIButton mAccept = null;
    private UIButton mRefuse = null;
    private UILabel mVocationLabel = null;
    private UILabel mPowerLabel = null;
    private ExUIRichLabel mNameLabel = null;
    private UISprite mCampSprite = null;
    private UILabel mLevelLabel = null;
    private UISlicedSprite mBg = null;
    /// <summary>
    /// Read again from the singleton on every OnInitItem, not kept between binds.
    /// </summary>
    private List<CTMBasicData> mDataList = null;
    private CTMBasicData mData = null;
    private UIButton mHeadBtn = null;

    private HeadIconBase mHeadIcon = new HeadIconBase();

    void Awake()
    {
        mBg = ObjectCommon.GetChildUISlicedSprite(gameObject, "ss1n");
        mAccept = ObjectCommon.GetChildUIButton(gameObject, "b_accept");
        if (mAccept != null)
        {
            EventDelegate.Add(mAccept.onClick, OnBtnAcceptClicked);
        }
        mRefuse = ObjectCommon.GetChildUIButton(gameObject, "b_refuse");
        if (mRefuse != null)
        {
            EventDelegate.Add(mRefuse.onClick, OnBtnDenyClicked);
        }
        mVocationLabel = ObjectCommon.GetChildUILabel(gameObject, "l4");
        if (mVocationLabel != null)
        {
            mVocationLabel.text = string.Empty;
        }
        mPowerLabel = ObjectCommon.GetChildUILabel(gameObject, "l6");
        if (mPowerLabel != null)
        {
            mPowerLabel.text = string.Empty;
        }
        mNameLabel = ObjectCommon.GetChildExUIRichLabel(gameObject, "l1");
        if(mNameLabel != null)
        {
            mNameLabel.text = string.Empty;
        }
        mCampSprite = ObjectCommon.GetChildUISprite(gameObject, "camp");
        mLevelLabel = ObjectCommon.GetChildUILabel(gameObject, "head/l");
        if (mLevelLabel != null)
        {
            mLevelLabel.text = string.Empty;
        }

        UISprite back = ObjectCommon.GetChildUISlicedSprite(gameObject, "head/ss3");
        UITexture icon = ObjectCommon.GetChildUITexture(gameObject, "head/head_tex");
        if(mHeadIcon != null)
        {
            mHeadIcon.SetIcon(back, icon);
        }

        mHeadBtn = ObjectCommon.GetChildUIButton(gameObject, "btn_head");
        if (mHeadBtn != null)
        {
            EventDelegate.Set(mHeadBtn.onClick, this.OnHeadClick);
        }
    }

    /// <summary>
    /// 点击头像显示玩家信息
    /// </summary>
    private void OnHeadClick()
    {
        if(mData == null)
        {
            return;
        }

        OtherCharInfo info = OtherCharManager.GetInstance().GetOtherCharInfo();
        // Clears the reused info object before copying; Role and Sex are cast to ERole and ESex,
        // and the team id is 0.
        info.Clear();
        info.playerId = mData.FullId;
        info.name = mData.name;
        info.teamid = 0;
        info.power = mData.Power;
        info.guildName = mData.GuildName;
        info.camp = mData.m_CampID;
        info.role = (ERole)mData.Role;
        info.sex = (ESex)mData.Sex;
        info.level = mData.Level;
        info.headName = mData.CustomIcon;
        OtherCharManager.GetInstance().ShowOtherCharMenuRequest(info, true);
    }

    public override void OnInitItem()
    {
        if(mHeadIcon != null)
        {
            // Cleared before any early return, so a row that fails to bind shows no earlier head
            // image.
            mHeadIcon.Clear();
        }

        mDataList = UITeamApplyerNodeData.GetInstance().m_ListViewDataList;
        if (mDataList == null)
            return;

        // 得到数据项
        if (mIndex > -1 && mIndex < mDataList.Count)
        {
            mData = mDataList[mIndex];
            if (mData == null)
                return;
        }
        else
        {
            return;
        }

        // 处理背景色
        ClientCommon.SetBgColorByType(mBg, mIndex % 2 == 0 ? ItemBgColorType.CIBT_Brown : ItemBgColorType.CIBT_Shallow);

        if(mHeadIcon != null)
        {
            mHeadIcon.SetIconData(mData.Sex, mData.Role, mData.CustomIcon);
        }

        if (mVocationLabel != null)
        {
            // The role maps to a key through GetRoleName, and that key is looked up as a static
            // string; for example, BaiCao uses "BaiCao".
            mVocationLabel.text = StringManagerParser.instance().GetStaticStringVal(GetRoleName((Common.ERole)mData.Role));
        }

        if (mPowerLabel != null)
        {
            mPowerLabel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("TeamMemberPower"), mData.Power);
        }

        if (mNameLabel != null)
        {
            mNameLabel.text = mData.name;
        }

        if (mLevelLabel != null)
        {
            mLevelLabel.text = mData.Level.ToString();
        }

        // Only camps 1 to 3 show a badge, named "zhenying" plus the camp number; other values hide
        // it.
        if (1 <= mData.m_CampID && mData.m_CampID <= 3)
        {
            if (mCampSprite != null)
            {
                mCampSprite.gameObject.SetActive(true);
            }
            string campSpriteName = string.Format("zhenying{0}", mData.m_CampID);
            if (mCampSprite != null)
            {
                mCampSprite.spriteName = campSpriteName;
            }
        }
        else
        {
            if (mCampSprite != null)
            {
                mCampSprite.gameObject.SetActive(false);
            }
        }
    }

    private void OnBtnAcceptClicked()
    {
        // Does nothing when no row is bound; otherwise accepts by the applicant's FullId.
        if (mData != null)
            TeamManager.GetInstance().ApplyAccept(mData.FullId);
    }

    private void OnBtnDenyClicked()
    {
        if (mData != null)
            TeamManager.GetInstance().ApplyDecline(mData.FullId);
    }

    public void Free()
    {
        Clear();
    }

    public override void Clear()
    {
        mData = null;
    }

    /// <summary>
    /// Returns the bound applicant, or null before the first bind and after Clear.
    /// </summary>
    public CTMBasicData GetData()
    {
        return mData;
    }

    void OnDestroy()
    {
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            // Set to null after clearing so OnInitItem's null check skips it from then on.
            mHeadIcon = null;
        }
    }

    /// <summary>
    /// Returns the string key for a role; TianMen is the starting value, so roles without a case
    /// return "TianMen".
    /// </summary>
    public static string GetRoleName(ERole role)
    {
        string roleName = "TianMen";
        switch (role)
        {
            case ERole.MiaoYin:
                roleName = "MiaoYin";
                break;
            case ERole.BaiCao:
                roleName = "BaiCao";
                break;
            case ERole.LingYun:
                roleName = "LingYun";
                break;
            case ERole.DianCang:
                roleName = "DianCang";
                break;
            case ERole.QiXia:
                roleName = "XiXia";
                break;
            case ERole.TianMen:
                roleName = "TianMen";
                break;
        }

        return roleName;
    }
}
