/*
 * Holds a public, initially empty list of entries, each pairing a TClientPanelId with a panel
 * name.
 */
using System.Collections.Generic;
using ZenraLix;

public class PanelListSheet : BellaZo.EntitySheet
{
    public struct SSheetPanelID
    {
        public TClientPanelId id;
        public string panelName;
    };
    public List<SSheetPanelID> mPanelList = new List<SSheetPanelID>();

}
