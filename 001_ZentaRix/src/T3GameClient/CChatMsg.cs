/*
 * Carries one chat message as a mutable record of public fields that callers read and write
 * directly. The parameterless constructor and Clear set every field to zero or an empty string, so
 * a cleared message matches a new one. The full constructor takes sender, channel, phrase, text
 * and camp from its arguments, defaults VIP level to 0 and head icon to empty, and leaves TeamId
 * at 0 for the caller to set.
 */
using Common;

namespace T3GameClient
{
    public class CChatMsg
    {
        public ulong CharId;        // 发送者
        public uint SenderNameId;   // 发送者名字的语言id，在终端编程时用到
        public byte Channel;        // 目标频道号
        public byte VipLevel;       // vip等级
        public uint PhraseId;
        public string Content;
        public ushort TeamId;
        public int campType;
        public string headIcon;

        public CChatMsg()
        {
            CharId = 0;
            SenderNameId = 0;
            Channel = 0;
            PhraseId = 0;
            Content = string.Empty;
            VipLevel = 0;
            TeamId = 0;
            campType = 0;
            headIcon = string.Empty;
        }

        public CChatMsg(ulong charId, uint senderNameId, byte channel, uint phraseId, string content, int camptype, byte vipLvl=0, string headicon = "")
        {
            CharId = charId;
            SenderNameId = senderNameId;
            Channel = channel;
            PhraseId = phraseId;
            Content = content;
            VipLevel = vipLvl;
            TeamId = 0;
            campType = camptype;
            headIcon = headicon;
        }

        public bool IsComplete()
        {
            return true;
        }

        public void Clear()
        {
            CharId = 0;
            SenderNameId = 0;
            Channel = 0;
            PhraseId = 0;
            Content = string.Empty;
            VipLevel = 0;
            TeamId = 0;
            campType = 0;
            headIcon = string.Empty;

        }
    }
}
