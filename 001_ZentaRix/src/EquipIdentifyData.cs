/*
 * Holds the selected inventory location and chosen item class for identification.
 */
using UnityEngine;


// 装备鉴定数据结构
public class EquipIdentifyData
{
    public INVENTORY.TInvLocation m_CurrLoc = null;
    public Common.TItemClass m_PopListSelect = Common.TItemClass.UnKnown;
}
