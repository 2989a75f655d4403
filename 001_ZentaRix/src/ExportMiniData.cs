/*
 * Collects a list of file names with no duplicates and writes it as XML to MiniExport/<name>.txt,
 * in a folder beside the Unity data folder. Add filters what goes into the list. Write sorts the
 * list, deletes any file already at the path, creates the folder if it is missing, and then
 * serializes the list in one pass.
 */
using Assets.Scripts.Logic.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using T3GameClient;
using UnityEngine;

public class ExportMiniData
{
    protected List<string> mExportFiles = new List<string>();
    public void Add(string file)
    {
        // Null or empty names are dropped, and names already in the list are not added again.
        if (string.IsNullOrEmpty(file))
        {
            return;
        }
        if (mExportFiles.Contains(file))
        {
            return;
        }
        mExportFiles.Add(file);
    }

    protected void Sort()
    {
        // String.Compare with two strings compares by the current culture, so the order can differ
        // from a plain ordinal sort.
        mExportFiles.Sort(String.Compare);
    }

    public void Write(string name)
    {
        Sort();
        var path = string.Format("{0}/../MiniExport/{1}.txt", Application.dataPath, name);
        if (File.Exists(path))
        {
            File.Delete(path);
        }
        var dir = Path.GetDirectoryName(path);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        string xml = GenericXmlSerializer.WriteToXmlString(mExportFiles);
        var fs = new FileStream(path, FileMode.Create);
        var sw = new StreamWriter(fs);
        sw.Write(xml);
        sw.Flush();
        sw.Close();
        fs.Close();
    }
}
