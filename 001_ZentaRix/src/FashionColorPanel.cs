/*
 * Runs the fashion dyeing panel. The player picks a main item (slot 0) and up to three dye items
 * (slots 1–3), and each slot's dye or replace button sends a request carrying the main item's
 * inventory location and the slot number. Chosen locations live in mItmTargetInvLocs, indexed by
 * TItemTargetType. The color config lives in FashionColorManager through mColorInfo, and
 * mLastShowERole records which role the preview avatar shows. Awake binds the widgets, OnShow
 * picks a default main item, loads its colors, raises the avatar event and registers listeners,
 * and OnClose unregisters them; event handlers then refresh the preview, dye slots and swatches
 * from server results.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using BellaZo;
using Common;
using ZentaRix;
using T3GameClient;
using LorvoNor;
using GalsaTix;

/// <summary>
/// 时装染色
/// </summary>
class FashionColorPanel : TempPanelBase
{
    /// <summary>
    /// Values index mItmTargetInvLocs and match the int each color or replace button passes: 0 is
    /// the item being dyed, and 1–3 are the dye slots whose widgets sit under part0, part1 and
    /// part2. Count only sizes the array.
    /// </summary>
    public enum TItemTargetType
    {
        TItemTargetType_0 = 0,      // 目标物品
        TItemTargetType_1 = 1,      // 添加物品1
        TItemTargetType_2 = 2,      // 添加物品2
        TItemTargetType_3 = 3,      // 添加物品3

        TItemTargetType_Count,      // 总数
    };

    /// <summary>
    /// Called after the selector stores a choice, with the chosen location and the slot it was
    /// stored into.
    /// </summary>
    public delegate void AfterItemSelected(INVENTORY.TInvLocation invLoc, TItemTargetType targetType);

    private UIButton m_RestoreBtn;
    private UIButton m_helpBtn;

    /// <summary>
    /// Holds one location per TItemTargetType. Element 0 is the main item read through
    /// GetMainInvLoc, and elements 1–3 are dye items; null marks an empty slot.
    /// </summary>
    private INVENTORY.TInvLocation[] mItmTargetInvLocs = new INVENTORY.TInvLocation[(int)TItemTargetType.TItemTargetType_Count];
    private UIGameItemEx2 mItmTarget;
    /// <summary>
    /// The part0 widgets serve dye slot 1, part1 serves slot 2 and part2 serves slot 3, matching
    /// the ints bound in Awake.
    /// </summary>
    private UIGameItemEx2 mItmTarget1;
    private UIButton m_ColorBtn1;
    private UIButton m_ColorReplaceBtn1;
    private UISlicedSprite m_ColorSampleSprite1;
    private UILabel m_PartLabel1;

    private UIGameItemEx2 mItmTarget2;
    private UIButton m_ColorBtn2;
    private UIButton m_ColorReplaceBtn2;
    private UISlicedSprite m_ColorSampleSprite2;
    private UILabel m_PartLabel2;

    private UIGameItemEx2 mItmTarget3;
    private UIButton m_ColorBtn3;
    private UIButton m_ColorReplaceBtn3;
    private UISlicedSprite m_ColorSampleSprite3;
    private UILabel m_PartLabel3;

    //染色配置，包括基准颜色和染色剂颜色
    private ColorConfInfo mColorInfo { get { return FashionColorManager.GetInstance().GetColorInfo(); }
        // Both get and set go to the FashionColorManager singleton rather than a field, so every
        // assignment in this class, including the nulls in OnRemove, changes the manager's stored
        // config.
        set { FashionColorManager.GetInstance().SetColorInfo(value); } }

    /// <summary>
    /// There are four role buttons named b_role1 to b_role4. Awake hides them, and SetAvatarInfo
    /// shows only the first reqList.Count of them.
    /// </summary>
    private UIButton[] m_RoleBtn = new UIButton[4];                         // 角色按钮
    private UILabel[] m_RoleName = new UILabel[4];                          // 角色名称
    /// <summary>
    /// Roles the main item allows, taken from its sheet. Button i and label i stand for reqList[i].
    /// </summary>
    private List<ERole> reqList;                                            // 角色特性
    /// <summary>
    /// The role the preview currently shows. SetAvatar returns early when asked for this same role,
    /// so resetting it to unknown forces the next SetAvatar to rebuild. RefreshColor also derives
    /// the preview's role and sex from it.
    /// </summary>
    private ERole mLastShowERole;                                           // 目前角色状态
    /// <summary>
    /// Copied from the first role button in Awake. ChangeRoleBtnState does nothing while either of
    /// these is still empty.
    /// </summary>
    private string m_RoleBtnNormalSprite = string.Empty;                    // 角色按钮图片（抬起时）
    private string m_RoleBtnPressedSprite = string.Empty;                   // 角色按钮图片（按下时）
    private UISlicedSprite m_AvatarSprite;                                  // 角色头像   

    /// <summary>
    /// Finds each widget by child path and binds its handler. The extra int given to
    /// EventDelegate.Set for the color and replace buttons is the slot number (1, 2 or 3) that the
    /// handler casts to TItemTargetType.
    /// </summary>
    private void Awake()
    {
        m_RestoreBtn = ObjectCommon.GetChildUIButton(gameObject, "b_restore");	
		if (m_RestoreBtn != null)
		{
			EventDelegate.Set(m_RestoreBtn.onClick, OnRestoreBtnClick);
		}

        m_helpBtn = ObjectCommon.GetChildUIButton(gameObject, "b_help");
        if (m_helpBtn != null)
        {
            EventDelegate.Set(m_helpBtn.onClick, OnClickHelpBtn);
        }

        // AddChildComponent puts a UIGameItemEx2 on the named child, and clicking it opens the
        // selector for slot 0.
        mItmTarget = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it_target");
        if (mItmTarget != null)
        {
            mItmTarget.SetOnClicked(OnItmTargetClick);
        }

        mItmTarget1 = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "part0/it");
        if (mItmTarget1 != null)
        {
            mItmTarget1.SetOnClicked(OnItmTarget1Click);
        }

        m_ColorBtn1 = ObjectCommon.GetChildUIButton(gameObject, "part0/b_color");
        if (m_ColorBtn1 != null)
        {
            // Passing 1 makes this button dye with slot 1; part1 passes 2 and part2 passes 3.
            EventDelegate.Set(m_ColorBtn1.onClick, OnClickColorBtn, 1);
        }

        m_ColorReplaceBtn1 = ObjectCommon.GetChildUIButton(gameObject, "part0/b_color_replace");
        if (m_ColorReplaceBtn1 != null)
        {
            EventDelegate.Set(m_ColorReplaceBtn1.onClick, OnClickColorReplaceBtn, 1);
        }

        m_ColorSampleSprite1 = ObjectCommon.GetChildUISlicedSprite(gameObject, "part0/ss_color_sample");
        m_PartLabel1 = ObjectCommon.GetChildUILabel(gameObject,"part0/l_name_t");

        mItmTarget2 = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "part1/it");
        if (mItmTarget2 != null)
        {
            mItmTarget2.SetOnClicked(OnItmTarget2Click);
        }

        m_ColorBtn2 = ObjectCommon.GetChildUIButton(gameObject, "part1/b_color");
        if (m_ColorBtn2 != null)
        {
            EventDelegate.Set(m_ColorBtn2.onClick, OnClickColorBtn, 2);
        }

        m_ColorReplaceBtn2 = ObjectCommon.GetChildUIButton(gameObject, "part1/b_color_replace");
        if (m_ColorReplaceBtn2 != null)
        {
            EventDelegate.Set(m_ColorReplaceBtn2.onClick, OnClickColorReplaceBtn, 2);
        }

        m_ColorSampleSprite2 = ObjectCommon.GetChildUISlicedSprite(gameObject, "part1/ss_color_sample");
        m_PartLabel2 = ObjectCommon.GetChildUILabel(gameObject, "part1/l_name_t");

        mItmTarget3 = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "part2/it");
        if (mItmTarget3 != null)
        {
            mItmTarget3.SetOnClicked(OnItmTarget3Click);
        }

        m_ColorBtn3 = ObjectCommon.GetChildUIButton(gameObject, "part2/b_color");
        if (m_ColorBtn3 != null)
        {
            EventDelegate.Set(m_ColorBtn3.onClick, OnClickColorBtn, 3);
        }

        m_ColorReplaceBtn3 = ObjectCommon.GetChildUIButton(gameObject, "part2/b_color_replace");
        if (m_ColorReplaceBtn3 != null)
        {
            EventDelegate.Set(m_ColorReplaceBtn3.onClick, OnClickColorReplaceBtn, 3);
        }

        m_ColorSampleSprite3 = ObjectCommon.GetChildUISlicedSprite(gameObject, "part2/ss_color_sample");
        m_PartLabel3 = ObjectCommon.GetChildUILabel(gameObject, "part2/l_name_t");

        // 获取适用角色按钮和其名称
        string name = string.Empty;
        // Builds names from i + 1, so i = 0 looks up "b_role1". Each found button is hidden until
        // SetAvatarInfo knows which roles the main item allows.
        for (int i = 0, count = m_RoleBtn.Length; i < count; i++)
        {
            name = string.Format("b_role{0}", (i + 1) + string.Empty);
            m_RoleBtn[i] = ObjectCommon.GetChildUIButton(gameObject, name);
            if(m_RoleBtn[i] != null)
            {
                m_RoleName[i] = ObjectCommon.GetChildUILabel(m_RoleBtn[i].gameObject, "Label");
                m_RoleBtn[i].gameObject.SetActive(false);
            }
        }

        // 获取头像
        m_AvatarSprite = ObjectCommon.GetChildUISlicedSprite(gameObject, "Renwuguadian");
        if(m_AvatarSprite != null)
        {
            // Registers the avatar sprite under "playerAvatar". SetAvatar later hands this same
            // sprite to CommonTipsManager.
            AvatarManager.GetInstance().AddUserAvatarSprite(m_AvatarSprite, "playerAvatar", true);
        }   

        // The first button's sprites serve as the normal and pressed looks for all four buttons in
        // ChangeRoleBtnState.
        if (m_RoleBtn != null && m_RoleBtn.Length > 0 && m_RoleBtn[0] != null)
        {
            m_RoleBtnNormalSprite = m_RoleBtn[0].normalSprite;
            m_RoleBtnPressedSprite = m_RoleBtn[0].pressedSprite;
        }

        // 获取帮助按钮
        UIButton helpBtn = ObjectCommon.GetChildUIButton(gameObject, "b_help");
        if(helpBtn != null)
        {
            EventDelegate.Set(helpBtn.onClick, OnHelpBtnClick, 3);
        }
    }

    /// <summary>
    /// Picks the default main item as the first entry of the equipped items that pass the DyeEquip
    /// filter, falling back to the bag when that list is empty. If neither list has anything, or
    /// the first lookup returns null, the method returns before listeners are registered. For
    /// example, with nothing dyeable equipped but two dyeable bag items, slot 0 becomes the first
    /// bag item in sorted order.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        //默认选择第一件可以洗染技师
        PlayerInvManager.CItemFilterParam orgFilterParam = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.DyeEquip);

        List<INVENTORY.TInvLocation> checkList = PlayerInvManager.GetInstance().GetSortedList(orgFilterParam, TItemAssemble.enEquip);
        if(checkList == null)
        {
            return;
        }

        if (checkList.Count == 0)
        {
            checkList = PlayerInvManager.GetInstance().GetSortedList(orgFilterParam, TItemAssemble.enBagEquip);
        }

        if (checkList == null || checkList.Count == 0)
        {
            return;
        }
        // Only slot 0 is set here. The dye slots are filled by ResetItemTargets when the preview
        // spawn or a dye result arrives.
        mItmTargetInvLocs[0] = checkList[0];

        FlushItem(mItmTarget, GetMainInvLoc());

        // Loads the color config from the new main item so the swatches and preview start from its
        // current colors.
        ResetColorInfoFromMainItem(GetMainInvLoc());

        // 重置角色按钮状态
        mLastShowERole = ERole.unknown;

        // OnCreateAvatar handles this event and builds the role buttons and preview through
        // SetAvatarInfo.
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEFashionColorCreateAvatar);
        // The mEveListen guard makes a repeated OnShow leave the handlers registered once.
        SetEventListen(true);
    }

    public override void OnClose()
    {
        // Paired with the registration in OnShow, so handlers stop while the panel is closed.
        SetEventListen(false);
    }

    /// <summary>
    /// Clears the item widgets, drops widget references, empties every slot location and both role
    /// arrays, and nulls the shared color config through the mColorInfo setter.
    /// </summary>
    public override void OnRemove()
    {
        m_RestoreBtn = null;

        if (mItmTarget != null)
        {
            mItmTarget.Clear();
        }
        mItmTarget = null;

        if (mItmTarget1 != null)
        {
            mItmTarget1.Clear();
        }
        mItmTarget1 = null;
        m_ColorBtn1 = null;
        m_ColorReplaceBtn1 = null;
        m_ColorSampleSprite1 = null;
        m_PartLabel1 = null;

        if (mItmTarget2 != null)
        {
            mItmTarget2.Clear();
        }
        mItmTarget2 = null;
        m_ColorBtn2 = null;
        m_ColorReplaceBtn2 = null;
        m_ColorSampleSprite2 = null;
        m_PartLabel2 = null;

        if (mItmTarget3 != null)
        {
            mItmTarget3.Clear();
        }
        mItmTarget3 = null;
        m_ColorBtn3 = null;
        m_ColorReplaceBtn3 = null;
        m_ColorSampleSprite3 = null;
        m_PartLabel3 = null;

        if (mItmTargetInvLocs != null)
        {
            for (int ii = 0, max = mItmTargetInvLocs.Length; ii < max; ++ii)
                mItmTargetInvLocs[ii] = null;
        }

        mColorInfo = null;

        if (m_RoleBtn != null)
        {
            Array.Clear(m_RoleBtn, 0, m_RoleBtn.Length);
        }
        if(m_RoleName != null)
        {
            Array.Clear(m_RoleName, 0, m_RoleName.Length);
        }
        reqList = null;
        mColorInfo = null;
        m_AvatarSprite = null;
        m_RoleBtnNormalSprite = string.Empty;
        m_RoleBtnPressedSprite = string.Empty;
    }

    /// <summary>
    /// True while the six handlers below are registered.
    /// </summary>
    bool mEveListen = false;
    /// <summary>
    /// Adds or removes all six handlers as a group. The early return keeps Add and Remove paired,
    /// so repeating the same request does nothing.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFashionColorDye, OnFashionColorDyeChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFashionColorDyeReplace, OnFashionColorDyeReplaceChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFashionColorDyeClear, OnFashionColorDyeClearChange);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEColorDyePlayerSpawnComplete, OnColorDyePlayerSpawnComplete);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, OnItemAdd);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFashionColorCreateAvatar, OnCreateAvatar);

            mEveListen = true;
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFashionColorDye, OnFashionColorDyeChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFashionColorDyeReplace, OnFashionColorDyeReplaceChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFashionColorDyeClear, OnFashionColorDyeClearChange);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEColorDyePlayerSpawnComplete, OnColorDyePlayerSpawnComplete);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, OnItemAdd);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFashionColorCreateAvatar, OnCreateAvatar);

            mEveListen = false;
        }
    }

    #region OnClick

    /// <summary>
    /// 点击帮助按钮
    /// </summary>
    private void OnClickHelpBtn()
    {
        // Opens the "fashion_panel" help with the same section argument 3 that the second b_help
        // binding in Awake passes.
        HelpPanelManager.GetInstance().ShowHelpWindow("fashion_panel", 3);
    }

    /// <summary>
    /// 点击复原按钮
    /// </summary>
    private void OnRestoreBtnClick()
    {
        // Sends only a clear request for the main item's location. The panel updates when the
        // GEFashionColorDyeClear event reaches OnFashionColorDyeClearChange.
        INVENTORY.TInvLocation mainInvLoc = GetMainInvLoc();
        if (mainInvLoc == null) return;
        MsgFashion.SendItemDyeClearRequest(new PBMsgSlot()
        {
            inv_type = (int)mainInvLoc.InvType,
            slot = mainInvLoc.Slot
        });
    }

    /// <summary>
    /// Expects exactly two int parameters, the second being the item's new style id. It rebuilds
    /// the config from that id, applies it to the preview, re-checks the dye slots, since
    /// ResetItemTargets drops slots whose items are gone and refills empty ones, then repaints the
    /// swatches.
    /// </summary>
    private void OnFashionColorDyeChange(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() != 2)
        {
            return;
        }

        if (mColorInfo == null)
        {
            return;
        }

        int coorType = 0;
        int newStyleId = 0;

        eve.GetParameterInt32(ref coorType, 0);
        eve.GetParameterInt32(ref newStyleId, 1);

        // GetColorInfo overwrites the shared config in place and returns that same instance, which
        // the setter stores back in the manager.
        mColorInfo = GetColorInfo((uint)newStyleId);
        RefreshColor();
        ResetItemTargets();
        ResetSampleSpriteColor();
        MessageCodeMgr.GetInstance().ShowMessage("FASHION_COLOR_ITEM_DYE_SUCCESS");
    }

    private void OnFashionColorDyeReplaceChange(ClientEvent eve)
    {
        MessageCodeMgr.GetInstance().ShowMessage("FASHION_COLOR_ITEM_REPLACE_SUCCESS");
    }

    /// <summary>
    /// Expects exactly one uint parameter, the style id after clearing. It updates the config,
    /// preview and swatches but leaves the dye slots alone.
    /// </summary>
    private void OnFashionColorDyeClearChange(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() != 1)
        {
            return;
        }

        if (mColorInfo == null)
        {
            return;
        }

        uint newStyleId = 0;
        eve.GetParameterUInt32(ref newStyleId, 0);

        mColorInfo = GetColorInfo(newStyleId);
        RefreshColor();
        ResetSampleSpriteColor();
        MessageCodeMgr.GetInstance().ShowMessage("FASHION_COLOR_ITEM_CLEAR_SUCCESS");
    }

    /// <summary>
    /// Has three outcomes. bFlush false clears the widget. A location with no item or no sheet also
    /// clears it. Otherwise the widget shows the sheet with the bag's total count of it when
    /// isShowNeedCount is set, or the slot's own info when it is not.
    /// </summary>
    private void FlushItem(UIGameItemEx2 itemEx, INVENTORY.TInvLocation loc, bool bFlush = true, bool isShowNeedCount = false)
    {
        if (itemEx == null)
        {
            return;
        }

        if (!bFlush)
        {
            itemEx.Clear();
            return;
        }

        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(loc);
        if (gameItemSlot == null || gameItemSlot.GetSheet() == null)
        {
            itemEx.Clear();
            return;
        }

        if (isShowNeedCount)
        {
            int needCount = PlayerInvManager.GetInstance().GetItemCount(gameItemSlot.GetSheet(), TItemAssemble.enBag);
            itemEx.SetSheet(gameItemSlot.GetSheet(), needCount);
        }
        else
        {
            itemEx.SetInfo(loc);
        }
    }

    /// <summary>
    /// Offers candidates from bag and equipment that pass the filter for selectType, then opens the
    /// shared selector window. Its callback ignores results that are not a location or whose slot
    /// is empty; otherwise it stores the location in the slot, repaints the widget and calls
    /// afterItemSelected. Slot numbers outside the array return before anything opens.
    /// </summary>
    private void ShowItmTargetSelectPanel(UIGameItemEx2 select, TItemTargetType itemTargetType, TItemSelectType selectType, AfterItemSelected afterItemSelected)
    {
        if (mItmTargetInvLocs == null || mItmTargetInvLocs.Length <= (int)itemTargetType)
        {
            return;
        }

        PlayerInvManager.CItemFilterParam orgFilterParam = PlayerInvManager.GetInstance().GetFormulaFilterParam(selectType);

        List<INVENTORY.TInvLocation> checkList = null;

        checkList = PlayerInvManager.GetInstance().GetSortedList(orgFilterParam, TItemAssemble.enBagEquip);
        CommonSelectManager.GetInstance().ShowItemSelect(CommonSelectType.CST_FashionColorItem, param1 =>
        {
            INVENTORY.TInvLocation invLoc = param1 as INVENTORY.TInvLocation;
            if (invLoc == null)
            {
                return;
            }
            GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(invLoc);
            if (gameItemSlot == null)
            {
                return;
            }

            // Stored before afterItemSelected runs, so GetMainInvLoc inside that callback already
            // returns the new main item.
            mItmTargetInvLocs[(int)itemTargetType] = invLoc;
            FlushItem(select, invLoc);

            if (afterItemSelected != null)
            {
                afterItemSelected(invLoc, itemTargetType);
            }

        }, checkList);

        GameUIManager.instance.ShowWindow("skill_select_panel");
    }
    
    /// <summary>
    /// Only a new main item triggers more work: it resets the shown role, reloads the colors from
    /// that item and rebuilds the role buttons and preview. A new dye item needs nothing beyond the
    /// widget refresh already done.
    /// </summary>
    private void AfterItemTargetSelected(INVENTORY.TInvLocation invLoc, TItemTargetType targetType)
    {
        if (invLoc == null)
        {
            return;
        }

        if (targetType == TItemTargetType.TItemTargetType_0)
        {
            mLastShowERole = ERole.unknown;
            ResetColorInfoFromMainItem(invLoc);

            // 设置角色信息
            SetAvatarInfo();
        }
    }

    private void OnItmTargetClick(UIGameItemEx2 currentSelect)
    {
        ShowItmTargetSelectPanel(mItmTarget, TItemTargetType.TItemTargetType_0, TItemSelectType.DyeEquip, AfterItemTargetSelected);
    }

    private void OnItmTarget1Click(UIGameItemEx2 currentSelect)
    {
        ShowItmTargetSelectPanel(mItmTarget1, TItemTargetType.TItemTargetType_1, TItemSelectType.FashDyeItem, AfterItemTargetSelected);
    }

    private void OnItmTarget2Click(UIGameItemEx2 currentSelect)
    {
        ShowItmTargetSelectPanel(mItmTarget2, TItemTargetType.TItemTargetType_2, TItemSelectType.FashDyeItem, AfterItemTargetSelected);
    }

    private void OnItmTarget3Click(UIGameItemEx2 currentSelect)
    {
        ShowItmTargetSelectPanel(mItmTarget3, TItemTargetType.TItemTargetType_3, TItemSelectType.FashDyeItem, AfterItemTargetSelected);
    }

    /// <summary>
    /// index is the button position bound in SetAvatarInfo. Values past reqList, or a null list,
    /// are ignored.
    /// </summary>
    private void OnClickRoleBtn(int index)
    {
        if(reqList == null)
        {
            return;
        }
        if(index >= reqList.Count)
        {
            return;
        }
        SetAvatar(reqList[index]);
    }
    #endregion

    /// <summary>
    /// 根据色值id获取色值信息
    /// </summary>
    /// <param name="styleId"></param>
    /// <returns></returns>
    public ColorConfInfo GetColorInfo(uint styleId)
    {
        if (mColorInfo == null)
        {
            mColorInfo = new ColorConfInfo();
        }

        mColorInfo.FromStyleId(styleId);
        return mColorInfo;
    }

    /// <summary>
    /// 根据目标物品重置染色配置
    /// </summary>
    private void ResetColorInfoFromMainItem(INVENTORY.TInvLocation invLoc)
    {
        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(invLoc);
        if (gameItemSlot == null)
        {
            return;
        }

        uint styleId = gameItemSlot.GetDyeStyleId();
        if (styleId == 0)
        {
            styleId = gameItemSlot.GetColorStyleId();
        }

        mColorInfo = GetColorInfo(styleId);
    }

    /// <summary>
    /// 重置部件名称
    /// </summary>
    private void ResetPartText(ERole role)
    {
        string key = string.Empty;
        
        //染色部件取值转换  选的哪个职业，渲染区域的职业取值也跟着变
        switch (role)
        {
            case ERole.TianMen:  // 天门
                key = "TianMen";
                break;
            case ERole.LingYun:
                key = "LingYun";
                break;
            case ERole.MiaoYin:
                key = "MiaoYin";
                break;
            case ERole.BaiCao:
                key = "BaiCao";
                break;
        }
        key += "_Part_";

        if (m_PartLabel1 != null)
        {
            m_PartLabel1.text = StringManagerParser.instance().GetStaticStringVal(key + "1");
        }

        if (m_PartLabel2 != null)
        {
            m_PartLabel2.text = StringManagerParser.instance().GetStaticStringVal(key + "2");
        }

        if (m_PartLabel3 != null)
        {
            m_PartLabel3.text = StringManagerParser.instance().GetStaticStringVal(key + "3");
        }
    }

    /// <summary>
    /// 重置颜色板上显示的颜色
    /// </summary>
    private void ResetSampleSpriteColor()
    {
        INVENTORY.TInvLocation mainInvLoc = GetMainInvLoc();
        if (mainInvLoc == null) return;

        if (m_ColorSampleSprite1 != null)
            m_ColorSampleSprite1.color = mColorInfo.m_RChannelColor;

        if (m_ColorSampleSprite2 != null)
            m_ColorSampleSprite2.color = mColorInfo.m_GChannelColor;

        if (m_ColorSampleSprite3 != null)
            m_ColorSampleSprite3.color = mColorInfo.m_BChannelColor;
    }

    /// <summary>
    /// 重置染色目标的背包位置信息
    /// </summary>
    private void CheckItmTargetInvLocs()
    {
        for (int loopIndex = (int)TItemTargetType.TItemTargetType_1; loopIndex <= (int)TItemTargetType.TItemTargetType_3; ++loopIndex)
        {
            if (mItmTargetInvLocs[loopIndex] == null)
            {
                continue;
            }

            GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(mItmTargetInvLocs[loopIndex]);
            if (gameItemSlot == null || gameItemSlot.GetSheet() == null)
            {
                mItmTargetInvLocs[loopIndex] = null;
            }
        }
    }

    /// <summary>
    /// Candidates are bag and equipped items passing the FashDyeItem filter. When any exist, stale
    /// slots are dropped and each empty slot gets the first candidate, so with one dye item owned,
    /// all three slots point to it. When none exist, all three widgets and slots are cleared.
    /// </summary>
    private void ResetItemTargets()
    {
        PlayerInvManager.CItemFilterParam orgFilterParam = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.FashDyeItem);

        List<INVENTORY.TInvLocation> checkList = null;

        checkList = PlayerInvManager.GetInstance().GetSortedList(orgFilterParam, TItemAssemble.enBagEquip);
        if (checkList != null && checkList.Count > 0)
        {
            CheckItmTargetInvLocs();

            if (mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_1] == null)
            {
                mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_1] = checkList[0];
            }

            if (mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_2] == null)
            {
                mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_2] = checkList[0];
            }

            if (mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_3] == null)
            {
                mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_3] = checkList[0];
            }

            FlushItem(mItmTarget1, mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_1]);
            FlushItem(mItmTarget2, mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_2]);
            FlushItem(mItmTarget3, mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_3]);
        }
        else
        {
            mItmTarget1.Clear();
            mItmTarget2.Clear();
            mItmTarget3.Clear();

            mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_1] = null;
            mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_2] = null;
            mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_3] = null;
        }
    }

    /// <summary>
    /// Pushes the config into the preview entity as three property updates. VPA carries the style
    /// id and the main item's sheet, VPB carries the shown role, and VPC carries the sex
    /// CreatePlayerManager gives for that role. It does nothing without config, entity, property
    /// info, main item or its slot.
    /// </summary>
    private void RefreshColor()
	{
        if (mColorInfo == null)
        {
            return;
        }

        PlayerEntity entity = CommonTipsManager.GetInstance().GetPlayerEntity();
        if(entity == null)
        {
            return;
        }

        VisualPropertyInfo vpInfo = entity.GetVpInfo();
        if (vpInfo == null)
        {
            return;
        }

        INVENTORY.TInvLocation mainInvLoc = GetMainInvLoc();
        if(mainInvLoc == null)
        {
            return;
        }
        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(mainInvLoc);
        if(gameItemSlot == null)
        {
            return;
        }

        ItemSheet equip = gameItemSlot.GetSheet();

		//更新时装样式	(更新styleId放在SetCloth前更新)
		VisualPropertyInfo.UnionVPA vpa = new VisualPropertyInfo.UnionVPA();
        vpa.ClotheStyleId = mColorInfo.mStyleId;
		vpa.SetCloth(equip);
		vpInfo.UpdateVPA(entity, vpa.VProperty64, 0ul, false);

        VisualPropertyInfo.UnionVPB vpb = new VisualPropertyInfo.UnionVPB();
        vpb.Role = (byte)(int)mLastShowERole;
        vpInfo.UpdateVPB(entity, vpb.VProperty64, 0ul, false);

        VisualPropertyInfo.UnionVPC vpc = new VisualPropertyInfo.UnionVPC();
        vpc.Sex = (byte)(int)CreatePlayerManager.GetInstance().GetRoleSexByType((int)mLastShowERole);
        vpInfo.UpdateVPC(entity, vpc.VProperty64, 0ul, false);
    }

    /// <summary>
    /// Accepts only slots 1–3. An empty slot shows FASHION_COLOR_ITEM_EMPTY. Otherwise it sends the
    /// main item location, the dye item location and the slot number; for example, the part1 button
    /// passes 2 and so sends mItmTargetInvLocs[2] with type 2.
    /// </summary>
    private void SendDyeRequest(TItemTargetType type)
    {
        if (type <= TItemTargetType.TItemTargetType_0 || type >= TItemTargetType.TItemTargetType_Count)
        {
            return;
        }

        if (mItmTargetInvLocs[(int)type] == null)
        {
            MessageCodeMgr.GetInstance().ShowMessage("FASHION_COLOR_ITEM_EMPTY");
            return;
        }

        INVENTORY.TInvLocation mainInvLoc = GetMainInvLoc();
        if (mainInvLoc == null)
        {
            return;
        }

        INVENTORY.TInvLocation invLoc = mItmTargetInvLocs[(int)type];
        if (invLoc == null)
        {
            return;
        }

        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(invLoc);
        if (gameItemSlot == null)
        {
            return;
        }

        MsgFashion.SendItemDyeRequest(new PBMsgSlot()
        {
            inv_type = (int)mainInvLoc.InvType,
            slot = mainInvLoc.Slot
        }, new PBMsgSlot()
        {
            inv_type = (int)invLoc.InvType,
            slot = invLoc.Slot
        },(int)type);
    }

    /// <summary>
    /// Uses the same slot range, but the request carries only the main item location and slot
    /// number, with no dye item. The result shows a message in OnFashionColorDyeReplaceChange.
    /// </summary>
    private void SendDyeReplaceRequest(TItemTargetType type)
    {
        if (type <= TItemTargetType.TItemTargetType_0 || type >= TItemTargetType.TItemTargetType_Count)
        {
            return;
        }

        INVENTORY.TInvLocation mainInvLoc = GetMainInvLoc();
        if (mainInvLoc == null)
        {
            return;
        }
        MsgFashion.SendItemDyeReplaceRequest(new PBMsgSlot()
        {
            inv_type = (int)mainInvLoc.InvType,
            slot = mainInvLoc.Slot
        }, (int)type);
    }

    /// <summary>
    /// index comes from the Awake bindings (1–3) and is cast straight to TItemTargetType. The send
    /// methods reject anything outside 1–3.
    /// </summary>
    private void OnClickColorBtn(int index)
    {
        SendDyeRequest((TItemTargetType)index);
    }

    private void OnClickColorReplaceBtn(int index)
    {
        SendDyeReplaceRequest((TItemTargetType)index);
    }

    private void OnHelpBtnClick(int index)
    {
        HelpPanelManager.GetInstance().ShowHelpWindow("fashion_panel", index);
    }

    /// <summary>
    /// Returns slot 0, which stays null until OnShow or the selector sets it and again after
    /// OnRemove.
    /// </summary>
    private INVENTORY.TInvLocation GetMainInvLoc()
    {
        if (mItmTargetInvLocs == null)
        {
            return null;
        }
        INVENTORY.TInvLocation mainInvLoc = mItmTargetInvLocs[(int)TItemTargetType.TItemTargetType_0];
        return mainInvLoc;
    }

    /// <summary>
    /// Reads the allowed roles from the main item's sheet, hides every role button and label, then
    /// shows one per role, up to four. Each shown button is bound to OnClickRoleBtn with its
    /// position. The preview uses the player's own role if the list has it, otherwise the first
    /// role; for example, with [LingYun, TianMen] and a TianMen player, both buttons show and
    /// TianMen is previewed. An empty or missing list returns before the buttons are touched.
    /// </summary>
    private void SetAvatarInfo()
    {
        INVENTORY.TInvLocation targetLoc = GetMainInvLoc();
        if (targetLoc == null)
        {
            return;
        }

        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(targetLoc);
        if (gameItemSlot == null)
        {
            return;
        }

        ItemSheet itemSheet = gameItemSlot.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        reqList = itemSheet.GetRolReqList();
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
            if (m_RoleBtn[i] != null)
            {
                m_RoleBtn[i].gameObject.SetActive(false);
            }
        }
        for (int i = 0; i < m_RoleName.Length; i++)
        {
            if (m_RoleName[i] != null)
            {
                m_RoleName[i].gameObject.SetActive(false);
            }
        }

        // 获取自身角色
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        ERole playerRole = ERole.unknown;
        if (userEntity != null)
        {
            playerRole = userEntity.mPlayerRole;
        }

        bool isShowSelfRole = false;
        // 按角色特性设置
        for (int i = 0; i < reqList.Count; i++)
        {
            if (i >= m_RoleBtn.Length || i >= m_RoleName.Length)
            {
                continue;
            }
            if(m_RoleBtn[i] == null || m_RoleName[i] == null)
            {
                continue;
            }

           
            m_RoleBtn[i].gameObject.SetActive(true);
            EventDelegate.Set(m_RoleBtn[i].onClick, OnClickRoleBtn, i);
            m_RoleName[i].gameObject.SetActive(true);
            // Converting the enum to a string gives its member name, such as "TianMen", which is
            // the string-table key for the label.
            m_RoleName[i].text = StringManagerParser.instance().GetStaticStringVal(reqList[i] + string.Empty);
            if (playerRole == reqList[i])
            {
                SetAvatar(reqList[i]);
                isShowSelfRole = true;
            }
        }
        if (!isShowSelfRole && reqList.Count > 0)
        {
            SetAvatar(reqList[0]);
        }
    }

    /// <summary>
    /// Records the role before any lookup, so a failed lookup still counts as shown and a repeat
    /// call returns early. Only LtArm, MiArm, HeArm and Fashion_Raiment items are passed as the
    /// coat, with their color style id. Other item types show the role with no coat and a dye id of
    /// 0.
    /// </summary>
    private void SetAvatar(ERole role)
    {
        if (mLastShowERole == role)
        {
            return;
        }
        mLastShowERole = role;

        INVENTORY.TInvLocation targetLoc = GetMainInvLoc();
        if (targetLoc == null)
        {
            return;
        }

        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(targetLoc);
        if (gameItemSlot == null)
        {
            return;
        }

        ItemSheet itemSheet = gameItemSlot.GetSheet();
        if (itemSheet == null)
        {
            return;
        }

        ItemSheet coatSheet = null;
        uint dyeId = 0;
        if (itemSheet.m_ItemType == Common.TItemType.LtArm ||
            itemSheet.m_ItemType == Common.TItemType.MiArm ||
            itemSheet.m_ItemType == Common.TItemType.HeArm ||
            itemSheet.m_ItemType == Common.TItemType.Fashion_Raiment)
        {
            coatSheet = itemSheet;
            dyeId = gameItemSlot.GetColorStyleId();
            
        }

        CommonTipsManager.GetInstance().SetAvatar(role, coatSheet, dyeId, null, 0, m_AvatarSprite);
        ChangeRoleBtnState(role);
    }

    /// <summary>
    /// Gives button i the pressed look as its normal sprite when reqList[i] equals role, and the
    /// normal look otherwise; buttons past reqList are skipped. Without a role list or both cached
    /// sprite names it does nothing.
    /// </summary>
    private void ChangeRoleBtnState(ERole role)
    {
        if(reqList == null || m_RoleBtn == null || m_RoleBtnNormalSprite == string.Empty || m_RoleBtnPressedSprite == string.Empty)
        {
            return;
        }

        for (int i = 0, count = m_RoleBtn.Length; i < count; i++)
        {
            if(i >= reqList.Count)
            {
                continue;
            }
            if(m_RoleBtn[i] != null)
            {
                m_RoleBtn[i].normalSprite = role != reqList[i] ? m_RoleBtnNormalSprite : m_RoleBtnPressedSprite;
            }
        }
    }

    /// <summary>
    /// Runs once the preview entity exists, so RefreshColor can apply the config to it. The handler
    /// then fills the dye slots, paints the swatches and labels the parts for the role currently
    /// shown.
    /// </summary>
    private void OnColorDyePlayerSpawnComplete(ClientEvent eve)
    {
        RefreshColor();
        ResetItemTargets();
        ResetSampleSpriteColor();
        ResetPartText(mLastShowERole);
    }

    /// <summary>
    /// Re-checks the dye slots so a newly gained dye item can fill empty ones.
    /// </summary>
    private void OnItemAdd(ClientEvent eve)
    {
        ResetItemTargets();
    }

    /// <summary>
    /// Handles the event raised in OnShow, building the role buttons and the preview for the main
    /// item.
    /// </summary>
    private void OnCreateAvatar(ClientEvent eve)
    {
        SetAvatarInfo();
    }
}
