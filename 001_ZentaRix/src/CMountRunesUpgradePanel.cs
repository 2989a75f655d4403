/*
 * Runs the panel where a mount rune is upgraded by spending other runes as material. On show it
 * reads the selected rune from RuneManager, draws its current and next level, and builds a
 * material list from the rune bag filtered by the quality popup. That list goes into the static
 * mRunesInvList, with a slot-to-checked map in mRunesSelectedList. Each GEMountRuneChecked gathers
 * the checked slots and asks the server for a preview, whose reply sets the next sheet ID,
 * experience and cost. The upgrade button sends the same slots for real, and a successful reply
 * updates the managers and redraws the panel.
 */
using ZentaRix;
using Common;
using INVENTORY;
using T3GameClient;
using LorvoNor;
using BellaZo;
using UnityEngine;
using static xyjClient;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Xml.Schema;

/// <summary>
/// 飞剑符文升级界面
/// </summary>
public class CMountRunesUpgradePanel : GameUIPanelBase
{
    /// <summary>
    /// Quality filter chosen in the popup. UnKnown means no filter and also switches
    /// RefreshRuneListByType to its own precheck rule; Awake resets it to UnKnown.
    /// </summary>
    private TItemClass m_PopListSelect = TItemClass.UnKnown;
    /// <summary>
    /// Maps each popup caption to its quality filter. The popup shows the keys and
    /// OnChangePopupType looks the chosen caption up here, so both must hold the same strings.
    /// </summary>
    private Dictionary<string, TItemClass> mRunesPopupDataList = new Dictionary<string,TItemClass>();

    #region 界面控件
    /// <summary>
    /// 符文图标
    /// </summary>
    private UIGameItemEx2 mRunesItem = null;
    /// <summary>
    /// 符文名
    /// </summary>
    private UILabel mRunesName = null;
    /// <summary>
    /// 符文等级
    /// </summary>
    private UILabel mRunesLevel = null;
    /// <summary>
    /// 符文加成值
    /// </summary>
    private UILabel mRunesAttackPower = null;
    /// <summary>
    /// 符文加成属性
    /// </summary>
    private UILabel mRunesAttackLabel = null;
    /// <summary>
    /// 升级后的符文等级
    /// </summary>
    private UILabel mRunesLevel2 = null;
    /// <summary>
    /// 经验条
    /// </summary>
    private UISlider mRunesSlider = null;
    /// <summary>
    /// 经验条值显示
    /// </summary>
    private UILabel mRunesSliderLabel = null;
    /// <summary>
    /// 符文当前等级加成值
    /// </summary>
    private UILabel mRunesAttackPower1 = null;
    /// <summary>
    /// 符文当前等级加成属性
    /// </summary>
    private UILabel mRunesAttackLabel1 = null;
    /// <summary>
    /// 符文升级后加成值
    /// </summary>
    private UILabel mRunesAttackPower2 = null;
    /// <summary>
    /// 符文升级后加成属性
    /// </summary>
    private UILabel mRunesAttackLabel2 = null;

    /// <summary>
    /// 下拉菜单
    /// </summary>
    private UIPopupList mUIPopupList = null;

    /// <summary>
    /// Material list; PlushListView creates one CRuneItem row per entry of mRunesInvList.
    /// </summary>
    private UIListView mListView = null;

    /// <summary>
    /// Shows the coin cost of the previewed upgrade, in red when unbound money is below it.
    /// </summary>
    private UILabel mCostMoneyLabel = null;
    #endregion

    /// <summary>
    /// True while the three rune event handlers are registered, so SetEventListen never adds or
    /// removes them twice.
    /// </summary>
    bool mEveListen = false;
    #region 数据

    /// <summary>
    /// 当前选中的符文信息
    /// </summary>
    RuneUnit mCurRuneUnit = null;
    /// <summary>
    /// 当前符文的ItemSheet
    /// </summary>
    ItemSheet mCurItemSheet = null;
    /// <summary>
    /// 当前选中的符文格子列表
    /// </summary>
    List<uint> mCurSelectSlotList = null;
    /// <summary>
    /// Material rune locations behind the list rows. It is static and public, so code outside this
    /// panel can read it; every list refresh replaces it and OnClose sets it to null.
    /// </summary>
    public static List<TInvLocation> mRunesInvList = null;
    /// <summary>
    /// Checked state keyed by the Slot of each entry in mRunesInvList. Only entries mapped to true
    /// become upgrade material.
    /// </summary>
    public static Dictionary<int, bool> mRunesSelectedList = null;
    #endregion
    /// <summary>
    /// 升级后的符文ID
    /// </summary>
    private uint mNextRuneSheetID = 0;
    /// <summary>
    /// 当前经验
    /// </summary>
    private uint mCurRuneExp = 0;

    /// <summary>
    /// Wires buttons and widgets under the Anchor child. If Anchor is missing it returns early:
    /// every widget field stays null, which the other methods tolerate through their null checks,
    /// and the popup captions are not filled.
    /// </summary>
    private void Awake()
    {
        mCurSelectSlotList = new List<uint>();

        GameObject anchor = ObjectCommon.GetChild(this.gameObject, "Anchor", false);
        if (anchor == null)
        {
            return;
        }
        UIButton btn = ObjectCommon.GetChildUIButton(anchor, "btn");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnBtnCloseClick);
        }
        //帮助按钮
        btn = ObjectCommon.GetChildUIButton(anchor, "help");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnHelpBtnClick);
        }
        btn = ObjectCommon.GetChildUIButton(anchor, "p2/Btn0");
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnUpgradeBtnClick);
        }

        //获取下拉列表控件
        mUIPopupList = ObjectCommon.GetChildComponent<UIPopupList>(anchor, "p2/Popup List/Popup List");

        mListView = ObjectCommon.GetChildComponent<UIListView>(anchor, "p2/list/ListView");

        mRunesItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(anchor, "p1/it");
        mRunesName = ObjectCommon.GetChildUILabel(anchor, "p1/l2");
        mRunesLevel = ObjectCommon.GetChildUILabel(anchor, "p1/l4");
        mRunesAttackPower = ObjectCommon.GetChildUILabel(anchor, "p1/l_attribute/l_a4");
        mRunesAttackLabel = ObjectCommon.GetChildUILabel(anchor, "p1/l_attribute/l_a3");
        mRunesLevel2 = ObjectCommon.GetChildUILabel(anchor, "p1/l6");
        mRunesSlider = ObjectCommon.GetChildUISlider(anchor, "p1/Bar0");
        mRunesSliderLabel = ObjectCommon.GetChildUILabel(anchor, "p1/Bar0/Label");
        mRunesAttackPower1 = ObjectCommon.GetChildUILabel(anchor, "p1/l_attribute/l_a2");
        mRunesAttackLabel1 = ObjectCommon.GetChildUILabel(anchor, "p1/l_attribute/l_a1");
        mRunesAttackPower2 = ObjectCommon.GetChildUILabel(anchor, "p1/l_attribute/l_a6");
        mRunesAttackLabel2 = ObjectCommon.GetChildUILabel(anchor, "p1/l_attribute/l_a5");

        // Starts at 0 until a query reply brings a real cost.
        mCostMoneyLabel = ObjectCommon.GetChildUILabel(anchor, "cost/l1");
        if(mCostMoneyLabel != null)
        {
            mCostMoneyLabel.text = "0";
        }

        //下拉列表单元初始化
        if (null == mRunesPopupDataList)
        {
            return;
        }
        // Add throws on a repeated key, so the five localized captions must all differ.
        mRunesPopupDataList.Clear();
        mRunesPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountSelectedAll"), TItemClass.UnKnown);
        mRunesPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountSelectedUnderGreen"), TItemClass.Green);
        mRunesPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountSelectedUnderBlue"), TItemClass.Blue);
        mRunesPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountSelectedUnderPurple"), TItemClass.Purple);
        mRunesPopupDataList.Add(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountSelectedUnderOrange"), TItemClass.Orange);

        if (mUIPopupList != null)
        {
            // The popup shows the captions, and OnChangePopupType maps the chosen caption back to
            // its quality.
            InitPopupListData(mUIPopupList, mRunesPopupDataList);
            EventDelegate.Add(mUIPopupList.onChange, OnChangePopupType);
        }
        
        m_PopListSelect = TItemClass.UnKnown;
    }

    /// <summary>
    /// Replaces the popup entries with the dictionary's keys; the quality values are not used here.
    /// </summary>
    private void InitPopupListData(UIPopupList popList, Dictionary<string, TItemClass> dict)
    {
        popList.items.Clear();
        Dictionary<string, TItemClass>.KeyCollection keys = dict.Keys;
        foreach (string key in keys)
        {
            popList.items.Add(key);
        }
    }

    /// <summary>
    /// Runs each time the panel opens. With no selected rune, mCurItemSheet keeps what it held
    /// before. Listening must start before PlushListView raises GEMountRuneChecked, and ClearInfo
    /// zeroes the next-rune ID and experience before PlushInfo draws with them.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        mCurRuneUnit = RuneManager.GetInstance().GetSelectRuneUnit();
        if(mCurRuneUnit != null)
        {
            mCurItemSheet = mCurRuneUnit.m_Sheet;
        }
        SetEventListen(true);
        ClearInfo();
        PlushInfo();
        PlushListView();
    }

    public override void GetRollbackdata(ref object data)
    {
        
    }

    /// <summary>
    /// Drops the widget references and the selection list. Afterwards each display method skips
    /// these widgets through its null checks, and UpdateSelectSlotList creates a new list if it
    /// runs again.
    /// </summary>
    public override void OnRemove()
    {
        if (null != mCurSelectSlotList)
        {
            mCurSelectSlotList.Clear();
        }
        mCurSelectSlotList = null;

        if (null != mRunesItem )
        {
            mRunesItem.Clear();
        }
        mRunesItem = null;
        mRunesName = null;
        mRunesLevel = null;
        mRunesAttackPower = null;
        mRunesAttackLabel = null;
        mRunesLevel2 = null;
        mRunesSlider = null;
        mRunesSliderLabel = null;
        mRunesAttackPower1 = null;
        mRunesAttackLabel1 = null;
        mRunesAttackPower2 = null;
        mRunesAttackLabel2 = null;

        mCostMoneyLabel = null;

        mUIPopupList = null;
    }

    /// <summary>
    /// Stops listening, releases the shared static lists, and sets RuneManager's
    /// m_SelectLvRuneSlotIndex back to -1.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
        if(null != mRunesInvList)
        {
            mRunesInvList.Clear();
        }
        mRunesInvList = null;

        if(mRunesSelectedList != null)
        {
            mRunesSelectedList.Clear();
        }
        mRunesSelectedList = null;

        RuneManager.GetInstance().m_SelectLvRuneSlotIndex = -1;
    }

    /// <summary>
    /// Adds or removes the handlers for check changes, query replies and upgrade replies together.
    /// A call with the current state does nothing.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (mEveListen == bListen)
        {
            return;
        }

        if (bListen)
        {
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEMountRuneChecked, OnItemCheckedResponse);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEMountRuneUpgradeQuery, OnRuneUpgradeQueryResponse);
            ClientEventManager.GetInstance().AddProcessFunction(Common.GameEventID.GEMountRuneUpgrade, OnRuneUpgradeResponse);
        }
        else
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMountRuneChecked, OnItemCheckedResponse);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMountRuneUpgradeQuery, OnRuneUpgradeQueryResponse);
            ClientEventManager.GetInstance().RemoveProcessFunction(Common.GameEventID.GEMountRuneUpgrade, OnRuneUpgradeResponse);
        }

        mEveListen = bListen;
    }

    /// <summary>
    /// Runs on each GEMountRuneChecked, including the one PlushListView raises. A rune at max level
    /// only gets the max display. Otherwise the checked slots are gathered. With none checked, the
    /// bar falls back to the rune's stored experience and no query is sent; otherwise a query goes
    /// out and OnRuneUpgradeQueryResponse completes the display.
    /// </summary>
    private void OnItemCheckedResponse(ClientEvent eve)
    {
        if(IsCurRuneMaxLevel())
        {
            SetMaxLvRuneInfo();
            return;
        }
        //更新符文选择
        UpdateSelectSlotList();

        if(mCurRuneUnit == null)
        {
            return;
        }
        // Example: nothing checked and m_RuneExp 40 give mCurRuneExp 40 and mNextRuneSheetID 0, so
        // PlushNextRuneInfo measures against the current level's entry.
        if(null == mCurSelectSlotList || mCurSelectSlotList.Count == 0)
        {
            mNextRuneSheetID = 0;
            mCurRuneExp = (uint)mCurRuneUnit.m_RuneExp;
            PlushNextRuneInfo();
            return;
        }
        //查询消耗材料后升级的符文信息
        MsgMount.SendRuneUpgradeQueryRequest(MountManager.GetInstance().m_CurMountSlotId, (uint)mCurRuneUnit.m_SlotIndex,
            (uint)(TInventory)mCurRuneUnit.m_BagType, mCurSelectSlotList);
    }

    /// <summary>
    /// Handles the server's preview of the upgrade. A ret_code other than 1 is shown as a message
    /// keyed by the code's text and leaves the display unchanged.
    /// </summary>
    private void OnRuneUpgradeQueryResponse(ClientEvent eve)
    {
        PBMsgRuneLevelUpQueryResponse res = eve.GetParameter<PBMsgRuneLevelUpQueryResponse>(0);
        if(null == res)
        {
            return;
        }
        #region 错误码处理
        if (res.ret_code != 1)
        {
            MessageCodeMgr.Instance.ShowMessage(res.ret_code.ToString());
            return;
        }
        #endregion
        // The next sheet ID and experience must be set before PlushNextRuneInfo reads them. The
        // cost is written after that call, because the call resets the cost label to 0.
        mNextRuneSheetID = res.next_rune_sheetid;
        mCurRuneExp = res.cur_exp;
        PlushNextRuneInfo();
        PlushCostMoney(res.cost_num);
    }

    /// <summary>
    /// Applies a finished upgrade. The reply is routed by where the rune sits: an equipped rune
    /// goes through ResponseRuneLevelUp and a rune in the bag through RuneItemExpChange. The
    /// selected rune is then read again and the whole panel redrawn, including a rebuilt material
    /// list from the inventory.
    /// </summary>
    private void OnRuneUpgradeResponse(ClientEvent eve)
    {
        PBMsgRuneLevelUpResponse res = eve.GetParameter<PBMsgRuneLevelUpResponse>(0);
        if(null == res)
        {
            return;
        }
        #region 错误码处理
        if (res.ret_code != 1)
        {
            MessageCodeMgr.Instance.ShowMessage(res.ret_code.ToString());
            return;
        }
        #endregion
        MessageCodeMgr.GetInstance().ShowMessage("MOUNT_BUILD_SUCCESS");
        if(mCurRuneUnit.m_BagType == TInventory.enRuneEquip)//母符
        {
            MountManager.GetInstance().ResponseRuneLevelUp(res.mount_slotid, (int)res.rune_slotid, res.rune_item);
        }
        else if(mCurRuneUnit.m_BagType == TInventory.enRune)
        {
            // Stays 0 when the reply lacks the item or its slot info.
            int curExp = 0;
            if(res.rune_item != null && res.rune_item.slot_info != null)
            {
                curExp = res.rune_item.slot_info.rune_exp;
            }
            // The returned slot goes to SetSelectGameSlot before GetSelectRuneUnit is read below.
            GameItemSlot slot = MountManager.GetInstance().RuneItemExpChange((int)res.rune_slotid, curExp);
            //设置选中的GameItemSlot
            RuneManager.GetInstance().SetSelectGameSlot(slot, -1, TInventory.enRune);
            
        }
        // Reads the selection again so the redraw uses the state after the managers were updated.
        mCurRuneUnit = RuneManager.GetInstance().GetSelectRuneUnit();
        if(mCurRuneUnit != null)
        {
            mCurItemSheet = mCurRuneUnit.m_Sheet;
        }
        ClearInfo();
        PlushInfo();
        PlushListView();
    }

    /// <summary>
    /// Builds mRunesInvList for the given quality and fills mRunesSelectedList. UnKnown, and any
    /// value not listed, takes the whole sorted rune bag; the other qualities take the sorted list
    /// through the matching Under filter param. With no selected rune it returns at once and both
    /// static lists keep their contents.
    /// </summary>
    void RefreshRuneListByType(TItemClass type)
    {
        if (mCurRuneUnit == null)
        {
            return;
        }
        List<TInvLocation> list = null;
        PlayerInvManager.CItemFilterParam param = null;
        switch (type)
        {
            case TItemClass.UnKnown:
            default:
                list = PlayerInvManager.GetInstance().GetSortedList(TItemAssemble.enRune);  
                break;
            case TItemClass.Green:
                param = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.UnderGreen);
                list = PlayerInvManager.GetInstance().GetSortedList(param, TItemAssemble.enRune);
                break;
            case TItemClass.Blue:
                param = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.UnderBlue);
                list = PlayerInvManager.GetInstance().GetSortedList(param, TItemAssemble.enRune);
                break;
            case TItemClass.Purple:
                param = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.UnderPurple);
                list = PlayerInvManager.GetInstance().GetSortedList(param, TItemAssemble.enRune);
                break;
            case TItemClass.Orange:
                param = PlayerInvManager.GetInstance().GetFormulaFilterParam(TItemSelectType.UnderOrange);
                list = PlayerInvManager.GetInstance().GetSortedList(param, TItemAssemble.enRune);
                break;
        }
        // In the rune bag the rune being upgraded would appear in its own material list. The entry
        // in the same slot is removed. The loop stops right away, because changing a list
        // inside foreach would throw on the next step.
        if(mCurRuneUnit.m_BagType == TInventory.enRune)
        {
            if(list != null)
            {
                foreach (TInvLocation loc in list)
                {
                    if (loc == null)
                    {
                        continue;
                    }
                    GameItemSlot slot = PlayerInvManager.GetInstance().GetItem(loc);
                    if (slot == null)
                    {
                        continue;
                    }
                    if((uint)slot.GetSlot() == (uint)mCurRuneUnit.m_SlotIndex)
                    {
                        list.Remove(loc);
                        break;
                    }
                }
            }
        }
        // Stored even when null; PlushListView then leaves the rows untouched.
        mRunesInvList = list;

        #region 默认选中低级且非基础的符文
        if (null == mRunesInvList)
        {
            return;
        }
        if (null == mRunesSelectedList)
        {
            mRunesSelectedList = new Dictionary<int, bool>();
        }
        if (null == mRunesSelectedList)
        {
            return;
        }
        // Cleared on each refresh so slots from the previous filter do not stay checked.
        mRunesSelectedList.Clear();
        foreach (TInvLocation loc in mRunesInvList)
        {
            if (loc == null)
            {
                continue;
            }
            // When two locations share a slot number the first one is kept; Add would throw on the
            // repeated key.
            if (mRunesSelectedList.ContainsKey(loc.Slot))
            {
                continue;
            }
            //筛选可选中的项
            if (type != TItemClass.UnKnown)
            {
                mRunesSelectedList.Add(loc.Slot, true);
            }
            else
            {
                GameItemSlot slot = PlayerInvManager.GetInstance().GetItem(loc);
                if (null == slot || slot.GetSheet() == null)
                {
                    continue;
                }
                // Prechecked when the sheet's ItemClass cast to int is at most 2 and its rune
                // level does not exceed Setting.MountRuneBaseLevel. For example, with that setting
                // at 1, a level 1 rune of class 2 is checked and a level 2 one is not.
                if ((int)slot.GetSheet().ItemClass <= 2 && slot.GetSheet().GetRuneLevel() <= Setting.MountRuneBaseLevel)
                {
                    mRunesSelectedList.Add(loc.Slot, true);
                }
                else
                {
                    mRunesSelectedList.Add(loc.Slot, false);
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// 清空预加载显示
    /// </summary>
    void ClearInfo()
    {
        if(null != mRunesName)
        {
            mRunesName.text = string.Empty;
        }
        if (null != mRunesLevel)
        {
            mRunesLevel.text = string.Empty;
        }
        if (null != mRunesAttackLabel)
        {
            mRunesAttackLabel.text = string.Empty;
        }
        if (null != mRunesAttackPower)
        {
            mRunesAttackPower.text = string.Empty;
        }
        if (null != mRunesAttackLabel1)
        {
            mRunesAttackLabel1.text = string.Empty;
        }
        if (null != mRunesAttackPower1)
        {
            mRunesAttackPower1.text = string.Empty;
        }
        if (null != mRunesAttackLabel2)
        {
            mRunesAttackLabel2.text = string.Empty;
        }
        if (null != mRunesAttackPower2)
        {
            mRunesAttackPower2.text = string.Empty;
        }
        if (null != mRunesLevel2)
        {
            mRunesLevel2.text = string.Empty;
        }
        if (null != mRunesSlider)
        {
            mRunesSlider.value = 0;
        }
        if (null != mRunesSliderLabel)
        {
            mRunesSliderLabel.text = string.Empty;
        }
        // Also forgets the last query result, so the next draw starts from the current sheet.
        mNextRuneSheetID = 0;
        mCurRuneExp = 0;   
    }

    /// <summary>
    /// Draws the current rune: icon, level, and the first rune property, shown both in the top
    /// block and in the current column. Only entry 0 of GetRunePropertys is used, and with none the
    /// name and value stay empty. It ends by drawing the next-level column.
    /// </summary>
    void PlushInfo()
    {
        ItemSheet itemSheet = mCurItemSheet;
        if(null == itemSheet)
        {
            return;
        }
        if (null != mRunesItem )
        {
            mRunesItem.SetSheet(itemSheet, false);
        }
        int curLevel = itemSheet.GetRuneLevel();
        if (null != mRunesLevel)
        {
            mRunesLevel.text = curLevel.ToString();
        }
        string name = string.Empty;
        string addV = string.Empty;
        if (null != itemSheet && null != itemSheet.GetRunePropertys() && itemSheet.GetRunePropertys().Length > 0)
        {
            name = PropertyManager.GetInstance().GetPropertyName((CharPropertyType)itemSheet.GetRunePropertys()[0].PropertyType);
            addV = itemSheet.GetRunePropertys()[0].Value.ToString();
        }
        if (null != mRunesAttackLabel)
        {
            mRunesAttackLabel.text = name;
        }
        if (null != mRunesAttackPower)
        {
            mRunesAttackPower.text = addV;
        }
        if (null != mRunesAttackLabel1)
        {
            mRunesAttackLabel1.text = name;
        }
        if (null != mRunesAttackPower1)
        {
            mRunesAttackPower1.text = addV;
        }
        //下一等级的符文信息
        PlushNextRuneInfo();
        
    }

    /// <summary>
    /// Refreshes the material rows for the chosen filter. When the list comes back null it returns
    /// before clearing, so the old rows remain. The event raised at the end makes
    /// OnItemCheckedResponse query with the default checks.
    /// </summary>
    void PlushListView()
    {
        if(null == mListView)
        {
            return;
        }
        RefreshRuneListByType(m_PopListSelect);
        if(null == mRunesInvList)
        {
            return;
        }
        mListView.Clear();
        int count = mRunesInvList.Count;
        // Adds count rows of CRuneItem; their contents are not set here.
        mListView.AddItem<CRuneItem>(count, false);
        ClientEventManager.Instance.AddEvent(GameEventID.GEMountRuneChecked);
    }

    /// <summary>
    /// Removes entries whose sheet is missing or whose rune level is above the current rune's. It
    /// walks backward so a removal never shifts an index still to be visited: with 3 entries it
    /// checks 2, then 1, then 0.
    /// </summary>
    void ExcludeRunesSortList(ref List<TInvLocation> invList)
    {
        if (null == invList || null == mCurItemSheet)
        {
            return;
        }
        int curLevel = mCurItemSheet.GetRuneLevel();
        ItemSheet itemSheet = null;
        int count = invList.Count;
        for (int i = count - 1; i >= 0; i--)
        {
            itemSheet = PlayerInvManager.Instance.GetItemSheet(invList[i]);
            if (null == itemSheet)
            {
                invList.Remove(invList[i]);
                continue;
            }
            if(curLevel < itemSheet.GetRuneLevel())
            {
                invList.Remove(invList[i]);
                continue;
            }
        }
    }

    /// <summary>
    /// 设置为最大等级信息
    /// </summary>
    void SetMaxLvRuneInfo()
    {
        if(null == mCurItemSheet)
        {
            return;
        }
        // The bar label shows MAX over the last table entry's LevelUpExp, or over 0 if the table
        // is missing.
        float maxExp = 0;
        MountRuneLevelUpSheet sheet = SheetManager.GetInstance().GetSheetByName(mCurItemSheet.GetRunemLevelUpTable()) as MountRuneLevelUpSheet;
        if(null != sheet && null != sheet.GetLevelUpInfoList())
        {
            int count = sheet.GetLevelUpInfoList().Length;
            if (null != sheet.GetLevelUpInfoList()[count - 1])
            {
                maxExp = sheet.GetLevelUpInfoList()[count - 1].LevelUpExp;
            }
        }

        string name = string.Empty;
        string addV = string.Empty;   
        if (null != mCurItemSheet && null != mCurItemSheet.GetRunePropertys() && mCurItemSheet.GetRunePropertys().Length > 0)
        {
            name = PropertyManager.GetInstance().GetPropertyName((CharPropertyType)mCurItemSheet.GetRunePropertys()[0].PropertyType);
            addV = mCurItemSheet.GetRunePropertys()[0].Value.ToString();
        }
        if (null != mRunesAttackLabel2)
        {
            mRunesAttackLabel2.text = name;
        }
        if (null != mRunesAttackPower2)
        {
            mRunesAttackPower2.text = addV;
        }
        if (null != mRunesSlider)
        {
            // Full bar regardless of stored experience.
            mRunesSlider.value = 1;
        }
        if (null != mRunesSliderLabel)
        {
            mRunesSliderLabel.text = string.Format("{0}/{1}", "MAX", maxExp);
        }
        // The next-level field shows the current level, since no higher one exists.
        if (null != mRunesLevel2)
        {
            int currentLevel = mCurItemSheet.GetRuneLevel();
            mRunesLevel2.text = currentLevel.ToString();
        }

    }

    /// <summary>
    /// 当前符文是否为最大等级
    /// </summary>
    /// <returns></returns>
    bool IsCurRuneMaxLevel()
    {
        // A rune counts as max when its level is at least the table length. For example, a
        // 10-entry table makes level 10 max, because entry level-1 holds the step to the next
        // level. A missing sheet or table counts as not max.
        if (null == mCurItemSheet)
        {
            return false;
        }
        int curLevel = mCurItemSheet.GetRuneLevel();
        MountRuneLevelUpSheet sheet = SheetManager.GetInstance().GetSheetByName(mCurItemSheet.GetRunemLevelUpTable()) as MountRuneLevelUpSheet;
        if (sheet == null || sheet.GetLevelUpInfoList() == null)
        {
            return false;
        }
        if (curLevel >= sheet.GetLevelUpInfoList().Length)
        {
            return true;
        }

        return false;
    }
    /// <summary>
    /// 清空预存的下一级属性id
    /// </summary>
    void ResetNextRuneInfo()
    {
        // Finds the next rune locally from the table entry at the index equal to the current
        // level; level 3, for example, reads entry 3's RuneId. When level plus one reaches the
        // table length, it shows the max display instead and the ID stays 0.
        if(null == mCurItemSheet || null == mCurItemSheet.sheetID)
        {
            return;
        }
        mNextRuneSheetID = 0;
        int curLevel = mCurItemSheet.GetRuneLevel() + 1;
        MountRuneLevelUpSheet sheet = SheetManager.GetInstance().GetSheetByName(mCurItemSheet.GetRunemLevelUpTable()) as MountRuneLevelUpSheet;
        if(sheet == null || sheet.GetLevelUpInfoList() == null)
        {
            return;
        }
        if(curLevel >= sheet.GetLevelUpInfoList().Length)
        {
            SetMaxLvRuneInfo();
            return;
        }
        if(null == sheet.GetLevelUpInfoList()[curLevel - 1])
        {
            return;
        }
        //下级符文
        string name = sheet.GetLevelUpInfoList()[curLevel - 1].RuneId;
        uint sheetID = SheetManager.GetInstance().GetSheetIDByName(name);
        mNextRuneSheetID = sheetID;
    }

    void PlushCostMoney(uint cost)
    {
        if(mCostMoneyLabel != null)
        {
            // Red when unbound money is below the cost, for example 500 coins against a cost of
            // 800; otherwise PkgSetting.MainText.
            mCostMoneyLabel.color = (MoneyManger.GetInstance().GetMoneyValue(TConsumeType.UnBoundMoney) < cost) ? Color.red : PkgSetting.MainText;
            mCostMoneyLabel.text = cost.ToString();
        }
    }

    /// <summary>
    /// 根据当前实际符文等级及符合升级规则的下一级符文信息提示升级
    /// </summary>
    void PlushNextRuneInfo()
    {
        if(mCurItemSheet == null)
        {
            return;
        }
        int curLevel = mCurItemSheet.GetRuneLevel();
        // A level below 1 would point at entry -1, so such sheets are skipped.
        if(curLevel < 1)
        {
            return;
        }
        MountRuneLevelUpSheet sheet = SheetManager.GetInstance().GetSheetByName(mCurItemSheet.GetRunemLevelUpTable()) as MountRuneLevelUpSheet;
        if (sheet == null || sheet.GetLevelUpInfoList() == null)
        {
            return;
        }
        // At or past the end of the table, the max display replaces this column.
        if (curLevel >= sheet.GetLevelUpInfoList().Length)
        {
            SetMaxLvRuneInfo();
            return;
        }
        if (null == sheet.GetLevelUpInfoList()[curLevel - 1])
        {
            return;
        }
        // Uses the queried next rune when its sheet resolves. Otherwise it uses the current sheet,
        // so the column previews the current level.
        ItemSheet itemSheet = SheetManager.GetInstance().GetSheetByID(mNextRuneSheetID) as ItemSheet;
        if (itemSheet == null)
        {
            itemSheet = mCurItemSheet;
        }
        int nextLevel = itemSheet.GetRuneLevel();
        if (nextLevel < 1)
        {
            return;
        }
        if(nextLevel >= sheet.GetLevelUpInfoList().Length)
        {
            SetMaxLvRuneInfo();
            return;
        }
        if(null == sheet.GetLevelUpInfoList()[nextLevel - 1])
        {
            return;
        }
        
        // Target experience comes from the entry for the previewed level. For example, next level
        // 3 reads index 2, and mCurRuneExp 50 against 200 puts the bar at 0.25 and the label at
        // 50/200.
        float MaxExp = sheet.GetLevelUpInfoList()[nextLevel - 1].LevelUpExp;

        if (null != mRunesSlider)
        {
            mRunesSlider.value = (float)mCurRuneExp * 1.0f / MaxExp;
        }
        if (null != mRunesSliderLabel)
        {
            mRunesSliderLabel.text = string.Format("{0}/{1}", mCurRuneExp, MaxExp);
        }


        string name = string.Empty;
        string addV = string.Empty;
        if (null != itemSheet && null != itemSheet.GetRunePropertys() && itemSheet.GetRunePropertys().Length > 0)
        {
            name = PropertyManager.GetInstance().GetPropertyName((CharPropertyType)itemSheet.GetRunePropertys()[0].PropertyType);
            addV = itemSheet.GetRunePropertys()[0].Value.ToString();
        }
        if (null != mRunesAttackLabel2)
        {
            mRunesAttackLabel2.text = name;
        }
        if (null != mRunesAttackPower2)
        {
            mRunesAttackPower2.text = addV;
        }
        if(mRunesLevel2 != null)
        {
            mRunesLevel2.text = nextLevel.ToString();
        }

        // Resets the shown cost to 0; query replies write the real cost after this call.
        PlushCostMoney(0);
    }

    /// <summary>
    /// 更新选择的符文格子ID
    /// </summary>
    void UpdateSelectSlotList()
    {
        // Without the list view nothing is gathered and the previous selection remains.
        if(null == mListView)
        {
            return;
        }
        if(null == mCurSelectSlotList)
        {
            mCurSelectSlotList = new List<uint>();
        }
        else
        {
            mCurSelectSlotList.Clear();
        }
        if(null == mRunesInvList)
        {
            return;
        }
        // Walks mRunesInvList in order and takes the entries checked in mRunesSelectedList. The
        // slot added is the item's own GetSlot, not the location's Slot key.
        foreach (TInvLocation loc in mRunesInvList)
        {
            if (loc == null)
            {
                continue;
            }
            if (mRunesSelectedList.ContainsKey(loc.Slot) && mRunesSelectedList[loc.Slot])
            {
                GameItemSlot it = PlayerInvManager.GetInstance().GetItem(loc);
                if (it == null)
                {
                    continue;
                }
                mCurSelectSlotList.Add((uint)it.GetSlot());
            }

        }
    }

    /// <summary>
    /// Picking a caption sets the matching quality and rebuilds the list, which also resets the
    /// checks and sends a new query.
    /// </summary>
    void OnChangePopupType()
    {
        if (null == mRunesPopupDataList || null== mUIPopupList)
        {
            return;
        }
        TItemClass value = mRunesPopupDataList[mUIPopupList.value];
        m_PopListSelect = value;

        PlushListView();
    }

    void OnBtnCloseClick()
    {
        // Closes this panel by name through the rollback path; GetRollbackdata adds no data for
        // it.
        GameUIManager.instance.CloseWindowToRollback("feijian_fuwen_level_panel");
    }

    void OnHelpBtnClick()
    {
        HelpPanelManager.GetInstance().ShowHelpWindow("rune_lvup", 0);
    }

    /// <summary>
    /// Sends the upgrade with the slots gathered by the last check event, the same ones the last
    /// query used. With no material it shows RUNE_PART_EMPTY and sends nothing.
    /// </summary>
    void OnUpgradeBtnClick()
    {
        if(null == mCurRuneUnit)
        {
            return;
        }
        if(mCurSelectSlotList == null || mCurSelectSlotList.Count == 0)
        {
            MessageCodeMgr.Instance.ShowMessage("RUNE_PART_EMPTY");
            return;
        }
        MsgMount.SendRuneUpgradeRequest(MountManager.GetInstance().m_CurMountSlotId, (uint)mCurRuneUnit.m_SlotIndex,
            (uint)(TInventory)mCurRuneUnit.m_BagType, mCurSelectSlotList);
    }
}
