/*
 * Shows a scrolling chat window: one cloned row per message for the selected channel, plus an
 * input area for text, faces, phrases, links and recorded voice that sends through ChatManager.
 * Awake finds child objects by path, wires the buttons and tabs, and registers event handlers,
 * which OnRemove unregisters. A tab click calls SetChatChannel, which sets the send channel and
 * title, and then SetShowChannel, which stores the view channel, tells ChatManager, and rebuilds
 * the rows in CoroutineShow. Live messages arrive through OnChatContentChanged. AddMessage and
 * RefreshChat stack each new row below the last using mChatPosition. The row objects, row records
 * and head icons are emptied together in ClearChat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using T3GameClient;
using Common;

internal class UIChatPanel2 : GameUIPanelBase
{
    /// <summary>
    /// Per-row record kept in mUIChatInfoList. RefushString searches its content and rewrites the
    /// text of its richlabel in place when voice playback state changes.
    /// </summary>
    public class UIChatInfo
    {
        public MessageType msgType;
        public string name;
        public string content;
        /// <summary>
        /// Set by RefreshChat to whichever label received the content: l2 for voice rows, l0
        /// otherwise.
        /// </summary>
        public ExUIRichLabel richlabel;
        public string headIcon;

        public UIChatInfo(MessageType type, string name, string content, ExUIRichLabel label, string headicon)
        {
            msgType = type;
            this.name = name;
            this.content = content;
            this.richlabel = label;
            this.headIcon = headicon;
        }
    }

    /// <summary>
    /// Chooses the template AddMessage clones: Self uses template and Other uses template1. Unknow
    /// matches neither branch, so it produces no row.
    /// </summary>
    public enum MessageType
    {
        Unknow = 0,
        Self = 1,
        Other = 2
    }

    /// <summary>
    /// OnSendClick lowercases the first four characters of the input and compares them with this
    /// prefix. For "CMD abc" that gives "cmd ", so only "abc" is sent on the system channel. The
    /// input must be longer than the prefix, so the text "cmd " on its own is sent as ordinary
    /// chat.
    /// </summary>
    private const string CMD = "cmd ";
    private const string SeatchCMD = "\\cmd";
    /// <summary>
    /// Static flag set true in OpenUI and false in OnCloseClick, in both cases only when the
    /// close-button collider was found.
    /// </summary>
    public static bool ChatPanelOpen = false;
    /// <summary>
    /// OnShow splits the current input on '$' and appends links only while the piece count is at
    /// most this value. "a$b" gives 2 pieces and links are added; "a$b$c" gives 3 and the
    /// ITEM_LINK_LIMIT message is shown instead.
    /// </summary>
    public const int ITEM_LINK_NUM = 2;
    /// <summary>
    /// Channel used for sending and voice recording. SetChatChannel replaces it, and its range
    /// guard leaves it unchanged for values above 10.
    /// </summary>
    private TChatChannel mChatChannel = TChatChannel.clientChannelCount;
    /// <summary>
    /// One HeadIconBase per row created in RefreshChat. Each entry gets Clear() before the list is
    /// replaced in ClearChat and OnRemove.
    /// </summary>
    private List<HeadIconBase> mHeadIconList = new List<HeadIconBase>();
    private ExUITab mFormTeamTab = null;
    private ExUITab mUniverseTab = null;
    private ExUITab mGuildTab = null;
    private ExUITab mTeamTab = null;
    private ExUITab mBattleTab = null;
    private ExUITab mSystemTab = null;
    /// <summary>
    /// Hidden templates under lv1. NGUITools.AddChild clones them under mParentObj, and RefreshChat
    /// activates each clone.
    /// </summary>
    private GameObject mSelfPrefab = null;
    private GameObject mFriendPrefab =null;
    private GameObject mParentObj = null;
    private GameObject mInputObj =null;
    private GameObject mVoiceSend = null;
    private GameObject mTypeVoice = null;
    private GameObject mTypeText = null;
    private ExUIDraggablePanel mDragPanel= null;
    /// <summary>
    /// Row objects in insertion order, oldest first. AddMessage destroys the entry at index 0 once
    /// the count exceeds ChatMaxInfoCount.
    /// </summary>
    private List<GameObject> mChatObjList= null;

    private UIInput mInputLabel = null;
    private UILabel mChatNameLabel = null;
    /// <summary>
    /// Local y of the next row. It starts at 0, moves down by each row's height plus
    /// ChatItemInterval, and returns to 0 in ClearChat.
    /// </summary>
    private float mChatPosition = 0.0f;

    private UISlicedSprite mBack = null;
    /// <summary>
    /// Faces inserted since the last ResetInput, checked against ChatFaceMax in OnFaceChanged.
    /// </summary>
    private int mFaceCount = 0;

    private UIButton lockButton = null;
    private UIButton rollButton = null;

    private GameObject mInputObje = null;
    private GameObject mTeamLabel = null;
    /// <summary>
    /// When true, incoming messages never auto-scroll and the drag panel accepts dragging.
    /// UpdataPanelScroll toggles it.
    /// </summary>
    private bool hasLockScroll = false;

    //当前显示频道
    public static TChatChannel mShowChannel = TChatChannel.speackChannelCount;
    //聊天内容列表
    private List<UIChatInfo> mUIChatInfoList=null;
    //聊天信息
    private List<ChatManager.ChatInfo> chatInfoList = null;
    //tweenPosition
    private TweenPosition m_TweenPosition = null;
    //勾选自动对话
    private ExUICheckbox mCheck=null;

    /// <summary>
    /// Collider of CloseBtn. OpenUI and OnCloseClick switch it together with ChatPanelOpen.
    /// </summary>
    private BoxCollider mBoxCollider=null;

    // Use this for initialization
    void Awake()
    {
        // Every later lookup is relative to Anchor/BgWindow. If it is missing, Awake returns
        // before any list is created or handler registered.
        GameObject Anchor = ObjectCommon.GetChild(gameObject, "Anchor/BgWindow", false);
        if(Anchor == null) return;

        m_TweenPosition = Anchor.GetComponent<TweenPosition>();
        mChatObjList = new List<GameObject>();
        mUIChatInfoList = new List<UIChatInfo>();
        mDragPanel = ObjectCommon.GetChildComponent<ExUIDraggablePanel>(Anchor, "List1/sv");
        mParentObj = ObjectCommon.GetChild(mDragPanel.gameObject, "ExUIGrid", false);
        // Rows are positioned by hand in RefreshChat from mChatPosition, with this grid component
        // switched off.
        ExUIGrid grid =mParentObj.GetComponent<ExUIGrid>();
        if(grid != null)
            grid.enabled = false;

        // The template parent is hidden so the templates never show as rows themselves; only their
        // clones are activated.
        GameObject templateParent = ObjectCommon.GetChild(mParentObj, "ExUIDragPanelContents/lv1", false);
        if(templateParent != null)
            templateParent.SetActive(false);
        mSelfPrefab = ObjectCommon.GetChild(templateParent, "template", false);
        if(mSelfPrefab != null) mSelfPrefab.SetActive(false);
        mFriendPrefab = ObjectCommon.GetChild(templateParent, "template1", false);
        if (mFriendPrefab != null) mFriendPrefab.SetActive(false);

        mChatNameLabel = ObjectCommon.GetChildComponent<UILabel>(Anchor, "Title");
        mInputObje = ObjectCommon.GetChild(Anchor, "InputObj", false);
        mInputObj = ObjectCommon.GetChild(Anchor, "InputObj/Input", false);
        // mInputObj is dereferenced directly, so InputObj/Input must exist under the anchor.
        mInputLabel = mInputObj.GetComponent<UIInput>();
        // Starts with an empty input and a zero face count.
        ResetInput();
        mTeamLabel = ObjectCommon.GetChild(Anchor, "l0", false);
        if(mTeamLabel != null)
            mTeamLabel.SetActive(false);

        UIButton inputSendButton = ObjectCommon.GetChildComponent<UIButton>(Anchor, "InputObj/btn2");

        if(inputSendButton != null)
        {
            EventDelegate.Set(inputSendButton.onClick, OnSendClick );
        }
        // The same local is reused: Btn0 is wired to close the panel, not to send.
        inputSendButton = ObjectCommon.GetChildComponent<UIButton>(Anchor, "Btn0");
        if(inputSendButton != null)
        {
            EventDelegate.Set(inputSendButton.onClick, OnCloseClick );
        }
        UIButton closeButton = ObjectCommon.GetChildComponent<UIButton>(gameObject, "CloseBtn");
        if(closeButton != null)
        {
            mBoxCollider = ObjectCommon.GetChildComponent<BoxCollider>(gameObject, "CloseBtn");
            EventDelegate.Set(closeButton.onClick, OnCloseClick);
        }

        mVoiceSend = ObjectCommon.GetChild(Anchor, "InputObj/btn0", false);
        if(mVoiceSend != null)
        {
            // Uses onPress rather than onClick, so pressing starts a recording and releasing stops
            // it in OnVoicePress.
            UIEventListener listener = UIEventListener.Get(mVoiceSend);
            listener.onPress = OnVoicePress;
        }

        //表情
        GameObject expression = ObjectCommon.GetChild(Anchor, "InputObj/btn1", false);
        if (expression != null)
        {
            UIEventListener listener = UIEventListener.Get(expression);
            listener.onClick = OnExpressionBtnClick;
        }

        //消息滚动
        lockButton = ObjectCommon.GetChildComponent<UIButton>(Anchor, "lockbtn");
        if (lockButton != null)
        {
            EventDelegate.Set(lockButton.onClick, UpdataPanelScroll);
        }
        rollButton = ObjectCommon.GetChildUIButton(Anchor, "rollbtn");
        if (null != rollButton)
        {
            EventDelegate.Set(rollButton.onClick, UpdataPanelScroll);
        }
        InitPanelScroll();

        //大厅
        mFormTeamTab = ObjectCommon.GetChildExUITab(Anchor, "Tab0");
        if (mFormTeamTab != null)
        {
            mFormTeamTab.OnClickHandler = OnFormTeamClicked;
            mFormTeamTab.pressed = false;
        }
        //世界
        mUniverseTab = ObjectCommon.GetChildComponent<ExUITab>(Anchor, "Tab1");
        if (mUniverseTab != null)
        {
            mUniverseTab.OnClickHandler = OnUniverseClicked;
            mUniverseTab.pressed = false;
        }
        //公会
        mGuildTab = ObjectCommon.GetChildComponent<ExUITab>(Anchor, "Tab3");
        if (mGuildTab != null)
        {
            mGuildTab.OnClickHandler = OnGuildClicked;
            mGuildTab.pressed = false;
        }
        //队伍
        mTeamTab = ObjectCommon.GetChildComponent<ExUITab>(Anchor, "Tab2");
        if (mTeamTab != null)
        {
            mTeamTab.OnClickHandler = OnTeamClicked;
            mTeamTab.pressed = false;
        }
        //系统
        mSystemTab = ObjectCommon.GetChildComponent<ExUITab>(Anchor, "Tab5");
        if (mSystemTab != null)
        {
            mSystemTab.OnClickHandler = OnSystemClicked;
            mSystemTab.pressed = false;
        }
        //战场
        mBattleTab = ObjectCommon.GetChildComponent<ExUITab>(Anchor, "Tab4");
        if (mBattleTab != null)
        {
            mBattleTab.OnClickHandler = OnBattleClicked;
            mBattleTab.pressed = false;
        }

        // Per-channel auto-dialog checkbox. Its state is stored in ChatManager.mCheckBox, indexed
        // by the numeric channel value.
        mCheck = ObjectCommon.GetChildComponent<ExUICheckbox>(Anchor, "cb");
        if (mCheck != null)
        {
            mCheck.onClickEvent = OnCheckBox;
        }
        //通过AddProcessFunction把事件与对应的处理函数绑定
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGetFaceIcon, OnFaceChanged);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GENewChatChanged, OnChatContentChanged);
        //新聊天界面
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIPHRASECHANGE, OnInsertPhrase);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGroupChat, OnGroupChat);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUITeamIdentityChanged, OnTeamChat);

        // Lets ChatManager wipe the rows shown here. OnRemove unsubscribes the same method.
        ChatManager.GetInstance().mUIClear += new VoidDelegate(Clear);

        hasLockScroll = false;
    }

    //聊天界面打开
    public override void OnShow(object showParam = null)
    {
        // Playback start and end callbacks are installed on show and cleared in OnClose, so
        // RefushString only runs while the panel is open.
        VoiceManager.instance.SetRecordEvent(PlayRecordEvent, PlayRecordEventEnd);
        // A list of strings passed in, such as link text, is appended to the input. Any other
        // parameter only selects the channel.
        List<string> showData = showParam as List<string>;
        if (showData == null)
        {
            DefaultChannel();
        }
        else
        {
            if (mInputLabel != null)
            { 
                string[] strGroups= mInputLabel.value.Split('$');

                if(strGroups.Length <= ITEM_LINK_NUM)
                {
                    // Only the text already in the input is counted against the limit. Every item
                    // in showData is then appended in one pass.
                    for (int i = 0; i < showData.Count; i++)
                    {
                            mInputLabel.value += showData[i];
                    }
                }
                else
                {
                    MessageCodeMgr.GetInstance().ShowMessage("ITEM_LINK_LIMIT");
                }               
            }
            
            DefaultChannel();
        }

        showData = null;
        // A reversed tween means the window is in its closed position, so it plays forward. OpenUI
        // runs once right away and again when the tween finishes.
        if (m_TweenPosition != null)
        {
            if (m_TweenPosition.direction == AnimationOrTween.Direction.Reverse)
            {
                m_TweenPosition.PlayForward();
            }
            EventDelegate.Set(m_TweenPosition.onFinished, OpenUI);
        }
        OpenUI();
    }

    void OpenUI()
    {
        if (mBoxCollider != null)
        {
            mBoxCollider.enabled = true;
            ChatPanelOpen = true;
        }
    }

    //聊天表情选择数量
    void OnFaceChanged(ClientEvent eve)
    {
        // Ignored while the panel object is inactive, so faces picked elsewhere are not added.
        if (gameObject.activeSelf && eve != null && mInputLabel != null)
        {
            string faceStr = string.Empty;

            eve.GetParameterString(ref faceStr,0);
            // The limit is checked before counting. With ChatFaceMax at 5, faces one to five are
            // added and the sixth shows FACE_TOOMUCH. Only ResetInput lowers the count.
            if (mFaceCount >= xyjClient.Setting.ChatFaceMax)
            {
                MessageCodeMgr.GetInstance().ShowMessage("FACE_TOOMUCH");
                return;
            }
                                    
            mFaceCount++;
            mInputLabel.value += faceStr;
        }
    }

    //单选当前频道自动对话
    void OnCheckBox()
    {
        if (mCheck == null)
        {
            return;
        }
        bool status = mCheck.isChecked;
        // Bounds guard on the per-channel list. If it is too short the flag is not stored, but
        // unchecking still clears the auto data.
        if (ChatManager.GetInstance().mCheckBox.Count > (int)ChatManager.GetInstance().GetUIChatChannel())
        {
            ChatManager.GetInstance().mCheckBox[(int)ChatManager.GetInstance().GetUIChatChannel()] = status;
        }        
        if (status == false)
        {
            ChatManager.GetInstance().ClearAutoData();
        }
    }

    //聊天频道为上一次聊天频道设置
    void DefaultChannel()
    {
        // In guide mode the saved channel is ignored, only the guild tab is pressed, and
        // mChatChannel is not changed here.
        if (!ChatManager.GetInstance().GetIsGuide())
        {
            mChatChannel = ChatManager.GetInstance().GetUIChatChannel();
            SetChatChannel(mChatChannel);
            // The highlighted tab mirrors the saved channel. Channels without their own case, such
            // as activity and speackChannelCount, highlight the world tab, while the title and
            // send channel stay those of the saved channel.
            switch (mChatChannel)
            {
                case TChatChannel.callFriend:
                    if (mFormTeamTab != null)
                    {
                        mFormTeamTab.pressed = true;
                    }
                    break;
                case TChatChannel.universe:
                    if (mUniverseTab != null)
                    {
                        mUniverseTab.pressed = true;
                    }
                    break;
                case TChatChannel.guild:
                    if (mGuildTab != null)
                    {
                        mGuildTab.pressed = true;
                    }
                    break;
                case TChatChannel.team:
                    if (mTeamTab != null)
                    {
                        mTeamTab.pressed = true;
                    }
                    break;
                case TChatChannel.system:
                    if (mSystemTab != null)
                    {
                        mSystemTab.pressed = true;
                    }
                    break;
                case TChatChannel.camp:
                    if (mBattleTab != null)
                    {
                        mBattleTab.pressed = true;
                    }
                    break;
                default:
                    if (mUniverseTab != null)
                    {
                        mUniverseTab.pressed = true;
                    }
                    break;
            }
        }
        else
        {
            if (mGuildTab != null)
            {
                mGuildTab.pressed = true;
            }
        }
    }

    private void OnGroupChat(ClientEvent eve)
    {
    }

    private void OnTeamChat(ClientEvent eve)
    {
    }

    public void OnHeadClick(GameObject go)
    {
        // The head sprite's name was set by DisposeNameString to "a:b". Both parts go to the menu
        // panel event. An untagged name gives an empty string, which splits into one piece, so
        // nothing happens.
        string[] strGroups = go.name.Split(':');
        if (strGroups.Length >= 2)
        {
            string strRoleName = strGroups[0];
            string strTeamName = strGroups[1];

            ClientEvent eve = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIShowMenuPanel);
            if (eve != null)
            {
                eve.SetID(GameEventID.GEUIShowMenuPanel);
                eve.AddParameter(strRoleName);
                eve.AddParameter(strTeamName);
            }            
        }
    }

    public void OnVoiceBgClick(GameObject go)
    {
        // Acts as a toggle. Any voice that is playing is stopped, whichever row was clicked;
        // otherwise the clicked object's name is played, which RefreshChat set to the fourth colon
        // field of the voice content.
        if (VoiceManager.instance.mIsVoicePlaying)
        {
            VoiceManager.instance.StopVoice();
        }
        else
        {
            string playermessage = go.name;
            VoiceManager.instance.PlayVoice(playermessage);
            ChatManager.GetInstance().ClearAutoData();
        }
    }

    void SetVoiceBg(GameObject go)
    {
        if (go != null)
        {
            UISprite sprite = ObjectCommon.GetChildUISprite(go, "bg");
            if (null != sprite)
            {

            }
        }
    }

    public  void OnVoicePress(GameObject go, bool isPressed)
    {
        // The permission check runs on both press and release, so a failed check also skips
        // StopRecord.
        if (!IsCheckCanSendVoice())
        {
            return;
        }
        if (isPressed)
        {
            // SendChatMessage is registered as the delivery callback before recording starts on
            // the current send channel.
            VoiceManager.instance.SetMessageDlg(SendChatMessage);
            VoiceManager.instance.StartRecord(mChatChannel);
        }
        else
        {
            VoiceManager.instance.StopRecord();          
        }
    }

    void SendChatMessage(string privateText,string sendText)
    {
        // The first argument is not used. The text goes out on mChatChannel with the last flag
        // false, unlike typed messages in OnSendClick, which pass true.
        ChatManager.GetInstance().SendChannelChat(mChatChannel, sendText, false);
    }

    void PlayRecordEvent(string recordId,string time)
    {
        // Builds the "playing" text for the record id, and RefushString puts it on the matching
        // row.
        string playStateString = VoiceManager.instance.GetPlayStateString(true,recordId,time);
        RefushString(recordId, playStateString);
    }

    void RefushString(string child,string refString)
    {
        // An empty id returns at once, so it can never match every row.
        if (string.IsNullOrEmpty(child))
        {
            return;
        }
        for (int i = 0; i < mUIChatInfoList.Count; i++)
        {
            UIChatInfo chatInfo = mUIChatInfoList[i];
            if (chatInfo == null || string.IsNullOrEmpty(chatInfo.content))
                continue;

            // Only the first row whose content holds the id past index 0 is changed. An id at the
            // very start of the content does not count as a match.
            if (chatInfo.content.IndexOf(child) > 0)
            {
                chatInfo.content = refString;
                // richlabel holds the label shown for the entry, the voice label for voice
                // entries.
                chatInfo.richlabel.text = refString;
                return;
            }
        }
    }

    void PlayRecordEventEnd(string recordId, string time)
    {
        // Same as PlayRecordEvent but with the stopped state, so the row text returns to its idle
        // form.
        string playStateString = VoiceManager.instance.GetPlayStateString(false, recordId, time);
        RefushString(recordId, playStateString);
    }

    bool IsCheckCanSendVoice()
    {
        // Checks the channel stored in ChatManager, not mChatChannel. Team needs membership and
        // guild needs a guild id above 0; every other channel is allowed.
        if (ChatManager.GetInstance().GetUIChatChannel() == TChatChannel.team)
        {
            if (TeamManager.GetInstance().IsInTeam())
            {
                return true;
            }
            MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_TEAM");
            return false;
        }
        if (ChatManager.GetInstance().GetUIChatChannel() == TChatChannel.guild)
        {
            if (GuildManager.GetInstance().m_MyGuildID > 0)
            {
                return true;
            }
            MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_GROUP");
            return false;
        }

        return true;
    }
    //显示聊天内容
    private IEnumerator CoroutineShow()
    {
        // Rebuilds the rows from ChatManager's stored list for mShowChannel. Rows for the local
        // player, matched by fullId, use the Self template.
        chatInfoList = ChatManager.GetInstance().GetChatInfoList(mShowChannel);
        if (chatInfoList != null)
        {
            ChatManager.ChatInfo info = null;
            int i = 0;
            int maxCount = chatInfoList.Count;
            for (; i < maxCount; i++)
            {
                info = chatInfoList[i];
                if (info != null)
                {
                    if (FriendManager.GetInstance().IsMySelf(info.fullId))
                    {
                        AddMessage(MessageType.Self, info.name, info.content, info.role, info.gender, info.headIcon);
                    }
                    else
                    {
                        AddMessage(MessageType.Other, info.name, info.content, info.role, info.gender, info.headIcon);
                    }

                    // Yields on every fourth index, so for ten entries: row 0, then a frame break;
                    // rows 1 to 4, then a break; rows 5 to 8, then a break; then row 9. Null
                    // entries never yield.
                    if (i % 4 == 0)
                    {
                        yield return 0; // 暂停一帧
                    }
                }
            }
        }

        // Scrolls to the newest row once every stored message has been added.
        if (mDragPanel != null)
        {
            mDragPanel.MoveToBottom();
        }
    }

    private bool CanSendVoice(TChatChannel channelType)
    {
        // Without settings or a voice-channel list, no channel allows voice.
        if (xyjClient.Setting == null || xyjClient.Setting.VoiceChannels == null)
        {
            return false;
        }
        // The channel's numeric value must appear in VoiceChannels.
        int channelIndex = (int)channelType;
        if(xyjClient.Setting.VoiceChannels.Contains(channelIndex))
        {
            return true;
        }
        return false;
    }

    // 切换语音/文字按钮
    public void OnChatTypeChanged()
    {
        // Needs all five objects. Any one missing makes the switch do nothing.
        if (mVoiceSend == null || mTypeVoice == null || mTypeText == null || mInputObj == null || mBack == null)
        {
            return;
        }

        bool channelCanSendVoice = CanSendVoice(mChatChannel);
        if (!channelCanSendVoice)
        {
            MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_VOICE");
            return;
        }

        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
            return;
        int roleVipLevel = user.GetVipLevelValue();
        // Voice input also needs a VIP level at least equal to VoiceFunVipLevel.
        if (roleVipLevel < xyjClient.Setting.VoiceFunVipLevel)
        {
            MessageCodeMgr.GetInstance().ShowMessage("VIP_LEVEL_LOW");
            return;
        }
        // Swaps the two modes: after the call the voice button and the text input are always in
        // opposite visibility states, and so are the two mode icons.
        bool isTextChat = mVoiceSend.activeSelf;
        mVoiceSend.SetActive(!isTextChat);
        mBack.gameObject.SetActive(isTextChat);
        mInputObj.SetActive(isTextChat);
        mTypeVoice.SetActive(isTextChat);
        mTypeText.SetActive(!isTextChat);
    }
    //设置UI显示频道
    void SetChatChannel(TChatChannel channel)
    {
        // Values above 10 are ignored, leaving both the channel and the title unchanged.
        if ((int)channel > 10)
        {
            return;
        }
        mChatChannel = channel;

        if (mChatNameLabel == null)
        {
            return;
        }

        switch (channel)
        {
            // speackChannelCount acts as the combined view, and unknown values use the same title.
            case TChatChannel.speackChannelCount:                
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_synthetical");
                break;
            case TChatChannel.universe:                
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_world");
                break;
            case TChatChannel.guild:
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_guild");
                break;
            case TChatChannel.team:                
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_team");
                break;
            case TChatChannel.activity:
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_battle");
                break;
            case TChatChannel.system:
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_system");
                break;
            case TChatChannel.callFriend:
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_cteam");
                break;
            case TChatChannel.camp:
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_camp");
                break;
            default:
                mChatNameLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_mode_synthetical");
                break;

        }
    }

    //设置显示频道
    void SetShowChannel(TChatChannel channel)
    {
        // Same range guard as SetChatChannel. An ignored value does not rebuild the rows.
        if ((int)channel > 10)
        {
            return;
        }
        mShowChannel = channel;

        switch (channel)
        {
            case TChatChannel.speackChannelCount:
                ChatManager.GetInstance().SetUIChatChannel(TChatChannel.speackChannelCount);
                break;
            case TChatChannel.universe:
                ChatManager.GetInstance().SetUIChatChannel(TChatChannel.universe);
                break;
            case TChatChannel.guild:
                // In guide mode the guild view does not overwrite ChatManager's channel.
                if (!ChatManager.GetInstance().GetIsGuide())
                {
                    ChatManager.GetInstance().SetUIChatChannel(TChatChannel.guild);
                }
                break;
            case TChatChannel.team:
                ChatManager.GetInstance().SetUIChatChannel(TChatChannel.team);
                break;
            case TChatChannel.activity:
                ChatManager.GetInstance().SetUIChatChannel(TChatChannel.activity);
                break;
            // The system tab stores the combined channel in ChatManager, not system, so later
            // UI-channel checks see speackChannelCount.
            case TChatChannel.system:
                ChatManager.GetInstance().SetUIChatChannel(TChatChannel.speackChannelCount);
                break;
            case TChatChannel.callFriend:
                ChatManager.GetInstance().SetUIChatChannel(TChatChannel.callFriend);
                break;
            case TChatChannel.camp:
                ChatManager.GetInstance().SetUIChatChannel(TChatChannel.camp);
                break;
            default:
                break;
        }
        
        // Any rebuild still in progress is stopped before clearing, so it cannot add old-channel
        // rows after ClearChat. This also stops every other coroutine on this component.
        StopAllCoroutines();
        ClearChat();
        StartCoroutine(CoroutineShow());
    }

    void SetChatVoice()
    {

    }

    //标签
    void OnFormTeamClicked(ExUIWidget sender)
    {
        // The send channel is set before the view channel, so the later checkbox read uses the
        // channel SetShowChannel just stored.
        SetChatChannel(TChatChannel.callFriend);
        SetShowChannel(TChatChannel.callFriend);
        //input;
        if (mInputObje != null)
        {
            // This tab hides the input and shows the l0 label.
            mInputObje.SetActive(false);
        }
        //right;
        if (mTeamLabel != null)
        {
            mTeamLabel.SetActive(true);
        }
        //checkbotton
        if (ChatManager.GetInstance().mCheckBox.Count > (int)TChatChannel.callFriend && mCheck != null)
        {
            mCheck.isChecked = ChatManager.GetInstance().mCheckBox[(int)ChatManager.GetInstance().GetUIChatChannel()];
        }
        ChatManager.GetInstance().ClearAutoData();
        SetChatVoice();
    }

    /// <summary>
    /// Switches both channels to the combined view without changing the input area or the checkbox.
    /// </summary>
    void OnSyntheticalClicked(ExUIWidget sender)
    {
        SetChatChannel(TChatChannel.speackChannelCount);
        SetShowChannel(TChatChannel.speackChannelCount);
        SetChatVoice();
    }
    /// <summary>
    /// World, guild, team and battle tabs show the input and hide l0, unlike the form-team and
    /// system tabs.
    /// </summary>
    void OnUniverseClicked(ExUIWidget sender)
    {
        SetChatChannel(TChatChannel.universe);
        SetShowChannel(TChatChannel.universe);
        //input;
        if (mInputObje != null)
        {
            mInputObje.SetActive(true);
        }

        //right;
        if (mTeamLabel != null)
        {
            mTeamLabel.SetActive(false);
        }

        //checkbotton
        if (ChatManager.GetInstance().mCheckBox.Count > (int)TChatChannel.universe && mCheck != null)
        {
            mCheck.isChecked = ChatManager.GetInstance().mCheckBox[(int)ChatManager.GetInstance().GetUIChatChannel()];
        }
        ChatManager.GetInstance().ClearAutoData();
        SetChatVoice();
    }

    void OnGuildClicked(ExUIWidget sender)
    {
        SetChatChannel(TChatChannel.guild);
        SetShowChannel(TChatChannel.guild);
        //input;
        if (mInputObje != null)
        {
            mInputObje.SetActive(true);
        }
        //right;
        if (mTeamLabel != null)
        {
            mTeamLabel.SetActive(false);
        }
        //checkbotton
        if (ChatManager.GetInstance().mCheckBox.Count > (int)TChatChannel.guild && mCheck != null)
        {
            mCheck.isChecked = ChatManager.GetInstance().mCheckBox[(int)ChatManager.GetInstance().GetUIChatChannel()];
        }
        ChatManager.GetInstance().ClearAutoData();
        SetChatVoice();
    }
    void OnTeamClicked(ExUIWidget sender)
    {
        SetChatChannel(TChatChannel.team);
        SetShowChannel(TChatChannel.team);
        //input;
        if (mInputObje != null)
        {
            mInputObje.SetActive(true);
        }

        //right;
        if (mTeamLabel != null)
        {
            mTeamLabel.SetActive(false);
        }
        //checkbotton
        if (ChatManager.GetInstance().mCheckBox.Count > (int)TChatChannel.team && mCheck != null)
        {
            mCheck.isChecked = ChatManager.GetInstance().mCheckBox[(int)ChatManager.GetInstance().GetUIChatChannel()];
        }
        ChatManager.GetInstance().ClearAutoData();
        SetChatVoice();
    }

    void OnSystemClicked(ExUIWidget sender)
    {
        SetChatChannel(TChatChannel.system);
        SetShowChannel(TChatChannel.system);
        //input;
        if (mInputObje != null)
        {
            mInputObje.SetActive(false);
        }

        //right;
        if (mTeamLabel != null)
        {
            mTeamLabel.SetActive(false);
        }
        //checkbotton
        if (ChatManager.GetInstance().mCheckBox.Count > (int)ChatManager.GetInstance().GetUIChatChannel() && mCheck != null)
        {
            mCheck.isChecked = ChatManager.GetInstance().mCheckBox[(int)ChatManager.GetInstance().GetUIChatChannel()];
        }
        ChatManager.GetInstance().ClearAutoData();
        SetChatVoice();
    }
    void OnBattleClicked(ExUIWidget sender)
    {
        // The battle tab uses the camp channel, while SetChatChannel gives activity the battle
        // title.
        SetChatChannel(TChatChannel.camp);
        SetShowChannel(TChatChannel.camp);
        //input;
        if (mInputObje != null)
        {
            mInputObje.SetActive(true);
        }

        //right;
        if (mTeamLabel != null)
        {
            mTeamLabel.SetActive(false);
        }
        //checkbotton
        if (ChatManager.GetInstance().mCheckBox.Count > (int)TChatChannel.camp && mCheck != null)
        {
            mCheck.isChecked = ChatManager.GetInstance().mCheckBox[(int)ChatManager.GetInstance().GetUIChatChannel()];
        }
        ChatManager.GetInstance().ClearAutoData();
        SetChatVoice();
    }

    //关闭
    public override void OnClose()
    {
        // Stops any rebuild before the rows are destroyed below.
        StopAllCoroutines();
        VoiceManager.instance.SetRecordEvent(null, null);
        // When leaving the guild channel, records the guild message count in
        // GroupManager.mPreGroupChatCount.
        if (ChatManager.GetInstance().GetUIChatChannel() == TChatChannel.guild)
        {
            GroupManager.GetInstance().mPreGroupChatCount = ChatManager.GetInstance().getGroupAllChatInfoCount();
        }
        GameUIManager.instance.CloseWindowToRollback("expression_panel");
        ClearChat();
        // Resets mIsFast so the next open starts with the normal clear-after-send behaviour.
        ChatManager.GetInstance().mIsFast = false;
    }

    public override void OnRetureLogin()
    {
        ResetInput();
    }

    //删除事件监听
    public override void OnRemove()
    {
        //表情
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGetFaceIcon, OnFaceChanged);
        //聊天
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GENewChatChanged, OnChatContentChanged);
         //新聊天界面
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIPHRASECHANGE, OnInsertPhrase);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGroupChat, OnGroupChat);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUITeamIdentityChanged, OnTeamChat);
        //清除事件
        ChatManager.GetInstance().mUIClear -= Clear;
        // Lists are nulled, which makes ClearChat and AddMessage return early from then on.
        if (mChatObjList != null)
        {
            mChatObjList.Clear();
            mChatObjList = null;
        }
        if (mUIChatInfoList != null)
        {
            mUIChatInfoList.Clear();
            mUIChatInfoList = null;
        }
        m_TweenPosition = null;
        mInputObje = null;
        // Each head icon gets Clear() before the list is replaced with a new empty one.
        if (mHeadIconList != null)
        {
            for (int i = 0; i < mHeadIconList.Count; i++)
            {
                if (mHeadIconList[i] != null)
                {
                    mHeadIconList[i].Clear();
                    mHeadIconList[i] = null;
                }
            }
        }
        mTeamLabel = null;
        mHeadIconList = new List<HeadIconBase>();
        mFormTeamTab = null;
        mUniverseTab = null;
        mGuildTab = null;
        mTeamTab = null;
        mBattleTab = null;
        mSystemTab = null;
        mSelfPrefab = null;
        mFriendPrefab = null;
        mParentObj = null;
        mInputObj =null;
        mVoiceSend = null;
        mTypeVoice = null;
        mTypeText = null;
        mDragPanel= null;
        mInputLabel = null;
        mChatNameLabel = null;
        mBack = null;
        lockButton = null;
        rollButton = null;
        mCheck = null;
        mBoxCollider = null;
    }

    void Clear()
    {
        ClearChat();
    }

    //清除聊天界面聊天记录函数
    void ClearChat()
    {
        // Returns early after OnRemove has nulled the lists.
        if (mChatObjList == null || mUIChatInfoList == null)
        {
            return;
        }
        mChatPosition = 0;
        for (int i = 0, j = mChatObjList.Count; i < j; i++)
        {
            GameObject obj = mChatObjList[i];
            if (obj != null)
            {
                // Hidden at once because Object.Destroy only removes the object at the end of the
                // frame.
                obj.SetActive(false);
                Destroy(obj);
                mChatObjList[i] = null;
            }            
        }
        mChatObjList.Clear();
        mUIChatInfoList.Clear();
        if (mHeadIconList != null)
        {
            for (int i = 0; i < mHeadIconList.Count; i++)
            {
                if (mHeadIconList[i] != null)
                {
                    mHeadIconList[i].Clear();
                    mHeadIconList[i] = null;
                }
            }
         }
        // A new list replaces the old one after each icon is cleared.
        mHeadIconList = new List<HeadIconBase>();
    }

    //存储聊天记录内容
    void AddMessage(MessageType msgType, string name, string content, int role=-1, int gender=-1, string headIcon="")
    {
        if (mChatObjList == null)
        {
            return;
        }
        GameObject chatObj = null;
        // Unknow leaves chatObj null, so no row is added.
        if (msgType == MessageType.Self)
        {
            chatObj = NGUITools.AddChild(mParentObj, mSelfPrefab);
        }
        else if (msgType == MessageType.Other)
        {
            chatObj = NGUITools.AddChild(mParentObj, mFriendPrefab);
        }

        if (chatObj != null)
        {
            RefreshChat(chatObj,name, content, msgType,role,gender,headIcon);
            mChatObjList.Add(chatObj);
            // At most one row is removed per call. With a limit of 50, the 51st message destroys
            // the oldest row. The remaining rows keep their positions, and only mChatObjList is
            // trimmed here.
            if (mChatObjList.Count > xyjClient.Setting.Chat.ChatMaxInfoCount)
            {
                GameObject delObj = mChatObjList[0];
                if (delObj != null)
                {
                    mChatObjList.RemoveAt(0);
                    Destroy(delObj);
                }                
            }
        }
    }

    /// <summary>
    /// 处理系统信息中的玩家姓名
    /// </summary>
    /// <param name="sourceString"></param>
    /// <returns></returns>
    private string DisposeNameString(string sourceString)
    {
        string returnString = string.Empty;
        // Empty pieces are dropped, so the tag must have text before it. "x<E=a,b,c" splits to "x"
        // and "a,b,c", giving "b:c". "<E=a,b,c" leaves one piece and gives an empty string.
        string[] strGroup = sourceString.Split(new string[] { "<E=" }, System.StringSplitOptions.RemoveEmptyEntries);
        if (strGroup.Length >= 2)
        {
            string[] strGroups = strGroup[1].Split(',');
            if (strGroups.Length >= 3)
            {
                returnString = strGroups[1] + ":" + strGroups[2];
            }
        }
        return returnString;
    }

    //刷新界面数值
    void RefreshChat(GameObject go, string name, string content, MessageType msgType,int role=-1,int gender=-1,string headicon = "")
    {
        if (mUIChatInfoList == null)
        {
            return;
        }
        Vector3 pos = Vector3.zero;
        float chatHei = 0;
        go.SetActive(true);
        GameObject line0 = ObjectCommon.GetChild(go, "img", false);
        if (line0 != null)
        {
            line0.SetActive(false);
        }
        UILabel voiceTime = ObjectCommon.GetChildComponent<UILabel>(go, "time");
        GameObject line00 = ObjectCommon.GetChild(go, "voice", false);
        GameObject voiceImage = ObjectCommon.GetChild(go, "voice/img", false);       
        ExUIRichLabel lineRich = ObjectCommon.GetChildComponent<ExUIRichLabel>(go, "l2");      
        ExUIRichLabel line0Rich = ObjectCommon.GetChildComponent<ExUIRichLabel>(go, "l0");
        ExUIRichLabel content2;
        int labelExtent=0;
        // Voice rows are found by the "Voice$$" marker in the content. They use l2 and the voice
        // bubble; every other row uses l0.
        if (content.Contains("Voice$$"))
        {
            if(line00 != null)
            {
                line00.SetActive(true);
            }

            if(lineRich != null)
            {
                // The voice text label is shown only when the VoiceChat config flag is on.
                lineRich.gameObject.SetActive(xyjClient.mADIDConfg.VoiceChat);
            }

            if(line0Rich != null)
            {
                line0Rich.gameObject.SetActive(false);
            }
            if(voiceImage != null)
            {
                voiceImage.SetActive(true);
            }
            
            UISprite voiceBg = ObjectCommon.GetChildComponent<UISprite>(line00, "bg");
            content2 = lineRich;
            // Extra bubble width for voice rows, added in the sizing step below.
            labelExtent = 26;
            // Colon fields: field 1 is seconds, field 2 is the shown text and field 3 becomes the
            // bubble's name, used as the voice id. "Voice$$:12:hi:abc" gives 12 seconds, text "hi"
            // and a width of 42+3*12=78. With fewer than four fields, the time is 0 and the width
            // 42.
            string[] strGroups = content.Split(':');
            int time = 0;
            if(strGroups.Length >= 4)
            {
                int.TryParse(strGroups[1], out time);
                content = strGroups[2];
                if (voiceBg != null)
                {
                    voiceBg.name = strGroups[3];
                }
            }
            if (voiceBg != null)
            {
                voiceBg.SetDimensions(42 + 3*time, 42);
            }
                       
            if (voiceTime != null)
            {
                voiceTime.text = time + "s";
            }
            if (voiceBg != null)
            {
                UIEventListener listener = UIEventListener.Get(voiceBg.gameObject);
                listener.onClick = OnVoiceBgClick;
            }  
        }
        else
        {
            if (voiceImage != null)
            {
                voiceImage.SetActive(false);
            }
            if (line00 != null)
            {
                line00.SetActive(false);
            }
            if (lineRich != null)
            {
                lineRich.gameObject.SetActive(false);
            }
            if (line0Rich != null)
            {
                line0Rich.gameObject.SetActive(true);
            }
            if (voiceTime != null)
            {
                voiceTime.gameObject.SetActive(false);
            }
            
            content2 = line0Rich;
        }

        ExUIRichLabel line1 = ObjectCommon.GetChildComponent<ExUIRichLabel>(go, "l1");
        UISprite line1Bg = ObjectCommon.GetChildComponent<UISprite>(go, "ss0");
        UISprite sprite = ObjectCommon.GetChildUISlicedSprite(go, "ss_icon");
        if (sprite != null)
        {
            // The head sprite's name carries "a:b" for OnHeadClick to split.
            sprite.name = DisposeNameString(name);
            UIEventListener listener =UIEventListener.Get(sprite.gameObject);
            listener.onClick = OnHeadClick;
        }
        // A head icon is created and tracked for every row, whatever its type.
        HeadIconBase headIconObj = new HeadIconBase();
        if (mHeadIconList == null)
        {
            mHeadIconList = new List<HeadIconBase>();
        }
        mHeadIconList.Add(headIconObj);
        UITexture texuture = ObjectCommon.GetChildUITexture(go, "head_tex");
        if (headIconObj != null)
        {
            headIconObj.SetIcon(sprite, texuture);
        }
        
        if (content2 != null)
        {
            content2.text = content;
        }
        if (line1 != null)
        {
            line1.text = name;
        }        
        // Height is the rich label's line heights plus the top and bottom borders; width is its
        // shown width plus the side borders and labelExtent. When this step is skipped, chatHei
        // stays 0, so the next row sits only ChatItemInterval lower.
        if (line1Bg != null && line0Rich != null)
        {
            ExUIRichLineList richLineList = content2.GetRichLineList();
            pos = line1Bg.localSize;
            pos.y = chatHei = richLineList.GetHeight(0, richLineList.GetLineCount()-1)+line1Bg.border.y+line1Bg.border.w;
            pos.x = content2.GetShowWidth()+line1Bg.border.x+line1Bg.border.z+labelExtent;
            line1Bg.SetDimensions((int)pos.x, (int)pos.y);
        }

        // A role of 0 or more loads the sender's own head data; otherwise a fixed default sprite
        // is shown.
        if(role >= 0)
        {
            if(headIconObj != null)
                headIconObj.SetIconData(gender,role,headicon);
        }
        else
        {
            if(headIconObj != null)
                headIconObj.SetSpriteIcon("hea", "bl", DefaultIconType.DIT_Head);
        }

        pos = go.transform.localPosition;
        // First row at y=0. If it is 60 high with an interval of 10, the next row goes to y=-70.
        pos.y = mChatPosition;
        go.transform.localPosition = pos;
        mChatPosition -= chatHei + xyjClient.Setting.ChatItemInterval;
        // Stores the possibly rewritten voice text and the label actually used, which RefushString
        // updates later.
        UIChatInfo item = new UIChatInfo(msgType, name, content, content2, headicon);
        mUIChatInfoList.Add(item);
    }

    //关闭窗口
    void OnCloseClick()
    {
        // Mirrors OnShow: a forward tween is reversed and CloseUI is set for its end, but CloseUI
        // also runs at once.
        if (m_TweenPosition != null)
        {
            if (m_TweenPosition.direction == AnimationOrTween.Direction.Forward)
            {
                m_TweenPosition.PlayReverse();
            }
            EventDelegate.Set(m_TweenPosition.onFinished, CloseUI);
        }
        CloseUI();
        if (mBoxCollider != null)
        {
            mBoxCollider.enabled = false;
            ChatPanelOpen = false;
        }    
    }

    void CloseUI()
    {
        // Records the group message count before the window closes.
        GroupManager.GetInstance().mPreGroupChatCount = ChatManager.GetInstance().getGroupAllChatInfoCount();
        GameUIManager.instance.CloseWindowToRollback("chat_panel");  
    }

    //清除聊天记录
    void OnQingchuClick(GameObject go)
    {
        // Also empties the list last fetched in CoroutineShow, not just the shown rows.
        Clear();
        if (chatInfoList != null)
        {
            chatInfoList.Clear();
        }
    }

    //聊天界面表情按钮响应
    void OnExpressionBtnClick(GameObject go)
    {
        GameUIManager.instance.ShowWindow("expression_panel", true);
    }

    //聊天界面接收请求的表情
    void OnInsertExpression(ClientEvent eve)
    {
        if (gameObject.activeSelf && eve != null && mInputLabel != null)
        {
            string phraseKey = string.Empty;
            // Appends the raw parameter and does not count it against the face limit.
            eve.GetParameter<string>(ref phraseKey, 0);
            mInputLabel.value = mInputLabel.value + phraseKey;
        }
    }

    //聊天短语选择
    void OnInsertPhrase(ClientEvent eve)
    {
        if (!gameObject.activeSelf || eve == null || mInputLabel == null)
        {
            return;
        }
        string  phraseKey= string.Empty;
        eve.GetParameter<string>(ref phraseKey,0);
        // The parameter is a key, turned into phrase text before it is appended.
        phraseKey = ExpressionManager.GetInstance().GetPhraseBykey(phraseKey);
        mInputLabel.value = mInputLabel.value + phraseKey;
    }

    //发送聊天消息
    void OnSendClick()
    {
        if (mInputLabel != null)
        {
            // Guild, team and activity failures show a message and wipe the input. callFriend
            // refuses but keeps the text.
            if (mChatChannel == TChatChannel.guild && GuildManager.GetInstance().m_MyGuildID <= 0)
            {
                MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_GROUP");
                ResetInput();
                return;
            }
            else if (mChatChannel == TChatChannel.team && !TeamManager.GetInstance().IsInTeam())
            {
                MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_TEAM");
                ResetInput();
                return;
            }
            else if (mChatChannel == TChatChannel.activity && DungeonManager.GetInstance().GetDunType() != TDungeonType.Battlefield)
            {
                MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_ACTIVITY");
                ResetInput();
                return;
            }
            else if (mChatChannel == TChatChannel.callFriend)
            {
                MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_CHAT");
                return;
            }
        }

        // System is refused even when the input object is missing.
        if (mChatChannel == TChatChannel.system)
        {
            MessageCodeMgr.GetInstance().ShowMessage("CHAT_NOT_CHAT");
            return;
        }

        if (!ChatManager.GetInstance().IsChannelValid(mChatChannel))
        {
            return;
        }
        
        if (mInputLabel == null || string.IsNullOrEmpty(mInputLabel.value))
        {
            return;
        }
        // The GM prefix is tested only when the input is longer than "cmd ". Shorter text goes
        // straight to the normal send below.
        if (mInputLabel.value.Length > CMD.Length)      
        {
            if (mInputLabel.value.Substring(0, CMD.Length).ToLower() == CMD)
            {
                //gm命令
                ChatManager.GetInstance().SendChannelChat(TChatChannel.system, mInputLabel.value.Substring(CMD.Length), true);
            }
            else
            {
                string msg = mInputLabel.value;
                // The combined view has no send channel of its own, so its messages go to the
                // world channel.
                if (mChatChannel == TChatChannel.speackChannelCount)
                {
                    ChatManager.GetInstance().SendChannelChat(TChatChannel.universe, msg, true);
                }
                else
                {
                    ChatManager.GetInstance().SendChannelChat(mChatChannel, msg, true);
                }
            }
        }
        else
        {
            string msg = mInputLabel.value;
            if (mChatChannel == TChatChannel.speackChannelCount)
            {
                ChatManager.GetInstance().SendChannelChat(TChatChannel.universe, msg, true);
            }
            else
            {
                ChatManager.GetInstance().SendChannelChat(mChatChannel, msg, true);
            }
        }
        // When ChatManager sets mIsFast the typed text is kept; the flag is cleared after every
        // send.
        if (!ChatManager.GetInstance().mIsFast)
        {
            ResetInput();
        }
        ChatManager.GetInstance().mIsFast = false;
    }

    //重置聊天输入面板
    void ResetInput()
    {
        // Resets the face limit along with the text.
        mFaceCount = 0;
        if (mInputLabel != null)
        {
            mInputLabel.value = string.Empty;
        }
    }

    //新的聊天记录 框架回调函数
    void OnChatContentChanged(ClientEvent eve)
    {
        if (gameObject != null)
        {
            if (!gameObject.activeSelf)
            {
                return;
            }
        }       

        if (eve == null)
        {
            return;
        }

        // Only the first four parameters (channel, name, content, id) are guaranteed. Role, gender
        // and icon start as -1, -1 and empty.
        if (eve.GetParametersCout() < 4)
        {
            return;
        }

        TChatChannel channel = TChatChannel.say;
        string roleName = string.Empty;
        string content = string.Empty;
        ulong fullID = 0;
        int roleRole = -1;
        int roleGender = -1;
        string headIcon = string.Empty;
        
        eve.GetParameter<TChatChannel>(ref channel, 0);
        eve.GetParameter<string>(ref roleName, 1);
        eve.GetParameter<string>(ref content, 2);
        eve.GetParameter<ulong>(ref fullID, 3);
        eve.GetParameter<int>(ref roleRole, 4);
        eve.GetParameter<int>(ref roleGender, 5);
        eve.GetParameter<string>(ref headIcon, 6);

        if (!ChatManager.GetInstance().IsChannelValid(channel))
        {
            return;
        }

        bool curScrollAtBottom = false;

        // Shown when it matches the viewed channel, or in the combined view, which shows every
        // valid channel.
        if (channel == mShowChannel || mShowChannel == TChatChannel.speackChannelCount)
        {
            // Own messages always ask to scroll to the bottom.
            if(FriendManager.GetInstance().IsMySelf(fullID))
            {
                AddMessage(MessageType.Self, roleName, content,roleRole,roleGender,headIcon);
                curScrollAtBottom = true;
            }
            else 
            {
				// For others' messages, IsOriginePos is checked before the row is added; only then
				// is a scroll requested.
				if(mDragPanel != null && mDragPanel.IsOriginePos()) 
				{
					curScrollAtBottom = true;
				}

				AddMessage(MessageType.Other, roleName, content,roleRole,roleGender,headIcon);
			}

            if (curScrollAtBottom)
            {
                if (mDragPanel != null)
                {
                    // A locked scroll suppresses the jump even for the player's own messages.
                    if(!hasLockScroll)
                        mDragPanel.MoveToBottom();
                }
            }
        }
    }

    //锁定滚动条
    void UpdataPanelScroll()
    {
        hasLockScroll = !hasLockScroll;
        // Unlocking jumps to the newest message; dragging is then turned off, because mEnableDrag
        // follows the lock flag.
        if(!hasLockScroll)
        {
            if (mDragPanel != null)
            {
                mDragPanel.MoveToBottom();
            }
        }
        mDragPanel.mEnableDrag = hasLockScroll;
        if (lockButton != null && rollButton != null)
        {
            rollButton.gameObject.SetActive(hasLockScroll);
            lockButton.gameObject.SetActive(!hasLockScroll);
        }
    }

    //初始化滚动面板
    void InitPanelScroll()
    {
        // Starts unlocked: rollbtn hidden, lockbtn shown.
        hasLockScroll = false;
        if (lockButton != null && rollButton != null)
        {
            rollButton.gameObject.SetActive(hasLockScroll);
            lockButton.gameObject.SetActive(!hasLockScroll);
        }
    }
}
