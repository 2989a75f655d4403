/*
 * Holds one property comparison: its compare type, value and property id.
 */
using Common;
using T3GameClient;
using UnityEngine;

public class EquipProCompare
{
    public EquipProCompareType m_Type;
    public int m_Value;
    public int m_PropId;
}
