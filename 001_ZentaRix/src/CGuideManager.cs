/*
 * Drives the client's tutorial guides: it loads guide definitions from an XML language config,
 * reacts to game events, and walks the player through steps by focusing UI objects. Step guides
 * arrive as semicolon-separated strings and are queued in m_WaitingGuides. Update starts the head
 * step once nothing is showing and the previous step's target object is active. Finishing a step
 * through a hooked click, a MaskPressManager callback or a drag end runs OnActionEnd, and the last
 * step fires its link event. Event guides, new-function explanations and NPC panels are looked up
 * by id or type in separate config lists, and most of them end by raising further ClientEvents
 * through OnLinkEvent. Init must run before any of this, and Skip is the shared reset path, so a
 * new guide request discards whatever was pending.
 */
using System.Collections.Generic;
using Assets.Scripts.Logic.Utility;
using UnityEngine;
using T3GameClient;
using Common;
using EquipmentSuggestionType = EquipSuggestionType;
using static xyjClient;
using BattleModule;

class CGuideManager : Singleton<CGuideManager>
{
    /// <summary>
    /// Where a guide step's tip stands beside its target; the focus panel has one tip sprite per
    /// value below TypeTotal.
    /// </summary>
    public enum TipShowType
    {
        Normal = 0,
        Left = 1,
        TypeTotal = 2,
    }

    /// <summary>
    /// Step definitions from the config's guide group, searched by GetGuideById; null until
    /// LoadGuideConfig succeeds, and StartNewGuide calls Skip while it is null.
    /// </summary>
    List<CGuide> m_GuideCfgList = null;

    /// <summary>
    /// Each entry is one step token from a guide string, kept in order; only the text before the
    /// first ':' is read, as the guide id. An entry leaves the list when it starts, is found
    /// invalid or is judged already done, and Skip drops the whole list.
    /// </summary>
    List<string> m_WaitingGuides = new List<string>();  //需要执行的引导数据
    /// <summary>
    /// The step currently shown, set only once StartNewGuide commits a step and cleared by
    /// OnActionEnd and Skip; m_CurGuideId mirrors its id and is what OnGuideForceEnd compares
    /// against.
    /// </summary>
    CGuide m_CurGuide = null;
    string m_CurGuideId = string.Empty;
    /// <summary>
    /// Target path of the most recently started step. OnActionEnd leaves it set, so CanNextGuideSta
    /// holds the following step until that object exists and is active; only Skip, Clear or a later
    /// step with an empty target empty it.
    /// </summary>
    string m_TargetStr = string.Empty;
    /// <summary>
    /// True from a committed StartNewGuide until OnActionEnd or Skip; while it is true no new step
    /// starts, and Update cancels the guide if chat or a cutscene appears.
    /// </summary>
    bool m_ShowGuide = false;

    /// <summary>
    /// Copied from the step's m_Force. SetGuideEvent and DelGuideEvent must see the same value,
    /// because only forced steps hook click components on the target; OnActionEnd and Skip leave it
    /// set, and Clear resets it.
    /// </summary>
    public bool m_IsForce = false;

    /// <summary>
    /// The object the current step points at. StartNewGuide assigns it before checking visibility,
    /// so it can hold an object for a step that has not started yet; GetGuiderScreenPos reads it.
    /// </summary>
    public GameObject m_CurActionObj;
    /// <summary>
    /// Set only for drag steps; while it is non-null, ending the step removes m_CurActionObj from
    /// MaskPressManager's skip objects.
    /// </summary>
    public GameObject m_CurDragObj;

    /// <summary>
    /// Holds the screen point last projected by IsInScreen.
    /// </summary>
    Vector3 m_TempVector3 = new Vector3();

    List<CNewFuncGuideCfg> m_NewFuncGuideCfgList = null;
    /// <summary>
    /// Queue of new-function explanations waiting for guide_new_func_panel: AddFuncGuideInfo
    /// appends and GetCurrentNewFuncGuide removes from the front.
    /// </summary>
    List<CNewFuncGuideCfg> m_CurNewFuncGuideList = new List<CNewFuncGuideCfg>();

    public int m_LinkIndex = 0;     //链接数量

    List<CNpcGuideCfg> m_NpcGuideCfgList = null;
    List<CGuideEventCfg> m_GuideEventCfgList = null;
    /// <summary>
    /// Event guides matched by OnLevelUp and OnUIOpenGuide; OnGuideEventList fires their link
    /// events and then empties this list.
    /// </summary>
    List<CGuideEventCfg> m_CurGuideEventList = new List<CGuideEventCfg>();

    public CGuideManager()
    {
    }

    /// <summary>
    /// Registers the guide config loader and the event handlers. The scene-load handler is bound to
    /// GELoadSceneEnd2 or GELoadSceneEnd depending on HardWareQuality.mSplitSceneLoaded, and Free
    /// checks the same flag to remove the matching one, so the flag must not change between the two
    /// calls.
    /// </summary>
    public void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(ELangConfigID.eLCNewGuide, "guide_config", LoadGuideConfig, ClearConfigData);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENewGuide, OnNewGuideBegin);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuideExBegin, OnNewFuncGuideBegin);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENewFunctionOpen, OnNewFunctionOpen);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOnLevelUp, OnLevelUp);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEDungeonGuideBegin, OnDungeonGuideBegin);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuideAddNpcGuide, OnNpcGuideFollow);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GENEWFUNCTIONADD, OnGuideFollow);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEPanelOpening, OnUIOpenGuide);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuideEvent, OnGuideEvent);
        if (HardWareQuality.mSplitSceneLoaded)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd2, OnLoadSceneEnd);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, OnLoadSceneEnd);
        }
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadAllObjEnd, OnTeleport);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUserHpOrMpTooLow, OnUserHpOrMpTooLow);

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEGuideForceEnd, OnGuideForceEnd);
    }

    /// <summary>
    /// Unregisters the handlers added by Init and resets runtime state through Clear; the loaded
    /// config lists are kept.
    /// </summary>
    public void Free()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENewGuide, OnNewGuideBegin);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuideExBegin, OnNewFuncGuideBegin);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENewFunctionOpen, OnNewFunctionOpen);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEDungeonGuideBegin, OnDungeonGuideBegin);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuideAddNpcGuide, OnNpcGuideFollow);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEPanelOpening, OnUIOpenGuide);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuideEvent, OnGuideEvent);
        if (HardWareQuality.mSplitSceneLoaded)
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd2, OnLoadSceneEnd);
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, OnLoadSceneEnd);
        }
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadAllObjEnd, OnTeleport);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUserHpOrMpTooLow, OnUserHpOrMpTooLow);

        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEGuideForceEnd, OnGuideForceEnd);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GENEWFUNCTIONADD, OnGuideFollow);

        Clear();
    }

    /// <summary>
    /// Unlike Skip, it closes no panels, leaves MaskPressManager untouched and calls no
    /// DelGuideEvent, so it only drops references and queues; the loaded config lists stay.
    /// </summary>
    public void Clear()
    {
        if (m_WaitingGuides != null)
        {
            m_WaitingGuides.Clear();
        }

        //新功能引导清掉
        if (m_CurNewFuncGuideList != null)
        {
            m_CurNewFuncGuideList.Clear();
        }

        //事件引导清掉
        if (m_CurGuideEventList != null)
        {
            m_CurGuideEventList.Clear();
        }

        m_CurActionObj = null;
        m_CurDragObj = null;
        m_TargetStr = string.Empty;
        m_ShowGuide = false;
        m_IsForce = false;

        m_CurGuideId = string.Empty;
        m_CurGuide = null;
        m_LinkIndex = 0;
    }

    /// <summary>
    /// Called every frame by the owner. While the chat panel is open or a cutscene runs, a shown
    /// step is cancelled with Skip, which also empties the queue, so a guide interrupted this way
    /// does not resume; a queued guide that is not yet shown just waits.
    /// </summary>
    public void Update()
    {
        if (GameUIManager.instance.IsPanelVisible("chat_panel") || CCinemaManager.Instance.HasCutscene())
        {
            if (m_ShowGuide)
            {
                Skip();
            }
            return;
        }

        // Starting is retried each frame, because StartNewGuide returns without dequeuing while
        // the step's objects are missing or off screen.
        if (CanNextGuideSta())
        {
            StartNewGuide();
        }
    }

    /// <summary>
    /// True only while a forced step is on screen.
    /// </summary>
    public bool IsShowForceGuide()
    {
        return m_ShowGuide && m_IsForce;
    }

    /// <summary>
    /// Config loader callback. Null bytes leave the previous config in place; otherwise all four
    /// config lists are dropped first, so empty text, or XML for which the reader returns null,
    /// leaves no guides loaded. A group absent from the XML leaves its list null, which the lookups
    /// treat as having no entries.
    /// </summary>
    void LoadGuideConfig(byte[] guideText)
    {
        if (guideText == null)
        {
            return;
        }

        if (m_GuideCfgList != null)
        {
            m_GuideCfgList.Clear();
            m_GuideCfgList = null;
        }

        if (m_NewFuncGuideCfgList != null)
        {
            m_NewFuncGuideCfgList.Clear();
            m_NewFuncGuideCfgList = null;
        }

        if (m_NpcGuideCfgList != null)//打怪时引导的npc面板清掉
        {
            m_NpcGuideCfgList.Clear();
            m_NpcGuideCfgList = null;
        }

        if (m_GuideEventCfgList != null)
        {
            m_GuideEventCfgList.Clear();
            m_GuideEventCfgList = null;
        }

        string str = System.Text.Encoding.UTF8.GetString(guideText);

        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        CGuideCfg guideCfg = GenericXmlSerializer.ReadFromXmlString<CGuideCfg>(str);
        if (guideCfg == null)
        {
            return;
        }

        if (guideCfg.m_GuideGroupCfg != null)
        {
            m_GuideCfgList = guideCfg.m_GuideGroupCfg.m_GuideCfgList;
        }

        if (guideCfg.m_FuncGuideGroupCfg != null)
        {
            m_NewFuncGuideCfgList = guideCfg.m_FuncGuideGroupCfg.m_NewFuncGuideCfgList;
        }

        if (guideCfg.m_NpcGuideGroupCfg != null)
        {
            m_NpcGuideCfgList = guideCfg.m_NpcGuideGroupCfg.m_NpcGuideCfgList;
        }


        if (guideCfg.m_GuideEventGroupCfg != null)
        {
            m_GuideEventCfgList = guideCfg.m_GuideEventGroupCfg.m_GuideEventCfgList;
        }
    }

    #region txt引导信息

    /// <summary>
    /// Clear callback registered with the config loader; empties and drops the step, new-function
    /// and NPC lists.
    /// </summary>
    void ClearConfigData()
    {
        if (m_GuideCfgList != null)
        {
            m_GuideCfgList.Clear();
            m_GuideCfgList = null;
        }

        if (m_NewFuncGuideCfgList != null)
        {
            m_NewFuncGuideCfgList.Clear();
            m_NewFuncGuideCfgList = null;
        }

        if (m_NpcGuideCfgList != null)
        {
            m_NpcGuideCfgList.Clear();
            m_NpcGuideCfgList = null;
        }
    }

    /// <summary>
    /// Parameter 0 is an int list and parameter 1 a string list. A first int of 0 opens
    /// new_guide_panel with the second int as its EGuideNotice, unless the panel is already
    /// visible. Any other first int plays the first string as a guide string, replacing any running
    /// guide. Example: ints [0, 5] open the panel with notice 5; ints [1] with strings ["a;b"]
    /// queue steps a and b.
    /// </summary>
    public void OnDungeonGuideBegin(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        List<int> intList = new List<int>();
        List<string> strList = new List<string>();
        eve.GetParameter<List<int>>(ref intList, 0);
        eve.GetParameter<List<string>>(ref strList, 1);

        if (intList == null || intList.Count < 1)
        {
            return;
        }

        if (intList[0] == 0)
        {
            if (intList.Count < 2)
            {
                return;
            }

            if (!GameUIManager.instance.IsPanelVisible("new_guide_panel"))
            {
                GameUIManager.instance.ShowWindow("new_guide_panel", true, (EGuideNotice)intList[1]);
            }
        }
        else
        {
            if (strList == null || strList.Count < 1)
            {
                return;
            }

            OnReceivedGuideStr(strList[0]);
        }
    }

    /// <summary>
    /// Forwards a collection event with the base id and the base id plus subId; for example,
    /// eventId 200 with subId 3 sends 200 and 203.
    /// </summary>
    public void OnEventNodeColliect(EventNodeId eventId, int subId, string str)
    {
        PlatformManger.instance.EventNodeCollectionFunc((int)eventId, (int)eventId + subId, str);
    }

    //列如给予"clickHead;dazao;clickzhulingitem:w_dj_3_002_01.sitem;shiyong2;zhuling2;daozaochatou"
    //引导调用入口
    public void OnReceivedGuideStr(
        string guideS =
            "clickHead;dazao;clickzhulingitem:w_dj_3_002_01.sitem;shiyong2;zhuling2;daozaochatou")
    {
        // Skip runs first, so a new guide string always replaces the running step and everything
        // still queued; calling without an argument queues the default sequence.
        Skip();
        OnAddGuideInfo(guideS);
    }

    //解析并添加引导数据
    public void OnAddGuideInfo(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return;
        }

        // Steps are separated by ';'. A single token that parses as an integer is an event-guide
        // id and goes to OnStartGuideEvent instead of the queue. For example, "42" starts event
        // guide 42, while "42;" yields two tokens and queues "42" as a step id plus an empty
        // entry.
        string[] strs = key.Split(';');
        if (strs == null)
        {
            return;
        }

        if (strs.Length == 1 && !string.IsNullOrEmpty(strs[0]))
        {
            int eventID = 0;
            if (int.TryParse(strs[0], out eventID))
            {
                OnStartGuideEvent(eventID);
                return;
            }
        }

        for (int i = 0; i < strs.Length; i++)
        {
            // Tokens are appended after anything already queued and kept as they are, empty ones
            // included, and StartNewGuide drops the empty ones. Example: "a;b:x;c" queues "a",
            // "b:x" and "c", and "b:x" is later looked up as guide id "b".
            m_WaitingGuides.Add(strs[i]);
        }
    }
    #endregion

    #region 客户端主动触发引导
    private void OnGuideFollow(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        // The string parameter is a full guide string, handled like any other through
        // OnReceivedGuideStr.
        string str = string.Empty;
        eve.GetParameterString(ref str, 0);
        OnReceivedGuideStr(str);
    }
    #endregion

    //跳过（清除引导数据）
    public void Skip()
    {
        // Cancels the current step and everything queued. It clears MaskPressManager's focus and
        // drag targets, closes the four guide panels, unhooks the target's click handlers and
        // shows the equip suggestion panel again. m_IsForce and MaskPressManager.mForcefocus keep
        // their values; m_IsForce is read below so the unhooking follows the same rule as the
        // hooking.
        MaskPressManager.mFocusGameObj = null;
        MaskPressManager.mFocusEnd = null;

        MaskPressManager.mDragGameObj = null;
        MaskPressManager.mDragEnd = null;

        MaskPressManager.mIsLockFocusObj = false;

        GameUIManager.instance.CloseWindowToRollback("new_guide_panel");
        GameUIManager.instance.CloseWindowToRollback("guide_focus_panel");
        GameUIManager.instance.CloseWindowToRollback("guide_new_func_panel");
        GameUIManager.instance.CloseWindowToRollback("guide_npc_panel");

        m_ShowGuide = false;

        // For a drag step, StartNewGuide added the action object as a skip object, so it is
        // removed here.
        if (m_CurDragObj != null)
        {
            MaskPressManager.RemoveSkipObj(m_CurActionObj);
            m_CurDragObj = null;
        }

        if (m_CurActionObj != null)
        {
            // DelGuideEvent runs only while m_CurActionObj is still set; OnActionEnd already
            // clears it, so a finished step is not unhooked twice.
            DelGuideEvent(m_CurActionObj, m_IsForce);
            m_CurActionObj = null;
        }

        m_CurGuideId = string.Empty;
        m_TargetStr = string.Empty;
        m_CurGuide = null;

        if (m_WaitingGuides != null)
        {
            m_WaitingGuides.Clear();
        }

        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", true);
    }

    /// <summary>
    /// 是否能开始下一条引导
    /// </summary>
    /// <returns></returns>
    public bool CanNextGuideSta()
    {
        if (m_ShowGuide)
        {
            return false;
        }

        if (m_WaitingGuides == null || m_WaitingGuides.Count <= 0)
        {
            return false;
        }

        // An empty target means no earlier step gates the queue: nothing has started since the
        // last Skip or Clear, or the last step had no target.
        if (m_TargetStr == string.Empty)
        {
            return true;
        }

        // Otherwise the previous step's target must exist and be active itself; activeSelf ignores
        // inactive parents. If that object never appears, the queue waits until Skip or Clear.
        GameObject obj = GetObjectByPath(m_TargetStr);
        if (obj != null && obj.activeSelf)
        {
            return true;
        }

        return false;
    }

    //开始下一条引导
    public void StartNewGuide()
    {
        // Without step definitions nothing can be shown, so the queued guide is discarded at once.
        if (m_GuideCfgList == null)
        {
            Skip();
            return;
        }

        if (m_WaitingGuides == null || m_WaitingGuides.Count <= 0)
        {
            return;
        }

        if (string.IsNullOrEmpty(m_WaitingGuides[0]))
        {
            m_WaitingGuides.RemoveAt(0);
            return;
        }

        //解析数据
        string[] strs = m_WaitingGuides[0].Split(':');
        if (strs.Length == 0)
        {
            m_WaitingGuides.RemoveAt(0);
            return;
        }

        // Only the part before the first ':' is used; the text after it is not read here.
        string guideId = strs[0];
        CGuide curGuide = GetGuideById(guideId);
        // Unknown ids are dropped one per frame, so a guide string with a bad id just loses that
        // step.
        if (curGuide == null)
        {
            m_WaitingGuides.RemoveAt(0);
            return;
        }

        // needThisBegin returns false when the step's target is already on screen, so the step
        // counts as done. It is dropped without being shown, and if it was the last step its link
        // event still fires, so a chain continues.
        if (!needThisBegin(curGuide.m_TargetObj))
        {
            m_WaitingGuides.RemoveAt(0);

            //如果已经是最后一个引导，则完成后出发连接
            if (m_WaitingGuides.Count == 0 && curGuide != null)
            {
                OnLinkEvent(curGuide.m_LinkEvent);
            }

            return;
        }

        bool isDrag = false;

        // GetCurActionObj can call Skip for an activity step whose entry is hidden or off screen;
        // it then returns null, and this method returns below with the queue already empty.
        m_CurActionObj = GetCurActionObj(curGuide);

        if (!string.IsNullOrEmpty(curGuide.m_DragObj))
        {
            isDrag = true;
            m_CurDragObj = GetObjectByPath(curGuide.m_DragObj);
            // The step stays at the head of the queue while the drag source or the target is
            // missing, inactive in the hierarchy or off screen, and it is retried next frame.
            if (m_CurDragObj == null || !m_CurDragObj.activeInHierarchy || !IsInScreen(m_CurDragObj))
            {
                return;
            }
        }

        if (m_CurActionObj == null || !m_CurActionObj.activeInHierarchy || !IsInScreen(m_CurActionObj))
        {
            return;
        }

        // From here the step is committed: it leaves the queue and becomes current, which stops
        // CanNextGuideSta from starting another step until this one ends.
        m_WaitingGuides.RemoveAt(0);

        m_TargetStr = curGuide.m_TargetObj;
        m_IsForce = curGuide.m_Force;
        m_ShowGuide = true;

        m_CurGuideId = curGuide.m_Id;
        m_CurGuide = curGuide;

        GameUIManager.instance.ShowWindow("guide_focus_panel");
        MaskPressManager.mForcefocus = curGuide.m_Force;

        // Drag steps end through MaskPressManager's drag callback and lock the focus. The action
        // object is registered as a skip object and must be removed again on end or Skip.
        if (isDrag)
        {
            MaskPressManager.AddSkipObj(m_CurActionObj);
            MaskPressManager.mFocusGameObj = m_CurActionObj;
            MaskPressManager.mDragGameObj = m_CurDragObj;
            MaskPressManager.mIsLockFocusObj = true;
            MaskPressManager.mDragEnd = OnActionEnd;
        }
        else
        {
            // Click steps end through the target's own click event or MaskPressManager's focus
            // callback, as chosen by SetGuideEvent.
            SetGuideEvent(m_CurActionObj, m_IsForce);
        }

        // The equip suggestion panel is hidden during every step whose type is not "suggestion";
        // OnActionEnd and Skip show it again.
        if (!"suggestion".Equals(curGuide.m_GuideType))
        {
            GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", false);
        }
    }

    #region  方位 

    //添加事件，强制引导特殊处理
    void SetGuideEvent(GameObject focusGameObj, bool isForce)
    {
        if (focusGameObj == null)
        {
            return;
        }

        // Non-forced steps end only through MaskPressManager.mFocusEnd. Forced steps hook the
        // first component found among UIButton, ExUIButton, UIEventListener and an enabled
        // ExUITab, and use mFocusEnd only if none of these is present.
        MaskPressManager.mFocusGameObj = focusGameObj;

        if (!isForce)
        {
            MaskPressManager.mFocusEnd = OnActionEnd;
            return;
        }

        UIButton btn = focusGameObj.GetComponent<UIButton>();
        if (btn != null)
        {
            // The true argument is NGUI's one-shot flag, so the delegate is dropped after the
            // first click; DelGuideEvent also removes it explicitly.
            EventDelegate.Add(btn.onClick, OnActionEnd, true);
            return;
        }

        ExUIButton exBtn = focusGameObj.GetComponent<ExUIButton>();
        if (exBtn != null)
        {
            exBtn.OnButtonClick += OnActionEnd;
            return;
        }

        UIEventListener uel = focusGameObj.GetComponent<UIEventListener>();
        if (uel != null)
        {
            uel.onClick += OnActionEndDel;
            return;
        }

        ExUITab exTab = focusGameObj.GetComponent<ExUITab>();
        if (exTab != null && !exTab.disable)
        {
            exTab.OnClickHandler += OnActionEndWidget;
            // A tab that is already pressed would raise no new click, so the step is ended
            // immediately.
            if (exTab.pressed)
            {
                OnActionEnd();
            }
            return;
        }

        MaskPressManager.mFocusEnd = OnActionEnd;
    }

    /// <summary>
    /// Undoes SetGuideEvent by checking components in the same order, so the first matching
    /// component is the one unhooked. Non-forced steps hooked nothing on the object, so nothing is
    /// removed for them.
    /// </summary>
    void DelGuideEvent(GameObject focusGameObj, bool isForce)
    {
        if (focusGameObj == null)
        {
            return;
        }

        if (!isForce)
        {
            return;
        }

        UIButton btn = focusGameObj.GetComponent<UIButton>();
        if (btn != null)
        {
            EventDelegate.Remove(btn.onClick, OnActionEnd);
            return;
        }

        ExUIButton exBtn = focusGameObj.GetComponent<ExUIButton>();
        if (exBtn != null)
        {
            exBtn.OnButtonClick -= OnActionEnd;
            return;
        }

        UIEventListener uel = focusGameObj.GetComponent<UIEventListener>();
        if (uel != null)
        {
            uel.onClick -= OnActionEndDel;
            return;
        }

        ExUITab exTab = focusGameObj.GetComponent<ExUITab>();
        if (exTab != null)
        {
            exTab.OnClickHandler -= OnActionEndWidget;
            return;
        }
    }

    /// <summary>
    /// Returns null when no step is shown.
    /// </summary>
    public CGuide GetCurGuide()
    {
        return m_CurGuide;
    }

    /// <summary>
    /// Linear search by id: null entries are skipped, and the first match wins if ids repeat.
    /// </summary>
    CGuide GetGuideById(string guideId)
    {
        if (m_GuideCfgList == null)
        {
            return null;
        }

        for (int i = 0; i < m_GuideCfgList.Count; i++)
        {
            if (m_GuideCfgList[i] == null)
            {
                continue;
            }

            if (m_GuideCfgList[i].m_Id.Equals(guideId))
            {
                return m_GuideCfgList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Shared buffer for Split results in GetCurActionObj, OnLevelUp, OnStartGuideEvent and both
    /// link-event methods. Each of these calls overwrites it, so its contents are valid only until
    /// the next such call.
    /// </summary>
    string[] strs;
    /// <summary>
    /// Finds the object a step points at. Without a type or a key, m_ActionObj is a path under the
    /// UI root. With both, the key is split on ','. Type "activity" finds an entry in the daily
    /// activity panel by the first key part, "suggestion" returns the panel only while the equip
    /// suggestion mode matches, and any other type falls back to the path.
    /// </summary>
    GameObject GetCurActionObj(CGuide guideCfg)
    {
        if (guideCfg == null)
        {
            return null;
        }

        if (string.IsNullOrEmpty(guideCfg.m_GuideType) || string.IsNullOrEmpty(guideCfg.m_GuideKey))
        {
            return GetObjectByPath(guideCfg.m_ActionObj);
        }
        else
        {
            strs = guideCfg.m_GuideKey.Split(',');

            switch (guideCfg.m_GuideType)
            {
                case "activity":
                    if (strs == null || strs.Length < 1)
                    {
                        break;
                    }

                    GameObject activityPanel = GetObjectByPath("activity_panel");
                    if (activityPanel == null)
                    {
                        return null;
                    }

                    CDailyActivityPanel daPanel = activityPanel.GetComponent<CDailyActivityPanel>();
                    if (daPanel == null)
                    {
                        return null;
                    }

                    bool isHide = false;
                    // isHide reports that the entry exists but is hidden, and in that case the
                    // whole guide is cancelled instead of waiting. A missing entry only returns
                    // null, so the step is retried.
                    activityPanel = daPanel.GetActivityGoByActSheetName(strs[0], ref isHide);
                    if (activityPanel == null)
                    {
                        if (isHide)
                        {
                            Singleton<CGuideManager>.GetInstance().Skip();
                        }
                        return null;
                    }

                    GameObject resObj = activityPanel;
                    // When set, m_ActionObj is a child path inside the activity entry instead of a
                    // path from the UI root.
                    if (!string.IsNullOrEmpty(guideCfg.m_ActionObj))
                    {
                        resObj = ObjectCommon.GetChild(activityPanel, guideCfg.m_ActionObj, false);
                    }

                    // An entry that exists but whose target is inactive or off screen cancels the
                    // whole guide instead of waiting.
                    if (resObj == null || !resObj.activeInHierarchy || !IsInScreen(resObj))
                    {
                        Singleton<CGuideManager>.GetInstance().Skip();
                        return null;
                    }

                    return resObj;
                case "suggestion":
                    GameObject suggestionPanel = GetObjectByPath(guideCfg.m_ActionObj);
                    if (suggestionPanel == null)
                    {
                        return null;
                    }

                    if (strs == null || strs.Length < 1)
                    {
                        return suggestionPanel;
                    }

                    int type = 0;
                    // A first key part that is not a number accepts any mode. Otherwise the panel
                    // is returned only while EquipSuggestionManager shows that mode, and null
                    // makes StartNewGuide retry next frame; for example, key "2" waits until
                    // m_ShowType equals mode 2.
                    if (!int.TryParse(strs[0], out type) || Singleton<EquipSuggestionManager>.GetInstance().m_ShowType == (EquipmentSuggestionType)type)
                    {
                        return suggestionPanel;
                    }

                    return null;
            }
        }

        return GetObjectByPath(guideCfg.m_ActionObj);
    }

    /// <summary>
    /// All guide paths are resolved under GameUIManager's UI root.
    /// </summary>
    GameObject GetObjectByPath(string path)
    {
        return ObjectCommon.GetChild(GameUIManager.instance.uiRoot, path, false);
    }

    /// <summary>
    /// True only when a step is current and its type is set to anything other than "suggestion";
    /// false with no step, with no type, or with the "suggestion" type.
    /// </summary>
    public bool IsCurSuggestionGuide()
    {
        if (m_CurGuide == null || string.IsNullOrEmpty(m_CurGuide.m_GuideType))
        {
            return false;
        }

        if (!m_CurGuide.m_GuideType.Equals("suggestion"))
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Adapters that let OnActionEnd be attached to listeners whose signatures carry a sender.
    /// </summary>
    void OnActionEndDel(GameObject go)
    {
        OnActionEnd();
    }

    void OnActionEndWidget(ExUIWidget sender)
    {
        OnActionEnd();
    }

    /// <summary>
    /// Ends the current step when the player completes the action. When the queue is already empty,
    /// the step's link event fires first, while m_CurGuide is still set. Current-step state is then
    /// cleared except m_TargetStr, which stays so the next step waits for this step's target
    /// object.
    /// </summary>
    void OnActionEnd()
    {
        MaskPressManager.mFocusGameObj = null;

        if (m_WaitingGuides.Count == 0 && m_CurGuide != null)
        {
            OnLinkEvent(m_CurGuide.m_LinkEvent);
        }

        GameUIManager.instance.CloseWindowToRollback("guide_focus_panel");

        if (m_CurDragObj != null)
        {
            MaskPressManager.RemoveSkipObj(m_CurActionObj);
            m_CurDragObj = null;
        }

        DelGuideEvent(m_CurActionObj, m_IsForce);
        m_CurActionObj = null;

        m_ShowGuide = false;
        m_CurGuideId = string.Empty;
        m_CurGuide = null;

        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", true);
    }

    /// <summary>
    /// Projects the object's pivot through NGUI's current UI camera. The object counts as on screen
    /// when x lies within 0..Screen.width and y within 0..Screen.height, with a 0.001 margin; depth
    /// is not checked. Example: on a 1280x720 screen, x=1280.0005 passes and x=-0.01 fails. Returns
    /// false when no UI camera is current.
    /// </summary>
    public bool IsInScreen(GameObject obj)
    {
        if (obj == null)
        {
            return false;
        }

        if (UICamera.currentCamera == null)
        {
            return false;
        }

        m_TempVector3 = UICamera.currentCamera.WorldToScreenPoint(obj.transform.position);
        if (m_TempVector3.x > Screen.width + 0.001f || m_TempVector3.x < -0.001f || m_TempVector3.y > Screen.height + 0.001f || m_TempVector3.y < -0.001f)
        {
            return false;
        }
        return true;
    }
    #endregion

    #region 新功能开启根据下发信息触发引导（显示新功能说明面板） 
    /// <summary>
    /// The string parameter must parse as an integer and becomes the EGuideNotice for
    /// new_guide_panel. The panel is opened only if it is not already visible, so a second notice
    /// that arrives while it is open is dropped.
    /// </summary>
    public void OnNewGuideBegin(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        string str = string.Empty;
        eve.GetParameterString(ref str, 0);

        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        int id = 0;
        if (!int.TryParse(str, out id))
        {
            return;
        }

        if (!GameUIManager.instance.IsPanelVisible("new_guide_panel"))
        {
            GameUIManager.instance.ShowWindow("new_guide_panel", true, (EGuideNotice)id);
        }
    }
    #endregion

    #region 新功能开启说明 
    /// <summary>
    /// Queues the new-function explanation whose config id equals the window parameter and opens
    /// guide_new_func_panel; when no config id matches, nothing is queued or shown.
    /// </summary>
    public void OnNewFuncGuideBegin(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        Common.Window parameter = Common.Window.WindowCount;
        eve.GetParameter<Common.Window>(ref parameter, 0);

        if (!AddFuncGuideInfo((int)parameter))
        {
            return;
        }

        ShowGuideUI();
    }

    /// <summary>
    /// Passes the opened window to LorvoNor.MsgDebug.openFunc; any exception it throws is
    /// discarded, so this handler always returns normally.
    /// </summary>
    public void OnNewFunctionOpen(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        Common.Window parameter = Common.Window.WindowCount;
        eve.GetParameter<Common.Window>(ref parameter, 0);
        try
        {
            LorvoNor.MsgDebug.openFunc(parameter);
        }
        catch
        {

        }
    }

    /// <summary>
    /// Appends the first config with the given id; the same id is queued again each time the event
    /// repeats.
    /// </summary>
    bool AddFuncGuideInfo(int id)
    {
        if (m_NewFuncGuideCfgList == null || m_CurNewFuncGuideList == null)
        {
            return false;
        }

        for (int i = 0; i < m_NewFuncGuideCfgList.Count; i++)
        {
            if (m_NewFuncGuideCfgList[i] == null)
            {
                continue;
            }

            if (m_NewFuncGuideCfgList[i].m_Id == id)
            {
                m_CurNewFuncGuideList.Add(m_NewFuncGuideCfgList[i]);
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Opening is skipped while the panel is visible; entries added in the meantime stay queued in
    /// m_CurNewFuncGuideList.
    /// </summary>
    public void ShowGuideUI()
    {
        if (GameUIManager.instance.IsPanelVisible("guide_new_func_panel"))
        {
            return;
        }

        GameUIManager.instance.ShowWindow("guide_new_func_panel");
    }

    /// <summary>
    /// True when the current map id appears in Setting.NewbieLand; a null or empty list gives
    /// false.
    /// </summary>
    public bool IsInSafeZone()
    {
        bool isSafeZone = false;
        List<int> specialMapIds = Setting.NewbieLand;
        if (specialMapIds == null)
        {
            return false;
        }

        for (int i = 0, icount = specialMapIds.Count; i < icount; ++i)
        {
            if (specialMapIds[i] == Singleton<GameClient>.GetInstance().getCurrentMapId())
            {
                isSafeZone = true;
            }
        }
        return isSafeZone;
    }

    /// <summary>
    /// Removes and returns the front entry, or null when the queue is empty. Remove deletes the
    /// first equal element, which is that same front entry.
    /// </summary>
    public CNewFuncGuideCfg GetCurrentNewFuncGuide()
    {
        if (m_CurNewFuncGuideList == null || m_CurNewFuncGuideList.Count == 0)
        {
            return null;
        }

        CNewFuncGuideCfg newFuncGuideCfg = m_CurNewFuncGuideList[0];
        m_CurNewFuncGuideList.Remove(m_CurNewFuncGuideList[0]);
        return newFuncGuideCfg;
    }

    public bool HasNewFuncGuide()
    {
        if(m_CurNewFuncGuideList == null)
        {
            return false;
        }

        if (m_CurNewFuncGuideList.Count > 0)
        {
            return true;
        }
        return false;
    }
    #endregion

    #region NPC弹幕
    /// <summary>
    /// Opens guide_npc_panel with the NPC guide config whose id equals the integer string
    /// parameter; a missing parameter, a non-numeric id or an unknown id does nothing.
    /// </summary>
    void OnNpcGuideFollow(ClientEvent eve)
    {
        if (m_NpcGuideCfgList == null || eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        string str = string.Empty;
        eve.GetParameterString(ref str, 0);
        if (string.IsNullOrEmpty(str))
        {
            return;
        }

        int id = 0;
        if (!int.TryParse(str, out id))
        {
            return;
        }

        CNpcGuideCfg cfg = GetNpcGuideInfo(id);
        if (cfg == null)
        {
            return;
        }

        GameUIManager.instance.ShowWindow("guide_npc_panel", true, cfg);
    }

    CNpcGuideCfg GetNpcGuideInfo(int id)
    {
        if (m_NpcGuideCfgList == null)
        {
            return null;
        }

        for (int i = 0; i < m_NpcGuideCfgList.Count; i++)
        {
            if (m_NpcGuideCfgList[i] == null)
            {
                continue;
            }

            if (m_NpcGuideCfgList[i].m_Id == id)
            {
                return m_NpcGuideCfgList[i];
            }
        }

        return null;
    }
    #endregion

    #region 事件引导

    /// <summary>
    /// Collects every "LevelUp" event guide whose comma-separated key contains the event's string
    /// parameter, then fires their link events. Matching is an exact string comparison, so key
    /// "10,20,30" matches parameter "20" but not "020". Matches are appended to
    /// m_CurGuideEventList, which OnGuideEventList empties after firing.
    /// </summary>
    public void OnLevelUp(ClientEvent eve)
    {
        if (m_CurGuideEventList == null)
        {
            return;
        }

        List<CGuideEventCfg> cfg = GetGuideEventsByType("LevelUp");
        if (cfg == null)
        {
            return;
        }

        string param = string.Empty;
        eve.GetParameterString(ref param, 0);

        for (int i = 0; i < cfg.Count; i++)
        {
            var item = cfg[i];

            if (eve == null || string.IsNullOrEmpty(item.m_Key))
            {
                continue;
            }

            strs = item.m_Key.Split(',');
            if (strs == null)
            {
                return;
            }

            for (int j = 0; j < strs.Length; j++)
            {
                if (strs[j].Equals(param))
                {
                    m_CurGuideEventList.Add(item);
                    break;
                }
            }
        }

        OnGuideEventList(m_CurGuideEventList);
    }

    /// <summary>
    /// Runs at most once per panel guide id. When PanelInfoManager maps the opening panel to an id
    /// above 0 that UIController has not marked played, the id is marked before the config lookup,
    /// so it stays marked even if no "OpenUI" config matches. Only the first config whose key
    /// equals the panel name is fired.
    /// </summary>
    public void OnUIOpenGuide(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        // UI Open Per Level Per Guide
        string sPanelName = "";
        eve.GetParameterString(ref sPanelName, 0);
        int guideID = PanelInfoManager.Instance.GetPanelGuideType(sPanelName);
        if (guideID > 0 && !UIController.GetInstance().GuideHavePlayed((uint)guideID))
        {
            UIController.GetInstance().SetGuidePlayed(guideID);
            List<CGuideEventCfg> lstGuideInfo = GetGuideEventsByType("OpenUI");
            if (lstGuideInfo == null)
            {
                return;
            }

            for (int j = 0; j < lstGuideInfo.Count; j++)
            {
                CGuideEventCfg item = lstGuideInfo[j];
                if (eve == null || string.IsNullOrEmpty(item.m_Key))
                {
                    continue;
                }

                if (item.m_Key.Equals(sPanelName))
                {
                    m_CurGuideEventList.Add(item);
                    break;
                }
            }
            OnGuideEventList(m_CurGuideEventList);
            return;
        }
    }

    /// <summary>
    /// After a scene load, this needs a user entity and a closed new_guide_panel. On map id 9, if
    /// guide 1 is unplayed, it cancels any guide, marks guide 1 played and fires all "NewGuide"
    /// event guides, locking the focus object while a cutscene runs. Otherwise, at levels from 1 to
    /// below Setting.GuideTrackingStopLevel and outside dungeons, it starts the "clickTracking0"
    /// step guide.
    /// </summary>
    private void OnLoadSceneEnd(ClientEvent eve)
    {
        UserEntity me = EntityManager.Instance.GetUserEntity();
        if (me == null)
        {
            return;
        }
        
        if (GameUIManager.instance.IsPanelVisible("new_guide_panel"))
        {
            return;
        }

        //新手引导
        if (GameClient.Instance.getCurrentMapId() == 9 && !UIController.GetInstance().GuideHavePlayed(1))
        {
            Skip();
            UIController.GetInstance().SetGuidePlayed(1);

            List<CGuideEventCfg> cfg = GetGuideEventsByType("NewGuide");
            OnGuideEventList(cfg);

            if (CCinemaManager.Instance.HasCutscene())
            {
                MaskPressManager.mIsLockFocusObj = true;
            }
            return;
        }

        if (me.GetLevelValue() >= Setting.GuideTrackingStopLevel || me.GetLevelValue() <= 0)
        {
            return;
        }

        if (!T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().DungeonPlaying())
        {
            OnReceivedGuideStr("clickTracking0");
        }
    }

    private void OnTeleport(ClientEvent eve)
    {
    }

    /// <summary>
    /// Starts an event guide by id, taken from a numeric string parameter.
    /// </summary>
    private void OnGuideEvent(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        string eventType = string.Empty;
        eve.GetParameterString(ref eventType, 0);
        if (string.IsNullOrEmpty(eventType))
        {
            return;
        }

        int guideID = 0;
        if (!int.TryParse(eventType, out guideID))
        {
            return;
        }

        OnStartGuideEvent(guideID);
    }

    /// <summary>
    /// Fires the event guide's link event unless a type-specific check fails. An empty key fires at
    /// once. For "SkillUp" and "EquipProduce", the first key part is an owner id and each later id
    /// must pass the check, and one failure fires nothing. Unparsable later ids are skipped, and a
    /// key with fewer than two parts or a non-numeric first part fires without checking. Example:
    /// SkillUp key "3,101,102" fires only if skills 101 and 102 of race 3 can both level up.
    /// </summary>
    void OnStartGuideEvent(int guideID)
    {
        CGuideEventCfg cfg = GetGuideEventsByID(guideID);
        if (cfg == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(cfg.m_Key))
        {
            OnLinkEvent(cfg.m_LinkEvent);
            return;
        }

        strs = cfg.m_Key.Split(',');

        switch (cfg.m_Type)
        {
            case "SkillUp":
                if (strs == null || strs.Length < 2)
                {
                    break;
                }

                int monsterRaceid = 0;
                int skillid = 0;
                if (!int.TryParse(strs[0], out monsterRaceid))
                {
                    break;
                }

                for (int i = 1; i < strs.Length; i++)
                {
                    if (int.TryParse(strs[i], out skillid) && !SkillManager.GetInstance().IfHasSkillCanLevelUp(monsterRaceid, skillid))
                    {
                        return;
                    }
                }
                break;
            case "EquipQianghua":
                //暂时无效
                break;
            case "EquipProduce":
                if (strs == null || strs.Length < 2)
                {
                    break;
                }

                int monsterid = 0;
                int id = 0;
                if (!int.TryParse(strs[0], out monsterid))
                {
                    break;
                }

                for (int i = 1; i < strs.Length; i++)
                {
                    if (int.TryParse(strs[i], out id) && !EquipAtlasManager.GetInstance().IsCanProduce(monsterid, id))
                    {
                        return;
                    }
                }
                break;
        }

        OnLinkEvent(cfg.m_LinkEvent);
    }

    /// <summary>
    /// Returns a new list, possibly empty, of the configs whose m_Type equals type, or null when no
    /// event config is loaded; callers can clear the returned list without touching the config.
    /// </summary>
    List<CGuideEventCfg> GetGuideEventsByType(string type)
    {
        if (m_GuideEventCfgList == null)
        {
            return null;
        }
        
        List<CGuideEventCfg> events = new List<CGuideEventCfg>();

        for (int i = 0; i < m_GuideEventCfgList.Count; i++)
        {
            if (m_GuideEventCfgList[i] == null)
            {
                continue;
            }

            if (m_GuideEventCfgList[i].m_Type.Equals(type))
            {
                events.Add(m_GuideEventCfgList[i]);
            }
        }

        return events;
    }

    /// <summary>
    /// First config with the given m_ID; null if there is none or no config is loaded.
    /// </summary>
    CGuideEventCfg GetGuideEventsByID(int guideID)
    {
        if (m_GuideEventCfgList == null)
        {
            return null;
        }

        for (int i = 0; i < m_GuideEventCfgList.Count; i++)
        {
            if (m_GuideEventCfgList[i] == null)
            {
                continue;
            }

            if (m_GuideEventCfgList[i].m_ID == guideID)
            {
                return m_GuideEventCfgList[i];
            }
        }

        return null;
    }

    /// <summary>
    /// Same dispatch as OnLinkEvent, except the link string has one extra leading field that is
    /// ignored: "x:E:args" raises what OnLinkEvent raises for "E:args". The CLinkEvent overload of
    /// OnGuideEventList uses it.
    /// </summary>
    void OnFunGuideLinkEvent(string linkEvent)
    {
        if (string.IsNullOrEmpty(linkEvent))
        {
            return;
        }

        strs = linkEvent.Split(':');
        if (strs == null || strs.Length < 2 || string.IsNullOrEmpty(strs[1]))
        {
            return;
        }

        int EventID = 0;
        if (!int.TryParse(strs[1], out EventID))
        {
            return;
        }

        GameEventID id = (GameEventID)EventID;
        switch (id)
        {
            case GameEventID.GEUIOPEN:
                if (strs.Length < 3)
                {
                    return;
                }

                ClientEvent parameters1 = Singleton<ClientEventManager>.GetInstance().AddEvent(id);
                if (parameters1 != null)
                {
                    for (int i = 2; i < strs.Length; i++)
                    {
                        parameters1.AddParameter(strs[i]);
                    }
                }
                break;
            case GameEventID.GENewFunctionOpen:
            case GameEventID.GEGuideExBegin:
                if (strs.Length < 3)
                {
                    return;
                }

                ClientEvent parameters2 = Singleton<ClientEventManager>.GetInstance().AddEvent(id);
                if (parameters2 != null)
                {
                    int openWindow = 0;
                    if (!int.TryParse(strs[2], out openWindow))
                    {
                        break;
                    }
                    parameters2.AddParameter((Common.Window)openWindow);
                }
                break;
            default:
                if (strs.Length < 3)
                {
                    return;
                }

                ClientEvent parameters3 = Singleton<ClientEventManager>.GetInstance().AddEvent(id);
                if (parameters3 != null)
                {
                    parameters3.AddParameter(strs[2]);
                }
                break;
        }
    }

    /// <summary>
    /// Raises a ClientEvent from a link string "E:args", where E parses as an integer and is cast
    /// to GameEventID. GEUIOPEN receives every remaining field as a string parameter.
    /// GENewFunctionOpen and GEGuideExBegin receive the next field parsed as a Common.Window. Any
    /// other id receives only the next field as a string, and the rest is ignored. Without at least
    /// one argument field nothing is raised. Example: "E:shop:2", with E being GEUIOPEN, adds the
    /// parameters "shop" and "2".
    /// </summary>
    public void OnLinkEvent(string linkEvent)
    {
        if (string.IsNullOrEmpty(linkEvent))
        {
            return;
        }

        strs = linkEvent.Split(':');
        if (strs == null || strs.Length < 1 || string.IsNullOrEmpty(strs[0]))
        {
            return;
        }

        int EventID = 0;
        if (!int.TryParse(strs[0], out EventID))
        {
            return;
        }

        GameEventID id = (GameEventID)EventID;
        switch (id)
        {
            case GameEventID.GEUIOPEN:
                if (strs.Length < 2)
                {
                    return;
                }

                ClientEvent parameters1 = Singleton<ClientEventManager>.GetInstance().AddEvent(id);
                if (parameters1 != null)
                {
                    for (int i = 1; i < strs.Length; i++)
                    {
                        parameters1.AddParameter(strs[i]);
                    }
                }
                break;
            case GameEventID.GENewFunctionOpen:
            case GameEventID.GEGuideExBegin:
                if (strs.Length < 2)
                {
                    return;
                }

                ClientEvent parameters2 = Singleton<ClientEventManager>.GetInstance().AddEvent(id);
                if (parameters2 != null)
                {
                    int openWindow = 0;
                    // The event has already been added at this point, so a non-numeric window
                    // field leaves it raised with no parameter.
                    if (!int.TryParse(strs[1], out openWindow))
                    {
                        break;
                    }
                    parameters2.AddParameter((Common.Window)openWindow);
                }
                break;
            default:
                if (strs.Length < 2)
                {
                    return;
                }

                ClientEvent parameters3 = Singleton<ClientEventManager>.GetInstance().AddEvent(id);
                if (parameters3 != null)
                {
                    parameters3.AddParameter(strs[1]);
                }
                break;
        }
    }

    /// <summary>
    /// Fires each config's link event in order, then empties the list it was given, so passing
    /// m_CurGuideEventList drains it.
    /// </summary>
    void OnGuideEventList(List<CGuideEventCfg> list)
    {
        if (list == null || list.Count <= 0)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }

            OnLinkEvent(list[i].m_LinkEvent);
        }

        list.Clear();
    }

    /// <summary>
    /// Public overload for link-event lists: fires each entry through OnFunGuideLinkEvent and
    /// empties the caller's list.
    /// </summary>
    public void OnGuideEventList(List<CLinkEvent> list)
    {
        if (list == null)
        {
            return;
        }

        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
            {
                continue;
            }

            OnFunGuideLinkEvent(list[i].m_Info);
        }

        list.Clear();
    }
    #endregion

    /// <summary>
    /// 是否需要现在开启
    /// </summary>
    bool needThisBegin(string targetStr)
    {
        // Returns false, meaning the step is already satisfied, only when the target exists, is
        // active in the hierarchy and is on screen. An empty target, or one that is absent or
        // hidden, means the step should run.
        if (targetStr == string.Empty)
        {
            return true;
        }

        GameObject obj = GetObjectByPath(targetStr);
        if (obj != null && obj.activeInHierarchy && IsInScreen(obj))
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 获取当前点在屏幕上的位置
    /// </summary>
    public Vector3 GetGuiderScreenPos()
    {
        // Vector3.zero means there is no current target or no UI camera. The collider's bounds
        // center is preferred over the pivot, because the pivot may not be the object's middle.
        if (m_CurActionObj == null || UICamera.currentCamera == null)
        {
            return Vector3.zero;
        }

        BoxCollider col = m_CurActionObj.GetComponent<BoxCollider>();

        //规定碰撞盒默认位置在正中心；
        if (col != null)
        {
            return UICamera.currentCamera.WorldToScreenPoint(col.bounds.center); ;
        }

        return UICamera.currentCamera.WorldToScreenPoint(m_CurActionObj.transform.position);//当前类的中心位置
    }

    /// <summary>
    /// Below Setting.UseMedicineGuideStopLevel, parameter 0 (show or hide) and parameter 1 (HP or
    /// MP) choose the medicine step guide: "yaopin1" for HP, "yaopin2" for MP. A hide notice calls
    /// Skip, which cancels whatever guide is running, not only a medicine one. Other score types do
    /// nothing.
    /// </summary>
    private void OnUserHpOrMpTooLow(ClientEvent eve)
    {
        UserEntity me = EntityManager.Instance.GetUserEntity();
        if (me == null || me.GetLevelValue() >= Setting.UseMedicineGuideStopLevel)
        {
            return;
        }

        bool isShow = false;
        ScoresType type = ScoresType.NB_SocresType;//hp or mp
        eve.GetParameterBool(ref isShow, 0);
        eve.GetParameter<ScoresType>(ref type, 1);

        if (type == ScoresType.HP)
        {
            if (isShow)
            {
                OnReceivedGuideStr("yaopin1");
            }
            else
            {
                Skip();
            }
        }
        else if (type == ScoresType.MP)
        {
            if (isShow)
            {
                OnReceivedGuideStr("yaopin2");
            }
            else
            {
                Skip();
            }
        }
    }

    /// <summary>
    /// Uses the same level window as the scene-load tracking guide, from level 1 to below
    /// Setting.GuideTrackingStopLevel. Any running guide is cancelled even inside a dungeon, but
    /// the "clickTracking" step is queued only outside one. Skip has already emptied the queue, so
    /// the step is added directly rather than through OnReceivedGuideStr.
    /// </summary>
    public void OnQuestTracking()
    {
        UserEntity me = EntityManager.Instance.GetUserEntity();
        if (me == null)
        {
            return;
        }

        if (me.GetLevelValue() >= Setting.GuideTrackingStopLevel || me.GetLevelValue() <= 0)
        {
            return;
        }

        Skip();

        if (!T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().DungeonPlaying())
        {
            OnAddGuideInfo("clickTracking");
        }
    }

    /// <summary>
    /// Cancels the guide only if the event names the current step's id. While no step is current,
    /// m_CurGuideId is empty, so an empty id also matches and runs Skip, which clears the queue.
    /// </summary>
    void OnGuideForceEnd(ClientEvent eve)
    {
        string guideID = string.Empty;
        eve.GetParameterString(ref guideID, 0);
        if (guideID == m_CurGuideId)
        {
            Skip();
        }
    }
}
