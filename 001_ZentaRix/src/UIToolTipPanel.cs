/*
 * Builds one pop-up tip panel for an inventory item, an item sheet, another player's item or a
 * skill. The ShowTipsType in the TipShowParam, fetched from CommonTipsManager when the panel
 * shows, decides which kind. OnShow copies that parameter into fields. AnalyzeTipButton appends
 * side buttons and fills mTempItemList with the player's occupied matching slots. One InitPosition
 * method then hides every sub-window, places the ones it needs, and calls the Plush methods that
 * fill labels, pooled property rows, the obtain list and the role preview. Side buttons swap
 * windows; other buttons go to UIToolTipManagerEx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using BattleModule;
using Common;
using ZentaRix;
using T3GameClient;
using BellaZo;
using GalsaTix;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// TipPanel
/// 此类用于ItemTip，EquipTip，SkillTip
/// </summary>
public class UIToolTipPanel : GameUIPanelBase
{
    /// <summary>
    /// Button identities are compared as strings. Each value is turned into text with ToString when
    /// appended and matched the same way in OnBtnClicked. Renaming a member therefore changes both
    /// the string handed to TipButton.SetInfo and the match. Keys supplied by the caller must use
    /// the same spelling to reach these branches.
    /// </summary>
    enum TConsumeBtn
    {
        Obtain,
        TryEquip,
        Compare,
        Preview
    }

    public UIButton m_CloseBtn;
    /// <summary>
    /// Parent of the button column. Only the layouts that need buttons activate and place it.
    /// </summary>
    public GameObject m_TipButtonWindow;
    public GameObject m_TipButtonList;
    public UISprite m_TipButtonBg;
    /// <summary>
    /// Inactive template that ReloadButton clones once for each new button in the pool.
    /// </summary>
    public GameObject m_TipButtonTemp;
    public GameObject m_ObjectWindow;
    public UIScrollView m_ObjectList;
    public GameObject m_ObjectItem;
    /// <summary>
    /// Created or fetched in OnReflectionInit from m_ObjectItem. It stays null when m_ObjectItem is
    /// not assigned, and every use checks for that.
    /// </summary>
    private UIGameItemEx2 m_ObjectUIItem;
    public UISprite m_Objectline;
    public UILabel m_ObjectName;
    public UILabel m_ObjectType;
    public UILabel m_ObjectLevel;
    public UILabel m_ObjectSite;
    public UILabel m_ObjectSiteTitle;
    public UILabel m_ObjectSuit;
    public ExUIRichLabel m_ObjectExpirtedTime;
    public ExUIRichLabel m_ObjectDesc;
    public GameObject m_EquipWindow;
    public UIScrollView m_EquipList;
    public GameObject m_EquipItem;
    private UIGameItemEx2 m_EquipUIItem;
    public UILabel m_EquipName;
    public UILabel m_EquipBind;
    public UILabel m_EquipScore;
    public UILabel m_EquipSite;
    public UILabel m_EquipSuit;
    public UILabel m_EquipLevel;
    public UILabel m_EquipNaiJiu;
    public UILabel m_EquipScoreCompare;
    /// <summary>
    /// Up to three colour swatches, filled in index order by SetEquipColorStyle with the R, G and B
    /// channel colours.
    /// </summary>
    public UISprite[] m_EquipColor;
    public ExUIRichLabel m_EquipExpirtedTime;
    public GameObject m_EquipP1;
    public UILabel m_EquipBaseProperty;
    /// <summary>
    /// Star sprites set by SetEquipStar. The array length caps how many stars can light.
    /// </summary>
    public UISprite[] m_EquipStars;
    /// <summary>
    /// Template for base property rows. Clones are parented under m_EquipP1 and the template itself
    /// is kept inactive.
    /// </summary>
    public GameObject m_EquipBaseProObj;
    /// <summary>
    /// Additional-property block. SetEquipP2Pos activates it and moves it below the base rows
    /// according to their count.
    /// </summary>
    public GameObject m_EquipP2;
    public UILabel m_EquipMainProNum;
    /// <summary>
    /// Template for additional property rows. Clones go under m_EquipP2.
    /// </summary>
    public GameObject m_EquipMainProObj;
    public GameObject m_CompareWindow;
    public UIScrollView m_CompareList;
    public GameObject m_CompareItem;
    private UIGameItemEx2 m_CompareUIItem;
    public UILabel m_CompareName;
    public UILabel m_CompareBind;
    public UILabel m_CompareScore;
    public UILabel m_CompareSite;
    public UILabel m_CompareSuit;
    public UILabel m_CompareLevel;
    public UILabel m_CompareNaiJiu;
    public UISprite[] m_CompareColor;
    public ExUIRichLabel m_CompareExpirtedTime;
    public GameObject m_CompareP1;
    public UILabel m_CompareBaseProperty;
    public UISprite[] m_CompareStars;
    public GameObject m_CompareBaseProObj;
    public GameObject m_CompareP2;
    public UILabel m_CompareMainProNum;
    public GameObject m_CompareMainProObj;
    public GameObject m_ObtainWindow;
    public UIListView m_ObtainList;
    public UIButton m_JiaoyiBtn;
    /// <summary>
    /// Sheet of the last item passed to PlushObtainWindow. OnClickJiaoyiBtn sends its name to the
    /// mall panel.
    /// </summary>
    private ItemSheet m_JiaoyiSheet;
    public GameObject m_SkillWindow;
    public UIScrollView m_SkillList;
    public UILabel m_SkillName;
    public UILabel m_SkillLevelTitle;
    public UILabel m_SkillLevel;
    public UILabel m_SkillType;
    public UILabel m_SkillMPTitle;
    public UILabel m_SkillMP;
    public UILabel m_SkillTime;
    public GameObject m_SkillItem;
    private UIGameItemEx2 m_SkillUIItem;
    public ExUIRichLabel m_SkillDesc;
    public GameObject m_AvatarWindow;
    public UISlicedSprite m_AvatarSprite;
    /// <summary>
    /// Role selectors for the try-on preview. They are matched by index with m_RoleName and with
    /// the cached reqList.
    /// </summary>
    public UIButton[] m_RoleBtn;
    public UILabel[] m_RoleName;

    public VisualPropertyInfo.UnionVPA VisualPropA = default(VisualPropertyInfo.UnionVPA);
    public VisualPropertyInfo.UnionVPB VisualPropB = default(VisualPropertyInfo.UnionVPB);
    public VisualPropertyInfo.UnionVPC VisualPropC = default(VisualPropertyInfo.UnionVPC);
    /// <summary>
    /// Role list of the item last passed to a SetAvatarInfo overload. OnClickRoleBtn maps a button
    /// index into it, and ChangeRoleBtnState uses it to pick the pressed button. It must stay
    /// aligned with the buttons SetAvatarInfo showed.
    /// </summary>
    private List<Common.ERole> reqList;
    /// <summary>
    /// Cached from the first role button in OnReflectionInit. While either sprite name stays empty,
    /// ChangeRoleBtnState changes no sprite.
    /// </summary>
    private string m_RoleBtnNormalSprite = string.Empty;
    private string m_RoleBtnPressedSprite = string.Empty;
    private PlayerEntity mPlayerEntity;
    /// <summary>
    /// Pool of buttons cloned from m_TipButtonTemp. ReloadButton reuses entries by index and
    /// appends only when a show needs more buttons than the pool holds. Nothing in this class
    /// removes entries.
    /// </summary>
    private List<TipButton> mBtnList =  new List<TipButton>();
    /// <summary>
    /// Pools of property rows for the equip and compare windows, with base and additional rows kept
    /// apart. They grow like mBtnList, and surplus rows are deactivated rather than destroyed.
    /// </summary>
    private List<PropertyItem> m_EquipProList = new List<PropertyItem>();
    private List<PropertyItem> m_EquipAddList = new List<PropertyItem>();
    private List<PropertyItem> m_CompareProList = new List<PropertyItem>();
    private List<PropertyItem> m_CompareAddList = new List<PropertyItem>();
    /// <summary>
    /// Button keys for the current show, copied from the TipShowParam and then possibly grown by
    /// AnalyzeTipButton. OnBtnClicked indexes into it with the slot number a TipButton reports.
    /// </summary>
    private string[] mTipButtons;
    /// <summary>
    /// Inventory locations for STT_Compare and STT_Package. Index 0 is the item described; index 1,
    /// when present, is the item it is compared with.
    /// </summary>
    private List<INVENTORY.TInvLocation> mItemList;
    /// <summary>
    /// Type-dependent payload, selected by mShowTipsType: an ItemSheet, TInvLocation, PBMsgItem,
    /// PBSkillInfo, SkillCfgData or SkillUIInfoDataForTips. Each reader casts with as and stops
    /// when the cast yields null.
    /// </summary>
    private object mHandleParam;
    /// <summary>
    /// Second payload, read only on the STT_Skill2Next path as the next level's SkillCfgData.
    /// </summary>
    private object mNextParam;
    private ShowTipsType mShowTipsType;
    private float mBordWidth;
    private float mBordY;
    /// <summary>
    /// Real time at which OnShow finished. OnScreenTouch ignores touches arriving less than 0.5
    /// seconds after it.
    /// </summary>
    private float mShowTime;
    /// <summary>
    /// Set by the scroll views' drag-start callbacks so that the touch ending a drag is swallowed
    /// instead of closing the panel. OnScreenTouch clears it again.
    /// </summary>
    private bool m_IsDrag;
    private bool isEquip;
    /// <summary>
    /// Set by PlushObtainWindow when the item has a non-empty OriginPlace and GotoType 0 or 1.
    /// InitPosition reads it right after that call to decide on a wider layout.
    /// </summary>
    private bool isHaveObtainWay;
    /// <summary>
    /// Sheet that produced the current obtain list. It is replaced only when a list is actually
    /// built, so readers also test isHaveObtainWay.
    /// </summary>
    private ItemSheet m_CurrObtainSheet;
    /// <summary>
    /// Occupied equipment slots the shown item could be compared with. SetCompareEquip fills it
    /// during AnalyzeTipButton, and the InitPosition methods read it afterwards, using entry 0 as
    /// the compare item.
    /// </summary>
    private List<INVENTORY.TInvLocation> mTempItemList;
    /// <summary>
    /// Only records whether listening is on. SetEventListen keeps it in step with OnShow and
    /// OnClose.
    /// </summary>
    private bool mEveListen;

    /// <summary>
    /// Runs when the panel is set up, starting with the base start logic. It ensures each item slot
    /// object has a UIGameItemEx2 and routes every scroll view's drag start to the drag flag. It
    /// hides the four property-row templates and the button template, looks up two children by path
    /// when the inspector left them empty, and caches the role button sprites.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();
        // Same three steps for every slot object: add the component when missing, read it back,
        // and attach OnClickDefaultItemBtn as its click handler.
        if ((Object)(object)m_ObjectItem != (Object)null)
        {
            if ((Object)(object)m_ObjectItem.GetComponent<UIGameItemEx2>() == (Object)null)
            {
                m_ObjectItem.AddComponent<UIGameItemEx2>();
            }
            m_ObjectUIItem = m_ObjectItem.GetComponent<UIGameItemEx2>();
            m_ObjectUIItem.SetOnClicked(OnClickDefaultItemBtn);
        }
        if ((Object)(object)m_EquipItem != (Object)null)
        {
            if ((Object)(object)m_EquipItem.GetComponent<UIGameItemEx2>() == (Object)null)
            {
                m_EquipItem.AddComponent<UIGameItemEx2>();
            }
            m_EquipUIItem = m_EquipItem.GetComponent<UIGameItemEx2>();
            m_EquipUIItem.SetOnClicked(OnClickDefaultItemBtn);
        }
        if ((Object)(object)m_CompareItem != (Object)null)
        {
            if ((Object)(object)m_CompareItem.GetComponent<UIGameItemEx2>() == (Object)null)
            {
                m_CompareItem.AddComponent<UIGameItemEx2>();
            }
            m_CompareUIItem = m_CompareItem.GetComponent<UIGameItemEx2>();
            m_CompareUIItem.SetOnClicked(OnClickDefaultItemBtn);
        }
        // A drag on any of these lists sets m_IsDrag, so OnScreenTouch does not treat the finger
        // lift as a tap outside the tip.
        if ((Object)(object)m_ObjectList != (Object)null)
        {
            m_ObjectList.onDragStarted = OnDragObjectStarted;
        }
        if ((Object)(object)m_EquipList != (Object)null)
        {
            m_EquipList.onDragStarted = OnDragEquipStarted;
        }
        if ((Object)(object)m_CompareList != (Object)null)
        {
            m_CompareList.onDragStarted = OnDragCompareStarted;
        }
        // The row templates stay inactive. Clones are made from them with Instantiate and each
        // clone is activated on its own, so the templates serve only as sources.
        if ((Object)(object)m_EquipBaseProObj != (Object)null)
        {
            m_EquipBaseProObj.SetActive(false);
        }
        if ((Object)(object)m_EquipMainProObj != (Object)null)
        {
            m_EquipMainProObj.SetActive(false);
        }
        if ((Object)(object)m_CompareBaseProObj != (Object)null)
        {
            m_CompareBaseProObj.SetActive(false);
        }
        if ((Object)(object)m_CompareMainProObj != (Object)null)
        {
            m_CompareMainProObj.SetActive(false);
        }
        if ((Object)(object)m_TipButtonTemp != (Object)null)
        {
            m_TipButtonTemp.SetActive(false);
        }
        // Fallback when the reference is not wired: the description label is searched for under a
        // fixed child path of this panel.
        if ((Object)(object)m_ObjectDesc == (Object)null)
        {
            m_ObjectDesc = ObjectCommon.GetChildExUIRichLabel(base.gameObject, "Anchor/Window1/list/p1/rl0");
        }
        if ((Object)(object)m_ObtainList != (Object)null)
        {
            // The obtain list view's UIScrollView component is fetched separately so its drag
            // start can be hooked to the same flag.
            UIScrollView component = ((Component)m_ObtainList).GetComponent<UIScrollView>();
            if ((Object)(object)component != (Object)null)
            {
                component.onDragStarted = OnDragObjectStarted;
            }
        }
        if ((Object)(object)m_JiaoyiBtn != (Object)null)
        {
            EventDelegate.Set(m_JiaoyiBtn.onClick, OnClickJiaoyiBtn);
        }
        // The skill list reuses the compare drag handler. All three handlers only set m_IsDrag.
        if ((Object)(object)m_SkillList != (Object)null)
        {
            m_SkillList.onDragStarted = OnDragCompareStarted;
        }
        if ((Object)(object)m_SkillItem != (Object)null)
        {
            if ((Object)(object)m_SkillItem.GetComponent<UIGameItemEx2>() == (Object)null)
            {
                m_SkillItem.AddComponent<UIGameItemEx2>();
            }
            m_SkillUIItem = m_SkillItem.GetComponent<UIGameItemEx2>();
            m_SkillUIItem.SetOnClicked(OnClickDefaultItemBtn);
        }
        if ((Object)(object)m_CloseBtn != (Object)null)
        {
            EventDelegate.Set(m_CloseBtn.onClick, OnClickCloseBtn);
        }
        if ((Object)(object)m_AvatarSprite == (Object)null)
        {
            m_AvatarSprite = ObjectCommon.GetChildUISlicedSprite(base.gameObject, "Anchor/Window6/Renwuguadian");
        }
        // Registers the sprite with AvatarManager under "playerAvatar".
        // CommonTipsManager.SetAvatar later receives the same sprite when a role preview is
        // requested.
        if ((Object)(object)m_AvatarSprite != (Object)null)
        {
            Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_AvatarSprite, "playerAvatar", true);
        }
        // The first role button's sprites become the unpressed and pressed looks that
        // ChangeRoleBtnState applies to every role button.
        if (m_RoleBtn != null && m_RoleBtn.Length > 0 && (Object)(object)m_RoleBtn[0] != (Object)null)
        {
            m_RoleBtnNormalSprite = m_RoleBtn[0].normalSprite;
            m_RoleBtnPressedSprite = m_RoleBtn[0].pressedSprite;
        }
    }

    /// <summary>
    /// Builds the tip each time the panel opens. The showParam argument is not read; the data comes
    /// from CommonTipsManager.FetchTipShowParam. A null result or STT_None closes the panel at
    /// once. InitShowParam must run before the switch, because it sets mShowTipsType and, through
    /// AnalyzeTipButton, appends buttons and fills mTempItemList for the layout methods.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        TipShowParam tipParam = Singleton<CommonTipsManager>.GetInstance().FetchTipShowParam();
        if (tipParam == null)
        {
            GameUIManager.instance.CloseWindowToRollback("tips_panel");
            return;
        }
        InitShowParam(tipParam);
        // Buttons are rebuilt before the windows are placed. Sheet, check-player, obtain and
        // location-obtain tips rebuild only when at least one key exists. STT_TInvLocation and the
        // skill types other than STT_UnFixSkill never call FlushTipUI, so the button pool keeps
        // its earlier state.
        switch (mShowTipsType)
        {
            case ShowTipsType.STT_None:
                GameUIManager.instance.CloseWindowToRollback("tips_panel");
                return;
            // STT_Compare and STT_Package always rebuild the buttons and then use the layout
            // driven by mItemList.
            case ShowTipsType.STT_Compare:
                FlushTipUI();
                InitPosition();
                break;
            case ShowTipsType.STT_Package:
                FlushTipUI();
                InitPosition();
                break;
            case ShowTipsType.STT_ItemSheet:
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    FlushTipUI();
                }
                InitPositionBySheet();
                break;
            case ShowTipsType.STT_CheckPlayer:
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    FlushTipUI();
                }
                InitPositionByCheckPlayer();
                break;
            case ShowTipsType.STT_Obtain:
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    FlushTipUI();
                }
                InitPositionByObtain();
                break;
            case ShowTipsType.STT_GemGrid:
                FlushTipUI();
                InitPositionByGemGrid();
                break;
            case ShowTipsType.STT_TInvLocation:
                InitPositionByInvLoc();
                break;
            case ShowTipsType.STT_Skill:
                InitPositionBySkill();
                break;
            case ShowTipsType.STT_PetSkill:
                InitPositionByPetSkill();
                break;
            case ShowTipsType.STT_PetSkill2:
                InitPositionByPetSkill2();
                break;
            case ShowTipsType.STT_UnFixSkill:
                FlushTipUI();
                InitPositionByUnFixSkill();
                break;
            case ShowTipsType.STT_LocationObtain:
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    FlushTipUI();
                }
                InitPositionByLocationObtain();
                break;
            case ShowTipsType.STT_Skill2Next:
                InitPositionBySkill2Next();
                break;
        }
        // Timestamp for the half-second touch guard in OnScreenTouch. It is taken after layout, so
        // a touch in the first half second after the tip is built is ignored.
        mShowTime = Time.realtimeSinceStartup;
        SetEventListen(bListen: true);
    }

    /// <summary>
    /// ClearrCharacter runs while mShowTipsType and mHandleParam still describe the tip being
    /// closed. It relies on them to decide whether a role preview has to be torn down.
    /// </summary>
    public override void OnClose()
    {
        ClearrCharacter();
        SetEventListen(bListen: false);
    }

    /// <summary>
    /// Drops references to scene objects and clears the slot components. The Array.Clear calls
    /// expect the six arrays to be assigned, since Array.Clear throws on a null array. The pooled
    /// button and property lists are not touched.
    /// </summary>
    public override void OnRemove()
    {
        m_TipButtonWindow = null;
        m_TipButtonList = null;
        m_TipButtonBg = null;
        m_TipButtonTemp = null;
        m_ObjectWindow = null;
        m_ObjectList = null;
        m_ObjectItem = null;
        // Each slot component is cleared before its reference is set to null, so its own Clear
        // still runs on a live object.
        if ((Object)(object)m_ObjectUIItem != (Object)null)
        {
            m_ObjectUIItem.Clear();
        }
        m_ObjectUIItem = null;
        m_ObjectName = null;
        m_ObjectType = null;
        m_ObjectLevel = null;
        m_ObjectExpirtedTime = null;
        m_ObjectDesc = null;
        m_ObjectSite = null;
        m_ObjectSiteTitle = null;
        m_ObjectSuit = null;
        m_EquipWindow = null;
        m_EquipList = null;
        m_EquipItem = null;
        if ((Object)(object)m_EquipUIItem != (Object)null)
        {
            m_EquipUIItem.Clear();
        }
        m_EquipUIItem = null;
        m_EquipName = null;
        m_EquipBind = null;
        m_EquipScore = null;
        m_EquipScoreCompare = null;
        m_EquipExpirtedTime = null;
        Array.Clear(m_EquipColor, 0, m_EquipColor.Length);
        m_EquipSite = null;
        m_EquipSuit = null;
        m_EquipLevel = null;
        m_EquipP1 = null;
        m_EquipBaseProperty = null;
        Array.Clear(m_EquipStars, 0, m_EquipStars.Length);
        m_EquipBaseProObj = null;
        m_EquipP2 = null;
        m_EquipMainProNum = null;
        m_EquipMainProObj = null;
        m_CompareWindow = null;
        m_CompareList = null;
        m_CompareItem = null;
        if ((Object)(object)m_CompareUIItem != (Object)null)
        {
            m_CompareUIItem.Clear();
        }
        m_CompareUIItem = null;
        m_CompareName = null;
        m_CompareBind = null;
        m_CompareScore = null;
        m_CompareSite = null;
        m_CompareSuit = null;
        m_CompareLevel = null;
        m_CompareExpirtedTime = null;
        Array.Clear(m_CompareColor, 0, m_CompareColor.Length);
        m_CompareP1 = null;
        m_CompareBaseProperty = null;
        Array.Clear(m_CompareStars, 0, m_CompareStars.Length);
        m_CompareBaseProObj = null;
        m_CompareP2 = null;
        m_CompareMainProNum = null;
        m_CompareMainProObj = null;
        m_ObtainWindow = null;
        m_ObtainList = null;
        m_JiaoyiBtn = null;
        m_JiaoyiSheet = null;
        m_SkillWindow = null;
        m_SkillList = null;
        m_SkillName = null;
        m_SkillLevel = null;
        m_SkillLevelTitle = null;
        m_SkillType = null;
        m_SkillMPTitle = null;
        m_SkillMP = null;
        m_SkillTime = null;
        m_SkillItem = null;
        if ((Object)(object)m_SkillUIItem != (Object)null)
        {
            m_SkillUIItem.Clear();
        }
        m_SkillUIItem = null;
        m_SkillDesc = null;
        m_AvatarWindow = null;
        m_AvatarSprite = null;
        Array.Clear(m_RoleBtn, 0, m_RoleBtn.Length);
        Array.Clear(m_RoleName, 0, m_RoleName.Length);
    }

    public override void GetRollbackdata(ref object data)
    {
    }

    /// <summary>
    /// Only changes mEveListen when the requested state differs, so calling it twice with the same
    /// value has no further effect.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen != mEveListen)
        {
            if (bListen)
            {
                mEveListen = true;
            }
            else
            {
                mEveListen = false;
            }
        }
    }

    /// <summary>
    /// Copies the fetched TipShowParam into fields. A null param leaves every field from the
    /// previous show untouched. mTipButtons becomes null when the param carries no button set, and
    /// AnalyzeTipButton may still build an array from nothing.
    /// </summary>
    private void InitShowParam(TipShowParam param)
    {
        if (param != null)
        {
            mShowTipsType = param.m_ShowTipsType;
            mHandleParam = param.mHandleParam;
            mNextParam = param.mNextParam;
            mTipButtons = ((param.mTipButtons != null) ? param.mTipButtons.mBtnList : null);
            mItemList = param.mItemList;
            // Must run after the assignments above, because it reads mShowTipsType, mHandleParam
            // and mItemList.
            AnalyzeTipButton();
        }
    }

    /// <summary>
    /// Chooses which side buttons to append for the current tip type, and for most types also fills
    /// mTempItemList through SetCompareEquip. Keys are appended after any the caller supplied, so
    /// their slot numbers follow the caller's buttons.
    /// </summary>
    private void AnalyzeTipButton()
    {
        switch (mShowTipsType)
        {
            case ShowTipsType.STT_Compare:
                {
                    // Compare and TryEquip are offered only when a second location exists to
                    // compare with and the first item is LtArm, MiArm, HeArm or Fashion_Raiment.
                    if (mItemList == null || mItemList.Count <= 0 || mItemList[0] == null)
                    {
                        break;
                    }
                    INVENTORY.TInvLocation firstLoc = mItemList[0];
                    if (firstLoc == null)
                    {
                        break;
                    }
                    GameItemSlot firstSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(firstLoc);
                    if (firstSlot == null)
                    {
                        break;
                    }
                    ItemSheet firstSheet = firstSlot.GetSheet();
                    if (firstSheet != null && (firstSheet.m_ItemType == TItemType.LtArm || firstSheet.m_ItemType == TItemType.MiArm || firstSheet.m_ItemType == TItemType.HeArm || firstSheet.m_ItemType == TItemType.Fashion_Raiment) && mItemList.Count > 1 && mItemList[1] != null)
                    {
                        ProbeAppendBtnEx(TConsumeBtn.Compare, ref mTipButtons);
                        ProbeAppendBtnEx(TConsumeBtn.TryEquip, ref mTipButtons);
                    }
                    break;
                }
            case ShowTipsType.STT_Package:
                break;
            case ShowTipsType.STT_ItemSheet:
                {
                    ItemSheet handleSheet = mHandleParam as ItemSheet;
                    if (handleSheet == null)
                    {
                        break;
                    }
                    // count3 receives the number of occupied slots this sheet could be compared
                    // with. With none, only a Gift gets a Preview button. With some, only
                    // Fashion_Raiment gets Compare and TryEquip.
                    int count3 = 0;
                    SetCompareEquip(handleSheet, ref count3);
                    if (count3 <= 0)
                    {
                        if (handleSheet.m_ItemType == TItemType.Gift)
                        {
                            ProbeAppendBtnEx(TConsumeBtn.Preview, ref mTipButtons);
                        }
                        break;
                    }
                    if (handleSheet.m_ItemType == TItemType.Fashion_Raiment)
                    {
                        ProbeAppendBtnEx(TConsumeBtn.Compare, ref mTipButtons);
                        ProbeAppendBtnEx(TConsumeBtn.TryEquip, ref mTipButtons);
                    }
                    break;
                }
            case ShowTipsType.STT_CheckPlayer:
                {
                    // Another player's item is resolved to its sheet through sheet_id. Compare and
                    // TryEquip appear only when the local player has a matching slot filled and
                    // the item is LtArm, MiArm, HeArm or Fashion_Raiment.
                    PBMsgItem msgItem = mHandleParam as PBMsgItem;
                    if (msgItem == null || msgItem.slot_info == null)
                    {
                        break;
                    }
                    ItemSheet msgSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(msgItem.slot_info.sheet_id) as ItemSheet;
                    if (msgSheet == null)
                    {
                        break;
                    }
                    int count4 = 0;
                    SetCompareEquip(msgSheet, ref count4);
                    if (count4 > 0 && (msgSheet.m_ItemType == TItemType.LtArm || msgSheet.m_ItemType == TItemType.MiArm || msgSheet.m_ItemType == TItemType.HeArm || msgSheet.m_ItemType == TItemType.Fashion_Raiment))
                    {
                        ProbeAppendBtnEx(TConsumeBtn.Compare, ref mTipButtons);
                        ProbeAppendBtnEx(TConsumeBtn.TryEquip, ref mTipButtons);
                    }
                    break;
                }
            case ShowTipsType.STT_Obtain:
                {
                    // For the obtain tip, Obtain is added whenever a matching slot is filled, and
                    // also with no slot filled when the item is Fashion_Raiment. Example: an
                    // occupied count of 2 for a Fashion_Raiment sheet appends Obtain, Compare and
                    // TryEquip in that order.
                    ItemSheet obtainSheet = mHandleParam as ItemSheet;
                    if (obtainSheet == null)
                    {
                        break;
                    }
                    int count = 0;
                    SetCompareEquip(obtainSheet, ref count);
                    if (count <= 0)
                    {
                        if (obtainSheet.m_ItemType == TItemType.Fashion_Raiment)
                        {
                            ProbeAppendBtnEx(TConsumeBtn.Obtain, ref mTipButtons);
                            ProbeAppendBtnEx(TConsumeBtn.TryEquip, ref mTipButtons);
                        }
                    }
                    else
                    {
                        ProbeAppendBtnEx(TConsumeBtn.Obtain, ref mTipButtons);
                        ProbeAppendBtnEx(TConsumeBtn.Compare, ref mTipButtons);
                        if (obtainSheet.m_ItemType == TItemType.Fashion_Raiment)
                        {
                            ProbeAppendBtnEx(TConsumeBtn.TryEquip, ref mTipButtons);
                        }
                    }
                    break;
                }
            case ShowTipsType.STT_TInvLocation:
                break;
            case ShowTipsType.STT_LocationObtain:
                {
                    // Same scheme as STT_Obtain, but the sheet comes from an inventory location,
                    // and LtArm, MiArm and HeArm qualify for TryEquip as well as Fashion_Raiment.
                    INVENTORY.TInvLocation location = mHandleParam as INVENTORY.TInvLocation;
                    if (location == null)
                    {
                        break;
                    }
                    GameItemSlot item3 = Singleton<PlayerInvManager>.GetInstance().GetItem(location);
                    if (item3 == null)
                    {
                        break;
                    }
                    ItemSheet sheet3 = item3.GetSheet();
                    if (sheet3 == null)
                    {
                        break;
                    }
                    int count5 = 0;
                    SetCompareEquip(sheet3, ref count5);
                    if (count5 <= 0)
                    {
                        if (sheet3.m_ItemType == TItemType.LtArm || sheet3.m_ItemType == TItemType.MiArm || sheet3.m_ItemType == TItemType.HeArm || sheet3.m_ItemType == TItemType.Fashion_Raiment)
                        {
                            ProbeAppendBtnEx(TConsumeBtn.Obtain, ref mTipButtons);
                            ProbeAppendBtnEx(TConsumeBtn.TryEquip, ref mTipButtons);
                        }
                    }
                    else
                    {
                        ProbeAppendBtnEx(TConsumeBtn.Obtain, ref mTipButtons);
                        ProbeAppendBtnEx(TConsumeBtn.Compare, ref mTipButtons);
                        if (sheet3.m_ItemType == TItemType.LtArm || sheet3.m_ItemType == TItemType.MiArm || sheet3.m_ItemType == TItemType.HeArm || sheet3.m_ItemType == TItemType.Fashion_Raiment)
                        {
                            ProbeAppendBtnEx(TConsumeBtn.TryEquip, ref mTipButtons);
                        }
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Collects the locations from sheet.GetEquipLocation that currently hold a non-empty item and
    /// returns their number in count. A non-equipment type clears the list and yields 0. A null
    /// sheet changes nothing: count keeps its incoming value and mTempItemList keeps its old
    /// contents.
    /// </summary>
    private void SetCompareEquip(ItemSheet sheet, ref int count)
    {
        if (sheet != null)
        {
            if (mTempItemList == null)
            {
                mTempItemList = new List<INVENTORY.TInvLocation>();
            }
            // Cleared on every non-null call, so after it returns the list reflects only the
            // latest sheet checked.
            mTempItemList.Clear();
            // Only equipment types are searched. Candidate locations come from GetEquipLocation,
            // and slots that are missing or empty are dropped.
            if (Common.ItemTypeSupport.IsEquipment(sheet.m_ItemType))
            {
                List<INVENTORY.TInvLocation> equipLocation = sheet.GetEquipLocation();
                if (equipLocation != null)
                {
                    for (int i = 0; i < equipLocation.Count; i++)
                    {
                        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(equipLocation[i]);
                        if (item != null && !item.Empty())
                        {
                            mTempItemList.Add(equipLocation[i]);
                        }
                    }
                }
            }
            count = mTempItemList.Count;
        }
    }

    /// <summary>
    /// Grows the array by exactly one slot and writes the key at the end. Example: null becomes
    /// {"Compare"}, and a second call gives {"Compare", "TryEquip"}. The caller's original array is
    /// only copied, never written, and duplicates are not filtered.
    /// </summary>
    private void ProbeAppendBtnEx(TConsumeBtn type, ref string[] btnList)
    {
        int oldLength = ((btnList == null) ? 0 : btnList.Length);
        string[] grown = new string[oldLength + 1];
        if (btnList == null)
        {
            grown[0] = type.ToString();
            btnList = grown;
        }
        else
        {
            btnList.CopyTo(grown, 0);
            grown[oldLength] = type.ToString();
            btnList = grown;
        }
    }

    private void ProbeAppendBtn(TConsumeBtn type, ref string[] btnList)
    {
        int itemCount = ((mItemList == null) ? 0 : mItemList.Count);
        int oldLength = ((btnList == null) ? 0 : btnList.Length);
        if (itemCount < 1)
        {
            return;
        }
        string[] grown = new string[oldLength + 2];
        if (btnList == null)
        {
            grown[0] = TConsumeBtn.TryEquip.ToString();
            btnList = grown;
            return;
        }
        btnList.CopyTo(grown, 0);
        if (type == TConsumeBtn.Compare)
        {
            grown[oldLength] = TConsumeBtn.Compare.ToString();
            grown[oldLength + 1] = TConsumeBtn.TryEquip.ToString();
        }
        else if (type == TConsumeBtn.Obtain)
        {
            grown[oldLength] = TConsumeBtn.Obtain.ToString();
            grown[oldLength + 1] = TConsumeBtn.TryEquip.ToString();
        }
        btnList = grown;
    }

    /// <summary>
    /// Handles a touch anywhere on screen. Touches in the first half second after OnShow are
    /// ignored, and the first touch after a drag only clears m_IsDrag. Otherwise a ray is cast from
    /// the UI camera, and the panel is closed whether or not the ray hits anything.
    /// </summary>
    private void OnScreenTouch(Gesture gesture)
    {
        if (gesture != null && !(Time.realtimeSinceStartup - mShowTime < 0.5f))
        {
            if (m_IsDrag)
            {
                m_IsDrag = false;
                return;
            }
            Camera uiCamera = UICamera.currentCamera;
            if (!((Object)(object)uiCamera == (Object)null))
            {
                Vector2 position = gesture.position;
                Ray ray = uiCamera.ScreenPointToRay((Vector3)position);
                RaycastHit hit;
                int cullingMask = uiCamera.cullingMask;
                float farClipPlane = uiCamera.farClipPlane;
                float nearClipPlane = uiCamera.nearClipPlane;
                // The ray length is the camera's far clip distance minus its near clip distance,
                // and only layers in the camera's culling mask are tested.
                Physics.Raycast(ray, out hit, farClipPlane - nearClipPlane, cullingMask);
                if ((Object)(object)hit.transform == (Object)null)
                {
                    CloseWindow();
                }
                else
                {
                    CloseWindow();
                }
            }
        }
    }

    /// <summary>
    /// Rebuilding the button column is the only work FlushTipUI does.
    /// </summary>
    private void FlushTipUI()
    {
        FlushButtons();
    }

    /// <summary>
    /// Needs both the list parent and the template; if either is missing, no buttons are created.
    /// </summary>
    private void FlushButtons()
    {
        if (!((Object)(object)m_TipButtonList == (Object)null) && !((Object)(object)m_TipButtonTemp == (Object)null))
        {
            ReloadButton(mTipButtons);
        }
    }

    /// <summary>
    /// Fills the button column from the key array. Pooled TipButtons are reused by index and the
    /// template is cloned for the rest. ClearButton resets every pooled button first. A null array
    /// leaves the column unchanged.
    /// </summary>
    private void ReloadButton(string[] buttonConf)
    {
        if (!((Object)(object)m_TipButtonList == (Object)null) && !((Object)(object)m_TipButtonTemp == (Object)null) && buttonConf != null)
        {
            ClearButton();
            // Background height is 55 plus 84 per key. Example: three keys give 55 + 252 = 307.
            if ((Object)(object)m_TipButtonBg != (Object)null)
            {
                ((UIWidget)m_TipButtonBg).height = 55 + buttonConf.Length * 84;
            }
            // With more keys than pooled buttons, the pooled ones are refreshed and clones are
            // added for the remaining indexes. Otherwise only the first buttonConf.Length pooled
            // buttons are set, and the rest keep the state ClearButton left them in.
            if (buttonConf.Length > mBtnList.Count)
            {
                for (int i = 0; i < mBtnList.Count; i++)
                {
                    if (!string.IsNullOrEmpty(buttonConf[i]) && mBtnList[i] != null)
                    {
                        if ((Object)(object)mBtnList[i].m_Obj != (Object)null)
                        {
                            mBtnList[i].m_Obj.SetActive(true);
                        }
                        mBtnList[i].SetInfo(buttonConf[i], i, OnBtnClicked);
                    }
                }
                // New buttons go under m_TipButtonList, named "btn" plus the index, stacked 84
                // units apart from y = 45. Example: index 0 sits at 45, index 1 at −39, index 2 at
                // −123. Each reports its index to OnBtnClicked, which is how a click maps back
                // into mTipButtons.
                for (int j = mBtnList.Count; j < buttonConf.Length; j++)
                {
                    // Empty keys are skipped, so no clone is made for them.
                    if (!string.IsNullOrEmpty(buttonConf[j]))
                    {
                        GameObject btnObj = Object.Instantiate((Object)(object)m_TipButtonTemp) as GameObject;
                        btnObj.SetActive(true);
                        ((Object)btnObj).name = string.Format("btn{0}", j);
                        btnObj.transform.parent = m_TipButtonList.transform;
                        btnObj.transform.localScale = Vector3.one;
                        btnObj.transform.localPosition = new Vector3(2f, (float)(45 + j * -84), -1f);
                        TipButton tipButton = new TipButton();
                        tipButton.Init(btnObj);
                        tipButton.SetInfo(buttonConf[j], j, OnBtnClicked);
                        mBtnList.Add(tipButton);
                    }
                }
            }
            else
            {
                // Reuse path: every index lies inside the pool, so no clone is needed.
                for (int k = 0; k < buttonConf.Length; k++)
                {
                    if (!string.IsNullOrEmpty(buttonConf[k]) && mBtnList[k] != null)
                    {
                        if ((Object)(object)mBtnList[k].m_Obj != (Object)null)
                        {
                            mBtnList[k].m_Obj.SetActive(true);
                        }
                        mBtnList[k].SetInfo(buttonConf[k], k, OnBtnClicked);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Calls Clear on every pooled button; what that resets is defined by TipButton.
    /// </summary>
    private void ClearButton()
    {
        if (mBtnList != null)
        {
            for (int i = 0; i < mBtnList.Count; i++)
            {
                if (mBtnList[i] != null)
                {
                    mBtnList[i].Clear();
                }
            }
        }
    }

    /// <summary>
    /// Routes a button click by its key. Obtain, TryEquip and Compare only switch which side window
    /// is visible and keep the panel open; in three-column layouts all three sit on the x = −230
    /// slot. Preview on an item-sheet tip opens the gift selection panel. Every other key, and
    /// Preview on other tip types, goes to UIToolTipManagerEx with mHandleParam, and then the panel
    /// closes.
    /// </summary>
    private void OnBtnClicked(int nSlot)
    {
        if (mTipButtons == null)
        {
            CloseWindow();
            return;
        }
        // A slot number outside the key array closes the panel instead of acting.
        if (nSlot < 0 || nSlot >= mTipButtons.Length)
        {
            CloseWindow();
            return;
        }
        string text = mTipButtons[nSlot];
        if (text.Equals(TConsumeBtn.Obtain.ToString()))
        {
            if ((Object)(object)m_ObtainWindow != (Object)null)
            {
                m_ObtainWindow.gameObject.SetActive(true);
            }
            if ((Object)(object)m_AvatarWindow != (Object)null)
            {
                m_AvatarWindow.gameObject.SetActive(false);
            }
            if ((Object)(object)m_CompareWindow != (Object)null)
            {
                m_CompareWindow.gameObject.SetActive(false);
            }
        }
        else if (text.Equals(TConsumeBtn.TryEquip.ToString()))
        {
            if ((Object)(object)m_AvatarWindow != (Object)null)
            {
                m_AvatarWindow.gameObject.SetActive(true);
            }
            if ((Object)(object)m_ObtainWindow != (Object)null)
            {
                m_ObtainWindow.gameObject.SetActive(false);
            }
            if ((Object)(object)m_CompareWindow != (Object)null)
            {
                m_CompareWindow.gameObject.SetActive(false);
            }
        }
        else if (text.Equals(TConsumeBtn.Compare.ToString()))
        {
            if ((Object)(object)m_CompareWindow != (Object)null)
            {
                m_CompareWindow.gameObject.SetActive(true);
            }
            if ((Object)(object)m_ObtainWindow != (Object)null)
            {
                m_ObtainWindow.gameObject.SetActive(false);
            }
            if ((Object)(object)m_AvatarWindow != (Object)null)
            {
                m_AvatarWindow.gameObject.SetActive(false);
            }
        }
        else if (text.Equals(TConsumeBtn.Preview.ToString()))
        {
            // A Gift sheet opens PlayerInvManager's gift selection panel directly rather than
            // going through the tooltip manager.
            if (mShowTipsType == ShowTipsType.STT_ItemSheet)
            {
                ItemSheet giftSheet = mHandleParam as ItemSheet;
                if (giftSheet != null)
                {
                    Singleton<PlayerInvManager>.GetInstance().OpenGiftInfoSelectPanel(giftSheet);
                }
            }
            else
            {
                Singleton<UIToolTipManagerEx>.GetInstance().OnTipButtonClicked(text, mHandleParam);
            }
            CloseWindow();
        }
        else
        {
            Singleton<UIToolTipManagerEx>.GetInstance().OnTipButtonClicked(text, mHandleParam);
            CloseWindow();
        }
    }

    /// <summary>
    /// Hides all seven sub-windows. Every layout method calls it before activating its own set, so
    /// nothing from a previous tip stays visible.
    /// </summary>
    private void ClearData()
    {
        if ((Object)(object)m_ObjectWindow != (Object)null)
        {
            m_ObjectWindow.SetActive(false);
        }
        if ((Object)(object)m_ObtainWindow != (Object)null)
        {
            m_ObtainWindow.SetActive(false);
        }
        if ((Object)(object)m_EquipWindow != (Object)null)
        {
            m_EquipWindow.SetActive(false);
        }
        if ((Object)(object)m_CompareWindow != (Object)null)
        {
            m_CompareWindow.SetActive(false);
        }
        if ((Object)(object)m_TipButtonWindow != (Object)null)
        {
            m_TipButtonWindow.SetActive(false);
        }
        if ((Object)(object)m_SkillWindow != (Object)null)
        {
            m_SkillWindow.SetActive(false);
        }
        if ((Object)(object)m_AvatarWindow != (Object)null)
        {
            m_AvatarWindow.SetActive(false);
        }
    }

    /// <summary>
    /// Layout for an item owned by another player, described by a PBMsgItem. For LtArm, MiArm,
    /// HeArm or Fashion_Raiment with buttons, a role requirement adds the button column and the
    /// avatar preview. Without a requirement, equip and compare sit side by side at ±180. The
    /// compare window shows the local player's first matching equipped item from mTempItemList.
    /// </summary>
    private void InitPositionByCheckPlayer()
    {
        PBMsgItem msgItem = mHandleParam as PBMsgItem;
        if (msgItem == null || msgItem.slot_info == null)
        {
            return;
        }
        // ClearData runs before the sheet lookup, so an unknown sheet_id leaves every sub-window
        // hidden.
        ClearData();
        ItemSheet msgSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(msgItem.slot_info.sheet_id) as ItemSheet;
        if (msgSheet == null)
        {
            return;
        }
        // Equipment test used by every layout method: the item type lies in BeginTotalEquip..Honor
        // or in Fashion_Wing..Fashion_Raiment. Any other type is drawn in the simpler object
        // window.
        if ((msgSheet.m_ItemType >= TItemType.BeginTotalEquip && msgSheet.m_ItemType <= TItemType.Honor) || (msgSheet.m_ItemType >= TItemType.Fashion_Wing && msgSheet.m_ItemType <= TItemType.Fashion_Raiment) || msgSheet.m_ItemType == TItemType.Honor)
        {
            if (msgSheet.m_ItemType == TItemType.LtArm || msgSheet.m_ItemType == TItemType.MiArm || msgSheet.m_ItemType == TItemType.HeArm || msgSheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    // Pairs the other player's item with the local player's first occupied
                    // matching slot.
                    if (mTempItemList != null && mTempItemList.Count > 0)
                    {
                        List<ERole> rolReqList = msgSheet.GetRolReqList();
                        if (rolReqList == null || rolReqList.Count == 0)
                        {
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                            }
                            if ((Object)(object)m_CompareWindow != (Object)null)
                            {
                                m_CompareWindow.SetActive(true);
                                m_CompareWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                            }
                        }
                        else
                        {
                            // Three-column arrangement shared by several layouts: buttons at x =
                            // 420, the described item at 138, and the side window at −230. The
                            // avatar window is placed on the same spot but left hidden until
                            // TryEquip shows it.
                            if ((Object)(object)m_TipButtonWindow != (Object)null)
                            {
                                m_TipButtonWindow.SetActive(true);
                                m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                            }
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                            }
                            if ((Object)(object)m_CompareWindow != (Object)null)
                            {
                                m_CompareWindow.SetActive(true);
                                m_CompareWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                            }
                            if ((Object)(object)m_AvatarWindow != (Object)null)
                            {
                                m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                            }
                            SetAvatarInfo(msgItem);
                        }
                        isEquip = true;
                        PlushEquip(msgSheet);
                        // The other player's item is filled from the sheet here, while the
                        // comparison comes from the local inventory.
                        PlushCompare(mTempItemList[0]);
                    }
                    else
                    {
                        // No matching slot is filled. The equip window stands alone and centred,
                        // or next to the avatar at ±180 when the item has a role requirement.
                        List<ERole> rolReqList2 = msgSheet.GetRolReqList();
                        if (rolReqList2 == null || rolReqList2.Count == 0)
                        {
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
                            }
                        }
                        else
                        {
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                            }
                            if ((Object)(object)m_AvatarWindow != (Object)null)
                            {
                                m_AvatarWindow.SetActive(true);
                                m_AvatarWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                            }
                            SetAvatarInfo(msgItem);
                        }
                        isEquip = true;
                        PlushEquip(msgSheet);
                    }
                }
                else
                {
                    // Without buttons there is no compare window; only the role requirement
                    // decides whether the avatar appears beside the equip window.
                    List<ERole> rolReqList3 = msgSheet.GetRolReqList();
                    if (rolReqList3 == null || rolReqList3.Count == 0)
                    {
                        if ((Object)(object)m_EquipWindow != (Object)null)
                        {
                            m_EquipWindow.SetActive(true);
                            m_EquipWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
                        }
                    }
                    else
                    {
                        if ((Object)(object)m_EquipWindow != (Object)null)
                        {
                            m_EquipWindow.SetActive(true);
                            m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                        }
                        if ((Object)(object)m_AvatarWindow != (Object)null)
                        {
                            m_AvatarWindow.SetActive(true);
                            m_AvatarWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                        }
                        SetAvatarInfo(msgItem);
                    }
                    isEquip = true;
                    PlushEquip(msgSheet);
                }
            }
            else if (mTempItemList != null && mTempItemList.Count > 0)
            {
                // Other equipment types skip the button and avatar branches. They get a
                // side-by-side compare only when the player has a matching slot filled.
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                }
                if ((Object)(object)m_CompareWindow != (Object)null)
                {
                    m_CompareWindow.SetActive(true);
                    m_CompareWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                }
                PlushCompare(mTempItemList[0]);
            }
            else if ((Object)(object)m_EquipWindow != (Object)null)
            {
                m_EquipWindow.SetActive(true);
                m_EquipWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            // Reached by every equipment path, so this message-based fill runs last. It overwrites
            // what the sheet-based PlushEquip calls above wrote, including making the
            // additional-property block visible again.
            isEquip = true;
            PlushEquip(msgItem);
        }
        else
        {
            // Non-equipment items use the object window alone, centred.
            if ((Object)(object)m_ObjectWindow != (Object)null)
            {
                m_ObjectWindow.SetActive(true);
                m_ObjectWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            isEquip = false;
            PlushItem(msgItem);
        }
    }

    /// <summary>
    /// Layout for an inventory item that also shows where it can be obtained. The equip window and
    /// obtain list are filled before placement. With buttons, the three-column arrangement puts the
    /// obtain window in the −230 slot and parks the avatar and compare windows there for the side
    /// buttons. Without buttons, equip and obtain sit at ±180.
    /// </summary>
    private void InitPositionByLocationObtain()
    {
        INVENTORY.TInvLocation location = mHandleParam as INVENTORY.TInvLocation;
        if (location == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(location);
        if (item == null)
        {
            return;
        }
        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }
        ClearData();
        if ((sheet.m_ItemType >= TItemType.BeginTotalEquip && sheet.m_ItemType <= TItemType.Honor) || (sheet.m_ItemType >= TItemType.Fashion_Wing && sheet.m_ItemType <= TItemType.Fashion_Raiment) || sheet.m_ItemType == TItemType.Honor)
        {
            isEquip = true;
            PlushEquip(location, null);
            // Sets m_JiaoyiSheet and isHaveObtainWay as side effects. This layout shows the obtain
            // window without checking isHaveObtainWay.
            PlushObtainWindow(location);
            if (sheet.m_ItemType == TItemType.LtArm || sheet.m_ItemType == TItemType.MiArm || sheet.m_ItemType == TItemType.HeArm || sheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    if (mTempItemList != null && mTempItemList.Count > 0)
                    {
                        List<ERole> rolReqList = sheet.GetRolReqList();
                        if (rolReqList != null && rolReqList.Count > 0)
                        {
                            // Role buttons and the preview are prepared now while the avatar
                            // window stays hidden, so a TryEquip click only has to show it.
                            SetAvatarInfo(sheet);
                        }
                        PlushCompare(mTempItemList[0]);
                    }
                    else
                    {
                        List<ERole> rolReqList2 = sheet.GetRolReqList();
                        if (rolReqList2 != null && rolReqList2.Count > 0)
                        {
                            SetAvatarInfo(sheet);
                        }
                    }
                    if ((Object)(object)m_TipButtonWindow != (Object)null)
                    {
                        m_TipButtonWindow.SetActive(true);
                        m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                    }
                    if ((Object)(object)m_EquipWindow != (Object)null)
                    {
                        m_EquipWindow.SetActive(true);
                        m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                    }
                    if ((Object)(object)m_ObtainWindow != (Object)null)
                    {
                        m_ObtainWindow.SetActive(true);
                        m_ObtainWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                    if ((Object)(object)m_AvatarWindow != (Object)null)
                    {
                        m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                    if ((Object)(object)m_CompareWindow != (Object)null)
                    {
                        m_CompareWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                }
                else
                {
                    if ((Object)(object)m_EquipWindow != (Object)null)
                    {
                        m_EquipWindow.SetActive(true);
                        m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                    }
                    if ((Object)(object)m_ObtainWindow != (Object)null)
                    {
                        m_ObtainWindow.SetActive(true);
                        m_ObtainWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                    }
                }
            }
            else if (mTipButtons != null && mTipButtons.Length > 0)
            {
                // Other equipment types with buttons still use three columns and fill the compare
                // window when a matching slot is filled; no avatar is prepared for them.
                if (mTempItemList != null && mTempItemList.Count > 0)
                {
                    PlushCompare(mTempItemList[0]);
                }
                if ((Object)(object)m_TipButtonWindow != (Object)null)
                {
                    m_TipButtonWindow.SetActive(true);
                    m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                }
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                }
                if ((Object)(object)m_ObtainWindow != (Object)null)
                {
                    m_ObtainWindow.SetActive(true);
                    m_ObtainWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
                if ((Object)(object)m_AvatarWindow != (Object)null)
                {
                    m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
                if ((Object)(object)m_CompareWindow != (Object)null)
                {
                    m_CompareWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
            }
            else
            {
                // Without buttons, equip and obtain sit side by side.
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                }
                if ((Object)(object)m_ObtainWindow != (Object)null)
                {
                    m_ObtainWindow.SetActive(true);
                    m_ObtainWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                }
            }
        }
        else
        {
            // Non-equipment items: object window at +180 and obtain list at −180.
            isEquip = false;
            PlushItem(location);
            PlushObtainWindow(location);
            if ((Object)(object)m_ObjectWindow != (Object)null)
            {
                m_ObjectWindow.SetActive(true);
                m_ObjectWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
            }
            if ((Object)(object)m_ObtainWindow != (Object)null)
            {
                m_ObtainWindow.SetActive(true);
                m_ObtainWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
            }
        }
    }

    /// <summary>
    /// Obtain layout for a bare ItemSheet. It follows InitPositionByLocationObtain, but only
    /// Fashion_Raiment reaches the try-on branch. PlushObtainWindow runs before the type test, so
    /// the obtain list is filled for every item type.
    /// </summary>
    private void InitPositionByObtain()
    {
        ItemSheet itemSheet = mHandleParam as ItemSheet;
        if (itemSheet == null)
        {
            return;
        }
        ClearData();
        PlushObtainWindow(itemSheet);
        if ((itemSheet.m_ItemType >= TItemType.BeginTotalEquip && itemSheet.m_ItemType <= TItemType.Honor) || (itemSheet.m_ItemType >= TItemType.Fashion_Wing && itemSheet.m_ItemType <= TItemType.Fashion_Raiment) || itemSheet.m_ItemType == TItemType.Honor)
        {
            isEquip = true;
            PlushEquip(itemSheet);
            if (itemSheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    if (mTempItemList != null && mTempItemList.Count > 0)
                    {
                        List<ERole> rolReqList = itemSheet.GetRolReqList();
                        if (rolReqList != null && rolReqList.Count > 0)
                        {
                            SetAvatarInfo(itemSheet);
                        }
                        PlushCompare(mTempItemList[0]);
                    }
                    else
                    {
                        List<ERole> rolReqList2 = itemSheet.GetRolReqList();
                        if (rolReqList2 != null && rolReqList2.Count > 0)
                        {
                            SetAvatarInfo(itemSheet);
                        }
                    }
                    if ((Object)(object)m_TipButtonWindow != (Object)null)
                    {
                        m_TipButtonWindow.SetActive(true);
                        m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                    }
                    if ((Object)(object)m_EquipWindow != (Object)null)
                    {
                        m_EquipWindow.SetActive(true);
                        m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                    }
                    if ((Object)(object)m_ObtainWindow != (Object)null)
                    {
                        m_ObtainWindow.SetActive(true);
                        m_ObtainWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                    if ((Object)(object)m_AvatarWindow != (Object)null)
                    {
                        m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                    if ((Object)(object)m_CompareWindow != (Object)null)
                    {
                        m_CompareWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                }
                else
                {
                    if ((Object)(object)m_EquipWindow != (Object)null)
                    {
                        m_EquipWindow.SetActive(true);
                        m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                    }
                    if ((Object)(object)m_ObtainWindow != (Object)null)
                    {
                        m_ObtainWindow.SetActive(true);
                        m_ObtainWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                    }
                }
            }
            else if (mTipButtons != null && mTipButtons.Length > 0)
            {
                if (mTempItemList != null && mTempItemList.Count > 0)
                {
                    PlushCompare(mTempItemList[0]);
                }
                if ((Object)(object)m_TipButtonWindow != (Object)null)
                {
                    m_TipButtonWindow.SetActive(true);
                    m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                }
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                }
                if ((Object)(object)m_ObtainWindow != (Object)null)
                {
                    m_ObtainWindow.SetActive(true);
                    m_ObtainWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
                if ((Object)(object)m_AvatarWindow != (Object)null)
                {
                    m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
                if ((Object)(object)m_CompareWindow != (Object)null)
                {
                    m_CompareWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
            }
            else
            {
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                }
                if ((Object)(object)m_ObtainWindow != (Object)null)
                {
                    m_ObtainWindow.SetActive(true);
                    m_ObtainWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                }
            }
        }
        else
        {
            isEquip = false;
            PlushItem(itemSheet);
            if ((Object)(object)m_ObjectWindow != (Object)null)
            {
                m_ObjectWindow.SetActive(true);
                m_ObjectWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
            }
            if ((Object)(object)m_ObtainWindow != (Object)null)
            {
                m_ObtainWindow.SetActive(true);
                m_ObtainWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
            }
        }
    }

    /// <summary>
    /// Layout for STT_Compare and STT_Package, driven by mItemList. With a second location, the
    /// item at index 0 is shown against the one at index 1 in three columns. With only one, the
    /// equip window is shown with its obtain data, and the layout widens when the item has obtain
    /// places.
    /// </summary>
    private void InitPosition()
    {
        if (mItemList == null || mItemList.Count <= 0 || mItemList[0] == null)
        {
            return;
        }
        INVENTORY.TInvLocation firstLoc = mItemList[0];
        if (firstLoc == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(firstLoc);
        if (item == null)
        {
            return;
        }
        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }
        ClearData();
        if ((sheet.m_ItemType >= TItemType.BeginTotalEquip && sheet.m_ItemType <= TItemType.Honor) || (sheet.m_ItemType >= TItemType.Fashion_Wing && sheet.m_ItemType <= TItemType.Fashion_Raiment) || sheet.m_ItemType == TItemType.Honor)
        {
            // A non-null second entry means there is an item to compare against; anything else
            // falls to the single-item branch.
            if (mItemList.Count > 1 && mItemList[1] != null)
            {
                if (sheet.m_ItemType == TItemType.LtArm || sheet.m_ItemType == TItemType.MiArm || sheet.m_ItemType == TItemType.HeArm || sheet.m_ItemType == TItemType.Fashion_Raiment)
                {
                    // The avatar window is placed but kept hidden, while SetAvatarInfo still
                    // builds the role buttons so a TryEquip click finds them ready.
                    if ((Object)(object)m_AvatarWindow != (Object)null)
                    {
                        m_AvatarWindow.SetActive(false);
                        m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                    SetAvatarInfo(firstLoc);
                }
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                }
                if ((Object)(object)m_CompareWindow != (Object)null)
                {
                    m_CompareWindow.SetActive(true);
                    m_CompareWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
                if ((Object)(object)m_TipButtonWindow != (Object)null)
                {
                    m_TipButtonWindow.SetActive(true);
                    m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                }
                // Passing the second location makes PlushEquip write the score difference.
                // Example: 1500 against 1200 shows "+300" in UpGreen.
                PlushEquip(firstLoc, mItemList[1]);
                PlushCompare(mItemList[1]);
            }
            else
            {
                // Single-item case. isEquip is assigned here but not in the compare branch above.
                isEquip = true;
                PlushEquip(firstLoc, null);
                PlushObtainWindow(firstLoc);
                if ((Object)(object)m_CompareWindow != (Object)null)
                {
                    m_CompareWindow.SetActive(false);
                }
                // LtArm, MiArm, HeArm and Fashion_Raiment get buttons at 420, the avatar shown at
                // −230 and the item at 138. Other equipment gets the two-column layout with the
                // item at −100 and buttons at 183.
                if (sheet.m_ItemType == TItemType.LtArm || sheet.m_ItemType == TItemType.MiArm || sheet.m_ItemType == TItemType.HeArm || sheet.m_ItemType == TItemType.Fashion_Raiment)
                {
                    if ((Object)(object)m_TipButtonWindow != (Object)null)
                    {
                        m_TipButtonWindow.SetActive(true);
                        m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                    }
                    if ((Object)(object)m_AvatarWindow != (Object)null)
                    {
                        m_AvatarWindow.SetActive(true);
                        m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                    if ((Object)(object)m_EquipWindow != (Object)null)
                    {
                        m_EquipWindow.SetActive(true);
                        m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                    }
                    SetAvatarInfo(firstLoc);
                }
                else
                {
                    if ((Object)(object)m_EquipWindow != (Object)null)
                    {
                        m_EquipWindow.SetActive(true);
                        m_EquipWindow.transform.localPosition = new Vector3(-100f, 60f, 0f);
                    }
                    if ((Object)(object)m_TipButtonWindow != (Object)null)
                    {
                        m_TipButtonWindow.SetActive(true);
                        m_TipButtonWindow.transform.localPosition = new Vector3(183f, 60f, 0f);
                    }
                }
                // isHaveObtainWay was just set by PlushObtainWindow for this item. When it holds,
                // the obtain list takes the −230 slot, replacing the avatar for try-on types and
                // widening the other layout to three columns.
                if (isHaveObtainWay && m_CurrObtainSheet != null && (m_CurrObtainSheet.GotoType == 1 || m_CurrObtainSheet.GotoType == 0))
                {
                    if ((Object)(object)m_TipButtonWindow != (Object)null)
                    {
                        m_TipButtonWindow.SetActive(true);
                        m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                    }
                    if ((Object)(object)m_ObtainWindow != (Object)null)
                    {
                        m_ObtainWindow.SetActive(true);
                        m_ObtainWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                    }
                    if (sheet.m_ItemType == TItemType.LtArm || sheet.m_ItemType == TItemType.MiArm || sheet.m_ItemType == TItemType.HeArm || sheet.m_ItemType == TItemType.Fashion_Raiment)
                    {
                        if ((Object)(object)m_AvatarWindow != (Object)null)
                        {
                            m_AvatarWindow.SetActive(false);
                            m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                        }
                    }
                    if ((Object)(object)m_EquipWindow != (Object)null)
                    {
                        m_EquipWindow.SetActive(true);
                        m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                    }
                }
            }
        }
        else
        {
            // Non-equipment items: object window at −100 with buttons at 183, widened to three
            // columns when obtain places exist.
            isEquip = false;
            PlushItem(firstLoc);
            PlushObtainWindow(firstLoc);
            if ((Object)(object)m_ObjectWindow != (Object)null)
            {
                m_ObjectWindow.SetActive(true);
                m_ObjectWindow.transform.localPosition = new Vector3(-100f, 60f, 0f);
            }
            if ((Object)(object)m_TipButtonWindow != (Object)null)
            {
                m_TipButtonWindow.SetActive(true);
                m_TipButtonWindow.transform.localPosition = new Vector3(183f, 60f, 0f);
            }
            if (isHaveObtainWay && m_CurrObtainSheet != null && (m_CurrObtainSheet.GotoType == 1 || m_CurrObtainSheet.GotoType == 0))
            {
                if ((Object)(object)m_TipButtonWindow != (Object)null)
                {
                    m_TipButtonWindow.SetActive(true);
                    m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                }
                if ((Object)(object)m_ObtainWindow != (Object)null)
                {
                    m_ObtainWindow.SetActive(true);
                    m_ObtainWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                }
                if ((Object)(object)m_ObjectWindow != (Object)null)
                {
                    m_ObjectWindow.SetActive(true);
                    m_ObjectWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                }
            }
        }
    }

    /// <summary>
    /// Layout for a bare ItemSheet. Equipment shows the equip window, paired with the compare
    /// window when the player has a matching slot filled; only Fashion_Raiment reaches the button
    /// and avatar branches. Gifts with buttons, which AnalyzeTipButton gives a Preview button, sit
    /// at −100 with buttons at 183. All other items are centred.
    /// </summary>
    private void InitPositionBySheet()
    {
        ItemSheet itemSheet = mHandleParam as ItemSheet;
        if (itemSheet == null)
        {
            return;
        }
        ClearData();
        if ((itemSheet.m_ItemType >= TItemType.BeginTotalEquip && itemSheet.m_ItemType <= TItemType.Honor) || (itemSheet.m_ItemType >= TItemType.Fashion_Wing && itemSheet.m_ItemType <= TItemType.Fashion_Raiment) || itemSheet.m_ItemType == TItemType.Honor)
        {
            if (itemSheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    if (mTempItemList != null && mTempItemList.Count > 0)
                    {
                        List<ERole> rolReqList = itemSheet.GetRolReqList();
                        if (rolReqList == null || rolReqList.Count == 0)
                        {
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                            }
                            if ((Object)(object)m_CompareWindow != (Object)null)
                            {
                                m_CompareWindow.SetActive(true);
                                m_CompareWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                            }
                        }
                        else
                        {
                            if ((Object)(object)m_TipButtonWindow != (Object)null)
                            {
                                m_TipButtonWindow.SetActive(true);
                                m_TipButtonWindow.transform.localPosition = new Vector3(420f, 60f, 0f);
                            }
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(138f, 60f, 0f);
                            }
                            if ((Object)(object)m_CompareWindow != (Object)null)
                            {
                                m_CompareWindow.SetActive(true);
                                m_CompareWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                            }
                            if ((Object)(object)m_AvatarWindow != (Object)null)
                            {
                                m_AvatarWindow.transform.localPosition = new Vector3(-230f, 60f, 0f);
                            }
                            SetAvatarInfo(itemSheet);
                        }
                        isEquip = true;
                        PlushEquip(itemSheet);
                        // PlushObtainWindow also sets m_JiaoyiSheet here, although no branch of
                        // this layout activates the obtain window.
                        PlushObtainWindow(itemSheet);
                        PlushCompare(mTempItemList[0]);
                    }
                    else
                    {
                        List<ERole> rolReqList2 = itemSheet.GetRolReqList();
                        if (rolReqList2 == null || rolReqList2.Count == 0)
                        {
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
                            }
                        }
                        else
                        {
                            if ((Object)(object)m_EquipWindow != (Object)null)
                            {
                                m_EquipWindow.SetActive(true);
                                m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                            }
                            if ((Object)(object)m_AvatarWindow != (Object)null)
                            {
                                m_AvatarWindow.SetActive(true);
                                m_AvatarWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                            }
                            SetAvatarInfo(itemSheet);
                        }
                        isEquip = true;
                        PlushEquip(itemSheet);
                        PlushObtainWindow(itemSheet);
                    }
                }
                else
                {
                    List<ERole> rolReqList3 = itemSheet.GetRolReqList();
                    if (rolReqList3 == null || rolReqList3.Count == 0)
                    {
                        if ((Object)(object)m_EquipWindow != (Object)null)
                        {
                            m_EquipWindow.SetActive(true);
                            m_EquipWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
                        }
                    }
                    else
                    {
                        if ((Object)(object)m_EquipWindow != (Object)null)
                        {
                            m_EquipWindow.SetActive(true);
                            m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                        }
                        if ((Object)(object)m_AvatarWindow != (Object)null)
                        {
                            m_AvatarWindow.SetActive(true);
                            m_AvatarWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                        }
                        SetAvatarInfo(itemSheet);
                    }
                    isEquip = true;
                    PlushEquip(itemSheet);
                    PlushObtainWindow(itemSheet);
                }
            }
            else if (mTempItemList != null && mTempItemList.Count > 0)
            {
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(180f, 60f, 0f);
                }
                if ((Object)(object)m_CompareWindow != (Object)null)
                {
                    m_CompareWindow.SetActive(true);
                    m_CompareWindow.transform.localPosition = new Vector3(-180f, 60f, 0f);
                }
                isEquip = true;
                PlushEquip(itemSheet);
                PlushObtainWindow(itemSheet);
                PlushCompare(mTempItemList[0]);
            }
            else
            {
                if ((Object)(object)m_EquipWindow != (Object)null)
                {
                    m_EquipWindow.SetActive(true);
                    m_EquipWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
                }
                isEquip = true;
                PlushEquip(itemSheet);
                PlushObtainWindow(itemSheet);
            }
        }
        else
        {
            // Non-equipment: a Gift with buttons gets the two-column layout so that its buttons
            // are shown.
            if (itemSheet.m_ItemType == TItemType.Gift)
            {
                if (mTipButtons != null && mTipButtons.Length > 0)
                {
                    if ((Object)(object)m_ObjectWindow != (Object)null)
                    {
                        m_ObjectWindow.SetActive(true);
                        m_ObjectWindow.transform.localPosition = new Vector3(-100f, 60f, 0f);
                    }
                    if ((Object)(object)m_TipButtonWindow != (Object)null)
                    {
                        m_TipButtonWindow.SetActive(true);
                        m_TipButtonWindow.transform.localPosition = new Vector3(183f, 60f, 0f);
                    }
                }
                else if ((Object)(object)m_ObjectWindow != (Object)null)
                {
                    m_ObjectWindow.SetActive(true);
                    m_ObjectWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
                }
            }
            else if ((Object)(object)m_ObjectWindow != (Object)null)
            {
                m_ObjectWindow.SetActive(true);
                m_ObjectWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            isEquip = false;
            PlushItem(itemSheet);
            PlushObtainWindow(itemSheet);
        }
    }

    /// <summary>
    /// Tip for an inventory location: a single centred window, either equip or object, with no
    /// buttons and no comparison. OnShow does not rebuild the button column for this type.
    /// </summary>
    private void InitPositionByInvLoc()
    {
        INVENTORY.TInvLocation location = mHandleParam as INVENTORY.TInvLocation;
        if (location == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(location);
        if (item == null)
        {
            return;
        }
        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }
        ClearData();
        if ((sheet.m_ItemType >= TItemType.BeginTotalEquip && sheet.m_ItemType <= TItemType.Honor) || (sheet.m_ItemType >= TItemType.Fashion_Wing && sheet.m_ItemType <= TItemType.Fashion_Raiment) || sheet.m_ItemType == TItemType.Honor)
        {
            if ((Object)(object)m_EquipWindow != (Object)null)
            {
                m_EquipWindow.SetActive(true);
                m_EquipWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            isEquip = true;
            PlushEquip(location, null);
            PlushObtainWindow(location);
        }
        else
        {
            if ((Object)(object)m_ObjectWindow != (Object)null)
            {
                m_ObjectWindow.SetActive(true);
                m_ObjectWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            isEquip = false;
            PlushItem(location);
            PlushObtainWindow(location);
        }
    }

    /// <summary>
    /// Gem grid tip: the described window at −100 and the buttons at 183, for equipment and other
    /// items alike.
    /// </summary>
    private void InitPositionByGemGrid()
    {
        ItemSheet itemSheet = mHandleParam as ItemSheet;
        if (itemSheet == null)
        {
            return;
        }
        ClearData();
        if ((itemSheet.m_ItemType >= TItemType.BeginTotalEquip && itemSheet.m_ItemType <= TItemType.Honor) || (itemSheet.m_ItemType >= TItemType.Fashion_Wing && itemSheet.m_ItemType <= TItemType.Fashion_Raiment) || itemSheet.m_ItemType == TItemType.Honor)
        {
            if ((Object)(object)m_EquipWindow != (Object)null)
            {
                m_EquipWindow.SetActive(true);
                m_EquipWindow.transform.localPosition = new Vector3(-100f, 60f, 0f);
            }
            if ((Object)(object)m_TipButtonWindow != (Object)null)
            {
                m_TipButtonWindow.SetActive(true);
                m_TipButtonWindow.transform.localPosition = new Vector3(183f, 60f, 0f);
            }
            isEquip = true;
            PlushEquip(itemSheet);
            PlushObtainWindow(itemSheet);
        }
        else
        {
            if ((Object)(object)m_ObjectWindow != (Object)null)
            {
                m_ObjectWindow.SetActive(true);
                m_ObjectWindow.transform.localPosition = new Vector3(-100f, 60f, 0f);
            }
            if ((Object)(object)m_TipButtonWindow != (Object)null)
            {
                m_TipButtonWindow.SetActive(true);
                m_TipButtonWindow.transform.localPosition = new Vector3(183f, 60f, 0f);
            }
            isEquip = false;
            PlushItem(itemSheet);
            PlushObtainWindow(itemSheet);
        }
    }

    /// <summary>
    /// Fills the object window from an inventory slot. Designer items move m_Objectline and
    /// m_ObjectList 10 units lower and write the role requirement into the suit label. They also
    /// look up a linked item through EquipAtlasManager: if that names a known sheet, its slot text
    /// is shown; otherwise both slot labels are hidden. Other items hide the slot labels and show
    /// the "quanzhiye" string.
    /// </summary>
    private void PlushItem(INVENTORY.TInvLocation invLoc)
    {
        if (invLoc == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null)
        {
            return;
        }
        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }
        if (sheet.m_ItemType == TItemType.Designer)
        {
            if ((Object)(object)m_Objectline != (Object)null)
            {
                ((Component)m_Objectline).transform.localPosition = new Vector3(21f, 36f, 0f);
            }
            if ((Object)(object)m_ObjectList != (Object)null)
            {
                ((Component)m_ObjectList).transform.localPosition = new Vector3(2f, -170f, 0f);
            }
            // Only designer items get the role-requirement text in the suit label.
            SetEquipSuit(sheet, m_ObjectSuit);
            string legacyitemByDesigner = Singleton<EquipAtlasManager>.GetInstance().GetLegacyitemByDesigner(sheet.sheetID.Name);
            if (string.IsNullOrEmpty(legacyitemByDesigner))
            {
                if ((Object)(object)m_ObjectSite != (Object)null)
                {
                    ((Component)m_ObjectSite).gameObject.SetActive(false);
                }
                if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                {
                    ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
                }
            }
            else
            {
                // The linked item's sheet, not the designer item's, supplies the slot text.
                ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(legacyitemByDesigner);
                if (itemSheet == null)
                {
                    if ((Object)(object)m_ObjectSite != (Object)null)
                    {
                        ((Component)m_ObjectSite).gameObject.SetActive(false);
                    }
                    if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                    {
                        ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
                    }
                }
                else
                {
                    if ((Object)(object)m_ObjectSite != (Object)null)
                    {
                        ((Component)m_ObjectSite).gameObject.SetActive(true);
                    }
                    if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                    {
                        ((Component)m_ObjectSiteTitle).gameObject.SetActive(true);
                    }
                    SetEquipSite(itemSheet, m_ObjectSite);
                }
            }
        }
        else
        {
            if ((Object)(object)m_Objectline != (Object)null)
            {
                ((Component)m_Objectline).transform.localPosition = new Vector3(21f, 46f, 0f);
            }
            if ((Object)(object)m_ObjectList != (Object)null)
            {
                ((Component)m_ObjectList).transform.localPosition = new Vector3(2f, -160f, 0f);
            }
            if ((Object)(object)m_ObjectSite != (Object)null)
            {
                ((Component)m_ObjectSite).gameObject.SetActive(false);
            }
            if ((Object)(object)m_ObjectSiteTitle != (Object)null)
            {
                ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
            }
            if ((Object)(object)m_ObjectSuit != (Object)null)
            {
                m_ObjectSuit.text = StringManagerParser.instance().GetStaticStringVal("quanzhiye");
            }
        }
        if ((Object)(object)m_ObjectList != (Object)null)
        {
            // The scroll view is reset on every fill so that a previous tip's scroll offset does
            // not carry over.
            m_ObjectList.ResetPosition();
        }
        if ((Object)(object)m_ObjectName != (Object)null)
        {
            m_ObjectName.text = sheet.m_Name;
        }
        SetLabelColor(m_ObjectName, sheet.ItemClass);
        if ((Object)(object)m_ObjectUIItem != (Object)null)
        {
            m_ObjectUIItem.SetInfo(invLoc);
        }
        SetExpirtedTime(item, m_ObjectExpirtedTime);
        if ((Object)(object)m_ObjectType != (Object)null)
        {
            m_ObjectType.text = StringManagerParser.instance().GetStaticStringVal(((Enum)sheet.m_ItemType).ToString());
        }
        SetObjectlevel(sheet);
        // The slot's own rune experience is passed in; SetObjectDesc asks UIToolTipManagerEx
        // instead when it is 0.
        SetObjectDesc(sheet, item.GetRuneExp());
    }

    /// <summary>
    /// Sheet-only variant of the object fill. It shows the sheet's icon without instance data. It
    /// uses the sheet expiry overload, which writes the "weizhi" string, and rune experience comes
    /// only from the tooltip manager lookup.
    /// </summary>
    private void PlushItem(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return;
        }
        if (sheet.m_ItemType == TItemType.Designer)
        {
            if ((Object)(object)m_Objectline != (Object)null)
            {
                ((Component)m_Objectline).transform.localPosition = new Vector3(21f, 36f, 0f);
            }
            if ((Object)(object)m_ObjectList != (Object)null)
            {
                ((Component)m_ObjectList).transform.localPosition = new Vector3(2f, -170f, 0f);
            }
            SetEquipSuit(sheet, m_ObjectSuit);
            string legacyitemByDesigner = Singleton<EquipAtlasManager>.GetInstance().GetLegacyitemByDesigner(sheet.sheetID.Name);
            if (string.IsNullOrEmpty(legacyitemByDesigner))
            {
                if ((Object)(object)m_ObjectSite != (Object)null)
                {
                    ((Component)m_ObjectSite).gameObject.SetActive(false);
                }
                if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                {
                    ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
                }
            }
            else
            {
                ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(legacyitemByDesigner);
                if (itemSheet == null)
                {
                    if ((Object)(object)m_ObjectSite != (Object)null)
                    {
                        ((Component)m_ObjectSite).gameObject.SetActive(false);
                    }
                    if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                    {
                        ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
                    }
                }
                else
                {
                    if ((Object)(object)m_ObjectSite != (Object)null)
                    {
                        ((Component)m_ObjectSite).gameObject.SetActive(true);
                    }
                    if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                    {
                        ((Component)m_ObjectSiteTitle).gameObject.SetActive(true);
                    }
                    SetEquipSite(itemSheet, m_ObjectSite);
                }
            }
        }
        else
        {
            if ((Object)(object)m_Objectline != (Object)null)
            {
                ((Component)m_Objectline).transform.localPosition = new Vector3(21f, 46f, 0f);
            }
            if ((Object)(object)m_ObjectList != (Object)null)
            {
                ((Component)m_ObjectList).transform.localPosition = new Vector3(2f, -160f, 0f);
            }
            if ((Object)(object)m_ObjectSite != (Object)null)
            {
                ((Component)m_ObjectSite).gameObject.SetActive(false);
            }
            if ((Object)(object)m_ObjectSiteTitle != (Object)null)
            {
                ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
            }
            if ((Object)(object)m_ObjectSuit != (Object)null)
            {
                m_ObjectSuit.text = StringManagerParser.instance().GetStaticStringVal("quanzhiye");
            }
        }
        if ((Object)(object)m_ObjectList != (Object)null)
        {
            m_ObjectList.ResetPosition();
        }
        if ((Object)(object)m_ObjectName != (Object)null)
        {
            m_ObjectName.text = sheet.m_Name;
        }
        if ((Object)(object)m_ObjectUIItem != (Object)null)
        {
            m_ObjectUIItem.SetSheet(sheet, false);
        }
        SetExpirtedTime(sheet, m_ObjectExpirtedTime);
        SetLabelColor(m_ObjectName, sheet.ItemClass);
        if ((Object)(object)m_ObjectType != (Object)null)
        {
            m_ObjectType.text = StringManagerParser.instance().GetStaticStringVal(((Enum)sheet.m_ItemType).ToString());
        }
        SetObjectlevel(sheet);
        SetObjectDesc(sheet);
    }

    /// <summary>
    /// Variant for another player's item. The sheet comes from slot_info.sheet_id, and rune
    /// experience from slot_info.rune_exp cast to uint.
    /// </summary>
    private void PlushItem(PBMsgItem item)
    {
        if (item != null && item.slot_info != null)
        {
            ItemSheet msgSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(item.slot_info.sheet_id) as ItemSheet;
            if (msgSheet != null)
            {
                if (msgSheet.m_ItemType == TItemType.Designer)
                {
                    if ((Object)(object)m_Objectline != (Object)null)
                    {
                        ((Component)m_Objectline).transform.localPosition = new Vector3(21f, 36f, 0f);
                    }
                    if ((Object)(object)m_ObjectList != (Object)null)
                    {
                        ((Component)m_ObjectList).transform.localPosition = new Vector3(2f, -170f, 0f);
                    }
                    SetEquipSuit(msgSheet, m_ObjectSuit);
                    string legacyitemByDesigner = Singleton<EquipAtlasManager>.GetInstance().GetLegacyitemByDesigner(msgSheet.sheetID.Name);
                    if (string.IsNullOrEmpty(legacyitemByDesigner))
                    {
                        if ((Object)(object)m_ObjectSite != (Object)null)
                        {
                            ((Component)m_ObjectSite).gameObject.SetActive(false);
                        }
                        if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                        {
                            ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
                        }
                    }
                    else
                    {
                        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(legacyitemByDesigner);
                        if (itemSheet == null)
                        {
                            if ((Object)(object)m_ObjectSite != (Object)null)
                            {
                                ((Component)m_ObjectSite).gameObject.SetActive(false);
                            }
                            if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                            {
                                ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
                            }
                        }
                        else
                        {
                            if ((Object)(object)m_ObjectSite != (Object)null)
                            {
                                ((Component)m_ObjectSite).gameObject.SetActive(true);
                            }
                            if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                            {
                                ((Component)m_ObjectSiteTitle).gameObject.SetActive(true);
                            }
                            SetEquipSite(itemSheet, m_ObjectSite);
                        }
                    }
                }
                else
                {
                    if ((Object)(object)m_Objectline != (Object)null)
                    {
                        ((Component)m_Objectline).transform.localPosition = new Vector3(21f, 46f, 0f);
                    }
                    if ((Object)(object)m_ObjectList != (Object)null)
                    {
                        ((Component)m_ObjectList).transform.localPosition = new Vector3(2f, -160f, 0f);
                    }
                    if ((Object)(object)m_ObjectSite != (Object)null)
                    {
                        ((Component)m_ObjectSite).gameObject.SetActive(false);
                    }
                    if ((Object)(object)m_ObjectSiteTitle != (Object)null)
                    {
                        ((Component)m_ObjectSiteTitle).gameObject.SetActive(false);
                    }
                    if ((Object)(object)m_ObjectSuit != (Object)null)
                    {
                        m_ObjectSuit.text = StringManagerParser.instance().GetStaticStringVal("quanzhiye");
                    }
                }
                if ((Object)(object)m_ObjectList != (Object)null)
                {
                    m_ObjectList.ResetPosition();
                }
                if ((Object)(object)m_ObjectName != (Object)null)
                {
                    m_ObjectName.text = msgSheet.m_Name;
                }
                SetLabelColor(m_ObjectName, msgSheet.ItemClass);
                if ((Object)(object)m_ObjectUIItem != (Object)null)
                {
                    m_ObjectUIItem.SetMsgItem(item);
                }
                SetExpirtedTime(item, m_ObjectExpirtedTime);
                if ((Object)(object)m_ObjectType != (Object)null)
                {
                    m_ObjectType.text = StringManagerParser.instance().GetStaticStringVal(((Enum)msgSheet.m_ItemType).ToString());
                }
                SetObjectlevel(msgSheet);
                SetObjectDesc(msgSheet, (uint)item.slot_info.rune_exp);
            }
        }
    }

    /// <summary>
    /// Shows the required level and colours it MainText when the player's level meets it, LackRed
    /// otherwise. Example: a requirement of 40 with the player at 38 gives "40" in LackRed. Nothing
    /// is written without a user entity.
    /// </summary>
    private void SetObjectlevel(ItemSheet itemSheet)
    {
        if (itemSheet != null && !((Object)(object)m_ObjectLevel == (Object)null))
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                m_ObjectLevel.text = itemSheet.userMinLevel.ToString();
                int levelValue = userEntity.GetLevelValue();
                if (levelValue >= itemSheet.userMinLevel)
                {
                    ((UIWidget)m_ObjectLevel).color = PkgSetting.MainText;
                }
                else
                {
                    ((UIWidget)m_ObjectLevel).color = PkgSetting.LackRed;
                }
            }
        }
    }

    /// <summary>
    /// For runes, appends a rune experience line after a blank line. If runeExp is still 0 after
    /// the lookup, only the plain description is shown, with no "0" line. The appended number is
    /// the resulting runeExp value.
    /// </summary>
    private void SetObjectDesc(ItemSheet itemSheet, uint runeExp = 0u)
    {
        if (itemSheet != null && !((Object)(object)m_ObjectDesc == (Object)null))
        {
            StringBuilder stringBuilder = new StringBuilder(itemSheet.itemDescription);
            if (itemSheet.m_ItemType == TItemType.Rune)
            {
                if (runeExp == 0)
                {
                    runeExp = Singleton<UIToolTipManagerEx>.GetInstance().GetRuneExp(itemSheet);
                }
                if (runeExp == 0)
                {
                    m_ObjectDesc.text = stringBuilder.ToString();
                    return;
                }
                // The localized "RuneExp" text is concatenated directly with the number, so any
                // separator has to be part of that string.
                stringBuilder.Append("\n\n" + StringManagerParser.instance().GetStaticStringVal("RuneExp") + runeExp);
            }
            m_ObjectDesc.text = stringBuilder.ToString();
        }
    }

    /// <summary>
    /// Maps item quality to the name colour. Orange, Shen and Sheng share PkgSetting.ClassOrange,
    /// and any other class leaves the label colour as it was.
    /// </summary>
    private void SetLabelColor(UILabel label, TItemClass mclass)
    {
        if (!((Object)(object)label == (Object)null))
        {
            switch (mclass)
            {
                case TItemClass.White:
                    ((UIWidget)label).color = Color.white;
                    break;
                case TItemClass.Green:
                    ((UIWidget)label).color = PkgSetting.ClassGreen;
                    break;
                case TItemClass.Blue:
                    ((UIWidget)label).color = PkgSetting.ClassBlue;
                    break;
                case TItemClass.Purple:
                    ((UIWidget)label).color = PkgSetting.ClassPurple;
                    break;
                case TItemClass.Orange:
                case TItemClass.Shen:
                case TItemClass.Sheng:
                    ((UIWidget)label).color = PkgSetting.ClassOrange;
                    break;
            }
        }
    }

    /// <summary>
    /// Fills the equip window from a slot in the local inventory. When curEquipLoc is given, the
    /// difference label compares this item's battle score with that slot's item; otherwise the
    /// label is cleared. Base rows are built first because their count decides where the
    /// additional-property block goes.
    /// </summary>
    private void PlushEquip(INVENTORY.TInvLocation invLoc, INVENTORY.TInvLocation curEquipLoc)
    {
        if (invLoc == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null)
        {
            return;
        }
        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }
        if ((Object)(object)m_EquipList != (Object)null)
        {
            m_EquipList.ResetPosition();
        }
        // Enchanted items show the level after the name. Example: enchant level 3 appends "+3";
        // level 0 shows the bare name.
        if (item.GetEnchantLv() > 0)
        {
            if ((Object)(object)m_EquipName != (Object)null)
            {
                m_EquipName.text = sheet.m_Name + "+" + item.GetEnchantLv();
            }
        }
        else if ((Object)(object)m_EquipName != (Object)null)
        {
            m_EquipName.text = sheet.m_Name;
        }
        SetLabelColor(m_EquipName, sheet.ItemClass);
        if ((Object)(object)m_EquipUIItem != (Object)null)
        {
            m_EquipUIItem.SetInfo(invLoc);
        }
        // The bind state picks one of two string keys, "Binded" or "EquipBind".
        if (item.IsBind())
        {
            if ((Object)(object)m_EquipBind != (Object)null)
            {
                m_EquipBind.text = StringManagerParser.instance().GetStaticStringVal("Binded");
            }
        }
        else if ((Object)(object)m_EquipBind != (Object)null)
        {
            m_EquipBind.text = StringManagerParser.instance().GetStaticStringVal("EquipBind");
        }
        if ((Object)(object)m_EquipScore != (Object)null)
        {
            m_EquipScore.text = item.GetBattleScore().ToString();
        }
        SetEquipSite(sheet, m_EquipSite);
        SetEquipSuit(sheet, m_EquipSuit);
        SetEquiplevel(sheet, m_EquipLevel);
        // Stars, durability, time and colour all use instance data from the slot rather than sheet
        // defaults.
        SetEquipStar(m_EquipStars, item.GetProStar());
        SetNaiJIu(item, m_EquipNaiJiu);
        SetExpirtedTime(item, m_EquipExpirtedTime);
        SetEquipColorStyle(sheet, item.GetColorStyleId(), m_EquipColor);
        // baseRowCount receives the number of base property rows. SetEquipP2Pos uses it to place the
        // additional-property block directly beneath them.
        int baseRowCount = 0;
        SetEquipBasePro(item.GetEquipMainProList(), sheet.ItemClass, ref baseRowCount);
        SetEquipP2Pos(baseRowCount, m_EquipP2);
        // The count line is a format string with two arguments: the number of additional
        // properties on this item and the maximum for its quality from
        // AdditionalPropertySheetManager, for example 2 and 4.
        if ((Object)(object)m_EquipMainProNum != (Object)null)
        {
            m_EquipMainProNum.text = string.Format(StringManagerParser.instance().GetStaticStringVal("EquipAddProNum"), item.GetEquipAddProList().Count, Singleton<AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(sheet.ItemClass));
        }
        SetEquipAddPro(item.GetEquipAddProList(), sheet.ItemClass);
        // Without a comparison location, the difference label is cleared and the method ends.
        if (curEquipLoc == null)
        {
            if ((Object)(object)m_EquipScoreCompare != (Object)null)
            {
                m_EquipScoreCompare.text = string.Empty;
            }
            return;
        }
        // Without a difference label there is nothing to write. An unresolved comparison slot also
        // returns early, leaving the label's earlier text.
        if ((Object)(object)m_EquipScoreCompare == (Object)null)
        {
            return;
        }
        GameItemSlot item2 = Singleton<PlayerInvManager>.GetInstance().GetItem(curEquipLoc);
        if (item2 == null)
        {
            return;
        }
        // Higher score shows "+" and the gap in UpGreen, an equal score shows nothing, and a lower
        // score shows "-" and the gap in DownRed. Example: 900 against 1000 gives "-100".
        if (item.GetBattleScore() > item2.GetBattleScore())
        {
            m_EquipScoreCompare.text = "+" + (item.GetBattleScore() - item2.GetBattleScore());
            ((UIWidget)m_EquipScoreCompare).color = PkgSetting.UpGreen;
        }
        else if (item.GetBattleScore() == item2.GetBattleScore())
        {
            m_EquipScoreCompare.text = string.Empty;
        }
        else
        {
            m_EquipScoreCompare.text = "-" + (item2.GetBattleScore() - item.GetBattleScore());
            ((UIWidget)m_EquipScoreCompare).color = PkgSetting.DownRed;
        }
    }

    /// <summary>
    /// Definition-only fill for items that are not an inventory instance. The score shows the
    /// "weizhi" string and five stars are lit. Durability shows the sheet value on both sides, the
    /// colour style comes from CreatePlayerManager, and base rows come from the sheet's best
    /// properties. The additional block is hidden and no difference is shown.
    /// </summary>
    private void PlushEquip(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return;
        }
        if ((Object)(object)m_EquipList != (Object)null)
        {
            m_EquipList.ResetPosition();
        }
        if ((Object)(object)m_EquipName != (Object)null)
        {
            m_EquipName.text = sheet.m_Name;
        }
        SetLabelColor(m_EquipName, sheet.ItemClass);
        if ((Object)(object)m_EquipUIItem != (Object)null)
        {
            m_EquipUIItem.SetSheet(sheet, false);
        }
        // The bind label is made visible but its text is not rewritten, so it keeps whatever the
        // last fill wrote.
        if ((Object)(object)m_EquipBind != (Object)null)
        {
            ((Component)m_EquipBind).gameObject.SetActive(true);
        }
        if ((Object)(object)m_EquipScore != (Object)null)
        {
            m_EquipScore.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
        }
        SetEquipSite(sheet, m_EquipSite);
        SetEquipSuit(sheet, m_EquipSuit);
        SetEquiplevel(sheet, m_EquipLevel);
        SetEquipStar(m_EquipStars, 5);
        SetNaiJIu(sheet, m_EquipNaiJiu);
        SetExpirtedTime(sheet, m_EquipExpirtedTime);
        SetEquipColorStyle(sheet, Singleton<CreatePlayerManager>.GetInstance().GetStyleIdBySheet(sheet), m_EquipColor);
        SetEquipBasePro(sheet.GetBestPropertys(), sheet.ItemClass);
        if ((Object)(object)m_EquipP2 != (Object)null)
        {
            m_EquipP2.SetActive(false);
        }
        if ((Object)(object)m_EquipScoreCompare != (Object)null)
        {
            m_EquipScoreCompare.text = string.Empty;
        }
    }

    /// <summary>
    /// Fills the equip window from another player's PBMsgItem. Enchant level, bind flag, battle
    /// score, stars, colour style and both property lists all come from slot_info. No score
    /// comparison is drawn.
    /// </summary>
    private void PlushEquip(PBMsgItem item)
    {
        if (item != null && item.slot_info != null)
        {
            ItemSheet msgSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(item.slot_info.sheet_id) as ItemSheet;
            if (msgSheet != null)
            {
                if ((Object)(object)m_EquipList != (Object)null)
                {
                    m_EquipList.ResetPosition();
                }
                if (item.slot_info.enchant_lv > 0)
                {
                    if ((Object)(object)m_EquipName != (Object)null)
                    {
                        m_EquipName.text = msgSheet.m_Name + "+" + item.slot_info.enchant_lv;
                    }
                }
                else if ((Object)(object)m_EquipName != (Object)null)
                {
                    m_EquipName.text = msgSheet.m_Name;
                }
                SetLabelColor(m_EquipName, msgSheet.ItemClass);
                if ((Object)(object)m_EquipUIItem != (Object)null)
                {
                    m_EquipUIItem.SetMsgItem(item);
                }
                if (item.slot_info.bind != 0)
                {
                    if ((Object)(object)m_EquipBind != (Object)null)
                    {
                        m_EquipBind.text = StringManagerParser.instance().GetStaticStringVal("Binded");
                    }
                }
                else if ((Object)(object)m_EquipBind != (Object)null)
                {
                    m_EquipBind.text = StringManagerParser.instance().GetStaticStringVal("EquipBind");
                }
                if ((Object)(object)m_EquipScore != (Object)null)
                {
                    m_EquipScore.text = item.slot_info.bat_score.ToString();
                }
                SetEquipSite(msgSheet, m_EquipSite);
                SetEquipSuit(msgSheet, m_EquipSuit);
                SetEquiplevel(msgSheet, m_EquipLevel);
                SetEquipStar(m_EquipStars, item.slot_info.StaticProStar);
                SetNaiJIu(item, m_EquipNaiJiu);
                SetExpirtedTime(item, m_EquipExpirtedTime);
                SetEquipColorStyle(msgSheet, item.slot_info.color_style_id, m_EquipColor);
                int baseRowCount = 0;
                SetEquipBasePro(item.slot_info.stat_pro.properties, msgSheet.ItemClass, ref baseRowCount);
                SetEquipP2Pos(baseRowCount, m_EquipP2);
                // Expects slot_info to carry add_pro, just as stat_pro is used for the base rows
                // above.
                if ((Object)(object)m_EquipMainProNum != (Object)null)
                {
                    m_EquipMainProNum.text = string.Format(StringManagerParser.instance().GetStaticStringVal("EquipAddProNum"), item.slot_info.add_pro.properties.Count, Singleton<AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(msgSheet.ItemClass));
                }
                SetEquipAddPro(item.slot_info.add_pro.properties, msgSheet.ItemClass);
                if ((Object)(object)m_EquipScoreCompare != (Object)null)
                {
                    m_EquipScoreCompare.text = string.Empty;
                }
            }
        }
    }

    /// <summary>
    /// Builds the base-property rows from a slot's property list. Property types 13/14 are the
    /// minimum and maximum of the first range and become one row with type 9. Types 15/16 do the
    /// same for the second range and become type 10. Range rows come first, then the remaining
    /// properties in list order. rowCount receives the number of rows.
    /// </summary>
    private void SetEquipBasePro(List<ZentaRix.PBProperty> list, TItemClass mClass, ref int rowCount)
    {
        if (!((Object)(object)m_EquipP1 == (Object)null) && !((Object)(object)m_EquipBaseProObj == (Object)null) && list != null)
        {
            List<ZentaRix.PBProperty> validList = new List<ZentaRix.PBProperty>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    validList.Add(list[i]);
                }
            }
            ZentaRix.PBProperty maxFirst = null;
            ZentaRix.PBProperty minFirst = null;
            ZentaRix.PBProperty maxSecond = null;
            ZentaRix.PBProperty minSecond = null;
            // Walks backwards so that RemoveAt does not shift entries not yet visited. If a type
            // appears twice, the entry earliest in the list is kept, because it is assigned last;
            // every copy is removed from validList.
            for (int idx = validList.Count - 1; idx >= 0; idx--)
            {
                if (validList[idx] != null)
                {
                    if (validList[idx].funcType == 14)
                    {
                        maxFirst = validList[idx];
                        validList.RemoveAt(idx);
                    }
                    else if (validList[idx].funcType == 13)
                    {
                        minFirst = validList[idx];
                        validList.RemoveAt(idx);
                    }
                    else if (validList[idx].funcType == 16)
                    {
                        maxSecond = validList[idx];
                        validList.RemoveAt(idx);
                    }
                    else if (validList[idx].funcType == 15)
                    {
                        minSecond = validList[idx];
                        validList.RemoveAt(idx);
                    }
                }
            }
            // A half pair, such as a 14 without a 13, counts as no range. Its entry was already
            // removed above, so it does not appear at all.
            int rangeCount = 0;
            if (maxFirst != null && minFirst != null)
            {
                rangeCount++;
            }
            if (maxSecond != null && minSecond != null)
            {
                rangeCount++;
            }
            List<ProData> proList = new List<ProData>();
            ProData proData = null;
            // With one range, the inner test finds which pair is complete. With two, the first
            // pair's row comes before the second's.
            if (rangeCount == 1)
            {
                if (maxFirst != null && minFirst != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 9;
                    proData.m_Quality = maxFirst.quality;
                    // funcMode 1 or 2 prints raw values, while 3 or 4 divides by 100 and adds a
                    // percent sign. Example: 1250 and 1875 in mode 3 give "12.5% - 18.75%". Any
                    // other mode leaves m_Value unset.
                    if (maxFirst.funcMode == 1 || maxFirst.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minFirst.value, maxFirst.value);
                    }
                    else if (maxFirst.funcMode == 3 || maxFirst.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minFirst.value / 100f, (float)maxFirst.value / 100f);
                    }
                }
                else if (maxSecond != null && minSecond != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 10;
                    proData.m_Quality = maxSecond.quality;
                    if (maxSecond.funcMode == 1 || maxSecond.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minSecond.value, maxSecond.value);
                    }
                    else if (maxSecond.funcMode == 3 || maxSecond.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minSecond.value / 100f, (float)maxSecond.value / 100f);
                    }
                }
                proList.Add(proData);
            }
            else if (rangeCount == 2)
            {
                if (maxFirst != null && minFirst != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 9;
                    proData.m_Quality = maxFirst.quality;
                    if (maxFirst.funcMode == 1 || maxFirst.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minFirst.value, maxFirst.value);
                    }
                    else if (maxFirst.funcMode == 3 || maxFirst.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minFirst.value / 100f, (float)maxFirst.value / 100f);
                    }
                    proList.Add(proData);
                }
                if (maxSecond != null && minSecond != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 10;
                    proData.m_Quality = maxSecond.quality;
                    if (maxSecond.funcMode == 1 || maxSecond.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minSecond.value, maxSecond.value);
                    }
                    else if (maxSecond.funcMode == 3 || maxSecond.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minSecond.value / 100f, (float)maxSecond.value / 100f);
                    }
                    proList.Add(proData);
                }
            }
            // Ordinary properties follow the range rows, one row each, formatted by the same
            // funcMode rule.
            for (int j = 0; j < validList.Count; j++)
            {
                if (validList[j] != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = validList[j].funcType;
                    proData.m_Quality = validList[j].quality;
                    if (validList[j].funcMode == 1 || validList[j].funcMode == 2)
                    {
                        proData.m_Value = $"{validList[j].value}";
                    }
                    else if (validList[j].funcMode == 3 || validList[j].funcMode == 4)
                    {
                        proData.m_Value = $"{(float)validList[j].value / 100f}%";
                    }
                    proList.Add(proData);
                }
            }
            rowCount = proList.Count;
            // Rows are pooled in m_EquipProList. When more are needed, existing rows are refreshed
            // and the rest are cloned from m_EquipBaseProObj; otherwise surplus rows are
            // deactivated.
            if (proList.Count > m_EquipProList.Count)
            {
                for (int k = 0; k < m_EquipProList.Count; k++)
                {
                    if (proList[k] != null && m_EquipProList[k] != null)
                    {
                        if ((Object)(object)m_EquipProList[k].m_Obj != (Object)null)
                        {
                            m_EquipProList[k].m_Obj.SetActive(true);
                        }
                        m_EquipProList[k].SetInfo(proList[k], k, mClass, false);
                    }
                }
                // New rows go under m_EquipP1 at y = 142 − 30 × index. Example: index 0 sits at
                // 142, index 3 at 52.
                for (int l = m_EquipProList.Count; l < proList.Count; l++)
                {
                    if (proList[l] != null)
                    {
                        GameObject proObj = Object.Instantiate((Object)(object)m_EquipBaseProObj) as GameObject;
                        proObj.SetActive(true);
                        ((Object)proObj).name = string.Format("pro{0}", l);
                        proObj.transform.parent = m_EquipP1.transform;
                        proObj.transform.localScale = Vector3.one;
                        proObj.transform.localPosition = new Vector3(-124f, (float)(142 + l * -30), -1f);
                        PropertyItem propertyItem = new PropertyItem();
                        propertyItem.Init(proObj);
                        propertyItem.SetInfo(proList[l], l, mClass, false);
                        m_EquipProList.Add(propertyItem);
                    }
                }
                return;
            }
            for (int m = 0; m < proList.Count; m++)
            {
                if (proList[m] != null && m_EquipProList[m] != null)
                {
                    if ((Object)(object)m_EquipProList[m].m_Obj != (Object)null)
                    {
                        m_EquipProList[m].m_Obj.SetActive(true);
                    }
                    m_EquipProList[m].SetInfo(proList[m], m, mClass, false);
                }
            }
            for (int n = proList.Count; n < m_EquipProList.Count; n++)
            {
                if (m_EquipProList[n] != null && (Object)(object)m_EquipProList[n].m_Obj != (Object)null)
                {
                    m_EquipProList[n].m_Obj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Sheet-based counterpart of the overload above, taking a DfnProperty array. It pairs and
    /// formats values the same way but gives no row count and forces quality to 0. New rows are
    /// placed at y = 140 − 30 × index, two units above the slot-based rows.
    /// </summary>
    private void SetEquipBasePro(DfnProperty[] list, TItemClass mClass)
    {
        if ((Object)(object)m_EquipP1 == (Object)null || (Object)(object)m_EquipBaseProObj == (Object)null || list == null)
        {
            return;
        }
        List<DfnProperty> validList = new List<DfnProperty>();
        for (int i = 0; i < list.Length; i++)
        {
            if (list[i] != null)
            {
                validList.Add(list[i]);
            }
        }
        DfnProperty maxFirst = null;
        DfnProperty minFirst = null;
        DfnProperty maxSecond = null;
        DfnProperty minSecond = null;
        for (int idx = validList.Count - 1; idx >= 0; idx--)
        {
            if (validList[idx] != null)
            {
                if (validList[idx].PropertyType == 14)
                {
                    maxFirst = validList[idx];
                    validList.RemoveAt(idx);
                }
                else if (validList[idx].PropertyType == 13)
                {
                    minFirst = validList[idx];
                    validList.RemoveAt(idx);
                }
                else if (validList[idx].PropertyType == 16)
                {
                    maxSecond = validList[idx];
                    validList.RemoveAt(idx);
                }
                else if (validList[idx].PropertyType == 15)
                {
                    minSecond = validList[idx];
                    validList.RemoveAt(idx);
                }
            }
        }
        int rangeCount = 0;
        if (maxFirst != null && minFirst != null)
        {
            rangeCount++;
        }
        if (maxSecond != null && minSecond != null)
        {
            rangeCount++;
        }
        List<ProData> proList = new List<ProData>();
        ProData proData = null;
        if (rangeCount == 1)
        {
            if (maxFirst != null && minFirst != null)
            {
                proData = new ProData();
                proData.m_ProFuc = 9;
                proData.m_Quality = 0;
                // ProFuc takes the place that funcMode has in the slot-based version: 1 or 2
                // prints raw values, 3 or 4 prints percentages.
                if (maxFirst.ProFuc == 1 || maxFirst.ProFuc == 2)
                {
                    proData.m_Value = string.Format("{0} - {1}", minFirst.Value, maxFirst.Value);
                }
                else if (maxFirst.ProFuc == 3 || maxFirst.ProFuc == 4)
                {
                    proData.m_Value = string.Format("{0}% - {1}%", minFirst.Value / 100f, maxFirst.Value / 100f);
                }
            }
            else if (maxSecond != null && minSecond != null)
            {
                proData = new ProData();
                proData.m_ProFuc = 10;
                proData.m_Quality = 0;
                if (maxSecond.ProFuc == 1 || maxSecond.ProFuc == 2)
                {
                    proData.m_Value = string.Format("{0} - {1}", minSecond.Value, maxSecond.Value);
                }
                else if (maxSecond.ProFuc == 3 || maxSecond.ProFuc == 4)
                {
                    proData.m_Value = string.Format("{0}% - {1}%", minSecond.Value / 100f, maxSecond.Value / 100f);
                }
            }
            proList.Add(proData);
        }
        else if (rangeCount == 2)
        {
            if (maxFirst != null && minFirst != null)
            {
                proData = new ProData();
                proData.m_ProFuc = 9;
                proData.m_Quality = 0;
                if (maxFirst.ProFuc == 1 || maxFirst.ProFuc == 2)
                {
                    proData.m_Value = string.Format("{0} - {1}", minFirst.Value, maxFirst.Value);
                }
                else if (maxFirst.ProFuc == 3 || maxFirst.ProFuc == 4)
                {
                    proData.m_Value = string.Format("{0}% - {1}%", minFirst.Value / 100f, maxFirst.Value / 100f);
                }
                proList.Add(proData);
            }
            if (maxSecond != null && minSecond != null)
            {
                proData = new ProData();
                proData.m_ProFuc = 10;
                proData.m_Quality = 0;
                if (maxSecond.ProFuc == 1 || maxSecond.ProFuc == 2)
                {
                    proData.m_Value = string.Format("{0} - {1}", minSecond.Value, maxSecond.Value);
                }
                else if (maxSecond.ProFuc == 3 || maxSecond.ProFuc == 4)
                {
                    proData.m_Value = string.Format("{0}% - {1}%", minSecond.Value / 100f, maxSecond.Value / 100f);
                }
                proList.Add(proData);
            }
        }
        for (int i = 0; i < validList.Count; i++)
        {
            if (validList[i] != null)
            {
                proData = new ProData();
                proData.m_ProFuc = (int)validList[i].PropertyType;
                proData.m_Quality = 0;
                if (validList[i].ProFuc == 1 || validList[i].ProFuc == 2)
                {
                    proData.m_Value = $"{validList[i].Value}";
                }
                else if (validList[i].ProFuc == 3 || validList[i].ProFuc == 4)
                {
                    proData.m_Value = $"{validList[i].Value / 100f}%";
                }
                proList.Add(proData);
            }
        }
        if (proList.Count > m_EquipProList.Count)
        {
            for (int j = 0; j < m_EquipProList.Count; j++)
            {
                if (proList[j] != null && m_EquipProList[j] != null)
                {
                    if ((Object)(object)m_EquipProList[j].m_Obj != (Object)null)
                    {
                        m_EquipProList[j].m_Obj.SetActive(true);
                    }
                    m_EquipProList[j].SetInfo(proList[j], j, mClass, false);
                }
            }
            for (int k = m_EquipProList.Count; k < proList.Count; k++)
            {
                if (proList[k] != null)
                {
                    GameObject proObj = Object.Instantiate((Object)(object)m_EquipBaseProObj) as GameObject;
                    proObj.SetActive(true);
                    ((Object)proObj).name = string.Format("pro{0}", k);
                    proObj.transform.parent = m_EquipP1.transform;
                    proObj.transform.localScale = Vector3.one;
                    proObj.transform.localPosition = new Vector3(-124f, (float)(140 + k * -30), -1f);
                    PropertyItem propertyItem = new PropertyItem();
                    propertyItem.Init(proObj);
                    propertyItem.SetInfo(proList[k], k, mClass, false);
                    m_EquipProList.Add(propertyItem);
                }
            }
            return;
        }
        for (int l = 0; l < proList.Count; l++)
        {
            if (proList[l] != null && m_EquipProList[l] != null)
            {
                if ((Object)(object)m_EquipProList[l].m_Obj != (Object)null)
                {
                    m_EquipProList[l].m_Obj.SetActive(true);
                }
                m_EquipProList[l].SetInfo(proList[l], l, mClass, false);
            }
        }
        for (int m = proList.Count; m < m_EquipProList.Count; m++)
        {
            if (m_EquipProList[m] != null && (Object)(object)m_EquipProList[m].m_Obj != (Object)null)
            {
                m_EquipProList[m].m_Obj.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Builds one row per non-null additional property, formatted by the same funcMode rule as the
    /// base rows. It passes true as SetInfo's last argument, where the base rows pass false.
    /// </summary>
    private void SetEquipAddPro(List<ZentaRix.PBProperty> list, TItemClass mClass)
    {
        if (!((Object)(object)m_EquipP2 == (Object)null) && !((Object)(object)m_EquipMainProObj == (Object)null) && list != null)
        {
            List<ProData> proList = new List<ProData>();
            ProData proData = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = list[i].funcType;
                    proData.m_Quality = list[i].quality;
                    if (list[i].funcMode == 1 || list[i].funcMode == 2)
                    {
                        proData.m_Value = $"{list[i].value}";
                    }
                    else if (list[i].funcMode == 3 || list[i].funcMode == 4)
                    {
                        proData.m_Value = $"{(float)list[i].value / 100f}%";
                    }
                    proList.Add(proData);
                }
            }
            if (proList.Count > m_EquipAddList.Count)
            {
                for (int j = 0; j < m_EquipAddList.Count; j++)
                {
                    if (proList[j] != null && m_EquipAddList[j] != null)
                    {
                        if ((Object)(object)m_EquipAddList[j].m_Obj != (Object)null)
                        {
                            m_EquipAddList[j].m_Obj.SetActive(true);
                        }
                        m_EquipAddList[j].SetInfo(proList[j], j, mClass, true);
                    }
                }
                // New rows go under m_EquipP2 at y = 150 − 29 × index. Example: index 2 sits at
                // 92.
                for (int k = m_EquipAddList.Count; k < proList.Count; k++)
                {
                    if (proList[k] != null)
                    {
                        GameObject proObj = Object.Instantiate((Object)(object)m_EquipMainProObj) as GameObject;
                        proObj.SetActive(true);
                        ((Object)proObj).name = string.Format("pro{0}", k);
                        proObj.transform.parent = m_EquipP2.transform;
                        proObj.transform.localScale = Vector3.one;
                        proObj.transform.localPosition = new Vector3(-127f, (float)(150 + k * -29), -1f);
                        PropertyItem propertyItem = new PropertyItem();
                        propertyItem.Init(proObj);
                        propertyItem.SetInfo(proList[k], k, mClass, true);
                        m_EquipAddList.Add(propertyItem);
                    }
                }
                return;
            }
            for (int l = 0; l < proList.Count; l++)
            {
                if (proList[l] != null && m_EquipAddList[l] != null)
                {
                    if ((Object)(object)m_EquipAddList[l].m_Obj != (Object)null)
                    {
                        m_EquipAddList[l].m_Obj.SetActive(true);
                    }
                    m_EquipAddList[l].SetInfo(proList[l], l, mClass, true);
                }
            }
            for (int m = proList.Count; m < m_EquipAddList.Count; m++)
            {
                if (m_EquipAddList[m] != null && (Object)(object)m_EquipAddList[m].m_Obj != (Object)null)
                {
                    m_EquipAddList[m].m_Obj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Fills the compare window from a local inventory slot in the same order PlushEquip uses for
    /// the equip window, but without a score difference. The bind label is only made visible, not
    /// rewritten.
    /// </summary>
    private void PlushCompare(INVENTORY.TInvLocation invLoc)
    {
        if (invLoc == null)
        {
            return;
        }
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (item == null)
        {
            return;
        }
        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }
        if ((Object)(object)m_CompareList != (Object)null)
        {
            m_CompareList.ResetPosition();
        }
        if (item.GetEnchantLv() > 0)
        {
            if ((Object)(object)m_CompareName != (Object)null)
            {
                m_CompareName.text = sheet.m_Name + "+" + item.GetEnchantLv();
            }
        }
        else if ((Object)(object)m_CompareName != (Object)null)
        {
            m_CompareName.text = sheet.m_Name;
        }
        SetLabelColor(m_CompareName, sheet.ItemClass);
        if ((Object)(object)m_CompareUIItem != (Object)null)
        {
            m_CompareUIItem.SetInfo(invLoc);
        }
        if ((Object)(object)m_CompareBind != (Object)null)
        {
            ((Component)m_CompareBind).gameObject.SetActive(true);
        }
        if ((Object)(object)m_CompareScore != (Object)null)
        {
            m_CompareScore.text = item.GetBattleScore().ToString();
        }
        SetEquipSite(sheet, m_CompareSite);
        SetEquipSuit(sheet, m_CompareSuit);
        SetEquiplevel(sheet, m_CompareLevel);
        SetNaiJIu(item, m_CompareNaiJiu);
        SetExpirtedTime(item, m_CompareExpirtedTime);
        SetEquipColorStyle(sheet, item.GetColorStyleId(), m_CompareColor);
        SetEquipStar(m_CompareStars, item.GetProStar());
        // baseRowCount lets SetEquipP2Pos move the compare window's additional block below its own
        // base rows.
        int baseRowCount = 0;
        SetCompareBasePro(item.GetEquipMainProList(), sheet.ItemClass, ref baseRowCount);
        SetEquipP2Pos(baseRowCount, m_CompareP2);
        if ((Object)(object)m_CompareMainProNum != (Object)null)
        {
            m_CompareMainProNum.text = string.Format(StringManagerParser.instance().GetStaticStringVal("EquipAddProNum"), item.GetEquipAddProList().Count, Singleton<AdditionalPropertySheetManager>.GetInstance().GetCountMaxByItemClass(sheet.ItemClass));
        }
        SetCompareAddPro(item.GetEquipAddProList(), sheet.ItemClass);
    }

    /// <summary>
    /// Writes the slot label. A sheet with its own show type uses that text directly. Otherwise the
    /// item type's name is looked up, and grouped types replace it with a shared key; for example
    /// Bow, Staff and Pestle all show the "wuqi" string.
    /// </summary>
    private void SetEquipSite(ItemSheet itemSheet, UILabel site)
    {
        if (itemSheet != null && !((Object)(object)site == (Object)null))
        {
            if (string.IsNullOrEmpty(itemSheet.GetItemShowType()))
            {
                site.text = StringManagerParser.instance().GetStaticStringVal(((Enum)itemSheet.m_ItemType).ToString());
                // The switch runs after the default lookup, so types it does not list keep the
                // looked-up type name.
                switch (itemSheet.m_ItemType)
                {
                    case TItemType.BeginTotalEquip:
                    case TItemType.Bow:
                    case TItemType.Staff:
                    case TItemType.Pestle:
                    case TItemType.Fashion_Arm:
                        site.text = StringManagerParser.instance().GetStaticStringVal("wuqi");
                        break;
                    case TItemType.BeginArmor:
                    case TItemType.MiHel:
                    case TItemType.HeHel:
                    case TItemType.BeginFashion:
                        site.text = StringManagerParser.instance().GetStaticStringVal("toushi");
                        break;
                    case TItemType.Fashion_Wing:
                        site.text = StringManagerParser.instance().GetStaticStringVal("chibang");
                        break;
                    case TItemType.LtArm:
                    case TItemType.MiArm:
                    case TItemType.HeArm:
                    case TItemType.Fashion_Raiment:
                        site.text = StringManagerParser.instance().GetStaticStringVal("yifu");
                        break;
                    case TItemType.Shield:
                        site.text = StringManagerParser.instance().GetStaticStringVal("fushou");
                        break;
                    case TItemType.Cuff:
                    case TItemType.Glove:
                        site.text = StringManagerParser.instance().GetStaticStringVal("yaopei");
                        break;
                    case TItemType.Ring:
                        site.text = StringManagerParser.instance().GetStaticStringVal("jiezhi");
                        break;
                    case TItemType.Bracelet:
                        site.text = StringManagerParser.instance().GetStaticStringVal("shouzhuo");
                        break;
                    case TItemType.Belt:
                        site.text = StringManagerParser.instance().GetStaticStringVal("yaodai");
                        break;
                    case TItemType.Boots:
                        site.text = StringManagerParser.instance().GetStaticStringVal("xuezi");
                        break;
                    case TItemType.BeginPendant:
                        site.text = StringManagerParser.instance().GetStaticStringVal("xianglian");
                        break;
                    case TItemType.Honor:
                        site.text = StringManagerParser.instance().GetStaticStringVal("rongyu");
                        break;
                }
            }
            else
            {
                site.text = itemSheet.GetItemShowType();
            }
        }
    }

    /// <summary>
    /// Writes the role-requirement text. It is coloured MainText when the player's role qualifies
    /// or no requirement exists, LackRed otherwise.
    /// </summary>
    private void SetEquipSuit(ItemSheet itemSheet, UILabel suit)
    {
        if (itemSheet != null && !((Object)(object)suit == (Object)null))
        {
            bool roleChecked = true;
            string text = AppendRoleRequireToolTip(itemSheet, ref roleChecked);
            suit.text = text;
            if (roleChecked)
            {
                ((UIWidget)suit).color = PkgSetting.MainText;
            }
            else
            {
                ((UIWidget)suit).color = PkgSetting.LackRed;
            }
        }
    }

    /// <summary>
    /// Same level rule as SetObjectlevel, applied to any given label.
    /// </summary>
    private void SetEquiplevel(ItemSheet itemSheet, UILabel level)
    {
        if (itemSheet != null && !((Object)(object)level == (Object)null))
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                level.text = itemSheet.userMinLevel.ToString();
                int levelValue = userEntity.GetLevelValue();
                if (levelValue >= itemSheet.userMinLevel)
                {
                    ((UIWidget)level).color = PkgSetting.MainText;
                }
                else
                {
                    ((UIWidget)level).color = PkgSetting.LackRed;
                }
            }
        }
    }

    /// <summary>
    /// Shows up to three colour swatches. All swatches are first hidden and reset to white. Then,
    /// only for a non-zero style id on LtArm, MiArm, HeArm or Fashion_Raiment with colour data from
    /// CreatePlayerManager, swatches 0, 1 and 2 get the R, G and B channel colours. Shorter arrays
    /// show fewer swatches.
    /// </summary>
    private void SetEquipColorStyle(ItemSheet sheet, uint id, UISprite[] color)
    {
        if (color != null && sheet != null)
        {
            for (int i = 0; i < color.Length; i++)
            {
                if (!((Object)(object)color[i] == (Object)null))
                {
                    ((Component)color[i]).gameObject.SetActive(false);
                    ((UIWidget)color[i]).color = Color.white;
                }
            }
            if (id != 0)
            {
                if (sheet.m_ItemType == TItemType.LtArm || sheet.m_ItemType == TItemType.MiArm || sheet.m_ItemType == TItemType.HeArm || sheet.m_ItemType == TItemType.Fashion_Raiment)
                {
                    ColorConfInfo colorInfo = Singleton<CreatePlayerManager>.GetInstance().GetColorInfo(id);
                    if (colorInfo != null)
                    {
                        if (color.Length >= 1 && (Object)(object)color[0] != (Object)null)
                        {
                            ((Component)color[0]).gameObject.SetActive(true);
                            ((UIWidget)color[0]).color = colorInfo.m_RChannelColor;
                        }
                        if (color.Length >= 2 && (Object)(object)color[1] != (Object)null)
                        {
                            ((Component)color[1]).gameObject.SetActive(true);
                            ((UIWidget)color[1]).color = colorInfo.m_GChannelColor;
                        }
                        if (color.Length >= 3 && (Object)(object)color[2] != (Object)null)
                        {
                            ((Component)color[2]).gameObject.SetActive(true);
                            ((UIWidget)color[2]).color = colorInfo.m_BChannelColor;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Picks one line for the slot's time state, in order. A future start-of-use time shows that
    /// date with "StartUsing". Otherwise an expiry of 0 shows "NoLimit", an expiry at or before now
    /// shows "Consign_Expired", and a future expiry shows its date.
    /// </summary>
    private void SetExpirtedTime(GameItemSlot itemSlot, ExUIRichLabel label)
    {
        if (itemSlot != null && !((Object)(object)label == (Object)null))
        {
            uint timeNow = Singleton<CountDownManager>.GetInstance().GetTimeNow();
            string localTime = string.Empty;
            uint canUseTime = itemSlot.GetCanUseTime();
            // The start date counts only if it lies in the future and formats successfully;
            // otherwise the expiry rules apply.
            if (canUseTime > 0 && canUseTime > 0 && canUseTime > timeNow && ClientRTextSupport.GetLocalTimeRTextEx(canUseTime, ClientRTextSupport.TDateTimeType.enDate, ref localTime))
            {
                label.text = localTime + StringManagerParser.instance().GetStaticStringVal("StartUsing");
                return;
            }
            uint expirtedTime = itemSlot.GetExpirtedTime();
            if (expirtedTime == 0)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("NoLimit");
            }
            else if (timeNow >= expirtedTime)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("Consign_Expired");
            }
            else
            {
                label.text = GetExpirtedTimeString(expirtedTime);
            }
        }
    }

    /// <summary>
    /// Same rules for another player's item. A missing message or slot_info shows the "weizhi"
    /// string.
    /// </summary>
    private void SetExpirtedTime(PBMsgItem item, ExUIRichLabel label)
    {
        if (!((Object)(object)label == (Object)null))
        {
            if (item == null || item.slot_info == null)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
                return;
            }
            uint timeNow = Singleton<CountDownManager>.GetInstance().GetTimeNow();
            string localTime = string.Empty;
            uint can_use_time = item.slot_info.can_use_time;
            if (can_use_time > 0 && can_use_time > timeNow && ClientRTextSupport.GetLocalTimeRTextEx(can_use_time, ClientRTextSupport.TDateTimeType.enDate, ref localTime))
            {
                label.text = localTime + StringManagerParser.instance().GetStaticStringVal("StartUsing");
                return;
            }
            uint expired_time = item.slot_info.expired_time;
            if (expired_time == 0)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("NoLimit");
            }
            else if (timeNow >= expired_time)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("Consign_Expired");
            }
            else
            {
                label.text = GetExpirtedTimeString(item.slot_info.expired_time);
            }
        }
    }

    /// <summary>
    /// A sheet has no instance times, so only the "weizhi" string is shown.
    /// </summary>
    private void SetExpirtedTime(ItemSheet itemSheet, ExUIRichLabel label)
    {
        if (itemSheet != null && !((Object)(object)label == (Object)null))
        {
            label.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
        }
    }

    /// <summary>
    /// Formats an expiry time as a date. 0 gives an empty string, uint.MaxValue gives "NoLimit",
    /// and a failed conversion also gives an empty string.
    /// </summary>
    private string GetExpirtedTimeString(uint mExpirtedTime)
    {
        if (mExpirtedTime == 0)
        {
            return string.Empty;
        }
        if (mExpirtedTime == uint.MaxValue)
        {
            return StringManagerParser.instance().GetStaticStringVal("NoLimit");
        }
        string localTime = string.Empty;
        if (!ClientRTextSupport.GetLocalTimeRTextEx(mExpirtedTime, ClientRTextSupport.TDateTimeType.enDate, ref localTime))
        {
            return string.Empty;
        }
        return localTime;
    }

    /// <summary>
    /// Durability as current/max from the slot's endurance properties: type 94 supplies the first
    /// number and 95 the second. Example: 94 = 80 and 95 = 100 give "80/100". A missing type shows
    /// 0, and a later duplicate overwrites an earlier one.
    /// </summary>
    private void SetNaiJIu(GameItemSlot itemSlot, UILabel label)
    {
        if (itemSlot != null && !((Object)(object)label == (Object)null))
        {
            List<ZentaRix.PBProperty> enduranceProList = itemSlot.GetEnduranceProList();
            if (enduranceProList == null)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
                return;
            }
            int maxEndurance = 0;
            int curEndurance = 0;
            for (int i = 0; i < enduranceProList.Count; i++)
            {
                if (enduranceProList[i] != null)
                {
                    if (enduranceProList[i].funcType == 95)
                    {
                        maxEndurance = enduranceProList[i].value;
                    }
                    else if (enduranceProList[i].funcType == 94)
                    {
                        curEndurance = enduranceProList[i].value;
                    }
                }
            }
            label.text = $"{curEndurance}/{maxEndurance}";
        }
    }

    /// <summary>
    /// A sheet shows its Endurance value on both sides, for example "100/100".
    /// </summary>
    private void SetNaiJIu(ItemSheet itemSheet, UILabel label)
    {
        if (!((Object)(object)label == (Object)null))
        {
            if (itemSheet == null)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
                return;
            }
            label.text = $"{itemSheet.Endurance()}/{itemSheet.Endurance()}";
        }
    }

    /// <summary>
    /// Same current/max rule for another player's item. Any missing level of the message shows the
    /// "weizhi" string.
    /// </summary>
    private void SetNaiJIu(PBMsgItem item, UILabel label)
    {
        if (!((Object)(object)label == (Object)null))
        {
            if (item == null || item.slot_info == null || item.slot_info.endurance_pro == null)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
                return;
            }
            List<ZentaRix.PBProperty> properties = item.slot_info.endurance_pro.properties;
            if (properties == null)
            {
                label.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
                return;
            }
            int maxEndurance = 0;
            int curEndurance = 0;
            for (int i = 0; i < properties.Count; i++)
            {
                if (properties[i] != null)
                {
                    if (properties[i].funcType == 95)
                    {
                        maxEndurance = properties[i].value;
                    }
                    else if (properties[i].funcType == 94)
                    {
                        curEndurance = properties[i].value;
                    }
                }
            }
            label.text = $"{curEndurance}/{maxEndurance}";
        }
    }

    /// <summary>
    /// Builds the role-requirement text and sets roleChecked. With no sheet or an empty list, it
    /// returns the "GemNothing" string and leaves roleChecked as the caller passed it. Otherwise
    /// roleChecked becomes true only if the player's role is listed.
    /// </summary>
    private string AppendRoleRequireToolTip(ItemSheet sheet, ref bool roleChecked)
    {
        StringBuilder stringBuilder = new StringBuilder();
        stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("GemNothing"));
        if (sheet == null)
        {
            return stringBuilder.ToString();
        }
        List<ERole> rolReqList = sheet.GetRolReqList();
        if (rolReqList == null || rolReqList.Count == 0)
        {
            return stringBuilder.ToString();
        }
        roleChecked = false;
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity != null && rolReqList.Contains(userEntity.mPlayerRole))
        {
            roleChecked = true;
        }
        // The default text is dropped before the role names are written.
        stringBuilder = stringBuilder.Remove(0, stringBuilder.Length);
        // Exactly six roles collapse into the single "quanzhiye" string. Any other count lists
        // each localized name followed by a space, so the text ends with a trailing space.
        if (rolReqList.Count == 6)
        {
            stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("quanzhiye"));
        }
        else
        {
            for (int i = 0; i < rolReqList.Count; i++)
            {
                stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal(((Enum)rolReqList[i]).ToString()));
                stringBuilder.Append(" ");
            }
        }
        return stringBuilder.ToString();
    }

    /// <summary>
    /// Lights the first value sprites with "xing1" and sets the rest to "xing2". Example: value 3
    /// with five sprites lights three. A negative value changes nothing, and values beyond the
    /// array length are capped.
    /// </summary>
    private void SetEquipStar(UISprite[] stars, int value)
    {
        if (stars != null && value >= 0)
        {
            for (int i = 0; i < stars.Length; i++)
            {
                if (!((Object)(object)stars[i] == (Object)null))
                {
                    stars[i].spriteName = "xing2";
                }
            }
            for (int j = 0; j < value && j < stars.Length; j++)
            {
                if (!((Object)(object)stars[j] == (Object)null))
                {
                    stars[j].spriteName = "xing1";
                }
            }
        }
    }

    /// <summary>
    /// Places the additional-property block 30 units per base row below y = −120. For example, baseRowCount
    /// 4 gives −120 − 90 = −210, and baseRowCount 0 gives −90.
    /// </summary>
    private void SetEquipP2Pos(int baseRowCount, GameObject obj)
    {
        // Also activates the block, undoing the SetActive(false) that PlushEquip(ItemSheet)
        // applies to m_EquipP2.
        if ((Object)(object)obj != (Object)null)
        {
            obj.SetActive(true);
            obj.transform.localPosition = new Vector3(-18f, (float)(-120 + -30 * (baseRowCount - 1)), 0f);
        }
    }

    /// <summary>
    /// Compare-window copy of the slot-based SetEquipBasePro. It writes into m_CompareProList under
    /// m_CompareP1 with the same pairing, formatting and row positions.
    /// </summary>
    private void SetCompareBasePro(List<ZentaRix.PBProperty> list, TItemClass mClass, ref int rowCount)
    {
        if (!((Object)(object)m_CompareP1 == (Object)null) && !((Object)(object)m_CompareBaseProObj == (Object)null) && list != null)
        {
            List<ZentaRix.PBProperty> validList = new List<ZentaRix.PBProperty>();
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    validList.Add(list[i]);
                }
            }
            ZentaRix.PBProperty maxFirst = null;
            ZentaRix.PBProperty minFirst = null;
            ZentaRix.PBProperty maxSecond = null;
            ZentaRix.PBProperty minSecond = null;
            for (int idx = validList.Count - 1; idx >= 0; idx--)
            {
                if (validList[idx] != null)
                {
                    if (validList[idx].funcType == 14)
                    {
                        maxFirst = validList[idx];
                        validList.RemoveAt(idx);
                    }
                    else if (validList[idx].funcType == 13)
                    {
                        minFirst = validList[idx];
                        validList.RemoveAt(idx);
                    }
                    else if (validList[idx].funcType == 16)
                    {
                        maxSecond = validList[idx];
                        validList.RemoveAt(idx);
                    }
                    else if (validList[idx].funcType == 15)
                    {
                        minSecond = validList[idx];
                        validList.RemoveAt(idx);
                    }
                }
            }
            int rangeCount = 0;
            if (maxFirst != null && minFirst != null)
            {
                rangeCount++;
            }
            if (maxSecond != null && minSecond != null)
            {
                rangeCount++;
            }
            List<ProData> proList = new List<ProData>();
            ProData proData = null;
            if (rangeCount == 1)
            {
                if (maxFirst != null && minFirst != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 9;
                    proData.m_Quality = maxFirst.quality;
                    if (maxFirst.funcMode == 1 || maxFirst.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minFirst.value, maxFirst.value);
                    }
                    else if (maxFirst.funcMode == 3 || maxFirst.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minFirst.value / 100f, (float)maxFirst.value / 100f);
                    }
                }
                else if (maxSecond != null && minSecond != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 10;
                    proData.m_Quality = maxSecond.quality;
                    if (maxSecond.funcMode == 1 || maxSecond.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minSecond.value, maxSecond.value);
                    }
                    else if (maxSecond.funcMode == 3 || maxSecond.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minSecond.value / 100f, (float)maxSecond.value / 100f);
                    }
                }
                proList.Add(proData);
            }
            else if (rangeCount == 2)
            {
                if (maxFirst != null && minFirst != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 9;
                    proData.m_Quality = maxFirst.quality;
                    if (maxFirst.funcMode == 1 || maxFirst.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minFirst.value, maxFirst.value);
                    }
                    else if (maxFirst.funcMode == 3 || maxFirst.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minFirst.value / 100f, (float)maxFirst.value / 100f);
                    }
                    proList.Add(proData);
                }
                if (maxSecond != null && minSecond != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = 10;
                    proData.m_Quality = maxSecond.quality;
                    if (maxSecond.funcMode == 1 || maxSecond.funcMode == 2)
                    {
                        proData.m_Value = string.Format("{0} - {1}", minSecond.value, maxSecond.value);
                    }
                    else if (maxSecond.funcMode == 3 || maxSecond.funcMode == 4)
                    {
                        proData.m_Value = string.Format("{0}% - {1}%", (float)minSecond.value / 100f, (float)maxSecond.value / 100f);
                    }
                    proList.Add(proData);
                }
            }
            for (int j = 0; j < validList.Count; j++)
            {
                if (validList[j] != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = validList[j].funcType;
                    proData.m_Quality = validList[j].quality;
                    if (validList[j].funcMode == 1 || validList[j].funcMode == 2)
                    {
                        proData.m_Value = $"{validList[j].value}";
                    }
                    else if (validList[j].funcMode == 3 || validList[j].funcMode == 4)
                    {
                        proData.m_Value = $"{(float)validList[j].value / 100f}%";
                    }
                    proList.Add(proData);
                }
            }
            rowCount = proList.Count;
            if (proList.Count > m_CompareProList.Count)
            {
                for (int k = 0; k < m_CompareProList.Count; k++)
                {
                    if (proList[k] != null && m_CompareProList[k] != null)
                    {
                        if ((Object)(object)m_CompareProList[k].m_Obj != (Object)null)
                        {
                            m_CompareProList[k].m_Obj.SetActive(true);
                        }
                        m_CompareProList[k].SetInfo(proList[k], k, mClass, false);
                    }
                }
                for (int l = m_CompareProList.Count; l < proList.Count; l++)
                {
                    if (proList[l] != null)
                    {
                        GameObject proObj = Object.Instantiate((Object)(object)m_CompareBaseProObj) as GameObject;
                        proObj.SetActive(true);
                        ((Object)proObj).name = string.Format("pro{0}", l);
                        proObj.transform.parent = m_CompareP1.transform;
                        proObj.transform.localScale = Vector3.one;
                        proObj.transform.localPosition = new Vector3(-124f, (float)(142 + l * -30), -1f);
                        PropertyItem propertyItem = new PropertyItem();
                        propertyItem.Init(proObj);
                        propertyItem.SetInfo(proList[l], l, mClass, false);
                        m_CompareProList.Add(propertyItem);
                    }
                }
                return;
            }
            for (int m = 0; m < proList.Count; m++)
            {
                if (proList[m] != null && m_CompareProList[m] != null)
                {
                    if ((Object)(object)m_CompareProList[m].m_Obj != (Object)null)
                    {
                        m_CompareProList[m].m_Obj.SetActive(true);
                    }
                    m_CompareProList[m].SetInfo(proList[m], m, mClass, false);
                }
            }
            for (int n = proList.Count; n < m_CompareProList.Count; n++)
            {
                if (m_CompareProList[n] != null && (Object)(object)m_CompareProList[n].m_Obj != (Object)null)
                {
                    m_CompareProList[n].m_Obj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Compare-window copy of SetEquipAddPro. New rows sit under m_CompareP2 at y = 140 − 30 ×
    /// index, spaced differently from the equip window's 150 − 29 × index.
    /// </summary>
    private void SetCompareAddPro(List<ZentaRix.PBProperty> list, TItemClass mClass)
    {
        if (!((Object)(object)m_CompareP2 == (Object)null) && !((Object)(object)m_CompareMainProObj == (Object)null) && list != null)
        {
            List<ProData> proList = new List<ProData>();
            ProData proData = null;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] != null)
                {
                    proData = new ProData();
                    proData.m_ProFuc = list[i].funcType;
                    proData.m_Quality = list[i].quality;
                    if (list[i].funcMode == 1 || list[i].funcMode == 2)
                    {
                        proData.m_Value = $"{list[i].value}";
                    }
                    else if (list[i].funcMode == 3 || list[i].funcMode == 4)
                    {
                        proData.m_Value = $"{(float)list[i].value / 100f}%";
                    }
                    proList.Add(proData);
                }
            }
            if (proList.Count > m_CompareAddList.Count)
            {
                for (int j = 0; j < m_CompareAddList.Count; j++)
                {
                    if (proList[j] != null && m_CompareAddList[j] != null)
                    {
                        if ((Object)(object)m_CompareAddList[j].m_Obj != (Object)null)
                        {
                            m_CompareAddList[j].m_Obj.SetActive(true);
                        }
                        m_CompareAddList[j].SetInfo(proList[j], j, mClass, true);
                    }
                }
                for (int k = m_CompareAddList.Count; k < proList.Count; k++)
                {
                    if (proList[k] != null)
                    {
                        GameObject proObj = Object.Instantiate((Object)(object)m_CompareMainProObj) as GameObject;
                        proObj.SetActive(true);
                        ((Object)proObj).name = string.Format("pro{0}", k);
                        proObj.transform.parent = m_CompareP2.transform;
                        proObj.transform.localScale = Vector3.one;
                        proObj.transform.localPosition = new Vector3(-124f, (float)(140 + k * -30), -1f);
                        PropertyItem propertyItem = new PropertyItem();
                        propertyItem.Init(proObj);
                        propertyItem.SetInfo(proList[k], k, mClass, true);
                        m_CompareAddList.Add(propertyItem);
                    }
                }
                return;
            }
            for (int l = 0; l < proList.Count; l++)
            {
                if (proList[l] != null && m_CompareAddList[l] != null)
                {
                    if ((Object)(object)m_CompareAddList[l].m_Obj != (Object)null)
                    {
                        m_CompareAddList[l].m_Obj.SetActive(true);
                    }
                    m_CompareAddList[l].SetInfo(proList[l], l, mClass, true);
                }
            }
            for (int m = proList.Count; m < m_CompareAddList.Count; m++)
            {
                if (m_CompareAddList[m] != null && (Object)(object)m_CompareAddList[m].m_Obj != (Object)null)
                {
                    m_CompareAddList[m].m_Obj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Rebuilds the obtain list for an inventory item. It clears the list and isHaveObtainWay and
    /// records the sheet in m_JiaoyiSheet for the trade button. The list is filled only when
    /// GotoType is 0 or 1 and OriginPlace is non-empty. When m_ObtainList is missing, nothing runs
    /// and isHaveObtainWay keeps its earlier value.
    /// </summary>
    private void PlushObtainWindow(INVENTORY.TInvLocation invLoc)
    {
        if (!((Object)(object)m_ObtainList == (Object)null))
        {
            m_ObtainList.Clear();
            isHaveObtainWay = false;
            if (invLoc != null)
            {
                GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
                if (item != null)
                {
                    ItemSheet sheet = item.GetSheet();
                    if (sheet != null)
                    {
                        m_JiaoyiSheet = sheet;
                        if (sheet.GotoType == 1 || sheet.GotoType == 0)
                        {
                            if (!string.IsNullOrEmpty(sheet.OriginPlace))
                            {
                                PlushObtainList(sheet.OriginPlace);
                                isHaveObtainWay = true;
                                m_CurrObtainSheet = sheet;
                            }
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps for a bare sheet, with no inventory lookup.
    /// </summary>
    private void PlushObtainWindow(ItemSheet itemSheet)
    {
        if (!((Object)(object)m_ObtainList == (Object)null))
        {
            m_ObtainList.Clear();
            isHaveObtainWay = false;
            if (itemSheet != null)
            {
                m_JiaoyiSheet = itemSheet;
                if (itemSheet.GotoType == 1 || itemSheet.GotoType == 0)
                {
                    if (!string.IsNullOrEmpty(itemSheet.OriginPlace))
                    {
                        PlushObtainList(itemSheet.OriginPlace);
                        isHaveObtainWay = true;
                        m_CurrObtainSheet = itemSheet;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Splits OriginPlace on ';', drops empty parts, hands the names to ObtainItemManager, and then
    /// adds that many ObtainItem rows. Example: "a;;b;" yields two names and two rows.
    /// </summary>
    private void PlushObtainList(string OriginPlace)
    {
        if (!string.IsNullOrEmpty(OriginPlace) && !((Object)(object)m_ObtainList == (Object)null))
        {
            m_ObtainList.Clear();
            string[] places = OriginPlace.Split(new char[1] { ';' });
            List<string> list = new List<string>();
            for (int i = 0; i < places.Length; i++)
            {
                if (!string.IsNullOrEmpty(places[i]))
                {
                    list.Add(places[i]);
                }
            }
            Singleton<ObtainItemManager>.GetInstance().SetDungeonSheetNameList(list);
            int count = list.Count;
            m_ObtainList.AddItem<ObtainItem>(count, false);
        }
    }

    /// <summary>
    /// Raises a GEENTERDUNGDON client event carrying only the first OriginPlace entry. Example:
    /// "a;b" sends "a".
    /// </summary>
    private void Go2Dungeon(ItemSheet sheet)
    {
        if (sheet != null && !string.IsNullOrEmpty(sheet.OriginPlace))
        {
            string[] places = sheet.OriginPlace.Split(new char[1] { ';' });
            if (places != null && places.Length != 0)
            {
                ClientEvent enterEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEENTERDUNGDON);
                if (enterEvent != null)
                {
                    enterEvent.SetID(Common.GameEventID.GEENTERDUNGDON);
                    enterEvent.AddParameter(places[0]);
                }
            }
        }
    }

    /// <summary>
    /// Skill tip for a PBSkillInfo: the skill window alone and centred, without buttons.
    /// </summary>
    private void InitPositionBySkill()
    {
        PBSkillInfo skillInfo = mHandleParam as PBSkillInfo;
        if (skillInfo != null)
        {
            ClearData();
            if ((Object)(object)m_SkillWindow != (Object)null)
            {
                m_SkillWindow.SetActive(true);
                m_SkillWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            PlushSkill(skillInfo);
        }
    }

    /// <summary>
    /// Skill tip showing the current and next level from two SkillCfgData payloads. PlushNextSkill
    /// writes only when both are present.
    /// </summary>
    private void InitPositionBySkill2Next()
    {
        SkillCfgData currData = mHandleParam as SkillCfgData;
        if (currData != null)
        {
            SkillCfgData nextData = mNextParam as SkillCfgData;
            if (currData != null)
            {
                ClearData();
                if ((Object)(object)m_SkillWindow != (Object)null)
                {
                    m_SkillWindow.SetActive(true);
                    m_SkillWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
                }
                PlushNextSkill(currData, nextData);
            }
        }
    }

    /// <summary>
    /// Pet skill tip from a SkillCfgData, centred.
    /// </summary>
    private void InitPositionByPetSkill()
    {
        SkillCfgData skillData = mHandleParam as SkillCfgData;
        if (skillData != null)
        {
            ClearData();
            if ((Object)(object)m_SkillWindow != (Object)null)
            {
                m_SkillWindow.SetActive(true);
                m_SkillWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            PlushPetSkill(skillData);
        }
    }

    /// <summary>
    /// Pet skill tip from a SkillUIInfoDataForTips, centred.
    /// </summary>
    private void InitPositionByPetSkill2()
    {
        SkillUIInfoDataForTips tipsData = mHandleParam as SkillUIInfoDataForTips;
        if (tipsData != null)
        {
            ClearData();
            if ((Object)(object)m_SkillWindow != (Object)null)
            {
                m_SkillWindow.SetActive(true);
                m_SkillWindow.transform.localPosition = new Vector3(0f, 60f, 0f);
            }
            PlushPetSkill(tipsData);
        }
    }

    /// <summary>
    /// Same skill fill as InitPositionBySkill, with the skill window at −100 and the button column
    /// at 183.
    /// </summary>
    private void InitPositionByUnFixSkill()
    {
        PBSkillInfo skillInfo = mHandleParam as PBSkillInfo;
        if (skillInfo != null)
        {
            ClearData();
            if ((Object)(object)m_SkillWindow != (Object)null)
            {
                m_SkillWindow.SetActive(true);
                m_SkillWindow.transform.localPosition = new Vector3(-100f, 60f, 0f);
            }
            if ((Object)(object)m_TipButtonWindow != (Object)null)
            {
                m_TipButtonWindow.SetActive(true);
                m_TipButtonWindow.transform.localPosition = new Vector3(183f, 60f, 0f);
            }
            PlushSkill(skillInfo);
        }
    }

    /// <summary>
    /// Reads configuration for the current level and the next; level 3, for example, reads levels 3
    /// and 4. The header uses the current level's data, or the next level's when the current one
    /// has none. The description holds the type text, then the next level's required level and
    /// costs, then the current and next effects under MainTitle headings.
    /// </summary>
    private void PlushSkill(PBSkillInfo skill)
    {
        if (skill != null)
        {
            SkillCfgData skillCfgData = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skill.skill_secial_id, skill.level);
            SkillCfgData skillCfgData2 = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skill.skill_secial_id, skill.level + 1);
            SkillCfgData skillCfgData3 = null;
            if (skillCfgData != null)
            {
                skillCfgData3 = skillCfgData;
            }
            else if (skillCfgData2 != null)
            {
                skillCfgData3 = skillCfgData2;
            }
            if (skillCfgData3 != null && skillCfgData3.m_UIInfoData != null)
            {
                if ((Object)(object)m_SkillName != (Object)null)
                {
                    m_SkillName.text = skillCfgData3.m_UIInfoData.m_sSkillName;
                }
                if ((Object)(object)m_SkillLevelTitle != (Object)null)
                {
                    ((Component)m_SkillLevelTitle).gameObject.SetActive(true);
                }
                if ((Object)(object)m_SkillLevel != (Object)null)
                {
                    ((Component)m_SkillLevel).gameObject.SetActive(true);
                }
                if ((Object)(object)m_SkillLevel != (Object)null)
                {
                    m_SkillLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), skill.level);
                }
                if ((Object)(object)m_SkillType != (Object)null)
                {
                    m_SkillType.text = $"{skillCfgData3.m_UIInfoData.m_sHurtType}";
                }
                if ((Object)(object)m_SkillTime != (Object)null)
                {
                    // Cooldown and MP cost both come from the first skill unit. Without one, each
                    // label is emptied.
                    SkillUnitData skillUnitDataByIndex = skillCfgData3.GetSkillUnitDataByIndex(0);
                    if (skillUnitDataByIndex != null)
                    {
                        m_SkillTime.text = $"{skillUnitDataByIndex.m_fCD}{StringManagerParser.instance().GetStaticStringVal("Second")}";
                    }
                    else
                    {
                        m_SkillTime.text = string.Empty;
                    }
                }
                if ((Object)(object)m_SkillMPTitle != (Object)null)
                {
                    ((Component)m_SkillMPTitle).gameObject.SetActive(true);
                }
                if ((Object)(object)m_SkillMP != (Object)null)
                {
                    ((Component)m_SkillMP).gameObject.SetActive(true);
                }
                if ((Object)(object)m_SkillMP != (Object)null)
                {
                    SkillUnitData skillUnitDataByIndex2 = skillCfgData3.GetSkillUnitDataByIndex(0);
                    if (skillUnitDataByIndex2 != null)
                    {
                        m_SkillMP.text = skillUnitDataByIndex2.m_nCostMp.ToString();
                    }
                    else
                    {
                        m_SkillMP.text = string.Empty;
                    }
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(skillCfgData3.m_UIInfoData.m_sSkillTypeDes);
                stringBuilder.Append("\n\n");
                if (skillCfgData2 != null)
                {
                    string text = StringManagerParser.instance().GetStaticStringVal("SkillUpLevel") + string.Format(StringManagerParser.instance().GetStaticStringVal("needLevel"), skillCfgData2.m_nNeedLevel);
                    stringBuilder.Append(text);
                    stringBuilder.Append("\n");
                    StringBuilder stringBuilder2 = new StringBuilder();
                    stringBuilder2.Append(StringManagerParser.instance().GetStaticStringVal("SkillUpMoney"));
                    // Each upgrade currency is rendered as rich text by ClientRTextSupport and
                    // separated by two spaces.
                    for (int i = 0; i < skillCfgData2.m_LevelUpCurrencyList.Count; i++)
                    {
                        if (skillCfgData2.m_LevelUpCurrencyList[i] != null)
                        {
                            stringBuilder2.Append(ClientRTextSupport.GetPriceRichTextEx1(skillCfgData2.m_LevelUpCurrencyList[i].m_CurrencyType, skillCfgData2.m_LevelUpCurrencyList[i].m_CurrencyValue, Common.TSizeType.TST_30));
                            stringBuilder2.Append("  ");
                        }
                    }
                    stringBuilder.Append(stringBuilder2.ToString());
                    stringBuilder.Append("\n\n");
                }
                if (skillCfgData != null)
                {
                    stringBuilder.Append("<S=MainTitle>");
                    stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("SkillCurrEffect"));
                    stringBuilder.Append("</S>");
                    stringBuilder.Append("\n");
                    stringBuilder.Append(skillCfgData.m_UIInfoData.m_sDescription);
                    stringBuilder.Append("\n\n");
                }
                if (skillCfgData2 != null)
                {
                    stringBuilder.Append("<S=MainTitle>");
                    stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("SkillNextEffect"));
                    stringBuilder.Append("</S>");
                    stringBuilder.Append("\n");
                    stringBuilder.Append(skillCfgData2.m_UIInfoData.m_sDescription);
                }
                if ((Object)(object)m_SkillDesc != (Object)null)
                {
                    m_SkillDesc.text = stringBuilder.ToString();
                }
                if ((Object)(object)m_SkillUIItem != (Object)null)
                {
                    m_SkillUIItem.SetSkillUIInfo(skillCfgData3.m_UIInfoData, false);
                }
            }
        }
    }

    /// <summary>
    /// Pet variant: the level and MP rows are hidden even though their texts are still written. A
    /// missing first skill unit shows the "Non" string. Only the current effect is listed.
    /// </summary>
    private void PlushPetSkill(SkillCfgData currData)
    {
        if (currData != null)
        {
            SkillCfgData skillData = currData;
            if (skillData != null && skillData.m_UIInfoData != null)
            {
                if ((Object)(object)m_SkillName != (Object)null)
                {
                    m_SkillName.text = skillData.m_UIInfoData.m_sSkillName;
                }
                if ((Object)(object)m_SkillLevelTitle != (Object)null)
                {
                    ((Component)m_SkillLevelTitle).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillLevel != (Object)null)
                {
                    ((Component)m_SkillLevel).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillLevel != (Object)null)
                {
                    m_SkillLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), skillData.m_nLevel);
                }
                if ((Object)(object)m_SkillType != (Object)null)
                {
                    m_SkillType.text = $"{skillData.m_UIInfoData.m_sHurtType}";
                }
                if ((Object)(object)m_SkillTime != (Object)null)
                {
                    SkillUnitData skillUnitDataByIndex = skillData.GetSkillUnitDataByIndex(0);
                    if (skillUnitDataByIndex != null)
                    {
                        m_SkillTime.text = $"{skillUnitDataByIndex.m_fCD}{StringManagerParser.instance().GetStaticStringVal("Second")}";
                    }
                    else
                    {
                        m_SkillTime.text = StringManagerParser.instance().GetStaticStringVal("Non");
                    }
                }
                if ((Object)(object)m_SkillMPTitle != (Object)null)
                {
                    ((Component)m_SkillMPTitle).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillMP != (Object)null)
                {
                    ((Component)m_SkillMP).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillMP != (Object)null)
                {
                    SkillUnitData skillUnitDataByIndex2 = skillData.GetSkillUnitDataByIndex(0);
                    if (skillUnitDataByIndex2 != null)
                    {
                        m_SkillMP.text = skillUnitDataByIndex2.m_nCostMp.ToString();
                    }
                    else
                    {
                        m_SkillMP.text = StringManagerParser.instance().GetStaticStringVal("Non");
                    }
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(skillData.m_UIInfoData.m_sSkillTypeDes);
                stringBuilder.Append("\n\n");
                if (currData != null)
                {
                    stringBuilder.Append("<S=MainTitle>");
                    stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("SkillCurrEffect"));
                    stringBuilder.Append("</S>");
                    stringBuilder.Append("\n");
                    stringBuilder.Append(currData.m_UIInfoData.m_sDescription);
                }
                if ((Object)(object)m_SkillDesc != (Object)null)
                {
                    m_SkillDesc.text = stringBuilder.ToString();
                }
                if ((Object)(object)m_SkillUIItem != (Object)null)
                {
                    m_SkillUIItem.SetSkillUIInfo(skillData.m_UIInfoData, false);
                }
            }
        }
    }

    /// <summary>
    /// Like PlushPetSkill, but the description adds the next level's effect after the current one.
    /// </summary>
    private void PlushNextSkill(SkillCfgData currData, SkillCfgData nextData)
    {
        if (currData != null && nextData != null)
        {
            SkillCfgData skillData = currData;
            if (skillData != null && skillData.m_UIInfoData != null)
            {
                if ((Object)(object)m_SkillName != (Object)null)
                {
                    m_SkillName.text = skillData.m_UIInfoData.m_sSkillName;
                }
                if ((Object)(object)m_SkillLevelTitle != (Object)null)
                {
                    ((Component)m_SkillLevelTitle).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillLevel != (Object)null)
                {
                    ((Component)m_SkillLevel).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillLevel != (Object)null)
                {
                    m_SkillLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), skillData.m_nLevel);
                }
                if ((Object)(object)m_SkillType != (Object)null)
                {
                    m_SkillType.text = $"{skillData.m_UIInfoData.m_sHurtType}";
                }
                if ((Object)(object)m_SkillTime != (Object)null)
                {
                    SkillUnitData skillUnitDataByIndex = skillData.GetSkillUnitDataByIndex(0);
                    if (skillUnitDataByIndex != null)
                    {
                        m_SkillTime.text = $"{skillUnitDataByIndex.m_fCD}{StringManagerParser.instance().GetStaticStringVal("Second")}";
                    }
                    else
                    {
                        m_SkillTime.text = StringManagerParser.instance().GetStaticStringVal("Non");
                    }
                }
                if ((Object)(object)m_SkillMPTitle != (Object)null)
                {
                    ((Component)m_SkillMPTitle).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillMP != (Object)null)
                {
                    ((Component)m_SkillMP).gameObject.SetActive(false);
                }
                if ((Object)(object)m_SkillMP != (Object)null)
                {
                    SkillUnitData skillUnitDataByIndex2 = skillData.GetSkillUnitDataByIndex(0);
                    if (skillUnitDataByIndex2 != null)
                    {
                        m_SkillMP.text = skillUnitDataByIndex2.m_nCostMp.ToString();
                    }
                    else
                    {
                        m_SkillMP.text = StringManagerParser.instance().GetStaticStringVal("Non");
                    }
                }
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append(skillData.m_UIInfoData.m_sSkillTypeDes);
                stringBuilder.Append("\n\n");
                if (currData != null)
                {
                    stringBuilder.Append("<S=MainTitle>");
                    stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("SkillCurrEffect"));
                    stringBuilder.Append("</S>");
                    stringBuilder.Append("\n");
                    stringBuilder.Append(currData.m_UIInfoData.m_sDescription);
                    stringBuilder.Append("\n\n");
                }
                if (nextData != null)
                {
                    stringBuilder.Append("<S=MainTitle>");
                    stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("SkillNextEffect"));
                    stringBuilder.Append("</S>");
                    stringBuilder.Append("\n");
                    stringBuilder.Append(nextData.m_UIInfoData.m_sDescription);
                }
                if ((Object)(object)m_SkillDesc != (Object)null)
                {
                    m_SkillDesc.text = stringBuilder.ToString();
                }
                if ((Object)(object)m_SkillUIItem != (Object)null)
                {
                    m_SkillUIItem.SetSkillUIInfo(skillData.m_UIInfoData, false);
                }
            }
        }
    }

    /// <summary>
    /// Tip from a SkillUIInfoDataForTips. Cooldown always shows the "Non" string, and the
    /// current-effect heading is plain text, without the MainTitle style used by the other skill
    /// fills.
    /// </summary>
    private void PlushPetSkill(SkillUIInfoDataForTips currData)
    {
        if (currData != null && currData.m_UiInfo != null)
        {
            if ((Object)(object)m_SkillName != (Object)null)
            {
                m_SkillName.text = currData.m_UiInfo.m_sSkillName;
            }
            if ((Object)(object)m_SkillLevelTitle != (Object)null)
            {
                ((Component)m_SkillLevelTitle).gameObject.SetActive(false);
            }
            if ((Object)(object)m_SkillLevel != (Object)null)
            {
                ((Component)m_SkillLevel).gameObject.SetActive(false);
            }
            if ((Object)(object)m_SkillLevel != (Object)null)
            {
                m_SkillLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), currData.m_Level.ToString());
            }
            if ((Object)(object)m_SkillType != (Object)null)
            {
                m_SkillType.text = $"{currData.m_UiInfo.m_sHurtType}";
            }
            if ((Object)(object)m_SkillTime != (Object)null)
            {
                m_SkillTime.text = StringManagerParser.instance().GetStaticStringVal("Non");
            }
            if ((Object)(object)m_SkillMPTitle != (Object)null)
            {
                ((Component)m_SkillMPTitle).gameObject.SetActive(false);
            }
            if ((Object)(object)m_SkillMP != (Object)null)
            {
                ((Component)m_SkillMP).gameObject.SetActive(false);
            }
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append(currData.m_UiInfo.m_sSkillTypeDes);
            stringBuilder.Append("\n\n");
            if (currData != null)
            {
                stringBuilder.Append(StringManagerParser.instance().GetStaticStringVal("SkillCurrEffect"));
                stringBuilder.Append("\n");
                stringBuilder.Append(currData.m_UiInfo.m_sDescription);
            }
            if ((Object)(object)m_SkillDesc != (Object)null)
            {
                m_SkillDesc.text = stringBuilder.ToString();
            }
            if ((Object)(object)m_SkillUIItem != (Object)null)
            {
                m_SkillUIItem.SetSkillUIInfo(currData.m_UiInfo, false);
            }
        }
    }

    /// <summary>
    /// Prepares role buttons for the try-on preview from an inventory item. It stores the role list
    /// in reqList, hides every role button and name, and then shows one pair per listed role, each
    /// button passing its index to OnClickRoleBtn. The preview starts with the player's own role
    /// when listed, else the first listed role.
    /// </summary>
    private void SetAvatarInfo(INVENTORY.TInvLocation invLoc)
    {
        if (!(invLoc == null))
        {
            GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
            if (item != null)
            {
                ItemSheet sheet = item.GetSheet();
                if (sheet != null)
                {
                    reqList = sheet.GetRolReqList();
                    if (reqList != null && reqList.Count != 0 && m_RoleBtn != null && m_RoleName != null)
                    {
                        for (int i = 0; i < m_RoleBtn.Length; i++)
                        {
                            if ((Object)(object)m_RoleBtn[i] != (Object)null)
                            {
                                ((Component)m_RoleBtn[i]).gameObject.SetActive(false);
                            }
                        }
                        for (int j = 0; j < m_RoleName.Length; j++)
                        {
                            if ((Object)(object)m_RoleName[j] != (Object)null)
                            {
                                ((Component)m_RoleName[j]).gameObject.SetActive(false);
                            }
                        }
                        bool roleMatched = false;
                        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
                        if (userEntity != null && reqList.Contains(userEntity.mPlayerRole))
                        {
                            roleMatched = true;
                        }
                        for (int k = 0; k < reqList.Count; k++)
                        {
                            // Roles beyond the number of buttons or names, or whose button or name
                            // is missing, are skipped.
                            if (k >= m_RoleBtn.Length || k >= m_RoleName.Length || (Object)(object)m_RoleBtn[k] == (Object)null || (Object)(object)m_RoleName[k] == (Object)null)
                            {
                                continue;
                            }
                            ((Component)m_RoleBtn[k]).gameObject.SetActive(true);
                            EventDelegate.Set(m_RoleBtn[k].onClick, new EventDelegate.CallbackByParameter(OnClickRoleBtn), k);
                            ((Component)m_RoleName[k]).gameObject.SetActive(true);
                            m_RoleName[k].text = StringManagerParser.instance().GetStaticStringVal(((Enum)reqList[k]).ToString());
                            // When the player's role is not listed, the first role is previewed
                            // during the loop. Otherwise the preview is set once, after the loop.
                            if (!roleMatched && k == 0)
                            {
                                SetAvatar(reqList[k]);
                            }
                        }
                        if (roleMatched)
                        {
                            SetAvatar(userEntity.mPlayerRole);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Same steps, with the sheet resolved from the PBMsgItem's sheet_id.
    /// </summary>
    private void SetAvatarInfo(PBMsgItem item)
    {
        if (item == null || item.slot_info == null)
        {
            return;
        }
        ItemSheet msgSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(item.slot_info.sheet_id) as ItemSheet;
        if (msgSheet == null)
        {
            return;
        }
        reqList = msgSheet.GetRolReqList();
        if (reqList == null || reqList.Count == 0)
        {
            return;
        }
        if (m_RoleBtn == null || m_RoleName == null)
        {
            return;
        }
        for (int i = 0; i < m_RoleBtn.Length; i++)
        {
            if ((Object)(object)m_RoleBtn[i] != (Object)null)
            {
                ((Component)m_RoleBtn[i]).gameObject.SetActive(false);
            }
        }
        for (int j = 0; j < m_RoleName.Length; j++)
        {
            if ((Object)(object)m_RoleName[j] != (Object)null)
            {
                ((Component)m_RoleName[j]).gameObject.SetActive(false);
            }
        }
        bool roleMatched = false;
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity != null && reqList.Contains(userEntity.mPlayerRole))
        {
            roleMatched = true;
        }
        for (int k = 0; k < reqList.Count; k++)
        {
            if (k < m_RoleBtn.Length && k < m_RoleName.Length && !((Object)(object)m_RoleBtn[k] == (Object)null) && !((Object)(object)m_RoleName[k] == (Object)null))
            {
                ((Component)m_RoleBtn[k]).gameObject.SetActive(true);
                EventDelegate.Set(m_RoleBtn[k].onClick, new EventDelegate.CallbackByParameter(OnClickRoleBtn), k);
                ((Component)m_RoleName[k]).gameObject.SetActive(true);
                m_RoleName[k].text = StringManagerParser.instance().GetStaticStringVal(((Enum)reqList[k]).ToString());
                if (!roleMatched && k == 0)
                {
                    SetAvatar(reqList[k]);
                }
            }
        }
        if (roleMatched)
        {
            SetAvatar(userEntity.mPlayerRole);
        }
    }

    /// <summary>
    /// Same steps for a bare ItemSheet.
    /// </summary>
    private void SetAvatarInfo(ItemSheet sheet)
    {
        if (sheet == null)
        {
            return;
        }
        reqList = sheet.GetRolReqList();
        if (reqList != null && reqList.Count != 0 && m_RoleBtn != null && m_RoleName != null)
        {
            for (int i = 0; i < m_RoleBtn.Length; i++)
            {
                if ((Object)(object)m_RoleBtn[i] != (Object)null)
                {
                    ((Component)m_RoleBtn[i]).gameObject.SetActive(false);
                }
            }
            for (int j = 0; j < m_RoleName.Length; j++)
            {
                if ((Object)(object)m_RoleName[j] != (Object)null)
                {
                    ((Component)m_RoleName[j]).gameObject.SetActive(false);
                }
            }
            bool roleMatched = false;
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null && reqList.Contains(userEntity.mPlayerRole))
            {
                roleMatched = true;
            }
            for (int k = 0; k < reqList.Count; k++)
            {
                if (k >= m_RoleBtn.Length || k >= m_RoleName.Length || (Object)(object)m_RoleBtn[k] == (Object)null || (Object)(object)m_RoleName[k] == (Object)null)
                {
                    continue;
                }
                ((Component)m_RoleBtn[k]).gameObject.SetActive(true);
                EventDelegate.Set(m_RoleBtn[k].onClick, new EventDelegate.CallbackByParameter(OnClickRoleBtn), k);
                ((Component)m_RoleName[k]).gameObject.SetActive(true);
                m_RoleName[k].text = StringManagerParser.instance().GetStaticStringVal(((Enum)reqList[k]).ToString());
                if (!roleMatched && k == 0)
                {
                    SetAvatar(reqList[k]);
                }
            }
            if (roleMatched)
            {
                SetAvatar(userEntity.mPlayerRole);
            }
        }
    }

    /// <summary>
    /// Shows the chosen role wearing the tip's item. The sheet and colour style come from the
    /// message for STT_CheckPlayer, and from the first location for STT_Compare and STT_Package
    /// when it is LtArm, MiArm, HeArm or Fashion_Raiment. A Fashion_Raiment handle sheet with roles
    /// supplies them for STT_ItemSheet. Otherwise the sheet is null, and the hat arguments are
    /// always null and 0.
    /// </summary>
    private void SetAvatar(ERole role)
    {
        ItemSheet avatarSheet = null;
        ItemSheet hatItemSheet = null;
        uint styleId = 0u;
        uint hartStyleId = 0u;
        if (mShowTipsType == ShowTipsType.STT_CheckPlayer)
        {
            PBMsgItem msgItem = mHandleParam as PBMsgItem;
            if (msgItem == null)
            {
                return;
            }
            // Expects slot_info to be set. SetAvatarInfo(PBMsgItem) only reaches this point after
            // checking it.
            avatarSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(msgItem.slot_info.sheet_id) as ItemSheet;
            styleId = msgItem.slot_info.color_style_id;
        }
        else if (mShowTipsType == ShowTipsType.STT_Compare || mShowTipsType == ShowTipsType.STT_Package)
        {
            if (mItemList == null || mItemList.Count <= 0 || mItemList[0] == null)
            {
                return;
            }
            INVENTORY.TInvLocation firstLoc = mItemList[0];
            if (firstLoc == null)
            {
                return;
            }
            GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(firstLoc);
            if (item == null)
            {
                return;
            }
            ItemSheet sheet = item.GetSheet();
            if (sheet == null)
            {
                return;
            }
            // Other item types leave avatarSheet null and styleId 0.
            if (sheet.m_ItemType == TItemType.LtArm || sheet.m_ItemType == TItemType.MiArm || sheet.m_ItemType == TItemType.HeArm || sheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                avatarSheet = sheet;
                styleId = item.GetColorStyleId();
            }
        }
        else if (mShowTipsType == ShowTipsType.STT_ItemSheet)
        {
            ItemSheet handleSheet = mHandleParam as ItemSheet;
            if (handleSheet == null)
            {
                return;
            }
            if (handleSheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                List<ERole> rolReqList = handleSheet.GetRolReqList();
                if (rolReqList != null && rolReqList.Count > 0)
                {
                    avatarSheet = handleSheet;
                    // A bare sheet has no instance, so the colour style comes from
                    // CreatePlayerManager.
                    styleId = Singleton<CreatePlayerManager>.GetInstance().GetStyleIdBySheet(handleSheet);
                }
            }
        }
        // GECloseAvatar is raised before the new preview is requested. ClearrCharacter raises
        // GEOpenAvatar when the tip closes.
        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GECloseAvatar);
        Singleton<CommonTipsManager>.GetInstance().SetAvatar(role, avatarSheet, styleId, hatItemSheet, hartStyleId, m_AvatarSprite);
        ChangeRoleBtnState(role);
    }

    /// <summary>
    /// Gives the selected role's button the pressed sprite as its normal sprite and all others the
    /// normal one, so the choice stays visible. Buttons beyond reqList are left alone.
    /// </summary>
    private void ChangeRoleBtnState(ERole role)
    {
        if (reqList != null && m_RoleBtn != null && !(m_RoleBtnNormalSprite == string.Empty) && !(m_RoleBtnPressedSprite == string.Empty))
        {
            int i = 0;
            for (int length = m_RoleBtn.Length; i < length; i++)
            {
                if (i < reqList.Count && (Object)(object)m_RoleBtn[i] != (Object)null)
                {
                    m_RoleBtn[i].normalSprite = ((role != reqList[i]) ? m_RoleBtnNormalSprite : m_RoleBtnPressedSprite);
                }
            }
        }
    }

    /// <summary>
    /// index is the value registered with EventDelegate in SetAvatarInfo, so it maps straight into
    /// reqList.
    /// </summary>
    private void OnClickRoleBtn(int index)
    {
        if (reqList != null && index < reqList.Count)
        {
            SetAvatar(reqList[index]);
        }
    }

    /// <summary>
    /// Undoes the role preview when the tip closes. Each branch repeats the conditions under which
    /// its tip type could have shown a preview. If they hold, it calls
    /// CommonTipsManager.ClearCharacter and raises GEOpenAvatar. STT_Compare and STT_Package test
    /// the cached reqList; the other types re-read the role list from the sheet.
    /// </summary>
    private void ClearrCharacter()
    {
        if (mShowTipsType == ShowTipsType.STT_Compare || mShowTipsType == ShowTipsType.STT_Package)
        {
            if (mItemList == null || mItemList.Count <= 0 || mItemList[0] == null)
            {
                return;
            }
            INVENTORY.TInvLocation firstLoc = mItemList[0];
            if (firstLoc == null)
            {
                return;
            }
            GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(firstLoc);
            if (item == null)
            {
                return;
            }
            ItemSheet sheet = item.GetSheet();
            if (sheet != null && (sheet.m_ItemType == TItemType.LtArm || sheet.m_ItemType == TItemType.MiArm || sheet.m_ItemType == TItemType.HeArm || sheet.m_ItemType == TItemType.Fashion_Raiment) && reqList != null && reqList.Count > 0)
            {
                Singleton<CommonTipsManager>.GetInstance().ClearCharacter();
                Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEOpenAvatar);
            }
        }
        else if (mShowTipsType == ShowTipsType.STT_CheckPlayer)
        {
            PBMsgItem msgItem = mHandleParam as PBMsgItem;
            if (msgItem != null && msgItem.slot_info != null)
            {
                ItemSheet msgSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(msgItem.slot_info.sheet_id) as ItemSheet;
                if (msgSheet != null && (msgSheet.m_ItemType == TItemType.LtArm || msgSheet.m_ItemType == TItemType.MiArm || msgSheet.m_ItemType == TItemType.HeArm || msgSheet.m_ItemType == TItemType.Fashion_Raiment))
                {
                    List<ERole> rolReqList = msgSheet.GetRolReqList();
                    if (rolReqList != null && rolReqList.Count > 0)
                    {
                        Singleton<CommonTipsManager>.GetInstance().ClearCharacter();
                        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEOpenAvatar);
                    }
                }
            }
        }
        else
        {
            if (mShowTipsType == ShowTipsType.STT_Obtain || mShowTipsType == ShowTipsType.STT_LocationObtain)
            {
                // Both casts are tried because STT_Obtain carries an ItemSheet and
                // STT_LocationObtain a TInvLocation. The location's sheet wins when it resolves.
                ItemSheet obtainSheet = mHandleParam as ItemSheet;
                INVENTORY.TInvLocation obtainLoc = mHandleParam as INVENTORY.TInvLocation;
                if (obtainLoc != null)
                {
                    GameItemSlot obtainSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(obtainLoc);
                    if (obtainSlot != null)
                    {
                        obtainSheet = obtainSlot.GetSheet();
                    }
                }
                if (obtainSheet != null && (obtainSheet.m_ItemType == TItemType.Fashion_Raiment || (mShowTipsType == ShowTipsType.STT_LocationObtain && (obtainSheet.m_ItemType == TItemType.LtArm || obtainSheet.m_ItemType == TItemType.MiArm || obtainSheet.m_ItemType == TItemType.HeArm))))
                {
                    List<ERole> obtainReqList = obtainSheet.GetRolReqList();
                    if (obtainReqList != null && obtainReqList.Count > 0)
                    {
                        Singleton<CommonTipsManager>.GetInstance().ClearCharacter();
                        Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEOpenAvatar);
                    }
                }
                return;
            }
            if (mShowTipsType != ShowTipsType.STT_ItemSheet)
            {
                return;
            }
            ItemSheet handleSheet = mHandleParam as ItemSheet;
            if (handleSheet != null && handleSheet.m_ItemType == TItemType.Fashion_Raiment)
            {
                List<ERole> rolReqList2 = handleSheet.GetRolReqList();
                if (rolReqList2 != null && rolReqList2.Count > 0)
                {
                    Singleton<CommonTipsManager>.GetInstance().ClearCharacter();
                    Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEOpenAvatar);
                }
            }
        }
    }

    /// <summary>
    /// Every close path uses the rollback close with the "tips_panel" key, the same one OnShow
    /// uses.
    /// </summary>
    private void CloseWindow()
    {
        GameUIManager.instance.CloseWindowToRollback("tips_panel");
    }

    /// <summary>
    /// All three drag handlers only set m_IsDrag, which OnScreenTouch consumes.
    /// </summary>
    private void OnDragObjectStarted()
    {
        m_IsDrag = true;
    }

    private void OnDragEquipStarted()
    {
        m_IsDrag = true;
    }

    private void OnDragCompareStarted()
    {
        m_IsDrag = true;
    }

    private void OnClickCloseBtn()
    {
        CloseWindow();
    }

    private void OnClickDefaultItemBtn(UIGameItemEx2 currentSelect)
    {
    }

    /// <summary>
    /// Opens "mall_panel" with a three-string list: the number 4 as text, "0", and the sheet name
    /// of the last item PlushObtainWindow recorded. Does nothing until an obtain fill has set
    /// m_JiaoyiSheet.
    /// </summary>
    private void OnClickJiaoyiBtn()
    {
        if (m_JiaoyiSheet != null)
        {
            List<string> list = new List<string>();
            list.Add(4.ToString());
            list.Add("0");
            list.Add(m_JiaoyiSheet.sheetID.Name);
            GameUIManager.instance.ShowWindow("mall_panel", true, (object)list, (WWWLoaderBatch.BatchComplete)null);
        }
    }
}
