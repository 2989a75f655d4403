using System.Collections.Generic;

/// <summary>
/// The particle effect resources with their dependencies, read from JSON config (as the panel
/// and icon resource data are).
/// </summary>
public class ParticleData
{
    public Dictionary<string, UIResourceData> mParticleDatas = new Dictionary<string, UIResourceData>();

    /// <summary>
    /// Adds the entries of another source; a name already present keeps its entry, so the first
    /// source wins. A null source is ignored.
    /// </summary>
    public void AddData(ParticleData srcData)
    {
        if (srcData == null || srcData.mParticleDatas == null)
        {
            return;
        }
        foreach (KeyValuePair<string, UIResourceData> entry in srcData.mParticleDatas)
        {
            if (!mParticleDatas.ContainsKey(entry.Key))
            {
                mParticleDatas.Add(entry.Key, entry.Value);
            }
        }
    }
}
