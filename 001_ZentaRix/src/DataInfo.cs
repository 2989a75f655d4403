/// <summary>
/// One file of the resource file list: its kind, its path under the resource folder, its MD5 and
/// size, and whether it is still read from the package (a stream file) rather than from disk.
/// Saved as JSON with the list.
/// </summary>
public class DataInfo
{
    public DataListType mType;
    public string mDataPath;
    public string mDataMD5;
    public uint mSize;
    public bool mStreamFile;
}
