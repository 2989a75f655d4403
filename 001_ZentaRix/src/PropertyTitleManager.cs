/*
 * Holds the state that the title panel and its list rows share: the sorted per-category sheet
 * lists, the category shown and the selected row.
 */
using System.Collections.Generic;
using DataSheet = BellaZo.TitleSheet;

class PropertyTitleManager : T3GameClient.Singleton<PropertyTitleManager>
{
    /// <summary>
    /// Indexed by the category value cast to int, and each entry is that category's sheet list.
    /// </summary>
    private List<DataSheet>[] m_TypeSheetsMap;
    private EPropertyTitleType m_EPropertyTitleType = EPropertyTitleType.EPropertyTitleType_CZ;
    /// <summary>
    /// Row position within the current category's list, starting at 0 for the first row.
    /// </summary>
    private int m_CurIndex = 0;

    public EPropertyTitleType EPropertyTitleType
    {
        get
        {
            return m_EPropertyTitleType;
        }
        set
        {
            // Setting the same category again keeps CurIndex, so clicking the open tab keeps the
            // selection.
            if (m_EPropertyTitleType != value)
            {
                m_EPropertyTitleType = value;
                // Another category's list starts from its first row.
                m_CurIndex = 0;
            }
        }
    }

    public List<DataSheet>[] TypeSheetsMap
    {
        get
        {
            return m_TypeSheetsMap;
        }
        set
        {
            m_TypeSheetsMap = value;
        }
    }

    public int CurIndex
    {
        get
        {
            return m_CurIndex;
        }
        set
        {
            if(m_CurIndex != value)
            {
                m_CurIndex = value;
            }
        }
    }
}
