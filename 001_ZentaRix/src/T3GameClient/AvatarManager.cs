/*
 * Shows one model at a time (the user's character, an NPC, a pet, a mount or an item) as a preview
 * inside a UI sprite, by handing a GameObject to an Avatar renderer and pointing the sprite at a
 * one-entry atlas built on the Avatar's material. The Create*Avatar methods clear every previously
 * held entity through ClearAllEntity, build a new entity from a sheet, and leave the rest to a
 * load-complete handler. That handler adopts the loaded object through the private InitAvatar,
 * sets up animation where an entity is given, and calls CreateUserAvatarPreview on the sprite
 * stored in mAvatarSprite. mGameObj, m_CurEntityType, mCreateAvatar and the animation fields are
 * shared by all these paths, and ClearFlag resets the per-display part of that state. OnUpdate
 * must run every frame for the model to alternate between Stand and its wanted animation, and
 * press/drag on registered sprites rotates the model.
 */
using System;
using UnityEngine;
using static CameraRender;
using Common;

///Avater菜单
namespace T3GameClient
{
    public class AvatarManager : Singleton<AvatarManager>
    {
        /// <summary>
        /// Created in OnInit and never replaced; it renders mGameObj, and its GetFullAvatar
        /// material becomes the atlas material in CreateUserAvatarPreview.
        /// </summary>
        private Avatar mUserAvatar = null;

        /// <summary>
        /// The object currently being previewed; whether this class destroys it depends on
        /// mIsCloneObj.
        /// </summary>
        private GameObject mGameObj = null;
        public Avatar userAvater
        {
            get
            {
                return this.mUserAvatar;
            }
        }
        public GameObject userCloneGameObject
        {
            get
            {
                return mGameObj;
            }
            set
            {
                mGameObj = value;
            }
        }
        /// <summary>
        /// Set only for mounts when the named bone is found; while it is non-null, dragging rotates
        /// this bone instead of mGameObj, and clearing restores it to mMountRotate.
        /// </summary>
        private GameObject mMountBoneObj = null;

        /// <summary>
        /// Passed to Avatar.Init; InitAvatar(ERenderTargetType) rebuilds the user preview when a
        /// different value is requested, and ClearFlag resets it to EFullRenderTarget.
        /// </summary>
        private ERenderTargetType m_RenderTargetType = ERenderTargetType.EFullRenderTarget;
       
        public ERenderTargetType renderTargetType
        {
            get
            {
                return this.m_RenderTargetType;
            }
            set
            {
                this.m_RenderTargetType = value;
            }
        }

        /// <summary>
        /// True only when mGameObj came from GetAvatarInstance as a separate copy; only then is the
        /// object destroyed here on replacement, on clearing or when the removal timer ends.
        /// </summary>
        bool mIsCloneObj = false;

        /// <summary>
        /// Set by SetRefresh, or by RefreshAvatar while no listed window is open; it forces the
        /// next InitAvatar(ERenderTargetType) to rebuild instead of reusing mGameObj.
        /// </summary>
        bool mIsRefresh = false;

        /// <summary>
        /// Lazily created in GetUserAvatarAtlas; AddUserAvatarSprite keeps it down to the single
        /// entry named playerAvatar.
        /// </summary>
        UIAtlas mUserAvatarAtlas = null;

        /// <summary>
        /// 精灵列表
        /// </summary>
        GameObject mUserAtlas = null;

        /// <summary>
        /// 当前动画设定
        /// </summary>
        BellaZo.CAnimationSheet m_CurAnimationSheet = null;

        /// <summary>
        /// 设定的目标动画状态
        /// </summary>
        TAnimStateStateId m_WantAnimStateStateId = TAnimStateStateId.Idle;

        /// <summary>
        /// 当前动画状态
        /// </summary>
        TAnimStateStateId m_CurAnimStateStateId = TAnimStateStateId.Stand;

        /// <summary>
        /// 当前播放的动画
        /// </summary>
        AnimationState m_CurAnimationState = null;

        /// <summary>
        /// Only y is ever written (in InitAvatar), so x and z stay zero.
        /// </summary>
        Vector3 ObjPos = Vector3.zero;
        /// <summary>
        /// Time.time when Stand last started; OnUpdate compares against it to leave Stand after 5
        /// seconds.
        /// </summary>
        float m_StandTime = 0f;

        // new added for rotate the user avatar
        private bool mCanRotate = false;

        /// <summary>
        /// Rotation captured when an object is adopted; RevertDefault restores it to undo drag
        /// rotation.
        /// </summary>
        private Quaternion mDefaultQuaternion;
        /// <summary>
        /// Three slots filled by RegisterWindows; OnInit replaces the array, dropping all
        /// registered names.
        /// </summary>
        private string[] mUIName;

        PlayerEntity mPlayerEntity = null;

        /// <summary>
        /// Set by every create path and by InitAvatarObj, cleared by ClearFlag; while true
        /// RefreshAvatar does nothing.
        /// </summary>
        bool mCreateAvatar = false;

        /// <summary>
        /// Kind of model on display; InitAvatar(ERenderTargetType), CreateNpcAvatarbyName and
        /// CreateMountAvatar compare it to skip rebuilding.
        /// </summary>
        EntityType m_CurEntityType = EntityType.Invalid;

        /// <summary>
        /// When false, OnUpdate stops switching animations; it is false while fuben_panel is
        /// visible or after the wanted animation fails to start.
        /// </summary>
        bool m_IsUpdateAnim = true;

        /// <summary>
        /// Replayed when InitAvatar(ERenderTargetType) reuses the existing object instead of
        /// rebuilding it.
        /// </summary>
        string m_CurPlayAnimName = string.Empty;

        /// <summary>
        /// One-shot callback run at the end of OnNpcSpawnComplete and then cleared.
        /// </summary>
        VoidDelegate OnNpcAvatarLoadComplete = null;

        /// <summary>
        /// Runs OnInit so a fresh instance already has an Avatar, a three-slot name array and
        /// animation updates enabled.
        /// </summary>
        public AvatarManager()
        {
            OnInit();
        }

        /// <summary>
        /// 取得玩家装备实体
        /// </summary>
        /// <returns></returns>
        public PlayerEntity GetPlayerEntity()
        {
            return mPlayerEntity;
        }

        #region NPC
        NPCEntity m_NpcEntity = null;
        public NPCEntity GetNpcEntity()
        {
            return m_NpcEntity;
        }
        #endregion

        #region 宠物
        PetEntity mPetEntity = null;

        public PetEntity GetPetEntity()
        {
            return mPetEntity;
        }

        public void SetmPetEntity(PetEntity petEntity)
        {
           mPetEntity = petEntity;
        }
        #endregion

        #region 坐骑
        MountEntity m_MountEntity = null;
        /// <summary>
        /// Fashion slot of the mount on display; CreateMountAvatar compares it to skip rebuilding,
        /// and OnMountSpawnComplete passes it to GetBoneName.
        /// </summary>
        uint m_MountFashionId = 0;
        #endregion

        #region 装备
        /// <summary>
        /// Item model; its Object becomes mGameObj in OnItemSpawnComplete.
        /// </summary>
        ExStaticWeapon mStaticWeapon = null;
        #endregion

        // Initialize the avatar state
        public void OnInit()
        {
            this.mIsRefresh = false;
            this.mUserAvatar = new Avatar();
            this.mUserAtlas = null;
            this.mIsCloneObj = false;
            m_IsUpdateAnim = true;
            // A new array also discards any names stored by RegisterWindows.
            mUIName = new string[3];
            m_CurPlayAnimName = string.Empty;

            this.mDefaultQuaternion = Quaternion.identity;
        }

        /// <summary>
        /// Alternates the model between Stand and m_WantAnimStateStateId. For example, if Stand
        /// starts at t = 10 s, the first frame at or after t = 15 s plays the wanted state; once
        /// that state's time reaches its clip length, Stand is played again and the timer restarts.
        /// </summary>
        public void OnUpdate()
        {
            // Nothing to drive before an animation state exists, or while cycling is disabled.
            if (m_CurAnimationState == null || !m_IsUpdateAnim)
                return;

            if (m_CurAnimStateStateId == TAnimStateStateId.Stand)
            {
                if (UnityEngine.Time.time - m_StandTime >= 5)
                {
                    m_StandTime = UnityEngine.Time.time;
                    // If the wanted state has no clip, SetObjectAnimation returns false and Stand
                    // stays current; m_StandTime was already moved, so the next attempt comes 5
                    // seconds later.
                    SetObjectAnimation(m_WantAnimStateStateId);
                }
            }
            else if (m_CurAnimationState.time >= m_CurAnimationState.length)
            {
                SetObjectAnimation(TAnimStateStateId.Stand);
            }
        }

        /// <summary>
        /// 取得人物头像
        /// </summary>
        /// <returns>The user avatar atlas.</returns>
        private UIAtlas GetUserAvatarAtlas()
        {
            // Looks for a scene object named UserAvatar; when none exists it creates one carrying
            // a UIAtlas, assigns that atlas to mUserAvatarAtlas and marks it to survive scene
            // loads.
            if (mUserAvatarAtlas == null)
            {
                mUserAtlas = GameObject.Find("UserAvatar");

                if (mUserAtlas == null)
                {
                    mUserAtlas = new GameObject();

                    mUserAtlas.name = "UserAvatar";

                    mUserAvatarAtlas = mUserAtlas.AddComponent<UIAtlas>();

                    GameObject.DontDestroyOnLoad(mUserAvatarAtlas);
                }
            }
            return mUserAvatarAtlas;
        }

        /// <summary>
        /// Sets the box collider.
        /// addObj 添加boxCollider的对象
        /// </summary>
        /// <param name="addObj">Add object.</param>
        public void SetChildBoxCllider(GameObject addObj)
        {
            if (addObj == null)
            {
                return;
            }

            BoxCollider sb = addObj.GetComponent<BoxCollider>();

            if (sb == null)
            {
                sb = addObj.AddComponent<BoxCollider>();

                UISprite sprite = addObj.GetComponent<UISprite>();

                if (sprite != null)
                {
                    Vector3 temp = new Vector3(sprite.width, sprite.height, 0);
                    sb.size = temp;
                }
            }

            UIEventListener uiEve = sb.gameObject.GetComponent<UIEventListener>();

            if (uiEve == null)
            {
                uiEve = sb.gameObject.AddComponent<UIEventListener>();
            }

            // Assigning replaces any handlers already on this listener instead of adding to them.
            uiEve.onPress = OnPress;
            uiEve.onDrag = OnDrag;
        }

        /// <summary>
        /// 按下对象
        /// </summary>
        /// <param name="go">Go.</param>
        /// <param name="pressed">If set to <c>true</c> pressed.</param>
        public void OnPress(GameObject go, bool pressed)
        {
            // Dragging rotates only between press and release.
            this.mCanRotate = pressed;
        }

        /// <summary>
        /// 拖拽对象
        /// </summary>
        /// <param name="go"></param>
        /// <param name="delta"></param>
        public void OnDrag(GameObject go, Vector2 delta)
        {
            // Rotates by the horizontal drag in degrees around local axes: a drag of delta.x = 10
            // turns the whole model by -10 degrees about its up axis, or, for a mount with a found
            // bone, turns that bone by -10 degrees about its right axis.
            if ((mCanRotate == true) && (mGameObj != null))
            {
                if (mMountBoneObj == null)
                {
                    mGameObj.transform.Rotate(Vector3.up, -delta.x);
                }
                else
                {
                    mMountBoneObj.transform.Rotate(Vector3.right, -delta.x);
                }
            }
        }

        /// <summary>
        /// 恢复原状
        /// </summary>
        public void RevertDefault()
        {
            // Restores only the root rotation; a rotated mount bone is restored by ClearMount or
            // ClearAllEntity instead.
            if (mGameObj != null)
            {
                mGameObj.transform.rotation = this.mDefaultQuaternion;
            }
        }

        /// <summary>
        /// 添加或者新建的玩家头像sprite
        /// </summary>
        /// <param name="uiSprite">More.</param>
        public UIAtlas AddUserAvatarSprite(UISprite uiSprite, string spriteName, bool isDrag = false)
        {
            // Ensures the shared atlas holds one sprite covering the whole render texture and
            // optionally makes uiSprite draggable. The lookup uses spriteName while the entry
            // added is always named playerAvatar, so the list is rebuilt whenever spriteName names
            // no existing sprite.
            if (null == uiSprite)
            {
                Debug.LogError("uiSprite is null");

                return null;
            }

            GetUserAvatarAtlas();

            if (mUserAvatarAtlas != null && mUserAvatarAtlas.GetSprite(spriteName) == null)
            {
                UISpriteData sprite = new UISpriteData();

                sprite.name = "playerAvatar";

                // The rect starts at the origin and spans the configured render texture size, so
                // the sprite shows the full rendered image.
                sprite.SetRect(0, 0, xyjClient.Setting.RenderTextureWidth, xyjClient.Setting.RenderTextureHeight);
                sprite.paddingLeft = 0;
                sprite.paddingRight = 0;
                sprite.paddingBottom = 0;
                sprite.paddingTop = 0;

                // Clearing first leaves the atlas with exactly this one entry.
                mUserAvatarAtlas.spriteList.Clear();

                mUserAvatarAtlas.spriteList.Add(sprite);
            }

            if (isDrag)
            {
                //添加BoxCollider
                SetChildBoxCllider(uiSprite.gameObject);
            }

            return mUserAvatarAtlas;
        }

        //Create A sprite for userAvatar
        public void CreateUserAvatarPreview(UISprite uiSprite)
        {
            // Binds uiSprite to the atlas and the Avatar's full render material; the name
            // playerAvatar matches the entry AddUserAvatarSprite creates.
            GetUserAvatarAtlas();

            if (uiSprite != null && mUserAvatarAtlas != null)
            {
                mUserAvatarAtlas.spriteMaterial = AvatarManager.GetInstance().userAvater.GetFullAvatar();

                uiSprite.atlas = mUserAvatarAtlas;

                uiSprite.spriteName = "playerAvatar";
            }
        }


        // Reset the avatar
        public void Reset()
        {
            // Destroys mGameObj whether or not it is a clone.
            if (mGameObj != null)
            {
                GameObject.Destroy(mGameObj);
                mGameObj = null;
            }
        }

        //设置刷新
        public void SetRefresh()
        {
            mIsRefresh = true;
        }

        //根据对象创建Avatar
        public bool InitAvatarObj(GameObject obj, int layer, CharacterLight.CharacterType characterType = CharacterLight.CharacterType.Player)
        {
            // Clears all held entities first, then adopts obj as a non-clone, so this class will
            // not destroy it later; mCreateAvatar blocks RefreshAvatar from replacing it.
            ClearAllEntity();
            mCreateAvatar = true;
            CheckIsUpdateAnim();
            return InitAvatar(obj, layer, characterType, false);
        }

        /// <summary>
        /// Adopts obj as the preview: a previous clone is destroyed, obj is kept across scene
        /// loads, moved with all children onto layer, placed at y = -2000 and handed to the Avatar
        /// with the current render target. characterType is not read here.
        /// </summary>
        private bool InitAvatar(GameObject obj, int layer, CharacterLight.CharacterType characterType = CharacterLight.CharacterType.Player, bool isClone = false)
        {
            // Non-clone objects belong to their entity, so only clones are destroyed on
            // replacement.
            if (mGameObj != null && mIsCloneObj)
            {
                NGUITools.DestroyImmediate(mGameObj);
                m_CurPlayAnimName = string.Empty;
            }

            mGameObj = obj;

            // A null obj leaves mGameObj null, so later reuse checks see no object.
            if (mGameObj == null)
            {
                return false;
            }

            GameObject.DontDestroyOnLoad(mGameObj);

            ObjectCommon.SetObjAllChildLayer(mGameObj, layer);

            ObjPos.y = -2000;

            mGameObj.transform.position = ObjPos;

            mIsCloneObj = isClone;

            if (mUserAvatar != null)
            {
                mUserAvatar.Init(mGameObj, layer,this.m_RenderTargetType);
            }

            // Captured after Avatar.Init, so RevertDefault returns to the rotation the object had
            // when it was adopted.
            this.mDefaultQuaternion = mGameObj.transform.rotation;

            if (this.mUserAvatar != null && this.mUserAvatar.AvatarCamera != null)
            {
                // Unparenting leaves the camera in world space, so later rotation of any former
                // parent does not move it.
                this.mUserAvatar.AvatarCamera.transform.parent = null;
            }


            return true;
        }

        //根据创建的Entity构造一个Avatar
        public bool InitAvatar(CharacterEntity entity, int layer, CharacterLight.CharacterType characterType, bool isClone)
        {
            if (entity == null || entity.GetInstance().InstanceObject == null || !entity.IsCharacter())
            {
                return false;
            }
            GameObject obj = null;
            if (isClone)
            {
                obj = entity.GetAvatarInstance();
                if (obj == null)
                    return false;
            }
            else
            {
                obj = entity.GetInstance().InstanceObject;
            }

            InitAvatar(obj, layer, characterType, isClone);

            InitObjectAnimation(entity);

            return true;
        }

        //根据对应的EntityID构造一个Avatar
        public bool InitAvatar(int slot, int layer)
        {
            CharacterEntity entity = EntityManager.GetInstance().GetEntity(slot) as CharacterEntity;

            if (entity == null)
            {
                return false;
            }

            CharacterLight.CharacterType type = CharacterLight.CharacterType.Player;
            if (entity.IsUser() || entity.IsPlayer())
            {
                type = CharacterLight.CharacterType.Player;
            }
            else if (entity.IsNPC())
            {
                type = CharacterLight.CharacterType.NPC;
            }
            else
            {
                type = CharacterLight.CharacterType.Monster;
            }

            InitAvatar(entity, layer, type, true);
            return true;
        }

        /// <summary>
        /// Shows the user's own character, from slot 0, while at least one listed window is open.
        /// It rebuilds when something else is on display, no object is held, a refresh is pending
        /// or the render target differs; for example the first call after ClearFlag sees
        /// EntityType.Invalid and rebuilds. Otherwise it replays the last animation and reactivates
        /// the hidden object.
        /// </summary>
        public bool InitAvatar(ERenderTargetType renderTargetType = ERenderTargetType.EFullRenderTarget)
        {
            if (WindowsIsOpen() == false)
            {
                return false;
            }

            if (this.m_CurEntityType != EntityType.User 
             || this.mGameObj == null 
             || this.mIsRefresh 
             || this.m_RenderTargetType != renderTargetType)
            {
                ClearAllEntity();
                this.m_RenderTargetType = renderTargetType;
                InitAvatar(0, LayerMask.NameToLayer("User"));
                mIsRefresh = false;
                this.m_CurEntityType = EntityType.User;
            }
            else
            {
                // The object may have been deactivated by RemoveUserGameObject, so its animation
                // is restarted before it is shown again.
                if (!string.IsNullOrEmpty(m_CurPlayAnimName))
                {
                    mGameObj.animation.Play(m_CurPlayAnimName);
                }
                mGameObj.SetActive(true);
            }

            return true;
        }


        /// <summary>
        /// Rebuilds the user preview only when entityType is User and no create path owns the
        /// display; with every listed window closed it only marks a pending refresh for the next
        /// InitAvatar(ERenderTargetType). m_CurEntityType is not changed here.
        /// </summary>
        public bool RefreshAvatar(EntityType entityType)
        {
            if (entityType != EntityType.User || mCreateAvatar)
                return false;
            if (WindowsIsOpen() == false)
            {
                mIsRefresh = true;
                return false;
            }
            InitAvatar(0, LayerMask.NameToLayer("User"));
            return true;
        }

        /// <summary>
        /// True when at least one of the listed panels is visible, false only when all are hidden.
        /// </summary>
        private bool WindowsIsOpen()
        {
            if (
                  !GameUIManager.instance.IsPanelVisible("package_panel") &&
                  !GameUIManager.instance.IsPanelVisible("property_fashion_panel") &&
                  !GameUIManager.instance.IsPanelVisible("property_attribute_panel") &&
                  !GameUIManager.instance.IsPanelVisible("property_property_panel") &&
                  !GameUIManager.instance.IsPanelVisible("mall_panel") &&
                  !GameUIManager.instance.IsPanelVisible("store_panel") &&
                  !GameUIManager.instance.IsPanelVisible("team_panel") &&
                  !GameUIManager.instance.IsPanelVisible("welfare_panel") &&
                  !GameUIManager.instance.IsPanelVisible("talk_panel") &&
                  !GameUIManager.instance.IsPanelVisible("fashion_panel") &&
                  !GameUIManager.instance.IsPanelVisible("player_background_panel") &&
                  !GameUIManager.instance.IsPanelVisible("story_panel")
            )
            {
                return false;
            }
            return true;
        }

        #region 检测是否动画
        /// <summary>
        /// 检查是否需要进行动画
        /// </summary>
        private void CheckIsUpdateAnim()
        {
            // Animation cycling is turned off while fuben_panel is visible.
            if (GameUIManager.instance.IsPanelVisible("fuben_panel"))
            {
                m_IsUpdateAnim = false;
            }
            else
            {
                m_IsUpdateAnim = true;
            }
        }
        #endregion 检测是否动画

        #region UI窗口

        /// <summary>
        /// Stores uiName in the first empty slot. A name already present anywhere returns at once,
        /// and when all three slots are filled the name is dropped. For example, ["a", null, null]
        /// with "b" becomes ["a", "b", null], since pos keeps the first empty index.
        /// </summary>
        public void RegisterWindows(string uiName)
        {
            int pos = -1;
            for (int i = 0; i < mUIName.Length; i++)
            {
                if(string.IsNullOrEmpty(mUIName[i]))
                {
                    if (pos == -1) {
                        pos = i;
                    } else {
                        Mathf.Min(pos,i);
                    }
                } else if (mUIName[i] == uiName) {
                    return;
                }
            }
            if( pos == -1) {
                return;
            }
            mUIName[pos] = uiName;
        }

        /// <summary>
        /// 移除物件
        /// </summary>
        /// <returns></returns>
        public void RemoveUserGameObject()
        {
            //使用计时器移除角色，必须使用实时系统
            CountDownManager.GetInstance().RegisterCountDown(60f, OnTimeRemainingChanged, OnTimeUp,
                CountDownManager.TimeChangeType.Second, 0f
                , CountDownManager.TimeType.UnityEngineTime,
                CountDownManager.TimeTrendType.Down);

            ObjectCommon.SetObjActive(AvatarManager.GetInstance().userCloneGameObject, false);
            RevertDefault();
        }

        public void RemoveGameObject()
        {
            //使用计时器移除角色，必须使用实时系统
            CountDownManager.GetInstance().RegisterCountDown(0f, OnTimeRemainingChanged, OnTimeUp,
                CountDownManager.TimeChangeType.Second, 0f
                , CountDownManager.TimeType.UnityEngineTime,
                CountDownManager.TimeTrendType.Down);

            ObjectCommon.SetObjActive(AvatarManager.GetInstance().userCloneGameObject, false);
            RevertDefault();
        }

        //计时器事件处理函数

        /// <summary>
        /// 计时时间改变事件处理，用于显示倒计时时间
        /// </summary>
        /// <param name="remainTime">Remain time.</param>
        private void OnTimeRemainingChanged(float remainTime)
        {
        }

        /// <summary>
        /// 计时时间到事件处理
        /// </summary>
        private void OnTimeUp()
        {
            // Only an object still inactive is dropped, so a preview reopened before the timer
            // ends survives; setting mGameObj to null makes the next InitAvatar(ERenderTargetType)
            // rebuild.
            if (this.mGameObj != null && !this.mGameObj.activeInHierarchy)
            {
                //回收UIImpl
                if (mIsCloneObj)
                {
                    NGUITools.DestroyImmediate(mGameObj);
                }
                mGameObj = null;
            }
        }

        
        /// <summary>
        /// Sets the model's local yaw from the camera sight and clears pitch and roll: RightTop
        /// gives 45 + offAngle (offAngle 10 gives 55), LeftTop gives -45 + offAngle (-35), any
        /// other sight gives offAngle.
        /// </summary>
        public void RefreshObjRotate(GameObject characterObj, float offAngle)
        {
            if (characterObj == null) return;
            //解决UI人物在摄像机在旁边时不会Y轴翻转180度显示
            SmoothCameraAdvanced.CameraSight sight = SmoothCameraAdvanced.Instance.SightType;
            if (sight == SmoothCameraAdvanced.CameraSight.RightTop)
            {
                characterObj.transform.localEulerAngles = new Vector3(0, (45 + offAngle), 0);
            }
            else if (sight == SmoothCameraAdvanced.CameraSight.LeftTop)
            {
                characterObj.transform.localEulerAngles = new Vector3(0, (-45 + offAngle), 0);
            }
            else
            {
                characterObj.transform.localEulerAngles = new Vector3(0, offAngle, 0);
            }
        }


        #endregion UI窗口


        /// <summary>
        /// 清除实体
        /// </summary>
        private void ClearAllEntity()
        {
            if (mPlayerEntity != null)
            {
                mPlayerEntity.OnRemoveOldEntity();
                mPlayerEntity = null;
            }
            if (mPetEntity != null)
            {
                mPetEntity.OnRemoveOldEntity();
                mPetEntity = null;
            }
            if (m_NpcEntity != null)
            {
                m_NpcEntity.OnRemoveOldEntity();
                m_NpcEntity = null;
            }

            if (mMountBoneObj != null)
            {
                // The bone was rotated by dragging, so its captured rotation is restored before
                // the reference is dropped.
                mMountBoneObj.transform.localEulerAngles = mMountRotate;
                mMountBoneObj = null;
            }

            if (m_MountEntity != null)
            {
                m_MountEntity.OnRemoveOldEntity();
                m_MountEntity = null;
            }

            if (mStaticWeapon != null)
            {
                mStaticWeapon.Reset();
                mStaticWeapon = null;
            }
            if (mGameObj != null && mIsCloneObj)
            {
                NGUITools.DestroyImmediate(mGameObj);
            }
            ClearFlag();
        }

        /// <summary>
        /// 清除实体
        /// </summary>
        public void ClearCharacter()
        {
            if (mPlayerEntity != null)
            {
                mPlayerEntity.OnRemoveOldEntity();
                mPlayerEntity = null;
            }
            ClearFlag();
        }

        /// <summary>
        /// Resets display and animation state without touching entities or mGameObj; because it
        /// also drops OnNpcAvatarLoadComplete, every clear path discards a pending NPC callback.
        /// </summary>
        public void ClearFlag()
        {
            mCreateAvatar = false;
            m_IsUpdateAnim = true;
            mAvatarSprite = null;
            m_CurEntityType = EntityType.Invalid;
            m_RenderTargetType = ERenderTargetType.EFullRenderTarget;
            m_CurPlayAnimName = string.Empty;
            m_CurAnimationSheet = null;
            m_WantAnimStateStateId = TAnimStateStateId.Idle;
            m_CurAnimStateStateId = TAnimStateStateId.Stand;
            m_CurAnimationState = null;
            if (OnNpcAvatarLoadComplete != null)
            {
                OnNpcAvatarLoadComplete = null;
            }
        }

        #region 人物
        private UISlicedSprite mAvatarSprite = null;
        /// <summary>
        /// Shows the currently selected character in avatarSprite; the sprite is stored before
        /// loading so OnPlayerSpawnComplete can bind it. mCreateAvatar is set even if no character
        /// is selected.
        /// </summary>
        public void CreateAvatar(UISlicedSprite avatarSprite)
        {
            if (avatarSprite == null)
                return;
            mCreateAvatar = true;
            mAvatarSprite = avatarSprite;
            CharSummary characteSeledted = GameClient.GetInstance().GetSelectChar();
            if (characteSeledted == null)
                return;
            CreateNewPlayerEntity(characteSeledted);
        }

        /// <summary>
        /// Reuses the held PlayerEntity or creates one, builds it from the summary's sheet, and
        /// registers OnPlayerSpawnComplete on its PlayerSpawn before applying the three visual
        /// property words. An unknown sheet or a spawn that is not a PlayerSpawn stops the build
        /// without applying them.
        /// </summary>
        private void CreateNewPlayerEntity(CharSummary characteSummary)
        {
            if (characteSummary == null)
            {
                return;
            }

            BellaZo.CharacterSheet characterSheet = SheetManager.GetInstance().GetSheetByID(characteSummary.SheetID) as BellaZo.CharacterSheet;

            if (null != characterSheet)
            {
                if (mPlayerEntity == null)
                {
                    mPlayerEntity = new PlayerEntity();
                }

                if (mGameObj != null)
                {
                    // A previously hidden preview is shown again while the new build loads.
                    ObjectCommon.SetObjActive(mGameObj, true);
                }

                mPlayerEntity.LoadLight = false;

                mPlayerEntity.BuildEntity(254, characterSheet);

                mPlayerEntity.SetMode(MBEHAV.EMode.NORMAL);

                PlayerSpawn sp = mPlayerEntity.EntitySpawn as PlayerSpawn;

                if (sp == null)
                    return;

                sp.RegisterLoadCompleteEvent(OnPlayerSpawnComplete);

                mPlayerEntity.UpdateVisualPropertyVpa(0, (long)characteSummary.VisualPropA.VProperty64, 0);

                mPlayerEntity.UpdateVisualPropertyVpb(0, (long)characteSummary.VisualPropB.VProperty64, 0);

                mPlayerEntity.UpdateVisualPropertyVpc(0, (long)characteSummary.VisualPropC.VProperty64, 0);
            }
        }

        /// <summary>
        /// Runs when the player spawn finishes: UpdateUserStatus first makes sure the instance
        /// exists, then the object is reset to identity local rotation, moved to the User layer,
        /// adopted as a non-clone and bound to mAvatarSprite. m_CurEntityType is not set on this
        /// path.
        /// </summary>
        private void OnPlayerSpawnComplete(Int32 result)
        {
            UpdateUserStatus();
            if (mPlayerEntity == null)
            {
                return;
            }
            mPlayerEntity.GetInstance().LocalRotate = Quaternion.identity;

            CharacterEntity entity = mPlayerEntity;
            if (entity == null || entity.GetInstance() == null || entity.GetInstance().InstanceObject == null)
                return;

            entity.GetInstance().InstanceObject.layer = LayerMask.NameToLayer("User");
            InitAvatar(entity.GetInstance().InstanceObject, LayerMask.NameToLayer("User"), CharacterLight.CharacterType.Player, false);
            CreateUserAvatarPreview(mAvatarSprite);
            SuperTradeManager.GetInstance().RefreshHairInfo();
            SuperTradeManager.GetInstance().RefreshBodyInfo();
            SuperTradeManager.GetInstance().RefreshWingInfo();
        }

        /// <summary>
        /// If the spawn is READY but no instance object exists yet, the handler is unregistered and
        /// the character is created so the rest of OnPlayerSpawnComplete finds an instance.
        /// </summary>
        private void UpdateUserStatus()
        {
            if (mPlayerEntity == null)
            {
                return;
            }

            if (mPlayerEntity.GetInstance() == null || mPlayerEntity.GetInstance().InstanceObject == null)
            {
                if (mPlayerEntity.EntitySpawn.Status == SpawnData.SpawnStatus.READY)
                {
                    mPlayerEntity.EntitySpawn.UnRegisterLoadCompleteEvent(OnPlayerSpawnComplete);
                    mPlayerEntity.OnCharacterCreated();
                }
            }
        }

        #endregion 人物

        #region Npc
        /// <summary>
        /// 通过npc名称创建
        /// </summary>
        /// <param name="avatarSprite">头像</param>
        /// <param name="sheetName">名字</param>
        /// <param name="renderTargetType">渲染到哪个地方</param>
        public void CreateNpcAvatarbyName(UISlicedSprite avatarSprite, string sheetName, ERenderTargetType renderTargetType = ERenderTargetType.EFullRenderTarget)
        {
            // Shows the NPC whose sheet has this name. It returns early when the same NPC is
            // already held for the same sprite; otherwise it clears everything, records sprite and
            // render target, and resolves the sheet id from the name.
            if (avatarSprite == null)
            {
                return;
            }
            // m_CurEntityType becomes NPC as soon as CreateNewNpcEntity builds, so this check can
            // also match while that NPC is still loading.
            if (m_CurEntityType == EntityType.NPC && m_NpcEntity != null && m_NpcEntity.getSheetID() != null 
                && m_NpcEntity.getSheetID().Name.Equals(sheetName) && mAvatarSprite == avatarSprite) 
            {
                //当前就是这个状态，不用刷新
                return;
            }
            ClearAllEntity();
            mCreateAvatar = true;
            mAvatarSprite = avatarSprite;
            m_RenderTargetType = renderTargetType;
            CheckIsUpdateAnim();
            UInt32 sheetId = SheetManager.GetInstance().GetSheetIDByName(sheetName);
            CreateNewNpcEntity(sheetId);
        }

        /// <summary>
        /// 通过sheetId创建NPC
        /// </summary>
        /// <param name="avatarSprite">头像</param>
        /// <param name="sheetId">Sheetid</param>
        /// <param name="renderTargetType">渲染到哪个地方</param>
        public void CreateNpcAvatar(UISlicedSprite avatarSprite, UInt32 sheetId, ERenderTargetType renderTargetType = ERenderTargetType.EFullRenderTarget)
        {
            // Same as CreateNpcAvatarbyName but by id and without the already-shown check; because
            // ClearAllEntity runs first, CreateNewNpcEntity always starts from a new NPCEntity
            // here.
            if (avatarSprite == null)
            {
                return;
            }
            ClearAllEntity();
            mCreateAvatar = true;
            mAvatarSprite = avatarSprite;
            m_RenderTargetType = renderTargetType;
            CheckIsUpdateAnim();
            CreateNewNpcEntity(sheetId);
        }

        /// <summary>
        /// Builds the NPC from its sheet; an unknown id leaves no NPC held. An existing entity with
        /// the same id is kept, and a different one is removed before rebuilding.
        /// </summary>
        private void CreateNewNpcEntity(UInt32 sheetId)
        {
            BellaZo.NpcSheet npcSheet = SheetManager.GetInstance().GetSheetByID(sheetId) as BellaZo.NpcSheet;
            if (npcSheet == null)
            {
                return;
            }
            if (m_NpcEntity == null)
            {
                m_NpcEntity = new NPCEntity();
            }
            else
            {
                if (m_NpcEntity.getSheetID().ID == sheetId)
                {
                    return;
                }
                else
                {
                    //移除entity
                    m_NpcEntity.OnRemoveOldEntity();
                }
            }
            m_NpcEntity.SetSlotType(ESlotType.NpcAvatar);
            m_NpcEntity.BuildEntity(255, npcSheet);
            m_NpcEntity.SetMode(MBEHAV.EMode.NORMAL);
            m_CurEntityType = EntityType.NPC;
        }

        /// <summary>
        /// Npc加载完成
        /// </summary>
        public void OnNpcSpawnComplete()
        {
            if (m_NpcEntity == null)
            {
                return;
            }
            m_NpcEntity.OnCharacterCreated();
            if (m_NpcEntity.GetInstance() == null)
            {
                return;
            }
            GameObject entityObj = m_NpcEntity.GetInstance().InstanceObject;
            if (entityObj == null)
                return;
            entityObj.layer = LayerMask.NameToLayer("User");
            entityObj.SetActive(true);
            entityObj.transform.localRotation = Quaternion.identity;
            entityObj.transform.localScale = Vector3.one;
            // With no parent, the world position InitAvatar sets is not offset by another
            // transform.
            entityObj.transform.parent = null;

            InitAvatar(m_NpcEntity, LayerMask.NameToLayer("User"), CharacterLight.CharacterType.NPC, false);
            CreateUserAvatarPreview(mAvatarSprite);

            m_CurEntityType = EntityType.NPC;
            if (OnNpcAvatarLoadComplete != null)
            {
                // Cleared after running so the callback fires once per registration.
                OnNpcAvatarLoadComplete.Invoke();
                OnNpcAvatarLoadComplete = null;
            }
        }
        #endregion 

        /// <summary>
        /// Removes only the NPC entity, then resets flags; other held entities stay.
        /// </summary>
        public void ClearNpc()
        {
            if (m_NpcEntity != null)
            {
                m_NpcEntity.OnRemoveOldEntity();
                m_NpcEntity = null;
            }
            ClearFlag();
        }

        #region 装备
        /// <summary>
        /// Resets only the item model, then resets flags.
        /// </summary>
        public void ClearItem()
        {
            if (mStaticWeapon != null)
            {
                mStaticWeapon.Reset();
                mStaticWeapon = null;
            }
            ClearFlag();
        }

        /// <summary>
        /// 创建装备模型
        /// </summary>
        /// <param name="avatarSprite"></param>
        /// <param name="sheetId"></param>
        public void CreateItemAvatar(UISlicedSprite avatarSprite, UInt32 sheetId, Transform parent)
        {
            if (avatarSprite == null)
            {
                return;
            }
            ClearAllEntity();
            mCreateAvatar = true;
            mAvatarSprite = avatarSprite;
            CreateNewItemEntity(sheetId, parent);
        }

        /// <summary>
        /// Loads the item's model and calls OnItemSpawnComplete when loading ends. An unknown sheet
        /// stops here; a held weapon with the same sheet id is kept unchanged.
        /// </summary>
        private void CreateNewItemEntity(UInt32 sheetId, Transform parent)
        {
            BellaZo.ItemSheet itemSheet = SheetManager.GetInstance().GetSheetByID(sheetId) as BellaZo.ItemSheet;
            if (null == itemSheet)
            {
                return;
            }
            if (mStaticWeapon == null)
            {
                mStaticWeapon = new ExStaticWeapon();
            }
            else
            {
                if (mStaticWeapon.SheetID == sheetId)
                {
                    return;
                }
                else
                {
                    mStaticWeapon.Reset();
                }
            }

            mStaticWeapon.RegisterLoadCompleteHanle(OnItemSpawnComplete);
            mStaticWeapon.EquipInstance(itemSheet, parent, true);
        }

        /// <summary>
        /// Adopts the item object on the User layer as a non-clone without animation setup; the
        /// type argument is not read.
        /// </summary>
        public void OnItemSpawnComplete(WingEntity.ObjectType type)
        {
            if (mStaticWeapon == null)
            {
                return;
            }

            mStaticWeapon.Object.layer = LayerMask.NameToLayer("User");
            InitAvatar(mStaticWeapon.Object, LayerMask.NameToLayer("User"), CharacterLight.CharacterType.Monster, false);
            CreateUserAvatarPreview(mAvatarSprite);
            m_CurEntityType = EntityType.Item;
        }
        #endregion 装备

        #region 宠物
        /// <summary>
        /// Shows a pet: clears everything, records the sprite, and leaves finishing to
        /// OnPetSpawnComplete.
        /// </summary>
        public void CreatePetAvatar(UISlicedSprite avatarSprite, UInt32 sheetId)
        {
            if (avatarSprite == null)
            {
                return;
            }
            ClearAllEntity();
            mCreateAvatar = true;
            mAvatarSprite = avatarSprite;
            CreateNewPetEntity(sheetId);
        }

        /// <summary>
        /// 创建宠物
        /// </summary>
        /// <param name="sheetId"></param>
        private void CreateNewPetEntity(UInt32 sheetId)
        {
            BellaZo.PetSheet petSheet = SheetManager.GetInstance().GetSheetByID(sheetId) as BellaZo.PetSheet;
            if (petSheet == null)
            {
                return;
            }
            if (mPetEntity == null)
            {
                mPetEntity = new PetEntity();
            }
            else
            {
                if (mPetEntity.getSheetID().ID == sheetId)
                {
                    return;
                }
                else
                {
                    //移除entity
                    mPetEntity.OnRemoveOldEntity();
                }
            }

            mPetEntity.SetSlotType(ESlotType.PetAvatar);

            mPetEntity.BuildEntity(255, petSheet);
            mPetEntity.SetMode(MBEHAV.EMode.NORMAL);
        }

        /// <summary>
        /// 宠物加载成功
        /// </summary>
        public void OnPetSpawnComplete()
        {
            if (mPetEntity == null)
            {
                return;
            }
            mPetEntity.OnCharacterCreated();
            if (mPetEntity.GetInstance() == null)
            {
                return;
            }

            GameObject entityObj = mPetEntity.GetInstance().InstanceObject;
            if (entityObj == null)
                return;
            entityObj.layer = LayerMask.NameToLayer("User");
            entityObj.SetActive(true);
            entityObj.transform.localRotation = Quaternion.identity;
            entityObj.transform.localScale = Vector3.one;
            InitAvatar(mPetEntity, LayerMask.NameToLayer("User"), CharacterLight.CharacterType.Monster, false);
            CreateUserAvatarPreview(mAvatarSprite);
            m_CurEntityType = EntityType.Pet;
        }

        /// <summary>
        /// Removes only the pet entity, then resets flags.
        /// </summary>
        public void ClearPet()
        {
            if (mPetEntity != null)
            {
                mPetEntity.OnRemoveOldEntity();
                mPetEntity = null;
            }
            ClearFlag();
        }

        #endregion 宠物

        #region 坐骑
        /// <summary>
        /// Local rotation of the mount bone when it was found; restoring it undoes drag rotation.
        /// </summary>
        Vector3 mMountRotate = Vector3.zero;
        /// <summary>
        /// Shows a mount only while mount_panel is visible. The same sheet name, sprite and fashion
        /// slot as the current mount skip the rebuild; otherwise all entities are cleared first.
        /// </summary>
        public void CreateMountAvatar(UISlicedSprite avatarSprite, BellaZo.MountSheet entitySheet, int fashionSlotId)
        {
            if (GameUIManager.instance.IsPanelVisible("mount_panel") == false)
            {
                return;
            }
            if (avatarSprite == null)
            {
                return;
            }
            if (m_CurEntityType == EntityType.Mount && m_MountEntity != null && entitySheet != null
                && entitySheet.sheetID != null && m_MountEntity.GetEntitySheetName() == entitySheet.sheetID.Name
                && mAvatarSprite == avatarSprite && m_MountFashionId == fashionSlotId)
            {
                return;
            }
            ClearAllEntity();

            mCreateAvatar = true;
            mAvatarSprite = avatarSprite;
            CreateNewMountEntity(entitySheet, fashionSlotId);
        }

        /// <summary>
        /// Builds the mount, reusing a held MountEntity; the fashion slot chooses the show type
        /// and, later, the bone that dragging rotates.
        /// </summary>
        private void CreateNewMountEntity(BellaZo.EntitySheet entitySheet, int fashionSlotId)
        {
            if (entitySheet == null)
            {
                return;
            }

            if (m_MountEntity == null)
            {
                m_MountEntity = new MountEntity();
            }

            m_MountFashionId = (uint)fashionSlotId;
            m_MountEntity.SetShowType((uint)fashionSlotId);
            m_MountEntity.m_EntityType = ESlotType.MountAvatar;
            m_MountEntity.BuildEntity(254, entitySheet);
            m_MountEntity.SetMode(MBEHAV.EMode.NORMAL);
        }

        public void OnMountSpawnComplete()
        {
            // Because && binds tighter than ||, this returns when no mount is held or when its
            // instance object already exists, so a repeated completion does not rebuild.
            if (m_MountEntity == null || m_MountEntity.GetInstance() != null && m_MountEntity.GetInstance().InstanceObject != null)
                return;
            m_MountEntity.OnCharacterCreated();
            if (m_MountEntity.GetInstance() == null || m_MountEntity.GetInstance().InstanceObject == null)
            {
                return;
            }
            GameObject entityObj = m_MountEntity.GetInstance().InstanceObject;
            entityObj.layer = LayerMask.NameToLayer("User");
            entityObj.SetActive(true);
            entityObj.transform.localRotation = Quaternion.identity;
            entityObj.transform.localScale = Vector3.one;


            // When the bone is found, dragging rotates it instead of the whole mount.
            mMountBoneObj = ObjectCommon.GetChild(entityObj, m_MountEntity.GetBoneName(m_MountFashionId), false);
            if (mMountBoneObj != null)
            {
                mMountRotate = mMountBoneObj.transform.localRotation.eulerAngles;
            }
            InitAvatar(entityObj, LayerMask.NameToLayer("User"), CharacterLight.CharacterType.Monster, false);
            m_MountEntity.InitStaticFx();
            CreateUserAvatarPreview(mAvatarSprite);
            if (mUserAvatar != null)
            {
                // The Avatar camera also draws the Default and Effect layers besides the User
                // layer set on the model.
                mUserAvatar.AddCameraLayer(LayerMask.NameToLayer("Default"));
                mUserAvatar.AddCameraLayer(LayerMask.NameToLayer("Effect"));
            }

            m_CurEntityType = EntityType.Mount;
        }

        /// <summary>
        /// Restores the dragged bone, removes the mount entity, then resets flags.
        /// </summary>
        public void ClearMount()
        {
            if (mMountBoneObj != null)
            {
                mMountBoneObj.transform.localEulerAngles = mMountRotate;
                mMountBoneObj = null;
            }

            if (m_MountEntity != null)
            {
                m_MountEntity.OnRemoveOldEntity();
                m_MountEntity = null;
            }

            ClearFlag();
        }

        #endregion 坐骑


        #region 动画

        /// <summary>
        /// 设置动画对象
        /// </summary>
        /// <returns></returns>
        private bool InitObjectAnimation(CharacterEntity entity)
        {
            if (mGameObj == null || mGameObj.animation == null)
            {
                return false;
            }

            CharacterEntity characterEntity = entity;

            if (characterEntity == null)
            {
                return false;
            }

            m_CurAnimationSheet = characterEntity.GetAnimationSheet();

            if (m_CurAnimationSheet == null)
            {
                return false;
            }

            if (!m_IsUpdateAnim)
            {
                m_WantAnimStateStateId = TAnimStateStateId.Stand;
            }
            else if (xyjClient.mAvatarSetting != null)
            {
                m_WantAnimStateStateId = (TAnimStateStateId)xyjClient.mAvatarSetting.CommonStateId;
            }

            if (!SetObjectAnimation(m_WantAnimStateStateId))
            {
                m_WantAnimStateStateId = TAnimStateStateId.Stand;
                m_IsUpdateAnim = false;
                return SetObjectAnimation(TAnimStateStateId.Stand);
            }
            return true;
        }

        /// <summary>
        /// 设置动画状态
        /// </summary>
        /// <param name="stateId"></param>
        /// <returns></returns>
        private bool SetObjectAnimation(TAnimStateStateId stateId)
        {
            if (m_CurAnimationSheet == null || mGameObj == null || mGameObj.animation == null)
            {
                return false;
            }

            var animation = m_CurAnimationSheet.GetAnimation(MBEHAV.EMode.NORMAL, stateId);
            if (animation == null)
            {
                return false;
            }

            m_CurAnimationState = mGameObj.animation[animation.AnimaitonName];

            if (m_CurAnimationState == null)
            {
                return false;
            }

            m_CurAnimationState.speed = animation.AnimationSpeed;
            // Looping keeps the clip running until OnUpdate switches state.
            m_CurAnimationState.wrapMode = WrapMode.Loop;
            m_CurAnimStateStateId = stateId;

            m_CurPlayAnimName = animation.AnimaitonName;
            mGameObj.animation.Play(m_CurPlayAnimName);
            if (m_CurAnimStateStateId == TAnimStateStateId.Stand)
            {
                // Starts the 5-second Stand timer used by OnUpdate.
                m_StandTime = UnityEngine.Time.time;
            }
            return true;
        }

        #endregion 动画

        /// <summary>
        /// Replaces any earlier callback. CreateNpcAvatar and CreateNpcAvatarbyName clear it
        /// through ClearAllEntity, so it has to be set after calling them.
        /// </summary>
        public void SetNpcAvatarLoadComplete(VoidDelegate callback)
        {
            OnNpcAvatarLoadComplete = callback;
        }
    }
}
