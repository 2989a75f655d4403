/*
 * Runs the main HUD menu panel. It builds the bottom, top, fixed and default-top menu buttons from
 * MenuManager data by cloning hidden templates, and slides the bottom and top groups in and out
 * with position tweens. It also keeps the chat ticker, experience bar, mail and friend dots and
 * per-menu red dots current. Awake caches child objects and tween endpoints once; OnShow clears
 * the cached menu data so InitMenu rebuilds, then applies the scene's show state. Most changes
 * arrive as ClientEventManager events registered in SetEventListen. Update drives the call-friend
 * queue, hold-to-talk voice and idle auto-collapse.
 */
using System;
using System.Collections.Generic;

using ZentaRix;
using Common;
using T3GameClient;
using UnityEngine;
using System.Text;
using EMallTabType = MallTabType;

/// <summary>
/// One instance owns four parallel sets of menu nodes. Each is a list of MenuNodeClass whose index
/// i matches entry i of the MenuData list it was built from. It also owns two pairs of tween lists,
/// one for the bottom-side windows and one for the top menu. Show/hide state lives in the
/// m_BottomIsShow and m_TopShow flags, which are toggled and then pushed to the tweens.
/// </summary>
public class CUIMenuPanel : GameUIPanelBase
{
    /// <summary>
    /// The chat ticker reuses this many rich labels in rotation. The slot for a new line is
    /// ChatManager's mHUDCount modulo this value, so with 3 the fourth message overwrites slot 0.
    /// </summary>
    private const int MAXLABEL = 3;

    /// <summary>
    /// True while the chat button is held down. Update adds frame time to m_SendVoiceTime while
    /// this is set and starts recording once the hold reaches Setting.SendVoiceTime.
    /// </summary>
    bool m_IsSendVoicePress = false;
    float m_SendVoiceTime = 0;
    /// <summary>
    /// Set only after a hold passes the threshold. Releasing the button then stops the recording; a
    /// short tap leaves it false, so the release does nothing more than the normal click.
    /// </summary>
    bool m_IsStartSendVoice = false;

    GameObject m_BottomTmpPaObj = null;//底部节点父物体
    GameObject m_FixTmpPaObj = null;           //固定按钮的父物体
    /// <summary>
    /// Hidden in Awake and used only as the clone source for bottom nodes. Its original local
    /// position, saved in m_BottomChildVec, is the origin that node spacing is added to.
    /// </summary>
    GameObject m_BottomTmpChildObj = null;//底部节点物体

    GameObject m_TopTmpPaObj = null;
    GameObject m_FixTmpChildObj = null;       //固定按钮物体

    /// <summary>
    /// Clone source for the default top menu. That menu lists only the top entries flagged
    /// m_IsTopDefult and is shown while the top menu is collapsed.
    /// </summary>
    GameObject m_DefultTopChildObj = null;     //默认的顶部节点物体
    GameObject m_TopTmpChildObj = null;

    GameObject m_ChatWindowGo;
    /// <summary>
    /// Holds the "Npc" group under the right window, which holds the talk and mount buttons.
    /// ChangeMenuShow shows it only in the main city.
    /// </summary>
    GameObject m_LeftBottomGo = null;
    /// <summary>
    /// Shows one call-friend message at a time. Update sets its text from the queue, and
    /// PlushChatRL hides it when the queue runs dry.
    /// </summary>
    ExUIRichLabel m_ChatRL = null;
    /// <summary>
    /// Seconds since the last call-friend message was shown or since the queue ran dry. Update
    /// compares it with durationTime to decide when to advance.
    /// </summary>
    float m_ShowCallFriendTime = 0;
    /// <summary>
    /// True when no further message is waiting. Update then uses mShowCallFriendLastDurationTime
    /// instead of mShowCallFriendDurationTime, which lets the last message stay for its own length
    /// of time.
    /// </summary>
    bool isLast = false;
    float durationTime = 0.0f;

    /// <summary>
    /// A first-in, first-out queue of call-friend texts. OnCallFriendChanged appends non-empty
    /// texts, Update shows and removes the head, and OnReturnLogin empties it.
    /// </summary>
    List<string> m_CallFriendContent = new List<string>();
    List<string> m_ShowInfos = new List<string>();

    /// <summary>
    /// Node lists are kept index-aligned with the MenuData lists from MenuManager. SetMenuNodeValue
    /// pairs node i with data i, and CreateMenuChild grows or trims each list to match the data
    /// count.
    /// </summary>
    List<MenuNodeClass> m_BottomNodeClassList = new List<MenuNodeClass>();
    List<MenuNodeClass> m_FixNodeClassList = new List<MenuNodeClass>();
    List<MenuNodeClass> m_TopNodeClassList = new List<MenuNodeClass>();
    /// <summary>
    /// Indexed by default-entry order, not by position in the top data list. Only flagged entries
    /// get a node here.
    /// </summary>
    List<MenuNodeClass> m_DefultTopNodeClassList = new List<MenuNodeClass>();

    StringBuilderEx m_StrBuilder = new StringBuilderEx(32);
    /// <summary>
    /// Saved template positions, each recorded before its template is hidden. Bottom nodes step
    /// along x from m_BottomChildVec, fixed nodes step along y from m_FixChildVec, and top and
    /// default nodes step leftward from m_TopChildVec.
    /// </summary>
    Vector3 m_BottomChildVec = Vector3.zero;
    Vector3 m_FixChildVec = Vector3.zero;
    Vector3 m_TopChildVec = Vector3.zero;

    /// <summary>
    /// The last state ShowInterfaceWindow was asked for. OnShowStateFinish resets the bottom idle
    /// timer only when this is true, so a finished hide does not restart the countdown.
    /// </summary>
    bool m_MenuIsShow = false;
    /// <summary>
    /// Makes SetEventListen idempotent. Asking for the current state returns early, so handlers are
    /// never added twice or removed when absent.
    /// </summary>
    bool mEveListen = false;
    /// <summary>
    /// The bottom MenuData list that InitMenu last built from. InitMenu rebuilds only when the new
    /// bottom list is longer than this one, so OnShow clears it to force a rebuild.
    /// </summary>
    List<MenuData> m_PreMenuDataList = new List<MenuData>();

    /// <summary>
    /// Caches every child object the panel uses and hides the templates. It records each tween's
    /// from/to points and then disables those tweens. Child paths are fixed strings, so a renamed
    /// prefab child leaves the matching field null; each use is guarded.
    /// </summary>
    void Awake()
    {
		// Shows or hides the two gamepad tip objects under the talk and mount buttons according to
		// the stored gamepad setting.
		bool state = GamesirSetting.Instance.GetChickStatus();
		SetTipsForXJSB(state);
        // Bottom Window
        GameObject bottomWindow = ObjectCommon.GetChild(gameObject, "MLAnchor/Window");
        if (bottomWindow != null)
        {
            TweenPosition tweenPos = bottomWindow.GetComponent<TweenPosition>();
            if (tweenPos != null)
            {
                m_BottomPlayTime = tweenPos.duration;
            }

            // Adds the bottom window's tween to the shared bottom-side lists. ShowInterfaceWindow
            // reads m_TweenPosList and m_TweenPosVecList by the same index, so the order of these
            // AddTweenPos calls decides which endpoints each tween uses.
            AddTweenPos(bottomWindow, ref m_TweenPosList, ref m_TweenPosVecList);

            m_BottomTmpPaObj = ObjectCommon.GetChild(bottomWindow, "group");
            m_BottomTmpChildObj = ObjectCommon.GetChild(m_BottomTmpPaObj, "template");
            if (m_BottomTmpChildObj != null)
            {
                // The position is read before the template is deactivated, and CreateMenuNodeChild
                // spaces every clone from it.
                m_BottomChildVec = m_BottomTmpChildObj.transform.localPosition;
                m_BottomTmpChildObj.SetActive(false);
            }
        }

        // Fix Window
        GameObject fixWindow = ObjectCommon.GetChild(gameObject, "MLAnchor/TopWindow");
        if (fixWindow != null)
        {
            m_FixTmpPaObj = fixWindow;
            if (m_FixTmpPaObj != null)
            {
                // The fixed-button window starts inactive; its template is still cached and hidden
                // below.
                m_FixTmpPaObj.SetActive(false);
            }
            m_FixTmpChildObj = ObjectCommon.GetChild(m_FixTmpPaObj, "template");
            if (m_FixTmpChildObj != null)
            {
                m_FixChildVec = m_FixTmpChildObj.transform.localPosition;
                m_FixTmpChildObj.SetActive(false);
            }
        }

        m_SpreadBtn = ObjectCommon.GetChildUIButton(gameObject, "MLAnchor/Btn0");
        if (m_SpreadBtn != null)
        {
            // EventDelegate.Set replaces any existing click delegates, so this button toggles only
            // the bottom group.
            EventDelegate.Set(m_SpreadBtn.onClick, OnSpreadBtnClick);

            m_SpreadBottom = ObjectCommon.GetChild(m_SpreadBtn.gameObject, "arrow");

            // The red dot on the spread arrow starts hidden. BottomArrowRedChange turns it on when
            // any bottom node has a red dot.
            m_SpreadBottomRedDot = ObjectCommon.GetChild(m_SpreadBtn.gameObject, "red");
            if (m_SpreadBottomRedDot != null)
            {
                m_SpreadBottomRedDot.SetActive(false);
            }
        }

        //bottomWindow
        bottomWindow = ObjectCommon.GetChild(gameObject, "MRAnchor/Window");
        if (bottomWindow != null)
        {
            // bottomWindow is reused here for the Npc child. Later lookups in this block are
            // relative to that group, not to the right window itself.
            bottomWindow = ObjectCommon.GetChild(bottomWindow, "Npc");
            m_LeftBottomGo = bottomWindow;

            // Npc
            m_NpcBtn = ObjectCommon.GetChildExUIButton(bottomWindow, "Btn2");
            if (m_NpcBtn != null)
            {
                m_NpcBtn.OnButtonClick = OnNpcBtnClick;
            }

            GameObject npcFrom = ObjectCommon.GetChild(bottomWindow, "feijian");
            if (npcFrom != null)
            {
                // The mount button behaviour is added at runtime to the "feijian" child.
                // OnJoystickButtonDown later triggers it through SendMessage("OnClick").
                m_MountBtn = npcFrom.AddComponent<MountBtnUI>();
            }

            // TalkBtn effect
            m_TalkBtnParticle = ObjectCommon.GetChildComponent<UIDynamicEffect>(bottomWindow, "Btn2/particle"); 
            // The talk button's particle effect starts off. The GETalkBtnEffectShowFlag event
            // turns it on, and clicking the button turns it off again.
            SetTalkBtnEffectShowFlag(false);
        }

        // Top Window
        GameObject topWindow = ObjectCommon.GetChild(gameObject, "TopAnchor");
        if (topWindow != null)
        {
            GameObject topPaObj = ObjectCommon.GetChild(topWindow, "parent");
            if (topPaObj != null)
            {
                TweenPosition tweenPos = topPaObj.GetComponent<TweenPosition>();
                if (tweenPos != null)
                {
                    m_BottomPlayTime = tweenPos.duration;
                }

                // The top menu has its own tween lists so SetTopMenuWindow can slide it separately
                // from the bottom-side windows.
                AddTweenPos(topPaObj, ref m_TopTweenPosList, ref m_TopTweenPosVecList);

                m_TopTmpPaObj = ObjectCommon.GetChild(topPaObj, "Topmenu");
                m_TopTmpChildObj = ObjectCommon.GetChild(m_TopTmpPaObj, "template");
                if (m_TopTmpChildObj != null)
                {
                    m_TopChildVec = m_TopTmpChildObj.transform.localPosition;
                    m_TopTmpChildObj.SetActive(false);
                }
            }

            m_DefultMenuGo = ObjectCommon.GetChild(topWindow, "Defultmenu");
            if (m_DefultMenuGo != null)
            {
                m_DefultTopChildObj = ObjectCommon.GetChild(m_DefultMenuGo, "defTemplate");
                if (m_DefultTopChildObj != null)
                {
                    m_DefultTopChildObj.SetActive(false);
                }
            }

            m_SpreadTopBtn = ObjectCommon.GetChildUIButton(topWindow, "Btn3");
            if (m_SpreadTopBtn != null)
            {
                // Clicking the top arrow toggles m_TopShow; Update can also trigger this outside
                // the main city after the idle time.
                EventDelegate.Set(m_SpreadTopBtn.onClick, OnClickTopSpreadBtn);

                m_SpreadTop = ObjectCommon.GetChild(m_SpreadTopBtn.gameObject, "arrow");

                m_SpreadTopRedDot = ObjectCommon.GetChild(m_SpreadTopBtn.gameObject, "red");

                if (m_SpreadTopRedDot != null)
                {
                    m_SpreadTopRedDot.SetActive(false);
                }
            }
        }

        // 邮箱
        GameObject leftwindow = ObjectCommon.GetChild(gameObject, "AAnchor/Window");
        if (leftwindow != null)
        {
            // The left window's tween joins the bottom-side list, so it slides together with the
            // bottom menu, chat window and exp bar.
            AddTweenPos(leftwindow, ref m_TweenPosList, ref m_TweenPosVecList);
            leftwindow = ObjectCommon.GetChild(leftwindow, "left");
            // The left window's visibility follows MenuManager's m_TempUnityStandShow flag, set
            // once at Awake.
            NGUITools.SetActive(leftwindow, MenuManager.Instance.m_TempUnityStandShow);
            ExUIButton mailBtn = ObjectCommon.GetChildExUIButton(leftwindow, "Btn1");
            if (mailBtn != null)
            {
                // This mail button is hidden from the start. Mail is opened through the chat
                // window's "mail" button, which uses the same OnClickMailBtn handler.
                mailBtn.gameObject.SetActive(false);
                mailBtn.OnButtonClick = OnClickMailBtn;
            }
        }

        // chatWindow
        GameObject chatWindow = ObjectCommon.GetChild(gameObject, "CAnchor/Window");
        if (chatWindow != null)
        {
            AddTweenPos(chatWindow, ref m_TweenPosList, ref m_TweenPosVecList);
            
            // Stored in a static field so the static OpenUI can replay the chat window's scale
            // tween without an instance.
            ChatWindowScale = chatWindow.GetComponent<TweenScale>();
            
            m_ChatWindowGo = ObjectCommon.GetChild(chatWindow, "Chat");
            if (m_ChatWindowGo != null)
            {
                //交易
                m_JiaoYiBtn = ObjectCommon.GetChildUIButton(m_ChatWindowGo, "jiaoyi");
                if (m_JiaoYiBtn != null)
                {
                    EventDelegate.Set(m_JiaoYiBtn.onClick, OnClickJiaoYiBtn);
                }
                
                // WorldBtn
                UIButton worldBtn = ObjectCommon.GetChildUIButton(m_ChatWindowGo, "Btn0");
                if (worldBtn != null)
                {
                    EventDelegate.Set(worldBtn.onClick, OnWorldBtnClick);
                    
                    UIEventListener lisener = UIEventListener.Get(worldBtn.gameObject);
                    if (lisener != null)
                    {
                        // The same button has both a click handler and a press handler. A quick
                        // tap opens chat, and a long hold records voice through OnVoicePress and
                        // Update.
                        lisener.onPress = OnVoicePress;
                    }
                    
                    m_ChannelLabel = ObjectCommon.GetChildUILabel(worldBtn.gameObject, "channel");
                    if (m_ChannelLabel != null)
                    {
                        // The channel label shows the static string for the guild chat key,
                        // matching the guild channel that the click and voice paths use by
                        // default.
                        m_ChannelLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("chat_guild");
                    }
                    
                    NGUITools.SetActive(worldBtn.gameObject, MenuManager.Instance.m_TempUnityStandShow);
                }
                
                // ConfraternityBtn
                confraternityBtn = ObjectCommon.GetChildUIButton(m_ChatWindowGo, "Btn1");
                if (confraternityBtn != null)
                {
                    NGUITools.SetActive(confraternityBtn.gameObject, MenuManager.Instance.m_TempUnityStandShow);
                }
                
                // ChatRL
                m_ChatRL = ObjectCommon.GetChildRichLabel(m_ChatWindowGo, "r1");
                if (m_ChatRL != null)
                {
                    // The call-friend label starts empty and hidden; PlushChatRL activates it only
                    // when there is text to show.
                    m_ChatRL.text = string.Empty;
                    m_ChatRL.gameObject.SetActive(false);
                }
                
                // 队伍信息查看Btn
                UIButton teamInfoBtn = ObjectCommon.GetChildUIButton(m_ChatWindowGo, "r1/Bg");
                if(null != teamInfoBtn)
                {
                    EventDelegate.Set(teamInfoBtn.onClick, OnTeamLabelBtnClick);
                }
                
                for(int i = 0; i < MAXLABEL; i++)
                {
                    // The labels are found by the fixed paths l0, l1 and l2 under the scroll
                    // content. These are the rotating slots OnChatContentChanged writes into.
                    mHUDLabel[i] = ObjectCommon.GetChildExUIRichLabel(m_ChatWindowGo, "List1/sv/ExUIGrid/ExUIDragPanelContents/lv1/l" + i);
                    if (mHUDLabel[i] != null)
                    {
                        mHUDLabel[i].text = string.Empty;
                    }
                }

                GameObject touchPanel = ObjectCommon.GetChild(m_ChatWindowGo, "Touch1");
                if (null != touchPanel)
                {
                    UIEventListener touchListener = UIEventListener.Get(touchPanel);
                    if (null != touchListener)
                    {
                        // Tapping the chat scroll area opens the chat window on the current UI
                        // channel, or closes it if it is already open.
                        touchListener.onClick = OnWorldLabelBtnClick;
                    }
                }
                
                mDrag = ObjectCommon.GetChildComponent<ExUIDraggablePanel>(m_ChatWindowGo, "List1/sv");
                // 组队AI提示按钮
                m_TeamAITipBtn = ObjectCommon.GetChildExUIButton(m_ChatWindowGo, "B_tishi");
                if (null != m_TeamAITipBtn)
                {
                    m_TeamAITipBtn.OnButtonClick = OnTeamAITipBtnClick;
                    // The team AI tip button stays hidden until GETeamAITipBtnStateChange passes
                    // true.
                    NGUITools.SetActive(m_TeamAITipBtn.gameObject, false);
                }
                
                // 邮箱
                m_MallBtn = ObjectCommon.GetChildUIButton(m_ChatWindowGo, "mail");
                if (m_MallBtn != null)
                {
                    // mail Dot:
                    m_MallDot = ObjectCommon.GetChildUISprite(m_MallBtn.gameObject, "Dot");
                    if (m_MallDot != null)
                    {
                        m_MallDot.gameObject.SetActive(false);
                    }
                    // The chat window's "mail" button opens the mail panel. Its dot is driven by
                    // MailItemAdd from the unread mail count.
                    EventDelegate.Set(m_MallBtn.onClick, OnClickMailBtn);
                }
                
                // 好友
                m_FriendBtn = ObjectCommon.GetChildUIButton(m_ChatWindowGo, "friends");
                if (m_FriendBtn != null)
                {
                    m_FriendDot = ObjectCommon.GetChildUISprite(m_FriendBtn.gameObject, "Dot");
                    if (m_FriendDot != null)
                    {
                        m_FriendDot.gameObject.SetActive(false);
                    }
                    EventDelegate.Set(m_FriendBtn.onClick, OnClickFrendBtn);
                    mFriendObj = ObjectCommon.GetChild(m_FriendBtn.gameObject, "bgObj");
                    // Two overlays share the friend button. "bgObj" is the normal icon, and "it1"
                    // shows the sender's head when FriendTalkAdd receives a friend message; the
                    // friend events switch between them.
                    mPrivateObj = ObjectCommon.GetChild(m_FriendBtn.gameObject, "it1");
                    if(null != mPrivateObj)
                    {
                        mPrivateObj.SetActive(false);
                    }

                    UISprite ss_icon = ObjectCommon.GetChildUISlicedSprite(m_FriendBtn.gameObject, "it1/ss_icon");
                    UITexture head_tex = ObjectCommon.GetChildUITexture(m_FriendBtn.gameObject, "it1/head_tex");

                    // mHeadIcon is created by its field initializer, so it is non-null here. It is
                    // bound to the sprite and texture that FriendTalkAdd later fills with
                    // SetIconData.
                    if (mHeadIcon != null)
                    {
                        mHeadIcon.SetIcon(ss_icon, head_tex);
                    }
                    
                }
            }
        }
        
        // Exp Window
        m_ExpGo = ObjectCommon.GetChild(gameObject, "EAnchor/Window");
        if (m_ExpGo != null)
        {
            AddTweenPos(m_ExpGo, ref m_TweenPosList, ref m_TweenPosVecList);
            
            GameObject expWindow = ObjectCommon.GetChild(m_ExpGo, "Exp");
            if (expWindow != null)
            {
                m_ProgressBar = expWindow.GetComponent<UISlider>();
                m_BackgroudSp = ObjectCommon.GetChildUISprite(expWindow, "Background");
                if (m_BackgroudSp != null)
                {
                    // The authored width is kept once. ExpSliderShow always scales from this
                    // original, so showing the panel several times does not compound the scaling.
                    m_BackgroudSpWidth = m_BackgroudSp.width;
                }
                
                // The exp bar's local position is the x origin for the break-line markers placed
                // by CacularLinePos.
                m_ExpPos = expWindow.transform.localPosition;
            }
            
            m_ExpBarLabel = ObjectCommon.GetChildUILabel(m_ExpGo, "Label");
            if (m_ExpBarLabel != null)
            {
                m_ExpBarLabel.text = string.Empty;
            }
            
            m_LineGo = ObjectCommon.GetChild(m_ExpGo, "Line");
            // The break-line template stays hidden; ExpSliderShow clones it once for each break
            // value.
            NGUITools.SetActive(m_LineGo, false);
        }

        // tween pos init enable false
        SetTweenPosEnable(ref m_TweenPosList);
        SetTweenPosEnable(ref m_TopTweenPosList);

        ChangeInterface change = new ChangeInterface();
        change.m_IsFinish = false;
        change.m_PanelName = gameObject.name;
        // Adds an entry keyed by this panel's GameObject name, with m_IsFinish false, to
        // MenuManager's list. OnShowStateFinish later raises GESingleInterfaceShowFinish carrying
        // the same name.
        MenuManager.Instance.m_ChangeInterfaceList.Add(change);
        
        // hud chat callback
        ChatManager.Instance.mUIClear += ClearInfo;
        
        // Registered here rather than in SetEventListen, so emptying the call-friend queue on
        // return to login does not depend on the panel being shown.
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEReturnLogin, OnReturnLogin);
    }
    
    /// <summary>
    /// Activates or hides the talk button particle. OnPlay(-1) is called only when showing, so
    /// hiding just deactivates the object.
    /// </summary>
    void SetTalkBtnEffectShowFlag(bool bShow)
    {
        if (m_TalkBtnParticle == null) return;
        
        m_TalkBtnParticle.gameObject.SetActive(bShow);
        if (bShow)
        {
            m_TalkBtnParticle.OnPlay(-1);
        }
    }
    
    void SetTalkBtnEffectShowFlag(ClientEvent eve)
    {
        // An event without parameters is ignored and leaves the effect as it is; otherwise
        // parameter 0 is read as the show flag.
        if (eve == null || eve.GetParametersCout() == 0) return;
        bool bShow = false;
        eve.GetParameterBool(ref bShow, 0);
        SetTalkBtnEffectShowFlag(bShow);
    }
    
    /// <summary>
    /// The event argument is unused; visibility always comes from CDialogBtnShowController. That is
    /// why OnShow can call this with null.
    /// </summary>
    void SetTalkBtnShowFlag(ClientEvent eve)
    {
        if (m_NpcBtn == null) return;
        m_NpcBtn.gameObject.SetActive(CDialogBtnShowController.Instance.IsShowDialogBtn);
    }
    
    /// <summary>
    /// The order here matters. Listeners are added first, the cached menu list is cleared, and the
    /// exp values are read. Then the show flags are set, the menus are rebuilt and placed, and
    /// finally the exp bar, red dots and gamepad hooks are refreshed.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        VoiceManager.instance.SetRecordEvent(null, null);

        // Handlers are attached before InitMenu and the red-dot refresh, so events raised during
        // this method, such as the present red-point event, reach this panel.
        SetEventListen(true);

        // Clearing the list makes InitMenu's length check pass, because any non-empty bottom list
        // is longer than an empty one. The menus are therefore rebuilt on every show.
        if (m_PreMenuDataList != null)
            m_PreMenuDataList.Clear();

        UserEntity mainEntity = EntityManager.Instance.GetUserEntity();

        if (mainEntity != null)
        {
            m_MaxExp = mainEntity.GetMaxExpValue();
            m_CurExp = mainEntity.GetExpValue();
        }

        // In the main city both groups are forced open. Elsewhere the previous m_TopShow and
        // m_BottomIsShow values carry over.
        if (CMapManager.Instance.CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
        {
            m_TopShow = true;
            m_BottomIsShow = true;
        }

        // These first-show flags make the next tween calls use zero duration and call the finish
        // handlers directly. The groups appear in place without sliding, and each setter then
        // clears its flag.
        m_IsTopOnShow = true;
        m_IsBottomOnShow = true;
        InitMenu();
        ChangeMenuShow();
        // Applies only in the main city when the map differs from SceneUiManager's last map.
        // m_BottomIsShow was just forced true, so this toggle collapses the bottom group on
        // arrival.
        if (SceneUiManager.Instance.lastMapId != GameClient.Instance.MapID.ToString() && CMapManager.Instance.CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
        {
            OnSpreadBtnClick();
        }

        // Flush uses the m_CurExp and m_MaxExp values read above, so it must run after them.
        Flush();
        ExpSliderShow();
        OpenUI();
        
        // 初始化红点
        FlushAllUIRedPoint();
        
        SetTalkBtnShowFlag(null);

        // Gamepad handlers are attached only while shown. OnClose detaches them again.
        SetGameSirDelegate(true);
    }

    public override void OnClose()
    {
        SetGameSirDelegate(false);
    }

    /// <summary>
    /// Releases the cached references and clears the node lists and ticker labels. It then detaches
    /// events so a destroyed panel gets no callbacks.
    /// </summary>
    public override void OnRemove()
    {
        m_BottomTmpPaObj = null;
        m_BottomTmpChildObj = null;

        m_TopTmpPaObj = null;
        m_TopTmpChildObj = null;

        m_ChatWindowGo = null;
        m_ChatRL = null;
        m_MountBtn = null;
        m_TeamAITipBtn = null;
        ChatWindowScale = null;
        confraternityBtn = null;

        m_MallBtn = null;
        m_MallDot = null;
        m_JiaoYiBtn = null;

        if (m_ShowInfos != null)
        {
            m_ShowInfos.Clear();
        }

        if (m_TopNodeClassList != null)
        {
            m_TopNodeClassList.Clear();
        }

        if (m_BottomNodeClassList != null)
        {
            m_BottomNodeClassList.Clear();
        }
        
        if (m_FixNodeClassList != null)
        {
            m_FixNodeClassList.Clear();
        }

        if (m_StrBuilder != null)
        {
            m_StrBuilder.Length = 0;
            // The builder is nulled after being cleared, so any later use of m_StrBuilder after
            // removal would need a new instance.
            m_StrBuilder = null;
        }

        for (int i = 0; i < 3; ++i)
        {
            if (mHUDLabel[i] == null)
                continue;

            mHUDLabel[i].text = string.Empty;
        }

        mDrag = null;
        // The labels are emptied first while still referenced, then the array slots are nulled.
        Array.Clear(mHUDLabel, 0, MAXLABEL);
        // The flag guard means this does nothing if the panel was never shown or has already
        // stopped listening.
        SetEventListen(false);
        m_NpcBtn = null;
        mFriendObj = null;
        mPrivateObj = null;

        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
            mHeadIcon = null;
        }

        ChatManager.Instance.mUIClear -= ClearInfo;
    }
    
    /// <summary>
    /// Only the queued call-friend texts are dropped. The label's current text stays until Update
    /// next finds the queue empty.
    /// </summary>
    void OnReturnLogin(ClientEvent eve)
    {
        if (m_CallFriendContent != null)
        {
            m_CallFriendContent.Clear();
        }
    }

    /// <summary>
    /// Null or empty content hides the label and clears its text, but only if it is currently
    /// active. Any other content activates the label and replaces the text.
    /// </summary>
    private void PlushChatRL(string content)
    {
        if (m_ChatRL == null) return;

        if (string.IsNullOrEmpty(content))
        {
            if(m_ChatRL.gameObject.activeSelf)
            {
                m_ChatRL.gameObject.SetActive(false);
                m_ChatRL.text = string.Empty;
            }
            return;
        }

        m_ChatRL.gameObject.SetActive(true);
        m_ChatRL.text = content;
    }

    /// <summary>
    /// Runs three timers each frame: the call-friend message rotation, the hold-to-talk threshold,
    /// and the idle auto-collapse of both menus. The last one does not run in the main city or
    /// while the guide focus panel is visible.
    /// </summary>
    void Update()
    {
        // The whole rotation is skipped unless the setting enables call-friend messages. That same
        // setting decides whether SetEventListen subscribes to the call-friend event.
        if(xyjClient.Setting != null && xyjClient.Setting.mIsShowCallFrienMsg)
        {
            // The last message gets its own display time. With durations of 3 and 5, a message
            // with others queued behind it shows for 3 seconds, and the final one for 5.
            if(isLast)
            {
                durationTime = xyjClient.Setting.mShowCallFriendLastDurationTime;
            }
            else
            {
                durationTime = xyjClient.Setting.mShowCallFriendDurationTime;
            }
            if(m_ShowCallFriendTime >= durationTime)
            {
                // Shows the head of the queue, removes it, and resets the timer. isLast is
                // recomputed from the remaining count so the next wait uses the right duration.
                if(m_CallFriendContent != null && m_CallFriendContent.Count > 0 && !string.IsNullOrEmpty(m_CallFriendContent[0]))
                {
                    PlushChatRL(m_CallFriendContent[0]);
                    m_CallFriendContent.RemoveAt(0);
                    if (m_CallFriendContent.Count > 0)
                    {
                        isLast = false;
                    }
                    else
                    {
                        isLast = true;
                    }
                    m_ShowCallFriendTime = 0;
                    
                }
                else
                {
                    // With nothing queued the label is hidden and the timer is not reset. A
                    // message queued later therefore appears on the next frame instead of after a
                    // full wait.
                    PlushChatRL(null);
                }
                
                
            }
            else
            {
                // While waiting, isLast follows whether a message is queued. A newly queued
                // message switches the running wait back to the standard duration.
                if(m_CallFriendContent != null && m_CallFriendContent.Count > 0 && !string.IsNullOrEmpty(m_CallFriendContent[0]))
                {
                    isLast = false;
                }
                else
                {
                    isLast = true;
                }
                m_ShowCallFriendTime += Time.deltaTime;
            }
        }
        
        // Hold-to-talk. With SendVoiceTime of 0.5, recording starts on the first frame the
        // accumulated hold reaches 0.5 seconds. SendVoice sees m_IsSendVoicePress still true at
        // that moment, and the flag is cleared right after.
        if (m_IsSendVoicePress)
        {
            m_SendVoiceTime += Time.deltaTime;

            if (m_SendVoiceTime >= xyjClient.Setting.SendVoiceTime)
            {
                m_IsStartSendVoice = true;
                SendVoice();

                m_SendVoiceTime = 0f;
                m_IsSendVoicePress = false;
            }
        }

        // No auto-collapse runs in the main city or while the guide focus panel is open, so both
        // menus stay as the player left them.
        if (CMapManager.Instance.CurScenePlayType == PBEScenePlayType.eSPT_MainCity || GameUIManager.instance.IsPanelVisible("guide_focus_panel"))
            return;

        // The idle timers live on MenuManager, not on this panel. When the bottom timer reaches
        // m_ShowTime, the bottom group is toggled shut and the timer restarts; OnShowStateFinish
        // also resets it after a show completes.
        if (m_BottomIsShow)
        {
            MenuManager.Instance.m_OpearatTime += Time.deltaTime;
            if (MenuManager.Instance.m_OpearatTime >= MenuManager.Instance.m_ShowTime)
            {
                OnSpreadBtnClick();
                MenuManager.Instance.m_OpearatTime = 0;
            }
        }

        // The same idle rule applies to the top menu, using MenuManager's separate
        // m_TopOpearatTime and m_TopShowTime.
        if (m_TopShow)
        {
            MenuManager.Instance.m_TopOpearatTime += Time.deltaTime;
            if (MenuManager.Instance.m_TopOpearatTime >= MenuManager.Instance.m_TopShowTime)
            {
                OnClickTopSpreadBtn();
                MenuManager.Instance.m_TopOpearatTime = 0;
            }
        }
    }

    /// <summary>
    /// Adds or removes every event handler the panel uses while shown. Each add has a matching
    /// remove below with the same event id and method; some handlers serve several events.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        ClientEventManager eventMgr = ClientEventManager.Instance;
        if (bListen)
        {
            eventMgr.AddProcessFunction(GameEventID.GEShowChannelChanged, OnChatContentChanged);
            eventMgr.AddProcessFunction(GameEventID.enGEItemNewItemAdd, DragBagItemsChanged);
            eventMgr.AddProcessFunction(GameEventID.enGEItemNewItemRemove, DragBagItemsChanged);
            eventMgr.AddProcessFunction(GameEventID.GEWindowStateChange, OnWindowStateChanged);
            eventMgr.AddProcessFunction(GameEventID.GESKILLITEMCHANGE, SkillItemsChanged);
            eventMgr.AddProcessFunction(GameEventID.GEMailAdd, MailItemAdd);
            eventMgr.AddProcessFunction(GameEventID.GEFriendAdd, FriendItemAdd);
            eventMgr.AddProcessFunction(GameEventID.GEFriendDelete, FriendItemDelete);
            eventMgr.AddProcessFunction(GameEventID.GEZhenQiChanged, ZhenQiChangedUseSkillStrageryCheck);
            eventMgr.AddProcessFunction(GameEventID.GEMoneyChanged, MoneyChangeUseSkillStrageryCheck);
            eventMgr.AddProcessFunction(GameEventID.GELevelChanged, LevelChangeUseSkillStrageryCheck);
            eventMgr.AddProcessFunction(GameEventID.GEAddTalkMsgMention, FriendTalkAdd);
            eventMgr.AddProcessFunction(GameEventID.GEDelTalkMsgMention, FriendTalkDel);
            eventMgr.AddProcessFunction(GameEventID.GEAPPROVECOUNTCHANGED, ApproveCountChanged);
            eventMgr.AddProcessFunction(GameEventID.GEGROUPCHATCOUNTCHANGE, GroupChatChanged);
            eventMgr.AddProcessFunction(GameEventID.GEFreeCallPetChange, OnPetRedIconChange);
            eventMgr.AddProcessFunction(GameEventID.GEFlushDebrisInfo, OnPetRedIconChange);
            eventMgr.AddProcessFunction(GameEventID.GENewPetChange, OnPetRedIconChange);
            eventMgr.AddProcessFunction(GameEventID.GEInterfaceShowChange, OnInterfaceShowChange);
            eventMgr.AddProcessFunction(GameEventID.GEExpChanged, OnExpChanged);
            eventMgr.AddProcessFunction(GameEventID.GEMapIdChange, ChangeMenuShow);
            eventMgr.AddProcessFunction(GameEventID.GETeamAITipBtnStateChange, OnTeamAITipBtnStateChange);
            eventMgr.AddProcessFunction(GameEventID.GEAllInterfaceChange, OnAllInterfaceChange);
            eventMgr.AddProcessFunction(GameEventID.GEWelefareRedDotNotice, WelfareRedDotChanged);
            eventMgr.AddProcessFunction(GameEventID.GEActivityRedPointNotice, ActivityRedPointNotice);
            eventMgr.AddProcessFunction(GameEventID.GEPresentNewRedPointNotice, PresentNewRedPointNotice);
            eventMgr.AddProcessFunction(GameEventID.GERefreshRegionBoxRed, RegionPointNotice);
            eventMgr.AddProcessFunction(GameEventID.GEComposeSuccess, OnDaZaoRedDot);
            eventMgr.AddProcessFunction(GameEventID.GEEquipDurableLost, OnDaZaoRedDot);
            eventMgr.AddProcessFunction(GameEventID.GENewServerRedPointNotice, NewServerRedPointNotice);
            eventMgr.AddProcessFunction(GameEventID.GEVIPQuestChange, OnVipCanAwardChange);
            eventMgr.AddProcessFunction(GameEventID.GETalkBtnEffectShowFlag, SetTalkBtnEffectShowFlag);
            eventMgr.AddProcessFunction(GameEventID.GEGuildBossOpen, GuildRedIconEvent);
            eventMgr.AddProcessFunction(GameEventID.GEGuildBossEnd, GuildRedIconEvent);
            eventMgr.AddProcessFunction(GameEventID.GEGuildApplyConfirm, GuildRedIconEvent);
            eventMgr.AddProcessFunction(GameEventID.GEGuildApplicants, GuildRedIconEvent);
            eventMgr.AddProcessFunction(GameEventID.GETalkBtnShowFlag, SetTalkBtnShowFlag);
            // The call-friend handler is added only when the setting is on. The removal branch
            // checks the same setting.
            if (xyjClient.Setting != null && xyjClient.Setting.mIsShowCallFrienMsg)
            {
                eventMgr.AddProcessFunction(GameEventID.GEShowCallFriendChanged, OnCallFriendChanged);
            }
        }
        else
        {
            eventMgr.RemoveProcessFunction(GameEventID.GEShowChannelChanged, OnChatContentChanged);
            eventMgr.RemoveProcessFunction(GameEventID.enGEItemNewItemAdd, DragBagItemsChanged);
            eventMgr.RemoveProcessFunction(GameEventID.enGEItemNewItemRemove, DragBagItemsChanged);
            eventMgr.RemoveProcessFunction(GameEventID.GESKILLITEMCHANGE, SkillItemsChanged);
            eventMgr.RemoveProcessFunction(GameEventID.GEMailAdd, MailItemAdd);
            eventMgr.RemoveProcessFunction(GameEventID.GEFriendAdd, FriendItemAdd);
            eventMgr.RemoveProcessFunction(GameEventID.GEFriendDelete, FriendItemDelete);
            eventMgr.RemoveProcessFunction(GameEventID.GEZhenQiChanged, ZhenQiChangedUseSkillStrageryCheck);
            eventMgr.RemoveProcessFunction(GameEventID.GEMoneyChanged, MoneyChangeUseSkillStrageryCheck);
            eventMgr.RemoveProcessFunction(GameEventID.GELevelChanged, LevelChangeUseSkillStrageryCheck);
            eventMgr.RemoveProcessFunction(GameEventID.GEAddTalkMsgMention, FriendTalkAdd);
            eventMgr.RemoveProcessFunction(GameEventID.GEDelTalkMsgMention, FriendTalkDel);
            eventMgr.RemoveProcessFunction(GameEventID.GEAPPROVECOUNTCHANGED, ApproveCountChanged);
            eventMgr.RemoveProcessFunction(GameEventID.GEGROUPCHATCOUNTCHANGE, GroupChatChanged);
            eventMgr.RemoveProcessFunction(GameEventID.GEFreeCallPetChange, OnPetRedIconChange);
            eventMgr.RemoveProcessFunction(GameEventID.GEFlushDebrisInfo, OnPetRedIconChange);
            eventMgr.RemoveProcessFunction(GameEventID.GENewPetChange, OnPetRedIconChange);
            eventMgr.RemoveProcessFunction(GameEventID.GEWindowStateChange, OnWindowStateChanged);
            eventMgr.RemoveProcessFunction(GameEventID.GEInterfaceShowChange, OnInterfaceShowChange);
            eventMgr.RemoveProcessFunction(GameEventID.GEExpChanged, OnExpChanged);
            eventMgr.RemoveProcessFunction(GameEventID.GEMapIdChange, ChangeMenuShow);
            eventMgr.RemoveProcessFunction(GameEventID.GETeamAITipBtnStateChange, OnTeamAITipBtnStateChange);
            eventMgr.RemoveProcessFunction(GameEventID.GEAllInterfaceChange, OnAllInterfaceChange);
            eventMgr.RemoveProcessFunction(GameEventID.GEWelefareRedDotNotice, WelfareRedDotChanged);
            eventMgr.RemoveProcessFunction(GameEventID.GEActivityRedPointNotice, ActivityRedPointNotice);
            eventMgr.RemoveProcessFunction(GameEventID.GEPresentNewRedPointNotice, PresentNewRedPointNotice);
            eventMgr.RemoveProcessFunction(GameEventID.GERefreshRegionBoxRed, RegionPointNotice);
            eventMgr.RemoveProcessFunction(GameEventID.GEComposeSuccess, OnDaZaoRedDot);
            eventMgr.RemoveProcessFunction(GameEventID.GEEquipDurableLost, OnDaZaoRedDot);
            eventMgr.RemoveProcessFunction(GameEventID.GENewServerRedPointNotice, NewServerRedPointNotice);
            eventMgr.RemoveProcessFunction(GameEventID.GEVIPQuestChange, OnVipCanAwardChange);
            eventMgr.RemoveProcessFunction(GameEventID.GETalkBtnEffectShowFlag, SetTalkBtnEffectShowFlag);
            eventMgr.RemoveProcessFunction(GameEventID.GEGuildBossOpen, GuildRedIconEvent);
            eventMgr.RemoveProcessFunction(GameEventID.GEGuildBossEnd, GuildRedIconEvent);
            eventMgr.RemoveProcessFunction(GameEventID.GEGuildApplyConfirm, GuildRedIconEvent);
            eventMgr.RemoveProcessFunction(GameEventID.GEGuildApplicants, GuildRedIconEvent);
            eventMgr.RemoveProcessFunction(GameEventID.GETalkBtnShowFlag, SetTalkBtnShowFlag);
            if (xyjClient.Setting != null && xyjClient.Setting.mIsShowCallFrienMsg)
            {
                eventMgr.RemoveProcessFunction(GameEventID.GEShowCallFriendChanged, OnCallFriendChanged);
            }
        }

        // The flag is written last, after the whole add or remove pass.
        mEveListen = bListen;
    }

    /// <summary>
    /// Records a window's TweenPosition and its authored from/to points so ShowInterfaceWindow can
    /// replay them from known positions. A missing component still adds a null to tweenPosList but
    /// adds nothing to tweenPosVecList.
    /// </summary>
    void AddTweenPos(GameObject go, ref List<TweenPosition> tweenPosList, ref List<TweenPosVec> tweenPosVecList)
    {
        if (go == null || tweenPosList == null || tweenPosVecList == null)
        {
            return;
        }

        TweenPosition tweenPos = go.GetComponent<TweenPosition>();
        tweenPosList.Add(tweenPos);
        if (tweenPos == null)
        {
            return;
        }

        m_BottomPlayTime = tweenPos.duration;
        TweenPosVec posVec = new TweenPosVec();
        posVec.m_From = tweenPos.from;
        posVec.m_To = tweenPos.to;
        tweenPosVecList.Add(posVec);
    }

    /// <summary>
    /// Disables each listed tween so none plays on its own at start. Every tween, top or bottom,
    /// gets MenuManager's m_TopTweenTime as its duration.
    /// </summary>
    void SetTweenPosEnable(ref List<TweenPosition> tweenPosList)
    {
        if (tweenPosList == null)
        {
            return;
        }

        for (int i = 0; i < tweenPosList.Count; ++i)
        {
            if (tweenPosList[i] == null)
            {
                continue;
            }

            tweenPosList[i].enabled = false;
            tweenPosList[i].duration = MenuManager.Instance.m_TopTweenTime;
        }
    }

    /// <summary>
    /// m_BackgroudSpWidth is the authored width and m_BackgroudSpNewWidth the width scaled to the
    /// screen. CacularLinePos measures break-line offsets against the scaled value.
    /// </summary>
    int m_BackgroudSpWidth = 0;
    int m_BackgroudSpNewWidth = 0;
    GameObject m_ExpGo;
    UISlider m_ProgressBar;
    UISprite m_BackgroudSp;
    GameObject m_LineGo;
    UILabel m_ExpBarLabel;
    /// <summary>
    /// Long values from the player entity. Flush divides them as floats to get the bar fill.
    /// </summary>
    long m_CurExp = 0;
    long m_MaxExp = 0;

    MountBtnUI m_MountBtn = null;

    UIButton m_MallBtn = null;
    UISprite m_MallDot = null;

    UIButton m_JiaoYiBtn = null;
    UIButton m_FriendBtn = null;

    UISprite m_FriendDot = null;
    UILabel m_ChannelLabel = null;
    UIButton m_SpreadBtn = null;
    GameObject m_SpreadBottom = null;
    GameObject m_SpreadBottomRedDot = null;
    UIButton m_SpreadTopBtn = null;
    GameObject m_SpreadTop = null;
    GameObject m_SpreadTopRedDot = null;

    // 组队AI提示按钮
    ExUIButton m_TeamAITipBtn = null;

    GameObject m_DefultMenuGo = null;
    UISprite m_TopSpreadBtnBgSp = null;
    UISlicedSprite m_XinHao = null;
    float m_PingRateTime = 0;
    UILabel m_Time = null;
    int m_Hour = 0;
    int m_Minute = 0;
    UIButton confraternityBtn = null;

    /// <summary>
    /// Break-line clones made by ExpSliderShow are kept here and reused on later shows, so they are
    /// not cloned again each time.
    /// </summary>
    List<GameObject> m_LineGoList = new List<GameObject>();

    /// <summary>
    /// m_BottomIsShow and m_TopShow are the requested open states. m_IsTopOnShow and
    /// m_IsBottomOnShow mark the first apply after OnShow, which runs with zero tween time.
    /// </summary>
    bool m_BottomIsShow = true;
    bool m_TopShow = true;
    bool m_IsTopOnShow = true;
    bool m_IsBottomOnShow = true;
    float m_BottomPlayTime = 1f;
    float m_TopPlayTime = 1f;
    Vector3 m_ExpPos = Vector3.zero;

    /// <summary>
    /// Scales the exp background to the screen width against a 960-pixel design width, then places
    /// one marker for each break fraction. With an authored width of 200 on a 1920-wide screen the
    /// width becomes 400, and a break at 0.5 sits 200 units right of the bar's x.
    /// </summary>
    void ExpSliderShow()
    {
        if (m_BackgroudSp != null)
        {
            // The scale always starts from the stored original width, and the result is truncated
            // to int.
            m_BackgroudSpNewWidth = (int)(((float)Screen.width) / 960 * m_BackgroudSpWidth);
            m_BackgroudSp.width = m_BackgroudSpNewWidth;
        }

        if (m_LineGo == null)
            return;

        List<float> expBreakList = MenuManager.Instance.m_ExpBreakList;
        if (expBreakList == null ||
            m_LineGoList == null)
            return;

        GameObject tmpLineGo = null;
        // A clone is created only when the list is shorter than the break list; otherwise the
        // existing clone at that index is moved. Clones beyond the current break count are left as
        // they are.
        for (int i = 0; i < expBreakList.Count; ++i)
        {
            if (i >= m_LineGoList.Count)
            {
                tmpLineGo = NGUITools.AddChild(m_ExpGo, m_LineGo);
                m_LineGoList.Add(tmpLineGo);
            }
            else
            {
                tmpLineGo = m_LineGoList[i];
            }

            if (tmpLineGo == null)
                continue;

            tmpLineGo.transform.localPosition = CacularLinePos(expBreakList[i]);
            tmpLineGo.SetActive(true);
        }
    }

    /// <summary>
    /// Turns a break fraction into a local position. x is the bar's origin plus the fraction of the
    /// scaled width, and y is 0.
    /// </summary>
    private Vector3 CacularLinePos(float line)
    {
        float offsetLine = m_BackgroudSpNewWidth * line;
        return new Vector3(m_ExpPos.x + offsetLine, 0);
    }

    List<TweenPosition> m_TweenPosList = new List<TweenPosition>();
    List<TweenPosition> m_TopTweenPosList = new List<TweenPosition>();

    List<TweenPosVec> m_TweenPosVecList = new List<TweenPosVec>();
    List<TweenPosVec> m_TopTweenPosVecList = new List<TweenPosVec>();

    /// <summary>
    /// Rebuilds all four menus from MenuManager data, but only when the bottom data list is longer
    /// than the one last built. Bottom, top and fixed nodes are created or trimmed and then given
    /// values. The default top menu reuses nodes for the flagged entries and ends hidden.
    /// </summary>
    void InitMenu()
    {
        List<MenuData> bottomMenuDataList = MenuManager.Instance.GetMenuDataListByType(EMenuDir.eBottom);
        // Example: after OnShow clears the cached list (count 0), a bottom list of 8 passes and
        // builds. A later window-state event with the same 8 entries returns here, and so would a
        // shorter list.
        if (m_PreMenuDataList == null || bottomMenuDataList == null || m_PreMenuDataList.Count >= bottomMenuDataList.Count)
        {
            return;
        }
        
        m_PreMenuDataList = bottomMenuDataList;
        
        List<MenuData> topMenuDataList = MenuManager.Instance.GetMenuDataListByType(EMenuDir.eTop);
        if (topMenuDataList == null ||
            bottomMenuDataList == null ||
            m_BottomNodeClassList == null ||
            m_TopNodeClassList == null)
        {
            return;
        }

        List<MenuData> fixMenuDataList = MenuManager.Instance.GetMenuDataListByType(EMenuDir.eFix);
        if (fixMenuDataList == null ||
            m_FixNodeClassList == null)
        {
            return;
        }

        // bottom
        CreateMenuChild(m_BottomNodeClassList, bottomMenuDataList, EMenuDir.eBottom, 0);
        SetMenuNodeValue(m_BottomNodeClassList, bottomMenuDataList, EMenuDir.eBottom);

        //top
        int lineTwoCount = 0;

        // Counts the top entries on the first row (m_ShowLine 0). SetTopNodePosition subtracts
        // this count from the index to start the second row at column 0.
        for (int i = 0; i < topMenuDataList.Count; ++i)
        {
            if (topMenuDataList[i] == null)
            {
                continue;
            }

            if (topMenuDataList[i].m_ShowLine == 0)
            {
                lineTwoCount++;
            }
        }

        // The top row count is passed down; bottom and fixed menus pass 0 because they are laid
        // out in a single line.
        CreateMenuChild(m_TopNodeClassList, topMenuDataList, EMenuDir.eTop, lineTwoCount);
        SetMenuNodeValue(m_TopNodeClassList, topMenuDataList, EMenuDir.eTop);

        //fixed
        CreateMenuChild(m_FixNodeClassList, fixMenuDataList, EMenuDir.eFix, 0);
        SetMenuNodeValue(m_FixNodeClassList, fixMenuDataList, EMenuDir.eFix);

        if (m_DefultMenuGo == null)
        {
            return;
        }
        
        if (m_DefultTopNodeClassList == null)
        {
            m_DefultTopNodeClassList = new List<MenuNodeClass>();
        }

        // curIndex counts only the flagged default entries. Nodes are placed one m_MenuTopDis
        // further left per entry, and existing nodes are reused when InitMenu runs again.
        int curIndex = 0;
        for (int i = 0; i < topMenuDataList.Count; i++)
        {
            if (topMenuDataList[i] == null || !topMenuDataList[i].m_IsTopDefult)
            {
                continue;
            }

            MenuNodeClass menuNodeClass = null;
            if (curIndex >= m_DefultTopNodeClassList.Count)
            {
                GameObject addMenuGo = NGUITools.AddChild(m_DefultMenuGo, m_DefultTopChildObj);
                if (addMenuGo != null)
                {
                    addMenuGo.transform.localPosition = new Vector3(m_TopChildVec.x - MenuManager.Instance.m_MenuTopDis * curIndex, m_TopChildVec.y);//top not two
                }
                addMenuGo.SetActive(true);

                menuNodeClass = new MenuNodeClass();

                // The node is initialised with i, the entry's index in the full top data list, not
                // with curIndex.
                menuNodeClass.Init(addMenuGo, i);

                m_DefultTopNodeClassList.Add(menuNodeClass);
            }
            else
            {
                menuNodeClass = m_DefultTopNodeClassList[curIndex];
            }

            if (menuNodeClass == null)
            {
                continue;
            }

            menuNodeClass.InitValue(topMenuDataList[i]);

            curIndex++;
        }

        // The default menu starts hidden. OnShowTopMenuFinish shows it once the top menu has
        // finished collapsing.
        SetDefaultMenuGoShowFlag(false);
    }

    /// <summary>
    /// Makes menuNodeClassList match menuDataList in length. When data shrinks, extra nodes are
    /// destroyed and top nodes repositioned; when it grows, existing top nodes are repositioned
    /// first and new clones are appended for the added indexes.
    /// </summary>
    void CreateMenuChild(List<MenuNodeClass> menuNodeClassList, List<MenuData> menuDataList, EMenuDir menuDir, int lineTwoCount)
    {
        if (menuNodeClassList == null || menuDataList == null)
        {
            return;
        }

        float leftX = m_TopChildVec.x - 106 * (lineTwoCount-1);

        int menuDataListCount = menuDataList.Count;
        if (menuDataListCount <= menuNodeClassList.Count)
        {
            // After each removal the index steps back, except at 0, so the entry that shifted into
            // slot i is looked at again. This trims trailing nodes until the list is no longer
            // than the data.
            for (int i = menuDataListCount; i < menuNodeClassList.Count; ++i)
            {
                if (menuNodeClassList[i] == null)
                {
                    continue;
                }
                
                GameObject.DestroyImmediate(menuNodeClassList[i].MenuGo);
                menuNodeClassList[i].Clear();
                menuNodeClassList.RemoveAt(i);
                
                if (i > 0)
                {
                    --i;
                }
            }

            SetTopMenuPos(menuNodeClassList, menuDir, menuDataList, lineTwoCount, leftX);
        }
        else
        {
            // 刷新坐标
            SetTopMenuPos(menuNodeClassList, menuDir, menuDataList, lineTwoCount, leftX);

            // New nodes start at the current list count, so each clone's index equals its data
            // index and the index alignment holds.
            for (int i = menuNodeClassList.Count; i < menuDataListCount; i++)
            {
                CreateMenuNodeChild(menuNodeClassList, i, menuDir, menuDataList[i], lineTwoCount, leftX);
            }
        }
    }

    /// <summary>
    /// Only top menus are repositioned here; bottom and fixed nodes keep the positions set when
    /// they were cloned.
    /// </summary>
    void SetTopMenuPos(List<MenuNodeClass> menuNodeClassList, EMenuDir menuDir, List<MenuData> menuDataList, int lineTwoCount, float leftX)
    {
        if (menuNodeClassList == null || menuDataList == null)
        {
            return;
        }

        for (int i = 0; i < menuNodeClassList.Count; ++i)
        {
            if (menuDir == EMenuDir.eTop)
            {
                if (menuNodeClassList[i] == null ||
                    i >= menuDataList.Count ||
                    menuDataList[i] == null)
                {
                    continue;
                }

                SetTopNodePosition(menuNodeClassList[i].MenuGo, menuDataList[i], i, lineTwoCount, leftX);
            }
        }
    }

    /// <summary>
    /// Clones the template for the given direction, places it by index and appends it as a new
    /// node. The guard needs both the top and bottom templates even when building a fixed node, and
    /// returns without adding anything if any is missing.
    /// </summary>
    void CreateMenuNodeChild(List<MenuNodeClass> menuNodeClassList, int index, EMenuDir menuDir, MenuData menuData, int lineTwoCount, float leftX)
    {
        if (menuNodeClassList == null ||
            m_TopTmpPaObj == null ||
            m_TopTmpChildObj == null ||
            m_BottomTmpPaObj == null ||
            m_BottomTmpChildObj == null)
        {
            return;
        }

        GameObject createGo = null;
        if (menuDir == EMenuDir.eBottom)
        {
            createGo = NGUITools.AddChild(m_BottomTmpPaObj, m_BottomTmpChildObj);
            if (createGo != null)
            {
                // Bottom nodes run rightward. With m_MenuBottomDis 90, index 2 sits 180 units
                // right of the template.
                createGo.transform.localPosition = new Vector3(m_BottomChildVec.x + MenuManager.Instance.m_MenuBottomDis * index, m_BottomChildVec.y);
            }
        }
        else if (menuDir == EMenuDir.eTop)
        {
            createGo = NGUITools.AddChild(m_TopTmpPaObj, m_TopTmpChildObj);
            if (createGo != null)
            {
                SetTopNodePosition(createGo, menuData, index, lineTwoCount, leftX);
            }
        }
        else if (menuDir == EMenuDir.eFix)
        {
            createGo = NGUITools.AddChild(m_FixTmpPaObj, m_FixTmpChildObj);
            if (createGo != null)
            {
                // Fixed nodes stack vertically from the fixed template, one m_MenuFixDis per
                // index.
                createGo.transform.localPosition = new Vector3(m_FixChildVec.x , m_FixChildVec.y + MenuManager.Instance.m_MenuFixDis * index);
            }
        }

        MenuNodeClass menuNodeClass = new MenuNodeClass();

        // The node records its index. When createGo is null the node is still created and added,
        // so the list length stays in step with the data.
        menuNodeClass.Init(createGo, index);

        menuNodeClassList.Add(menuNodeClass);
    }

    /// <summary>
    /// Lays out the two-row top menu leftward from the template. With m_MenuTopDis 100 and 3
    /// first-row entries, index 1 on row 0 is at x-100, and index 4 on row 1 is at x-100 and 100
    /// units lower. This layout relies on every row-1 entry following all row-0 entries in list
    /// order; other m_ShowLine values leave the position unchanged.
    /// </summary>
    void SetTopNodePosition(GameObject menuGo, MenuData menuData, int index, int lineTwoCount, float leftX)
    {
        if (menuData == null || menuGo == null)
        {
            return;
        }

        if (menuData.m_ShowLine == 1)
        {
            menuGo.transform.localPosition = new Vector3(m_TopChildVec.x - MenuManager.Instance.m_MenuTopDis * (index - lineTwoCount), m_TopChildVec.y - 100);
        }
        else if (menuData.m_ShowLine == 0)
        {
            menuGo.transform.localPosition = new Vector3(m_TopChildVec.x - MenuManager.Instance.m_MenuTopDis * index, m_TopChildVec.y);
        }
    }

    /// <summary>
    /// Pushes data i into node i for each index that both lists have. Nulls on either side are
    /// skipped, and neither list is null-checked here.
    /// </summary>
    void SetMenuNodeValue(List<MenuNodeClass> menuNodeClassList, List<MenuData> menuDataList, EMenuDir menuDir)
    {
        for (int i = 0; i < menuDataList.Count; ++i)
        {
            if (i >= menuNodeClassList.Count || menuNodeClassList[i] == null || menuDataList[i] == null)
            {
                continue;
            }

            menuNodeClassList[i].InitValue(menuDataList[i]);
        }
    }

    #region Item Event Change
    /// <summary>
    /// Applies the red-dot count for one type to the first top node whose MenuId equals the type's
    /// byte value, then recomputes the top arrow dot. Menu ids and RedIconType values are compared
    /// directly, so they must share numbering.
    /// </summary>
    private void ShowTopIconRedDotByType(RedIconType type) // left
    {
        if (m_TopNodeClassList == null) return;

        uint redItemCount = RedIconManger.Instance.GetCountOfItems(type);
        for (int i = 0; i < m_TopNodeClassList.Count; ++i)
        {
            if (m_TopNodeClassList[i] == null)
            {
                continue;
            }

            if (m_TopNodeClassList[i].MenuId == (byte)type)
            {
                m_TopNodeClassList[i].ShowRedIconByCount((int)redItemCount);
                break;
            }
        }

        TopArrowRedChange();
    }

    /// <summary>
    /// Shows the top arrow's red dot if any top node reports one, so a collapsed menu still signals
    /// pending items. With no node list the dot is hidden. Comparing with bShow, which is always
    /// true, leaves the result as bTopOpen.
    /// </summary>
    private void TopArrowRedChange()
    {
        bool bShow = true;

        if (m_SpreadTopRedDot == null)
            return;

        bool bTopOpen = false;
        if (m_TopNodeClassList == null)
        {
            if (m_SpreadTopRedDot != null)
            {
                m_SpreadTopRedDot.SetActive(bTopOpen);
            }
            return;
        }

        for (int i = 0; i < m_TopNodeClassList.Count; ++i)
        {
            if (m_TopNodeClassList[i] == null)
            {
                continue;
            }

            if (m_TopNodeClassList[i].GetRedDotFlag())
            {
                bTopOpen = true;
                break;
            }
        }

        if (m_SpreadTopRedDot != null)
        {
            m_SpreadTopRedDot.SetActive(bTopOpen == bShow);
        }
    }

    /// <summary>
    /// Same rule for the bottom spread arrow: the dot is on when at least one bottom node has its
    /// red dot set.
    /// </summary>
    private void BottomArrowRedChange()
    {
        bool bShow = true;

        if (m_SpreadBottomRedDot == null)
            return;

        bool bBottomOpen = false;
        if (m_BottomNodeClassList == null)
        {
           if (m_SpreadBottomRedDot != null)
            {
                m_SpreadBottomRedDot.SetActive(bBottomOpen);
            }
            return;
        }

        for (int i = 0; i < m_BottomNodeClassList.Count; ++i)
        {
            if (m_BottomNodeClassList[i] == null)
            {
                continue;
            }

            if (m_BottomNodeClassList[i].GetRedDotFlag() == true)
            {
                bBottomOpen = true;
                break;
            }
        }

        if (m_SpreadBottomRedDot != null)
        {
            m_SpreadBottomRedDot.SetActive(bBottomOpen == bShow);
        }
    }


    /// <summary>
    /// Updates the matching node in the default top menu. No arrow dot is recomputed here, because
    /// the default menu has no arrow of its own.
    /// </summary>
    private void ShowDefultTopRedIconByType(RedIconType type)
    {
        if (m_DefultTopNodeClassList == null)
        {
            return;
        }

        uint redItemCount = RedIconManger.Instance.GetCountOfItems(type);
        for (int i = 0; i < m_DefultTopNodeClassList.Count; ++i)
        {
            if (m_DefultTopNodeClassList[i] == null)
            {
                continue;
            }

            if (m_DefultTopNodeClassList[i].MenuId == (byte)type)
            {
                m_DefultTopNodeClassList[i].ShowRedIconByCount((int)redItemCount);
                break;
            }
        }
    }

    /// <summary>
    /// The bottom-menu version of the red-dot update; the bottom arrow dot is recomputed
    /// afterwards.
    /// </summary>
    private void ShowRedIconByType(RedIconType type)   // bottom
    {
        if (m_BottomNodeClassList == null) return;

        uint redItemCount = RedIconManger.Instance.GetCountOfItems(type);
        for (int i = 0; i < m_BottomNodeClassList.Count; ++i)
        {
            if (m_BottomNodeClassList[i] == null)
            {
                continue;
            }

            if (m_BottomNodeClassList[i].MenuId == (byte)type)
            {
                m_BottomNodeClassList[i].ShowRedIconByCount((int)redItemCount);
                break;
            }
        }

        BottomArrowRedChange();
    }

    /// <summary>
    /// Updates the matching fixed node; the fixed menu has no arrow dot to refresh.
    /// </summary>
    private void ShowFixIconByType(RedIconType type)   //fix 
    {
        if (m_FixNodeClassList == null) return;

        uint redItemCount = RedIconManger.Instance.GetCountOfItems(type);
        for (int i = 0; i < m_FixNodeClassList.Count; ++i)
        {
            if (m_FixNodeClassList[i] == null)
            {
                continue;
            }

            if (m_FixNodeClassList[i].MenuId == (byte)type)
            {
                m_FixNodeClassList[i].ShowRedIconByCount((int)redItemCount);
                break;
            }
        }
    }
    #endregion

    /// <summary>
    /// Slides every bottom-side window to its shown or hidden position. Each tween is snapped to
    /// the opposite end first, so the slide always covers the full distance. On the first apply
    /// after OnShow the duration is 0 and the finish handler is also called directly for each
    /// tween.
    /// </summary>
    private void ShowInterfaceWindow(bool isShow)
    {
        if (m_TweenPosList == null || m_TweenPosVecList == null)
        {
            return;
        }

        m_MenuIsShow = isShow;
        // OnShowStateFinish counts completions from here. The count reaching the last index marks
        // the whole group as done.
        m_FinishIndex = 0;

        for (int i = 0; i < m_TweenPosList.Count; i++)
        {
            if (m_TweenPosList[i] == null || i >= m_TweenPosVecList.Count)
            {
                continue;
            }

            float tempPlayTime = m_IsBottomOnShow ? 0 : MenuManager.Instance.m_BottomTweenTime;

            // Start Play
            if (m_IsBottomOnShow)
            {
                OnShowStateFinish();
            }
            // EventDelegate.Set replaces any earlier finish delegate, so each tween reports to
            // OnShowStateFinish once per play.
            EventDelegate.Set(m_TweenPosList[i].onFinished, OnShowStateFinish);

            if (isShow)
            {
                // Showing runs from m_To back to m_From, so the authored From point is the
                // on-screen position and To is the off-screen one.
                m_TweenPosList[i].transform.localPosition = m_TweenPosVecList[i].m_To;
                TweenPosition.Begin(m_TweenPosList[i].gameObject, tempPlayTime, m_TweenPosVecList[i].m_From);
            }
            else
            {
                m_TweenPosList[i].transform.localPosition = m_TweenPosVecList[i].m_From;
                TweenPosition.Begin(m_TweenPosList[i].gameObject, tempPlayTime, m_TweenPosVecList[i].m_To);
            }
        }
        
        // Cleared after the loop, so only the first apply after OnShow is instant.
        m_IsBottomOnShow = false;
    }

    /// <summary>
    /// Rotates the top arrow, hides the default menu, and slides the top menu toward its shown or
    /// hidden end the same way ShowInterfaceWindow does for the bottom windows. Unlike the bottom
    /// path, this writes m_TopShow directly instead of raising an event.
    /// </summary>
    private void SetTopMenuWindow(bool isShow)
    {
        if (m_TopTweenPosList == null || m_TopTweenPosVecList == null)
        {
            return;
        }

        if (m_SpreadTop != null)
        {
            if (isShow)
            {
                m_SpreadTop.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -180f));
            }
            else
            {
                m_SpreadTop.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
        }

        if (m_DefultMenuGo != null)
        {
            // The default menu is hidden while the slide runs. OnShowTopMenuFinish brings it back
            // only if the top menu ended collapsed.
            SetDefaultMenuGoShowFlag(false);
        }
       
        m_TopShow = isShow;

        m_FinishIndex = 0;
        for (int i = 0; i < m_TopTweenPosList.Count; i++)
        {
            if (m_TopTweenPosList[i] == null || i >= m_TopTweenPosVecList.Count)
            {
                continue;
            }

            float tempPlayTime = m_IsTopOnShow ? 0 : MenuManager.Instance.m_TopTweenTime;

            // Start Play
            if (m_IsTopOnShow)
            {
                OnShowTopMenuFinish();
            }
            EventDelegate.Set(m_TopTweenPosList[i].onFinished, OnShowTopMenuFinish);

            if (isShow)
            {
                m_TopTweenPosList[i].transform.localPosition = m_TopTweenPosVecList[i].m_To;
                TweenPosition.Begin(m_TopTweenPosList[i].gameObject, tempPlayTime, m_TopTweenPosVecList[i].m_From);
            }
            else
            {
                m_TopTweenPosList[i].transform.localPosition = m_TopTweenPosVecList[i].m_From;
                TweenPosition.Begin(m_TopTweenPosList[i].gameObject, tempPlayTime, m_TopTweenPosVecList[i].m_To);
            }
        }

        m_IsTopOnShow = false;
    }

    /// <summary>
    /// Counts tween completions and acts once the count equals the last index of m_TweenPosList.
    /// With four tweens this happens on the fourth finish (index 3). It then raises
    /// GESingleInterfaceShowFinish with the panel name, resets the idle timer if showing,
    /// re-enables the spread button and refreshes the top node effects.
    /// </summary>
    private void OnShowStateFinish()
    {
        if (m_TweenPosList == null)
        {
            return;
        }

        int count = m_TweenPosList.Count - 1;

        if (m_FinishIndex == count)
        {
            ClientEvent clientEve = ClientEventManager.Instance.AddEvent(GameEventID.GESingleInterfaceShowFinish);

            if (clientEve != null)
            {
                clientEve.AddParameter(gameObject.name);
            }

            if (m_MenuIsShow)
            {
                // The idle countdown restarts only after a show completes, so Update does not
                // collapse the menu in the middle of its slide.
                MenuManager.Instance.m_OpearatTime = 0;
            }

            if (m_SpreadBtn != null)
            {
                // The spread button was disabled by SetBottomMenuWindow; it is re-enabled here so
                // the player cannot toggle again until the slide finishes.
                m_SpreadBtn.enabled = true;
            }

            FlushTopEffect();
        }

        m_FinishIndex++;
    }

    /// <summary>
    /// Runs when a top tween finishes. If the top menu is collapsed the default menu is shown, its
    /// effects are refreshed, and the top arrow is re-enabled.
    /// </summary>
    private void OnShowTopMenuFinish()
    {
        if (m_SpreadTopBtn == null)
        {
            return;
        }

        if (!m_TopShow)
        {
            SetDefaultMenuGoShowFlag(true);
        }

        FlushDefaultEffect();
        m_SpreadTopBtn.enabled = true;
    }

    /// <summary>
    /// Asks each top node to refresh its effect, for example after the bottom group finishes
    /// sliding or on entering the main city.
    /// </summary>
    private void FlushTopEffect()
    {
        if (m_TopNodeClassList != null)
        {
            for (int i = 0; i < m_TopNodeClassList.Count; ++i)
            {
                if (m_TopNodeClassList[i] == null)
                {
                    continue;
                }

                m_TopNodeClassList[i].FlushEffect();
            }
        }
    }

    private void FlushDefaultEffect()
    {
        if (m_DefultTopNodeClassList != null)
        {
            for (int i = 0; i < m_DefultTopNodeClassList.Count; ++i)
            {
                if (m_DefultTopNodeClassList[i] == null)
                {
                    continue;
                }

                m_DefultTopNodeClassList[i].FlushEffect();
            }
        }
    }

    /// <summary>
    /// Both ShowInterfaceWindow and SetTopMenuWindow reset this to 0; only OnShowStateFinish reads
    /// and increments it.
    /// </summary>
    int m_FinishIndex = 0; //当上一次函数完成的时候，才可以继续播放下一次函数

    /// <summary>
    /// 聊天
    /// </summary>

    void OnWorldBtnClick()
    {
        // A click closes an open chat panel. Otherwise it opens the universe channel when the UI
        // channel equals clientChannelCount, and the guild channel in all other cases.
        if (GameUIManager.instance.IsPanelVisible("chat_panel")) 
        {
            GameUIManager.instance.CloseWindowToRollback("chat_panel");
            return;
        }

        ChatManager.Instance.SetIsGuide(false);
        if (ChatManager.Instance.GetUIChatChannel() == TChatChannel.clientChannelCount)
        {
            ChatManager.Instance.ShowChatWindow(TChatChannel.universe, null);
            return;
        }

        if (ChatManager.Instance.GetIsGuide())
        {
            return;
        }

        ChatManager.Instance.ShowChatWindow(TChatChannel.guild, null);
    }

    void OnWorldLabelBtnClick(GameObject go)
    {
        // The tap target on the chat ticker works like the chat button, but it opens whatever
        // channel the chat UI currently reports instead of always the guild channel.
        if (GameUIManager.instance.IsPanelVisible("chat_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("chat_panel");
            return;
        }

        ChatManager.Instance.SetIsGuide(false);
        if (ChatManager.Instance.GetUIChatChannel() == TChatChannel.clientChannelCount)
        {
            ChatManager.Instance.ShowChatWindow(TChatChannel.universe, null);
            return;
        }

        if (ChatManager.Instance.GetIsGuide())
        {
            return;
        }

        ChatManager.Instance.ShowChatWindow(ChatManager.Instance.GetUIChatChannel(), null);
    }

    /// <summary>
    /// Opens the chat window on the call-friend channel, the same channel OnChatContentChanged
    /// keeps out of the ticker when call-friend messages are enabled.
    /// </summary>
    void OnTeamLabelBtnClick()
    {
        ChatManager.Instance.ShowChatWindow(TChatChannel.callFriend, null);
    }

    /// <summary>
    /// Static, so it is shared by all panel instances. It is set in Awake and nulled in OnRemove,
    /// after which OpenUI does nothing.
    /// </summary>
    static TweenScale ChatWindowScale = null;

    /// <summary>
    /// Plays the chat window's scale tween forward only if its direction is currently Reverse.
    /// Calling it again while already forward has no effect.
    /// </summary>
    public static void OpenUI()
    {
        if (ChatWindowScale != null && ChatWindowScale.direction == AnimationOrTween.Direction.Reverse)
        {
            ChatWindowScale.PlayForward();
        }
    }

    /// <summary>
    /// Closes an open chat panel; otherwise it opens the guild channel without the universe-channel
    /// check the other chat buttons make.
    /// </summary>
    void OnConfraternityBtnClick()
    {
        if (GameUIManager.instance.IsPanelVisible("chat_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("chat_panel");
            return;
        }

        ChatManager.Instance.SetIsGuide(false);
        ChatManager.Instance.ShowChatWindow(TChatChannel.guild, null);
    }

    /// <summary>
    /// Press resets the hold timer and the started flag, and Update then measures the hold. Release
    /// clears the press flag and calls SendVoice, which stops recording only if Update had already
    /// started it.
    /// </summary>
    public void OnVoicePress(GameObject go, bool isPressed)
    {
        if (isPressed)
        {
            m_IsStartSendVoice = false;
            m_SendVoiceTime = 0f;
        }

        m_IsSendVoicePress = isPressed;

        if (isPressed == false)
        {
            SendVoice();
        }
    }

    /// <summary>
    /// Channel used for voice recording and for the recorded message. It starts as guild, and
    /// nothing in this class changes it.
    /// </summary>
    TChatChannel m_CurChatChannel = TChatChannel.guild;

    /// <summary>
    /// Called twice per long hold. First Update calls it while the press flag is still set, which
    /// starts recording, or refuses with a message when the channel is guild and the player has no
    /// guild id. Then the release calls it with the press flag clear and the started flag set,
    /// which stops recording.
    /// </summary>
    private void SendVoice()
    {
        if (m_IsSendVoicePress == true)
        {
            UnityEngine.Debug.LogError("start send voice");
            if (m_CurChatChannel == TChatChannel.guild && GuildManager.Instance.m_MyGuildID <= 0)
            {
                MessageCodeMgr.Instance.ShowMessage("No_Guild_No_VoiceChat");
            }
            else
            {
                // A new SendMessage delegate is registered for each recording, so the finished
                // text is posted to m_CurChatChannel through SendChatMessage.
                VoiceManager.instance.SetMessageDlg(new VoiceManager.SendMessage(this.SendChatMessage));
                VoiceManager.instance.StartRecord(m_CurChatChannel, 0);
            }
        }
        else if (m_IsStartSendVoice == true)
        {
            UnityEngine.Debug.LogError("end send voice");
            VoiceManager.instance.StopRecord();
        }
    }

    /// <summary>
    /// Only sendText is forwarded; the first argument is ignored.
    /// </summary>
    private void SendChatMessage(string privateText, string sendText)
    {
        ChatManager.Instance.SendChannelChat(m_CurChatChannel, sendText, false);
    }
    
    /// <summary>
    /// Talks to the nearest friendly character and turns the talk button's particle hint off.
    /// </summary>
    void OnNpcBtnClick()
    {
		TalkToNpc();
        SetTalkBtnEffectShowFlag(false);
    }
    
    /// <summary>
    /// Static, so both the button and gamepad L1 can use it. It selects the nearest friendly
    /// entity's slot as the player's target and starts the talk. With no player entity or no nearby
    /// entity it does nothing.
    /// </summary>
    public static void TalkToNpc()
    {
        UserEntity userEntity = Singleton<EntityManager>.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        
        CharacterEntity nearNpc = UserController.Instance.GetNearFriendlyEntity();
        if (nearNpc != null)
        {
            userEntity.Selection = nearNpc.GetSlot();
            UserController.Instance.TalkToCharacterEntity();
        }
    }

    /// <summary>
    /// Opens the mail panel; the chat window's mail button and the hidden left-window button share
    /// this handler.
    /// </summary>
    void OnClickMailBtn()
    {
        GameUIManager.instance.ShowWindow("mail_panel");
    }

    /// <summary>
    /// Refuses with the "not open" message unless the Consign window is unlocked. Otherwise it
    /// opens the mall panel with the trade tab's numeric id passed as a string argument.
    /// </summary>
    void OnClickJiaoYiBtn()
    {
        bool bWindwOpen = Singleton<UIController>.Instance.IsWindowOpened(Window.Consign);
        if (!bWindwOpen)
        {
            UIController.Instance.ShowMesage((int)ErrInfo.UN_OPEN_MOUR);
            return;
        }

        List<string> value = new List<string>();
        value.Add(((int)EMallTabType.eNewJiaoYiShop).ToString());
        GameUIManager.instance.ShowWindow("mall_panel", true, value);
    }

    /// <summary>
    /// Created with the panel, bound to the friend button's head sprite and texture in Awake,
    /// cleared and nulled in OnRemove.
    /// </summary>
    HeadIconBase mHeadIcon = new HeadIconBase();

    /// <summary>
    /// Picks the friends panel's starting tab before opening it. When friend red items exist,
    /// pending applications select the add-friend tab. Unread messages then override this with the
    /// recent tab and set the private red flag, because that assignment runs second.
    /// </summary>
    void OnClickFrendBtn()
    {

        if (RedIconManger.Instance.GetApproveFriendCount() > 0)
        {
            if (FriendManager.Instance.mApplyList.Count > 0)
            {
                FriendManager.Instance.mFriendTab = EFriendTab.EAddFriend;
            }

            if (RedIconManger.Instance.FriendMsgCount > 0)
            {
                FriendManager.Instance.mFriendTab = EFriendTab.ELately;
                FriendManager.Instance.mPrivateRed = true;
            }
        }
        

        List<string> value = new List<string>();
        value.Add("Friend");

        GameUIManager.instance.ShowWindow("friends_panel", true, value);
    }

	private void OnTeamAITipBtnClick()
	{
		TeamAIController.Instance.HandleTeamAITipBtnClick();
	}
    
    /// <summary>
    /// Flips the requested bottom state and announces it. The slide itself happens when the
    /// announced event reaches OnInterfaceShowChange.
    /// </summary>
    void OnSpreadBtnClick()
    {
        m_BottomIsShow = !m_BottomIsShow;
        SetBottomMenuWindow(m_BottomIsShow);
    }

    /// <summary>
    /// Raises GEInterfaceShowChange with the new bottom state and the first-show flag, in that
    /// order. This panel's own OnInterfaceShowChange reads parameter 0 and runs the tweens. The
    /// arrow is rotated here, and the spread button is disabled until OnShowStateFinish re-enables
    /// it.
    /// </summary>
    private void SetBottomMenuWindow(bool isShow)
    {
        ClientEvent clientEve = ClientEventManager.Instance.AddEvent(GameEventID.GEInterfaceShowChange);
        if (clientEve != null)
        {
            clientEve.AddParameter(m_BottomIsShow);
            clientEve.AddParameter(m_IsBottomOnShow);
        }
        
        if (m_SpreadBottom != null)
        {
            if (m_BottomIsShow)
            {
                m_SpreadBottom.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -180f));
            }
            else
            {
                m_SpreadBottom.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
            
            // The button is disabled only inside the arrow check. With no arrow object, the button
            // stays enabled during the slide.
            m_SpreadBtn.enabled = false;
        }
    }

    /// <summary>
    /// Flips the requested top state and applies it directly through SetTopMenuWindow.
    /// </summary>
    void OnClickTopSpreadBtn()
    {
        m_TopShow = !m_TopShow;
        SetTopMenuWindow(m_TopShow);
    }

    /// <summary>
    /// Applies the scene's layout. In the main city the Npc group and the top menu parent are
    /// shown, the mount button follows its unlock state, and the default menu is hidden. Elsewhere
    /// the Npc group is hidden, the default menu is shown and the spread button is re-enabled. Both
    /// groups are then re-applied with their current flags.
    /// </summary>
    private void ChangeMenuShow()
    {
        bool isOpen = false;
        bool isShow = true;
        if (CMapManager.Instance.CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
        {
            isShow = true;

            if (m_MountBtn != null)
            {
                m_MountBtn.gameObject.SetActive(Singleton<UIController>.Instance.IsWindowOpened(Window.Mount));
            }
            if (m_TopTmpPaObj != null)
            {
                m_TopTmpPaObj.SetActive(true);
            }
            isOpen = false;
            FlushTopEffect();
        }
        else
        {
            isShow = false;
            if (m_SpreadBtn != null)
            {
                m_SpreadBtn.enabled = true;
            }
            isOpen = true;
            FlushDefaultEffect();
        }

        if (m_LeftBottomGo != null)
        {
            m_LeftBottomGo.gameObject.SetActive(isShow);
        }
        // Runs before SetTopMenuWindow, which hides the default menu again at the start of its
        // slide. OnShowTopMenuFinish then restores it if the top menu ends collapsed.
        SetDefaultMenuGoShowFlag(isOpen);
        SetTopMenuWindow(m_TopShow);
        SetBottomMenuWindow(m_BottomIsShow);
    }
    
    /// <summary>
    /// Shows or hides the default top menu and always raises GETopMenuChange with the flag, even
    /// when the default menu object is missing.
    /// </summary>
    void SetDefaultMenuGoShowFlag(bool bShow)
    {
        if (m_DefultMenuGo != null)
        {
            m_DefultMenuGo.SetActive(bShow);
        }
        
        ClientEvent clientEve = ClientEventManager.Instance.AddEvent(GameEventID.GETopMenuChange);
        if (clientEve != null)
        {
            clientEve.AddParameter(bShow);
        }
    }

    UIDynamicEffect m_TalkBtnParticle = null;

    /// <summary>
    /// The y where the next ticker label is placed. Each new line moves it down by that label's
    /// height, and ClearInfo resets it to 0.
    /// </summary>
    float mChatPosition = 0;
    ExUIRichLabel[] mHUDLabel = new ExUIRichLabel[MAXLABEL];

    ExUIDraggablePanel mDrag;
    ExUIButton m_NpcBtn = null;

    // 关系界面红点
    GameObject mFriendObj = null;
    GameObject mPrivateObj = null;
    
    /// <summary>
    /// Queues non-empty call-friend text from parameter 0 for Update to show in turn. Empty text is
    /// dropped.
    /// </summary>
    void OnCallFriendChanged(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        
        string chatText = string.Empty;
        eve.GetParameterString(ref chatText, 0);
        
        if (string.IsNullOrEmpty(chatText))
        {
            return;
        }
        
        if (m_CallFriendContent == null)
        {
            m_CallFriendContent = new List<string>();
        }
        
        m_CallFriendContent.Add(chatText);
    }
    
    /// <summary>
    /// Writes each chat line into the next rotating ticker label and stacks it below the previous
    /// one. Once the message count reaches ChatMaxShowCount, all labels shift up so the oldest
    /// remaining label sits at y 0. The shared count is then advanced and the list scrolled to the
    /// bottom.
    /// </summary>
    void OnChatContentChanged(ClientEvent eve)
    {
        if (eve == null ||
           m_ShowInfos == null)
        {
            return;
        }
        
        Vector3 vec = Vector3.zero;
        
        string chatText = string.Empty;
        TChatChannel channel = TChatChannel.camp;
        eve.GetParameterString(ref chatText, 0);
        eve.GetParameter<TChatChannel>(ref channel, 1);

        //过滤语音聊天
        int index = chatText.IndexOf("Voice$$");
        if (index >= 0)
        {
            //关闭语音功能
            if (DiffManagerKorea.Instance.ChatVoice == false)
                return;

            string chatStr1 = chatText.Substring(0, index);
            string path = chatText.Substring(index);
            string[] infos = path.Split(':');
            // At least four ':' fields are needed; otherwise the raw text is shown unchanged.
            if (infos.Length >= 4)
            {
                chatText = chatStr1 + infos[2] + "<I=0,16,22>#hud_01:yuyin2</I></S>\n";
            }
        }

        // When call-friend messages are enabled, that channel is shown by the separate call-friend
        // label and is skipped here. The count is not advanced for it.
        if(xyjClient.Setting != null && xyjClient.Setting.mIsShowCallFrienMsg)
        {
            if(channel == TChatChannel.callFriend)
            {
                return;
            }
        }
        
       
        // The slot rotates with ChatManager's shared count, so the order continues across panel
        // instances and shows. Counts 0, 1, 2 and 3 use slots 0, 1, 2 and 0.
        int remainder = (ChatManager.Instance.mHUDCount % MAXLABEL);
        if (remainder < MAXLABEL)
        {
            if (mHUDLabel[remainder] != null)
            {
                mHUDLabel[remainder].text = chatText;
            }
        }

        if (remainder >= mHUDLabel.Length)
            return;

        if (mHUDLabel[remainder] == null)
            return;

        // The label's rendered height over all its lines decides how far the next line starts
        // below it.
        ExUIRichLineList expRichLineList = mHUDLabel[remainder].GetRichLineList();
        float localPos = expRichLineList.GetHeight(0, expRichLineList.GetLineCount() - 1);

        vec = mHUDLabel[remainder].transform.localPosition;
        vec.y = mChatPosition;
        mHUDLabel[remainder].transform.localPosition = vec;
        mChatPosition -= localPos;
        
        // Example with three slots of height 20 and ChatMaxShowCount 3. Counts 0 to 2 place the
        // labels at 0, -20 and -40, leaving the position at -60. Count 3 puts slot 0 at -60, then
        // slot 1 (at -20) is treated as the top, so every label rises 20 units and the next
        // position becomes -60 again.
        if (ChatManager.Instance.mHUDCount >= xyjClient.Setting.Chat.ChatMaxShowCount)
        {
            int tempIndex = 0;
            if (remainder < MAXLABEL - 1)
            {
                tempIndex = remainder + 1;
            }
            else
            {
                tempIndex = 0;
            }
            
            float localY = 0;
            if (tempIndex < MAXLABEL &&
                mHUDLabel[tempIndex] != null)
            {
                localY = mHUDLabel[tempIndex].transform.localPosition.y;
            }

            for (int i = 0; i < MAXLABEL; ++i)
            {
                if (mHUDLabel[i] == null)
                    continue;

                if (tempIndex == i)
                    mHUDLabel[i].transform.localPosition = Vector3.zero;
                else
                    mHUDLabel[i].transform.localPosition = new Vector3(0, mHUDLabel[i].transform.localPosition.y - localY, 0);
            }

            mChatPosition -= localY;
        }

        // Incremented even when the label slot is missing, so the rotation keeps advancing.
        ChatManager.Instance.mHUDCount++;
        
        if(mDrag != null) 
            mDrag.MoveToBottom();
    }
    
    /// <summary>
    /// Empties every ticker label and resets the stacking position; it is called by ChatManager
    /// through mUIClear. ChatManager's count is not reset here.
    /// </summary>
    void ClearInfo()
    {
        if (m_ShowInfos != null)
        {
            m_ShowInfos.Clear();
        }

        for (int i = 0; i < MAXLABEL; ++i)
        {
            if (mHUDLabel[i] != null)
                mHUDLabel[i].text = string.Empty;
        }

        mChatPosition = 0;
    }

    /// <summary>
    /// On a window unlock change, the mount button follows the Mount unlock state in the main city
    /// and is hidden elsewhere. InitMenu then rebuilds the menus if the bottom menu list has grown.
    /// </summary>
    private void OnWindowStateChanged(ClientEvent eve)
    {
        if (m_MountBtn != null)
        {
            if (CMapManager.Instance.CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
            {
                m_MountBtn.gameObject.SetActive(Singleton<UIController>.Instance.IsWindowOpened(Window.Mount));
            }
            else
            {
                m_MountBtn.gameObject.SetActive(false);
            }
        }

        InitMenu();
    }

    // 道具栏
    private void DragBagItemsChanged(ClientEvent eve)
    {
        // Item bag changes update the red dot on the fixed menu's items button.
        ShowFixIconByType(RedIconType.THINGS);
    }

    // 技能
    private void SkillItemsChanged(ClientEvent eve)
    {
        // Skill-related events (skill items, ZhenQi, money and level) all re-check the bottom
        // skill button's red dot, since each can change what is available.
        ShowRedIconByType(RedIconType.SKILL);
    }

    // 元气
    private void ZhenQiChangedUseSkillStrageryCheck(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.SKILL);
    }

    // 金钱
    private void MoneyChangeUseSkillStrageryCheck(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.SKILL);
    }

    // 等级
    private void LevelChangeUseSkillStrageryCheck(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.SKILL);
    }

    // 宠物修为增加
    private void OnPetRedIconChange(ClientEvent eve)
    {
        // The pet summon, fragment and new-pet events all refresh the same bottom red dot, for the
        // MAGICWEAPON type.
        ShowRedIconByType(RedIconType.MAGICWEAPON);
    }
    
    // 邮箱
    private void MailItemAdd(ClientEvent eve)
    {
        // The mail dot is on exactly while the red-item count for mail is above zero; the event's
        // own parameters are not read.
        uint redCount = RedIconManger.Instance.GetCountOfItems(RedIconType.MAIL);
        if (redCount > 0)
        {
            if (m_MallDot != null)
            {
                m_MallDot.gameObject.SetActive(true);
            }
        }
        else
        {
            if (m_MallDot != null)
            {
                m_MallDot.gameObject.SetActive(false);
            }
        }
    }

    // 好友
    private void FriendItemAdd(ClientEvent eve)
    {
        // A friend being added sets the dot from the pending friend count and switches the button
        // back to its normal icon, hiding the sender head.
        uint redCount = RedIconManger.Instance.GetApproveFriendCount();
        if (redCount > 0)
        {
            if (m_FriendDot != null)
                m_FriendDot.gameObject.SetActive(true);
        }
        else
        {
            if (m_FriendDot != null)
                m_FriendDot.gameObject.SetActive(false);
        }

        if(null != mPrivateObj)
            mPrivateObj.SetActive(false);
        if (null != mFriendObj)
            mFriendObj.SetActive(true);
    }

    private void FriendItemDelete(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.FRIEND);
    }

    // 频道消息
    // 聊天头像
    private void FriendTalkAdd(ClientEvent eve)
    {
        // The old head is cleared first. The dot follows the pending friend count, and with no
        // pending items the normal icon is restored. If the event carries a FriendDate with base
        // data, the sender's head is loaded and shown in place of the normal icon.
        if (mHeadIcon != null)
        {
            mHeadIcon.Clear();
        }


        uint redCount = RedIconManger.Instance.GetApproveFriendCount();
        if(redCount > 0)
        {
            if (m_FriendDot != null)
                m_FriendDot.gameObject.SetActive(true);
        }
        else
        {
            if (m_FriendDot != null)
                m_FriendDot.gameObject.SetActive(false);
            if(null != mPrivateObj)
                mPrivateObj.SetActive(false);
            if (null != mFriendObj)
                mFriendObj.SetActive(true);
        }

        // Without a usable FriendDate the method stops here, leaving the normal icon, or the
        // previous overlay state when friend items are pending.
        if (eve == null || eve.GetParametersCout() < 1) return;
        FriendDate date = null;
        eve.GetParameter<FriendDate>(ref date,0);
        if (date == null || date.char_base == null) return;
        if (mHeadIcon != null)
        {
            mHeadIcon.SetIconData(date.char_base.char_gender, date.char_base.char_job, date.char_base.head_icon);
        }
        if (null != mPrivateObj)
            mPrivateObj.SetActive(true);
        if (null != mFriendObj)
            mFriendObj.SetActive(false);
    }

    private void FriendTalkDel(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.FRIEND);
    }


    /// <summary>
    /// Approval count, group chat and guild events all refresh the same bottom red dot, for the
    /// GROUP type.
    /// </summary>
    private void ApproveCountChanged(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.GROUP);
    }

    private void GroupChatChanged(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.GROUP);
    }

    /// <summary>
    /// Welfare and VIP changes update both the top menu node and its copy in the default menu,
    /// since those entries can appear in both.
    /// </summary>
    private void WelfareRedDotChanged(ClientEvent eve)
    {
        ShowTopIconRedDotByType(RedIconType.WELFARE);
        ShowDefultTopRedIconByType(RedIconType.WELFARE);
    }
    
    void ActivityRedPointNotice(ClientEvent eve)
    {
        ShowTopIconRedDotByType(RedIconType.ACTIVITY);
    }
    
    void PresentNewRedPointNotice(ClientEvent eve)
    {
        ShowTopIconRedDotByType(RedIconType.RANKINGLIST);
    }
    
    void RegionPointNotice(ClientEvent eve)
    {
        ShowTopIconRedDotByType(RedIconType.DUNGEON);
    }

    void NewServerRedPointNotice(ClientEvent eve)
    {
        ShowTopIconRedDotByType(RedIconType.NEWSERVER);
    }

    void OnVipCanAwardChange(ClientEvent eve)
    {
        ShowTopIconRedDotByType(RedIconType.RECHARGE);
        ShowDefultTopRedIconByType(RedIconType.RECHARGE);
    }
    
    /// <summary>
    /// Receives the bottom toggle raised by SetBottomMenuWindow. The show flag is read only when
    /// more than one parameter is present, and otherwise defaults to hiding. The mount button is
    /// also refreshed before the slide runs.
    /// </summary>
    void OnInterfaceShowChange(ClientEvent eve)
    {
        bool showFlag = false;
        if (eve.GetParametersCout() > 1)
        {
            eve.GetParameterBool(ref showFlag, 0);
        }

        if (m_MountBtn != null)
        {
            if (CMapManager.Instance.CurScenePlayType != PBEScenePlayType.eSPT_MainCity)
            {
                m_MountBtn.gameObject.SetActive(false);
            }
            else
            {
                m_MountBtn.gameObject.SetActive(Singleton<UIController>.Instance.IsWindowOpened(Window.Mount));
            }
        }

        ShowInterfaceWindow(showFlag);
        // The resulting state is mirrored to MenuManager so other code can read the bottom group's
        // state.
        MenuManager.Instance.m_BottomIsShow = showFlag;
    }
    
    void OnExpChanged(ClientEvent eve)
    {
        // Only the current value comes from the event. The maximum is read again from the player.
        eve.GetParameterInt64(ref m_CurExp, 0);
        // Reading the maximum after the event keeps the percentage right when a level-up has
        // changed it.
        UserEntity mainEntity = EntityManager.Instance.GetUserEntity();
        if (mainEntity != null)
        {
            m_MaxExp = mainEntity.GetMaxExpValue();
        }
        Flush();
    }

    /// <summary>
    /// Sets the bar to current divided by max and labels it as a whole percent. For example, 250 of
    /// 1000 gives 0.25 and "25%". A max of 0 gives an empty bar and "0%" without dividing.
    /// </summary>
    void Flush()
    {
        if (m_ProgressBar == null)
        {
            return;
        }

        float percent = 0f;
        if (m_MaxExp == 0)
        {
            m_ProgressBar.value = 0;
        }
        else
        {
            percent = ((float)m_CurExp / (float)m_MaxExp);
            m_ProgressBar.value = percent;
        }

        if (m_ExpBarLabel != null)
        {
            // "f0" rounds to no decimals, so 0.996 shows as "100%" while the bar is not quite
            // full.
            m_ExpBarLabel.text = string.Format("{0}%", (percent * 100).ToString("f0"));
        }
    }

    /// <summary>
    /// On a map change outside the main city, both groups are forced collapsed before the layout is
    /// re-applied. In the main city this handler does nothing.
    /// </summary>
    void ChangeMenuShow(ClientEvent eve)
    {
        if (CMapManager.Instance.CurScenePlayType != PBEScenePlayType.eSPT_MainCity)
        {
            m_BottomIsShow = false;
            m_TopShow = false;
            ChangeMenuShow();
        }
    }
	/// <summary>
	/// Shows or hides the team AI tip button from the event's first boolean parameter.
	/// </summary>
	private void OnTeamAITipBtnStateChange(ClientEvent eve)
	{
		if (null == m_TeamAITipBtn)
		{
			return;
		}
		bool bState = false;

		eve.GetParameterBool(ref bState, 0);

		NGUITools.SetActive(m_TeamAITipBtn.gameObject, bState);
	}

    /// <summary>
    /// The flags are set to the opposite of the wanted state and then toggled, so both groups end
    /// equal to showFlag and each runs its normal toggle path and animation.
    /// </summary>
    void OnAllInterfaceChange(ClientEvent eve)
    {
        bool showFlag = false;
        eve.GetParameterBool(ref showFlag, 0);

        m_BottomIsShow = !showFlag;
        m_TopShow = !showFlag;

        OnSpreadBtnClick();
        OnClickTopSpreadBtn();
    }

    void OnTopMenuChange(ClientEvent eve)
    {
        bool flag = false;
        eve.GetParameterBool(ref flag, 0);

    }

    void OnDaZaoRedDot(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.EQUIPPRODUCE);
    }

    void GuildRedIconEvent(ClientEvent eve)
    {
        ShowRedIconByType(RedIconType.GROUP);
    }
    
    /// <summary>
    /// Re-evaluates the dots that have no state of their own here. Some are refreshed in their
    /// managers, one by raising its event, and the rest by calling their handlers directly with a
    /// null event, which those handlers do not read.
    /// </summary>
    void FlushAllUIRedPoint()
    {
        RefreshWelfareDot();
        RefreshPresentNewDot();
        RefreshNewServerDot();

        ActivityRedPointNotice(null);
        OnDaZaoRedDot(null);
        RegionPointNotice(null);
    }
    
    void RefreshWelfareDot()
    {
        WelfareManager.Instance.RefreshAllRedDot();
    }
    
    /// <summary>
    /// Only raises the event. If this panel is listening, PresentNewRedPointNotice picks it up and
    /// updates the rankings dot.
    /// </summary>
    void RefreshPresentNewDot()
    {
        ClientEvent eve = ClientEventManager.Instance.AddEvent(GameEventID.GEPresentNewRedPointNotice);
    }

    void RefreshNewServerDot()
    {
        Activity7DaysManager.Instance.RefreshNewServerDot();
    }
	/// <summary>
	/// Fixed child paths for the two gamepad tip objects under the talk and mount buttons.
	/// SetTipsForXJSB toggles both together.
	/// </summary>
	private string[] m_tipsForXJSB = { "MRAnchor/Window/Npc/Btn2/tip", "MRAnchor/Window/Npc/feijian/tip" };
	public void SetTipsForXJSB(bool state)
	{
		if (m_tipsForXJSB != null)
		{
			for (int i = 0; i < m_tipsForXJSB.Length; i++)
			{
				GameObject obj = ObjectCommon.GetChild(gameObject, m_tipsForXJSB[i]);
				if (obj != null)
				{
					obj.SetActive(state);
				}
			}
		}
	}


    /// <summary>
    /// Gamepad L1 acts as the talk button, but only when the pointer is not over UI.
    /// </summary>
    void OnGameSirButtonDown(GameSirController.ButtonEventArgs args)
    {
        if (GameUIManager.instance.isOverUI) return;

        if (args.buttonName == GameSirController.ButtonName.L1)
        {
            OnNpcBtnClick();
        }

    }
    /// <summary>
    /// Pushing the joystick up clicks the mount button through SendMessage, and only when that
    /// button is active in the hierarchy and the pointer is not over UI.
    /// </summary>
    void OnJoystickButtonDown(GameSirController.DirectionButtonEventArgs args)
    {
        if (GameUIManager.instance.isOverUI) return;

        if (args.joystickDirection == GameSirController.JoystickDirection.top)
        {
            if (m_MountBtn != null && m_MountBtn.gameObject.activeInHierarchy)
            {
                m_MountBtn.gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
            }
        }

    }


    /// <summary>
    /// Attaches the two gamepad handlers only if they are not already in the controller's
    /// invocation lists. C# delegates with the same target and method compare equal, so the IndexOf
    /// check catches an existing subscription and repeated OnShow calls do not add duplicates.
    /// Disabling just removes both handlers.
    /// </summary>
    public void SetGameSirDelegate(bool enable)
    {
        if (enable)
        {
            Delegate[] dels = Singleton_Controller<GameSirController>.Instance.GetOnGamepadButtonDownDelegate();
            if (dels == null)
            {
                Singleton_Controller<GameSirController>.Instance.OnGamepadButtonDown += OnGameSirButtonDown;
            }
            else
            {
                if (Array.IndexOf(dels, new Action<GameSirController.ButtonEventArgs>(OnGameSirButtonDown)) == -1)
                {
                    Singleton_Controller<GameSirController>.Instance.OnGamepadButtonDown += OnGameSirButtonDown;
                }

            }

            Delegate[] dels2 = Singleton_Controller<GameSirController>.Instance.GetOnJoyStickButtonDownDelegate();
            if (dels2 == null)
            {
                Singleton_Controller<GameSirController>.Instance.OnJoystickButtonDown += OnJoystickButtonDown;
            }
            else
            {
                if (Array.IndexOf(dels2, new Action<GameSirController.DirectionButtonEventArgs>(OnJoystickButtonDown)) == -1)
                {
                    Singleton_Controller<GameSirController>.Instance.OnJoystickButtonDown += OnJoystickButtonDown;
                }
            }
        }
        else
        {
            Singleton_Controller<GameSirController>.Instance.OnGamepadButtonDown -= OnGameSirButtonDown;
            Singleton_Controller<GameSirController>.Instance.OnJoystickButtonDown -= OnJoystickButtonDown;
        }
    }

}
