/*
 * Collects chat from the server, formats it into rich-text lines and keeps a history per channel
 * for the chat UI, and also sends the player's own chat. Incoming messages either arrive as
 * protobuf content and are formatted at once, or are queued as pooled CChatMsg records that Update
 * resolves into strings on a later frame before formatting. Formatting feeds two stores indexed by
 * channel number: plain rich-text lines through refreshChat and ChatInfo entries through
 * SendNewChatToWindow. Each store is capped at MaxLinePerChannel and mirrored into the all
 * channel, except for system. Both stores report changes by raising client events rather than
 * calling the UI. Outgoing text goes through SendChannelChat, which handles debug commands,
 * per-channel cooldowns and filters before passing it to the network layer.
 */
using System;
using BellaZo;
using GalsaTix;
using System.Text;
using System.Collections.Generic;

namespace T3GameClient
{
    /// <summary>
    /// Several formatting methods reuse mStrBuilder, so each one sets its Length to zero before
    /// writing. Each reads the result back before calling anything that might reuse the builder.
    /// </summary>
    class ChatManager : Singleton<ChatManager>
    {
        /// <summary>
        /// Channel byte of chat the client makes itself: server strings shown as a horn notice.
        /// </summary>
        public enum ChatType
        {
            CT_Trumpet_Special = Common.TChatChannel.HornNotice,
        }

        /// <summary>
        /// One entry of the ChatInfo history. name holds the already formatted header (logo, sender
        /// markup, time) rather than a bare player name. Entries are recycled through Reset when a
        /// full channel drops its oldest entry.
        /// </summary>
        public class ChatInfo
        {
            public Common.TChatChannel channel;
            public ulong fullId;
            public string name;
            /// <summary>
            /// 已转换
            /// </summary>
            public string content;
            public int role;
            public int gender;
            public string headIcon;

            /// <summary>
            /// Construction and Reset share one assignment path, so new and recycled entries are
            /// filled the same way.
            /// </summary>
            public ChatInfo(Common.TChatChannel channel, ulong fullId, string name, string content, int role, int gender, string headIcon)
            {
                Reset(channel, fullId, name, content, role, gender, headIcon);
            }

            public void Reset(Common.TChatChannel channel, ulong fullId, string name, string content, int role, int gender, string headIcon)
            {
                this.channel = channel;
                this.fullId = fullId;
                this.name = name;
                this.content = content;
                this.role = role;
                this.gender = gender;
                this.headIcon = headIcon;
            }
        }

        /// <summary>
        /// Messages whose sender name or phrase still has to be looked up; Update drains this list.
        /// </summary>
        List<CChatMsg> mChatMsg = new List<CChatMsg>();
        /// <summary>
        /// Pool of cleared CChatMsg objects that CreateChatMsg takes from before allocating a new
        /// one.
        /// </summary>
        List<CChatMsg> mFreeChatMsg = new List<CChatMsg>();
        /// <summary>
        /// Cap for every per-channel list in both stores. The constructor overwrites it from
        /// settings, and the byte cast keeps only the low eight bits, so a setting of 300 becomes
        /// 44.
        /// </summary>
        byte MaxLinePerChannel = 30;

        public Common.VoidDelegate mUIClear;
        /// <summary>
        /// Small builder shared by the formatting methods.
        /// </summary>
        StringBuilderEx mStrBuilder = new StringBuilderEx(32);
        /// <summary>
        /// Builder used only by TransItemLink, emptied at the start of each call.
        /// </summary>
        StringBuilderEx mItLKStrBuilder = new StringBuilderEx(512);

        /// <summary>
        /// Item link markup filled by TransItemLink with role id, inventory type, slot and the
        /// item's rich-text name.
        /// </summary>
        const string ItLinkSty = "<E=42,{0},{1},{2}>{3}</E>";

        /// <summary>
        /// Rich-text line history for channel indexes 0 to 10; methods that take a channel ignore
        /// indexes of 11 or more.
        /// </summary>
        private List<string>[] mChatLists = new List<string>[11];
        /// <summary>
        /// Time of the last send per channel byte. Starting at minus the cooldown, or minus 10,
        /// lets the first message on each channel pass the check in SendChannelChat. Only channels
        /// 0 to 7 have a slot; a higher channel fails the length check and is dropped.
        /// </summary>
        float[] mLastSpeechTime = new float[] { -xyjClient.Setting.SpeakInternal, -xyjClient.Setting.SpeakInternal,
                                                -xyjClient.Setting.SpeakInternal, -xyjClient.Setting.SpeakInternal,
                                                -xyjClient.Setting.SpeakInternal, -10, -xyjClient.Setting.SpeakInternal, -10 };
        /// <summary>
        /// Minimum seconds between sends per channel; the constructor replaces these defaults with
        /// the ChannelCD entries.
        /// </summary>
        float[] mMinDeltaTime = new float[] { 0, 0, 0, xyjClient.Setting.SpeakInternal, 0, xyjClient.Setting.SpeakInternal, 0, xyjClient.Setting.SpeakInternal };
        /// <summary>
        /// Time at which the most recent HUD notice is scheduled, used by refreshChat to space
        /// notices apart.
        /// </summary>
        float mLastHudShowTime = 0;
        /// <summary>
        /// Characters that FilterRichText replaces with mFilterReplaceSymbol.
        /// </summary>
        private char[] mFilterCharList = { '[', ']', '<', '>' };
        private char mFilterReplaceSymbol = '*';
        private char mFilterFaceSymbol = '#';

        //csvid  聊天最后的聊天频道对记录
        //未点击开关默认聊天记录最后聊天频道为【综合】
        private Common.TChatChannel mUIChatChannel = Common.TChatChannel.camp;

        /// <summary>
        /// Reset sets this to zero; nothing else in this class changes it.
        /// </summary>
        public int mHUDCount;

        /// <summary>
        /// The field initializer of mCheckBox runs first. The constructor then replaces the list,
        /// turning auto voice on for channel indexes 2 and 3 only when the setting asks for it.
        /// </summary>
        public ChatManager()
        {
            if (xyjClient.Setting.mIsOpenAutoPlayVoice)
            {
                mCheckBox = new List<bool>(11) { false, false, true, true, false, false, false, false, false, false, false };
            }
            else
            {
                mCheckBox = new List<bool>(11) { false, false, false, false, false, false, false, false, false, false, false };
            }
            // Both stores need a list at each of the 11 indexes before any message arrives,
            // because most later code indexes them without a null check.
            for (int i = 0; i < 11; ++i)
            {
                mChatLists[i] = new List<string>();
                mChatInfoList[i] = new List<ChatInfo>();
            }
            MaxLinePerChannel = (byte)xyjClient.Setting.Chat.ChatMaxLinePerChannel;
            try
            {
                // ChannelCD is split on ';' and entry i becomes the cooldown of channel i.
                // float.TryParse writes 0 on failure, so an unreadable entry removes that
                // channel's cooldown. More than eight entries would index past mMinDeltaTime; the
                // exception is caught and logged after the first eight are set.
                string[] channelCDs = xyjClient.Setting.ChannelCD.Split(';');
                for (int i = 0; i < channelCDs.Length; ++i)
                {
                    float.TryParse(channelCDs[i], out mMinDeltaTime[i]);
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogError(e.Message);
            }
        }

        /// <summary>
        /// Registers Load as the callback for the invalid words file. Until Load runs,
        /// mInvalidWords stays empty and IsContainInvalidWord returns false.
        /// </summary>
        public void Init()
        {
            // read invalid words
            ConfigLoaderManager.GetInstance().AddLoadLangFunction(Common.ELangConfigID.eLCInvalidWords, "invalid_chat_words", Load, null);
        }
        /// <summary>
        /// Clears queued and pooled messages and both histories, then lets the UI clear itself
        /// through mUIClear when it is set.
        /// </summary>
        public void Reset()
        {
            mChatMsg.Clear();
            mFreeChatMsg.Clear();
            for (int i = 0; i < 11; ++i)
            {
                mChatLists[i].Clear();
                mChatInfoList[i].Clear();
            }
            if (mUIClear != null)
                mUIClear();
            mHUDCount = 0;
        }


        /// <summary>
        /// Every accepted channel opens the same chat_panel with args, and channels outside
        /// IsChannelValid open nothing. The chosen channel is remembered only while the guide flag
        /// is off.
        /// </summary>
        public void ShowChatWindow(Common.TChatChannel channel, List<string> args = null)
        {
            if (IsChannelValid(channel) || channel == Common.TChatChannel.speackChannelCount)
            {
                if (!GetIsGuide())
                {
                    mUIChatChannel = channel;
                }
                switch (channel)
                {
                    case Common.TChatChannel.guild:
                        {
                            GameUIManager.instance.ShowWindow("chat_panel", true, args);
                        }
                        break;
                    case Common.TChatChannel.universe:
                        {
                            GameUIManager.instance.ShowWindow("chat_panel", true, args);
                        }
                        break;
                    case Common.TChatChannel.team:
                        {
                            // 普通聊天框显示
                            GameUIManager.instance.ShowWindow("chat_panel", true, args);
                        }
                        break;
                    default:
                        {
                            GameUIManager.instance.ShowWindow("chat_panel", true, args);
                        }
                        break;
                }
            }
        }
        public Common.TChatChannel GetUIChatChannel()
        {
            return mUIChatChannel;
        }
        public void SetUIChatChannel(Common.TChatChannel channel)
        {
            mUIChatChannel = channel;
        }
        /// <summary>
        /// Reads the IsGuild flag, which marks a panel opened from the guide button.
        /// </summary>
        public bool GetIsGuide()
        {
            return IsGuild;
        }
        public void SetIsGuide(bool value = false)
        {
            IsGuild = value;
        }
        /// <summary>
        /// clientChannelCount is not among the channels IsChannelValid accepts.
        /// </summary>
        public void ResetUIChatChannel()
        {
            mUIChatChannel = Common.TChatChannel.clientChannelCount;
        }

        /// <summary>
        /// Accepts only the channels the chat panel can open on, including speackChannelCount.
        /// </summary>
        public bool IsChannelValid(Common.TChatChannel channel)
        {
            if (channel == Common.TChatChannel.speackChannelCount ||
                channel == Common.TChatChannel.universe ||
                channel == Common.TChatChannel.guild ||
                channel == Common.TChatChannel.team ||
                channel == Common.TChatChannel.activity ||
                channel == Common.TChatChannel.callFriend ||
                channel == Common.TChatChannel.camp)
                return true;
            else
                return false;

        }

        /// <summary>
        /// 获取聊天信息
        /// </summary>
        ///  channel：频道
        public List<ChatInfo> GetChatInfoList(Common.TChatChannel channel)
        {
            // Returns null for a channel index outside the array, so callers must check the
            // result.
            int index = (int)channel;
            if (mChatInfoList == null || index < 0 || index >= mChatInfoList.Length)
                return null;

            return mChatInfoList[index];
        }

        /// <summary>
        /// Queues a player message for Update; the sender name is resolved later from senderNameId.
        /// </summary>
        public void ReceivedChat(ulong speakerId, uint senderNameId, byte channel, string content, byte vipLevel, ushort teamId, int campType)
        {
            CChatMsg msg = CreateChatMsg(speakerId, senderNameId, channel, 0, content, campType, vipLevel, teamId);
            mChatMsg.Add(msg);
        }

        /// <summary>
        /// Queues a server phrase with no sender. Nothing is queued when there is no user entity,
        /// because the camp type is read from it.
        /// </summary>
        public void ReceivedChat(byte channel, uint contentId)
        {
            UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
            if (userEntity == null)
                return;
            int campType = userEntity.mSSCampType;
            CChatMsg msg = CreateChatMsg(0, 0, channel, contentId, null, campType);
            mChatMsg.Add(msg);
        }

        /// <summary>
        /// Same as the phrase overload, but the text is given directly instead of by phrase id.
        /// </summary>
        public void ReceivedChat(byte channel,string content)
        {
            UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
            if (userEntity == null)
                return;
            int campType = userEntity.mSSCampType;
            CChatMsg msg = CreateChatMsg(0, 0, channel, 0, content, campType);
            mChatMsg.Add(msg);
        }
        /// <summary>
        /// Protobuf path: the content is turned into text at once through StrMgrEx and formatted
        /// immediately, bypassing the queue and Update.
        /// </summary>
        public void ReceivedChat(ZentaRix.PBChatContent chatContent)
        {
            if (chatContent == null)
            {
                return;
            }
            processContent(chatContent.sender_id, chatContent.sender_name, (byte)chatContent.chat_channel, StrMgrEx.GetInstance().GetStr(chatContent.chat_content), (byte)chatContent.vip_level, (ushort)chatContent.team_id, chatContent.camp_type, chatContent.role, chatContent.gender, (ZentaRix.PBEGuildMemberPost)chatContent.guild_title, chatContent.head_icon,chatContent);
        }

        /// <summary>
        /// Takes the first pooled object if one exists, otherwise allocates. Every field is
        /// overwritten, so no value from an earlier use survives.
        /// </summary>
        CChatMsg CreateChatMsg(ulong speakerId, uint senderNameId, byte channel, uint phraseID, string content, int campType, byte vipLvl = 0, ushort teamId = 0, string headico = "")
        {
            CChatMsg msg = null;
            if (mFreeChatMsg.Count > 0)
            {
                msg = mFreeChatMsg[0];
                mFreeChatMsg.RemoveAt(0);
            }
            else
                msg = new CChatMsg();
            if (msg == null)
            {
                return null;
            }
            msg.CharId = speakerId;
            msg.SenderNameId = senderNameId;
            msg.Channel = channel;
            msg.PhraseId = phraseID;
            msg.Content = content;
            msg.VipLevel = vipLvl;
            msg.TeamId = teamId;
            msg.campType = campType;
            msg.headIcon = headico;
            return msg;
        }

        // 系统消息(旧)
        public void disPlaySysChat(string content)
        {
            // Writes only the rich-text line store, with no time and no ChatInfo entry.
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("<S=ChnSystem>{0}{1}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_sys"), content);
            refreshChat(Common.TChatChannel.system, mStrBuilder.ToString());
        }

        /// <summary>
        /// 系统消息
        /// </summary>
        /// content 聊天内容
        public void disPlaySysNewChat(string content)
        {
            // Adds a system ChatInfo whose header is the system logo followed by the local time of
            // the server clock.
            uint now = CountDownManager.GetInstance().GetTimeNow();
            string tmpTimeStr = string.Empty;
            ClientRTextSupport.GetLocalTimeRTextEx(now, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref tmpTimeStr);
            mStrBuilder.Length = 0;
            mStrBuilder.AppendFormat("<S=ChnSystem>{0}</S>{1}\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_sys"), tmpTimeStr);
            ExpressionManager.GetInstance().PhraseExpressions(ref content);
            SendNewChatToWindow(Common.TChatChannel.system, 0, mStrBuilder.ToString(), content);
        }

        /// <summary>
        /// 屏幕发系统公告，添加冒泡提示
        /// </summary>
        /// speakerId 玩家ID
        /// channel 聊天频道
        /// content 聊天内容
        public void DisPlaySysChat(Common.TChatChannel channel, ulong speakerId, string senderName, string content, bool showName = false)
        {
            uint now = CountDownManager.GetInstance().GetTimeNow();
            string tmpTimeStr = string.Empty;
            ClientRTextSupport.GetLocalTimeRTextEx(now, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref tmpTimeStr);
            // A local builder keeps this method from touching mStrBuilder, which processContent
            // still needs after calling here.
            StringBuilder strBulider = new StringBuilder();
            //玩家冒泡
            if (channel == Common.TChatChannel.system)
            {
                // Only the system channel gets a header; any other channel is stored with an empty
                // name.
                strBulider.AppendFormat("<S=ChnWorld>{0}</S>{1}<S=ChnWorld>{2}</S>", StringManagerParser.instance().GetStaticStringVal("chat_logo_sys"), tmpTimeStr, senderName);
            }
            ExpressionManager.GetInstance().PhraseExpressions(ref content);
            SendNewChatToWindow(channel, speakerId, strBulider.ToString(), content);
        }

        /// <summary>
        /// Handles messages with no sender by their raw channel byte. 8 goes to both system stores
        /// with the system logo. 9 goes to the HornNotice channel with the GroupName text as
        /// prefix. 11 is only shown as a server message code. All other values are dropped.
        /// </summary>
        public void processContent(byte channel, string content)
        {
            switch (channel)
            {
                case 8:
                    mStrBuilder.Length = 0;
                    mStrBuilder.AppendFormat("<S=ChnSystem>{0}{1}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_sys"), content);
                    refreshChat(Common.TChatChannel.system, mStrBuilder.ToString());
                    DisPlaySysChat(Common.TChatChannel.system, 0, null, content);
                    break;
                case 11:
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowServerMessageCode(content);
                    break;
                case 9:
                    mStrBuilder.Length = 0;
                    mStrBuilder.AppendFormat("<S=ChnSystem>{0}{1}</S>\n", StringManagerParser.instance().GetStaticStringVal("GroupName"), content);
                    refreshChat(Common.TChatChannel.HornNotice, mStrBuilder.ToString());
                    DisPlaySysChat(Common.TChatChannel.HornNotice, 0, null, content);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// False when no user entity exists.
        /// </summary>
        private bool IsShowVip()
        {
            var user = EntityManager.GetInstance().GetUserEntity();
            if (user != null)
            {
                return user.IsVipNameShow();
            }
            return false;
        }



        /// <summary>
        /// Formats a player message. The sender name is cut at '$' and wrapped in a clickable
        /// player link carrying speaker id, name and team id. It then gets a vip icon and, on
        /// universe, the camp text. The channel switch builds the line in mStrBuilder. p2p stops
        /// after the line store; every other handled channel also adds a ChatInfo through
        /// refreshNewChat.
        /// </summary>
        public void processContent(ulong speakerId,string senderName, byte channel, string content, byte vipLvl, ushort teamId, int campType, int role = -1, int gender = -1, ZentaRix.PBEGuildMemberPost guildTitle = ZentaRix.PBEGuildMemberPost.eGMP_Normal, string headicon = "", ZentaRix.PBChatContent chatContent = null)
        {
            // A p2p message from someone FriendManager does not report as the last contact
            // triggers an add-contact request.
            if (channel == (byte)Common.TChatChannel.p2p && !FriendManager.GetInstance().CheckIsLast(speakerId))
                LorvoNor.MsgFriend.SendAddContach(speakerId);
            // Runs on the raw content, before any expression parsing.
            AutoPlayVoice((Common.TChatChannel)channel, content);
            //client roleName server send should ignore name serail index;
            getShortSenderName(ref senderName);
            var tmpCampStr = string.Empty;
            if (channel == (byte)Common.TChatChannel.universe)
            {
                tmpCampStr = ClientCommon.GetCurCammpStr(campType);
            }
            mStrBuilder.Length = 0;
            // Keeps the plain name for the friend chat record, before the link markup replaces
            // senderName.
            var selfSenderName = senderName;
            // The value 255 selects the plain vip icon, and levels from 1 up to the vip maximum
            // select a numbered icon. 0 and larger values get no icon.
            if (vipLvl == 255)
            {
                var vipImage = ($"<I=1,72,34>#vip:vip</I>");
                mStrBuilder.Length = 0;
                mStrBuilder.AppendFormat("<E=29,{0},{1},{2}><S=ChnPlayer>{3}</S></E>{4}", speakerId.ToString(), senderName, teamId, senderName, vipImage);
            }
            else if (vipLvl > 0 && vipLvl <= Singleton<VipManager>.GetInstance().GetVipMaxLevel())
            {
                // mStrBuilder was emptied above, so appending the icon and calling ToString yields
                // only the icon text. The builder is cleared again before the link is written.
                var vipImage = mStrBuilder.AppendFormat($"<I=1,80,34>#vip:vip{vipLvl}</I>").ToString();
                mStrBuilder.Length = 0;
                mStrBuilder.AppendFormat("<E=29,{0},{1},{2}><S=ChnPlayer>{3}</S></E>{4}", speakerId.ToString(), senderName, teamId, senderName, vipImage);
            }
            else
            {
                mStrBuilder.AppendFormat("<E=29,{0},{1},{2}><S=ChnPlayer>{3}</S></E>", speakerId.ToString(), senderName, teamId, senderName);
            }
            // From here on senderName holds markup, not a plain name.
            senderName = mStrBuilder.ToString() + tmpCampStr;
            mStrBuilder.Length = 0;
            switch (channel)
            {
                case (byte)Common.TChatChannel.speak:
                    ExpressionManager.GetInstance().PhraseExpressions(ref content);
                    mStrBuilder.AppendFormat("<S=ChnCommon>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_present"), senderName, content);
                    break;
                case (byte)Common.TChatChannel.guild:
                    ExpressionManager.GetInstance().PhraseExpressions(ref content);
                    if (guildTitle == ZentaRix.PBEGuildMemberPost.eGMP_GuildLeader)
                    {
                        mStrBuilder.AppendFormat("<S=ChnGroup>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("group_leader_speak"), senderName, content);
                    }
                    else if (guildTitle == ZentaRix.PBEGuildMemberPost.eGMP_ViceLeader)
                    {
                        mStrBuilder.AppendFormat("<S=ChnGroup>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("group_vice_leader_speak"), senderName, content);
                    }
                    else
                    {
                        mStrBuilder.AppendFormat("<S=ChnGroup>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("normal_member_seeak"), senderName, content);
                    }
                    break;
                case (byte)Common.TChatChannel.team:
                    ExpressionManager.GetInstance().PhraseExpressions(ref content);
                    // Compares short ids to choose between the leader label and the member label.
                    if (TeamManager.IsShortIdEqual(speakerId, TeamManager.GetInstance().getLeaderId()))
                    {
                        mStrBuilder.AppendFormat("<S=ChnTeam>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("team_leader_speak"), senderName, content);
                    }
                    else
                    {
                        mStrBuilder.AppendFormat("<S=ChnTeam>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("team_member_speak"), senderName, content);
                    }

                    // Team lines also raise an event carrying the speaker id and the parsed
                    // content.
                    ClientEvent ev1 = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GETeamPoPChatInfoChanged);
                    if (ev1 != null)
                    {
                        ev1.SetID(Common.GameEventID.GETeamPoPChatInfoChanged);
                        ev1.AddParameter(speakerId);
                        ev1.AddParameter(content);
                    }
                    break;
                case (byte)Common.TChatChannel.universe:      // server定义
                    ExpressionManager.GetInstance().PhraseExpressions(ref content);
                    mStrBuilder.AppendFormat("<S=ChnWorld>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_world"), senderName, content);
                    break;
                case (byte)Common.TChatChannel.activity:
                    ExpressionManager.GetInstance().PhraseExpressions(ref content);
                    mStrBuilder.AppendFormat("<S=ChnGroup>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_battle"), senderName, content);
                    break;
                case (byte)Common.TChatChannel.callFriend:
                    {
                        ExpressionManager.GetInstance().PhraseExpressions(ref content);
                        ZentaRix.PBParam pbP = null;
                        // Reads the activity id from the third dynamic string parameter, but only
                        // when more than three parameters exist.
                        if (chatContent != null && chatContent.chat_content != null && chatContent.chat_content.dyn_str != null &&
                                chatContent.chat_content.dyn_str.str_params != null && chatContent.chat_content.dyn_str.str_params.Count > 3)
                        {
                            pbP = chatContent.chat_content.dyn_str.str_params[2];
                        }
                        uint activityId = 0;
                        ActivityEntrySheet activityEntrySheet = null;
                        // A parameter that is not an unsigned number leaves activityEntrySheet
                        // null, so icon and name stay empty.
                        if (pbP != null && uint.TryParse(pbP.param_str, out activityId))
                        {
                            int unuse = -1;
                            activityEntrySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(activityId, out unuse);
                        }
                        string activityIcon = string.Empty;
                        string acitvityName = string.Empty;
                        if (activityEntrySheet != null)
                        {
                            activityEntrySheet.GetTipIcon(ref activityIcon, ref acitvityName);
                        }
                        StringBuilderEx itLkToCallFriend = new StringBuilderEx();
                        
                        // The event text uses the CHAT_3 prefix while the chat line uses the
                        // CHAT_1 prefix.
                        string contentSendCallFriend = $"{StringManagerParser.instance().GetStaticStringVal("MUL_PLAYER_ACTIVITY_CHAT_3").ToString()}{content}";
                        content = $"{StringManagerParser.instance().GetStaticStringVal("MUL_PLAYER_ACTIVITY_CHAT_1").ToString()}{itLkToCallFriend}{content}";

                        mStrBuilder.AppendFormat("<S=ChnCall>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_cteam"), senderName, content);
                        ClientEvent ev2 = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEShowCallFriendChanged);
                        if (ev2 != null)
                        {
                            ev2.SetID(Common.GameEventID.GEShowCallFriendChanged);
                            ev2.AddParameter(contentSendCallFriend);
                        }
                    }
                    break;
                case (byte)Common.TChatChannel.camp:
                    ExpressionManager.GetInstance().PhraseExpressions(ref content);
                    mStrBuilder.AppendFormat("<S=ChnCamp>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_camp"), senderName, content);
                    break;
                case (byte)Common.TChatChannel.p2p:
                    ExpressionManager.GetInstance().PhraseExpressions(ref content);
                    // Private messages go to FriendChatManager with the plain sender name, then
                    // only into the line store; no ChatInfo is made for them.
                    FriendChatManager.GetInstance().AddInfo(speakerId, selfSenderName, content, headicon, role, gender);
                    mStrBuilder.AppendFormat("<S=ChnP2P>{0}{1}: {2}</S>\n", StringManagerParser.instance().GetStaticStringVal("chat_logo_friend"), senderName, content);
                    refreshChat((Common.TChatChannel)channel, mStrBuilder.ToString());
                    return;
                default:
                    // Unknown channels produce nothing in either store.
                    return;
            }
            // refreshNewChat builds its header with its own builder, so mStrBuilder still holds
            // this line when refreshChat reads it next.
            refreshNewChat((Common.TChatChannel)channel, speakerId, senderName, content, false, role, gender, guildTitle,headicon);
            refreshChat((Common.TChatChannel)channel, mStrBuilder.ToString());
        }

        /// <summary>
        /// 获取昵称，截断serial_id
        /// </summary>
        /// <param name="senderName"></param>
        private void getShortSenderName(ref string senderName)
        {
            // Cuts at the first '$': a name followed by '$' and digits keeps only the part before
            // the '$'. A name without '$' is unchanged.
            int indexLastMark = senderName.IndexOf("$");
            if (indexLastMark != -1)
            {
                senderName = senderName.Substring(0, indexLastMark);
            }
        }
        /// <summary>
        /// 聊天（新）
        /// </summary>
        /// speakerId 玩家ID
        /// channel 聊天频道
        /// content 聊天内容
        public void refreshNewChat(Common.TChatChannel channel, ulong speakerId, string senderName, string content,
                                    bool showName = false, int role = -1, int gender = -1, ZentaRix.PBEGuildMemberPost guildTitle = ZentaRix.PBEGuildMemberPost.eGMP_Normal, string headicon = "")
        {
            // The header is logo, sender markup and local time. Only universe, guild, team,
            // activity, callFriend and camp are handled; any other channel returns with nothing
            // stored.
            uint now = CountDownManager.GetInstance().GetTimeNow();
            string tmpTimeStr = string.Empty;
            ClientRTextSupport.GetLocalTimeRTextEx(now, ClientRTextSupport.TDateTimeType.enTimeHHmmss, ref tmpTimeStr);
            StringBuilder strBulider = new StringBuilder();

            //玩家冒泡
            if (channel == Common.TChatChannel.universe)
            {
                strBulider.AppendFormat("<S=ChnWorld>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("chat_logo_world"), senderName, tmpTimeStr);
            }
            else if (channel == Common.TChatChannel.guild)
            {
                // When showName is set, the guild header drops the sender and keeps only the rank
                // label and time.
                if (showName)
                    senderName = string.Empty;
                if (guildTitle == ZentaRix.PBEGuildMemberPost.eGMP_GuildLeader)
                {
                    strBulider.AppendFormat("<S=ChnGroup>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("group_leader_speak"), senderName, tmpTimeStr);
                }
                else if (guildTitle == ZentaRix.PBEGuildMemberPost.eGMP_ViceLeader)
                {
                    strBulider.AppendFormat("<S=ChnGroup>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("group_vice_leader_speak"), senderName, tmpTimeStr);
                }
                else
                {
                    strBulider.AppendFormat("<S=ChnGroup>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("normal_member_seeak"), senderName, tmpTimeStr);
                }
                // Guild entries also raise an event so the new guild message count can be
                // refreshed.
                ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEGROUPCHATCOUNTCHANGE);

            }
            else if (channel == Common.TChatChannel.team)
            {
                if (TeamManager.IsShortIdEqual(speakerId, TeamManager.GetInstance().getLeaderId()))
                {
                    strBulider.AppendFormat("<S=ChnTeam>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("team_leader_speak"), senderName, tmpTimeStr);
                }
                else
                {
                    strBulider.AppendFormat("<S=ChnTeam>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("team_member_speak"), senderName, tmpTimeStr);
                }
            }
            else if (channel == Common.TChatChannel.activity)
            {
                strBulider.AppendFormat("<S=ChnGroup>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("chat_logo_battle"), senderName, tmpTimeStr);
            }
            else if (channel == Common.TChatChannel.callFriend)
            {
                strBulider.AppendFormat("<S=ChnWorld>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("chat_logo_cteam"), senderName, tmpTimeStr);
            }
            else if (channel == Common.TChatChannel.camp)
            {
                strBulider.AppendFormat("<S=ChnWorld>{0}{1}</S> {2}", StringManagerParser.instance().GetStaticStringVal("chat_logo_camp"), senderName, tmpTimeStr);
            }
            else
                return;
            ExpressionManager.GetInstance().PhraseExpressions(ref content);
            SendNewChatToWindow(channel, speakerId, strBulider.ToString(), content, role, gender,headicon);
        }


        /// <summary>
        /// 发送消息至聊天界面
        /// </summary>
        /// channel 聊天频道
        /// content 聊天内容
        public void SendNewChatToWindow(Common.TChatChannel channel, ulong speakerId, string name, string content, int role = -1, int gender = -1, string headicon = "")
        {
            // Indexes of 11 or more have no list and are ignored.
            if ((int)channel >= 11)
                return;

            ChatInfo chatInfo = null;
            // At the cap the oldest entry is removed and its object reused through Reset. With a
            // cap of 30, the channel keeps the latest 30 entries.
            if (mChatInfoList[(int)channel].Count >= MaxLinePerChannel)
            {
                chatInfo = mChatInfoList[(int)channel][0];
                mChatInfoList[(int)channel].RemoveAt(0);
            }
            if (chatInfo == null)
            {
                chatInfo = new ChatInfo(channel, speakerId, name, content, role, gender, headicon);
            }
            else
            {
                chatInfo.Reset(channel, speakerId, name, content, role, gender, headicon);
            }

            mChatInfoList[(int)channel].Add(chatInfo);

            // 综合频道
            if (channel != Common.TChatChannel.system)
            {
                // Every channel except system is mirrored into all, which drops its own oldest
                // entry when it reaches the cap.
                if (mChatInfoList[(int)Common.TChatChannel.all].Count == MaxLinePerChannel)
                {
                    mChatInfoList[(int)Common.TChatChannel.all].RemoveAt(0);
                }
                mChatInfoList[(int)Common.TChatChannel.all].Add(chatInfo);
            }
            // The event carries, in this order: channel, name, content, speaker id, role, gender
            // and head icon.
            ClientEvent ev = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GENewChatChanged);
            if (ev != null)
            {
                ev.SetID(Common.GameEventID.GENewChatChanged);
                ev.AddParameter((object)channel);
                ev.AddParameter((object)name);
                ev.AddParameter((object)content);
                ev.AddParameter((object)speakerId);
                ev.AddParameter((object)role);
                ev.AddParameter((object)gender);
                ev.AddParameter((object)headicon);
            }
        }

        /// <summary>
        /// 聊天框处理
        /// </summary>
        /// content 聊天内容
        public void refreshChat(Common.TChatChannel chatMode, string content)
        {
            // minus tells listeners how much text left the channel: the dropped line's length plus
            // one, or 0 when nothing was dropped.
            int minus = 0;
            if ((int)chatMode >= 11)
                return;
            if (mChatLists[(int)chatMode].Count == MaxLinePerChannel)
            {
                minus = mChatLists[(int)chatMode][0].Length + 1;
                mChatLists[(int)chatMode].RemoveAt(0);
            }
            mChatLists[(int)chatMode].Add(content);

            // 综合频道
            if (chatMode != Common.TChatChannel.system)
            {
                // The all channel trims its own oldest line; that removal is not reported in
                // minus.
                if (mChatLists[(int)Common.TChatChannel.all].Count == MaxLinePerChannel)
                {
                    mChatLists[(int)Common.TChatChannel.all].RemoveAt(0);
                }
                mChatLists[(int)Common.TChatChannel.all].Add(content);
            }

            ClientEvent ev = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEChatChanged);
            if (ev != null)
            {
                ev.SetID(Common.GameEventID.GEChatChanged);
                ev.AddParameter((object)chatMode);
                ev.AddParameter((object)content);
                ev.AddParameter((object)minus);
            }
            // Spaces HUD notices at least DeltaChatInfoTime apart. With a delta of 2 and the last
            // notice at 10, a line at 11 is scheduled for 12. Another line at 11.5 gives 11.5
            // minus 12, which is below 2, so it is scheduled for 14. Once the gap exceeds the
            // delta, the notice shows at the current time.
            mLastHudShowTime = ((UnityEngine.Time.time - mLastHudShowTime) > xyjClient.Setting.DeltaChatInfoTime) ? UnityEngine.Time.time : (mLastHudShowTime + xyjClient.Setting.DeltaChatInfoTime);
            ClientEvent ev4 = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEShowChannelChanged);
            if (ev4 != null)
            {
                ev4.SetID(Common.GameEventID.GEShowChannelChanged);
                ev4.AddParameter((object)content);
                ev4.AddParameter((object)chatMode);
                ev4.SetTimelock(mLastHudShowTime);
            }
        }

        public uint getNewGroupChatCount()
        {
            uint newCount = 0;
            // The first call takes the whole guild count as the baseline and returns it. Later
            // calls return how many entries are above that baseline.
            if (GroupManager.GetInstance().isFirstGetGroupChatCount)
            {
                newCount = getGroupAllChatInfoCount();//当期消息总数
                GroupManager.GetInstance().mPreGroupChatCount = newCount;
            }
            else
            {
                newCount = getGroupAllChatInfoCount() - GroupManager.GetInstance().mPreGroupChatCount;
            }
            return newCount;
        }


        public uint getGroupAllChatInfoCount()
        {
            uint number = 0;
            // Guards against a guild list that was never created.
            if (null == mChatInfoList[(int)Common.TChatChannel.guild])
                return 0;
            number = (uint)mChatInfoList[(int)Common.TChatChannel.guild].Count;

            return number;
        }

        /// <summary>
        /// Set by SetIsGuide; while it is true, ShowChatWindow does not change the remembered
        /// channel.
        /// </summary>
        bool IsGuild; //是否是点击引导按钮

        #region 聊天更新



        public void Update()
        {
            // Walks backward so RemoveAt(i) does not shift entries still to be visited. A message
            // whose strings are not ready yet stays queued and is retried on the next call.
            for (int i = mChatMsg.Count - 1; i >= 0; i--)
            {
                CChatMsg msg = mChatMsg[i];
                if (msg == null)
                    continue;
                string senderName = string.Empty;
                string phrase = string.Empty;
                bool gotValidStr = true;
                if (msg.SenderNameId != 0)
                {
                    // Only the text before the first carriage return is kept as the name.
                    gotValidStr &= StringManagerClient.instance().getString(msg.SenderNameId, ref senderName);
                    string[] sns = senderName.Split('\r');
                    if (sns.Length > 0)
                        senderName = sns[0];
                }
                if (msg.PhraseId != 0)
                {
                    gotValidStr &= StringManagerClient.instance().getDynString(msg.PhraseId, ref phrase);
                }
                else
                    phrase = msg.Content;


                // An empty name means a server notice and goes to the byte-channel overload;
                // otherwise the player overload runs with role -1.
                if (gotValidStr)
                {
                    if (senderName == string.Empty)
                        processContent(msg.Channel, phrase);
                    else
                        processContent(msg.CharId, senderName, msg.Channel, phrase, msg.VipLevel, msg.TeamId, msg.campType, -1);

                    // The message is cleared and returned to the pool for CreateChatMsg.
                    mChatMsg[i].Clear();

                    mFreeChatMsg.Add(mChatMsg[i]);
                    mChatMsg.RemoveAt(i);
                }
            }


            //语音播报
            if (voiceIdList != null && voiceIdList.Count > 0 && voiceIdList[0] != null)
            {
                // Plays the head of the voice queue whenever nothing is playing. The entry is not
                // removed here; Remove drops it.
                if (!VoiceManager.instance.mIsVoicePlaying && !string.IsNullOrEmpty(voiceIdList[0]))
                {
                    VoiceManager.instance.PlayVoice(voiceIdList[0]);
                }
            }
        }
        #endregion
        #region 聊天发送
        /// <summary>
        /// 发送聊天内容
        /// </summary>
        /// channel 聊天频道
        /// content 聊天内容
        public void SendChannelChat(Common.TChatChannel channel, string content, bool filterSymbol = false)
        {
            // On platform 0, a message whose first space-separated word is \sys or /sys runs the
            // rest as a GM command instead of being sent.
            if (xyjClient.Setting.Platform == 0)
            {
                // 普通语言模式
                // 优先进行作弊指令检查
                if (string.IsNullOrEmpty(content))
                    return;
                int pEnd = content.IndexOf(' ');
                if (pEnd != -1)
                {
                    string headToken = content.Substring(0, pEnd);
                    if (headToken == "\\sys" || headToken == "/sys")
                    {
                        string mSyscontent = content.Substring(pEnd + 1, content.Length - pEnd - 1);
                        GMCommandManager.ExecuteCommand(mSyscontent);
                        return;
                    }
                }
            }
            else
            {
                // 脚本调试模式
                if (channel == Common.TChatChannel.system)
                {
                    // On other platforms, system-channel text always ends in
                    // GMCommandManager.ExecuteCommand, except repairmyui, which returns first. fps
                    // on and fps off also raise the show-fps event before the command runs.
                    switch (content)
                    {
                        case "repairmyui":
                            // 发送修复UI指引指令
                            LorvoNor.MsgBotChat.sendRepairUI();
                            return;
                        case "fps on":
                            {
                                var ev = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GECHANGESHOWFPS);
                                if (ev != null)
                                {
                                    ev.SetID(Common.GameEventID.GECHANGESHOWFPS);
                                    ev.AddParameter((object)true);
                                }
                            }
                            break;
                        case "fps off":
                            {
                                var ev = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GECHANGESHOWFPS);
                                if (ev != null)
                                {
                                    ev.SetID(Common.GameEventID.GECHANGESHOWFPS);
                                    ev.AddParameter((object)false);
                                }
                            }
                            break;
                        default:
                            // 回显
                            if (content.Contains("quality") && content.Length >= 9)
                            {
                                string _life_quality = content.Substring(7);
                                UnityEngine.Debug.LogError(_life_quality);
                            }
                            break;
                    }
                    GMCommandManager.ExecuteCommand(content);

                    return;
                }
            }

            // Channels beyond the eight timing slots are dropped without sending.
            if (mLastSpeechTime.Length <= (byte)channel || mMinDeltaTime.Length <= (byte)channel)
                return;
            // Text starting with a backslash skips the cooldown. Example: cooldown 5, last send at
            // 100, now 103; 3 is below 5, so the message is refused and mIsFast is set.
            if (!content.StartsWith("\\") && (UnityEngine.Time.time - mLastSpeechTime[(byte)channel] < mMinDeltaTime[(byte)channel]))
            {
                //提示过快
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("SPEAK_TOOFAST");
                mIsFast = true;
                return;
            }
            // The time is recorded before local commands and filters run, so even a consumed local
            // command counts as a send for the cooldown.
            mLastSpeechTime[(byte)channel] = UnityEngine.Time.time;

            // 本地聊天指令检查
            if (UnityEngine.Debug.isDebugBuild)
            {
                // Runs only in debug builds; a handled local command is not sent.
                if (ExecuteLocalCommand(content))
                {
                    return;
                }
            }

            if (xyjClient.Setting.FilterChatFace)
            {
                // Limits the number of face markers before anything else changes the text.
                content = FilterFace(content);
            }

            if (filterSymbol && xyjClient.Setting.FilterRTextSymbol)
            {
                // Runs only when the caller asks for it and the setting allows it.
                content = FilterRichText(content);
            }

            // 发送前转换道具链接
            content = TransItemLink(content);

            // Link conversion runs earlier than this and after FilterRichText, because the markup
            // it adds uses '<' and '>', which that filter would turn into '*'. content is passed
            // by ref, so the network call may change it.
            LorvoNor.MsgChat.SendChannelChat((byte)channel, ref content);

            // 公会聊天每发1次信息都会更新此任务数据，服务器程序要求客户端通知
            if (channel == Common.TChatChannel.guild)
                LorvoNor.MsgMission.SendClientEvent(-1);
        }
        /// <summary>
        /// Counts '#' characters and cuts the text just before the one that would exceed twice
        /// ChatFaceMax. With ChatFaceMax 2 the limit is 5, so the fifth '#' and everything after it
        /// are removed, leaving at most four.
        /// </summary>
        public string FilterFace(string content)
        {
            if (string.IsNullOrEmpty(content))
                return content;

            int currentFaceCount = 0;
            int maxFaceCount = xyjClient.Setting.ChatFaceMax * 2 + 1;
            int count = content.Length;
            for (int i = 0; i < count; ++i)
            {
                if (content[i] == mFilterFaceSymbol)
                {
                    ++currentFaceCount;
                }

                if (currentFaceCount == maxFaceCount)
                {
                    content = content.Substring(0, i);
                    break;
                }
            }

            return content;
        }

        /// <summary>
        /// Replaces every '[', ']', '&lt;' and '&gt;' with '*' so a player cannot write markup into
        /// the message.
        /// </summary>
        public string FilterRichText(string content)
        {
            if (string.IsNullOrEmpty(content))
                return content;

            if (mFilterCharList == null)
                return content;

            for (int i = 0; i < mFilterCharList.Length; ++i)
            {
                content = content.Replace(mFilterCharList[i], mFilterReplaceSymbol);
            }

            return content;
        }

        /// <summary>
        /// 处理道具超链接
        /// </summary>
        /// content 聊天内容
        private string TransItemLink(string content)
        {
            // Splits on '$'. The first piece is copied unchanged, and each later piece gets its
            // '$' back. A later piece of at least six characters has its first six read as an
            // inventory location. A filled slot turns those six characters into an item link
            // followed by the rest of the piece; an empty slot keeps the text as typed.
            mItLKStrBuilder.Length = 0;

            if (string.IsNullOrEmpty(content))
                return content;

            string[] strArray = content.Split('$');
            if (strArray == null || strArray.Length <= 1)
                return content;

            // Without a selected character there is no role id for the link, so the text is
            // returned unchanged.
            CharSummary CharInfo = GameClient.GetInstance().GetSelectChar();
            if (CharInfo == null)
                return content;

            for (int i = 0, icount = strArray.Length; i < icount; ++i)
            {
                string str = strArray[i];
                string res = str;
                if (i != 0)
                    res = string.Format("{0}{1}", '$', res);

                if (i == 0 || str == null || str.Length < 6)
                {
                    mItLKStrBuilder.Append(res);
                    continue;
                }
                string headToken = str.Substring(0, 6);
                INVENTORY.TInvLocation invLocation = new INVENTORY.TInvLocation();
                // A six-character head that is not a location aborts the whole conversion and
                // returns the original content, discarding pieces already converted.
                if (invLocation.FromChatString(headToken) == false)
                    return content;

                GameItemSlot slot = PlayerInvManager.GetInstance().GetItem(invLocation);
                if (slot == null || slot.Empty())
                {
                    mItLKStrBuilder.Append(res);
                    continue;
                }

                string itemLink = string.Format(ItLinkSty, CharInfo.RoleID, (int)invLocation.InvType, invLocation.Slot, slot.GetNameRText(true));
                itemLink += str.Substring(6);
                mItLKStrBuilder.Append(itemLink);
            }

            content = mItLKStrBuilder.ToString();

            return content;
        }
        #endregion

        /// <summary>
        /// Raw text of the invalid words file, one word per CRLF line.
        /// </summary>
        public string mInvalidWords = string.Empty;
        public string replaceStr = "***";

        #region 国际化不屏蔽

        /// <summary>
        /// Decodes the loaded bytes as UTF-8.
        /// </summary>
        void Load(byte[] invalidWordsBytes)
        {
            mInvalidWords = Encoding.UTF8.GetString(invalidWordsBytes);
        }
        /// <summary>
        /// 判断名字是否含有屏蔽词
        /// </summary>
        /// <param name="nameStr"></param>
        /// <returns></returns>
        public bool IsContainInvalidWord(string nameStr)
        {
            // With no list loaded every name passes, while an empty or null name is always
            // reported as invalid.
            if (string.IsNullOrEmpty(mInvalidWords))
                return false;

            if (string.IsNullOrEmpty(nameStr))
                return true;

            // The list is split on CRLF on every call. A plain substring match against any word
            // rejects the name, so the word ab rejects xaby.
            string[] invlidStrs = mInvalidWords.Trim().Split(new string[1] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            if (invlidStrs == null || invlidStrs.Length == 0)
                return false;

            for (int i = 0; i < invlidStrs.Length; ++i)
            {
                if (string.IsNullOrEmpty(invlidStrs[i]))
                    continue;

                if (nameStr.Contains(invlidStrs[i]))
                    return true;
            }

            return false;
        }
        #endregion
        /// <summary>
		/// 判断是否战场
		/// </summary>
		/// <returns></returns>
		public bool IsBattlefield()
        {
            // True only while a dungeon is running and its type is Battlefield.
            bool ispalying = DungeonManager.GetInstance().DungeonPlaying();
            if (ispalying)
            {
                Common.TDungeonType type = DungeonManager.GetInstance().GetDunType();
                if (type == Common.TDungeonType.Battlefield)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// ChatInfo history for channel indexes 0 to 10, filled by SendNewChatToWindow and read
        /// through GetChatInfoList.
        /// </summary>
        private List<ChatInfo>[] mChatInfoList = new List<ChatInfo>[11];

        /// <summary>
        /// Auto voice switch per channel index; the constructor replaces this initial list.
        /// </summary>
        public List<bool> mCheckBox = new List<bool>(11) { false, false, false, false, false, false, false, false, false, false, false };

        /// <summary>
        /// Voice id queue: AutoPlayVoice appends, Update plays the first entry, Remove drops the
        /// first entry and ClearAutoData empties it.
        /// </summary>
        public List<string> voiceIdList = new List<string>();
        /// <summary>
        /// Set when SendChannelChat refuses a message for being sent too fast.
        /// </summary>
        public bool mIsFast;
        /// <summary>
        /// 自动播报
        /// </summary>
        private void AutoPlayVoice(Common.TChatChannel channel, string content)
        {
            // Queues a voice id only when the channel has auto voice switched on and the content
            // contains Voice$$. The id is the fourth ':'-separated field, so content with fewer
            // than four fields queues nothing.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            if (Singleton<ChatManager>.GetInstance().mCheckBox.Count <= (int)channel)
            {
                return;
            }
            if (!Singleton<ChatManager>.GetInstance().mCheckBox[(int)channel])
            {
                return;
            }
            if (!content.Contains("Voice$$"))
            {
                return;
            }
            var list = content.Split(':');
            if (list.Length >= 4)
            {
                voiceIdList.Add(list[3]);
            }
        }

        /// <summary>
        /// 执行本地聊天指令
        /// </summary>
        private bool ExecuteLocalCommand(string content)
        {
            // Only \hide is recognised. It hides chat_panel, disables the current UI camera and
            // hides the head info root, then reports the text as handled.
            if (string.IsNullOrEmpty(content))
            {
                return false;
            }
            if (content.StartsWith(@"\hide"))
            {
                if (GameUIManager.instance != null)
                {
                    GameUIManager.instance.ShowWindow("chat_panel", false);
                }
                if (UICamera.currentCamera != null)
                {
                    UICamera.currentCamera.enabled = false;
                }
                if (UIHeadInfoPanelEx.GetHeadRoot() != null)
                {
                    UIHeadInfoPanelEx.GetHeadRoot().SetActive(false);
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Removes the first queued voice id, which is the one Update plays; List.Remove deletes
        /// the first equal entry, which is that one.
        /// </summary>
        public void Remove()
        {
            //语音播报
            if (Singleton<ChatManager>.GetInstance().voiceIdList != null && Singleton<ChatManager>.GetInstance().voiceIdList.Count > 0 && Singleton<ChatManager>.GetInstance().voiceIdList[0] != null)
            {
                Singleton<ChatManager>.GetInstance().voiceIdList.Remove(Singleton<ChatManager>.GetInstance().voiceIdList[0]);
            }
        }

        /// <summary>
        /// Empties the voice queue so Update has nothing left to play.
        /// </summary>
        public void ClearAutoData()
        {
            if (Singleton<ChatManager>.GetInstance().voiceIdList != null)
            {
                Singleton<ChatManager>.GetInstance().voiceIdList.Clear();
            }
        }
    }
}
