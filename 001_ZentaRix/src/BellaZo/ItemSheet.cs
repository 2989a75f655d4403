/*
 * Turns one serialized item definition into a client-side item sheet that the UI, inventory and
 * tooltip code can query. Serial reads the raw record into m2Sitem and then calls AfterSerial.
 * BuildSheet derives cached state from that record: item type, quality class, allowed roles,
 * bind-type label, equip locations, static effects, property modifiers and fashion costs. It also
 * registers gem sheets with GemSlotManager. Most getters read m2Sitem directly and fall back to an
 * empty string, zero, false or null when a section is absent; the rest return values cached by
 * BuildSheet. Two pieces of state are static and shared by every instance: the bind-name cache and
 * the string builder used by GetNameWithColor and GetColor.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System;

using T3GameClient;
using ZenraLix;
using GalsaTix;
using INVENTORY;
using Common;

namespace BellaZo
{
    /// <summary>
    /// Item sheet built on EntitySheet; it owns one deserialized item record and exposes it through
    /// typed, null-tolerant accessors plus tooltip builders. Values cached by BuildSheet reflect
    /// the record as it was when BuildSheet last ran.
    /// </summary>
    public class ItemSheet : EntitySheet
    {
        /// <summary>
        /// 装备绑定类型显示名称
        /// </summary>
        protected struct SItemBindName
        {
            public string key;      //装备绑定类型
            public string name;     //字符串
        };

        /// <summary>
        /// Bounds of the item kinds (Common.TItemType) that are equipment: weapons to pendants, and
        /// mount to wristband, the same ranges the mall counts as equipment.
        /// </summary>
        public static class TItemType
        {
            public const Common.TItemType EquipWeapon = Common.TItemType.BeginTotalEquip;
            public const Common.TItemType EquipShoes = Common.TItemType.EndTotalEquip;
            public const Common.TItemType EquipRing1 = Common.TItemType.Mount;
            public const Common.TItemType EquipBarbarian = Common.TItemType.Shouhuan;
        }

        /// <summary>
        /// Deserialized item record that Serial fills. Every getter that does not use a cached
        /// field reads its sections (ItemBasic, ItemClient, ItemGem, ItemFashion and so on), and
        /// any section may be null.
        /// </summary>
        private DfnSItem m2Sitem = new DfnSItem();

        /// <summary>
        /// Cached by BuildSheet from ItemBasic; these keep their default values when the record has
        /// no ItemBasic section.
        /// </summary>
        private Common.TItemType _itemType;
        private Common.TItemClass _ItemClass;
        private uint _RoleReq;
        /// <summary>
        /// Localized bind-type label, resolved through ItemBindNameMap; it is empty for the "None"
        /// and "OwnBind" bind types.
        /// </summary>
        private string _ItemBindName = "";
        private bool _Saleable;

        /// <summary>
        /// Static builder shared by GetNameWithColor and GetColor across all instances; each call
        /// resets its Length to zero before appending, so the text must be taken out with ToString
        /// before the next call.
        /// </summary>
        private static StringBuilderEx mStrBuilder = new StringBuilderEx(32);

        /// <summary>
        /// Inventory equipment locations this item can occupy; stays null until LoadEquipSlot runs,
        /// and LoadEquipSlot runs only when ItemBasic exists.
        /// </summary>
        private List<INVENTORY.TInvLocation> mEquipList;

        /// <summary>
        /// Starts as an empty list so GetDefaultToolTip can call Contains and Count before any role
        /// data is loaded; LoadRoleReqList then repoints it at the same list as _RoleReqList.
        /// </summary>
        private List<Common.ERole> mRoleReqList = new List<Common.ERole>();
        /// <summary>
        /// Allowed-role list built by LoadRoleReqList; it is null until then, which GetRolReqList
        /// callers and IsRoleFix must handle.
        /// </summary>
        private List<Common.ERole> _RoleReqList;

        /// <summary>
        /// Static effects (name plus attach bone) copied from Item3d.Fx.StaticFxs by BuildSheet,
        /// which appends to this list without clearing it first.
        /// </summary>
        private List<S_StaticFX> FXs = new List<S_StaticFX>();

        /// <summary>
        /// Flattened property modifiers from ItemCharacterPropModifier, in the order
        /// characteristics, scores, battle properties, special properties. It stays null when the
        /// record has no modifier section, and every reader checks for that.
        /// </summary>
        private List<Common.ItemStaticPropertyModifierValue> _MaxProperty;

        /// <summary>
        /// Process-wide cache that maps a bind-type string to its display label; each distinct key
        /// is added once, by the first sheet that meets it.
        /// </summary>
        private static List<SItemBindName> ItemBindNameMap = new List<SItemBindName>();
        private string _Description;

        /// <summary>
        /// Reads the raw item record from the stream into m2Sitem and then calls the base
        /// AfterSerial step; it always reports success.
        /// </summary>
        public override bool Serial(ref MemStream memStream)
        {
            m2Sitem.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        /// <summary>
        /// Resolves the item's equipment slot type from ItemEquipInfo and expands it into inventory
        /// locations. mEquipList is recreated first, so it is empty rather than null when equipInfo
        /// or its string array is null.
        /// </summary>
        private void LoadEquipSlot(DfnItemEquipInfo equipInfo)
        {
            mEquipList = new List<INVENTORY.TInvLocation>();
            if (null == equipInfo)
                return;
            string[] strs = equipInfo.ItemEquipInfo;
            if (null == strs)
                return;
            // The NB_SLOT_TYPE sentinel marks "nothing found yet"; if no string parses to a real
            // slot type, the sentinel is still what gets passed to GetSlotEquipList below.
            SLOTTYPE.TSlotType eSlot = SLOTTYPE.TSlotType.NB_SLOT_TYPE;
            for (int i = 0; i < strs.Length; ++i)
            {
                string s = strs[i];
                // Enum.Parse throws on text that names no member, so unparsable entries are
                // skipped and the scan moves on. Parse also accepts numeric strings, which map to
                // their integer value.
                try
                {
                    eSlot = (SLOTTYPE.TSlotType)System.Enum.Parse(typeof(SLOTTYPE.TSlotType), s);
                }
                catch (System.Exception)
                {
                    continue;
                }
                // The first entry that parses to a real slot type wins and the loop stops. For
                // example, ["bad", "NB_SLOT_TYPE", X] with X a valid name settles on X.
                if (eSlot == SLOTTYPE.TSlotType.NB_SLOT_TYPE)
                    continue;
                break;
            }
            // One slot type can map to several equipment positions, and each position becomes a
            // location in the equipment inventory. If no list comes back, mEquipList stays empty.
            List<SLOTTYPE.TSlotEquipment> Es = SLOTTYPE.SlotSupport.GetSlotEquipList(eSlot);
            if (null == Es)
                return;
            for (int i = 0; i < Es.Count; ++i)
            {
                SLOTTYPE.TSlotEquipment e = Es[i];
                INVENTORY.TInvLocation eLoc = new INVENTORY.TInvLocation(INVENTORY.TInventory.enEquipment, (int)e);
                mEquipList.Add(eLoc);
            }
        }
        /// <summary>
        /// Derives every cached field from m2Sitem after deserialization. Sections are handled
        /// independently: ItemBasic feeds type, class, roles, bind label and equip slots;
        /// ItemClient feeds the description; Item3d feeds effects; ItemCharacterPropModifier feeds
        /// _MaxProperty; ItemGem and ItemFashion trigger gem registration and fashion-cost loading.
        /// It always returns true.
        /// </summary>
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_Sitem;
            if (null != m2Sitem.ItemBasic)
            {
                _itemType = m2Sitem.ItemBasic.ItemType;
                _ItemClass = m2Sitem.ItemBasic.ItemClass;
                _RoleReq = m2Sitem.ItemBasic.Role;
                // Saleable is stored as text in the record and converted once here, so the
                // Saleable getter does not parse it again.
                _Saleable = SheetSerialCommon.StringToBoolean(m2Sitem.ItemBasic.Saleable);

                {
                    // Bind-label lookup goes through the static cache first, so a string is only
                    // processed once per process no matter how many sheets share it.
                    string bindTypeEnumStr = m2Sitem.ItemBasic.BindType;
                    bool isInMap = false;
                    for (int i = 0; i < ItemBindNameMap.Count; ++i)
                    {
                        if (ItemBindNameMap[i].key == bindTypeEnumStr)
                        {
                            _ItemBindName = ItemBindNameMap[i].name;
                            isInMap = true;
                            break;
                        }
                    }

                    // On a cache miss, "None" and "OwnBind" become an empty label and any other
                    // value is used as its own label; either way the result is cached under the
                    // original key.
                    if (false == isInMap)
                    {
                        if (bindTypeEnumStr == "None" || bindTypeEnumStr == "OwnBind")
                        {
                            _ItemBindName = "";
                        }
                        else
                        {
                            _ItemBindName = bindTypeEnumStr;
                        }

                        SItemBindName newData;
                        newData.key = bindTypeEnumStr;
                        newData.name = _ItemBindName;
                        ItemBindNameMap.Add(newData);
                    }
                }

                // Must run after _RoleReq is set above, because it decodes that bitmask.
                LoadRoleReqList();

                DfnItemEquipInfo EquipInfo = m2Sitem.ItemBasic.ItemEquipInfo;
                LoadEquipSlot(EquipInfo);
            }
            // A missing ItemClient section gives an empty description rather than null, so
            // itemDescription never needs a null check.
            if (null != m2Sitem.ItemClient)
            {
                _Description = m2Sitem.ItemClient.Description;
            }
            else
            {
                _Description = string.Empty;
            }

            if (null != m2Sitem.Item3d && null != m2Sitem.Item3d.Fx && null != m2Sitem.Item3d.Fx.StaticFxs)
            {
                // Each static effect is copied into a new S_StaticFX that keeps only the effect
                // name and the bone it attaches to.
                int fxSum = m2Sitem.Item3d.Fx.StaticFxs.Length;
                if (fxSum > 0)
                {
                    for (int i = 0; i < fxSum; ++i)
                    {
                        S_StaticFX fx = new S_StaticFX();
                        fx.FXName = m2Sitem.Item3d.Fx.StaticFxs[i].Name;
                        fx.AttachPoint = m2Sitem.Item3d.Fx.StaticFxs[i].Bone;
                        FXs.Add(fx);
                    }
                }
            }

            if (null != m2Sitem.ItemCharacterPropModifier)
            {
                DfnItemCharacterPropMod iCharacterMod = m2Sitem.ItemCharacterPropModifier;
                if (null != iCharacterMod)
                {
                    // A fresh list is allocated each time the modifier section is present; all
                    // four sub-lists below append to it, so the index of an entry depends on this
                    // fixed order.
                    _MaxProperty = new List<ItemStaticPropertyModifierValue>();
                    int modCount = 0;
                    if (null != iCharacterMod.CharacteristicsList)
                    {
                        modCount = iCharacterMod.CharacteristicsList.Length;
                        for (int i = 0; i < modCount; ++i)
                        {
                            DfnItemCharacteristicsMod dfnChar = iCharacterMod.CharacteristicsList[i];
                            // Characteristic, score and battle modifiers have no state type of
                            // their own, so they get the NB_SpecialProperty sentinel; only
                            // special-property entries below carry a real state type.
                            Common.ItemStaticPropertyModifierValue value = new ItemStaticPropertyModifierValue(dfnChar.Modifier, dfnChar.Multifier,
                                CharacterPropertyType.Characteristic, dfnChar.Type, SpecialPropertyStateType.NB_SpecialProperty);
                            _MaxProperty.Add(value);
                        }
                    }
                    if (null != iCharacterMod.ScoreList)
                    {
                        modCount = iCharacterMod.ScoreList.Length;
                        for (int i = 0; i < modCount; ++i)
                        {
                            DfnItemScoreMod dfnChar = iCharacterMod.ScoreList[i];
                            Common.ItemStaticPropertyModifierValue value = new ItemStaticPropertyModifierValue(dfnChar.Modifier, dfnChar.Multifier,
                                CharacterPropertyType.Score, dfnChar.Type, SpecialPropertyStateType.NB_SpecialProperty);
                            _MaxProperty.Add(value);
                        }
                    }
                    if (null != iCharacterMod.BattleList)
                    {
                        modCount = iCharacterMod.BattleList.Length;
                        for (int i = 0; i < modCount; ++i)
                        {
                            DfnItemBattleMod battleMod = iCharacterMod.BattleList[i];
                            Common.ItemStaticPropertyModifierValue value = new ItemStaticPropertyModifierValue(battleMod.Modifier, battleMod.Multifier,
                                CharacterPropertyType.BattleProperty, battleMod.Type, SpecialPropertyStateType.NB_SpecialProperty);
                            _MaxProperty.Add(value);
                        }
                    }
                    if (null != iCharacterMod.SpceialPropList)
                    {
                        modCount = iCharacterMod.SpceialPropList.Length;
                        for (int i = 0; i < modCount; ++i)
                        {
                            DfnItemSpecialPropMod specMod = iCharacterMod.SpceialPropList[i];
                            // The record's integer StateType is cast straight to
                            // SpecialPropertyStateType, so its numbering has to match that enum.
                            Common.ItemStaticPropertyModifierValue value = new ItemStaticPropertyModifierValue(specMod.Modifier, specMod.Multifier,
                                CharacterPropertyType.SpecialProperty, specMod.Type, (SpecialPropertyStateType)specMod.StateType);
                            _MaxProperty.Add(value);
                        }
                    }
                }
                }
            #region 处理宝石
            // Gem sheets are registered only when both the gem section exists and the item type is
            // Gem; a gem section on another item type is not registered.
            if (null != m2Sitem.ItemGem && this._itemType == Common.TItemType.Gem)
            {
                T3GameClient.Singleton<GemSlotManager>.GetInstance().SetGemItemSheetList(this);
            }
            #endregion

            #region 处理时装
            if (null != m2Sitem.ItemFashion)
            {
                // The fashion-cost list is cleared and refilled, so a second BuildSheet call does
                // not duplicate entries. Null entries in the source array are dropped.
                if (null != mFashionComsume)
                    mFashionComsume.Clear();

                // The null check on FashionComsumeList is part of the loop condition, so an absent
                // list simply adds nothing.
                for (int i = 0; null != m2Sitem.ItemFashion.FashionComsumeList && i < m2Sitem.ItemFashion.FashionComsumeList.Length; ++i)
                {
                    if (null != m2Sitem.ItemFashion.FashionComsumeList[i])
                        mFashionComsume.Add(m2Sitem.ItemFashion.FashionComsumeList[i]);
                }
            }
            #endregion
            return true;
        }
        /// <summary>
        /// Decodes the _RoleReq bitmask into a role list: bit i set means (ERole)i is allowed, for
        /// i from 1 to 6. Bit 0 and bits 7 and above are ignored. For example, Role 6 (binary 110)
        /// gives roles 1 and 2.
        /// </summary>
        private void LoadRoleReqList()
        {
            _RoleReqList = new List<ERole>();
            // Both fields point at the same list afterwards, so the tooltip code that reads
            // mRoleReqList sees the same roles as GetRolReqList.
            mRoleReqList = _RoleReqList;
            int roles = (int)_RoleReq;
            const int maxRole = 7;
            // A mask of zero is treated as every bit set, so with no role restriction the list
            // ends up holding all six roles from 1 to 6.
            if (0 == roles)
            {
                roles = int.MaxValue;
            }
            for (int i = 1; i < maxRole; ++i)
            {
                int roleBit = 1 << i;
                if (0 == (roleBit & roles))
                    continue;
                _RoleReqList.Add((ERole)i);
            }
        }

        public DfnItemBasic GetDfnItemBasic()
        {
            if (null == m2Sitem || null == m2Sitem.ItemBasic)
                return null;
            return m2Sitem.ItemBasic;
        }

        /// <summary>
        /// Returns the cloth colors for one role, or null when the record has no colors or no entry
        /// matches. Only the sheet's role text is lowercased before comparison, so the name from
        /// GetRoleName must match that lowercase form exactly; the first match wins.
        /// </summary>
        public DfnRGBA[] GetColorForRole(ERole role)
        {
            if (null == m2Sitem || null == m2Sitem.ItemClient ||
                null == m2Sitem.ItemClient.ClothColor)
                return null;
            DfnClothColor[] pColors = m2Sitem.ItemClient.ClothColor;
            int colorCount = pColors.Length;
            string roleName = CharacterEntity.GetRoleName(role);
            for (int i = 0; i < colorCount; ++i)
            {
                if (roleName == pColors[i].Role.ToLower())
                    return pColors[i].Color;
            }
            return null;
        }

        public DfnClothColor[] GetClothColor()
        {
            if (null == m2Sitem || null == m2Sitem.ItemClient ||
                null == m2Sitem.ItemClient.ClothColor)
                return null;
            return m2Sitem.ItemClient.ClothColor;
        }

        // 是否是货币
        public bool IsCurrency()
        {
            if(null == m2Sitem || null == m2Sitem.ItemBasic)
                return false;
            // Currency is recognized only by an exact, case-sensitive Family value of "CURRENCY".
            if (m2Sitem.ItemBasic.Family == "CURRENCY")
                return true;
            return false;
        }

        // 武器强化消耗数据
        public bool GetEnchantOneDfn(ItemSheet costSheet, ref DfnEnchantOneCost rOutCostDfn)
        {
            rOutCostDfn = null;
            if (null == costSheet)
            {
                return false;
            }
            if (null == this.m2Sitem.ItemEnchantOneCost)
            {
                return false;
            }
            DfnEnchantOneCost[] pCosts = this.m2Sitem.ItemEnchantOneCost.CostList;
            int costCount = 0;
            if (null != pCosts)
                costCount = pCosts.Length;

            DfnEnchantOneCost pOneCost = null;
            for (int i = 0; i < costCount; ++i)
            {
                pOneCost = pCosts[i];
                // Null entries in the cost list are skipped rather than ending the search.
                if (null == pOneCost)
                    continue;
                if (pOneCost.CostItem == costSheet.sheetID.Name)
                {
                    rOutCostDfn = pOneCost;
                    return true;
                }
            }
            pOneCost = this.m2Sitem.ItemEnchantOneCost.UnLockDfnEnchantOneCost;
            if (null != pOneCost && pOneCost.CostItem == costSheet.sheetID.Name)
            {
                rOutCostDfn = pOneCost;

                return true;
            }
            pOneCost = this.m2Sitem.ItemEnchantOneCost.LockDfnEnchantOneCost;
            if (null != pOneCost && pOneCost.CostItem == costSheet.sheetID.Name)
            {
                rOutCostDfn = pOneCost;
                return true;
            }

            return false;
        }

        public DfnItemEnchantOneCost GetItemEnchantOneCost()
        {
            if (null == this.m2Sitem || null == this.m2Sitem.ItemEnchantOneCost)
                return null;

            return this.m2Sitem.ItemEnchantOneCost;
        }
        
        /// <summary>
        /// The lock and unlock cost properties below read the same two entries that
        /// GetEnchantOneDfn falls back to. They return null or 0 when either the cost section or
        /// the specific entry is missing, so callers cannot tell "no cost" from "no data".
        /// </summary>
        public string GetLockCostItemSheet
        {
            get
            {
                if (null == this.m2Sitem.ItemEnchantOneCost)
                {
                    return null;
                }
                if (null == this.m2Sitem.ItemEnchantOneCost.LockDfnEnchantOneCost)
                {
                    return null;
                }
                return this.m2Sitem.ItemEnchantOneCost.LockDfnEnchantOneCost.CostItem;
            }
        }
        public string GetUnLockCostItemSheet
        {
            get
            {
                if (null == this.m2Sitem.ItemEnchantOneCost)
                {
                    return null;
                }
                if (null == this.m2Sitem.ItemEnchantOneCost.UnLockDfnEnchantOneCost)
                {
                    return null;
                }
                return this.m2Sitem.ItemEnchantOneCost.UnLockDfnEnchantOneCost.CostItem;
            }
        }
        public int GetLockCostCount
        {
            get
            {
                if (null == this.m2Sitem.ItemEnchantOneCost)
                {
                    return 0;
                }
                if (null == this.m2Sitem.ItemEnchantOneCost.LockDfnEnchantOneCost)
                {
                    return 0;
                }
                return this.m2Sitem.ItemEnchantOneCost.LockDfnEnchantOneCost.CostCount;
            }
        }
        public int GetUnLockCostCount
        {
            get
            {
                if (null == this.m2Sitem.ItemEnchantOneCost)
                {
                    return 0;
                }
                if (null == this.m2Sitem.ItemEnchantOneCost.UnLockDfnEnchantOneCost)
                {
                    return 0;
                }
                return this.m2Sitem.ItemEnchantOneCost.UnLockDfnEnchantOneCost.CostCount;
            }
        }
        public int GetLockCostUBM
        {
            get
            {
                if (null == this.m2Sitem.ItemEnchantOneCost)
                {
                    return 0;
                }
                if (null == this.m2Sitem.ItemEnchantOneCost.LockDfnEnchantOneCost)
                {
                    return 0;
                }
                return this.m2Sitem.ItemEnchantOneCost.LockDfnEnchantOneCost.CostUBM;
            }
        }
        public int GetUnLockCostUBM
        {
            get
            {
                if (null == this.m2Sitem.ItemEnchantOneCost)
                {
                    return 0;
                }
                if (null == this.m2Sitem.ItemEnchantOneCost.UnLockDfnEnchantOneCost)
                {
                    return 0;
                }
                return this.m2Sitem.ItemEnchantOneCost.UnLockDfnEnchantOneCost.CostUBM;
            }
        }

        //时装相关信息
        private List<DfnFashionComsume> mFashionComsume = new List<DfnFashionComsume>();
        /// <summary>
        /// Returns the live list filled by BuildSheet rather than a copy; changes made by a caller
        /// show up in this sheet.
        /// </summary>
        public List<DfnFashionComsume>  FashionComsume 
        {
			get 
			{
				return mFashionComsume;
			}
        }
        public string GetFashionAdvanceSheet
        {
            get
            {
                if (null == this.m2Sitem.ItemFashion)
                    return null;
                return this.m2Sitem.ItemFashion.AdvanceSheet;
            }
        }

        public uint FashionQuality
        {
            get
            {
                if (null == this.m2Sitem.ItemFashion)
                    return 0;
                return this.m2Sitem.ItemFashion.Quality;
            }
        }

        public bool FashionAdvancable
        {
            get
            {
                if (null == this.m2Sitem.ItemFashion)
                    return false;
                return this.m2Sitem.ItemFashion.Advancable;
            }
        }

        public int FashionComsumeMoney
        {
            get
            {
                if (null == m2Sitem.ItemFashion)
                    return 0;
                return m2Sitem.ItemFashion.ComsumeMoney;
            }
        }

        public int FashionComsumeLingQi
        {
            get
            {
                if (null == m2Sitem.ItemFashion)
                    return 0;
                return m2Sitem.ItemFashion.ComsumeLingQi;
            }
        }

        //宝石相关信息
        public Common.TGemType gemType { 
            // GemTypeCount serves as the "not a gem" value when the gem section is missing.
            get { 
                if(null == m2Sitem || null == m2Sitem.ItemGem)
                    return Common.TGemType.GemTypeCount;
                return m2Sitem.ItemGem.GemType; 
            }
        }

        public int gemLevel { 
            get { 
                if(null == m2Sitem || null == m2Sitem.ItemGem)
                    return 0;
                return m2Sitem.ItemGem.GemLevel; 
            }
        }

        public string gemTarget
        {
            get
            {
                if (null == m2Sitem || null == m2Sitem.ItemGem)
                    return string.Empty;
                return m2Sitem.ItemGem.GemTarget;
            }
        }

        public int gemBaseType { 
            get { 
                if(null == m2Sitem || null == m2Sitem.ItemGem)
                    return 0;
                return m2Sitem.ItemGem.GemBaseType; 
            }
        }

        public DfnProperty[] gemGemPropertys { 
            get {
                if (null == m2Sitem || null == m2Sitem.ItemGem)
                    return null;
                return m2Sitem.ItemGem.GemProperty;
            }
        }

        //时装变形相关
        public uint fashionType { 
            get { 
                if(null == m2Sitem || null == m2Sitem.ItemFashionTrans)
                    return 0;
                return m2Sitem.ItemFashionTrans.FashionType; 
            }
        }

        /// <summary>
        /// Display name taken from ItemClient.UIName; it is empty when there is no client section.
        /// The tooltip and colored-name builders use it.
        /// </summary>
        public string m_Name
        {
            get 
            {
                if (null != m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.UIName;
                return string.Empty;
            }
        }

        public string[] mSeriesItems
        {
            get { return this.m2Sitem.SeriseItems; }
        }

        public int mCallPetStarLevel
        {
            get 
            {
                if (null == m2Sitem || null == m2Sitem.ItemMagicWeaponExp)
                    return 0;
                return m2Sitem.ItemMagicWeaponExp.CallPetStarLevel;
            }
        }

        public int mSwallowCost
        {
            get 
            {
                if (null == m2Sitem.ItemMagicWeaponExp)
                    return 0;
                return m2Sitem.ItemMagicWeaponExp.SwallowCost;
            }
        }

        public int mSwallowExp
        {
            get 
            {
                if (null == m2Sitem.ItemMagicWeaponExp)
                    return 0;
                return m2Sitem.ItemMagicWeaponExp.SwallowExp; 
            }
        }

        /// <summary>
        /// Returns this sheet's position in its series list by matching sheetID.Name against each
        /// entry. For example, a series of ["a", "b", "c"] and a name of "b" give 1. It returns 64
        /// when there is no series list or the name is not in it.
        /// </summary>
        public int GetSeriseSlot()
        {
            if (null == this.m2Sitem.SeriseItems)
            {
                return 64;
            }
            string name = this.sheetID.Name;
            int seriseSize = this.m2Sitem.SeriseItems.Length;
            for (int i = 0; i < seriseSize; ++i)
            {
                if (this.m2Sitem.SeriseItems[i] == name)
                {
                    return i;
                }
            }
            return 64;
        }

        //品质图片
        public string GetQulitySprite()
        {
 
            switch (this._ItemClass)
            {
                case TItemClass.White:
                    return "none";
                case TItemClass.Green:
                    return "pinzhi_lv";
                case TItemClass.Blue:
                    return "pinzhi_lan";
                case TItemClass.Purple:
                    return "pinzhi_zi";
                case TItemClass.Orange:
                case TItemClass.Shen:
                case TItemClass.Sheng:
                    return "pinzhi_jin";
                default:
                    break;
            }
            return "none";
        }
        /// <summary>
        /// Wraps the display name in a style tag chosen by quality class. White and Green both use
        /// SClassGreen, Orange, Shen and Sheng all use SClassOrange, and unknown classes use
        /// TipNameLv1. For example, a Blue item named N yields "&lt;S=SClassBlue&gt;N&lt;/S&gt;".
        /// </summary>
        public string GetNameWithColor()
        {
            mStrBuilder.Length = 0;

            switch (_ItemClass)
            {
                case TItemClass.White:
                    mStrBuilder.AppendFormat("<S=SClassGreen>{0}</S>", m_Name);
                    break;
                case TItemClass.Green:
                    mStrBuilder.AppendFormat("<S=SClassGreen>{0}</S>", m_Name);
                    break;
                case TItemClass.Blue:
                    mStrBuilder.AppendFormat("<S=SClassBlue>{0}</S>", m_Name);
                    break;
                case TItemClass.Purple:
                    mStrBuilder.AppendFormat("<S=SClassPurple>{0}</S>", m_Name);
                    break;
                case TItemClass.Orange:
                    mStrBuilder.AppendFormat("<S=SClassOrange>{0}</S>", m_Name);
                    break;
                case TItemClass.Shen:
                    mStrBuilder.AppendFormat("<S=SClassOrange>{0}</S>", m_Name);
                    break;
                case TItemClass.Sheng:
                    mStrBuilder.AppendFormat("<S=SClassOrange>{0}</S>", m_Name);
                    break;
                default:
                    mStrBuilder.AppendFormat("<S=TipNameLv1>{0}</S>", m_Name);
                    break;
            }

            return mStrBuilder.ToString();
        }

        /// <summary>
        /// Returns only the style name for the quality class, TipNameLv1 to TipNameLv5, and never a
        /// full tag. The top three classes share level 5, and unknown classes fall back to level 1.
        /// </summary>
        public string GetColor()
        {
            mStrBuilder.Length = 0;

            switch (_ItemClass)
            {
                case TItemClass.White:
                    mStrBuilder.AppendFormat("TipNameLv1");
                    break;
                case TItemClass.Green:
                    mStrBuilder.AppendFormat("TipNameLv2");
                    break;
                case TItemClass.Blue:
                    mStrBuilder.AppendFormat("TipNameLv3");
                    break;
                case TItemClass.Purple:
                    mStrBuilder.AppendFormat("TipNameLv4");
                    break;
                case TItemClass.Orange:
                case TItemClass.Shen:
                case TItemClass.Sheng:
                    mStrBuilder.AppendFormat("TipNameLv5");
                    break;
                default:
                    mStrBuilder.AppendFormat("TipNameLv1");
                    break;
            }

            return mStrBuilder.ToString();
        }

        public string BindTypeName
        {
            get { return _ItemBindName; }
        }
        public Common.TItemType m_ItemType
        {
            get 
            {
                return _itemType;
            }
        }
        /// <summary>
        /// Always returns 0; per-instance counts are not stored on the sheet.
        /// </summary>
        public int m_Count
        {
            get 
            {
                return 0;
            }
        }
        public string m_Atlas 
        {
            get
            {
                if (null != this.m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.Atlas;
                return string.Empty;
            }
        }

        /// <summary>
        /// The Icon field may hold two names separated by ';', the large icon first and the small
        /// icon second. For example, "a;b" gives "a" here and "b" in m_SmallIcon. A value with no
        /// ';' is used whole by both, and any parts after the second are ignored.
        /// </summary>
        public string m_Icon 
        {
            get
            {
                if (null != this.m2Sitem.ItemClient && null != m2Sitem.ItemClient.Icon)
                {
                    string[] icons = m2Sitem.ItemClient.Icon.Split(';');
                    if (icons.Length >= 2)
                        return icons[0];
                    return m2Sitem.ItemClient.Icon;
                }
                return string.Empty;
            }
        }

        public string m_SmallIcon
        {
            get
            {
                if (null != this.m2Sitem.ItemClient && null != m2Sitem.ItemClient.Icon)
                {
                    string[] icons = m2Sitem.ItemClient.Icon.Split(';');
                    if (icons.Length >= 2)
                        return icons[1];
                    return m2Sitem.ItemClient.Icon;
                }
                return string.Empty;
            }
        }

		/// <summary>
		/// The integer AttachPoint is cast directly to EVisualSlot, and NB_SLOT stands for "no
		/// client data".
		/// </summary>
		public SLOTTYPE.EVisualSlot mAttachment
        {
            get 
            {
                if (null != this.m2Sitem.ItemClient)
                    return (SLOTTYPE.EVisualSlot)m2Sitem.ItemClient.AttachPoint;
                return SLOTTYPE.EVisualSlot.NB_SLOT;
            }
        }
        public string mItemMesh
        {
            get 
            {
                if (null != this.m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.ItemMesh;
                return string.Empty;
            }
        }
        public string mItemColor
        {
            get 
            {
                if (null != this.m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.ItemColor;
                return string.Empty;
            }
        }
        public string mItemEffect
        {
            get 
            {
                if (null != this.m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.Effect;
                return string.Empty;
            }
        }

        /// <summary>
        /// The integer EnchantRange is cast directly to TEnchantRange, and Unknown is returned when
        /// ItemClient is missing.
        /// </summary>
        public Common.TEnchantRange mEnchantRange
        {
            get
            {
                if (null != this.m2Sitem.ItemClient && null != m2Sitem.ItemClient)
                    return (Common.TEnchantRange)m2Sitem.ItemClient.EnchantRange;
                return Common.TEnchantRange.Unknown;
            }
        }
        public uint mStyleId
        {
            get
            {
                if (null != this.m2Sitem.ItemClient && null != m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.StyleId;
                return 0;
            }
        }

        public string mItemAnimConfig
        {
            get
            {
                if (null != this.m2Sitem.ItemClient && null != m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.AnimCfg;
                return string.Empty;
            }
        }

        public string mItemNeedDesigner
        {
            get
            {
                if (null != this.m2Sitem.ItemClient && null != m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.NeedDesigner;
                return string.Empty;
            }
        }
        public string mToolTipsStyle
        {
            get
            {
                if (null != this.m2Sitem.ItemClient && null != m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.ToolTipsStyle;
                return string.Empty;
            }
        }
        public string mItemDropMesh
        {
            get
            {
                if (null != this.m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.DropItemMesh;
                return string.Empty;
            }
        }
        public string mItemDropFx
        {
            get
            {
                if (null != this.m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.DropItemFx;
                return string.Empty;
            }
        }
        public string mItemDropColor
        {
            get
            {
                if (null != this.m2Sitem.ItemClient)
                    return m2Sitem.ItemClient.DropItemColor;
                return string.Empty;
            }
        }
        /// <summary>
        /// Returns false for every slot type; equip placement is read through GetEquipLocation
        /// instead.
        /// </summary>
        public bool HasSlot(SLOTTYPE.TSlotType e)
        {
            return false;
        }
        /// <summary>
        /// Returns the list built by LoadEquipSlot, which is null if BuildSheet never saw an
        /// ItemBasic section.
        /// </summary>
        public List<INVENTORY.TInvLocation> GetEquipLocation()
        {
            return mEquipList;
        }
        /// <summary>
        /// Maximum stack size straight from ItemBasic.Stackable; 0 when ItemBasic is missing.
        /// </summary>
        public int GetMaxStackSize()
        {
            if (null != this.m2Sitem.ItemBasic)
                return m2Sitem.ItemBasic.Stackable;
            return 0;
        }
        public int userMinLevel
        {
            get 
            {
                if (null != this.m2Sitem.ItemBasic)
                    return m2Sitem.ItemBasic.UserMinLevel;
                return 0;
            }
        }
        public string itemDescription
        {
            get 
            {
                return _Description;
            }
        }
        public int m_SellingPrice
        {
            get 
            {
                if (null != this.m2Sitem.ItemBasic)
                    return m2Sitem.ItemBasic.SellPrice;
                return 0;
            }
        }

        public int m_PurchasePrice
        {
            get
            {
                if (null != this.m2Sitem.ItemBasic)
                    return m2Sitem.ItemBasic.PurchasePrice;
                return 0;
            }
        }


        /// <summary>
        /// Cached value from BuildSheet; false until then or when ItemBasic is missing.
        /// </summary>
        public bool Saleable
        {
            get
            {
                return _Saleable;
            }
        }

        public string GetPurchaseMoneyType()
        {
            if (null != m2Sitem.ItemBasic)
                return m2Sitem.ItemBasic.PurchaseMoneyType;
            return string.Empty;
        }

        public Common.TItemClass ItemClass
        {
            get
            {
                return _ItemClass;
            }
        }

        /// <summary>
        /// Numeric quality level from 1 to 5 used in style names such as TipNameLv{0} and in
        /// tpStyleStrName. Orange, Shen and Sheng all map to 5, and unlisted classes give 0.
        /// </summary>
        public int itemClassValue
        {
            get
            {
                switch(this._ItemClass)
                {
                case TItemClass.White:
                    return 1;

                case TItemClass.Green:
                    return 2;

                case TItemClass.Blue:
                    return 3;

                case TItemClass.Purple:
                    return 4;

                case TItemClass.Orange:
                    return 5;

                case TItemClass.Shen:
                    return 5;

                case TItemClass.Sheng:
                    return 5;

                default:
                    break;
                }
                return 0;
            }

        }

        public string GetItemQualitySprite()
        {

            switch (this._ItemClass)
            {
                case TItemClass.White:
                    return "pinzhi_hui";
                case TItemClass.Green:
                    return "pinzhi_lv";
                case TItemClass.Blue:
                    return "pinzhi_lan";
                case TItemClass.Purple:
                    return "pinzhi_zi";
                case TItemClass.Orange:
                case TItemClass.Shen:
                case TItemClass.Sheng:
                    return "pinzhi_jin";
                default:
                    break;
            }
            return string.Empty;
        }

        public string GetItemShowType()
        {
            if (null != this.m2Sitem.ItemClient)
                return m2Sitem.ItemClient.ShowType;
            return string.Empty;
        }

        public string GetItemBackGroundDescription()
        {
            if (null != m2Sitem.ItemClient)
                return m2Sitem.ItemClient.BkgDes;
            return string.Empty;
        }

        public uint GetItemRoleReq()
        {
            if (null != m2Sitem.ItemBasic)
                return m2Sitem.ItemBasic.Role;
            return 0;
        }
        /// <summary>
        /// Returns the live list built by LoadRoleReqList, or null before it has run.
        /// </summary>
        public List<ERole> GetRolReqList()
        {
            return this._RoleReqList;
        }

        /// <summary>
        /// True only when the role list exists and contains the role. Before BuildSheet decodes
        /// roles, every role is rejected.
        /// </summary>
        public bool IsRoleFix(ERole role)
        {
            List<ERole> keylist = GetRolReqList();
            if (null == keylist)
                return false;
            if ( keylist.Contains(role) )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds a localized, space-separated role list such as "A B " (with a trailing space).
        /// Exactly four roles is reported with the "NoLimit" string instead. It returns an empty
        /// string when roles were never loaded.
        /// </summary>
        public string GetRoleStr()
        {
            if (null == this._RoleReqList)
                return string.Empty;
            if (this._RoleReqList.Count == 4)
                return StringManagerParser.instance().GetStaticStringVal("NoLimit");
            string roleStr = string.Empty;
            for (int i = 0; i < this._RoleReqList.Count; ++i)
            {
                roleStr += StringManagerParser.instance().GetStaticStringVal(_RoleReqList[i].ToString());
                roleStr += " ";
            }
            return roleStr;
        }

        public int GetRuneLevel()
        {
            if (null != m2Sitem.ItemRune)
                return m2Sitem.ItemRune.Level;
            return 0;
        }

        public DfnProperty[] GetRunePropertys()
        {
            if (null != m2Sitem.ItemRune)
                return m2Sitem.ItemRune.PropertyEx;
            return null;
        }

        public string GetRunemLevelUpTable()
        {
            if (null != m2Sitem.ItemRune)
                return m2Sitem.ItemRune.LevelUpList;
            return null;
        }

        /// <summary>
        /// Fixed property array from the BestProperty section; the StaticProp tooltip block formats
        /// these values according to each entry's ProFuc.
        /// </summary>
        public DfnProperty[] GetBestPropertys()
        {
            if (null != m2Sitem.BestProperty)
                return m2Sitem.BestProperty.BestProperty;
            return null;
        }

        public int Endurance()
        {
            if (null != m2Sitem.BestProperty)
                return m2Sitem.BestProperty.Endurance;
            return 0;
        }

        public int EnduranceRecover()
        {
            if (null != m2Sitem.BestProperty)
                return m2Sitem.BestProperty.Endurance_recover;
            return 0;
        }

        //骑乘后天属性
        public int GetConstitution()
        {
            if (null != m2Sitem.ItemMount)
                return m2Sitem.ItemMount.MountConstitution;
            return 0;
        }

        public int GetEnergy()
        {
            if (null != m2Sitem.ItemMount)
                return m2Sitem.ItemMount.MountEnergy;
            return 0;
        }

        public int GetStrength()
        {
            if (null != m2Sitem.ItemMount)
                return m2Sitem.ItemMount.MountStrength;
            return 0;
        }

        public int GetIntelligence()
        {
            if (null != m2Sitem.ItemMount)
                return m2Sitem.ItemMount.MountIntelligence;
            return 0;
        }

        public int GetDexterity()
        {
            if (null != m2Sitem.ItemMount)
                return m2Sitem.ItemMount.MountDexterity;
            return 0;
        }

        //骑乘道具相关
        public int GetMountExp()
        {
            if (null != m2Sitem.ItemMount)
                return m2Sitem.ItemMount.ItemMountExp;
            return 0;
        }

        //分解本消耗
        public int GetDisingerateCost()
        {
            if (null != m2Sitem.ItemDis)
                return m2Sitem.ItemDis.DisCost;
            return 0;
        }

        //分解本产出
        public int GetDisingerateZQProduce()
        {
            if (null != m2Sitem.ItemDis)
                return m2Sitem.ItemDis.DisZQProduce;
            return 0;
        }

        //仙术书相关
        public bool GetLegacyState()
        {
            if (null != this.m2Sitem.ItemBasic)
                return SheetSerialCommon.StringToBoolean(m2Sitem.ItemBasic.LegacyState);
            return false;
        }

        //武器拖尾tag
        public string GetWeaponTrail()
        {
            if (null != m2Sitem.Item3d && null != m2Sitem.Item3d.Fx)
                return m2Sitem.Item3d.Fx.Trail;
            return string.Empty;
        }

        public List<S_StaticFX> GetStaticFxs()
        {
            return this.FXs;
        }

        /// <summary>
        /// An index at or past the end gives a fresh empty effect instead of throwing, so callers
        /// can probe past the last effect.
        /// </summary>
        public S_StaticFX GetFX(int index)
        {
            if (null != FXs && index >= FXs.Count)
                return new S_StaticFX();
            return FXs[index];
        }

        public int GetFXCount()
        {
            if (null == this.FXs)
                return 0;
            return this.FXs.Count;
        }

        public List<Common.ItemStaticPropertyModifierValue> GetMaxStaticPropList()
        {
            return this._MaxProperty;
        }

        /// <summary>
        /// Linear search that returns the first modifier whose ID matches by IsEqual; it returns
        /// null when there are no modifiers or no match. Entries with a null modifier value are
        /// skipped.
        /// </summary>
        public Common.ItemStaticPropertyModifierValue GetMaxPropertyModiferById(Common.ItemStaticPropertyID ID)
        {
            if (null == this._MaxProperty)
                return null;
            for (int i = 0; i < this._MaxProperty.Count; ++i)
            {
                Common.ItemStaticPropertyModifierValue value = this._MaxProperty[i];
                if (null == value || null == value.mModifierValue)
                    continue;
                if (value.mModifierValue.ID.IsEqual(ID))
                {
                    return value;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a min/max physical attack pair from the battle-property modifiers, starting from
        /// EmptyAtkValue. If several entries share a type index, the last one in _MaxProperty wins.
        /// GetMagAtk below does the same for magical attack.
        /// </summary>
        public Common.ItemStaticProperty.AtkValue GetPhyAtk()
        {
            Common.ItemStaticProperty.AtkValue atkValue = Common.ItemStaticProperty.EmptyAtkValue;
            if (null == this._MaxProperty)
                return atkValue;
            for (int i = 0; i < this._MaxProperty.Count; ++i)
            {
                Common.ItemStaticPropertyModifierValue value = this._MaxProperty[i];
                if (null == value || null == value.mModifierValue)
                    continue;
                if (value.mModifierValue.ID.characterPropertyType == Common.CharacterPropertyType.BattleProperty)
                {
                    switch (value.mModifierValue.ID.typeIndex)
                    {
                        case (int)Common.BattlePropertyType.PhysicalAtkMin:
                            atkValue.Min = value.mModifierValue.Modifier;
                            break;
                        case (int)Common.BattlePropertyType.PhysicalAtkMax:
                            atkValue.Max = value.mModifierValue.Modifier;
                            break;
                        default:
                            break;
                    }
                }
            }
            return atkValue;
        }
        public Common.ItemStaticProperty.AtkValue GetMagAtk()
        {
            Common.ItemStaticProperty.AtkValue atkValue = Common.ItemStaticProperty.EmptyAtkValue;
            if (null == this._MaxProperty)
                return atkValue;
            for (int i = 0; i < this._MaxProperty.Count; ++i)
            {
                Common.ItemStaticPropertyModifierValue value = this._MaxProperty[i];
                if (null == value || null == value.mModifierValue)
                    continue;
                if (value.mModifierValue.ID.characterPropertyType == Common.CharacterPropertyType.BattleProperty)
                {
                    switch (value.mModifierValue.ID.typeIndex)
                    {
                        case (int)Common.BattlePropertyType.MagicalAtkMin:
                            atkValue.Min = value.mModifierValue.Modifier;
                            break;
                        case (int)Common.BattlePropertyType.MagicalAtkMax:
                            atkValue.Max = value.mModifierValue.Modifier;
                            break;
                        default:
                            break;
                    }
                }
            }
            return atkValue;
        }

        /// <summary>
        /// Builds the fixed-layout tooltip: name, type, required level, role requirement, every
        /// property modifier, then description and background text, one line each. It returns an
        /// empty string when there is no user entity, because the level and role lines are colored
        /// by comparing against that user.
        /// </summary>
        public string GetDefaultToolTip()
        {
            UserEntity User = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (null == User)
                return string.Empty;
            StringBuilderEx builer = new StringBuilderEx();
            builer.Length = 0;
            builer.AppendFormat(GameItemEx.tpStyleStrName, itemClassValue, m_Name);
            builer.Append("\n");
            // An explicit ShowType overrides the type line. Without it, the localized item-type
            // name is used, and UNDEFINED items get no type line at all.
            if (string.IsNullOrEmpty(GetItemShowType()))
            {
                if (m_ItemType != Common.TItemType.UNDEFINED)
                {
                    builer.AppendFormat(GameItemEx.tpStyleStrType, GameItemEx.tpItemDefaultStyleName, StringManagerParser.instance().GetStaticStringVal(m_ItemType.ToString()));
                    builer.Append("\n");
                }
            }
            else
            {
                builer.AppendFormat(GameItemEx.tpStyleStrType, GameItemEx.tpItemDefaultStyleName, GetItemShowType());
                builer.Append("\n");
            }

            int lv = User.GetLevelValue();
            string stringLevelColor;
            // The level line uses the default style when the user meets userMinLevel and the red
            // style otherwise. For example, user level 20 with a requirement of 30 gives red.
            if (lv >= this.userMinLevel)
            {
                stringLevelColor = GameItemEx.tpItemDefaultStyleName;
            }
            else
            {
                stringLevelColor = GameItemEx.tpCSSRed;
            }
            builer.AppendFormat(GameItemEx.tpStyleStrNeedLevel, stringLevelColor, StringManagerParser.instance().GetStaticStringVal("ReqLv"), this.userMinLevel);
            builer.Append("\n");

            bool IsProfession = false;
            if (mRoleReqList.Contains(User.mPlayerRole))
                IsProfession = true;
            // Role lines by count: none for zero roles, one name for one, two names for two, and
            // the generic "RolAll" text for three. Larger counts add nothing, but the newline
            // below is still appended.
            if (mRoleReqList.Count == 0)
            {
            }
            else if (mRoleReqList.Count == 1)
            {
                builer.AppendFormat(GameItemEx.tpStyleStrNeedRole1, IsProfession ? GameItemEx.tpItemDefaultStyleName : GameItemEx.tpCSSRed, StringManagerParser.instance().GetStaticStringVal("RolReq"), StringManagerParser.instance().GetStaticStringVal(mRoleReqList[0].ToString()));
            }
            else if (mRoleReqList.Count == 2)
            {
                builer.AppendFormat(GameItemEx.tpStyleStrNeedRole2, IsProfession ? GameItemEx.tpItemDefaultStyleName : GameItemEx.tpCSSRed, StringManagerParser.instance().GetStaticStringVal("RolReq"), StringManagerParser.instance().GetStaticStringVal(mRoleReqList[0].ToString()), StringManagerParser.instance().GetStaticStringVal(mRoleReqList[1].ToString()));
            }
            else if (mRoleReqList.Count == 3)
            {
                builer.AppendFormat(GameItemEx.tpStyleStrNeedRole1, IsProfession ? GameItemEx.tpItemDefaultStyleName : GameItemEx.tpCSSRed, StringManagerParser.instance().GetStaticStringVal("RolReq"), StringManagerParser.instance().GetStaticStringVal("RolAll"));
            }
            builer.Append("\n");

            if (null != _MaxProperty)
            {
                for (int i = 0; i < _MaxProperty.Count; ++i)
                {
                    ItemStaticPropertyModifierValue Data = _MaxProperty[i];
                    if (null == Data || null == Data.mModifierValue)
                        continue;
                    Common.CharacterPropertyType CharType = Data.mModifierValue.ID.characterPropertyType;
                    int TypeIndex = Data.TypeIndex;
                    switch (CharType)
                    {
                        case CharacterPropertyType.Characteristic:
                            // Each group is bounded by its enum's count so the enum-to-name
                            // lookup stays in range.
                            if (TypeIndex < (int)Common.CharacteristicsType.CEnd)
                            {
                                builer.AppendFormat("{0}:{1}", StringManagerParser.instance().GetStaticStringVal(((Common.CharacteristicsType)TypeIndex).ToString()), Data.mModifierValue.Modifier);
                                builer.Append("\n");
                            }
                            break;
                        case CharacterPropertyType.Score:
                            if (TypeIndex < (int)Common.ScoresType.MAXSCORES)
                            {
                                builer.AppendFormat("{0}:{1}", StringManagerParser.instance().GetStaticStringVal(((Common.ScoresType)TypeIndex).ToString()), Data.mModifierValue.Modifier);
                                builer.Append("\n");
                            }
                            break;
                        case CharacterPropertyType.BattleProperty:
                            if (TypeIndex < (int)Common.BattlePropertyType.MAXBATTLEPROPERTY)
                            {
                                builer.AppendFormat("{0}:{1}", StringManagerParser.instance().GetStaticStringVal(((Common.BattlePropertyType)TypeIndex).ToString()), Data.mModifierValue.Modifier);
                                builer.Append("\n");
                            }
                            break;
                        case CharacterPropertyType.SpecialProperty:
                            if (TypeIndex < (int)Common.SpecialPropertyType.MAXSPECIALPROPERTY)
                            {
                                builer.AppendFormat("{0}:{1}", StringManagerParser.instance().GetStaticStringVal(((Common.SpecialPropertyType)TypeIndex).ToString()), Data.mModifierValue.Modifier);
                                builer.Append("\n");
                            }
                            break;
                    }
                }
            }
            // Description and background text are appended even when empty, so this tooltip always
            // ends with two styled lines.
            builer.AppendFormat(GameItemEx.tpStyleStrDes, itemDescription);
            builer.Append("\n");
            builer.AppendFormat(GameItemEx.tpStyleStrDes, GetItemBackGroundDescription());
            builer.Append("\n");

            return builer.ToString();
        }

        //动态修改物品详细信息
        public string GetTooltip(List<GameItemEx.ItemToolTipBlock> blockList, bool IsBagTooltip = false)
        {
            StringBuilderEx builer = new StringBuilderEx();

            UserEntity User = Singleton<EntityManager>.GetInstance().GetUserEntity();

            foreach (GameItemEx.ItemToolTipBlock Block in blockList)
            {
                switch (Block)
                {
                    case GameItemEx.ItemToolTipBlock.Name:
                        builer.AppendFormat(GameItemEx.tpStyleStrName, itemClassValue, m_Name);
                        builer.Append("\n");
                        if (IsBagTooltip)
                        {
                            //背包小格子，名字下空三行
                            builer.Append("\n");
                            builer.Append("\n");
                            builer.Append("\n");
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.Icon:
                        //图标在ui部分，不在此处呈现
                        break;
                    case GameItemEx.ItemToolTipBlock.Type:
                        if (string.IsNullOrEmpty(GetItemShowType()))
                        {
                            // Without an explicit ShowType, the type text comes from
                            // GameItemEx.GetItemTypeStr rather than the localized enum name used
                            // in GetDefaultToolTip.
                            builer.AppendFormat(GameItemEx.tpStyleBagStrType, GameItemEx.tpItemDefaultStyleName, StringManagerParser.instance().GetStaticStringVal("GoodsType"), GameItemEx.GetItemTypeStr(m_ItemType));
                            builer.Append("\n");
                        }
                        else
                        {
                            builer.AppendFormat(GameItemEx.tpStyleBagStrType, GameItemEx.tpItemDefaultStyleName, StringManagerParser.instance().GetStaticStringVal("GoodsType"), GetItemShowType());
                            builer.Append("\n");
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.MinLvReq:
                        if (null != User)
                        {
                            int lv = User.GetLevelValue();
                            string stringLevelColor;
                            if (lv >= this.userMinLevel)
                            {
                                stringLevelColor = GameItemEx.tpItemDefaultStyleName;
                            }
                            else
                            {
                                stringLevelColor = GameItemEx.tpCSSRed;
                            }
                            builer.AppendFormat(GameItemEx.tpStyleStrNeedLevel, stringLevelColor, StringManagerParser.instance().GetStaticStringVal("ReqLv"), this.userMinLevel);
                            builer.Append("\n");
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.RoleReq:
                        List<ERole> roleReqLis = GetRolReqList();
                        // Only one or two allowed roles produce a line here; any other count,
                        // including the full set, prints nothing for this block.
                        if (null != User && null != roleReqLis)
                        {
                            bool IsProfession = false;
                            if (roleReqLis.Contains(User.mPlayerRole))
                                IsProfession = true;
                            if (roleReqLis.Count == 1)
                            {
                                builer.AppendFormat(GameItemEx.tpStyleStrNeedRole1, IsProfession ? GameItemEx.tpItemDefaultStyleName : GameItemEx.tpCSSRed, StringManagerParser.instance().GetStaticStringVal("RolReq"), StringManagerParser.instance().GetStaticStringVal(roleReqLis[0].ToString()));
                                builer.Append("\n");
                            }
                            else if (roleReqLis.Count == 2)
                            {
                                builer.AppendFormat(GameItemEx.tpStyleStrNeedRole2, IsProfession ? GameItemEx.tpItemDefaultStyleName : GameItemEx.tpCSSRed, StringManagerParser.instance().GetStaticStringVal("RolReq"), StringManagerParser.instance().GetStaticStringVal(roleReqLis[0].ToString()), StringManagerParser.instance().GetStaticStringVal(roleReqLis[1].ToString()));
                                builer.Append("\n");
                            }
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.SellPrice:
                        builer.AppendFormat(GameItemEx.tpStyleStrSellPrice, GameItemEx.tpItemDefaultStyleName, StringManagerParser.instance().GetStaticStringVal("SellPrice"), m_SellingPrice);
                        // A fixed copper-coin icon tag follows the sell price on the same line.
                        builer.AppendFormat("<I=1,34,34>#ui_icon_1:tongqian</I>");
                        builer.Append("\n");
                        if (IsBagTooltip)
                        {
                            //背包小格子，未出售字样下空五行
                            builer.Append("\n");
                            builer.Append("\n");
                            builer.Append("\n");
                            builer.Append("\n");
                            builer.Append("\n");
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.BattleScore:
                        break;
                    case GameItemEx.ItemToolTipBlock.Des:
                        // Rune items skip the description block; their properties come from the
                        // RuneProp block instead.
                        if (this.m2Sitem.ItemBasic.ItemType != Common.TItemType.Rune)
                        {
                            if (!string.IsNullOrEmpty(this.itemDescription))
                            {
                                builer.AppendFormat(GameItemEx.tpStyleStrDes, this.itemDescription);
                                builer.Append("\n");
                            }
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.RuneProp:
                        // RuneProp draws a separator line, a "StaticProp" header, one "name
                        // +value" line per rune property styled by quality level, a blank line and
                        // a closing separator.
                        if (this.m_ItemType == Common.TItemType.Rune)
                        {
                            builer.Append(string.Format("<A=1>{0}</A>", "<I=1,369,2>#icon_ui_2:line</I>"));
                            builer.Append("\n");
                            builer.AppendFormat("{0}", StringManagerParser.instance().GetStaticStringVal("StaticProp"));
                            builer.Append("\n");
                            List<RunePro> runePros = GetRuneProsList();

                            if (null != runePros)
                            {
                                for (int i = 0; i < runePros.Count; ++i)
                                {
                                    builer.AppendFormat("<S=TipNameLv{0}>{1} +{2}</S>", itemClassValue, runePros[i].ProName, runePros[i].ProValue);
                                    builer.Append("\n");
                                }
                            }
                            builer.Append("\n");

                            builer.Append(string.Format("<A=1>{0}</A>", "<I=1,369,2>#icon_ui_2:line</I>"));
                            builer.Append("\n");
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.StaticProp:
                        if (null != m2Sitem.BestProperty && null != m2Sitem.BestProperty.BestProperty)
                        {
                            builer.AppendFormat("{0}\n", StringManagerParser.instance().GetStaticStringVal("StaticProp"));
                            for (int i = 0; i < m2Sitem.BestProperty.BestProperty.Length; ++i)
                            {
                                if (null == m2Sitem.BestProperty.BestProperty[i])
                                    continue;
                                string prop = string.Empty;
                                // ProFuc 1 and 2 print the raw value, and 3 and 4 print the value
                                // divided by 100 and truncated to an integer; for example, Value
                                // 1250 prints as 12. Any other ProFuc appends an empty line.
                                if (m2Sitem.BestProperty.BestProperty[i].ProFuc == 1 || m2Sitem.BestProperty.BestProperty[i].ProFuc == 2)
                                {
                                    prop = string.Format("{0}:{1}", Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)m2Sitem.BestProperty.BestProperty[i].PropertyType), m2Sitem.BestProperty.BestProperty[i].Value);
                                }
                                else if (m2Sitem.BestProperty.BestProperty[i].ProFuc == 3 || m2Sitem.BestProperty.BestProperty[i].ProFuc == 4)
                                {
                                    prop = string.Format("{0}:{1}", Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)m2Sitem.BestProperty.BestProperty[i].PropertyType), (int)(m2Sitem.BestProperty.BestProperty[i].Value / 100.0f));
                                }
                                builer.Append(prop);
                                builer.Append("\n");
                            }
                        }
                        break;
                    case GameItemEx.ItemToolTipBlock.AdditionalProp:
                        break;
                    case GameItemEx.ItemToolTipBlock.BkgDes:
                        break;
                    default:
                        break;
                }
            }

            return builer.ToString();
        }

        //得到RunePro列表
        public List<RunePro> GetRuneProsList()
        {
            DfnProperty[] sProps = GetRunePropertys();
            if (null == sProps)
                return null;
            List<RunePro> runeProList = new List<RunePro>();
            {
                RunePro rPro;
                for (int i = 0; i < sProps.Length; ++i)
                {
                    rPro = new RunePro();
                    rPro.ProName =
                        Singleton<AdditionalPropertySheetManager>.GetInstance().GetNameByID((int)sProps[i].PropertyType);
                    rPro.ProValue = sProps[i].Value;
                    runeProList.Add(rPro);
                }
            }

            return runeProList;
        }
        public bool TimeLimited()
        {
            if (null == this.m2Sitem || null == this.m2Sitem.ItemBasic)
                return false;
            return m2Sitem.ItemBasic.TimeLimited;
        }
        public uint LimitTime()
        {
            if (null == this.m2Sitem || null == this.m2Sitem.ItemBasic)
                return 0;
            return m2Sitem.ItemBasic.LimitTime;
        }

        public string OriginPlace
        {
            get
            {
                if (null != this.m2Sitem.ItemBasic.OriginPlace)
                    return this.m2Sitem.ItemBasic.OriginPlace;
                return string.Empty;
            }
        }

        public int GotoType
        {
            get
            {
                return this.m2Sitem.ItemBasic.GotoType;
            }
        }

        public DfnItemPetBook GetItemPetBook
        {
            get
            {
                return this.m2Sitem.ItemPetBook;
            }
        }

        // 获取图标 字符串
        public string GetImgRText(int width = 30, int height = 30)
        {
            return string.Format("<I=1,{0},{1}>#{2}:{3}</I>",width, height, m_Atlas, m_SmallIcon);
        }

        // 获取 事件图片 字符串
        public string GetEventImRText(int width = 30,int height = 30)
        {
            if (null == this.sheetID)
                return string.Empty;

            string img = GetImgRText(width, height);

            string strEvent = string.Format("<E=560,{0}>{1}</E>", sheetID.ID, img);

            return strEvent;
        }


        public string ConsumeItem
        {
            get
            {
                if (null == m2Sitem || null == m2Sitem.ItemFunction)
                    return string.Empty;
                return m2Sitem.ItemFunction.ConsumeItem;
            }
        }

        public int ConsumeCount
        {
            get
            {
                if (null == m2Sitem || null == m2Sitem.ItemFunction)
                    return 0;
                return m2Sitem.ItemFunction.ConsumeCount;
            }
        }

        public int UsingTime
        {
            get 
            {
                if (null == m2Sitem || null == m2Sitem.ItemFunction)
                    return 0;
                return m2Sitem.ItemFunction.UsingTime; 
            }
        }

        public string UsingShowWords
        {
            get 
            {
                if (null == m2Sitem || null == m2Sitem.ItemFunction)
                    return string.Empty;
                return m2Sitem.ItemFunction.UsingShowWords; 
            }
        }

        public int PetSkillId
        {
            get 
            {
                if (null == m2Sitem || null == m2Sitem.ItemPetSkillBook)
                    return 0;
                return m2Sitem.ItemPetSkillBook.SkillId; 
            }
        }

        public int PetSkillLevel
        {
            get 
            {
                if (null == m2Sitem || null == m2Sitem.ItemPetSkillBook)
                    return 0;
                return m2Sitem.ItemPetSkillBook.Level; 
            }
        }

        public int PetSkillCost
        {
            get 
            {
                if (null == m2Sitem || null == m2Sitem.ItemPetSkillBook)
                    return 0;
                return m2Sitem.ItemPetSkillBook.CostMoney; 
            }
        }

        public uint PetSkillType
        {
            get
            {
                if (null == m2Sitem || null == m2Sitem.ItemPetSkillBook)
                    return 0;
                return m2Sitem.ItemPetSkillBook.BookType; 
            }
        }

        public int PetDrug
        {
            get 
            {
                if (null == m2Sitem || null == m2Sitem.ItemPetDrug)
                    return 0;
                return m2Sitem.ItemPetDrug.AddDrug; 
            }
        }

        public string[] GetSelectableGift()
        {
            if (null == m2Sitem || null == m2Sitem.ItemClient)
                return null;
            return m2Sitem.ItemClient.SelectableGiftList;
        }

        public string GetStyleIdEx()
        {
            if (null == m2Sitem || null == m2Sitem.ItemClient)
                return string.Empty;
            return m2Sitem.ItemClient.StyleIdEx;
        }

        public uint GetDyaPart()
        {
            if (null == m2Sitem || null == m2Sitem.ItemClient)
                return 0;
            return m2Sitem.ItemClient.DyaPart;
        }

        /// <summary>
        /// Plain holder for one static effect; both fields start as empty strings so a default
        /// instance can be used without null checks.
        /// </summary>
        public class S_StaticFX
        {
            public string FXName;
            public string AttachPoint;
            public S_StaticFX()
            {
                this.FXName = string.Empty;
                this.AttachPoint = string.Empty;
            }
        };
    }

}
