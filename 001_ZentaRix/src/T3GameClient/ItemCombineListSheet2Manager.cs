/*
 * Builds an in-memory list of CombineInfo records from the ItemCombineListSheet2 sheet named by
 * the client setting, once, when the singleton is constructed. Lookups by Designer, Legacyitem or
 * Target scan that list in sheet order and return the first match. Alongside the list it keeps a
 * remembered property CombineInfo with its slot and an item index, which callers set and read
 * between panel openings. Init is called only from the constructor, so after Clear empties the
 * list, lookups return null or false.
 */
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using UnityEngine;

namespace T3GameClient {
/// <summary>
/// 属性重铸列表控制器
/// </summary>
class ItemCombineListSheet2Manager : Singleton<ItemCombineListSheet2Manager> {
    /// <summary>
    /// 缓存combineInfoList
    /// </summary>
    private List<CombineInfo> mCombineInfoList = new List<CombineInfo>();

    /// <summary>
    /// 备份上次combineInfo
    /// </summary>
    private CombineInfo mLastPropCombineInfo;

    /// <summary>
    /// 将要强化的部件id
    /// </summary>
    private int mItemIndex = -1;

    /// <summary>
    /// 属性栏孔位
    /// </summary>
    private int mPropSlot = -1;

    /// <summary>
    /// 装备栏孔位
    /// </summary>
    private int mEquipSlot = -1;

    /// <summary>
    /// 构造
    /// </summary>
    public ItemCombineListSheet2Manager() {
        Init();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    void Init() {
        // If the sheet is absent or is not an ItemCombineListSheet2, the cast gives null and the
        // list stays empty.
        ItemCombineListSheet2	 itemCombineList2Sheet = SheetManager.GetInstance().GetSheetByName(xyjClient.Setting.CombineList2Name) as ItemCombineListSheet2;
            SetItemCombineListSheet2(itemCombineList2Sheet);
    }

    /// <summary>
    /// 获取列表info
    /// </summary>
    /// <returns></returns>
    public List<CombineInfo> GetCombineInfoList() {
        return mCombineInfoList;
    }

    /// <summary>
    /// 设置锻造列表
    /// </summary>
    /// <param name="m2CombineList"></param>
    private void SetItemCombineListSheet2(ItemCombineListSheet2 m2CombineList) {
        float fCurTime = Time.realtimeSinceStartup;

        #region 2锻造
        if (null == m2CombineList) { return; }
        if (null == mCombineInfoList) { mCombineInfoList = new List<CombineInfo>(); }
        // Clearing first makes a repeat load replace the list instead of appending duplicates.
        mCombineInfoList.Clear();

        DfnCombineDesigner2[] combineList = m2CombineList.GetCombineList();
        if (null == combineList) { return; }

        for (int j = 0; j < combineList.Length; j++) {
            DfnCombineDesigner2 combine = combineList[j];

            if (null == combine) { continue; }
            CombineInfo info = new CombineInfo();

            // Empty strings from the sheet are not copied, so those fields keep whatever value a
            // new CombineInfo starts with.
            if (!string.IsNullOrEmpty(combine.CostMoneyType)) {
                info.CostMoneyType = combine.CostMoneyType;
            }

            info.Cost = combine.Cost;
            info.TargetClass = combine.TargetClass;
            info.TargetLevel = combine.TargetLevel;
            info.TargetWeight = combine.TargetWeight;
            info.TargetRole = combine.TargetRole;

            if (!string.IsNullOrEmpty(combine.Target)) {
                info.Target = combine.Target;
            }

            if (!string.IsNullOrEmpty(combine.Designer)) {
                info.Designer = combine.Designer;
            }

            if (!string.IsNullOrEmpty(combine.Legacyitem)) {
                info.Legacyitem = combine.Legacyitem;
            }

            info.ID = (combine.ID);


            if (!string.IsNullOrEmpty(combine.DesignerName)) {
                info.DesignerName = combine.DesignerName;
            }

            if (!string.IsNullOrEmpty(combine.DesignerType)) {
                info.DesignerType = combine.DesignerType;
            }

            // 材料列表
            for (int i = 0; i < combine.MaterialList.Length; i++) {
                MaterialInfo mateInfo = null;
                // Only materials with a positive count and a non-null material are kept, in sheet
                // order; for example counts 2, 0 and 5 give two MaterialInfo records.
                if (combine.MaterialList[i] != null && combine.MaterialList[i]._Count > 0 && combine.MaterialList[i]._Material != null) {
                    mateInfo = new MaterialInfo();
                    mateInfo.Count = combine.MaterialList[i]._Count;
                    mateInfo.Material = combine.MaterialList[i]._Material;
                }

                if (mateInfo != null) {
                    info.MaterialInfoList.Add(mateInfo);
                }
            }

            if (info != null) {
                mCombineInfoList.Add(info);
            }
        }

        #endregion
    }

    /// <summary>
    /// 状态置为正常
    /// </summary>
    public void Clear() {

        // Resets only the index and the list; the remembered property info and slot survive, and
        // ClearData drops the info.
        mItemIndex = -1;
        if (null != mCombineInfoList) {
            mCombineInfoList.Clear();
        }
    }

    /// <summary>
    /// Returns the first entry whose Designer equals the argument, skipping null entries, or null
    /// when nothing matches.
    /// </summary>
    public CombineInfo GetCombineInfo(string designerSheet) {
        if (null == mCombineInfoList) { return null; }
        for (int j = 0; j < mCombineInfoList.Count; j++) {
            CombineInfo info = mCombineInfoList[j];

            if (null == info) { continue; }

            if (info.Designer == designerSheet) {
                CombineInfo combInfo = mCombineInfoList[j];
                return combInfo;
            }
        }
        return null;
    }

    /// <summary>
    /// 通过LegacyItem查找
    /// </summary>
    /// <returns></returns>
    public CombineInfo GetCombineInfoByLegacy(string legacyString) {
        if (null == mCombineInfoList) { return null; }
        for (int j = 0; j < mCombineInfoList.Count; j++) {
            // Earliest match wins, so duplicate Legacyitem rows resolve to the first one in the
            // sheet.
            if (mCombineInfoList[j].Legacyitem == legacyString) {
                return mCombineInfoList[j];
            }
        }
        return null;
    }

    /// <summary>
    /// 通过Target 查找
    /// </summary>
    /// <returns></returns>
    public CombineInfo GetCombineIngoByTarget(string Target) {
        if (null == mCombineInfoList) { return null; }
        for (int j = 0; j < mCombineInfoList.Count; j++) {
            // Earliest match wins for duplicate Target values as well.
            if (mCombineInfoList[j].Target == Target) {
                return mCombineInfoList[j];
            }
        }
        return null;
    }

    /// <summary>
    /// 清除数据
    /// </summary>
    public void ClearData() {
        mLastPropCombineInfo = null;
    }

    public int GetItemIndex() {
        // Returns -1 initially and after Clear.
        return mItemIndex;
    }

    /// <summary>
    /// 开启关闭panel时会触发
    /// </summary>
    /// <param name="slot"></param>
    public void SetItemIndex(int slot) {
    }

    /// <summary>
    /// Legacy item判断用，是否有合成信息
    /// </summary>
    /// <param name="legacyString"></param>
    public bool IsHaveCombineIngoByLegacy(string legacyString) {
        // Same scan as GetCombineInfoByLegacy, reporting only whether a match exists.
        if (null == mCombineInfoList) { return false; }
        for (int j = 0; j < mCombineInfoList.Count; j++) {
            if (mCombineInfoList[j].Legacyitem == legacyString) {
                return true;
            }
        }
        return false;
    }

    public int GetItemIndex(string itemNeedDesigner) {
        // Gets the bag list sorted under the sheet-name filter and returns the Slot of its first
        // non-null location, or -1 when the list is null or holds only nulls.
        PlayerInvManager.CItemFilterParam param = PlayerInvManager.GetInstance().GetFilterParam(TItemFilterType.enSheetName);

        List<INVENTORY.TInvLocation> invLocationList
                 = PlayerInvManager.GetInstance().GetSortedList(param, TItemAssemble.enBag, null);

        if (null == invLocationList) { return -1; }

        for (int i = 0; i < invLocationList.Count; i++) {

            INVENTORY.TInvLocation invLocation = invLocationList[i];

            if (invLocation == null) { continue; }

            return invLocation.Slot; // 取第一个格子的绝对值位置

        }

        return -1;
    }

    /// <summary>
    /// 属性强化的材料需求 
    /// 通过sheet判断
    /// itemExch不一样
    /// </summary>
    /// <param name="sheetName"></param>
    /// <returns></returns>
    public bool IsPropDesigner(string sheetName) {
        if (null == mCombineInfoList) { return false; }
        for (int i = 0, iMax = mCombineInfoList.Count; i < iMax; i++) {
            CombineInfo info = mCombineInfoList[i];

            if (null == info) { continue; }

            // DesignerType is compared with the enum member's name text, since ToString on an enum
            // value gives its name, for example "Prop".
            if (info.Designer == sheetName
                && info.DesignerType == Common.DesignerType.Prop.ToString()) {
                return true;
            }
        }
        return false;
    }


    /// <summary>
    /// 用来显示下一个强化的属性合成信息
    /// 从列表中获取信息
    /// </summary>
    /// <param name="info"></param>
    public void SetPropCombineInfo(CombineInfo info, int slot = -1) {
        // Slot rule: null info resets the slot to -1, and a non-negative slot then overrides it;
        // for example (null, 3) ends at 3, while (info, -1) keeps the previous slot.
        mLastPropCombineInfo = info;
        if (info == null) {
            mPropSlot = -1;
        }
        if (slot >= 0) {
            mPropSlot = slot;
        }

        SetItemIndex(mPropSlot);
    }

    public void SetEquipCombineInfo(CombineInfo info, int slot = -1, bool clearSlot = false) {
    }

    /// <summary>
    /// 获取要装备的合成
    /// </summary>
    public CombineInfo GetPropCombineInfo() {
        return mLastPropCombineInfo;
    }

    public int GetEquipSlot()
    {
        return mEquipSlot;
    }

    public int GetPropSlot()
    {
        return mPropSlot;
    }

    public void SetCombineInfo(int slot)
    {
    }
}
}
