/*
 * Routes coded message strings to the game's display channels, such as screen text, prompts, chat
 * tabs, notices, UI effects and audio. Load must run after Init: it turns each configured channel
 * line into a clause-name entry in mChanelMap. Every Show path ends in ShowClauseText, which
 * splits an optional "&NAME#opt#opt&" header from the body and looks up NAME's channel
 * description. It then hands each bracketed target in that description to ShowMessageByLoc, and
 * finally plays any particle effect or audio named in the header. mSB is one shared scratch
 * builder reused by Load, ShowMessage and ShowClauseText.
 */
using System;
using System.Collections.Generic;
using System.Text;
using T3GameClient;
using GalsaTix;
using ZentaRix;
using UnityEngine;
using static xyjClient;

namespace Common
{
    class MessageCodeMgr : Singleton<MessageCodeMgr>
    {
        /// <summary>
        /// Static accessor that simply returns the shared instance from the Singleton base.
        /// </summary>
        public static MessageCodeMgr Singleton()
        {
            return GetInstance();
        }

        /// <summary>
        /// Clause names are matched as strings against mChanelMap keys; here only DEFAULT's name is
        /// used, as the fallback key when parsing fails.
        /// </summary>
        public enum ClauseType
        {
            DEFAULT = 0,
            SCRSYS,     // 系统屏幕文本
            CREERR,     // 创建角色时的屏幕文本
            WINTIP,     // 窗口提示文本
            CHAT,       // 聊天框中文本
            LINGXU,     // 灵虚秘境进出场文本
            FBTALK,     // 副本中聊天文本，可扩充到聊天框
            FBINFO,     // 副本中的提示文本，可扩充到聊天框
            SYSPROMPT,  // 确认弹出框，不是2D
            GMMSG,      // GM公告
            AROUND,     // 周围文本

            MIDSTORY,   // 中间主线文本
            PLYMSG,     // 玩家喊话文本
            HORNMSG,    // 号角喊话文本
            QUESTMSG,   // 任务信息框文本
            SELLMSG,    // 摆摊广播文本
            IU_GUILD_CHAT, //--帮会聊天
            IU_UNIVERSE_CHAT, //--世界聊天
            UIFX, //--特效
            AUDIO,//--语音
            MEET_NOTICE,//--蜀山
            SYSINFO,//系统信息ScreenMessages Panel
            SYSINFOEX,//系统信息, Don't Clean
        };
        /// <summary>
        /// Parsed by name, case-insensitively, from the first label inside a channel's brackets, so
        /// renaming a member breaks matching against configured channel text.
        /// </summary>
        public enum TextLocation
        {
            DEFAULT = 0,
            SCRSYS,     // 系统屏幕文本
            CREERR,     // 创建角色时的屏幕文本
            WINTIP,     // 窗口提示文本
            CHAT,       // 聊天框中文本
            LINGXU,     // 灵虚秘境进出场文本
            FBTALK,     // 副本中聊天文本，可扩充到聊天框
            FBINFO,     // 副本中的提示文本，可扩充到聊天框
            SYSPROMPT,  // 确认弹出框，不是2D
            AROUND,     // 周围文本
            GMMSG,      // GM公告
            MIDSTORY,   // 中间主线文本
            PLYMSG,     // 玩家喊话文本
            HORNMSG,    // 号角喊话文本
            QUESTMSG,   // 任务信息框文本
            SELLMSG,    // 摆摊广播文本
            IU_GUILD_CHAT,//--帮会聊天
            IU_UNIVERSE_CHAT,//--世界聊天
            UIFX,//--特效
            AUDIO,//--语音
            MEET_NOTICE,//--蜀山
            SYSINFO,//系统信息ScreenMessages Panel
            SCRPROMPT,//--消息提示层，主要用于提示
            SYSINFOCHAT,//系统信息 and Chat, Don't Clean
            CAMP,//--阵营
        };

        /// <summary>
        /// Audio name taken from an "AD:" header option; reset at the start of every ShowClauseText
        /// call.
        /// </summary>
        string mAudioFile = string.Empty;
        /// <summary>
        /// Clause name to channel description, for example "[WINTIP]"; it stays null until Init
        /// runs.
        /// </summary>
        Dictionary<string, string> mChanelMap;
        StringBuilderEx mSB = new StringBuilderEx();

        /// <summary>
        /// Short name of the character named by the last dynamic string received; header effects
        /// play above characters with this name, and it persists until the next OnReceiveDynStr.
        /// </summary>
        string mCurGongGaoPlayName = string.Empty;

        public MessageCodeMgr()
        {

        }

        /// <summary>
        /// Must be called before Load, Clear or any Show call, because they dereference mChanelMap.
        /// </summary>
        public void Init()
        {
            mChanelMap = new Dictionary<string, string>();
            mAudioFile = string.Empty;
        }

        /// <summary>
        /// Empties the map, so Load has to run again before clauses resolve.
        /// </summary>
        public void Clear()
        {
            mChanelMap.Clear();
            mAudioFile = string.Empty;
        }

        /// <summary>
        /// Returns false if Init has not run, if no channels are configured, or if any exception
        /// occurs; entries added before a failure stay in the map.
        /// </summary>
        public bool Load()
        {
            if (mChanelMap == null)
            {
                return false;
            }
            if (Setting.Channels == null || 0 == Setting.Channels.Count)
            {
                return false;
            }
            try
            {
                for (int i = 0; i < Setting.Channels.Count; i++)
                {
                    // Reset the shared builder so each channel line is scanned on its own.
                    mSB.Length = 0;
                    if (string.IsNullOrEmpty(xyjClient.Setting.Channels[i].Chanel))
                    {
                        continue;
                    }
                    mSB.Append(Setting.Channels[i].Chanel);

                    StringBuilderEx value = new StringBuilderEx();
                    string key = ClauseType.DEFAULT.ToString();
                    bool change = true;

                    // Text before the first '[' becomes the key and everything from that '['
                    // onward becomes the value. For example, "WINTIP [WINTIP]" gives key "WINTIP"
                    // and value "[WINTIP]". A line with no '[' is stored whole under "DEFAULT".
                    for (int j = 0, max = mSB.Length; j != max; ++j)
                    {
                        if ((mSB[j] == '[') && change)
                        {
                            try
                            {
                                key = value.ToString().Trim();
                            }
                            catch (Exception ex)
                            {
                                Debug.LogWarning(ex);
                                key = ClauseType.DEFAULT.ToString();
                            }

                            value.Length = 0;
                            // Only the first '[' switches from key to value; later brackets are
                            // kept in the value.
                            change = false;
                        }
                        value.Append(mSB[j]);
                    }

                    // For duplicate keys, the first configured line wins.
                    if (!mChanelMap.ContainsKey(key))
                    {
                        mChanelMap.Add(key, value.ToString());
                    }
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public void ShowMessage( string key )
        {
            // Empty keys and "0" show nothing.
            if (string.IsNullOrEmpty(key))
            {
                return;
            }
            if (key.Equals("0"))
            {
                return;
            }

            string retText = string.Empty;
            bool bStatus = StrMgrEx.GetInstance().GetStrEx(key, out retText);

            if (bStatus && !string.IsNullOrEmpty(retText))
            {
                ShowClauseText(retText, key);
            }
            else
            {
                // When no text is found, a "&SCRSYS&Unknow Error [key]" clause is built so the
                // failure still appears through the SCRSYS channel.
                mSB.Length = 0;
                mSB.AppendFormat("&SCRSYS&Unknow Error [{0}]", key);
                ShowClauseText(mSB.ToString(), key);
            }
        }


        /// <summary>
        /// Same as ShowServerMessageCode(key, pBParam): a null parameter falls back to the plain
        /// key lookup.
        /// </summary>
        public void ShowMessage(string key, PBParam pBParam)
        {
            ShowServerMessageCode(key, pBParam);
        }

        public void ShowServerMessageCode( string clause )
        {
            ShowClauseText( clause );
        }
        /// <summary>
        /// Records the name carried by the packet before routing its text, so the effect step in
        /// ShowClauseText places effects above that character.
        /// </summary>
        public void OnReceiveDynStr(PBDynStr pb)
        {
            if (null == pb)
            {
                return;
            }

            mCurGongGaoPlayName = StrMgrEx.GetInstance().GetNameStr(pb);

            string text = StrMgrEx.GetInstance().GetStr(pb);
            ShowClauseText(text);
        }
        public void ShowServerMessageCode(string key, PBParam pBParam)
        {
            if (pBParam == null)
            {
                ShowMessage(key);
            }
            else
            {
                // Resolves the key with its parameters and routes the result, without
                // ShowMessage's unknown-error fallback.
                string text = StrMgrEx.GetInstance().GetStr(key, pBParam);

                ShowClauseText(text);
            }
        }


        /// <summary>
        /// Shows text through the message panel as a plain string.
        /// </summary>
        public void ShowMsgText(string msgText)
        {
            MsgPanelManager.GetInstance().ShowMsgPanel(TMsgType.MsgString, msgText);
        }

        /// <summary>
        /// Player-shout variant of ShowMsgText, using the player message panel.
        /// </summary>
        public void ShowPLYMsgText(string msgText)
        {
            MsgPanelManager.GetInstance().ShowPLYMsgPanel(TMsgType.MsgString, msgText);
        }

        void ShowCreatePlayerMsgText(string msgText)
        {
            // 创建玩家时的提示文本
            ClientEvent e = ClientEventManager.GetInstance().AddEvent(GameEventID.GECreateCharError);
            if (e != null)
            {
                e.SetID(GameEventID.GECreateCharError);
                e.AddParameter(msgText);
            }
        }

        void ShowDungeonMsgText(string msgText)
        {
            // 副本中文本
            ClientEvent e = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIFBInfo);
            if (e != null)
            {
                e.SetID(GameEventID.GEUIFBInfo);
                e.AddParameter(msgText);
            }
        }

        /// <summary>
        /// output may be wrapped in an &lt;S=...&gt; style tag, while outputNoStyle is the bare
        /// body; the UIFX and AUDIO cases use the bare body as a panel parameter or audio name.
        /// </summary>
        void ShowMessageByLoc(TextLocation location, ref string output, ref string outputNoStyle, string key)
        {
            switch (location)
            {
                case TextLocation.SCRSYS:
                    {
                        ShowMsgText(output);
                    }
                    break;
                case TextLocation.CREERR:
                    {
                        ShowCreatePlayerMsgText(output);
                    }
                    break;
                case TextLocation.WINTIP:
                    {
                        // Queues a prompt event whose parameters are, in order,
                        // PromptUIType.UnKnown, false, then the text; listeners read them in that
                        // order.
                        ClientEvent e = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIPromptMsgShow);
                        if (e != null)
                        {
                            e.SetID(GameEventID.GEUIPromptMsgShow);
                            e.AddParameter(PromptUIType.UnKnown);
                            e.AddParameter(false);
                            e.AddParameter(output);                         
                        }
                    }
                    break;
                case TextLocation.CHAT:
                {
                    // Adds the text to the universe channel's new-chat list and to its chat view.
                    ChatManager.GetInstance().refreshNewChat(TChatChannel.universe, 0, string.Empty, output, true, -1, -1, PBEGuildMemberPost.eGMP_Normal);
                    ChatManager.GetInstance().refreshChat(TChatChannel.universe, output);
                    break;
                }
                case TextLocation.FBTALK:
                    {
                        // 副本聊天
                        string[] tmpStr = output.Split( '|' );
                        if( tmpStr.Length >= 3 )
                        {
                            UInt32 instId = 0;
                            string text = tmpStr[0] + tmpStr[2];
                            if( UInt32.TryParse( tmpStr[1], out instId ) )
                            {
                                LorvoNor.MsgClient.FBTalk( instId, ref text );
                            }
                        }
                    }
                    break;
                case TextLocation.SCRPROMPT:
                    {
                        // 文本提示消息框,不是2D层
                        TargetTipMgr.GetInstance().ShowTargetTipWindow(output, null);
                    }
                    break;
                case TextLocation.FBINFO:
                    {
                        // 副本提示文本
                        ShowDungeonMsgText( output );
                    }
                    break;
                case TextLocation.SYSPROMPT:
                    {
                        //确认消息框,不是2D层
                        AffrimManager.GetInstance().ShowAffrimWindow(output, null, null);

                        // 若loading界面仍在显示，就把它关掉，要不然窗口会一直被loading遮挡住
                        if (GameUIManager.instance.IsPanelVisible("loading_panel"))
                        {
                            GameUIManager.instance.CloseWindowToRollback("loading_panel");
                        }
                    }
                    break;
                case TextLocation.GMMSG:
                    {
                        //滚动GM公告
                        AnnounceNoticeManagerEx.GetInstance().PushNotice(output);

                    }
                    break;
                case TextLocation.MIDSTORY:
                    {
                    }
                    break;
                case TextLocation.PLYMSG:
                    {
                        ShowPLYMsgText(output);
                    }
                    break;
                case TextLocation.HORNMSG:
                    {
                    }
                    break;
                case TextLocation.SELLMSG:
                    {
                    }
                    break;
                case TextLocation.IU_GUILD_CHAT:
                    {
                        GroupManager.GetInstance().sendMsgToGuildIU(output);
                    }
                    break;
                case TextLocation.IU_UNIVERSE_CHAT:
                    {
                        GroupManager.GetInstance().sendMsgToUniverseIU(output);
                    }
                    break;
                case TextLocation.UIFX:
                    {
                        // Opens the effects panel with the body as its only parameter, and only
                        // when the body is non-empty and the panel is not already open.
                        if (!string.IsNullOrEmpty(outputNoStyle) && !GameUIManager.instance.IsPanelVisible("special_effects_panel"))
                        {
                            List<string> paramList = new List<string>() { outputNoStyle };

                            GameUIManager.instance.ShowWindow("special_effects_panel",
                                true,
                                paramList,
                                null);
                        }
                    }
                    break;
                case TextLocation.AUDIO:
                    {
                        // The body text itself is the name passed to the audio player.
                        if (!string.IsNullOrEmpty(outputNoStyle))
                        {
                            AudioManager.GetInstance().PlayAudioSimple(outputNoStyle);
                        }
                    }
                    break;
                case TextLocation.MEET_NOTICE:
                    {
                        // 蜀山
                        ChatManager.GetInstance().refreshNewChat(TChatChannel.guild, 0, string.Empty, output, true, -1, -1, PBEGuildMemberPost.eGMP_Normal);
                        ChatManager.GetInstance().refreshChat(TChatChannel.guild, output);
                    }
                    break;
                case TextLocation.SYSINFO:
                    {
                        ChatManager.GetInstance().disPlaySysNewChat(output);
                    }
                    break;
                case TextLocation.SYSINFOCHAT:
                    {
                        // Unlike SYSINFO, also appends the text to the system chat channel.
                        ChatManager.GetInstance().disPlaySysNewChat(output);
                        ChatManager.GetInstance().refreshChat( TChatChannel.system, output );
                    }
                    break;
                case TextLocation.CAMP:
                {
                    // 阵营
                    ChatManager.GetInstance().refreshNewChat(TChatChannel.camp, 0, string.Empty, output, true, -1, -1, PBEGuildMemberPost.eGMP_Normal);
                    ChatManager.GetInstance().refreshChat(TChatChannel.camp, output);
                    break;
                }
                default:
                    break;
            }
        }

        /// <summary>
        /// Resolves text with the condition strings through StrMgrEx, then routes the result like
        /// any other clause.
        /// </summary>
        public void ShowClauseText(string text, string[] conditionStr)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            string retStr = string.Empty;

            retStr = StrMgrEx.GetInstance().GetStr(text, conditionStr);

            MessageCodeMgr.GetInstance().ShowClauseText(retStr);
        }

        // 显示信息列表
        public void ShowClauseText(string text, string key = "")
        {
            // Header state is reset on every call, so options never carry over between messages.
            mAudioFile = string.Empty;
            bool is_fx_in_ui = false;
            string fx_file = string.Empty;
            string clauseKey = ClauseType.DEFAULT.ToString();
            bool bReadFx = false;

            mSB.Length = 0;
            // Copies the text into the shared builder; the scan below finishes before mSB is reset
            // to build output.
            mSB.Append(text);

            StringBuilderEx bufValue = new StringBuilderEx();
            for (int i = 0, max = mSB.Length; i != max; ++i)
            {
                // A leading '&' only opens the header and is skipped.
                if (mSB[i] == '&' && i == 0)
                {
                    continue;
                }

                // The first '&' after index 0 closes the header: everything gathered so far, such
                // as "SCRSYS#AD:x#FX:y", is parsed as options. Because bReadFx is then set, later
                // '&' characters stay in the body. With no closing '&', the whole text is the body
                // and the clause key stays DEFAULT.
                if (mSB[i] == '&' && i != 0 && !bReadFx)
                {
                    bReadFx = true;

                    string[] strInfo = bufValue.ToString().Split('#');

                    //3个值：#SCRSYS#AD:AUDIO#FX:==XX==
                    if (strInfo.Length >= 1)
                    {
                        //前缀
                        try
                        {
                            clauseKey = strInfo[0].Trim();
                        }
                        catch (Exception ex)
                        {
                            Debug.LogWarning(ex);
                            clauseKey = ClauseType.DEFAULT.ToString();
                        }
                    }
                    else
                    {
                        Debug.LogWarning("Parse Error!!!");
                        return;
                    }

                    // Only header parts 1 and 2 are read, so at most two options count; each needs
                    // "NAME:value", and NAME is compared without case after trimming.
                    for (int k = 1; k < strInfo.Length; ++k)
                    {
                        if (k == 3)
                        {   
                            break;
                        }

                        string[] okKey = strInfo[k].Split(':');
                        if (okKey.Length >= 2)
                        {
                            if ("AD" == okKey[0].Trim().ToUpper())
                            {
                                //音频
                                mAudioFile = okKey[1].Trim();
                            }
                            else if ("FX" == okKey[0].Trim().ToUpper())
                            {
                                fx_file = okKey[1].Trim();
                            }
                            else if ("FX_UI" == okKey[0].Trim().ToUpper())
                            {
                                is_fx_in_ui = true;
                                fx_file = okKey[1].Trim();
                            }
                            else if ("QB" == okKey[0].Trim().ToUpper() )
                            {
                                // QuickBuy runs while the header is parsed, even if the clause is
                                // unknown or the message is not shown.
                                SuperTradeManager.GetInstance().QuickBuy(okKey[1].Trim());
                            }
                        }
                    }

                    // Clears the header text so the builder now collects only the body.
                    bufValue.Length = 0;
                }
                else
                {
                    bufValue.Append(mSB[i]);
                }
            }

            string chanelKey = string.Empty;
            // An unknown clause key or an empty channel value ends the call here, so header
            // effects and audio do not play.
            if (mChanelMap.ContainsKey(clauseKey))
            {
                chanelKey = mChanelMap[clauseKey];
            }
            else
            {
                return;
            }
            if (string.Empty == chanelKey)
            {
                return;
            }

            //获取类型字符串
            StringBuilderEx buffer = new StringBuilderEx(chanelKey);
            int p = 0;
            int maxLen = buffer.Length;
            // Walks the channel description; each '[' group is one target, so a description with
            // several groups routes the same body to several locations.
            while (p != maxLen)
            {
                if (buffer[p] == '[')
                {
                    p++;
                    // An empty "[]" group stops all routing and also skips effects and audio.
                    if (buffer[p] == ']')
                    {
                        return;
                    }

                    StringBuilderEx textColorKey = new StringBuilderEx();
                    StringBuilderEx chanelType = new StringBuilderEx();

                    // The first label is the location name and is required; if it fails to parse,
                    // the call ends.
                    CI18N.skipWhiteSpace(ref buffer, ref p, ref maxLen, null, true);
                    if (!CI18N.parseLabel(ref buffer, ref p, ref maxLen, ref chanelType))
                    {
                        return;
                    }

                    CI18N.skipWhiteSpace(ref buffer, ref p, ref maxLen, null, true);
                    // An optional second label gives the style key; when present, the body is
                    // wrapped as "<S=key>body</S>".
                    if (!CI18N.parseLabel(ref buffer, ref p, ref maxLen, ref textColorKey))
                    {
                    }

                    //获取@的替换后的原始字符
                    string outputStrnoStyle = bufValue.ToString();
                    //append字符串格式
                    mSB.Length = 0;
                    if (textColorKey.Length != 0)
                    {
                        mSB.AppendFormat("<S={0}>{1}</S>", textColorKey.ToString(), outputStrnoStyle);
                    }
                    else
                    {
                        mSB.Append(outputStrnoStyle);
                    }
                    
                    //append颜色
                    string output = mSB.ToString();

                    //解析通道类型
                    TextLocation location = TextLocation.DEFAULT;
                    try
                    {
                        // Unknown location names log a warning and become DEFAULT, which routes
                        // nothing.
                        location = (TextLocation)Enum.Parse(typeof(TextLocation), chanelType.ToString().Trim(), true);
                    }
                    catch (Exception ex)
                    {
                        Debug.LogWarning(ex);
                        location = TextLocation.DEFAULT;
                    }

                    //不支持SELLMSG摆摊广播文本
                    if (location == TextLocation.SELLMSG)
                        return;

                    // DEFAULT locations and empty bodies are skipped, but scanning continues with
                    // the next group.
                    if (TextLocation.DEFAULT != location && string.Empty != outputStrnoStyle) // 非默认类型
                    {
                        ShowMessageByLoc(location, ref output, ref outputStrnoStyle, key); 
                    }

                }
                else
                {
                    ++p;
                }
            }

            // The effect named by FX or FX_UI plays 0.5 units above the matching character(s) and
            // is handed to FxManager with 15.0. A missing local user or entity list ends the call,
            // skipping the UI effect and audio.
            if (string.Empty != fx_file)
            {
                UserEntity user = EntityManager.GetInstance().GetUserEntity();
                if (user == null)
                {
                    return;
                }

                // If the recorded name is the local user's short name, only the user gets the
                // effect; otherwise every character entity with that short name gets one.
                if (mCurGongGaoPlayName == user.GetShortName())
                {
                    Vector3 userPos = user.GetPosition();
                    Vector3 v3 = new Vector3(userPos.x, userPos.y + 0.5f, userPos.z);
                    ParticleInstance userPart = FxManager.GetInstance().CreateParticleInstance(fx_file, v3, 0);

                    if (userPart != null)
                    {
                        FxManager.GetInstance().AddFX(userPart, 15.0f);
                    }
                }
                else
                {
                    EntityCL[] hero_list = EntityManager.GetInstance().entityList;
                    if (hero_list == null)
                    {
                        return;
                    }

                    CharacterEntity hero = null;
                    for (int i = 0; i < hero_list.Length; ++i)
                    {
                        hero = hero_list[i] as CharacterEntity;
                        if (hero == null)
                        {
                            continue;
                        }
                        if (hero.GetShortName().Equals(mCurGongGaoPlayName))
                        {
                            float p_x = hero.GetPosition().x;
                            float p_y = hero.GetPosition().y;
                            float p_z = hero.GetPosition().z;
                            p_y += 0.5f;
                            Vector3 v3 = new Vector3(p_x, p_y, p_z);
                            ParticleInstance Part = FxManager.GetInstance().CreateParticleInstance(fx_file, v3, 0);
                            
                            if (Part != null)
                            {
                                FxManager.GetInstance().AddFX(Part, 15.0f);
                            }
                        }
                    }
                }
                //fx in ui
                if (is_fx_in_ui)
                {
                    GameUIManager.instance.PlaySpecialFx(fx_file);
                }
            }
            // Audio from an "AD:" option plays last, after routing and effects.
            if (string.Empty != mAudioFile)
            {
                AudioManager.GetInstance().PlayAudioSimple(mAudioFile);
            }
        }
    }
}
