/*
 * Fills a character info window with the player's role, battle score, name, ID, VIP level, guild,
 * camp, title and a list of currency and value labels, and keeps some of them live while shown.
 * Awake resolves every widget once by child path, registers the avatar sprite with AvatarManager,
 * binds the head icon and wires the buttons. OnShow builds the avatar preview, runs a full fill
 * through PushCharProperty and only then subscribes to events. While subscribed, battle score,
 * money and portrait events redraw just their own sections; the other labels change only on the
 * next OnShow. OnClose unsubscribes and OnRemove drops the widget references and clears the head
 * icon.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using GalsaTix;
using Common;

class CPropertyAttributePanel : GameUIPanelBase
{
    GameObject m_Show;
    GameObject m_AvatarObj;
    UISlicedSprite m_AvatarSprite;
    UISprite m_Role;
    UILabel m_Score;
    UILabel m_Name;

    UILabel m_VipValue;
    UILabel m_ID;
    UILabel m_Friend;
    UILabel m_Clan;
    UILabel m_Camp;
    UILabel m_YuanBao;
    UILabel m_YinLiang;
    UILabel m_TongQian;
    UILabel m_TiLi;
    UILabel m_LingQi;
    UILabel m_XiuWei;
    UILabel m_RongYu;
    UILabel m_GongXun;
    UILabel m_ShengWang;
    UILabel m_BangGong;
    UILabel m_FriendValue;

    UIButton m_ChangeIconBtn;
    UIButton m_ShareBtn;

    /// <summary>
    /// Records whether the three event handlers are currently registered, so SetEventListen adds or
    /// removes them only on a real state change.
    /// </summary>
    bool mEveListen = false;

    /// <summary>
    /// Created at field initialisation so Awake can bind the head sprite and texture to it.
    /// OnRemove clears it and sets it to null, and every later use checks for null first.
    /// </summary>
    private HeadIconBase mHeadIcon = new HeadIconBase();
	
    void Awake()
    {
        // All lookups below are relative to cAnchor/Window. If it is missing, every widget field
        // stays null and each fill method skips its label through its own null checks.
        GameObject go = ObjectCommon.GetChild(this.gameObject, "cAnchor/Window") ;
        if (go != null)
        {
            m_Show = ObjectCommon.GetChild(go, "Show");
            if (m_Show != null)
            {
                m_AvatarSprite = ObjectCommon.GetChildUISlicedSprite(m_Show, "Renwuguadian");
                // Registers the avatar sprite under the key "playerAvatar". OnShow later creates
                // the preview into this same sprite, so both calls must receive the same object.
                T3GameClient.Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_AvatarSprite, "playerAvatar", true);
                m_AvatarObj = ObjectCommon.GetChild(m_Show, "user_guadian");

                if (m_AvatarObj != null)
                {
                    m_AvatarObj.SetActive(false);
                }

                m_Role = ObjectCommon.GetChildUISprite(m_Show, "s2");
                m_Name = ObjectCommon.GetChildUILabel(m_Show, "name");
                m_Score = ObjectCommon.GetChildUILabel(m_Show, "l1Value");
            }

            m_ChangeIconBtn = ObjectCommon.GetChildUIButton(go, "information/btn1");
            if (m_ChangeIconBtn != null)
            {
                EventDelegate.Set(m_ChangeIconBtn.onClick, OnClickChangeIconBtn);
            }

            //--------分享给朋友-----
            m_ShareBtn = ObjectCommon.GetChildUIButton(go, "information/btn2");
            // The GameObject is fetched as well as the UIButton so the whole button can be hidden.
            // It is hidden when ServiceManager.CloseFunction is set or DiffManagerKorea.Share is
            // false, and the click handler is wired only when the button stays visible.
            GameObject ShareBtnGo = ObjectCommon.GetChild(go, "information/btn2");
            if (ShareBtnGo != null)
            {
                if (T3GameClient.Singleton<ServiceManager>.GetInstance().CloseFunction || !T3GameClient.Singleton<DiffManagerKorea>.GetInstance().Share)
                {
                    ShareBtnGo.SetActive(false);
                }
                else if (m_ShareBtn != null)
                { 
                        EventDelegate.Set(m_ShareBtn.onClick, OnClickShareBtn);
                }
            }

            
            //-------头像-------
            UISprite headSp = ObjectCommon.GetChildUISlicedSprite(go, "information/head/head");
            UITexture headTex = ObjectCommon.GetChildUITexture(go, "information/head/head_tex");
            if (mHeadIcon != null)
            {
                // Only binds the widgets here. FlushRole later supplies sex, role and file ID, and
                // OnFlushPlayerHead refreshes the texture from the file ID.
                mHeadIcon.SetIcon(headSp, headTex);
            }

            m_VipValue = ObjectCommon.GetChildUILabel(go,"information/vip_1");
            m_ID = ObjectCommon.GetChildUILabel(go,"information/id_1");
            m_Friend = ObjectCommon.GetChildUILabel(go,"information/haoyou_1");
            m_Clan = ObjectCommon.GetChildUILabel(go,"information/xianfu_1");
            m_Camp = ObjectCommon.GetChildUILabel(go,"information/zhenying_1");

            // Rows template0 to template10 are bound in order to the eleven value labels that
            // PlushMoney fills. Reordering the rows in the prefab changes which value each row
            // shows.
            m_YuanBao = ObjectCommon.GetChildUILabel(go, "information/List/template0/l1Value");
            m_YinLiang = ObjectCommon.GetChildUILabel(go, "information/List/template1/l1Value");
            m_TongQian = ObjectCommon.GetChildUILabel(go, "information/List/template2/l1Value");
            m_TiLi = ObjectCommon.GetChildUILabel(go, "information/List/template3/l1Value");
            m_LingQi = ObjectCommon.GetChildUILabel(go, "information/List/template4/l1Value");
            m_XiuWei = ObjectCommon.GetChildUILabel(go, "information/List/template5/l1Value");
            m_RongYu = ObjectCommon.GetChildUILabel(go, "information/List/template6/l1Value");
            m_GongXun = ObjectCommon.GetChildUILabel(go, "information/List/template7/l1Value");
            m_ShengWang = ObjectCommon.GetChildUILabel(go, "information/List/template8/l1Value");
            m_BangGong = ObjectCommon.GetChildUILabel(go, "information/List/template9/l1Value");
            m_FriendValue = ObjectCommon.GetChildUILabel(go, "information/List/template10/l1Value");
        }
    }


    public override void OnShow(object showParam = null)
    {
        // The avatar manager is initialised with the full render target before the preview is
        // created into m_AvatarSprite, which is the sprite registered in Awake.
        T3GameClient.Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
        T3GameClient.Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_AvatarSprite);

         // The full fill runs before subscribing, so events only deliver changes made after the
         // window was populated.
         PushCharProperty();
        SetEventListen(true);

    }
    public override void OnClose()
    {       
        // Only unsubscribes. The labels keep their last text until the next OnShow refills them.
        SetEventListen(false);
    }
    /// <summary>
    /// Drops all widget references. Event registration is handled by OnClose, not here. Clear is
    /// called on the head icon before its reference is dropped, and later head updates are then
    /// skipped by their null checks.
    /// </summary>
    public override void OnRemove()
    {
        m_Show = null;
        m_AvatarObj = null;
        m_AvatarSprite = null;
        m_Role = null;
        m_Score = null;
        m_Name = null;
        m_VipValue = null;
        m_ID = null;
        m_Friend = null;
        m_Clan = null;
        m_Camp = null;
        m_YuanBao = null;
        m_YinLiang = null;
        m_TongQian = null;
        m_TiLi = null;
        m_LingQi = null;
        m_XiuWei = null;
        m_RongYu = null;
        m_GongXun = null;
        m_ShengWang = null;
        m_BangGong = null;
        m_FriendValue = null;
        m_ChangeIconBtn = null;
        m_ShareBtn = null;
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }
    }
    public override void GetRollbackdata(ref object data) { }

    void SetEventListen(bool bListen)
    {
        // Makes the toggle idempotent. For example, if OnShow runs twice without an OnClose in
        // between, the second call returns here and the handlers are not registered twice.
        if (bListen == mEveListen)
            return;

        if (bListen)
        {
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEBattleScoreChanged, FlushBatScore);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
            mEveListen = true;
        }
        else
        {
            // Each removal names the same event ID and method group as its matching add, so the
            // handlers registered above are the ones taken off.
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEBattleScoreChanged, FlushBatScore);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEMoneyChanged, RefreshMoneyInfo);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushPortraitInfo, OnFlushPlayerHead);
            mEveListen = false;
        }
    }
    void PushCharProperty()
    {
         // Null is passed because FlushBatScore does not read its event argument.
         FlushBatScore(null);
         FlushRole();
         PlushMoney();
         PlushRelation();
         PlushVip();
         PlushID();
       
    }
    void FlushRole()
    {
        if (m_Role == null)
            return;

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
            return;

        //主角职业
        switch (user.mPlayerRole)
        {
            case ERole.TianMen:
                m_Role.spriteName = "tianmen";
                break;
            case ERole.BaiCao:
                m_Role.spriteName = "baicao";
                break;
            case ERole.MiaoYin:
                m_Role.spriteName = "miaoyin";
                break;
            case ERole.LingYun:
                m_Role.spriteName = "lingyun";
                break;
            case ERole.DianCang:
                m_Role.spriteName = "diancang";
                break;
            case ERole.QiXia:
                m_Role.spriteName = "qixia";
                break;
        }
        // Resizes the sprite to match whichever sprite name is now set.
        m_Role.MakePixelPerfect(); 


        if (mHeadIcon != null)
        {
            // Gives the head icon the player's sex and role together with the player's own file ID
            // from NewCharInfoManager.
            mHeadIcon.SetIconData(user.mPlayerSex, user.mPlayerRole, T3GameClient.Singleton<NewCharInfoManager>.GetInstance().GetSelfFileID());
        }

    }
    void PlushMoney()
    {
        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        // Returns before touching any label when there is no user entity. This includes the three
        // values that come from MoneyManger rather than from the user, so all of them keep their
        // old text.
        if (user == null)
        {
            return;
        }

        if (m_YuanBao != null)
        {
            // UNBOUND_YUANBAO fills m_YuanBao, BOUND_YUANBAO fills m_YinLiang and BOUND_MONEY
            // fills m_TongQian.
            m_YuanBao.text = T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
        }
        if (m_YinLiang != null)
        {
            m_YinLiang.text = T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_YUANBAO).ToString();
        }
        if (m_TongQian != null)
        {
            m_TongQian.text = T3GameClient.Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY).ToString();
        }
        if (m_TiLi != null)
        {
            // Shows current energy over maximum energy, for example 45 and 120 give "45/120".
            m_TiLi.text =  user.GetEnergy() + "/" + user.GetMaxEnergy();
        }
        if (m_LingQi != null)
        {
            m_LingQi.text = user.GetLingQiValue().ToString();
        }
        if (m_XiuWei != null)
        {
            m_XiuWei.text = user.GetZhenQiValue().ToString();
        }
        if (m_RongYu != null)
        {
            m_RongYu.text = user.mPvPHonor.ToString();
        }
        if (m_GongXun != null)
        {
            m_GongXun.text = user.mExploit.ToString();
        }
        if (m_ShengWang != null)
        {
            m_ShengWang.text = user.mRenown.ToString();
        }
        if (m_BangGong != null)
        {
            m_BangGong.text = user.GetGuildContribution().ToString();
        }
        if (m_FriendValue != null)
        {
            m_FriendValue.text = user.GetFriendValue().ToString();
        }
    }
    void PlushRelation()
    {
        // A guild ID of 0, or a guild ID with no summary loaded yet, shows the "Non" static
        // string; otherwise the summary's guild_name is shown. This part runs before the user
        // check, so the clan label updates even when there is no user entity.
        if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildID == 0)
        {
            if (m_Clan != null)
            {
                m_Clan.text = StringManagerParser.instance().GetStaticStringVal("Non");
            }
        }
        else
        {
            if (T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary == null)
            {
                if (m_Clan != null)
                {
                    m_Clan.text = StringManagerParser.instance().GetStaticStringVal("Non");
                }    
            }
            else
            {
                if (m_Clan != null)
                {
                     m_Clan.text = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary.guild_name;
                }
               
            }
        }

        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
            return;

        //阵营
        if (m_Camp != null)
        {
            m_Camp.text = user.GetCurCampName();
        }

        if (m_Friend == null)
            return;

        // The title from GetBars is shown. A null or empty title falls back to the same "Non"
        // string used for the clan label.
        m_Friend.text = user.GetBars().mTiltle;

        if (string.IsNullOrEmpty(m_Friend.text))
        {
            m_Friend.text = StringManagerParser.instance().GetStaticStringVal("Non");
        }    

    }
    void PlushVip()
    {
        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }
        if (m_VipValue != null)
        {
            m_VipValue.text = user.GetVipLevelValue().ToString();
        }
    }
    void PlushID()
    {
        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }

        if (m_ID != null)
        {
            // The ID comes from GameClient.UserRoleId rather than from the user entity, but it is
            // still written only when a user entity exists.
            m_ID.text = T3GameClient.Singleton<GameClient>.Instance.UserRoleId.ToString();
        }
        if (m_Name != null)
        {
            m_Name.text = user.GetShortName().ToString();
        }
    }

    void OnClickChangeIconBtn()
    {
        // Only opens the portrait window. The head refresh is driven separately by the
        // GEFlushPortraitInfo event through OnFlushPlayerHead.
        GameUIManager.instance.ShowWindow("portrait_menu");
    }
	/// <summary>
	/// 分享到微信
	/// </summary>
    void OnClickShareBtn()
    {
        string label = StringManagerParser.instance().GetStaticStringVal("PlayerShareWeChat");
        // A missing or empty string-table entry makes the click do nothing; otherwise the entry is
        // passed to ClientCommon.parseETag.
        if (!string.IsNullOrEmpty(label))
		{
            ClientCommon.parseETag(label);
        }    
    }

	/// <summary>
	/// 刷新战斗力
	/// </summary>
    void FlushBatScore(ClientEvent eve)
    {
        // When there is no user entity, the m_Power format is filled with 0 in place of the battle
        // score string.
        if (m_Score == null)
        {
            return;
        }
        UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            m_Score.text = string.Format(StringManagerParser.instance().GetStaticStringVal("m_Power"), 0);
            return;
        }

        m_Score.text = string.Format(StringManagerParser.instance().GetStaticStringVal("m_Power"),user.GetBatScoreStr());
        
    }
	/// <summary>
	/// 货币变化
	/// </summary>
    void RefreshMoneyInfo(ClientEvent eve)
    {
        // The event payload is ignored, and every money-list value is read again.
        PlushMoney();
    }

    void OnFlushPlayerHead(ClientEvent eve)
    {
        if (mHeadIcon != null)
        {
            // Only the texture is refreshed, from the player's own file ID. Sex and role are not
            // sent again.
            mHeadIcon.SetTextrueIcon(T3GameClient.Singleton<NewCharInfoManager>.GetInstance().GetSelfFileID());
        }
    }
}
