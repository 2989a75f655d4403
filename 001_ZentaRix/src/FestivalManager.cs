using System.Collections.Generic;
using BellaZo;
using Common;
using ZenraLix;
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
    /// USER:FEST_RECEIVED: the festivals now running, as a count then that many festival sheet
    /// ids, in tab order. Replaces the list and raises GEFestivalChange with the number of
    /// festivals (0: none runs).
    /// </summary>
    public void OnFestActivityReceived(ref BitMemStream impulse)
    {
        mFestList.Clear();
        uint count = 0;
        impulse.Serial(ref count);
        for (uint i = 0; i < count; ++i)
        {
            uint sheetId = 0;
            impulse.Serial(ref sheetId);
            FestActivitySheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByID(sheetId) as FestActivitySheet;
            if (sheet != null)
            {
                mFestList.Add(sheet);
            }
        }

        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFestivalChange, (uint)mFestList.Count);
    }

    /// <summary>
    /// Tab names of the festivals.
    /// </summary>
    public List<string> GetNameList()
    {
        return GetTextList(sheet => sheet.NameTab);
    }

    public List<string> GetLNameList()
    {
        return GetTextList(sheet => sheet.LongName);
    }

    public List<string> GetDesContentList()
    {
        return GetTextList(sheet => sheet.DescContent);
    }

    private List<string> GetTextList(System.Func<FestActivitySheet, string> text)
    {
        List<string> list = new List<string>();
        for (int i = 0; i < mFestList.Count; i++)
        {
            list.Add(mFestList[i] == null ? string.Empty : text(mFestList[i]));
        }
        return list;
    }
}
