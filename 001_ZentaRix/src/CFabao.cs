/*
 * Drives a tabbed magic weapon panel that shows the selected weapon's header, stats, aptitudes and
 * skill, and swaps in separate collect and upgrade windows. Awake resolves every widget once under
 * "Anchor" and subscribes AdornMagicWeapon to the adorn event, and OnRemove undoes both. The
 * selection lives in the MagicWeaponManager singleton as m_CurWeapon, which outlives this panel.
 * OnShow, OnClickTab, FlushList, SetMagicWeapon and AdornMagicWeapon all read or set it, and they
 * flip the battle button between its two sprites by checking it against GetActiveMagicWeapon.
 * Clicks on the battle button and on list items send requests through MsgMagicWeapon, and the code
 * refreshes again when the adorn event comes back.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

public class CFabao : GameUIPanelBase
{
    /// <summary>
    /// Each value is a tab index: Awake binds child "BgWindow/Tab{value}" to the same slot and
    /// stores the value in the tab's data, and OnClickTab switches on it.
    /// </summary>
    public enum ETabType
    {
       e_Details = 0,
     
       e_Attribute,

       e_UpGrade,

       e_Collect,

       /// <summary>
       /// This is not a real tab. It only sizes m_Tabs and bounds the loops that fill and clear it,
       /// which gives four slots (0 to 3).
       /// </summary>
       e_TabCount

    }
    /// <summary>
    /// Tab that OnShow presses. It is an instance field, so a tab parsed from one OnShow parameter
    /// is pressed again by later shows that pass no parameter.
    /// </summary>
    private ETabType m_LastTab = ETabType.e_Attribute;
    /// <summary>
    /// Indexed by ETabType. A slot stays null when its child object is missing, so every read is
    /// null-checked.
    /// </summary>
    private ExUITab[] m_Tabs = new ExUITab[(int)ETabType.e_TabCount];
    //宝物界面
    GameObject m_Details;
    /// <summary>
    /// 属性界面
    /// </summary>
    GameObject m_Attribute;
    /// <summary>
    /// Row count of the current-attribute block (p0). It must match the five hard-coded
    /// CharacteristicsType rows written by FlushDetail and SetMagicWeapon.
    /// </summary>
    const int MAXAB = 5;
    UILabel m_HostWeaponPower;
    UILabel m_SecondWeaponPower;



    /// <summary>
    /// Scroll list that FlushList rebuilds with one MagicWeaponItem per selectable weapon.
    /// </summary>
    ExUIListViewTest m_Listview;


   

    UILabel m_CurPower;
    UILabel m_Title;
    UILabel m_TitleName;

    UILabel m_WeaponName;
    UILabel m_WeaponLevel;

    /// <summary>
    /// Value labels for p0 rows l0value to l4value. They are paired by index with
    /// m_CurAttributeName.
    /// </summary>
    UILabel[] m_CurAttribute = new UILabel[MAXAB];
    UILabel[] m_CurAttributeName = new UILabel[MAXAB];

    /// <summary>
    /// Row count of the aptitude block (p1). FlushDetail fills five rows and blanks the sixth.
    /// </summary>
    const int MAXZI = 6;
    UILabel[] m_CurAptitude = new UILabel[MAXZI];
    UILabel[] m_CurAptitudeName = new UILabel[MAXZI];



    


  
    UILabel m_SkillName;
    UILabel m_SkillLevel;
    UILabel m_SkillDes;
    SimpleIcon m_SkillImg;


    /// <summary>
    /// The "Attribute" child inside m_Attribute that holds the name, level, stat, aptitude and
    /// skill rows. The upgrade tab hides it while keeping the header visible.
    /// </summary>
    GameObject mSubAttribute;

    SimpleIcon mHostIcon;
    SimpleIcon mSecnIcon;

    /// <summary>
    /// Large icon in the Attribute header. Both FlushAttribute and SetMagicWeapon set it from the
    /// weapon sheet.
    /// </summary>
    SimpleIcon mAbSprite;
    UILabel mHostBtnLabel;
    UILabel mSecoBtnLabel;

    UILabel mDeHostTitle;
    UILabel mDeSeceTitle;


    /// <summary>
    /// Battle button. OnClickBtn sends rest or out-war depending on whether the current weapon is
    /// the active one.
    /// </summary>
    UIButton mBattleBtn;
    /// <summary>
    /// Button image whose spriteName is switched between "xiuxizi" (current weapon is active) and
    /// "chuzhan" (it is not).
    /// </summary>
    UISprite mBtnSprite;

    /// <summary>
    /// mBatLabel and mBatImg start hidden in Awake and are shown only when the current weapon is
    /// the active one.
    /// </summary>
    GameObject mBatLabel;
    GameObject mBatImg;
    /// <summary>
    /// Resolves all widgets once and wires the click handlers and the adorn event. A missing child
    /// leaves its field null, which is why later code checks each widget for null before using it.
    /// </summary>
    void Awake()
    {
        GameObject goAnchor = ObjectCommon.GetChild(gameObject, "Anchor");
        // Without the anchor the method returns before any lookup or the event subscription, so
        // every widget field stays null.
        if (null == goAnchor)
        {
            Debug.LogError("can't find win obj in PetMainWindow");
            return;
        }

        GameObject goCloseBtn = ObjectCommon.GetChild(goAnchor, "BgWindow/Btn0");
        if (null != goCloseBtn)
        {
            UIEventListener listener = UIEventListener.Get(goCloseBtn);
            if (null != listener) listener.onClick = OnClickCloseBtn;
        }

        // Binds Tab0 to Tab3 in enum order. data = i is what OnClickTab switches on, so the child
        // names and the enum order must stay aligned.
        for (var i = 0; i < (int)ETabType.e_TabCount; i++)
        {
            m_Tabs[i] = ObjectCommon.GetChildExUITab(goAnchor, "BgWindow/Tab" + i);
            if (null != m_Tabs[i])
            {
                m_Tabs[i].OnClickHandler = OnClickTab;
                m_Tabs[i].data = i;
            }
        }

        // The Details page starts hidden and its power labels blank. Nothing else in this class
        // reactivates it.
        m_Details = ObjectCommon.GetChild(goAnchor, "Details");
        if(null != m_Details)
        {
            m_Details.SetActive(false);
            m_HostWeaponPower = ObjectCommon.GetChildUILabel(m_Details,"main/value");
            if (m_HostWeaponPower != null)
            {
                m_HostWeaponPower.text = string.Empty;
            }
            mDeHostTitle = ObjectCommon.GetChildUILabel(m_Details, "main/title1");
            UIButton hostBtn = ObjectCommon.GetChildUIButton(m_Details, "main/btn0");
            if(null != hostBtn)
            {
                // Both Details buttons share OnClikcHost. The bound argument (0 here, 1 for the
                // second button) tells it which slot is being picked.
                EventDelegate.Set(hostBtn.onClick, new EventDelegate.CallbackByParameter(OnClikcHost),0);
                mHostBtnLabel = ObjectCommon.GetChildUILabel(hostBtn.gameObject,"Label");
            }
            mHostIcon = ObjectCommon.AddChildSimpleIcon(m_Details,"main/img");

            m_SecondWeaponPower = ObjectCommon.GetChildUILabel(m_Details, "second/value");
            if(null != m_SecondWeaponPower)
            {
                m_SecondWeaponPower.text = string.Empty;
            }

            mDeSeceTitle = ObjectCommon.GetChildUILabel(m_Details, "second/title1");
            UIButton secondBtn = ObjectCommon.GetChildUIButton(m_Details, "second/btn0");
            if(null != secondBtn)
            {
                EventDelegate.Set(secondBtn.onClick, new EventDelegate.CallbackByParameter(OnClikcHost),1);
                mSecoBtnLabel = ObjectCommon.GetChildUILabel(secondBtn.gameObject,"Label");
            }

            mSecnIcon = ObjectCommon.AddChildSimpleIcon(m_Details,"second/img");
        }

        m_Attribute = ObjectCommon.GetChild(goAnchor, "Attribute");
        if(null != m_Attribute)
        {
            // The list lives inside the Attribute page, so the Collect tab hides it along with
            // m_Attribute.
            m_Listview = ObjectCommon.GetChildComponent<ExUIListViewTest>(m_Attribute,"List/sv/ExUIGrid/ExUIDragPanelContents/lv1");
            m_CurPower = ObjectCommon.GetChildUILabel(m_Attribute, "main/value");
            m_Title = ObjectCommon.GetChildUILabel(m_Attribute, "main/title3");
            mAbSprite = ObjectCommon.AddChildSimpleIcon(m_Attribute, "main/img");
            m_TitleName = ObjectCommon.GetChildUILabel(m_Attribute, "main/title1");
            // Hidden until the current weapon is found to be the active one, either in FlushList,
            // in SetMagicWeapon or, for the label only, in AdornMagicWeapon.
            mBatLabel = ObjectCommon.GetChild(m_Attribute, "main/l");
            if(null != mBatLabel)
            {
                mBatLabel.SetActive(false);
            }
           
            mBatImg = ObjectCommon.GetChild(m_Attribute, "main/img1");
            if(null != mBatImg)
            {
                mBatImg.SetActive(false);
            }

           
            m_WeaponName = ObjectCommon.GetChildUILabel(m_Attribute, "Attribute/name");
           
            m_WeaponLevel = ObjectCommon.GetChildUILabel(m_Attribute, "Attribute/level");

            string path = string.Empty;

            // Builds paths such as "Attribute/p0/l0" for the name label and "Attribute/p0/l0value"
            // for the value label, for i = 0 to 4.
            for (int i = 0; i < MAXAB; i++)
            {
                path = string.Format("Attribute/p0/l{0}", i);
                m_CurAttributeName[i] = ObjectCommon.GetChildUILabel(m_Attribute, path);

                path = string.Format("Attribute/p0/l{0}value", i);
                m_CurAttribute[i] = ObjectCommon.GetChildUILabel(m_Attribute, path);
            }

            // Same scheme under p1 for six aptitude rows, "Attribute/p1/l0" to
            // "Attribute/p1/l5value".
            for (int i =0; i <MAXZI; i++)
            {
                path = string.Format("Attribute/p1/l{0}", i);
                m_CurAptitudeName[i] = ObjectCommon.GetChildUILabel(m_Attribute, path);

                path = string.Format("Attribute/p1/l{0}value", i);
                m_CurAptitude[i] = ObjectCommon.GetChildUILabel(m_Attribute, path);
            }

            m_SkillName = ObjectCommon.GetChildUILabel(m_Attribute, "Attribute/p2/l0");

            m_SkillLevel = ObjectCommon.GetChildUILabel(m_Attribute, "Attribute/p2/l1");
                  
            m_SkillDes = ObjectCommon.GetChildUILabel(m_Attribute, "Attribute/p2/l2");

            m_SkillImg = ObjectCommon.AddChildSimpleIcon(m_Attribute, "Attribute/p2/skill");

            // Looked up after the rows above, but it is the parent of those same rows. Hiding it
            // hides all of them at once.
            mSubAttribute = ObjectCommon.GetChild(m_Attribute, "Attribute");

            // EventDelegate.Set replaces the existing onClick delegates rather than adding to
            // them, so running Awake again would not double-bind.
            mBattleBtn = ObjectCommon.GetChildUIButton(m_Attribute, "btn");
            if(null != mBattleBtn)
            {
                EventDelegate.Set(mBattleBtn.onClick, OnClickBtn);
                mBtnSprite = ObjectCommon.GetChildUISprite(mBattleBtn.gameObject,"img");
            }

        }

        // Paired with the RemoveProcessFunction in OnRemove. Both must use the same event ID and
        // method, or the handler keeps firing after the panel is removed.
        Singleton<T3GameClient.ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEMagicWeaponAdorn, AdornMagicWeapon);
    }

    /// <summary>
    /// Releases widget references and icons, clears the widget arrays and detaches the adorn
    /// handler. It does not reset m_CurWeapon, so the next panel instance starts from the old
    /// selection.
    /// </summary>
    public override void OnRemove()
    {
        mHostBtnLabel = null;
        mSecoBtnLabel = null;
        mSubAttribute = null;

        m_SkillImg = null;
        m_SkillName = null;
        m_SkillLevel = null;
        m_SkillDes = null;

        // The icons are cleared before their references are dropped, so they stop showing the
        // weapon art.
        if(null != mHostIcon)
        {
            mHostIcon.ClearIcon();
            mHostIcon = null;
        }

        if(null != mSecnIcon)
        {
            mSecnIcon.ClearIcon();
            mSecnIcon = null;
        }

        m_WeaponName = null;
        m_WeaponLevel = null;

        mAbSprite = null;

        m_Title = null;

        m_Listview = null;



        m_CurPower = null;

        m_Details = null;

        m_Attribute = null;

        m_TitleName = null;

        mDeHostTitle = null;
        mDeSeceTitle = null;

        mBattleBtn = null;
        mBtnSprite = null;
        mBatLabel = null;
        mBatImg = null;

        // Array.Clear nulls the slots but keeps the arrays, so the fixed sizes from MAXAB, MAXZI
        // and e_TabCount still hold.
        Array.Clear(m_CurAttribute, 0, MAXAB);
        Array.Clear(m_CurAttributeName, 0, MAXAB);
        Array.Clear(m_CurAptitude, 0, MAXZI);
        Array.Clear(m_CurAptitudeName, 0, MAXZI);
        Array.Clear(m_Tabs, 0, (int)ETabType.e_TabCount);
        // Empties the manager's shared selection list as well. Any other code that reads
        // m_SelectList sees it empty after this panel is removed.
        T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_SelectList.Clear();
        Singleton<T3GameClient.ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMagicWeaponAdorn, AdornMagicWeapon);
    }

    /// <summary>
    /// Picks the tab to press from the optional parameter, presses it, then makes sure m_CurWeapon
    /// is set. The tab is pressed before the fallback weapon lookup below runs.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        // Turns off the Details tab component each time the panel is shown. Its click case in
        // OnClickTab only shows a message.
        if(null != m_Tabs[(int)ETabType.e_Details])
        {
            m_Tabs[(int)ETabType.e_Details].enabled = false;


        }

        //解析界面参数信息
        List<string> strParamList = showParam as List<string>;
        // Only the first string is used. A missing or empty list keeps the previous m_LastTab.
        if (strParamList != null && strParamList.Count != 0)
        {
            try
            {
                // Enum.Parse accepts a member name such as "e_UpGrade" or a numeric string such as
                // "2". A string that parses to nothing throws, its message is logged, and
                // m_LastTab stays as it was.
                ETabType tabType = (ETabType)System.Enum.Parse(typeof(ETabType), strParamList[0]);
                m_LastTab = tabType;
            }
            catch (System.Exception exp)
            {
                Common.DebugLog.LogException(exp.Message);
            }
        }


       


        // Marks the stored tab as pressed through its ExUITab.
        DefaultTabSelected(m_LastTab);

        // Fallback order: keep the existing selection, otherwise the active weapon (checked
        // first), otherwise the vice weapon. Both can return null, leaving no selection.
        if (T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon == null)
        {
            T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon();
              
        }

        if (T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon == null)
        {
            T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetViceMagicWeapon();
        }
    }

    public override void OnClose()
    {
    }



    /// <summary>
    /// Sends a request only. The button and list state are updated later, when the adorn event
    /// reaches AdornMagicWeapon.
    /// </summary>
    void OnClickBtn()
    {
      
        if (T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon == null)
            return;
        
        
            // If the current weapon is the active one, the request is CALLREST. Any other current
            // weapon gets CALLOUTWAR.
            if(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon())
            {//休息
                LorvoNor.MsgMagicWeapon.SendCallMagicWeaponOp(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon.GetId(), (uint)Common.TCALLMAGICWEAPON_TYPE.CALLREST);

           }
           else
           {//出战
                LorvoNor.MsgMagicWeapon.SendCallMagicWeaponOp(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon.GetId(), (uint)Common.TCALLMAGICWEAPON_TYPE.CALLOUTWAR);
           }
        
    }


    /// <summary>
    /// The main panel closes together with its two sub-windows, so none of them is left open after
    /// the others.
    /// </summary>
    void OnClickCloseBtn(GameObject button)
    {
        GameUIManager.instance.CloseWindowToRollback("fabao_panel");
        GameUIManager.instance.CloseWindowToRollback("fabao_collect_panel");
        GameUIManager.instance.CloseWindowToRollback("fabao_upgrade_panel");
    }

    /// <summary>
    /// Dispatches on the index stored in each tab's data by Awake. A null sender or an index
    /// outside 0 to 3 does nothing.
    /// </summary>
    void OnClickTab(ExUIWidget sender)
    {
        if (null == sender)
        {
            return;
        }    

        switch (sender.data)
        {
            // Shows the "SERVICE_NOT_OPEN" message and leaves every page as it was.
            case (int)ETabType.e_Details:
                {
                    T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
                }

                break;

            // Full attribute view: Details hidden, the Attribute page and its sub-block shown, and
            // ShowWindow called with false for both sub-windows.
            case (int)ETabType.e_Attribute:
                {
                    if (null != m_Details)
                    {
                        m_Details.SetActive(false);
                    }

                    if (null != m_Attribute)
                    {
                        m_Attribute.SetActive(true);
                    }

                    if (null != mSubAttribute)
                    {
                        mSubAttribute.SetActive(true);
                    }

                   
                    GameUIManager.instance.ShowWindow("fabao_collect_panel", false, null, null);
                    GameUIManager.instance.ShowWindow("fabao_upgrade_panel", false, null, null);

                    // If nothing is selected, the active weapon is shown without being stored in
                    // m_CurWeapon. FlushList below can then store it when it finds the matching
                    // row.
                    if(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon == null)
                    {
                        T3GameClient.MagicWeapon active_magic = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon();
                        if(null != active_magic)
                        {
                            FlushAttribute(active_magic);
                            FlushDetail(active_magic);
                        }
                        
                    }
                    else
                    {
                        FlushAttribute(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon);
                        FlushDetail(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon);
                    }

                    // Runs after the header and detail refresh, so in its no-active-weapon case
                    // its own FlushAttribute and FlushDetail calls overwrite the text set above.
                    FlushList();
                }

                break;

            // Keeps the Attribute header and list visible but hides the detail rows, so the
            // upgrade window shows beside the header.
            case (int)ETabType.e_UpGrade:
                {
                    if (null != m_Details)
                    {
                        m_Details.SetActive(false);
                    }

                    if (null != m_Attribute)
                    {
                        m_Attribute.SetActive(true);
                    }

                    // Only the inner "Attribute" block is hidden. m_Attribute itself, with the
                    // header and list, stays active.
                    if (null != mSubAttribute)
                    {
                        mSubAttribute.SetActive(false);
                    }

                    if(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon != null)
                    {
                        FlushAttribute(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon);
                        FlushDetail(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon);
                    }
                  
                    // The upgrade window gets true and the collect window false. The Collect case
                    // does the reverse.
                    GameUIManager.instance.ShowWindow("fabao_upgrade_panel", true, null, null);
                    GameUIManager.instance.ShowWindow("fabao_collect_panel", false, null, null);
                   
                }

                break;

            // Hides both this panel's pages entirely, including the list, and leaves the content
            // to the collect window.
            case (int)ETabType.e_Collect:
                {
                    if (null != m_Details)
                    {
                        m_Details.SetActive(false);
                    }

                    if (null != m_Attribute)
                    {
                        m_Attribute.SetActive(false);
                    }

                    GameUIManager.instance.ShowWindow("fabao_collect_panel", true, null, null);
                    GameUIManager.instance.ShowWindow("fabao_upgrade_panel", false, null, null);
                   
                   

                }
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Marks the tab's ExUITab as pressed. A tab that was not found in Awake is skipped without
    /// error.
    /// </summary>
    void DefaultTabSelected(ETabType lastTab)
    {
       if(null != m_Tabs[(int)lastTab])
       {
           
           m_Tabs[(int)lastTab].pressed = true;
       }
    }

    /// <summary>
    /// index 0 comes from the main button and 1 from the second. The choice is stored in
    /// m_IsHostOrVice for the material chooser to read.
    /// </summary>
    void OnClikcHost(int index)
    {
        List<T3GameClient.SelectUnit> list = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetSelectActiveMagicWeaponList();
        // If no weapon is available for active selection, a "NOT_MAGIC_WEAPON" message is shown
        // and the chooser is not opened.
        if(null == list || list.Count == 0)
        {
            T3GameClient.Singleton<Common.MessageCodeMgr>.Instance.ShowMessage("NOT_MAGIC_WEAPON");
            return;
        }
        if(0 == index)
        {//主法宝
            T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_IsHostOrVice = true;
        }
        else
        {
            T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_IsHostOrVice = false;
        }

        // The chooser receives two strings: the enActive name from TSelectPetType and "1".
        List<string> letParam = new List<string>();


        letParam.Add(Common.TSelectPetType.enActive.ToString());
        letParam.Add(1.ToString());

        GameUIManager.instance.ShowWindow("choose_material_panel",true, letParam, null);
    }

    /// <summary>
    /// Fills the Details page with the main weapon first, then the vice weapon. Each half updates
    /// power, icon, title and clears its button label.
    /// </summary>
    void FlushDeUI()
    {
        //主法宝
        T3GameClient.MagicWeapon pet = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon();
        // Returning here also skips the vice half, so the vice slot is never filled when there is
        // no main weapon.
        if(null == pet)
        {
            return;
        }

        if (m_HostWeaponPower != null)
        {
            m_HostWeaponPower.text = pet.GetScore().ToString();
        }

        BellaZo.MagicWeaponSheet sheet = pet.GetSheet();
        if(null == sheet)
        {
            return;
        }

        // The button label is cleared only once an icon has been set, so a missing icon widget
        // leaves the old label text.
        if(null != mHostIcon)
        {
            mHostIcon.SetIcon(sheet.GetBigAtlas(),sheet.GetBigSprite());
            if(null != mHostBtnLabel)
            {
                mHostBtnLabel.text = string.Empty;
            }
        }

        if(null != mDeHostTitle)
        {
            mDeHostTitle.text = sheet.GetName();
        }

        //副法宝
        pet = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetViceMagicWeapon();
        // A missing vice weapon or sheet stops the method, leaving the main half already drawn.
        if(null == pet)
        {
            return;
        }

        if (m_SecondWeaponPower != null)
        {
            m_SecondWeaponPower.text = pet.GetScore().ToString();
        }

        sheet = pet.GetSheet();
        if (null == sheet)
        {
            return;
        }

        if (null != mSecnIcon)
        {
            mSecnIcon.SetIcon(sheet.GetBigAtlas(), sheet.GetBigSprite());
            if (null != mSecoBtnLabel)
            {
                mSecoBtnLabel.text = string.Empty;
            }
        }

        if (null != mDeSeceTitle)
        {
            mDeSeceTitle.text = sheet.GetName();
        }
    }

    /// <summary>
    /// Refreshes only the Attribute header (big icon, score, type text, name). The stat, aptitude
    /// and skill rows are FlushDetail's job, and the two are always called as a pair here.
    /// </summary>
    void FlushAttribute(T3GameClient.MagicWeapon curMgaic)
    {
        if (null == curMgaic)
        {
            return;
        }

        BellaZo.MagicWeaponSheet magicSheet = curMgaic.GetSheet();
        if (null == magicSheet)
        {
            return;
        }

        //logo图片
        if (null != mAbSprite)
        {
            mAbSprite.SetIcon(magicSheet.GetBigAtlas(),magicSheet.GetBigSprite());
        }

        //战斗力
        if (null != m_CurPower)
        {
            m_CurPower.text = curMgaic.GetScore().ToString();
        }

       
        if (null != m_Title)
        {
            // The type enum is turned into localized text by GetMagicType. Types it does not map
            // show an empty title.
            m_Title.text = GetMagicType(magicSheet.GetPetType());
        }

        //名字
        if (null != m_TitleName)
        {
            m_TitleName.text = magicSheet.GetName();
        }

       

        
    }

    /// <summary>
    /// Fills the inner Attribute block: name, level, five current stats, five growth values plus
    /// one blank aptitude row, and the skill row.
    /// </summary>
    void FlushDetail(T3GameClient.MagicWeapon curMgaic)
    {
        if (null == curMgaic)
        {
            return;
        }

        BellaZo.MagicWeaponSheet magicSheet = curMgaic.GetSheet();
        if (null == magicSheet)
        {
            return;
        }

        if (null != m_WeaponName)
        {
            m_WeaponName.text = magicSheet.GetName();
        }

      
        if (null != m_WeaponLevel)
        {
            // For example, level 3 with a sheet maximum of 10 gives "Lv.3/Lv.10".
            string strLevel = string.Format("Lv.{0}/Lv.{1}", curMgaic.GetLevel().ToString(), magicSheet.GetMaxLevel().ToString());
            m_WeaponLevel.text = strLevel;
        }

        // The Length checks always pass with MAXAB = 5. The null checks are what matter, because a
        // row whose name or value label is missing is skipped whole.
        if (0 < m_CurAttribute.Length && null != m_CurAttribute[0] &&
            0 < m_CurAttributeName.Length && null != m_CurAttributeName[0])
        {
            m_CurAttributeName[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CCons");
            m_CurAttribute[0].text = curMgaic.GetProperyValue(Common.CharacteristicsType.CCons).ToString();
        }

        if (1 < m_CurAttribute.Length && null != m_CurAttribute[1] &&
            1 < m_CurAttributeName.Length && null != m_CurAttributeName[1])
        {
            m_CurAttributeName[1].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CEne");
            m_CurAttribute[1].text = curMgaic.GetProperyValue(Common.CharacteristicsType.CEne).ToString();
        }

        if (2 < m_CurAttribute.Length && null != m_CurAttribute[2] &&
            2 < m_CurAttributeName.Length && null != m_CurAttributeName[2])
        {
            m_CurAttributeName[2].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CStr");
            m_CurAttribute[2].text = curMgaic.GetProperyValue(Common.CharacteristicsType.CStr).ToString();

        }

        if (3 < m_CurAttribute.Length && null != m_CurAttribute[3] &&
            3 < m_CurAttributeName.Length && null != m_CurAttributeName[3])
        {
            m_CurAttributeName[3].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CIntl");
            m_CurAttribute[3].text = curMgaic.GetProperyValue(Common.CharacteristicsType.CIntl).ToString();
        }

        if (4 < m_CurAttribute.Length && null != m_CurAttribute[4] &&
            4 < m_CurAttributeName.Length && null != m_CurAttributeName[4])
        {
            m_CurAttributeName[4].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CDex");
            m_CurAttribute[4].text = curMgaic.GetProperyValue(Common.CharacteristicsType.CDex).ToString();
        }

        //资质
        if (0 < m_CurAptitude.Length && null != m_CurAptitude[0] &&
            0 < m_CurAptitudeName.Length && null != m_CurAptitudeName[0])
        {
            // Same five characteristic keys and order as the stat rows above, but with values from
            // GetGrowProperyValue instead of GetProperyValue.
            m_CurAptitudeName[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CCons");
            m_CurAptitude[0].text = curMgaic.GetGrowProperyValue(Common.CharacteristicsType.CCons).ToString();
        }

        if (1 < m_CurAptitude.Length && null != m_CurAptitude[1] &&
            1 < m_CurAptitudeName.Length && null != m_CurAptitudeName[1])
        {
            m_CurAptitudeName[1].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CEne");
            m_CurAptitude[1].text = curMgaic.GetGrowProperyValue(Common.CharacteristicsType.CEne).ToString();
        }

        if (2 < m_CurAptitude.Length && null != m_CurAptitude[2] &&
            2 < m_CurAptitudeName.Length && null != m_CurAptitudeName[2])
        {
            m_CurAptitudeName[2].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CStr");
            m_CurAptitude[2].text = curMgaic.GetGrowProperyValue(Common.CharacteristicsType.CStr).ToString();

        }

        if (3 < m_CurAptitude.Length && null != m_CurAptitude[3] &&
            3 < m_CurAptitudeName.Length && null != m_CurAptitudeName[3])
        {
            m_CurAptitudeName[3].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CIntl");
            m_CurAptitude[3].text = curMgaic.GetGrowProperyValue(Common.CharacteristicsType.CIntl).ToString();
        }

        if (4 < m_CurAptitude.Length && null != m_CurAptitude[4] &&
            4 < m_CurAptitudeName.Length && null != m_CurAptitudeName[4])
        {
            m_CurAptitudeName[4].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CDex");
            m_CurAptitude[4].text = curMgaic.GetGrowProperyValue(Common.CharacteristicsType.CDex).ToString();
        }

        // The sixth aptitude row has no characteristic mapped, so both its labels are blanked
        // rather than left with stale text.
        if (5 < m_CurAptitude.Length && null != m_CurAptitude[5] &&
            5 < m_CurAptitudeName.Length && null != m_CurAptitudeName[5])
        {
            m_CurAptitudeName[5].text = string.Empty;
            m_CurAptitude[5].text = string.Empty;
        }


        //技能
        BattleModule.SkillCfgData skillCfgData = T3GameClient.Singleton<BattleModule.BattleDataManager>.GetInstance().GetSkillCfgData(magicSheet.GetSkillID(), magicSheet.GetSkillLv());
        // The skill comes from the sheet's skill ID and skill level. If no config or UI data is
        // found, the four skill widgets keep whatever they showed before.
        if (skillCfgData != null && skillCfgData.m_UIInfoData != null)
        {
            if (null != m_SkillName)
            {
                m_SkillName.text = skillCfgData.m_UIInfoData.m_sSkillName;
            }

            if (null != m_SkillLevel)
            {
                m_SkillLevel.text = "Lv." + skillCfgData.m_nLevel.ToString();
            }

            if (null != m_SkillDes)
            {
                m_SkillDes.text = skillCfgData.m_UIInfoData.m_sDescription;
            }

            if (null != m_SkillImg)
            {
                m_SkillImg.SetIcon(skillCfgData.m_UIInfoData.m_sAtlas, skillCfgData.m_UIInfoData.m_sIcon);
            }
        }
    }

    /// <summary>
    /// Runs on GEMagicWeaponAdorn: rebuilds the list, then sets the button sprite and battle label
    /// from whether the current weapon is now the active one.
    /// </summary>
    void AdornMagicWeapon(ClientEvent eve)
    {
        FlushList();
        // The current weapon is compared after FlushList, which may have just set m_CurWeapon
        // itself.
        if(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon())
        {           
            if(null != mBtnSprite)
            {
                mBtnSprite.spriteName = "xiuxizi";
            }

            if(null != mBatLabel)
            {
                mBatLabel.SetActive(true);
            }
        }
        else
        {
            if(null != mBtnSprite)
            {
                mBtnSprite.spriteName = "chuzhan";
            }

            if(null != mBatLabel)
            {
                mBatLabel.SetActive(false);
            }
        }        
    }

    /// <summary>
    /// Maps the four known weapon types to localized string keys.
    /// </summary>
    private string GetMagicType(Common.TMagicWeaponType type)
    {
        switch(type)
        {
            case Common.TMagicWeaponType.Attack:
                {   
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("MagicAttack");
                }
            case Common.TMagicWeaponType.Defence:
                {
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("MagicDefence");
                }
            case Common.TMagicWeaponType.Element:
                {
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("MagicElement");
                }
            case Common.TMagicWeaponType.Assist:
                {
                    return GalsaTix.StringManagerParser.instance().GetStaticStringVal("MagicAssist");
                }
        }

        // Any type outside the four cases yields an empty string rather than an error.
        return string.Empty;
    }

    /// <summary>
    /// Rebuilds the weapon list, flags the active weapon's row, and presses at most one row as the
    /// selection, updating the battle button to match. If the list is empty or missing, the old
    /// rows are left in place.
    /// </summary>
    void FlushList()
    {
        List<T3GameClient.SelectUnit> petlist = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetSelectMagicWeaponList();
        if(null == petlist || petlist.Count == 0)
        {
            
            return;
        }

        if(null == m_Listview)
        {
            return;
        }

        m_Listview.Clear();
        // Despite its name, this becomes true once a row has been pressed. It stops the checks
        // below from selecting a second row.
        bool isFirst = false;
        for(int i = 0, max = petlist.Count;i < max;i++)
        {
            MagicWeaponItem item = m_Listview.AddElmToList<MagicWeaponItem>();
            if(null != item)
            {
                item.SetValue(petlist[i], SetMagicWeapon);
                item.SetUIIndex(i);
                // Every row is reset to not-in-battle first. Only the row whose ID matches the
                // active weapon is flagged again.
                item.SetBatIng(false);
                if(null != T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon() &&
                    T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon().GetId() == petlist[i].mPetId)
                {
                    item.SetBatIng(true);
                }
                // Three cases can pick the pressed row, tried in order on each row until one
                // fires. If m_CurWeapon is set but is neither in the list nor the active weapon,
                // while an active weapon exists, none fires and no row is pressed.
                if (!isFirst)
                {
                    // Case 1: the stored selection is in the list. Its row is pressed, and the
                    // button and battle markers follow whether it is also the active weapon.
                    if (T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon != null
                        && T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon.GetId() == petlist[i].mPetId)
                    {
                        isFirst = true;
                        item.OnTabPressd();
                        if (null != T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon())
                        {
                            if (T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon().GetId() == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon.GetId())
                            {
                                if (null != mBtnSprite)
                                {
                                    mBtnSprite.spriteName = "xiuxizi";
                                }

                                if (null != mBatLabel)
                                {
                                    mBatLabel.SetActive(true);
                                }

                                if (null != mBatImg)
                                {
                                    mBatImg.SetActive(true);
                                }
                                item.SetBatIng(true);
                          
                            }
                            else
                            {
                                if (null != mBtnSprite)
                                {
                                    mBtnSprite.spriteName = "chuzhan";
                                }

                                if (null != mBatLabel)
                                {
                                    mBatLabel.SetActive(false);
                                }

                                if (null != mBatImg)
                                {
                                    mBatImg.SetActive(false);
                                }
                            }
                        }
                        else
                        {
                            if (null != mBtnSprite)
                            {
                                mBtnSprite.spriteName = "chuzhan";
                            }

                            if (null != mBatLabel)
                            {
                                mBatLabel.SetActive(false);
                            }

                            if (null != mBatImg)
                            {
                                mBatImg.SetActive(false);
                            }

                        }                                              

                    }

                    // Case 2: nothing is selected yet, so the active weapon's row is pressed and
                    // adopted as m_CurWeapon. For IDs [10, 20, 30] with active 20, rows 10 and 30
                    // stay unpressed and row 20 is picked at i = 1.
                    if (null != T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon()
                            && T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon == null
                        && T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon().GetId() == petlist[i].mPetId)
                    {
                        isFirst = true;
                        item.OnTabPressd();
                        item.SetBatIng(true);

                        if (null != mBtnSprite)
                        {
                            mBtnSprite.spriteName = "xiuxizi";
                        }

                        T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon();
                      
                        if (null != mBatLabel)
                        {
                            mBatLabel.SetActive(true);
                        }

                        if (null != mBatImg)
                        {
                            mBatImg.SetActive(true);
                        }
                       
                    }

                    // Case 3, first row only: there is no active weapon and the selection is empty
                    // or missing from the list. For IDs [10, 20] with a stored weapon 99, row 10
                    // becomes the selection and its header and details are refreshed.
                    if (i == 0 && null == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon()
                        && (null == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon
                            || !petlist.Exists(p => p.mPetId == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon.GetId())))
                    {

                        // The weapon is looked up by the row's ID. If the lookup fails,
                        // m_CurWeapon becomes null and the header is not refreshed, but the row is
                        // still pressed.
                        T3GameClient.MagicWeapon mgaic = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetMagicWeapnById(petlist[i].mPetId);
                        T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon = mgaic;
                        if (null != T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon)
                        {
                            if (null != mBtnSprite)
                            {
                                mBtnSprite.spriteName = "chuzhan";
                            }

                            FlushAttribute(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon);
                            FlushDetail(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon);
                        }

                        if (null != mBatLabel)
                        {
                            mBatLabel.SetActive(false);
                        }

                        if (null != mBatImg)
                        {
                            mBatImg.SetActive(false);
                        }
                        isFirst = true;
                        item.OnTabPressd();
                    }
                }
            }
        }
    }

    /// <summary>
    /// Click callback that each list row gets from FlushList. It shows the clicked weapon and makes
    /// it the selection.
    /// </summary>
    void SetMagicWeapon(T3GameClient.SelectUnit magic)
    {
        T3GameClient.MagicWeapon mgaic = T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetMagicWeapnById(magic.mPetId);
        if(null == mgaic)
        {
            return;
        }


        // The battle button, label and image follow whether the clicked weapon is the active one,
        // just as in FlushList's first case.
        if (mgaic == T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().GetActiveMagicWeapon())
        {
            if (null != mBtnSprite)
            {
                mBtnSprite.spriteName = "xiuxizi";
            }

            if (null != mBatLabel)
            {
                mBatLabel.SetActive(true);
            }

            if (null != mBatImg)
            {
                mBatImg.SetActive(true);
            }
        }
        else
        {
            if (null != mBtnSprite)
            {
                mBtnSprite.spriteName = "chuzhan";
            }

            if (null != mBatLabel)
            {
                mBatLabel.SetActive(false);
            }

            if (null != mBatImg)
            {
                mBatImg.SetActive(false);
            }
        }

        // A weapon without a sheet returns here, so m_CurWeapon is left unchanged, no try-advance
        // request is sent and no refresh event is raised.
        BellaZo.MagicWeaponSheet magicSheet = mgaic.GetSheet();
        if (null == magicSheet)
        {
            return;
        }

        //logo图片
        if (null != mAbSprite)
        {
            // Repeats FlushAttribute's header updates and FlushDetail's name, level and stat rows
            // inline. Aptitude and skill rows are not updated here.
            mAbSprite.SetIcon(magicSheet.GetBigAtlas(), magicSheet.GetBigSprite());
        }

        //战斗力
        if (null != m_CurPower)
        {
            m_CurPower.text = mgaic.GetScore().ToString();
        }

      
        if (null != m_Title)
        {
            m_Title.text = GetMagicType(magicSheet.GetPetType());
        }

        if (null != m_TitleName)
        {
            m_TitleName.text = magicSheet.GetName();
        }

        if (null != m_WeaponName)
        {
            m_WeaponName.text = magicSheet.GetName();
        }

     
        if (null != m_WeaponLevel)
        {
            string strLevel = string.Format("Lv.{0}/Lv.{1}", mgaic.GetLevel().ToString(), magicSheet.GetMaxLevel().ToString());
            m_WeaponLevel.text = strLevel;
        }

        if (0 < m_CurAttribute.Length && null != m_CurAttribute[0] &&
            0 < m_CurAttributeName.Length && null != m_CurAttributeName[0])
        {
            m_CurAttributeName[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CCons");
            m_CurAttribute[0].text = mgaic.GetProperyValue(Common.CharacteristicsType.CCons).ToString();
        }

        if (1 < m_CurAttribute.Length && null != m_CurAttribute[1] &&
            1 < m_CurAttributeName.Length && null != m_CurAttributeName[1])
        {
            m_CurAttributeName[1].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CEne");
            m_CurAttribute[1].text = mgaic.GetProperyValue(Common.CharacteristicsType.CEne).ToString();
        }

        if (2 < m_CurAttribute.Length && null != m_CurAttribute[2] &&
            2 < m_CurAttributeName.Length && null != m_CurAttributeName[2])
        {
            m_CurAttributeName[2].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CStr");
            m_CurAttribute[2].text = mgaic.GetProperyValue(Common.CharacteristicsType.CStr).ToString();

        }

        if (3 < m_CurAttribute.Length && null != m_CurAttribute[3] &&
            3 < m_CurAttributeName.Length && null != m_CurAttributeName[3])
        {
            m_CurAttributeName[3].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CIntl");
            m_CurAttribute[3].text = mgaic.GetProperyValue(Common.CharacteristicsType.CIntl).ToString();
        }

        if (4 < m_CurAttribute.Length && null != m_CurAttribute[4] &&
            4 < m_CurAttributeName.Length && null != m_CurAttributeName[4])
        {
            m_CurAttributeName[4].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("CDex");
            m_CurAttribute[4].text = mgaic.GetProperyValue(Common.CharacteristicsType.CDex).ToString();
        }

        // The selection is stored only after the labels are drawn, and before the request and the
        // event, so both use this weapon's ID and state.
        T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon = mgaic;
        // Sends a try-advance request for the newly selected weapon's ID each time a row is
        // clicked.
        LorvoNor.MsgMagicWeapon.SendMagicWeaponTryAdvance(T3GameClient.Singleton<T3GameClient.MagicWeaponManager>.GetInstance().m_CurWeapon.GetId());

        // Raises GERefreshfabao after m_CurWeapon changes, so listeners such as the upgrade or
        // collect windows read the new selection.
        Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GERefreshfabao);
    }

   
}
