/*
 * Holds one saved login: a PBPriAccount plus flags for whether its password is kept DES-encrypted
 * on this device (mLocalAccount) and whether it should be saved. UpdateInfo uses IsMd5Pwd to
 * decide whether an incoming password is encrypted with DES.EncryptDES or stored as it is, and
 * GetPwd reverses that only for local accounts. LoadFromPB takes a protobuf record as it is, then
 * repairs its gateway id against ServiceManager's server table.
 */
using ZentaRix;
using LitJson;
using T3GameClient;
using UnityEngine;

public class AccountInfo
{
    public PBPriAccount mPBAccount = null;
    public bool mLocalAccount = true;
    public bool mIsSave = true;
    public bool UpdateInfo(string account, string pwd, bool isSave = true)
    {
        mPBAccount = new PBPriAccount();
        // Any non-empty 32-character string counts as an MD5 hash, so a typed password that
        // happens to be 32 characters long is stored unencrypted and marks the account non-local.
        mLocalAccount = !IsMd5Pwd(pwd);
        mPBAccount.user_name = account;
        if (mLocalAccount)
        {
            mPBAccount.user_pwd = DES.EncryptDES(pwd);
        }
        else
        {
            mPBAccount.user_pwd = pwd;
        }
        mIsSave = isSave;
        return true;
    }

    public void LoadFromPB(PBPriAccount pbData, bool bLocal = true)
    {
        if (pbData == null)
        {
            Clear();
            return;
        }
        mPBAccount = pbData;
        mLocalAccount = bLocal;
        //fix any error Type data
        FixGWId();
    }

    /// <summary>
    /// When last_gateway_id matches no gateway but does match a server id, it is rewritten to that
    /// server's GatewayId. For example, a stored 5 with no gateway 5, where server 5 has GatewayId
    /// 1005, becomes 1005. In every other case the id is left unchanged.
    /// </summary>
    private void FixGWId()
    {
        if (mPBAccount == null)
        {
            return;
        }
        uint nLastGWId = mPBAccount.last_gateway_id;
        ServerInfo serverInfoByGWID = ServiceManager.GetInstance().GetServerInfoByGWID((int)nLastGWId);
        if (serverInfoByGWID != null)
        {
            return;
        }
        ServerInfo serverInfoByID = ServiceManager.GetInstance().GetServerInfoByID((int)nLastGWId);
        if (serverInfoByID == null)
        {
            return;
        }
        mPBAccount.last_gateway_id = (uint)serverInfoByID.GatewayId;
    }

    public void Clear()
    {
        mPBAccount = null;
        mLocalAccount = true;
    }

    public string GetAccount()
    {
        if (mPBAccount == null)
        {
            return string.Empty;
        }
        return mPBAccount.user_name;
    }
    //isSave
    public bool GetIsSave()
    {
        return mIsSave;
    }

    //encrypt pwd
    public string GetEncryptPwd()
    {
        if (mPBAccount == null)
        {
            return string.Empty;
        }
        string strPwd = mPBAccount.user_pwd;
        return strPwd;
    }

    public string GetPwd()
    {
        if (mPBAccount == null)
        {
            return string.Empty;
        }
        string strPwd = mPBAccount.user_pwd;
        // Only local accounts hold DES ciphertext; non-local ones already hold the hash and are
        // returned unchanged.
        if (mLocalAccount)
        {
            strPwd = DES.DecryptDES(mPBAccount.user_pwd);
        }
        return strPwd;
    }

    public static bool IsMd5Pwd(string pwd)
    {
        if (string.IsNullOrEmpty(pwd))
        {
            return false;
        }
        if (pwd.Length != 32)
        {
            return false;
        }
        return true;
    }

    public bool IsLocal()
    {
        return mLocalAccount;
    }

    public uint GetGWId()
    {
        if (mPBAccount == null)
        {
            return 0;
        }
        return mPBAccount.last_gateway_id;
    }
};
