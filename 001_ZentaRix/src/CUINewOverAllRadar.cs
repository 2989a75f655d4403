/*
 * Drives a minimap panel: the current scene's map image, a pulsing marker for the local player,
 * markers for other entities, and labels for scene name, player coordinates and server line. Awake
 * caches the child widgets, allocates a 256-slot marker array indexed by entity id byte, and
 * subscribes to entity and scene events. OnRemove unsubscribes them. When a scene finishes
 * loading, LoadSceneComplete reads the camera width as the map's original size, loads the map
 * atlas, chooses a rotation from the map camera type and derives the zoom. Update runs on a
 * half-second cycle that pulses the player icon and then repositions every marker. Marker slots
 * are created lazily by the entity handlers and are afterwards deactivated or reactivated, never
 * cleared.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using UnityEngine;
using System.Text;

/// <summary>
/// A single instance is published through GetInstance. The player marker is handled here, and every
/// other entity's marker is a NewRadarObjectInfo held in mRadarObjArray.
/// </summary>
public class CUINewOverAllRadar : GameUIPanelBase
{
    private const int mPlayerRadarDepth = 9;
    /// <summary>
    /// Set in Awake, so GetInstance returns null until a panel has woken and points at the most
    /// recently woken one.
    /// </summary>
    private static CUINewOverAllRadar _Instance;
    private bool mIsLoadSceneComplete;
    private bool mSceneCameraStateIsReady;
    /// <summary>
    /// Cycle length in seconds. mCurrentUpdate adds up Time.deltaTime until it reaches this value.
    /// </summary>
    private float mUpdateRecycle = 0.5f;
    private float mCurrentUpdate;
    /// <summary>
    /// Map units to widget units, computed in SetBackGroundSize as mMapSpriteSize / mMapOriSize.
    /// </summary>
    private float mCurrentZoom;
    private float mMapSpriteSize = 150f;
    /// <summary>
    /// Width of the scene camera area, read from CameraState in LoadSceneComplete. A non-positive
    /// value is forced to 1 before dividing.
    /// </summary>
    private float mMapOriSize;
    private ushort mMapID;
    private static float mPlayerIconLocalZ;
    /// <summary>
    /// Only 0, 45 or -45 degrees, chosen in SetSceneMap from the map camera type.
    /// </summary>
    private float mMapRotationAngle;
    private StringBuilderEx mLabStrBuilder;
    /// <summary>
    /// Integer scene coordinates last written to the position label, kept so the text is rebuilt
    /// only when one of them changes.
    /// </summary>
    private int mPlayerPosX;
    private int mplayerPosY;
    /// <summary>
    /// Rows of the 2D rotation matrix that ComputeTransMatrix builds for mMapRotationAngle.
    /// </summary>
    private Vector2 mTransMatrixX;
    private Vector2 mTransMatrixY;
    private Vector3 mPlayerPosition;
    private Vector3 mPlayerIconOriSize;
    private Vector3 mTempVector3;
    private Vector3 mMainFrameToPlayerOffset;
    private Vector3 mPlayerIconOriScale;
    private UserEntity mUserEntity;
    /// <summary>
    /// Indexed directly by entity id. A length of 256 fits any byte, so CreateRadarObjByIndex's
    /// range check passes for every id.
    /// </summary>
    private NewRadarObjectInfo[] mRadarObjArray;
    private GameObject mMapBackGroundFrame;
    private UIIconBaseEx mPalyerIcon;
    private UISlicedSprite mPlayerSprite;
    private UISlicedSprite mMapSprite;
    private UILabel mSceneName;
    private UILabel mPlayerPos;
    private UILabel mCurLineLabel;
    /// <summary>
    /// Whether the branch-change handlers are currently registered. SetEventListen uses it to avoid
    /// registering twice.
    /// </summary>
    private bool mEveListen;

    public CUINewOverAllRadar()
    {
    }

    public static CUINewOverAllRadar GetInstance()
    {
        return CUINewOverAllRadar._Instance;
    }

    /// <summary>
    /// If the window node is missing, Awake returns before the marker array is allocated and before
    /// any radar event is registered.
    /// </summary>
    private void Awake()
    {
        CUINewOverAllRadar._Instance = this;
        GameObject child = ObjectCommon.GetChild(this.gameObject, "Anchor_Bottom/Window/o", false);
        if (child == null)
        {
            return;
        }
        this.mSceneName = ObjectCommon.GetChildUILabel(child, "l");
        if (this.mSceneName != null)
        {
            this.mSceneName.text = string.Empty;
        }
        this.mPlayerPos = ObjectCommon.GetChildUILabel(child, "l2");
        if (this.mPlayerPos != null)
        {
            this.mPlayerPos.text = string.Empty;
        }
        this.mCurLineLabel = ObjectCommon.GetChildUILabel(child, "l3");
        if (this.mCurLineLabel != null)
        {
            this.mCurLineLabel.text = string.Empty;
        }
        this.mMapBackGroundFrame = ObjectCommon.GetChild(child, "bf", false);
        this.mPlayerSprite = ObjectCommon.GetChildUISlicedSprite(child, "bf/ss2");
        if (this.mPlayerSprite != null)
        {
            // Remembered so UpdateUserPosition can move the sprite in x and y while keeping its
            // original depth plane.
            CUINewOverAllRadar.mPlayerIconLocalZ = this.mPlayerSprite.transform.localPosition.z;
            // Update toggles the scale by comparing it with mPlayerIconOriScale, so the tween
            // component is destroyed before that original scale is recorded.
            ExUITweenScale comp = this.mPlayerSprite.GetComponent<ExUITweenScale>();
            if (comp != null)
            {
                UnityEngine.Object.Destroy(comp);
            }
            this.mPlayerIconOriScale = this.mPlayerSprite.transform.localScale;
            this.SetUserIcon(this.mPlayerSprite);
            this.mPlayerSprite.depth = 9;
        }
        this.mMapSprite = ObjectCommon.GetChildUISlicedSprite(child, "bf/ss1");
        if (this.mMapSprite != null)
        {
            // A click on the map image opens the full area map through MapMarkManager.
            UIEventListener uIEventListener = UIEventListener.Get(this.mMapSprite.gameObject);
            if (uIEventListener != null)
            {
                uIEventListener.onClick = new UIEventListener.VoidDelegate(this.OnSceneClick);
            }
        }
        // The initial map id. LoadSceneComplete reads it again after each scene load.
        this.mMapID = Singleton<GameClient>.Instance.MapID;
        this.mRadarObjArray = new NewRadarObjectInfo[256];
        this.mLabStrBuilder = new StringBuilderEx(32);
        this.RegisterRadarEvents();
    }

    /// <summary>
    /// Returns early when the requested state already holds, so repeated OnShow calls do not stack
    /// handlers. Both the branch-change and line-init events refresh the line label.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == this.mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEServiceBranchChange, new ClientEventManager.VoidDelegate(this.OnBranchChange));
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELINEINIT, new ClientEventManager.VoidDelegate(this.OnBranchChange));
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEServiceBranchChange, new ClientEventManager.VoidDelegate(this.OnBranchChange));
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELINEINIT, new ClientEventManager.VoidDelegate(this.OnBranchChange));
        }
        this.mEveListen = bListen;
    }

    private void OnBranchChange(ClientEvent eve)
    {
        this.FlushBranch();
    }

    private void SetUserIcon(UISlicedSprite sprite)
    {
        this.mPalyerIcon = new UIIconBaseEx();
        this.mPalyerIcon.SetSprite(sprite);
    }

    /// <summary>
    /// Example at 30 fps: about 15 frames add up the 0.5 s. The next frame resets the counter to
    /// exactly 0 and repositions everything without adding deltaTime. The frame after that sees 0f
    /// and flips the icon between its original scale and 1.2 times it. So the icon alternates size
    /// and the markers move about twice a second.
    /// </summary>
    private void Update()
    {
        if (this.mCurrentUpdate < this.mUpdateRecycle)
        {
            if (this.mPlayerSprite != null && this.mCurrentUpdate == 0f)
            {
                if (this.mPlayerSprite.transform.localScale == this.mPlayerIconOriScale)
                {
                    this.mPlayerSprite.transform.localScale = this.mPlayerIconOriScale * 1.2f;
                }
                else
                {
                    this.mPlayerSprite.transform.localScale = this.mPlayerIconOriScale;
                }
            }
            this.mCurrentUpdate += Time.deltaTime;
        }
        else
        {
            this.mCurrentUpdate = 0f;
            this.UpdateUserPosition(false);
            this.UpdateAllEnityInRadar(Time.deltaTime);
        }
    }

    /// <summary>
    /// Clears the camera-ready flag, refreshes the line label, starts listening for branch changes
    /// and rebuilds the whole radar at once.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        this.mSceneCameraStateIsReady = false;
        this.FlushBranch();
        this.SetEventListen(true);
        this.RefreshUI();
    }

    /// <summary>
    /// Yields each frame until MainGame.mCameraState is non-null and SetBackGroundSize has set
    /// mIsLoadSceneComplete, then refreshes the UI once.
    /// </summary>
    private IEnumerator CheckState()
    {
        while (!this.mSceneCameraStateIsReady || !this.mIsLoadSceneComplete)
        {
            if (MainGame.mCameraState != null)
            {
                this.mSceneCameraStateIsReady = true;
            }
            yield return 1;
        }
        this.RefreshUI();
        yield break;
    }

    /// <summary>
    /// First the player icon, then the markers for ids 1 to 254, then positions for the player and
    /// all markers.
    /// </summary>
    private void RefreshUI()
    {
        this.FlushUserIcon();
        this.ForceFlushUI();
        this.UpdateUserPosition(false);
        this.UpdateAllEnityInRadar(Time.deltaTime);
    }

    /// <summary>
    /// The line label shows the current line through the "MapLine" format string only when
    /// CMapManager says the map allows branch changes. Otherwise it is blanked.
    /// </summary>
    private void FlushBranch()
    {
        if (this.mCurLineLabel != null)
        {
            if (Singleton<CMapManager>.GetInstance().IsCanChangeBranch())
            {
                this.mCurLineLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MapLine"), Singleton<ServerBranchManager>.GetInstance().GetCurLine());
            }
            else
            {
                this.mCurLineLabel.text = string.Empty;
            }
        }
    }

    /// <summary>
    /// Undoes the registrations made in Awake, clears the player icon and releases the atlas
    /// reference held by the map sprite.
    /// </summary>
    public override void OnRemove()
    {
        this.UnRegisterRadarEvents();
        this.mCurLineLabel = null;
        if (this.mPalyerIcon != null)
        {
            this.mPalyerIcon.Clear();
            this.mPalyerIcon = null;
        }
        if (this.mMapSprite.atlas != null)
        {
            UIResourceManager.instance.ReduceAtlasCount(this.mMapSprite, this.mMapSprite.atlas.name);
        }
    }

    /// <summary>
    /// Markers are only deactivated and kept for reuse. Radar events stay registered until
    /// OnRemove, so entity events keep updating slots while the panel is closed.
    /// </summary>
    public override void OnClose()
    {
        if (this.mRadarObjArray != null)
        {
            for (int i = 0; i < this.mRadarObjArray.Length; i++)
            {
                if (this.mRadarObjArray[i] != null)
                {
                    this.mRadarObjArray[i].UnActive();
                }
            }
        }
        this.SetEventListen(false);
    }

    protected void OnSceneClick(GameObject gObj)
    {
        Singleton<MapMarkManager>.GetInstance().OpenAreaMap();
    }

    /// <summary>
    /// A null entity leaves localPosition untouched, and the result always has z = 0.
    /// UpdateUserPosition passes mTempVector3 itself as localPosition. That works because mapX and
    /// mapY are read into locals before Set overwrites the field.
    /// </summary>
    public void ComputeEntityLocalPos(ref Vector3 localPosition, EntityCL entity)
    {
        if (entity == null)
        {
            return;
        }
        this.mTempVector3 = SceneManager.GetInstance().GetScene2ShowPoint(entity.GetPosition());
        // Converts a scene point to a local offset from the map centre, scaled by mCurrentZoom.
        // Scene z becomes the horizontal axis and scene x the vertical axis, inverted. With
        // mMapOriSize 300 and zoom 0.5, the point x=100, z=200 gives mapX=(200-150)*0.5=25 and
        // mapY=(150-100)*0.5=25.
        float mapX = (this.mTempVector3.z - this.mMapOriSize / 2f) * this.mCurrentZoom;
        float mapY = (this.mMapOriSize / 2f - this.mTempVector3.x) * this.mCurrentZoom;
        // Rotates (mapX, mapY) by mMapRotationAngle using the rows from ComputeTransMatrix. At 0°
        // the example stays (25, 25). At 45° it becomes about (35.4, 0).
        localPosition.Set(mapX * this.mTransMatrixX.x + mapY * this.mTransMatrixX.y, mapX * this.mTransMatrixY.x + mapY * this.mTransMatrixY.y, 0f);
    }

    /// <summary>
    /// On the first call the user entity (id 0) is only fetched, and drawing starts on the next
    /// cycle. Nothing is drawn while the entity is not Ready.
    /// </summary>
    public void UpdateUserPosition(bool forceUpdate = false)
    {
        if (this.mUserEntity == null)
        {
            this.mUserEntity = (Singleton<EntityManager>.GetInstance().GetEntity(0) as UserEntity);
        }
        else
        {
            if (this.mUserEntity.GetEntityStatus() != EntityCL.TEntityStatus.Ready)
            {
                return;
            }
            this.ComputeEntityLocalPos(ref this.mTempVector3, this.mUserEntity);
            if (this.mTempVector3.x != this.mPlayerPosition.x || this.mTempVector3.y != this.mPlayerPosition.y)
            {
                this.mPlayerPosition.x = this.mTempVector3.x;
                this.mPlayerPosition.y = this.mTempVector3.y;
            }
            if (this.mPlayerSprite != null)
            {
                // ComputeEntityLocalPos leaves z at 0, so the recorded icon depth is restored
                // before the position is assigned.
                this.mTempVector3.z = CUINewOverAllRadar.mPlayerIconLocalZ;
                this.mPlayerSprite.transform.localPosition = this.mTempVector3;
            }
            // The label shows raw scene coordinates, x and z truncated to integers. For example, x
            // 120.7 and z 45.2 give "(120, 45)". The text is rebuilt only when a truncated value
            // changes or forceUpdate is set.
            this.mTempVector3 = SceneManager.GetInstance().GetScene2ShowPoint(this.mUserEntity.GetPosition());
            if (forceUpdate || (int)this.mTempVector3.x != this.mPlayerPosX || (int)this.mTempVector3.z != this.mplayerPosY)
            {
                this.mPlayerPosX = (int)this.mTempVector3.x;
                this.mplayerPosY = (int)this.mTempVector3.z;
                if (this.mPlayerPos != null)
                {
                    this.mPlayerPosition = this.mTempVector3;
                    this.mLabStrBuilder.Length = 0;
                    this.mLabStrBuilder.AppendFormat("({0}, {1})", this.mPlayerPosX, this.mplayerPosY);
                    this.mPlayerPos.text = this.mLabStrBuilder.ToString();
                }
            }
        }
    }

    /// <summary>
    /// Each live slot is repositioned with the current widget size, original map size and zoom.
    /// </summary>
    public void UpdateAllEnityInRadar(float deltaTime)
    {
        if (this.mRadarObjArray == null)
        {
            return;
        }
        for (int count = this.mRadarObjArray.Length, i = 0; i < count; i++)
        {
            if (this.mRadarObjArray[i] != null)
            {
                this.mRadarObjArray[i].OnUpdate(this.mMapSpriteSize, this.mMapOriSize, this.mCurrentZoom);
            }
        }
    }

    /// <summary>
    /// Example: a 300-wide camera area gives zoom 150/300 = 0.5. For a rotated map this is divided
    /// by 1.4, close to √2, the ratio of a square's diagonal to its side, giving about 0.357.
    /// Setting mIsLoadSceneComplete releases CheckState.
    /// </summary>
    private void SetBackGroundSize()
    {
        if (this.mMapSprite != null)
        {
            this.mMapSprite.width = (int)this.mMapSpriteSize;
            this.mMapSprite.height = (int)this.mMapSpriteSize;
        }
        if (this.mMapOriSize <= 0f)
        {
            ClientCommon.Log("mMapOriSize didn't <= 0");
            this.mMapOriSize = 1f;
        }
        this.mCurrentZoom = this.mMapSpriteSize / this.mMapOriSize;
        if (this.mMapRotationAngle == 45f || this.mMapRotationAngle == -45f)
        {
            this.mCurrentZoom /= 1.4f;
        }
        this.mIsLoadSceneComplete = true;
    }

    /// <summary>
    /// Callback for the asynchronous atlas load. It passes false so the second pass does not
    /// register another callback.
    /// </summary>
    private void SceneMapLoadComplete(WWWLoaderBatch NullPointer)
    {
        this.SetSceneMap(false);
    }

    /// <summary>
    /// The scene name is used as both the atlas name and the sprite name. In main city and wild
    /// scenes the camp name is prefixed with "•".
    /// </summary>
    private void SetSceneMap(bool first = true)
    {
        string text = Singleton<CMapManager>.GetInstance().GetSceneName(this.mMapID);
        if (this.mSceneName != null)
        {
            if (Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_MainCity || Singleton<CMapManager>.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Wild)
            {
                this.mSceneName.text = string.Format("{0}•{1}", AIController.GetInstance().GetCurCampName(), Singleton<CMapManager>.GetInstance().GetSceneShowName(this.mMapID));
            }
            else
            {
                this.mSceneName.text = Singleton<CMapManager>.GetInstance().GetSceneShowName(this.mMapID);
            }
        }
        if (this.mMapBackGroundFrame != null && this.mMapSprite != null)
        {
            // The old atlas reference is released before a new one is requested on both the first
            // pass and the callback pass, keeping the atlas counts paired.
            if (this.mMapSprite.atlas != null)
            {
                UIResourceManager.instance.ReduceAtlasCount(this.mMapSprite, this.mMapSprite.atlas.name);
            }
            UIAtlas uIAtlas;
            if (first)
            {
                uIAtlas = UIResourceManager.instance.GetAtlasResource(text, this.mMapSprite, new WWWLoaderBatch.BatchComplete(this.SceneMapLoadComplete));
            }
            else
            {
                uIAtlas = UIResourceManager.instance.GetAtlasResource(text, this.mMapSprite, null);
            }
            // If the atlas is still loading, the sprite is left as it is until
            // SceneMapLoadComplete runs this again.
            if (uIAtlas != null)
            {
                this.mMapSprite.atlas = uIAtlas;
                this.mMapSprite.spriteName = text;
                this.mMapSprite.enabled = true;
            }
        }
        // LeftTop maps to 45 degrees, RightTop to -45, and any other type to 0. The matrix is then
        // rebuilt.
        PBEMapCameraType sceneMapType = Singleton<CMapManager>.GetInstance().GetSceneMapType(this.mMapID);
        if (sceneMapType != PBEMapCameraType.LeftTop)
        {
            if (sceneMapType != PBEMapCameraType.RightTop)
            {
                this.mMapRotationAngle = 0f;
            }
            else
            {
                this.mMapRotationAngle = -45f;
            }
        }
        else
        {
            this.mMapRotationAngle = 45f;
        }
        this.ComputeTransMatrix();
    }

    /// <summary>
    /// Converts degrees to radians and stores the rows (cos, sin) and (-sin, cos). At 0 degrees
    /// they are (1, 0) and (0, 1), so points are not moved.
    /// </summary>
    private void ComputeTransMatrix()
    {
        float sin = Mathf.Sin(this.mMapRotationAngle / 180f * Mathf.PI);
        float cos = Mathf.Cos(this.mMapRotationAngle / 180f * Mathf.PI);
        this.mTransMatrixX.Set(cos, sin);
        this.mTransMatrixY.Set(-sin, cos);
    }

    /// <summary>
    /// Does nothing after OnRemove has cleared the icon or when no user icon info exists. Otherwise
    /// it applies the atlas, sprite, colour from the hex string, and size.
    /// </summary>
    private void FlushUserIcon()
    {
        if (this.mPalyerIcon == null)
        {
            return;
        }
        RadarIconInfo radarIconInfoByType = Singleton<RadarIconManager>.Instance.GetRadarIconInfoByType(RadarIconType.RadarIconUser);
        if (radarIconInfoByType != null)
        {
            this.mPalyerIcon.SetIcon(radarIconInfoByType.mAtlas, radarIconInfoByType.mSprite, DefaultIconType.DIT_Item);
            if (this.mPlayerSprite != null)
            {
                this.mPlayerSprite.color = MapMarkManager.Get16Str2Color(radarIconInfoByType.mColor);
                this.mPlayerSprite.width = radarIconInfoByType.mWidth;
                this.mPlayerSprite.height = radarIconInfoByType.mHeight;
            }
        }
    }

    /// <summary>
    /// Ids run from 1 to 254. Id 0 is the player, drawn separately, and the byte counter stops
    /// before 255. A missing entity deactivates its slot, a new one gets a slot, and an existing
    /// slot is rebound.
    /// </summary>
    private void ForceFlushUI()
    {
        EntityManager instance = Singleton<EntityManager>.GetInstance();
        for (byte b = 1; b < 255; b += 1)
        {
            EntityCL entity = instance.GetEntity(b);
            if (entity == null)
            {
                if (this.mRadarObjArray[b] != null)
                {
                    this.mRadarObjArray[b].UnActive();
                }
            }
            else if (this.mRadarObjArray[b] == null)
            {
                this.CreateRadarObjByIndex(b, entity);
            }
            else
            {
                this.mRadarObjArray[b].ReActive(entity);
            }
        }
    }

    /// <summary>
    /// Called once from Awake and paired with UnRegisterRadarEvents in OnRemove.
    /// </summary>
    public void RegisterRadarEvents()
    {
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIAddEntity, new ClientEventManager.VoidDelegate(this.OnEntityAdded));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIDeleteEnity, new ClientEventManager.VoidDelegate(this.OnEntityDeleted));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUIRadarChangeEntityIcon, new ClientEventManager.VoidDelegate(this.UpdateEntityIcon));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEFlushQuestState, new ClientEventManager.VoidDelegate(this.UpdateAllEntityIcon));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, new ClientEventManager.VoidDelegate(this.LoadSceneComplete));
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEIMBATTLETOKENCHANGE, new ClientEventManager.VoidDelegate(this.OnTokenChange));
    }

    public void UnRegisterRadarEvents()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIAddEntity, new ClientEventManager.VoidDelegate(this.OnEntityAdded));
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIDeleteEnity, new ClientEventManager.VoidDelegate(this.OnEntityDeleted));
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUIRadarChangeEntityIcon, new ClientEventManager.VoidDelegate(this.UpdateEntityIcon));
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEFlushQuestState, new ClientEventManager.VoidDelegate(this.UpdateAllEntityIcon));
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, new ClientEventManager.VoidDelegate(this.LoadSceneComplete));
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEIMBATTLETOKENCHANGE, new ClientEventManager.VoidDelegate(this.OnTokenChange));
    }

    /// <summary>
    /// SetSceneMap must run before SetBackGroundSize, because the zoom depends on the rotation
    /// angle it sets. Without a CameraState, mMapOriSize keeps its previous value, and a 0 becomes
    /// 1 in SetBackGroundSize.
    /// </summary>
    public void LoadSceneComplete(ClientEvent eve)
    {
        this.mMapID = Singleton<GameClient>.Instance.MapID;
        if (SmoothCameraAdvanced.Instance != null && SmoothCameraAdvanced.Instance.camera != null)
        {
            CameraState cameraState = SmoothCameraAdvanced.Instance.camera.gameObject.GetComponent<CameraState>();
            if (cameraState != null)
            {
                this.mMapOriSize = cameraState.mWidth;
            }
        }
        this.SetSceneMap(true);
        this.SetBackGroundSize();
        this.FlushBranch();
    }

    /// <summary>
    /// Ignores id 0 and entities that no longer exist. Otherwise it creates the slot or asks the
    /// existing one to change its icon.
    /// </summary>
    public void UpdateEntityIcon(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }
        byte b = 0;
        eve.GetParameterByte(ref b, 0);
        if (b == 0)
        {
            return;
        }
        EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(b);
        if (entity == null)
        {
            return;
        }
        if (this.mRadarObjArray[b] == null)
        {
            this.CreateRadarObjByIndex(b, entity);
        }
        else
        {
            this.mRadarObjArray[b].ChangeIcon();
        }
    }

    /// <summary>
    /// Runs after quest state changes. Unlike ForceFlushUI, absent entities are left untouched
    /// instead of deactivated.
    /// </summary>
    public void UpdateAllEntityIcon(ClientEvent eve)
    {
        for (byte b = 1; b < 255; b += 1)
        {
            EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(b);
            if (entity != null)
            {
                if (this.mRadarObjArray[b] == null)
                {
                    this.CreateRadarObjByIndex(b, entity);
                }
                else
                {
                    this.mRadarObjArray[b].ChangeIcon();
                }
            }
        }
    }

    /// <summary>
    /// Unlike the add handler, id 0 is not filtered. A missing slot is created with no entity and
    /// deactivated at once, so a later add can reactivate it.
    /// </summary>
    public void OnEntityDeleted(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        byte b = 0;
        eve.GetParameterByte(ref b, 0);
        if (this.mRadarObjArray[b] == null)
        {
            this.CreateRadarObjByIndex(b, null);
            this.mRadarObjArray[b].UnActive();
        }
        else
        {
            this.mRadarObjArray[b].UnActive();
        }
    }

    /// <summary>
    /// The entity is looked up before the id 0 check and may be null. It is passed on as it is.
    /// </summary>
    public void OnEntityAdded(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        byte b = 0;
        eve.GetParameterByte(ref b, 0);
        EntityCL entity = Singleton<EntityManager>.GetInstance().GetEntity(b);
        if (b == 0)
        {
            return;
        }
        if (this.mRadarObjArray[b] == null)
        {
            this.CreateRadarObjByIndex(b, entity);
        }
        else
        {
            this.mRadarObjArray[b].ReActive(entity);
        }
    }

    /// <summary>
    /// Each marker is parented under the map frame at depth 9. The zero-argument OnUpdate runs on
    /// creation, and real placement comes from the next UpdateAllEnityInRadar with the current
    /// sizes.
    /// </summary>
    private void CreateRadarObjByIndex(byte index, EntityCL entity)
    {
        if (this.mRadarObjArray == null || index < 0 || index >= this.mRadarObjArray.Length)
        {
            return;
        }
        this.mRadarObjArray[(int)index] = new NewRadarObjectInfo(index, entity, (this.mMapBackGroundFrame == null) ? null : this.mMapBackGroundFrame.transform, 9);
        this.mRadarObjArray[index].OnUpdate(0f, 0f, 0f);
    }

    /// <summary>
    /// The event carries a dataset id. Every slot bound to an entity is flagged when that entity's
    /// dataset id matches and unflagged otherwise. Slots without an entity keep their previous
    /// flag.
    /// </summary>
    public void OnTokenChange(ClientEvent eve)
    {
        uint datasetId = 0u;
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        eve.GetParameterUInt32(ref datasetId, 0);
        for (int i = 0; i < this.mRadarObjArray.Length; i++)
        {
            NewRadarObjectInfo newRadarObjectInfo = this.mRadarObjArray[i];
            if (newRadarObjectInfo != null)
            {
                if (newRadarObjectInfo.GetRelateEntity() != null)
                {
                    if (newRadarObjectInfo.GetRelateEntity().GetDatasetId() == datasetId)
                    {
                        newRadarObjectInfo.SetTokenPlayer(true);
                    }
                    else
                    {
                        newRadarObjectInfo.SetTokenPlayer(false);
                    }
                }
            }
        }
    }
}
