using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A packed data asset: named files (GetFileBinByName), and for the sheet and battle config
/// packages their two parts, the data (bin0) and its index (bin1).
/// </summary>
public class FileHolder : ScriptableObject
{
    public byte[] bin0;
    public byte[] bin1;
    public List<string> fileNames = new List<string>();
    public List<byte[]> fileBins = new List<byte[]>();

    /// <summary>
    /// Null when the package holds no file of that name.
    /// </summary>
    public byte[] GetFileBinByName(string name)
    {
        int index = fileNames.IndexOf(name);
        if (index < 0 || index >= fileBins.Count)
        {
            return null;
        }
        return fileBins[index];
    }
}
