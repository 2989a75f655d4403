/// <summary>
/// Advertising tracking of the platform; told once the client has started (ClientActived).
/// </summary>
public class AdvertManger
{
    private static AdvertManger mInstance = null;
    private bool mActived = false;

    public static AdvertManger instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new AdvertManger();
            }
            return mInstance;
        }
    }

    public void ClientActived()
    {
        mActived = true;
    }
}
