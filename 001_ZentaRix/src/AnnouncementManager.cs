/*
 * Fetches the announcement text over HTTP, caches it, and announces its arrival through a client
 * event. GetAnnouncement returns the cached text and, while that text is empty, starts a request,
 * so the first call yields an empty string and the text arrives later with GEAnnounceResponse.
 */
using Common;
using T3GameClient;

public class AnnouncementManager : Singleton<AnnouncementManager>
{
    public string mAnnouncement = string.Empty;
    private const int timeout = 30000;
    public void StartRequestGet()
    {
        string url = Singleton<ServiceManager>.GetInstance().GetNewAnnouceURL();
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
        HttpAccessorManager.GetInstance().StartRequestGet(url
            , OnAnnouncementResponse, timeout);
    }

    private void OnAnnouncementResponse(string response)
    {
        // An empty response leaves the cache empty, so the next GetAnnouncement call requests
        // again.
        if (string.IsNullOrEmpty(response))
        {
            return;
        }
        mAnnouncement = PlatformManger.TranslatePlatformText(response);
        ClientEvent evt = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEAnnounceResponse);
        if (evt != null)
        {
            evt.AddParameter(mAnnouncement);
        }
    }

    public string GetAnnouncement()
    {
        if (string.IsNullOrEmpty(mAnnouncement))
        {
            StartRequestGet();
        }
        return mAnnouncement;
    }

    private void Clear()
    {
        mAnnouncement = string.Empty;
    }
}
