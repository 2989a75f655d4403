/*
 * Manages the game's NGUI panels from one MonoBehaviour, created on demand through instance, that
 * keeps a registry of loaded panels by name and decides how each is shown, hidden, downloaded,
 * instantiated and later destroyed. ShowWindow re-shows a registered panel through ShowWindowPanel
 * or starts a download through DownloadWindow. InstantiateWindow then finishes the download: it
 * parents the prefab under uiRoot, attaches the panel script, and replays the show steps if the
 * panel was requested while loading. Several name lists carry shared state across these paths:
 * mShowActionWindow acts as the visible set, mEscActionWindow drives Esc closing, mUILoading
 * blocks duplicate downloads, and the rollback lists restore an earlier group of panels when a
 * base panel closes. Showing and hiding also drive the full-screen mask, the blur event, per-panel
 * show arguments and monopolizing panels, while a repeating timer destroys panels that are hidden
 * and old enough.
 */
using System.Text;
using System.Collections.Generic;
using System.Xml.Serialization;
using Common;
using System;
using System.Collections;
using T3GameClient;
using ZentaRix;
using UnityEngine;

/// <summary>
/// Lives on a GameObject that survives scene loads. Awake builds the camera references and name
/// tables, and Start registers the event handlers that Clear later removes, so the tables exist
/// before any event can ask for a panel.
/// </summary>
public class GameUIManager : MonoBehaviour
{
    /// <summary>
    /// InitUICamera prefixes this with "/" and appends "/Camera", giving the absolute path "/GUI/UI
    /// Root/Camera" used to find the NGUI event camera.
    /// </summary>
    public const string UIRootName = "GUI/UI Root";
    /// <summary>
    /// CreateInstance looks up or creates a GameObject with this name, and it is also the first
    /// segment of UIRootName.
    /// </summary>
    const string UIScriptName = "GUI";
    /// <summary>
    /// These names match keys in mUIPanelScripts, so callers can open the welfare or mall panel by
    /// constant instead of by a literal.
    /// </summary>
    public const string welfare_panel = "welfare_panel";
    public const string mall_panel = "mall_panel";

    /// <summary>
    /// Panels that are closed by name from outside: LS is the scene loading panel.
    /// </summary>
    public class ClosedPanel
    {
        /// <summary>
        /// Holds the same string as the "load_scene_panel" entry that SetExistWindow pre-creates
        /// and that RemoveWindow refuses to destroy.
        /// </summary>
        public const string LS = "load_scene_panel";
    }

    /// <summary>
    /// Pages of the welfare panel, by the tab index its show parameter takes.
    /// </summary>
    public enum enumWelfarePage
    {
        /// <summary>
        /// Tab index 0 selects the VIP card page.
        /// </summary>
        VIPCard = 0,
    }
    /// <summary>
    /// Assigned only by CreateInstance, after AddComponent returns.
    /// </summary>
    static GameUIManager mInst = null;
    /// <summary>
    /// Written only at the end of OnSpringMaskWindow, where it records whether main_mask is listed
    /// as visible; isOverUI reads it.
    /// </summary>
    bool m_IsOverUI = false;
    /// <summary>
    /// Set by JudgeCanGamesirUseSkill on each scene change and exposed through canGamesirUseSkill.
    /// </summary>
    bool m_canUseSkill = false;
    public enum TUIShowStatus
    {
        /// <summary>
        /// The members are distinct bits (1, 2 and 1024), but the shown code only assigns and
        /// compares single values with ==, never combined flags.
        /// </summary>
        enNormal = 0x01 << 0,
        enMonolized = 0x01 << 1,
        enShutDown = 0x01 << 10,
    }

    /// <summary>
    /// Starts as enShutDown. OnPanelShow switches it to enMonolized when a monopolizing panel
    /// opens, and OnPanelClosed sets enNormal when one closes; OnSceneChange does nothing while it
    /// is enMonolized.
    /// </summary>
    TUIShowStatus mUIShowStatus = TUIShowStatus.enShutDown;
    public TUIShowStatus GetUIShowStatus() { return mUIShowStatus; }
    public string asserUrl = string.Empty;

    /// <summary>
    /// Found by name in Init, or as a child of this object in SetExistWindow. InstantiateWindow
    /// parents every new panel here, and GetUIPanelBaseByNode treats each direct child of it as a
    /// panel root.
    /// </summary>
    public GameObject uiRoot; // UI
    public UIRoot uiRootComponent;
    /// <summary>
    /// The "Camera" child of uiRoot. InstantiateWindow hands its Camera to every UIAnchor, and
    /// ResetUICamera strips audio components from it.
    /// </summary>
    public GameObject uiCamera; // UI摄像机
    /// <summary>
    /// Resolved lazily from the "main_mask" registry entry the first time OnSpringMaskWindow runs,
    /// because that panel is created in SetExistWindow.
    /// </summary>
    protected GameObject mMainMaskPanelObj;

    /// <summary>
    /// Both are filled by InitUICamera, and GetCurrentTouch returns null unless both were found.
    /// </summary>
    private Camera mCurrentCamera;
    private UICamera mUICamera;

    /// <summary>
    /// Registry entry pairing a panel name with its GameUIPanelBase component; the manager finds
    /// entries by linear search on PanelName.
    /// </summary>
    public class StaticWindow
    {
        string mPanelName = string.Empty; // UI面板名字 比如:"talk_panel"
        public string PanelName
        {
            get { return mPanelName; }
            set { mPanelName = value; }
        }

        GameUIPanelBase mPanelBase = null;
        public GameUIPanelBase PanelBase
        {
            get { return mPanelBase; }
            set { mPanelBase = value; }
        }

        public void Clear()
        {
            mPanelName = string.Empty;
            mPanelBase = null;
        }
    };
    /// <summary>
    /// Despite its name, this registry holds every instantiated panel. SetStaticWindow and
    /// AddUIWindow add entries, and RemoveWindow drops them through RemoveStaticWin, so GetWindow
    /// returns null once a panel is destroyed.
    /// </summary>
    protected List<StaticWindow> mUIStaticWindows = new List<StaticWindow>();//一直存在内存中的窗口
    protected List<string> mAutoRemoveWindows = new List<string>(); //可以自动销毁的窗口
    /// <summary>
    /// UninstallWindow skips any registered panel whose name appears here, however long it has been
    /// hidden.
    /// </summary>
    protected List<string> mForbidAutoRemoveWindows = new List<string>(); //禁止自动销毁的窗口
    /// <summary>
    /// DownloadWindow calls TryUnloadUIResouceAndGC before downloading any panel in this list.
    /// </summary>
    protected List<string> mTriggerUnLoadResWindows = new List<string>(); //触发释放资源的窗口
    /// <summary>
    /// Maps a panel prefab name to the component type name passed to AddComponent(string).
    /// SetExistWindow and InstantiateWindow use it, the latter only when the prefab carries no
    /// ReflectionScript.
    /// </summary>
    public Dictionary<string, string> mUIPanelScripts = new Dictionary<string, string>(); //UI和脚本对应表

    /// <summary>
    /// Names with a download in flight. DownloadWindow returns null for a name already here, and
    /// InstantiateWindow removes the name once it has dealt with the loaded asset.
    /// </summary>
    List<String> mUILoading = new List<string>();   //正在加载的面板
    /// <summary>
    /// IsPanelVisible reads this list rather than the GameObjects, so a name can be listed while
    /// its panel is still downloading. New names are appended, and SortActionUIWindowZ moves a name
    /// to index 0, making index 0 the most recently raised panel.
    /// </summary>
    public List<String> mShowActionWindow = new List<string>();     // 正在显示的面板    


    /// <summary>
    /// Arguments waiting for a panel's next show. SetPanelArgs hands them to
    /// OnTweenWindowShowEffect and then discards them, so each stored value is delivered once.
    /// </summary>
    public   class UiShowArgs 
    {
        object mArgs = null;    // UI面板筛选配置
        public object Args
        {
            get { return mArgs; }
            set { mArgs = value; }
        }
        string mPanelName = string.Empty; // UI面板名字 比如:"talk_panel"
        public string PanelName
        {
            get { return mPanelName; }
            set { mPanelName = value; }
        }

        public void Clear()
        {
            mPanelName = string.Empty;
            this.Args = null;
        }
    }

    /// <summary>
    /// Holds at most one entry per panel name, because AddShowArgs overwrites an existing entry
    /// instead of adding a second one.
    /// </summary>
    List<UiShowArgs> mUiShowArgs = new List<UiShowArgs>();    // UI面板筛选配置

    /// <summary>
    /// 需要Mask遮罩的窗口
    /// </summary>
    protected List<string> mSpringMaskList = new List<string>();

    /// <summary>
    /// 需要Mask遮罩的窗口显示表
    /// </summary>
    protected List<string> mSpringShowList = new List<string>();

    /// <summary>
    /// 需要模糊的窗口显示表
    /// </summary>
    protected List<string> mBlurEffectShowList = new List<string>();

    /// <summary>
    /// 需要ESC的窗口表
    /// </summary>
    public List<string> mEscActionWindow = new List<string>();
    /****************Mask 遮罩********************/
    float mUIAutoRepeatrate = 10f;      //自动销毁间隔10s

    /// <summary>
    /// Filled by SetExistWindow with load_scene_panel and main_mask. RemoveWindow returns false for
    /// these names and UninstallWindow skips them, so they stay instantiated for the manager's
    /// lifetime.
    /// </summary>
    List<string> mExistedWindow = new List<string>();   //存在的界面

    /// <summary>
    /// Stack of saved panel groups. Each inner list starts with a base panel followed by the
    /// non-base panels that were open with it, and ShowRollBack pops the last group and reopens it.
    /// </summary>
    List<List<string>> mRollbackWindows = new List<List<string>>();     //回退界面保存
    /// <summary>
    /// The group of rollback-capable panels currently open. A new base panel replaces it, and
    /// closing its panels through CloseWindowToRollback empties it and triggers the restore.
    /// </summary>
    List<string> mCanRollbackOpenWindows = new List<string>();      //可回退界面记录
    /// <summary>
    /// CreateInstance sets this to true before AddComponent, so Init, which runs from Awake during
    /// AddComponent, builds the name tables and the pre-created panels.
    /// </summary>
    static public bool iStreaming = true;

    public static GameUIManager instance
    {
        get
        {
            // The first access from anywhere creates the GUI object and the component, so reading
            // instance before the UI scene has loaded still yields a manager; uiRoot may then be
            // null.
            if (mInst == null)
            {
                CreateInstance();
            }
            return mInst;
        }
    }

    public static void CreateInstance()
    {
        if (mInst == null)
        {
            iStreaming = true;
            // An existing scene object named GUI is reused, so its children, such as a "UI Root"
            // already in the scene, become the manager's hierarchy.
            GameObject obj = GameObject.Find(UIScriptName);
            if (obj == null)
            {
                obj = new GameObject(UIScriptName);
            }
            // Moves the root object to y = -1000, placing its children away from the origin.
            obj.transform.localPosition = new Vector3(0, -1000, 0);
            // Unity runs Awake inside AddComponent on an active object, so the camera lookup and
            // tables are ready when this returns; mInst is assigned only afterwards.
            mInst = obj.AddComponent<GameUIManager>();
            GameObject.DontDestroyOnLoad(obj);
        }
    }

    public bool isOverUI
    {
        // Counts as over the UI when the spring mask is listed as visible or talk_panel is in the
        // visible list, even if the talk panel is still loading.
        get { return m_IsOverUI || IsPanelVisible("talk_panel"); }
    }

    // 游戏手柄是否可以触发技能
    public bool canGamesirUseSkill
    {
        get { return m_canUseSkill; }
    }

    public void PreLoadUIResource()
    {
    }

    void OnDestroy()
    {
        // Destroying the manager empties every table and unregisters its event handlers through
        // Clear.
        Clear();
    }

    /// <summary>
    /// 清理方法
    /// </summary>
    public void Clear()
    {
        // Clear only empties the bookkeeping: panel GameObjects under uiRoot are not destroyed,
        // and after it runs GetWindow returns null for them. It also removes the five handlers
        // added in Start and clears the language UI data and the OpenUIManager state.
        if(mUIStaticWindows!= null)
        {
            for (int i = 0; i < mUIStaticWindows.Count; i++ )
            {
                StaticWindow window = mUIStaticWindows[i];
                if (window != null)
                {
                    window.Clear();
                }
            }
            mUIStaticWindows.Clear();
        }

        if (mUiShowArgs != null)
        {
            for (int i = 0; i < mUiShowArgs.Count; i++)
            {
                UiShowArgs window = mUiShowArgs[i];
                if (window != null)
                {
                    window.Clear();
                }
            }
            mUiShowArgs.Clear();
        }

        mAutoRemoveWindows.Clear();
        mForbidAutoRemoveWindows.Clear();
        mTriggerUnLoadResWindows.Clear();
        mUIPanelScripts.Clear();

        mUILoading.Clear();
        mShowActionWindow.Clear();
        mEscActionWindow.Clear();
        mRollbackWindows.Clear();
        mCanRollbackOpenWindows.Clear();
        UILangEx.GetInstance().ClearLangUIData();
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEShowWindow, OnShowWindow);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIAction, OnImpulsePanleAction);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIOpenTargetComplete, OnUITargetCompleteOpen);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEOpenMultiActivityWin, OnOpenMultiActivityWin);
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEReturnLogin, OnUserReturnLogin);

        Singleton<OpenUIManager>.GetInstance().Clear();
    }

    private StaticWindow GetStaticWindow(string name)
    {
        // A null or empty name never matches, so callers get null without scanning.
        if (string.IsNullOrEmpty(name))
        {
            return null;
        }
        for (int i = 0; i < mUIStaticWindows.Count; i++)
        {
            StaticWindow window = mUIStaticWindows[i];
            if (window == null || window.PanelName != name)
            {
                continue;
            }
            return window;
        }
        return null;
    }

    private bool SetPanelLayer(GameObject panelRoot)
    {
        if (panelRoot == null)
        {
            return false;
        }
        // The depth comes from PanelInfoManager, keyed by the root object's name, which
        // InstantiateWindow keeps equal to the panel name.
        int layer = Singleton<PanelInfoManager>.GetInstance().GetPanelLayer(panelRoot.name);
        SetUILayer(panelRoot, layer);
        return true;
    }

    private bool SetStaticWindow(string name, GameUIPanelBase panelBase)
    {
        // Unlike AddUIWindow, this replaces the component of an existing entry with the same name.
        // A new entry is added only when no entry matches, and AddUIWindow then skips a null
        // panel.
        if( string.IsNullOrEmpty(name))
        {
            return false;
        }
        for (int i = 0; i < mUIStaticWindows.Count; i++)
        {
            StaticWindow window = mUIStaticWindows[i];
            if (window == null || window.PanelName != name)
            {
                continue;
            }
            window.PanelBase = panelBase;
            return true;
        }

        AddUIWindow(name, panelBase);
        return true;
    }

    /// <summary>
    /// 清理UI的状态 比如改变场景的话 需要清理切换场景的状态
    /// </summary>
    public void ClearUIState()
    {
        if (mUIStaticWindows == null)
        {
            return;
        }
        // Calls OnClear on every registered panel, hidden ones included, so scene-dependent state
        // is dropped even for panels not on screen.
        for (int i = 0; i < mUIStaticWindows.Count; i++)
        {
            StaticWindow window = mUIStaticWindows[i];
            if (window == null || window.PanelBase == null)
            {
                continue;
            }
            window.PanelBase.OnClear();
        }
    }
    /// <summary>
    /// 添加面板相关的数据筛选
    /// </summary>
    /// <param name="uiName"></param>
    /// <param name="args"></param>
    public void AddShowArgs(string uiName, object args)
    {
        if (mUiShowArgs  == null)
        {
            return;
        }
        // Updates the first entry with the same name and returns, so repeated calls before a show
        // keep only the latest args. A null args value is stored as null.
        for (int i = 0; i < mUiShowArgs.Count; i++)
        {
            UiShowArgs window = mUiShowArgs[i];
            if (window == null )
            {
                continue;
            }
            if (window.PanelName != uiName)
            {
                continue;
            }
            window.Args = args;
            return;
        }

        UiShowArgs uiArgs = new UiShowArgs();
        uiArgs.PanelName = uiName;
        uiArgs.Args = args;
        mUiShowArgs.Add(uiArgs);
    }

    /// <summary>
    /// 展示面板时获取面板相关的数据筛选
    /// </summary>
    /// <param name="uiName"></param>
    /// <param name="args"></param>
    private object GetShowArgs(string uiName)
    {
        if (mUiShowArgs == null)
        {
            return null;
        }
        // Returns null both when no entry exists and when the stored args are null; callers cannot
        // tell the two apart.
        for (int i = 0; i < mUiShowArgs.Count; i++)
        {
            UiShowArgs window = mUiShowArgs[i];
            if (window == null)
            {
                continue;
            }
            if (window.PanelName != uiName)
            {
                continue;
            }
            return window.Args;
        }
        return null;
    }

    /// <summary>
    /// 展示后从表中移除面板相关的数据筛选
    /// </summary>
    /// <param name="uiName"></param>
    /// <param name="args"></param>
    private void RemoveShowArgs(string uiName)
    {
        if (mUiShowArgs == null)
        {
            return;
        }
        // Removes only the first matching entry, which is enough because AddShowArgs never creates
        // duplicates.
        for (int i = 0; i < mUiShowArgs.Count; i++)
        {
            UiShowArgs window = mUiShowArgs[i];
            if (window == null)
            {
                continue;
            }
            if (window.PanelName != uiName)
            {
                continue;
            }
            mUiShowArgs.RemoveAt(i);
            return;
        }
    }

    public string GetPanelScripts(string uiPanelName)
    {
        // TryGetValue writes default(string) into strName on a miss, so an unknown panel name
        // yields null, not the empty string.
        string strName = string.Empty;
        mUIPanelScripts.TryGetValue(uiPanelName, out strName);
        return strName;
    }

    public void AddUIWindow(string name, GameUIPanelBase panel)
    {
        // A null panel is never registered, so GetWindow keeps returning null for that name.
        if (panel == null)
        {
            return;
        }

        StaticWindow staticWindow = GetStaticWindow(name);

        // An existing entry is left untouched; use SetStaticWindow to swap the component of a
        // panel that is already registered.
        if (staticWindow == null)
        {
            staticWindow = new StaticWindow();
            staticWindow.PanelName = name;
            staticWindow.PanelBase = panel;
            mUIStaticWindows.Add(staticWindow);
        }
    }

    public void SetUnloadUIInfo(float uiAutoRepeatrate = 0, float uiOverTime = 0)
    {
        // Non-positive values keep the current interval, 10 s by default. InvokeRepeating then
        // calls OnAutoUninstallWindow after 1 s and every interval after that. For example,
        // SetUnloadUIInfo(20) runs the sweep at 1 s, 21 s, 41 s and so on.
        if (uiAutoRepeatrate > 0)
        {
            mUIAutoRepeatrate = uiAutoRepeatrate;
        }
        InvokeRepeating("OnAutoUninstallWindow", 1, mUIAutoRepeatrate);
    }

    /// <summary>
    /// 找到拥有UIPanelBase的结点
    /// </summary>
    /// <param name="node">子孙结点/结点</param>
    /// <returns>UIPanelBase的结点的名字/null</returns>
    public string GetUIPanelBaseByNode(GameObject node)
    {
        // Walks up the parents until it reaches the object whose parent is uiRoot and returns that
        // child's name. For uiRoot/bag_panel/Window/Button it returns "bag_panel"; a node outside
        // uiRoot climbs to the scene root and returns null.
        if (node == null)
            return null;

        for (; ; )
        {
            // 到达顶层
            if (node.transform == null || node.transform.parent == null)
            {
                // The scene root was reached without meeting uiRoot, so the node does not belong
                // to any panel.
                return null;
            }
            // 找到了
            if (instance.uiRoot == node.transform.parent.gameObject)
            {
                return node.transform.name;
            }
            // 网上查找
            node = node.transform.parent.gameObject;
        }
    }

    private void Awake()
    {
        // Order matters: the camera lookup and Init's tables must exist before OpenUIManager
        // initialises, and Start later registers the event handlers.
        InitUICamera();
        Init();
        Singleton<OpenUIManager>.GetInstance().Init();
    }

    void Start()
    {
        // These five registrations match the five removals in Clear; adding a handler here without
        // removing it there leaves it registered after the manager is cleared.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEShowWindow, OnShowWindow);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIAction, OnImpulsePanleAction);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIOpenTargetComplete, OnUITargetCompleteOpen);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEOpenMultiActivityWin, OnOpenMultiActivityWin);

        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEReturnLogin, OnUserReturnLogin);
    }

    /// <summary>
    /// 删除相关的静态存储窗口
    /// </summary>
    /// <param name="winName">删除相关的静态存储</param>
    private void RemoveStaticWin(String winName)
    {
        if (mUIStaticWindows == null)
        {
            return;
        }
        // Removes only the first entry with the name. RemoveWindow calls it after destroying the
        // panel, so the registry stops returning that panel.
        for (int i = 0; i < mUIStaticWindows.Count; i++)
        {
            StaticWindow window = mUIStaticWindows[i];
            if (window == null)
            {
                continue;
            }
            if (window.PanelName != winName)
            {
                continue;
            }
            mUIStaticWindows.RemoveAt(i);
            return;
        }
    }
    /// <summary>
    /// 如果UI文件超过自动卸载时间，则会被自动卸载
    /// </summary>
    public void UninstallWindow(bool force = false)
    {
        // The index only advances when an entry is kept, because a successful RemoveWindow deletes
        // the current entry and shifts the next one into slot i; advancing then would skip it.
        for (int i = 0; i < mUIStaticWindows.Count; )
        {
            StaticWindow window = mUIStaticWindows[i];
            if (window == null || window.PanelBase == null || string.IsNullOrEmpty(window.PanelName) ) // 不应该发生
            {
                ++i;
                continue;
            }

            // Pre-created panels from SetExistWindow are kept, matching RemoveWindow's own refusal
            // for them.
            if (mExistedWindow.Contains(window.PanelName))  //是存在的界面也不删除
            {
                ++i;
                continue;
            }

            if (mForbidAutoRemoveWindows.Contains(window.PanelName))  //禁止销毁的面板
            {
                ++i;
                continue;
            }
            // A panel whose GameObject is active is on screen and is never destroyed here.
            if (window.PanelBase.gameObject.activeSelf) // UI visible
            {
                ++i;
                continue;
            }

            // Unless forced, a panel must be at least half the sweep interval old. With the
            // default 10 s, a panel instantiated at Time.time = 100 is kept until Time.time
            // reaches 105.
            if (!force && (window.PanelBase.InstantiateTime + mUIAutoRepeatrate * 0.5f > Time.time))
            {
                ++i;
                continue;  //不到销毁的最小时间
            }

            bool hr = RemoveWindow(window.PanelName);
            // A successful removal shortened the list, so i already points at the next entry.
            if (hr)
            {
                continue;
            }
            ++i;
        }
    }

    /// <summary>
    /// InvokeRepeating in SetUnloadUIInfo calls this by its string name, so renaming the method
    /// stops the sweep silently.
    /// </summary>
    void OnAutoUninstallWindow()
    {
        
        UninstallWindow(false);
    }

    public void OnMouseUI()
    {
    }

    public void Init()
    {
        // This handler opens the chat player menu; it is registered here during Awake rather than
        // in Start with the others.
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIShowMenuPanel, OnShowChatMenu);
        // Routes NGUI dynamic-string lookups to the client string manager before any panel is
        // created.
        NGUIExTools.getDynString = GalsaTix.StringManagerClient.instance().getDynString;

        // SetUIScripts must run before SetExistWindow, which looks up the script for each
        // pre-created panel in mUIPanelScripts.
        if (iStreaming)
        {
            // Searched by name across all loaded scenes, so it may find a "UI Root" that is not
            // under the GUI object; SetExistWindow falls back to its own child only when this is
            // null.
            uiRoot = GameObject.Find("UI Root");
            if (uiRoot != null)
            {
                uiRootComponent = uiRoot.GetComponent<UIRoot>();
            }
            uiCamera = ObjectCommon.GetChild(uiRoot, "Camera", false);
            SetUIScripts();
            SetAutoRemoveWindows();
            SetForbidAutoRemoveWindows();
            SetTriggerUnLoadResWindows();
            SetExistWindow();
        }
    }

    public void SetSpringMaskWindow(List<PanelInfo> panelInfos)
    {
        // Adds the name of each PanelInfo flagged IsMask. Duplicates are not checked, so calling
        // this twice lists names twice, which is harmless for the Contains checks that read it.
        if (panelInfos == null || panelInfos.Count <= 0)
        {
            return;
        }

        int count = panelInfos.Count;
        for (int idx = 0; idx < count; ++idx)
        {
            if (panelInfos[idx] != null && panelInfos[idx].IsMask)
            {
                mSpringMaskList.Add(panelInfos[idx].Name);
            }
        }
    }

    
    //Mask 设置为 存在状态  展示基于显示状态。
    private void OnSpringMaskWindow(string windowName, bool isShow)
    {
        //显示时，检查窗口关闭的时候没有
        if (isShow && !instance.IsPanelVisible(windowName))
        {
            // A show request is ignored unless the panel is already in mShowActionWindow, so the
            // mask is never raised for a panel that was hidden before this ran.
            return;
        }

        if (mMainMaskPanelObj == null)
        {
            StaticWindow window = GetStaticWindow("main_mask");
            if(window!=null && window.PanelBase != null)
            {
                mMainMaskPanelObj = window.PanelBase.gameObject;
            }
        }

        // mSpringShowList works as a stack of masked panels that are showing, with the most recent
        // last and no duplicates.
        if (isShow)
        {
            if (!mSpringShowList.Contains(windowName))
            {
                mSpringShowList.Add(windowName);
            }
        }
        else
        {
            if (mSpringShowList.Contains(windowName))
            {
                mSpringShowList.Remove(windowName);
            }
        }

        // The mask sits one depth below the topmost masked panel. If that panel's UIPanel depth is
        // 50, main_mask gets depth 49. When the panel has no UIPanel, layer stays 0 and the mask
        // gets -1.
        if (mSpringShowList.Count > 0)
        {
            string str = mSpringShowList[mSpringShowList.Count - 1];

            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            StaticWindow window = GetStaticWindow(str);
            if (window == null || window.PanelBase == null) 
            {
                return;
            }
            GameObject obj = window.PanelBase.gameObject;
            if (obj == null)
            {
                return;
            }

            int layer = 0;
            UIPanel panle = obj.GetComponent<UIPanel>();
            if (panle != null)
            {
                layer = panle.depth;
            }

            if (mMainMaskPanelObj != null)
            {
                ShowWindow("main_mask", true);
                SetUILayer(mMainMaskPanelObj, layer - 1);
            }
            else
            {
                ShowWindow("main_mask", true);
                SetUILayer(mMainMaskPanelObj, layer - 1);
            }
           
        }
        else
        {
            // Once no masked panel remains, the mask is hidden, but only after its object has been
            // resolved.
            if (mMainMaskPanelObj != null)
            {
                ShowWindow("main_mask", false);
            }
        }

        // Whether input counts as over the UI follows the mask's listed visibility, not whether a
        // masked panel exists.
        m_IsOverUI = IsPanelVisible("main_mask");
    }

    /// <summary>
    /// 设置模糊的窗口
    /// </summary>
    /// <param name="windowName"></param>
    /// <param name="isShow"></param>
    private void OnBlurEffectShowWindow(string windowName, bool isShow)
    {
        // Only panels whose PanelInfo sets BlurEffect take part. The list records those showing,
        // and the event says whether the main interface should be visible.
        PanelInfo panelInfo = Singleton<PanelInfoManager>.GetInstance().GetPanelInfo(windowName);
        if (panelInfo == null)
        {
            return;
        }

        if (!panelInfo.BlurEffect)
        {
            return;
        }

        if (isShow)
        {
            if (!mBlurEffectShowList.Contains(windowName))
            {
                mBlurEffectShowList.Add(windowName);
            }
        }
        else
        {
            if (mBlurEffectShowList.Contains(windowName))
            {
                mBlurEffectShowList.Remove(windowName);
            }
        }

        // Runs only while a main camera exists. The GEMainInterfaceChange event is queued first
        // and its parameter is added afterwards, false while any blur panel shows and true once
        // none do.
        if (Camera.main != null)
        {
            ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMainInterfaceChange);
            if (mBlurEffectShowList.Count > 0)
            {             
                if (clientEvent != null)
                {
                    clientEvent.AddParameter(false);
                }
                // While a blurring panel is up, the chat bubble panel is closed through the
                // rollback path.
                instance.CloseWindowToRollback("chat_bubble_panel");
            }
            else
            {
                // In the login state the event has already been queued, but it carries no
                // parameter and neither panel is reshown.
                if (Singleton<GameStateManager>.GetInstance().GetCurrentStateType() == GameStateType.ELogin)
                {
                    return;
                }
                instance.ShowWindow("chat_bubble_panel", true);
                instance.ShowWindow("main_interface_panel", true);
                 if (clientEvent != null)
                {
                    clientEvent.AddParameter(true);
                }
            }
        }
    }

    private void SetExistWindow()
    {
        // Pre-creates these two panels at startup, so they exist before any show request and
        // survive RemoveWindow and UninstallWindow.
        mExistedWindow.Add("load_scene_panel");
        mExistedWindow.Add("main_mask");
         
        Transform trans = this.transform;
        if (trans == null)
        {
            return;
        }
        for (int i = 0; i < mExistedWindow.Count; i++)
        {
            string name = mExistedWindow[i];
            // An instance already under the manager's object is reused; otherwise the prefab is
            // loaded from Resources by the same name.
            GameObject obj = ObjectCommon.GetChild(this.gameObject, name, false);
            if (obj == null)
            {
                GameObject prefab = Resources.Load(name) as GameObject;
                if (prefab == null)
                {
                    continue;
                }

                // The clone is renamed to the prefab name because the registry, the script table
                // and PanelInfo lookups all key on GameObject.name.
                obj = Instantiate(prefab) as GameObject;
                obj.name = name;
                if (uiRoot == null)
                {
                    uiRoot = ObjectCommon.GetChild(this.gameObject, "UI Root", false);
                }
                if (uiRoot == null)
                {
                    // Without a UI root the clone is left unparented, and this iteration ends
                    // before a script is attached or it is registered.
                    continue;
                }
                // Resets local position, scale and rotation so the panel sits at the root's origin
                // with unit scale.
                obj.transform.parent = uiRoot.transform;
                obj.transform.localPosition = Vector3.zero;
                obj.transform.localScale = Vector3.one;
                obj.transform.localEulerAngles = Vector3.zero;
            }

            if (obj != null)
            {
                // Uses the indexer, so every name in mExistedWindow needs an entry in
                // mUIPanelScripts, and SetUIScripts must run first.
                string strScript = mUIPanelScripts[obj.name];
                GameUIPanelBase panel = obj.AddComponent(strScript) as GameUIPanelBase;
                SetStaticWindow(obj.name, panel);
                if (panel != null)
                {
                    panel.InitGameUIPanelBase();// 对脚本运行环境进行初始化
                }
                // Deactivated after initialisation, so the panel exists but stays hidden until
                // ShowWindow activates it.
                obj.SetActive(false);
            }
        }
    }


    private int SetUIScripts()
    {
        // Each key is a panel prefab name and each value the component type added to it. A panel
        // whose prefab has no ReflectionScript and no entry here cannot be instantiated by
        // InstantiateWindow. A repeated key, such as activity_panel, simply overwrites its earlier
        // value.
        mUIPanelScripts["activity_map_panel"] = "CUIAreaMapPanel";
        mUIPanelScripts["main_interface_panel"] = "CUIMainWindowPanel";
        mUIPanelScripts["main_mask"] = "CUIMainMask";
        mUIPanelScripts["rank_panel"] = "UIRankPanelDev";
        mUIPanelScripts["help_panel"] = "CHelpPanel";
        mUIPanelScripts["head_name_panel"] = "CUIHeadBarPanel";
        mUIPanelScripts["head_panel"] = "CUIHeadPanel";
        mUIPanelScripts["menu_panel"] = "CUIMenuPanel";
        mUIPanelScripts["radar_panel"] = "CUINewOverAllRadar";
        mUIPanelScripts["scenes_panel"] = "CUISceneNamePanel";
        mUIPanelScripts["loading_panel"] = "CUILoading";
        mUIPanelScripts["char_create_panel"] = "CCreatePlayer";
        mUIPanelScripts["login_panel"] = "CUILogin";
        mUIPanelScripts["char_select_panel"] = "CSelectPlayer";
        mUIPanelScripts["quest_tracking_panel"] = "CQuestTrackingPanel";
        mUIPanelScripts["battle_interface_panel"] = "CBattleInterfacePanel";
        mUIPanelScripts["hp_low_prompt_panel"] = "HpLowPromptPanel";
        mUIPanelScripts["load_scene_panel"] = "UILoadSceneEx";
        mUIPanelScripts["bulletin_board_panel"] = "MsgPanel";
        mUIPanelScripts["gm_information_panel"] = "CAnnounceNoticePanelEx";
        mUIPanelScripts["option_panel"] = "COptionPanel";
        mUIPanelScripts["equip_background_panel"] = "CEquipBackgroundPanel";
        mUIPanelScripts["equip_upgrade_panel"] = "CEquipUpgradeExPanel";
        mUIPanelScripts["equip_produce_panel"] = "CEquipProducePanel";
        mUIPanelScripts["equip_identify_panel"] = "CEquipIdentifyPanel";
        mUIPanelScripts["equip_baptize_panel"] = "CEquipBaptizePanel";
        mUIPanelScripts["equip_resolve_panel"] = "CEquipResolvePanel";
        mUIPanelScripts["equip_inherit_panel"] = "CEquipInheritPanel";
        mUIPanelScripts["equip_repair_panel"] = "CEquipFixPanel";
        mUIPanelScripts["equip_upgrade_tip_panel"] = "CEquipUpgradeTipsPanel";
        mUIPanelScripts["package_panel"] = "CPackagePanel";
        mUIPanelScripts["property_background_panel"] = "CPropertyBackgroundPanel";
        mUIPanelScripts["property_attribute_panel"] = "CPropertyAttributePanel";
        mUIPanelScripts["property_property_panel"] = "CPropertyPropertyPanel";
        mUIPanelScripts["property_title_panel"] = "CPropertyTitlePanel";
        mUIPanelScripts["property_skill_panel"] = "CPropertySkillPanel";
        mUIPanelScripts["property_fashion_panel"] = "CPropertyFashionPanel";
        mUIPanelScripts["property_talent_panel"] = "CPropertyTalentPanel";
        mUIPanelScripts["common_tips_panel"] = "CCommonTipsPanel";
        mUIPanelScripts["skill_select_panel"] = "CSkillSelectPanel";
        mUIPanelScripts["guild_background_panel"] = "CGuildBackgroundlPanel";
        mUIPanelScripts["guild_control_panel"] = "CGuildControlPanel";
        mUIPanelScripts["guild_detail_panel"] = "CGuildDetailPanel";
        mUIPanelScripts["guild_establish_panel"] = "CGuildEstablishPanel";
        mUIPanelScripts["guild_general_panel"] = "CGuildGeneralPanel";
        mUIPanelScripts["guild_join_panel"] = "CGuildJoinPanel";
        mUIPanelScripts["guild_journal_panel"] = "CGuildJournalPanel";
        mUIPanelScripts["guild_levelup_panel"] = "CGuildLevelupPanel";
        mUIPanelScripts["guild_member_apply_panel"] = "CGuildMemberApplyPanel";
        mUIPanelScripts["guild_members_control_panel"] = "CGuildMembersControlPanel";
        mUIPanelScripts["guild_members_panel"] = "CGuildMembersPanel";
        mUIPanelScripts["guild_president_change_panel"] = "CGuildPresidentChangePanel";
        mUIPanelScripts["guild_rank_panel"] = "CGuildRankPanel";
        mUIPanelScripts["guild_recruit_members_panel"] = "CGuildRecruitMembersPanel";
        mUIPanelScripts["guild_search_panel"] = "CGuildSearchPanel";
        mUIPanelScripts["guild_setup_panel"] = "CGuildSetUpPanel";
        mUIPanelScripts["guild_donation_panel"] = "CGuildDonationPanel";
        mUIPanelScripts["guild_members_tips_panel"] = "CGuildMemberstipsPanel";
        mUIPanelScripts["player_menu_panel"] = "CPlayerMenuPanel";
        mUIPanelScripts["guild_pay_panel"] = "CGuildPayPanel";
        mUIPanelScripts["guild_building_panel"] = "CGuildBuildingPanel";
        mUIPanelScripts["guild_building_levelup_panel"] = "CGuildBuildingLevelupPanelEx";
        mUIPanelScripts["guild_skill_study_panel"] = "CGuildSkillStudyPanel";
        mUIPanelScripts["guild_skill_research_panel"] = "CGuildSkillResearchPanel";
        mUIPanelScripts["guild_supplication_panel"] = "CGuildSupplicationPanel";
        mUIPanelScripts["guild_chateau_panel"] = "CGuildChateauPanel";
        mUIPanelScripts["guild_drink_panel"] = "CGuildDrinkPanel";
        mUIPanelScripts["bidding_time_panel"] = "CGuildBiddingPanel";
        mUIPanelScripts["bidding_panel"] = "CGuildBidTipPanel";
        mUIPanelScripts["guild_active_open_panel"] = "CGuildActiveOpenPanel";
        mUIPanelScripts["guild_activity_panel"] = "CGuildActivityPanel";
        mUIPanelScripts["melee_battle_panel"] = "CMeleeBattlePanel";
        mUIPanelScripts["bangpai_summary_panel"] = "CXianFuSummaryPanel";
        mUIPanelScripts["guild_setting_panel"] = "CGuildSettingPanel";
        mUIPanelScripts["guild_other_panel"] = "CGuildOtherPanel";
        mUIPanelScripts["input_panel"] = "CCommonInputPanel";
        mUIPanelScripts["PHD_HeadInfo"] = "UIHeadInfoPanelEx";

        mUIPanelScripts["mallbuy_panel"] = "SuperBuyPanel";
        mUIPanelScripts["mallsell_panel"] = "CMallSellPanel";

        mUIPanelScripts["team_panel"] = "CUITeamPanel";
        mUIPanelScripts["target_active_panel"] = "CTargetActivePanel";
        mUIPanelScripts["PME_Menu"] = "CTeamMenuPanel";
        mUIPanelScripts["team_detail_panel"] = "CUITeamPlayerMenu";
        mUIPanelScripts["resurrection_panel"] = "UIRespawn";
        mUIPanelScripts["pet_tips_ex_panel"] = "PetTipsExPanel";
        mUIPanelScripts["equip_suggestion_panel"] = "UIEquipSuggestionPanel";
        mUIPanelScripts["rocker_panel"] = "CUIJoyStickPanel";
        mUIPanelScripts["equip_message_panel"] = "UIDropInfoPanel";
        mUIPanelScripts["expression_panel"] = "UIExpressionPanel";
        mUIPanelScripts["clock_panel"] = "UIClock";
        mUIPanelScripts["function_menu_panel"] = "UIPlayerMenu";
        mUIPanelScripts["material_guide2_panel"] = "UIMaterialGuidePanel2";
        mUIPanelScripts["pata_message_panel"] = "UISkyFightPanel";
        mUIPanelScripts["fashion_panel"] = "UIFashionPanel";
        mUIPanelScripts["fashionhide_panel"] = "UIFashShow";
        mUIPanelScripts["pet_select_panel"] = "UIPetSelectPanel";
        mUIPanelScripts["war_summary_panel"] = "UIBattleCalculatePanel";
        mUIPanelScripts["battle_dungeon_panel"] = "UIBattleDungeonPanel";
        mUIPanelScripts["battle_push_panel"] = "UIBattlePushPanel";
        mUIPanelScripts["pata_panel"] = "CClimbTowerPanel";
        mUIPanelScripts["patasweep_panel"] = "ShilianRushPanel";
        mUIPanelScripts["tooltips_panel"] = "GameUITooltip";
        mUIPanelScripts["input_num_panel"] = "ConsignNBInputPanel";
        mUIPanelScripts["task_panel"] = "UIQuestPanel";
        mUIPanelScripts["chat_panel"] = "UIChatPanel2";
        mUIPanelScripts["task_talk_panel"] = "UINPCPanel";
        mUIPanelScripts["recharge_panel"] = "UIChargePanel";
        mUIPanelScripts["top_up_panel"] = "CUIPayAwardPanel2";
        mUIPanelScripts["fuben_statistics_panel"] = "DungeonStatPanel";
        mUIPanelScripts["chat_bubble_panel"] = "BubbleSpeakPanel";
        mUIPanelScripts["item_sell_panel"] = "UIItemSelect";
        mUIPanelScripts["jewel_panel"] = "CJewelPanel";
        mUIPanelScripts["quick_compose_panel"] = "CGemQuickComposesPanel";
        mUIPanelScripts["num_panel"] = "CNumPanel";
        mUIPanelScripts["speedy_buy_panel"] = "CSpeedyBuyPanel";
        mUIPanelScripts["compose_panel"] = "ComposePanel";
        mUIPanelScripts["chanel_panel"] = "UIChangeBranch";
        mUIPanelScripts["yuyin_send_panel"] = "CRecordPanel";
        mUIPanelScripts["photograph_panel"] = "PhotographPanel";
        mUIPanelScripts["special_effects_panel"] = "UIFxPanel";
        mUIPanelScripts["rank_award_panel"] = "UIRankAwardPanel";
        mUIPanelScripts["gifts_show_panel"] = "ItemShowPanel";
        mUIPanelScripts["hud_promopt"] = "CUIStateTipPanel";
        mUIPanelScripts["pat_awardtips"] = "UIRewardTips";
        mUIPanelScripts["tips_panel"] = "UIToolTipEx";
        mUIPanelScripts["goldbag_panel"] = "CGoldenBag";
        mUIPanelScripts["rename_panel"] = "ChangeName";
        mUIPanelScripts["others_account_panel"] = "CUIAccountSelect";
        mUIPanelScripts["fabao_panel"] = "CFabao";
        mUIPanelScripts["choose_material_panel"] = "CChooseMaterial";
        mUIPanelScripts["change_talent_panel"] = "CChangeTalent";
        mUIPanelScripts["fabao_collect_panel"] = "CFabaoCollect";
        mUIPanelScripts["fabao_upgrade_panel"] = "CFabaoGrade";
        mUIPanelScripts["region_map_panel"] = "CExRegionMap";
        mUIPanelScripts["battle_info_panel"] = "CBattleInfo";
        mUIPanelScripts["wipe_panel1"] = "CWipe";
        mUIPanelScripts["star_award_panel"] = "CStarAward";
        mUIPanelScripts["battle_summary_panel"] = "CBattleSummaryPanel";
        mUIPanelScripts["region_maplist_panel"] = "CRegionMapList";
        mUIPanelScripts["fuben_panel"] = "CFubenPanel";
        mUIPanelScripts["arena_panel"] = "CArenaPanel";
        mUIPanelScripts["arena_summary_panel1"] = "CArenaSummaryPanel";
        mUIPanelScripts["player_pk_panel"] = "UIPlayerPKResultPanel";
        mUIPanelScripts["story_panel"] = "CStoryPanel";
        mUIPanelScripts["story_loading_panel"] = "CStoryLoadingPanel";
        mUIPanelScripts["mount_illusion_panel"] = "CMountIllusionPanel";
        mUIPanelScripts["mount_runes_panel"] = "CMountRunesPanel";
        mUIPanelScripts["mount_panel"] = "CMountBasePanel";
        mUIPanelScripts["mount_attribute_panel"] = "CMountAttributePanel";
        mUIPanelScripts["feijian_fuwen_level_panel"] = "CMountRunesUpgradePanel";
        mUIPanelScripts["pet_background_panel"] = "CPetBackgroundPanel";
        mUIPanelScripts["pet_back_panel"] = "CPetBackPanel";
        mUIPanelScripts["pet_grow_panel"] = "CPetGrowPanel";
        mUIPanelScripts["pet_level_panel"] = "CPetLevelPanel";
        mUIPanelScripts["pet_attribute_panel"] = "CPetAttributePanel";
        mUIPanelScripts["pet_train_panel"] = "CPetTrainPanel";
        mUIPanelScripts["pet_skill_panel"] = "CPetSkillPanel";
        mUIPanelScripts["pet_object_panel"] = "CPetObjectPanel";
        mUIPanelScripts["pet_free_tip_panel"] = "CPetFreeTipPanel";
        mUIPanelScripts["pet_rename_panel"] = "CPetRenamePanel";
        mUIPanelScripts["pet_book_panel"] = "CPetBookPanel";
        mUIPanelScripts["pet_select_trans_panel"] = "CPetSelectTransPanel";
        mUIPanelScripts["pet_life_panel"] = "CPetLifePanel";
        mUIPanelScripts["pet_get_skill_panel"] = "CPetSkillLearnPanel";
        mUIPanelScripts["pet_pick_skill_panel"] = "CPetSkillPickPanel";
        mUIPanelScripts["skill_tips_panel"] = "CSkillTipsPanel";
        mUIPanelScripts["muti_dungeon_panel"] = "CEquipDungeonPanel";
        mUIPanelScripts["mall_panel"] = "CMallPanel";
        mUIPanelScripts["store_panel"] = "CStorePanel";
        mUIPanelScripts["buy_panel"] = "CStoreBuyPanel";
        mUIPanelScripts["talk_panel"] = "CTalkPanel";
        mUIPanelScripts["activity_panel"] = "CDailyActivityPanel";
        mUIPanelScripts["activity_tips_panel"] = "CActivityTipPanel";
        mUIPanelScripts["activity_multips_panel"] = "CActivityMulTipPanel";
        mUIPanelScripts["team_join_panel"] = "CTeamJoinPanel";
        mUIPanelScripts["team_invite_panel"] = "CTeamInvitePanel";
        mUIPanelScripts["team_apply_panel"] = "CTeamApplyPanel";
        mUIPanelScripts["team_match_panel"] = "CTeamMatchPanel";
        mUIPanelScripts["collect_panel"] = "CCollectPanel";
        mUIPanelScripts["use_item_panel"] = "CUseItemPanel";
        mUIPanelScripts["award_tips_panel"] = "CAwardTipsPanel";
        mUIPanelScripts["friends_panel"] = "CFriendPanel";
        mUIPanelScripts["friend_tips_panel"] = "CFriendTips";
        mUIPanelScripts["message_box_panel"] = "UIMessageBoxPanel";
        mUIPanelScripts["mail_panel"] = "CMailPanel";
        mUIPanelScripts["new_guide_panel"] = "CNewGuidePanel";
        mUIPanelScripts["guide_focus_panel"] = "CFocusPanel";
        mUIPanelScripts["guide_new_func_panel"] = "CNewFuncGuidePanel";
        mUIPanelScripts["guide_npc_panel"] = "CNpcGuidePanel";
        mUIPanelScripts["arena_tips_panel"] = "CArenaTipPanel";
        mUIPanelScripts["guidance_note_panel"] = "CGuidanceNotePanel";
        mUIPanelScripts["luandou_summary_panel"] = "CMeleeSummaryPanel";
        mUIPanelScripts["strengthen_panel"] = "BattleScoreUpPanel";
        mUIPanelScripts["boss_summary_panel"] = "CBossSummaryPanel";
        mUIPanelScripts["welfare_panel"] = "CWelfarePanel";
        mUIPanelScripts["vipaffirm_panel"] = "CVipAffirmPanel";
        mUIPanelScripts["key_input_panel"] = "CCDKeyPanel";
        mUIPanelScripts["sever_queue_panel"] = "CServerQuenePanel";
        mUIPanelScripts["tili_buy_panel"] = "CGoodsBuyPanel";
        mUIPanelScripts["7day_activity_panel"] = "CActivity7DaysPanel";
        mUIPanelScripts["team_control_panel"] = "CTeamCtrlPanel";
        mUIPanelScripts["portrait_menu"] = "CUIPortraitMenu";
        mUIPanelScripts["off_exp_panel"] = "COffExpPanel";
        mUIPanelScripts["multiplayer_panel"] = "CMultipPlayerActivityPanel";
        mUIPanelScripts["jewel_select_trans_panel"] = "CJewelSelectPanel";
        mUIPanelScripts["jewel_select_panel"] = "CUIJewelItemSelectPanel";
        mUIPanelScripts["item_select_panel"] = "CItemSelectPanel";
        mUIPanelScripts["player_background_panel"] = "CPlayerBgPanel";
        mUIPanelScripts["player_attribute_panel"] = "CPlayerAttPanel";
        mUIPanelScripts["player_pet_panel"] = "CPlayerPetPanel";
        mUIPanelScripts["player_jewel_panel"] = "CPlayerJewelPanel";
        mUIPanelScripts["horn_information_panel"] = "HornInformationPanel";
        mUIPanelScripts["loudspeaker_panel"] = "LoudSpeakerPanel";
        mUIPanelScripts["activity_panel"] = "CDailyActivityPanel";
        mUIPanelScripts["service_bulletins_panel"] = "CAnnouncementPanel";
        mUIPanelScripts["affirm_panel"] = "CAffirmPanel";
        mUIPanelScripts["user_agreement_panel"] = "CUserAgreePanel";
        mUIPanelScripts["xiuxian_panel"] = "CXiuxianPanel";
        mUIPanelScripts["target_tip_panel"] = "CTargetTipPanel";
        mUIPanelScripts["gift_select_panel"] = "CGiftSelectPanel";
        mUIPanelScripts["worldlv_panel"] = "WorldLevelPanel";
        mUIPanelScripts["combathits_panel"] = "KillPlayerPromptPanel";

        mUIPanelScripts["redpack_affirm_panel"] = "CRedPackAffirmPanel";
        mUIPanelScripts["redpack_record_panel"] = "CRedPackRecordPanel";
        mUIPanelScripts["shake_red_pack_panel"] = "CShakeRedPackPanel";
        mUIPanelScripts["rune_tips_panel"] = "RuneTipsExPanel";

        mUIPanelScripts["gm_panel"] = "CGmPanel";

        return 0;
    }

    private int SetAutoRemoveWindows()
    {
        // Names are appended with List.Add, so a repeated name such as service_bulletins_panel
        // appears twice; Contains checks are unaffected.
        mAutoRemoveWindows.Add("jewel_select_trans_panel");
        mAutoRemoveWindows.Add("multiplayer_panel");
        mAutoRemoveWindows.Add("item_sell_panel");
        mAutoRemoveWindows.Add("jewel_panel");
        mAutoRemoveWindows.Add("quick_compose_panel");
        mAutoRemoveWindows.Add("service_bulletins_panel");
        mAutoRemoveWindows.Add("equip_background_panel");
        mAutoRemoveWindows.Add("equip_upgrade_panel");
        mAutoRemoveWindows.Add("equip_produce_panel");
        mAutoRemoveWindows.Add("equip_identify_panel");
        mAutoRemoveWindows.Add("equip_baptize_panel");
        mAutoRemoveWindows.Add("equip_resolve_panel");
        mAutoRemoveWindows.Add("equip_inherit_panel");
        mAutoRemoveWindows.Add("equip_repair_panel");
        mAutoRemoveWindows.Add("equip_upgrade_tip_panel");
        mAutoRemoveWindows.Add("property_background_panel");
        mAutoRemoveWindows.Add("property_attribute_panel");
        mAutoRemoveWindows.Add("property_property_panel");
        mAutoRemoveWindows.Add("property_title_panel");
        mAutoRemoveWindows.Add("property_skill_panel");
        mAutoRemoveWindows.Add("property_fashion_panel");
        mAutoRemoveWindows.Add("property_talent_panel");
        mAutoRemoveWindows.Add("skill_select_panel");
        mAutoRemoveWindows.Add("package_panel");
        mAutoRemoveWindows.Add("common_tips_panel");
        mAutoRemoveWindows.Add("guild_background_panel");
        mAutoRemoveWindows.Add("guild_control_panel");
        mAutoRemoveWindows.Add("guild_detail_panel");
        mAutoRemoveWindows.Add("guild_establish_panel");
        mAutoRemoveWindows.Add("guild_general_panel");
        mAutoRemoveWindows.Add("guild_join_panel");
        mAutoRemoveWindows.Add("guild_journal_panel");
        mAutoRemoveWindows.Add("guild_levelup_panel");
        mAutoRemoveWindows.Add("guild_member_apply_panel");
        mAutoRemoveWindows.Add("guild_members_control_panel");
        mAutoRemoveWindows.Add("guild_members_panel");
        mAutoRemoveWindows.Add("guild_president_change_panel");
        mAutoRemoveWindows.Add("guild_rank_panel");
        mAutoRemoveWindows.Add("guild_recruit_members_panel");
        mAutoRemoveWindows.Add("guild_search_panel");
        mAutoRemoveWindows.Add("guild_setup_panel");
        mAutoRemoveWindows.Add("guild_donation_panel");
        mAutoRemoveWindows.Add("guild_members_tips_panel");
        mAutoRemoveWindows.Add("player_menu_panel");
        mAutoRemoveWindows.Add("guild_pay_panel");
        mAutoRemoveWindows.Add("guild_building_panel");
        mAutoRemoveWindows.Add("guild_building_levelup_panel");
        mAutoRemoveWindows.Add("guild_skill_study_panel");
        mAutoRemoveWindows.Add("guild_skill_research_panel");
        mAutoRemoveWindows.Add("guild_supplication_panel");
        mAutoRemoveWindows.Add("guild_chateau_panel");
        mAutoRemoveWindows.Add("guild_drink_panel");
        mAutoRemoveWindows.Add("bidding_time_panel");
        mAutoRemoveWindows.Add("bidding_panel");
        mAutoRemoveWindows.Add("guild_active_open_panel");
        mAutoRemoveWindows.Add("guild_activity_panel");
        mAutoRemoveWindows.Add("melee_battle_panel");
        mAutoRemoveWindows.Add("bangpai_summary_panel");
        mAutoRemoveWindows.Add("guild_setting_panel");
        mAutoRemoveWindows.Add("guild_other_panel");
        mAutoRemoveWindows.Add("input_panel");
        mAutoRemoveWindows.Add("task_panel");
        mAutoRemoveWindows.Add("service_bulletins_panel");
        mAutoRemoveWindows.Add("clock_panel");
        mAutoRemoveWindows.Add("fuben_statistics_panel");
        mAutoRemoveWindows.Add("task_talk_panel");
        mAutoRemoveWindows.Add("function_menu_panel");
        mAutoRemoveWindows.Add("battle_dungeon_panel");
        mAutoRemoveWindows.Add("recharge_panel");
        mAutoRemoveWindows.Add("top_up_panel");
        mAutoRemoveWindows.Add("chanel_panel");
        mAutoRemoveWindows.Add("pata_message_panel");
        mAutoRemoveWindows.Add("xiuxian_panel");
        mAutoRemoveWindows.Add("rank_award_panel");
        mAutoRemoveWindows.Add("fashion_panel");
        mAutoRemoveWindows.Add("fashionhide_panel");
        mAutoRemoveWindows.Add("activity_panel");
        mAutoRemoveWindows.Add("rank_panel");
        mAutoRemoveWindows.Add("patasweep_panel");
        mAutoRemoveWindows.Add("equip_suggestion_panel");
        mAutoRemoveWindows.Add("activity_map_panel");
        mAutoRemoveWindows.Add("material_guide2_panel");
        mAutoRemoveWindows.Add("pet_tips_ex_panel");
        mAutoRemoveWindows.Add("resurrection_panel");
        mAutoRemoveWindows.Add("pat_awardtips");
        mAutoRemoveWindows.Add("war_summary_panel");
        mAutoRemoveWindows.Add("fabao_panel");
        mAutoRemoveWindows.Add("choose_material_panel");
        mAutoRemoveWindows.Add("change_talent_panel");
        mAutoRemoveWindows.Add("region_map_panel");
        mAutoRemoveWindows.Add("battle_info_panel");
        mAutoRemoveWindows.Add("wipe_panel1");
        mAutoRemoveWindows.Add("star_award_panel");
        mAutoRemoveWindows.Add("battle_summary_panel");
        mAutoRemoveWindows.Add("region_maplist_panel");
        mAutoRemoveWindows.Add("arena_panel");
        mAutoRemoveWindows.Add("arena_summary_panel1");
        mAutoRemoveWindows.Add("fuben_panel");
        mAutoRemoveWindows.Add("mount_panel");
        mAutoRemoveWindows.Add("feijian_fuwen_level_panel");
        mAutoRemoveWindows.Add("pet_background_panel");
        mAutoRemoveWindows.Add("pet_back_panel");
        mAutoRemoveWindows.Add("pet_grow_panel");
        mAutoRemoveWindows.Add("pet_level_panel");
        mAutoRemoveWindows.Add("pet_attribute_panel");
        mAutoRemoveWindows.Add("pet_train_panel");
        mAutoRemoveWindows.Add("pet_skill_panel");
        mAutoRemoveWindows.Add("pet_object_panel");
        mAutoRemoveWindows.Add("pet_free_tip_panel");
        mAutoRemoveWindows.Add("pet_rename_panel");
        mAutoRemoveWindows.Add("pet_select_trans_panel");
        mAutoRemoveWindows.Add("pet_book_panel");
        mAutoRemoveWindows.Add("pet_life_panel");
        mAutoRemoveWindows.Add("pet_get_skill_panel");
        mAutoRemoveWindows.Add("pet_pick_skill_panel");
        mAutoRemoveWindows.Add("muti_dungeon_panel");
        mAutoRemoveWindows.Add("mall_panel");
        mAutoRemoveWindows.Add("store_panel");
        mAutoRemoveWindows.Add("buy_panel");
        mAutoRemoveWindows.Add("activity_tips_panel");
        mAutoRemoveWindows.Add("team_join_panel");
        mAutoRemoveWindows.Add("team_invite_panel");
        mAutoRemoveWindows.Add("team_apply_panel");
        mAutoRemoveWindows.Add("team_match_panel");
        mAutoRemoveWindows.Add("collect_panel");
        mAutoRemoveWindows.Add("use_item_panel");
        mAutoRemoveWindows.Add("award_tips_panel");
        mAutoRemoveWindows.Add("friends_panel");
        mAutoRemoveWindows.Add("mail_panel");
        mAutoRemoveWindows.Add("friend_tips_panel");
        mAutoRemoveWindows.Add("fabao_collect_panel");
        mAutoRemoveWindows.Add("fabao_upgrade_panel");
        mAutoRemoveWindows.Add("guidance_note_panel");
        mAutoRemoveWindows.Add("guide_focus_panel");
        mAutoRemoveWindows.Add("guide_new_func_panel");
        mAutoRemoveWindows.Add("guide_npc_panel");
        mAutoRemoveWindows.Add("arena_tips_panel");
        mAutoRemoveWindows.Add("luandou_summary_panel");
        mAutoRemoveWindows.Add("strengthen_panel");
        mAutoRemoveWindows.Add("boss_summary_panel");
        mAutoRemoveWindows.Add("welfare_panel");
        mAutoRemoveWindows.Add("key_input_panel");
        mAutoRemoveWindows.Add("tili_buy_panel");
        mAutoRemoveWindows.Add("team_control_panel");
        mAutoRemoveWindows.Add("7day_activity_panel");
        mAutoRemoveWindows.Add("sever_queue_panel");
        mAutoRemoveWindows.Add("off_exp_panel");
        mAutoRemoveWindows.Add("story_panel");
        mAutoRemoveWindows.Add("player_background_panel");
        mAutoRemoveWindows.Add("player_attribute_panel");
        mAutoRemoveWindows.Add("player_pet_panel");
        mAutoRemoveWindows.Add("player_jewel_panel");
        mAutoRemoveWindows.Add("option_panel");
        mAutoRemoveWindows.Add("worldlv_panel");
        mAutoRemoveWindows.Add("help_panel");
        mAutoRemoveWindows.Add("tooltips_panel");
        mAutoRemoveWindows.Add("gift_select_panel");
        mAutoRemoveWindows.Add("new_guide_panel");
        mAutoRemoveWindows.Add("redpack_affirm_panel");
        mAutoRemoveWindows.Add("redpack_record_panel");
        mAutoRemoveWindows.Add("shake_red_pack_panel");
        mAutoRemoveWindows.Add("affirm_panel");
        mAutoRemoveWindows.Add("target_tip_panel");
        return 0;
    }

    private int SetForbidAutoRemoveWindows()
    {
        // These are the panels the timed sweep in UninstallWindow must never destroy, such as
        // loading screens, the main HUD and the mask.
        mForbidAutoRemoveWindows.Add("load_scene_panel");
        mForbidAutoRemoveWindows.Add("loading_panel");
        mForbidAutoRemoveWindows.Add("login_panel");
        mForbidAutoRemoveWindows.Add("main_interface_panel");
        mForbidAutoRemoveWindows.Add("main_mask");
        mForbidAutoRemoveWindows.Add("hud_promopt");
        mForbidAutoRemoveWindows.Add("special_effects_panel");
        mForbidAutoRemoveWindows.Add("chat_bubble_panel");
        mForbidAutoRemoveWindows.Add("battle_interface_panel");
        mForbidAutoRemoveWindows.Add("story_loading_panel");
        mForbidAutoRemoveWindows.Add("talk_panel");
        mForbidAutoRemoveWindows.Add("bulletin_board_panel");
        mForbidAutoRemoveWindows.Add("menu_panel");
        mForbidAutoRemoveWindows.Add("head_panel");
        mForbidAutoRemoveWindows.Add("quest_tracking_panel");
        mForbidAutoRemoveWindows.Add("radar_panel");
        mForbidAutoRemoveWindows.Add("rocker_panel");
        mForbidAutoRemoveWindows.Add("head_name_panel");
        mForbidAutoRemoveWindows.Add("combathits_panel");
        return 0;
    }

    private void SetTriggerUnLoadResWindows()
    {
        // Opening any of these through DownloadWindow first asks UIResourceManager to unload UI
        // resources and collect garbage.
        mTriggerUnLoadResWindows.Add("chat_panel");
        mTriggerUnLoadResWindows.Add("rank_panel");
        mTriggerUnLoadResWindows.Add("task_panel");
        mTriggerUnLoadResWindows.Add("xiuxian_panel");
        mTriggerUnLoadResWindows.Add("package_panel");
        mTriggerUnLoadResWindows.Add("equip_background_panel");
        mTriggerUnLoadResWindows.Add("property_background_panel");
    }

    private void InitUICamera()
    {
        // Both references are reset first, so a failed lookup leaves them null and GetCurrentTouch
        // returns null.
        mCurrentCamera = null;
        mUICamera = null;

        GameObject go = GameObject.Find("/" + UIRootName + "/Camera");
        if (null != go)
        {
            mUICamera = go.GetComponent<UICamera>();
        }
        // 首先从UICamera中找Camera，因为NGUI的所有操作（点击/拖动等）都会依赖于UICamera，不找UIRoot中的Camera
        if (mUICamera != null)
        {
            // The camera comes from the UICamera component because NGUI's clicks and drags go
            // through it.
            mCurrentCamera = mUICamera.cachedCamera;
        }
    }

    // 返回面板是否可见(注意面板不可见，但是正在显示中的列表可能会返回true)
    public bool IsPanelVisible(string panelName)
    {
        // Matches names in mShowActionWindow, not the GameObject's active state, so a panel
        // requested but still downloading already counts as visible.
        for (int i = 0; i < mShowActionWindow.Count; i++)
        {
            if (mShowActionWindow[i] == panelName)
            {
                return true;
            }
        }
        return false;
    }

    public void ResetUICamera()
    {
        if (uiCamera == null)
        {
            return;
        }
        // Removes any AudioListener and AudioSource on the UI camera so the camera stays silent.
        AudioListener tmpAudioListener = uiCamera.GetComponent<AudioListener>();
        if (tmpAudioListener != null)
        {
            Destroy(tmpAudioListener);
        }
        AudioSource tmpAudioSource = uiCamera.GetComponent<AudioSource>();
        if (tmpAudioSource != null)
        {
            Destroy(tmpAudioSource);
        }
    }

    public GameUIPanelBase GetWindow(string name)
    {
        // Returns null for an unregistered name; after RemoveWindow or Clear a panel that was
        // shown before is no longer found.
        if( string.IsNullOrEmpty(name))
        {
            return null;
        }

        StaticWindow window = GetStaticWindow(name);

        if (window == null)
        {
            return null;
        }
        return window.PanelBase;
    }

    public T GetWindow<T>(String name) where T : class
    {
        GameUIPanelBase panel = GetWindow(name);
        if (panel == null)
        {
            return null;
        }
        // The as-cast yields null when the panel is not a T, so callers cannot tell a missing
        // panel from one of another type.
        return panel as T;
    }

    //通过ui节点全名得到node,如果有任何一个节点没打开返回空
    public GameObject GetUINodeByName(string windowName, string nodeFullName)
    {
        // nodeFullName is a path below the panel root, such as "Window/Button"; null comes back
        // when the panel is not registered or the path does not resolve.
        GameUIPanelBase panelBase = instance.GetWindow(windowName);
        if (panelBase != null)
        {
            GameObject node = ObjectCommon.GetChild(panelBase.gameObject, nodeFullName, false);
            if (node != null)
                return node;
        }

        return null;
    }

    //获取当前鼠标(或者手指)位置点击的GameObject
    public GameObject GetCurrentTouch()
    {
        // Repeats NGUI's own hit test by hand: it raycasts from the last touch position through
        // the UI camera and returns the first collider's object.
        if (mCurrentCamera == null || mUICamera == null)
            return null;

        RaycastHit hit;
        hit = new RaycastHit();

        Vector3 pos = UICamera.lastTouchPosition;

        // Touches that fall outside the camera's viewport rectangle (0 to 1 on both axes) are
        // treated as hitting nothing.
        Vector3 vp = mCurrentCamera.ScreenToViewportPoint(pos);

        if (vp.x < 0f || vp.x > 1f || vp.y < 0f || vp.y > 1f)
            return null;

        Ray ray = mCurrentCamera.ScreenPointToRay(pos);

        // Only layers that the camera renders and the UICamera accepts events from are hit.
        int mask = mCurrentCamera.cullingMask & (int)mUICamera.eventReceiverMask;

        // A positive rangeDistance from the UICamera wins; otherwise the ray spans the full clip
        // range, for example 1000 - 0.3 = 999.7.
        float dist = mUICamera.rangeDistance > 0f ?
            mUICamera.rangeDistance : mCurrentCamera.farClipPlane - mCurrentCamera.nearClipPlane;

        if (Physics.Raycast(ray, out hit, dist, mask))
        {
            return hit.collider.gameObject;
        }
        return null;
    }

    //判断hideObj(一般都是UIpanel)是否该隐藏(当点击hideObj以外的区域就隐藏hideObj)
    public void HideDefocusGameObject(GameObject hideObj)
    {
        if (hideObj == null)
            return;

        // Acts only while a touch is down; mouse clicks without touches never hide anything. A
        // touch on nothing, or on an object outside hideObj, deactivates hideObj directly.
        if (Input.touchCount > 0)        //手机按下
        {
            GameObject cur = GetCurrentTouch();
            if (cur == null)
            {
                hideObj.SetActive(false);
            }
            else
            {
                if (!cur.transform.IsChildOf(hideObj.transform))
                {
                    hideObj.SetActive(false);
                }                    
            }
        }
    }

    //隐藏所有打开的panel
    public void HideAllPanel()
    {
        // Works on an array copy because ShowWindow(name, false) removes names from
        // mShowActionWindow during the loop.
        string[] keys = mShowActionWindow.ToArray();

        for (int i = 0; i < keys.Length; ++i)
        {
            if (string.IsNullOrEmpty(keys[i]))
                continue;

            if (IsPanelVisible(keys[i]))
            {
                ShowWindow(keys[i], false);
            }
        }
    }

    public void HideAllActivePanel(bool force = false)
    {
        // Unless forced, the named panels stay open, such as loading screens, summaries, the talk
        // panel and login. The rollback group is cleared afterwards, so panels hidden here are not
        // reopened by ShowRollbackWindows.
        string[] keys = mShowActionWindow.ToArray();

        for (int i = 0; i < keys.Length; ++i)
        {
            // 本来可以嵌套反而更难懂
            if (!force &&
                ("bulletin_board_panel" == keys[i] ||
                "gm_information_panel" == keys[i] ||
                "equip_suggestion_panel" == keys[i] ||
                "battle_summary_panel" == keys[i] ||
                "load_scene_panel" == keys[i] ||
                "strengthen_panel" == keys[i] ||
                "war_summary_panel" == keys[i] ||
                "affirm_panel" == keys[i]||
                "talk_panel" == keys[i] ||
                "head_name_panel" == keys[i] ||
                "story_panel" == keys[i] ||
                "story_loading_panel" == keys[i] ||
                "equip_message_panel" == keys[i] ||
                "hp_low_prompt_panel" == keys[i] ||
                "login_panel" == keys[i] ||
                "luandou_summary_panel" == keys[i])
                )
            {
                continue;
            }

            if (IsPanelVisible(keys[i]))
            {
                // 随机车队仍然显示动态战斗统计
                if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Battlefield &&
                    "fuben_statistics_panel" == keys[i])
                {
                    continue;
                }
                ShowWindow(keys[i], false);
            }
        }

        mCanRollbackOpenWindows.Clear();
    }
    public void HideAllLoginActivePanel()
    {
        if (mShowActionWindow == null)
        {
            return;
        }
        string[] keys = mShowActionWindow.ToArray();
        for (int i = 0; i < keys.Length; i++)
        {
            // Leaves the login, service bulletin and scene-loading panels open, and skips empty
            // names, then clears the rollback group.
            if(string.IsNullOrEmpty(keys[i]) ||
                keys[i] == "login_panel" ||
                keys[i] == "service_bulletins_panel" ||
                keys[i] == "load_scene_panel")
            {
                continue;
            }

            if (IsPanelVisible(keys[i]))
            {
                ShowWindow(keys[i], false);
            }
        }
        mCanRollbackOpenWindows.Clear();
    }
    public void HideDungeonActivePanel(string myPanel)
    {
        string[] keys = mShowActionWindow.ToArray();

        // Closes through CloseWindowToRollback, so closing a panel can immediately reopen a saved
        // rollback group; only the bulletin board panel is exempt.
        for (int i = 0; i < keys.Length; ++i)
        {
            if (keys[i] == "bulletin_board_panel")
            {
                continue;
            }

            if (IsPanelVisible(keys[i]))
            {
                CloseWindowToRollback(keys[i]);
            }
        }
    }

    //判断panel是否该隐藏(当点击panel以外的区域就隐藏panel)
    public void HideDefocusPanel(string name)
    {
        GameUIPanelBase panel = GetWindow(name);

        if (panel == null)
        {
            return;
        }
        
        // Closing goes through CloseWindowToRollback, so a defocused panel can reopen the group it
        // replaced.
        if (Input.touchCount > 0)        //手机按下
        {
            GameObject cur = GetCurrentTouch();
            if (cur == null)
            {
                CloseWindowToRollback(name);
            }
            else
            {
                if (!cur.transform.IsChildOf(panel.gameObject.transform))
                {
                    CloseWindowToRollback(name);
                }
            }
        }    
    }

    protected void Add2UILoadScene(UILoadSceneEx uiLoadScene, string name, WWWLoaderBatch loaderBatch)
    {
        // Acts only while a scene is loading and the panel has not been created yet. In that case
        // the download batch is added to the loading screen so that the loading progress includes
        // the panel.
        if ( null == uiLoadScene ||
             null == SceneManager.Instance.mScene || //判断有没有loadScene存在
             SceneManager.Instance.mSceneLoaded) // 判断场景有没有加载完成
            return;
        if (GetWindow(name) != null)            // 判断一开始有没有这个面板
            return;

        if (loaderBatch == null || loaderBatch.AssetLoaderQueue == null)
        {
            ClientCommon.Log("asset error null");
            return;
        }

        uiLoadScene.loadingAsset.AddAssetBatch(loaderBatch);
    }

    /// <summary>
    /// ShowWindow runs as an argument before Add2UILoadScene is entered, so the show or download
    /// starts whether or not a scene load is in progress. Only the returned batch is attached to
    /// the loading screen.
    /// </summary>
    public void ShowMainWindow(bool bShow)
    {
        UILoadSceneEx tmpLoadingUI = Singleton<GameStateManager>.GetInstance().GetLoadingSceneEx();
        if (UIResourceManager.instance.ExistPanel("main_interface_panel"))
        {
            Add2UILoadScene(tmpLoadingUI, "main_interface_panel", ShowWindow("main_interface_panel", bShow));
            Add2UILoadScene(tmpLoadingUI, "hud_promopt", ShowWindow("hud_promopt", false));
        }
    }

    public void HideLeaveWindow()
    {
    }

    public void PreDownloadWindow1()
    {
        StartCoroutine(DoPreDownloadWindow1());
    }

    /// <summary>
    /// Each yield return 1 waits one frame, spreading the downloads across frames. ShowWindow(name,
    /// false) only starts a download, and the panel is instantiated hidden.
    /// </summary>
    public IEnumerator DoPreDownloadWindow1()
    {
        yield return 1;
        if (GetWindow("loading_panel") == null)
        {
            ShowWindow("loading_panel", false);
        }

        yield return 1;
        if (GetWindow("bulletin_board_panel") == null)
        {
            ShowWindow("bulletin_board_panel", false);
        }
        // Also requests the "head_1" atlas so it is loaded ahead of use.
        UIResourceManager.instance.GetAtlasResource("head_1");
    }

    public void PreDownloadWindow2()
    {
        StartCoroutine(DoPreDownloadWindow2());
    }

    public IEnumerator DoPreDownloadWindow2()
    {
        yield return 1;
        if (GetWindow("talk_panel") == null)
        {
            ShowWindow("talk_panel", false);
        }

        yield return 1;
        // Downloads main_interface_panel and hud_promopt hidden, and feeds their batches to the
        // loading screen if a scene is loading.
        ShowMainWindow(false);

        yield return 1;
    }

    public void PreDownloadWindow3()
    {
        // Requests these fonts from UIResourceManager up front, with no callback.
        UIResourceManager.instance.GetResource<UIFont>("Battle_36", null);
        UIResourceManager.instance.GetResource<UIFont>("Battle_46", null);
        UIResourceManager.instance.GetResource<UIFont>("ZW_1", null);
        UIResourceManager.instance.GetResource<UIFont>("ZW_2", null);
        UIResourceManager.instance.GetResource<UIFont>("ZW_3", null);
    }

    public void HidePreDownLoadWindow()
    {
        CloseWindowToRollback("tooltips_panel");
        CloseWindowToRollback("equip_message_panel");
    }

    public void RemoveAllWindow()
    {
        if (mUIStaticWindows == null)
        {
            return;
        }
        int size = mUIStaticWindows.Count;
        // Iterates backwards because each successful RemoveWindow removes its entry from
        // mUIStaticWindows. Pre-created panels refuse removal and stay in the list.
        for (int i = size - 1; i > -1; --i)
        {
            StaticWindow window = mUIStaticWindows[i];
            if (window == null)
            {
                continue;
            }
            RemoveWindow(window.PanelName);
        }
    }

    public bool RemoveWindow(string name, bool unLoadResource = true)
    {
        // Pre-created panels are never destroyed; false is returned just as for an unknown name.
        if (mExistedWindow.Contains(name))
        {
            return false;
        }

        GameUIPanelBase panel = GetWindow(name);

        if (panel == null)
        {
            return false;
        }

        // The name is dropped from the visible and Esc lists before teardown, so no later lookup
        // treats the destroyed panel as shown.
        if (mShowActionWindow.Contains(name))
        {
            mShowActionWindow.Remove(name);
        }

        RemoveEscActionWindow(name);
        GameObject go = panel.gameObject;

        // Panels that were downloaded release their resources before the object is destroyed.
        if (panel.downloadWindow)
        {
            panel.OnResRelease();
        }

        // An active panel gets OnClose so it can run its close logic before OnRemove. The mask,
        // blur and rollback bookkeeping of ShowWindowPanel's hide path is not run.
        if (panel.gameObject.activeSelf)
        {
            panel.OnClose();
        }

        panel.OnRemove();
        RemoveStaticWin(name);
        Destroy(panel);
        Destroy(go);

        if (unLoadResource)
        {
            // Each removal adds 15 to UIResourceManager.mNeedUnloadResouce unless unLoadResource
            // is false.
            UIResourceManager.mNeedUnloadResouce += 15;
        }
        return true;
    }

    //display window without hide other windows
    public WWWLoaderBatch ShowWindow(String name, bool active = true, object args = null, WWWLoaderBatch.BatchComplete fun = null)
    {
        // Only non-null args are stored, so passing null keeps any args queued earlier for this
        // panel.
        if (args != null)
        {
            AddShowArgs(name, args);
        }

        return ShowWindow(name, active, fun);
    }

    public WWWLoaderBatch ShowWindow(String name, object args)
    {
        return ShowWindow(name, true, args);
    }

    public void CloseWindow(String name)
    {
        // Hides through ShowWindowPanel without touching the rollback stack. For a panel that is
        // not registered yet, it only removes the name from the visible and Esc lists, which also
        // stops a pending download from showing when it arrives.
        GameUIPanelBase panel = GetWindow(name);
        if (panel != null && panel.gameObject != null)
        {
            ShowWindowPanel(panel, false);
        }
        else
        {
            if (mShowActionWindow.Contains(name))
            {
                mShowActionWindow.Remove(name);
            }
            RemoveEscActionWindow(name);
        }
    }

    public void CloseWindowToRollback(String name)
    {
        GameUIPanelBase panel = GetWindow(name);
        // Rollback is triggered only when the panel's object is active. A panel that is hidden or
        // still downloading just leaves the visible and Esc lists.
        if (panel != null && panel.gameObject != null && panel.gameObject.activeSelf)
        {
            ShowWindowPanel(panel, false);
            ShowRollbackWindows(name);
        }
        else
        {
            if (mShowActionWindow.Contains(name))
            {
                mShowActionWindow.Remove(name);
            }
            RemoveEscActionWindow(name);
        }
    }

    public WWWLoaderBatch ShowWindow(String name, bool active, WWWLoaderBatch.BatchComplete fun)
    {

        // A registered panel is shown or hidden in place; otherwise DownloadWindow records the
        // request and starts loading. Any exception removes the name from the visible and Esc
        // lists and returns null.
        try
        {
            GameUIPanelBase panel = GetWindow(name);
            if (panel != null && panel.gameObject != null)
            {
                // refurbish
                return ShowWindowPanel(panel, active, fun);
            }
            return DownloadWindow(name, active, fun);
        }
        catch (System.Exception ex)
        {
            if (mShowActionWindow.Contains(name))
            {
                mShowActionWindow.Remove(name);
            }
            RemoveEscActionWindow(name);
            Debug.LogWarning("ShowWindow Exception: " + ex.ToString());
            return null;
        }
    }

    WWWLoaderBatch ShowWindowPanel(GameUIPanelBase panel, bool active, WWWLoaderBatch.BatchComplete fun = null)
    {
        WWWLoaderBatch ret = null;
        try
        {

            if (panel == null || panel.gameObject == null)
                return null;

            // Visibility bookkeeping changes first, so IsPanelVisible reports the new state even
            // if a later step throws.
            if (active)
            {
                if (!mShowActionWindow.Contains(panel.gameObject.name))
                {
                    mShowActionWindow.Add(panel.gameObject.name);
                }
                AddEscActionWindow(panel.gameObject.name);
            }
            else
            {
                if (mShowActionWindow.Contains(panel.gameObject.name))
                {
                    mShowActionWindow.Remove(panel.gameObject.name);
                }
                RemoveEscActionWindow(panel.gameObject.name);
            }

            if (active)
            {
                // With resources present the panel shows at once. Otherwise UIResourceManager
                // downloads them, the returned batch is the result, and the show steps do not run
                // here.
                if (panel.mResExist)
                {
                    // Only inactive objects are reactivated, because some panels deactivate
                    // themselves.
                    if (!panel.gameObject.activeInHierarchy)  // 有些界面会记住自己隐藏
                    {
                        panel.gameObject.SetActive(true);
                    }

                    // The order matters. Blur and mask are updated before SetPanelArgs and
                    // OnPanelShow, and the panel is moved to the front of mShowActionWindow last.
                    OnBlurEffectShowWindow(panel.name, true);
                    if (mSpringMaskList.Contains(panel.name))
                    {
                        OnSpringMaskWindow(panel.name, true);
                    }
                    AddCanRollbackOpenWindow(panel.name);
                    SetPanelArgs(panel);
                    OnPanelShow(panel);                   
                    SortActionUIWindowZ(panel.gameObject);// 是否显示到最前
                    if (fun != null)
                    {
                        // The callback receives null because nothing was downloaded; it is used to
                        // refresh data on a panel that was already loaded.
                        fun(null);// 刷新数据
                    }
                }
                else
                {
                    // 没有资源先加载资源
                    ret = UIResourceManager.instance.DownLoadWindow(panel.name, fun, true);
                }
            }
            else
            {
                // The hide path does not deactivate the object here. It runs the panel's close
                // effect, clears the monopolized state, and withdraws the blur and mask, then
                // returns null.
                panel.OnTweenWindowCloseEffect();
                OnPanelClosed(panel);
                OnBlurEffectShowWindow(panel.name, false);
                if (mSpringMaskList.Contains(panel.name))
                {
                    OnSpringMaskWindow(panel.name, false);
                }
                return null;
            }
        }
        catch (System.Exception ex)
        {
            Debug.LogError("GameUIManager Exception: " + ex.ToString());
        }

        return ret;
    }

    bool SetPanelArgs(GameUIPanelBase panel)
    {
        if (panel == null)
        {
            return false;
        }
        // Args are read by panel.name, which equals the GameObject name, then removed after the
        // show effect, so a later show without new args gets null.
        object args = GetShowArgs(panel.name);// 部分面板处理接收数据
        panel.OnTweenWindowShowEffect(args);
        RemoveShowArgs(panel.name);// 用完释放临时内存。
        return true;
    }

    void OnShowWindow(ClientEvent eve)
    {
        string panelName = string.Empty;
        eve.GetParameterString(ref panelName);
        GameUIPanelBase panel = GetWindow(panelName);
        // Toggles the panel: an active one is hidden and an inactive one is shown.
        if (panel != null && panel.gameObject != null)
        {
            bool active = !panel.gameObject.activeSelf;
            ShowWindowPanel(panel, active); // active reverse
        }
        else
        {
            // Not registered but already listed means a download is pending. Asking again with
            // active false removes it from the visible list, so the loaded panel stays hidden.
            if (mShowActionWindow.Contains(panelName))
            {
                DownloadWindow(panelName, false, null); // setActive(false) while gameObject is deactive
            }
            else
            {
                DownloadWindow(panelName, true, null);
            }
        }
    }

    void OnImpulsePanleAction(ClientEvent eve)
    {
        string panelName = string.Empty;
        eve.GetParameterString(ref panelName);
        // Passes the panel name from the event to ImpulsePanelManager.
        Singleton<ImpulsePanelManager>.GetInstance().ImpulsePanelAction(panelName);
    }

    void OnBtnClickLimitEvent(ClientEvent eve) 
    {
        // Looks up the static string keyed "ButtonClickTips" and shows it as a message text.
        string hintMsg = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ButtonClickTips");
        Singleton<MessageCodeMgr>.GetInstance().ShowMsgText(hintMsg);
    }
    void OnUITargetCompleteOpen(ClientEvent eve)
    {
        if (eve.GetParametersCout() >= 2)
        {
            int taskid = int.MaxValue;
            eve.GetParameterInt32(ref taskid, 1);
        }
    }
    void OnOpenMultiActivityWin(ClientEvent eve)
    {
 
        // The first parameter is the activity name. It is resolved to a sheet and then to the
        // matching activity, which ActivityInfoManager shows as a multi-player activity.
        if (eve.GetParametersCout() >= 1)
        {
            string activityName = string.Empty;
            eve.GetParameterString(ref activityName);
            BellaZo.ActivitySheet sheet = Singleton<SheetManager>.GetInstance().GetActivitySheet(activityName);
            if (sheet == null || sheet.sheetID == null)
                return;
            DbActivity act = Singleton<ActivityManager>.GetInstance().GetActivityBySheetId(sheet.sheetID.ID);

            Singleton<ActivityInfoManager>.GetInstance().SetNewActivityType(EActivityType.Multi);
            Singleton<ActivityInfoManager>.GetInstance().SetShowDbActivity(act);
        }
    }
    string GetAssetPath(string name)
    {
        // Builds "Data/gui/<name>.asset"; for "bag_panel" that is "Data/gui/bag_panel.asset".
        return "Data".ToString() + "/" + "gui".ToString() + "/" + name.ToString() + ".asset".ToString();
    }

    WWWLoaderBatch DownloadWindow(string name, bool active, WWWLoaderBatch.BatchComplete fun)
    {
        // A name already listed is removed only when active is false, and its Esc entry is removed
        // in either case. A new name is listed only when active is true, and an Esc entry is added
        // in either case.
        if (mShowActionWindow.Contains(name))
        {
            if (!active)
            {
                mShowActionWindow.Remove(name);
            }
            RemoveEscActionWindow(name);
        }
        else
        {
            if (active)
            {
                mShowActionWindow.Add(name);
            }
            AddEscActionWindow(name);
        }

        // A second request while the same panel downloads only updates the lists above and returns
        // null, so the first download's callback is the only one used.
        if (mUILoading.Contains(name))
        {
            return null;
        }
        mUILoading.Add(name);

        // Resources are unloaded before panels listed in mTriggerUnLoadResWindows and before every
        // download when HardWareLevel is 2 or more.
        if (mTriggerUnLoadResWindows.Contains(name) || HardWareQuality.HardWareLevel >= 2)
        {
            UIResourceManager.instance.TryUnloadUIResouceAndGC();
        }

        return UIResourceManager.instance.DownLoadWindow(name, fun);
    }
    void InstantiateUICommon(string name)
    {
        // Starts a download with no callback and without updating any list, so the panel is
        // instantiated hidden unless its object carries the preload tag.
        UIResourceManager.instance.DownLoadWindow(name, null);
    }

    public void RefurbishWindow(string name)
    {
        // Re-runs the show steps on a registered panel, reactivating it and consuming pending
        // args, and marks its resources as present. Unlike ShowWindowPanel, it neither touches
        // mShowActionWindow nor adds a rollback entry.
        GameUIPanelBase panel = GetWindow(name);
        if (panel == null)
        {
            return;
        }

        panel.gameObject.SetActive(true);
        SetPanelArgs(panel);
        OnPanelShow(panel);
        OnBlurEffectShowWindow(panel.name, true);
        if (mSpringMaskList.Contains(panel.name))
        {
            OnSpringMaskWindow(panel.name, true);
        }
        panel.mResExist = true;
        SortActionUIWindowZ(panel.gameObject);

    }

    /// <summary>
    /// Finishes a download: it creates the object under uiRoot, attaches and registers its script,
    /// and shows it only if the name is still in mShowActionWindow. A name that is already
    /// registered is left alone and only cleared from mUILoading.
    /// </summary>
    public void InstantiateWindow(Loader asset, string windowName)
    {
        GameUIPanelBase panel = GetWindow(windowName);

        if (panel != null)
        {
            if (mUILoading.Contains(windowName))
            {
                mUILoading.Remove(windowName);
            }
            Debug.LogWarning(windowName + " exist !!!");
            return;
        }

        // A null asset or one reporting an error ends the load. The name leaves mUILoading, but
        // any entry in mShowActionWindow stays.
        if (asset == null || !string.IsNullOrEmpty(asset.GetError()))
        {
            if (mUILoading.Contains(windowName))
            {
                mUILoading.Remove(windowName);
            }
            return;
        }

        GameObject obj = asset.Instantiate() as GameObject;
        if (obj == null)
        {
            if (mUILoading.Contains(windowName))
            {
                mUILoading.Remove(windowName);
            }
            return;
        }

        obj.SetActive(true);
        Transform t = obj.transform;
        // Local position, scale and rotation are saved and restored around the reparenting, so the
        // prefab keeps its authored layout under uiRoot.
        Vector3 v3 = t.localPosition;
        Vector3 vs = t.localScale;
        Quaternion rot = t.localRotation;
        t.parent = uiRoot.transform;
        t.localPosition = v3;
        t.localScale = vs;
        t.localRotation = rot;

        panel = null;
        // A ReflectionScript decides the panel component through CodeReflection and is destroyed
        // afterwards; mUIPanelScripts is only the fallback when that yields no panel.
        ReflectionScript reflectionScript = obj.GetComponent<ReflectionScript>();
        if (reflectionScript != null)
        {
            panel = CodeReflection.GetInstance().AddScript(obj, reflectionScript);
            if (panel != null)
            {
                panel.OnReflectionInit();
            }
            Destroy(reflectionScript);
        }

        if (panel == null && mUIPanelScripts.ContainsKey(obj.name))
        {
            string strScript = mUIPanelScripts[obj.name];
            panel = obj.AddComponent(strScript) as GameUIPanelBase;
        }

        // Without a panel script, the object stays active under uiRoot, unregistered, and its name
        // stays in mUILoading.
        if (panel == null)
        {
            DebugLog.LogError("panel == null");
            return;
        }
        // The depth is applied before registration and before the panel is moved to the front.
        // InitGameUIPanelBase runs only after the panel can be found through GetWindow.
        SetPanelLayer(panel.gameObject);
        SetStaticWindow(obj.name, panel);
        SortActionUIWindowZ(panel.gameObject);

        panel.InitGameUIPanelBase();// 对脚本运行环境进行初始化

        foreach (UIAnchor anchor in obj.GetComponentsInChildren<UIAnchor>())
        {
            // Each UIAnchor is moved to local (2000, 0, 0) and given the UI camera.
            anchor.transform.localPosition = new Vector3(2000.0f, 0.0f, 0.0f);
            anchor.uiCamera = uiCamera.GetComponent<Camera>();
        }

        if (!mShowActionWindow.Contains(obj.name))
        {
            // Objects tagged with PkgSetting.PkgGuiPreloadTag stay active even when nobody asked
            // to show them; others are deactivated and receive OnClose.
            if (obj.tag != PkgSetting.PkgGuiPreloadTag)
            {
                obj.SetActive(false); // 只实例化，不显示
                if (panel != null)
                {
                    panel.OnClose();
                }
            }

        }
        else
        {
            // The panel was requested while loading, so the show steps of ShowWindowPanel run
            // here, except the optional callback and the move to the front.
            GameUIPanelBase window = GetWindow(obj.name);
            if (window != null)
            {
                OnBlurEffectShowWindow(panel.name, true);
                if (mSpringMaskList.Contains(obj.name))
                {
                    OnSpringMaskWindow(obj.name, true);
                }
                AddCanRollbackOpenWindow(obj.name);
                SetPanelArgs(window);
                OnPanelShow(window);
            }
        }
        if (mUILoading.Contains(obj.name))
        {
            mUILoading.Remove(obj.name);
        }

        // Finally tells SceneUiManager about the new panel, passing its name and false.
        if (panel != null && panel.gameObject != null)
        {
            Singleton<SceneUiManager>.Instance.CallBackHideAllHud(panel.gameObject.name, false);
        }
    }

    // 给名称为name的UI挂静态粒子
    // 除非很特殊的情况下要调用这个，一般UITween都可以实现
    public void AttachStaticFxOnWindow(string fxName, string name, bool active)
    {
        GameUIPanelBase panel = GetWindow(name);
        if (panel != null && panel.gameObject != null)
        {
            // The effect spawns just below and in front of the panel root, offset by (0, -0.5, -1)
            // in world space, and is then parented to the panel so it moves with it.
            ParticleInstance paObj = Singleton<FxManager>.GetInstance().InstantFx(fxName, panel.gameObject.transform.position - new Vector3(0, 0.5f, 1), 15);
            paObj.Parent(panel.gameObject.transform);       //设置父控件为窗口
            paObj.Play();                                 //播放特效
        }
    }

    public void AttachStaticFxOnWindow(string fxName, string objPath)
    {
        GameUIPanelBase panel = null;
        System.Text.StringBuilderEx str = new System.Text.StringBuilderEx(objPath);
        System.Text.StringBuilderEx tmpStr = new System.Text.StringBuilderEx();
        bool hasParent = false;
        // The text before the first '/' names the panel, and everything after it is the child
        // path. "bag_panel/Window/Icon" gives panel "bag_panel" and child "Window/Icon", because
        // later slashes are copied into the child path.
        for (int i = 0; i < objPath.Length; ++i)
        {
            if (str[i] == '/' && !hasParent)
            {
                hasParent = true;
                panel = GetWindow(tmpStr.ToString());     //取panel
                tmpStr.Length = 0;
            }
            else
            {
                tmpStr.Append(str[i]);                   //取panel子对象
            }
        }

        // Without a slash the whole string is the panel name. tmpStr still holds the whole string,
        // so the child lookup below usually fails and falls back to "Window".
        if (!hasParent)             //没有子对象，panel本身为对象
        {
            panel = GetWindow(objPath);
        }

        if (panel != null && panel.gameObject != null)
        {
            GameObject childObj = ObjectCommon.GetChild(panel.gameObject, tmpStr.ToString(), false);
            // A child that is missing or inactive is replaced by the panel's "Window" child. If
            // that is missing too, no effect is spawned.
            if (null == childObj || !childObj.activeSelf)
            {
                GameObject windowObj = ObjectCommon.GetChild(panel.gameObject, "Window", false);
                if (null != windowObj)
                {
                    childObj = windowObj;
                }
                else
                {
                    return;
                }
            }
            Vector3 pos = childObj.transform.position;                           //发射对象世界坐标
            ParticleInstance paObj = Singleton<FxManager>.GetInstance().InstantFx(fxName, pos, 15);
            paObj.Parent(childObj.transform);                    //设置父控件为childObj 
            paObj.Play();                                       //播放特效
        }
    }

    public void PlaySpecialFx(string fxName)
    {
        // Nothing plays while the scene-loading panel is listed as visible.
        if (instance.IsPanelVisible("load_scene_panel"))
        {
            return;
        }
        UIEffectInfo info = Singleton<GameUIEffectsManager>.GetInstance().GetUIEffectInfo1(fxName);
        if (info == null)
        {
            return;
        }
        // Only effects flagged mForceUseUIObj that have a UI object are shown. The effect name
        // goes to special_effects_panel as a one-item list through the show args.
        if (Convert.ToBoolean(info.mForceUseUIObj))
        {
            if (info.mUIObj != null)
            {
                List<string> stringlist = new List<string>();
                stringlist.Add(info.mName);
                instance.ShowWindow("special_effects_panel", true, stringlist);
                return;
            }
        }
    }

    //显示玩家头像 
    void OnShowChatMenu(ClientEvent ce)
    {
        // Parameter 0 is the player id as text and parameter 1 the name; fewer than two parameters
        // only logs a warning.
        if (ce.GetParametersCout() >= 2)
        {
            string playerid = string.Empty;
            string playername = string.Empty;
            ce.GetParameterString(ref playerid, 0);
            ce.GetParameterString(ref playername, 1);
            ulong id = 0;
            // An id that does not parse as ulong is ignored.
            if (ulong.TryParse(playerid, out id))
            {
                // For another player the shared OtherCharInfo is reset and filled before
                // requesting the menu, and a GEFreshChatTitle event carries the name.
                if (!Singleton<FriendManager>.GetInstance().IsMySelf(id))
                {
                    OtherCharInfo otherInfo = Singleton<OtherCharManager>.GetInstance().GetOtherCharInfo();
                    otherInfo.Clear();
                    otherInfo.playerId = id;
                    otherInfo.name = playername;
                    Singleton<OtherCharManager>.GetInstance().ShowOtherCharMenuRequest(otherInfo, true);
                    Singleton<PlayerMenuManager>.GetInstance().ChatTiTle = playername;
                    ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFreshChatTitle);
                    if (e != null)
                    {
                        e.SetID(GameEventID.GEFreshChatTitle);
                        e.AddParameter(playername);
                    }
                }
                else
                {
                    // Clicking one's own entry opens the property panel and closes the chat panel
                    // through the rollback path.
                    instance.ShowWindow("property_background_panel", true);
                    if (instance.IsPanelVisible("chat_panel"))
                    {
                        instance.CloseWindowToRollback("chat_panel");
                    }
                }
            }
        }
        else
        {
            Debug.LogWarning("Parameters Cout error");
        }
    }

    void SortActionUIWindowZ(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        GameUIPanelBase window = GetWindow(go.name);
        if (window == null)
        {
            return;
        }
        // Only names already in the visible list move. Index 0 marks the panel as frontmost in the
        // list; UIPanel depth is not changed here.
        if (mShowActionWindow.Contains(go.name))
        {
            mShowActionWindow.Remove(go.name);
            mShowActionWindow.Insert(0, go.name);
        }
    }

    public void SelectUIWindow()
    {
        // On a left click, the UIPanel above the hovered object is moved to the front of the
        // visible list. This only matches when that UIPanel's GameObject name equals a registered
        // panel name.
        if (Input.GetMouseButtonDown(0))
        {
            UIPanel panel = NGUITools.FindInParents<UIPanel>(UICamera.hoveredObject);
            if (panel != null)
            {
                SortActionUIWindowZ(panel.gameObject);
            }
        }
    }

    public string GetESCWindowName()
    {
        return string.Empty;
    }

	public void AutoHideWindow(string decideWin, string hideWin)
    {
        // When decideWin is not visible, a GEShowWindow event is queued for hideWin, and
        // OnShowWindow then toggles that panel rather than strictly hiding it.
        if (!IsPanelVisible(decideWin))
        {
            ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEShowWindow);
            if (e != null)
            {
                e.SetID(GameEventID.GEShowWindow);
                e.AddParameter(hideWin);
            }
        }
    }

    #region NGUI

    public static void SetUILayer(string name, int layer)
    {
        GameObject ui = instance.uiRoot;
        if (ui == null)
        {
            return;
        }
        // FindChild searches only direct children of uiRoot, which is where InstantiateWindow
        // places every panel.
        Transform t = ui.transform.FindChild(name);
        if (t != null)
        {
            SetUILayer(t.gameObject, layer);
        }
    }

    public static void SetUILayer(GameObject go, int layer)
    {
        if (go == null)
        {
            return;
        }
        // Inactive children are included. The UIPanel on the object itself gets exactly layer,
        // while nested panels are offset from their current depth. With layer 20, a child at depth
        // 3 becomes 24, so each further call shifts child depths again.
        UIPanel[] uiPanels = go.GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < uiPanels.Length; i++)
        {
            if (uiPanels[i] == null)
            {
                continue;
            }

            // 这涉及到底层层级的，降低一层
            if (uiPanels[i].gameObject.name == go.name)
            {
                uiPanels[i].depth = layer;
            }
            else
            {
                uiPanels[i].depth = layer + 1 + uiPanels[i].depth;
            }
        }
    }
    #endregion

    public void ActiveUIWindow(String name, bool active)  
    {
        GameUIPanelBase panel = GetWindow(name);
		if(panel!=null)
		{
			// Sets the active state of the "Window" child under every UIAnchor in the panel,
			// leaving the panel object itself as it was.
			UIAnchor[] anchors = panel.GetComponentsInChildren<UIAnchor>();
			for (int i = 0; i < anchors.Length; ++i)
			{
				if (anchors[i] == null)
                    continue;
				
				GameObject go = anchors[i].gameObject;
				if (go == null)
                    continue;
				
				GameObject win = ObjectCommon.GetChild(anchors[i].gameObject, "Window", false);
				if (win != null)
				{
					win.SetActive(active);
				}
			}
		}
    }
    
    public void ShowUI(bool active)
    {
        GameObject go = ObjectCommon.GetChild(gameObject, "UI Root/Camera", false);
        if (go != null)
        {
            Camera camera = go.camera;
            if (camera != null)
            {
                if (active)
                {
                    // Showing limits the UI camera to the "UI" layer; hiding sets the mask to 0 so
                    // the camera renders nothing. Panels keep their state either way.
                    camera.cullingMask = 1 << LayerMask.NameToLayer("UI");
                }
                else
                {
                    camera.cullingMask = 0x00;
                }
            }
        }
    }

    #region loading
    public void ShowLoadingWindow(LoadingWord lw, bool show = true)
    {
        // The loading word is stored before ShowWindow, so it is in place by the time the panel's
        // show steps run.
        CUILoading.S_LoadingWord = lw;
        ShowWindow("loading_panel", show);
    }

    #endregion

    public void OnUserReturnLogin(ClientEvent eve)
    {
        if (mUIStaticWindows == null)
        {
            return;
        }
        // Calls OnRetureLogin on every registered panel, hidden ones included.
        int size = mUIStaticWindows.Count;
        for (int i = 0; i < size; ++i)
        {
            StaticWindow window = mUIStaticWindows[i];
            if (window == null || window.PanelBase == null)
            {
                continue;
            }

            window.PanelBase.OnRetureLogin();
        }
    }

    public void OnSceneChange(string lastMapId, string mapId)
    {
        // Scene changes are ignored while a monopolizing panel is open, including the interface
        // type, HUD and rollback updates.
        if (mUIShowStatus == TUIShowStatus.enMonolized)
        {
            return;
        }

        if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_MainCity)
        {
            Singleton<MenuManager>.GetInstance().m_CurShowInterfaceType = EInterfaceType.eCity;
        }
        else
        {
            Singleton<MenuManager>.GetInstance().m_CurShowInterfaceType = EInterfaceType.eBattle;
        }

        JudgeCanGamesirUseSkill();

        // When the map really changes, the HUD hidden for the previous map is restored before all
        // HUD is hidden and the new map's HUD hidden again.
        if (!string.IsNullOrEmpty(lastMapId) && lastMapId != mapId && mapId != null)
        {
            Singleton<T3GameClient.SceneUiManager>.GetInstance().ShowLastHideHud(lastMapId);
            Singleton<SceneUiManager>.GetInstance().HideAllHud();
            Singleton<SceneUiManager>.GetInstance().HideHud(mapId);
           
        }
        else if (mapId != null)
        {
            Singleton<SceneUiManager>.GetInstance().HideAllHud();
            Singleton<SceneUiManager>.GetInstance().HideHud(mapId);
        }

        Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMapIdChange);
        // mapId is used here whether or not the checks above found it null.
        SceneType type = Singleton<T3GameClient.SceneUiManager>.GetInstance().GetSceneTypeByMapID(mapId.ToString());
        // Entering a city either discards saved rollback groups, when QuestMgrEx reports a
        // finished quest, or reopens the last saved group.
        if (type == SceneType.ST_City)
        {
            bool isRectify = Singleton<QuestMgrEx>.GetInstance().IsHaveFinishQuest();
            if (isRectify)
            {
                instance.ClearRollbackData();
            }
            else
            {
                instance.ShowRollBack();
            }
        }
    }

    void OnPanelShow(GameUIPanelBase panel)
    {
        if (panel == null)
        {
            return;
        }

        // Every show posts GEPanelOpening with the panel's GameObject name.
        ClientEvent clientEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEPanelOpening);
        {
            if (clientEvent != null)
            {
                clientEvent.SetID(GameEventID.GEPanelOpening);
                clientEvent.AddParameter(panel.gameObject.name);
            }
        }
        // A monopolizing panel switches the status to enMonolized and hides the other visible
        // panels, except those exempt in HideAllActivePanel, which also clears the rollback group;
        // AutoBattleManager then rechecks the scene.
        bool isMonopolization = panel.IsMonopolization();
        if (isMonopolization)
        {
            mUIShowStatus = TUIShowStatus.enMonolized;
            HideAllActivePanel(false);
            Singleton<T3GameClient.AutoBattleManager>.GetInstance().CheckScene(null);
        }
    }

    void OnPanelClosed(GameUIPanelBase panel)
    {
        if (panel == null)
        {
            return;
        }
        // Closing a monopolizing panel restores enNormal, re-applies HUD hiding for the current
        // map, and rechecks the scene.
        if (panel.IsMonopolization())
        {
            mUIShowStatus = TUIShowStatus.enNormal;
            Singleton<SceneUiManager>.GetInstance().HideHud(Singleton<GameClient>.GetInstance().MapID.ToString());
            Singleton<T3GameClient.AutoBattleManager>.GetInstance().CheckScene(null);
        }
    }

    #region 界面回退
    void AddCanRollbackOpenWindow(string name)
    {
        // Only panels whose PanelInfo allows rollback are tracked, and a name already in the open
        // group is ignored.
        PanelInfo panelInfo = Singleton<PanelInfoManager>.GetInstance().GetPanelInfo(name);
        if (panelInfo == null)
        {
            return;
        }
        if (!panelInfo.CanRollback)
        {
            return;
        }

        if (mCanRollbackOpenWindows.Contains(name))
        {
            return;
        }

        // A base panel saves the open group to the stack and hides it. With group [A(base), B],
        // opening base C saves [A, B] along with each panel's GetRollbackdata as show args, hides
        // A and B, and leaves the group as [C].
        if (panelInfo.BasePanel)
        {
            for (int i = 0; i < mCanRollbackOpenWindows.Count; i++)
            {
                AddmRollbackWindows(mCanRollbackOpenWindows[i]);
                GameUIPanelBase panel = GetWindow(mCanRollbackOpenWindows[i]);
                if (panel != null)
                {
                    object showArgs = null;
                    panel.GetRollbackdata(ref showArgs);
                    if (showArgs != null)
                    {
                        AddShowArgs(mCanRollbackOpenWindows[i], showArgs);
                    }
                }
            }
            {
                // Hiding uses ShowWindow(name, false), which goes through ShowWindowPanel's hide
                // path and does not call ShowRollbackWindows, so no restore fires while the group
                // is being replaced.
                for (int i = 0; i < mCanRollbackOpenWindows.Count; i++)
                {
                    ShowWindow(mCanRollbackOpenWindows[i], false);
                }
                mCanRollbackOpenWindows.Clear();
                mCanRollbackOpenWindows.Add(name);
            }
        }
        else
        {
            mCanRollbackOpenWindows.Add(name);
        }
    }

    void AddmRollbackWindows(string name)
    {
        // Names that cannot roll back are skipped, and a name already saved in any group is not
        // saved again.
        PanelInfo panelInfo = Singleton<PanelInfoManager>.GetInstance().GetPanelInfo(name);
        if (panelInfo == null)
        {
            return;
        }
        if (!panelInfo.CanRollback)
        {
            return;
        }
        
        List<string> rollbackData = null;
        for (int i = 0; i < mRollbackWindows.Count; i++)
        {
            if (mRollbackWindows[i] == null)
            {
                continue;
            }
            rollbackData = mRollbackWindows[i];
            for (int j = 0; j < rollbackData.Count; j++)
            {
                if (rollbackData[j] == null)
                {
                    continue;
                }
                if (rollbackData[j].Equals(panelInfo.Name))
                {
                    return;
                }
            }
        }

        // A base panel starts a new group on the stack; a non-base panel joins the most recent
        // group.
        if (panelInfo.BasePanel)
        {
            rollbackData = new List<string>();
            rollbackData.Add(panelInfo.Name);
            mRollbackWindows.Add(rollbackData);
        }
        else
        {
            // With no group on the stack yet, a non-base panel is not saved at all.
            if (mRollbackWindows.Count > 0)
            {
                rollbackData = mRollbackWindows[mRollbackWindows.Count - 1];
                if (rollbackData == null)
                {
                    Debug.LogError(" rollbackData is nul, So AddmRollbackWindows is Error! ");
                    return;
                }
                rollbackData.Add(panelInfo.Name);
            }
        }
    }

    void ShowRollbackWindows(string name)
    {
        PanelInfo panelInfo = Singleton<PanelInfoManager>.GetInstance().GetPanelInfo(name);
        if (panelInfo == null)
        {
            return;
        }
        if (!panelInfo.CanRollback)
        {
            return;
        }

        // Closing a base panel empties the open group; closing a non-base panel only removes its
        // own name.
        if (panelInfo.BasePanel)
        {
            mCanRollbackOpenWindows.Clear();
        }
        else
        {
            if(mCanRollbackOpenWindows.Contains (name))
            {
                mCanRollbackOpenWindows.Remove(name);
            }
        }

        // The saved group is reopened only when no rollback panel remains open. Continuing the
        // example, closing C empties [C] and reopens A and B.
        if (mCanRollbackOpenWindows.Count > 0)
        {
            return;
        }
        if (mRollbackWindows == null || mRollbackWindows.Count == 0)
        {
            return;
        }

        ShowRollBack();
    }
    public void ShowRollBack()
    {
        // Reopens the last saved group in the order saved and then pops it. Reopening A, a base
        // panel, makes it the new open group, and B joins it.
        if (mRollbackWindows == null || mRollbackWindows.Count == 0)
        {
            return;
        }
        List<string> rollbackData = mRollbackWindows[mRollbackWindows.Count - 1];
        if(rollbackData == null || rollbackData.Count == 0)
        {
            return;
        }

        for (int i = 0; i < rollbackData.Count; i++)
        {
            // An empty name stops the loop early and leaves the group on the stack, so it is not
            // popped.
            if(string.IsNullOrEmpty(rollbackData[i]))
            {
                return;
            }
            ShowWindow(rollbackData[i], true);
        }
        mRollbackWindows.RemoveAt(mRollbackWindows.Count - 1);
    }

    public void ClearRollbackData()
    {
        // Drops every saved group and the open group, so later closes reopen nothing.
        mRollbackWindows.Clear();
        mCanRollbackOpenWindows.Clear();
    }
    #endregion

    #region esc事件
    /// <summary>
    /// 添加可以esc关闭的面板
    /// </summary>
    /// <param name="name"></param>
    void AddEscActionWindow(string name)
    {
        // Panels with IsEsc 0 are never tracked; other panels are appended once, in the order they
        // were first shown.
        PanelInfo panelInfo = Singleton<PanelInfoManager>.GetInstance().GetPanelInfo(name);
        if (panelInfo == null)
        {
            return;
        }
        if (panelInfo.IsEsc == 0)
        {
            return;
        }
        if (!mEscActionWindow.Contains(name))
        {
            mEscActionWindow.Add(name);
        }
    }

    /// <summary>
    /// 删除不能被esc关闭的面板
    /// </summary>
    /// <param name="name"></param>
    void RemoveEscActionWindow(string name)
    {
        // Panels with IsEsc 0 are skipped, as in AddEscActionWindow.
        PanelInfo panelInfo = Singleton<PanelInfoManager>.GetInstance().GetPanelInfo(name);
        if (panelInfo == null)
        {
            return;
        }
        if (panelInfo.IsEsc == 0)
        {
            return;
        }
        if (mEscActionWindow.Contains(name))
        {
            mEscActionWindow.Remove(name);
        }
    }

    /// <summary>
    /// 按esc关闭面板
    /// </summary>
    /// <returns></returns>
    public bool CloseEscActionWindow()
    {
        // Scans from the most recent entry. IsEsc 2 panels are collected and the scan goes on,
        // while the first IsEsc 1 panel is collected and ends it. With [X(1), Y(2), Z(2)], it
        // closes Z, Y and X; with [X(1), Y(2), Z(1)], only Z.
        PanelInfo panelInfo = null;
        if (mEscActionWindow == null || mEscActionWindow.Count == 0)
        {
            return false;
        }
        List<string> rollbackData = new List<string>();
        for (int i = mEscActionWindow.Count - 1; i >= 0; i--)
        {
            if (string.IsNullOrEmpty(mEscActionWindow[i]))
            {
                continue;
            }
            panelInfo = Singleton<PanelInfoManager>.GetInstance().GetPanelInfo(mEscActionWindow[i]);
            if (panelInfo == null)
            {
                continue;
            }
            if (panelInfo.IsEsc == 1)//最上层的esc界面关闭
            {
                rollbackData.Add(mEscActionWindow[i]);
                break;
            }
            else if (panelInfo.IsEsc == 2)//关闭所有同级的excp的界面
            {
                rollbackData.Add(mEscActionWindow[i]);
            }
            else
            {
                continue;
            }
        }

        // The collected panels close through CloseWindowToRollback in scan order, and true is
        // returned whenever at least one name was collected.
        if (rollbackData.Count > 0)
        {
            for (int i = 0; i < rollbackData.Count; i++)
            {
                if (string.IsNullOrEmpty(rollbackData[i]))
                {
                    continue;
                }
                CloseWindowToRollback(rollbackData[i]);
            }
            return true;
        }
        return false;
    }
    #endregion

    void JudgeCanGamesirUseSkill()
    {
        PBEScenePlayType type = Singleton<CMapManager>.GetInstance().CurScenePlayType;
        // The flag is false in the main city and on role selection and true in every other scene
        // play type, as read at the time of the scene change.
        if (type == PBEScenePlayType.eSPT_MainCity || type == PBEScenePlayType.eSPT_SelectRole)
        {
            m_canUseSkill = false;
        }
        else
        {
            m_canUseSkill = true;
        }
    }
}
