using System.Collections.Generic;
using BellaZo;
using T3GameClient;

/// <summary>
/// Festival activities (names and descriptions of the current festivals): mFestList holds the
/// festival sheets in the order the panel shows them as tabs; the name, long name and description
/// lists follow that order.
/// </summary>
public class FestivalManager : Singleton<FestivalManager>
{
    public List<FestActivitySheet> mFestList = new List<FestActivitySheet>();

    public void Init()
    {
        mFestList.Clear();
    }

    /// <summary>
    /// Tab names of the festivals.
    /// </summary>
    public List<string> GetNameList()
    {
        List<string> list = new List<string>();
        for (int i = 0; i < mFestList.Count; i++)
        {
            list.Add(mFestList[i] == null ? string.Empty : mFestList[i].NameTab);
        }
        return list;
    }

    public List<string> GetLNameList()
    {
        List<string> list = new List<string>();
        for (int i = 0; i < mFestList.Count; i++)
        {
            list.Add(mFestList[i] == null ? string.Empty : mFestList[i].LongName);
        }
        return list;
    }

    public List<string> GetDesContentList()
    {
        List<string> list = new List<string>();
        for (int i = 0; i < mFestList.Count; i++)
        {
            list.Add(mFestList[i] == null ? string.Empty : mFestList[i].DescContent);
        }
        return list;
    }
}
