using System.Collections.Generic;
using System.IO;

/// <summary>
/// The resource file list (FileList): every file of the client with its MD5. The server's list,
/// the packaged list and the local list are compared to find what to download, remove or copy
/// out of the package. Saved and read as JSON, so the entries are a public list.
/// </summary>
public class DataListInfo
{
    public List<DataInfo> mDataList = new List<DataInfo>();

    /// <summary>
    /// Adds the file, or updates the entry of the same kind and path; gives the entry.
    /// </summary>
    public DataInfo AddDataInfo(DataListType type, string path, string md5, uint size)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }
        DataInfo info = GetDataInfo(type, path);
        if (info == null)
        {
            info = new DataInfo();
            info.mType = type;
            info.mDataPath = path;
            mDataList.Add(info);
        }
        info.mDataMD5 = md5;
        info.mSize = size;
        return info;
    }

    public DataInfo GetDataInfo(DataListType type, string path)
    {
        for (int i = 0; i < mDataList.Count; i++)
        {
            DataInfo info = mDataList[i];
            if (info != null && info.mType == type && info.mDataPath == path)
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// Files of the server list that the local list lacks or holds with another MD5 are to be
    /// downloaded; files of the local list that the server list no longer has are to be removed.
    /// </summary>
    public static void GetDiff(ref List<DataInfo> downList, ref List<DataInfo> removeList, DataListInfo local, DataListInfo server)
    {
        downList.Clear();
        removeList.Clear();
        if (server == null)
        {
            return;
        }
        AddChanged(downList, local, server);
        if (local == null)
        {
            return;
        }
        for (int i = 0; i < local.mDataList.Count; i++)
        {
            DataInfo localInfo = local.mDataList[i];
            if (localInfo != null && server.GetDataInfo(localInfo.mType, localInfo.mDataPath) == null)
            {
                removeList.Add(localInfo);
            }
        }
    }

    /// <summary>
    /// Files of the packaged list that the local list lacks or holds with another MD5 go to
    /// diffList (a missing local list is made empty first). Gives true, a mini client, when the
    /// package lists no files at all.
    /// </summary>
    public static bool GetStreamingAssetsDiff(ref List<DataInfo> diffList, ref DataListInfo local, DataListInfo streaming)
    {
        diffList.Clear();
        if (local == null)
        {
            local = new DataListInfo();
        }
        if (streaming == null || streaming.mDataList.Count == 0)
        {
            return true;
        }
        AddChanged(diffList, local, streaming);
        return false;
    }

    /// <summary>
    /// Adds the files of source that local (may be null) lacks or holds with another MD5.
    /// </summary>
    private static void AddChanged(List<DataInfo> list, DataListInfo local, DataListInfo source)
    {
        for (int i = 0; i < source.mDataList.Count; i++)
        {
            DataInfo info = source.mDataList[i];
            if (info == null)
            {
                continue;
            }
            DataInfo localInfo = local == null ? null : local.GetDataInfo(info.mType, info.mDataPath);
            if (localInfo == null || localInfo.mDataMD5 != info.mDataMD5)
            {
                list.Add(info);
            }
        }
    }

    /// <summary>
    /// After every packaged file has been copied out, no entry is read from the package any more.
    /// </summary>
    public static void ResetAllFileFlag(ref DataListInfo local)
    {
        if (local == null)
        {
            return;
        }
        for (int i = 0; i < local.mDataList.Count; i++)
        {
            if (local.mDataList[i] != null)
            {
                local.mDataList[i].mStreamFile = false;
            }
        }
    }

    /// <summary>
    /// Takes the packaged MD5 of every listed file; true when any entry changed.
    /// </summary>
    public static bool ResetFilesMd5(ref DataListInfo local, FileMd5List standard)
    {
        if (local == null || standard == null || standard.Files == null)
        {
            return false;
        }
        bool changed = false;
        for (int i = 0; i < standard.Files.Count; i++)
        {
            FileMd5List.FileMd5 file = standard.Files[i];
            if (file == null)
            {
                continue;
            }
            for (int j = 0; j < local.mDataList.Count; j++)
            {
                DataInfo info = local.mDataList[j];
                if (info != null && info.mDataPath == file.Path && info.mDataMD5 != file.Md5)
                {
                    info.mDataMD5 = file.Md5;
                    changed = true;
                }
            }
        }
        return changed;
    }

    /// <summary>
    /// Every file that is not read from the package must be on disk under the resource folder.
    /// </summary>
    public static bool CheckAllRes(DataListInfo local)
    {
        if (local == null)
        {
            return false;
        }
        string resPath = PluginTool.instance.GetAndroidResPath();
        for (int i = 0; i < local.mDataList.Count; i++)
        {
            DataInfo info = local.mDataList[i];
            if (info == null || info.mStreamFile)
            {
                continue;
            }
            if (!File.Exists(resPath + info.mDataPath))
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Whether the local file list has the named file still in the package.
    /// </summary>
    public static bool FindStreamFile(string fileName)
    {
        DataListInfo local = UpdateControllerEx.instance.mLocalDataListInfo;
        if (local == null || string.IsNullOrEmpty(fileName))
        {
            return false;
        }
        for (int i = 0; i < local.mDataList.Count; i++)
        {
            DataInfo info = local.mDataList[i];
            if (info != null && info.mStreamFile && info.mDataPath != null && Path.GetFileName(info.mDataPath) == fileName)
            {
                return true;
            }
        }
        return false;
    }
}
