/*
 * Drives a dropped item on the client through a small state machine that runs once its visual is
 * attached. EngineBuild resolves mesh and material paths and either reuses an existing object or
 * loads one through GameObjectSpawn, whose completion reaches SetEntityData. SetEntityData places
 * the item and enters Drop, where it rises and falls under gravity to its landing height. The item
 * then enters Stay, where AutoPick queues it for pickup once the local user is close. When the
 * entity is destroyed after being queued, it enters FlyToEntity, homes on the user's chest bone
 * and finally raises a delete event. UpdateVisualPropertyTarget and CheckEngineBuild decide when
 * the build happens relative to the creator NPC's death.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using UnityEngine;

namespace T3GameClient
{
    public class ItemEntity : EntityCL
    {
        // 最大水平速度
        private const float mMaxHorVelocity = 15f;
        /// <summary>
        /// None lasts until SetEntityData enters Drop. Drop leads to Stay on landing, and
        /// FlyToEntity is entered from OnEntityDestroy.
        /// </summary>
        private enum EmItemEntityStatus
        {
            None,
            Drop,
            Stay,
            FlyToEntity
        }

        /// <summary>
        /// Changed only through ChangeItemEntityStatus, so each state's entry actions run exactly
        /// once per transition.
        /// </summary>
        private ItemEntity.EmItemEntityStatus mItemEntityStatus;
        // 尝试拾取道具的时间
        private const float mDeltaTryPickTime = 3f;
        //检测引擎及工程化build道具环节是否有问题
        private const float mDeltaCheckBuildTime = 1f;

        /// <summary>
        /// Used for three things: the pause before flight starts, the x/z arrival tolerance in
        /// IsArrived, and the value returned by GetHeadOffSetRef.
        /// </summary>
        private const float C_STAY_TIME = 0.2f;
        /// <summary>
        /// Units per second along m_CurFlyDir while flying.
        /// </summary>
        private const float C_FLY_SPEED = 13f;
        private const float C_START_STAY_TIME = 0.5f;
        /// <summary>
        /// Label markup built in EngineBuild; UpdateVisualPropertyBehavior appends the quantity to
        /// whatever it holds.
        /// </summary>
        private string mBar = string.Empty;
        private string mFxName = string.Empty;
        /// <summary>
        /// Shared by all items to pick the initial drop speed.
        /// </summary>
        private static System.Random random = new System.Random();

        /// <summary>
        /// Scratch vector shared by every instance; its value is only meaningful within the call
        /// that set it.
        /// </summary>
        private static Vector3 sTempVector3;
        private AudioManager.AudioInof mAudioInfo;

        /// <summary>
        /// Landing point during Drop (y comes from ComputeHeight) and the user's chest position
        /// during flight.
        /// </summary>
        private Vector3 mTargetPos;
        private Common.TItemType mItemType;

        private ParticleInstance mFx;
        /// <summary>
        /// Negative values move the item up, because OnUpdateDropPos subtracts the displacement
        /// from y. When this and mGravity are both zero, the item is not moving.
        /// </summary>
        private float mVerticalVelocity;
        private float mGravity;
        /// <summary>
        /// Set when AutoPick queues the item; OnEntityDestroy uses it to choose between flying to
        /// the user and deleting at once.
        /// </summary>
        private bool mIsPicked;
        private EntityCL mTargetEntity;

        private int mQuantity;

        // 道具的来源，为了道具掉落时不会掉帧而引入
        private uint mCreaterId;
        // 上一次尝试拾取的时间
        private float mLastTryPickTime;
        /// <summary>
        /// Accumulated by CheckEngineBuild until it reaches mDeltaCheckBuildTime.
        /// </summary>
        private float mCheckBuildTime;
        /// <summary>
        /// Set once EngineBuild passes its sheet check; while true, CheckEngineBuild does nothing.
        /// </summary>
        private bool mBuildFlag;
        /// <summary>
        /// True when CheckEngineBuild forced the build, which suppresses PlayDropEffect in
        /// SetEntityData.
        /// </summary>
        private bool mForceBuild;

        private GameObjectSpawn mGameObjectSpawn;

        /// <summary>
        /// Counts TryAutoPick calls and is reset only by InitCommon.
        /// </summary>
        private int mAutoPickTime;
        // 飞行特效
        private ParticleInstance mFlyFx;
        // 已经过时间
        private float m_fElapsedTime;

        // 飞行后停留一会
        private bool m_bNeedStay;

        // 飞行方向
        private Vector3 m_CurFlyDir;

        // 实体数据装载变量
        private bool m_setEntityData;

        ~ItemEntity()
        {
            this.mTargetEntity = null;
            this.mAudioInfo = null;
            this.mFx = null;
        }

        public override void Init()
        {
            // Reset depends on mGameObjectSpawn, which is only created here, so Init must run
            // before Reset.
            base.Init();
            mGameObjectSpawn = new GameObjectSpawn();
            InitCommon();
        }

        // 尝试拾取
        public bool TryAutoPick()
        {
            // Each call increments the counter. While the count is at or below AutoPickMax, the
            // call asks the AI controller to walk to the item and returns true. The first call
            // past the limit sends the pick request directly and returns false. For example, with
            // a limit of 3, calls 1–3 walk and call 4 sends.
            mAutoPickTime++;
            if (mAutoPickTime > xyjClient.Setting.AutoPickMax)
            {
                LorvoNor.MsgItem.SendPickItem(GetDatasetId());
                return false;
            }

            AIController.GetInstance().MoveToPickItem(GetPosition(), GetDatasetId());
            return true;
        }

        public override void Reset()
        {
            base.Reset();
            mGameObjectSpawn.Reset();
            InitCommon();
        }

        // 初始化
        private void InitCommon()
        {
            // Clearing m_setEntityData lets SetEntityData attach a new visual after the entity is
            // reused.
            mIsPicked = false;
            mVerticalVelocity = 0;
            mGravity = 0;
            mLastTryPickTime = 0;
            mTargetEntity = null;
            mAutoPickTime = 0;
            mCheckBuildTime = 0f;
            mBuildFlag = false;
            mForceBuild = false;
            mItemEntityStatus = EmItemEntityStatus.None;
            m_setEntityData = false;
        }

        public override void Dispose() { }

        public override EntityType GetEntityType()
        {
            return EntityType.Item;
        }

        public Common.TItemType GetItemType()
        {
            return mItemType;
        }

        // 更新掉落实体位置
        private void OnUpdateDropPos(float deltaTime)
        {
            // Starts from the current position so that only y changes during the drop.
            sTempVector3 = mPosition;

            if (mVerticalVelocity != 0 || mGravity != 0)
            {
                // Uses s = v·t + ½·g·t², subtracted from y. For example, v=-15 and g=50 rise for
                // 0.3 s and peak 2.25 units above the start before falling back.
                sTempVector3.y = mPosition.y - (float)(mVerticalVelocity * deltaTime + 0.5 * mGravity * deltaTime * deltaTime);
                mVerticalVelocity += mGravity * deltaTime;

                // Clamps to the landing height and enters Stay, which restores the money scale.
                if (sTempVector3.y <= mTargetPos.y)
                {
                    sTempVector3.y = mTargetPos.y;
                    ChangeItemEntityStatus(EmItemEntityStatus.Stay);
                }
            }
            else
            {
                // With no motion, the item waits until m_fElapsedTime counts down to zero before
                // entering Stay.
                if (m_fElapsedTime <= 0f)
                {
                    ChangeItemEntityStatus(EmItemEntityStatus.Stay);
                }
                else
                {
                    m_fElapsedTime -= deltaTime;
                }
            }
            SetPosition(sTempVector3);

            if(mFx != null)
            {
                mFx.Pos = mPosition;
            }
        }

        // 更新停止状态
        private void OnUpdateStay()
        {
            // 自动拾取
            AutoPick();
        }

        // 更新飞向实体
        private void OnUpdateFlyToEntity(float deltaTime)
        {
            #region 重构采用直线移动方式

            // 对象静止即被拾起
            if(IsStatic())
            {
                // IsStatic is only true after OnArrived has zeroed velocity and gravity, so
                // success fires on the frame after arrival.
                GetItemSuccess();
                return;
            }

            // During the initial pause the item holds still for C_STAY_TIME (0.2 s), then
            // ComputeFunction chooses the launch direction.
            m_fElapsedTime += deltaTime;

            if(m_bNeedStay)
            {
                if(m_fElapsedTime >= C_STAY_TIME)
                {
                    m_bNeedStay = false;
                    ComputeFunction();
                }
                return;
            }

            // A zero vector leaves the current direction unchanged for this frame.
            Vector3 leftTrack = mTargetPos - mPosition;
            if(leftTrack == Vector3.zero)
            {
                // error calc.
            }
            else
            {
                // Turning is capped at 540° per second, so the path bends toward the target
                // instead of snapping. At 60 fps that is 9° per frame.
                Vector3 wantDir = leftTrack.normalized;

                // 每秒转过 540 度 跟使用 PWA 不同 FPS 对其转动有影响
                m_CurFlyDir = Vector3.RotateTowards(m_CurFlyDir, wantDir, Mathf.Deg2Rad * 540f * deltaTime, 1.0f);
            }

            // 没有二次函数的走势

            Vector3 moveDistance = C_FLY_SPEED * m_CurFlyDir * deltaTime;
            // Step length is C_FLY_SPEED·dt; for example, 13·0.02 = 0.26 units.
            Vector3 destPosition = mPosition + moveDistance;

            // Only the horizontal distance is compared. If this step would overshoot, x and z snap
            // onto the target while y keeps the stepped value.
            moveDistance.y = 0f;
            leftTrack.y = 0f;

            if(moveDistance.magnitude > leftTrack.magnitude)
            {
                destPosition.x = mTargetPos.x;
                destPosition.z = mTargetPos.z;
            }

            if(HasFlyFx())
            {
                mFlyFx.Pos = destPosition;
            }

            SetPosition(destPosition);
            #endregion

            // Arrival is tested only on x and z, within 0.2. OnArrived then snaps all three
            // coordinates and zeroes the motion.
            if(IsArrived())
            {
                OnArrived();
            }
        }

        /// <summary>
        /// 计算起飞方向
        /// </summary>
        private void ComputeFunction()
        {
            // 指向屏幕顶端
            m_CurFlyDir = Vector3.up;

            // 距离较近时直接飞向目标
            Vector3 dis = mTargetPos - mPosition;
            // The launch direction is straight up unless the target is closer than 2.5 units, in
            // which case the item heads directly at it.
            float magnitude = dis.magnitude;
            if (magnitude < 2.5f)
            {
                dis = dis.normalized;
                m_CurFlyDir = dis;
            }
        }

        // 是否拥有飞向主角的特效
        private bool HasFlyFx()
        {
            if(mFlyFx == null)
            {
                return false;
            }

            return true;
        }

        // 道具拾取成功后
        private void GetItemSuccess()
        {
            // Money plays a different sound from other items. A delete event carrying this entity
            // is then queued; if AddEvent returns null, nothing is queued.
            if (Common.ItemTypeSupport.IsMoney(mItemType))
            {
                PlayInBagAudio("s_pick_money", mPosition);
            }
            else
            {
                PlayInBagAudio("s_pick_item", mPosition);
            }

            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEDeleteMonsterEnity);
            if (evt != null)
            {
                evt.AddParameter(this);
                evt.SetID(Common.GameEventID.GEDeleteMonsterEnity);
            }
        }

        // 更新道具可否拾取转态
        private void ChangeItemEntityStatus(EmItemEntityStatus status)
        {
            // Re-entering the current state is ignored, so entry actions never repeat. The new
            // state is stored only at the end of the switch.
            if (mItemEntityStatus == status)
            {
                return;
            }

            switch (status)
            {
                case EmItemEntityStatus.Drop:
                    {
                        // Next(10, 20) yields an integer from 10 to 19, stored as an upward
                        // (negative) velocity with gravity 50.
                        float initVelocity = random.Next(10, 20);
                        mVerticalVelocity = -initVelocity;
                        mGravity = 50f;

                        // Money shrinks to 0.05 while dropping and returns to 1.0 on entering
                        // Stay.
                        if(mItemType == Common.TItemType.UnboundMoney)
                        {
                            // Do : 金币的收缩过程
                            this.SetScale(0.05f);
                            this.RefreshFinalScale();
                        }
                    }
                    break;
                case EmItemEntityStatus.Stay:
                    {
                        if (mItemType == Common.TItemType.UnboundMoney)
                        {
                            this.SetScale(1.0f);
                            this.RefreshFinalScale();
                        }
                    }
                    break;
                case EmItemEntityStatus.FlyToEntity:
                    {
                        // With no user entity, the item queues its own deletion and returns before
                        // the state is stored, so the previous state remains.
                        EntityCL entity = EntityManager.GetInstance().GetUserEntity();
                        // 玩家角色不存在
                        if (entity == null)
                        {
                            // 移除
                            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEDeleteMonsterEnity);
                            if (evt != null)
                            {
                                evt.AddParameter(this);
                                evt.SetID(Common.GameEventID.GEDeleteMonsterEnity);
                            }
                            return;
                        }

                        // 已经飞行的时间
                        m_fElapsedTime = 0f;

                        // 目标实体为玩家本身
                        mTargetEntity = EntityManager.GetInstance().GetUserEntity();

                        // 播放开始飞向玩家时音效
                        PlayInBagAudio("s_pick_drag", mPosition);

                        // 引擎化工程化问题重建
                        mBuildFlag = false;
                        // Clearing these re-arms the CheckEngineBuild timer for the flight.
                        mCheckBuildTime = 0f;

                        // 开始移动飞行后停留一段时间
                        m_bNeedStay = true;
                        // Runs after mTargetEntity is set, so the first target is the chest bone
                        // when one exists.
                        UpdateTargetPos();

                        // 播放移动效果特效
                        if(HasFlyFx())
                        {
                            // The item shrinks to 0.1 and the trail effect starts only when a fly
                            // effect was created, which requires HardWareQuality.PlayOtherFx.
                            this.SetScale(0.1f);
                            this.RefreshFinalScale();
                            mFlyFx.Play();
                            mFlyFx.Pos = mPosition;
                        }
                    }
                    break;
            }
            mItemEntityStatus = status;
        }

        // 更新目标位置
        void UpdateTargetPos()
        {
            // Called every frame from OnUpdate. mTargetEntity is null until flight, so during Drop
            // and Stay the landing target is unchanged.
            if (mTargetEntity != null)
            {
                Transform bone = mTargetEntity.GetBoneByName(Common.EStickBone.Chest);
                if (bone != null)
                {
                    mTargetPos = bone.position;
                }
            }
        }

        // 是否已静止
        private bool IsStatic()
        {
            if (IsArrived() && mVerticalVelocity == 0 && mGravity == 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // 飞行目标已到位
        private bool IsArrived()
        {
            // Arrival ignores y and reuses the 0.2 constant as the tolerance on each of x and z.
            if (System.Math.Abs(mTargetPos.x - this.mPosition.x) < C_STAY_TIME &&
                System.Math.Abs(mTargetPos.z - this.mPosition.z) < C_STAY_TIME)
            {
                return true;
            }

            return false;
        }

        // 拾取是否到达范围
        private bool InPickRange()
        {
            UserEntity localUser = EntityManager.GetInstance().GetUserEntity();
            if (localUser == null)
            {
                return false;
            }

            // The range test is a per-axis box: |dx| and |dz| must each be at most
            // AutoBatSqrPickMax.
            if (System.Math.Abs(localUser.GetInstance().Pos.x - this.mPosition.x) <= xyjClient.Setting.AutoBatSqrPickMax)
            {
                if (System.Math.Abs(localUser.GetInstance().Pos.z - this.mPosition.z) <= xyjClient.Setting.AutoBatSqrPickMax)
                {
                    return true;
                }
            }

            return false;
        }

        // 飞行过程中抵达目标位置时方法
        private void OnArrived()
        {
            SetPosition(mTargetPos);
            mVerticalVelocity = 0;
            mGravity = 0;
        }

        public override bool OnUnvisbleUpdate(float deltaTime)
        {
            // Runs the full update while the item is not visible, so dropping and flying still
            // progress.
            OnUpdate(deltaTime);
            return true;
        }

        // 更新道具
        public override bool OnUpdate(float deltaTime)
        {
            // The build check runs first and the target is refreshed before the state handler.
            // Status None has no handler.
            CheckEngineBuild();
            UpdateTargetPos();

            switch (mItemEntityStatus)
            {
                case EmItemEntityStatus.Drop:
                    OnUpdateDropPos(deltaTime);
                    break;
                case EmItemEntityStatus.Stay:
                    OnUpdateStay();
                    break;
                case EmItemEntityStatus.FlyToEntity:
                    OnUpdateFlyToEntity(deltaTime);
                    break;
            }
            return true;
        }

        public override void ComputeHeight()
        {
            base.ComputeHeight();
            // After the base call has set mPosition, its height becomes the landing y for the
            // drop.
            mTargetPos.y = mPosition.y;
        }

        // 自动拾取
        private void AutoPick()
        {
            // Requires the user in range, then throttles by 3 s of Time.time; for example, a try
            // at t=10 allows the next at t≥13. Queuing sets mIsPicked, which makes OnEntityDestroy
            // fly the item instead of deleting it.
            if(!InPickRange())
            {
                return;
            }

            if(Time.time - mLastTryPickTime < mDeltaTryPickTime)
            {
                return;
            }

            Singleton<PickManager>.GetInstance().addItemTobePicked(GetDatasetId(), Common.ItemTypeSupport.IsMoney(mItemType));

            mLastTryPickTime = Time.time;
            mIsPicked = true;
        }

        // Check如果包没有创建，过段时间再重新创建
        public void CheckEngineBuild()
        {
            //需要在特定的拾取场景中才能执行Check逻辑
            if(xyjClient.Setting==null || !xyjClient.Setting.FixItemDrop)
            {
                return;
            }

            if(mBuildFlag)
            {
                return;
            }

            if(mCheckBuildTime<mDeltaCheckBuildTime)
            {
                // Uses Time.deltaTime rather than the update's delta. The check below runs on the
                // first frame after the total reaches 1 s.
                mCheckBuildTime = mCheckBuildTime + UnityEngine.Time.deltaTime;
                return;
            }

            List<byte> dropLst = EntityManager.GetInstance().GetDropEntitys(mCreaterId);
            // While the creator's drop list holds this slot, the item stays unbuilt and is
            // rechecked every frame. Otherwise the build is forced.
            if (dropLst!=null && dropLst.Contains(mSlot))
            {
                return;
            }

            mForceBuild = true;
            EngineBuild();
        }

        // 播放包内声音
        public void PlayInBagAudio(string audioName, Vector3 pos)
        {
            bool isPause = Singleton<AudioManager>.GetInstance().IsAudioPause();
            if (isPause == true)
            {
                return;
            }

            // Stops the previous sound so each item has at most one playing.
            if (mAudioInfo != null)
            {
                mAudioInfo.StopAudio();
            }

            int weight = Singleton<AudioManager>.GetInstance().GetEntityTypeFxWeight(GetEntityType());
            mAudioInfo = Singleton<AudioManager>.GetInstance().CreateAudioInfoWithLifeTime(audioName, pos, -1f, weight);
            if (mAudioInfo != null)
            {
                mAudioInfo.PlayAudio(false, 0);
            }
        }

        public override bool BuildEntity(byte slot, EntitySheet entitySheet)
        {
            // Only the logic side is built here and true is returned; the visual comes from
            // EngineBuild, which is called from the visual-property and check paths.
            LogicBuild(slot, entitySheet);
            if (Global.IsRobot())
            {
                return true;
            }

            return true;
        }

        protected override void CheckResource(List<string> validRes)
        {
            // Resolves the same asset paths as EngineBuild, falling back to the default mesh and
            // texture when either is missing. Paths not yet available to WWWLoaderManager are
            // added to validRes.
            ItemSheet itemSheet = mSheet as ItemSheet;
            if (itemSheet == null)
                return;

            string meshPath = itemSheet.mItemDropMesh;
            string matPath = itemSheet.mItemDropColor;

            string meshAssetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(meshPath);
            string matAssetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(matPath);

            if (string.IsNullOrEmpty(meshAssetPath) || string.IsNullOrEmpty(matAssetPath))
            {
                meshPath = xyjClient.Setting.DefaultItemMesh;
                matPath = xyjClient.Setting.DefaultItemTexture;
                meshAssetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(meshPath);
                matAssetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(matPath);
            }

            if (!string.IsNullOrEmpty(meshAssetPath) && !WWWLoaderManager.CheckResource(meshAssetPath))
                validRes.Add(meshAssetPath);

            if (!string.IsNullOrEmpty(matAssetPath) && !WWWLoaderManager.CheckResource(matAssetPath))
                validRes.Add(matAssetPath);
        }

        // 引擎加载结束
        public override bool EngineBuild()
        {
            if (!base.EngineBuild())
                return false;

            ItemSheet sheet = mSheet as ItemSheet;
            if (sheet == null)
                return false;

            // Set before any later failure, so once this point is reached CheckEngineBuild no
            // longer retries the build.
            mBuildFlag = true;

            this.mSheetId = sheet.sheetID;
            this.mItemType = sheet.m_ItemType;
            this.mFxName = sheet.mItemDropFx;
            // Rebuilt on every call, which discards any quantity suffix previously appended.
            this.mBar = string.Format("<S=NameLv{0}_h>{1}</S>", sheet.itemClassValue, sheet.m_Name);

            // If a visual is already attached, only the sheet-derived fields are refreshed.
            if (m_setEntityData)
            {
                return true;
            }

            string meshPath = sheet.mItemDropMesh;
            string matPath = sheet.mItemDropColor;

            string meshAssetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(meshPath);
            string matAssetPath = Singleton<CharacterVersionManager>.GetInstance().GetAssetPath(matPath);

            // Unlike CheckResource, the fallback keeps the raw default paths without resolving
            // them again.
            if (string.IsNullOrEmpty(meshAssetPath) || string.IsNullOrEmpty(matAssetPath))
            {
                meshPath = xyjClient.Setting.DefaultItemMesh;
                matPath = xyjClient.Setting.DefaultItemTexture;
            }

            // 暂时修复一个问题，若装备的材质在网页端无法找到，则使用低模的材质
            if (Singleton<MiniClientControl>.GetInstance().bMiniClient && !CheckRes(false))
            {
                DefaultResource.DefaultAsset asset = xyjClient.GetDefaultItemReSource();
                if (asset == null || string.IsNullOrEmpty(asset.DefaultMesh) ||
                    asset.DefaultMat == null || asset.DefaultMat.Count < 1 ||
                    string.IsNullOrEmpty(asset.DefaultMat[0]))
                {
                    return false;
                }
                meshPath = asset.DefaultMesh;
                matPath = asset.DefaultMat[0];
            }

            // The cache key is mesh and material joined by an underscore. Low-end devices always
            // get an empty new GameObject, so they never take the async load path.
            string key = string.Format("{0}_{1}", meshPath, matPath);
            GameObject go = null;
            go = HardWareQuality.IsLowDeveice()
                ? new GameObject()
                : CharacterSpawnManager.GetInstance().GetGameObjectFromList(key);
            if (go != null)
            {
                SetEntityData(go);
                return true;
            }

            // The load is asynchronous; LoadResourceComplete later calls SetEntityData, while this
            // method already returns true.
            mGameObjectSpawn.Reset();
            mGameObjectSpawn.LoadCompleteEvent += LoadResourceComplete;
            mGameObjectSpawn.Load(meshPath, matPath, string.Empty, false);
            return true;
        }

        // 设置道具数据 
        public void SetEntityData(GameObject item)
        {
            // A null object, or a second object after one is already attached (for example cached
            // then loaded), is rejected, and any surplus object is destroyed.
            if (item == null || m_setEntityData)
            {
                if (item != null)
                {
                    UnityEngine.Object.Destroy(item);
                }
                return;
            }
            m_setEntityData = true;
            this.GetInstance().Cast(item, true);
            CharacterSpawnManager.GetInstance().AddCharacterDataToRoot(item);
            item.SetActive(true);

            // Snaps the wanted position to the terrain height and makes it the landing target, so
            // the drop arcs up and back down to where it started.
            sTempVector3 = GetWantPos();
            sTempVector3.y = SceneManager.GetInstance().GetHeight(sTempVector3);
            this.SetPosition(sTempVector3);
            mTargetPos = mPosition;

            SceneObjManager.GetInstance().Link(item, this);
            item.layer = LayerMask.NameToLayer("Monster");

            // Both effects exist only when PlayOtherFx is on; otherwise mFlyFx stays null and the
            // flight runs without a trail or shrink.
            bool bPlayOtherFx = HardWareQuality.PlayOtherFx;
            if (bPlayOtherFx)
            {
                mFx = FxManager.GetInstance().CreateParticleInstance(mFxName, sTempVector3, 10, false,true);
                if (mFx != null)
                {
                    mFx.Play();
                }

                GenerateFlyFx();
            }

            if (this.GetInstance().Boxcollider != null)
            {
                SetOriginalBoundsExtends(this.GetInstance().Boxcollider.size);
                SetOriginalBoundsCenter(this.GetInstance().Boxcollider.center);
            }
            SetOriginalScale(this.GetInstance().InstanceObject.transform.localScale);
            RefreshFinalScale();
            RefreshHeadOffset();
            SetActive(true);

            if (ZenraLix.DBRoot.CheckBranchNode(mDBEntry))
            {
                // Compares the tick from child index 2 with the server tick cast to short. For
                // example, 100 against 130 differs by 30, which is under 60, so the drop effect
                // plays unless the build was forced.
                int tick = (int)ZenraLix.DBRoot.GetInstance().GetValue64ByChildIndex(mDBEntry, 2);
                int serverTick = (short)Common.ClientTime.GetInstance().CurrentServerTick;
                if (Math.Abs(serverTick - tick) < 60 && !mForceBuild)
                {
                    PlayDropEffect();
                }
            }

            // 状态转换
            ChangeItemEntityStatus(EmItemEntityStatus.Drop);
        }

        // 飞向特效
        private void GenerateFlyFx()
        {
            string fxName = GetFlyFxName(); 

            // Uses sTempVector3, which SetEntityData set to the item's position just before this
            // call.
            mFlyFx = FxManager.GetInstance().CreateParticleInstance(fxName, sTempVector3, 10, false, true);
        }

        // 获取飞向特效 
        private string GetFlyFxName()
        {
            // Money is checked first; the three listed types get their own names, and any other
            // type gets null.
            if(Common.ItemTypeSupport.IsMoney(mItemType))
            {
                return "o_absorb_gold";
            }

            switch(mItemType)
            {
                case Common.TItemType.ZhenQi:
                    return "o_absorb_exp";
                case Common.TItemType.LingQi:
                    return "o_absorb_ling";
                case Common.TItemType.Exp:
                    return "o_absorb_zhen";
            }

            return null;
        }

        // 加载资源完成
        public void LoadResourceComplete()
        {
            if(mGameObjectSpawn == null)
            {
                return;
            }

            GameObject go = null;

            // Unsubscribing before use makes the handler run only once per load.
            mGameObjectSpawn.LoadCompleteEvent -= LoadResourceComplete;

            go = mGameObjectSpawn.GetGameObjectSpawned();

            SetEntityData(go);
        }

        // 掉落效果
        public void PlayDropEffect()
        {
        }


        public override void OnRemoveOldEntity()
        {
            base.OnRemoveOldEntity();
            // Deactivates and unlinks the visual, caches it under the sheet id, and returns both
            // effects to FxManager.
            mActive = false;
            this.EntityLost();
            if (GetInstance().InstanceObject != null)
            {
                SceneObjManager.GetInstance().DeLink(GetInstance().InstanceObject);
                GetInstance().InstanceObject.SetActive(false);
                CharacterSpawnManager.GetInstance().AddObjectToCache(mSheetId.ToString(), GetInstance().UnCast());
            }
            if (mFx != null)
            {
                FxManager.GetInstance().AddFX(mFx,0);
                mFx = null;
            }
            if(mFlyFx != null)
            {
                FxManager.GetInstance().AddFX(mFlyFx, 0f);
                mFlyFx = null;
            }
        }

        public override void UpdateVisualPropertyVisualFX(uint gameCycle, long prop)
        {
        }

        public override void UpdateVisualPropertyTarget(uint gameCycle, long prop)
        {
            // The low byte of prop is the creator's slot, and zero builds at once. Within 18 units
            // horizontally (324 = 18²) of the user, the item builds immediately if the creator NPC
            // is missing or playing its death. Otherwise it registers as that creator's pending
            // drop. For example, dx=10 and dz=15 give 325, so the item builds at once.
            byte creatorSlot = (byte)prop;
            float sqrDistance = 0f;
            UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
            if (userEntity == null)
            {
                return;
            }
            if (creatorSlot == 0)
            {
                EngineBuild();
                return;
            }
            Vector3 pos = userEntity.GetInstance().Pos;
            Vector3 position = GetWantPos();
            sqrDistance = (pos.x - position.x) * (pos.x - position.x) + (pos.z - position.z) * (pos.z - position.z);
            if (sqrDistance < 324f)
            {
                NPCEntity npcEntity = EntityManager.GetInstance().GetEntity(creatorSlot) as NPCEntity;
                if (npcEntity == null)
                {
                    EngineBuild();
                    return;
                }
                mCreaterId = npcEntity.GetDatasetId();
                if (npcEntity.IsPlayDeath())
                {
                    EngineBuild();
                }
                else
                {
                    EntityManager.GetInstance().AddDropEntity(mCreaterId, mSlot);
                }
            }
            else
            {
                EngineBuild();
            }
        }

        public override void UpdateVisualPropertyBehavior(uint gameCycle, long prop)
        {
            // Quantities of 1 or more append "(n)" to the current label.
            mQuantity = (int)prop;

            if (mQuantity >= 1)
            {
                mBar = string.Format("{0}({1})", mBar, mQuantity.ToString());
            }
        }

        public override float GetHeadOffSetRef()
        {
            return C_STAY_TIME;
        }

        // 延迟删除
        public override bool IsDelayRemove()
        {
           // Returns true for every item.
           return true;
        }

        public override void OnEntityDestroy()
        {
            // A queued item flies to the user and is deleted later by GetItemSuccess; any other
            // item queues its deletion now. The base handler runs last.
            if(mIsPicked)
            {
                ChangeItemEntityStatus(EmItemEntityStatus.FlyToEntity);
            }
            else
            {
                ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEDeleteMonsterEnity);
                if (evt != null)
                {
                    evt.AddParameter(this);
                    evt.SetID(Common.GameEventID.GEDeleteMonsterEnity);
                }
            }
            base.OnEntityDestroy();
        }
    }
}
