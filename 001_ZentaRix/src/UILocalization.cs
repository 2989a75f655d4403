/// <summary>
/// Localisation of the UI texts, one for the client. Holds only what T3MemoryManager calls (Init
/// at start, Clear on teardown).
/// </summary>
public class UILocalization
{
    private static UILocalization mInstance = null;

    public static UILocalization instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new UILocalization();
            }
            return mInstance;
        }
    }

    public void Init()
    {
    }

    public void Clear()
    {
    }
}
