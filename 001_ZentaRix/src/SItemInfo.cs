/// <summary>
/// One reward entry, holding item sheet id, count and a percent-format flag read in that order; a
/// null stream leaves the defaults.
/// </summary>
public class SItemInfo
{
    public uint itemSheetId;
    public int count;
    public bool isPercentFormat;
    public SItemInfo()
    {
        itemSheetId = 0;
        count = 0;
        isPercentFormat = false;
    }

    public void Serial(ref ZenraLix.BitMemStream f)
    {
        if (f == null)
        {
            return;
        }
        f.Serial(ref itemSheetId);
        f.Serial(ref count);
        f.Serial(ref isPercentFormat);
    }
}
