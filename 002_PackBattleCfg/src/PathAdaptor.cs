/// <summary>
/// Lazily fetches the persistent data path from PluginTool once, then returns the cached value.
/// </summary>
public class PathAdaptor
{
    protected static string mPersistentDataPath = string.Empty;

    public static string GetPersistentDataPath()
    {
        // A null or empty result is not kept, so the next call asks the plugin again.
        if (string.IsNullOrEmpty(mPersistentDataPath))
        {
            mPersistentDataPath = PluginTool.instance.GetAndroidResPath();
        }
        return mPersistentDataPath;
    }

}
