/*
 * Runs the in-game scene frame by frame: a singleton whose OnInit sets up the camera and attaches
 * it to the local user entity, whose OnUpdate and OnLateUpdate tick many managers and spread the
 * lighter ones over even, odd and every thirtieth frame, and which sends the user's and pet's
 * positions to the server. SetUser and SetPetUser hook the animation-change callbacks, which send
 * a new position or a stop when an entity starts or stops moving. CurTick, read from the
 * server-synced clock each update, and OldTick are shared by those callbacks and the periodic send
 * in SynchronizePosition. ReturnLogin clears both ticks and detaches the entities. MainPhysics
 * separately turns off collisions between three layer pairs at start.
 */
using UnityEngine;
using System;
using Common;
using T3GameClient;
using BattleModule;

public class MainGame : Singleton<MainGame>
{
    /// <summary>
    /// Local player entity; only changed through SetUser so that its animation callback stays
    /// subscribed to the entity held here.
    /// </summary>
    private UserEntity mUser = null;
    private uint CurTick = 0;       //当前Tick, 用来判断发送角色位置
    private uint OldTick = 0;       //上一次发送的Tick
    /// <summary>
    /// Pet or mount of the player, changed only through SetPetUser; may be null, and every use
    /// checks for that.
    /// </summary>
    private PetEntity mUserPet = null;

    //时间切割
    float mDoubleDelta = 0f;
    /// <summary>
    /// Time summed since the last frame whose number divides by 30, handed to the slow subsystems
    /// in OnUpdate.
    /// </summary>
    float mThirtyDelta = 0f;
    /// <summary>
    /// Time summed for OnLateUpdate's even-frame work, reset only on even frames.
    /// </summary>
    float mDoubleDelta2 = 0f;

    /// <summary>
    /// Static, so it is shared by all users of MainGame; when Camera.main is null OnCameraInit
    /// leaves it holding its earlier value.
    /// </summary>
    public static CameraState mCameraState = null;

    //------------------------------------------------------------------------
    public void OnInit(bool isFirstEnter)
    {
        // Any exception is only logged, so a failure partway through leaves the rest of the scene
        // setup undone for this entry.
        try
        {
            if (isFirstEnter)
            {
                // The enter-scene tracking event is sent only on the first entry, not on later
                // scene changes.
                PlatformManger.instance.EventNodeCollectionFunc((int)CrSDKBuriedPointType.TGA, 
                    (int)CrSDKBuriedPointType.TGA_DVT_ENTERGAMESCENE, "EnterGameScene");
            }
            OnCameraInit();
            ScriptsLoader.Clear();
            HardWareQuality.SetQualityAll();

            // Entity id 0 is read as the local user; the as-cast gives null for any other entity
            // type, and then the camera is not attached and the loading UI stays open.
            UserEntity user = EntityManager.GetInstance().GetEntity(0) as UserEntity;
            if (user != null && user.GetPosInstance().GetTransform() != null)
            {
                // Both branches attach the camera and call ChangedScence; the spanning branch also
                // clears the flag, so it affects one init only.
                if (GameStateManager.mSpanning)
                {
                    SmoothCameraAdvanced.Instance.SetCameraTransfom(user.GetPosInstance().GetTransform());
                    user.ChangedScence();
                    GameStateManager.mSpanning = false;
                }
                else
                {
                    SmoothCameraAdvanced.Instance.SetCameraTransfom(user.GetPosInstance().GetTransform());
                    user.ChangedScence();
                }
                user.ChangeUserLight();
                SceneManager.GetInstance().ClossLoadSceneUI();
            }
        }
        catch (System.NullReferenceException except)
        {
            Debug.LogError("MainGame Init NullReferenceException:" + except);
        }
        catch (System.ArgumentOutOfRangeException except)
        {
            Debug.LogError("MainGame Init ArgumentOutOfRangeException:" + except);
        }
        catch (System.Exception except)
        {
            Debug.LogError("MainGame Init OtherException:" + except);
        }
        
    }
    //------------------------------------------------------------------------
    public void ReturnLogin()
    {
        // Zeroing both ticks lets the first periodic send after the next login follow the plain
        // CurTick >= OldTick + interval test.
        CurTick = 0;
        OldTick = 0;

        // Going through the setters removes the animation callbacks from the old entities, so they
        // stop calling back into MainGame.
        SetUser(null);
        SetPetUser(null);
    }
    //------------------------------------------------------------------------
    public void OnCameraInit()
    {       
        // Camera parameters are loaded before the sight type and far clip are set below, which
        // rely on that setup.
        SmoothCameraAdvanced.Instance.OnInit(xyjClient.Setting.CameraPramList);

        if (Camera.main != null)
        {
            mCameraState = Camera.main.gameObject.GetComponent<CameraState>();
            if (mCameraState != null)
            {
                SmoothCameraAdvanced.Instance.SightType = (SmoothCameraAdvanced.CameraSight)mCameraState.SightType;

                int quality = HardWareQuality.CurQualityLevel;
                // Quality level maps to far clip: 0 uses ClipFarHeight, 1 and any unlisted value
                // use ClipFarMedium, 2 and 3 use ClipFarLow.
                switch (quality)
                {
                    case 3:
                    case 2:
                        SmoothCameraAdvanced.Instance.FarClipPlane = mCameraState.ClipFarLow;
                        break;
                    case 1:
                        SmoothCameraAdvanced.Instance.FarClipPlane = mCameraState.ClipFarMedium;
                        break;
                    case 0:
                        SmoothCameraAdvanced.Instance.FarClipPlane = mCameraState.ClipFarHeight;
                        break;
                    default:
                        SmoothCameraAdvanced.Instance.FarClipPlane = mCameraState.ClipFarMedium;
                        break;
                }
            }
            else
            {
                // With no CameraState on the main camera, the default sight and a far clip of 60
                // are used.
                SmoothCameraAdvanced.Instance.SightType = SmoothCameraAdvanced.CameraSight.Default;
                SmoothCameraAdvanced.Instance.FarClipPlane = 60f;
            }
            BloomAndLensFlares cBloom = Camera.main.gameObject.GetComponent<BloomAndLensFlares>();
            if (cBloom != null)
            {
                // Bloom is disabled only when the stored string equals true.ToString(), which is
                // "True". A missing key gives an empty string, so bloom stays as the floodlight
                // setting left it.
                cBloom.enabled &= (UnityEngine.PlayerPrefs.GetString("SS.HIDEBLOOMANDLENSFLARES") != true.ToString());
            }
        }
    }
    //------------------------------------------------------------------------
    public void AnimitionChanged(TAnimStateStateId stateFrom, TAnimStateStateId stateTo)
    {
        // A transition to the same state is ignored, so no duplicate position or stop message is
        // sent.
        if (stateFrom == stateTo)
            return;

        // Leaving any of Attack1 to Attack12 or Chongfeng tells the skill manager the action has
        // ended, whatever state comes next.
        switch (stateFrom)
        {
            case TAnimStateStateId.Attack1:
            case TAnimStateStateId.Attack2:
            case TAnimStateStateId.Attack3:
            case TAnimStateStateId.Attack4:
            case TAnimStateStateId.Attack5:
            case TAnimStateStateId.Attack6:
            case TAnimStateStateId.Attack7:
            case TAnimStateStateId.Attack8:
            case TAnimStateStateId.Attack9:
            case TAnimStateStateId.Attack10:
			case TAnimStateStateId.Attack11:
			case TAnimStateStateId.Attack12:
			case TAnimStateStateId.Chongfeng:
                // 告诉技能管理器技能动作结束
                SkillManager.GetInstance().OnUserActionEnd();
                break;
            default:
                break;
        }

        // Entering a move state sends the new position and entering a stand state sends a stop;
        // both set OldTick to CurTick, so the periodic send in SynchronizePosition waits a full
        // interval after them.
        switch (stateTo)
        {
            case TAnimStateStateId.Walk:
            case TAnimStateStateId.Run:
            case TAnimStateStateId.WithWeaponRun:
            case TAnimStateStateId.FlyRun:
                mUser.SendNewPos();
                OldTick = CurTick;
                break;
            case TAnimStateStateId.Stand:
            case TAnimStateStateId.Stand1:
            case TAnimStateStateId.FlyStand:
                mUser.SendMoveStop();
                OldTick = CurTick;
                break;
            default:
                break;
        }
    }

    public void ChangeGameLogic(TAnimStateStateId stateFrom, TAnimStateStateId stateTo)
    {
        // Any animation change cancels material harvesting that is in progress; the two states are
        // not looked at.
        if (BattlefieldManager.GetInstance().HarvestStatus == THarvestStatus.enHarvestingStatus)               
        {
            BattlefieldManager.GetInstance().CancelHarvestMaterial();
        }
    }

    
    public void PetAnimitionChanged(TAnimStateStateId stateFrom, TAnimStateStateId stateTo)
    {
        if (stateFrom == stateTo)
            return;

        switch (stateFrom)
        {
            case TAnimStateStateId.Attack1:
            case TAnimStateStateId.Attack2:
            case TAnimStateStateId.Attack3:
            case TAnimStateStateId.Attack4:
            case TAnimStateStateId.Attack5:
            case TAnimStateStateId.Attack6:
            case TAnimStateStateId.Attack7:
            case TAnimStateStateId.Attack8:
            case TAnimStateStateId.Attack9:
            case TAnimStateStateId.Chongfeng:
                break;
            default:
                break;
        }

        // Same move and stand groups as the user's callback, but OldTick is not touched, so pet
        // sends do not delay the periodic sync.
        switch (stateTo)
        {
            case TAnimStateStateId.Walk:
            case TAnimStateStateId.Run:
            case TAnimStateStateId.WithWeaponRun:
            case TAnimStateStateId.FlyRun:
                if(mUserPet != null)
                mUserPet.SendNewPos();
                break;
            case TAnimStateStateId.Stand:
            case TAnimStateStateId.Stand1:
            case TAnimStateStateId.FlyStand:
                if (mUserPet != null)
                    mUserPet.SendMoveStop();
                break;
            default:
                break;
        }
    }
    
    //------------------------------------------------------------------------
    public void OnUpdate(float deltaTime)
    {
        try
        {
        // Both sums grow every frame and are reset only on the frames that use them, so an
        // exception before the reset carries the time over to the next use.
        mDoubleDelta += deltaTime;
        mThirtyDelta += deltaTime;
        // Must be read before SynchronizePosition, which compares it against OldTick.
        CurTick = ClientTime.GetInstance().SynServerTick;
        ShilianRushManager.GetInstance().OnUpdate();
            TitleManager.GetInstance().OnUpdate();
        EntityManager.GetInstance().UpdateAllEntity(deltaTime);        
        AvatarManager.GetInstance().OnUpdate();
        BattlefieldManager.GetInstance().OnUpdate();
        BattleManager.GetInstance().Update();
        // The send interval comes from the dungeon manager each frame, so it can differ inside and
        // outside a dungeon.
        uint inDungen = DungeonManager.GetInstance().GetSendPosInterval();
        SynchronizePosition(inDungen);
        CustomManager.GetInstance().OnUpdate();

        if (SmoothCameraAdvanced.Instance != null)
            SmoothCameraAdvanced.Instance.OnUpdate();

        Singleton_Controller<GameSirController>.Instance.Update();

        // Every multiple of 30 is even, so nesting the 30-frame check in the even-frame branch
        // skips none of those frames; at 60 fps the inner branch runs twice a second with about
        // 0.5 s summed.
        if (Time.frameCount % 2 == 0)
        {
            GuideExManager.GetInstance().OnUpdate(mDoubleDelta);
            ShortcutManager.GetInstance().OnUpdate(mDoubleDelta);
            PetAIController.GetInstance().OnUpdate(mDoubleDelta);
            UserController.GetInstance().OnUpdate(mDoubleDelta);
            TeamAIController.GetInstance().OnUpdate(mDoubleDelta);
            mDoubleDelta = 0;

            if (Time.frameCount % 30 == 0)
            {
                PvPManager.GetInstance().OnUpdate(mThirtyDelta);
                AIController.GetInstance().MakeOverGround();
                PetHouseManager.GetInstance().OnUpdate(mThirtyDelta);
                PetHouseManager.Instance.PlayHatchFx(mThirtyDelta);
                // Reset after the two pet-house calls that take the sum; the calls below it take
                // no time argument.
                mThirtyDelta = 0;
                CBubbleSpeakManager.GetInstance().OnUpdate();
                CCinemaManager.GetInstance().OnUpdate();
                CScreenManager.GetInstance().OnUpdate();
            }
        }
        }
        catch (System.NullReferenceException except)
        {
            Debug.LogError("MainGame NullReferenceException:" + except.ToString());
        }
        catch (System.ArgumentOutOfRangeException except)
        {
            Debug.LogError("MainGame ArgumentOutOfRangeException:" + except.ToString());
        }
        catch (System.Exception except)
        {
            Debug.LogError("MainGame OtherException:" + except.ToString());
        }
    }
    //------------------------------------------------------------------------
	private void SynchronizePosition(uint inDungeon)
	{
        // With no user nothing is sent, pet included, and OldTick is left as it was.
        if (null == mUser)
        {
            return;
		}

        // Example with an interval of 5 and OldTick 100: CurTick 104 sends nothing, 105 sends and
        // sets OldTick to 105.
        if (CurTick >= (OldTick + inDungeon))
        {
            // OldTick moves on whenever the interval has passed, even if neither entity is moving
            // and nothing is sent.
            OldTick = CurTick;

            // 同步位置
            if (mUser.EntityIsMove())
			{
				mUser.SendNewPos(true);
			}
            
            if (null == mUserPet)
            {
                return;
            }

            // 坐骑
            if (mUserPet.RegisterMount)
            {                
                if (mUser.EntityIsMove())
                {
                    mUserPet.SendNewPosSameWithUser(mUser, true);
                }
            }
            // 宠物
            else
            {
                if (mUserPet.EntityIsMove())
                {
                    mUserPet.SendNewPos(true);
                }
            }
        }
	}
    //------------------------------------------------------------------------
    public void SetUser(UserEntity userEntity)
    {
        // The callback is removed from the old user before the swap; passing null only detaches,
        // and passing the same user removes then adds it again.
        if (mUser != null)
        {
            mUser.RemoveAnimitionChangedDelgate(AnimitionChanged);
        }
        mUser = userEntity;
        if (mUser != null)
        {
            mUser.AddAnimitionChangedDelgate(AnimitionChanged);
        }
    }
    //------------------------------------------------------------------------
    public void SetPetUser(PetEntity petEntity)
    {
        // Same detach-then-attach order as SetUser, for the pet callback.
        if (mUserPet != null)
        {
            mUserPet.RemoveAnimitionChangedDelgate(PetAnimitionChanged);
        }
        mUserPet = petEntity;
        if (mUserPet != null)
        {
            mUserPet.AddAnimitionChangedDelgate(PetAnimitionChanged);
        }
    }
    //------------------------------------------------------------------------
    public void OnLateUpdate(float deltaTime)
    {
        try
        {
        // Queued observer calls are flushed before the projectile and guide updates in the same
        // late update.
        ZenraLix.DBRoot.GetInstance().FlushObserversCalls();
        ProjectileManager.GetInstance().Update();
        GuideFx.GetInstance().Update();

        // Odd-frame work takes no time argument; the even frame passes the sum of its own and the
        // previous odd frame's time, e.g. two frames of 0.016 s give 0.032 s.
        mDoubleDelta2 += deltaTime;

        if (Time.frameCount % 2 != 0)
        {
            UIFrameFxManager.GetInstance().OnUpdate();
            UIParticleFxManager.GetInstance().OnUpdate();
            SceneFxManager.GetInstance().OnUpdate();
                //更新Chat的频道滚入滚出
                ChatManager.GetInstance().Update();
        }
        else
        {
                AudioManager.GetInstance().Update(mDoubleDelta2);
                FxManager.GetInstance().Update(mDoubleDelta2);
                PickManager.GetInstance().OnUpdate();
                CGuideManager.GetInstance().Update();
                CRoleStatOnGW.GetInstance().Update();

            mDoubleDelta2 = 0;
        }
        }
        catch (System.NullReferenceException except)
        {
            Debug.LogError("MainGame NullReferenceException:" + except.ToString());
        }
        catch (System.ArgumentOutOfRangeException except)
        {
            Debug.LogError("MainGame ArgumentOutOfRangeException:" + except.ToString());
        }
        catch (System.Exception except)
        {
            Debug.LogError("MainGame OtherException:" + except.ToString());
        }
    }
    public void OnExit()
    {
    }

    //------------------------------------------------------------------------
}
//------------------------------------------------------------------------
public class MainPhysics : MonoBehaviour
{

    void Start()
    {
        // These settings are global to the physics engine: user, SPC and monster layers no longer
        // collide with one another for the rest of the run.
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("User"), LayerMask.NameToLayer("SPC"), true);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("User"), LayerMask.NameToLayer("Monster"), true);
        Physics.IgnoreLayerCollision(LayerMask.NameToLayer("SPC"), LayerMask.NameToLayer("Monster"), true);
    }
}
//------------------------------------------------------------------------
