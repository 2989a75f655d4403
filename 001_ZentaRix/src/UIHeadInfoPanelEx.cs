/*
 * Keeps a pool of UIHeadInfoEx head bars for game entities under one persistent root object that
 * carries an NGUI panel. Game events carry a slot byte: add events reuse a pooled bar or clone a
 * template, and the other handlers find the live bar for that slot and pass the call on. The
 * template is downloaded once, and requests that arrive before it loads wait in paramList until
 * the download callback serves them. Bars are not destroyed here; removal sets a delete flag so
 * the bar can be rented again. Update drives every non-deleted bar with the main camera, Start
 * subscribes the event handlers and OnRemove unsubscribes the same nine.
 */
using System.Text;
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;

public class UIHeadInfoPanelEx : MonoBehaviour
{
    public UIFont mFont;

    /// <summary>
    /// Set while the template download is pending so a second download is not started; cleared only
    /// once the template has been built.
    /// </summary>
    private bool mIsDownloadIng = false;
    
    /// <summary>
    /// mInst and mHeadRoot are created together by the instance getter; the template in mHeadTemObj
    /// is static too, so every clone comes from one shared inactive object.
    /// </summary>
    private static UIHeadInfoPanelEx mInst;
    private static GameObject mHeadRoot;
    private static GameObject mHeadTemObj = null;
    /// <summary>
    /// Holds every bar ever made, including deleted ones waiting to be rented again, which is why
    /// lookups check mDeleted.
    /// </summary>
    protected List<UIHeadInfoEx> mUIHeadBarWindows = new List<UIHeadInfoEx>();
    /// <summary>
    /// Slot and dataset pairs asked for before the template existed, served in order by
    /// DownloadHeadInfoWindowEnd.
    /// </summary>
    private List<HeadInfoTempParamClass> paramList = new List<HeadInfoTempParamClass>();
    /// <summary>
    /// Scratch objects reused for scale and name building to avoid allocating on each new bar.
    /// </summary>
    private static Vector3 TempVector = Vector3.zero;
    private StringBuilderEx TempString = new StringBuilderEx(32);
    Camera _mainCamera;

    public void Init()
    {
        // Resets only the download flag; queued requests in paramList are kept.
        mIsDownloadIng = false;
    }

    public static UIHeadInfoPanelEx instance
    {
        get
        {
            // The first access builds the root object, the component and the panel; later accesses
            // return the same instance.
            if(null == mInst)
            {
                mHeadRoot = new GameObject("UIHeadRoot");
                mHeadRoot.layer = LayerMask.NameToLayer("UI");
                mHeadRoot.transform.localPosition = new Vector3(0f, 0f, 0f);
                mInst = mHeadRoot.AddComponent<UIHeadInfoPanelEx>();
                UIPanel panel = mHeadRoot.AddComponent<UIPanel>();
                if (panel != null)
                {
                    // StartAt makes the panel use the fixed startingRenderQueue set on the next
                    // line instead of automatic ordering.
                    panel.renderQueue = UIPanel.RenderQueue.StartAt;
                    panel.startingRenderQueue = 3010;
                    panel.alwaysOnScreen = true;
                }
                // The root and all bars survive scene loads; per-scene clearing happens through
                // OnRemoveAll instead.
                UnityEngine.Object.DontDestroyOnLoad(mHeadRoot);
            }
            return mInst;
        }
    }

    public static GameObject GetHeadRoot()
    {
        // Returns null until the instance property has been read at least once.
        return mHeadRoot;
    }
    
    //===========================================================================
    private void cacheUIHead()
    {
        // Pre-builds 60 bars from the template and flags them deleted, so RentHeadInfo's second
        // pass can hand them out without cloning; mHeadTemObj must already be loaded.
        int count = 60;
        for (int i = 0; i < count; ++i)
        {
            GameObject newhpWin = (GameObject)GameObject.Instantiate(mHeadTemObj);
            if (newhpWin != null)
            {
                TempString.Length = 0;
                TempString.AppendFormat("TEST_{0}", i);
                newhpWin.name = TempString.ToString();
                newhpWin.transform.parent = mHeadRoot.transform;
                // Bars are scaled to four times the UI root scale, the same as in
                // GetHeadBarTemplateDone.
                TempVector.Set(UIRoot.mRootScale * 4.0f, UIRoot.mRootScale * 4.0f, 1.0f);
                newhpWin.transform.localScale = TempVector;

                UIHeadInfoEx headBarInfo = (UIHeadInfoEx)newhpWin.GetComponent<UIHeadInfoEx>();
                if (headBarInfo != null)
                {
                    newhpWin.SetActive(true);
                    headBarInfo.Init();
                    headBarInfo.setText("123456789");
                    headBarInfo.SetDeleteFlag(true);
                    mUIHeadBarWindows.Add(headBarInfo);
                }
            }
        }

    }

    //===========================================================================
    protected void DownloadHeadInfoWindowEnd(WWWLoaderBatch batch)
    {
        if (batch == null) return;

        // On any of these early returns mIsDownloadIng stays set and paramList keeps its entries,
        // so later requests only queue.
        if (batch.AssetLoaderQueue == null || batch.AssetLoaderQueue.Count < 1 || batch.IsBatchLoadCompleted == false) return;
        try
        {
            Loader loader = batch.MainLoader;
            if (loader == null || batch.batchParams.Count < 1)
            {
                return;
            }

            // The template gets the UIHeadInfoEx component and is deactivated, so it is not drawn
            // itself and serves only as a clone source.
            mHeadTemObj = (GameObject)loader.Instantiate();
            mHeadTemObj.transform.parent = mHeadRoot.transform;
            if (mHeadTemObj != null)
            {
                mHeadTemObj.layer = NGUIExTools.mUILayer;
                mHeadTemObj.AddComponent<UIHeadInfoEx>();
                mHeadTemObj.SetActive(false);
                // Each queued request gets its own clone, in the order it was queued.
                for (int i = 0; i < paramList.Count; ++i)
                {
                    HeadInfoTempParamClass param = paramList[i];
                    GetHeadBarTemplateDone((GameObject)GameObject.Instantiate(mHeadTemObj), param.nSlotID, param.datasetID);
                }
                mIsDownloadIng = false;
                paramList.Clear();
            }
        }
        catch (System.Exception e)
        {
            // Exceptions are logged and not rethrown; the download flag and the queue are left as
            // they were.
            DebugLog.LogException(e.ToString());
        }
    }

    //===========================================================================
    // Use this for initialization
    void Start()
    {
        if (gameObject == null)
        {
            return;
        }

        // Handlers are registered as method groups so that OnRemove can unregister the same
        // delegates.
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUIAddHeadPanel, AddHeadBar);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUIEntityDeath, RemoveHeadBar);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GELoadSceneStar, OnRemoveAll);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUIHeadBarChanged, OnHeadBarChanged);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEADDHEADFX, AddHeadFX);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEDELETEHEADFX, DeleteHeadFX);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUpdateTargetHP, OnBloodValueChage);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GECharacterBloodShow, OnBloodShow);
        ClientEventManager.Instance.AddProcessFunction(GameEventID.GEBuffIconChange, OnFlushBuffShow);
    }

    /// <summary>
    /// Empties and drops the bar list, the font and the template, then unregisters all nine
    /// handlers added in Start.
    /// </summary>
    public void OnRemove()
    {
        if(null != mUIHeadBarWindows)
        {
            mUIHeadBarWindows.Clear();
        }
        mUIHeadBarWindows = null;
        mFont = null;
        mHeadTemObj = null;
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUIAddHeadPanel, AddHeadBar);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEADDHEADFX, AddHeadFX);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEDELETEHEADFX, DeleteHeadFX);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUIEntityDeath, RemoveHeadBar);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GELoadSceneStar, OnRemoveAll);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUIHeadBarChanged, OnHeadBarChanged);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUpdateTargetHP, OnBloodValueChage);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GECharacterBloodShow, OnBloodShow);
        ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEBuffIconChange, OnFlushBuffShow);
    }


    public void OnShow(object showParam = null)
    {
        // Only hides the template; the live bars are not touched.
        if (mHeadTemObj != null)
        {
            mHeadTemObj.SetActive(false);
        }
    }

    private void Awake()
    {
        ClientEventManager.Instance.AddEvent(GameEventID.GEUIHeadBarOk);
    }

    // Update is called once per frame
    private void Update()
    {
        // Retries Camera.main every frame until one is found, then keeps the cached reference.
        if (null == _mainCamera)
        {
            _mainCamera = Camera.main;
        }
        int count = mUIHeadBarWindows.Count;
        for (int i = 0; i < count; i++)
        {
            UIHeadInfoEx hpWindow = mUIHeadBarWindows[i];
            // Deleted bars stay in the list but are not updated.
            if (!hpWindow.mDeleted)
            {
                hpWindow.OnUpdate(_mainCamera);
            }
        }
    }

    private void GetHeadBarTemplate(int nSlotID, uint datasetID)
    {
        // With no template yet, the request is queued and at most one download is started;
        // otherwise a clone is bound at once.
        if (mHeadTemObj == null)
        {
            HeadInfoTempParamClass param = new HeadInfoTempParamClass();
            param.nSlotID = nSlotID;
            param.datasetID = datasetID;
            paramList.Add(param);
            if (!mIsDownloadIng)
            {
                UIResourceManager.instance.DownLoadWindow("head_info_panel", new WWWLoaderBatch.BatchComplete(DownloadHeadInfoWindowEnd), true);
                mIsDownloadIng = true;
            }
        }
        else
        {
            GetHeadBarTemplateDone(((GameObject)GameObject.Instantiate(mHeadTemObj)) as GameObject, nSlotID, datasetID);
        }
    }

    private void OnAddHeadBarDone(UIHeadInfoEx headBarInfo, int slotID, UInt32 datasetID)
    {
        // Binding happens only if an entity still occupies the slot; otherwise the bar is left
        // unbound.
        EntityCL pEntity = EntityManager.Instance.GetEntity(slotID);
        if (null == pEntity)
        {
            return;
        }

        headBarInfo.Init();
        headBarInfo.mSlotID = slotID;
        headBarInfo.DatasetID = datasetID;
        // Only the slot 0 bar has this flag false, so it survives the clearing done by OnRemoveAll
        // when a scene starts loading.
        headBarInfo.mIsChangeSceneClear = !(slotID == 0);
        headBarInfo.Attach(pEntity);
    }

    //===========================================================================
    private void AddHeadBar(ClientEvent eve)
    {
        // nSlot starts at byte.MaxValue and is passed by ref, so lookups use that value if
        // GetParameterByte leaves it untouched.
        byte nSlot = byte.MaxValue;
        eve.GetParameterByte(ref nSlot, 0);

        EntityCL pEntity = EntityManager.Instance.GetEntity(nSlot);
        if (null == pEntity)
        {
            return;
        }
        UInt32 datasetID = pEntity.GetDatasetId();
        RentHeadInfo(nSlot, datasetID);
    }

    /// <summary>
    /// Linear search for the first non-deleted bar with this slot; skipping deleted bars keeps a
    /// bar that is waiting for reuse from answering for its old slot.
    /// </summary>
    private UIHeadInfoEx FindHeadBar(int nSlot)
    {
        UIHeadInfoEx headBarInfo = null;
        int count = mUIHeadBarWindows.Count;
        for (int i = 0; i < count; ++i)
        {
            headBarInfo = mUIHeadBarWindows[i];
            if (headBarInfo.mDeleted == true)
            {
                continue;
            }
            if (headBarInfo.mSlotID == nSlot)
            {
                return headBarInfo;
            }
        }

        return null;
    }

    //===========================================================================
    private void GetHeadBarTemplateDone(GameObject headInfoObject, int nSlot, UInt32 datasetID)
    {
        // Names the clone after its slot, for example slot 5 gives "HeadBar_5", and parents and
        // scales it like the cached bars.
        TempString.Length = 0;
        TempString.AppendFormat("HeadBar_{0}", nSlot);
        headInfoObject.name = TempString.ToString();
        headInfoObject.transform.parent = mHeadRoot.transform;
        TempVector.Set(UIRoot.mRootScale * 4.0f, UIRoot.mRootScale * 4.0f, 1.0f);
        headInfoObject.transform.localScale = TempVector;

        UIHeadInfoEx headBarInfo = (UIHeadInfoEx)headInfoObject.GetComponent<UIHeadInfoEx>();
        // The bar joins the list before binding, so it stays pooled even when OnAddHeadBarDone
        // returns early for a missing entity.
        mUIHeadBarWindows.Add(headBarInfo);

        OnAddHeadBarDone(headBarInfo, nSlot, datasetID);
    }

    private void RentHeadInfo(int nSlot, UInt32 datasetID)
    {
        // First pass: rebind a bar already showing the same nonzero dataset, or already holding
        // this slot. Neither check looks at mDeleted, so a deleted bar can match.
        UIHeadInfoEx headBarInfo = null;
        int count = mUIHeadBarWindows.Count;
        for (int i = 0; i < count; ++i)
        {
            headBarInfo = mUIHeadBarWindows[i];

            if(headBarInfo == null)
            {
                continue;
            }
            // A bar can be chosen if the request is for slot 0 while slot checking is off or
            // Setting is null, or if the bar's own mSlotID is nonzero. For example, with checking
            // on and nSlot 0, a bar with mSlotID 0 is skipped, and bars set to -1 by RemoveHeadBar
            // still qualify.
            if (((null == xyjClient.Setting || !xyjClient.Setting.EnableCheckHeadSlot) && nSlot == 0)
                ||  headBarInfo.mSlotID != 0)
            {
                if (headBarInfo.DatasetID == datasetID && datasetID != 0)
                {
                    OnAddHeadBarDone(headBarInfo, nSlot, datasetID);
                    return;
                }
                else if (headBarInfo.mSlotID == nSlot)
                {
                    OnAddHeadBarDone(headBarInfo, nSlot, datasetID);
                    return;
                }
            }
        }

        // Second pass: take any eligible bar flagged deleted, under the same eligibility test.
        for (int i = 0; i < count; ++i)
        {
            headBarInfo = mUIHeadBarWindows[i];
            if (headBarInfo == null)
            {
                continue;
            }

            if (((null == xyjClient.Setting || !xyjClient.Setting.EnableCheckHeadSlot) && nSlot == 0)
              || headBarInfo.mSlotID != 0)
            {
                if (headBarInfo.mDeleted == true)
                {
                    OnAddHeadBarDone(headBarInfo, nSlot, datasetID);
                    return;
                }
            }
        }
        // No bar can be reused, so a new one is cloned or queued for the template.
        GetHeadBarTemplate(nSlot, datasetID);
    }
    //===========================================================================
    private void OnRemoveAll(ClientEvent eve)
    {
        // When a scene starts loading, each bar with mIsChangeSceneClear is flagged deleted and
        // its effects removed; its slot value is left in place.
        UIHeadInfoEx headBarInfo = null;
        int count = mUIHeadBarWindows.Count;
        for (int i = 0; i < count; ++i)
        {
            headBarInfo = mUIHeadBarWindows[i];
            if (headBarInfo.mIsChangeSceneClear)
            {
                headBarInfo.SetDeleteFlag(true);
                headBarInfo.DeleteHeadFx();
            }
        }
    }

    private void RemoveHeadBar(ClientEvent eve)
    {
        byte nSlot = byte.MaxValue;
        eve.GetParameterByte(ref nSlot, 0);

        UIHeadInfoEx headBarInfo = FindHeadBar(nSlot);
        if (null == headBarInfo)
        {
            return;
        }
        headBarInfo.SetDeleteFlag(true);
        // Setting -1 means no slot byte from 0 to 255 matches this bar in RentHeadInfo's slot
        // check, while the nonzero value keeps the bar eligible for reuse.
        headBarInfo.mSlotID = -1;
    }

    private void OnHeadBarChanged(ClientEvent eve)
    {
        byte nSlot = byte.MaxValue;
        eve.GetParameterByte(ref nSlot, 0);

        UIHeadInfoEx headBarInfo = FindHeadBar(nSlot);
        if (null == headBarInfo)
        {
            return;
        }
        headBarInfo.UpdateHeadText();
    }

    private void OnBloodValueChage(ClientEvent eve)
    {
        byte nSlot = byte.MaxValue;
        eve.GetParameterByte(ref nSlot, 0);

        UIHeadInfoEx headBarInfo = FindHeadBar(nSlot);
        if (null == headBarInfo)
        {
            return;
        }
        headBarInfo.OnBloodValueChage();
    }

    private void OnBloodShow(ClientEvent eve)
    {
        // Both the slot and the visibility flag must be present or the event is ignored.
        if (eve.GetParametersCout() < 2)
        {
            return;
        }
        byte nSlot = byte.MaxValue;
        eve.GetParameterByte(ref nSlot, 0);

        bool show = true;
        eve.GetParameterBool(ref show, 1);
        UIHeadInfoEx headBarInfo = FindHeadBar(nSlot);
        if (null == headBarInfo)
        {
            return;
        }
        headBarInfo.ShowBloodBar(show);
    }

    private void OnFlushBuffShow(ClientEvent eve)
    {
        // Ignores the event parameters and always refreshes the slot 0 bar.
        UIHeadInfoEx headBarInfo = FindHeadBar(0);
        if (null == headBarInfo)
        {
            return;
        }
        headBarInfo.FlushBuffShowInfo();
    }

    private void AddHeadFX(ClientEvent eve)
    {
        byte nSlot = byte.MaxValue;
        string str = string.Empty;
        eve.GetParameterByte(ref nSlot, 0);
        // The second parameter names the effect passed on to the bar.
        eve.GetParameterString(ref str, 1);
        UIHeadInfoEx headBarInfo = FindHeadBar(nSlot);
        if (null == headBarInfo)
        {
            return;
        }
        headBarInfo.AddHeadFx(str);
    }

    private void DeleteHeadFX(ClientEvent eve)
    {
        byte nSlot = byte.MaxValue;
        eve.GetParameterByte(ref nSlot, 0);
        UIHeadInfoEx headBarInfo = FindHeadBar(nSlot);
        if (null == headBarInfo)
        {
            return;
        }
        headBarInfo.DeleteHeadFx();
    }

    /// <summary>
    /// Record of one bar request waiting for the template download.
    /// </summary>
    private class HeadInfoTempParamClass
    {
        public int nSlotID;
        public uint datasetID;
    }

    public bool IsHasHeadInfo(int slot)
    {
        // True only while a non-deleted bar holds this slot.
        UIHeadInfoEx headBarInfo = FindHeadBar(slot);
        return headBarInfo != null;
    }
}
