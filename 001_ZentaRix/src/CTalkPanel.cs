/*
 * Runs an NPC conversation panel. When shown, it records the selected NPC and may play a scripted
 * dialogue one line per click; once the lines run out, it switches to a quest and function view
 * for that NPC. OnShow passes the show parameter to PraseShowArgs as a plot ID. Flush then steps
 * m_Index through mDialogList, and FlushTask draws the NPC bust, the welcome or quest text, the
 * rewards and the choice buttons. Button 0 belongs to the current quest action or to closing,
 * buttons 1 to 3 carry NPC functions, and a question-and-answer quest takes over all four. Update
 * closes the panel when the player is too far from the NPC, and the gamepad L1 button either
 * clicks the bottom button or advances the dialogue.
 */
using ZentaRix;
using System;
using System.Collections.Generic;
using System.Text;
using BellaZo;
using UnityEngine;
using T3GameClient;
using Common;

/// <summary>
/// The code relies on this lifecycle order: Awake finds the widgets and subscribes to events once,
/// OnShow and OnClose run for each opening, and OnRemove drops references and unsubscribes.
/// </summary>
public class CTalkPanel : GameUIPanelBase
{
    /// <summary>
    /// Four choice buttons, Btn0 to Btn3. Slot 0 is kept for the quest or close action, so NPC
    /// functions fill at most slots 1 to 3.
    /// </summary>
    private const int MAXBTN = 4;
    /// <summary>
    /// Matches the length of mAwardArray, and OnRemove clears the array with this count.
    /// </summary>
    private const int MAXAWARDCNT = 3;

    GameObject m_TextWindow;            // 文字窗口
    GameObject m_DialogeWindow;

    UIRichLabel m_TextLExRLabel;        // Text Label
    UIRichLabel m_TextRExRLabel;

    GameObject m_LeftObj;                //left container
    GameObject m_RightObj;              //right container
    UILabel m_LeftNpcName;              // NPC name
    UILabel m_RightNpcName;

    UISlicedSprite m_LeftSSprite;       //bust容
    UISlicedSprite m_RightSSprite;

    UIButton m_BgBtn;
    UIButton[] m_SelectBtn = new UIButton[MAXBTN];  // 对话选项
    GameObject m_BackRight;
    GameObject m_RightBg;

    /// <summary>
    /// Zero-based index of the question on display. It is reset only after the last question is
    /// answered or in OnRemove, so closing and reopening the panel resumes at the same question.
    /// </summary>
    int mQuestionNum = 0;
    /// <summary>
    /// One-based number of the correct option for the current question; OnNext compares it with the
    /// clicked button index plus one.
    /// </summary>
    int mCurAnswer = 0;
    List<AnswerData> mCurAnswerList = new List<AnswerData>();

    /// <summary>
    /// Child paths of the three gamepad hint objects that SetTipsForXJSB shows or hides together.
    /// </summary>
    private string[] m_tipsForXJSB ={ 
                                    "Anchor_BottomLeft/Window/Left/btn/tip", 
                                    "Anchor_BottomRight/Window/Right/btn/tip", 
                                    "Anchor_BottomRight/Window/Btn0/tip" };
    GameObject RightBtn;
    GameObject LeftBtn;

    // 最底下一个行按钮的object (因为默认在底下一个按钮上按x键，会有提示弹出来；此按钮会被隐藏; 特殊处理一下，在这里可以取到那个objec)
    GameObject m_BottomRightBtnObj;

    UIRichLabel[] m_BtnLabel = new UIRichLabel[MAXBTN];             // 对话选项

    /// <summary>
    /// Shared scratch buffer; every method that uses it sets Length to 0 before appending.
    /// </summary>
    StringBuilder m_StrBuilder = new StringBuilder(32);

    /// <summary>
    /// The NPC recorded in OnShow. CloseForDistance closes the panel whenever this is null.
    /// </summary>
    NPCEntity m_NPCEntity;
    PBQuest m_Quest;

    PBQuest m_canCommit;    // 在复合任务中，可以提交所有的任务中的一个。点击NPC对话现实的界面中需要设置这个，否者无法提交复合任务。
    PBQuest m_canAcc;       // 同上，在复合任务,可接界面中设置。

    /// <summary>
    /// Records how the panel was reached. With e_Default, FlushTask requests the NPC function list.
    /// With e_Event, set by OnClickCanCommit and OnClickCanAcc, FlushTask skips that request and
    /// fills the quest view a second time instead. OnClose resets the value to e_Default.
    /// </summary>
    enum EOpenEvent
    {
        e_Default = 0,
        e_Event,
    }

    EOpenEvent m_CurEventType;

    private void Awake()
    {
        // 文字窗口
        m_TextWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (null != m_TextWindow) m_TextWindow.SetActive(false);

        // 对白窗口
        m_DialogeWindow = ObjectCommon.GetChild(gameObject, "Anchor_down/Window");
        if (null != m_DialogeWindow)
        {
            // Clicking the dialogue background advances to the next line through Flush.
            m_BgBtn = ObjectCommon.GetChildUIButton(m_DialogeWindow, "bg");
            if (null != m_BgBtn)
                EventDelegate.Set(m_BgBtn.onClick, OnNextDialogClick);
        }

        // left
        m_LeftObj = ObjectCommon.GetChild(gameObject, "Anchor_BottomLeft/Window");
        if (null != m_LeftObj)
        {
            //left name
            m_LeftNpcName = ObjectCommon.GetChildUILabel(m_LeftObj, "Left/Name");
            //left_pic
            m_LeftSSprite = ObjectCommon.GetChildUISlicedSprite(m_LeftObj, "Left/Npc");
            Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(m_LeftSSprite, "talk_panel", false);
            //left_text
            m_TextLExRLabel = ObjectCommon.GetChildComponent<UIRichLabel>(m_LeftObj, "Left/Text");
            if (null != m_TextLExRLabel)
                m_LeftBox = ObjectCommon.GetChildComponent<BoxCollider>(m_TextLExRLabel.gameObject, "Nodes/label");

            LeftBtn = ObjectCommon.GetChild(m_LeftObj, "btn");
            if (null != LeftBtn) LeftBtn.SetActive(false);
            // 任务奖励的显示
            GameObject awardObj = null;
            // Adds a UIGameItemEx2 at runtime to each of the slots Left/award0 to Left/award2.
            // Clicking a slot opens the item tooltip through OnItemClicked, and every slot starts
            // hidden until InitAward fills it.
            for(int i=0; i < mAwardArray.Length; i++)
            {
                awardObj = ObjectCommon.GetChild(m_LeftObj, "Left/award"+i);
                if(null != awardObj)
                {
                    mAwardArray[i] = awardObj.AddComponent<UIGameItemEx2>();
                    if (null != mAwardArray[i])
                    {
                        mAwardArray[i].SetOnClicked(OnItemClicked);
                        mAwardArray[i].gameObject.SetActive(false);
                    }
                }
            }
            m_LeftObj.SetActive(false);
        }

        // right
        m_RightObj = ObjectCommon.GetChild(gameObject, "Anchor_BottomRight/Window");
        if (null != m_RightObj)
        {
            // m_rightObj is the Right child inside the right container. PlayDialoge and FlushTask
            // toggle it per speaker, while m_RightObj itself stays active.
            m_rightObj = ObjectCommon.GetChild(m_RightObj, "Right");
            m_BackRight = ObjectCommon.GetChild(m_RightObj, "backright");
            if (null != m_BackRight)
                m_BackRight.SetActive(false);
            //right name
            m_RightNpcName = ObjectCommon.GetChildUILabel(m_RightObj, "Right/Name");

            //right_pic
            m_RightSSprite = ObjectCommon.GetChildUISlicedSprite(m_RightObj, "Npc");

            //right_text
            m_TextRExRLabel = ObjectCommon.GetChildComponent<UIRichLabel>(m_RightObj, "Right/Text");
            if (null != m_TextRExRLabel)
                m_RightBox = ObjectCommon.GetChildComponent<BoxCollider>(m_TextRExRLabel.gameObject, "Nodes/label");

            // Caches Btn0 to Btn3 and their Label children. A missing button leaves its label slot
            // null, and the later loops check for that.
            for (int i = 0; i < MAXBTN; i++)
            {
                m_SelectBtn[i] = ObjectCommon.GetChildUIButton(m_RightObj, "Btn" + i);
                if (m_SelectBtn[i] != null)
                {
                    // initialize label object
                    m_BtnLabel[i] = ObjectCommon.GetChildUIRichLabel(m_SelectBtn[i].gameObject, "Label");
                    m_SelectBtn[i].gameObject.SetActive(false);
                }
            }
            // 默认需要设置的应该是底下那个行按钮
            m_BottomRightBtnObj = ObjectCommon.GetChild(m_RightObj, "Btn0");

            RightBtn = ObjectCommon.GetChild(m_RightObj, "btn");
            if (null != RightBtn) RightBtn.SetActive(false);

            m_RightBg = ObjectCommon.GetChild(m_RightObj, "bg");
        }
        GameObject closeWindow = ObjectCommon.GetChild(gameObject, "Anchor_TopRight/Window");
        if (null != closeWindow)
        {
            UIButton closeBtn = ObjectCommon.GetChildUIButton(closeWindow, "btn");
            if (null != closeBtn)
            {
                EventDelegate.Set(closeBtn.onClick, CloseUI);
            }
        }

        // Hint visibility follows the stored gamepad setting only as read at load time.
        bool isShowXJSBTips = GamesirSetting.Instance.GetChickStatus();
        SetTipsForXJSB(isShowXJSBTips);

        // 订阅事件
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GENpcFuncInfoReady, OnFunctionItemReady);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GETalkPanelClose, GETalkPanelClose);
    }

    /// <summary>
    /// Seconds since the last distance check. Update resets it once it passes two seconds, and
    /// OnClose sets it back to zero.
    /// </summary>
    private float m_TimeCounter = 0.0f;

    /// <summary>
    /// Shows the item tooltip for the clicked reward slot's sheet; a slot without a sheet does
    /// nothing.
    /// </summary>
    private void OnItemClicked(UIGameItemEx2 obj)
    {
        if (obj == null)
        {
            return;
        }

        ItemSheet item = obj.GetSheet();

        if (item != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
        }
    }

    public override void OnShow(object showParam = null)
    {
        // The gamepad handler is added only if not already present, so repeated OnShow calls
        // register it once.
        SetGameSirDelegate(true);

        Singleton<QuestMgrEx>.GetInstance().mPortalFlag = false;

        // The NPC is whatever entity is selected when the panel opens, and later distance checks
        // measure against it.
        m_NPCEntity = Singleton<EntityManager>.GetInstance().GetCurSelectEntity();
        if (m_NPCEntity!= null)
        {
            m_NPCEntity.TalkToPlayer();
        }

        Singleton<TeamAIController>.GetInstance().BreakTeamAI(true);

        // False means either the same plot ID as the previous opening or a failed dialogue lookup.
        // The dialogue is then skipped, isTalk is cleared so function buttons can show, and the
        // quest and function view is drawn directly.
        if (PraseShowArgs(showParam) == false)
        {
            GameUIManager.instance.CloseWindowToRollback("activity_map_panel");
            isTalk = false;
            FlushTask();
            return;
        }

        // Rewards stay hidden while dialogue lines play; InitAward, called from FlushTask, shows
        // them later.
        for (int i = 0; i < mAwardArray.Length; i ++)
        {
            if (null != mAwardArray[i])
            {
                mAwardArray[i].gameObject.SetActive(false);
            }
        }

        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", false);

        // Shows the first dialogue line, or goes straight to FlushTask when the list is empty.
        Flush();
    }

    private void Update()
    {
        // Throttles the distance check. At 60 frames per second, about 121 frames pass before the
        // counter exceeds 2 and resets.
        m_TimeCounter += Time.deltaTime;
        if (m_TimeCounter > 2f)
        {
            m_TimeCounter = 0f;
            CloseForDistance();
        }
    }

    private void CloseForDistance()
    {
        mUser = Singleton<EntityManager>.GetInstance().GetUserEntity();
        // If the NPC, the player or the settings are missing, the panel closes instead of skipping
        // the check.
        if (m_NPCEntity != null && mUser != null && xyjClient.Setting != null)
        {
            var npcPos = m_NPCEntity.GetPosition();
            // Chebyshev distance on the ground plane, ignoring height. A player at x 10, z 5 and
            // an NPC at x 13, z 1 gives max(3, 4) = 4, which is compared with the configured close
            // distance.
            var distance = Math.Max(Math.Abs(mUser.GetInstance().Pos.x - npcPos.x), Math.Abs(mUser.GetInstance().Pos.z - npcPos.z));
            if (distance > xyjClient.Setting.CloseNPCDialogDistance)
            {
                CloseUI();
            }
        }
        else
        {
            CloseUI();
        }
    }

    public override void OnClose()
    {

        // Hides the dialogue widgets so the next OnShow starts from a clean layout. m_OldPlotID is
        // kept, so reopening with the same plot ID skips the dialogue.
        if (m_LeftObj != null)
        {
            m_LeftObj.SetActive(false);
        }

        for (int i = 0; i < MAXBTN; i++)
        {
            if (i < m_SelectBtn.Length && m_SelectBtn[i] != null)
            {
                m_SelectBtn[i].gameObject.SetActive(false);
            }
        }

        for (int i = 0; i < mAwardArray.Length; i++)
        {
            if (null != mAwardArray[i])
            {
                mAwardArray[i].gameObject.SetActive(false);
            }
        }

        m_CurEventType = EOpenEvent.e_Default;
        m_TimeCounter = 0;

        // Clears the current quest ID in QuestMgrEx, so the next opening does not reuse this quest
        // unless the ID is set again.
        Singleton<QuestMgrEx>.GetInstance().SetCurQuestID(0);

        Singleton<AvatarManager>.GetInstance().ClearNpc();

        // Removes the gamepad handler, pairing with the guarded add in OnShow.
        SetGameSirDelegate(false);
    }

    /// <summary>
    /// Drops widget and entity references, resets dialogue and quiz state, clears the reward items
    /// and unsubscribes the events added in Awake.
    /// </summary>
    public override void OnRemove()
    {
        m_rightObj = null;
        m_TextWindow = null;            // 文字窗口
        m_DialogeWindow = null;

        m_TextLExRLabel = null;        // Text Label
        m_TextRExRLabel = null;

        m_LeftObj = null;                //left container
        m_RightObj = null;               //right container
        m_LeftNpcName = null;              // NPC name
        m_RightNpcName = null;

        m_LeftSSprite = null;       //bust容
        m_RightSSprite = null;

        m_BgBtn = null;
        m_SelectBtn = null;  // 对话选项

        m_BackRight = null;
        m_NPCEntity = null;
        m_Quest = null;

        m_canCommit = null;
        m_canAcc = null;

        m_RightBg = null;
        mUser = null;
        
        m_OldPlotID = string.Empty;

        mQuestionNum = 0;
        mCurAnswer = 0;
        RightBtn = null;
        LeftBtn = null;

        tAtlas = string.Empty;
        tSprite = string.Empty;

		for (int i = 0; i < mAwardArray.Length; i ++)
		{
			if (null != mAwardArray[i])
			{
				mAwardArray[i].Clear();
			}
		}

		// Empties all three reward slots after each item has been cleared.
		Array.Clear(mAwardArray, 0, MAXAWARDCNT);

        // 反订阅事件
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GENpcFuncInfoReady, OnFunctionItemReady);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GETalkPanelClose, GETalkPanelClose);

	}

    // 接任务和交任务
    void FlushTask()
    {
        // Draws the quest and function view once the dialogue ends. The background button is
        // hidden so clicks no longer advance lines, and the right background is shown.
        if (m_BgBtn != null)
        {
            m_BgBtn.gameObject.SetActive(false);
        }
        if (m_RightBg != null)
        {
            m_RightBg.SetActive(true);
        }
        // Only a default opening asks for the function list, using the current NPC name; e_Event
        // openings reuse the quest view.
        if (m_CurEventType == EOpenEvent.e_Default)
        {
            LorvoNor.MsgBotChat.getNpcFunctionInfo(Singleton<NpcFunctionManager>.GetInstance().GetCurrentNpcName());
        }

        if (m_NPCEntity == null)
            return;

        //left
        if (m_LeftNpcName != null)
        {
            // SearchString strips the name markup. Simple NPCs use the monster markers, all other
            // entities the NPC markers.
            if (m_NPCEntity.GetEntityType() == EntityType.SimpleNpc)
                m_LeftNpcName.text = SearchString(m_NPCEntity.GetShortName(), "<S=NameMonster>", "</S>");
            else
                m_LeftNpcName.text = SearchString(m_NPCEntity.GetShortName(), "<S=NameNPC>", "</S>");
        }

        if (m_LeftSSprite != null)
        {
            // Sheet ID 0 is passed when the NPC has no sheet.
            uint dsid = 0;
            if (m_NPCEntity.getSheetID() != null)
            {
                dsid = m_NPCEntity.getSheetID().ID;
            }
            Singleton<AvatarManager>.GetInstance().CreateNpcAvatar(m_LeftSSprite, dsid, CameraRender.ERenderTargetType.EHalfRenderTarget);
            m_LeftSSprite.type = UISprite.Type.Simple;
        }

        // 当前任务
        uint questid = Singleton<QuestMgrEx>.GetInstance().GetCurQuestID();
        m_Quest = Singleton<QuestMgrEx>.GetInstance().GetShowQuestById(questid);

         if (m_LeftObj != null)
         {
             m_LeftObj.SetActive(true);
         }
        if (null != LeftBtn) LeftBtn.SetActive(false);

        if (m_rightObj != null)
         {
             m_rightObj.SetActive(false);
         }
        if (m_BackRight != null)
        {
            m_BackRight.SetActive(false);
        }
        if (m_DialogeWindow != null)
        {
            m_DialogeWindow.SetActive(true);
        }

        // Order matters here. FillWelcome writes the welcome text only when there is no quest, and
        // FillPanelWithQuest then replaces the left text and binds button 0 when there is one.
        // FillWelcome may close the panel when the NPC alias has no info, but the quest fill still
        // runs afterwards.
        FillWelcome();
        FillPanelWithQuest();

        // Default openings fill the function buttons from the currently cached list right away,
        // and the GENpcFuncInfoReady event fills them again later. e_Event openings fill the quest
        // view a second time instead.
        if (m_CurEventType == EOpenEvent.e_Default)
        {
            OnFunctionItemReady(null);
        }
        else
        {
            FillPanelWithQuest();
        }
    }

    // 通知关闭对话界面。(通用功能引导标注)
    void GETalkPanelClose(ClientEvent eve)
    {
        CloseUI();
    }

    /// <summary>
    /// Fills buttons 1 to 3 with NPC functions, hides the unused buttons, and rebinds button 0 as a
    /// close button when there is no quest. It runs both from FlushTask and from the event;
    /// EventDelegate.Set replaces the previous onClick handlers, so repeated calls do not stack
    /// handlers.
    /// </summary>
    void OnFunctionItemReady(ClientEvent eve)
    {
        // Starts at 1 because button 0 belongs to the quest or close action.
        int index = 1;
        // The quiz view of an in-progress quest of event type 58 owns every choice button.
        if (m_Quest != null && m_Quest.quest_state == (uint)QuestItem.QuestStatus.EXCUTING && m_Quest.event_type == 58)
        {
            return;
        }
        // 设置npc功能列表
        if ((m_Quest != null && m_Quest.quest_state == (uint)QuestItem.QuestStatus.EXCUTING) || m_Quest == null)
        {
            System.Collections.Generic.List<NpcFuncItem> list = Singleton<NpcFunctionManager>.GetInstance().GetCurrentNpcFuncList();
            if (list == null)
            {   
                return;
            }

            for (int i = 0; i < list.Count; ++i)
            {
                // Entries that are null or switched off are skipped without using a button.
                if (list[i] == null || list[i].Switch.Equals("off")) continue;

                if (Singleton<ServiceManager>.GetInstance().CloseFunction)
                {
                    if (list[i].Description.Equals("npc_func_jihuoma"))
                        continue;
                }

                // The getinfo entry needs a quest of event type 11 whose goal parameter at
                // position 8 holds a nonzero camp ID equal to the player's camp. For example, a
                // parameter of "3" shows it only to a player in camp 3. A non-numeric value makes
                // Convert.ToInt32 throw.
                if (list[i].Description.Equals("npc_func_getinfo"))
                {
                    int campid = 0;
                    if (m_Quest != null)
                    {
                        if (m_Quest.event_type != 11)
                        {
                            continue;
                        }

                        if (m_Quest.goal == null || m_Quest.goal.dyn_str == null || m_Quest.goal.dyn_str.str_params == null || m_Quest.goal.dyn_str.str_params.Count <= 8 || string.IsNullOrEmpty(m_Quest.goal.dyn_str.str_params[8].param_str))
                        {
                            continue;
                        }
                        campid = Convert.ToInt32(m_Quest.goal.dyn_str.str_params[8].param_str);
                        if (campid != AIController.GetInstance().GetCurPlayrCamp() || campid == 0)
                        {
                            continue;
                        }
                    }
                    else
                    {
                        continue;
                    }
                }

                // At most three functions get buttons, and later entries are dropped. The bound
                // argument is i, the list position rather than the button index, so
                // OnButtonClicked fetches the same entry through GetItem as long as the list has
                // not changed.
                if (index < MAXBTN && null != m_SelectBtn[index] && null != m_BtnLabel[index])
                {
                    flushFuncItem(list[i], m_BtnLabel[index]);
                    EventDelegate.Set(m_SelectBtn[index].onClick, OnButtonClicked, i);

                    m_SelectBtn[index].gameObject.SetActive(true);
                    index++;
                }
            }
        }

        // While dialogue lines are still playing, every choice button is hidden, including slots
        // just filled above.
        if (isTalk)
        {
            index = 0;
        }

        for (int i = index; i < MAXBTN; ++i)
        {
            if (null != m_SelectBtn[i])
            {
                m_SelectBtn[i].gameObject.SetActive(false);
            }
        }

        // With no quest, button 0 becomes a close button labelled with the QuestLevel string, even
        // when isTalk has hidden the others.
        if (m_Quest == null)
        {
            if (0 < m_SelectBtn.Length &&  null != m_SelectBtn[0])
            {
                EventDelegate.Set(m_SelectBtn[0].onClick, CloseUI);
                m_SelectBtn[0].gameObject.SetActive(true);
            }

            if (0 < m_BtnLabel.Length && null != m_BtnLabel[0])
            {
                m_BtnLabel[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("QuestLevel");
            }
        }
    }

    /// <summary>
    /// Returns the text between the first startMarker and the endMarker after it. If either
    /// marker is missing, s comes back unchanged. For example, "&lt;S=NameNPC&gt;Bob&lt;/S&gt;"
    /// with those markers gives "Bob".
    /// </summary>
    string SearchString(string s, string startMarker, string endMarker)
    {
        if (s.IndexOf(startMarker, 0) < 0)
        {
            return s;
        }
        int start = s.IndexOf(startMarker, 0) + startMarker.Length;
        if (s.IndexOf(endMarker, start) < 0)
        {
            return s;
        }
        int end = s.IndexOf(endMarker, start);
        return s.Substring(start, end - start);
    }

    //填充当前任务
    void FillPanelWithQuest()
    {
        // Writes the quest dialogue into the left label, labels button 0 by quest state, fills the
        // rewards, and then binds button 0 to OnButtonOkClicked. The event type 58 branch returns
        // before that binding and leaves the buttons to QuestionData.
        if (m_Quest == null)
            return;

         if (m_Quest.quest_state == (uint)QuestItem.QuestStatus.FINISH)
         {
             if (m_TextLExRLabel != null )
             {
                 // Dialogue strings pass through ReplaceDialogeContent before display, as in the
                 // other branches.
                 string strDlgCommit = Singleton<StrMgrEx>.GetInstance().GetStr(m_Quest.dlg_commit);
                 Singleton<CCinemaManager>.GetInstance().ReplaceDialogeContent(ref strDlgCommit);
                 m_TextLExRLabel.text = strDlgCommit;
             }
             
             if (0 < m_BtnLabel.Length && null != m_BtnLabel[0])
             {
                 m_BtnLabel[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_commit");
             }
             InitAward(m_Quest);
         }
         else if (m_Quest.quest_state == (uint)QuestItem.QuestStatus.EXCUTING)
         {
             // Event type 58 is the question-and-answer quest. Its answer list comes from
             // AnswerManager by quest ID, and QuestionData draws the current question.
             if (m_Quest.event_type == 58)
             {
                 mCurAnswerList = Singleton<AnswerManager>.GetInstance().GetAnswerListFromTaskID(m_Quest.quest_id);
                 QuestionData();
                 return;
             }

             if (m_TextLExRLabel != null )
             {
                 string strDlgCommit = Singleton<StrMgrEx>.GetInstance().GetStr(m_Quest.dlg_commit);
                 Singleton<CCinemaManager>.GetInstance().ReplaceDialogeContent(ref strDlgCommit);
                 m_TextLExRLabel.text = strDlgCommit;
             }
             if (null != m_BtnLabel[0])
             {
                 m_BtnLabel[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_continue");
             }
             InitAward(m_Quest);
         }
         else if (m_Quest.quest_state == (uint)QuestItem.QuestStatus.ACCEPTABLE)
         {
             if (m_TextLExRLabel != null )
             {
                 string strDlgAccept = Singleton<StrMgrEx>.GetInstance().GetStr(m_Quest.dlg_accept);
                 Singleton<CCinemaManager>.GetInstance().ReplaceDialogeContent(ref strDlgAccept);
                 m_TextLExRLabel.text = strDlgAccept;
             }

             if (0 < m_BtnLabel.Length && null != m_BtnLabel[0])
             {
                 m_BtnLabel[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_accept");
             }
             InitAward(m_Quest);
         }

         // Runs for any non-null quest that did not take the question branch, including states
         // other than the three handled above; for those states, clicking the button only closes
         // the panel.
         if (0 < m_SelectBtn.Length && null != m_SelectBtn[0])
         {
             EventDelegate.Set(m_SelectBtn[0].onClick, OnButtonOkClicked);
             m_SelectBtn[0].gameObject.SetActive(true);
         }
    }

    // 初始化任务奖励
    void InitAward(PBQuest m_Quest)
    {
        // The parameter shadows the field of the same name. Rewards are packed into slots in
        // order, skipping any reward whose sheet is not found: rewards A, missing, C go to slots 0
        // and 1, and slot 2 is hidden. Only the first three rewards are examined.
        if (m_Quest == null)
        {
            return;
        }

        // index is the next free slot and i the reward position; the two differ once a reward has
        // been skipped.
        int index = 0;
        for (int i = 0; i < mAwardArray.Length; i++)
        {
            UIGameItemEx2 item = mAwardArray[index];
            if (null == item)
            {
                continue;
            }

            // A slot with no reward left has its sheet cleared; the loop below hides it.
            if (m_Quest.rewards == null || i >= m_Quest.rewards.Count)
            {
                item.SetSheet(null, false);
                continue;
            }

            ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByID(m_Quest.rewards[i].sheet_id) as ItemSheet;
            if (sheet == null)
            {
                continue;
            }
            item.SetSheet(sheet, m_Quest.rewards[i].quantity, false);
            mAwardArray[index].gameObject.SetActive(true);
            index++;
        }

        // Hides every slot after the last one filled.
        for (int i = index; i < mAwardArray.Length; i++)
        {
            if (mAwardArray[i] == null)
            {
                continue;
            }
            mAwardArray[i].gameObject.SetActive(false);
        }
    }

    void FillWelcome()
    {
        if (m_NPCEntity == null)
            return;

        // Looks up the NPC info by the entity's alias; if there is none, the panel closes.
        PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(m_NPCEntity.GetNpcAlias());
       if (npcInfo == null)
       {
           CloseUI();
           return;
       }

       if (m_Quest == null && null != m_TextLExRLabel)
        {   // 没有任务
            m_TextLExRLabel.text = Singleton<StrMgrEx>.GetInstance().GetStr(npcInfo.word_welcome);
        }
    }

    void CloseUI()
    {
        GameUIManager.instance.CloseWindowToRollback("talk_panel");
	}

    // 点击可以提交时
    void OnClickCanCommit()
    {
        // Switching to e_Event makes a later FlushTask skip the function-list request.
        if (m_canCommit == null)
        {
            return;
        }
        m_CurEventType = EOpenEvent.e_Event;
        if (m_canCommit.quest_state == (uint)QuestItem.QuestStatus.FINISH)
        {
            // Builds an E tag pointing at the commit NPC with map ID, position, quest ID, the
            // constant 2 and the NPC alias, and uses the NPC's display name as its text. parseETag
            // at the end handles the tag. Without NPC info, a plain localized hint is used
            // instead.
            m_StrBuilder.Length = 0;
            PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(m_canCommit.npc_commit);
            if(npcInfo != null)
            {
                m_StrBuilder.AppendFormat("{0}\n<E=28,{1},{2},{3},{4},{5},{6}>{7}</E>"
                    , "useless", npcInfo.map_id, npcInfo.pos_x,npcInfo.pos_y, m_canCommit.quest_id, 2, m_canCommit.npc_commit, Singleton<StrMgrEx>.GetInstance().GetStr(npcInfo.npc_name));
            }
            else
            {
                m_StrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_commit"));
            }
        }
        else if (m_canCommit.quest_state == (uint)QuestItem.QuestStatus.EXCUTING)
        {
            // If the quest description itself is handled by parseETag, task_panel is closed and
            // nothing further is built.
            if(ClientCommon.parseETag(Singleton<StrMgrEx>.GetInstance().GetStr(m_canCommit.quest_desc)))
            {
                GameUIManager.instance.CloseWindowToRollback("task_panel");
                return;
            }
            // Event type 58 quests point at the commit NPC in the same way and close this panel
            // before parsing.
            if (m_canCommit.event_type == 58)
            {
                m_StrBuilder.Length = 0;
                PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(m_canCommit.npc_commit);
                if (npcInfo != null)
                {
                    m_StrBuilder.AppendFormat("{0}\n<E=28,{1},{2},{3},{4},{5},{6}>{7}</E>"
                        , "useless", npcInfo.map_id, npcInfo.pos_x, npcInfo.pos_y, m_canCommit.quest_id, 2, m_canCommit.npc_commit, Singleton<StrMgrEx>.GetInstance().GetStr(npcInfo.npc_name));
                }
                else
                {
                    m_StrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_commit"));
                }
                GameUIManager.instance.CloseWindowToRollback("talk_panel");
            }
            else
            {
                //未完成时，解析dyn_str
                m_StrBuilder.Length = 0;
                // Other quests in progress parse the goal's dynamic text instead.
                m_StrBuilder.Append(Singleton<StrMgrEx>.GetInstance().GetStr(m_canCommit.goal.dyn_str));
            }
        }
        ClientCommon.parseETag(m_StrBuilder.ToString());
    }

    // 点击可以接收时
    void OnClickCanAcc()
    {
        // Mirrors OnClickCanCommit for the acceptable state. The tag points at the accepting NPC
        // and is labelled with the quest_goto_accept string, and unlike the commit path this
        // method always closes the panel at the end.
        if (m_canAcc == null)
        {
            return;
        }

        m_CurEventType = EOpenEvent.e_Event;
        if (m_canAcc.quest_state == (uint)QuestItem.QuestStatus.ACCEPTABLE)
        {
            m_StrBuilder.Length = 0;
            PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(m_canAcc.npc_accept);
            if(npcInfo != null)
            {
                m_StrBuilder.AppendFormat("{0}\n<E=28,{1},{2},{3},{4},{5},{6}>{7}</E>"
                                          , "useless", npcInfo.map_id, npcInfo.pos_x, npcInfo.pos_y, m_canAcc.quest_id, 2, m_canAcc.npc_accept, GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_accept"));
            }
            else
            {
                m_StrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_accept"));
            }
        }
        else if (m_canAcc.quest_state == (uint)QuestItem.QuestStatus.EXCUTING)
        {
            if(ClientCommon.parseETag(Singleton<StrMgrEx>.GetInstance().GetStr(m_canAcc.quest_desc)))
            {
                GameUIManager.instance.CloseWindowToRollback("task_panel");
                return;
            }
            //未完成时，解析dyn_str
            if (m_canAcc.event_type == 58)
            {
                m_StrBuilder.Length = 0;
                // The event type 58 branch targets the commit NPC, not the accepting one.
                PBNPCInfo npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(m_canAcc.npc_commit);
                if (npcInfo != null)
                {
                    m_StrBuilder.AppendFormat("{0}\n<E=28,{1},{2},{3},{4},{5},{6}>{7}</E>"
                        , "useless", npcInfo.map_id, npcInfo.pos_x, npcInfo.pos_y, m_canAcc.quest_id, 2, m_canAcc.npc_commit, Singleton<StrMgrEx>.GetInstance().GetStr(npcInfo.npc_name));
                }
                else
                {
                    m_StrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_commit"));
                }
                GameUIManager.instance.CloseWindowToRollback("talk_panel");
            }
            else
            {
                m_StrBuilder.Length = 0;
                m_StrBuilder.Append(Singleton<StrMgrEx>.GetInstance().GetStr(m_canAcc.goal.dyn_str));
            }
        }

        ClientCommon.parseETag(m_StrBuilder.ToString());

        GameUIManager.instance.CloseWindowToRollback("talk_panel");
    }

    //接取或提交任务按钮点击
    void OnButtonOkClicked()
    {
        // Accepts an acceptable quest or commits a finished one; for a quest still in progress,
        // the click only closes the panel.
        if (m_Quest == null)
        {
            return;
        }

        if (m_Quest.quest_state == (uint)QuestItem.QuestStatus.ACCEPTABLE)
        {
            Singleton<QuestMgrEx>.GetInstance().AcceptQuest(m_Quest.quest_id);
        }
        else if (m_Quest.quest_state == (uint)QuestItem.QuestStatus.FINISH)
        {
            Singleton<QuestMgrEx>.GetInstance().CommitQuest(m_Quest.quest_id);
        }

        GameUIManager.instance.CloseWindowToRollback("talk_panel");
    }

    void OnButtonClicked(int index)
    {
        // index is the function list position bound in OnFunctionItemReady.
        if (m_NPCEntity == null)
        {	//没有选中NPC
            return;
        }

        NpcFuncItem item = GetItem(index);
        if (item == null)
        {
            return;
        }

        // An unparsable RequestLevel leaves level at 0, so no level gate applies. A value of "30"
        // against a level-25 player shows the LOW_LEVEL message and keeps the panel open.
        int level = 0;
        int.TryParse(item.RequestLevel, out level);

        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (entity != null && level > entity.GetLevelValue())
        {
            m_StrBuilder.Length = 0;
            m_StrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("LOW_LEVEL"), item.RequestLevel);
            Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(m_StrBuilder.ToString());
            return;
        }

       
        // Dispatches on the description. MenuAbandon must match exactly; the shop, mall and
        // getinfo cases match by prefix, and anything else goes to NpcFuncManager as an event
        // string.
        if (item.Description == "MenuAbandon")
        {
            CloseUpCameraMove.GetInstance().MoveBack();
            if (GameUIManager.instance.IsPanelVisible("talk_panel"))
                GameUIManager.instance.CloseWindowToRollback("talk_panel");
        }
        else if (item.Description.StartsWith("MenuShop"))
        {
            // Store panel arguments, in order: parameter ID, first parameter, and the NPC's
            // dataset ID.
            List<string> arg = new List<string>();
            arg.Add(item.mPramID);
            arg.Add(item.mPram0);
            arg.Add(m_NPCEntity.GetDatasetId().ToString());
            GameUIManager.instance.ShowWindow("store_panel", true, arg);
        }
        else if (item.Description.StartsWith("MenuMall"))
        {
            List<string> arg = new List<string>();
            arg.Add(item.mPramID);
            arg.Add(item.mPram0);
            GameUIManager.instance.ShowWindow("mall_panel", true, arg);
        }
        else if (item.Description.StartsWith("npc_func_getinfo"))
        {
            if (m_Quest != null)
            {
                Singleton<QuestMgrEx>.GetInstance().CommitQuestion(m_Quest.quest_id);
            }
        }
        else
        {
            Singleton<NpcFuncManager>.GetInstance().NpcFuncEvent(item.Event);
        }

        // Every branch past the level check closes this panel, including after opening the store
        // or the mall.
        CloseUI();
    }

    NpcFuncItem GetItem(int i)
    {
        // Reads the list again at click time; an index past its end gives null, and
        // OnButtonClicked then does nothing.
        System.Collections.Generic.List<NpcFuncItem> list = Singleton<NpcFunctionManager>.GetInstance().GetCurrentNpcFuncList();
        if (list == null || list.Count == 0 || list.Count <= i)
        {
            return null;
        }

        return list[i];
    }

    void flushFuncItem(NpcFuncItem item, UIRichLabel desLabel)
    {
        // Sets the label back to white before SetDrawGhost may turn it red, so a reused button
        // does not keep an old color.
        if (item == null)
        {
            return;
        }

		if(null != desLabel)
		{
			desLabel.color = Color.white;
			desLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(item.mBtnName);
		}

        SetDrawGhost(item, desLabel);
    }

    void SetDrawGhost(NpcFuncItem item, UIRichLabel desLabel)
    {
        if (item == null || desLabel == null)
        {
            return;
        }


        // Events containing 706:61 continue only if the two characters after the first colon parse
        // to 109. For example, "706:61,x" yields "61" and returns here.
        if (item.Event != null && item.Event.Contains("706:61"))
        {
            int index = item.Event.IndexOf(':');
            string total = item.Event.Substring(index + 1, 2);
            int type = 0;
            int.TryParse(total, out type);
            if (type != 109)
            {
                return;
            }
        }


        string btnname = GalsaTix.StringManagerParser.instance().GetStaticStringVal(item.mBtnName);
        if (string.IsNullOrEmpty(btnname))
        {
            return;
        }

        // params0 is the second comma-separated field of the event, used as the dungeon sheet key:
        // "a,D01,b" gives "D01".
        string params0 = string.Empty;
        switch (item.Event)
        {
            case null:
                break;
            default:
                string[] sArray = item.Event.Split(',');
                if (sArray != null && sArray.Length > 1)
                {
                    params0 = sArray[1];
                }
                break;
        }
        //去掉”[C000000]新“,[/S]中的 [C000000][/S]  当前方法是把 “[C000000]”，”[/S]” 共判断。
        int c = btnname.IndexOf(']');
        if (c == -1)
            return;
        else
            btnname = btnname.Substring(c + 1);

        btnname = btnname.Replace("[/S]", string.Empty);

        if (string.IsNullOrEmpty(params0))
        {
            return;
        }

        DungeonSheet dungeonSheet = Singleton<SheetManager>.GetInstance().GetDungeonSheet(params0);

        if (dungeonSheet == null)
            return;
        // Below the dungeon's level, the button shows the stripped name in red; otherwise the
        // white label from flushFuncItem stays.
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity.GetLevelValue() < dungeonSheet.LevelValue)
        {
            desLabel.text = btnname;
            desLabel.color = Color.red;
        }
    }

    bool PraseShowArgs(object showArgs)
    {
        bool result = false;
        // A non-string parameter becomes a null plot ID. The same ID as last time returns false
        // without touching the dialogue list or m_Index; a new ID resets m_Index and loads its
        // list.
        string plotID = showArgs as string;

        if (string.Equals(plotID, m_OldPlotID))
        {
            return result;
        }

        Clear();
        m_OldPlotID = plotID;

        result = Singleton<PlotManager>.GetInstance().GetDialogListByID(plotID, ref mDialogList);
        return result;
    }

    void Clear()
    {
        m_Index = 0;
    }

    void Flush()
    {
        // Choice buttons stay hidden while lines play; FlushTask and the methods it calls show
        // them again.
        for (int i = 0; i < m_SelectBtn.Length; ++i)
        {
            if (null != m_SelectBtn[i])
            {
                m_SelectBtn[i].gameObject.SetActive(false);
            }
        }

        bool isBeyond = BeyondRange();

        if (isBeyond)  // 当对白播放完成的时候，执行FlushTask
        {	//超出范围处理
            isTalk = false;
            FlushTask();
            return;
        }

        isTalk = true;
        if (m_BgBtn != null)
        {
            m_BgBtn.gameObject.SetActive(true);
        }
        PlayDialoge();
        // Incremented after PlayDialoge because PlayDialoge reads the current line by m_Index.
        m_Index++;
    }

    bool BeyondRange()
    {
        // A missing list counts as empty, so a null list is always beyond range.
        int count = mDialogList == null ? 0 : mDialogList.Count;
        if (m_Index >= count)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True while dialogue lines are being shown; OnFunctionItemReady hides all function buttons
    /// while it is set.
    /// </summary>
    bool isTalk = false;

    void PlayDialoge()
    {
        // Shows the line at m_Index on the left for NPC and monster speakers or on the right for
        // the player, hiding the other side.
        if (m_BgBtn != null)
        {
            m_BgBtn.gameObject.SetActive(true);
        }
        if (m_RightBg != null)
        {
            m_RightBg.SetActive(false);
        }
        if (m_LeftNpcName == null && m_RightNpcName == null)
            return;
        // Past the end, or on a missing entry, both name labels are blanked.
        if (mDialogList == null || BeyondRange() || mDialogList[m_Index] == null)
        {
            m_LeftNpcName.text = string.Empty;
            m_RightNpcName.text = string.Empty;
            return;
        }
        EDirection direction = EDirection.e_Left;
        string showName = string.Empty;
        string sheetName = string.Empty;
        // A line with no speaker leaves the previous layout in place.
        if (string.IsNullOrEmpty(mDialogList[m_Index].mSpeaker))
        {
            return;
        }
        if (mDialogList[m_Index].mSpeaker.Equals("#user"))
        {	//玩家
            // The player's bust icon must resolve; otherwise the line is not drawn.
            bool visible = GetSpeakerAtlasName(mDialogList[m_Index].mSpeaker, ref tAtlas, ref tSprite);
            if (!visible)
            {
                return;
            }
            showName = GetUserName();
            direction = EDirection.e_Right;
        }
        else if (mDialogList[m_Index].mSpeaker.Equals("#npc"))
        {	//NPC--取头像
            tAtlas = mDialogList[m_Index].mNpcAtals;
            tSprite = mDialogList[m_Index].mNpcSprite;
            showName = mDialogList[m_Index].mNpcName;
            sheetName = mDialogList[m_Index].mSheetName;
            direction = EDirection.e_Left;
        }
        else
        {	//怪物名称
            tAtlas = mDialogList[m_Index].mNpcAtals;
            tSprite = mDialogList[m_Index].mNpcSprite;
            showName = GetMonsterName(mDialogList[m_Index].mSpeaker);
            sheetName = mDialogList[m_Index].mSheetName;
            direction = EDirection.e_Left;
        }

        switch (direction)
        {
            case EDirection.e_Left:
                if (m_LeftObj != null)
                {
                    m_LeftObj.SetActive(true);
                }
                if (m_rightObj != null)
                {
                    m_rightObj.SetActive(false);
                }
                if (m_BackRight != null)
                {
                    m_BackRight.SetActive(false);
                }
                if (m_LeftNpcName != null)
                {
                    m_LeftNpcName.text = showName;
                }
                if (null != LeftBtn) LeftBtn.SetActive(true);
                // NPC and monster busts are built from the line's sheet name, not from the
                // selected NPC.
                Singleton<AvatarManager>.GetInstance().CreateNpcAvatarbyName(m_LeftSSprite, sheetName, CameraRender.ERenderTargetType.EHalfRenderTarget);
                if (m_TextLExRLabel == null)
                    return;

                if (mDialogList == null || BeyondRange() || mDialogList[m_Index] == null)
                {
                    m_TextLExRLabel.text = string.Empty;
                    return;
                }
                string strWord = mDialogList[m_Index].mContent;                
                Singleton<CCinemaManager>.GetInstance().ReplaceDialogeContent(ref strWord);

                m_TextLExRLabel.text = strWord;
                    
                // The collider under the label is switched off each time a line is shown, so the
                // label itself does not take clicks.
                if (m_LeftBox != null)
                    m_LeftBox.enabled = false;

                break;
            case EDirection.e_Right:
                if (m_LeftObj != null)
                {
                    m_LeftObj.SetActive(false);
                }
                if (m_rightObj != null)
                {
                    m_rightObj.SetActive(true);
                }
                if (m_BackRight != null)
                {
                    m_BackRight.SetActive(true);
                }
                if (m_RightNpcName != null)
                {
                    m_RightNpcName.text = showName;
                }
                if (null != RightBtn) RightBtn.SetActive(true);

                // The right bust is a live preview of the player's avatar, not a sprite chosen by
                // the atlas names.
                Singleton<AvatarManager>.GetInstance().InitAvatar(CameraRender.ERenderTargetType.EHalfRenderTarget);
                Singleton<AvatarManager>.GetInstance().CreateUserAvatarPreview(m_RightSSprite);

                if (m_TextRExRLabel == null)
                    return;

                if (mDialogList == null || BeyondRange() || mDialogList[m_Index] == null)
                {
                    m_TextRExRLabel.text = string.Empty;
                    return;
                }
                string wordRight = mDialogList[m_Index].mContent;

                   Singleton<CCinemaManager>.GetInstance().ReplaceDialogeContent(ref wordRight);
              
                m_TextRExRLabel.text = wordRight;

                if (m_RightBox != null)
                    m_RightBox.enabled = false;

                break;

            default:
                break;
        }

        if (m_BgBtn != null)
        {
            m_BgBtn.gameObject.SetActive(true);
        }
    }

    string GetUserName()
    {
        string userName = string.Empty;
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return userName;
        }
        userName = userEntity.GetShortName();

        return userName;
    }

    string GetNpcName()
    {
        // Uses the real name of the currently selected entity, not the m_NPCEntity recorded in
        // OnShow.
        string npcName = string.Empty;
        NPCEntity npcEntity = Singleton<EntityManager>.GetInstance().GetCurSelectEntity();
        if (npcEntity == null)
        {
            return npcName;
        }
        npcName = npcEntity.GetRealName();

        return npcName;
    }

    string GetMonsterName(string sheetName)
    {
        // Cuts the show name at the first '$' past position 0: "Wolf$2" gives "Wolf", while "$x"
        // stays as it is. Unknown sheet names give an empty string.
        string monsterName = string.Empty;

        if (string.IsNullOrEmpty(sheetName))
            return monsterName;
        NpcSheet npc = Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as NpcSheet;
        if (npc == null)
        {
            return monsterName;
        }

        monsterName = npc.mShowName;
        if (!string.IsNullOrEmpty(monsterName))
        {
            int i = monsterName.IndexOf('$');
            if (i > 0)
            {
                monsterName = monsterName.Substring(0, i);
            }
        }
        
        return monsterName;
    }

    bool GetSpeakerAtlasName(string speaker, ref string bustAtlas, ref string bustSprite)
    {
        // Dispatches on the same speaker tags as PlayDialoge and writes the atlas and sprite names
        // through the ref parameters; false means no bust is available.
        bool result = false;

        if (string.IsNullOrEmpty(speaker))
        {
            return false;
        }
        if (speaker.Equals("#user"))
        {	//玩家
            result = GetUserAtlasName(ref bustAtlas, ref bustSprite);
        }
        else if (speaker.Equals("#npc"))
        {	//NPC
            result = GetNpcAtlasName(ref bustAtlas, ref bustSprite);
        }
        else
        {	//怪物
            result = GetMonsterAtlasName(speaker, ref bustAtlas, ref bustSprite);
        }
        return result;
    }

    bool GetUserAtlasName(ref string bustAtlas, ref string bustSprite)
    {
        bool result = false;
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return false;
        }

        // The bust icon depends on the player's role and sex.
        result = Singleton<PlayerHeadIconConf>.GetInstance().GetBustIcon(userEntity.mPlayerRole, userEntity.mPlayerSex, out bustAtlas, out bustSprite);

        return result;
    }

    bool GetNpcAtlasName(ref string bustAtlas, ref string bustSprite)
    {
        NPCEntity entity = Singleton<EntityManager>.GetInstance().GetCurSelectEntity();
        if (entity == null)
        {
            return false;
        }
        // Atlas and sprite share one name: resource "Guard" gives "guard_1" for both.
        bustAtlas = entity.GetResourceName().ToLower() + "_1";
        bustSprite = bustAtlas;

        return true;
    }

    bool GetMonsterAtlasName(string sheetName, ref string bustAtlas, ref string bustSprite)
    {
        if (string.IsNullOrEmpty(sheetName))
            return false;
        NpcSheet npc = Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as NpcSheet;
        if (npc == null)
        {
            return false;
        }

        // A sheet without a mesh name has no bust.
        if (string.IsNullOrEmpty(npc.mMeshName))
        {
            return false;
        }

        bustAtlas = npc.mMeshName.ToLower() + "_1";
        bustSprite = bustAtlas;

        return true;
    }
    void OnNextDialogClick()
    {
        Flush();
    }

    private void QuestionData()
    {
        // Draws question mQuestionNum with its options on the buttons. Once mQuestionNum reaches
        // the count, it resets to 0 and sends the award request for the quest.
        if (mCurAnswerList == null || mCurAnswerList.Count == 0)
        {
            return;
        }

        if (mQuestionNum == mCurAnswerList.Count)
        {
            mQuestionNum = 0;
            LorvoNor.MsgQuest.SendAwardCan(m_Quest.quest_id);
            return;
        }
        else if (mQuestionNum < mCurAnswerList.Count && mCurAnswerList[mQuestionNum] != null)
        {
            // Progress is one-based and appended directly after the question text: the second of
            // three questions shows "2/3".
            string progressText = string.Format("{0}/{1}", (mQuestionNum + 1).ToString(), mCurAnswerList.Count.ToString());
            if (m_TextLExRLabel != null)
            {
                m_TextLExRLabel.text = mCurAnswerList[mQuestionNum].mQuestion + progressText;
            }

            mCurAnswer = mCurAnswerList[mQuestionNum].mAnswer;

            // Every button is rebound to OnNext with its own index. Only as many buttons as there
            // are options are shown, up to four, and hidden buttons keep their old label text.
            for (int i = 0; i < MAXBTN; i++)
            {
                if (null != m_BtnLabel[i] && i < mCurAnswerList[mQuestionNum].mDes.Count)
                {
                    m_BtnLabel[i].text = mCurAnswerList[mQuestionNum].mDes[i];
                }
                if (null != m_SelectBtn[i])
                {
                    EventDelegate.Set(m_SelectBtn[i].onClick, OnNext, i);

                    if (i < mCurAnswerList[mQuestionNum].mDes.Count)
                    {
                        m_SelectBtn[i].gameObject.SetActive(true);
                    }
                    else
                    {
                        m_SelectBtn[i].gameObject.SetActive(false);
                    }
                }              
            }
        }
    }

    void OnNext(int index)
    {
        // index is the zero-based button and the answer is one-based, so with an answer of 2 the
        // second button, index 1, is correct and moves on to the next question. A wrong choice
        // only shows the AnswerError window and keeps the same question.
        if((index+1) == mCurAnswer)
        {
            mQuestionNum++;
            QuestionData();
        }
        else
        {
            Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(GalsaTix.StringManagerParser.instance().GetStaticStringVal("AnswerError"));
        }
    }

    string tAtlas = string.Empty;
    string tSprite = string.Empty;

    /// <summary>
    /// Plot ID of the last dialogue loaded; PraseShowArgs skips the dialogue when the same ID
    /// arrives again.
    /// </summary>
    string m_OldPlotID = string.Empty;
    /// <summary>
    /// Position of the next dialogue line to show.
    /// </summary>
    int m_Index;
    List<DialogItem> mDialogList;
    GameObject m_rightObj;
    /// <summary>
    /// Three reward slots, the same count as MAXAWARDCNT.
    /// </summary>
    UIGameItemEx2[] mAwardArray = new UIGameItemEx2[3];
    BoxCollider m_LeftBox;
    BoxCollider m_RightBox;
    /// <summary>
    /// Player entity, refreshed on every distance check.
    /// </summary>
    UserEntity mUser;
    private enum EDirection
    {
        e_Left,
        e_Right,
    }

   public void SetTipsForXJSB(bool state)
   {
       // Shows or hides all three hint objects together; paths that are not found are skipped.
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


   void OnGameSirButtonDown(GameSirController.ButtonEventArgs args)
   {
       // L1 clicks the bottom choice button when it is visible in the hierarchy; otherwise it acts
       // like a background click and advances the dialogue.
       if (args.buttonName == GameSirController.ButtonName.L1)
       {
           if (m_BottomRightBtnObj != null && m_BottomRightBtnObj.activeInHierarchy == true)
           {
               // SendMessage with DontRequireReceiver raises no error when the object has no
               // OnClick method.
               m_BottomRightBtnObj.SendMessage("OnClick", null, SendMessageOptions.DontRequireReceiver);
           }
           else
           {
               OnNextDialogClick();
           }
       }
   }

   public void SetGameSirDelegate(bool enable)
   {
       // Enabling checks the current invocation list first. Delegates compare equal when they wrap
       // the same method and target, so Array.IndexOf finds an existing handler and it is not
       // added twice. Disabling removes the handler; removing one that is not present leaves the
       // event unchanged.
       if (enable)
       {
           Delegate[] delArr = Singleton_Controller<GameSirController>.Instance.GetOnGamepadButtonDownDelegate();
           if (delArr == null)
           {
               Singleton_Controller<GameSirController>.Instance.OnGamepadButtonDown += new Action<GameSirController.ButtonEventArgs>(OnGameSirButtonDown);
           }
           else
           {
               if (Array.IndexOf(delArr, new Action<GameSirController.ButtonEventArgs>(OnGameSirButtonDown)) == -1)
               {
                   Singleton_Controller<GameSirController>.Instance.OnGamepadButtonDown += new Action<GameSirController.ButtonEventArgs>(OnGameSirButtonDown);
               }
           }
       }
       else
       {
           Singleton_Controller<GameSirController>.Instance.OnGamepadButtonDown -= new Action<GameSirController.ButtonEventArgs>(OnGameSirButtonDown);
       }
   }


}
