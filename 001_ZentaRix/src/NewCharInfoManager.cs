/*
 * Keeps the current player's portrait file ID and drives the portrait upload and delete flow
 * between the UI, the server and the native SDK. A file ID has the form base-version: an odd
 * version means a custom image is present and an even one means none. When no ID is cached, a
 * default with version 0 is built from the game, gateway and role IDs. Each operation first sends
 * an is-in-checking request; on success the result handler starts an SDK upload under the next odd
 * version or deletes the current image. The SDK completion handlers then store the new ID and send
 * a change-portrait request, whose result raises a refresh event and shows a message.
 */
using System;
using T3GameClient;
using UnityEngine;
using Common;
using EChangePortraitResult = Common.GameErrorCode;
using EIsInCheckResult = Common.GameErrorCode;

/// <summary>
/// 角色形象管理,处理某些逻辑
/// </summary>
public class NewCharInfoManager : T3GameClient.Singleton<NewCharInfoManager>
{
    /// <summary>
    /// Cached file ID; null or empty makes GetSelfFileID rebuild the default version-0 ID, so
    /// clear() amounts to resetting to no image.
    /// </summary>
    private string mCurPortrait = null;                                    

    private string mImgPath = Application.persistentDataPath + "/ImageCache/";
    public NewCharInfoManager()
    {
    }

    public void SaveData(string portrait)
    {
        mCurPortrait = portrait;
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushPortraitInfo);
    }
  
    public void clear()
    {
        mCurPortrait = string.Empty;
    }

    /// <summary>
    /// Returns true only for an ID with exactly one '-' whose suffix parses to an odd integer:
    /// 'x-3' gives true, while 'x-0', 'x-4' and 'a-b-1' give false. A non-numeric suffix is logged
    /// and gives false.
    /// </summary>
    public bool checkImgExist(string portrait)
    {
        if (string.IsNullOrEmpty(portrait))
        {
            return false;
        }

        string[] splitStrs = portrait.Split(new char[] { '-' });
        if (splitStrs == null || splitStrs.Length != 2)
        {
            return false;
        }

        try                                                                         
        {
            int version = int.Parse(splitStrs[1]);
            if (version % 2 == 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
        catch (Exception e) 
        {
            Debug.LogError("func:checkImgExist exception:"+e.ToString());
            return false;
        }

    }

    /// <summary>
    /// 修改图片版本时调用
    /// </summary>
    public string updateImgVersion(int dealt, bool bRealy)
    {
        string fId = NewCharInfoManager.GetInstance().GetSelfFileID();
        if (string.IsNullOrEmpty(fId))
        {
            return fId;
        }

        string[] splitStrs = fId.Split(new char[] { '-' });
        if (splitStrs == null || splitStrs.Length != 2)
        {
            return fId;
        }

        try                                                                     
        {
            int version = int.Parse(splitStrs[1]);
            // Uploads pass dealt 2 and the result is forced odd: 0+2=2 becomes 3, and 3+2=5 stays
            // 5. Deletes pass -1 with no forcing, so 3 becomes 2, an even version meaning no
            // image.
            int result = (version + dealt);
            if (dealt > 0)
            {
                result = result | 1;
            }

            fId = string.Format("{0}-{1}", splitStrs[0], result);
            // With bRealy false the new ID is only computed and returned; for uploads the final ID
            // is stored later by SelectPhotoFinish.
            if (bRealy == true)
            {
                mCurPortrait = fId;
            }
            return fId;
        }
        catch (Exception e)
        {
            // Any parse failure, including overflow, returns the ID unchanged and stores nothing.
            Debug.LogError("func:checkImgExist exception:"+e.ToString());
            return fId;
        }
    }

    public string GetSelfFileID()
    {
        string fileID = string.Empty;
        
        if (!string.IsNullOrEmpty(mCurPortrait))
        {
            fileID = mCurPortrait;         
        }
        else
        {
            CharSummary selectChar = GameClient.GetInstance().GetSelectChar();
            if (selectChar == null)
            {
                return string.Empty;

            }

            string gameID = xyjClient.mADIDConfg.GameID.ToString();
            string serverID = ServiceManager.Instance.ActiveGatewayID.ToString();
            string roleID = selectChar.RoleID.ToString();
            // With role 42 on gateway 7 this yields fileId_<game>_7_42-0, whose even version 0
            // reads as no image.
            fileID = string.Format("fileId_{0}_{1}_{2}-0", gameID, serverID, roleID);
        }
        return fileID;
    }

    public void SelectPhotoFinish(string imageUrl)
    {
        if (string.IsNullOrEmpty(imageUrl))
        {
            MessageCodeMgr.Instance.ShowMessage("CUSTOM_IMAGE_UPLOAD_FAILED");
            return;
        }

        string[] splitStrs = imageUrl.Split(new char[]{'/'});
        if (splitStrs == null || splitStrs.Length < 1)
        {
           return;
        }

        // Must run before mCurPortrait changes, since GetSelfFileID still yields the old ID here
        // and that ID's cached image is the one removed.
        WWWPortraitLoader.DeleteImageFromLocal(GetSelfFileID());
        // The new file ID is the URL's last '/'-separated segment, for example a/b/x-3 gives x-3.
        mCurPortrait = splitStrs[splitStrs.Length - 1];
        LorvoNor.MsgEntity.sendChangePortraitRequest(mCurPortrait, true);
    }                                                          

    public void ChangeHeadResultCode(int retCode)
    {
        // The message follows the stored ID after the change: an odd version reports a successful
        // upload and an even one a successful delete. Other codes show nothing.
        if (retCode == (int)EChangePortraitResult.RET_SUCESS)
        {
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushPortraitInfo);
            string fID = NewCharInfoManager.GetInstance().GetSelfFileID();
            if (NewCharInfoManager.GetInstance().checkImgExist(fID))
            {
                MessageCodeMgr.Instance.ShowMessage("CUSTOM_IMAGE_UPLOAD_SUCCESS");
            }
            else
            {
                MessageCodeMgr.Instance.ShowMessage("CUSTOM_IMAGE_DELETE_SUCCESS");
            }
        }
    }

    public void DeletePhotoFinish(string msg)
    {
        if (string.IsNullOrEmpty(msg) || msg.Equals("fail"))
        {
            MessageCodeMgr.Instance.ShowMessage("CUSTOM_IMAGE_DELETE_FAILED");
            return;
        }
        
        // Only the exact strings "success" and "fail" are handled; any other non-empty msg does
        // nothing.
        if (msg.Equals("success"))
        {
            WWWPortraitLoader.DeleteImageFromLocal(GetSelfFileID());
            // The lowered, now even version is stored before the request is sent, so later checks
            // already see no image.
            string delFileId = updateImgVersion(-1, true);
            LorvoNor.MsgEntity.sendChangePortraitRequest(delFileId, false);
        }
    }

    public void PortraitIsinChecking(TPortraitOperate operate)
    {
        LorvoNor.MsgEntity.sendPortraitIsInCheckingRequest((int)operate);
    }

    public void PortraitIsInCheckingResult(int retCode, int operateType)
    {
        if (retCode == (int)EIsInCheckResult.RET_SUCESS)
        {
            switch ((TPortraitOperate)operateType)
            {
                case TPortraitOperate.enUploadFromCamera:
                    // The upload ID is the next odd version but is not stored yet; camera and
                    // photo differ only in the SDK call's first argument.
                    string uploadCameraFId = updateImgVersion(2, false);
                    PluginUtilManager.instance.SDKStartUploadHeadImage(true, uploadCameraFId);                  
                    break;
                case TPortraitOperate.enUploadFromPhoto:
                    string uploadPhotoFId = updateImgVersion(2, false);
                    PluginUtilManager.instance.SDKStartUploadHeadImage(false, uploadPhotoFId);
                    break;
                case TPortraitOperate.enDeletePortrait:
                    string fID = NewCharInfoManager.GetInstance().GetSelfFileID();
                    PluginUtilManager.instance.SDKDeleteHeadImage(fID);
                    break;
            }
        }
        else
        {
            // A failed check shows a message keyed by the numeric return code's text.
            MessageCodeMgr.GetInstance().ShowMessage(retCode.ToString());
        }
    }
}
