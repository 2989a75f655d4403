/*
 * Keeps a list of entries keyed by name, each holding a target path and a flag, and writes byte
 * arrays to disk. AddUnZipInfo updates the entry that GetUnZipInfo's linear search finds or
 * appends a new one, so names stay unique. WriteFile replaces any existing file, creating its
 * directory first, and removes the file again if writing throws.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;
public class UnZipFileManager : T3GameClient.Singleton<UnZipFileManager>
{
    public class UnZipInfo
    {
        public string name;
        public string unFilePath;
        public bool need;
    }

    protected List<UnZipInfo> mUnZipInfoList = new List<UnZipInfo>();

    public UnZipFileManager()
    {

    }

    /// <summary>
    /// A null or empty name or path is ignored. Adding a name again overwrites its path and flag.
    /// </summary>
    public void AddUnZipInfo(string name, string unFilePath, bool need)
    {
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(unFilePath))
        {
            return;
        }
        var info = GetUnZipInfo(name);
        if (info == null)
        {
            info = new UnZipInfo();
            info.name = name;
            mUnZipInfoList.Add(info);
        }
        info.unFilePath = unFilePath;
        info.need = need;
    }

    public void Clear()
    {
        if (mUnZipInfoList != null)
        {
            mUnZipInfoList.Clear();
        }
    }

    /// <summary>
    /// Uses an ordinal, case-sensitive match and returns the first hit. Null entries are skipped.
    /// </summary>
    public UnZipInfo GetUnZipInfo(string name)
    {
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        for (int i = 0; i < mUnZipInfoList.Count; ++i)
        {
            var info = mUnZipInfoList[i];
            if (info == null)
                continue;
            if (string.Equals(name, info.name))
            {
                return info;
            }
        }
        return null;
    }

    /// <summary>
    /// 将数据写入到指定的文件路径下
    /// </summary>
    /// <param name="filePath"></param>
    /// <param name="data"></param>
    /// <returns></returns>
    public bool WriteFile(string filePath, byte[] data)
    {
        // Null or empty data returns false and leaves any existing file untouched.
        if (string.IsNullOrEmpty(filePath) || data == null || data.Length <= 0)
        {
            return false;
        }
        try
        {
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            string direcoty = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(direcoty))
            {
                Directory.CreateDirectory(direcoty);
            }

            int count = data.Length;
            // The old file was deleted first, so OpenOrCreate starts from an empty file and no
            // bytes from a longer previous file remain.
            using (FileStream fileStream = new FileStream(filePath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                fileStream.Position = 0;
                fileStream.Write(data, 0, count);
                fileStream.Flush();
                fileStream.Close();
            }
        }
        catch
        {
            // Any exception in the steps above ends here, and a partly written file is deleted
            // before returning false.
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
            return false;
        }
        return true;
    }
}
