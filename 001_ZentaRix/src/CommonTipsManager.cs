/*
 * Opens item, rune, pet and skill tooltips, and builds a player model whose preview is drawn into
 * an avatar sprite. Every Show method writes the same lazily created TipShowParam (type, item
 * list, buttons, handle object, touch position) and then opens a named window; FetchTipShowParam
 * hands that object out. Inventory tooltips run through ShowItemToolTip(place, loc),
 * HandleItemInfo, OpenItemToolTip and OpenToolTip, with place type and location kept in fields in
 * between. Remote items come back through a sequence-checked callback. The model part keeps one
 * PlayerEntity and three visual property unions, builds them in OnCharacterGenerate, and finishes
 * in OnPlayerSpawnComplete once the spawn has loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using ZentaRix;
using INVENTORY;
using T3GameClient;
using BellaZo;

/// <summary>
/// 道具tips的统一管理
/// </summary>
public class CommonTipsManager : Singleton<CommonTipsManager>
{
    /// <summary>
    /// 输入设备
    /// </summary>
    public ECommonInputType m_ECommonInputType;
    /// <summary>
    /// 通用tips数据
    /// </summary>
    public CommonTipsData m_CommonTipsData = new CommonTipsData();

    /// <summary>
    /// 格式化tips文本
    /// </summary>
    TipShowParam mTipShowParam;

    /// <summary>
    /// 打开tips的位置类型
    /// </summary>
    UIToolTipManagerEx.TTipPlaceType mCurItemPlaceType;
    /// <summary>
    /// 背包内道具的位置
    /// </summary>
    TInvLocation mCurInvLoc = null;
    /// <summary>
    /// 道具序列号
    /// </summary>
    int mCurItemSeqID = 0;

    /// <summary>
    /// 获取格式化tips参数
    /// </summary>
    /// <returns></returns>
    public TipShowParam FetchTipShowParam()
    {
        // Returns null until some Show method has run once; after that it holds whatever the most
        // recent Show call wrote, so each new tooltip request overwrites the previous one.
        return mTipShowParam;
    }

    /// <summary>
    /// 初始化
    /// </summary>
    public void Init()
    {
        // Subscribes OnShowTips to GEShowTips so that any code raising that event can open a
        // tooltip from a sheet name; Free removes the same handler and is meant to pair with this
        // call.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEShowTips, OnShowTips);
    }

    /// <summary>
    /// 释放
    /// </summary>
    public void Free()
    {
        // Detaches the handler that Init added; it must be the same OnShowTips method for the
        // removal to match.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEShowTips, OnShowTips);
    }

    /// <summary>
    /// 响应显示tips事件
    /// </summary>
    /// <param name="eve"></param>
    private void OnShowTips(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        // Parameter 0 of the event carries the sheet name; if it is missing or empty nothing is
        // shown.
        string sheetName = string.Empty;
        eve.GetParameterString(ref sheetName, 0);
        if (string.IsNullOrEmpty(sheetName))
        {
            return;
        }
        ShowToolTip(sheetName);
    }

    /// <summary>
    /// 显示tips
    /// params[0] sheet名
    /// </summary>
    /// <param name="sheetName"></param>
    public void ShowToolTip(string sheetName)
    {
        if (string.IsNullOrEmpty(sheetName))
        {
            return;
        }
        // The name is looked up as an ItemSheet first, so a name that resolves to an ItemSheet
        // never reaches the pet branch below.
        ItemSheet sheet = SheetManager.GetInstance().GetSheetByName(sheetName) as ItemSheet;
        if (sheet != null)
        {
            // Runes go to the rune panel with no buttons; every other item type uses the
            // sheet-only item tooltip with type STT_ItemSheet.
            if (sheet.m_ItemType == TItemType.Rune)
            {
                ShowRuneTip(sheet, ShowTipsType.STT_RuneSheet, null);
            }
            else
            {
                ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
            }
            return;
        }
        // The same name is looked up again and cast to PetSheet; if it is neither an item nor a
        // pet sheet, the call does nothing.
        PetSheet pet = SheetManager.GetInstance().GetSheetByName(sheetName) as PetSheet;
        if (pet != null)
        {
            if (mTipShowParam == null)
            {
                mTipShowParam = new TipShowParam();
            }
            mTipShowParam.m_ShowTipsType = ShowTipsType.STT_PetSheet;
            mTipShowParam.mItemList = null;
            mTipShowParam.mTipButtons = null;
            mTipShowParam.mHandleParam = pet;
            // The tooltip is anchored at the current touch position, or at Vector2.zero when no
            // touch is active, for example when the call is not driven by input.
            mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
            GameUIManager.instance.ShowWindow("pet_tips_ex_panel", true);
        }
    }

    /// <summary>
    /// 显示符文tips
    /// </summary>
    /// <param name="runeObj"></param>
    /// <param name="tipType"></param>
    /// <param name="tipBtnCss"></param>
    public void ShowRuneTip(object runeObj, ShowTipsType tipType, UIToolTipManagerEx.CTipBtnCSS tipBtnCss)
    {
        // The rune tooltip takes both its display type and its button layout from the caller; the
        // item list is cleared so no stale inventory locations from an earlier tooltip remain.
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        mTipShowParam.m_ShowTipsType = tipType;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = tipBtnCss;
        mTipShowParam.mHandleParam = runeObj;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
        GameUIManager.instance.ShowWindow("rune_tips_panel", true);
    }

    /// <summary>
    /// 请求显示tips
    /// </summary>
    /// <param name="tPlaceType"></param>
    /// <param name="charId"></param>
    /// <param name="tInvLoc"></param>
    public void ShowItemToolTip(UIToolTipManagerEx.TTipPlaceType tPlaceType, ulong charId, TInvLocation tInvLoc)
    {
        // This asks for another character's item. mCurInvLoc is cleared because the location
        // belongs to that character, and the sequence number returned is kept so that only the
        // reply to this latest request is shown.
        mCurItemPlaceType = tPlaceType;
        mCurInvLoc = null;
        mCurItemSeqID = PlayerInvManager.GetInstance().RequireItem(tInvLoc, HandleOtherCharItemInfo, charId);
    }

    /// <summary>
    /// 处理item回包
    /// </summary>
    /// <param name="retCode"></param>
    /// <param name="seqID"></param>
    /// <param name="itemList"></param>
    private void HandleOtherCharItemInfo(int retCode, int seqID, List<PBMsgItem> itemList)
    {
        // Drops replies to superseded requests. If request A got seqID 5 and request B then got 6,
        // A's reply with 5 arrives after mCurItemSeqID became 6 and is ignored. retCode is not
        // read here.
        if (seqID != mCurItemSeqID)
        {
            return;
        }
        if (itemList == null)
        {
            return;
        }
        // Only the first non-null item in the reply is shown, as an STT_CheckPlayer tooltip; any
        // later entries are ignored.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (itemList[i] == null)
            {
                continue;
            }
            ShowItemToolTip(itemList[i]);
            break;
        }
    }

    /// <summary>
    /// 显示道具tips（Loc）
    /// </summary>
    /// <param name="tPlaceType"></param>
    /// <param name="tInvLoc"></param>
    public void ShowItemToolTip(UIToolTipManagerEx.TTipPlaceType tPlaceType, TInvLocation tInvLoc)
    {
        if (tInvLoc == null)
        {
            return;
        }
        // Returns without changing any state if the location holds no item or the item has no
        // sheet.
        GameItemSlot gameItem = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (gameItem == null)
        {
            return;
        }
        ItemSheet itemSheet = gameItem.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        // These two fields are read later by HandleItemInfo to pick the button layout, so they
        // must be set before it runs.
        mCurItemPlaceType = tPlaceType;
        mCurInvLoc = tInvLoc;
        List<TInvLocation> invList = new List<TInvLocation>();
        invList.Add(tInvLoc);
        // For equipment still in the bag, each occupied equip slot the sheet can go into is added
        // after the bag item. For example, a bag ring with two ring slots, one filled, gives a
        // list of two, which OpenToolTip shows as STT_Compare.
        if (tInvLoc.InvType == TInventory.enBag &&
            ItemTypeSupport.IsEquipment(itemSheet.m_ItemType))
        {
            List<TInvLocation> equipList = itemSheet.GetEquipLocation();
            if (equipList != null)
            {
                for (int i = 0; i < equipList.Count; i++)
                {
                    GameItemSlot gameEquip = PlayerInvManager.GetInstance().GetItem(equipList[i]);
                    // Empty or missing equip slots are skipped, so the comparison only lists items
                    // that are actually worn.
                    if (gameEquip == null ||
                        gameEquip.Empty())
                    {
                        continue;
                    }
                    invList.Add(equipList[i]);
                }
            }
        }
        HandleItemInfo(invList);
    }

    /// <summary>
    /// 处理道具信息
    /// </summary>
    /// <param name="invList"></param>
    private void HandleItemInfo(List<TInvLocation> invList)
    {
        // Button content comes from the place type and location saved in ShowItemToolTip; the same
        // location is then passed on as the button handler parameter.
        UIToolTipManagerEx.CTipBtnCSS tipButton =
            UIToolTipManagerEx.GetInstance().GetTipButton(mCurItemPlaceType, mCurInvLoc);
        OpenItemToolTip(mCurItemPlaceType, invList, tipButton, mCurInvLoc);
    }

    /// <summary>
    /// 显示物品tips（背包）
    /// </summary>
    /// <param name="tTipPlaceType"></param>
    /// <param name="itemList"></param>
    /// <param name="tipButton"></param>
    /// <param name="tipParam"></param>
    public void OpenItemToolTip(UIToolTipManagerEx.TTipPlaceType tTipPlaceType, List<INVENTORY.TInvLocation> itemList, UIToolTipManagerEx.CTipBtnCSS tipButton, object tipParam)
    {
        if (itemList == null)
        {
            return;
        }
        // A null list returns silently, while an empty list or a null first entry shows the
        // ITEM_NOT_FOUND message to the player.
        if (itemList.Count <= 0 ||
            itemList[0] == null)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("ITEM_NOT_FOUND");
            return;
        }
        OpenToolTip(itemList, tipButton, tipParam, tTipPlaceType);
    }

    /// <summary>
    /// 打开tooltip
    /// </summary>
    /// <param name="itemList">道具位置</param>
    /// <param name="tipButton">tip按钮显示的内容和功能代码</param>
    /// <param name="tipParam">tip按钮用的参数(如装备条的位置，或发送给商店的的礼物)。tip内部传给按钮处理的参数</param>
    /// <param name="tTipPos">说明打开的位置是哪里</param>
    public void OpenToolTip(List<INVENTORY.TInvLocation> itemList, 
        UIToolTipManagerEx.CTipBtnCSS tipButton = null, 
        object tipParam = null, 
        UIToolTipManagerEx.TTipPlaceType tTipPos = UIToolTipManagerEx.TTipPlaceType.enNB)
    {
        // tTipPos defaults to enNB when callers omit it, and that value is what ends up in
        // mTipSource.
        if (itemList == null || itemList.Count <= 0)
        {
            return;
        }

        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }

        // The first entry is the item being inspected and any further entries are items to compare
        // it with, so more than one entry switches to the compare layout.
        if (itemList.Count > 1)
        {
            mTipShowParam.m_ShowTipsType = ShowTipsType.STT_Compare;
        }
        else
        {
            mTipShowParam.m_ShowTipsType = ShowTipsType.STT_Package;
        }
        mTipShowParam.mItemList = itemList;
        mTipShowParam.mTipButtons = tipButton;
        mTipShowParam.mHandleParam = tipParam;
        // mTipSource is written only here; the other Show methods leave whatever value it already
        // had.
        mTipShowParam.mTipSource = tTipPos;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        // The shared parameters above are written before these checks, so if the item or its sheet
        // cannot be found, the parameters change but no window opens.
        if (itemList == null || itemList.Count <= 0 || itemList[0] == null)
        {
            return;
        }
        TInvLocation tInvLocation = itemList[0];
        if (tInvLocation == null)
        {
            return;
        }
        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(tInvLocation);
        if (gameItemSlot == null)
        {
            return;
        }
        ItemSheet itemSheet = gameItemSlot.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        // Pet containers open the pet tooltip panel and every other item opens the common tips
        // panel; the choice depends only on the first list entry.
        if (itemSheet.m_ItemType == TItemType.PetContainer)
        {
            GameUIManager.instance.ShowWindow("pet_tips_ex_panel", true);
        }
        else
        {
            GameUIManager.instance.ShowWindow("tips_panel", true);
        }
    }

    /// <summary>
    /// 打开道具Tips
    /// </summary>
    /// <param name="itemSheet"></param>
    public void ShowItemToolTip(ItemSheet itemSheet, ShowTipsType type = ShowTipsType.STT_ItemSheet)
    {
        if (itemSheet == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // Callers can override the type; ShowToolTip relies on the default STT_ItemSheet for
        // non-rune item sheets.
        mTipShowParam.m_ShowTipsType = type;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = null;
        mTipShowParam.mHandleParam = itemSheet;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// 打开道具tips(服务器物品)
    /// </summary>
    /// <param name="msgItem">物品信息</param>
    public void ShowItemToolTip(PBMsgItem msgItem)
    {
        // A server item needs slot_info because its sheet is looked up through slot_info.sheet_id
        // below.
        if (msgItem == null ||
            msgItem.slot_info == null)
        {
            return;
        }

        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        mTipShowParam.m_ShowTipsType = ShowTipsType.STT_CheckPlayer;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = null;
        mTipShowParam.mHandleParam = msgItem;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        // As in OpenToolTip, the parameters are already written when this lookup runs, so an
        // unknown sheet id leaves them updated without opening a window.
        ItemSheet itemSheet = SheetManager.GetInstance().GetSheetByID(msgItem.slot_info.sheet_id) as ItemSheet;
        if (itemSheet == null)
        {
            return;
        }
        if (itemSheet.m_ItemType == TItemType.PetContainer)
        {
            GameUIManager.instance.ShowWindow("pet_tips_ex_panel", true);
        }
        else
        {
            GameUIManager.instance.ShowWindow("tips_panel", true);
        }
    }

    /// <summary>
    /// 打开道具tips(宝石镶嵌界面)
    /// </summary>
    /// <param name="itemSheet">物品sheet</param>
    public void ShowItemToolTipByGemGrid(ItemSheet itemSheet, UIToolTipManagerEx.CTipBtnCSS tipButton = null)
    {
        if (itemSheet == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // Same as the sheet-only item tooltip, except that the type is STT_GemGrid and the caller
        // can supply buttons.
        mTipShowParam.m_ShowTipsType = ShowTipsType.STT_GemGrid;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = tipButton;
        mTipShowParam.mHandleParam = itemSheet;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// 打开tooltip(通过道具位置)
    /// </summary>
    /// <param name="tInvLoc"></param>
    /// <param name="eShowTipsType"></param>
    public void ShowItemToolTip(TInvLocation tInvLoc, ShowTipsType eShowTipsType = ShowTipsType.STT_TInvLocation)
    {
        if (tInvLoc == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // The location itself is the handle parameter, unlike the compare path, which passes it in
        // mItemList.
        mTipShowParam.m_ShowTipsType = eShowTipsType;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = null;
        mTipShowParam.mHandleParam = tInvLoc;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        // The item at the location decides only which window opens, pet container or common tips;
        // the tooltip data is already set above.
        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (gameItemSlot == null)
        {
            return;
        }
        ItemSheet itemSheet = gameItemSlot.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        if (itemSheet.m_ItemType == TItemType.PetContainer)
        {
            GameUIManager.instance.ShowWindow("pet_tips_ex_panel", true);
        }
        else
        {
            GameUIManager.instance.ShowWindow("tips_panel", true);
        }
    }

    /// <summary>
    /// 显示技能提示信息
    /// </summary>
    /// <param name="skill"></param>
    public void ShowSkillToolTip(PBSkillInfo skill)
    {
        if (skill == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // Server skill info is shown as STT_Skill with no buttons.
        mTipShowParam.m_ShowTipsType = ShowTipsType.STT_Skill;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = null;
        mTipShowParam.mHandleParam = skill;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// 显示技能提示信息（首领自己的技能）
    /// </summary>
    /// <param name="skill"></param>
    public void ShowSkillToolTip(BattleModule.SkillCfgData skill)
    {
        if (skill == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // Skill configuration data is shown as STT_PetSkill. The object type in mHandleParam
        // differs from the PBSkillInfo overload, and the type value tells the panel which one it
        // holds.
        mTipShowParam.m_ShowTipsType = ShowTipsType.STT_PetSkill;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = null;
        mTipShowParam.mHandleParam = skill;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// 显示技能提示信息（目前使用的技能和下一级技能）
    /// </summary>
    /// <param name="skill"></param>
    public void ShowSkillToolTip(BattleModule.SkillCfgData skill, BattleModule.SkillCfgData nextSkill)
    {
        if (skill == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // A null nextSkill is accepted and stored as is; only the current skill is required.
        mTipShowParam.m_ShowTipsType = ShowTipsType.STT_Skill2Next;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = null;
        mTipShowParam.mHandleParam = skill;
        // mNextParam is written only by this method, so after another Show call it still holds the
        // last next-level skill.
        mTipShowParam.mNextParam = nextSkill;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// 显示技能提示信息(主界面专用)
    /// </summary>
    /// <param name="skill"></param>
    public void ShowSkillToolTip2(BattleModule.SkillUIInfoDataForTips skill)
    {
        if (skill == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // Main-screen skill tips use their own data type and the STT_PetSkill2 display type.
        mTipShowParam.m_ShowTipsType = ShowTipsType.STT_PetSkill2;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = null;
        mTipShowParam.mHandleParam = skill;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// 显示技能提示信息(拥有使用按钮)
    /// </summary>
    /// <param name="skill"></param>
    public void ShowSkillToolTip(PBSkillInfo skill, UIToolTipManagerEx.CTipBtnCSS tipButton)
    {
        if (skill == null)
        {
            return;
        }
        if (mTipShowParam == null)
        {
            mTipShowParam = new TipShowParam();
        }
        // This is the only skill tooltip that takes a caller-supplied button layout, under type
        // STT_UnFixSkill.
        mTipShowParam.m_ShowTipsType = ShowTipsType.STT_UnFixSkill;
        mTipShowParam.mItemList = null;
        mTipShowParam.mTipButtons = tipButton;
        mTipShowParam.mHandleParam = skill;
        mTipShowParam.mPos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    #region 此块暂时不用
    /// <summary>
    /// 代替七宗罪ItemTips
    /// </summary>
    /// <param name="invLoc"></param>
    private void ShowCommonTips(TInvLocation invLoc)
    {
        if (invLoc == null)
        {
            return;
        }
        // Clear runs first so that fields set by an earlier ShowCommonTips variant (sheet, pet
        // info) do not carry over into this one.
        m_CommonTipsData.Clear();
        m_CommonTipsData.m_Type = ECommonTipsDataType.ECTDT_InvLoc;
        m_CommonTipsData.m_InvLoc = invLoc;
        m_CommonTipsData.m_Pos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
        GameUIManager.instance.ShowWindow("common_tips_panel", true);
    }

    /// <summary>
    /// 代替七宗罪ItemSheet Tips
    /// </summary>
    /// <param name="itemSheet"></param>
    private void ShowCommonTips(ItemSheet itemSheet, ECommonTipsDataType type = ECommonTipsDataType.ECTDT_ItemSheet)
    {
        if (itemSheet == null)
        {
            return;
        }
        // The type parameter lets callers mark a sheet-based tip with a type other than
        // ECTDT_ItemSheet; the data is then shown in common_tips_panel.
        m_CommonTipsData.Clear();
        m_CommonTipsData.m_Type = type;
        m_CommonTipsData.m_ItemSheet = itemSheet;
        m_CommonTipsData.m_Pos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
        GameUIManager.instance.ShowWindow("common_tips_panel", true);
    }

    /// <summary>
    /// 代替七宗罪pet Tips
    /// </summary>
    /// <param name="petInfo"></param>
    private void ShowCommonTips(PBPetInfo petInfo)
    {
        if (petInfo == null)
        {
            return;
        }
        // The pet and pet-sheet variants only fill m_CommonTipsData and its position; no window is
        // opened inside these methods.
        m_CommonTipsData.Clear();
        m_CommonTipsData.m_Type = ECommonTipsDataType.ECTDT_Pet;
        m_CommonTipsData.m_PBPetInfo = petInfo;
        m_CommonTipsData.m_Pos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
    }

    /// <summary>
    /// 代替七宗罪petSheet
    /// </summary>
    /// <param name="petSheet"></param>
    private void ShowCommonTips(PetSheet petSheet)
    {
        if (petSheet == null)
        {
            return;
        }
        m_CommonTipsData.Clear();
        m_CommonTipsData.m_Type = ECommonTipsDataType.ECTDT_PetSheet;
        m_CommonTipsData.m_PetSheet = petSheet;
        m_CommonTipsData.m_Pos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
    }
    #endregion

    #region 筛选当前道具满足哪些功能（使用/丢弃/合成）

    /// <summary>
    /// 设置左侧按钮状态
    /// </summary>
    /// <param name="sheet"></param>
    /// <param name="fillBtn">左侧按钮</param>
    public void SetTipsButtonState(ItemSheet sheet, UIButton fillBtn, UIButton useBtn, UISprite fillBtnName)
    {
        // Any null widget or a null sheet leaves all three widgets untouched.
        if (fillBtn == null || useBtn == null || fillBtnName == null)
        {
            return;
        }
        if (sheet == null)
        {
            return;
        }
        // Each item type gets one of four results: use button only, fill button only (gems), no
        // buttons, or, for Other and unlisted types, no buttons as well.
        switch (sheet.m_ItemType)
        {
            case TItemType.BeginMoney:              //金钱
            case TItemType.UnboundMoney:            //金钱
            case TItemType.BoundYuanbao:            //元宝
            case TItemType.UnboundYuanbao:          //元宝
            case TItemType.BeginMedicine:           //药物
            case TItemType.BeginFood:               //食物
            case TItemType.SkillBk:                 //技能书
            case TItemType.BeginStones:             //魔法石
            case TItemType.EvaluateStone:           //神器升级
            case TItemType.PickGiftItem:            //礼物
            case TItemType.ZhenQi:                  //真气
            case TItemType.LingQi:                  //灵气
            case TItemType.Exp:                     //经验
            case TItemType.Title:                   //称号
            case TItemType.HonorWater:              //荣誉勋章催化
            case TItemType.SpecialEffect:           //特效道具
            case TItemType.TreasureMap:             //藏宝图
            case TItemType.Gift:                    //好感度礼物
            case TItemType.VipCard:                 //vip会员卡
            case TItemType.GoldenBag:               //金袋子
            case TItemType.Energy:                  //体力
                if (fillBtn != null)
                {
                    fillBtn.gameObject.SetActive(false);
                }
                if (useBtn != null)
                {
                    useBtn.gameObject.SetActive(true);
                }
                break;
            // Gems show the fill button with its label sprite switched to the one named here and
            // hide the use button.
            case TItemType.Gem:                     //宝石
                if (fillBtn != null)
                {
                    fillBtn.gameObject.SetActive(true);
                }
                if (fillBtnName != null)
                {
                    fillBtnName.spriteName = "xiangqianzi";
                }
                if (useBtn != null)
                {
                    useBtn.gameObject.SetActive(false);
                }
                break;
            // Mission items, materials and similar types show neither button.
            case TItemType.BeginMissionItem:        //任务物品
            case TItemType.LuckyStone:              //幸运石
            case TItemType.Designer:                //打造书
            case TItemType.BeginMagicWeaponExpItem: //神器升级卷
            case TItemType.Material:                //材料
            case TItemType.RespawnStone:            //复活石
            case TItemType.KunLun:                  //昆仑石
            case TItemType.Horn:                    //喇叭
            case TItemType.WorldBuff:               //经验buff
            case TItemType.Flower:                  //花篮
            case TItemType.FirmamentMirror:         //穹境明镜
            case TItemType.FormationActive:         //阵法激活
            case TItemType.ItemDesigner:            //合成打造书
            case TItemType.ChangeNameBook:          //改名卡
            case TItemType.Honor:                   //荣誉勋章
            case TItemType.RushTicket:              //冲装券
                if (fillBtn != null)
                {
                    fillBtn.gameObject.SetActive(false);
                }
                if (useBtn != null)
                {
                    useBtn.gameObject.SetActive(false);
                }
                break;
            // Rune and pet item types show only the use button, the same result as the first
            // group.
            case TItemType.Rune:            //符文
            case TItemType.RuneChip:            //符文碎片
            case TItemType.PetItem:                //神兽道具
            case TItemType.PetSkillBook:                //神兽技能书
            case TItemType.PetExp:              //神兽经验
            case TItemType.PetLifeItem:             //神兽血脉
                if (fillBtn != null)
                {
                    fillBtn.gameObject.SetActive(false);
                }
                if (useBtn != null)
                {
                    useBtn.gameObject.SetActive(true);
                }
                break;
            case TItemType.Other:                   //其他
            default:
                if (fillBtn != null)
                {
                    fillBtn.gameObject.SetActive(false);
                }
                if (useBtn != null)
                {
                    useBtn.gameObject.SetActive(false);
                }
                break;
        }
    }
    #endregion

    #region 背包道具响应（使用）
    /// <summary>
    /// 背包道具使用事件
    /// </summary>
    /// <param name="data"></param>
    public void InvLocItemUseEvent(CommonTipsData data)
    {
        if (data == null)
        {
            return;
        }
        // Only bag items that come from an ECTDT_InvLoc tip are handled; equipped items and
        // sheet-based tips are ignored.
        if (data.m_Type != ECommonTipsDataType.ECTDT_InvLoc)
        {
            return;
        }
        if (data.m_InvLoc == null)
        {
            return;
        }
        if (data.m_InvLoc.InvType != TInventory.enBag)
        {
            return;
        }
        GameItemSlot gameItemSlot = PlayerInvManager.GetInstance().GetItem(data.m_InvLoc);
        if (gameItemSlot == null)
        {
            return;
        }
        ItemSheet itemSheet = gameItemSlot.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        // Use either consumes the item directly, opens an operation panel, or does nothing. The
        // grouping differs from SetTipsButtonState; for example, BeginStones gets a use button
        // there but opens the equipment panel here.
        switch (itemSheet.m_ItemType)
        {
            case TItemType.BeginMoney:              //金钱
            case TItemType.UnboundMoney:            //金钱
            case TItemType.BoundYuanbao:            //元宝
            case TItemType.UnboundYuanbao:          //元宝
            case TItemType.BeginMedicine:           //药物
            case TItemType.BeginFood:               //食物
            case TItemType.SkillBk:                 //技能书
            case TItemType.PickGiftItem:            //礼物
            case TItemType.ZhenQi:                  //真气
            case TItemType.LingQi:                  //灵气
            case TItemType.Exp:                     //经验
            case TItemType.Title:                   //称号
            case TItemType.HonorWater:              //荣誉勋章催化
            case TItemType.SpecialEffect:           //特效道具
            case TItemType.Gift:                    //好感度礼物
            case TItemType.VipCard:                 //vip会员卡
            case TItemType.GoldenBag:               //金袋子
            case TItemType.Energy:                  //体力
                // The second argument true is passed for every directly consumable type in this
                // group.
                PlayerInvManager.GetInstance().UseItem(data.m_InvLoc, true);
                break;
            case TItemType.BeginMissionItem:        //任务物品
            case TItemType.BeginStones:             //魔法石
            case TItemType.EvaluateStone:           //神器升级
                // Mission items, magic stones and EvaluateStone all open the equipment panel on
                // the EOT_Baptize operation.
                GameUIManager.instance.ShowWindow("equip_background_panel", true,
                    EquipOperateType.EOT_Baptize);
                break;
            case TItemType.LuckyStone:              //幸运石
            case TItemType.Designer:                //打造书
            case TItemType.BeginMagicWeaponExpItem: //神器升级卷
            case TItemType.Material:                //材料
            case TItemType.RespawnStone:            //复活石
            case TItemType.KunLun:                  //昆仑石
            case TItemType.Horn:                    //喇叭
            case TItemType.Gem:                     //宝石
            case TItemType.WorldBuff:               //经验buff
            case TItemType.Flower:                  //花篮
            case TItemType.FirmamentMirror:         //穹境明镜
            case TItemType.FormationActive:         //阵法激活
            case TItemType.ItemDesigner:            //合成打造书
            case TItemType.ChangeNameBook:          //改名卡
            case TItemType.Honor:                   //荣誉勋章
            case TItemType.RushTicket:              //冲装券
                // These types, and the cases down to default, have no use action here, even where
                // SetTipsButtonState shows a use button for them.
                break;
            case TItemType.Rune:                //符文
            case TItemType.RuneChip:            //符文碎片
                break;
            case TItemType.PetItem:             //神兽物品
                break;
            case TItemType.PetSkillBook:            //神兽技能书
                // The tab is set before the window opens, so the pet panel opens on the skill tab.
                PetManager.GetInstance().petTab = EmPetTabType.Skill;
                GameUIManager.instance.ShowWindow("pet_background_panel", true);
                break;
            case TItemType.PetExp:          //神兽经验
                break;
            case TItemType.PetLifeItem:         //神兽血脉
                break;
            case TItemType.TreasureMap:             //藏宝图
                break;
            case TItemType.Other:                   //其他
            default:
                break;
        }
    }
    #endregion

    #region 模型部分
    /// <summary>
    /// 设置头像图
    /// </summary>
    /// <param name="role"></param>
    /// <param name="clotheSheet"></param>
    /// <param name="clotheStyleId"></param>
    /// <param name="hairSheet"></param>
    /// <param name="hairStyleId"></param>
    /// <param name="avatarSprite"></param>
    public void SetAvatar(ERole role, ItemSheet clotheSheet, uint clotheStyleId, ItemSheet hairSheet, uint hairStyleId, UISprite avatarSprite)
    {
        // Without a target sprite there is nowhere to draw the preview, so nothing is cleared or
        // built.
        if (avatarSprite == null)
        {
            return;
        }
        // The sprite is stored because the preview is created later, in OnPlayerSpawnComplete,
        // once the model has loaded.
        m_AvatarSprite = avatarSprite;
        ClearCharacter();
        OnCharacterGenerate(role, clotheSheet, clotheStyleId, hairSheet, hairStyleId);
    }

    /// <summary>
    /// 清除当前处理角色
    /// </summary>
    public void ClearCharacter()
    {
        // Removes the previous entity and avatar object so that a new SetAvatar does not leave the
        // old model behind; mPlayerEntity is null afterwards, which GetPlayerEntity reflects.
        if (mPlayerEntity != null)
        {
            mPlayerEntity.OnRemoveOldEntity();
            mPlayerEntity = null;
        }
        AvatarManager.GetInstance().RemoveGameObject();
    }

    /// <summary>
    /// 创建玩家实体
    /// </summary>
    private void OnCharacterGenerate(ERole role, ItemSheet clotheSheet, uint clotheStyleId, ItemSheet hairSheet, uint hairStyleId)
    {
        // The entity object is created only when none exists; after ClearCharacter a fresh one is
        // made.
        if (mPlayerEntity == null)
        {
            mPlayerEntity = new PlayerEntity();
        }
        CharacterSheet charSheet = null;
        // Only these four roles map to a character sheet; any other role returns, leaving a
        // created but unbuilt entity.
        switch (role)
        {
            case ERole.TianMen:
                charSheet = SheetManager.GetInstance().GetSheetByName("tianmen.race_stats") as CharacterSheet;
                break;
            case ERole.LingYun:
                charSheet = SheetManager.GetInstance().GetSheetByName("lingyun.race_stats") as CharacterSheet;
                break;
            case ERole.MiaoYin:
                charSheet = SheetManager.GetInstance().GetSheetByName("miaoyin.race_stats") as CharacterSheet;
                break;
            case ERole.BaiCao:
                charSheet = SheetManager.GetInstance().GetSheetByName("baicao.race_stats") as CharacterSheet;
                break;
        }
        if (charSheet == null)
        {
            return;
        }
        mPlayerEntity.LoadLight = false;
        mPlayerEntity.BuildEntity(254, charSheet);
        mPlayerEntity.SetMode(MBEHAV.EMode.NORMAL);
        string weaponName = charSheet.WeaponName;
        UserEntity mainPlayer = EntityManager.GetInstance().GetUserEntity();
        ERole mainRole = ERole.unknown;
        if (mainPlayer != null)
        {
            mainRole = mainPlayer.mPlayerRole;
        }
        // When the previewed role matches the logged-in player's role, the weapon comes from that
        // player's equipment slot 12 and not from the character sheet; an empty slot gives an
        // empty name.
        if (role == mainRole)
        {
            weaponName = string.Empty;
            GameItemSlot gameItem = PlayerInvManager.GetInstance().GetItem(TInventory.enEquipment, 12);
            if (gameItem != null)
            {
                weaponName = gameItem.GetSheetName();
            }
        }
        ItemSheet weaponSheet = SheetManager.GetInstance().GetItemSheet(weaponName);
        if (weaponSheet != null)
        {
            int slotId = (int)VisualSlotManager.Instance.GetSlotIdBySheet(weaponSheet);
            // The slot id is shifted left one bit and the low bit is 0 for a left- or right-hand
            // attachment and 1 otherwise; slot id 7 in the right hand gives 14, and in another
            // attachment gives 15. If no weapon sheet is found, WeaponRight keeps its earlier
            // value.
            slotId = (slotId << 1) | (weaponSheet.mAttachment == SLOTTYPE.EVisualSlot.RIGHT_HAND_SLOT || weaponSheet.mAttachment == SLOTTYPE.EVisualSlot.LEFT_HAND_SLOT ? 0 : 1);
            VisualPropA.WeaponRight = (ushort)slotId;
        }
        PlayerSpawn playerSpawn = mPlayerEntity.EntitySpawn as PlayerSpawn;
        if (playerSpawn == null)
        {
            return;
        }
        // The load-complete callback is registered before the visual properties are pushed, so
        // completion of the load triggered below is delivered to OnPlayerSpawnComplete.
        playerSpawn.RegisterLoadCompleteEvent(OnPlayerSpawnComplete);
        int sex = (int)CreatePlayerManager.GetInstance().GetRoleSexByType((int)role);

        RoleHeadIconInfo info = CreatePlayerManager.Instance.GetRoleHeadCfg(sex, (int)role);
        if (info == null)
        {
            return;
        }
        List<AssetConf> avatarClothList = info.m_ClothCfgList;
        List<AssetConf> avatarHairList = info.m_HairCfgList;
        // Both configuration lists must be non-empty because their first entries are the fallback
        // cloth and hair used below.
        if (avatarClothList == null || avatarClothList.Count == 0 ||
            avatarHairList == null || avatarHairList.Count == 0)
        {
            return;
        }

        // The caller's style id is used only together with the caller's sheet; with no sheet, both
        // the style and the sheet come from the first configured cloth.
        if (clotheSheet != null)
        {
            VisualPropA.ClotheStyleId = clotheStyleId;
        }
        else
        {
            VisualPropA.ClotheStyleId = avatarClothList[0].m_AssetStyle;
            clotheSheet = SheetManager.GetInstance().GetItemSheet(avatarClothList[0].m_SheetName);
        }
        if (clotheSheet == null || clotheSheet.sheetID == null)
        {
            return;
        }

        int slotBoot = (int)VisualSlotManager.Instance.GetSlotIdBySheet(clotheSheet);
        // Same packing as the weapon, but here the low bit marks a fashion item: slot 9 as fashion
        // gives 19, and as a normal item gives 18.
        slotBoot = (slotBoot << 1) | (ItemTypeSupport.isFashion(clotheSheet.m_ItemType) ? 1 : 0);
        VisualPropA.Clothe = (ushort)slotBoot;

        // VPA (weapon and clothes) and VPB (role) are pushed before the hair checks, so a missing
        // hair sheet still leaves these two applied.
        mPlayerEntity.UpdateVisualPropertyVpa(0, (long)VisualPropA.VProperty64, 0);

        VisualPropB.Role = (byte)role;
        mPlayerEntity.UpdateVisualPropertyVpb(0, (long)VisualPropB.VProperty64, 0);

        // Hair follows the cloth rule: the caller's style id, cast to ushort, applies only with a
        // caller-supplied sheet, and otherwise the first configured hair is used.
        if (hairSheet != null)
        {
            VisualPropC.HairStyleID = (ushort)hairStyleId;
        }
        else
        {
            VisualPropC.HairStyleID = avatarHairList[0].m_AssetStyle;
            hairSheet = SheetManager.GetInstance().GetItemSheet(avatarHairList[0].m_SheetName);
        }
        if (hairSheet == null || hairSheet.sheetID == null)
        {
            return;
        }

        // The entity must expose visual property info before hair and sex are written; if it has
        // none, VPC is not updated.
        VisualPropertyInfo vpInfo = mPlayerEntity.GetVpInfo();
        if (vpInfo == null)
        {
            return;
        }

        int slot = (int)VisualSlotManager.Instance.GetSlotIdBySheet(hairSheet);
        // The hair slot is packed like clothes, slot id shifted left with the fashion flag in the
        // low bit.
        slot = (slot << 1) | (ItemTypeSupport.isFashion(hairSheet.m_ItemType) ? 1 : 0);
        VisualPropC.Hair = (ushort)slot;
        VisualPropC.Sex = (byte)sex;
        mPlayerEntity.UpdateVisualPropertyVpc(0, (long)VisualPropC.VProperty64, 0);
    }

    /// <summary>
    /// 玩家实体加载完成回调
    /// </summary>
    /// <param name="result"></param>
    private void OnPlayerSpawnComplete(int result)
    {
        // UpdateUserStatus runs first so that a spawn that is ready but has no instance object
        // gets created before the instance is read below.
        UpdateUserStatus();
        if (mPlayerEntity == null)
        {
            return;
        }
        mPlayerEntity.SetActive(true);
        GameObject go = mPlayerEntity.GetInstance().InstanceObject;
        if (go == null)
        {
            return;
        }
        // The rotation is reset so the preview faces the default direction whatever rotation the
        // spawn applied.
        go.transform.localRotation = Quaternion.identity;
        // The model is placed on the User layer and the preview is drawn into the sprite saved by
        // SetAvatar.
        AvatarManager.GetInstance().InitAvatarObj(go, LayerMask.NameToLayer("User"), CharacterLight.CharacterType.Player);
        AvatarManager.GetInstance().CreateUserAvatarPreview(m_AvatarSprite);
        // The colour refresh runs only when the client setting OpenRefreshColor equals 1.
        if (xyjClient.Setting.OpenRefreshColor == 1)
        {
            RefreshColor();
        }
        // GEColorDyePlayerSpawnComplete is raised on every completed spawn, after the preview
        // exists and after any colour refresh.
        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEColorDyePlayerSpawnComplete);
    }

    /// <summary>
    /// 刷新玩家实体外观颜色
    /// </summary>
    private void RefreshColor()
    {
        if (mPlayerEntity == null)
        {
            return;
        }
        VisualPropertyInfo vpInfo = mPlayerEntity.GetVpInfo();
        if (vpInfo == null)
        {
            return;
        }
        // Reapplies the three packed values already stored in the unions, passing 0 and false in
        // each case, so the colours follow whatever OnCharacterGenerate last wrote.
        vpInfo.UpdateVPA(mPlayerEntity, VisualPropA.VProperty64, 0, false);
        vpInfo.UpdateVPB(mPlayerEntity, VisualPropB.VProperty64, 0, false);
        vpInfo.UpdateVPC(mPlayerEntity, VisualPropC.VProperty64, 0, false);
    }

    /// <summary>
    /// 更新玩家实体状态
    /// </summary>
    private void UpdateUserStatus()
    {
        if (mPlayerEntity == null)
        {
            return;
        }
        if (mPlayerEntity.GetInstance() == null || mPlayerEntity.GetInstance().InstanceObject == null)
        {
            // The load callback is unregistered before OnCharacterCreated, so the same
            // registration does not fire OnPlayerSpawnComplete a second time.
            if (mPlayerEntity.EntitySpawn.Status == SpawnData.SpawnStatus.READY)
            {
                mPlayerEntity.EntitySpawn.UnRegisterLoadCompleteEvent(OnPlayerSpawnComplete);
                mPlayerEntity.OnCharacterCreated();
            }
        }
    }

    /// <summary>
    /// 玩家实体
    /// </summary>
    PlayerEntity mPlayerEntity = null;

    /// <summary>
    /// 头像图片
    /// </summary>
    UISprite m_AvatarSprite;
    /// <summary>
    /// These unions are public and persist between previews; any field not rewritten by the next
    /// OnCharacterGenerate, such as WeaponRight when no weapon sheet is found, keeps its old bits.
    /// </summary>
    public VisualPropertyInfo.UnionVPA VisualPropA;
    public VisualPropertyInfo.UnionVPB VisualPropB;
    public VisualPropertyInfo.UnionVPC VisualPropC;

    /// <summary>
    /// 获取当前玩家实体（现在用于变色）
    /// </summary>
    /// <returns></returns>
    public PlayerEntity GetPlayerEntity()
    {
        // Returns the entity built by the last SetAvatar, or null after ClearCharacter or before
        // any build.
        return mPlayerEntity;
    }

    #endregion

}
