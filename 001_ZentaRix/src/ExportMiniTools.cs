/*
 * Singleton registry of ExportMiniData collectors keyed by name. GetExportMiniData creates a
 * collector the first time a name is asked for, and Write2File writes each collector to a file
 * named after its key.
 */
using System.Collections.Generic;

public class ExportMiniTools : T3GameClient.Singleton<ExportMiniTools>
{
    protected Dictionary<string, ExportMiniData> mAllData = new Dictionary<string, ExportMiniData>();
    public ExportMiniData GetExportMiniData(string name)
    {
        // Null or empty names get no collector, so callers must handle null.
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        if (!mAllData.ContainsKey(name))
        {
            mAllData.Add(name, new ExportMiniData());
        }
        return mAllData[name];
    }
    public void Write2File()
    {
        foreach (var item in mAllData)
        {
            if (item.Value == null)
            {
                continue;
            }
            item.Value.Write(item.Key);
        }
    }
}
