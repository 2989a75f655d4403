/*
 * Turns the local player's touch, joystick and long-press input into game actions. OnInit stores
 * the user entity, sets shader LOD and assigns this class's handlers to the joystick callbacks, so
 * that setup has to run before any input arrives. A tap casts a ray into the scene and keeps the
 * nearest hit that is not on an ignored layer. Monster, user and other-player hits go to
 * ProcessTarget, which selects the target, talks to it, opens a menu or starts harvesting. Terrain
 * hits move the user through the AI controller, throttled by a timer that OnUpdate advances. A
 * long-press drag pulls the "H_PullBone" of the collectable NPC that ProcessTarget stored, and
 * sends a collect message once it is pulled far enough.
 */
using Common;
using System;
using UnityEngine;
using BattleModule;
using static xyjClient;

namespace T3GameClient
{
    public class UserController : Singleton<UserController>
    {
        public delegate void OnTouchEvent();

        /// <summary>
        /// Static hook that PickDown calls on each pick that gets past the UI, guide and camera
        /// checks, before the raycast, so it fires even when nothing is hit.
        /// </summary>
        public static OnTouchEvent mTouchEvent;

        /// <summary>
        /// Local player entity, assigned by OnInit; most methods return early or return a neutral
        /// value while it is null.
        /// </summary>
        public UserEntity mUser;
        /// <summary>
        /// Collectable NPC chosen by ProcessTarget for the long-press drag. It is only assigned
        /// while null, so the first harvestable target wins until LongTapEnd or a finished drag
        /// clears it.
        /// </summary>
        private NPCEntity mSelectEntity;
        /// <summary>
        /// Cached transform named "H_PullBone" under mSelectEntity's instance object. LongTapMove
        /// finds it and moves it, and LongTapEnd restores it.
        /// </summary>
        private Transform mMoveBoneTran;
        /// <summary>
        /// Screen position of the bone, captured on the first drag frame. Vector3.zero means "not
        /// captured yet", so resetting it to zero re-arms the capture for the next drag.
        /// </summary>
        private Vector3 mScreenSpace = Vector3.zero;
        /// <summary>
        /// Local position of the bone before dragging; it is restored on release and after a
        /// successful collect.
        /// </summary>
        private Vector3 mSrcVector;
        private bool mIsTouchMove;
        /// <summary>
        /// Time since the last tap move, capped at TOUCH_MOVE_RATE by OnUpdate; PickDown only moves
        /// when it equals the cap exactly and then resets it to zero.
        /// </summary>
        private float mTouchMoveTime;

        /// <summary>
        /// Minimum interval, in the same units as OnUpdate's deltaTime, between two tap-to-move
        /// requests.
        /// </summary>
        private const float TOUCH_MOVE_RATE = 0.3f;
        /// <summary>
        /// Cached layer indices where -1 means "not looked up yet"; each getter below resolves its
        /// index once with LayerMask.NameToLayer. If a layer name is not defined, NameToLayer also
        /// returns -1, and the lookup then runs again on every access.
        /// </summary>
        private static int mTerrainLayer = -1;
        private static int mPointToObjectLayer = -1;
        private static int mAirWallLayer = -1;
        private static int mVegetationLayer = -1;
        private static int mObjectLayer = -1;
        private static int mWatersLayer = -1;
        private static int mMousterLayer = -1;
        private static int mUserLayer = -1;
        private static int mPlayerLayer = -1;
        private static int mOutLineLayer = -1;
        private static int mNpcLayer = -1;
        private static int mDefaultLayer = -1;

        public static bool DirKeyDown = true;
        /// <summary>
        /// While true, MoveDirectionImpl drops joystick input.
        /// </summary>
        public static bool ScenceChanging = false;

        /// <summary>
        /// Shaders are looked up by name when the class is statically initialised; Shader.Find
        /// returns null for a name it cannot find, which is why SetAllShaderLOD checks each one.
        /// </summary>
        public static Shader NpcShader = Shader.Find("Custom/Mobile/Mobile_VertexLit(NPC)");
        public static Shader CharacterShader = Shader.Find("Custom/Mobile/Mobile_VertexLit(Monster)");
        public static Shader OtherPlayerShader = Shader.Find("Custom/Mobile/Mobile_VertexLit(SPC)");
        public static Shader UserShader = Shader.Find("Custom/Mobile/Mobile_VertexLit(User)");
        public static Shader ObjectShader = Shader.Find("Custom/Mobile/Mobile_VertexLit(Object)");
        public static Shader WeaponShader = Shader.Find("Custom/Weapon/CutOut");
        public static Shader StreamEffectShader = Shader.Find("Custom/Mobile/Mobile_Stream");
        public static Shader BurningShader = Shader.Find("Hide/Dissolve_Alpha");
        public static Shader HightLightShader = Shader.Find("Hide/HightLight");

        /// <summary>
        /// Resources.Load combined with "as" leaves these null if the asset is missing or has a
        /// different type.
        /// </summary>
        public static Texture XRayTex = Resources.Load("Textures/ghostContour") as Texture;
        public static Texture LightTex = Resources.Load("Textures/toon") as Texture;

        public static Cubemap ReflectionCube = Resources.Load("Textures/ReflectionCube_01") as Cubemap;

        public static bool IsIgnoreUserFxLevel = false;

        //default
        public static int DefaultLayer
        {
            get
            {
                if (UserController.mDefaultLayer == -1)
                {
                    UserController.mDefaultLayer = LayerMask.NameToLayer("Default");
                }
                return UserController.mDefaultLayer;
            }
        }

        //npc  layer
        public static int NpcLayer
        {
            get
            {
                if (UserController.mNpcLayer == -1)
                {
                    UserController.mNpcLayer = LayerMask.NameToLayer("NPC");
                }
                return UserController.mNpcLayer;
            }
        }

        //OutLine  layer
        public static int OutLineLayer
        {
            get
            {
                if (UserController.mOutLineLayer == -1)
                {
                    UserController.mOutLineLayer = LayerMask.NameToLayer("OutLine");
                }
                return UserController.mOutLineLayer;
            }
        }

        //other players layer
        public static int PlayerLayer
        {
            get
            {
                if (UserController.mPlayerLayer == -1)
                {
                    UserController.mPlayerLayer = LayerMask.NameToLayer("SPC");
                }
                return UserController.mPlayerLayer;
            }
        }

        //user layer
        public static int UserLayer
        {
            get
            {
                if (UserController.mUserLayer == -1)
                {
                    UserController.mUserLayer = LayerMask.NameToLayer("User");
                }
                return UserController.mUserLayer;
            }
        }

        // mouster layer
        public static int MousterLayer
        {
            get
            {
                if (UserController.mMousterLayer == -1)
                {
                    UserController.mMousterLayer = LayerMask.NameToLayer("Monster");
                }
                return UserController.mMousterLayer;
            }
        }

        // the layer of waters on scene map
        public static int WatersLayer
        {
            get
            {
                if (UserController.mWatersLayer == -1)
                {
                    UserController.mWatersLayer = LayerMask.NameToLayer("Waters");
                }
                return UserController.mWatersLayer;
            }
        }

        // the object layer on map
        public static int ObjectLayer
        {
            get
            {
                if (UserController.mObjectLayer == -1)
                {
                    UserController.mObjectLayer = LayerMask.NameToLayer("Object");
                }
                return UserController.mObjectLayer;
            }
        }

        // the vegetation layer on map
        public static int VegetationLayer
        {
            get
            {
                if (UserController.mVegetationLayer == -1)
                {
                    UserController.mVegetationLayer = LayerMask.NameToLayer("Vegetation");
                }
                return UserController.mVegetationLayer;
            }
        }
        // the wall of the air
        public static int AirWallLayer
        {
            get
            {
                if (UserController.mAirWallLayer == -1)
                {
                    UserController.mAirWallLayer = LayerMask.NameToLayer("AirWall");
                }
                return UserController.mAirWallLayer;
            }
        }

        /// <summary>
        /// PickDown accepts hits on this layer, as well as on terrain, as destinations for a tap
        /// move.
        /// </summary>
        public static int PointToObjectLayer
        {
            get
            {
                if (UserController.mPointToObjectLayer == -1)
                {
                    UserController.mPointToObjectLayer = LayerMask.NameToLayer("PointToObject");
                }
                return UserController.mPointToObjectLayer;
            }
        }

        /// <summary>
        /// GetMousePosition skips terrain hits, but PickDown keeps them because they are the normal
        /// tap-move destinations.
        /// </summary>
        public static int TerrainLayer
        {
            get
            {
                if (UserController.mTerrainLayer == -1)
                {
                    UserController.mTerrainLayer = LayerMask.NameToLayer("Terrain");
                }
                return UserController.mTerrainLayer;
            }
        }

        #region 公共方法
        /// <summary>
        /// Read-only view of the collectable NPC held for the long-press drag.
        /// </summary>
        public NPCEntity SelectEntity
        {
            get
            {
                return mSelectEntity;
            }
        }
        /// <summary>
        /// Sets maximumLOD on the NPC, monster, other-player, user, object and stream shaders, so
        /// that Unity skips any SubShader whose LOD is above this value. The weapon, dissolve and
        /// highlight shaders are left unchanged.
        /// </summary>
        public void SetAllShaderLOD(int lod)
        {
            if (NpcShader != null)
            {
                NpcShader.maximumLOD = lod;
            }

            if (CharacterShader != null)
            {
                CharacterShader.maximumLOD = lod;
            }

            if (OtherPlayerShader != null)
            {
                OtherPlayerShader.maximumLOD = lod;
            }

            if (UserShader != null)
            {
                UserShader.maximumLOD = lod;
            }

            if (ObjectShader != null)
            {
                ObjectShader.maximumLOD = lod;
            }

            if (StreamEffectShader != null)
            {
                StreamEffectShader.maximumLOD = lod;
            }
        }
        /// <summary>
        /// Chooses LOD 200 when the hardware quality profile enables highlighting and 100
        /// otherwise. It then sets the global ambient colour, stores the user, reads the touch-move
        /// setting and binds the joystick callbacks.
        /// </summary>
        public void OnInit(UserEntity user)
        {
            if (global::HardWareQuality.GetCurSysQualityInfo().mPlayHeightlight)
            {
                SetAllShaderLOD(200);
            }
            else
            {
                SetAllShaderLOD(100);
            }
          
            // Global shader property, read by any material that uses _AmbientIntensity: white RGB
            // with alpha 0.
            Shader.SetGlobalColor("_AmbientIntensity", new Color(1.0f, 1.0f, 1.0f, 0.0f));

            mUser = user;

            IsTouchMove = Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool("T3SS.PLAYERTOUCHMOVE");

            // Plain assignment replaces any handler already on these joystick callbacks rather
            // than adding another one.
            Singleton<CustomManager>.GetInstance().CustomJoystickInput.OnMoveDirectionEvent = this.MoveDirectionImpl;
            Singleton<CustomManager>.GetInstance().CustomJoystickInput.OnTouchUpEvent = this.OnTouchUp;

            Singleton<CustomManager>.GetInstance().CustomJoystickInput.OnLongTapMoveEvent = this.LongTapMove;
            Singleton<CustomManager>.GetInstance().CustomJoystickInput.OnLongTapStartEvent = this.LongTapStart;
            Singleton<CustomManager>.GetInstance().CustomJoystickInput.OnLongTapEndEvent = this.LongTapEnd;
        }

        /// <summary>
        /// Turns tap-to-move on or off; the OnUpdate timer and the move branch in PickDown only act
        /// while it is true.
        /// </summary>
        public bool IsTouchMove { get { return mIsTouchMove; } set { mIsTouchMove = value; } }
        /// <summary>
        /// 更改实体速度倍数
        /// </summary>
        /// <param name="entitySpeed"></param>
        private void OnSpeedModifer(float entitySpeed)
        {
            if (mUser != null)
            {
                float speed = mUser.GetSpeedModifer() + entitySpeed;
                //速度上限
                if (speed > 1)
                {
                    mUser.SetSpeedModifer(speed);
                }
                else
                {
                    mUser.SetSpeedModifer(1.0f);
                }
            }
        }
        /// <summary>
        /// 每帧更新
        /// </summary>
        /// <param name="deltaTime">时间间隔</param>
        public void OnUpdate(float deltaTime)
        {
            if (IsTouchMove)
            {
                //玩家连续针对点击事件，防止服务器回包速度小于发送速度，引起服务器断线
                if (mTouchMoveTime < TOUCH_MOVE_RATE)
                {
                    mTouchMoveTime += deltaTime;
                }
                else
                {
                    mTouchMoveTime = TOUCH_MOVE_RATE;
                }
            }
        }

        /// <summary>
        /// Cancels the user's current path, pending move action, skill cast, map walk and automatic
        /// actions, then lets the pet house, player menu and quest collection react to the move.
        /// MoveToPosImpl calls it before it issues the new AI move.
        /// </summary>
        public void OnPlayerBeginMove()
        {
            AIController.GetInstance().RemovePath();
            AIController.GetInstance().StopMoveToDo();
            //取消释放技能的动作
            Singleton<BattleModule.SkillManager>.GetInstance().CancelUseSkill();
            AIController.GetInstance().BreakMapsWalk();
            AIController.GetInstance().StopAllAutoAction();

            Singleton<PetHouseManager>.GetInstance().OnPlayerMove();

            Singleton<PlayerMenuManager>.GetInstance().OnPlayerMove();

            Singleton<QuestMgrEx>.GetInstance().InitiativeCancelCollection();
        }
        /// <summary>
        /// 移动到目标位置
        /// </summary>
        /// <param name="pos"></param>
        private void MoveToPosImpl(Vector3 pos)
        {
            if (null == mUser)
            {
                return;
            }
            if (Singleton<SimpleWorld>.GetInstance().IsBlocked(pos))
            {
                // Direction from the user to the requested point; its squared length is passed
                // along with it to GetFinalPos.
                Vector3 dir = (pos - mUser.GetPosition());
     
                pos = Singleton<SimpleWorld>.GetInstance().GetFinalPos(mUser.GetPosition(), dir, dir.sqrMagnitude, 1f);
            }

            AIController.StopUserCurBehaviour();

            //取消其他行为 技能 移动，对话 
            this.OnPlayerBeginMove();

            Singleton<TeamAIController>.GetInstance().BreakTeamAI();

            AIController.GetInstance().MoveToPosByAI(pos);

            Singleton<UserAIManager>.GetInstance().TrigerEvent(EmUserTriggerEvent.UserMoveSelf);
        }
        /// <summary>
        /// 方向移动
        /// </summary>
        /// <param name="dir"></param>
        public void MoveDirectionImpl(Vector3 dir)
        {
            if(ScenceChanging)
            {
                return;
            }
            if (mUser == null)
            {
                return;
            }
            // A null GameUIManager.instance does not block movement; only an existing instance
            // that reports the pointer over UI does.
            if (GameUIManager.instance != null)
            {
                if (GameUIManager.instance.isOverUI)
                {
                    return;
                }
            }
            Singleton<TeamAIController>.GetInstance().BreakTeamAI();
            Singleton<UserAIManager>.GetInstance().TrigerEvent(EmUserTriggerEvent.UserMoveSelf);
            mUser.FaceToDirMove(dir);
        }

        /// <summary>
        /// Writes out the EntityManager's entity list through DumpEntitys.
        /// </summary>
        private void OnShowEnity()
        {
            Singleton<EntityManager>.GetInstance().DumpEntitys();
        }

        /// <summary>
        /// Raycasts from Input.mousePosition and returns the nearest hit that is not on the
        /// air-wall, object, vegetation or terrain layers. The ref outputs are only written when
        /// such a hit exists. With no user it returns zero; with no main camera or no usable hit it
        /// returns the user's position and leaves x, y and z unchanged.
        /// </summary>
        private Vector3 GetMousePosition(ref float x, ref float y, ref float z)
        {
            if (mUser == null)
            {
                return Vector3.zero;
            }
            if(Camera.main == null)
            {
                return mUser.GetPosition();
            }
            // 收集鼠标点中的实体
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            // RaycastAll does not return hits sorted by distance, so the loop below searches for
            // the closest one itself.
            RaycastHit[] hit = Physics.RaycastAll(ray, float.PositiveInfinity);

            // 找出点中实体中距离自己最近的一个
            int destIndex = -1;
            for (int i = 0; i < hit.Length; ++i)
            {
                int layer = hit[i].collider.gameObject.layer;

                if (layer == UserController.AirWallLayer ||
                    layer == UserController.ObjectLayer ||
                    layer == UserController.VegetationLayer ||
                    layer == UserController.TerrainLayer)
                {
                    continue;
                }

                if (destIndex < 0)
                {
                    destIndex = i;
                }
                else if (hit[destIndex].distance > hit[i].distance)
                {
                    destIndex = i;
                }
            }
            //没有击中的对象直接移动到玩家位置
            if (destIndex < 0)
            {
                return mUser.GetPosition();
            }

            //hit.point也就是第一次碰撞点坐标拿到了
            // 获取鼠标3D坐标
            x = hit[destIndex].point.x;
            y = hit[destIndex].point.y;
            z = hit[destIndex].point.z;

            return hit[destIndex].point;
        }

        /// <summary>
        /// Gives a point at exactly range units from the user, flattened to the XZ plane, toward
        /// the mouse hit. With the user at (0,0,0) and a hit at (3,5,4), the flattened offset
        /// (3,0,4) normalises to (0.6,0,0.8), and range 10 gives (6,0,8). When the hit equals the
        /// user's position, the zero vector stays zero after Normalize and the output is the user's
        /// own position.
        /// </summary>
        public void GetMouseDirPos(int range, ref float x, ref float y, ref float z)
        {
            if (mUser == null)
            {
                return;
            }
            // 获取鼠标3D坐标
            Vector3 eventPos = GetMousePosition(ref x, ref y, ref z) - mUser.GetPosition();
 
            // The height difference is dropped so that range is measured on the ground plane, and
            // the output y is always the user's y.
            eventPos.y = 0;
            eventPos.Normalize();
            eventPos = eventPos * range;

            x = mUser.GetPosition().x + eventPos.x;
            y = mUser.GetPosition().y + eventPos.y;
            z = mUser.GetPosition().z + eventPos.z;
        }

        /// <summary>
        /// Clamps the mouse point to range on the XZ plane. Inside the range, x, y and z keep the
        /// hit values that GetMousePosition wrote, including the hit height. User (0,0,0), hit
        /// (3,2,4), range 10: flat distance 5, so the output is (3,2,4). With range 2 it becomes
        /// (1.2,0,1.6).
        /// </summary>
        public void GetMousePos(int range, ref float x, ref float y, ref float z)
        {
            if (mUser == null)
            {
                return;
            }
         
            // 获取鼠标3D坐标
            Vector3 eventPos = GetMousePosition(ref x, ref y, ref z) - mUser.GetPosition();
            //测试是否需要限制距离
            eventPos.y = 0;
            if (eventPos.magnitude > range )
            {
                eventPos.Normalize();
                eventPos = eventPos * range;

                x = mUser.GetPosition().x + eventPos.x;
                y = mUser.GetPosition().y + eventPos.y;
                z = mUser.GetPosition().z + eventPos.z;
            }
        }



        /// <summary>
        /// 根据实体处理目标
        /// </summary>
        /// <param name="slotId"></param>
        /// <returns></returns>
        public bool ProcessTarget(byte slotId)
        {
            EntityCL charEnt = Singleton<EntityManager>.Instance.GetEntity(slotId) as EntityCL;

            return this.ProcessTarget(charEnt);
        }
        /// <summary>
        /// 根据gameObject找面实体
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool ProcessTarget(UnityEngine.GameObject obj)
        {
            EntityCL charEnt = Singleton<SceneObjManager>.GetInstance().GetEntityByGameObject(obj) as EntityCL;
            if (charEnt == null)
            {
                return false;
            }
            bool ret = this.ProcessTarget(charEnt);

            return ret;
          
        }

        /// <summary>
        /// Shared click and interaction logic. It returns false when the user is missing or dead,
        /// the target is null, the NPC cast fails, the NPC is dead or a harvest material was taken
        /// over by a collect attempt, and true in every other case. Character targets end by
        /// becoming mUser.Selection, a mount selects its rider, and an item starts a walk to pick
        /// it up.
        /// </summary>
        private bool ProcessTarget(EntityCL entityCl)
        {
            if (mUser == null || mUser.EntityIsDead())
            {
                return false;
            }
            if (entityCl == null)
            {
                return false;
            }
                
            if (entityCl.IsCharacter())
            {
                if (entityCl.IsNPC() || entityCl.IsMonster())
                {

                    NPCEntity npcEntity = entityCl as NPCEntity;
                    if (null == npcEntity)
                    {
                        return false;
                    }

                    //死亡NPC锁定
                    if (npcEntity.EntityIsDead())
                    {
                        return false;
                    }

                    //野外采集怪物免疫一切行为，直接采集
                    if (npcEntity.IsHarvestMaterial())
                    {
                        //普通场景
                        if (Singleton<CMapManager>.GetInstance().CurScenePlayType != ZentaRix.PBEScenePlayType.eSPT_Battlefield)
                        {
                            UserEntity u = Singleton<EntityManager>.GetInstance().GetUserEntity();
                            if (u == null)
                                return false;
                            if (Singleton<BattlefieldManager>.GetInstance().TryCollectMaterialEntity(npcEntity))
                            {
                                Singleton<UserAIManager>.GetInstance().ChangeAIType(EmUserAiType.Collection, npcEntity);
                                return false;
                            }
                        }
                        else //战场
                        {
                            if (Singleton<BattlefieldManager>.GetInstance().TryHarvestMaterial(npcEntity))
                            {
                                Singleton<BattlefieldManager>.GetInstance().MatEntity = entityCl as NPCEntity;
                                return false;
                            }
                        }

                    }

                    // Collectable NPCs return true before the selection line is reached, so the
                    // user's Selection stays unchanged. The entity is only held for the drag when
                    // it can be harvested and no other one is held.
                    if (npcEntity.IsCollection())
                    {
                        if (npcEntity.CanHarvest() && mSelectEntity == null)
                        {
                            mSelectEntity = entityCl as NPCEntity;
                        }
                        return true;
                    }
                    
                    // Selectable NPCs start a conversation and an AI walk to their position on the
                    // current map; monsters only become the selection.
                    if (npcEntity.IsNPC() && npcEntity.CanSelect())
                    {
                        npcEntity.TalkToPlayer();
                        AIController.GetInstance().MoveToTalk(Singleton<GameClient>.GetInstance().MapID, npcEntity.GetPosition(), npcEntity.GetNpcAlias(), 0u, -1);
                    }
                }
                else if (entityCl.IsPlayer())
                {
                    bool bInDungeon = Singleton<DungeonManager>.GetInstance().DungeonPlaying();
                    if (bInDungeon == false) // 副本中不允许点击玩家
                    {
                        LorvoNor.MsgFriend.ShowMenu(entityCl.GetDatasetId());
                    }
                }
                else if (entityCl.IsPet())
                {
                    PetEntity petEntity = entityCl as PetEntity;
                    if (petEntity != null)
                    {
                        // Only pets whose mPlayerSlot is 255 react. The idle animation plays,
                        // GESHOWPETMENU is raised with the pet's world position and pet-house
                        // state, and a swallow request is sent. The request is sent even when
                        // AddEvent returned null.
                        if (petEntity.mPlayerSlot == 255)
                        {
                            petEntity.PlayAnimation(TAnimStateStateId.Idle, 1f);

                            Vector3 v3 = petEntity.GetInstance().Pos;

                            ClientEvent curParam = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GESHOWPETMENU);
                            if (curParam != null)
                            {
                                Singleton<PetHouseManager>.GetInstance().PetId = petEntity.PetId;

                                curParam.SetID(GameEventID.GESHOWPETMENU);
                                curParam.AddParameter(v3);
                                curParam.AddParameter(Singleton<PetHouseManager>.GetInstance().GetStateInPetHouse());
                            }

                            //吃宠物
                            Singleton<PetHouseManager>.Instance.SendTrySwallow();
                        }
                    }
                }

                mUser.Selection = entityCl.GetSlot();
            }
            else if (entityCl.IsMount())
            {
                MountEntity mountEntity = entityCl as MountEntity;
                if (mountEntity == null)
                {
                    return false;
                }
                // The mount's mPlayerSlot points to its rider; the rider, not the mount, gets the
                // menu and becomes the selection.
                EntityCL userEntity = Singleton<EntityManager>.GetInstance().GetEntity(mountEntity.mPlayerSlot) as EntityCL;
                if (userEntity == null)
                {
                    return false;
                }
                if (userEntity.IsPlayer())
                {
                    bool bInDungeon = Singleton<DungeonManager>.GetInstance().DungeonPlaying();
                    if (bInDungeon == false) // 副本中不允许点击玩家
                    {
                        LorvoNor.MsgFriend.ShowMenu(userEntity.GetDatasetId());
                    }
                }

                mUser.Selection = userEntity.GetSlot();
            }
            else if (entityCl.IsItem())
            {
                // 移动到该位置上
                AIController.GetInstance().MoveToPickItem(entityCl.GetPosition(), entityCl.GetDatasetId());
            }

            return true;
        }
        /// <summary>
        /// 按键按下
        /// </summary>
        public void OnTouchDown(Vector3 pos)
        {
            PickDown(pos);
        }
        /// <summary>
        /// 按键松开
        /// </summary>
        public void OnTouchUp(Vector3 pos)
        {
            PickDown(pos);
        }
        /// <summary>
        /// 拾取按下
        /// </summary>
        /// <param name="pos"></param>
        private bool PickDown(Vector3 pos)
        {
            //正在显示强制引导
            if (UICameraUtil.isOverUI || Singleton<CGuideManager>.GetInstance().IsShowForceGuide())
            {
                return false;
            }

            if (Camera.main == null)
            {
                return false;
            }

            if (mTouchEvent != null)
            {
                mTouchEvent();
            }

            // 收集鼠标点中的实体
            Ray ray = Camera.main.ScreenPointToRay(pos);
            RaycastHit[] hit = Physics.RaycastAll(ray, float.PositiveInfinity);

            // 找出点中实体中距离自己最近的一个
            int destIndex = -1;
            for (int i = 0; i < hit.Length; ++i)
            {
                if(hit[i].collider == null)
                {
                    continue;
                }
                int layer = hit[i].collider.gameObject.layer;

                // Unlike GetMousePosition, this filter also skips water and outline hits but keeps
                // terrain, because terrain hits are where the user is sent to move.
                if (layer == UserController.AirWallLayer ||
                    layer == UserController.ObjectLayer ||
                    layer == UserController.WatersLayer ||
                    layer == UserController.VegetationLayer ||
                    layer == UserController.OutLineLayer   //场景中轮廓线
                    )
                {
                    continue;
                }

                if (destIndex < 0)
                {
                    destIndex = i;
                }
                else if (hit[destIndex].distance > hit[i].distance)
                {
                    destIndex = i;
                }
            }
            if (destIndex < 0)
            {
               return false;
            }

            // 处理找到的实体
            if (hit[destIndex].collider != null)
            {
                // Hits on the monster, user and other-player layers are handled as targets. While
                // the virtual joystick is being used, they fall through to the move branch
                // instead, which rejects them because they are not terrain.
                if (hit[destIndex].collider.gameObject.layer == UserController.MousterLayer ||
                    hit[destIndex].collider.gameObject.layer == UserController.UserLayer ||
                    hit[destIndex].collider.gameObject.layer == UserController.PlayerLayer)
                {
                    bool isLocing = false;

                   if (Singleton<CustomManager>.GetInstance().CustomJoystickInput != null &&
                      Singleton<CustomManager>.GetInstance().CustomJoystickInput.easyJoystick != null &&
                      Singleton<CustomManager>.GetInstance().CustomJoystickInput.easyJoystick.onVirtualJoystick())
                    {
                        isLocing = true;
                    }

                    if (isLocing == false)
                    {
                        ProcessTarget(hit[destIndex].collider.gameObject);
                        return false; //菜单显示就自动不能移动
                    }
                }
            }


            // Throttled move: it only runs when OnUpdate has capped the timer. The timer is reset
            // before the layer check, so a rejected non-ground hit still uses up the next 0.3 of
            // delta time.
            if (IsTouchMove)
            {
                if (mTouchMoveTime == TOUCH_MOVE_RATE)//防止连续被调用
                {
                    mTouchMoveTime = 0.0f;

                    if (hit[destIndex].collider != null)
                    {

                        //地表与输送带
                        if (hit[destIndex].collider.gameObject.layer != UserController.TerrainLayer
                            && hit[destIndex].collider.gameObject.layer != UserController.PointToObjectLayer)
                        {
                            return false;
                        }
                    }
                    // 获取点中的坐标
                    AIController.StopUserCurBehaviour();

                    MoveToPosImpl(hit[destIndex].point);
                }
            }
            return false;
        }
        /// <summary>
        /// 获取实体间的距离
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public float GetDistanceProx(CharacterEntity entity)
        {
            if (entity == null)
            {
                return 0.0f;
            }
            if (mUser == null)
            {
                return 0.0f;
            }
            Vector3 entityPos = entity.GetPosition();
            Vector3 pos = mUser.GetPosition();
            return System.Math.Max(System.Math.Abs(entityPos.x - pos.x), System.Math.Abs(entityPos.z - pos.z));
        }

        /// <summary>
        /// Same square XZ distance, measured from AutoBattleManager's ScopeBattlePosition instead
        /// of the user.
        /// </summary>
        public static float GetDistanceProx1(CharacterEntity entity)
        {
            if (entity == null)
            {
                return 0.0f;
            }
            Vector3 entityPos = entity.GetPosition();
            Vector3 pos = Singleton<AutoBattleManager>.GetInstance().ScopeBattlePosition;
            return System.Math.Max(System.Math.Abs(entityPos.x - pos.x), System.Math.Abs(entityPos.z - pos.z));
        }
        /// <summary>
        /// 获取最近的角色实体
        /// </summary>
        /// <returns></returns>
        public CharacterEntity GetNearFriendlyEntity()
        {
            float minDistance = Setting.DistanceForce;
            CharacterEntity outEntity = null;
            CharacterEntity chatEntity = null;
            QuickList<byte> visibleList = Singleton<EntityManager>.GetInstance().VisibleList;
            EntityCL[] entityList = Singleton<EntityManager>.GetInstance().entityList; ;
            if (visibleList == null || entityList == null)
            {
                return null;
            }

            CharacterEntity force = null;
            for (int i = 0, icnt = visibleList.size; i < icnt; ++i)
            {
                byte slotID = visibleList[i];
                // Slot ids outside the entity array are skipped rather than indexed.
                if (slotID >= entityList.Length)
                {
                    continue;
                }
                chatEntity = entityList[slotID] as CharacterEntity;
                if (chatEntity == null || chatEntity.EntityIsDead())
                {
                    continue;
                }
                if (chatEntity.IsNPC() == false && chatEntity.IsPlayer() == false)
                {
                    continue;
                }

                float dis = GetDistanceProx(chatEntity);
                if (force == null && chatEntity.IsNPC() && dis < Setting.DistanceForce)
                {
                    force = chatEntity;
                }

                if (dis < minDistance)
                {
                    if (chatEntity.IsNPC())
                    {
                        force = chatEntity;
                    }

                    minDistance = dis;
                    outEntity = chatEntity;
                }
            }

            if (force != null)
            {
                outEntity = force;
            }

            return outEntity;
        }

        /// <summary>
        /// Scans the whole entity array, not just the visible list, for entities that pass
        /// AttackModeManager's base condition and its monster check for this user. It returns the
        /// one closest by BattleAsset.GetDistance and strictly closer than minDistance, or null if
        /// there is none.
        /// </summary>
        public static CharacterEntity GetNearestAuthenticMonsterEntity(CharacterEntity userEntity, float minDistance)
        {
            if (userEntity == null)
            {
                return null;
            }
            float outDistance = minDistance;
            CharacterEntity outEntity = null;
            CharacterEntity chatEntity = null;
            EntityCL[] entityList = Singleton<EntityManager>.GetInstance().entityList;
            if (entityList == null)
            {
                return null;
            }
            for (int i = 0, icnt = entityList.Length; i < icnt; ++i)
            {
                chatEntity = entityList[i] as CharacterEntity;
                if (!AttackModeManager.CanAttackBaseCondition(chatEntity))
                {
                    continue;
                }
                if (!AttackModeManager.IsCanAttackMonster(userEntity, chatEntity))
                {
                    continue;
                }
                float distance = 0.0f;
                distance = BattleAsset.GetDistance(userEntity.GetPosition(), chatEntity.GetPosition());
                if (distance < outDistance)
                {
                    outDistance = distance;
                    outEntity = chatEntity;
                }
            }
            return outEntity;
        }

        /// <summary>
        /// 空格说话
        /// </summary>
        public void TalkToCharacterEntity()
        {
            if (mUser == null)
            {
                return;
            }
            // Reruns the interaction on the user's current Selection, so an already selected NPC
            // is talked to again.
            EntityCL charEnt = Singleton<EntityManager>.GetInstance().GetEntity(mUser.Selection) as EntityCL;
            if (charEnt == null)
            {
                return;
            }
            ProcessTarget(charEnt);
        }
        /// <summary>
        /// 菜单选择上一个
        /// </summary>
        public void TabKeyInput()
        {
        }
        public void LongTapStart(Vector3 pos)
        {
        }

        /// <summary>
        /// Puts the bone back and clears the drag state. When no bone was ever found, nothing is
        /// cleared and mSelectEntity stays held.
        /// </summary>
        public void LongTapEnd(Vector3 pos, bool IsOver)
        {
            if (mSelectEntity == null || mMoveBoneTran == null)
            {
                return;
            }
            //释放 复原
            mMoveBoneTran.localPosition = mSrcVector;
            mScreenSpace = Vector3.zero;
            mSelectEntity = null;
            mMoveBoneTran = null;
        }
        /// <summary>
        /// Drag handler for a held collectable. The bone is looked up again whenever the cached
        /// transform is gone or renamed, and the loop keeps the last child with that name. Each
        /// frame moves the bone to the pointer. Once it has moved far enough from its rest
        /// position, the pick is made final.
        /// </summary>
        public void LongTapMove(Vector3 pos, Vector3 startPos)
        {
            if (mSelectEntity == null || mSelectEntity.GetInstance().InstanceObject == null || Camera.main == null)
            {
                return;
            }
            //绑点的object销毁
            if (mMoveBoneTran == null || mMoveBoneTran.name != "H_PullBone")
            {
                Transform[] objs = mSelectEntity.GetInstance().InstanceObject.GetComponentsInChildren<Transform>();
                if (objs != null)
                {
                    foreach (Transform obj in objs)
                    {
                        if (obj.name == "H_PullBone")
                        {
                            mMoveBoneTran = obj;
                        }
                    }
                }
            }

            if (mMoveBoneTran == null)
            {
                return;
            }

            // The first frame of a drag records the rest position and the bone's screen depth;
            // later frames reuse them.
            if (mScreenSpace == Vector3.zero)
            {
                mSrcVector = mMoveBoneTran.localPosition;
                mScreenSpace = Camera.main.WorldToScreenPoint(mMoveBoneTran.position);
            }

            // Keeps the pointer's screen x and y and uses the bone's depth minus one, so the bone
            // follows the finger one unit closer to the camera.
            Vector3 screenSpace = new Vector3(pos.x, pos.y, mScreenSpace.z - 1);
            Vector3 curPosition = Camera.main.ScreenToWorldPoint(screenSpace);
            mMoveBoneTran.position = curPosition;

            // The threshold is on the squared local offset: 0.7 corresponds to about 0.84 local
            // units. Past it, the parent is moved to where the bone was dragged and the bone is
            // reset. The box collider is turned off, the collect message and a 5-second harvest
            // effect are sent, and the entity is marked as no longer collectable.
            if ((mMoveBoneTran.localPosition - mSrcVector).sqrMagnitude > 0.7f)
            {
                Vector3 temp = mMoveBoneTran.position;
                //复原
                mMoveBoneTran.localPosition = mSrcVector;
                //设置位置
                mMoveBoneTran.parent.position = temp;

                //采摘碰撞器
                mSelectEntity.GetInstance().Boxcollider.enabled = false;

                //发送采摘
                LorvoNor.MsgPhrase.SendCollect(mSelectEntity.GetDatasetId());
                mSelectEntity.PlayCharacterEventFx(TCharacterStaticFXType.Harvest, 5f);
                mSelectEntity.mCanCollection = false;

                mScreenSpace = Vector3.zero;
                mSelectEntity = null;
                mMoveBoneTran = null;
            }
        }
        /// <summary>
        /// Long-press picking that only considers the other-player layer. It takes the nearest such
        /// hit and opens the friend menu for that player's dataset id.
        /// </summary>
        public void OnLongTapStart(Vector2 pos)
        {
            if (Camera.main == null)
            {
                return;
            }

            // 收集鼠标点中的实体
            Ray ray = Camera.main.ScreenPointToRay(pos);
            RaycastHit[] hit = Physics.RaycastAll(ray, float.PositiveInfinity);

            // 找出点中实体中距离自己最近的一个
            int destIndex = -1;
            for (int i = 0; i < hit.Length; ++i)
            {
                if (hit[i].collider == null || hit[i].collider.gameObject == null)
                {
                    continue;
                }
                int layer = hit[i].collider.gameObject.layer;

                if (layer != PlayerLayer)
                {
                    continue;
                }
                if (destIndex < 0)
                {
                    destIndex = i;
                }
                else if (hit[destIndex].distance > hit[i].distance)
                {
                    destIndex = i;
                }
            }
            if (destIndex < 0 || destIndex >= hit.Length)
            {
                return;
            }

            if (hit[destIndex].collider == null || hit[destIndex].collider.gameObject == null)
            {
                return;
            }
            //处理长安点击
            CharacterEntity player = Singleton<SceneObjManager>.GetInstance().GetEntityByGameObject(hit[destIndex].collider.gameObject) as CharacterEntity;
            if (player != null)
            {
                LorvoNor.MsgFriend.ShowMenu(player.GetDatasetId());
            }
        }
        #endregion
    }
}
