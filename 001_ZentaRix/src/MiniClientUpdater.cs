using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The update step of the mini client (the small install that fetches the rest later). Holds
/// only what UpdateControllerEx calls; it runs only when MiniClientControl.bMiniClient is set.
/// </summary>
public class MiniClientUpdater
{
    private static MiniClientUpdater mInstance = null;

    public bool updateSucceed = false;

    public static MiniClientUpdater instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new MiniClientUpdater();
            }
            return mInstance;
        }
    }

    public IEnumerator LoadConf()
    {
        yield break;
    }

    public void CheckUpdateRes(ref List<DataInfo> downData)
    {
    }

    public void ParseDownLoadAndRemoveData()
    {
    }
}
