/*
 * Declares plain data holders for mount fashions and runes. They cover charge options, fashion
 * relation tables with their charge units, ways to obtain a fashion, ownership and expiry details,
 * rune slots with their properties, and the model shown for a fashion slot. None has behaviour
 * beyond field defaults and one constructor.
 */
using System.Collections.Generic;
using ZentaRix;
using Common;
using System;

namespace T3GameClient
{
    /// <summary>
    /// 坐骑切换消耗
    /// </summary>
    public class MountFashionCost
    {
        public MountFashionChargeType m_nChargeType;
        public MountFashionChargeMoneyType m_nChangeMoneyType;
        public Int32 m_nFashionIndex;
        public Int32 m_nCostMoney;
    }
    
    /// <summary>
    /// 坐骑时装数据表
    /// </summary>
    public class MountRelation
    {
        public string m_classUpTableName;
        public Int32 m_SlotID;
        /// <summary>
        /// Starts empty, so callers can add charge units without creating the list.
        /// </summary>
        public List<MountFashionCost> m_ChargeUnits = new List<MountFashionCost>();
    }

    /// <summary>
    /// 坐骑时装获取方式
    /// </summary>
    public class MountFashionPath
    {
        public Int32 m_FashionSlotId;
        public string m_GetPath;
        public string m_GetCondition;
        public Int32 m_FuncId;
    }

    /// <summary>
    /// 宝石
    /// </summary>
    /// 
    public class RuneUnit
    {
        /// <summary>
        /// Defaults to enInvCount until a bag is assigned.
        /// </summary>
        public INVENTORY.TInventory m_BagType = INVENTORY.TInventory.enInvCount;
        public Int32 m_SlotIndex;
        public BellaZo.ItemSheet m_Sheet;
        public Int32 m_ChipNum;
        public ItemAdditonalProperty m_RuneMainPros = new ItemAdditonalProperty();
        public ItemAdditonalProperty m_RuneAddPros = new ItemAdditonalProperty();
        public float m_RuneExp;
        /// <summary>
        /// These two temporary property sets start as null, unlike the main and additional sets
        /// above, which are created with the unit.
        /// </summary>
        public ItemAdditonalProperty m_RuneTmpMainPros;
        public ItemAdditonalProperty m_RuneTmpAddPros;
    }

    public class MountFashionTimeUnit
    {
        public bool m_bOwnForever;
        public UInt32 m_ExpirationTime;
        public bool m_bCanUse;
        /// <summary>
        /// Sets all three fields at once; because a constructor is declared, there is no
        /// parameterless one, so every instance must supply these values.
        /// </summary>
        public MountFashionTimeUnit(bool bOwnForever, UInt32 expiration, bool canUse)
        {
            this.m_bOwnForever = bOwnForever;
            this.m_ExpirationTime = expiration;
            this.m_bCanUse = canUse;
        }
    }

    /// <summary>
    /// 宝石属性
    /// </summary>
    public class RuneProperty
    {
        public string m_PropertyName;
        public Int32 m_PropertyValue;
    }

    /// <summary>
    /// 坐骑时装模型
    /// </summary>
    public class MountFashionShow
    {
        public BellaZo.DfnMountShow m_MountShow;
        public Int32 m_FashionSlotIndex;//显示对应的坐骑类型，判断当前是否装备的坐骑类型
    }
}
