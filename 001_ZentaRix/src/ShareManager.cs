/*
 * A Unity component, created once and kept across scene loads, that forwards share requests to an
 * Android Java object. Each share method first calls InitSDK, which builds that object only once
 * per Init cycle. InitSDK passes the GameObject's name and the WXAppId setting. The share type
 * then travels as its decimal number in string form, followed by the content arguments. The two
 * callback methods do nothing.
 */
using System;
using UnityEngine;

public class ShareManager : MonoBehaviour
{
    public enum ShareType : int
    {
        ToFriend  = 0,
        ToMyZone = 1
    }
    static ShareManager singleton_instance = null;

    private bool m_Inited = false;
    private AndroidJavaObject mJavaShareWX;
    /// <summary>
    /// 获得ShareMangaer实例
    /// </summary>
    public static ShareManager GetInstance()
    {
        // Builds a GameObject named "ShareManager" on first use and marks it DontDestroyOnLoad, so
        // later calls return the same component.
        if (singleton_instance == null)
        {
            GameObject obj = new GameObject("ShareManager");
            GameObject.DontDestroyOnLoad(obj);
            singleton_instance = obj.AddComponent<ShareManager>();
        }
        return singleton_instance;
    }

    public void Init()
    {
        // Clearing the flag makes the next share call construct a new Java object.
        m_Inited = false;
    }

    public void Clear()
    {
    }

    private void InitSDK()
    {
        if (m_Inited)
        {
            return;
        }
        m_Inited = true;
        // Runs only through AndroidJavaObject, so it needs the Android player and a Java class of
        // this name.
        mJavaShareWX = new AndroidJavaObject("com.cm.update.ShareWX", new object[] { gameObject.name, xyjClient.mADIDConfg.WXAppId });
    }

    public void ShareText(ShareManager.ShareType type, string content)
    {
        InitSDK();
        // ToFriend becomes "0" and ToMyZone becomes "1".
        string stype = string.Format("{0}", (int)type);
        if (mJavaShareWX != null)
        {
            mJavaShareWX.Call("shareText", new object[] { stype, content });
        }
    }

    public void ShareImage(ShareManager.ShareType type, string imgPath)
    {
        InitSDK();
        string stype = string.Format("{0}", (int)type);
        if (mJavaShareWX != null)
        {
            mJavaShareWX.Call("shareImage", new object[] { stype, imgPath });
        }
    }

    /// <summary>
    /// 分享网络图片
    /// </summary>
    /// <param name="type"></param>
    /// <param name="imgUrl"></param>
    public void ShareNetImage(ShareManager.ShareType type, string imgUrl)
    {
        InitSDK();
        string stype = string.Format("{0}", (int)type);
        if (mJavaShareWX != null)
        {
            mJavaShareWX.Call("shareNetImage", new object[] { stype, imgUrl });
        }
    }

    public void ShareLink(ShareManager.ShareType type, string title, string desc, string imgUrl, string linkUrl)
    {
        InitSDK();
        string stype = string.Format("{0}", (int)type);
        if (mJavaShareWX != null)
        {
            mJavaShareWX.Call("shareLink", new object[] { stype, title, desc, imgUrl, linkUrl });
        }
    }

    #region callback
    private void onShareWXFinish(String p)
    {
    }

    private void onGetandSaveCurrentImage(String fileName)
    {
    }
    #endregion
}
