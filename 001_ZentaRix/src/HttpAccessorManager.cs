using UnityEngine;

/// <summary>
/// Starts HTTP requests; each runs on its own HttpAccessor and answers through the callback.
/// </summary>
public class HttpAccessorManager : T3GameClient.Singleton<HttpAccessorManager>
{
    /// <summary>
    /// The callback gets the response text, or an empty string on failure or timeout.
    /// </summary>
    public void StartRequestGet(string url, HttpAccessor.ResponseDelegate onResponse, int timeout, bool retry = false, WWWForm form = null)
    {
        CreateAccessor().StartRequest(url, onResponse, null, timeout, retry, form);
    }

    /// <summary>
    /// The callback gets the result code and the loader.
    /// </summary>
    public void StartRequestGetEx(string url, HttpAccessor.ResponseDelegateEx onResponse, int timeout, bool retry = false, WWWForm form = null)
    {
        CreateAccessor().StartRequest(url, null, onResponse, timeout, retry, form);
    }

    private HttpAccessor CreateAccessor()
    {
        GameObject go = new GameObject("HttpAccessor");
        Object.DontDestroyOnLoad(go);
        return go.AddComponent<HttpAccessor>();
    }
}
