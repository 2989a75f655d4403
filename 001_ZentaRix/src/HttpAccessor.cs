using System.Collections;
using UnityEngine;

/// <summary>
/// One HTTP request, run as a coroutine on its own hidden GameObject, which it destroys when the
/// answer (or the timeout) has been handed to the callback.
/// </summary>
public class HttpAccessor : MonoBehaviour
{
    public enum ResponseCode
    {
        HTTP_RESPONSE_SUCCESSED = 0,
        HTTP_RESPONSE_ERROR = 1,
        HTTP_RESPONSE_TIMEOUT = 2,
    }

    /// <summary>
    /// The response text; empty when the request failed or timed out.
    /// </summary>
    public delegate void ResponseDelegate(string response);

    /// <summary>
    /// The result code (ResponseCode) and the loader, whose bytes hold the answer on success.
    /// </summary>
    public delegate void ResponseDelegateEx(int code, WWW wwwLoader);

    private string mUrl;
    private WWWForm mForm;
    private int mTimeout;
    private bool mRetry;
    private ResponseDelegate mOnResponse;
    private ResponseDelegateEx mOnResponseEx;

    /// <summary>
    /// timeout is in milliseconds. With a form the request is a POST of its fields. With retry a
    /// failed or timed-out request is made once more before the callback hears of the failure.
    /// </summary>
    public void StartRequest(string url, ResponseDelegate onResponse, ResponseDelegateEx onResponseEx, int timeout, bool retry, WWWForm form)
    {
        mUrl = url;
        mOnResponse = onResponse;
        mOnResponseEx = onResponseEx;
        mTimeout = timeout;
        mRetry = retry;
        mForm = form;
        StartCoroutine(Request());
    }

    private IEnumerator Request()
    {
        WWW www = null;
        ResponseCode code = ResponseCode.HTTP_RESPONSE_ERROR;
        int tries = mRetry ? 2 : 1;
        for (int i = 0; i < tries && code != ResponseCode.HTTP_RESPONSE_SUCCESSED; i++)
        {
            www = mForm != null ? new WWW(mUrl, mForm) : new WWW(mUrl);
            float deadline = Time.realtimeSinceStartup + mTimeout / 1000f;
            while (!www.isDone && Time.realtimeSinceStartup < deadline)
            {
                yield return null;
            }
            if (!www.isDone)
            {
                code = ResponseCode.HTTP_RESPONSE_TIMEOUT;
            }
            else if (!string.IsNullOrEmpty(www.error))
            {
                Debug.LogWarning("HttpAccessor: " + mUrl + " " + www.error);
                code = ResponseCode.HTTP_RESPONSE_ERROR;
            }
            else
            {
                code = ResponseCode.HTTP_RESPONSE_SUCCESSED;
            }
        }

        if (mOnResponse != null)
        {
            mOnResponse(code == ResponseCode.HTTP_RESPONSE_SUCCESSED ? www.text : string.Empty);
        }
        if (mOnResponseEx != null)
        {
            mOnResponseEx((int)code, www);
        }
        Destroy(gameObject);
    }
}
