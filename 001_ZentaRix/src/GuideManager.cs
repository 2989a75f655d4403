/*
 * Queues guide step ids and runs them one at a time. Steps arrive as ';'-separated strings from
 * client events or direct calls. On each Update the manager starts the head of the queue once the
 * previous step is done and its target object is open. Starting a step resolves the action object
 * under the UI root, shows guide_focus_panel, and hands the object plus OnActionEnd to
 * MaskPressManager. Templates come from JSON, through the language loader or a local file.
 * OnActionEnd ends one step and, after the last one, raises its link event; Skip ends the step and
 * empties the queue.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using T3GameClient;
using System.IO;
using Common;
using LitJson;

#region 引导管理类

class GuideManager : T3GameClient.Singleton<GuideManager>
{
    /// <summary>
    /// Effect used when a template names none.
    /// </summary>
    private const string strDefaultGuildEffect = "u_point";

    private GuideEventTemplate mCurrentEvent = null;

    Vector3 mTempVector3 = new Vector3();
    /// <summary>
    /// Resolved per step; GetGuiderScreenPos reads it, and it is cleared when a step ends.
    /// </summary>
    public GameObject mActionObj = null;

    public bool mIsForce = false;

    /// <summary>
    /// Entries are "id" or "id:extra"; only the part before ':' is used.
    /// </summary>
    private List<string> mWaitingGuides = new List<string>();
    private List<GuideEventTemplate> mGuideEvents = new List<GuideEventTemplate>();

    /// <summary>
    /// False while a step is shown; canNextBegin waits on it.
    /// </summary>
    private bool mCurActionDone = true;
    public string mCurGuideId = string.Empty;

    private string test = string.Empty;

    /// <summary>
    /// Target path of the last started step. OnActionEnd does not clear it, so the next step waits
    /// until that object is open.
    /// </summary>
    private string mTargetStr = string.Empty;

    public string mContent = string.Empty;

    public string mGuildEffect = string.Empty;

    /// <summary>
    /// Free must remove the same four handlers registered here.
    /// </summary>
    public void Init()
    {
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUserHpOrMpTooLow, OnUserHpOrMpTooLow);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuideForceEnd, OnGuideForceEnd);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GENEWFUNCTIONADD, OnGuideFollow);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEGuideAddStoryGuide, OnStoryGuideFollow);

        // 注册加载语言表
        ConfigLoaderManager.GetInstance().AddLoadLangFunction(ELangConfigID.eLCGuide, "guide", Load, Clear);
    }

    public void Free()
    {
        Clear();
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUserHpOrMpTooLow, OnUserHpOrMpTooLow);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuideForceEnd, OnGuideForceEnd);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GENEWFUNCTIONADD, OnGuideFollow);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEGuideAddStoryGuide, OnStoryGuideFollow);
    }

    // 剧情中添加新引导
    private void OnStoryGuideFollow(ClientEvent eve)
    {
        string guideID = string.Empty;
        eve.GetParameterString(ref guideID, 0);
        StoryGuideManager.StoryGuide guide = StoryGuideManager.GetInstance().GetStoryGuideById(guideID);
        if (guide == null)
        {
            return;
        }
    }

    // 清除引导数据
    public void Clear()
    {
        if (mWaitingGuides != null)
        {
            mWaitingGuides.Clear();
        }
        if (mGuideEvents != null)
        {
            mGuideEvents.Clear();
        }
        mActionObj = null;
        mTargetStr = string.Empty;
        mContent = string.Empty;
        mGuildEffect = string.Empty;
        mIsForce = false;
        mCurActionDone = true;
        mCurGuideId = string.Empty;
    }

    // 加载语言表
    void Load(byte[] guideText)
    {
        if (guideText == null)
        {
            return;
        }
        string jsonText = Encoding.UTF8.GetString(guideText);
        if (jsonText != string.Empty)
        {
            mGuideEvents = JsonMapper.ToObject<List<GuideEventTemplate>>(jsonText);
            if (mGuideEvents == null)
            {
                mGuideEvents = new List<GuideEventTemplate>();
            }
        }
    }

    /// <summary>
    /// Reads templates from guide_zh-CN.txt under Application.dataPath; File.Open throws if the
    /// file is absent.
    /// </summary>
    public void LoadSaveTheGirl()
    {
        string path = Application.dataPath + "/guide_zh-CN.txt";
        FileStream fs = File.Open(path, FileMode.Open);
        StreamReader sr = new StreamReader(fs);
        mGuideEvents = JsonMapper.ToObject<List<GuideEventTemplate>>(sr);
        if (mGuideEvents == null)
        {
            mGuideEvents = new List<GuideEventTemplate>();
        }
        sr.Close();
        fs.Close();
    }

    /// <summary>
    /// Runs the first line of qcl_command.txt as a guide string. An empty file yields null, which
    /// AddGuideStr ignores.
    /// </summary>
    public void ExecuterGirlsCommand()
    {
        string path = Application.dataPath + "/qcl_command.txt";
        FileStream fs = File.Open(path, FileMode.Open);
        StreamReader sr = new StreamReader(fs);
        string str = sr.ReadLine();
        sr.Close();
        fs.Close();
        OnReceivedGuidStr(str);
        Debug.LogError(str);
    }

    // 新功能引导
    private void OnGuideFollow(ClientEvent eve)
    {
        string guideStr = string.Empty;
        eve.GetParameterString(ref guideStr, 0);
        OnReceivedGuidStr(guideStr);
    }

#region 测试
    public void testtt()
    {
        OnReceivedGuidStr(test);
    }

    //点击头像、 打造、 出现大师之路、 点击正式装备、  使用、 翻页、 鼠标点击力量文字、道具、 点击穿上第1个、收到东风长刀、关闭
    public void OnReceivedGuidStr(string guideS = "clickHead;dazao;clickzhulingitem:w_dj_3_002_01.sitem;shiyong2;zhuling2;daozaochatou")
    {
        // Skip comes first so the new string replaces the queue instead of extending it.
        Skip();
        AddGuideStr(guideS);
    }

    /// <summary>
    /// Appends each ';'-separated id in order; "a;b" adds "a" then "b".
    /// </summary>
    public void AddGuideStr(string guideS)
    {
        if (string.IsNullOrEmpty(guideS))
        {
            return;
        }
        string[] template = guideS.Split(new char[] { ';' });

        for (int i = 0; i < template.Length; ++i)
        {
            mWaitingGuides.Add(template[i]);
        }
    }

    /// <summary>
    /// Drops focus, closes the panel, clears the queue and current step, and shows the equip
    /// suggestion panel again. mIsForce is left unchanged.
    /// </summary>
    public void Skip()
    {
        MaskPressManager.mFocusGameObj = null;
        MaskPressManager.mFocusEnd = null;
        GameUIManager.instance.CloseWindowToRollback("guide_focus_panel");

        mCurActionDone = true;
        mActionObj = null;
        mCurGuideId = string.Empty;
        mTargetStr = string.Empty;
        if (mWaitingGuides != null)
        {
            mWaitingGuides.Clear();
        }
        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", true);
    }

#endregion

    #region 引导

    public void Update()
    {
        // While the chat panel is open every frame skips, and canNextBegin blocks new steps.
        if (GameUIManager.instance.IsPanelVisible("chat_panel")) { Skip(); }
        
        if (canNextBegin())
        {
            TryStartNewGuide();
        }
    }

    /// <summary>
    /// Example: after a step whose target is "X" finishes, the next starts only once X is
    /// activeSelf; an empty target lets it start at once.
    /// </summary>
    private bool canNextBegin()
    {
        if (GameUIManager.instance.IsPanelVisible("chat_panel")) { return false; }
        if (!mCurActionDone)
        {
            return false;
        }

        //追踪目标是否被打开
        if (mTargetStr == string.Empty)
        {
            return true;
        }

        GameObject obj = GetObjectByPath(mTargetStr);

        if (obj != null && obj.activeSelf)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// A step whose target is already open is not needed: false here drops it from the queue.
    /// </summary>
    private bool needThisBegin(string targetStr)
    {
        if (targetStr == string.Empty)
        {
            return true;
        }

        GameObject obj = GetObjectByPath(targetStr);
        if (obj != null && obj.activeSelf)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// The action object must be active in the hierarchy and its pivot on screen.
    /// </summary>
    private bool canThisBegin()
    {
        //目标对象是否被打开
        if (mActionObj == null || !mActionObj.activeInHierarchy || !isInScreen(mActionObj))
        {
            return false;
        }

        return true;
    }

    private void TryStartNewGuide()
    {
        if (mWaitingGuides.Count == 0)
        {
            return;
        }
        // An id with no template leaves the entry at the head, so later entries wait until Skip
        // clears the queue.
        string[] templates = mWaitingGuides[0].Split(new char[] { ':' });
        if (templates.Length == 0)
        {
            return;
        }
        string id = templates[0];

        GuideEventTemplate guideEvent = GetTemplateById(id);
        if (guideEvent == null)
        {
            return;
        }

        if (!needThisBegin(guideEvent.mTargetObj))
        {
            mWaitingGuides.RemoveAt(0);
            return;
        }

        // clickAchieve, clickChengZhang and clickPetHelp leave mActionObj as it is; it is null
        // after a step ends, so these start only once that public field is set.
        switch (guideEvent.mId)
        {
            case "clickAchieve":
                break;
            case "clickDungeon":
                CRegionMap map = GameUIManager.instance.GetWindow("region_map_panel") as CRegionMap;
                if (map == null)
                {
                    break;
                }
                mActionObj = map.GetSelectObj();
                break;
            case "clickChengZhang":
                break;
            case "clickPetHelp":
                break;
            default:
                mActionObj = GetObjectByPath(guideEvent.mActionObj);   
                break;
        }
        
        // The entry stays queued and is retried on the next frame.
        if (!canThisBegin())
        {
            return;
        }

        mWaitingGuides.RemoveAt(0);
        mTargetStr = guideEvent.mTargetObj;
        mContent = guideEvent.mContent;
        mGuildEffect = guideEvent.mEffect;
        if (string.IsNullOrEmpty(mGuildEffect))
        {
            mGuildEffect = strDefaultGuildEffect;
        }
        mIsForce = guideEvent.mForce;
        mCurActionDone = false;
        mCurGuideId = guideEvent.mId;

        // The panel is shown before MaskPressManager gets the focus object and the end callback.
        GameUIManager.instance.ShowWindow("guide_focus_panel", true, null);

        MaskPressManager.mForcefocus = guideEvent.mForce;
        MaskPressManager.mFocusGameObj = mActionObj;
        MaskPressManager.mFocusEnd = OnActionEnd;
        // For yaogan the first joystick move ends the guide.
        if (mCurGuideId == "yaogan")
        {
            CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent += new JoystickInput.MoveDirectionHandle(OnYaoGanOnly);
        }
        if (mCurGuideId != "zhuangbeituisong")
        {
            GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", false);
        }
    }

    private void OnYaoGanOnly(Vector3 pos)
    {
        // Removing a new delegate works because delegates compare equal by target and method.
        CustomManager.GetInstance().CustomJoystickInput.OnMoveDirectionEvent -= new JoystickInput.MoveDirectionHandle(OnYaoGanOnly);
        Skip();
    }

    /// <summary>
    /// Reached through MaskPressManager.mFocusEnd. The link event fires only when no steps remain
    /// queued, so only the last step of a chain triggers it.
    /// </summary>
    private void OnActionEnd()
    {
        if (mWaitingGuides.Count == 0)
        {
            LinkEventFire(mCurGuideId);
        }
        GameUIManager.instance.CloseWindowToRollback("guide_focus_panel");
        
        mCurActionDone = true;
        mActionObj = null;
        mCurGuideId = string.Empty;
        GameUIManager.instance.ActiveUIWindow("equip_suggestion_panel", true);
    }

    private GameObject GetObjectByPath(string path)
    {
        return ObjectCommon.GetChild(GameUIManager.instance.uiRoot, path);
    }

    /// <summary>
    /// Linear search; with duplicate ids the first template wins.
    /// </summary>
    private GuideEventTemplate GetTemplateById(string id)
    {
        for (int i = 0; i < mGuideEvents.Count; ++i)
        {
            if (mGuideEvents[i].mId == id)
            {
                return mGuideEvents[i];
            }
        }

        return null;
    }
    #endregion

    #region LinkEvent

    public void LinkEventFire(string key)
    {
        mCurrentEvent = GetTemplateById(key);
        if (mCurrentEvent == null)
        {
            return;
        }
        string str = mCurrentEvent.mLinkEvent;
        if (str == null)
        {
            return;
        }
        LinkEvent(str);
    }

    //参数用 ";" 分割，第一个永远是 GameEventID
    public void LinkEvent(string link)
    {
        if (string.IsNullOrEmpty(link))
        {
            return;
        }
        strs = link.Split(new char[] { ';' });
        if (strs == null || strs.Length < 1)
        {
            return;
        }
        int id = 0;
        if (!int.TryParse(strs[0], out id))
        {
            return;
        }
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent((GameEventID)id);
        if (eve == null) { return; }
        if (strs.Length == 2)
        {
            eve.AddParameter(strs[1]);
        }
    }
    /// <summary>
    /// Split result kept as a field; each LinkEvent call overwrites it.
    /// </summary>
    private string[] strs = null;

    /// <summary>
    /// Uses the box collider's centre when present, else the pivot; returns zero without a target
    /// or UI camera.
    /// </summary>
    public Vector3 GetGuiderScreenPos()
    {
        if(mActionObj == null || UICamera.currentCamera == null){
            return Vector3.zero;
        }
        BoxCollider boxCollider = mActionObj.GetComponent<BoxCollider>();
        if (boxCollider != null)
        {
            return UICamera.currentCamera.WorldToScreenPoint(boxCollider.bounds.center);
        }

        return UICamera.currentCamera.WorldToScreenPoint(mActionObj.transform.position);
    }

    /// <summary>
    /// Tests only the pivot point; edges count as on screen, so x = Screen.width passes.
    /// </summary>
    public bool isInScreen(GameObject obj)
    {
        if (obj == null || UICamera.currentCamera == null)
        {
            return false;
        }

        mTempVector3 = UICamera.currentCamera.WorldToScreenPoint(obj.transform.position);

        if (mTempVector3.x > Screen.width || mTempVector3.x < 0 || mTempVector3.y > Screen.height || mTempVector3.y < 0)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Applies only below the level cap. An HP event queues yaopin1 and an MP event queues yaopin2,
    /// each replacing the current guide; if medicine cannot be used the guide is skipped. Other
    /// types do nothing.
    /// </summary>
    private void OnUserHpOrMpTooLow(ClientEvent eve)
    {
        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null || entity.GetLevelValue() >= xyjClient.Setting.UseMedicineGuideStopLevel)
        {
            return;
        }
        bool bCanUsedMedicines = false;
        ScoresType scoresType = ScoresType.NB_SocresType;
        eve.GetParameterBool(ref bCanUsedMedicines, 0);
        eve.GetParameter(ref scoresType, 1);
        if (scoresType == ScoresType.HP)
        {
            if (bCanUsedMedicines)
            {
                OnReceivedGuidStr("yaopin1");
            }
            else
            {
                Skip();
            }
        }
        else if (scoresType == ScoresType.MP)
        {
            if (bCanUsedMedicines)
            {
                OnReceivedGuidStr("yaopin2");
            }
            else
            {
                Skip();
            }
        }
    }

    public void OnQuestTracking()
    {
        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null)
        {
            return;
        }
        // Level 0 or below, or at or above the cap, leaves the current guide running.
        if (entity.GetLevelValue() >= xyjClient.Setting.GuideTrackingStopLevel || entity.GetLevelValue() <= 0) { return; }
        // Skip runs even inside a dungeon; clickTracking is queued only outside one.
        Skip();
        if (DungeonManager.GetInstance().DungeonPlaying())
        {
            return;
        }
        AddGuideStr("clickTracking");

    }

    private void OnGuideForceEnd(ClientEvent eve)
    {
        string id = string.Empty;
        eve.GetParameterString(ref id, 0);
        // Ends only the matching current step; other ids are ignored.
        if (id == mCurGuideId)
        {
            Skip();
        }
    }
    #endregion
}

#endregion
