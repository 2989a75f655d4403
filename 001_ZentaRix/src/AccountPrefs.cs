/*
 * Keeps the list of remembered AccountInfo entries, serialised with LitJson under one PlayerPrefs
 * key. Load reads that local copy and sets mLoaded, while the PBDevicePrivateInfo overload merges
 * cloud accounts into the list by user name and saves. GetPrivateData builds the upload record
 * from the list. OnDownLoadPrivateData is the entry point once downloaded data arrives: it merges
 * the data, then picks a default account and server. The current login lives in the separate
 * T3SS.USER and T3SS.PWD PlayerPrefs keys, which GetCurrentAccountInfo matches against the list.
 */
using System.Collections.Generic;
using ZentaRix;
using LitJson;
using T3GameClient;
using UnityEngine;
using System.Text;

public class AccountPrefs
{
    public const string PlayerPrefsAccountKey = "T3SS.Account";
    private List<AccountInfo> mAccountList = null;
    /// <summary>
    /// Gates UpdateAccountPrefs: until a Load succeeds, new credentials are not recorded, so a
    /// local list that was never read is not overwritten by Save.
    /// </summary>
    private bool mLoaded = false;
    //apply
    public bool Save()
    {
        // An empty string is written when there is no list or serialisation fails, so a later Load
        // sees no accounts rather than broken JSON.
        string strAccountPrefs = string.Empty;
        if (mAccountList != null)
        {
            try
            {
                strAccountPrefs = JsonMapper.ToJson(mAccountList);
            }
            catch (System.Exception e)
            {
                Common.DebugLog.LogException(e.Message);
                strAccountPrefs = string.Empty;
            }
        }
        if (strAccountPrefs == null)
        {
            strAccountPrefs = string.Empty;
        }
        PlayerPrefs.SetString(PlayerPrefsAccountKey, strAccountPrefs);
        PlayerPrefs.Save();
        return true;
    }

    public bool Loaded()
    {
        return mLoaded;
    }

    public bool Load()
    {
        string strAccountPrefs = PlayerPrefs.GetString(PlayerPrefsAccountKey);
        if (string.IsNullOrEmpty(strAccountPrefs))
        {
            mAccountList = null;
            mLoaded = true;
            return true;   //本地没有存储账号
        }
        else
        {
            try
            {
                mAccountList = JsonMapper.ToObject<List<AccountInfo>>(strAccountPrefs);
            }
            catch (System.Exception e)
            {
                Common.DebugLog.LogException(e.Message);
                mAccountList = null;
                // mLoaded stays false on a parse failure, so UpdateAccountPrefs keeps refusing
                // until a cloud Load runs.
                return false;
            }
        }
        mLoaded = true;
        return true;
    }

    public bool Load(PBDevicePrivateInfo pbCloudData)
    {
        if (pbCloudData == null)
        {
            return false;
        }
        // Merges rather than replaces. Entries already held from the local store are kept, a cloud
        // entry with the same user_name overwrites that entry's record, and unknown names are
        // appended.
        if (mAccountList == null)
        {
            mAccountList = new List<AccountInfo>();
        }
        if (pbCloudData.accounts == null)
        {
            return true;
        }
        int Count = pbCloudData.accounts.Count;
        for (int i = 0; i < Count; ++i)
        {
            PBPriAccount pbAccount = pbCloudData.accounts[i];
            if (pbAccount == null)
            {
                continue;
            }
            AccountInfo tmpAccount = GetAccountInfo(pbAccount.user_name);
            if (tmpAccount != null)
            {
                // Passing false marks the record non-local, so GetPwd returns user_pwd without DES
                // decryption.
                tmpAccount.LoadFromPB(pbAccount, false);
            }
            else
            {
                tmpAccount = new AccountInfo();
                tmpAccount.LoadFromPB(pbAccount, false);
                mAccountList.Add(tmpAccount);
            }
        }
        mLoaded = true;
        Save();
        return true;
    }

    public PBDevicePrivateInfo GetPrivateData()
    {
        PBDevicePrivateInfo PrivateData = new PBDevicePrivateInfo();
        PrivateData.device_unique_id = DeviceInfo.GetMacAddress();
        try
        {
            PrivateData.game_id = System.Convert.ToUInt32(PlatformManger.instance.TrueGameId);
        }
        catch (System.Exception ex)
        {
            Common.DebugLog.LogException(ex.Message.ToString());
        }
        // The accounts collection comes from the PBDevicePrivateInfo constructor; if it is null,
        // the record goes out with only the device and game ids.
        if (PrivateData.accounts == null)
        {
            return PrivateData;
        }
        int Count = (mAccountList == null ? 0 : mAccountList.Count);
        for (int i = 0; i < Count; ++i)
        {
            AccountInfo accountInfo = mAccountList[i];
            if (accountInfo == null || accountInfo.mPBAccount == null)
            {
                continue;
            }
            // The list's own PBPriAccount objects are added, so the upload and the list refer to
            // the same records.
            PrivateData.accounts.Add(accountInfo.mPBAccount);
        }
        return PrivateData;
    }

    public void OnDownLoadPrivateData(PBDevicePrivateInfo pbData)
    {
        if (pbData == null)
        {
            return;
        }
        // Order matters: the merge must finish before SetDefaultAccount reads index 0 and before
        // FlushMyServer reloads character data.
        Load(pbData);
        SetDefaultAccount(false);
        FlushMyServer();
    }

    public AccountInfo FlushCurrentAccount()
    {
        // Decrypts the stored password and feeds it back through UpdateAccountPrefs. That call
        // encrypts it again unless it is 32 characters long, and records the current login in the
        // list, adding it if absent.
        AccountInfo tmpAccount = GetCurrentAccountInfo();
        if (tmpAccount == null)
        {
            return null;
        }
        string account = tmpAccount.GetAccount();
        string pwd = tmpAccount.GetPwd();
        return UpdateAccountPrefs(account, pwd, true);
    }

    public AccountInfo UpdateAccountPrefs(string account, string pwd, bool isSave = true)
    {
        if (string.IsNullOrEmpty(account))
        {
            return null;
        }
        if (!mLoaded)
        {
            return null;
        }
        int Count = (mAccountList == null ? 0 : mAccountList.Count);
        for (int i = 0; i < Count; ++i)
        {
            AccountInfo tmpAccount = mAccountList[i];
            if (tmpAccount == null)
            {
                continue;
            }
            // Matching is exact on user name. The first match is updated in place and saved, so
            // any later duplicates in the list are left alone.
            if (tmpAccount.GetAccount() == account)
            {
                tmpAccount.UpdateInfo(account, pwd, isSave);
                Save();
                return tmpAccount;
            }
        }
        // New entries go to the end, so index 0 stays the oldest entry, which is the one
        // SetDefaultAccount picks.
        AccountInfo account1 = new AccountInfo();
        account1.UpdateInfo(account, pwd, true);
        if (mAccountList == null)
        {
            mAccountList = new List<AccountInfo>();
        }
        mAccountList.Add(account1);
        Save();
        return account1;
    }

    public int GetAccountCount()
    {
        if (mAccountList == null)
        {
            return 0;
        }
        return mAccountList.Count;
    }

    public AccountInfo GetAccountInfo(int nIndex)
    {
        if (mAccountList == null)
        {
            return null;
        }
        if (nIndex < 0 || nIndex >= mAccountList.Count)
        {
            return null;
        }
        return mAccountList[nIndex];
    }

    public AccountInfo GetAccountInfo(string strAccount)
    {
        if (mAccountList == null)
        {
            return null;
        }
        if (string.IsNullOrEmpty(strAccount))
        {
            return null;
        }
        for (int i = 0; i < mAccountList.Count; ++i)
        {
            AccountInfo tmpAccount = mAccountList[i];
            if (tmpAccount == null)
            {
                continue;
            }
            if (tmpAccount.GetAccount() != strAccount)
            {
                continue;
            }
            return tmpAccount;
        }
        return null;
    }

    public AccountInfo SetDefaultAccount(bool forceFill = false)
    {
        // A non-empty T3SS.USER means a login is already chosen; without forceFill the list is
        // left alone and null is returned.
        string account = PlayerPrefs.GetString("T3SS.USER");
        if (!string.IsNullOrEmpty(account) && !forceFill)
        {
            return null;
        }
        AccountInfo accountInfo = GetAccountInfo(0);
        if (accountInfo == null)
        {
            return null;
        }
        LoginManager loginMgr = LoginManager.GetInstance();
        loginMgr.FillAccountInfo(accountInfo, false);
        int gwID = (int)accountInfo.GetGWId();
        // A gateway id of 0 or less fills the account fields but leaves the server selection
        // untouched.
        if (gwID <= 0)
        {
            return accountInfo;
        }
        // While the login panel is showing, the change goes through a GEChangeSelectedServer event
        // carrying gwID. Otherwise ServiceManager's active server and the T3SS.SERVERID pref are
        // set directly.
        if (GameUIManager.instance.IsPanelVisible("login_panel") == true)
        {
			ClientEvent CE = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEChangeSelectedServer);
			if(null != CE)
			CE.AddParameter(gwID);
        }
        else
        {
			ServiceManager.GetInstance().ActiveServerID = gwID;
            PlayerPrefs.SetInt("T3SS.SERVERID", gwID);
        }
        return accountInfo;
    }

    public AccountInfo GetCurrentAccountInfo()
    {
        string currentAccount = PlayerPrefs.GetString("T3SS.USER");
        string encryptpwd = PlayerPrefs.GetString("T3SS.PWD");
        if (string.IsNullOrEmpty(currentAccount))
        {
            return null;
        }
        // Fallback record built from the prefs. LoadFromPB with true marks it local, so GetPwd
        // DES-decrypts T3SS.PWD. A list entry with the same name takes precedence over it.
        AccountInfo curAccountInfo = new AccountInfo();
        PBPriAccount tmpAccount = new PBPriAccount();
        tmpAccount.user_name = currentAccount;
        tmpAccount.user_pwd = encryptpwd;
        curAccountInfo.LoadFromPB(tmpAccount, true);
        if (mAccountList == null)
        {
            return curAccountInfo;
        }
        for (int i = 0; i < mAccountList.Count; ++i)
        {
            AccountInfo accountInfo = mAccountList[i];
            if (accountInfo == null)
            {
                continue;
            }
            if (accountInfo.GetAccount() == currentAccount)
            {
                return accountInfo;
            }
        }
        return curAccountInfo;
    }
    private void FlushMyServer()
    {
        ServiceManager.GetInstance().LoadCharsData();
        AccountInfo curAccount = GetCurrentAccountInfo();
        if (curAccount == null)
        {
            return;
        }
    }
}
