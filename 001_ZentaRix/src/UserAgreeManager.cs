using System.Collections.Generic;
using System.Text;
using Assets.Scripts.Logic.Utility;
using Common;
using T3GameClient;

/// <summary>
/// One text of the user agreement (language config "user_agree"): its key ("title", "content")
/// and the text.
/// </summary>
public class UserAgreeInfo
{
    public string Key;
    public string Content;
}

/// <summary>
/// Texts of the user agreement, in the player's language; read from the language configs
/// (a list of UserAgreeInfo, XML) once they load.
/// </summary>
public class UserAgreeManager : Singleton<UserAgreeManager>
{
    private Dictionary<string, string> mContents = new Dictionary<string, string>();

    public void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCUserAgree, "user_agree", Load, Clear);
    }

    private void Load(byte[] userAgreeText)
    {
        if (userAgreeText == null)
        {
            return;
        }
        List<UserAgreeInfo> infos = GenericXmlSerializer.ReadFromXmlString<List<UserAgreeInfo>>(Encoding.UTF8.GetString(userAgreeText));
        if (infos == null)
        {
            return;
        }
        mContents.Clear();
        for (int i = 0; i < infos.Count; ++i)
        {
            if (infos[i] != null && !string.IsNullOrEmpty(infos[i].Key))
            {
                mContents[infos[i].Key] = infos[i].Content ?? string.Empty;
            }
        }
    }

    private void Clear()
    {
        mContents.Clear();
    }

    /// <summary>
    /// The text under key; empty when the config has none.
    /// </summary>
    public string GetContentByKey(string key)
    {
        string content;
        if (key != null && mContents.TryGetValue(key, out content))
        {
            return content;
        }
        return string.Empty;
    }
}
