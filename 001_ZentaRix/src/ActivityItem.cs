/*
 * A value pair made of an activity sheet name and an m_IsRefresTime flag.
 */
using UnityEngine;

public struct ActivityItem
{
    public string m_ActSheetName;
    public bool m_IsRefresTime;
}
