/*
 * Plain data holder for a sift entry: ID, name, start and end values.
 */
using UnityEngine;

public class EquipAtlasSiftItem
{
    public int m_ID;
    public int m_Start;
    public int m_End;
    public string m_Name;

    public EquipAtlasSiftItem()
    {
    }
}
