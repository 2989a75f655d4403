/*
 * Shows a floating tooltip for one of four kinds of content: an equipment piece, an ordinary item
 * or rune, a pet, or the list of places an item can be obtained. Each kind has its own child
 * window, and each fill path first hides all four and then activates one. OnShow copies the shared
 * CommonTipsData from CommonTipsManager into m_CommonTipsData and dispatches on its type to a
 * Plush method, which fills labels from a live inventory slot, a static item sheet, a pet record
 * or a pet sheet. The button handlers read that same m_CommonTipsData later, so it must be set
 * before a window is filled or a button is clicked. Awake must run first, because it resolves
 * every child widget by path and wires the buttons.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using ZentaRix;
using BellaZo;
using T3GameClient;
using Common;
using StringManager = GalsaTix.StringManagerParser;

/// <summary>
/// 通用Tips窗体
/// </summary>
class CCommonTipsPanel : GameUIPanelBase
{
    #region 装备
    /// <summary>
    /// Widgets of the equipment window, resolved by child path in Awake. The same widgets serve two
    /// variants. The inventory variant shows a live slot with bind state, score, stars and enchant
    /// list. The shop variant shows sheet data only. Each fill method must overwrite or hide each
    /// widget so that no value from a previous item stays on screen.
    /// </summary>
    private GameObject m_EquipWindow = null;//装备窗体
    private UILabel m_EquipName = null;//名稱
    private UILabel m_EquipBind = null;//類型
    private UIGameItemEx2 m_EquipItem = null;//物品
    private UILabel m_EquipScore = null;//綜合戰斗力
    private UILabel m_EquipSite = null;//部位
    private UILabel m_EquipSuit = null;//適用職業
    private UILabel m_EquipLevel = null;//需要等級
    private UILabel m_EquipCost = null;//價格
    private UILabel m_EquipPrice = null;//價格
    private UISprite m_EquipMainBg = null;//P1背景
    /// <summary>
    /// Four main property rows bound to p1/a0..a3. The fill methods put the combined physical and
    /// magic attack ranges first and the remaining properties after them. Properties that do not
    /// fit in four rows are not shown.
    /// </summary>
    private CEquipMainProItem[] m_EquipMainPro = new CEquipMainProItem[4];//基礎屬性
    private UILabel m_EquipUpgrade = null;//強化加成
    /// <summary>
    /// Five star objects p1/star0..star4. PlushEquipWindow hides the first 5 - starNum of them, so
    /// the lit stars are always the trailing ones.
    /// </summary>
    private GameObject[] m_EquipStar = new GameObject[5];//星級
    private GameObject m_EquipP2 = null;//P2

    /// <summary>
    /// Enchant list rows of CEquipAddProItem, rebuilt by SetEquipAddPro. It lives in P2, which only
    /// the inventory variant shows.
    /// </summary>
    private ExUIListViewTest m_EquipAddProList = null;//附魔屬性列表
    private UILabel m_EquipAddProNum = null;//附魔條數

    /// <summary>
    /// Operate and unfix buttons appear in the inventory variant only. Their img sprite is switched
    /// by whether the slot is in the equipment inventory or the bag, and the click handlers branch
    /// on the same inventory type.
    /// </summary>
    private UIButton m_EquipOperateBtn = null;
    private UISprite m_EquipOperateBtnName = null;
    private UIButton m_EquipUnfixBtn = null;
    private UISprite m_EquipUnfixBtnName = null;
    /// <summary>
    /// Obtain button. Awake hides it, and only the shop variant of PlushEquipWindow shows it.
    /// </summary>
    private UIButton m_EquipObtainBtn = null;
    #endregion

    #region 物品
    /// <summary>
    /// Widgets of the item window. P1 holds a plain description. For runes, P2 and P3 are shown
    /// instead, with P3 holding the rune description.
    /// </summary>
    private GameObject m_ObjectWindow = null;
    private UILabel m_ObjectName = null;//名稱
    private UILabel m_ObjectBind = null;//類型
    private UIGameItemEx2 m_ObjectItem = null;//物品
    private UILabel m_ObjectLevel = null;//需要等級
    private UILabel m_ObjectCost = null;//價格
    private UILabel m_ObjectPrice = null;//價格
    private GameObject m_ObjectP1 = null;//P1
    private UILabel m_ObjectDesc1 = null;//描述1
    private GameObject m_ObjectP2 = null;//P2
    /// <summary>
    /// Four property rows created from p1/a0..a3. SetObjectMainPro fills them with the same layout
    /// as the equipment rows.
    /// </summary>
    private CEquipMainProItem[] m_ObjectMainPro = new CEquipMainProItem[4];//符文屬性
    private GameObject m_ObjectP3 = null;//P3
    private UILabel m_ObjectDesc3 = null;//描述3

    /// <summary>
    /// Fill, use and obtain buttons. Their visibility and img sprites depend on where the item came
    /// from. CommonTipsManager.SetTipsButtonState sets them for inventory items, and
    /// PlushObjectWindow sets them itself for sheet items.
    /// </summary>
    private UIButton m_ObjectFillBtn = null;
    private UISprite m_ObjectFillBtnName = null;
    private UIButton m_ObjectUseBtn = null;
    private UISprite m_ObjectObtainBtnName = null;
    #endregion

    #region 获取物品
    /// <summary>
    /// Obtain window: a scrolling list of CObtainItem rows built by PlushObtainWindow. Its back
    /// button redraws the tip that opened it.
    /// </summary>
    private GameObject m_ObtainWindow = null;
    private ExUIListViewTest m_ObtainList = null;
    #endregion

    #region 寵物
    /// <summary>
    /// Widgets of the pet window. They are filled either from a live PBPetInfo or from a PetSheet
    /// alone.
    /// </summary>
    private GameObject m_PetWindow = null;//宠物窗体
    private UILabel m_PetName = null;//名稱
    private UILabel m_PetBind = null;//類型
    private UISlicedSprite m_PetItem = null;//头像

    /// <summary>
    /// Icon helper, bound in Awake to the m_PetItem sprite. Both pet fill methods set the atlas and
    /// icon through this helper rather than through the sprite. OnRemove clears it and sets it to
    /// null.
    /// </summary>
    private UIIconBaseEx mSprIcon = new UIIconBaseEx();
    private UILabel m_PetScore = null;//战力
    private UILabel m_PetType = null;//类型
    private UILabel m_PetClass = null;//级别
    private UILabel m_PetLevel = null;//等级
    private UILabel m_PetCost = null;//寿命
    private UILabel m_PetLife = null;//寿命

    /// <summary>
    /// Five growth bars, each with a value label. Each bar is filled from the growth entry or sheet
    /// BaseProperty at a fixed index: Con uses 0, Spr uses 1, Str uses 2, Wis uses 3 and Sta uses
    /// 4.
    /// </summary>
    private UISlider m_PetConBar;
    private UILabel m_PetConValue;
    private UISlider m_PetStrBar;
    private UILabel m_PetStrValue;
    private UISlider m_PetWisBar;
    private UILabel m_PetWisValue;
    private UISlider m_PetStaBar;
    private UILabel m_PetStaValue;
    private UISlider m_PetSprBar;
    private UILabel m_PetSprValue;

    /// <summary>
    /// Up to ten skill slots, p1/Skill/it0..it9. A slot stays null when its child is missing, so
    /// every user checks for null. Skills past the tenth have no slot and are not shown.
    /// </summary>
    private CPetSkillItem[] m_PetSkillItem = new CPetSkillItem[10];
    #endregion

    /// <summary>
    /// Last listening state recorded by SetEventListen. It lets repeated calls with the same value
    /// return early.
    /// </summary>
    private bool mEveListen = false;
    /// <summary>
    /// Snapshot of the request, taken from CommonTipsManager in OnShow. Besides choosing the
    /// window, it is read again by the click handlers, PlushObjectWindow and PlushObtainWindow, so
    /// all of those depend on OnShow having run first.
    /// </summary>
    private CommonTipsData m_CommonTipsData;

    public CCommonTipsPanel()
    {
    }

    /// <summary>
    /// Resolves every widget once by its child path under Anchor and wires the button callbacks.
    /// All four windows are deactivated here, so only a window later activated by InitPosition
    /// becomes visible. A missing child leaves its field null, and most fill steps then skip that
    /// widget.
    /// </summary>
    private void Awake()
    {
        UIButton btn = null;
        GameObject obj = null;

        // Panel-wide close button, outside the four windows. It uses the same rollback close as
        // the per-window close buttons.
        btn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/btn");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickCloseBtn);
        }

        #region 装备
        m_EquipWindow = ObjectCommon.GetChild(gameObject, "Anchor/EquipWindow");
        if (m_EquipWindow != null)
        {
            m_EquipWindow.SetActive(false);

            m_EquipName = ObjectCommon.GetChildUILabel(m_EquipWindow, "name");
            m_EquipBind = ObjectCommon.GetChildUILabel(m_EquipWindow, "type");

            obj = ObjectCommon.GetChild(m_EquipWindow, "p0/it1");
            if (obj != null)
            {
                // The item icon component is added at runtime to the it1 child rather than looked
                // up, so the prefab only needs the bare object.
                m_EquipItem = obj.AddComponent<UIGameItemEx2>();
            }

            m_EquipScore = ObjectCommon.GetChildUILabel(m_EquipWindow, "p0/l0");
            m_EquipSite = ObjectCommon.GetChildUILabel(m_EquipWindow, "p0/l1");
            m_EquipSuit = ObjectCommon.GetChildUILabel(m_EquipWindow, "p0/l2");
            m_EquipLevel = ObjectCommon.GetChildUILabel(m_EquipWindow, "p0/l3");
            m_EquipCost = ObjectCommon.GetChildUILabel(m_EquipWindow, "p0/l4");
            m_EquipPrice = ObjectCommon.GetChildUILabel(m_EquipWindow, "p0/l4value");

            m_EquipMainBg = ObjectCommon.GetChildUISprite(m_EquipWindow, "p1/bg");
            // One CEquipMainProItem is created per row even when its child object is missing. So
            // whenever the equipment window exists, rows 0 and 1 are non-null when the switch in
            // SetEquipMainPro writes to them without a check.
            for (int i = 0; i < m_EquipMainPro.Length; ++i)
            {
                obj = ObjectCommon.GetChild(m_EquipWindow, "p1/a" + i);
                m_EquipMainPro[i] = new CEquipMainProItem();
                m_EquipMainPro[i].Init(obj);
            }

            m_EquipUpgrade = ObjectCommon.GetChildUILabel(m_EquipWindow, "p1/l0");
            for (int i = 0; i < m_EquipStar.Length; ++i)
            {                
                m_EquipStar[i] = ObjectCommon.GetChild(m_EquipWindow, "p1/star" + i);
            }

            m_EquipP2 = ObjectCommon.GetChild(m_EquipWindow, "p2");
            m_EquipAddProList = ObjectCommon.GetChildExUIListViewTest(m_EquipWindow, "p2/list/sv/ExUIGrid/ExUIDragPanelContents/lv1");
            m_EquipAddProNum = ObjectCommon.GetChildUILabel(m_EquipWindow, "p2/l0");

            btn = ObjectCommon.GetChildUIButton(m_EquipWindow, "btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickCloseBtn);
            }

            btn = ObjectCommon.GetChildUIButton(m_EquipWindow, "btn1");
            // Share button, hidden at start. Its handler only shows the SERVICE_NOT_OPEN message.
            if (btn != null)
            {
                btn.gameObject.SetActive(false);
                EventDelegate.Set(btn.onClick, OnClickEquipShareBtn);
            }

            // The img child sprite is kept so PlushEquipWindow can swap this button's caption
            // sprite for each inventory type.
            m_EquipOperateBtn = ObjectCommon.GetChildUIButton(m_EquipWindow, "btn2");
            if (m_EquipOperateBtn != null)
            {
                m_EquipOperateBtnName = ObjectCommon.GetChildUISprite(m_EquipOperateBtn.gameObject, "img");
                EventDelegate.Set(m_EquipOperateBtn.onClick, OnClickEquipOperatBtn);
            }

            m_EquipUnfixBtn = ObjectCommon.GetChildUIButton(m_EquipWindow, "btn3");
            if (m_EquipUnfixBtn != null)
            {
                m_EquipUnfixBtnName = ObjectCommon.GetChildUISprite(m_EquipUnfixBtn.gameObject, "img");
                EventDelegate.Set(m_EquipUnfixBtn.onClick, OnClickEquipUnfixBtn);
            }

            // Hidden here. Only the shop variant of PlushEquipWindow turns it on, and the
            // inventory variant turns it off again.
            m_EquipObtainBtn = ObjectCommon.GetChildUIButton(m_EquipWindow, "btn4");
            if (m_EquipObtainBtn != null)
            {
                m_EquipObtainBtn.gameObject.SetActive(false);
                EventDelegate.Set(m_EquipObtainBtn.onClick, OnClicObtainBtn);
            }
        }
        #endregion

        #region 物品
        m_ObjectWindow = ObjectCommon.GetChild(gameObject, "Anchor/ObjectWindow");
        if (m_ObjectWindow != null)
        {
            m_ObjectWindow.SetActive(false);

            m_ObjectName = ObjectCommon.GetChildUILabel(m_ObjectWindow, "name");
            m_ObjectBind = ObjectCommon.GetChildUILabel(m_ObjectWindow, "type");

            obj = ObjectCommon.GetChild(m_ObjectWindow, "p0/it1");
            if (obj != null)
            {
                m_ObjectItem = obj.AddComponent<UIGameItemEx2>();
            }

            // Here the price caption is l3 and the value is l4value. m_ObjectPrice holds the
            // caption and m_ObjectCost the number, which is the reverse of the m_EquipCost and
            // m_EquipPrice pair.
            m_ObjectLevel = ObjectCommon.GetChildUILabel(m_ObjectWindow, "p0/l2");
            m_ObjectPrice = ObjectCommon.GetChildUILabel(m_ObjectWindow, "p0/l3");
            m_ObjectCost = ObjectCommon.GetChildUILabel(m_ObjectWindow, "p0/l4value");

            m_ObjectP1 = ObjectCommon.GetChild(m_ObjectWindow, "p1");
            m_ObjectDesc1 = ObjectCommon.GetChildUILabel(m_ObjectWindow, "p1/l0");

            m_ObjectP2 = ObjectCommon.GetChild(m_ObjectWindow, "p2");
            // P2 and P3 start hidden. Only the rune branches of PlushObjectWindow turn them on.
            if (m_ObjectP2 != null)
            {
                m_ObjectP2.SetActive(false);
            }
            // Rows are created from p1/a0..a3. As with equipment, an item object is created for
            // every row even when its child is missing.
            for (int i = 0; i < m_ObjectMainPro.Length; ++i)
            {
                obj = ObjectCommon.GetChild(m_ObjectWindow, "p1/a" + i);
                m_ObjectMainPro[i] = new CEquipMainProItem();
                m_ObjectMainPro[i].Init(obj);
            }

            m_ObjectP3 = ObjectCommon.GetChild(m_ObjectWindow, "p3");
            if (m_ObjectP3 != null)
            {
                m_ObjectP3.SetActive(false);
            }
            m_ObjectDesc3 = ObjectCommon.GetChildUILabel(m_ObjectWindow, "p3/l0");


            btn = ObjectCommon.GetChildUIButton(m_ObjectWindow, "btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickCloseBtn);
            }

            btn = ObjectCommon.GetChildUIButton(m_ObjectWindow, "btn1");
            if (btn != null)
            {
                btn.gameObject.SetActive(false);
                EventDelegate.Set(btn.onClick, OnClickObjectShareBtn);
            }

            // btn2 is the obtain button. Only its img sprite is kept, because PlushObjectWindow
            // swaps that sprite. Nothing in this panel hides the button itself.
            btn = ObjectCommon.GetChildUIButton(m_ObjectWindow, "btn2");
            if (btn != null)
            {
                m_ObjectObtainBtnName = ObjectCommon.GetChildUISprite(btn.gameObject, "img");
                EventDelegate.Set(btn.onClick, OnClicObtainBtn);
            }

            // Fill button. Its img sprite is kept because the gem-fill path of PlushObjectWindow
            // replaces it.
            m_ObjectFillBtn = ObjectCommon.GetChildUIButton(m_ObjectWindow, "btn3");
            if (m_ObjectFillBtn != null)
            {
                m_ObjectFillBtnName = ObjectCommon.GetChildUISprite(m_ObjectFillBtn.gameObject, "img");
                EventDelegate.Set(m_ObjectFillBtn.onClick, OnClicFillBtn);
            }

            // Use button. OnClicUseBtn passes the whole request to CommonTipsManager and then
            // closes.
            m_ObjectUseBtn = ObjectCommon.GetChildUIButton(m_ObjectWindow, "btn4");
            if (m_ObjectUseBtn != null)
            {
                EventDelegate.Set(m_ObjectUseBtn.onClick, OnClicUseBtn);
            }
        }
        #endregion

        #region 获取物品途径
        // Obtain window. It starts hidden and is shown only through PlushObtainWindow.
        m_ObtainWindow = ObjectCommon.GetChild(gameObject, "Anchor/ObtainWindow");
        if (m_ObtainWindow != null)
        {
            m_ObtainWindow.SetActive(false);

            m_ObtainList = ObjectCommon.GetChildExUIListViewTest(m_ObtainWindow, "p0/list/sv/ExUIGrid/ExUIDragPanelContents/lv1");

            btn = ObjectCommon.GetChildUIButton(m_ObtainWindow, "btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickCloseBtn);
            }

            // Back leaves the obtain list by re-running the fill for the original request.
            btn = ObjectCommon.GetChildUIButton(m_ObtainWindow, "btn1");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickBackBtn);
            }
        }
        #endregion

        #region 寵物
        m_PetWindow = ObjectCommon.GetChild(gameObject, "Anchor/PetWindow");
        if (m_PetWindow != null)
        {
            m_PetWindow.SetActive(false);


            m_PetName = ObjectCommon.GetChildUILabel(m_PetWindow, "name");
            m_PetBind = ObjectCommon.GetChildUILabel(m_PetWindow, "type");
            // The pet portrait sprite is handed to mSprIcon, and later icon changes go through
            // that helper.
            m_PetItem = ObjectCommon.GetChildUISlicedSprite(m_PetWindow, "p0/it1/ss_icon");
            if (m_PetItem != null)
            {
                mSprIcon.SetSprite(m_PetItem);
            }

            m_PetScore = ObjectCommon.GetChildUILabel(m_PetWindow, "p0/l0");
            m_PetType = ObjectCommon.GetChildUILabel(m_PetWindow, "p0/l1");
            m_PetClass = ObjectCommon.GetChildUILabel(m_PetWindow, "p0/l2");
            m_PetLevel = ObjectCommon.GetChildUILabel(m_PetWindow, "p0/l3");
            // m_PetCost (l4) receives the life text. m_PetLife (l4value) is cleared by both pet
            // fill methods.
            m_PetCost = ObjectCommon.GetChildUILabel(m_PetWindow, "p0/l4");
            m_PetLife = ObjectCommon.GetChildUILabel(m_PetWindow, "p0/l4value");

            // Each of the five attribute rows p1/a0..a4 has a slider under bar and a value label
            // under l2.
            m_PetConBar = ObjectCommon.GetChildUISlider(m_PetWindow, "p1/a0/bar");
            m_PetConValue = ObjectCommon.GetChildUILabel(m_PetWindow, "p1/a0/l2");
            m_PetStrBar = ObjectCommon.GetChildUISlider(m_PetWindow, "p1/a1/bar");
            m_PetStrValue = ObjectCommon.GetChildUILabel(m_PetWindow, "p1/a1/l2");
            m_PetWisBar = ObjectCommon.GetChildUISlider(m_PetWindow, "p1/a2/bar");
            m_PetWisValue = ObjectCommon.GetChildUILabel(m_PetWindow, "p1/a2/l2");
            m_PetStaBar = ObjectCommon.GetChildUISlider(m_PetWindow, "p1/a3/bar");
            m_PetStaValue = ObjectCommon.GetChildUILabel(m_PetWindow, "p1/a3/l2");
            m_PetSprBar = ObjectCommon.GetChildUISlider(m_PetWindow, "p1/a4/bar");
            m_PetSprValue = ObjectCommon.GetChildUILabel(m_PetWindow, "p1/a4/l2");

            // A skill slot object is created only when its child exists, unlike the property rows
            // above.
            for (int i = 0; i < m_PetSkillItem.Length; ++i )
            {
                obj = ObjectCommon.GetChild(m_PetWindow, "p1/Skill/it" + i);
                if (obj != null)
                {
                    m_PetSkillItem[i] = new CPetSkillItem();
                    m_PetSkillItem[i].Init(obj);
                }
            }




            btn = ObjectCommon.GetChildUIButton(m_PetWindow, "btn0");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClickCloseBtn);
            }

            // Pet share button. It is hidden here and its handler only shows SERVICE_NOT_OPEN.
            btn = ObjectCommon.GetChildUIButton(m_PetWindow, "btn1");
            if (btn != null)
            {
                btn.gameObject.SetActive(false);
                EventDelegate.Set(btn.onClick, OnClickPetShareBtn);
            }

            // The pet obtain button goes through OnClicObtainBtn, which looks up the item sheet
            // named by the pet sheet's mPetLootSrc.
            btn = ObjectCommon.GetChildUIButton(m_PetWindow, "btn4");
            if (btn != null)
            {
                EventDelegate.Set(btn.onClick, OnClicObtainBtn);
            }
        }
        #endregion
    }

    /// <summary>
    /// Reads the request fresh on every show. The field is set to null first, so nothing from the
    /// previous request survives if the manager holds none.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        m_CommonTipsData = null;
        // The manager keeps the request that the opener stored before asking for this window.
        m_CommonTipsData = CommonTipsManager.GetInstance().m_CommonTipsData;
        if (m_CommonTipsData == null || m_CommonTipsData.m_Type == ECommonTipsDataType.ECTDT_Empty)
        {
            // A missing or empty request closes the panel through the rollback path, and event
            // listening is not switched on.
            GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
            return;
        }

        // ECTDT_FillGem uses the same sheet path as ECTDT_ItemSheet. The difference is applied
        // inside PlushObjectWindow, which reads m_CommonTipsData.m_Type. ECTDT_OtherItem fills
        // nothing, so no window is hidden or shown for it.
        switch (m_CommonTipsData.m_Type)
        {
            case ECommonTipsDataType.ECTDT_InvLoc:
                PlushInvLocation(m_CommonTipsData.m_InvLoc, m_CommonTipsData.m_Pos);
                break;
            case ECommonTipsDataType.ECTDT_ItemSheet:
                PlushItemSheet(m_CommonTipsData.m_ItemSheet, m_CommonTipsData.m_Pos);
                break;
            case ECommonTipsDataType.ECTDT_Pet:
                PlushPetWindow(m_CommonTipsData.m_PBPetInfo, m_CommonTipsData.m_Pos);
                break;
            case ECommonTipsDataType.ECTDT_PetSheet:
                PlushPetWindow(m_CommonTipsData.m_PetSheet, m_CommonTipsData.m_Pos);
                break;
            case ECommonTipsDataType.ECTDT_OtherItem:                
                break;
            case ECommonTipsDataType.ECTDT_FillGem:
                PlushItemSheet(m_CommonTipsData.m_ItemSheet, m_CommonTipsData.m_Pos);
                break;
            default:
                break;
        }

        // Listening is switched on only after a window has been filled, and OnClose switches it
        // off again.
        SetEventListen(true);
	}

    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Drops every widget reference and empties the row arrays. The pet icon helper and each skill
    /// item get their own Clear call before their references go. After this, mSprIcon is null, and
    /// the pet fill methods skip the icon.
    /// </summary>
    public override void OnRemove()
    {
        m_EquipWindow = null;
        m_EquipName = null;
        m_EquipBind = null;
        m_EquipItem = null;
        m_EquipScore = null;
        m_EquipSite = null;
        m_EquipSuit = null;
        m_EquipLevel = null;
        m_EquipCost = null;
        m_EquipPrice = null;
        m_EquipMainBg = null;
        // Array.Clear only sets the elements to null. The arrays keep their length, so later loops
        // over them still run and skip the nulls.
        Array.Clear(m_EquipMainPro, 0, m_EquipMainPro.Length);
        m_EquipUpgrade = null;
        Array.Clear(m_EquipStar, 0, m_EquipStar.Length);
        m_EquipP2 = null;
        m_EquipAddProList = null;
        m_EquipAddProNum = null;
        m_EquipOperateBtn = null;
        m_EquipOperateBtnName = null;
        m_EquipUnfixBtn = null;
        m_EquipUnfixBtnName = null;
        m_EquipObtainBtn = null;

        m_ObjectWindow = null;
        m_ObjectName = null;
        m_ObjectBind = null;
        m_ObjectItem = null;
        m_ObjectLevel = null;
        m_ObjectPrice = null;
        m_ObjectCost = null;
        m_ObjectP1 = null;
        m_ObjectDesc1 = null;
        m_ObjectP2 = null;
        Array.Clear(m_ObjectMainPro, 0, m_ObjectMainPro.Length);
        m_ObjectP3 = null;
        m_ObjectDesc3 = null;
        m_ObjectFillBtn = null;
        m_ObjectFillBtnName = null;
        m_ObjectUseBtn = null;
        m_ObjectObtainBtnName = null;

        m_ObtainWindow = null;
        m_ObtainList = null;

        m_PetWindow = null;
        m_PetName = null;
        m_PetBind = null;
        m_PetItem = null;
        if (mSprIcon != null)
        {
            mSprIcon.Clear();
        }
        mSprIcon = null;

        m_PetScore = null;
        m_PetType = null;
        m_PetClass = null;
        m_PetLevel = null;
        m_PetCost = null;
        m_PetLife = null;
        m_PetConBar = null;
        m_PetConValue = null;
        m_PetStrBar = null;
        m_PetStrValue = null;
        m_PetWisBar = null;
        m_PetWisValue = null;
        m_PetStaBar = null;
        m_PetStaValue = null;
        m_PetSprBar = null;
        m_PetSprValue = null;

        // Guards against a null array before walking it. Slots left null by missing children are
        // skipped.
        int len = m_PetSkillItem == null ? 0 : m_PetSkillItem.Length;
        for (int i = 0; i < len; ++i)
        {
            if (m_PetSkillItem[i] == null)
            {
                continue;
            }
            m_PetSkillItem[i].Clear();
        }
        // The skill slots are cleared only after each non-null item has released its own content.
        Array.Clear(m_PetSkillItem, 0, m_PetSkillItem.Length);
    }

    public override void GetRollbackdata(ref object data)
    {
        
    }

    /// <summary>
    /// Records the requested listening state. It returns early when the state already matches, so
    /// repeated OnShow or OnClose calls change nothing.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {            
            mEveListen = true;
        }
        else
        {
            mEveListen = false;
        }
    }

    #region 道具界面初始化
    //背包中装备
    private void PlushInvLocation(INVENTORY.TInvLocation invLoc, Vector3 pos)
    {
        // Resolves an inventory location to its live slot and then its sheet. If any link is
        // missing it returns before HideAllWindow, so whatever was shown stays as it was.
        if (invLoc == null)
        {
            return;
        }
        GameItemSlot itemSlot = PlayerInvManager.GetInstance().GetItem(invLoc);
        if (itemSlot == null)
        {
            return;
        }
        ItemSheet itemSheet = itemSlot.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        // Types in Weapon..Shield or Talisman..Trinket go to the equipment window along with their
        // inventory type, and everything else goes to the item window. The test depends on the
        // declaration order of TItemType.
        if ((itemSheet.m_ItemType >= Common.TItemType.Weapon && itemSheet.m_ItemType <= Common.TItemType.Shield) ||
            (itemSheet.m_ItemType >= Common.TItemType.Talisman && itemSheet.m_ItemType <= Common.TItemType.Trinket))
        {
            PlushEquipWindow(invLoc.InvType, itemSlot, pos);
        }
        else
        {
            PlushObjectWindow(itemSlot, pos);
        }
    }

    //商店中道具
    private void PlushItemSheet(ItemSheet sheet, Vector3 pos)
    {
        // Sheet-only counterpart, used for shop items and gem filling. The same two enum ranges
        // choose between the equipment and item windows. A null sheet leaves the panel untouched.
        if (sheet == null)
        {
            return;
        }
        if ((sheet.m_ItemType >= Common.TItemType.Weapon && sheet.m_ItemType <= Common.TItemType.Shield) ||
            (sheet.m_ItemType >= Common.TItemType.Talisman && sheet.m_ItemType <= Common.TItemType.Trinket))
        {
            PlushEquipWindow(sheet, pos);
        }
        else
        {
            PlushObjectWindow(sheet, pos);
        }
    }
    #endregion

    #region 装备界面初始化
    //背包中装备
    private void PlushEquipWindow(INVENTORY.TInventory type, GameItemSlot itemSlot, Vector3 pos)
    {
        // Fills the equipment window from a live slot. Unlike a bare sheet, a slot carries bind
        // state, battle score, rolled properties, enhancement balls, star count and enchantments.
        if (itemSlot == null)
        {
            return;
        }
        HideAllWindow();
        InitPosition(m_EquipWindow, pos);
        // P2, which holds the enchant list, is shown, and the P1 background gets height 141 to
        // make room for it. The shop variant hides P2 and sets the background to 370 instead.
        if (m_EquipP2 != null)
        {
            m_EquipP2.SetActive(true);
        }
        if (m_EquipMainBg != null)
        {
            m_EquipMainBg.height = 141;
        }

        // Items in the equipment inventory get the Equiped caption and one pair of button sprites.
        // Other inventories get a bind caption and the other pair. OnClickEquipUnfixBtn and
        // OnClickEquipOperatBtn branch on the same inventory type: unequip and upgrade for worn
        // items, equip and resolve for bag items.
        if (type == INVENTORY.TInventory.enEquipment)
        {

            if (m_EquipBind != null)
            {
                m_EquipBind.text = StringManager.instance().GetStaticStringVal("Equiped");
            }
            if (m_EquipUnfixBtnName != null)
            {
                m_EquipUnfixBtnName.spriteName = "tuoxiazi";
            }
            if (m_EquipOperateBtnName != null)
            {
                m_EquipOperateBtnName.spriteName = "dazaozi";
            }
        }
        else
        {
            // Outside the equipment inventory, IsBind chooses between the Binded caption and the
            // EquipBind caption.
            if (itemSlot.IsBind())
            {
                if (m_EquipBind != null)
                {
                    m_EquipBind.text = StringManager.instance().GetStaticStringVal("Binded");
                }
            }
            else
            {
                if (m_EquipBind != null)
                {
                    m_EquipBind.text = StringManager.instance().GetStaticStringVal("EquipBind");
                }
            }
            if (m_EquipUnfixBtnName != null)
            {
                m_EquipUnfixBtnName.spriteName = "chuanshangzi";
            }
            if (m_EquipOperateBtnName != null)
            {
                m_EquipOperateBtnName.spriteName = "fenjiezi";
            }
        }
        if (m_EquipName != null)
        {
            m_EquipName.text = itemSlot.GetSheet().m_Name;
        }
        if (m_EquipItem != null)
        {
            m_EquipItem.SetSheet(itemSlot.GetSheet(), false);
        }
        if (m_EquipScore != null)
        {
            // The slot's battle score is appended to the localized ShtBatScore caption. The shop
            // variant leaves this label blank.
            m_EquipScore.text = StringManager.instance().GetStaticStringVal("ShtBatScore") + itemSlot.GetBattleScore();
        }

        SetEquipSite(itemSlot.GetSheet());
        SetEquipSuit(itemSlot.GetSheet());
        SetEquiplevel(itemSlot.GetSheet());
        if (m_EquipCost != null)
        {
            m_EquipCost.text = StringManager.instance().GetStaticStringVal("EquipPrice");
        }
        if (m_EquipPrice != null)
        {
            // The price comes from the slot's GetSellPrice, whereas the shop variant uses the
            // sheet's m_SellingPrice.
            m_EquipPrice.text = itemSlot.GetSellPrice().ToString();
        }
        SetEquipMainPro(itemSlot);
        SetEquipUpgrade(itemSlot);

        // All five stars are switched on, then the first 5 - starNum are switched off. With
        // starNum 3, stars 0 and 1 are hidden and stars 2 to 4 stay lit. With starNum 5 none are
        // hidden, and with starNum 0 all are hidden.
        int starNum = itemSlot.GetProStar();
        for (int i = 0; i < m_EquipStar.Length; ++i)
        {
            if (null == m_EquipStar[i])
            {
                continue;
            }
            m_EquipStar[i].SetActive(true);
        }
        for (int i = 0; i < 5 - starNum; ++i)
        {
            if (null == m_EquipStar[i])
            {
                continue;
            }
            m_EquipStar[i].SetActive(false);
        }

        // The enchant list is filled last, after P2 has been made visible above.
        SetEquipAddPro(itemSlot);

        // Inventory equipment gets the operate and unfix buttons and no obtain button. The shop
        // variant reverses this.
        if (m_EquipOperateBtn != null)
        {
            m_EquipOperateBtn.gameObject.SetActive(true);
        }
        if (m_EquipUnfixBtn != null)
        {
            m_EquipUnfixBtn.gameObject.SetActive(true);
        }
        if (m_EquipObtainBtn != null)
        {
            m_EquipObtainBtn.gameObject.SetActive(false);
        }
    }

    //商店中装备
    private void PlushEquipWindow(ItemSheet itemSheet, Vector3 pos)
    {
        // Fills the equipment window from a sheet alone. A sheet has no bind state, battle score,
        // enhancement or stars, so those widgets are blanked or hidden. The main properties come
        // from the sheet's GetBestPropertys.
        if (itemSheet == null)
        {
            return;
        }
        HideAllWindow();
        InitPosition(m_EquipWindow, pos);

        // The enchant panel is hidden and the P1 background is set to 370 high, so the property
        // area takes the space that P2 would use.
        if (m_EquipP2 != null)
        {
            m_EquipP2.SetActive(false);
        }
        if (m_EquipMainBg != null)
        {
            m_EquipMainBg.height = 370;
        }
        if (m_EquipBind != null)
        {
            m_EquipBind.text = string.Empty;
        }
        if (m_EquipName != null)
        {
            m_EquipName.text = itemSheet.m_Name;
        }
        if (m_EquipItem != null)
        {
            m_EquipItem.SetSheet(itemSheet, false);
        }
        if (m_EquipScore != null)
        {
            m_EquipScore.text = string.Empty;
        }

        SetEquipSite(itemSheet);
        SetEquipSuit(itemSheet);
        SetEquiplevel(itemSheet);
        if (m_EquipCost != null)
        {
            m_EquipCost.text = StringManager.instance().GetStaticStringVal("EquipPrice");
        }
        if (m_EquipPrice != null)
        {
            m_EquipPrice.text = itemSheet.m_SellingPrice.ToString();
        }
        SetEquipMainPro(itemSheet);
        if (m_EquipUpgrade != null)
        {
            m_EquipUpgrade.text = string.Empty;
        }
        // All stars are hidden because a sheet has no star count.
        for (int i = 0; i < m_EquipStar.Length; ++i)
        {
            if (null == m_EquipStar[i])
            {
                continue;
            }
            m_EquipStar[i].SetActive(false);
        }
        if (m_EquipOperateBtn != null)
        {
            m_EquipOperateBtn.gameObject.SetActive(false);
        }
        if (m_EquipUnfixBtn != null)
        {
            m_EquipUnfixBtn.gameObject.SetActive(false);
        }
        if (m_EquipObtainBtn != null)
        {
            m_EquipObtainBtn.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Prefixes the localized EquipSite caption to the sheet's own show-type text when it has one.
    /// Otherwise it looks up a localized string keyed by the TItemType enum name, for example the
    /// key "Weapon" for a weapon.
    /// </summary>
    private void SetEquipSite(ItemSheet itemSheet)
    {
        if (itemSheet == null || m_EquipSite == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(itemSheet.GetItemShowType()))
        {
            m_EquipSite.text = StringManager.instance().GetStaticStringVal("EquipSite") 
                + StringManager.instance().GetStaticStringVal(itemSheet.m_ItemType.ToString());
        }
        else
        {
            m_EquipSite.text = StringManager.instance().GetStaticStringVal("EquipSite") + itemSheet.GetItemShowType();
        }
    }

    /// <summary>
    /// Shows the role requirement, coloured white when the player qualifies and LackRed when not.
    /// roleChecked starts true, so a sheet with no role list counts as suitable.
    /// </summary>
    private void SetEquipSuit(ItemSheet itemSheet)
    {
        if (itemSheet == null || m_EquipSuit == null)
        {
            return;
        }
        bool roleChecked = true;
        string workType = AppendRoleRequireToolTip(itemSheet, ref roleChecked);
        m_EquipSuit.text = StringManager.instance().GetStaticStringVal("EquipSuit") + workType;
        if (roleChecked)
        {
            m_EquipSuit.color = Color.white;
        }
        else
        {
            m_EquipSuit.color = PkgSetting.LackRed;
        }
    }

    /// <summary>
    /// Shows the minimum level, coloured white when the player's level reaches it and LackRed
    /// otherwise. For example, level 30 against userMinLevel 30 is white, and level 29 is red.
    /// Without a user entity the label keeps its old text and colour.
    /// </summary>
    private void SetEquiplevel(ItemSheet itemSheet)
    {
        if (itemSheet == null || m_EquipLevel == null)
        {
            return;
        }
        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null)
        {
            return;
        }
        m_EquipLevel.text = StringManager.instance().GetStaticStringVal("EquipLevel") + itemSheet.userMinLevel;
        int charLevel = entity.GetLevelValue();
        if (charLevel >= itemSheet.userMinLevel)
        {
            m_EquipLevel.color = Color.white;
        }
        else
        {
            m_EquipLevel.color = PkgSetting.LackRed;
        }
    }


    /// <summary>
    /// Builds the role text and sets roleChecked as a side result. For a null sheet or an empty
    /// role list it returns the localized GemNothing text and leaves roleChecked as the caller
    /// passed it. Otherwise roleChecked becomes true only when the current user entity exists and
    /// its mPlayerRole is in the list.
    /// </summary>
    private string AppendRoleRequireToolTip(ItemSheet sheet, ref bool roleChecked)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append(StringManager.instance().GetStaticStringVal("GemNothing"));
        if (sheet == null)
        {
            return sb.ToString();
        }
        List<ERole> roleList = sheet.GetRolReqList();
        if (roleList == null || roleList.Count == 0)
        {
            return sb.ToString();
        }

        roleChecked = false;
        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity != null && roleList.Contains(entity.mPlayerRole))
        {
            roleChecked = true;
        }


        // The GemNothing placeholder is discarded only once a role list exists. When exactly six
        // roles are listed, the single quanzhiye string replaces the list. Otherwise each
        // localized role name is followed by a space, so two roles give "A B " with a trailing
        // space.
        sb = sb.Remove(0, sb.Length);
        if (roleList.Count == 6)
        {
            sb.Append(StringManager.instance().GetStaticStringVal("quanzhiye"));
        }
        else
        {
            for (int i = 0; i < roleList.Count; i++)
            {
                sb.Append(StringManager.instance().GetStaticStringVal(roleList[i].ToString()));
                sb.Append(" ");
            }
        }
        return sb.ToString();
    }
    /// <summary>
    /// Lays out the slot's main properties in the four rows. For example, PhyMax 120 and PhyMin 80
    /// in mode 1, a property A of 500 in mode 1 and a property B of 250 in mode 3 give row 0
    /// "80-120", row 1 "500", row 2 "2.5%", with row 3 left empty.
    /// </summary>
    private void SetEquipMainPro(GameItemSlot itemSlot)
    {
        if (itemSlot == null)
        {
            return;
        }

        // Null entries are left out of this working copy, so the removals below do not change the
        // slot's own list.
        List<PBProperty> statProList = new List<PBProperty>();
        List<PBProperty> proList = itemSlot.GetEquipMainProList();
        if (proList == null)
        {
            return;
        }
        for (int i = 0; i < proList.Count; ++i)
        {
            if (null == proList[i])
            {
                continue;
            }
            statProList.Add(proList[i]);
        }

        PBProperty phyMaxPro = null;
        PBProperty phyMinPro = null;
        PBProperty magMaxPro = null;
        PBProperty magMinPro = null;
        // Walks backwards so that RemoveAt does not shift entries still to be visited. If a type
        // appears twice, the one nearer the front is seen last and wins. Every matching entry is
        // removed either way, so a max without its min, or a min without its max, is shown in no
        // row.
        for (int i = statProList.Count - 1; i >= 0; --i)
        {
            if (null == statProList[i])
            {
                continue;
            }
            if (statProList[i].funcType == (int)CharPropertyType.CPT_PAPhyAttackMax)
            {
                phyMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].funcType == (int)CharPropertyType.CPT_PAPhyAttackMin)
            {
                phyMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].funcType == (int)CharPropertyType.CPT_PAMagAttackMax)
            {
                magMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].funcType == (int)CharPropertyType.CPT_PAMagAttackMin)
            {
                magMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else
            {
            }
        }

        // addNum counts complete max and min pairs, from 0 to 2. It is also the row offset for the
        // remaining properties.
        int addNum = 0;
        if (phyMaxPro != null && phyMinPro != null)
        {
            addNum++;
        }
        if (magMaxPro != null && magMinPro != null)
        {
            addNum++;
        }

        int curLen = m_EquipMainPro.Length;
        // statLen is the number of rows wanted. The placement loop also caps rows at curLen, so
        // anything past four rows is dropped.
        int statLen = statProList.Count + addNum;
        // Every row is cleared first, so rows from a previous item do not remain when this one has
        // fewer properties.
        for (int i = 0; i < m_EquipMainPro.Length; ++i)
        {
            if (m_EquipMainPro[i] == null)
            {
                continue;
            }
            m_EquipMainPro[i].Clear();
        }

        // With one pair, it takes row 0 whichever kind it is. With two, physical takes row 0 and
        // magic takes row 1. Modes 1 and 2 print the raw min-max. Any other mode prints the raw
        // values with percent signs, so 10 and 20 give "10%-20%".
        switch (addNum)
        {
            case 1:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.funcMode == 1 || phyMaxPro.funcMode == 2)
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.value, phyMaxPro.value));
                    }
                    else
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.value, phyMaxPro.value));
                    }
                }
                else if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.funcMode == 1 || magMaxPro.funcMode == 2)
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.value, magMaxPro.value));
                    }
                    else
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.value, magMaxPro.value));
                    }
                }
                break;
            case 2:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.funcMode == 1 || phyMaxPro.funcMode == 2)
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.value, phyMaxPro.value));
                    }
                    else
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.value, phyMaxPro.value));
                    }
                }
                if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.funcMode == 1 || magMaxPro.funcMode == 2)
                    {
                        m_EquipMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.value, magMaxPro.value));
                    }
                    else
                    {
                        m_EquipMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.value, magMaxPro.value));
                    }
                }
                break;
        }

        // Places remaining property i at row i + addNum and skips it once that row passes the last
        // one, so with two pairs only two more properties fit. Modes 1 and 2 show the raw value.
        // Modes 3 and 4 show value / 100 as a percentage, so 250 shows as "2.5%". Any other mode
        // leaves the row cleared.
        for (int i = 0; i < curLen; ++i)
        {
            if (i >= statLen || i + addNum >= curLen || i >= statProList.Count)
            {
                continue;
            }
            if (statProList[i] == null)
            {
                continue;
            }

            if (statProList[i].funcMode == 1 || statProList[i].funcMode == 2)
            {
                m_EquipMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].funcType),
                    statProList[i].value.ToString());
            }
            else if (statProList[i].funcMode == 3 || statProList[i].funcMode == 4)
            {
                m_EquipMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].funcType),
                    string.Format("{0}%", statProList[i].value / 100f));
            }
        }
    }

    /// <summary>
    /// Same layout as the slot version, but it reads DfnProperty entries from the sheet's
    /// GetBestPropertys. PropertyType gives the kind, ProFuc the display mode and Value the number.
    /// </summary>
    private void SetEquipMainPro(ItemSheet itemSheet)
    {
        if (itemSheet == null)
        {
            return;
        }
        DfnProperty[] arrPro = itemSheet.GetBestPropertys();
        if (arrPro == null)
        {
            return;
        }

        List<DfnProperty> statProList = new List<DfnProperty>();
        for (int i = 0; i < arrPro.Length; ++i)
        {
            if (null == arrPro[i])
            {
                continue;
            }
            statProList.Add(arrPro[i]);
        }

        DfnProperty phyMaxPro = null;
        DfnProperty phyMinPro = null;
        DfnProperty magMaxPro = null;
        DfnProperty magMinPro = null;
        // Walks backwards for the same reason as the slot version: removals must not shift
        // unvisited entries. Unpaired max or min entries are dropped here as well.
        for (int i = statProList.Count - 1; i >= 0; --i)
        {
            if (null == statProList[i])
            {
                continue;
            }
            if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAPhyAttackMax)
            {
                phyMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAPhyAttackMin)
            {
                phyMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAMagAttackMax)
            {
                magMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAMagAttackMin)
            {
                magMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else
            {
            }
        }

        int addNum = 0;
        if (phyMaxPro != null && phyMinPro != null)
        {
            addNum++;
        }
        if (magMaxPro != null && magMinPro != null)
        {
            addNum++;
        }

        // Rows are cleared and refilled exactly as in the slot version, so a shop item never shows
        // rows from a previously viewed slot.
        int curLen = m_EquipMainPro.Length;
        int statLen = statProList.Count + addNum;
        for (int i = 0; i < m_EquipMainPro.Length; ++i)
        {
            if (m_EquipMainPro[i] == null)
            {
                continue;
            }
            m_EquipMainPro[i].Clear();
        }

        switch (addNum)
        {
            case 1:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.ProFuc == 1 || phyMaxPro.ProFuc == 2)
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.Value, phyMaxPro.Value));
                    }
                    else
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.Value, phyMaxPro.Value));
                    }
                }
                else if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.ProFuc == 1 || magMaxPro.ProFuc == 2)
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.Value, magMaxPro.Value));
                    }
                    else
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.Value, magMaxPro.Value));
                    }
                }
                break;
            case 2:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.ProFuc == 1 || phyMaxPro.ProFuc == 2)
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.Value, phyMaxPro.Value));
                    }
                    else
                    {
                        m_EquipMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.Value, phyMaxPro.Value));
                    }
                }
                if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.ProFuc == 1 || magMaxPro.ProFuc == 2)
                    {
                        m_EquipMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.Value, magMaxPro.Value));
                    }
                    else
                    {
                        m_EquipMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.Value, magMaxPro.Value));
                    }
                }
                break;
        }

        // Remaining properties start at row addNum. ProFuc 3 and 4 divide Value by 100, so a Value
        // of 75 shows as "0.75%".
        for (int i = 0; i < curLen; ++i)
        {
            if (i >= statLen || i + addNum >= curLen || i >= statProList.Count)
            {
                continue;
            }
            if (statProList[i] == null)
            {
                continue;
            }

            if (statProList[i].ProFuc == 1 || statProList[i].ProFuc == 2)
            {
                m_EquipMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].PropertyType),
                    statProList[i].Value.ToString());
            }
            else if (statProList[i].ProFuc == 3 || statProList[i].ProFuc == 4)
            {
                m_EquipMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].PropertyType),
                    string.Format("{0}%", statProList[i].Value / 100f));
            }
        }
    }

    /// <summary>
    /// Clears the label first, so a slot without ball data shows nothing rather than the previous
    /// item's bonus.
    /// </summary>
    private void SetEquipUpgrade(GameItemSlot itemSlot)
    {
        if (m_EquipUpgrade == null)
        {
            return;
        }
        m_EquipUpgrade.text = string.Empty;
        if (itemSlot == null)
        {
            return;
        }
        List<PBMsgVitBall> ballList = itemSlot.GetEquipBallList();
        if (ballList == null)
        {
            return;
        }
        int levelValue = 0;
        // Sums value over balls whose state is 0 or 104 and skips the rest. For example, two
        // counted balls of 5 and 3 give "(<Vitalize text>+8%)". An empty list gives "+0%".
        for (int i = 0; i < ballList.Count; ++i)
        {
            if (null == ballList[i])
            {
                continue;
            }
            if (ballList[i].state != 0 && ballList[i].state != 104)
            {
                continue;
            }
			
            levelValue += ballList[i].value;
        }

        m_EquipUpgrade.text = string.Format("({0}+{1}%)", StringManager.instance().GetStaticStringVal("Vitalize"), levelValue);
    }

    /// <summary>
    /// Rebuilds the enchant list for the slot. When the slot returns no list, the previous rows and
    /// count label are left in place.
    /// </summary>
    private void SetEquipAddPro(GameItemSlot itemSlot)
    {
        if (m_EquipAddProList == null)
        {
            return;
        }
        if (itemSlot == null || itemSlot.GetSheet() == null)
        {
            return;
        }
        List<PBProperty> addList = itemSlot.GetEquipAddProList();
        if (addList == null)
        {
            return;
        }
        if (m_EquipAddProNum != null)
        {
            // The count shown is addList.Count, which includes null entries that get no row below.
            m_EquipAddProNum.text = string.Format(StringManager.instance().GetStaticStringVal("EquipAddProNum"), addList.Count);
        }
        m_EquipAddProList.Clear();
        for (int i = 0; i < addList.Count; ++i )
        {
            if (addList[i] == null)
            {
                continue;
            }
            CEquipAddProItem mAddProItem = m_EquipAddProList.AddElmToList<CEquipAddProItem>();
            if (mAddProItem == null)
            {
                continue;
            }
            // Each row gets the property, the sheet's ItemClass and its index in the original
            // list.
            mAddProItem.SetInfo(addList[i], itemSlot.GetSheet().ItemClass, i);
        }
        // The list is scrolled back to the top after rebuilding, so a long previous list does not
        // leave the view scrolled down.
        m_EquipAddProList.Move2Top();
    }
    #endregion

    #region 道具界面初始化
    //背包中道具    
    private void PlushObjectWindow(GameItemSlot itemSlot, Vector3 pos)
    {
        // Fills the item window from a live slot. Runes show P2 and P3, with rune properties from
        // GetRuneStaProList. Other items show P1 with the description, and CommonTipsManager sets
        // the fill and use buttons.
        if (itemSlot == null)
        {
            return;
        }
        HideAllWindow();
        InitPosition(m_ObjectWindow, pos);

        // The sheet is not null-checked here. PlushInvLocation has already returned for a slot
        // without a sheet before choosing this window.
        ItemSheet sheet = itemSlot.GetSheet();
        if (m_ObjectBind != null)
        {
            m_ObjectBind.text = string.Empty;
        }
        if (m_ObjectName != null)
        {
            m_ObjectName.text = sheet.m_Name;
        }
        if (m_ObjectItem != null)
        {
            m_ObjectItem.SetSheet(sheet, false);
        }
        SetObjectlevel(sheet);
        if (m_ObjectPrice != null)
        {
            m_ObjectPrice.text = StringManager.instance().GetStaticStringVal("ObjectPrice");
        }
        if (m_ObjectCost != null)
        {
            m_ObjectCost.text = sheet.m_SellingPrice.ToString();
        }
        if (m_ObjectObtainBtnName != null)
        {
            // The obtain sprite is reset on every fill because the gem-fill path of the sheet
            // variant replaces it.
            m_ObjectObtainBtnName.spriteName = "huoquzi";
        }

        if (sheet.m_ItemType == Common.TItemType.Rune)
        {
            if (m_ObjectP1 != null)
            {
                m_ObjectP1.SetActive(false);
            }
            if (m_ObjectP2 != null)
            {
                m_ObjectP2.SetActive(true);
            }
            if (m_ObjectP3 != null)
            {
                m_ObjectP3.SetActive(true);
            }
            if (m_ObjectDesc3 != null)
            {
                m_ObjectDesc3.text = sheet.itemDescription;
            }
            SetObjectMainPro(itemSlot.GetRuneStaProList());
        }
        else
        {
            // For non-rune inventory items, the fill and use button state is handed to
            // CommonTipsManager together with the sprite to change.
            T3GameClient.Singleton<CommonTipsManager>.GetInstance().SetTipsButtonState(sheet, m_ObjectFillBtn, m_ObjectUseBtn, m_ObjectFillBtnName);

            if (m_ObjectP1 != null)
            {
                m_ObjectP1.SetActive(true);
            }
            if (m_ObjectP2 != null)
            {
                m_ObjectP2.SetActive(false);
            }
            if (m_ObjectP3 != null)
            {
                m_ObjectP3.SetActive(false);
            }
            if (m_ObjectDesc1 != null)
            {
                m_ObjectDesc1.text = sheet.itemDescription;
            }

        }
    }

    //商店中道具
    private void PlushObjectWindow(ItemSheet itemSheet, Vector3 pos)
    {
        // Sheet-only counterpart, used for shop items and gem filling. For runes, the rows come
        // from the sheet's best properties rather than a slot's rune list.
        if (itemSheet == null)
        {
            return;
        }
        HideAllWindow();
        InitPosition(m_ObjectWindow, pos);

        if (m_ObjectBind != null)
        {
            m_ObjectBind.text = string.Empty;
        }
        if (m_ObjectName != null)
        {
            m_ObjectName.text = itemSheet.m_Name;
        }
        if (m_ObjectItem != null)
        {
            m_ObjectItem.SetSheet(itemSheet, false);
        }
        SetObjectlevel(itemSheet);
        if (m_ObjectPrice != null)
        {
            m_ObjectPrice.text = StringManager.instance().GetStaticStringVal("ObjectPrice");
        }
        if (m_ObjectCost != null)
        {
            m_ObjectCost.text = itemSheet.m_SellingPrice.ToString();
        }
        if (m_ObjectObtainBtnName != null)
        {
            m_ObjectObtainBtnName.spriteName = "huoquzi";
        }

        if (itemSheet.m_ItemType == Common.TItemType.Rune)
        {
            if (m_ObjectP1 != null)
            {
                m_ObjectP1.SetActive(false);
            }
            if (m_ObjectP2 != null)
            {
                m_ObjectP2.SetActive(true);
            }
            if (m_ObjectP3 != null)
            {
                m_ObjectP3.SetActive(true);
            }
            if (m_ObjectDesc3 != null)
            {
                m_ObjectDesc3.text = itemSheet.itemDescription;
            }
            SetObjectMainPro(itemSheet);
        }
        else
        {
            if (m_ObjectP1 != null)
            {
                m_ObjectP1.SetActive(true);
            }
            if (m_ObjectP2 != null)
            {
                m_ObjectP2.SetActive(false);
            }
            if (m_ObjectP3 != null)
            {
                m_ObjectP3.SetActive(false);
            }
            if (m_ObjectDesc1 != null)
            {
                m_ObjectDesc1.text = itemSheet.itemDescription;
            }

            // For non-rune sheets, the buttons depend on the request type, so a missing request
            // leaves them in whatever state they already had.
            if (m_CommonTipsData == null)
            {
                return;
            }
            // A shop item hides both fill and use. ECTDT_FillGem shows the fill button with
            // another caption sprite, hides use, and also replaces the obtain sprite, which the
            // next fill resets.
            if (m_CommonTipsData.m_Type == ECommonTipsDataType.ECTDT_ItemSheet)
            {
                if (m_ObjectFillBtn != null)
                {
                    m_ObjectFillBtn.gameObject.SetActive(false);
                }
                if (m_ObjectUseBtn != null)
                {
                    m_ObjectUseBtn.gameObject.SetActive(false);
                }
            }
            else if (m_CommonTipsData.m_Type == ECommonTipsDataType.ECTDT_FillGem)
            {
                if (m_ObjectFillBtn != null)
                {
                    m_ObjectFillBtn.gameObject.SetActive(true);
                }
                if (m_ObjectFillBtnName != null)
                {
                    m_ObjectFillBtnName.spriteName = "zhaixiazi";
                }
                if (m_ObjectUseBtn != null)
                {
                    m_ObjectUseBtn.gameObject.SetActive(false);
                }
                if (m_ObjectObtainBtnName != null)
                {
                    m_ObjectObtainBtnName.spriteName = "hechengzi";
                }
            }
        }
    }

    /// <summary>
    /// Same rule as SetEquiplevel, for the item window. A sheet needing level 30 with a level 25
    /// player turns the label LackRed.
    /// </summary>
    private void SetObjectlevel(ItemSheet itemSheet)
    {
        if (itemSheet == null || m_ObjectLevel == null)
        {
            return;
        }
        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null)
        {
            return;
        }
        m_ObjectLevel.text = StringManager.instance().GetStaticStringVal("EquipLevel") + itemSheet.userMinLevel;
        int charLevel = entity.GetLevelValue();
        if (charLevel >= itemSheet.userMinLevel)
        {
            m_ObjectLevel.color = Color.white;
        }
        else
        {
            m_ObjectLevel.color = PkgSetting.LackRed;
        }
    }

    /// <summary>
    /// Rune rows from a live slot, laid out as SetEquipMainPro does but written into
    /// m_ObjectMainPro. Combined attack ranges come first, then the rest at an offset of addNum, up
    /// to four rows.
    /// </summary>
    private void SetObjectMainPro(List<PBProperty> list)
    {
        if (list == null)
        {
            return;
        }

        List<PBProperty> statProList = new List<PBProperty>();
        for (int i = 0; i < list.Count; ++i)
        {
            if (null == list[i])
            {
                continue;
            }
            statProList.Add(list[i]);
        }

        PBProperty phyMaxPro = null;
        PBProperty phyMinPro = null;
        PBProperty magMaxPro = null;
        PBProperty magMinPro = null;
        // Backwards walk so that removals keep unvisited indexes valid. Entries nearer the front
        // win on duplicates.
        for (int i = statProList.Count - 1; i >= 0; --i)
        {
            if (null == statProList[i])
            {
                continue;
            }
            if (statProList[i].funcType == (int)CharPropertyType.CPT_PAPhyAttackMax)
            {
                phyMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].funcType == (int)CharPropertyType.CPT_PAPhyAttackMin)
            {
                phyMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].funcType == (int)CharPropertyType.CPT_PAMagAttackMax)
            {
                magMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].funcType == (int)CharPropertyType.CPT_PAMagAttackMin)
            {
                magMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else
            {
            }
        }

        int addNum = 0;
        if (phyMaxPro != null && phyMinPro != null)
        {
            addNum++;
        }
        if (magMaxPro != null && magMinPro != null)
        {
            addNum++;
        }

        int curLen = m_ObjectMainPro.Length;
        int statLen = statProList.Count + addNum;
        for (int i = 0; i < m_ObjectMainPro.Length; ++i)
        {
            if (m_ObjectMainPro[i] == null)
            {
                continue;
            }
            m_ObjectMainPro[i].Clear();
        }

        switch (addNum)
        {
            case 1:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.funcMode == 1 || phyMaxPro.funcMode == 2)
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.value, phyMaxPro.value));
                    }
                    else
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.value, phyMaxPro.value));
                    }
                }
                else if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.funcMode == 1 || magMaxPro.funcMode == 2)
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.value, magMaxPro.value));
                    }
                    else
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.value, magMaxPro.value));
                    }
                }
                break;
            case 2:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.funcMode == 1 || phyMaxPro.funcMode == 2)
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.value, phyMaxPro.value));
                    }
                    else
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.value, phyMaxPro.value));
                    }
                }
                if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.funcMode == 1 || magMaxPro.funcMode == 2)
                    {
                        m_ObjectMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.value, magMaxPro.value));
                    }
                    else
                    {
                        m_ObjectMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.value, magMaxPro.value));
                    }
                }
                break;
        }

        // For example, with no attack pairs and five remaining properties, rows 0 to 3 take the
        // first four and the fifth is dropped.
        for (int i = 0; i < curLen; ++i)
        {
            if (i >= statLen || i + addNum >= curLen || i >= statProList.Count)
            {
                continue;
            }
            if (statProList[i] == null)
            {
                continue;
            }

            if (statProList[i].funcMode == 1 || statProList[i].funcMode == 2)
            {
                m_ObjectMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].funcType),
                    statProList[i].value.ToString());
            }
            else if (statProList[i].funcMode == 3 || statProList[i].funcMode == 4)
            {
                m_ObjectMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].funcType),
                    string.Format("{0}%", statProList[i].value / 100f));
            }
        }
    }

    /// <summary>
    /// Sheet counterpart of the rune rows, reading DfnProperty from GetBestPropertys with the same
    /// layout and display modes.
    /// </summary>
    private void SetObjectMainPro(ItemSheet itemSheet)
    {
        if (itemSheet == null)
        {
            return;
        }
        DfnProperty[] arrPro = itemSheet.GetBestPropertys();
        if (arrPro == null)
        {
            return;
        }

        List<DfnProperty> statProList = new List<DfnProperty>();
        for (int i = 0; i < arrPro.Length; ++i)
        {
            if (null == arrPro[i])
            {
                continue;
            }
            statProList.Add(arrPro[i]);
        }

        DfnProperty phyMaxPro = null;
        DfnProperty phyMinPro = null;
        DfnProperty magMaxPro = null;
        DfnProperty magMinPro = null;
        // Backwards walk for the same reason as the other three layout methods.
        for (int i = statProList.Count  -1; i >= 0; --i)
        {
            if (null == statProList[i])
            {
                continue;
            }
            if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAPhyAttackMax)
            {
                phyMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAPhyAttackMin)
            {
                phyMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAMagAttackMax)
            {
                magMaxPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else if (statProList[i].PropertyType == (uint)CharPropertyType.CPT_PAMagAttackMin)
            {
                magMinPro = statProList[i];
                statProList.RemoveAt(i);
            }
            else
            {
            }
        }

        int addNum = 0;
        if (phyMaxPro != null && phyMinPro != null)
        {
            addNum++;
        }
        if (magMaxPro != null && magMinPro != null)
        {
            addNum++;
        }

        int curLen = m_ObjectMainPro.Length;
        int statLen = statProList.Count + addNum;
        for (int i = 0; i < m_ObjectMainPro.Length; ++i)
        {
            if (m_ObjectMainPro[i] == null)
            {
                continue;
            }
            m_ObjectMainPro[i].Clear();
        }

        switch (addNum)
        {
            case 1:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.ProFuc == 1 || phyMaxPro.ProFuc == 2)
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.Value, phyMaxPro.Value));
                    }
                    else
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.Value, phyMaxPro.Value));
                    }
                }
                else if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.ProFuc == 1 || magMaxPro.ProFuc == 2)
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.Value, magMaxPro.Value));
                    }
                    else
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.Value, magMaxPro.Value));
                    }
                }
                break;
            case 2:
                if (phyMaxPro != null && phyMinPro != null)
                {
                    if (phyMaxPro.ProFuc == 1 || phyMaxPro.ProFuc == 2)
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}-{1}", phyMinPro.Value, phyMaxPro.Value));
                    }
                    else
                    {
                        m_ObjectMainPro[0].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                            string.Format("{0}%-{1}%", phyMinPro.Value, phyMaxPro.Value));
                    }
                }
                if (magMaxPro != null && magMinPro != null)
                {
                    if (magMaxPro.ProFuc == 1 || magMaxPro.ProFuc == 2)
                    {
                        m_ObjectMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}-{1}", magMinPro.Value, magMaxPro.Value));
                    }
                    else
                    {
                        m_ObjectMainPro[1].SetInfo(PropertyManager.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                            string.Format("{0}%-{1}%", magMinPro.Value, magMaxPro.Value));
                    }
                }
                break;
        }

        // As in the equipment version, ProFuc 3 and 4 divide by 100, while 1 and 2 show Value
        // unchanged.
        for (int i = 0; i < curLen; ++i)
        {
            if (i >= statLen || i + addNum >= curLen || i >= statProList.Count)
            {
                continue;
            }
            if (statProList[i] == null)
            {
                continue;
            }

            if (statProList[i].ProFuc == 1 || statProList[i].ProFuc == 2)
            {
                m_ObjectMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].PropertyType),
                    statProList[i].Value.ToString());
            }
            else if (statProList[i].ProFuc == 3 || statProList[i].ProFuc == 4)
            {
                m_ObjectMainPro[i + addNum].SetInfo(PropertyManager.GetInstance().GetPropertyName((CharPropertyType)statProList[i].PropertyType),
                    string.Format("{0}%", statProList[i].Value / 100f));
            }
        }
    }
    #endregion

    #region 获取物品途径
    /// <summary>
    /// Shows the obtain list in place of the current window, positioned by the request's m_Pos, so
    /// m_CommonTipsData must be set. The window is made visible before the arguments are checked.
    /// With fewer than two arguments, or no list widget, it shows whatever rows it had before.
    /// </summary>
    private void PlushObtainWindow(List<string> args)
    {
        HideAllWindow();
        InitPosition(m_ObtainWindow, m_CommonTipsData.m_Pos);

        if (args == null || args.Count < 2)
        {
            return;
        }

        // Only args[0] is used. It is split on ';' and each part becomes one CObtainItem row, so
        // "a;b;c" gives three rows. An empty string clears the list and adds none.
        string strGet = args[0];
        if (m_ObtainList == null)
        {
            return;
        }
        m_ObtainList.Clear();
        if (!string.IsNullOrEmpty(strGet))
        {
            string[] arrGet = strGet.Split(';');
            for (int i = 0; i < arrGet.Length; ++i )
            {
                CObtainItem mObtain = m_ObtainList.AddElmToList<CObtainItem>();
                if (mObtain != null)
                {
                    mObtain.DataInit(arrGet[i]);
                }
            }
        }
        m_ObtainList.Move2Top();
    }

    #endregion

    #region 寵物界面初始化

    /// <summary>
    /// Fills the pet window from a live pet record. The maximum values and special skills come from
    /// the PetSheet found by sheet_id. HideAllWindow and InitPosition run before the sheet lookup,
    /// so an unknown sheet_id shows the window with the previous contents.
    /// </summary>
    private void PlushPetWindow(PBPetInfo petInfo, Vector3 pos)
    {
        if (petInfo == null)
        {
            return;
        }
        HideAllWindow();
        InitPosition(m_PetWindow, pos);

        PetSheet sheet = SheetManager.GetInstance().GetSheetByID(petInfo.sheet_id) as PetSheet;
        if (sheet == null)
        {
            return;
        }

        if (m_PetName != null)
        {
            m_PetName.text = petInfo.name;
        }
        if (m_PetBind != null)
        {
            m_PetBind.text = string.Empty;
        }
        if (mSprIcon != null)
        {
            mSprIcon.SetIcon(sheet.mHalfAtals, sheet.mHalfIcon, DefaultIconType.DIT_Item);
        }
        if (m_PetScore != null)
        {
            // The score caption uses the GuildPower string key with battle_score appended. The
            // sheet variant blanks this label.
            m_PetScore.text = StringManager.instance().GetStaticStringVal("GuildPower") + petInfo.battle_score;
        }
        if (m_PetType != null)
        {
            m_PetType.text = StringManager.instance().GetStaticStringVal("PetType") + PetManager.GetInstance().GetPetType(sheet.mProfessionID);
        }
        if (m_PetClass != null)
        {
            m_PetClass.text = StringManager.instance().GetStaticStringVal("PetClass");
        }
        if (m_PetLevel != null)
        {
            m_PetLevel.text = StringManager.instance().GetStaticStringVal("PetLevel") + petInfo.level;
        }
        if (m_PetCost != null)
        {
            m_PetCost.text = StringManager.instance().GetStaticStringVal("PetLife") + petInfo.life;
        }
        if (m_PetLife != null)
        {
            m_PetLife.text = string.Empty;
        }

        // Each bar is filled only when the growth list has that index, so a short list leaves the
        // later bars untouched. The index-to-bar mapping matches the one in the sheet variant.
        if (0 < petInfo.grow_pro.property.Count)
        {
            SetPetProBar(m_PetConBar, m_PetConValue, petInfo.grow_pro.property[0], 0, petInfo.sheet_id);
        }
        if (2 < petInfo.grow_pro.property.Count)
        {
            SetPetProBar(m_PetStrBar, m_PetStrValue, petInfo.grow_pro.property[2], 2, petInfo.sheet_id);
        }
        if (3 < petInfo.grow_pro.property.Count)
        {
            SetPetProBar(m_PetWisBar, m_PetWisValue, petInfo.grow_pro.property[3], 3, petInfo.sheet_id);
        }
        if (4 < petInfo.grow_pro.property.Count)
        {
            SetPetProBar(m_PetStaBar, m_PetStaValue, petInfo.grow_pro.property[4], 4, petInfo.sheet_id);
        }
        if (1 < petInfo.grow_pro.property.Count)
        {
            SetPetProBar(m_PetSprBar, m_PetSprValue, petInfo.grow_pro.property[1], 1, petInfo.sheet_id);
        }

        // Skill slots are cleared first, so a pet with fewer skills than the last one leaves no
        // stale icons.
        for (int i = 0; i < m_PetSkillItem.Length; ++i )
        {
            if (m_PetSkillItem[i] == null)
            {
                continue;
            }
            m_PetSkillItem[i].Clear();
        }

        // Skill ids are flattened across all groups in skill_list, in order, skipping null groups
        // and null entries. Slot i then shows the i-th id, and only as many ids as there are slots
        // are shown.
        List<int> petSkillList = new List<int>();
        for (int i = 0; i < petInfo.skill_list.Count; ++i )
        {
            if (petInfo.skill_list[i] == null)
            {
                continue;
            }
            for (int j = 0; j < petInfo.skill_list[i].skill.Count; ++j )
            {
                if (petInfo.skill_list[i].skill[j] == null)
                {
                    continue;
                }
                petSkillList.Add(petInfo.skill_list[i].skill[j].skill_secial_id);
            }
        }

        for (int i = 0; i < petSkillList.Count; ++i )
        {
            if (i >= m_PetSkillItem.Length || m_PetSkillItem[i] == null)
            {
                continue;
            }
            // Ids equal to the sheet's SpSkill1 or SpSkill2 are passed true to SetSkill, the same
            // flag the sheet variant gives both of its slots.
            if (petSkillList[i] == sheet.SpSkill1 || petSkillList[i] == sheet.SpSkill2)
            {
                m_PetSkillItem[i].SetSkill(petSkillList[i], true);
            }
            else
            {
                m_PetSkillItem[i].SetSkill(petSkillList[i], false);
            }
        }
    }

    /// <summary>
    /// Fills the pet window from the sheet alone. The name comes from mShowName, the score is
    /// blank, the level is a fixed localized text, the life is mLifeTime, and each bar shows its
    /// sheet minimum against its maximum.
    /// </summary>
    private void PlushPetWindow(PetSheet ptemSheet, Vector3 pos)
    {
        if (ptemSheet == null)
        {
            return;
        }
        HideAllWindow();
        InitPosition(m_PetWindow, pos);


        if (m_PetName != null)
        {
            m_PetName.text = ptemSheet.mShowName;
        }
        if (m_PetBind != null)
        {
            m_PetBind.text = string.Empty;
        }
        if (m_PetScore != null)
        {
            m_PetScore.text = string.Empty;
        }
        if (mSprIcon != null)
        {
            mSprIcon.SetIcon(ptemSheet.mHalfAtals, ptemSheet.mHalfIcon, DefaultIconType.DIT_Item);
        }
        if (m_PetType != null)
        {
            m_PetType.text = StringManager.instance().GetStaticStringVal("PetType") + PetManager.GetInstance().GetPetType(ptemSheet.mProfessionID);
        }
        if (m_PetClass != null)
        {
            m_PetClass.text = StringManager.instance().GetStaticStringVal("PetClass");
        }
        if (m_PetLevel != null)
        {
            m_PetLevel.text = StringManager.instance().GetStaticStringVal("PetLevel") + StringManager.instance().GetStaticStringVal("PetLevelValue");
        }
        if (m_PetCost != null)
        {
            m_PetCost.text = StringManager.instance().GetStaticStringVal("PetLife") + ptemSheet.mLifeTime;
        }
        if (m_PetLife != null)
        {
            m_PetLife.text = string.Empty;
        }
        // The same index-to-bar mapping as the live-record variant: 0 is Con, 2 is Str, 3 is Wis,
        // 4 is Sta and 1 is Spr.
        SetPetBaseProBar(m_PetConBar, m_PetConValue, 0, ptemSheet);
        SetPetBaseProBar(m_PetStrBar, m_PetStrValue, 2, ptemSheet);
        SetPetBaseProBar(m_PetWisBar, m_PetWisValue, 3, ptemSheet);
        SetPetBaseProBar(m_PetStaBar, m_PetStaValue, 4, ptemSheet);
        SetPetBaseProBar(m_PetSprBar, m_PetSprValue, 1, ptemSheet);

        for (int i = 0; i < m_PetSkillItem.Length; ++i)
        {
            if (m_PetSkillItem[i] == null)
            {
                continue;
            }
            m_PetSkillItem[i].Clear();
        }
        // Only the two special skills are shown, in slots 0 and 1, both flagged true. Slots 2 to 9
        // stay cleared.
        int skillId = 0;
        skillId = ptemSheet.SpSkill1;
        if (m_PetSkillItem[0] != null)
        {
            m_PetSkillItem[0].SetSkill(skillId, true);
        }
        skillId = ptemSheet.SpSkill2;
        if (m_PetSkillItem[1] != null)
        {
            m_PetSkillItem[1].SetSkill(skillId, true);
        }
    }

    /// <summary>
    /// Takes the maximum from the first BaseProperty whose GrowType equals index. It shows
    /// baseValue against that maximum both as the bar fraction and as a "value/max" label: 30 with
    /// GrowMax 120 gives 0.25 and "30/120". The sheet is looked up again by id on every call.
    /// </summary>
    private void SetPetProBar(UISlider bar, UILabel barValue, int baseValue, int index, uint sheet_id)
    {
        if (bar == null || barValue == null)
        {
            return;
        }
        PetSheet sheet = SheetManager.GetInstance().GetSheetByID(sheet_id) as PetSheet;
        if (sheet == null || sheet.BaseProperty == null)
        {
            return;
        }
        int max = 0;
        for (int i = 0; i < sheet.BaseProperty.Length; ++i)
        {
            if (sheet.BaseProperty[i] == null)
            {
                continue;
            }
            if (index == sheet.BaseProperty[i].GrowType)
            {
                max = sheet.BaseProperty[i].GrowMax;
                break;
            }
        }
        float progressValue = (float)baseValue / max;
        bar.value = progressValue;
        barValue.text = string.Format("{0}/{1}", baseValue, max);
    }

    /// <summary>
    /// Like SetPetProBar, but shows the sheet's GrowMin against GrowMax. GrowMin 20 with GrowMax 80
    /// gives a bar at 0.25 and the label "20/80".
    /// </summary>
    private void SetPetBaseProBar(UISlider bar, UILabel barValue, int index, PetSheet sheet)
    {
        if (bar == null || barValue == null)
        {
            return;
        }
        if (sheet == null || sheet.BaseProperty == null)
        {
            return;
        }
        int max = 0;
        int min = 0;
        for (int i = 0; i < sheet.BaseProperty.Length; ++i)
        {
            if (sheet.BaseProperty[i] == null)
            {
                continue;
            }
            if (index == sheet.BaseProperty[i].GrowType)
            {
                max = sheet.BaseProperty[i].GrowMax;
                min = sheet.BaseProperty[i].GrowMin;
                break;
            }
        }
        float progressValue = (float)min / max;
        bar.value = progressValue;
        barValue.text = string.Format("{0}/{1}", min, max);
    }
    #endregion

    /// <summary>
    /// Deactivates all four windows. Every fill path calls this before InitPosition, so at most one
    /// window is active afterwards.
    /// </summary>
    private void HideAllWindow()
    {
        if (m_EquipWindow != null)
        {
            m_EquipWindow.SetActive(false);
        }
        if (m_ObjectWindow != null)
        {
            m_ObjectWindow.SetActive(false);
        }
        if (m_ObtainWindow != null)
        {
            m_ObtainWindow.SetActive(false);
        }
        if (m_PetWindow != null)
        {
            m_PetWindow.SetActive(false);
        }
    }

    /// <summary>
    /// Activates the window and places it 260 units left or right, on the half opposite pos.x. Only
    /// pos.x is compared; y and z are ignored.
    /// </summary>
    private void InitPosition(GameObject window, Vector3 pos)
    {
        if (window == null)
        {
            return;
        }

        window.SetActive(true);
        // A zero pos puts the window at +260.
        if (pos == Vector3.zero)
        {
            window.transform.localPosition = new Vector3(260f, 0f, 0f);
            return;
        }

        // Half the screen width uses integer division. On a 1280-wide screen, x 700 exceeds 640
        // and gives -260, while x 640 gives +260.
        if (pos.x > Screen.width / 2)
        {
            window.transform.localPosition = new Vector3(-260f, 0f, 0f);
        }
        else
        {
            window.transform.localPosition = new Vector3(260f, 0f, 0f);
        }
    }

    /// <summary>
    /// All close buttons, including the panel-wide one, close through the rollback path under the
    /// common_tips_panel name.
    /// </summary>
    private void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
    }

    /// <summary>
    /// The equipment share button is hidden by Awake. This handler only shows the SERVICE_NOT_OPEN
    /// message.
    /// </summary>
    private void OnClickEquipShareBtn()
    {
        MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }

    /// <summary>
    /// Returns without closing when there is no request or no m_InvLoc. Otherwise it closes the
    /// tips first, then opens equip_background_panel with EOT_Upgrade for an item in the equipment
    /// inventory or EOT_Resolve for one in the bag. Any other inventory type only closes the tips.
    /// </summary>
    private void OnClickEquipOperatBtn()
    {
        if (m_CommonTipsData == null)
        {
            return;
        }

        INVENTORY.TInvLocation invLoc = m_CommonTipsData.m_InvLoc;
        if (invLoc == null)
        {
            return;
        }
        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");

        if (invLoc.InvType == INVENTORY.TInventory.enEquipment)
        {
            GameUIManager.instance.ShowWindow("equip_background_panel", true, EquipOperateType.EOT_Upgrade);
        }
        else if (invLoc.InvType == INVENTORY.TInventory.enBag)
        {
            GameUIManager.instance.ShowWindow("equip_background_panel", true, EquipOperateType.EOT_Resolve);
        }
    }

    /// <summary>
    /// Requests unequip by slot number for a worn item, or equip by slot number for a bag item, and
    /// then closes the tips. Any other inventory type only closes.
    /// </summary>
    private  void OnClickEquipUnfixBtn()
    {
        if (m_CommonTipsData == null)
        {
            return;
        }

        INVENTORY.TInvLocation invLoc = m_CommonTipsData.m_InvLoc;
        if (invLoc == null)
        {
            return;
        }

        if (invLoc.InvType == INVENTORY.TInventory.enEquipment)
        {
            PlayerInvManager.GetInstance().RequireUnEquipItem(invLoc.Slot);
        }
        else if (invLoc.InvType == INVENTORY.TInventory.enBag)
        {
            PlayerInvManager.GetInstance().RequireEquipItem(invLoc.Slot);
        }

        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
    }

    /// <summary>
    /// Finds the item sheet whose obtain route should be shown: the slot's sheet for inventory
    /// items, the request's sheet for shop items, and the sheet named by mPetLootSrc for pets,
    /// whether from a live record or a pet sheet. ECTDT_FillGem and all other types do nothing.
    /// </summary>
    private void OnClicObtainBtn()
    {
        if (m_CommonTipsData == null)
        {
            return;
        }

        switch (m_CommonTipsData.m_Type)
        {
            case ECommonTipsDataType.ECTDT_InvLoc:
                GameItemSlot itemSlot1 = PlayerInvManager.GetInstance().GetItem(m_CommonTipsData.m_InvLoc);
                if (itemSlot1 == null)
                {
                    return;
                }
                ItemSheet itemSheet1 = itemSlot1.GetSheet();
                if (itemSheet1 == null)
                {
                    return;
                }

                Go2ItemGuide(itemSheet1);
                break;
            case ECommonTipsDataType.ECTDT_ItemSheet:
                Go2ItemGuide(m_CommonTipsData.m_ItemSheet);
                break;
            case ECommonTipsDataType.ECTDT_Pet:
                // A live pet record is resolved to its PetSheet through sheet_id first, because
                // the loot source is stored on the sheet.
                PetSheet petSheet = SheetManager.GetInstance().GetSheetByID(m_CommonTipsData.m_PBPetInfo.sheet_id) as PetSheet;
                if (petSheet == null)
                {
                    return;
                }
                ItemSheet itemSheet = SheetManager.GetInstance().GetItemSheet(petSheet.mPetLootSrc);
                if (itemSheet == null)
                {
                    return;
                }
                Go2ItemGuide(itemSheet);
                break;
            case ECommonTipsDataType.ECTDT_PetSheet:
                ItemSheet itemSheet2 = SheetManager.GetInstance().GetItemSheet(m_CommonTipsData.m_PetSheet.mPetLootSrc);
                if (itemSheet2 == null)
                {
                    return;
                }
                Go2ItemGuide(itemSheet2);
                break;
            case ECommonTipsDataType.ECTDT_FillGem:
            default:
                break;
        }
    }

    /// <summary>
    /// An inventory request opens jewel_panel. A gem-fill request queues a GEGemClick event
    /// instead. Either way the tips close afterwards, and other request types only close.
    /// </summary>
    private void OnClicFillBtn()
    {
        if (m_CommonTipsData == null)
        {
            return;
        }

        if (m_CommonTipsData.m_Type == ECommonTipsDataType.ECTDT_InvLoc)
        {
            GameUIManager.instance.ShowWindow("jewel_panel");
        }
        else if (m_CommonTipsData.m_Type == ECommonTipsDataType.ECTDT_FillGem)
        {
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEGemClick);
        }

        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
    }

    /// <summary>
    /// The use action is handed to CommonTipsManager with the whole request, and then the tips
    /// close.
    /// </summary>
    private void OnClicUseBtn()
    {
        if (m_CommonTipsData == null)
        {
            return;
        }

        CommonTipsManager.GetInstance().InvLocItemUseEvent(m_CommonTipsData);
        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
    }

    //物品獲取途徑接口
    public bool Go2ItemGuide(ItemSheet itemSheet)
    {
        // Routes by the sheet's GotoType. 0 enters the dungeon named in OriginPlace, 1 opens the
        // obtain list built from OriginPlace, and every other value, 2 and 3 included, shows the
        // NO_HAVE_WAY message. It returns false only for a null sheet, so true does not mean that
        // a route was found.
        if (itemSheet == null)
        {
            return false;
        }
        switch (itemSheet.GotoType)
        {
            case 0:
                {
                    Go2Dungeon(itemSheet);
                }
                break;
            case 1:
                {
                    Go2MaterialGuide(itemSheet);
                }
                break;
            case 2:
                {
                    DefaultItemTips(itemSheet);
                }
                break;
            case 3:
                {
                    DefaultItemTips(itemSheet);
                }
                break;
            default:
                {
                    DefaultItemTips(itemSheet);
                }
                break;
        }
        return true;
    }

    //物品快捷方式界面挑转
    private void Go2MaterialGuide(ItemSheet sheet)
    {
        // Passes OriginPlace and the sheet id as text. PlushObtainWindow needs both entries but
        // reads only the first. A sheet with a null sheetID does nothing.
        if (sheet == null || sheet.sheetID == null)
        {
            return;
        }
        List<string> paramList = new List<string>();
        paramList.Add(sheet.OriginPlace);
        paramList.Add(sheet.sheetID.ID.ToString());
        PlushObtainWindow(paramList);
    }

    //副本快捷
    private void Go2Dungeon(ItemSheet sheet)
    {
        // Uses the part of OriginPlace before the first ';' as the dungeon sheet name, so "d1;d2"
        // uses d1. An empty OriginPlace does nothing.
        if (sheet == null)
        {
            return;
        }
        if (string.IsNullOrEmpty(sheet.OriginPlace))
        {
            return;
        }
        string[] arrStr = sheet.OriginPlace.Split(';');
        if (arrStr == null || arrStr.Length == 0)
        {
            return;
        }

        // The matching DungeonDetail is stored as current before the event is queued, so a handler
        // of GEENTERDUNGDON can read it along with the name passed as a parameter.
        DungeonDetail dungeonDetail = DungeonManager.GetInstance().GetDungeonDetailBySheetName(arrStr[0]);
        DungeonManager.GetInstance().SetCurrentDungeonDetail(dungeonDetail);
        ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEENTERDUNGDON);
        if (evt != null)
        {
            evt.SetID(Common.GameEventID.GEENTERDUNGDON);
            evt.AddParameter(arrStr[0]);
        }

        // battle_info_panel is opened before the tips close through the rollback path.
        GameUIManager.instance.ShowWindow("battle_info_panel");
        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
    }

    /// <summary>
    /// Shows the NO_HAVE_WAY message for any non-null sheet, whatever its fields hold.
    /// </summary>
    private void DefaultItemTips(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return;
        }
        MessageCodeMgr.GetInstance().ShowMessage("NO_HAVE_WAY");
    }

    /// <summary>
    /// The item share button is hidden by Awake. This handler only shows the SERVICE_NOT_OPEN
    /// message.
    /// </summary>
    private void OnClickObjectShareBtn()
    {
        MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }

    /// <summary>
    /// Redraws the tip that led to the obtain list by dispatching on the request type as OnShow
    /// does. The fill path's HideAllWindow also hides the obtain window. Only the four types listed
    /// here redraw anything.
    /// </summary>
    private void OnClickBackBtn()
    {
        if (m_CommonTipsData == null)
        {
            return;
        }
        switch (m_CommonTipsData.m_Type)
        {
            case ECommonTipsDataType.ECTDT_InvLoc:
                PlushInvLocation(m_CommonTipsData.m_InvLoc, m_CommonTipsData.m_Pos);
                break;
            case ECommonTipsDataType.ECTDT_ItemSheet:
                PlushItemSheet(m_CommonTipsData.m_ItemSheet, m_CommonTipsData.m_Pos);
                break;
            case ECommonTipsDataType.ECTDT_Pet:
                PlushPetWindow(m_CommonTipsData.m_PBPetInfo, m_CommonTipsData.m_Pos);
                break;
            case ECommonTipsDataType.ECTDT_PetSheet:
                PlushPetWindow(m_CommonTipsData.m_PetSheet, m_CommonTipsData.m_Pos);
                break;
        }
    }

    /// <summary>
    /// The pet share button is hidden by Awake. This handler only shows the SERVICE_NOT_OPEN
    /// message.
    /// </summary>
    private void OnClickPetShareBtn()
    {
        MessageCodeMgr.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
    }
}
