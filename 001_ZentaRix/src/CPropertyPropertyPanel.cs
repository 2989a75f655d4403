/*
 * Runs a character property panel. Awake looks up the child widgets once. OnShow fills the header
 * (avatar, role icon, name, score, title, HP/MP, level and three progress bars) and the property
 * list for the remembered tab, then subscribes to client events so each part refreshes itself
 * while the panel is open. OnClose unsubscribes and OnRemove drops the references. PlushProList
 * builds the list from one of three fixed CharPropertyType arrays, reusing a growing pool of
 * ProItem rows cloned from a hidden template, and ProItem writes one property's name and value
 * into its row's two labels.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
internal class CPropertyPropertyPanel : GameUIPanelBase
{
    /// <summary>
    /// Which property list is selected; a new panel starts on the default value PT_MainPro, so the
    /// first show lists m_MainProType.
    /// </summary>
    private enum ProType
    {
        PT_MainPro,//主属性
        PT_BasePro,//基本属性
        PT_ElementPro,//元素属性
    }

    private GameObject m_Show;
    private GameObject m_AvatarObj;
    private UISlicedSprite m_AvatarSprite;
    private UISprite m_Role;
    private UILabel m_Score;
    private UILabel m_Name;

    private UILabel m_Title;
    private UILabel m_HPBarValue;
    private UILabel m_MPBarValue;

    private UISlider m_ExpBar;
    private UILabel m_ExpLevel;
    private UILabel m_ExpBarValue;

    private UISlider m_ZQBar;
    private UILabel m_ZQLevel;
    private UILabel m_ZQBarValue;

    private UISlider m_XQBar;
    private UILabel m_XQLevel;
    private UILabel m_XQBarValue;

    private ExUITab m_MainProTab;
    private ExUITab m_BaseProTab;
    private ExUITab m_ElementProTab;

    private UIScrollView m_List;
    private GameObject m_Templete;

    /// <summary>
    /// Pool of rows made by PlushProList. It only grows: rows past the current list are hidden, not
    /// removed, and the row at index i always sits in the grid slot computed from i.
    /// </summary>
    private List<ProItem> m_ProItemList = new List<ProItem>();

    /// <summary>
    /// Last tab chosen by a click; it survives close and reopen, so OnShow brings back the same
    /// list.
    /// </summary>
    private ProType m_ProType;

    /// <summary>
    /// True while the event handlers are registered; SetEventListen compares against it so handlers
    /// are never added twice or removed when not added.
    /// </summary>
    private bool mEveListen;

    /// <summary>
    /// Five entries, listed when the first tab is active.
    /// </summary>
    private CharPropertyType[] m_MainProType = new CharPropertyType[]
    {
        CharPropertyType.CPT_Str,
        CharPropertyType.CPT_Wis,
        CharPropertyType.CPT_Sta,
        CharPropertyType.CPT_Spr,
        CharPropertyType.CPT_Con,
    };

    /// <summary>
    /// Thirteen entries; ProItem shows the two attack entries as a min-max range instead of a
    /// single value.
    /// </summary>
    private CharPropertyType[] m_BaseProType = new CharPropertyType[]
    {
        CharPropertyType.CPT_PAPhyAttack,
        CharPropertyType.CPT_PAMagAttack,
        CharPropertyType.CPT_PDefence,
        CharPropertyType.CPT_MDefence,
        CharPropertyType.CPT_PhyDodge,
        CharPropertyType.CPT_MagDodge,
        CharPropertyType.CPT_PhyAccurate,
        CharPropertyType.CPT_MagAccurate,
        CharPropertyType.CPT_PAPhyBonus,
        CharPropertyType.CPT_PAMagBonus,
        CharPropertyType.CPT_PABreak,
        CharPropertyType.CPT_PAParry,
        CharPropertyType.CPT_PAHealInc,
    };

    /// <summary>
    /// Thirty-six entries, the longest list, so once it has been shown the pool holds 36 rows and
    /// the shorter lists only hide the surplus.
    /// </summary>
    private CharPropertyType[] m_ElementProType = new CharPropertyType[]
    {
        CharPropertyType.CPT_AtkIce,
        CharPropertyType.CPT_AtkPoison,
        CharPropertyType.CPT_AtkElectricity,
        CharPropertyType.CPT_AtkFire,
        CharPropertyType.CPT_AtkWind,
        CharPropertyType.CPT_AtkSoil,

        CharPropertyType.CPT_ResistantIce,
        CharPropertyType.CPT_ResistantPoison,
        CharPropertyType.CPT_ResistantElect,
        CharPropertyType.CPT_ResistantFire,
        CharPropertyType.CPT_ResistantWind,
        CharPropertyType.CPT_ResistantSoil,

        CharPropertyType.CPT_ForceDazed,
        CharPropertyType.CPT_ForceChaos,
        CharPropertyType.CPT_ForceSlient,
        CharPropertyType.CPT_ForceFasten,

        CharPropertyType.CPT_ResistantDazed,
        CharPropertyType.CPT_ResistantChaos,
        CharPropertyType.CPT_ResistantSlient,
        CharPropertyType.CPT_ResistantFasten,

        CharPropertyType.CPT_IgnoreDazed,
        CharPropertyType.CPT_IgnoreChaos,
        CharPropertyType.CPT_IgnoreSlient,
        CharPropertyType.CPT_IgnoreFasten,

        //新增属性

        CharPropertyType.CPT_AddVertigoPro,
        CharPropertyType.CPT_AddConfusionPro,
        CharPropertyType.CPT_AddSilentPro,
        CharPropertyType.CPT_AddFastenPro,

        CharPropertyType.CPT_AddReduceVertigoPro,
        CharPropertyType.CPT_AddReduceConfusionPro,
        CharPropertyType.CPT_AddReduceSilentPro,
        CharPropertyType.CPT_AddReduceFastenPro,

        CharPropertyType.CPT_AddIgnoreReduceVertigoPro,
        CharPropertyType.CPT_AddIgnoreReduceConfusionPro,
        CharPropertyType.CPT_AddIgnoreReduceSilentPro,
        CharPropertyType.CPT_AddIgnoreReduceFastenPro,

    };

    void Awake()
    {
        // All widgets below are looked up under this node; if it is missing every field stays null
        // and the refresh methods return early on their null checks.
        GameObject showwindow = ObjectCommon.GetChild(gameObject, "cAnchor/Window");
        if (null != showwindow)
        {
            m_Show = ObjectCommon.GetChild(showwindow, "Show");
            if (null != m_Show)
            {
                m_AvatarSprite = ObjectCommon.GetChildUISlicedSprite(m_Show, "Renwuguadian");
                m_AvatarObj = ObjectCommon.GetChild(m_Show, "user_guadian");
                if (m_AvatarObj != null)
                {
                    m_AvatarObj.SetActive(false);
                }

                // Registers the avatar sprite with AvatarManager; OnShow later creates the user
                // preview on this same sprite.
                AvatarManager.GetInstance().AddUserAvatarSprite(m_AvatarSprite, "playerAvatar", true);

                m_Role = ObjectCommon.GetChildUISprite(m_Show, "s2");
                m_Name = ObjectCommon.GetChildUILabel(m_Show, "name");
                m_Score = ObjectCommon.GetChildUILabel(m_Show, "l1Value");
            }

            m_Title = ObjectCommon.GetChildUILabel(showwindow, "information/l2Value");
            UIButton titlebtn = ObjectCommon.GetChildUIButton(showwindow, "information/Btn1");
            if (null != titlebtn)
            {
                // EventDelegate.Set replaces the onClick delegate list rather than appending, so
                // this button ends up with exactly one handler.
                EventDelegate.Set(titlebtn.onClick, OnClickTitleBtn);
            }

            UIButton helpbtn = ObjectCommon.GetChildUIButton(showwindow, "information/b_help");
            if (null != helpbtn)
            {
                EventDelegate.Set(helpbtn.onClick, OnClickHelpBtn);
            }

            m_HPBarValue = ObjectCommon.GetChildUILabel(showwindow, "information/hp_1");
            m_MPBarValue = ObjectCommon.GetChildUILabel(showwindow, "information/id_1");

            // The slider paths are not in field order: Bar2 feeds the ZQ fields and Bar1 the XQ
            // fields, matching their Label children looked up below.
            m_ExpBar = ObjectCommon.GetChildUISlider(showwindow, "information/Bar");
            m_ZQBar = ObjectCommon.GetChildUISlider(showwindow, "information/Bar2");
            m_XQBar = ObjectCommon.GetChildUISlider(showwindow, "information/Bar1");

            m_ExpLevel = ObjectCommon.GetChildUILabel(showwindow, "information/exp_1");
            m_ZQLevel = ObjectCommon.GetChildUILabel(showwindow, "information/zhengqi_1");
            m_XQLevel = ObjectCommon.GetChildUILabel(showwindow, "information/xieqi_1");

            m_ExpBarValue = ObjectCommon.GetChildUILabel(showwindow, "information/Bar/Label");
            m_ZQBarValue = ObjectCommon.GetChildUILabel(showwindow, "information/Bar2/Label");
            m_XQBarValue = ObjectCommon.GetChildUILabel(showwindow, "information/Bar1/Label");

            m_MainProTab = ObjectCommon.GetChildExUITab(showwindow, "information/t1");
            if (null != m_MainProTab)
            {
                m_MainProTab.OnClickHandler = OnClickMainProTab;
            }

            m_BaseProTab = ObjectCommon.GetChildExUITab(showwindow, "information/t2");
            if (null != m_BaseProTab)
            {
                m_BaseProTab.OnClickHandler = OnClickBaseProTab;
            }

            m_ElementProTab = ObjectCommon.GetChildExUITab(showwindow, "information/t3");
            if (null != m_ElementProTab)
            {
                m_ElementProTab.OnClickHandler = OnClickElementProTab;
            }

            m_List = ObjectCommon.GetChildUIScrollView(showwindow, "information/List");

            m_Templete = ObjectCommon.GetChild(showwindow, "information/List/templete");
            if (m_Templete != null)
            {
                // The template is only a source for clones; hiding it keeps it out of the grid,
                // and each clone is activated explicitly in PlushProList.
                m_Templete.SetActive(false);
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        // The render target is set up first, then the preview is created on the sprite registered
        // in Awake.
        AvatarManager.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EFullRenderTarget);
        AvatarManager.GetInstance().CreateUserAvatarPreview(m_AvatarSprite);

        // Fills every header value once, because the handlers that keep them current are
        // registered only at the end of this method.
        PushCharProperty();

        // Presses the tab stored in m_ProType and lists its array, so the panel reopens on the
        // last tab the player chose.
        switch(m_ProType)
        {
            case ProType.PT_MainPro:
                if (null != m_MainProTab)
                {
                    m_MainProTab.pressed = true;
                }
                PlushProList(m_MainProType);
                break;
            case ProType.PT_BasePro:
                if (null != m_BaseProTab)
                {
                    m_BaseProTab.pressed = true;
                }
                PlushProList(m_BaseProType);
                break;
			case ProType.PT_ElementPro:
				if (null != m_ElementProTab)
				{
					m_ElementProTab.pressed = true;
				}
				PlushProList(m_ElementProType);
				break;
        }

        SetEventListen(true);
    }

    public override void OnClose()
    {
        // Unsubscribing stops the handlers from writing into a closed panel; the flag in
        // SetEventListen makes a repeated close do nothing.
        SetEventListen(false);
    }

    /// <summary>
    /// Drops widget references and pooled rows when the panel is removed.
    /// </summary>
    public override void OnRemove()
    {
        m_Show = null;
        m_AvatarObj = null;
        m_AvatarSprite = null;
        m_Role = null;
        m_Score = null;
        m_Name = null;

        m_Title = null;
        m_HPBarValue = null;
        m_MPBarValue = null;
       
        m_ExpBar = null;
        m_ExpLevel = null;
        m_ExpBarValue = null;

        m_ZQBar = null;
        m_ZQLevel = null;
        m_ZQBarValue = null;

        m_XQBar = null;
        m_XQLevel = null;
        m_XQBarValue = null;

        m_MainProTab = null;
        m_BaseProTab = null;

        m_List = null;
        m_Templete = null;

        // Each pooled row only clears its own references; the list is then emptied, so a later
        // PlushProList would start a new pool.
        for(int i = 0; i < m_ProItemList.Count; i++)
        {
            if(m_ProItemList[i] == null)
            {
                continue;
            }

            m_ProItemList[i].Remove();
        }
        m_ProItemList.Clear();
        

        System.Array.Clear(m_MainProType, 0, m_MainProType.Length);
        System.Array.Clear(m_BaseProType, 0, m_BaseProType.Length);
    }

    /// <summary>
    /// Leaves data unchanged.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {

    }

    /// <summary>
    /// Adds or removes all handlers as one set, guarded by mEveListen.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if(bListen == mEveListen)
        {
            return;
        }

        if(bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEExpChanged, FlushExp);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEMaxExpChanged, FlushExp);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GETitleStateChange, FlushTitle);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GECharacterProperty, PushCharacterProperty);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEBattleScoreChanged, FlushBatScore);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GELevelChanged, FlushLevel);
            // One event is bound to both FlushZQ and FlushXQ because both read mJusticeEvilValue;
            // the remove branch must mirror every pair added here, or a handler stays bound to
            // this panel.
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEChangeJusticeEvilValue, FlushZQ);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEChangeJusticeEvilValue, FlushXQ);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEExpChanged, FlushExp);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMaxExpChanged, FlushExp);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GETitleStateChange, FlushTitle);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GECharacterProperty, PushCharacterProperty);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEBattleScoreChanged, FlushBatScore);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GELevelChanged, FlushLevel);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEChangeJusticeEvilValue, FlushZQ);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEChangeJusticeEvilValue, FlushXQ);
            mEveListen = false;
        }
    }


    /// <summary>
    /// Calls each refresher with a null event; none of them reads its argument, so this matches
    /// what a real event would show.
    /// </summary>
    private void PushCharProperty()
    {
        FlushExp(null);
        FlushZQ(null);
        FlushXQ(null);
        FlushBatScore(null);
        FlushTitle(null);
        FlushLevel(null);
        FlushRole();
        PlushID();
        PushHPAndMP();
    }

    private void FlushRole()
    {
        if(null == m_Role)
        {
            return;
        }

        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        if(tmpUser == null)
        {
            return;
        }

        // A role not listed here keeps whatever sprite name was set before.
        switch(tmpUser.mPlayerRole)
        {
            case Common.ERole.TianMen:
                m_Role.spriteName = "tianmen";
                break;
            case Common.ERole.BaiCao:
                m_Role.spriteName = "baicao";
                break;
            case Common.ERole.MiaoYin:
                m_Role.spriteName = "miaoyin";
                break;
            case Common.ERole.LingYun:
                m_Role.spriteName = "lingyun";
                break;
            case Common.ERole.DianCang:
                m_Role.spriteName = "diancang";
                break;
			case Common.ERole.QiXia:
				m_Role.spriteName = "qixia";
				break;
        }
        // Resizes the widget to the native pixel size of the sprite just chosen.
        m_Role.MakePixelPerfect();
    }

    private void PlushID()
    {
        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        if(tmpUser == null)
        {
            return;
        }
        
        if(null != m_Name)
        {
            // Shows the short name, not a full name.
            m_Name.text = tmpUser.GetShortName().ToString();
        }
    }

    private void PushHPAndMP()
    {
        if (null != m_HPBarValue)
        {
            // Writes current/max as text, for example 350 and 500 give "350/500"; HP and MP have
            // no slider.
            m_HPBarValue.text = string.Format("{0}/{1}", PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_CurHP), PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MaxHP));
        }

        if (null != m_MPBarValue)
        {
            m_MPBarValue.text = string.Format("{0}/{1}", PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_CurMP), PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MaxMP));
        }
    }

    private void OnClickTitleBtn()
    {
        GameUIManager.instance.ShowWindow("property_title_panel");
    }
    private void OnClickHelpBtn()
    {
        HelpPanelManager.GetInstance().ShowHelpWindow("justice_help", 0);
    }
    /// <summary>
    /// Each tab handler stores its choice before rebuilding, so OnShow can restore it and
    /// PushCharacterProperty can tell which list to refresh.
    /// </summary>
    private void OnClickMainProTab(ExUIWidget sender)
    {
        m_ProType = ProType.PT_MainPro;
        PlushProList(m_MainProType);
    }

    private void OnClickBaseProTab(ExUIWidget sender)
    {
        m_ProType = ProType.PT_BasePro;
        PlushProList(m_BaseProType);
    }

	 private void OnClickElementProTab(ExUIWidget sender)
    {
        m_ProType = ProType.PT_ElementPro;
        PlushProList(m_ElementProType);
    }

    /// <summary>
    /// Fills the scroll view with one row per entry in list, reusing pooled rows first, cloning the
    /// template for any extra entries, and hiding pooled rows beyond the list's length. A null
    /// list, a missing scroll view or a missing template leaves the current rows as they are.
    /// </summary>
    private void PlushProList(CharPropertyType[] list)
    {
        if(m_ProItemList == null)
        {
            m_ProItemList = new List<ProItem>();
        }

        if(list == null || null == m_List || null == m_Templete)
        {
            return;
        }

        // Scrolls back to the start so that a shorter list is not left scrolled out of view.
        m_List.ResetPosition();

        int cnt = m_ProItemList.Count;
        //优先使用
        if(list.Length > cnt)
        {
            for(int i = 0; i < cnt; i++)
            {
                if(m_ProItemList[i] == null || m_ProItemList[i].m_Obj == null)
                {
                    continue;
                }
                m_ProItemList[i].m_Obj.SetActive(true);
                m_ProItemList[i].m_Obj.transform.localScale = Vector3.one;
                // Two-column grid with rows 30 apart: i=0 goes to (-270, 85), i=1 to (8, 85), i=2
                // to (-270, 55), and i=35 to (8, -425).
                m_ProItemList[i].m_Obj.transform.localPosition = new Vector3(i % 2 * 278 - 270, i / 2 * -30 + 85, -1);
                m_ProItemList[i].SetProItem(list[i]);
            }

            for(int i = cnt; i < list.Length; i++)
            {
                // Only reached when the list is longer than the pool; each clone gets the same
                // grid slot formula so new and reused rows line up.
                GameObject go = GameObject.Instantiate(m_Templete) as GameObject;
                go.SetActive(true);
                // Names each clone by its index, for example item12.
                go.name = string.Format("item{0}", i);
                // Parenting under the scroll view makes the clone scroll with the list, and
                // localScale and localPosition are then set relative to it.
                go.transform.parent = m_List.transform;
                go.transform.localScale = Vector3.one;
                go.transform.localPosition = new Vector3(i % 2 * 278 - 270, i / 2 * -30 + 85, -1);

                ProItem pro = new ProItem();
                pro.Init(go);
                pro.SetProItem(list[i]);

                // The new row is appended at index i, which keeps the pool index equal to the grid
                // slot.
                m_ProItemList.Add(pro);
            }
        }
        //多出隐藏
        else
        {
            // Here list.Length is at most the pool size, so every index in this loop exists in
            // m_ProItemList.
            for (int i = 0; i < list.Length; i++)
            {
                if (m_ProItemList[i] == null || m_ProItemList[i].m_Obj == null)
                {
                    continue;
                }
                m_ProItemList[i].m_Obj.SetActive(true);
                m_ProItemList[i].m_Obj.transform.localScale = Vector3.one;
                m_ProItemList[i].m_Obj.transform.localPosition = new Vector3(i % 2 * 278 - 270, i / 2 * -30 + 85, -1);
                m_ProItemList[i].SetProItem(list[i]);
            }

            // Hides the surplus; for example, going from the 36-entry list to the 5-entry one
            // hides rows 5 to 35 and keeps them for reuse.
            for(int i = list.Length; i < cnt; i++)
            {
                if(m_ProItemList[i] == null || m_ProItemList[i].m_Obj == null)
                {
                    continue;
                }
                m_ProItemList[i].m_Obj.SetActive(false);
            }
        }
    }



    /// <summary>
    /// Handles both experience and max-experience events; with no user entity it blanks the text
    /// and leaves the slider as it was.
    /// </summary>
    void FlushExp(ClientEvent eve)
    {
        if(null == m_ExpBarValue)
        {
            return;
        }

        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        if(tmpUser == null)
        {
            m_ExpBarValue.text = string.Empty;
            return;
        }
        long maxExp = tmpUser.GetMaxExpValue();
        long exp = tmpUser.GetExpValue();
        m_ExpBarValue.text = string.Format("{0}/{1}", exp, maxExp);

        if(null != m_ExpBar)
        {
            // A zero max would divide by zero, so the bar is emptied instead; otherwise 300 of
            // 1200 gives 0.25.
            if (maxExp == 0)
            {
                m_ExpBar.value = 0;
            }
            else
            {
                m_ExpBar.value = (float)exp / (float)maxExp;
            }
        }
    }

    /// <summary>
    /// Shows the justice values of mJusticeEvilValue on the Bar2 slider and its labels; both labels
    /// must exist or nothing is written.
    /// </summary>
    void FlushZQ(ClientEvent eve)
    {
        if (null == m_ZQBarValue || null == m_ZQLevel)
        {
            return;
        }

        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        // Without a user or justice data the text falls back to "0/0" and the level to 1,
        // formatted with the "BuildLv" string.
        if (tmpUser == null || MoneyManger.GetInstance().mJusticeEvilValue == null)
        {
            m_ZQBarValue.text = "0/0";
            m_ZQLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), 1);
            return;
        }
        long maxZQ = MoneyManger.GetInstance().mJusticeEvilValue.justice_upvalue;
        long ZQ = MoneyManger.GetInstance().mJusticeEvilValue.justice_value;
        m_ZQBarValue.text = string.Format("{0}/{1}", ZQ, maxZQ);

        if (null != m_ZQBar)
        {
            if (maxZQ == 0)
            {
                m_ZQBar.value = 0;
            }
            else
            {
                // Float division gives the slider fraction, for example 40 of 160 gives 0.25; a
                // zero max leaves the bar empty instead.
                m_ZQBar.value = (float)ZQ / (float)maxZQ;
            }
        }

        m_ZQLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"),  MoneyManger.GetInstance().mJusticeEvilValue.justice_level);
    }

    /// <summary>
    /// Same steps as FlushZQ but with the evil fields of mJusticeEvilValue and the Bar1 slider.
    /// </summary>
    void FlushXQ(ClientEvent eve)
    {
        if (null == m_XQBarValue || null == m_XQLevel)
        {
            return;
        }

        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        if (tmpUser == null || MoneyManger.GetInstance().mJusticeEvilValue == null)
        {
            m_XQLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), 1);
            m_XQBarValue.text = "0/0";
            return;
        }
        // Like maxZQ above, a zero evil_upvalue keeps the bar at 0 rather than dividing.
        long maxXQ = MoneyManger.GetInstance().mJusticeEvilValue.evil_upvalue;
        long XQ = MoneyManger.GetInstance().mJusticeEvilValue.evil_value;
        m_XQBarValue.text = string.Format("{0}/{1}", XQ, maxXQ);

        if (null != m_XQBar)
        {
            if (maxXQ == 0)
            {
                m_XQBar.value = 0;
            }
            else
            {
                m_XQBar.value = (float)XQ / (float)maxXQ;
            }
        }

        m_XQLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"),  MoneyManger.GetInstance().mJusticeEvilValue.evil_level);
    }

    /// <summary>
    /// Formats the static string "m_Power" with the user's score string, or with 0 when there is no
    /// user entity.
    /// </summary>
    void FlushBatScore(ClientEvent eve)
    {
        if (null == m_Score)
        {
            return;
        }

        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        if(tmpUser == null)
        {
            m_Score.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Power"), 0);
            return;
        }

        m_Score.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("m_Power"), tmpUser.GetBatScoreStr());
    }

    /// <summary>
    /// Shows the current title from GetBars(); an empty or null title, or a missing user, shows the
    /// "Non" string instead.
    /// </summary>
    void FlushTitle(ClientEvent eve)
    {
        if(null == m_Title)
        {
            return;
        }

        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        if(tmpUser == null)
        {
            m_Title.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Non");
            return;
        }

        m_Title.text = tmpUser.GetBars().mTiltle;
        if (string.IsNullOrEmpty(m_Title.text))
        {
            m_Title.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Non");
        }
    }

    /// <summary>
    /// Formats the "BuildLv" string with the user's level, or with 1 when there is no user entity.
    /// </summary>
    void FlushLevel(ClientEvent eve)
    {
        if(null == m_ExpLevel)
        {
            return;
        }

        UserEntity tmpUser = EntityManager.GetInstance().GetUserEntity();
        if(tmpUser == null)
        {
            m_ExpLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), 1);
            return;
        }
        m_ExpLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), tmpUser.GetLevelValue());
    }

    /// <summary>
    /// On a property change, refreshes HP/MP and rebuilds the list for the main or base tab when
    /// that tab is pressed; list rows are not refreshed for the element tab here.
    /// </summary>
    private void PushCharacterProperty(ClientEvent eve)
    {
        PushHPAndMP();

        if(m_MainProTab.pressed)
        {
            PlushProList(m_MainProType);
        }

        if(m_BaseProTab.pressed)
        {
            PlushProList(m_BaseProType);
        }
    }
}

/// <summary>
/// One row of the property list: holds the cloned row object and its name and value labels.
/// </summary>
public class ProItem
{
    private UILabel m_Title;
    private UILabel m_Value;

    /// <summary>
    /// Public because PlushProList activates, hides and positions the row through it.
    /// </summary>
    public GameObject m_Obj;

    public ProItem()
    {

    }

    /// <summary>
    /// Binds the row to a cloned object and looks up its "name" and "value" labels; a null object
    /// leaves every field null, and SetProItem then writes nothing.
    /// </summary>
    public void Init(GameObject obj)
    {
        if(obj == null)
        {
            return;
        }

        m_Obj = obj;

        m_Title = ObjectCommon.GetChildUILabel(obj, "name");
        m_Value = ObjectCommon.GetChildUILabel(obj, "value");
    }

    /// <summary>
    /// Writes the property's display name, then its value; each label is skipped if it was not
    /// found.
    /// </summary>
    public void SetProItem(CharPropertyType tyre)
    {
        if (null != m_Title)
        {
            m_Title.text = T3GameClient.Singleton<PropertyManager>.GetInstance().GetPropertyName(tyre);
        }

        // The two attack entries have no single value of their own here, so each shows a min-max
        // pair from two other properties, for example 120 and 180 give "120-180".
        switch(tyre)
        {
            case CharPropertyType.CPT_PAPhyAttack:
                if (null != m_Value)
                {
                    m_Value.text = string.Format("{0}-{1}",
                                        PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_PAttackMin),
                                        PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_PAttackMax));
                }
                break;
            case CharPropertyType.CPT_PAMagAttack:
                if (null != m_Value)
                {
                    m_Value.text = string.Format("{0}-{1}",
                                        PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MAttackMin),
                                        PropertyManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MAttackMax));
                }
                break;
            default:
                if (null != m_Value)
                {
                    // Every other property shows its single value as plain text.
                    m_Value.text = PropertyManager.GetInstance().GetPropertyValue(tyre).ToString();
                }
                break;
        }
    }

    /// <summary>
    /// Clears this row's references only; the GameObject itself is not destroyed here.
    /// </summary>
    public void Remove()
    {
        m_Title = null;
        m_Value = null;
        m_Obj = null;
    }
}
