/*
 * Fills one row of a ranking list from RankNewManager, choosing the data by the current rank type.
 * Types 0 to 98 read mRankPlayerInfos as player rows, and types 100 to 198 read mRankGroupInfos as
 * guild rows; any other type sets only the selection state. The same labels carry different fields
 * in each branch. Clicking the row selects it through its list view. Clicking the head either
 * opens another character's menu or, for the local player, opens the property panel and closes the
 * ranking panel. The list read in OnInitItem is cached so that the head click handlers look up the
 * same entry by index.
 */
using System.Collections.Generic;
using UnityEngine;
using ZentaRix;
using Common;
using T3GameClient;
using BellaZo;

internal class ListViewRightItem : UIListItem
{
    UILabel m_NameLabel;
    UISprite m_RankImgSp;
    UILabel m_RankLabel;
    UILabel m_ProfessionLabel;
    UILabel m_DynamicLabel;
    UILabel m_FamilyLabel;
    UILabel m_LevelLabel;

    UISprite m_bg;

    /// <summary>
    /// Created with the row, given its sprite and texture once in Awake, fed data in OnInitItem and
    /// cleared in OnDestroy.
    /// </summary>
    HeadIconBase mHeadIcon = new HeadIconBase();
    UISlicedSprite m_HeadInfoSprite;

    UISprite m_Select;
    UISprite m_Camp;

    UIButton m_ItemBtn;

    /// <summary>
    /// Copies of the manager's list references, taken in OnInitItem; the head click handlers index
    /// into these.
    /// </summary>
    List<PBMsgRankCharNode> mRankPlayerInfos;
    List<PBMsgRankGuildNode> mRankGroupInfos;

    /// <summary>
    /// Localized rank format, loaded once in Awake and applied with the 1-based rank for rows after
    /// the third.
    /// </summary>
    string static_string = string.Empty;

    void Awake()
    {
        this.m_NameLabel = ObjectCommon.GetChildUILabel(gameObject, "l1");
        this.m_RankImgSp = ObjectCommon.GetChildUISprite(gameObject, "Img0");
        this.m_RankLabel = ObjectCommon.GetChildUILabel(gameObject, "l0");
        this.m_ProfessionLabel = ObjectCommon.GetChildUILabel(gameObject, "l3");
        this.m_DynamicLabel = ObjectCommon.GetChildUILabel(gameObject, "l4"); ;
        this.m_FamilyLabel = ObjectCommon.GetChildUILabel(gameObject, "l5");
        this.m_LevelLabel = ObjectCommon.GetChildUILabel(gameObject, "l2");
        m_HeadInfoSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "head/ss");
        UITexture head = ObjectCommon.GetChildUITexture(gameObject, "head/head_tex");
        if (mHeadIcon != null)
        {
            // The icon helper is bound to its sprite and texture here; later calls only pass
            // character data.
            mHeadIcon.SetIcon(m_HeadInfoSprite, head);
        }

        m_bg = ObjectCommon.GetChildUISprite(gameObject, "ss0");

        this.m_Select = ObjectCommon.GetChildUISprite(gameObject, "select");
        if (this.m_Select != null)
        {
            // The selection marker stays hidden until SetSelect or OnInitItem turns it on.
            this.m_Select.gameObject.SetActive(false);
        }

        m_Camp = ObjectCommon.GetChildUISprite(gameObject, "Img1");
        if (null != m_Camp)
        {
            m_Camp.gameObject.SetActive(false);
        }

        // The row object itself is the button, so a click anywhere on it goes to OnClickBtn.
        m_ItemBtn = gameObject.GetComponent<UIButton>();
        if (m_ItemBtn != null)
        {
            EventDelegate.Set(m_ItemBtn.onClick, this.OnClickBtn);
        }

        static_string = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Rank_Ranking");
    }

    void OnDestroy()
    {
        m_NameLabel = null;
        m_RankImgSp = null;
        m_RankLabel = null;
        m_ProfessionLabel = null;
        m_DynamicLabel = null;
        m_FamilyLabel = null;
        m_LevelLabel = null;
        m_bg = null;
        m_HeadInfoSprite = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
        }
        mHeadIcon = null;
        m_Select = null;
        m_Camp = null;
    }

    public override void SetSelect(bool state)
    {
        if (m_Select != null)
        {
            m_Select.gameObject.SetActive(state);
        }
    }

    #region 排行榜
    public override void OnInitItem()
    {
        // Selection is set in both directions so a row never keeps a highlight from an earlier
        // index.
        if (index == mSelectIndex)
        {
            this.SetSelect(true);
        }
        else
        {
            this.SetSelect(false);
        }

        //个人排行
        if ((int)Singleton<RankNewManager>.GetInstance().mRankRankType < 99 &&
            (int)Singleton<RankNewManager>.GetInstance().mRankRankType >= 0)
        {
            // Player branch. A null list returns here; the guild range below cannot match for
            // these types anyway.
            mRankPlayerInfos = Singleton<RankNewManager>.GetInstance().mRankPlayerInfos;
            if (mRankPlayerInfos == null)
            {
                return;
            }
            // An out-of-range index leaves every label as it was.
            if (index > -1 && index < mRankPlayerInfos.Count)
            {
                PBMsgRankCharNode pBMsgRankCharInfo = mRankPlayerInfos[index];
                if (pBMsgRankCharInfo == null)
                {
                    return;
                }
                if (m_NameLabel != null)
                {
                    m_NameLabel.text = pBMsgRankCharInfo.char_name;
                }

                // The camp icon is only switched on for camps 1 to 3 and is hidden otherwise, so a
                // reused row does not keep an earlier camp icon.
                if (null != m_Camp && pBMsgRankCharInfo.char_camp >= 1 && pBMsgRankCharInfo.char_camp <= 3)
                {
                    m_Camp.gameObject.SetActive(true);

                    string campSprite = string.Format("zhenying{0}", pBMsgRankCharInfo.char_camp);

                    m_Camp.spriteName = campSprite;
                }
                else if (null != m_Camp)
                {
                    m_Camp.gameObject.SetActive(false);
                }

                // The top three rows show a rank image chosen by index. From the fourth row on,
                // the image is hidden and the label shows the formatted rank; for example, index 4
                // is formatted with 5. MakePixelPerfect runs in both cases.
                if (m_RankLabel != null && m_RankImgSp != null)
                {
                    m_RankLabel.gameObject.SetActive(false);
                    m_RankImgSp.gameObject.SetActive(true);
                    if (this.index == 0)
                    {
                        m_RankImgSp.spriteName = "diyiming";
                    }
                    else if (this.index == 1)
                    {
                        m_RankImgSp.spriteName = "dierming";
                    }
                    else if (this.index == 2)
                    {
                        m_RankImgSp.spriteName = "disanming";
                    }
                    else
                    {
                        m_RankLabel.text = string.Format(static_string, index + 1);
                        m_RankLabel.gameObject.SetActive(true);
                        m_RankImgSp.gameObject.SetActive(false);
                    }
                    m_RankImgSp.MakePixelPerfect();
                }
                if (m_ProfessionLabel != null)
                {
                    // The numeric role is cast to ERole to look up its display name.
                    m_ProfessionLabel.text = ClientCommon.GetRoleName((Common.ERole)pBMsgRankCharInfo.char_role);
                }
                if (m_DynamicLabel != null)
                {
                    // The dynamic column depends on the rank type. It shows the pet name for pet
                    // battle score (empty if the pet sheet is missing), a formatted level for
                    // ERank_PlayerBegin, and the raw rank value otherwise.
                    if (Singleton<RankNewManager>.GetInstance().mRankRankType == ERankType.ERank_PlayerPetBattleScore)
                    {
                        string petName = string.Empty;
                        PetSheet petData = Singleton<SheetManager>.GetInstance().GetPetSheet(pBMsgRankCharInfo.pet_sheet);
                        if (petData != null)
                        {
                            petName = petData.mShowName;
                        }

                        m_DynamicLabel.text = petName;
                    }
                    else if (Singleton<RankNewManager>.GetInstance().mRankRankType == ERankType.ERank_PlayerBegin)
                    {
                        m_DynamicLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), pBMsgRankCharInfo.char_level);
                        
                    }
                    else
                    {
                        m_DynamicLabel.text = pBMsgRankCharInfo.rank_val.ToString();
                    }
                }
                if (m_FamilyLabel != null)
                {
                    // In the pet ranking this column shows the rank value instead of a guild;
                    // otherwise a missing guild name shows as "-".
                    if (Singleton<RankNewManager>.GetInstance().mRankRankType == ERankType.ERank_PlayerPetBattleScore)
                    {
                        m_FamilyLabel.text = pBMsgRankCharInfo.rank_val.ToString(); ;
                    }
                    else if (string.IsNullOrEmpty(pBMsgRankCharInfo.guild_name))
                    {
                        m_FamilyLabel.text = "-";
                    }
                    else
                    {
                        m_FamilyLabel.text = pBMsgRankCharInfo.guild_name;
                    }
                } 

                if (m_LevelLabel != null)
                {
                    m_LevelLabel.text = pBMsgRankCharInfo.char_level.ToString();
                }
                if (mHeadIcon != null)
                {
                    mHeadIcon.SetIconData(pBMsgRankCharInfo.char_sex, pBMsgRankCharInfo.char_role, pBMsgRankCharInfo.head_icon);
                }
                if (m_HeadInfoSprite != null)
                {
                    // EventDelegate.Set replaces the existing handler, so rebinding on each init
                    // does not stack clicks.
                    UIButton m_HeadBtn = m_HeadInfoSprite.GetComponent<UIButton>();
                    EventDelegate.Set(m_HeadBtn.onClick, this.OnHeadButtonClick);
                }
                if (m_bg != null)
                {
                    // mRankMine is 1-based: with mRankMine 5, index 4 gets the own-row background.
                    // The switch below then overrides the first three indices, so if mRankMine is
                    // 2, index 1 ends with the placement background rather than the own-row one.
                    if (index == Singleton<RankNewManager>.GetInstance().mRankMine - 1)
                    {
                        m_bg.spriteName = "2ziji";
                    }
                    else
                    {
                        m_bg.spriteName = "weixuanzhong";
                    }
                    switch (this.index)
                    {
                        case 0:
                            m_bg.spriteName = "1diyiming";
                            break;
                        case 1:
                            m_bg.spriteName = "2dierming";
                            break;
                        case 2:
                            m_bg.spriteName = "3dierming";
                            break;
                        default:
                            break;
                    }
                }
            }
        }


        //帮会排行
        if ((int)Singleton<RankNewManager>.GetInstance().mRankRankType < 199 &&
            (int)Singleton<RankNewManager>.GetInstance().mRankRankType >= 100)
        {
            // Guild branch, for rank types 100 to 198.
            mRankGroupInfos = Singleton<RankNewManager>.GetInstance().mRankGroupInfos;
            if (mRankGroupInfos == null)
            {
                return;
            }
            if (index > -1 && index < mRankGroupInfos.Count)
            {
                PBMsgRankGuildNode pBMsgRankGuildInfo = mRankGroupInfos[index];

                if (pBMsgRankGuildInfo == null)
                {
                    return;
                }

                // Uses the same camp rule as the player branch.
                if (null != m_Camp && pBMsgRankGuildInfo.char_camp >= 1 && pBMsgRankGuildInfo.char_camp <= 3)
                {
                    m_Camp.gameObject.SetActive(true);

                    string campSprite = string.Format("zhenying{0}", pBMsgRankGuildInfo.char_camp);
                    m_Camp.spriteName = campSprite;
                }
                else if (null != m_Camp)
                {
                    m_Camp.gameObject.SetActive(false);
                }

                //排行名次
                if (m_RankLabel != null && m_RankImgSp != null)
                {
                    m_RankLabel.gameObject.SetActive(false);
                    m_RankImgSp.gameObject.SetActive(true);
                    if (this.index == 0)
                    {
                        m_RankImgSp.spriteName = "diyiming";
                    }
                    else if (this.index == 1)
                    {
                        m_RankImgSp.spriteName = "dierming";
                    }
                    else if (this.index == 2)
                    {
                        m_RankImgSp.spriteName = "disanming";
                    }
                    else
                    {
                        m_RankLabel.text = string.Format(static_string, this.index + 1);
                        m_RankLabel.gameObject.SetActive(true);
                        m_RankImgSp.gameObject.SetActive(false);
                    }
                    m_RankImgSp.MakePixelPerfect();
                }
                //等级
                if (m_LevelLabel != null)
                {
                    m_LevelLabel.text = pBMsgRankGuildInfo.char_level.ToString();
                }
                //头像信息
                if (mHeadIcon != null)
                {
                    // Guild rows show the master's head and bind the click to
                    // OnGuildMasterHeadClick.
                    mHeadIcon.SetIconData(pBMsgRankGuildInfo.char_sex, pBMsgRankGuildInfo.char_role, pBMsgRankGuildInfo.head_icon);
                }
                if (m_HeadInfoSprite != null)
                {
                    UIButton m_HeadBtn = m_HeadInfoSprite.GetComponent<UIButton>();
                    EventDelegate.Set(m_HeadBtn.onClick, this.OnGuildMasterHeadClick);
                }
                //军团等级
                if (m_ProfessionLabel != null)
                {
                    m_ProfessionLabel.text = pBMsgRankGuildInfo.guild_level.ToString();
                }
                //军团名称
                if (m_NameLabel != null)
                {
                    m_NameLabel.text = pBMsgRankGuildInfo.guild_name;
                }
                //会长名称
                if (m_DynamicLabel != null)
                {
                    m_DynamicLabel.text = pBMsgRankGuildInfo.master_name;
                }
                //排行值
                if (m_FamilyLabel != null)
                {
                    m_FamilyLabel.text = pBMsgRankGuildInfo.rank_val.ToString();
                }
                if (m_bg != null)
                {
                    // mGuildMine is 1-based in the same way as mRankMine, and placements for the
                    // first three indices override it.
                    if (index == Singleton<RankNewManager>.GetInstance().mGuildMine - 1)
                    {
                        m_bg.spriteName = "2ziji";
                    }
                    else
                    {
                        m_bg.spriteName = "weixuanzhong";
                    }
                    switch (this.index)
                    {
                        case 0:
                            m_bg.spriteName = "1diyiming";
                            break;
                        case 1:
                            m_bg.spriteName = "2dierming";
                            break;
                        case 2:
                            m_bg.spriteName = "3dierming";
                            break;
                        default:
                            break;
                    }
                }
            }
        }
    }

    void OnGuildMasterHeadClick()
    {
        // A click does nothing unless the index falls inside the list cached at the last init.
        if (mRankGroupInfos == null || index < 0 || mRankGroupInfos.Count <= index)
        {
            return;
        }
        PBMsgRankGuildNode pBMsgRankGuildInfo = mRankGroupInfos[index];
        if (pBMsgRankGuildInfo == null)
        {
            return;
        }

        // For another character, the OtherCharInfo from OtherCharManager is cleared, filled from
        // the guild master's fields with team id 0, and sent as a menu request.
        if (!Singleton<FriendManager>.GetInstance().IsMySelf(pBMsgRankGuildInfo.master_id))
        {
            OtherCharInfo lOtherCharInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
            // Cleared before filling so that no earlier values remain in fields this code does not
            // set.
            lOtherCharInfo.Clear();
            lOtherCharInfo.playerId = pBMsgRankGuildInfo.master_id;
            lOtherCharInfo.name = pBMsgRankGuildInfo.master_name;
            lOtherCharInfo.teamid = 0;
            lOtherCharInfo.power = pBMsgRankGuildInfo.char_battlescore;
            lOtherCharInfo.guildName = pBMsgRankGuildInfo.guild_name;
            lOtherCharInfo.camp = pBMsgRankGuildInfo.char_camp;
            lOtherCharInfo.role = (Common.ERole)pBMsgRankGuildInfo.char_role;
            lOtherCharInfo.sex = (Common.ESex)pBMsgRankGuildInfo.char_sex;
            lOtherCharInfo.level = pBMsgRankGuildInfo.char_level;
            lOtherCharInfo.headName = pBMsgRankGuildInfo.head_icon;

            Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(lOtherCharInfo, false);
        }
        else
        {
            // For the local player, the property panel opens and the ranking panel closes instead
            // of the menu.
            GameUIManager.instance.ShowWindow("property_background_panel");
            GameUIManager.instance.CloseWindow("rank_panel");
        }
    }

    void OnHeadButtonClick()
    {
        if (mRankPlayerInfos == null || index < 0 || mRankPlayerInfos.Count <= index)
        {
            return;
        }
        PBMsgRankCharNode pBMsgRankCharInfo = mRankPlayerInfos[index];
        if (pBMsgRankCharInfo == null)
        {
            return;
        }

        // Same flow as the guild handler, but it uses the ranked character's own id, name and
        // stats.
        if (!Singleton<FriendManager>.GetInstance().IsMySelf(pBMsgRankCharInfo.char_id))
        {
            OtherCharInfo lOtherCharInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
            lOtherCharInfo.Clear();
            lOtherCharInfo.playerId = pBMsgRankCharInfo.char_id;
            lOtherCharInfo.name = pBMsgRankCharInfo.char_name;
            lOtherCharInfo.teamid = 0;
            lOtherCharInfo.power = pBMsgRankCharInfo.char_battlescore;
            lOtherCharInfo.guildName = pBMsgRankCharInfo.guild_name;
            lOtherCharInfo.camp = pBMsgRankCharInfo.char_camp;
            lOtherCharInfo.role = (Common.ERole)pBMsgRankCharInfo.char_role;
            lOtherCharInfo.sex = (Common.ESex)pBMsgRankCharInfo.char_sex;
            lOtherCharInfo.level = pBMsgRankCharInfo.char_level;
            lOtherCharInfo.headName = pBMsgRankCharInfo.head_icon;

            Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(lOtherCharInfo, false);
        }
        else
        {
            GameUIManager.instance.ShowWindow("property_background_panel");
            GameUIManager.instance.CloseWindow("rank_panel");
        }
    }

    void OnClickBtn()
    {
        // The click only changes selection; the row's data is not reloaded here.
        if (null != listView)
        {
            listView.SetSelectByIndex(index);
        }
    }
   #endregion
}
