/// <summary>
/// Advertising tracking of the platform; told once the client has started (ClientActived). No
/// platform tracker is part of the tree, so nothing is told or kept.
/// </summary>
public class AdvertManger
{
    private static AdvertManger mInstance = null;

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
    }
}
