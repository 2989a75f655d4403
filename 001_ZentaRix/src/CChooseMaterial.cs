/*
 * Lists candidate units (magic weapons, bag items, mounts or pet skill books) for a purpose chosen
 * by the caller, lets the player pick one or several, and hands the picks back. OnShow reads the
 * purpose and an integer from a string list. InitMaterialList then fetches the candidates from the
 * matching manager. FlushPetList appends matching bag items and builds one UISMagicInfo row per
 * candidate. Each row reports its position through c_Clicked to OnItemClicked, which keeps the
 * selected positions in click order. On confirm, OnClickSureBtn stores the picks on a manager and
 * raises an event, or raises a pet event, or sends a server message, and then closes the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using BellaZo;
using LorvoNor;
using Common;

/// <summary>
/// One list row showing a single SelectUnit. The icon's own check state is always reset, so
/// selection shows only on the checkbox, and checkbox clicks go to the owning panel as this row's
/// index.
/// </summary>
class UISMagicInfo : EXUIListItemTest
{

    /// <summary>
    /// Position of this row's unit in the panel's m_SelectUnitList, set through SetIndex and passed
    /// back when the checkbox is clicked.
    /// </summary>
    byte c_Index;

    SelectUnit c_UnitInfo;

    UIGameItemEx2 c_GameItemUnit;

    ExUIRichLabel c_MagicName;

    ExUIRichLabel c_MagicExp;

    ExUICheckbox c_Checkbox;

    /// <summary>
    /// Set by the panel to its OnItemClicked; receives c_Index on each checkbox click.
    /// </summary>
    public ByteDelegate c_Clicked = null;

    public UISMagicInfo()
    {

    }

    public override void Init(UnityEngine.GameObject obj)
    {
        // With a null object, Init returns before base.Init and every child reference stays null.
        if (obj == null)
        {
            return;
        }

        base.Init(obj);

        GameObject itObj = ObjectCommon.GetChild(obj, "it1");
        if (null != itObj)
        {
            // Adds a new UIGameItemEx2 component to "it1" on each call rather than looking one up.
            c_GameItemUnit = itObj.AddComponent<UIGameItemEx2>();
        }

        if (c_GameItemUnit != null)
        {
            // OnSelectClick unchecks the icon whenever it reports a check, so the icon never keeps
            // a selected look of its own.
            c_GameItemUnit.SetOnChecked(OnSelectClick);
        }

        c_MagicName = ObjectCommon.GetChildRichLabel(obj, "name");

        c_MagicExp = ObjectCommon.GetChildRichLabel(obj, "Exp");

        c_Checkbox = ObjectCommon.GetChildComponent<ExUICheckbox>(obj, "cb1");
        if (null != c_Checkbox)
        {
            // The checkbox is the only path from this row into the panel's selection logic.
            c_Checkbox.onClickEvent = OnCheckClick;
        }
    }

    /// <summary>
    /// Drops the delegate and the label and checkbox references before the base release;
    /// c_GameItemUnit and c_UnitInfo are left as they are.
    /// </summary>
    public override void Release()
    {
        c_Clicked = null;
        c_MagicName = null;
        c_MagicExp = null;
        c_Checkbox = null;

        base.Release();
    }

    /// <summary>
    /// Empties both labels, unchecks the box and clears the icon, so a reused row shows nothing of
    /// its previous unit.
    /// </summary>
    void Clear()
    {
        if (null != c_MagicName)
        {
            c_MagicName.text = string.Empty;
        }

        if (null != c_MagicExp)
        {
            c_MagicExp.text = string.Empty;
        }

        if (null != c_Checkbox)
        {
            c_Checkbox.isChecked = false;
        }

        if (c_GameItemUnit != null)
        {
            c_GameItemUnit.Clear();
        }
    }

    /// <summary>
    /// Called by the panel's FlushItemSelectState after every selection change.
    /// </summary>
    public void SetSelectState(bool isSelect)
    {
        if (null != c_Checkbox)
        {
            c_Checkbox.isChecked = isSelect;
        }
    }

    /// <summary>
    /// Clears first, then draws by mType. A null unit, or a type other than pet, item, mount or pet
    /// skill, leaves the row empty.
    /// </summary>
    public void SetUnitInfo(SelectUnit unitInfo)
    {
        Clear();

        c_UnitInfo = unitInfo;
        if (c_UnitInfo == null)
        {
            return;
        }

        if (c_UnitInfo.mType == SelectType.TSelectPet)
        {
            FlushPetInfo();
        }
        else if (c_UnitInfo.mType == SelectType.TSelectItem)
        {
            FlushItemInfo();
        }
        else if (c_UnitInfo.mType == SelectType.TSelectMount)
        {
            FlushMountInfo();
        }
        else if (c_UnitInfo.mType == SelectType.TSelectPetSkill)
        {
            FlushPetSkillInfo();
        }
    }

    void FlushItemInfo()
    {
        if ((c_UnitInfo == null) || (c_UnitInfo.mItemSlot == null))
        {
            // Items need a slot. The sheet is looked up by mSkillId, or else taken from the item
            // in the slot, and the stack count comes from mNum.
            return;
        }

        // When the sheet is found here, itemSlot stays null, and the icon below is drawn from the
        // sheet rather than from an inventory slot.
        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(c_UnitInfo.mSkillId);
        GameItemSlot itemSlot = null;
        if (itemSheet == null)
        {
            // Fallback that reads the bag slot named by mItemSlot; itemSlot is set only on this
            // path.
            InvBase inv = Singleton<PlayerInvManager>.GetInstance().GetInventory(c_UnitInfo.mItemSlot.InvType);
            itemSlot = (inv != null) ? inv.GetItemSlot(c_UnitInfo.mItemSlot.Slot) : null;
            itemSheet = (itemSlot != null) ? itemSlot.GetSheet() : null;
        }
        if (itemSheet == null)
        {
            return;
        }

        if (null != c_MagicName)
        {
            c_MagicName.text = itemSheet.m_Name;
        }

        if (null != c_MagicExp)
        {
            c_MagicExp.text = string.Empty;
        }

        // A non-null itemSlot means the sheet came from inventory, so the icon is bound to that
        // inventory location.
        if (itemSlot != null)
        {
            c_GameItemUnit.SetInfo(c_UnitInfo.mItemSlot.InvType, c_UnitInfo.mItemSlot.Slot);
        }
        else
        {
            c_GameItemUnit.SetSheet(itemSheet,c_UnitInfo.mNum, true);
        }
    }

    //坐骑信息
    void FlushMountInfo() 
    {
        if (c_UnitInfo == null)
        {
            return;
        }

        // Mount rows set only the icon; the name and exp labels keep the empty text from Clear.
        MountUnit mount = MountManager.GetInstance().GetMountUnitBySlotID(c_UnitInfo.mMountSlotID);
        if (mount == null)
        {
            return;
        }

        c_GameItemUnit.SetMountInfo(mount);
    }

    //宠物技能书
    void FlushPetSkillInfo() 
    {
        if (c_UnitInfo == null)
        {
            return;
        }

        // Same lookup order as FlushItemInfo, but keyed by mSheetID, and the inventory fallback is
        // skipped when the unit has no slot.
        ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(c_UnitInfo.mSheetID);
        if (itemSheet == null && c_UnitInfo.mItemSlot != null)
        {
            InvBase inv = Singleton<PlayerInvManager>.GetInstance().GetInventory(c_UnitInfo.mItemSlot.InvType);
            GameItemSlot itemSlot = (inv != null) ? inv.GetItemSlot(c_UnitInfo.mItemSlot.Slot) : null;
            itemSheet = (itemSlot != null) ? itemSlot.GetSheet() : null;
        }
        if (itemSheet == null)
        {
            return;
        }

        if (null != c_MagicName)
        {
            c_MagicName.text = itemSheet.m_Name;
        }

        if (null != c_MagicExp)
        {
            c_MagicExp.text = string.Empty;
        }

        // Unlike FlushItemInfo, the icon is bound to the inventory location in mItemSlot however
        // the sheet was found.
        c_GameItemUnit.SetInfo(c_UnitInfo.mItemSlot.InvType,c_UnitInfo.mItemSlot.Slot);
    }

    /// <summary>
    /// 宠物信息
    /// </summary>
    void FlushPetInfo()
    {
        if (c_UnitInfo == null)
        {
            return;
        }

        // mPetId is looked up as a magic weapon id; an id unknown to the manager leaves the row
        // empty.
        MagicWeapon magicWeapon = Singleton<MagicWeaponManager>.GetInstance().GetMagicWeapnById(c_UnitInfo.mPetId);
        if (magicWeapon == null)
        {
            return;
        }

        MagicWeaponSheet sheet = magicWeapon.GetSheet();
        if (sheet == null)
        {
            return;
        }

        if (null != c_MagicName)
        {
            c_MagicName.text = sheet.GetName();
        }

        if(null != c_MagicExp)
        {
            c_MagicExp.text = string.Empty;
        }

        // The icon receives the equipped flag together with the sheet and level.
        bool isEquiped = Singleton<MagicWeaponManager>.GetInstance().IsEquiped(magicWeapon.GetId());

        c_GameItemUnit.SetMagicWeapon(sheet, magicWeapon.GetLevel(), isEquiped);
    }

    /// <summary>
    /// Takes a byte, so the panel's int position is narrowed when it is passed here.
    /// </summary>
    public void SetIndex(byte index)
    {
        c_Index = index;
    }

    /// <summary>
    /// Resets the icon's check at once, whatever bChecked is.
    /// </summary>
    void OnSelectClick(UIGameItemEx2 obj, bool bChecked)
    {
        if (c_GameItemUnit != null)
        {
            c_GameItemUnit.SetCheck(false);
        }
    }

    /// <summary>
    /// Forwards this row's index to the panel; with no delegate set, the click does nothing.
    /// </summary>
    void OnCheckClick()
    {
        if (c_Clicked != null)
        {
            c_Clicked(c_Index);
        }
    }
}

/// <summary>
/// Awake wires the controls once. Each OnShow rebuilds the candidate list and clears the selection,
/// and OnClose and OnRemove also clear the selection.
/// </summary>
public class CChooseMaterial : GameUIPanelBase
{
    /// <summary>
    /// Integer from the second show parameter, or 0 when it is absent. Its use depends on
    /// m_SelectType: the maximum number of picks for multi-select types, the first argument of
    /// SendSetFormationMember for enDeputy, and an extra event parameter for the types
    /// OnInterfaceJump handles.
    /// </summary>
    int m_Data;

    /// <summary>
    /// Parsed from the first show parameter; when parsing fails or no parameters are given, the
    /// value from the previous show is kept.
    /// </summary>
    private Common.TSelectPetType m_SelectType;

    /// <summary>
    /// Candidates shown in the list. Row i of m_MaterialList displays element i, and every
    /// selection index points into this list.
    /// </summary>
    private List<SelectUnit> m_SelectUnitList;

    /// <summary>
    /// Selected positions in m_SelectUnitList, oldest first; single-select types hold at most one
    /// entry here.
    /// </summary>
    private List<int> m_MagicIndexList = new List<int>();

    /// <summary>
    /// Shows the summed exp of the listed units that resolve to magic weapons.
    /// </summary>
    private UILabel m_AllExp;

    private ExUIListViewTest m_MaterialList;

    UILabel m_TitleLabel;

    #region 系统函数
    /// <summary>
    /// Awake this instance.
    /// </summary>
    void Awake()
    {
        // If the window node is missing, every control reference stays null, and FlushPetList
        // later returns without drawing.
        GameObject winObj = ObjectCommon.GetChild(gameObject, "Anchor/Bgwindow");

        if (null == winObj)
        {
            Debug.LogError("can't find win obj in PetMainWindow");
            return;
        }

        GameObject closeObj = ObjectCommon.GetChild(winObj, "Btn0");
        if (null != closeObj)
        {
            UIEventListener closeListener = UIEventListener.Get(closeObj);
            if (null != closeListener)
            {
                closeListener.onClick = OnClickCloseBtn;
            }
        }

        GameObject sureObj = ObjectCommon.GetChild(winObj, "Btn1");
        if (null != sureObj)
        {
            UIEventListener sureObjListen = UIEventListener.Get(sureObj);
            if (null != sureObjListen)
            {
                sureObjListen.onClick = OnClickSureBtn;
            }
        }

        // Title text is changed only for enActive and enPetBookSkill in InitMaterialList; other
        // types leave it as it was.
        m_TitleLabel = ObjectCommon.GetChildUILabel(winObj, "Title");

        m_MaterialList = ObjectCommon.GetChildExUIListViewTest(winObj, "List/sv/ExUIGrid/ExUIDragPanelContents/lv1");

        m_AllExp = ObjectCommon.GetChildUILabel(winObj, "Label1");
    }

    /// <summary>
    /// Raises the remove event.
    /// </summary>
    public override void OnRemove()
    {
        m_TitleLabel = null;
        m_AllExp = null;
        m_MagicIndexList.Clear();
    }

    /// <summary>
    /// 派生类实现，处理显示此面板
    /// </summary>
    /// <param name="showParam">可以返回关闭之前所记录的堆栈历史中的数据</param>
    public override void OnShow(object showParam = null)
    {
        // Reset so that a show without a second parameter does not reuse the previous count or
        // argument.
        m_Data = 0;

        List<string> param = showParam as List<string>;
        if (param != null && param.Count != 0)
        {
            try
            {
                // Enum.Parse throws on a string that is not a member of the enum, and
                // Convert.ToInt32 throws on a non-number. Either failure is logged and the panel
                // still opens. If only the second parameter fails, the select type has already
                // been set.
                m_SelectType = (Common.TSelectPetType)Enum.Parse(typeof(Common.TSelectPetType), param[0]);

                if (param.Count > 1)
                {
                    m_Data = Convert.ToInt32(param[1]);
                }
            }
            catch (Exception e)
            {
                Common.DebugLog.LogException(e.Message);
            }
        }

        // Candidates must be loaded before FlushPanel draws them; InitMaterialList also drops the
        // old selection.
        InitMaterialList();

        FlushPanel();
    }

    /// <summary>
    /// Raises the close event.
    /// </summary>
    public override void OnClose()
    {
        m_MagicIndexList.Clear();
    }

    #endregion

    #region 按钮事件

    /// <summary>
    /// Raises the click close button event.
    /// </summary>
    /// <param name="button">Button.</param>
    void OnClickCloseBtn(GameObject button)
    {
        // Closes without writing the selection anywhere.
        GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
    }


    /// <summary>
    /// Raises the click sure button event.
    /// </summary>
    /// <param name="button">Button.</param>
    void OnClickSureBtn(GameObject button)
    {
        // With nothing picked, only a prompt is shown. The mount types, enMountUpgradeFood, enRune
        // and enActive each have their own message key, and every other type uses the pet prompt.
        if ((m_MagicIndexList == null) || (m_MagicIndexList.Count <= 0))
        {
            switch (m_SelectType)
            {
                case Common.TSelectPetType.enSelectMount: // 选择坐骑
                case Common.TSelectPetType.enMountUpgrade: //坐骑进阶
                case Common.TSelectPetType.enMountAdvanced: //坐骑培养
                    {
                        MessageCodeMgr.GetInstance().ShowMessage("PLEASE_SELECT_MOUNT");
                    }
                    break;
                case Common.TSelectPetType.enMountUpgradeFood:
                    MessageCodeMgr.GetInstance().ShowMessage("PLEASE_SELECT_UPDATE_FOOD");
                    break;
                case Common.TSelectPetType.enRune:
                    MessageCodeMgr.GetInstance().ShowMessage("PLEASE_SELECT_RUNE_FOOD");
                    break;
                case Common.TSelectPetType.enActive: //主副将
                    {
                        MessageCodeMgr.GetInstance().ShowMessage("select_no_magicweapon");
                    }
                    break;
                default: // 宠物
                    {
                        MessageCodeMgr.GetInstance().ShowMessage("select_no_pet");
                    }
                    break;
            }

            return;
        }

        //选择吞噬宠物
        if (m_SelectType == Common.TSelectPetType.enSwollowSelect)
        {
            // Each branch from here writes the picked units, in click order, to a manager field
            // before raising its event, and then closes the panel.
            PetSwallowManager.GetInstance().mSelSwallowList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMWSwallowSelected);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        //选择分解宠物
        if (m_SelectType == Common.TSelectPetType.enResolve)
        {
            PetSwallowManager.GetInstance().mSelSwallowList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GESelectResolvePet);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        // 选择坐骑
        if (m_SelectType == Common.TSelectPetType.enSelectMount)
        {
            MountManager.GetInstance().mSelMountList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMSelectMount);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        //坐骑培养
        if (m_SelectType == Common.TSelectPetType.enMountAdvanced)
        {
            MountManager.GetInstance().mSelMountList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIMountAdvancedChanged);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        //坐骑升级
        if (m_SelectType == Common.TSelectPetType.enMountUpgrade)
        {
            MountManager.GetInstance().mSelMountList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIMountUpgradeChanged);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        //坐骑培养 选食物
        if (m_SelectType == Common.TSelectPetType.enMountUpgradeFood)
        {
            // Food picks go to mSelSwallowList, not to mSelMountList as in the other mount
            // branches.
            MountManager.GetInstance().mSelSwallowList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEUIMountUpgradeFoodChanged);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        //带入技能书
        if (m_SelectType == Common.TSelectPetType.enPetBookSkill)
        {
            PetManager.GetInstance().m_CurSkillBookList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEBattlePetSkillBook);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        //空格技能书
        if (m_SelectType == Common.TSelectPetType.enPetNullSkill)
        {
            PetManager.GetInstance().m_CurSkillBookList = GetSelectUnit();
            ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEBattleNullSkillBook);

            GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
            return;
        }

        // For the remaining types OnInterfaceJump runs first, and OnSendMsgToServer is tried only
        // if it returns false. If neither handles the type, the panel stays open with the
        // selection kept.
        if ((false == OnInterfaceJump()) && (false == OnSendMsgToServer()))
        {
            return;
        }

        GameUIManager.instance.CloseWindowToRollback("choose_material_panel");
    }

    /// <summary>
    /// 接口跳转 返回false 就不关闭面板
    /// </summary>
    /// <returns></returns>
    bool OnInterfaceJump() 
    {
        // GEIdCount marks that this type has no event; types outside the switch keep it and return
        // false.
        GameEventID eventId = GameEventID.GEIdCount;

        switch (m_SelectType)
        {
            case Common.TSelectPetType.enLearnSkill:
                eventId = GameEventID.GEFlushPetIdLearnSkill;
                break;
            case Common.TSelectPetType.enLingWuSkill:
                eventId = GameEventID.GEFlushPetIdLWSkill;
                break;
            case Common.TSelectPetType.enAdvance:
                eventId = GameEventID.GESelectAdvancePet;
                break;
            case Common.TSelectPetType.enUpgrade:
                eventId = GameEventID.GESelectUGPet;
                break;
            case Common.TSelectPetType.enFoster:
                eventId = GameEventID.GESelectFosterPet;
                break;
        }

        //检测事件ID
        if (eventId == GameEventID.GEIdCount)
        {
            return false;
        }

        // Only the first selected unit is used; these types are single-select in OnItemClicked.
        ulong petId = GetPetIdByIndex(0);

        // The event gets the pet id first and then m_Data. True is returned even when AddEvent
        // gives back no event object.
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(eventId);
        if (clientEvent != null)
        {
            clientEvent.SetID(eventId);
            clientEvent.AddParameter<object>(petId);
            clientEvent.AddParameter<object>(m_Data);
        }

        return true;
    }

    /// <summary>
    /// 与服务器通讯
    /// </summary>
    /// <returns></returns>
    bool OnSendMsgToServer() 
    {
        if (m_SelectType == Common.TSelectPetType.enDeputy)
        {
            // m_Data is sent as the first argument together with the first selected pet id.
            ulong petId = GetPetIdByIndex(0);

            //设置阵型
            MsgMagicWeapon.SendSetFormationMember(m_Data, petId);
            return true;
        }

        if (m_SelectType == Common.TSelectPetType.enActive)
        {
            ulong petId = GetPetIdByIndex(0);

            if (Singleton<MagicWeaponManager>.GetInstance().m_IsHostOrVice)
            {
                MsgMagicWeapon.SendCallMagicWeaponOp(petId, 1u);
            }
            else
            {
                MsgMagicWeapon.SendCallMagicWeaponOp(petId, 4u);
            }

            return true;
        }

        // Any other type is not handled here, which leaves the panel open.
        return false;
    }

    /// <summary>
    /// Gets the pet id by index.
    /// </summary>
    /// <returns>The pet id by index.</returns>
    /// <param name="index">Index.</param>
    ulong GetPetIdByIndex(int index)
    {
        // The index is a position in the selection order and is mapped through m_MagicIndexList. A
        // missing list, an out-of-range position or a null unit gives 0, which callers pass on as
        // the pet id. Example: with selection [4], index 0 gives m_SelectUnitList[4].mPetId, and
        // index 1 gives 0.
        if ((m_SelectUnitList == null) || (m_MagicIndexList == null))
        {
            return 0;
        }

        if ((index < 0) || (index >= m_MagicIndexList.Count))
        {
            return 0;
        }

        int petIndex = m_MagicIndexList[index];
        if ((petIndex < 0) || (petIndex >= m_SelectUnitList.Count))
        {
            return 0;
        }

        SelectUnit petUnit = m_SelectUnitList[petIndex];
        if (petUnit == null)
        {
            return 0;
        }

        return petUnit.mPetId;
    }

    /// <summary>
    /// 获取选择的宠物数组
    /// </summary>
    /// <returns>The select Magic.</returns>
    List<SelectUnit> GetSelectUnit()
    {
        // Returns units in click order, skipping stale or null entries, so the result can be
        // shorter than the selection or empty. It is null only when either list is null.
        if ((m_SelectUnitList == null) || (m_MagicIndexList == null))
        {
            return null;
        }

        List<SelectUnit> ret = new List<SelectUnit>();

        int selNum = m_MagicIndexList.Count;
        for (int i = 0; i < selNum; ++i)
        {
            int index = m_MagicIndexList[i];
            if ((index < 0) || (index >= m_SelectUnitList.Count))
            {
                continue;
            }

            SelectUnit petUnit = m_SelectUnitList[index];
            if (petUnit == null)
            {
                continue;
            }

            ret.Add(petUnit);
        }

        return ret;
    }

    #endregion

    #region 界面刷新
    /// <summary>
    /// 初始化宠物列表
    /// </summary>
    void InitMaterialList()
    {
        //副将阵型所用宠物
        if (m_SelectType == Common.TSelectPetType.enDeputy)
        {
            // Each branch takes the candidate list from a manager; FlushPetList later appends
            // qualifying bag items to whichever list is chosen here.
            m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetSelectDeputyMagicWeaponList();
        }

        else if (m_SelectType == Common.TSelectPetType.enActive)
        {
            if (null != m_TitleLabel)
            {
                m_TitleLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SelectMagic");
            }

            m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetSelectActiveMagicWeaponList();
        }

            //吞噬
        else if (m_SelectType == Common.TSelectPetType.enSwollowSelect)
        {
            m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetSwollowSelectMagicWeaponList();
        }

            //分解
        else if (m_SelectType == Common.TSelectPetType.enResolve)
        {
            m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetResolveSelectMagicWeaponList();
        }

            //宠物培养
        else if (m_SelectType == Common.TSelectPetType.enFoster)
        {
            m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetSelectFosterMagicWeaponList();
        }

            //坐骑升级
        else if ((m_SelectType == Common.TSelectPetType.enMountUpgrade) || (m_SelectType == Common.TSelectPetType.enMountAdvanced))
        {
            m_SelectUnitList = MountManager.GetInstance().GetOwnMounts();
        }

            //选择坐骑
        else if (m_SelectType == Common.TSelectPetType.enSelectMount)
        {
            m_SelectUnitList = MountManager.GetInstance().GetAllMounts();
        }

            //坐骑培养-》 坐骑经验道具
        else if (m_SelectType == Common.TSelectPetType.enMountUpgradeFood)
        {
            m_SelectUnitList = MountManager.GetInstance().GetMountUpgradeProps(true);
        }

            //带入技能书
        else if (m_SelectType == Common.TSelectPetType.enPetBookSkill)
        {
            if (null != m_TitleLabel)
            {
                m_TitleLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("SelectSkill");
            }

            m_SelectUnitList = PetManager.GetInstance().GetPetSkillBookList();
        }

            //空格技能书
        else if (m_SelectType == Common.TSelectPetType.enPetNullSkill)
        {
            m_SelectUnitList = PetManager.GetInstance().GetNullSkill();
        }

            //其他情况
        else
        {
            // Every type without its own branch ends here, including enLearnSkill, enLingWuSkill,
            // enAdvance, enUpgrade and enRune.
            m_SelectUnitList = Singleton<MagicWeaponManager>.GetInstance().GetSelectOhterMagicWeaponList();

        }

        if(null != m_MagicIndexList)
        {
            // Old indexes referred to the previous list, so they are dropped before the new one is
            // drawn.
            m_MagicIndexList.Clear();
        }
    }

    /// <summary>
    /// 根据宠物类型刷新制定类型的宠物
    /// </summary>
    void FlushPanel()
    {
        FlushPetList();
    }

    /// <summary>
    /// 刷新宠物列表
    /// </summary>
    void FlushPetList()
    {
        if(null == m_MaterialList)
        {
            return;
        }

        // Old rows are removed before rebuilding, so row positions match m_SelectUnitList indexes
        // again.
        m_MaterialList.Clear();

        //刷新魔武
        //魔武按类型进阶用到的玩家所有的魔武材料, 吞噬魔武只取合成材料
        InvBase bagUnit = Singleton<PlayerInvManager>.GetInstance().GetInventory(INVENTORY.TInventory.enBag);
        // Every bag slot is scanned, and each qualifying item is appended after the manager's
        // candidates, so bag items take the highest indexes.
        int itemNum = bagUnit.GetSlotCount();
        for(int i = 0; i < itemNum; ++i)
        {
            GameItemSlot itemSlot = bagUnit.GetItemSlot(i);
            if (itemSlot == null)
            {
                continue;
            }

            ItemSheet itemSheet = itemSlot.GetSheet();
            //筛选掉不是经验魔武
            if ((itemSheet == null) || (itemSheet.m_ItemType != TItemType.BeginMagicWeaponExpItem))
            { 
                continue;
            }

            //筛选掉经验魔武
            if ((m_SelectType == TSelectPetType.enActive) && (itemSheet.m_ItemType == TItemType.BeginMagicWeaponExpItem))
            {
                continue;
            }

            INVENTORY.TInvLocation location = new INVENTORY.TInvLocation();
            location.InvType = INVENTORY.TInventory.enBag;
            location.Slot = i;

            SelectUnit curMagicWeapon = new SelectUnit();
            // enPetBookSkill rows draw through FlushPetSkillInfo; rows for all other types draw
            // through FlushItemInfo.
            if (m_SelectType == TSelectPetType.enPetBookSkill)
            {
                curMagicWeapon.mType = SelectType.TSelectPetSkill;
            }
            else
            {
                curMagicWeapon.mType = SelectType.TSelectItem;
            }
            curMagicWeapon.mItemSlot = location;

            // Creates the list when the manager returned none, so the panel can show bag items
            // alone.
            if (m_SelectUnitList == null)
            {
                m_SelectUnitList = new List<SelectUnit>();
            }
            m_SelectUnitList.Add(curMagicWeapon);
        }

        // With no manager list and no qualifying bag item there is nothing to draw, and the exp
        // label keeps its old text.
        if (m_SelectUnitList == null)
        {
            return;
        }

        int m = m_SelectUnitList.Count;

        long allExp = 0;
        
        for (int i = 0; i < m; i++)
        {
            if (m_SelectUnitList[i] != null)
            {
                // Only units whose mPetId resolves to a magic weapon add exp. Example: weapons
                // with exp 120 and 30 plus two bag items that resolve to none give 150.
                MagicWeapon magicWeapon = MagicWeaponManager.GetInstance().GetMagicWeapnById(m_SelectUnitList[i].mPetId);
                if (magicWeapon != null)
                {
                    allExp += magicWeapon.GetExp();
                }
            }
				
            // A row is added for every entry, even a null one that SetUnitInfo leaves empty,
            // keeping row i paired with unit i.
            UISMagicInfo elmInfo = m_MaterialList.AddElmToList<UISMagicInfo>();
            if (elmInfo != null)
            {
                elmInfo.SetUnitInfo(m_SelectUnitList[i]);
                // Narrowed to byte, so a position of 300 is passed as 44.
                elmInfo.SetIndex((byte)i);
                elmInfo.c_Clicked = OnItemClicked;
            }
        }

        if (null != m_AllExp)
        {
            m_AllExp.text = allExp.ToString();
        }

    }

    #endregion

    /// <summary>
    /// 选中宠物回调
    /// </summary>
    /// <param name="index">Index.</param>
    void OnItemClicked(byte index)
    {

        // Selected indexes are kept in click order.
        if (m_MagicIndexList == null)
        {
            m_MagicIndexList = new List<int>();
        }

        //如果是吞噬分解的话，可以多选
        if ((m_SelectType == Common.TSelectPetType.enSwollowSelect) 
            || (m_SelectType == Common.TSelectPetType.enResolve)
            || (m_SelectType == Common.TSelectPetType.enMountUpgradeFood)
            || (m_SelectType == Common.TSelectPetType.enRune))
        {
            if (m_MagicIndexList.Contains(index))
            {
                m_MagicIndexList.Remove(index);
                
            }
            else
            {
                m_MagicIndexList.Add(index);
                
                while(m_MagicIndexList.Count > m_Data)
                {
                    m_MagicIndexList.RemoveAt(0);
                }
            }
        }
        else
        {
            // Other types keep only the last clicked row, even when the already selected row is
            // clicked again.
            m_MagicIndexList.Clear();
            m_MagicIndexList.Add(index);
        }

        // Checkboxes are redrawn from the selection after every click.
        FlushItemSelectState();
    }

    /// <summary>
    /// 刷新宠物选择状态
    /// </summary>
    void FlushItemSelectState()
    {
        // Walks every candidate position and checks row i exactly when i is in the selection; rows
        // not found in the list view are skipped.
        if(null == m_SelectUnitList)
        {
            return;
        }

        int unitCount = m_SelectUnitList.Count;
        for(int i = 0; i < unitCount; ++i)
        {
            bool isSel = false;
            if((null != m_MagicIndexList) && (m_MagicIndexList.Contains(i)))
            {
                isSel = true;
            }

            // A missing list view ends the whole walk.
            if(null == m_MaterialList)
            {
                return;
            }

            UISMagicInfo elmInfo = m_MaterialList.GetElmBySlot(i) as UISMagicInfo;
            if(null == elmInfo)
            {
                continue;
            }

            elmInfo.SetSelectState(isSel);
        }

    }
}
