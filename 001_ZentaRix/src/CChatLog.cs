using System.Collections.Generic;
using LitJson;
using UnityEngine;

/// <summary>
/// The private chat with a friend, kept on this device (PlayerPrefs, one entry a friend) so the
/// friend panel can replay it when the chat is opened again; the player menu clears it.
/// </summary>
public static class CChatLog
{
    private const string KeyPrefix = "ChatLog_";

    // One saved line of the chat; the rich label of the line is not saved.
    private class ChatLine
    {
        public int msgType;
        public string name;
        public string content;
        public int job;
        public string headicon;
    }

    /// <summary>
    /// Replaces the saved chat with this friend by the given lines.
    /// </summary>
    public static void SaveExChatInfo(ulong charId, List<CFriendPanel.UIExChatInfo> chatInfos)
    {
        List<ChatLine> lines = new List<ChatLine>();
        if (chatInfos != null)
        {
            for (int i = 0; i < chatInfos.Count; i++)
            {
                CFriendPanel.UIExChatInfo info = chatInfos[i];
                if (info == null)
                {
                    continue;
                }
                ChatLine line = new ChatLine();
                line.msgType = (int)info.msgType;
                line.name = info.name;
                line.content = info.content;
                line.job = info.job;
                line.headicon = info.headicon;
                lines.Add(line);
            }
        }
        PlayerPrefs.SetString(GetKey(charId), JsonMapper.ToJson(lines));
        PlayerPrefs.Save();
    }

    /// <summary>
    /// The saved chat with this friend, oldest line first; null when nothing is saved.
    /// </summary>
    public static List<CFriendPanel.UIExChatInfo> LoadChatInfo(ulong charId)
    {
        string key = GetKey(charId);
        if (!PlayerPrefs.HasKey(key))
        {
            return null;
        }
        string text = PlayerPrefs.GetString(key);
        if (string.IsNullOrEmpty(text))
        {
            return null;
        }
        List<ChatLine> lines = JsonMapper.ToObject<List<ChatLine>>(text);
        if (lines == null)
        {
            return null;
        }
        List<CFriendPanel.UIExChatInfo> infos = new List<CFriendPanel.UIExChatInfo>(lines.Count);
        for (int i = 0; i < lines.Count; i++)
        {
            ChatLine line = lines[i];
            if (line == null)
            {
                continue;
            }
            infos.Add(new CFriendPanel.UIExChatInfo((CFriendPanel.MessageType)line.msgType, line.name, line.content, line.job, null, line.headicon));
        }
        return infos;
    }

    /// <summary>
    /// Forgets the saved chat with this friend.
    /// </summary>
    public static void ClearChatInfo(ulong charId)
    {
        PlayerPrefs.DeleteKey(GetKey(charId));
        PlayerPrefs.Save();
    }

    private static string GetKey(ulong charId)
    {
        return KeyPrefix + charId.ToString();
    }
}
