/*
 * Offers helpers over lists of title sheets that use TitleManager's per-title state: one tells
 * whether any title in a list is in use, and the others reorder lists in place so that titles with
 * state info come first. The array overload applies the list overload to each non-null list. Both
 * public fields hold UI state that these methods do not read.
 */
using System.Collections.Generic;
using Common;
using T3GameClient;
using UnityEngine;
using BellaZo;
using ZentaRix;

public class PropertyOperateManager : Singleton<PropertyOperateManager>
{
    public ExUITab m_CurrTitleTab;
    public PropertyOperateType m_PropertyOperateType = PropertyOperateType.POT_Attribute;
    /// <summary>
    /// Returns false for a null list; null entries and titles without state info are skipped, and
    /// the first title marked in use returns true at once.
    /// </summary>
    public bool IsHaveTitleUse(List<TitleSheet> titleSheetList)
    {
        if (titleSheetList == null)
        {
            return false;
        }

        bool retbool = false;
        TitleStateInfo titleStateInfo = null;
        for (int i = 0; i < titleSheetList.Count; ++i )
        {
            if (titleSheetList[i] == null)
            {
                continue;
            }

            titleStateInfo = Singleton<TitleManager>.GetInstance().GetTitleStateInfoBySheetId(titleSheetList[i].sheetID.ID);
            if (titleStateInfo == null)
            {
                continue;
            }

            if (titleStateInfo.mIsUse == true)
            {
                retbool = true;
                return retbool;
            }
        }

        return retbool;
    }

    /// <summary>
    /// Builds a new array of the same length; null slots stay null, and every other list is
    /// reordered in place, so the caller's lists change too.
    /// </summary>
    public List<TitleSheet>[] GetSortedSheetList(List<TitleSheet>[] sheetsMap)
    {
        if (sheetsMap == null)
        {
            return null;
        }

        List<TitleSheet>[] retListArr = new List<TitleSheet>[sheetsMap.Length];
        List<TitleSheet> titleList = null;
        for (int i = 0; i < sheetsMap.Length; ++i)
        {
            if (sheetsMap[i] == null)
            {
                continue;
            }

            titleList = sheetsMap[i];
            titleList = GetSortedSheetList(titleList);
            retListArr[i] = titleList;
        }

        return retListArr;
    }

    /// <summary>
    /// Reorders the given list in place and returns that same list: null entries are removed,
    /// titles with state info move to the front in their original relative order, and titles
    /// without state keep their order after them.
    /// </summary>
    public List<TitleSheet> GetSortedSheetList(List<TitleSheet> titleList)
    {
        if (titleList == null)
        {
            return null;
        }

        List<TitleSheet> sheetSortedList = new List<TitleSheet>();
        TitleStateInfo titleStateInfo = null;
        // Walking backwards keeps RemoveAt from shifting entries not yet visited, and collects
        // titles with state in reverse order.
        for (int i = titleList.Count - 1; i >= 0; --i )
        {
            if (titleList[i] == null)
            {
                titleList.RemoveAt(i);
                continue;
            }

            titleStateInfo = Singleton<TitleManager>.GetInstance().GetTitleStateInfoBySheetId(titleList[i].sheetID.ID);
            
            if (titleStateInfo == null)
            {
                continue;
            }

            sheetSortedList.Add(titleList[i]);
            titleList.RemoveAt(i);
        }

        for (int i = 0; i < sheetSortedList.Count; ++i )
        {
            if (sheetSortedList[i] == null)
            {
                continue;
            }

            // Inserting each collected title at index 0 undoes the reversal; for [A, B, C] with
            // state on A and C, the first loop collects [C, A] and leaves [B], then the inserts
            // give [C, B] and finally [A, C, B].
            titleList.Insert(0, sheetSortedList[i]);
        }

        sheetSortedList.Clear();
        return titleList;
    }
}
