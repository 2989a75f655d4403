/*
 * Walks the accounts of a PBDevicePrivateInfo one at a time, asking a web API for each user name's
 * gateway and writing the answer into that account's last_gateway_id. Only one CSession exists; it
 * is reset for each account and holds the request, the index to ask next and a one-second
 * deadline. Update must be called every frame: it ends the whole run once the three-second overall
 * deadline passes, and moves on to the next account when the current session's deadline passes.
 * Each response or timeout chains to the next index, and at the end the updated data goes to
 * AccountPrefs.OnDownLoadPrivateData.
 */
using System;
using UnityEngine;
using ZentaRix;
using LitJson;
using T3GameClient;
using Object = UnityEngine.Object;

internal class CRoleStatOnGW : Singleton<CRoleStatOnGW>
{
    #region Class

    protected class CSession
    {
        #region Const Field

        private const float cTimeOut = 1.0f;

        #endregion

        #region Field

        public float mTimeOut = 0.0f;
        public PBPriAccount mRequestAccount = null;
        /// <summary>
        /// -1 means the session holds the last account, so finishing it ends the whole run.
        /// </summary>
        public int mNextIndex = -1;

        #endregion

        #region Method

        public bool IsTimeOut()
        {
            float curTime = Time.realtimeSinceStartup;
            if (curTime > mTimeOut)
            {
                return true;
            }
            return false;
        }

        public void Reset(PBPriAccount pbRequestAccount, int nNextIndex)
        {
            Clear();
            mRequestAccount = pbRequestAccount;
            mNextIndex = nNextIndex;
            // The deadline is measured on realtimeSinceStartup, so it keeps running while
            // Time.timeScale is zero.
            mTimeOut = Time.realtimeSinceStartup + cTimeOut;
        }

        public void Clear()
        {
            mTimeOut = 0.0f;
            mRequestAccount = null;
            mNextIndex = -1;
        }
        #endregion
    };

    #endregion

    #region Const Field

    private const float cFetchTime = 3.0f;
    #endregion

    #region Field
    private CSession mCurSession = null;
    private PBDevicePrivateInfo mPBData;
    private float mTimeOut = 0.0f;
    #endregion

    #region MonoBehaviour
    public void Update()
    {
        if (mCurSession == null)
        {
            return;
        }
        if (IsTimeOut())
        {
            OnFinished();
            return;
        }
        if (mCurSession.IsTimeOut())
        {
            OnCurrentSessionFinished(mCurSession);
            return;
        }
    }
    #endregion

    #region Method
    public int StartGetRoleStateOnGW(PBDevicePrivateInfo pbData)
    {
        mPBData = pbData;
        // The overall deadline is set before validation, so a null input returns -1 without
        // calling OnFinished.
        mTimeOut = Time.realtimeSinceStartup + cFetchTime;
        if (mPBData == null || mPBData.accounts == null)
        {
            return -1;
        }
        int Count = mPBData.accounts.Count;
        if (Count <= 0)
        {
            OnFinished();
            return -1;
        }
        int nRet = RequestData(0);
        if (nRet != 1)
        {
            OnFinished();
            return -1;
        }
        return 1;
    }

    private bool IsTimeOut()
    {
        float curTime = Time.realtimeSinceStartup;
        if (curTime > mTimeOut)
        {
            return true;
        }
        return false;
    }

    private int RequestData(int nAccountIndex)
    {
        if (mPBData == null || mPBData.accounts == null)
        {
            return -1;
        }
        if (nAccountIndex < 0 || nAccountIndex >= mPBData.accounts.Count)
        {
            return -1;
        }
        PBPriAccount pbRequestAccount = mPBData.accounts[nAccountIndex];
        if (pbRequestAccount == null)
        {
            return -1;
        }
        if (mCurSession == null)
        {
            mCurSession = new CSession();
        }
        // Example with three accounts: index 0 gets next index 1, and index 1 gets 2. Index 2
        // would get 3, which equals Count, so it becomes -1.
        int nNextIndex = nAccountIndex + 1;
        if (nNextIndex >= mPBData.accounts.Count)
        {
            nNextIndex = -1;
        }
        mCurSession.Reset(pbRequestAccount, nNextIndex);
        // The signature is the MD5 of game id, user name and a configured key, concatenated in
        // that order. The URL template takes the game id, the escaped user name and this hash.
        string strMD5 = string.Format("{0}{1}{2}",
            PlatformManger.instance.TrueGameId, pbRequestAccount.user_name, xyjClient.Setting.Md5KeyGetRoleStateOnGW);
        strMD5 = ClientCommon.MakeMD5(strMD5);
        string strRequestURL = PrivateCloudManager.GetInstance().GetFormat8864WebURL(PrivateCloudManager.T8864WebAPI.enGetGWByUserName);
        if (string.IsNullOrEmpty(strRequestURL))
        {
            return -1;
        }
        strRequestURL = string.Format(strRequestURL, PlatformManger.instance.TrueGameId, WWW.EscapeURL(pbRequestAccount.user_name), strMD5);
        Debug.Log(string.Format("Time:{0},RequestData Url:{1}", Common.ClientTime.GetSecondsSince1970().ToString(), strRequestURL));
        int nTimeOut = (xyjClient.Setting.NetConfig != null ? xyjClient.Setting.NetConfig.HttpCheckTimeout : 10000);
        // The handler compares the captured account and next index with the reused session. A late
        // reply for an account the session has moved past, or one arriving after OnFinished
        // cleared the session, is dropped.
        HttpAccessorManager.GetInstance().StartRequestGetEx(strRequestURL, new HttpAccessor.ResponseDelegateEx((code, wwwLoader) =>
        {
            if (mCurSession == null || mCurSession.mRequestAccount != pbRequestAccount || mCurSession.mNextIndex != nNextIndex)
            {
                return;
            }
            OnResponseData(code, wwwLoader);
        }), nTimeOut, false);
        return 1;
    }

    private void FillResultIntoCurrentSession(string strResult)
    {
        CDownloadGWData downloadData = null;
        try
        {
            downloadData = JsonMapper.ToObject<CDownloadGWData>(strResult);
        }
        catch (System.Exception e)
        {
            Common.DebugLog.LogException(e);
            return;
        }
        if (downloadData == null)
        {
            return;
        }
        if (downloadData.code != 1)
        {
            return;
        }
        if (downloadData.data == null || downloadData.data.Count <= 0)
        {
            return;
        }
        CDownloadGWData.CGWData gwData = downloadData.data[0];
        if (gwData == null)
        {
            return;
        }
        if (mCurSession == null || mCurSession.mRequestAccount == null)
        {
            return;
        }
        // The session's account is the same object held in mPBData.accounts, so this write is what
        // OnFinished passes on. Any reply not coded 1, or without data, leaves the old id.
        mCurSession.mRequestAccount.last_gateway_id = gwData.gateway_id;
    }

    private void OnResponseData(int code, WWW wwwLoader)
    {
        if (code == 1 && wwwLoader != null)
        {
            string strText = wwwLoader.text;
            Debug.Log(string.Format("Time:{0},OnResponseData text:{1}", Common.ClientTime.GetSecondsSince1970().ToString(), strText));
            FillResultIntoCurrentSession(strText);
        }
        else
        {
            Debug.Log(string.Format("Time:{0},OnResponseData Error Code:{1}", Common.ClientTime.GetSecondsSince1970().ToString(), code));
        }
        // Failed requests still advance the chain, so one bad account does not stop the rest.
        OnCurrentSessionFinished(mCurSession);
    }
    private void OnCurrentSessionFinished(CSession curSession)
    {
        if (curSession == null)
        {
            return;
        }
        if (curSession.mNextIndex == -1)
        {
            OnFinished();
            return;
        }
        RequestData(curSession.mNextIndex);
    }

    private void OnFinished()
    {
        // Clearing the session stops Update from driving further requests and makes pending
        // replies fail the guard in RequestData.
        mCurSession = null;
        AccountPrefs prefs = LoginManager.GetInstance().GetAccountPrefs();
        if (prefs != null)
        {
            prefs.OnDownLoadPrivateData(mPBData);
        }
    }
    #endregion

};
