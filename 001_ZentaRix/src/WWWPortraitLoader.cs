using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The local cache of custom portrait images: one file per file id under
/// persistentDataPath/ImageCache/, the folder HeadIconBase loads them from.
/// </summary>
public class WWWPortraitLoader
{
    /// <summary>
    /// Removes the cached image of a file id; nothing happens when there is none.
    /// </summary>
    public static void DeleteImageFromLocal(string fileId)
    {
        if (string.IsNullOrEmpty(fileId))
        {
            return;
        }
        string path = Application.persistentDataPath + "/ImageCache/" + fileId;
        try
        {
            if (File.Exists(path))
            {
                File.Delete(path);
            }
        }
        catch (Exception e)
        {
            Debug.LogError("func:DeleteImageFromLocal exception:" + e.ToString());
        }
    }
}
