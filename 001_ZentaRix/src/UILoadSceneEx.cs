/*
 * Drives the scene-loading panel. Awake finds the background texture, the progress bar and the
 * left/right arrow buttons, and subscribes to client events that push text, counts, byte sizes and
 * progress into the bar; OnRemove unsubscribes the same handlers. Each frame, Update can derive
 * progress from the loaders held in the nested LoadingAsset, and it cycles a dot counter.
 * Background images come from a comma-separated name list chosen by map type or player preference.
 * They load from Resources or by WWW download, are cached by name, and the arrow buttons page
 * through them. OnClose drops loader references and textures before asking the UI resource manager
 * to unload.
 */
using System.Text;
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using UnityEngine;
using EGameState = GameStateType;


    public class UILoadSceneEx : GameUIPanelBase
    {
        /// <summary>
        /// Background widget found under Anchor/Window in Awake; nearly every background path
        /// returns early or falls back when it is null.
        /// </summary>
        protected UITexture mUITexture = null;
        /// <summary>
        /// Progress bar whose slider, center, top and right labels are written by the progress,
        /// count and text setters and by Update.
        /// </summary>
        protected ExUIProgressBar mLoadProgress = null;
        /// <summary>
        /// Shared builder handed out by both strBuilder and emptyStrBuilder, so text appended
        /// through one is read back through the other.
        /// </summary>
        protected StringBuilderEx mStrBuilder = new StringBuilderEx();
        /// <summary>
        /// Scratch buffer Update refills every frame with the top text plus trailing dots.
        /// </summary>
        protected StringBuilderEx mBufferText = new StringBuilderEx(256);
        protected ExUIRichLabel m_Tips = null;
        /// <summary>
        /// When true, Update advances the dot counter every frame; OnTotalCountChange turns it off
        /// once download counts arrive.
        /// </summary>
        protected bool mTopDynamic = true;

        /// <summary>
        /// Read only by OnShow: when false, the background is not reloaded on show.
        /// OnChangeBackTexture sets it and also toggles the texture object.
        /// </summary>
        protected bool mUseBackTexture = true;

        protected UIButton m_LeftBtn;
        protected UIButton m_RightBtn;
        /// <summary>
        /// Dot counter for the top text, cycling 0 to 6; it is separate from m_CurIndex, which
        /// selects the cartoon background.
        /// </summary>
        protected int mCurIndex = 0;
        /// <summary>
        /// Seconds accumulated since the dot counter last advanced.
        /// </summary>
        protected float mDeltaTime = 0;
        /// <summary>
        /// Total download size in megabytes, set by OnTotalCountChange and printed by the
        /// downloadedCount setter.
        /// </summary>
        protected float mTotalSize = 0;
        /// <summary>
        /// When true, Update overwrites the slider each frame with mLoadingAsset.progress instead
        /// of leaving it to OnProgressChange.
        /// </summary>
        protected bool mAutoProgress =false;
        protected LoadingAsset mLoadingAsset = new LoadingAsset();
        protected string mTopText = string.Empty;
        protected string mRightText = string.Empty;
        /// <summary>
        /// Comma-separated background name list. SetCurMapBack fills it from the map type;
        /// otherwise SetBackSpName fills it the first time it is needed.
        /// </summary>
        protected string mBackSpriteName = string.Empty;
        /// <summary>
        /// Index into the background list that the arrow buttons move, clamped by
        /// GetCartoonIndexByLength.
        /// </summary>
        private int m_CurIndex;
        /// <summary>
        /// Texture cache keyed by Resources path without ".jpg", or by the texture's own name for
        /// downloaded images. It holds any value Resources.Load returns for a key, including null.
        /// </summary>
        private Dictionary<string, Texture2D> m_CartoonBgDic = new Dictionary<string, Texture2D>();

        /// <summary>
        /// Tracks individual loaders and loader batches for one loading screen. It raises each
        /// one's reference count when added and lowers it in Clear, so Clear must run once per set
        /// of additions to keep the counts balanced.
        /// </summary>
        public class LoadingAsset
        {
            protected List<Loader> mAsset = new List<Loader>();
            protected List<WWWLoaderBatch> mBatchList = new List<WWWLoaderBatch>();
            public void AddAsset(Loader asset)
            {
                if (asset == null)
                    return;

                // A duplicate add is ignored, so a loader's count is raised at most once per
                // LoadingAsset until Clear.
                if (!mAsset.Contains(asset))
                {
                    asset.WWWLoaderRefCount++;
                    mAsset.Add(asset);
                }
            }

            public void AddAssetBatch(WWWLoaderBatch batch)
            {
                if (batch == null)
                    return;
                if (!mBatchList.Contains(batch))
                {
                    batch.BatchRefCount++;
                    mBatchList.Add(batch);
                }
            }
            /// <summary>
            /// Lowers every reference raised by AddAsset and AddAssetBatch, then empties both
            /// lists; calling it twice in a row does nothing the second time.
            /// </summary>
            public void Clear()
            {
                for(int i=0; i <mAsset.Count; i++)
                {
                    Loader loader = mAsset[i];
                    loader.WWWLoaderRefCount--;
                }

                for(int i=0; i <mBatchList.Count; i++)
                {
                    WWWLoaderBatch loader = mBatchList[i];
                    loader.BatchRefCount--;
                }
                mAsset.Clear();
                mBatchList.Clear();
            }

            /// <summary>
            /// Total work units: one per single loader plus each batch's queued asset count.
            /// </summary>
            public int assetCount
            {
                get
                {
                    int count = 0;
                    count += mAsset.Count;
                    for (int i = 0; i < mBatchList.Count; i++)
                    {
                        WWWLoaderBatch batch = mBatchList[i];
                        count += batch.totalAssetNumInQueue;
                    }
                    return count;
                }
            }

            /// <summary>
            /// Finished units: one per loader whose isDone is set, plus each batch's own completed
            /// count, so it matches assetCount's units.
            /// </summary>
            public int completeCount
            {
                get
                {
                    int count = 0;
                    for (int i = 0; i < mAsset.Count; i++)
                    {
                        Loader loader = mAsset[i];
                        count += loader.isDone ? 1 : 0;
                    }

                    for (int i = 0; i < mBatchList.Count; i++)
                    {
                        WWWLoaderBatch batch = mBatchList[i];
                        count += batch.BatchCmpLoaderNum;
                    }
                    return count;
                }
            }

            /// <summary>
            /// Fraction from 0 to 1. With nothing tracked it is 0. A lone single loader reports its
            /// own fractional progress so the bar moves smoothly. Otherwise it is finished units
            /// over total: two loaders with one done, plus a batch with 8 queued and 3 complete,
            /// gives (1+3)/(2+8) = 0.4.
            /// </summary>
            public float progress
            {
                get
                {
                    int count = assetCount;
                    int complete = completeCount;

                    if (count <= 0)
                        return 0;

                    if (count == 1 && mAsset.Count == 1)
                    {
                        return mAsset[0].Getprogress();
                    }
                    else
                    {
                        return (float)complete / (float)count;
                    }
                }
            }
        }

        public bool autoProgress
        {
            set
            {
                if (mAutoProgress != value)
                {
                    mAutoProgress = value;
                }
            }
            get
            {
                return mAutoProgress;
            }
        }
        /// <summary>
        /// Sets the slider directly and prints the value as a whole percent: 0.456 becomes "45%",
        /// because the cast truncates. It also blanks the right label, removing any "done/total"
        /// text the count setters left there.
        /// </summary>
        public float progress
        {
            set
            {
                if (mLoadProgress != null)
                {
                    mLoadProgress.sliderValue = value;

                    if (mLoadProgress.centerLabel != null)
                    {
                        int a = (int)(value * 100);
                        // emptyStrBuilder already clears the shared builder; the Length reset
                        // repeats that before the format is appended.
                        emptyStrBuilder.Length = 0;
                        emptyStrBuilder.AppendFormat("{0}%", a.ToString());
                        mLoadProgress.centerLabel.text = strBuilder.ToString();
                    }
                    if (mLoadProgress.rightLabel != null)
                    {
                        mLoadProgress.rightLabel.text = string.Empty;
                    }
                }
            }
        }

        public bool topDynamic
        {
            set
            {
                if (mTopDynamic != value)
                {
                    mTopDynamic = value;
                }
            }
            get
            {
                return mTopDynamic;
            }
        }

        public StringBuilderEx strBuilder
        {
            get
            {
                return mStrBuilder;
            }
        }
        /// <summary>
        /// Clears the shared builder and returns it. Each use wipes anything built earlier, so a
        /// caller must read the text through strBuilder before the next call.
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
        /// Stores the base top text and shows it at once. Update and the count handlers later
        /// rebuild the label from this stored value.
        /// </summary>
        public string topText
        {
            set
            {
                if (mTopText != value)
                {
                    mTopText = value;
                    if (mLoadProgress != null && mLoadProgress.topLabel != null)
                    {
                        mLoadProgress.topLabel.text = mTopText;
                    }
                }
            }
        }
        public string rightText
        {
            set
            {
                if (mRightText != value)
                {
                    mRightText = value;
                    if (mLoadProgress != null && mLoadProgress.rightLabel != null)
                    {
                        mLoadProgress.rightLabel.text = mRightText;
                    }
                }
            }
        }
        public float topSlider
        {
            set
            {
                if (mLoadProgress != null)
                {
                    mLoadProgress.sliderValue = value;
                }
            }
        }
        protected int mTotalCount = 0;
        protected int mDownLoadedCount = 0;
        /// <summary>
        /// Ignores zero, negative and unchanged values, so the division below never divides by
        /// zero. With 3 downloaded and a new total of 12, the slider goes to 0.25 and the right
        /// label shows "3/12".
        /// </summary>
        public int totalCount
        {
            set
            {
                if (mTotalCount != value && value > 0)
                {
                    mTotalCount = value;

                    float fProgress = (float)mDownLoadedCount / (float)mTotalCount;
                    if (mLoadProgress != null)
                    {
                        mLoadProgress.sliderValue = fProgress;

                        if (mLoadProgress.rightLabel != null)
                        {
                            mLoadProgress.rightLabel.text = string.Format("{0}/{1}", mDownLoadedCount, mTotalCount);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds the top label as base text, "done/total" and the total size in MB to two
        /// decimals, e.g. "Updating 3/12 45.20MB". It leaves the slider alone; that moves through
        /// totalCount, progress or topSlider.
        /// </summary>
        public int downloadedCount
        {
            set
            {
                if (mDownLoadedCount != value)
                {
                    mDownLoadedCount = value;

                    if (mLoadProgress != null && mLoadProgress.topLabel != null)
                    {
                        string strTopText = string.Empty;

                        strTopText = string.Format("{0} {1}/{2} {3}MB", mTopText, mDownLoadedCount, mTotalCount, mTotalSize.ToString("0.00"));

                        ClientCommon.Log("strTopText = " + strTopText);
                        mLoadProgress.topLabel.text = strTopText;
                    }
                }
            }
        }

        public LoadingAsset loadingAsset
        {
            get
            {
                return mLoadingAsset;
            }
        }

        /// <summary>
        /// Releases the builders, progress bar and loader tracker, and unregisters every handler
        /// Awake registered. Each AddProcessFunction in Awake needs a matching removal here, or the
        /// event manager keeps calling into a removed panel.
        /// </summary>
        public override void OnRemove()
        {
            mStrBuilder.Length = 0;
            mStrBuilder = null;

            mBufferText.Length = 0;
            mBufferText = null;

            mLoadProgress = null;

            mLoadingAsset = null;
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUpdateTopTextChange, OnTopTextChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneRightTextChange, OnRightTextChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUpdateTotalCountChange, OnTotalCountChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUpdateDownloadedChange, OndownloadedCountChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEUpdateProgressChange, OnProgressChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneChangeBackTexture, OnChangeBackTexture);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneTopDynamicChange, OnmTopDynamicChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneBack, OnSetBackTexture);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadingTipChange, OnTipChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEHideLoadSceneLRArrow, OnHideLoadSceneLRArrow);
        }

        /// <summary>
        /// Finds child widgets by fixed hierarchy paths, then registers the event handlers. If
        /// Anchor/Window is missing, it returns before the progress bar, buttons or handlers are
        /// set up.
        /// </summary>
        void Awake()
        {
            GameObject objBack = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
            if (objBack == null)
            {
                return;
            }
            mUITexture = ObjectCommon.GetChildComponent<UITexture>(objBack, "Texture");
            if (mUITexture != null)
            {
                // Bottom pivot applies only until a texture is shown; SetCurShowTexture switches
                // it to Center.
                mUITexture.pivot = UIWidget.Pivot.Bottom;
            }

            GameObject objProgress = ObjectCommon.GetChild(this.gameObject, "BottomAnchor/Window/pb1", false);
            if (objProgress != null)
            {
                mLoadProgress = objProgress.GetComponent<ExUIProgressBar>();
            }

            m_LeftBtn = ObjectCommon.GetChildUIButton(this.gameObject, "LeftAnchor/Window/leftBtn");
            if (m_LeftBtn != null)
            {
                EventDelegate.Set(m_LeftBtn.onClick, OnClickLeftBtn);
            }

            m_RightBtn = ObjectCommon.GetChildUIButton(this.gameObject, "RightAnchor/Window/rightBtn");
            if (m_RightBtn != null)
            {
                EventDelegate.Set(m_RightBtn.onClick, OnClickRightBtn);
            }

            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUpdateTopTextChange, OnTopTextChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneTopDynamicChange, OnmTopDynamicChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneRightTextChange, OnRightTextChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUpdateTotalCountChange, OnTotalCountChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUpdateDownloadedChange, OndownloadedCountChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEUpdateProgressChange, OnProgressChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneChangeBackTexture, OnChangeBackTexture);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneBack, OnSetBackTexture);
            //提示语
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadingTipChange, OnTipChange);
            T3GameClient.Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEHideLoadSceneLRArrow, OnHideLoadSceneLRArrow);
        }

        /// <summary>
        /// Runs only while the progress bar exists. The auto-progress block replaces the bar each
        /// frame, and the dot block cycles the trailing dots.
        /// </summary>
        private void Update()
        {
            if (mLoadProgress != null)
            {
                if (mAutoProgress)
                {
                    float fProgress = mLoadingAsset.progress;					
					mLoadProgress.sliderValue = fProgress;

                    int itempProguess = (int)(fProgress * 100);
                    int totalCount = mLoadingAsset.assetCount;
                    int curCount = mLoadingAsset.completeCount;
					
                    // Result reads like "40%\t(4/10)"; the builder is cleared by emptyStrBuilder
                    // and then read back through strBuilder.
                    emptyStrBuilder.AppendFormat("{0}%\t({1}/{2})",
                       itempProguess, curCount, totalCount);
                    mLoadProgress.centerLabel.text = strBuilder.ToString();
                }

                if (mTopDynamic)
                {
                    mDeltaTime += UnityEngine.Time.deltaTime;
                    // Advances the counter every 0.2 seconds: 5 goes to 6 and 6 wraps to 0, so
                    // between 0 and 6 dots are appended.
                    if (mDeltaTime > 200 * 0.001f)
                    {
                        mDeltaTime = 0;
                        mCurIndex = mCurIndex > 5 ? 0 : mCurIndex + 1;
                    }

                    mBufferText.Length = 0;
                    mBufferText.Append(mTopText);

                    for (int i = 0; i < mCurIndex; i++)
                    {
                        mBufferText.Append(".");
                    }

                    SetFileInfo(mBufferText.ToString());
                }
            }
        }



        /// <summary>
        /// Writes the stored top text to the progress bar's top label when the bar and label exist.
        /// </summary>
        public void SetFileInfo(string sInfo)
        {
            if (mLoadProgress != null && mLoadProgress.topLabel != null)
            {
                mLoadProgress.topLabel.text =mTopText;
            }
        }

        /// <summary>
        /// Closes "loading_panel" through the UI manager's rollback, picks a background sprite,
        /// shows the arrows only in the load-scheme state, and reloads the background unless
        /// OnChangeBackTexture turned it off.
        /// </summary>
        public override void OnShow(object showParam = null)
        {   
            //解决从正常加载界面返回，出现loading界面的问题
            GameUIManager.instance.CloseWindowToRollback("loading_panel");

            //点击屏幕时随机进入副本背景底图
            if (T3GameClient.Singleton<GameClient>.GetInstance().MapID != 0 && m_ShowBgSp != null)
            {
                System.Random r = new System.Random();
                // Random.Next(1, 4) returns 1, 2 or 3, so the sprite name is "load1", "load2" or
                // "load3".
                m_ShowBgSp.spriteName = string.Format("load" + r.Next(1, 4));
            }

            // With no current state, or any state but EGS_LoadScheme, the arrows are hidden. In
            // that one state they follow the Loading flag of that singleton.
            GameState gameState = T3GameClient.Singleton<GameStateManager>.GetInstance().GetCurrentState();
            if (gameState == null)
            {
                ControlSwitchBtnActive(false);
            }
            else if (gameState.GetStateType() == EGameState.EGS_LoadScheme)
            {
                ControlSwitchBtnActive(T3GameClient.Singleton<DiffManagerKorea>.GetInstance().Loading);
            }
            else
            {
                ControlSwitchBtnActive(false);
            }
            if (mUseBackTexture)
            {
                LoadBackBg();
            }
        }

        private void ControlSwitchBtnActive(bool isActive)
        {
            if (m_LeftBtn != null)
                m_LeftBtn.gameObject.SetActive(isActive);

            if (m_RightBtn != null)
                m_RightBtn.gameObject.SetActive(isActive);
        }

        /// <summary>
        /// With dynamic loading, it first tries the map's own background path, then falls back to
        /// the first name in the list. A name with no resource path is loaded from Resources with
        /// ".jpg" removed; otherwise the file is fetched at top priority and applied in
        /// OnLoadLoadingBg. Without dynamic loading, LoadNoDynamicBg chooses the image.
        /// </summary>
        private void LoadBackBg()
        {
            if (mUITexture == null)
                return;
            if (T3GameClient.Singleton<LoadSceneManager>.GetInstance().IsDynamicLoading)
            {
                if (mUITexture != null)
                    mUITexture.gameObject.SetActive(true);

                string imagePath = T3GameClient.Singleton<LoadSceneManager>.GetInstance().GetLoadingBgTexPath(T3GameClient.Singleton<GameClient>.GetInstance().MapID);

                if (string.IsNullOrEmpty(imagePath))
                    imagePath = GetBgSpByIndex(0);

                string strFile = Singleton<LoadSceneManager>.GetInstance().GetLoadingBgResourcePath(imagePath);

                if (string.IsNullOrEmpty(strFile))
                {
                    // Resources.Load takes paths without a file extension, so ".jpg" is stripped
                    // first.
                    imagePath = imagePath.Replace(".jpg", string.Empty);
                    Texture2D loaderObj = Resources.Load<Texture2D>(imagePath);
                   
                    SetCurShowTexture(loaderObj);
                }
                else
                {
                    WWWLoaderManager.instance.LoadResources(strFile,OnLoadLoadingBg,AssetType.AssetType_AssetBundle, AssetPRI.DownloadPRI_Superlative, AssetLoadType.WWWLoad);
                }
            }
            else
            {
                LoadNoDynamicBg();
            }
        }
        /// <summary>
        /// 漫画加载界面
        /// </summary>
        private void LoadNoDynamicBg()
        {
            if (mUITexture != null)
                mUITexture.gameObject.SetActive(true);
            string cartoonPic = T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().GetCartoonLoading();

            //动态下载鲜否设置为自定义背景了
            if (!string.IsNullOrEmpty(cartoonPic))
            {
                //判断加载本地还是加载服务器
                //本地用资源加载，服务器用www加载，在服务器没有下载时需要调用
                int index = 0;

                SetShowTexture(index);
            }
            else
            {
                string imagePath = GetBgSpByIndex(0);
                if (imagePath.Contains(".jpg"))
                    imagePath = imagePath.Replace(".jpg", string.Empty);

                Texture2D loaderObj = null;
                if (m_CartoonBgDic == null)
                    m_CartoonBgDic = new Dictionary<string, Texture2D>();

                // A cache hit avoids another Resources.Load; a miss stores the result, even null,
                // under the stripped path.
                if (m_CartoonBgDic.ContainsKey(imagePath))
                {
                    loaderObj = m_CartoonBgDic[imagePath];
                    SetCurShowTexture(loaderObj);
                }
                else
                {
                    loaderObj = Resources.Load<Texture2D>(imagePath);
                    
                    m_CartoonBgDic.Add(imagePath, loaderObj);
                    SetCurShowTexture(loaderObj);
                }
            }
        }

        /// <summary>
        /// Makes sure the name list is filled, splits it on commas, and returns the entry at the
        /// clamped index: with "a.jpg,b.jpg,c.jpg", index 5 returns "c.jpg" and index -1 returns
        /// "a.jpg".
        /// </summary>
        private string GetBgSpByIndex(int index)
        {
            SetBackSpName();
            if (string.IsNullOrEmpty(mBackSpriteName))
                return string.Empty;

            string[] ImageArr = mBackSpriteName.Split(',');
            index = GetCartoonIndexByLength(index);
            return ImageArr[index];
        }

        /// <summary>
        /// Fills the list only when it is empty, so a list set earlier by SetCurMapBack stays. The
        /// first fill prefers the player's cartoon preference over InstallBack.
        /// </summary>
        private void SetBackSpName()
        {
            if (string.IsNullOrEmpty(mBackSpriteName))
            {
                string cartoonPic = T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().GetCartoonLoading();
                if (string.IsNullOrEmpty(cartoonPic))
                {
                    mBackSpriteName = xyjClient.mStaticConfigSetting.InstallBack;
                }
                else
                {
                    mBackSpriteName = cartoonPic;
                }
            }
        }

        /// <summary>
        /// Clamps the index into the list's range rather than wrapping: with 3 entries, -1 becomes
        /// 0 and 7 becomes 2. An empty list always yields 0.
        /// </summary>
        private int GetCartoonIndexByLength(int index)
        {
            if (string.IsNullOrEmpty(mBackSpriteName))
                return 0;

            string[] strArr = mBackSpriteName.Split(',');

            if (strArr == null || strArr.Length == 0)
                return 0;

            if (index < 0)
                index = 0;
            else if (index >= strArr.Length)
                index = strArr.Length - 1;

            return index;

        }

        /// <summary>
        /// Download callback for LoadBackBg and GetCurShowTexture. A missing texture, an unfinished
        /// loader or an error string shows the default background and calls ShowLoadUI. A good
        /// texture is cached under its own name and shown; that path does not call ShowLoadUI.
        /// </summary>
        private void OnLoadLoadingBg(Loader thisLoader)
        {
            //如果本身对象销毁了还在加载的话则不能设置texture
            if (mUITexture == null) {
				ShowLoadUI();
                return;
			}

            if (thisLoader == null || thisLoader.GetTexture() == null)
            {
                LoadDefaultBackBg();
				ShowLoadUI();
                return;
            }

            //下载or资源加载失败,加载默认的背景图片
            if (!thisLoader.isDone || !string.IsNullOrEmpty(thisLoader.GetError()))
            {
                UnityEngine.Debug.LogWarning(thisLoader.GetError());
                LoadDefaultBackBg();
				ShowLoadUI();
                return;
            }

            Texture2D curTexture = thisLoader.GetTexture();
            if (m_CartoonBgDic == null)
                m_CartoonBgDic = new Dictionary<string, Texture2D>();
            if (!m_CartoonBgDic.ContainsKey(curTexture.name))
                m_CartoonBgDic.Add(curTexture.name, curTexture);

            SetCurShowTexture(curTexture);
        }

        /// <summary>
        /// Shows the configured default background from Resources, loading it once and serving
        /// later calls from the cache under the path without ".jpg".
        /// </summary>
        private void LoadDefaultBackBg()
        {
            if (mUITexture == null)
                return;

            if (mUITexture != null)
                mUITexture.gameObject.SetActive(true);


            string imagePath = xyjClient.mStaticConfigSetting.LoadingBack;
            imagePath = imagePath.Replace(".jpg", string.Empty);
            if (m_CartoonBgDic == null)
                m_CartoonBgDic = new Dictionary<string, Texture2D>();
            if (!m_CartoonBgDic.ContainsKey(imagePath))
            {
                Texture2D loaderObj = Resources.Load<Texture2D>(imagePath);
                m_CartoonBgDic.Add(imagePath, loaderObj);
            }
            SetCurShowTexture(m_CartoonBgDic[imagePath]);
        }

        /// <summary>
        /// Reactivates the panel object, and calls ShowWindow for "loading_panel" only when the UI
        /// manager reports it visible.
        /// </summary>
        private void ShowLoadUI()
        {
            gameObject.SetActive(true);
            if (GameUIManager.instance.IsPanelVisible("loading_panel"))
            {
                GameUIManager.instance.ShowWindow("loading_panel", false, null, null);
            }
        }

        /// <summary>
        /// Steps back one image and stops at the first entry instead of wrapping.
        /// </summary>
        private void OnClickLeftBtn()
        {
            m_CurIndex--;
            m_CurIndex = GetCartoonIndexByLength(m_CurIndex);
            SetShowTexture(m_CurIndex);
        }

        /// <summary>
        /// Steps forward one image and stops at the last entry. If the image has to be downloaded,
        /// the change appears later through OnLoadLoadingBg.
        /// </summary>
        private void OnClickRightBtn()
        {
            m_CurIndex++;
            m_CurIndex = GetCartoonIndexByLength(m_CurIndex);
            SetShowTexture(m_CurIndex);
        }

        /// <summary>
        /// Returns false when the texture is not ready yet, which includes a download just started
        /// by GetCurShowTexture; the current image then stays until the callback replaces it.
        /// </summary>
        private bool SetShowTexture(int index)
        {
            Texture2D texture = GetCurShowTexture(index);
            if (texture == null)
                return false;

            SetCurShowTexture(texture);
            return true;
        }

        /// <summary>
        /// Centers the texture and enables the widget; a null texture leaves the current image
        /// untouched.
        /// </summary>
        private bool SetCurShowTexture(Texture2D texture)
        {
            if (null == texture)
                return false;
            mUITexture.pivot = UIWidget.Pivot.Center;
            mUITexture.mainTexture = texture;
            mUITexture.enabled = true;
            return true;
        }

        /// <summary>
        /// Returns the cached texture for that list entry if present. For a player-chosen cartoon
        /// list, it starts a download of InstallBackPath plus the name, ensuring ".jpg", and
        /// returns null. If nothing is on screen yet, it shows the default background first so the
        /// wait is not blank. Without such a list, it loads the image from Resources.
        /// </summary>
        private Texture2D GetCurShowTexture(int index)
        {

            if(m_CartoonBgDic==null)
                return null;
 
            string imagePath = GetBgSpByIndex(index);

            if (m_CartoonBgDic.ContainsKey(imagePath))
            {
                return m_CartoonBgDic[imagePath];
            }

            //下载漫画设置

            string cartoonPic = T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().GetCartoonLoading();

            //动态下载鲜否设置为自定义背景了
            if (!string.IsNullOrEmpty(cartoonPic))
            {
                string tempFile = xyjClient.mStaticConfigSetting.InstallBackPath +imagePath;
                if (!tempFile.Contains(".jpg"))
                    tempFile = tempFile + ".jpg";

                if (mUITexture != null && mUITexture.mainTexture == null)
                {
                    LoadDefaultBackBg();
                }

                WWWLoaderManager.instance.LoadResources(tempFile, OnLoadLoadingBg, AssetType.AssetType_AssetBundle, AssetPRI.DownloadPRI_Superlative, AssetLoadType.WWWLoad);
                return null;
            }
            else
            {
                return ResourceLoadTexture(imagePath);
            }
        }


        /// <summary>
        /// Loads from Resources once per name and caches the result, even a null one, so a missing
        /// resource is not looked up again.
        /// </summary>
        private Texture2D ResourceLoadTexture(string bgName)
        {
            if (m_CartoonBgDic == null)
                m_CartoonBgDic = new Dictionary<string, Texture2D>();

            if (m_CartoonBgDic.ContainsKey(bgName))
            {
                return m_CartoonBgDic[bgName];
            }

            Texture2D loader = Resources.Load<Texture2D>(bgName);
            m_CartoonBgDic.Add(bgName, loader);

            return loader;
        }

        /// <summary>
        /// Lowers the loader reference counts, detaches the texture and material from the widget,
        /// then has the UI resource manager try to unload and collect. The references must be
        /// released first, or the resources stay referenced during the unload.
        /// </summary>
        public override void OnClose()
        {          
            mLoadingAsset.Clear();

            NGUITools.SetAudioListener(null);
            

            if (mUITexture != null)
            {
                if (mUITexture.mainTexture != null)
                {
                    mUITexture.mainTexture = null;
                }

                if (mUITexture.material != null)
                {
                    mUITexture.material = null;
                }
            }

            UIResourceManager.instance.TryUnloadUIResouceAndGC(true, false);
        }

        #region 事件
        /// <summary>
        /// Reads the first string parameter and routes it through topText, so an unchanged value
        /// does nothing.
        /// </summary>
        private void OnTopTextChange(ClientEvent eve)
        {
            string strText = string.Empty;
            eve.GetParameterString(ref strText, 0);
            topText = strText;
        }
        private void OnRightTextChange(ClientEvent eve)
        {
            string strText = string.Empty;
            eve.GetParameterString(ref strText, 0);
            rightText = strText;
        }
        /// <summary>
        /// Parameters are the file count, the total size in bytes and an optional size already held
        /// in bytes. Sizes convert to MB: 5242880 bytes becomes 5.00. It also stops the dot
        /// animation and auto-progress, leaving the bar to these download events.
        /// </summary>
        public void OnTotalCountChange(ClientEvent eve)
        {
            int count = 0;
            uint TotalSize = 0;
            uint sizeHave = 0;
            eve.GetParameterInt32(ref count, 0);
            eve.GetParameterUInt32(ref TotalSize, 1);

            if (eve.GetParametersCout() > 2)
            {
                eve.GetParameterUInt32(ref sizeHave, 2);
            }

            totalCount = count;
            mTotalSize = TotalSize / (1024.0f * 1024.0f);

            float fSizeHavo = sizeHave / (1024.0f * 1024.0f);

            topDynamic = false;
            autoProgress = false;

            if (mLoadProgress != null && mLoadProgress.topLabel != null)
            {
                string strTopText = string.Empty;
                // With the third parameter, the label shows "held MB/total MB"; without it, only
                // the total.
                if (eve.GetParametersCout() > 2)
                {
                    strTopText = string.Format("{0} {1}/{2} {3}MB/{4}MB", mTopText, mDownLoadedCount, count, fSizeHavo.ToString("0.00"), mTotalSize.ToString("0.00"));
                }
                else
                {
                    strTopText = string.Format("{0} {1}/{2} {3}MB", mTopText, mDownLoadedCount, count, mTotalSize.ToString("0.00"));
                }
                ClientCommon.Log("strTopText = " + strTopText);
                mLoadProgress.topLabel.text = strTopText;
            }

        }

        /// <summary>
        /// Reads the first integer and routes it through downloadedCount, which rebuilds the top
        /// label.
        /// </summary>
        public void OndownloadedCountChange(ClientEvent eve)
        {
            int count = 0;
            eve.GetParameterInt32(ref count, 0);
            downloadedCount = count;
        }
        /// <summary>
        /// Reads the first float and routes it through progress, which sets the slider and percent
        /// label.
        /// </summary>
        public void OnProgressChange(ClientEvent eve)
        {
            float progress = 0;
            eve.GetParameterFloat(ref progress, 0);
            this.progress = progress;
        }
        /// <summary>
        /// Records whether OnShow should load a background and shows or hides the background widget
        /// to match.
        /// </summary>
        public void OnChangeBackTexture(ClientEvent eve)
        {
            bool bUseBackTexture = false;
            eve.GetParameterBool(ref bUseBackTexture, 0);
            mUseBackTexture = bUseBackTexture;

            if (mUITexture != null)
               mUITexture.gameObject.SetActive(mUseBackTexture);
        }
        /// <summary>
        /// An event with no parameters turns the dot animation off.
        /// </summary>
        public void OnmTopDynamicChange(ClientEvent eve)
        {
            bool TopDynamic = false;
            if (eve.GetParametersCout() > 0)
            {
                eve.GetParameterBool(ref TopDynamic, 0);
            }
            topDynamic = TopDynamic;
        }

        public void OnTipChange(ClientEvent eve)
        {
        }
        /// <summary>
        /// 隐藏漫画换图按钮
        /// </summary>
        /// <param name="eve"></param>
        private void OnHideLoadSceneLRArrow(ClientEvent eve)
        {
            LoadDefaultBackBg();
            ControlSwitchBtnActive(false);
        }

        /// <summary>
        /// Shows the texture carried by the event directly, without the name cache or the pivot
        /// change that SetCurShowTexture applies.
        /// </summary>
        public void OnSetBackTexture(ClientEvent eve)
        {
            UnityEngine.Texture texture = eve.GetParameter<UnityEngine.Texture>(0);
            if (mUITexture != null)
            {
                mUITexture.gameObject.SetActive(true);
                mUITexture.mainTexture = texture;
            }
        }
        #endregion

        #region 背景设置
        /// <summary>
        /// Chooses the background name list for the scene type, unknown types getting LoadingBack,
        /// then reloads the background. The list it sets stays for later lookups, because
        /// SetBackSpName only fills an empty list.
        /// </summary>
        public void SetCurMapBack(PBEScenePlayType m_MapType)
        {
            switch (m_MapType)
            {
                //主城地图
                case PBEScenePlayType.eSPT_MainCity:
                    mBackSpriteName = xyjClient.mStaticConfigSetting.LoadingBack;
                    break;
                case PBEScenePlayType.eSPT_SinglePvE://1副本
                    mBackSpriteName = xyjClient.mStaticConfigSetting.DungeonBack;
                    break;
                case PBEScenePlayType.eSPT_SinglePvP://2竞技
                    mBackSpriteName = xyjClient.mStaticConfigSetting.AraneBack;
                    break;
                case PBEScenePlayType.eSPT_TeamPvE://3协战
                   
                    mBackSpriteName = xyjClient.mStaticConfigSetting.TeamBack;
                    break;
                case PBEScenePlayType.eSPT_Wild://4采集
                // This type shares FieldBack with the eSPT_Wild case above.
                case PBEScenePlayType.esPT_BianJing://41边境河谷分单人副本和多人副本.
                    mBackSpriteName = xyjClient.mStaticConfigSetting.FieldBack;
                    break;
                case PBEScenePlayType.eSPT_ClimbTower://5爬塔

                    mBackSpriteName = xyjClient.mStaticConfigSetting.ClimbBack;
                    break;
                case PBEScenePlayType.eSPT_ChallengePvP://6西坡

                    mBackSpriteName = xyjClient.mStaticConfigSetting.AraneBack;
                    break;
                default:
                    mBackSpriteName = xyjClient.mStaticConfigSetting.LoadingBack;
                    break;
            }
           
            LoadBackBg();
        }

        /// <summary>
        /// Preloads a Resources texture into the cache, storing it only when it loaded and the name
        /// is not cached yet.
        /// </summary>
        private void LoadBgFromResource(string backSpName)
        {
            if (m_CartoonBgDic == null)
                m_CartoonBgDic = new Dictionary<string, Texture2D>();

            Texture2D loader = Resources.Load<Texture2D>(backSpName);
            if (null != loader && !m_CartoonBgDic.ContainsKey(backSpName))
                m_CartoonBgDic.Add(backSpName, loader);
        }
        #endregion

        /// <summary>
        /// Sprite whose name OnShow randomizes when the current map ID is non-zero.
        /// </summary>
        public UISprite m_ShowBgSp;
        
    }
