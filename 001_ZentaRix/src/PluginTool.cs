// Stand-in for the device plug-in bridge (storage paths, packaged data files, network state, app identity, installer, system message boxes).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The client's bridge to the device: where resources are written, the packaged data files and
/// copying them out, free storage, the network state, the app's identity, and the system message
/// boxes (whose buttons answer through "Object:Method:param" callbacks).
/// </summary>
public class PluginTool
{
    private static PluginTool mInstance = null;
    public static PluginTool instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = new PluginTool();
            }
            return mInstance;
        }
    }

    /// <summary>
    /// The app version the client last installed its data for.
    /// </summary>
    public int VersionCode;

    private List<string> mCopyFiles = new List<string>();

    /// <summary>
    /// The folder resources are written to, ending with '/'.
    /// </summary>
    public string GetAndroidResPath()
    {
        return Application.persistentDataPath + "/";
    }

    public string GetBundleId()
    {
        Assembly entry = Assembly.GetEntryAssembly();
        return entry == null ? string.Empty : entry.GetName().Name;
    }

    public string GetBundleVersion()
    {
        Assembly entry = Assembly.GetEntryAssembly();
        return entry == null ? string.Empty : entry.GetName().Version.ToString();
    }

    public string GetCPUInfo()
    {
        return System.Runtime.InteropServices.RuntimeInformation.ProcessArchitecture + " x" + Environment.ProcessorCount;
    }

    /// <summary>
    /// 0 no network, 1 local network, 2 carrier data.
    /// </summary>
    public int GetNetState()
    {
        switch (Application.internetReachability)
        {
            case NetworkReachability.ReachableViaLocalAreaNetwork:
                return 1;
            case NetworkReachability.ReachableViaCarrierDataNetwork:
                return 2;
        }
        return 0;
    }

    /// <summary>
    /// Free bytes where resources are written.
    /// </summary>
    public long GetSDFreeSize()
    {
        string root = Path.GetPathRoot(Path.GetFullPath(GetAndroidResPath()));
        return new DriveInfo(root).AvailableFreeSpace;
    }

    public bool FileExist(string fullPath)
    {
        return File.Exists(fullPath);
    }

    /// <summary>
    /// Whether the package holds the data folder.
    /// </summary>
    public bool HasDataFile(string folder)
    {
        return Directory.Exists(Path.Combine(Application.streamingAssetsPath, folder));
    }

    /// <summary>
    /// Lists the packaged files of the folder for copying; gives their number. GetCopyFile(i) then
    /// gives each path relative to the package, starting with the folder.
    /// </summary>
    public int BeginCopyDataFiles(string folder)
    {
        mCopyFiles.Clear();
        string root = Application.streamingAssetsPath;
        string dir = Path.Combine(root, folder);
        if (Directory.Exists(dir))
        {
            string[] files = Directory.GetFiles(dir, "*", SearchOption.AllDirectories);
            Array.Sort(files, StringComparer.Ordinal);
            for (int i = 0; i < files.Length; i++)
            {
                mCopyFiles.Add(files[i].Substring(root.Length).TrimStart('/', '\\').Replace('\\', '/'));
            }
        }
        return mCopyFiles.Count;
    }

    public string GetCopyFile(int index)
    {
        if (index < 0 || index >= mCopyFiles.Count)
        {
            return string.Empty;
        }
        return mCopyFiles[index];
    }

    /// <summary>
    /// Copies a packaged file (path relative to the package) to a full path, making its folder.
    /// </summary>
    public void CopyAFile(string packagedPath, string destPath)
    {
        string directory = Path.GetDirectoryName(destPath);
        if (!string.IsNullOrEmpty(directory) && !Directory.Exists(directory))
        {
            Directory.CreateDirectory(directory);
        }
        File.Copy(Path.Combine(Application.streamingAssetsPath, packagedPath), destPath, true);
    }

    /// <summary>
    /// There is no installer on this platform: the downloaded package is only reported.
    /// </summary>
    public void InstallApp(string filePath)
    {
        Debug.LogWarning("InstallApp: " + filePath);
    }

    /// <summary>
    /// A system message box with one button; without a display it is written to the log and no
    /// button is pressed.
    /// </summary>
    public void AndroidMess(string title, string message, string button, string callback)
    {
        Debug.LogWarning(string.Format("[{0}] {1} ({2} -> {3})", title, message, button, callback));
    }

    public void AndroidMessDoubleButton(string title, string message, string button, string other, string callback, string otherCallback)
    {
        Debug.LogWarning(string.Format("[{0}] {1} ({2} -> {3}, {4} -> {5})", title, message, button, callback, other, otherCallback));
    }
}
