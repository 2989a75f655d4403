/*
 * Keeps the UI's shared assets (panel dependencies, atlases, fonts, textures and audio clips)
 * loaded, reference-counted and unloaded for a single persistent manager object. Window loads go
 * through DownLoadWindow, which revives or counts dependencies already held and batches the rest;
 * the batch completion handlers register what was downloaded and then build or refresh the window.
 * Atlases and fonts are instantiated as children of the manager and found again by child name, and
 * rich-text sprite lookups wait on them by polling those names every 15 frames. Two counts run
 * side by side: per-resource counts in the loaded-resources store, and per-atlas counts of the
 * sprites using each atlas. Resources whose count reaches zero wait in a list, and zero-count
 * atlases wait in a timed map, until TryUnloadUIResouceAndGC destroys them and runs Unity's unload
 * and the garbage collector.
 */
using System.Text;
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// A MonoBehaviour singleton: the instance getter creates and keeps it across scene loads, and
/// OnEnable and OnDisable hook and unhook its methods as static callbacks of the rich-text, sprite
/// and button classes.
/// </summary>
public class UIResourceManager : MonoBehaviour
{

    private const string GrayName = "_Gray";

    /// <summary>
    /// 界面控件的数据信息
    /// </summary>
    protected UIPanelData mPanelData = null;
    /// <summary>
    /// 界面透明图标的数据信息
    /// </summary>
    protected UIIconData mIconData = null;
    /// <summary>
    /// Rich-text sprite requests whose atlases were not all present yet; Update polls this list and
    /// fires each callback once every named child exists.
    /// </summary>
    private List<UnLoadResources> munLoadResourcesList = new List<UnLoadResources>();
    /// <summary>
    /// Resources whose reference count reached zero in RemoveLoadWindow. They stay here until
    /// ClearUnloadLit releases their textures, and DownLoadWindow can move one back into the loaded
    /// store with a count of 1 instead of downloading it again.
    /// </summary>
    private List<ResourceInfo> mUnloadedResources = new List<ResourceInfo>();

    /// <summary>
    /// 已加载的资源列表
    /// </summary>
    private UILoadResource mLoadedResources = new UILoadResource();
    /// <summary>
    /// Static weight added by AddNeedUnLoadResouce; TryUnloadUIResouceAndGC clears the unloaded
    /// list and collects once this passes the threshold, then resets it to 0.
    /// </summary>
    public static int mNeedUnloadResouce = 0;
    /// <summary>
    /// Time.time of the last unload pass that was not skipped by the repeat-rate throttle.
    /// </summary>
    private float mLastTickTime = 0;


    /// <summary>
    /// 界面控件加载完成后需要使用的资源
    /// </summary>
    public struct UnLoadResources
    {
        /// <summary>
        /// Child names that must all exist under the manager before loadedFun is called.
        /// </summary>
        public List<string> resources;
        public ExUIRichLabel.VoidDelegate loadedFun;
    }

    /// <summary>
    /// One atlas/sprite name pair; a symbol maps to an ordered list of these, and GetSprite builds
    /// one FASprite per pair.
    /// </summary>
    public class SpriteSet
    {
        public string atlas;
        public string sprite;

        public SpriteSet(string atl, string spr)
        {
            atlas = atl;
            sprite = spr;
        }
    }

    /// <summary>
    /// 富文本图标
    /// </summary>
    public Dictionary<string, List<SpriteSet>> mSpriteMap;

    /// <summary>
    /// One shared builder; emptyStrBuilder clears it and hands it out, so text built from an
    /// earlier call is lost on the next call.
    /// </summary>
    private StringBuilderEx mStrBuilder = new StringBuilderEx();
    private UISprite m_UIRichUISprite = null;
    private UIRichLabel.VoidDelegate m_UIRichDel = null;

    /// <summary>
    /// These four fields hold the arguments of the latest first-time GetSpriteAtlas call so
    /// OnSourceLoadComplete can repeat it. A second request made before the first load finishes
    /// overwrites them.
    /// </summary>
    private string m_UIRichAtlasName = string.Empty;
    private string m_UIRichSpriteName = string.Empty;


    /// <summary>
    /// UISprite和AtlasName键值对
    /// </summary>
    private Dictionary<UISprite, string> mUISpriteAtlasNameMap = new Dictionary<UISprite, string>();

    /// <summary>
    /// Atlas name to the count of sprites using it and the time that count fell to zero;
    /// float.MaxValue marks an atlas that is in use.
    /// </summary>
    private Dictionary<string, RemoveAtlasInfo> mRemoveAtlasInfoMap = new Dictionary<string, RemoveAtlasInfo>();




    private static UIResourceManager mInst = null;

    /// <summary>
    /// Created on first access as "UI_Resource", moved 1000 units down and marked
    /// DontDestroyOnLoad. Awake runs inside AddComponent, so mInst is already set when AddComponent
    /// returns.
    /// </summary>
    public static UIResourceManager instance
    {
        get
        {
            if (mInst == null)
            {
                GameObject managerObj = new GameObject("UI_Resource");
                managerObj.transform.localPosition = new Vector3(0f, -1000f, 0f);
                mInst = managerObj.AddComponent<UIResourceManager>();
                DontDestroyOnLoad(managerObj);
            }
            return mInst;
        }
    }

    /// <summary>
    /// Called every 5 seconds when Init saw hardware level 2 or higher. Once three or more
    /// zero-count resources are waiting it forces a full unload pass, which skips the atlas age and
    /// weight thresholds.
    /// </summary>
    private void OnAutoUninstallAtlas()
    {
        //因为这里没有根据是否在当前场景和上次使用时间做处理，
        //所以100个物品图标的资源在背包打开时有可能在2，3秒内不会被销毁
        //3分钟的检查有点久了，如果打开背包随便扫一眼下方的装备图片，物品数量0的图集不会被销毁
        //这样就导致上次打开了一次大图集，这次打开背包因为几个装备图片设置上而不会被销毁
        //导致本来该销毁的几十个图标无法销毁
        if (mUnloadedResources != null && mUnloadedResources.Count >= 3)
        {
            TryUnloadUIResouceAndGC(true);
        }
    }
    
	/// <summary>
	/// Keeps the first instance as the singleton and routes PanelResources' material refresh and
	/// audio lookup to this manager.
	/// </summary>
	void Awake ()
    {
        if (mInst == null)
        {
            mInst = this;
        }
        PanelResources.mRefurbishMatHandler = new PanelResources.RefurbishMat(RefurbishMat);
        PanelResources.mGetAudioClipHandler = new PanelResources.GetAudioClip(GetAudioClip);
    }



    /// <summary>
    /// CancelInvoke stops the repeating auto-unload scheduled in Init before the caches are
    /// cleared.
    /// </summary>
    void OnDestroy()
    {
        CancelInvoke();
        Clear();
    }
    /// <summary>
    /// Must run before GetSprite or InitSprite, because mSpriteMap is created only here.
    /// </summary>
    public void Init()
    {
        mSpriteMap = new Dictionary<string, List<SpriteSet>>();
        // Only devices at hardware level 2 or above get the periodic auto-unload check, which
        // starts after 1 second and repeats every 5 seconds.
        if (HardWareQuality.HardWareLevel >= 2)
        {
            InvokeRepeating("OnAutoUninstallAtlas", 1f, 5f);
        }

        // Registers InitSprite as the parser for the symbol config, so mSpriteMap is filled when
        // the config loader hands over that XML text.
        T3GameClient.Singleton <ConfigLoaderManager >.GetInstance().AddLoadConfigFunction(
            Common.EConfigID.eCUISymbol, "symbol", this.InitSprite, null);
    }

    /// <summary>
    /// Releases every texture parked in the unloaded list through the atlas manager and clears the
    /// reference, so nothing can revive these entries afterwards.
    /// </summary>
    public void ClearUnloadLit()
    {
        for (int i = 0; i < mUnloadedResources.Count; i++)
        {
            ExUIAtlasManager.instance.RemoveAtTexture(mUnloadedResources[i].mTexture);
            mUnloadedResources[i].mTexture = null;
        }
        mUnloadedResources.Clear();
    }
    /// <summary>
    /// Releases the two default atlases, drops pending sprite requests and parked resources, and
    /// clears the cached panel and icon data so the next access reloads them.
    /// </summary>
    public void Clear()
    {
        ClearDefaultAtlas();
        munLoadResourcesList.Clear();
        ClearUnloadLit();
        if (mPanelData != null)
        {
            mPanelData.Clear();
            mPanelData = null;
        }
        if (mIconData != null)
        {
            mIconData.Clear();
            mIconData = null;
        }
        if (mSpriteMap != null)
        {
            mSpriteMap.Clear();
        } 
    }

    /// <summary>
    /// Installs the manager's methods as static handlers; the delegates stay set only while this
    /// component is enabled.
    /// </summary>
    void OnEnable()
    {
        ExUIRichCommon.RichEventClickHandler = Func;
       
        ExUIRSImage.GetSpriteHandler = GetSprite;
        ExUIRichCommon.GetFont = GetFont;
        UIExFrameASprite.ReduceAtlasCountHandler = ReduceAtlasCount;
        UIRichLabel.GetSpriteHandler = GetSpriteAtlas;
        RichTextClickEvent.EventHandler = AddClientEvent;
        UIRichLabelOnClickEvent.EventHandler = AddClientEvent;
        UIButton.OnButtonIntervalEvent = OnButtonIntervalEvent;
    }

    void OnDisable()
    {
        ExUIRichCommon.GetFont = null;
        ExUIRichCommon.RichEventClickHandler = null;
        ExUIRSImage.GetSpriteHandler = null;
        UIRichLabel.GetSpriteHandler = null;
        RichTextClickEvent.EventHandler = null;
        UIRichLabelOnClickEvent.EventHandler = null;
        UIButton.OnButtonIntervalEvent = null;
    }
    private void OnButtonIntervalEvent(string key) 
    {
        T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(key);
    }
    /// <summary>
    /// Turns a click payload into a client event. Ids of 0 or below are ignored, and an empty list
    /// adds no event. list[0] is not passed on: for ["x","a","b"] only "a" and "b" become
    /// parameters.
    /// </summary>
    private void AddClientEvent(int id, string[] list)
    {
        if (id > 0)
        {
            if (list.Length >= 1)
            {
                ClientEvent ce = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent((Common.GameEventID)id);
                if (ce != null)
                {
                    ce.SetID((Common.GameEventID)id);
                    // Starts at 1, so the first entry is never added as a parameter.
                    for (int i = 1; i < list.Length; i++)
                    {
                        ce.AddParameter(list[i]);
                    }
                }
            }

        }
    }


    /// <summary>
    /// Callers add a weight each time; a later unload pass compares the running total with the
    /// threshold.
    /// </summary>
    public static void AddNeedUnLoadResouce(int weight)
    {
        mNeedUnloadResouce += weight;
    }

    

    /// <summary>
    /// Unlike AddClientEvent, every entry of paramList becomes a parameter starting at index 0, and
    /// a negative id is the only one rejected.
    /// </summary>
    public void Func(int eventID, List<string> paramList)
    {
        if (eventID < 0)
        {
            return;
        }
        ClientEvent ce = T3GameClient.Singleton<ClientEventManager>.GetInstance().AddEvent((Common.GameEventID)eventID);
        if (ce != null && paramList != null)
        {
            for (int i = 0; i < paramList.Count; i++)
            {
                ce.AddParameter(paramList[i]);
            }
        }
    }
    //解析表情
    private void InitSprite(string xml)
    {
        // Reads each Symbol element's Name and its AtlasSprite children into a list. A repeated
        // Name makes Dictionary.Add throw; the catch logs it and the rest of the file, including
        // the default entry, is skipped.
        try
        {
            XmlReader outterMostReader = XmlReader.Create(new StringReader(xml));
            while (outterMostReader.Read())
            {
                if (outterMostReader.MoveToContent() == XmlNodeType.Element
                    && outterMostReader.Name == "Symbol"
                    && outterMostReader.HasAttributes)
                {
                    List<SpriteSet> spriteSet = new List<SpriteSet>();

                    string name = outterMostReader.GetAttribute("Name");
                    // ReadSubtree restricts the inner loop to this Symbol's children; closing it
                    // moves the outer reader to the end of that element.
                    XmlReader innerReader = outterMostReader.ReadSubtree();
               
                    if (innerReader == null)
                    {
                        continue;
                    }
                    while (innerReader.Read())
                    {
                        if (innerReader.MoveToContent() == XmlNodeType.Element
                            && innerReader.Name == "AtlasSprite"
                            && innerReader.HasAttributes)
                        {
                            spriteSet.Add(new SpriteSet(
                                innerReader.GetAttribute("Atlas"),
                                innerReader.GetAttribute("Sprite")));
                        }
                    }
                    if (spriteSet != null && name != null)
                    {
                        // A Symbol with no AtlasSprite children is still stored, with an empty
                        // list.
                        mSpriteMap.Add(name, spriteSet);
                    }
                    innerReader.Close();
                }
            }
            outterMostReader.Close();
            //表情符号资源
            string defaultkey = (string)"SymbolDefaultName";
            // When the config gives no default symbol, "SymbolDefaultName" falls back to a single
            // moren_circle sprite.
            if (!mSpriteMap.ContainsKey(defaultkey))
            {
                List<SpriteSet> tempList = new List<SpriteSet>();
                tempList.Add(new UIResourceManager.SpriteSet("moren_circle", "moren_circle"));
                mSpriteMap.Add(defaultkey, tempList);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("InitSprite Exception: " + e.ToString());
        }
    }


    /// <summary>
    /// 获取已经加载完成的字体
    /// </summary>
    /// <param name="name"></param>
    /// <returns></returns>
    public UIFont GetFont(string name)
    {
        // Returns null while the font is not yet a child of the manager, and that call starts
        // loading it through GetResource.
        return instance.GetResource<UIFont>(name, null);
    }

    /// <summary>
    /// Resolves a symbol to frames and appends them to Sprites, but only when all of its atlases
    /// are already children. Otherwise GetResources starts the loads, queues fun, and nothing is
    /// appended. Exceptions are logged, not thrown.
    /// </summary>
    public void GetSprite(string symbol, ref List<UIExFrameASprite.FASprite> Sprites, UISprite sprite, ExUIRichLabel.VoidDelegate fun)
    {
        try
        {
            if (instance == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(symbol))
            {
                return;
            }

            // A symbol of the form "#atlas:sprite" names the atlas and sprite directly. For
            // "#icons:star", dot is 6, so the atlas is Substring(1, 5) = "icons" and the sprite is
            // "star". Any other text is looked up in mSpriteMap.
            List<SpriteSet> spriteSetList;
            int dot = symbol.IndexOf(':');
            if (symbol[0] == '#' && dot != -1 && dot + 1 < symbol.Length)
            {
                SpriteSet spriteSet = new SpriteSet(
                    symbol.Substring(1, dot - 1),
                    symbol.Substring(dot + 1));
                spriteSetList = new List<SpriteSet>();
                spriteSetList.Add(spriteSet);
            }
            else if (!mSpriteMap.TryGetValue(symbol, out spriteSetList))
            {
                return;
            }
            List<string> atlasNames = new List<string>();
            foreach (var item in spriteSetList)
            {
                atlasNames.Add(item.atlas);
            }

            // GetResources returns non-null only when every atlas resolved, so atlaslist[i] and
            // spriteSetList[i] line up one to one.
            List<UIAtlas> atlaslist = instance.GetResources<UIAtlas>(atlasNames, fun);
            if (atlaslist != null)
            {
                for (int i = 0; i < atlaslist.Count; i++)
                {
                    UIExFrameASprite.FASprite fasprite = new UIExFrameASprite.FASprite();
                    fasprite.atlas = atlaslist[i];
                    fasprite.spriteName = spriteSetList[i].sprite;
                    Sprites.Add(fasprite);
                    // Only the first frame's atlas is recorded against the sprite for the atlas
                    // reference counts.
                    if (i == 0)
                    {
                        AddAtlasMap(sprite, fasprite.atlas.name);
                    }
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("GetSprite Exception: " + e.ToString());
        }
    }

    /// <summary>
    /// When the atlas is present, del gets it at once. When it is missing and first is true, the
    /// arguments are saved and OnSourceLoadComplete is passed as the batch callback, so the call
    /// repeats with first false after loading.
    /// </summary>
    public void GetSpriteAtlas(string atlasName, UISprite sprite, string spriteName, UIRichLabel.VoidDelegate del,bool first = true)
    {
        if (instance == null)
        {
            return ;
        }
        UIAtlas ret = null;
        if (first)
        {
            m_UIRichAtlasName = atlasName;
            m_UIRichUISprite = sprite;
            m_UIRichSpriteName = spriteName;
            m_UIRichDel = del;

            ret = instance.GetAtlasResource(atlasName, sprite,OnSourceLoadComplete);

        }
        else
        {
            ret = instance.GetAtlasResource(atlasName, sprite,null);
        }

        // A missing atlas means a load was started (first call) or the retry still found no child;
        // del is not called in either case.
        if (ret == null)
        {
            return;
        }
        
        
        
        del(sprite, ret, spriteName);
    }


    /// <summary>
    /// Ignores partial batches; a completed one replays the saved request once, with first false,
    /// so no further callback is chained.
    /// </summary>
    private void OnSourceLoadComplete(WWWLoaderBatch LoaderBatch)
    {
        if (LoaderBatch == null || !LoaderBatch.IsBatchLoadCompleted)
        {
            return;
        }
        
      
        GetSpriteAtlas(m_UIRichAtlasName, m_UIRichUISprite, m_UIRichSpriteName, m_UIRichDel,false);
    }




    public StringBuilderEx strBuilder
    {
        get { return mStrBuilder; }
    }


    protected GameObject mGrayFolder;
    /// <summary>
    /// Lazily created child that holds the objects AddGray moves there, kept at the identity local
    /// transform under the manager.
    /// </summary>
    public GameObject grayFolder
    {
        get
        {
            if (mGrayFolder == null)
            {
                mGrayFolder = new GameObject("GrayTexture");
                mGrayFolder.transform.parent = this.transform;
                mGrayFolder.transform.localPosition = Vector3.zero;
                mGrayFolder.transform.localScale = Vector3.one;
                mGrayFolder.transform.localRotation = Quaternion.identity;
            }
            return mGrayFolder;
        }
    }


    /// <summary>
    /// Resets the shared builder to empty before returning it; GetResourcePath writes into it this
    /// way.
    /// </summary>
    public StringBuilderEx emptyStrBuilder
    {
        get
        {
            mStrBuilder.Remove(0, mStrBuilder.Length);
            return mStrBuilder;
        }
    }

    /// <summary>
    /// Loaded on first read from the package's panel data name.
    /// </summary>
    public UIPanelData panelData
    {
        get
        {
            if (mPanelData == null)
            {
                mPanelData = ResourceConfigManager.instance.GetUIPanelData(PkgSetting.PkgUIPanelDataName);
            }
            return mPanelData;
        }
        // Assigning any object other than the cached one only drops the cache, so the next read
        // reloads from ResourceConfigManager; the assigned value itself is never stored.
        set
        {
            if (mPanelData != value)
            {
                mPanelData = null;
            }
        }
    }

    /// <summary>
    /// Icon data describes atlas and font dependencies, used by ResourceInstantiate and
    /// RemoveAtlasData; like panelData it is loaded on first read.
    /// </summary>
    public UIIconData iconData
    {
        get
        {
            if (mIconData == null)
            {
                mIconData = ResourceConfigManager.instance.GetUIIconData(PkgSetting.PkgUIIconDataName);
            }
            return mIconData;
        }
    }


    /// <summary>
    /// 从游戏界面返回登录界面时需要调用此方法来强制卸载资源
    /// </summary>
    public void ReturnLoginClearAtlas()
    {
        // Releases every tracked atlas whatever its sprite count, then drops all bookkeeping; the
        // map is only enumerated here and cleared afterwards.
        foreach (System.Collections.Generic.KeyValuePair<string, RemoveAtlasInfo> kvp in mRemoveAtlasInfoMap)
        {
            RemoveAtlasData(kvp.Key);
        }

        mRemoveAtlasInfoMap.Clear();
        mUISpriteAtlasNameMap.Clear();
        
        
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }
    /// <summary>
    /// Releases the two atlases that rich text and icons fall back to by default.
    /// </summary>
    public void ClearDefaultAtlas()
    {
        RemoveAtlasData("moren_circle");
        RemoveAtlasData("icon_ui");
    }
    #region UnLoadResource
 
    /// <summary>
    /// 检查等待中的资源是否已全部加载，加载完成则执行回调并移出等待列表
    /// </summary>
    /// <param name="all"></param>
    private void UnLoadResource(bool all)
    {
        // Walks the pending rich-text requests and fires and removes each one whose named children
        // all exist under the manager. The index advances only when nothing was removed, because
        // RemoveAt shifts the next entry into slot i.
        try
        {
            for (int i = 0; i < munLoadResourcesList.Count; )
            {
                UnLoadResources temp = munLoadResourcesList[i];

                bool loaded = true;
                foreach (string path in temp.resources)
                {
                    // Presence of a child with the resource name is the only loaded test; the
                    // child names come from ResourceInstantiateComplete.
                    Transform findTran = this.gameObject.transform.FindChild(path);
                    if (findTran == null)
                    {
                        loaded = false;
                        break;
                    }
                }
                if (loaded)
                {
                    if (temp.loadedFun != null)
                    {
                        temp.loadedFun();
                    }
                    munLoadResourcesList.RemoveAt(i);
                }
                else
                {
                    ++i;
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }
    /// <summary>
    /// Pending requests are checked on every 15th frame only, so a completion callback can fire up
    /// to 14 frames after the atlas appears.
    /// </summary>
    void Update()
    {
        if (Time.frameCount % 15 != 0)
        {
            return;
        }
        UnLoadResource(false);
    }

    /// <summary>
    /// Throttled by AtlasRemoveRepeatrate unless force is set. Each pass destroys atlases with no
    /// sprites left that have been idle for at least AtlasRemoveTime, and frees the parked
    /// resources and runs GC when the unload weight is high enough.
    /// </summary>
    public void TryUnloadUIResouceAndGC(bool force = false, bool removeWindow = false)
    {
        try
        {
            if (removeWindow)
            {
                GameUIManager.instance.UninstallWindow(removeWindow);
            }
            float curTime = Time.time;
            // When UnLoadUI settings are null, only a forced call gets past this check.
            if (force || (xyjClient.Setting.UnLoadUI != null && curTime - mLastTickTime > xyjClient.Setting.UnLoadUI.AtlasRemoveRepeatrate))
            {
                mLastTickTime = curTime;
                List<string> removeList = new List<string>();
                List<UISprite> removeSprite = new List<UISprite>();
                // An atlas still in use holds time float.MaxValue, so curTime minus time is
                // negative and only force can remove it.
                foreach (KeyValuePair<string, RemoveAtlasInfo> kvp in mRemoveAtlasInfoMap)
                {
                    if (kvp.Value != null && kvp.Value.count == 0)
                    {
                        if (force || curTime - kvp.Value.time > xyjClient.Setting.UnLoadUI.AtlasRemoveTime)
                        {
                            removeSprite.Clear();
                            // Every sprite still pointing at the atlas is detached and forgotten;
                            // removal happens in a second loop because changing a dictionary while
                            // enumerating it throws.
                            foreach (KeyValuePair<UISprite, string> kvp2 in mUISpriteAtlasNameMap)
                            {
                                if (kvp2.Value == kvp.Key && kvp2.Key != null)
                                {
                                    kvp2.Key.atlas = null;
                                    removeSprite.Add(kvp2.Key);
                                }
                            }

                            for (int i = 0, icount = removeSprite.Count; i < icount; i++)
                            {
                                mUISpriteAtlasNameMap.Remove(removeSprite[i]);
                            }
                            removeList.Add(kvp.Key);
                            RemoveAtlasData(kvp.Key);
                        }

                    }
                }

                // Atlas entries are removed after the loop for the same reason:
                // mRemoveAtlasInfoMap is being enumerated above.
                for (int i = 0; i < removeList.Count; ++i)
                {
                    string name = removeList[i];
                    if (!string.IsNullOrEmpty(name))
                    {
                        mRemoveAtlasInfoMap.Remove(name);
                    }
                }
                

                // Devices at hardware level 2 or above use a fixed threshold of 20 instead of the
                // configured one. With 20, a total weight of 21 triggers the cleanup and a weight
                // of 20 does not.
                int needResourceNum = xyjClient.Setting.UnLoadUI.UnLoadResouceThreshod;
                if (HardWareQuality.HardWareLevel >= 2)
                {
                    needResourceNum = 20;
                }

                // This order matters: parked textures are released first, so UnloadUnusedAssets
                // can free them in the same pass.
                if (force || mNeedUnloadResouce > needResourceNum )
                {
                    ClearUnloadLit();
                    mNeedUnloadResouce = 0;
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }

    /// <summary>
    /// Panels listed here get the loading window while DownLoadWindow fetches them; names are kept
    /// unique.
    /// </summary>
    private List<string> mUsingLoadingPanelWindows = new List<string>();
    /// <summary>
    /// Ignores empty names and duplicates.
    /// </summary>
    public void AddUsingLoadingPanelWindow(string panelName)
    {
        if (string.IsNullOrEmpty(panelName) || mUsingLoadingPanelWindows == null || mUsingLoadingPanelWindows.Contains(panelName))
        {
            return;
        }
        mUsingLoadingPanelWindows.Add(panelName);

    }
    public void ClearUsingLoadingPanelWindow()
    {
        if (mUsingLoadingPanelWindows != null)
        {
            mUsingLoadingPanelWindows.Clear();
        }
    }

    #endregion
    /// <summary>
    /// Fills a material from loaded textures by naming convention. For a material named "hero", the
    /// main texture comes from "hero_rgb", or from "hero" if that is missing, and "_AlphaTex" comes
    /// from "hero_alpha". Textures not found leave the slot unchanged.
    /// </summary>
    public void RefurbishMat(Material mat)
    {
        if (mat == null)
        {
            return;
        }
        Texture texture = GetTexture(string.Format("{0}_rgb", mat.name));
        if (texture != null)
        {
            mat.mainTexture = texture;
        }
        else
        {
            texture = GetTexture(mat.name);
            if (texture != null)
            {
                mat.mainTexture = texture;
            }
        }

        texture = GetTexture(string.Format("{0}_alpha", mat.name));
        if (texture != null)
        {
            mat.SetTexture("_AlphaTex", texture);
        }
    }

    /// <summary>
    /// Searches the loaded store first, then resources parked in the unloaded list but not yet
    /// released; returns null if neither has the name.
    /// </summary>
    public Texture GetTexture(string name)
    {
        Texture texture = mLoadedResources.GetTexture(name);
        if (texture != null)
            return texture;

        // A hit here uses a texture whose reference count already reached zero, so this path logs
        // a warning.
        texture = FindUnloadTexure(name);
        return texture;
    }

    /// <summary>
    /// Only the loaded store is searched; parked audio clips are not found.
    /// </summary>
    public AudioClip GetAudioClip(string name)
    {
       return mLoadedResources.GetAudioClip(name);
    }

    //得到物体和子物体上所有UITexture的材质
    public void GetAllMat(GameObject gObj)
    {
        // Logs the distinct materials used by all widgets under gObj, including inactive ones. It
        // is diagnostic only and changes nothing.
        UIWidget[] widgets = gObj.GetComponentsInChildren<UIWidget>();
        List<Material> materials = new List<Material>();
        foreach (UIWidget widget in widgets)
        {
            if (widget.material == null)
            {
                continue;
            }
            if (!materials.Contains(widget.material))
            {
                materials.Add(widget.material);
            }
        }
        ClientCommon.Log(gObj.name + " : materials Count = " + materials.Count);
        foreach (Material mat in materials)
        {
            ClientCommon.Log("mat = " + mat.name);
        }
    }
    /// <summary>
    /// Parents the object under the GrayTexture folder, so it lives as long as the manager.
    /// </summary>
    public void AddGray(GameObject go)
    {
        if (go == null)
        {
            return;
        }
        go.transform.parent = grayFolder.transform;
    }


    /// <summary>
    /// 移除资源引用计数，判断是否销毁
    /// </summary>
    /// <param name="name"></param>
    public void RemoveLoadWindow(string name)
    {
        // Decrements the count of each dependency of the panel. A resource that reaches zero
        // leaves the loaded store and is parked in the unloaded list, so a reopened window can
        // take it back without a download.
        try
        {
            if (panelData == null)
            {
                return;
            }
            UIResourceData data = panelData.GetData(name);
            if(data == null)
            {
                return;
            }
            for (int i=0; i<data.mDependence.Count; i++)
            {
                ResourceData resourceData = data.mDependence[i];
                if(resourceData == null)
                {
                    continue;
                }
                // CutRefCount returns the entry after decrementing, or null when the path is not
                // in the loaded store.
                ResourceInfo curResourceInfo = mLoadedResources.CutRefCount(resourceData.mPath);
                if (curResourceInfo != null && curResourceInfo.mRefCount <= 0)
                {
                    mLoadedResources.Remove(curResourceInfo);


                    // When a resource with the same path is already parked, this duplicate entry
                    // is not added; its texture and clip references are dropped instead.
                    if (IsContainUnloadResource(resourceData.mPath) == null)
                    {
                        mUnloadedResources.Add(curResourceInfo);
                    }
                    else
                    {
                        if (curResourceInfo.mTexture != null)
                        {
                            curResourceInfo.mTexture = null;
                        }
                        if (curResourceInfo.mAudioClip != null)
                        {
                            curResourceInfo.mAudioClip = null;
                        }
                    }
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }

    /// <summary>
    /// 是否存在未需要卸载的资源
    /// </summary>
    /// <param name="resourcePath"></param>
    /// <returns></returns>
    public ResourceInfo IsContainUnloadResource(string resourcePath)
    {
        if(mUnloadedResources == null)
        {
            return null;
        }
        
        int count = mUnloadedResources.Count;
        for (int i = 0; i < count; ++i)
        {
           if( mUnloadedResources[i].mPath == resourcePath)
           {
               return mUnloadedResources[i];
           }
        }
        return null;
    }

    /// <summary>
    /// 查找贴图是否加载过
    /// </summary>
    /// <param name="texName"></param>
    /// <returns></returns>
    public Texture FindUnloadTexure(string texName)
    {
        // Matches by asset name (mName), not by path, and returns the first match in the list.
        if(string.IsNullOrEmpty(texName))
        {
            return null;
        }

        for (int i = 0; i < mUnloadedResources.Count; ++i)
        {
            ResourceInfo curResourceInfo=mUnloadedResources[i];

            bool find = string.Equals(texName, curResourceInfo.mName);
            if (find)
            {
                ClientCommon.Log("FindUnloadTexure find texutre, maybe this is error!!!!!" + texName);
                return curResourceInfo.mTexture;
            }
        }
        return null;
        
    }

    /// <summary>
    /// Decrements each dependency of the named atlas or font from the icon data. When a count
    /// reaches zero, the instantiated child and its "_Gray" copy are destroyed and the entry leaves
    /// the loaded store.
    /// </summary>
    private void RemoveAtlasData(string name)
    {
        try
        {
            if (iconData == null)
            {
                return;
            }
            UIResourceData data = iconData.GetData(name);
            if (data == null)
            {
                return;
            }
            for (int i = 0; i < data.mDependence.Count; i++)
            {
                ResourceData resourceData = data.mDependence[i];
                if (resourceData == null)
                {
                    continue;
                }
                // A name missing from the icon data, or a dependency missing from the store,
                // leaves the store unchanged.
                ResourceInfo curResourceInfo = mLoadedResources.CutRefCount(resourceData.mPath);
                if (curResourceInfo != null && curResourceInfo.mRefCount <= 0)
                {
                    {
                        // Texture and material references are cleared before Destroy, so the atlas
                        // child no longer references them.
                        UIAtlas atlas = ObjectCommon.GetChildComponent<UIAtlas>(gameObject, name);
                        if (atlas != null)
                        {
                            if (atlas.spriteMaterial != null)
                            {
                                atlas.spriteMaterial.mainTexture = null;
                            }
                            //修复UIAtlas的内存泄漏问题,在析构函数里面还是会泄漏，那就直接置空得了
                            atlas.spriteMaterial = null;
                        }

                        NGUITools.Destroy(ObjectCommon.GetChild(gameObject, name, false));

                        // The gray copy made by GetGrayAtlas is released together with the normal
                        // atlas.
                        atlas = ObjectCommon.GetChildComponent<UIAtlas>(gameObject, name + GrayName);
                        if (atlas != null)
                        {
                            if (atlas.spriteMaterial != null)
                            {
                                atlas.spriteMaterial.mainTexture = null;
                            }
                            //修复UIAtlas的内存泄漏问题,在析构函数里面还是会泄漏，那就直接置空得了
                            atlas.spriteMaterial = null;
                        }
                        NGUITools.Destroy(ObjectCommon.GetChild(gameObject, name + GrayName, false));
                    }
                    mLoadedResources.Remove(curResourceInfo);
                }
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
    }
    /// <summary>
    /// Reads panelData directly, so it throws when the panel data fails to load.
    /// </summary>
    public bool ExistPanel(string name)
    {
        UIResourceData data = panelData.GetData(name);
        if (data == null)
        {
            return false;
        }
        return true;
    }
    /// <summary>
    /// Starts loading a window. Dependencies already loaded get one more reference, parked ones are
    /// revived with a count of 1, and only the rest are downloaded. The batch completion then
    /// instantiates the window, or refreshes it when existWindow is true.
    /// </summary>
    public WWWLoaderBatch DownLoadWindow(string name,WWWLoaderBatch.BatchComplete fun,bool existWindow =false)
    {
        try
        {
            if (panelData == null)
            {
                return null;
            }
            UIResourceData data = panelData.GetData(name);
            if(data == null)
            {
                UnityEngine.Debug.LogWarning(name +" not find!");
                return null;
            }

            // The manager's handler runs before the caller's fun because AddWWWLoaderQueueToBatch
            // appends fun after it.
            WWWLoaderBatch.BatchComplete managerFun = null;
            if(!existWindow)
            {
                managerFun =new WWWLoaderBatch.BatchComplete(DownloadWindowEnd);
            }
            else
            {
                managerFun =new WWWLoaderBatch.BatchComplete(RefurbishWindowEnd);
            }
            List<object> batchParams = new List<object>();
            // The handlers read the panel name back from batchParams[0].
            batchParams.Add(name);


            string winPath = string.Empty;
            WWWLoaderBatch batch = null;
            List<string> depends = new List<string>();
            foreach(ResourceData resourceData in data.mDependence)
            {
                // Newly downloaded dependencies are not counted here; the completion handlers
                // register them when the batch finishes.
                if (!mLoadedResources.Contains(resourceData.mPath))
                {
                    ResourceInfo resourceInfo = IsContainUnloadResource(resourceData.mPath);
                    if (resourceInfo == null)
                    {
                        depends.Add(resourceData.mPath);
                    }
                    else
                    {
                        // A revived entry is moved back with a count of 1, the same as one fresh
                        // load.
                        mUnloadedResources.Remove(resourceInfo);
                        resourceInfo.mRefCount = 1;
                        mLoadedResources.AddResourceInfo(resourceInfo);
                    }
                }
                else
                {
                    mLoadedResources.AddRefCount(resourceData.mPath);
                }
            }
            winPath = data.mPanelData.mPath;
            // Window batches use the highest download priority.
            batch = AddWWWLoaderQueueToBatch(winPath, depends, fun, managerFun, false, batchParams, AssetPRI.DownloadPRI_Superlative);

            // The loading window opened here is closed by DownloadWindowEnd or RefurbishWindowEnd
            // when the batch completes.
            if (mUsingLoadingPanelWindows.Contains(name))
            {
                GameUIManager.instance.ShowLoadingWindow(Common.LoadingWord.Loading, true);
            }

            return batch;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning("DownLoadWindow Exception: " + e.ToString());
        }
        return null;
    }
    /// <summary>
    /// Returns null when dependes is null or the URL is empty; an empty list is accepted. When a
    /// batch with the same URL and dependencies exists, only fun is attached to it; managerFun is
    /// attached only to a new batch.
    /// </summary>
    private WWWLoaderBatch AddWWWLoaderQueueToBatch
        (string mainAssetUrl, List<string> dependes, WWWLoaderBatch.BatchComplete fun, WWWLoaderBatch.BatchComplete managerFun,bool isDetect,
             List<object> batchParams = null,
             AssetPRI assetPRIType = AssetPRI.DownloadPRI_Common)
    {
        if ((dependes == null) || string.IsNullOrEmpty(mainAssetUrl))
        {
            return null;
        }
        WWWLoaderBatch batch = BatchManager.instance.GetBatchIfExist(mainAssetUrl, dependes);      
        if (batch != null)
        {
            batch.CmpInsertElementToBatch(fun);
            return batch;
        }

        batch = BatchManager.instance.CreateBatchLoader(mainAssetUrl, dependes, batchParams, assetPRIType);
        if (batch == null)
        {
            return null;
        }
        // Combining fun with managerFun makes one delegate that calls managerFun first. When both
        // are the same delegate they are not combined, so the handler does not run twice.
        if(fun != managerFun )
        {
            managerFun += fun;
        }
        batch.CmpInsertElementToBatch(managerFun);

        return batch;
    }


    /// <summary>
    /// Writes "Data/gui/" plus the path into the shared builder and returns nothing; for mPath
    /// "a.bundle" the builder holds "Data/gui/a.bundle". The caller reads strBuilder afterwards.
    /// </summary>
    protected void GetResourcePath(ResourceData resourceData)
    {
        if (resourceData == null)
        {
            return;
        }
        emptyStrBuilder.AppendFormat("{0}/{1}/{2}", "Data", "gui", resourceData.mPath);
    }

    /// <summary>
    /// Completion for DownLoadWindow with existWindow true. It closes the loading window, registers
    /// the downloaded dependencies, and asks GameUIManager to refresh the existing panel. It stops
    /// early on a partial batch or a main-loader error.
    /// </summary>
    protected void RefurbishWindowEnd(WWWLoaderBatch loaderBatch)
    {
        if (loaderBatch == null || !loaderBatch.IsBatchLoadCompleted)
            return;

        try
        {
            //close the loading window
            if (GameUIManager.instance.IsPanelVisible("loading_panel"))
            {
                GameUIManager.instance.CloseWindowToRollback("loading_panel");
            }

            if (loaderBatch.MainLoader != null && !string.IsNullOrEmpty(loaderBatch.MainLoader.GetError()))
                return;

            List<Loader> resList = new List<Loader>();

            // The first queue entry is skipped; the others are the dependency loaders that
            // DownLoadWindow queued.
            for (int i = 1; i < loaderBatch.AssetLoaderQueue.Count; i++)
            {
                if (loaderBatch.AssetLoaderQueue[i] != null)
                    resList.Add(loaderBatch.AssetLoaderQueue[i]);
            }
            // batchParams[0] is the panel name set in DownLoadWindow.
            string panelName = loaderBatch.batchParams[0] as string;

            if (resList == null)
            {
                GameUIManager.instance.RefurbishWindow(panelName);
                return;
            }

            for (int i = 0; i < resList.Count; ++i)
            {
                Loader mainLoader = resList[i];
                if (mainLoader == null)
                    continue;

                UnityEngine.Object[] objects = mainLoader.LoadAll();
                if (objects == null)
                    continue;

                // A path already in the store, for example loaded by another batch meanwhile, gets
                // one more reference instead of a second entry.
                if (!mLoadedResources.Contains(mainLoader.url))
                {
                    if (objects.Length > 0)
                    {
                        // The entry is named after the first loaded object, and only that object
                        // is stored, as a Texture or, failing that, an AudioClip.
                        ResourceInfo curResourceInfo = mLoadedResources.AddResourceInfo(mainLoader.url, objects[0].name);
                        Texture texture = objects[0] as Texture;
                        if (texture != null)
                        {
                            if (curResourceInfo != null)
                            {
                                curResourceInfo.mTexture = texture;
                            }
                        }
                        else
                        {
                            AudioClip clip = objects[0] as AudioClip;
                            if (clip != null)
                            {
                                if (curResourceInfo != null)
                                {
                                    curResourceInfo.mAudioClip = clip;
                                }
                            }
                        }
                    }

                }
                else
                {
                    mLoadedResources.AddRefCount(mainLoader.url);
                }

            }
            // Runs only when no exception was thrown above; any exception is logged and the
            // refresh is skipped.
            GameUIManager.instance.RefurbishWindow(panelName);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
        
    }  
    /// <summary>
    /// Completion for a new window. It needs a completed batch with a main loader and a panel name,
    /// registers the dependencies as RefurbishWindowEnd does, and then hands the main loader to
    /// GameUIManager to create the window.
    /// </summary>
    protected void DownloadWindowEnd(WWWLoaderBatch batch)
    {    
         if (batch == null)
            return;

        if (batch.AssetLoaderQueue == null || batch.AssetLoaderQueue.Count < 1 || !batch.IsBatchLoadCompleted)
            return;
        try
        {
            //close the loading window
            if (GameUIManager.instance.IsPanelVisible("loading_panel"))
            {
                GameUIManager.instance.CloseWindowToRollback("loading_panel");
            }

            Loader mainWin = batch.MainLoader;
            if (mainWin == null || batch.batchParams.Count < 1)
            {
                return;
            }

            List<Loader> resList = new List<Loader>();

            for (int i = 1; i < batch.AssetLoaderQueue.Count; i++)
            {
                if (batch.AssetLoaderQueue[i] != null)
                    resList.Add(batch.AssetLoaderQueue[i]);
            }

            string panelName = batch.batchParams[0] as string;

            // Unlike RefurbishWindowEnd, LoadAll is only called for dependencies that are not
            // already in the store.
            for (int i = 0; i < resList.Count; ++i)
            {
                Loader mainLoader = resList[i];
                if (mainLoader == null)
                    continue;

                if (!mLoadedResources.Contains(mainLoader.url))
                {
                    UnityEngine.Object[] objects = mainLoader.LoadAll();
                    if (objects == null)
                        continue;
                    if (objects.Length > 0)
                    {
                        ResourceInfo curResourceInfo = mLoadedResources.AddResourceInfo(mainLoader.url, objects[0].name);
                        Texture texture = objects[0] as Texture;
                        if (texture != null)
                        {
                            if (curResourceInfo != null)
                            {
                                curResourceInfo.mTexture = texture;
                            }
                        }
                        else
                        {
                            AudioClip clip = objects[0] as AudioClip;
                            if (clip != null)
                            {
                                if (curResourceInfo != null)
                                {
                                    curResourceInfo.mAudioClip = clip;
                                }
                            }
                        }
                    }

                }
                else
                {
                    mLoadedResources.AddRefCount(mainLoader.url);
                }

            }
            // The window is created only after its textures and clips are in the store, so
            // RefurbishMat and GetAudioClip can find them.
            GameUIManager.instance.InstantiateWindow(mainWin, panelName);
        }
        catch (Exception e)
        {
            Common.DebugLog.LogException(e.ToString());
        }
    }

    /// <summary>
    /// 获取资源
    /// 没有资源则添加回调
    /// </summary>
    public T GetResource<T>(string name,T compoment, Loader.LoadCompleteCallBack_UpLayer fun) where T : class
    {
        // Only returns a component that is already present and never starts a load. compoment
        // supplies the component type through GetType, so it must not be null.
        GameObject child = ObjectCommon.GetChild(gameObject, name, false);
        if (child != null)
        {
           
            return child.GetComponent(compoment.GetType()) as T;
        }
        return default(T);
    }
    /// <summary>
    /// Returns the component of type T on the child with this name. When it is missing, it starts
    /// ResourceInstantiate and returns null; the caller has to ask again after fun fires or the
    /// child appears.
    /// </summary>
    public T GetResource<T>(string name, WWWLoaderBatch.BatchComplete fun) where T : class
    {
        try
        {
            GameObject child = ObjectCommon.GetChild(gameObject, name, false);
            T compoment = null;
            if (child != null)
            {
                compoment =child.GetComponent(typeof(T)) as T;
                if( compoment != null)
                {
                    return compoment;
                }
            }
            // Each call that misses requests a load; AddWWWLoaderQueueToBatch merges repeat
            // requests into the existing batch when its URL and dependency list match.
            if (child == null || compoment == null )
            {
                ResourceInstantiate(name, fun);
            }
            return default(T);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning(e.ToString());
        }
        return default(T);
    }

    /// <summary>
    /// When the atlas is found, the sprite's use of it is recorded for the unload bookkeeping; a
    /// null sprite records nothing.
    /// </summary>
    public UIAtlas GetAtlasResource(string name, UISprite sprite = null, WWWLoaderBatch.BatchComplete fun = null)
    {
        UIAtlas atlas = this.GetResource<UIAtlas>(name, fun);
        if (atlas != null)
        {
            AddAtlasMap(sprite, name);
        }
        return atlas;
    }

    /// <summary>
    /// Keeps the sprite-to-atlas map and the per-atlas sprite counts in step. A new sprite adds 1
    /// to its atlas. A sprite moved from atlas A to atlas B takes 1 from A, stamping the time when
    /// A reaches 0, and adds 1 to B. The same sprite on the same atlas again changes no count.
    /// </summary>
    private void AddAtlasMap(UISprite sprite, string name)
    {
        try
        {
            if (sprite != null)
            {
                if (!mUISpriteAtlasNameMap.ContainsKey(sprite))
                {
                    // Setting time to float.MaxValue keeps an atlas whose count had dropped to 0
                    // from being removed once it is in use again.
                    if (mRemoveAtlasInfoMap.ContainsKey(name))
                    {
                        //这样可以在资源没有删除之前获得资源，然后在赋值图集
                        mRemoveAtlasInfoMap[name].count += 1;
                        mRemoveAtlasInfoMap[name].time = float.MaxValue;
                    }
                    else
                    {
                        RemoveAtlasInfo info = new RemoveAtlasInfo();
                        mRemoveAtlasInfoMap.Add(name, info);
                        mRemoveAtlasInfoMap[name].count = 1;
                        mRemoveAtlasInfoMap[name].time = float.MaxValue;
                    }
                }
                else if (mUISpriteAtlasNameMap.ContainsKey(sprite) && mUISpriteAtlasNameMap[sprite] != name)
                {
                    //减少原来相同图集的引用计数
                    string preAtlasName = mUISpriteAtlasNameMap[sprite];

                    // The count is never taken below 0; the release time starts when the last
                    // sprite leaves.
                    if (mRemoveAtlasInfoMap.ContainsKey(preAtlasName) && mRemoveAtlasInfoMap[preAtlasName].count >= 1)
                    {
                        mRemoveAtlasInfoMap[preAtlasName].count--;
                        if (mRemoveAtlasInfoMap[preAtlasName].count <= 0)
                        {
                            mRemoveAtlasInfoMap[preAtlasName].time = Time.realtimeSinceStartup;
                        }

                    }


                    if (mRemoveAtlasInfoMap.ContainsKey(name))
                    {
                        //这样可以在资源没有删除之前获得资源，然后在赋值图集
                        mRemoveAtlasInfoMap[name].count += 1;
                        mRemoveAtlasInfoMap[name].time = float.MaxValue;
                    }
                    else
                    {
                        RemoveAtlasInfo info = new RemoveAtlasInfo();
                        mRemoveAtlasInfoMap.Add(name, info);
                        mRemoveAtlasInfoMap[name].count = 1;
                        mRemoveAtlasInfoMap[name].time = float.MaxValue;
                    }
                }

                // Done last, so the counting above can still read the sprite's old atlas name.
                mUISpriteAtlasNameMap[sprite] = name;


            }

        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning("AddAtlasMap Exception: " + e.ToString());
            return;
        }
        
    }

    /// <summary>
    /// Reverses AddAtlasMap for one sprite. It takes 1 from the atlas the map holds for the sprite
    /// (the name argument is not read), stamps the time at 0, detaches the atlas and forgets the
    /// sprite. A sprite not in the map is ignored.
    /// </summary>
    public void ReduceAtlasCount(UISprite sprite, string name)
    {
        try
        {
            if (sprite != null && mUISpriteAtlasNameMap != null && mUISpriteAtlasNameMap.ContainsKey(sprite))
            {
                string AtlasName = mUISpriteAtlasNameMap[sprite];

                //防止Key不存在，先判断一次
                if (!string.IsNullOrEmpty(AtlasName) && mRemoveAtlasInfoMap[AtlasName] != null &&
                    mRemoveAtlasInfoMap.ContainsKey(AtlasName) && mRemoveAtlasInfoMap[AtlasName].count >= 1)
                {
                    mRemoveAtlasInfoMap[AtlasName].count--;
                    if (mRemoveAtlasInfoMap[AtlasName].count <= 0)
                    {
                        mRemoveAtlasInfoMap[AtlasName].time = Time.realtimeSinceStartup;
                    }
                }
                //只需要减少图集的引用计数，而不需要设置图集，否则引用计数就不对
                sprite.atlas = null;
                mUISpriteAtlasNameMap.Remove(sprite);
            }
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogWarning("ReduceAtlasCount Exception: " + e.ToString());
            return;
        }

    }


    /// <summary>
    /// Returns a gray copy of the atlas, named with "_Gray" (for "items", "items_Gray"). An
    /// existing child with that name is reused; otherwise the atlas is cloned under the manager
    /// with a cloned material using the gray shader, so the original atlas's material is not
    /// touched.
    /// </summary>
    public UIAtlas GetGrayAtlas(UIAtlas atlas)
    {
        if (atlas == null)
        {
            return null;
        }


        // A name that already contains "_Gray" is used as is, so a gray atlas maps to itself.
        string name = atlas.name;
        if (!name.Contains(GrayName))
        {
            name = atlas.name + GrayName;
        }

        GameObject grayAtlas = ObjectCommon.GetChild(gameObject, name, false);
        if (grayAtlas != null)
        {
            return grayAtlas.GetComponent<UIAtlas>();
        }

        UIAtlas newAtlas = GameObject.Instantiate(atlas) as UIAtlas;
        newAtlas.name = name;
        newAtlas.transform.parent = gameObject.transform;
        newAtlas.transform.localPosition = Vector3.zero;
        newAtlas.transform.localScale = Vector3.one;
        newAtlas.transform.localRotation = new Quaternion(0, 0, 0, 0);

        if (newAtlas != null)
        {
            // The material is cloned before the shader change, because the cloned atlas still
            // shares the original's material.
            Material grayMat = GameObject.Instantiate(newAtlas.spriteMaterial) as Material;
            grayMat.shader = Shader.Find("Unlit/Transparent Colored(Gray)");
            newAtlas.spriteMaterial = grayMat;
            return newAtlas;
        }

        return null;
    }

    /// <summary>
    /// Returns the resources in the order of names only when all exist, and calls fun at once in
    /// that case. Otherwise each missing one starts loading, fun is queued with the names for
    /// UnLoadResource to fire later, and null is returned.
    /// </summary>
    public List<T> GetResources<T>(List<string> names, ExUIRichLabel.VoidDelegate fun) where T : class
    {
        List<T> resourceList = new List<T>();
        bool complete = true;

        foreach (string name in names)
        {
            T resource = this.GetResource<T>(name, null);
            if (resource != null)
            {
                resourceList.Add(resource);
            }
            else
            {
                complete = false;
            }
        }

        if (complete)
        {
            if (fun != null)
            {
                fun();
            }
            return resourceList;
        }
        else
        {
            // The pending entry holds the caller's names list, not a copy.
            UnLoadResources unload;
            unload.resources = names;
            unload.loadedFun = fun;
            munLoadResourcesList.Add(unload);
            return null;
        }
    }

    /// <summary>
    /// Loads an atlas or font described by the icon data with high priority, queueing only
    /// dependencies not yet in the store. An unknown name calls fun with null at once, so waiting
    /// callers are not left hanging.
    /// </summary>
    private WWWLoaderBatch ResourceInstantiate(string name, WWWLoaderBatch.BatchComplete fun)
    {
        
        if (iconData == null)
        {
            return null;
        }
        UIResourceData data = iconData.GetData(name);
        if (data == null)
        {
            if (fun != null)
            {
                fun(null);
            }
            return null;
        }
        WWWLoaderBatch batch = null;
        List<string> depends = new List<string>();

        string winPath = string.Empty;
        for (int i = 0; i < data.mDependence.Count; i++)
        {
            ResourceData resourceData = data.mDependence[i];
            if (!mLoadedResources.Contains(resourceData.mPath))
            {
                depends.Add(resourceData.mPath);
            }
        }
        winPath = data.mPanelData.mPath;

        // ResourceInstantiateComplete runs before fun on a new batch, so the child exists by the
        // time fun runs.
        batch = AddWWWLoaderQueueToBatch(winPath, depends,fun, ResourceInstantiateComplete,false, null, AssetPRI.DownloadPRI_High);
        return batch;
    }

    /// <summary>
    /// Registers the batch's dependencies and instantiates its main asset as a child of the
    /// manager, where GetResource finds it by name. It returns early when a child named after the
    /// main loader's URL already exists.
    /// </summary>
    private void ResourceInstantiateComplete(WWWLoaderBatch loaderBatch)
    {
        if (loaderBatch == null || loaderBatch.AssetLoaderQueue == null || loaderBatch.MainLoader == null)
        {
            return;
        }

        GameObject gObj = ObjectCommon.GetChild(gameObject, loaderBatch.MainLoader.url, false);

        if (gObj != null)
        {
            return;
        }
        List<Loader> resList = new List<Loader>();
        // As in the window handlers, the first queue entry is skipped and the rest are
        // dependencies.
        for (int i = 1; i < loaderBatch.AssetLoaderQueue.Count; i++)
        {
            if (loaderBatch.AssetLoaderQueue[i] != null)
                resList.Add(loaderBatch.AssetLoaderQueue[i]);
        }


         if(resList != null && resList.Count >0 )
        {
            for (int i = 0; i < resList.Count; ++i)
            {
                Loader mainLoader = resList[i];
                if (mainLoader == null)
                    continue;

                UnityEngine.Object[] objects = mainLoader.LoadAll();
                if (objects == null)
                    continue;

                // Only Texture dependencies are registered here; a first object of any other type
                // leaves the store without an entry for that path.
                if (!mLoadedResources.Contains(mainLoader.url))
                {
                    if (objects.Length > 0)
                    {
                        Texture texture = objects[0] as Texture;
                        if (texture != null)
                        {
                            ResourceInfo resourceInfo = mLoadedResources.AddResourceInfo(mainLoader.url, texture.name);
                            resourceInfo.mTexture = texture;
                        }
                    }

                }
                else
                {
                    mLoadedResources.AddRefCount(mainLoader.url);
                }

            }
        }
            

        // Reparenting changes the local transform values, so they are saved first and restored
        // after the new parent is set.
        gObj = loaderBatch.MainLoader.Instantiate() as GameObject;
        if (gObj == null)
            return;


        Transform obj = gObj.transform;

        Vector3 localPos = obj.localPosition;
        Vector3 localScale = obj.localScale;
        Quaternion localRot = obj.localRotation;

        obj.parent = gameObject.transform;
        obj.localPosition = localPos;
        obj.localScale = localScale;
        obj.localRotation = localRot;

        // For an atlas or a font, the material and its main texture are assigned back to
        // themselves; other objects are only reparented.
        UIAtlas atlas = gObj.GetComponent<UIAtlas>();
        if (atlas != null)
        {
            atlas.spriteMaterial = atlas.spriteMaterial;
            if (atlas.spriteMaterial != null)
            {
                atlas.spriteMaterial.mainTexture = atlas.spriteMaterial.mainTexture;
            }
            return;
        }

        UIFont font = gObj.GetComponent<UIFont>();
        if (font != null)
        {
            font.material = font.material;
            if (font.material != null)
            {
                font.material.mainTexture = font.material.mainTexture;
            }
            return;
        }


    }

    /// <summary>
    /// Single-asset form: it instantiates the asset under the manager with its local transform
    /// kept, skips a URL that already has a child, and does no dependency counting.
    /// </summary>
    private void ResourceInstantiateComplete(Loader asset)
    {
        GameObject gObj = ObjectCommon.GetChild(gameObject, asset.url, false);

        if (gObj != null)
        {
            return;
        }

        // A null result, for example an asset that is not a GameObject, ends the call without a
        // child.
        gObj = asset.Instantiate() as GameObject;
        if (gObj == null)
            return;

        Transform obj = gObj.transform;

        Vector3 localPos = obj.localPosition;
        Vector3 localScale = obj.localScale;
        Quaternion localRot = obj.localRotation;

        obj.parent = gameObject.transform;
        obj.localPosition = localPos;
        obj.localScale = localScale;
        obj.localRotation = localRot;
    }
}
