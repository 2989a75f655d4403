/*
 * Holds the selected character inventory location and pop-up list item class.
 */
using UnityEngine;
using Common;
using T3GameClient;

public class EquipBaptizeData
{
    //人物带栏位
    public INVENTORY.TInvLocation m_CurrLoc;
    //弹窗选择栏位
    public TItemClass m_PopListSelect = TItemClass.UnKnown;
}
