/*
 * Manages the one 3D character model that UI panels show. It takes the user's entity from entity
 * slot 0, or builds an NPC, pet or mount entity from a sheet, and stores the resulting GameObject
 * in m_GameObj as the displayed model. The InitAvatar overloads go from slot to entity to
 * GameObject: each call destroys the previous model only if it was a clone, moves the new one to y
 * = -2000 and prepares the model camera. CreateModelAvatar then puts the model under the host
 * widget's "model" child and switches cameras, and RemoveModelAvatar undoes that. The NPC, pet and
 * mount paths need their spawn-complete method to run after BuildEntity before anything is shown,
 * and the mCreateAvatar flag stops RefreshAvatar from replacing such a model with the user's.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Common;
using BellaZo;

namespace T3GameClient
{
    public class CAvatarManager : Singleton<CAvatarManager>
    {
        #region variable
        /// <summary>
        /// Selects how the model is rendered: through a dedicated perspective camera that
        /// InitCamera creates, or through the current NGUI UI camera with the "User" layer added to
        /// its culling mask.
        /// </summary>
        public enum ECameraType : int
        {
            eCT_ModelCamera,
            eDT_UICamera,
        }

        /// <summary>
        /// Kind of entity whose model is currently in m_GameObj; InitUserAvatar compares it with
        /// EntityType.User to decide between rebuilding and re-showing.
        /// </summary>
        private EntityType m_CurEntityType = EntityType.Invalid;

        /// <summary>
        /// Only its y is ever changed (to -2000 in InitAvatar); it is reused as the parking
        /// position for each new model.
        /// </summary>
        private Vector3 ObjPos = Vector3.zero;

        /// <summary>
        /// Host UI object given by AddModelAvatar or InitModelAvatar; CreateModelAvatar looks for
        /// its "model" child and takes the first Renderer under it.
        /// </summary>
        private GameObject m_AvatarObj;

        /// <summary>
        /// The displayed model: a clone from the user's entity, or an NPC, pet or mount instance
        /// object. Whether it may be destroyed here depends on mIsCloneObj.
        /// </summary>
        private GameObject m_GameObj;

        private ECameraType m_CurCameraType;

        private ShadowRenderEx mShadowRender;

        /// <summary>
        /// Created once by InitCamera, kept across scene loads, and then only switched on or off
        /// and given a new culling mask.
        /// </summary>
        private Camera m_AvatarCam;
        //是否克隆的对象
        private bool mIsCloneObj;
        //是否需要刷新对象
        private bool mIsRefresh;
        //当前播放的Clip
        private string mCurPlayAnimName;
        //是否可以旋转
        private bool mCanRotate;
        //角色默认的四元数
        private Quaternion mDefaultQuaternion;
        //只管各个窗口的生成3d对象
        private string[] mUIName;
        //主角色
        private PlayerEntity mPlayerEntity;
        //NPC
        private NPCEntity m_NpcEntity;
        //宠物
        private PetEntity mPetEntity;
        //坐骑
        private MountEntity m_MountEntity;
        //是否是创建Avatar
        private bool mCreateAvatar;
        //模型shader渲染队列的起始位置
        private int startingRenderQueue = 0;
        /// <summary>
        /// Created lazily by CreateMultiModelAvatar; collects every object shown through that path
        /// so RemoveAllMultiGameObject can detach them.
        /// </summary>
        private List<GameObject> m_MultiObj;
        #endregion

        /// <summary>
        /// The Singleton base creates the instance, so initial state is set here by OnInit.
        /// </summary>
        public CAvatarManager()
        {
            OnInit();
        }

        #region public method

        /// <summary>
        /// 返回主角实体
        /// </summary>
        /// <returns></returns>
        public PlayerEntity GetPlayerEntity()
        {
            return mPlayerEntity;
        }

        public NPCEntity GetNpcEntity()
        {
            return m_NpcEntity;
        }

        public PetEntity GetPetEntity()
        {
            return mPetEntity;
        }

        public void SetPetEntity(PetEntity petEntity)
        {
            mPetEntity = petEntity;
        }

        /// <summary>
        /// 返回克隆对象
        /// </summary>
        public GameObject userCloneGameObject
        {
            get
            {
                return m_GameObj;
            }
            set
            {
                m_GameObj = value;
            }
        }

        /// <summary>
        /// 阴影数据
        /// </summary>
        public ShadowRenderEx shadowRender
        {
            // Gives out the shadow renderer only while the hardware quality setting has shadows
            // on; callers null-check the result, so with shadows off OpenShadow and CloseShadow
            // are skipped.
            get
            {
                bool shadowType = HardWareQuality.GetCurSysQualityInfo().mShadowQuality;
                if (true == shadowType)
                {
                    //摄像机的阴影       
                    return mShadowRender;
                }
                else
                {
                    return null;
                }
            }
        }

        #endregion

        #region GameLogic

        /// <summary>
        /// 初始化
        /// </summary>
        /// <returns></returns>
        public void OnInit()
        {
            // Three window-name slots; RegisterWindows can hold at most three distinct names.
            mIsRefresh = false;

            mIsCloneObj = false;

            mUIName = new string[3];

            mCurPlayAnimName = string.Empty;

            mDefaultQuaternion = Quaternion.identity;
        }

        /// <summary>
        /// 初始化角色avatar
        /// </summary>
        /// <returns></returns>
        public bool InitUserAvatar()
        {
            // No model is built or shown unless one of the panels checked by WindowsIsOpen is
            // visible; the method returns false so the caller knows nothing happened.
            if (!WindowsIsOpen())
            {
                return false;
            }
            // Rebuilds when another entity type was shown last, the model was dropped (for example
            // by OnTimeUp or Reset), or a refresh was requested while no window was open.
            // Otherwise the hidden model is reused.
            if (EntityType.User != m_CurEntityType || m_GameObj == null || mIsRefresh)
            {
                InitAvatar(0, LayerMask.NameToLayer("User"));
                mIsRefresh = false;
                m_CurEntityType = EntityType.User;
            }
            else
            {
                if (!string.IsNullOrEmpty(mCurPlayAnimName) && m_GameObj.animation != null)
                {
                    // A reused model was deactivated, so the standing clip stored by
                    // SetObjectAnimation is played again before it is shown.
                    m_GameObj.animation.Play(mCurPlayAnimName);
                }
                m_GameObj.SetActive(true);
            }
            return true;
        }

        private bool WindowsIsOpen()
        {
            // Returns true if at least one of these eight panels is visible; all eight must be
            // hidden to get false.
            if (!GameUIManager.instance.IsPanelVisible("package_panel") && !GameUIManager.instance.IsPanelVisible("property_fashion_panel") 
                && !GameUIManager.instance.IsPanelVisible("property_attribute_panel") && !GameUIManager.instance.IsPanelVisible("property_property_panel") 
                && !GameUIManager.instance.IsPanelVisible("mall_panel") && !GameUIManager.instance.IsPanelVisible("store_panel") 
                && !GameUIManager.instance.IsPanelVisible("player_background_panel") && !GameUIManager.instance.IsPanelVisible("fashion_panel"))
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 刷新avatar
        /// </summary>
        /// <returns></returns>
        public bool RefreshAvatar()
        {
            // While an NPC, pet or mount model is being shown (flag set by the create calls and
            // cleared by ClearNpc, ClearPet, ClearMount or ClearFlag), the user's model must not
            // replace it.
            if (mCreateAvatar)
            {
                return false;
            }
            if (!WindowsIsOpen())
            {
                // Remembers the request so the next InitUserAvatar rebuilds instead of re-showing
                // the old model.
                mIsRefresh = true;
                return false;
            }
            InitAvatar(0, LayerMask.NameToLayer("User"));

            return true;
        }

        /// <summary>
        /// 创建Npc
        /// </summary>
        /// <param name="sheetName"></param>
        public void CreateNpcAvatarbyName(string sheetName)
        {
            // The flag is set before the sheet lookup, so it stays set even when the sheet is not
            // found and no entity is built.
            mCreateAvatar = true;
            // Resolves the name to a sheet id, then follows the same path as CreateNpcAvatar.
            uint sheetId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(sheetName);
            CreateNewNpcEntity(sheetId);
        }

        /// <summary>
        /// 创建Npc
        /// </summary>
        /// <param name="sheetId"></param>
        public void CreateNpcAvatar(uint sheetId)
        {
            mCreateAvatar = true;
            CreateNewNpcEntity(sheetId);
        }

        /// <summary>
        /// Builds the NPC entity asynchronously; the model appears only after OnNpcSpawnComplete
        /// runs. Returns without change when the id does not resolve to an NpcSheet.
        /// </summary>
        private void CreateNewNpcEntity(uint sheetId)
        {
            NpcSheet entitySheet = Singleton<SheetManager>.GetInstance().GetSheetByID(sheetId) as NpcSheet;
            if (entitySheet == null)
            {
                return;
            }
            if (null == m_NpcEntity)
            {
                m_NpcEntity = new NPCEntity();
            }
            else
            {
                // Asking for the sheet already built does nothing, which avoids rebuilding the
                // same NPC; any other id tears down the old entity and reuses the same NPCEntity
                // object.
                if (m_NpcEntity.getSheetID().ID == sheetId)
                    return;
                m_NpcEntity.OnRemoveOldEntity();
            }
            m_NpcEntity.SetSlotType(ESlotType.NpcAvatar);
            m_NpcEntity.BuildEntity(byte.MaxValue, entitySheet);
            m_NpcEntity.SetMode(MBEHAV.EMode.NORMAL);
        }

        /// <summary>
        /// Npc 加载成功
        /// </summary>
        public void OnNpcSpawnComplete()
        {
            // Called once the NPC entity has loaded. Moves its instance to the "User" layer, shows
            // it directly rather than as a clone, and attaches it to the host widget.
            if (null == m_NpcEntity)
                return;
            m_NpcEntity.OnCharacterCreated();
            if (m_NpcEntity.GetInstance() == null || m_NpcEntity.GetInstance().InstanceObject == null)
                return;
            m_NpcEntity.GetInstance().InstanceObject.layer = LayerMask.NameToLayer("User");
            // isClone is false, so the NPC instance is used itself; a later InitAvatar will not
            // destroy it because mIsCloneObj ends up false.
            InitAvatar(m_NpcEntity, LayerMask.NameToLayer("User"), false);
            m_CurEntityType = EntityType.NPC;
            CreateModelAvatar(CharacterLight.CharacterType.NPC);
        }

        /// <summary>
        /// 清除NPC
        /// </summary>
        public void ClearNpc()
        {
            if (null != m_NpcEntity)
            {
                m_NpcEntity.OnRemoveOldEntity();
                m_NpcEntity = null;
            }
            // Clears mCreateAvatar so RefreshAvatar can show the user's model again.
            ClearFlag();
        }

        /// <summary>
        /// 添加模型avatar
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="isDrag">是否能拖动</param>
        public void AddModelAvatar(GameObject obj, bool isDrag, ECameraType cameraType)
        {
            // Logs and leaves the host and camera type unchanged on null.
            if (null == obj)
            {
                Debug.LogError("obj is null");
                return;
            }
            m_AvatarObj = obj;
            m_CurCameraType = cameraType;
            // Makes the host clickable and routes its press and drag to this manager so the model
            // can be turned.
            SetChildBoxCllider(obj);
        }

        /// <summary>
        /// 赋值模型avatar
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="cameraType">相机类型</param>
        /// <param name="entityType">实体类型</param>
        public void InitModelAvatar(GameObject obj, ECameraType cameraType, EntityType entityType)
        {
            // Only records the host and camera type; for the user entity the model is also built
            // or re-shown at once.
            if (null == obj)
            {
                Debug.LogError("obj is null");
                return;
            }
            m_AvatarObj = obj;
            m_CurCameraType = cameraType;
            //!!!客户端只创建主角的avatar,其他的在自己的UI显示时候创建
            if (EntityType.User == entityType)
            {
                InitUserAvatar();
            }
        }

        /// <summary>
        /// 设置渲染对列
        /// </summary>
        /// <param name="renderQueue"></param>
        public void SetRenderQue(int renderQueue)
        {
            startingRenderQueue = renderQueue;
        }
        /// <summary>
        /// 设置BoxCllider
        /// </summary>
        /// <param name="addObj"></param>
        public void SetChildBoxCllider(GameObject addObj)
        {
            if (null == addObj)
                return;
            // A collider is added only when missing; its size comes from the widget, e.g. a
            // 200x300 widget gives a 200x300x0 box. Without a UIWidget the new box keeps its
            // default size.
            BoxCollider box = addObj.GetComponent<BoxCollider>();
            if (null == box)
            {
                box = addObj.AddComponent<BoxCollider>();
                UIWidget widget = addObj.GetComponent<UIWidget>();
                if (widget != null)
                {
                    Vector3 boxSize = new Vector3(widget.width, widget.height, 0.0f);
                    box.size = boxSize;
                }
            }

            UIEventListener trigger = box.gameObject.GetComponent<UIEventListener>();
            if (null == trigger)
            {
                trigger = box.gameObject.AddComponent<UIEventListener>();
            }
            // Plain assignment replaces any press or drag handler already set on this listener.
            trigger.onPress = OnPress;
            trigger.onDrag = OnDrag;
        }

        /// <summary>
        /// 根据槽位创建avatar
        /// </summary>
        /// <param name="slot">槽位</param>
        /// <param name="layer">层</param>
        /// <returns></returns>
        public bool InitAvatar(int slot, int layer)
        {
            // Slot 0 is where InitUserAvatar and RefreshAvatar expect the user's entity; anything
            // that is not a CharacterEntity returns false.
            CharacterEntity entity = Singleton<EntityManager>.GetInstance().GetEntity(slot) as CharacterEntity;
            if (null == entity)
                return false;
            InitAvatar(entity, layer, true);
            return true;
        }

        /// <summary>
        /// 创建avatar
        /// </summary>
        /// <param name="entity">实体</param>
        /// <param name="layer">层</param>
        /// <param name="isClone">是否是克隆</param>
        /// <returns></returns>
        public bool InitAvatar(CharacterEntity entity, int layer, bool isClone)
        {
            // Requires a loaded instance that is a character. For a clone, GetAvatarInstance
            // supplies a separate object; otherwise the entity's own instance object is shown.
            if (null == entity
                        || entity.GetInstance().InstanceObject == null
                        || !entity.IsCharacter())
            {
                return false;
            }

            GameObject obj;

            if (isClone)
            {
                obj = entity.GetAvatarInstance();
                if (null == obj)
                {
                    return false;
                }
                // This call acts on m_GameObj, the model still shown from the previous call,
                // before it is replaced below.
                ObjectCommon.SetObjAllChildLayer(m_GameObj, layer);
            }
            else
            {
                obj = entity.GetInstance().InstanceObject;
            }
            InitAvatar(obj, layer, isClone);
            // After the object is stored in m_GameObj, the entity's standing clip is set to loop
            // and played on it.
            SetObjectAnimation(entity);
            return true;
        }

        /// <summary>
        /// 初始化对象
        /// </summary>
        /// <param name="obj">对象</param>
        /// <param name="layer">层</param>
        /// <param name="isClone">是否是克隆</param>
        /// <returns></returns>
        public bool InitAvatar(GameObject obj, int layer, bool isClone = false)
        {
            // Only a clone that this manager created is destroyed; entity instances (NPC, pet,
            // mount, player spawn) are left to their own entities. The stored clip name is cleared
            // with it so InitUserAvatar does not replay a clip on the next model.
            if (null != m_GameObj
                && true == mIsCloneObj)
            {
                NGUITools.DestroyImmediate(m_GameObj);
                mCurPlayAnimName = string.Empty;
            }

            // Assigned before the null check, so passing null also forgets the previous model and
            // returns false.
            m_GameObj = obj;

            if (null == m_GameObj)
            {
                return false;
            }

            // Keeps the model alive across scene loads; it is then dropped only by InitAvatar,
            // OnTimeUp or Reset.
            MonoBehaviour.DontDestroyOnLoad(m_GameObj);

            ObjectCommon.SetObjAllChildLayer(m_GameObj, layer);


            // Parks the model at y = -2000 until CreateModelAvatar attaches it under the host
            // widget and zeroes its local position.
            ObjPos.y = -2000f;
            m_GameObj.transform.position = ObjPos;

            mIsCloneObj = isClone;

            // The rotation at this moment becomes the one RevertDefault restores, so later drag
            // rotation can be undone.
            mDefaultQuaternion = m_GameObj.transform.rotation;

            InitCamera(layer);

            return true;
        }

        /// <summary>
        /// 初始化摄像机
        /// </summary>
        /// <param name="layer">层</param>
        /// <returns></returns>
        public bool InitCamera(int layer)
        {
            // The UI camera path needs no model camera; CreateModelAvatar later adds the "User"
            // layer to the UI camera instead.
            if (ECameraType.eDT_UICamera == m_CurCameraType)
            {
                return true;
            }

            if (null == m_AvatarCam)
            {
                GameObject obj = new GameObject("ModelAvatarCam");
                obj.AddComponent(typeof(Camera));
                MonoBehaviour.DontDestroyOnLoad(obj);
                m_AvatarCam = obj.camera;
                obj.transform.localPosition = new UnityEngine.Vector3(0f, -999.4f, -4f);
                obj.transform.localEulerAngles = new UnityEngine.Vector3(10f, 0f, 0f);
                // The mask shows only the model's layer and the "UI_Shadow" layer. With, say,
                // layer 8 and UI_Shadow as layer 9 this is 256 + 512 = 768; adding works like OR
                // here because the two bits differ.
                m_AvatarCam.cullingMask = (1 << layer) + (1 << LayerMask.NameToLayer("UI_Shadow"));
                m_AvatarCam.depth = 1 + 2;
                // Depth 3 with only a depth clear draws the model over cameras of lower depth
                // without erasing what they drew.
                m_AvatarCam.clearFlags = CameraClearFlags.Depth;
                m_AvatarCam.orthographic = false;
                m_AvatarCam.fieldOfView = 30;
            }
            else
            {
                m_AvatarCam.gameObject.SetActive(true);
                // A reused camera is re-enabled and its mask rebuilt, because the layer may differ
                // from the one used when it was created.
                m_AvatarCam.cullingMask = (1 << layer) + (1 << LayerMask.NameToLayer("UI_Shadow"));
            }
            return true;
        }

        private void SetModelCameraActive(bool active)
        {
            if (null != m_AvatarCam)
            {
                m_AvatarCam.gameObject.SetActive(active);
            }
        }

        /// <summary>
        /// 创建角色对象
        /// </summary>
        public void CreateModelAvatar(CharacterLight.CharacterType characterType = CharacterLight.CharacterType.Player)
        {
            // Needs both a host widget and a model; the host must contain a "model" child or
            // nothing is attached.
            if (null == m_AvatarObj
                || null == m_GameObj)
            {
                return;
            }

            GameObject root = ObjectCommon.GetChild(m_AvatarObj, "model", false);
            if (null == root)
            {
                return;
            }
            //获取剧中的Renderer
            Renderer renderObj = m_AvatarObj.GetComponentInChildren<Renderer>();
            if (null != renderObj && null != renderObj.material)
            {
                // Puts the host's first renderer one step past the configured start; e.g.
                // SetRenderQue(3000) gives 3001.
                renderObj.material.renderQueue = startingRenderQueue + 1;
            }

            // The light component is added once with fixed colours and directions; later calls
            // only change ShowType, so those defaults are not reset on a reused model.
            CharacterLight cLight = m_GameObj.GetComponent<CharacterLight>();
            if (null == cLight)
            {
                cLight = m_GameObj.AddComponent<CharacterLight>();
                if (null == cLight)
                    return;
                cLight.lightColor0 = new Color(214.0f / 255.0f, 226.0f / 255.0f, 255.0f / 255.0f, 0.0f);
                cLight.lightColor1 = new Color(255.0f / 255.0f, 201.0f / 255.0f, 159.0f / 255.0f, 0.0f);
                cLight.lightDir0 = new Vector4(1.25f, 1.36f, -3.00f, 0.0f);
                cLight.lightDir1 = new Vector4(-6.71f, -4.79f, 0.81f, 0.0f);
                cLight.SelfIllum = 0.1f;
            }

            cLight.ShowType = characterType;
            // Parenting under "model" and resetting local position, rotation and scale moves the
            // model from its parking spot to the widget, at the child's origin.
            m_GameObj.transform.parent = root.transform;
            m_GameObj.transform.localPosition = Vector3.zero;
            m_GameObj.transform.localEulerAngles = Vector3.zero;
            m_GameObj.transform.localScale = Vector3.one;

            switch (m_CurCameraType)
            {
                case ECameraType.eCT_ModelCamera:
                    {
                        SetModelCameraActive(true);
                        if (null != shadowRender)
                        {
                            shadowRender.OpenShadow(m_GameObj.transform, null);
                        }
                    }
                    break;
                case ECameraType.eDT_UICamera:
                    {
                        if (null !=  UICamera.currentCamera)
                        {
                            // Replaces the whole UI camera mask with the "UI" and "User" layers;
                            // RemoveModelAvatar sets it back to "UI" alone.
                            UICamera.currentCamera.cullingMask = (1 << LayerMask.NameToLayer("UI")) + (1 << LayerMask.NameToLayer("User"));
                        }
                        SetModelCameraActive(false);
                    }
                    break;
            }

            m_GameObj.SetActive(true);
        }

        /// <summary>
        /// 移除展示的角色对象
        /// </summary>
        public void RemoveModelAvatar()
        {
            if (null == m_GameObj)
            {
                return;
            }

            // Undoes CreateModelAvatar: detaches the model and resets its transform, so it sits at
            // the world origin until parked or attached again.
            m_GameObj.transform.parent = null;
            m_GameObj.transform.localPosition = Vector3.zero;
            m_GameObj.transform.localEulerAngles = Vector3.zero;
            m_GameObj.transform.localScale = Vector3.one;

            switch (m_CurCameraType)
            {
                case ECameraType.eCT_ModelCamera:
                    {
                        if (null != shadowRender)
                        {
                            shadowRender.CloseShadow(false, false);
                        }
                        SetModelCameraActive(false);
                    }
                    break;
                case ECameraType.eDT_UICamera:
                    {
                        if (null != UICamera.currentCamera)
                        {
                            UICamera.currentCamera.cullingMask = (1 << LayerMask.NameToLayer("UI"));
                        }
                    }
                    break;
            }

            // Returns to the default camera type so a later host that does not set a type gets the
            // model camera.
            m_CurCameraType = ECameraType.eCT_ModelCamera;
            //此处不销毁obj,而让avatarStoreItem去销毁
        }

        /// <summary>
        /// 设置动画
        /// </summary>
        private bool SetObjectAnimation(CharacterEntity entity)
        {
            // Returns false without a model or an Animation component, and when the entity has no
            // NORMAL-mode standing clip or the model lacks that clip.
            if (null == m_GameObj
                        || null == m_GameObj.animation)
            {
                return false;
            }

            CharacterEntity character = entity as CharacterEntity;
            if (null == character)
                return false;

            CAnimationNameSheet ceClip = character.GetAnimationNameSheet(MBEHAV.EMode.NORMAL, TAnimStateStateId.Stand);
            if (null == ceClip)
                return false;
            AnimationState aState = m_GameObj.animation[ceClip.AnimaitonName];

            // The cast to TrackedReference makes the check use Unity's tracked-reference equality,
            // which also treats a state without a native object as null.
            if (null == (TrackedReference)aState)
                return false;
            aState.speed = ceClip.AnimationSpeed;
            aState.wrapMode = WrapMode.Loop;
            m_GameObj.animation.Play(ceClip.AnimaitonName);
            // Stored so InitUserAvatar can replay the clip when the model is shown again without
            // being rebuilt.
            mCurPlayAnimName = ceClip.AnimaitonName;
            return true;
        }

        /// <summary>
        /// 设置刷新对象
        /// </summary>
        public void SetRefresh()
        {
            // Makes the next InitUserAvatar rebuild the user's model instead of re-showing
            // whatever is in m_GameObj.
            mIsRefresh = true;
        }

        /// <summary>
        /// 回复默认角度
        /// </summary>
        public void RevertDefault()
        {
            if (null != m_GameObj)
            {
                // Undoes drag rotation by restoring the rotation InitAvatar recorded.
                m_GameObj.transform.rotation = mDefaultQuaternion;
            }
        }

        /// <summary>
        /// 清除标志
        /// </summary>
        public void ClearFlag()
        {
            mCreateAvatar = false;
        }

        /// <summary>
        /// 清除克隆角色对象
        /// </summary>
        public void Reset()
        {
            // Destroys the model whether or not it is a clone, so an entity's own instance is
            // destroyed here as well.
            UnityEngine.Object.Destroy(m_GameObj);
            m_GameObj = null;
        }

        /// <summary>
        /// 按下模型对象
        /// </summary>
        /// <param name="go"></param>
        /// <param name="pressed"></param>
        public void OnPress(GameObject go, bool pressed)
        {
            // Rotation is allowed only while the host is pressed; release stops OnDrag from
            // turning the model.
            mCanRotate = pressed;
        }

        /// <summary>
        /// 拖动模型对象
        /// </summary>
        /// <param name="go"></param>
        /// <param name="delta"></param>
        public void OnDrag(GameObject go, Vector2 delta)
        {
            if (mCanRotate && null != m_GameObj)
            {
                // Turns the model about its up axis by the negative of the horizontal drag; e.g. a
                // drag of 15 to the right turns it by -15 degrees.
                m_GameObj.transform.Rotate(UnityEngine.Vector3.up, -delta.x);
            }
        }

        /// <summary>
        /// 注册Ui 
        /// </summary>
        /// <param name="uiName"></param>
        public void RegisterWindows(string uiName)
        {
            // pos keeps the index of the first empty slot while the loop scans all slots for the
            // same name. With ["a", null, null] and "b", pos becomes 1 and mUIName[1] = "b"; with
            // [null, "b"] and "b", the loop returns at index 1 before storing.
            int pos = -1;
            for (int i = 0; i < mUIName.Length; i++)
            {

                if (string.IsNullOrEmpty(mUIName[i]))
                {
                    if (pos == -1)
                    {
                        pos = i;
                    }
                    else
                    {
                        Mathf.Min(pos, i);
                    }
                }
                else
                {
                    if (mUIName[i] == uiName)
                    {
                        return;
                    }
                }
            }

            // With all three slots taken by other names, the new name is not stored.
            if (pos == -1)
                return;
            mUIName[pos] = uiName;
        }

        /// <summary>
        /// 删除主角克隆对象
        /// </summary>
        public void RemoveUserGameObject()
        {
            // Hides the model and restores its rotation now, then after 60 seconds OnTimeUp drops
            // it if it is still hidden. If InitUserAvatar shows it again in between, it is kept
            // and only re-shown.
            Singleton<CountDownManager>.GetInstance().RegisterCountDown(60, OnTimeRemainingChanged, OnTimeUp, CountDownManager.TimeChangeType.Second, 0.0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
            ObjectCommon.SetObjActive(m_GameObj, false);
            RevertDefault();
        }

        /// <summary>
        /// 删除克隆对象
        /// </summary>
        public void RemoveGameObject()
        {
            // Same as RemoveUserGameObject with a countdown of 0, so OnTimeUp runs when the
            // CountDownManager next processes it.
            Singleton<CountDownManager>.GetInstance().RegisterCountDown(0, OnTimeRemainingChanged, OnTimeUp, CountDownManager.TimeChangeType.Second, 0.0f, CountDownManager.TimeType.UnityEngineTime, CountDownManager.TimeTrendType.Down);
            ObjectCommon.SetObjActive(m_GameObj, false);
            RevertDefault();
        }

        /// <summary>
        /// 计时器
        /// </summary>
        /// <param name="remainTime"></param>
        private void OnTimeRemainingChanged(float remainTime)
        {

        }

        /// <summary>
        /// 计时结束
        /// </summary>
        private void OnTimeUp()
        {
            // Runs only while the model is inactive in the hierarchy; a model shown again before
            // the countdown ends is left alone. An inactive clone is destroyed, and in both cases
            // the reference is cleared so the next InitUserAvatar rebuilds.
            if (null != m_GameObj
                && true == m_GameObj.activeInHierarchy == false)
            {
                if (true == mIsCloneObj)
                {
                    NGUITools.DestroyImmediate(m_GameObj);
                }
                m_GameObj = null;
            }
        }

        /// <summary>
        /// 设置物体角度偏移
        /// </summary>
        /// <param name="characterObj"></param>
        /// <param name="offAngle"></param>
        public void RefreshObjRotate(GameObject characterObj, float offAngle)
        {
            if (null == characterObj)
            {
                return;
            }
            // Angles are set in the object's local space: RightTop adds 45 degrees and LeftTop
            // subtracts 45, so with offAngle 10 the y angle is 55, -35 or 10.
            SmoothCameraAdvanced.CameraSight cType = SmoothCameraAdvanced.Instance.SightType;
            if (cType == SmoothCameraAdvanced.CameraSight.RightTop)
            {
                characterObj.transform.localEulerAngles = new Vector3(0, 45.0f + offAngle, 0);
            }
            else if (cType == SmoothCameraAdvanced.CameraSight.LeftTop)
            {
                characterObj.transform.localEulerAngles = new Vector3(0, -45.0f + offAngle, 0);
            }
            else
            {
                characterObj.transform.localEulerAngles = new Vector3(0, offAngle, 0);
            }
        }

        #endregion

        #region ClearPlayer

        /// <summary>
        /// 清除角色
        /// </summary>
        public void ClearCharacter()
        {
            if (null != mPlayerEntity)
            {
                // Tears down the player entity and clears mCreateAvatar so RefreshAvatar works
                // again.
                mPlayerEntity.OnRemoveOldEntity();
                mPlayerEntity = null;
            }
			
			ClearFlag();
        }

        /// <summary>
        /// 创建角色完成回调
        /// </summary>
        /// <param name="result"></param>
        private void OnPlayerSpawnComplete(int result)
        {
            // UpdateUserStatus may unregister this method from the spawn event before the model is
            // set up.
            UpdateUserStatus();
            if (null == mPlayerEntity)
                return;
            PlayerEntity playerEntity = mPlayerEntity;
            if (null == playerEntity || playerEntity.GetInstance() == null || playerEntity.GetInstance().InstanceObject == null)
                return;
            playerEntity.GetInstance().InstanceObject.layer = LayerMask.NameToLayer("User");
            // The loaded instance is shown directly, not cloned, so a later InitAvatar will not
            // destroy it; afterwards the hair, body and wing information in SuperTradeManager is
            // refreshed.
            InitAvatar(playerEntity.GetInstance().InstanceObject, LayerMask.NameToLayer("User"), false);
            Singleton<SuperTradeManager>.GetInstance().RefreshHairInfo();
            Singleton<SuperTradeManager>.GetInstance().RefreshBodyInfo();
            Singleton<SuperTradeManager>.GetInstance().RefreshWingInfo();
            
        }
        /// <summary>
        /// 更新状态
        /// </summary>
        private void UpdateUserStatus()
        {
            if (null == mPlayerEntity)
                return;
            if (null != mPlayerEntity)
            {
                // The load-complete handler is removed only when the player has no instance object
                // yet and its spawn status is READY.
                if (mPlayerEntity.GetInstance() == null || mPlayerEntity.GetInstance().InstanceObject == null)
                {
                    if (mPlayerEntity.EntitySpawn.Status == SpawnData.SpawnStatus.READY)
                    {
                        mPlayerEntity.EntitySpawn.UnRegisterLoadCompleteEvent(OnPlayerSpawnComplete);
                    }
                }
            }
        }
        #endregion

        #region ClearPet

        /// <summary>
        /// 创建宠物Avatar
        /// </summary>
        /// <param name="sheetId"></param>
        public void CreatePetAvatar(uint sheetId)
        {
            // Same as the NPC path: the flag blocks RefreshAvatar, and the model appears only
            // after OnPetSpawnComplete.
            mCreateAvatar = true;
            CreateNewPetEntity(sheetId);
        }

        private void CreateNewPetEntity(uint sheetId)
        {
            PetSheet entitySheet = Singleton<SheetManager>.GetInstance().GetSheetByID(sheetId) as PetSheet;
            if (entitySheet == null)
            {
                return;
            }
            if (null == mPetEntity)
            {
                mPetEntity = new PetEntity();
            }
            else
            {
                // Requesting the pet already built does nothing; any other id removes the old
                // entity and rebuilds on the same PetEntity object.
                if (mPetEntity.getSheetID().ID == sheetId)
                    return;
                mPetEntity.OnRemoveOldEntity();
            }
            mPetEntity.SetSlotType(ESlotType.PetAvatar);
            mPetEntity.BuildEntity(byte.MaxValue, entitySheet);
            mPetEntity.SetMode(MBEHAV.EMode.NORMAL);
        }

        /// <summary>
        /// Pet 加载成功
        /// </summary>
        public void OnPetSpawnComplete()
        {
            // Shows the loaded pet instance without cloning and attaches it using the NPC light
            // setup.
            if (null == mPetEntity)
                return;
            mPetEntity.OnCharacterCreated();
            if (mPetEntity.GetInstance() == null || mPetEntity.GetInstance().InstanceObject == null)
                return;
            mPetEntity.GetInstance().InstanceObject.layer = LayerMask.NameToLayer("User");
            InitAvatar(mPetEntity, LayerMask.NameToLayer("User"), false);
            m_CurEntityType = EntityType.Pet;
            CreateModelAvatar(CharacterLight.CharacterType.NPC);
        }

        /// <summary>
        /// 清除Pet
        /// </summary>
        public void ClearPet()
        {
            if (null != mPetEntity)
            {
                mPetEntity.OnRemoveOldEntity();
                mPetEntity = null;
            }
            ClearFlag();
        }
        #endregion

        #region ClearMount

        public void CreateMountAvatar(EntitySheet  entitySheet, int fashionSlotId)
        {
            // A mount model is built only while "mount_panel" is visible; otherwise neither the
            // flag nor the entity changes.
            if (!GameUIManager.instance.IsPanelVisible("mount_panel"))
            {
                return;
            }
            mCreateAvatar = true;
            CreateNewMountEntity(entitySheet, fashionSlotId);
        }

        private void CreateNewMountEntity(EntitySheet entitySheet, int fashionSlotId)
        {
            if (entitySheet == null)
            {
                return;
            }
            // Unlike the NPC and pet paths, there is no same-sheet check and the old entity is not
            // removed first: every call rebuilds with the given sheet and fashion slot.
            if (null == m_MountEntity)
            {
                m_MountEntity = new MountEntity();
            }
            m_MountEntity.SetShowType((uint)(fashionSlotId));
            m_MountEntity.m_EntityType = ESlotType.MountAvatar;
            m_MountEntity.BuildEntity(254, entitySheet);
            m_MountEntity.SetMode(MBEHAV.EMode.NORMAL);
        }

        /// <summary>
        /// Mount 加载成功
        /// </summary>
        public void OnMountSpawnComplete()
        {
            if (null == m_MountEntity)
                return;
            m_MountEntity.OnCharacterCreated();
            if (m_MountEntity.GetInstance() == null || m_MountEntity.GetInstance().InstanceObject == null)
                return;
                // Prepares the loaded mount instance: "User" layer, scale 1, and a
                // CameraRenderProperty given a camera position of (0, 5, 0), rotation (90, 90, 0)
                // and orthographic size 2.
                GameObject playerEntity = m_MountEntity.GetInstance().InstanceObject;
                playerEntity.layer = LayerMask.NameToLayer("User");

                m_MountEntity.GetInstance().scale = 1f;
                CameraRenderProperty mRenderProperty = playerEntity.GetComponent<CameraRenderProperty>();
                if (mRenderProperty == null)
                {
                    mRenderProperty = playerEntity.AddComponent<CameraRenderProperty>();
                }
                mRenderProperty.FullCameraPos = new Vector3(0, 5f, 0);
                mRenderProperty.FullCameraRot = Quaternion.Euler(new Vector3(90, 90, 0));
                mRenderProperty.FullCameraOrthoGraphicSize = 2;

                // Shown directly rather than cloned, and not attached here: nothing in this method
                // calls CreateModelAvatar.
                InitAvatar(playerEntity, LayerMask.NameToLayer("User"), false);
            // Makes the next InitUserAvatar rebuild the user model instead of re-showing the mount
            // left in m_GameObj.
            SetRefresh();
            // Set after InitAvatar recorded the default rotation, so RevertDefault returns the
            // mount to the rotation it had before this 270-degree turn.
            playerEntity.transform.localEulerAngles = new Vector3(0.0f, 270f, 0.0f);
        }

        /// <summary>
        /// 清除Mount
        /// </summary>
        public void ClearMount()
        {
            if (null != m_MountEntity)
            {
                // Removes the mount entity and clears mCreateAvatar; the next CreateMountAvatar
                // starts from a new MountEntity.
                m_MountEntity.OnRemoveOldEntity();
                m_MountEntity = null;
            }
            ClearFlag();
        }
        #endregion

        #region 多个模型
        /// <summary>
        /// 多个模型展示接口调用
        /// </summary>
        public bool CreateMultiModelAvatar(GameObject avatarObj, GameObject obj, int layer)
        {
            // Works only while "team_panel" is visible and the object carries a
            // CameraRenderProperty, whose model position, rotation and size are applied to the
            // host's "model" child.
            if(false == GameUIManager.instance.IsPanelVisible("team_panel"))
            {
                return false;
            }
            if (null == avatarObj || null == obj)
            {
                return false;
            }
            CameraRenderProperty propertyObj = obj.GetComponent<CameraRenderProperty>();
            if (null == propertyObj)
            {
                return false;
            }
            GameObject root = ObjectCommon.GetChild(avatarObj, "model", false);
            if (null == root)
            {
                return false;
            }
            ObjectCommon.SetObjAllChildLayer(obj, layer);
            if (null == m_MultiObj)
            {
                m_MultiObj = new List<GameObject>();
            }

            root.transform.localPosition = propertyObj.ModelPos;
            root.transform.localRotation = Quaternion.Euler(propertyObj.ModelRot);
            // ModelSize is used as a uniform scale; e.g. 1.5 gives (1.5, 1.5, 1.5), while the
            // object itself keeps local scale 1.
            root.transform.localScale = new Vector3(propertyObj.ModelSize, propertyObj.ModelSize, propertyObj.ModelSize);
            obj.transform.parent = root.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localEulerAngles = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            // Objects are added on every successful call, so the same object can appear in the
            // list more than once.
            m_MultiObj.Add(obj);
            if (null != UICamera.currentCamera)
            {
                // Adds the "User" layer to the UI camera mask so objects on that layer show in the
                // team view.
                UICamera.currentCamera.cullingMask = (1 << LayerMask.NameToLayer("UI")) + (1 << LayerMask.NameToLayer("User"));
            }
            return true;
        }
        #endregion

        #region ModelControl
        /// <summary>
        /// 移除所有的克隆对象
        /// </summary>
        public void RemoveAllMultiGameObject()
        {
            if (null != UICamera.currentCamera)
            {
                // Sets the UI camera back to the "UI" layer alone, hiding anything on "User"
                // there, including a model shown by CreateModelAvatar.
                UICamera.currentCamera.cullingMask = (1 << LayerMask.NameToLayer("UI"));
            }
            if (null != m_MultiObj)
            {
                for (int i = 0; i < m_MultiObj.Count; i++)
                {
                    // Entries whose objects have been destroyed compare equal to null through
                    // Unity's equality and are skipped.
                    if (null == m_MultiObj[i])
                    {
                        continue;
                    }
                    // Each object is only detached and its transform reset; none is destroyed
                    // here.
                    m_MultiObj[i].transform.parent = null;
                    m_MultiObj[i].transform.localPosition = Vector3.zero;
                    m_MultiObj[i].transform.localEulerAngles = Vector3.zero;
                    m_MultiObj[i].transform.localScale = Vector3.one;
                }
            }

        }
        #endregion

    }
}
