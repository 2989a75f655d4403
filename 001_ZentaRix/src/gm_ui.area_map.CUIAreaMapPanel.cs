/*
 * Runs the in-game map panel. It has an area page, a country page and a world page, and only one
 * of them is active at a time. OnShow reads the current map from MapMarkManager, builds the
 * coordinate transform, picks a page from the show parameter, and fills the marker list and the
 * icons from a template pool. While the area page is open, a coroutine moves the player arrow
 * every half second. Update drives the path display every frame and refreshes the radar objects
 * about twice a second. Radar objects sit in a 256-slot array indexed by entity local index, and
 * client events keep them and the branch-line label current.
 */
using System.Text;
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using ZentaRix;
using Common;
using T3GameClient;
using GalsaTix;
using UIAreaRadarInfo = NewRadarObjectInfo;

/// <summary>
/// A single static instance is exposed through GetInstance. Two groups of event handlers are
/// registered: branch events for the panel's whole life (Awake to OnRemove), and radar events for
/// each showing (OnShow to OnClose).
/// </summary>
public class CUIAreaMapPanel : GameUIPanelBase
{
    public GameObject mWindowObj;
    public UIPopupList mBranchPopList;
    private UIButton mBranchBtn;
    private UILabel mBranchLabel;
    /// <summary>
    /// Format string loaded in Awake. ShowBranchLine formats it with the current line id as
    /// argument 0.
    /// </summary>
    protected string mStrLineText = string.Empty;

    public GameObject mParentObj;

    public UISprite mSceneSprite;
    public ExUIListViewTest mCharacterList;
    public Transform mUserTran;

    public UILabel mSceneNameLab;
    public GameObject mNpcIconTempleteObj;
    public GameObject mPointTempleteObj;
    public ExUIRichLabel mLabelTemplete;
    public GameObject mMarkTemplete;
    public ExUITab[] mMarkTypeTabs;
    public UILabel m_PlayerPosLabel;
    /// <summary>
    /// Both fields are reset to Unknown in OnShow. Without that reset, SetMapType and SetNPCInfo
    /// would return early when the same page or mark type as last time is chosen again.
    /// </summary>
    protected MapType mMapType = MapType.MapType_Unknown;
    protected MarkType mMarkType = MarkType.MarkType_Unknown;
    protected UserEntity mUserEntity = null;
    protected byte mSelectCharacterType = 1;
    protected ushort mMapID = 0;
    /// <summary>
    /// Set by InitAreaMapData. When it is null, OnShow stops before any page or radar setup.
    /// </summary>
    protected CMapMarkInfo mCurMapInfo = null;


    /// <summary>
    /// Pooled templates for mark markers, icon sprites and labels. The pool is filled in
    /// OnReflectionInit and its instances are returned by the Clear methods.
    /// </summary>
    protected UIAreaMapTemPool mTempletePool = new UIAreaMapTemPool();
    /// <summary>
    /// Draws and updates the route to a clicked point or mark. It ticks in Update and is cleared in
    /// OnClose.
    /// </summary>
    protected UIAreaMapPath mAreaPath = new UIAreaMapPath();
    /// <summary>
    /// Converts between world positions and map-local positions. It is initialised with the sprite
    /// width and then given the current map's matrix in InitAreaMapData.
    /// </summary>
    protected UIAreaMapPosTool mAreaPosTool = new UIAreaMapPosTool();

    protected List<UIAreaMapIconInfo> mNpcIconList = new List<UIAreaMapIconInfo>();
    protected List<ExUIRichLabel> mNpcLabelList = new List<ExUIRichLabel>();
    /// <summary>
    /// Maps each displayed mark's data to its marker so that Move2Target and MoveEnd can find it. A
    /// key that is already present is not added again.
    /// </summary>
    protected Dictionary<CMarkInfo, UIAreaMapMarkInfo> mMarkInfoList = new Dictionary<CMarkInfo, UIAreaMapMarkInfo>();


    protected Dictionary<string, byte> mBranchList = new Dictionary<string, byte>();

    private Vector3 mPlayerPosition = Vector3.zero;
    private Vector3 mPlayerIconOriSize = Vector3.zero;
    private Vector3 mTempVector3 = Vector3.zero;
    private Vector3 mMainFrameToPlayerOffset = Vector3.zero;
    private Vector3 mPlayerIconOriScale = Vector3.zero;
    private int mPlayerPosX = 0;
    private int mplayerPosY = 0;

    /// <summary>
    /// Defaults to NPC. InitAreaMapData sets Monster for wild and BianJing scenes, and a mark-type
    /// tab click sets it to the tab index plus one.
    /// </summary>
    protected MarkType mCurMarkType = MarkType.MarkType_NPC;

    /// <summary>
    /// Holds the panel whose Awake ran most recently. It is null until then.
    /// </summary>
    private static CUIAreaMapPanel _Instance = null;

    #region MultiMap

    public static CUIAreaMapPanel GetInstance()
    {
        return _Instance;
    }

    public UIAreaMapPosTool GetUIAreaMapPosTool()
    {
        return mAreaPosTool;
    }

    private GameObject mAreaMapPage;

    private GameObject mCountryMapPage;

    private GameObject mWorldMapPage;

    private ExUITab mAreaTab;
    private ExUITab mCountryTab;
    private ExUITab mWorldTab;

    #endregion

    #region Radar Obj
    /// <summary>
    /// Allocated with 256 slots in OnShow, so any byte local index fits. Slot 0 is left to the user
    /// arrow, and the refresh loops only fill slots 1 to 254.
    /// </summary>
    private UIAreaRadarInfo[] mRadarObjArray = null;

    /// <summary>
    /// Makes RegisterRadarEvents and UnRegisterRadarEvents no-ops when called twice in a row. This
    /// keeps handlers from being added or removed more than once.
    /// </summary>
    private bool mIsRegistRadarEvent = false;

    /// <summary>
    /// Depth given to each new radar object. OnShow replaces it with mapList.user_depth when a map
    /// list exists.
    /// </summary>
    private int mUserSpriteDepth = 10;
    /// <summary>
    /// Update adds deltaTime here until the total reaches mUpdateRecycle (0.5 s), then resets it
    /// and refreshes the radar. At 60 fps that is about one refresh every 30 frames.
    /// </summary>
    private float mCurrentUpdate = 0.0f;
    private float mUpdateRecycle = 0.5f;
    #endregion


    #region MultiMap function
    /// <summary>
    /// The tab handlers ignore the sender, so ChangeTab can call them with null when a tab object
    /// is missing.
    /// </summary>
    private void AreaTabClick(ExUIWidget sender)
    {
        SetMapType(MapType.MapType_Area);
    }

    private void CountryTabClick(ExUIWidget sender)
    {
        SetMapType(MapType.MapType_Country);
    }

    private void WorldTabClick(ExUIWidget sender)
    {
        SetMapType(MapType.MapType_World);
    }

    /// <summary>
    /// Looks up children by fixed hierarchy paths, so renaming a child in the prefab breaks that
    /// lookup. It adds the country and world page components, wires the three page tabs, and
    /// subscribes to branch events for the panel's lifetime.
    /// </summary>
    private void Awake()
    {
        _Instance = this;

        mStrLineText = StringManagerParser.instance().GetStaticStringVal("Line");
        mBranchBtn = ObjectCommon.GetChildUIButton(gameObject, "Anchor/Window/Popup List/Popup List");
        EventDelegate.Add(mBranchBtn.onClick, OnBranchClick);
        mBranchLabel = ObjectCommon.GetChildUILabel(gameObject, "Anchor/Window/Popup List/Popup List/Label");
        if (mBranchLabel != null)
        {
            mBranchLabel.text = string.Empty;
        }

        mAreaMapPage = ObjectCommon.GetChild(gameObject, "Anchor");
        mCountryMapPage = ObjectCommon.GetChild(gameObject, "Anchor_country");
        if (mCountryMapPage != null)
        {
            mCountryMapPage.AddComponent<UIAreaCountryMap>();
        }

        mWorldMapPage = ObjectCommon.GetChild(gameObject, "Anchor_world");
        if (mWorldMapPage != null)
        {
            mWorldMapPage.AddComponent<UIAreaWorldMap>();
        }

        mAreaTab = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab0");
        if (mAreaTab != null)
        {
            mAreaTab.OnClickHandler = AreaTabClick;
        }

        mCountryTab = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab1");
        if (mCountryTab != null)
        {
            mCountryTab.OnClickHandler = CountryTabClick;
        }

        mWorldTab = ObjectCommon.GetChildExUITab(gameObject, "rAnchor/Tab2");
        if (mWorldTab != null)
        {
            mWorldTab.OnClickHandler = WorldTabClick;
        }

        RegisterEvents();
    }

    protected void RegisterEvents()
    {
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEServiceBranchChange, OnBranchChange);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELINEINIT, OnBranchChange);
    }

    protected void UnRegisterEvents()
    {
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEServiceBranchChange, OnBranchChange);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GELINEINIT, OnBranchChange);
    }
    #endregion

    /// <summary>
    /// The steps must run in this order. Button state comes first, then the state reset, then the
    /// map data. The page switch then relies on mCurMapInfo being set, and the radar array must
    /// exist before its events are registered and the flush runs.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        SetBrachBtnStatus();

        mMapType = MapType.MapType_Unknown;
        mMarkType = MarkType.MarkType_Unknown;

        MapType type = MapType.MapType_Unknown;

        // Without a current map nothing is shown. mRadarObjArray also keeps whatever value it had
        // before.
        if (!InitAreaMapData())
        {
            return;
        }

        mUserSpriteDepth = MapMarkManager.GetInstance().mapList != null ? MapMarkManager.GetInstance().mapList.user_depth : mUserSpriteDepth;

        // UserAtlasLoadComplete is passed as the load callback. It calls SetUserSprite again
        // without a callback, so the second pass applies the atlas once it is available.
        SetUserSprite(UserAtlasLoadComplete);

        // Stops an earlier FixedUpdateInfo loop. Otherwise each showing of the area page would
        // start one more loop.
        StopAllCoroutines();

        // The first list entry is parsed as an integer and cast to MapType. A missing list, an
        // empty list or a non-numeric entry leaves Unknown, which the next check turns into Area.
        List<string> paramList = showParam as List<string>;
        if (paramList != null && paramList.Count > 0)
        {
            int typeInt = 0;
            bool isSuccess = int.TryParse(paramList[0], out typeInt);
            if (isSuccess)
            {
                type = (MapType)typeInt;
            }
        }

        if (type == MapType.MapType_Unknown)
        {
            type = MapType.MapType_Area;
        }

        ChangeTab(type);
        ShowBranchLine();
        ServerBranchManager.GetInstance().GetBranchNum();

        // A fresh array for each showing. OnClose cleared the objects held by the previous one.
        mRadarObjArray = new UIAreaRadarInfo[256];

        // Subscribes first and then fills slots for entities already present.
        // UpdateAllEnityInRadar places them at once instead of waiting for the first half-second
        // tick in Update.
        RegisterRadarEvents();
        ForceFlushUI();
        UpdateAllEnityInRadar();
    }

    /// <summary>
    /// When the tab object exists, setting pressed is left to switch the page through its click
    /// handler. When it is missing, the handler is called directly so that SetMapType still runs.
    /// </summary>
    private void ChangeTab(MapType type)
    {
        switch (type)
        {
            case MapType.MapType_Country:
                if (mCountryTab != null)
                {
                    mCountryTab.pressed = true;
                }
                else
                {
                    CountryTabClick(null);
                }
                break;
            case MapType.MapType_World:
                if (mWorldTab != null)
                {
                    mWorldTab.pressed = true;
                }
                else
                {
                    WorldTabClick(null);
                }
                break;
            // Covers Area and any other value, so an unrecognised map type opens the area page.
            default:
                if (mAreaTab != null)
                {
                    mAreaTab.pressed = true;
                }
                else
                {
                    AreaTabClick(null);
                }
                break;
        }
    }

    /// <summary>
    /// Unlike OnClose, this also removes the branch handlers that Awake added.
    /// </summary>
    public override void OnRemove()
    {
        ClearRadarObjArray();
        UnRegisterEvents();
        UnRegisterRadarEvents();
    }

    /// <summary>
    /// Leaves the branch handlers registered, since they belong to the panel's lifetime and not to
    /// one showing.
    /// </summary>
    public override void OnClose()
    {
        ClearRadarObjArray();
        UnRegisterRadarEvents();
        if (mAreaPath != null)
        {
            mAreaPath.Clear();
        }
        StopAllCoroutines();
    }

    /// <summary>
    /// Prepares the pools and the position tool before the map is filled. If the scene sprite is
    /// missing, a width of 128 is used.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();

        mAreaPosTool.Init(mSceneSprite != null ? mSceneSprite.width : 128);

        if (mNpcIconTempleteObj != null && mLabelTemplete != null && mMarkTemplete != null)
        {
            UIAreaMapIconInfo iconTem = mNpcIconTempleteObj.AddComponent<UIAreaMapIconInfo>();
            UIAreaMapMarkInfo markTem = mMarkTemplete.AddComponent<UIAreaMapMarkInfo>();

            // Instances are created under the template's parent. The templates themselves are then
            // hidden so that only pooled copies appear.
            mTempletePool.Init(iconTem, mLabelTemplete, markTem, mNpcIconTempleteObj.transform.parent);

            mNpcIconTempleteObj.SetActive(false);
            mMarkTemplete.SetActive(false);
            mLabelTemplete.gameObject.SetActive(false);
        }

        if (mPointTempleteObj != null)
        {
            // The path point template and its parent let mAreaPath create route dots in the same
            // map space.
            mAreaPath.Init(mPointTempleteObj.transform, mPointTempleteObj.transform.parent, mAreaPosTool);
            mPointTempleteObj.SetActive(false);
        }
    }

    #region public functions
    /// <summary>
    /// Does nothing for a mark that has no displayed marker, for example one whose type is not
    /// currently shown.
    /// </summary>
    public void Move2Target(CMarkInfo info)
    {
        UIAreaMapMarkInfo targetInfo = null;
        if (!mMarkInfoList.TryGetValue(info, out targetInfo))
        {
            return;
        }
        targetInfo.ShowName();
        targetInfo.SetQuestPosition();
    }

    public void MoveEnd(CMarkInfo info)
    {
        UIAreaMapMarkInfo targetInfo = null;
        if (!mMarkInfoList.TryGetValue(info, out targetInfo))
        {
            return;
        }
        targetInfo.ClearName();
    }
    #endregion

    #region private function
    protected void OnCloseClick()
    {
        GameUIManager.instance.CloseWindowToRollback("activity_map_panel");
    }


    /// <summary>
    /// The channel window opens only when ServerBranchManager allows a line change.
    /// </summary>
    protected void OnBranchClick()
    {
        if (!ServerBranchManager.GetInstance().CanChangeLine())
        {
            return;
        }
        GameUIManager.instance.ShowWindow("chanel_panel", true, null, null);
    }

    /// <summary>
    /// Acts only when the click landed on the map parent and that same object is still pressed.
    /// This filters out drags that started elsewhere.
    /// </summary>
    protected void OnMapClick(GameObject gObj)
    {
        if (mParentObj != gObj)
        {
            return;
        }

        if (UICamera.lastHit.collider == null || UICamera.currentTouch == null)
        {
            return;
        }
        if (UICamera.lastHit.collider.gameObject != gObj || UICamera.currentTouch.pressed != gObj)
        {
            return;
        }

        // The hit point is moved into the scene sprite's parent space. ComputeLocal2WorldPos
        // writes the result into spritePos, which Move2Pos receives together with the current map
        // id.
        Vector3 pos = mSceneSprite.transform.parent.InverseTransformPoint(UICamera.lastHit.point);
        Vector3 spritePos = Vector3.zero;
        mAreaPosTool.ComputeLocal2WorldPos(ref spritePos, pos);

        mAreaPath.Move2Pos(mCurMapInfo.id, spritePos);
    }

    /// <summary>
    /// Tab index i selects (MarkType)(i + 1). For example, the tab at index 0 selects the value 1
    /// and the tab at index 1 selects 2.
    /// </summary>
    protected void OnMarkTypeClick(ExUIWidget sender)
    {
        if (sender == null || mMarkTypeTabs == null)
        {
            return;
        }

        for (int i = 0; i < mMarkTypeTabs.Length; i++)
        {
            if (mMarkTypeTabs[i] == sender)
            {
                mCurMarkType = (MarkType)(i + 1);
                SetNPCInfo(mCurMarkType);
            }
        }
    }

    /// <summary>
    /// Does nothing when the type is unchanged. Otherwise it hides every page first, so only the
    /// chosen page is active afterwards.
    /// </summary>
    protected void SetMapType(MapType mapType)
    {
        if (mMapType == mapType)
        {
            return;
        }

        CloseAllPage();

        mMapType = mapType;

        switch (mMapType)
        {
            case MapType.MapType_Area:
                {
                    if (mAreaMapPage != null)
                    {
                        mAreaMapPage.SetActive(true);
                    }

                    if (mSceneSprite != null && mCurMapInfo != null)
                    {
                        // Applies the map's configured offset to the scene sprite before the atlas
                        // is loaded.
                        mSceneSprite.transform.localPosition = new Vector3(mCurMapInfo.offsetX, mCurMapInfo.offsetY, 0.0f);
                    }

                    // SceneMapLoadComplete reruns SetMapInfo without a callback once the atlas
                    // batch finishes.
                    SetMapInfo(SceneMapLoadComplete);

                    TabAutoClick(mCurMarkType);

                    // Starts the player-arrow loop. StopAllCoroutines in OnShow and OnClose ends
                    // it.
                    StartCoroutine(FixedUpdateInfo());
                }
                break;
            case MapType.MapType_Country:
                {
                    if (mCountryMapPage != null)
                    {
                        mCountryMapPage.SetActive(true);
                    }
                }
                break;
            case MapType.MapType_World:
                {
                    if (mWorldMapPage != null)
                    {
                        mWorldMapPage.SetActive(true);
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Returns false only when MapMarkManager has no current map. A map with no config falls back
    /// to NPC marks.
    /// </summary>
    public bool InitAreaMapData()
    {
        mCurMapInfo = MapMarkManager.GetInstance().curMapInfo;
        if (mCurMapInfo == null)
        {
            return false;
        }

        PBGameMapConfig cfg = CMapManager.GetInstance().GetMapConfig(mCurMapInfo.id);

        if (cfg != null)
        {
            if (cfg.scene_type == PBEScenePlayType.eSPT_Wild
                || cfg.scene_type == PBEScenePlayType.esPT_BianJing)
            {
                mCurMarkType = MarkType.MarkType_Monster;
            }
            else
            {
                mCurMarkType = MarkType.MarkType_NPC;
            }
        }
        else
        {
            mCurMarkType = MarkType.MarkType_NPC;
        }

        mMapID = mCurMapInfo.id;

        if (mAreaPosTool != null && mCurMapInfo != null)
        {
            mAreaPosTool.ComputeTransMatrix(mCurMapInfo);
        }

        return true;
    }

    private void CloseAllPage()
    {
        if (mAreaMapPage != null)
        {
            mAreaMapPage.SetActive(false);
        }

        if (mCountryMapPage != null)
        {
            mCountryMapPage.SetActive(false);
        }

        if (mWorldMapPage != null)
        {
            mWorldMapPage.SetActive(false);
        }
    }

    /// <summary>
    /// Presses tab 0 for any type other than Monster and tab 1 for Monster, then returns. Pressing
    /// is expected to reach SetNPCInfo through OnMarkTypeClick. When the needed tab is missing,
    /// SetNPCInfo is called directly.
    /// </summary>
    private void TabAutoClick(MarkType type)
    {
        switch (type)
        {
            default:
                {
                    if (mMarkTypeTabs != null && mMarkTypeTabs.Length > 0 && mMarkTypeTabs[0] != null)
                    {
                        mMarkTypeTabs[0].pressed = true;
                        return;
                    }
                }
                break;
            case MarkType.MarkType_Monster:
                {

                    if (mMarkTypeTabs != null && mMarkTypeTabs.Length > 1 && mMarkTypeTabs[1] != null)
                    {
                        mMarkTypeTabs[1].pressed = true;
                        return;
                    }
                }
                break;
        }

        SetNPCInfo(type);
    }

    /// <summary>
    /// Releases the reference held for the old atlas before requesting the new one. The sprite is
    /// only switched when GetAtlasResource returns an atlas right away.
    /// </summary>
    protected void SetMapInfo(WWWLoaderBatch.BatchComplete fun = null)
    {
        if (mCurMapInfo == null || mSceneSprite == null)
        {
            return;
        }

        if (mSceneNameLab != null)
        {
            mSceneNameLab.text = mCurMapInfo.sceneName;
        }

        if (mSceneSprite.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(mSceneSprite, mSceneSprite.atlas.name);
        }

        UIAtlas atlas = UIResourceManager.instance.GetAtlasResource(mCurMapInfo.sceneSprite, mSceneSprite, fun);

        if (atlas != null)
        {
            mSceneSprite.atlas = atlas;
            mSceneSprite.spriteName = mCurMapInfo.sceneSprite;
            mSceneSprite.enabled = true;
        }
    }

    /// <summary>
    /// The batch argument is unused. The repeat call passes no callback, so the reload does not
    /// loop.
    /// </summary>
    private void SceneMapLoadComplete(WWWLoaderBatch NullPointer)
    {
        SetMapInfo();
    }

    protected void CloseMapInfo()
    {

    }

    protected void ShowBranchLine()
    {
        if (mBranchLabel != null)
        {
            int lineId = GameClient.GetInstance().LineId;
            mBranchLabel.text = string.Format(mStrLineText, lineId.ToString());
        }
    }

    /// <summary>
    /// Empties the popup, the name-to-branch dictionary and the selected value together, so no
    /// entries are left over.
    /// </summary>
    protected void CloseBranchLine()
    {
        if (mBranchPopList == null)
        {
            return;
        }
        mBranchPopList.Clear();
        mBranchList.Clear();
        mBranchPopList.value = string.Empty;
    }

    /// <summary>
    /// Does nothing when the type is unchanged. The old markers are returned before new ones are
    /// taken. Teleport marks are always placed, and the chosen type is placed only when it is not
    /// Teleport, so teleports are not placed twice. Icons and labels are refreshed last.
    /// </summary>
    protected void SetNPCInfo(MarkType markType)
    {
        if (mMarkType == markType)
        {
            return;
        }

        mMarkType = markType;

        RefurbishNPCList();

        ClearMarkInfo();

        RefurbishNPCInfo(MarkType.MarkType_Teleport);

        if (mMarkType != MarkType.MarkType_Teleport)
        {
            RefurbishNPCInfo(mMarkType);
        }

        RefurbishUIInfo();
    }

    /// <summary>
    /// The side list shows Teleport entries first, followed by entries of the current mark type.
    /// Null marks and list items that could not be created are skipped.
    /// </summary>
    protected void RefurbishNPCList()
    {
        if (mCharacterList == null || mCurMapInfo == null)
        {
            return;
        }

        mCharacterList.Clear();

        List<CMarkInfo> infos = mCurMapInfo.GetListByType(MarkType.MarkType_Teleport);
        if (infos == null)
        {
            infos = new List<CMarkInfo>();
        }

        infos.AddRange(mCurMapInfo.GetListByType(mMarkType));

        if (infos == null || infos.Count < 1)
        {
            return;
        }

        for (int i = 0; i < infos.Count; ++i)
        {
            CMarkInfo markInfo = infos[i];
            if (markInfo == null)
            {
                continue;
            }

            UIAreaMarkListItem item = mCharacterList.AddElmToList<UIAreaMarkListItem>();
            if (item == null)
            {
                continue;
            }

            item.SetMarkInfo(markInfo, mCurMapInfo, mAreaPath, this);
        }
    }

    /// <summary>
    /// Each mark gets a pooled marker positioned through mAreaPosTool. A marker is skipped when the
    /// pool returns none.
    /// </summary>
    protected void RefurbishNPCInfo(MarkType type)
    {
        List<CMarkInfo> infos = mCurMapInfo.GetListByType(type);

        if (infos == null || infos.Count < 1)
        {
            return;
        }

        for (int i = 0; i < infos.Count; i++)
        {
            CMarkInfo markInfo = infos[i];
            if (markInfo == null)
            {
                return;
            }

            UIAreaMapMarkInfo info = mTempletePool.GetMarkInfo();
            if (info == null)
            {
                continue;
            }

            info.SetInfo(markInfo, mAreaPosTool);

            if (!mMarkInfoList.ContainsKey(markInfo))
            {
                mMarkInfoList.Add(markInfo, info);
            }
        }
    }

    /// <summary>
    /// Returns the previous icons and labels to the pool, then places new ones at each entry's posX
    /// and posY in local space. iconType 1 gives a sprite, 2 gives a label, and other values are
    /// ignored.
    /// </summary>
    protected void RefurbishUIInfo()
    {
        ClearNPCIcon();

        List<CMarkUIInfo> list = mCurMapInfo.GetUIListByType(mMarkType);

        if (list == null || list.Count < 1)
        {
            return;
        }

        for (int i = 0; i < list.Count; ++i)
        {
            CMarkUIInfo uiInfo = list[i];

            if (uiInfo == null)
            {
                continue;
            }

            switch (uiInfo.iconType)
            {
                case 1:
                    {
                        UIAreaMapIconInfo sInfo = mTempletePool.GetSprite();
                        if (sInfo == null)
                        {
                            break;
                        }
                        sInfo.SetInfo(uiInfo);
                        sInfo.transform.localPosition = new Vector3(uiInfo.posX, uiInfo.posY, 0.0f);
                        mNpcIconList.Add(sInfo);
                    }
                    break;
                case 2:
                    {
                        ExUIRichLabel sLabel = mTempletePool.GetLabel();
                        if (sLabel == null)
                        {
                            return;
                        }
                        sLabel.text = uiInfo.text;
                        sLabel.transform.localPosition = new Vector3(uiInfo.posX, uiInfo.posY, 0.0f);
                        mNpcLabelList.Add(sLabel);
                    }
                    break;
            }
        }
    }

    /// <summary>
    /// Returns every tracked marker to the pool and then empties the map. A later RefurbishNPCInfo
    /// therefore starts with no tracked marks.
    /// </summary>
    protected void ClearMarkInfo()
    {
        foreach (KeyValuePair<CMarkInfo, UIAreaMapMarkInfo> ele in mMarkInfoList)
        {
            if (ele.Value == null)
            {
                continue;
            }

            mTempletePool.RemoeveMarkInfo(ele.Value);
        }

        mMarkInfoList.Clear();
    }

    /// <summary>
    /// Both lists are emptied after their items go back to the pool, so RefurbishUIInfo starts from
    /// zero.
    /// </summary>
    protected void ClearNPCIcon()
    {
        for (int i = 0; i < mNpcIconList.Count; ++i)
        {
            UIAreaMapIconInfo info = mNpcIconList[i];

            if (info == null)
            {
                continue;
            }

            mTempletePool.RemoeveSprite(info);
        }
        mNpcIconList.Clear();

        for (int i = 0; i < mNpcLabelList.Count; i++)
        {
            ExUIRichLabel label = mNpcLabelList[i];

            if (label == null)
            {
                continue;
            }

            mTempletePool.RemoeveLabel(label);
        }
        mNpcLabelList.Clear();
    }

    /// <summary>
    /// Handles both the branch-change event and the line-init event by rewriting the line label.
    /// </summary>
    protected void OnBranchChange(ClientEvent eve)
    {
        ShowBranchLine();
    }

    protected void UpdateChangeInfo()
    {

    }

    /// <summary>
    /// Loops until a StopAllCoroutines call or until the object is disabled, updating the arrow
    /// every 0.5 s.
    /// </summary>
    protected IEnumerator FixedUpdateInfo()
    {
        while (true)
        {
            UpdateUserPosition();

            yield return new WaitForSeconds(0.5f);
        };
    }

    /// <summary>
    /// Reused for each label update. Length is set to 0 before each new text is built.
    /// </summary>
    private StringBuilderEx mLabStrBuilder = new StringBuilderEx();
    /// <summary>
    /// Looks up entity 0 as the user only once and caches it. It does nothing until that entity is
    /// Ready. The label truncates toward zero, so local position (12.7, -3.4) shows "(12, -3)".
    /// </summary>
    protected void UpdateUserPosition()
    {
        if (mUserEntity == null)
        {
            mUserEntity = EntityManager.GetInstance().GetEntity(0) as UserEntity;
        }

        if (mUserEntity == null || mUserTran == null)
        {
            return;
        }

        if (mUserEntity.GetEntityStatus() != EntityCL.TEntityStatus.Ready)
        {
            return;
        }

        mAreaPosTool.SetTranPosByWorld(mUserTran, mUserEntity.GetPosition());

        // 旋转箭头
        mUserTran.localEulerAngles = new Vector3(0.0f, 0.0f, mAreaPosTool.dirChange - mUserEntity.entityOrg);

        if (m_PlayerPosLabel != null)
        {
            Vector3 currentUserPos = mUserTran.localPosition;
            mLabStrBuilder.Length = 0;
            mLabStrBuilder.AppendFormat("({0}, {1})", (int)currentUserPos.x, (int)currentUserPos.y);
            m_PlayerPosLabel.text = mLabStrBuilder.ToString();
        }
    }

    /// <summary>
    /// The path ticks every frame, while the radar refresh is throttled by mCurrentUpdate.
    /// </summary>
    protected void Update()
    {
        if (mAreaPath != null)
        {
            mAreaPath.OnUpdate();
        }

        if (mCurrentUpdate < mUpdateRecycle)
        {
            mCurrentUpdate += Time.deltaTime;
            return;
        }

        mCurrentUpdate = 0.0f;

        UpdateAllEnityInRadar();
    }

    /// <summary>
    /// Needs a map list, the user transform, a UISprite on it, and non-empty atlas and sprite
    /// names. Otherwise it leaves the current sprite as it is. On success it also sets depth and
    /// native size.
    /// </summary>
    private void SetUserSprite(WWWLoaderBatch.BatchComplete fun = null)
    {
        CMapList list = MapMarkManager.GetInstance().mapList;

        if (list == null || mUserTran == null)
        {
            return;
        }

        string uAtlas = list.user_atlas;
        string uSprite = list.user_sprite;
        int uDepth = list.user_depth;

        UISprite uSp = mUserTran.GetComponent<UISprite>();

        if (uSp == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(uSprite) || string.IsNullOrEmpty(uAtlas))
        {
            return;
        }

        if (uSp.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(uSp, uSp.atlas.name);
        }

        UIAtlas atlas = UIResourceManager.instance.GetAtlasResource(uAtlas, uSp, fun);

        if (atlas != null)
        {
            uSp.atlas = atlas;
            uSp.spriteName = uSprite;
            uSp.enabled = true;
            uSp.depth = uDepth;
            uSp.MakePixelPerfect();
        }
    }

    private void UserAtlasLoadComplete(WWWLoaderBatch NullPointer)
    {
        SetUserSprite();
    }
    #endregion

    #region Radar Function
    /// <summary>
    /// Adds the six radar handlers once per showing. OnClose and OnRemove remove them.
    /// </summary>
    private void RegisterRadarEvents()
    {
        if (mIsRegistRadarEvent)
        {
            return;
        }

        mIsRegistRadarEvent = true;
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIAddEntity, OnEntityAdded);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIDeleteEnity, OnEntityDeleted);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIRadarChangeEntityIcon, UpdateEntityIcon);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEFlushQuestState, UpdateAllEntityIcon);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, LoadSceneComplete);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEIMBATTLETOKENCHANGE, OnTokenChange);
    }

    private void UnRegisterRadarEvents()
    {
        if (!mIsRegistRadarEvent)
        {
            return;
        }

        mIsRegistRadarEvent = false;
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIAddEntity, OnEntityAdded);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIDeleteEnity, OnEntityDeleted);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIRadarChangeEntityIcon, UpdateEntityIcon);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEFlushQuestState, UpdateAllEntityIcon);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, LoadSceneComplete);
        ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEIMBATTLETOKENCHANGE, OnTokenChange);
    }

    /// <summary>
    /// Runs over slots 1 to 254. An entity that is gone deactivates its slot, a new entity creates
    /// one, and an existing slot is reactivated with the current entity. The index is a byte, so a
    /// bound of &lt;= 255 would never end, because 255 wraps to 0.
    /// </summary>
    private void ForceFlushUI()
    {
        EntityManager manager = EntityManager.GetInstance();
        for (byte index = 1; index < 255; ++index)
        {
            EntityCL entity = manager.GetEntity(index);

            if (entity == null)
            {
                if (mRadarObjArray[index] != null)
                {
                    mRadarObjArray[index].UnActive();
                }

                continue;
            }
            else if (mRadarObjArray[index] == null)
            {
                CreateRadarObjByIndex(index, entity);
            }
            else
            {
                mRadarObjArray[index].ReActive(entity);
            }
        }
    }

    /// <summary>
    /// Passes the map sprite size, the original map size and the zoom to every filled slot. This
    /// lets each object place itself on the map.
    /// </summary>
    private void UpdateAllEnityInRadar()
    {
        if (mRadarObjArray == null || mAreaPosTool == null)
        {
            return;
        }

        int size = mRadarObjArray.Length;
        for (int i = 0; i < size; ++i)
        {
            if (mRadarObjArray[i] != null)
            {
                mRadarObjArray[i].OnUpdate(mAreaPosTool.MapSpriteSize, mAreaPosTool.MapOriSize, mAreaPosTool.CurrentZoom);
            }
        }
    }

    /// <summary>
    /// Creates the object under mParentObj when that object exists. It runs one OnUpdate with zeros
    /// right away; the half-second refresh then supplies the map sizes and zoom.
    /// </summary>
    private void CreateRadarObjByIndex(byte index, EntityCL entity)
    {
        if (mRadarObjArray == null || index < 0 || index >= mRadarObjArray.Length)
        {
            return;
        }

        mRadarObjArray[index] = new UIAreaRadarInfo(index, entity, mParentObj == null ? null : mParentObj.transform, mUserSpriteDepth);
        mRadarObjArray[index].OnUpdate(0f, 0f, 0f);
    }

    /// <summary>
    /// Parameter 0 is the entity's local index. Index 0, which UpdateUserPosition treats as the
    /// user, is left to the arrow. An existing slot is reused through ReActive.
    /// </summary>
    private void OnEntityAdded(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        byte localIndex = 0;
        eve.GetParameterByte(ref localIndex, 0);

        EntityCL entity = EntityManager.GetInstance().GetEntity(localIndex);

        if (localIndex == 0)
        {
            return;
        }

        if (mRadarObjArray[localIndex] == null)
        {
            CreateRadarObjByIndex(localIndex, entity);
        }
        else
        {
            mRadarObjArray[localIndex].ReActive(entity);
        }
    }

    /// <summary>
    /// If the slot is empty, an object with no entity is created and then deactivated. This means
    /// the slot is filled after the event either way.
    /// </summary>
    private void OnEntityDeleted(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        byte localIndex = 0;
        eve.GetParameterByte(ref localIndex, 0);

        if (mRadarObjArray[localIndex] == null)
        {
            CreateRadarObjByIndex(localIndex, null);
            mRadarObjArray[localIndex].UnActive();
        }
        else
        {
            mRadarObjArray[localIndex].UnActive();
        }
    }

    /// <summary>
    /// Ignores index 0 and entities that no longer exist. An empty slot is created instead of
    /// having its icon changed.
    /// </summary>
    private void UpdateEntityIcon(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        byte localIndex = 0;
        eve.GetParameterByte(ref localIndex, 0);

        if (localIndex == 0)
        {
            return;
        }

        EntityCL entity = EntityManager.GetInstance().GetEntity(localIndex);
        if (entity == null)
        {
            return;
        }

        if (mRadarObjArray[localIndex] == null)
        {
            CreateRadarObjByIndex(localIndex, entity);
        }
        else
        {
            mRadarObjArray[localIndex].ChangeIcon();
        }
    }

    /// <summary>
    /// Runs after a quest state flush, because quest changes can alter any entity's icon. It
    /// follows the same create-or-change rule as UpdateEntityIcon over slots 1 to 254.
    /// </summary>
    private void UpdateAllEntityIcon(ClientEvent eve)
    {
        for (byte localIndex = 1; localIndex < 255; ++localIndex)
        {
            EntityCL entity = EntityManager.GetInstance().GetEntity(localIndex);
            if (entity == null)
            {
                continue;
            }

            if (mRadarObjArray[localIndex] == null)
            {
                CreateRadarObjByIndex(localIndex, entity);
            }
            else
            {
                mRadarObjArray[localIndex].ChangeIcon();
            }
        }
    }

    /// <summary>
    /// After a scene load, only the branch button's enabled state is refreshed.
    /// </summary>
    private void LoadSceneComplete(ClientEvent eve)
    {
        SetBrachBtnStatus();
    }

    private void SetBrachBtnStatus()
    {
        if (mBranchBtn != null)
        {
            mBranchBtn.isEnabled = CMapManager.GetInstance().IsCanChangeBranch();
        }
    }
    #endregion

    #region BATTLE_TOKEN
    /// <summary>
    /// Marks the token holder. If the event carries 7, only objects whose entity's GetDatasetId()
    /// returns 7 get true, and every other object with an entity gets false.
    /// </summary>
    private void OnTokenChange(ClientEvent eve)
    {
        uint datasetId = 0;
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        eve.GetParameterUInt32(ref datasetId, 0);

        UIAreaRadarInfo info;
        for (int index = 0; index < mRadarObjArray.Length; ++index)
        {
            info = mRadarObjArray[index];
            if (info == null)
            {
                continue;
            }

            if (info.GetRelateEntity() == null)
            {
                continue;
            }

            if (info.GetRelateEntity().GetDatasetId() == datasetId)
            {
                info.SetTokenPlayer(true);
            }
            else
            {
                info.SetTokenPlayer(false);
            }
        }
    }
    #endregion

    #region Clear Function
    /// <summary>
    /// Calls Clear on each object and empties its slot. The array stays allocated until OnShow
    /// replaces it.
    /// </summary>
    private void ClearRadarObjArray()
    {
        if (mRadarObjArray != null)
        {
            for (int i = 0; i < mRadarObjArray.Length; ++i)
            {
                if (mRadarObjArray[i] == null)
                {
                    continue;
                }

                mRadarObjArray[i].Clear();
                mRadarObjArray[i] = null;
            }

            Array.Clear(mRadarObjArray, 0, mRadarObjArray.Length);
        }
    }
    #endregion
}
