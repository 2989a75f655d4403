/*
 * Drives the player character's automatic movement as a single shared controller. A caller or UI
 * event supplies a map, a position and a work type (talk, attack, teleport, pick, use item, look).
 * The controller either asks PathManager for a local path or sends the server a cross-map path
 * request. Each UpdateAI tick compares the squared horizontal distance to the target against
 * mRange and runs the arrival action once it is close enough. The mWalkBtw fields carry a
 * cross-map goal across map loads, where OnEnterNewMapEx resumes it, while a stored move intent
 * and the mount timers handle riding, flying and dismounting. OnInit must run before path
 * callbacks arrive, because it binds the user and PathManager's success and failure callbacks.
 */
using UnityEngine;
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;
using BattleModule;
using GalsaTix;
using BellaZo;

/// <summary>
/// AI的核心控制器 
/// 任务点自寻/怪物自动挑战/战场、竞技场等PVP自动挑战等核心功能
/// </summary>
public class AIController
{
    #region Variables

    /// <summary>
    /// Seconds added to Time.time by TryMountFindPath; once that deadline passes,
    /// UpdateMoveAIIntent drops the stored intent instead of replaying it.
    /// </summary>
    private const float C_UP_MOUNT_OUT_TIME = 0.3f;                         //瞬移失败尝试上升时间
    /// <summary>
    /// Created on the first GetInstance call; the private constructor registers the event handlers,
    /// so they are registered once per instance.
    /// </summary>
    private static AIController instance = null;    //单实例
    /// <summary>
    /// Deadline for replaying the stored intent. Zero means no timer is running, and
    /// UpdateMoveAIIntent then waits without replaying or expiring the intent.
    /// </summary>
    private float m_UseMountOutTime = 0f;

    //移动意图
    private class CMoveAIIntent
    {
        public Common.TMoveToWorkType m_aiType = Common.TMoveToWorkType.Undefine;
        public ushort m_MapId = 0;
        public Vector3 m_MovePos;
        public uint m_NpcID = 0;                //TalkNpc的ID
        public uint m_QuestId = 0;              //任务号
        public int m_Line = 0;                  //传送线路
        public int m_Camp = 0;                  //阵营
    }
    /// <summary>
    /// Snapshot of DoAction's arguments, kept only when IfNeedTryMountFindPath allows it.
    /// UpdateMoveAIIntent replays it through DoAIIntent once the world is in flying mode, then
    /// clears it; ClearMoveAIIntent also drops it on path success, timeout, death or idle.
    /// </summary>
    private CMoveAIIntent m_MoveAIIntent = null;

    /// <summary>
    /// AI行为的结束触发回调
    /// </summary>
    public delegate void MoveArrived();

    //自动移动的种类
    private Common.TMoveToWorkType mMoveToType = Common.TMoveToWorkType.Undefine;

    /// <summary>
    /// Undefine means no automatic move is active; UpdateAI returns immediately in that state.
    /// </summary>
    public Common.TMoveToWorkType MoveToType
    {
        get { return mMoveToType; }
    }

    /// <summary>
    /// In Attack mode UpdateAI overwrites this every tick with the selected entity's position;
    /// StopMoveToDo resets it to the origin.
    /// </summary>
    private UnityEngine.Vector3 mTargetPos;           //移动目标点
    /// <summary>
    /// Line passed to StopToTeleport when a Teleport arrival fires; only MoveToTalk assigns it, -1
    /// by default.
    /// </summary>
    private int mTargetLineId = -1;                   //目标地图分线
    /// <summary>
    /// Skill slot that StopToUseSkill fires when an Attack reaches range; MoveToAttack and
    /// DownMountMoveToAttack set it.
    /// </summary>
    private int mTempSkillSlot;                       //技能通道
    /// <summary>
    /// Compared directly with a squared XZ distance. MoveToTalk stores 2*2 = 4, so Talk fires
    /// within 2 units; MoveToPickItem stores 1.5, which fires within about 1.22 units.
    /// </summary>
    private float mRange;                             //距离
    /// <summary>
    /// NPC alias used to look up talk, look and teleport targets through GetEntityByAlias.
    /// </summary>
    private uint mTargetNpc;                          //自动NPC的描述表ID
    /// <summary>
    /// Value that a PickItem arrival sends in the pick request; MoveToPickItem stores its slot
    /// argument here.
    /// </summary>
    private uint mTargetDataSetId;                    //目标物体 dataid
    /// <summary>
    /// Preferred lookup key for the Talk target; StopMoveToDo resets it to 0, so it must be read
    /// before Stop runs.
    /// </summary>
    private uint mTargetSheetId;                      //目标物体 sheetid
    private int mTargetCamp;                          //目标阵营
    //AI计算-----
    private int mPathPosIndex;                        //路径点下标
    /// <summary>
    /// Waypoints delivered by FindPathSuccessedEx; null while a path request is pending or after
    /// RemovePath.
    /// </summary>
    private Vector3[] mPathPos;                       //路径点
    /// <summary>
    /// Set when MoveToNextPos runs past the last waypoint. In Attack and DownMountAndAttack,
    /// UpdateAI then starts a fresh path to the target.
    /// </summary>
    private bool mPathArrived;                        //是否达到
    //地图自动寻路
    private bool mWalkBetweenMapIng;                  //地图自动寻路中
    /// <summary>
    /// Work type that OnEnterNewMapEx dispatches once the current map equals mWalkBtwMapId.
    /// </summary>
    private Common.TMoveToWorkType mWalkBtwMapMoveToType = Common.TMoveToWorkType.Undefine; //跨图寻路AI
    /// <summary>
    /// Final destination on the target map, reused after each map change.
    /// </summary>
    private Vector3 mWalkBtwMapPos;                   //最终目标点
    /// <summary>
    /// Target NPC handed to the resumed move on the destination map.
    /// </summary>
    private uint mWalkBtwNpc;                         //NPC的EntitySheetID
    private uint mQuestId;                            //任务点寻路所带任务号
    /// <summary>
    /// Destination map; when it equals the current MapID, the cross-map walk is finished.
    /// </summary>
    private ushort mWalkBtwMapId;                     //最终目标地图ID
    private int mWalkBtwMapLineId = -1;               //跨图寻路目标线路ID
    /// <summary>
    /// 0 means no camp restriction; otherwise arrival on the destination map counts only if it
    /// equals mPlayerCamp, or mPlayerCamp is above 3.
    /// </summary>
    private int mWalkSSCampType = 0;                  //阵营类型  (穿越阵营地图的类型 不是玩家在的阵营类型)

    /// <summary>
    /// Only StartAutoAttack, StopAutoAttack and the AutoAttacking property touch this flag.
    /// </summary>
    private bool mAutoAttacking;                      //自动挑战中
    /// <summary>
    /// When true, AutoPickMaterial looks for a harvestable target.
    /// </summary>
    private bool mAutoPicking;                        //自动采集中
    /// <summary>
    /// Set by DoAction; CheckMountRideStatus consumes it once to choose mount height from the
    /// distance to m_CheckMountRideStatusPos.
    /// </summary>
    private bool m_bNeedCheckMountRideStatus = false; //是否需要检测上下天马
    private Vector3 m_CheckMountRideStatusPos = Vector3.zero; //待检测上下天马位置
    /// <summary>
    /// OnEnterNewMap takes its next teleport target from this.
    /// </summary>
    public KeyMapPath mKeyMapPath = new KeyMapPath();
    //------------
    public List<PBMsgPathFindNode> mPathFindNodeList;
    private NavigationAgentComponent mNaviAgent;
    private PathGridComponent mPathGridCompnent;
    /// <summary>
    /// Obstacle grid component taken from a named scene object in OnInit.
    /// </summary>
    private ObstacleGridComponent mOgc;

    /// <summary>
    /// Invoked and then cleared by StopMoveToDo, so it fires at most once per assignment.
    /// </summary>
    public MoveArrived OnMoveArrived;                 //移动结束调用回调

    /// <summary>
    /// Set from event parameter 6 in OnUIFindPath for PickMaterialTemp. MoveToAutoPick copies it
    /// into mTargetNpc, and the PickMaterialTemp arrival looks up the collection NPC by it.
    /// </summary>
    private uint mCollectTargetNpc;                   //采集目标NPC 临时存放 只在寻路使用
    private T3GameClient.UserEntity mUser;

    /// <summary>
    /// Values 1 to 3 name a camp in GetCurCampName. A value above 3 passes every camp check in the
    /// movement code, and IsInOtherCamp returns false for it.
    /// </summary>
    private int mPlayerCamp;
    #endregion

    /// <summary>
    /// Every handler registered here stays bound to the singleton for its whole lifetime.
    /// </summary>
    private AIController()
    {
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIFindPath, OnUIFindPath);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GELoadAllObjEnd, OnLoadAllObjEnd);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEENTERDUNGDON, OnEnterDungeon);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIGOTOPICKQUEST, OnGoToPickQuest);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEMissionPlaceHolder, OnMissionPlaceHolder);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUSEITEM, OnUseItem);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEHelpClanRevenge, OnHelpClanRevenge);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIQuickFindPath, OnUIQuickFindPath);
    }

    /// <summary>
    /// Written only by IgnoreUserAirWallCollision, and only when not flying.
    /// </summary>
    private static bool mIgnore = true;

    /// <summary>
    /// 返回AIController唯一的实例,没有则创建
    /// </summary>
    /// <returns></returns>
    public static AIController GetInstance()
    {
        // The first call constructs the controller, which is also when the event handlers get
        // registered.
        if (instance == null)
            instance = new AIController();
        return instance;
    }

    /// <summary>
    /// 登录场景时初始化AIController
    /// </summary>
    public void OnInit(T3GameClient.UserEntity user)
    {
        // Binds the user and routes PathManager's results into FindPathSuccessedEx and FindFailed.
        // Later path requests depend on this wiring.
        mUser = user;
        PathManager.GetInstance().OnFindWay = FindPathSuccessedEx;
        PathManager.GetInstance().OnFindFailed = FindFailed;

        // Looks the object up by its scene name to reach the obstacle grid.
        GameObject pathGridObj = GameObject.Find("PathGridWithObsAndHeight");
        mOgc = pathGridObj.GetComponent<ObstacleGridComponent>();

        // Drops any intent left from before the scene load.
        ClearMoveAIIntent();
    }


    /// <summary>
    ///  设置要驯化的阵营
    /// </summary>
    public void SetCurPlayerCamp(int camp)
    {
        // Stored camp that the movement camp checks and IsInOtherCamp compare against.
        mPlayerCamp = camp;
    }

    public int GetCurPlayrCamp()
    {
        return mPlayerCamp;
    }

    /// <summary>
    /// True only when the user's mSSCampType differs from mPlayerCamp and mPlayerCamp is 1 to 3.
    /// Example: user camp 2 with mPlayerCamp 1 gives true; with mPlayerCamp 4 it gives false.
    /// </summary>
    public bool IsInOtherCamp()
    {
        // Fetches the user lazily when OnInit has not run yet.
        if (mUser == null)
        {
            mUser = EntityManager.GetInstance().GetUserEntity();
        }
        if (mUser == null)
        {
            return false;
        }
        if (mUser.mSSCampType != mPlayerCamp)
        {
            if (mPlayerCamp <= 3)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Camps 1 to 3 map to their string keys; any other value, including 0 and 4, returns the "Non"
    /// string.
    /// </summary>
    public string GetCurCampName()
    {
        switch (mPlayerCamp)
        {
            case 1:
                return StringManagerParser.instance().GetStaticStringVal("SSCamp1");
            case 2:
                return StringManagerParser.instance().GetStaticStringVal("SSCamp2");
            case 3:
                return StringManagerParser.instance().GetStaticStringVal("SSCamp3");
            default:
                return StringManagerParser.instance().GetStaticStringVal("Non");
        }
    }


    /// <summary>
    /// 设置找到通路后的回调
    /// </summary>
    /// <param name="pathPos"></param>
    public void FindPathSuccessedEx(Vector3[] pathPos)
    {
        // PathManager success callback. The index is reset to 0 before MoveToNextPos(true), which
        // advances it to 1 first on multi-point paths, so index 0 is never sent.
        mPathPos = pathPos;
        mPathPosIndex = 0;
        SetArrived(false);
        MoveToNextPos(true);

        if (mUser != null)
        {
            mUser.mPlayBlockRun = false;
        }

        // A path was found, so the stored mount intent is no longer needed.
        ClearMoveAIIntent();
    }

    /// <summary>
    /// PathManager failure callback. It first tries the mount retry; only when no intent exists
    /// does it fall back to the per-type handling below.
    /// </summary>
    public void FindFailed()
    {
        if (TryMountFindPath())
        {
            return;
        }

        switch (mMoveToType)
        {
            case Common.TMoveToWorkType.Attack:
                {
                    //寻路失败 自动变更攻击目标 ChangeTargetUseSkill 必须放在最后 放在后面SKillManager STOP里面会把数组的目标清空
                    T3GameClient.Singleton<BattleModule.SkillManager>.GetInstance().ChangeTargetUseSkill();
                }
                break;
            default:
                break;

        }
    }

    //--------------------------------------------------------------
    //地图自动寻路
    //-------------------------------------------------------------

    /// <summary>
    /// 开始全局自动寻路
    /// </summary>
    public void StartMapsWalk()
    {
        // Starts the walk and immediately evaluates the current map, as a map load would.
        mWalkBetweenMapIng = true;
        OnEnterNewMap();
    }

    public void StartMapsWalkEX()
    {
        mWalkBetweenMapIng = true;
        OnEnterNewMapEx();
    }

    /// <summary>
    /// 到达了新地图
    /// </summary>
    public void OnEnterNewMap()
    {
        // Older cross-map step: on the destination map it talks; elsewhere it heads to the next
        // teleport from mKeyMapPath. A null TpInfo leaves the user idle.
        if (mWalkBetweenMapIng == true)
        {
            //到达目的地图
            if (mWalkBtwMapId == T3GameClient.Singleton<GameClient>.GetInstance().MapID)
            {
                MoveToTalk(mWalkBtwMapId, mWalkBtwMapPos, mWalkBtwNpc, mQuestId, mWalkBtwMapLineId, mWalkSSCampType);
            }
            else//去下一个传送点
            {

                KeyMapPath.TpInfo tpinfo = mKeyMapPath.GetTargetPos();
                if (tpinfo != null)
                {
                    MoveToTp(tpinfo.mPos, tpinfo.mNpcId, tpinfo.mMenuIndex);
                }
            }
        }

    }

    /// <summary>
    /// 到达了新地图
    /// </summary>
    public void OnEnterNewMapEx()
    {
        // Called after each map load (see OnLoadAllObjEnd). On the destination map, if the camp is
        // allowed, it re-enters the recorded work type; otherwise it walks to the nearest route
        // exit on this map.
        if (mWalkBetweenMapIng == true)
        {
            //到达目的地图
            if (mWalkBtwMapId == T3GameClient.Singleton<GameClient>.GetInstance().MapID)
            {
                // Same camp rule as MoveToTalk and the private MoveToPosByAI: no camp, a matching
                // camp, or a player camp above 3.
                if (mWalkSSCampType == 0 || mWalkSSCampType == mPlayerCamp || mPlayerCamp > 3)
                {
                    switch (mWalkBtwMapMoveToType)
                    {
                        case Common.TMoveToWorkType.Attack:
                            MoveToAutoAttack(mWalkBtwMapId, mWalkBtwMapPos, mWalkBtwNpc, mQuestId, mWalkSSCampType);
                            break;
                        case Common.TMoveToWorkType.AutoAttack:
                            MoveToAutoAttack(mWalkBtwMapId, mWalkBtwMapPos, mWalkBtwNpc, mQuestId, mWalkSSCampType);
                            break;
                        case Common.TMoveToWorkType.Talk:
                            MoveToTalk(mWalkBtwMapId, mWalkBtwMapPos, mWalkBtwNpc, mQuestId, mWalkBtwMapLineId, mWalkSSCampType);
                            break;
                        case Common.TMoveToWorkType.AutoLook:
                            MoveToLook(mWalkBtwMapId, mWalkBtwMapPos, mWalkBtwNpc);
                            break;
                        case Common.TMoveToWorkType.PickMaterial:
                            // The current mRange is passed as the range argument, and
                            // MoveToPickMaterial squares it.
                            MoveToPickMaterial(mWalkBtwMapPos, mRange);
                            break;
                        case Common.TMoveToWorkType.PickMaterialTemp:
                            MoveToAutoPick(mWalkBtwMapId, mWalkBtwMapPos, mQuestId);
                            break;
                        case Common.TMoveToWorkType.PickItem:
                            // Slot 0 becomes mTargetDataSetId for the pick request.
                            MoveToPickItem(mWalkBtwMapPos, 0);
                            break;
                        case Common.TMoveToWorkType.Teleport:
                            MoveToTeleport(mWalkBtwMapId, mWalkBtwMapPos, mWalkBtwMapLineId);
                            break;
                        case Common.TMoveToWorkType.UseItem:
                            MoveToAutoUseItem(mWalkBtwMapId, mWalkBtwMapPos, mQuestId);
                            break;
                        default:
                            break;
                    }
                    // Returning here keeps a finished dispatch from also walking to a route exit
                    // below.
                    return;
                }
            }

            // Reached on a non-destination map, or on the destination map when the camp check
            // fails.
            var pathoption = GetPathFindOption();
            if (pathoption != null)
            {
                UnityEngine.Vector3 pos = new UnityEngine.Vector3();
                // Server coordinates are integers; z is passed as 0 and the conversion fills the
                // client vector.
                T3GameClient.GameClient.ServerPosToClientPos((int)pathoption.pos_x, (int)pathoption.pos_y, 0, ref pos.x, ref pos.y, ref pos.z, T3GameClient.Singleton<GameClient>.GetInstance().MapID);
                MoveToTp(pos, (uint)pathoption.npc_id, (byte)pathoption.menu_idx);
            }
        }
    }

    /// <summary>
    /// Scans the route nodes for the first one on the current map that has at least one option, and
    /// returns its option nearest the user by full 3D distance. Example: options at distances 12
    /// and 5 return the second. It returns null with no route, no user or no match.
    /// </summary>
    public PBMsgPathFindOption GetPathFindOption()
    {
        if (mPathFindNodeList == null)
        {
            return null;
        }
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null)
        {
            return null;
        }

        ushort mynodeid = T3GameClient.Singleton<GameClient>.GetInstance().MapID;

        float tminted = float.MaxValue;
        int option_index = 0;
        Vector3 tmpos = new Vector3();
        for (int i = 0; i < mPathFindNodeList.Count; i++)
        {
            if (mPathFindNodeList[i] == null || mPathFindNodeList[i].path_options == null)
            {
                continue;
            }
            if (mPathFindNodeList[i].map_id == mynodeid)
            {
                for (int j = 0; j < mPathFindNodeList[i].path_options.Count; j++)
                {
                    T3GameClient.GameClient.ServerPosToClientPos(mPathFindNodeList[i].path_options[j].pos_x, mPathFindNodeList[i].path_options[j].pos_y, 0, ref tmpos.x, ref tmpos.y, ref tmpos.z, mynodeid);
                    float dis = (tmpos - user.GetInstance().Pos).magnitude;
                    if (dis < tminted)
                    {
                        option_index = j;
                        tminted = dis;
                    }
                }
                // A matching node with zero options leaves option_index at 0, which fails this
                // test, so the scan moves on to later nodes.
                if (option_index < mPathFindNodeList[i].path_options.Count)
                {
                    return mPathFindNodeList[i].path_options[option_index];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// 判断是否需要更新寻路
    /// </summary>
    /// <param name="range"></param>
    public void User2TargetRange(double range)
    {
        if (mPathPos == null)
        {
            return;
        }
        if (!mPathArrived)
        {
            MoveToNextPos(false);
        }
    }

    /// <summary>
    /// 更新自动寻路
    /// </summary>
    public void UpdateAI()
    {
        // Runs first, so a replayed intent can set the work type before the checks below.
        UpdateMoveAIIntent();

        if (mMoveToType == Common.TMoveToWorkType.Undefine)
            return;

        // Attack follows the live selection; losing the selected entity stops all movement.
        if (mMoveToType == Common.TMoveToWorkType.Attack)
        {
            EntityCL target = EntityManager.GetInstance().GetEntity(mUser.Selection);
            if (null == target)
            {
                Stop();
                return;
            }
            mTargetPos = target.GetPosition();
        }

        // Squared distance on X and Z only, so height is ignored. Example: user at (0,_,0), target
        // at (3,_,4) gives 25, outside the Talk range of 4.
        float distsqr = (mUser.GetInstance().Pos.x - mTargetPos.x) * (mUser.GetInstance().Pos.x - mTargetPos.x) + (mUser.GetInstance().Pos.z - mTargetPos.z) * (mUser.GetInstance().Pos.z - mTargetPos.z);

        // Mount height and dismount timing are settled before any arrival action can fire.
        CheckMountRideStatus(mMoveToType);
        UpdateMountStatusWhenAI(distsqr, mMoveToType);

        switch (mMoveToType)
        {
            // Switches to a plain Attack once the user is not riding, once RestMount succeeds, or
            // once the path has run out.
            case Common.TMoveToWorkType.DownMountAndAttack:
                {
                    if (MountManager.GetInstance().IsRealRideMount() == false)
                    {
                        MoveToAttack(mTempSkillSlot, mRange);
                        return;
                    }
                    if (MountManager.GetInstance().RestMount())
                    {
                        MoveToAttack(mTempSkillSlot, mRange);
                        return;
                    }
                    if (mPathArrived)
                    {
                        MoveToAttack(mTempSkillSlot, mRange);
                    }
                }
                break;
            case Common.TMoveToWorkType.Attack:
                {
                    // In range, it fires the skill; out of range after the path ended (the target
                    // moved), it paths again to the target's new position.
                    if (mRange >= distsqr)
                    {
                        //跳下天马的过程中不进行攻击
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        StopToUseSkill();
                    }
                    else if (mPathArrived)
                    {
                        MoveToAttack(mTempSkillSlot, mRange);
                    }
                }
                break;
            // On arrival, control passes to AutoBattleManager, and this controller goes idle
            // through Stop.
            case Common.TMoveToWorkType.AutoAttack:
                {
                    if (mRange >= distsqr)
                    {
                        // Same guard as Attack: while the dismount timer runs, the user halts and
                        // the check repeats next tick.
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        Stop();
                        AutoBattleManager.GetInstance().AutoBattleStart();
                    }
                }
                break;
            case Common.TMoveToWorkType.Talk:
                {
                    // The work type stays Talk while the NPC is absent, so the talk fires on a
                    // later tick once the NPC exists.
                    if (mRange >= distsqr)
                    {
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        NPCEntity targetNpc = EntityManager.GetInstance().GetEntityBySheetID(mTargetSheetId) as NPCEntity;
                        if (targetNpc == null)
                            targetNpc = EntityManager.GetInstance().GetEntityByAlias(mTargetNpc) as NPCEntity;
                        if (targetNpc == null)
                            return;

                        StopToTalk();
                    }
                }
                break;
            case Common.TMoveToWorkType.AutoLook:
                {
                    if (mRange >= distsqr)
                    {
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        StopToLook();
                    }
                }
                break;
            case Common.TMoveToWorkType.PickMaterial:
                {
                    // The material entity comes from BattlefieldManager. Battlefield scenes
                    // harvest it and other scenes collect it; both then raise the CollectStart
                    // trigger.
                    if (mRange >= distsqr)
                    {
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        Stop();
                        //完成生活职业采集
                        NPCEntity temp = BattlefieldManager.GetInstance().MatEntity;
                        if (temp != null)
                        {
                            if (CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Battlefield)
                            {
                                BattlefieldManager.GetInstance().TryHarvestMaterial(temp);
                            }
                            else
                            {
                                BattlefieldManager.GetInstance().TryCollectMaterial(temp);
                            }
                            UserAIManager.GetInstance().TrigerEvent(EmUserTriggerEvent.CollectStart);
                        }
                    }
                }
                break;
            case Common.TMoveToWorkType.PickMaterialTemp:
                {
                    // Hands the user AI over to collection mode on the NPC found by
                    // mCollectTargetNpc; the lookup result may be null.
                    if (mRange >= distsqr)
                    {
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        Stop();
                        NPCEntity npc = EntityManager.GetInstance().GetEntityBySheetID(mCollectTargetNpc) as NPCEntity;
                        UserAIManager.GetInstance().ChangeAIType(EmUserAiType.Collection, npc);
                    }
                }
                break;
            case Common.TMoveToWorkType.PickItem:
                {
                    // Sends the pick request for the value MoveToPickItem stored.
                    if (mRange >= distsqr)
                    {
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        Stop();
                        LorvoNor.MsgItem.SendPickItem(mTargetDataSetId);
                    }
                }
                break;
            case Common.TMoveToWorkType.Teleport:
                {
                    // Requests the teleport through the NPC found by mTargetNpc, on the line from
                    // mTargetLineId.
                    if (mRange >= distsqr)
                    {
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        StopToTeleport(mTargetLineId);
                    }
                }
                break;
            case Common.TMoveToWorkType.UseItem:
                {
                    // StopToUseItem opens the item panel for the current quest.
                    if (mRange >= distsqr)
                    {
                        if (IsJumpingDownMount())
                        {
                            mUser.StopMove();
                            return;
                        }
                        StopToUseItem();
                    }
                }
                break;
            default:
                break;
        }
    }

    //主动检测 是否不能时机攻击
    public bool IfCanAttackCheckMountCase(CharacterEntity character, bool prompt = false)
    {
        if (character == null)
        {
            return false;
        }
        //非飞行模式不检测
        if (!SimpleWorld.Flying)
        {
            return true;
        }
        //飞行模式
        bool bIsBlock = SimpleWorld.GetInstance().IsBlocked(character.GetPosition(), false);
        if (bIsBlock)
        {
            if (prompt)
            {
                MessageCodeMgr.GetInstance().ShowMessage((-20501).ToString());
            }
            return false;
        }
        return true;
    }

    /// <summary>
    /// 是否处在跳下坐骑过程中
    /// </summary>
    /// <returns></returns>
    private bool IsJumpingDownMount()
    {
        return Time.time < m_fExcuteTimeForMount;
    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="range"></param>
    public void MoveToAttack(int skillSlot, float range)
    {
        EntityCL entity = EntityManager.GetInstance().GetEntity(mUser.Selection);
        if (entity == null)
        {
            return;
        }
        mTempSkillSlot = skillSlot;
        mRange = range;
        mTargetPos = entity.GetPosition();
        mMoveToType = Common.TMoveToWorkType.Attack;
        MoveToPosByAI(mTargetPos);
    }

    /// <summary>
    /// Ignored while already in DownMountAndAttack, so repeated calls do not restart the search.
    /// </summary>
    public void DownMountMoveToAttack(int skillSlot, float range)
    {
        EntityCL entity = EntityManager.GetInstance().GetEntity(mUser.Selection);
        if (entity == null)
        {
            return;
        }
        if (mMoveToType == Common.TMoveToWorkType.DownMountAndAttack)
        {
            return;
        }

        // Picks a landing point: the target itself if unblocked, otherwise random points nearby.
        mTargetPos = entity.GetPosition();
        float detaRadius = 0;
        Vector3 tmpPos = Vector3.zero;
        bool bNeedJump = false;
        {
            bool isObstacle = SimpleWorld.GetInstance().IsBlocked(mTargetPos, false);
            if (!isObstacle)
            {
                bNeedJump = true;
            }
            else
            {
                // Tries 5 rings of radius 1 to 5, with 3 random offsets in the square [-r, r] on X
                // and Z each. Example: the first ring tries points within ±1 of the target. If all
                // 15 are blocked, the method returns without moving.
                for (int i = 0; i < 5; ++i)
                {
                    detaRadius++;
                    for (int j = 0; j < 3; ++j)
                    {
                        tmpPos.x = UnityEngine.Random.Range(-detaRadius, detaRadius);
                        tmpPos.y = 0;
                        tmpPos.z = UnityEngine.Random.Range(-detaRadius, detaRadius);
                        tmpPos = tmpPos + mTargetPos;
                        isObstacle = SimpleWorld.GetInstance().IsBlocked(tmpPos, false);
                        if (!isObstacle)
                        {
                            mTargetPos = tmpPos;
                            bNeedJump = true;
                            break;
                        }
                    }
                    if (bNeedJump)
                    {
                        break;
                    }
                }
            }
        }
        if (!bNeedJump)
        {
            return;
        }

        // The chosen landing point is also given to AutoBattleManager as its battle scope
        // position.
        AutoBattleManager.GetInstance().SetScopeAutoBattlePosition(mTargetPos);
        mTempSkillSlot = skillSlot;
        mRange = range;
        mMoveToType = Common.TMoveToWorkType.DownMountAndAttack;
        MoveToPosByAI(mTargetPos);
    }

    /// <summary>
    /// Walks to a teleport NPC on the current map; the Teleport arrival uses mTargetNpc for the
    /// request.
    /// </summary>
    public void MoveToTp(Vector3 pos, uint targetNpc, byte menuIndex)
    {
        StopUserCurBehaviour();
        mRange = 1f;  //传送目标点距离为1

        mTargetPos = pos;
        mTargetNpc = targetNpc;
        mMoveToType = Common.TMoveToWorkType.Teleport;
        MoveToPosByAI(pos);
    }

    /// <summary>
    /// On the same map with an allowed camp, it records the talk target and talks at once when
    /// already within 2 units, otherwise it paths there. On any other map it records the goal in
    /// the mWalkBtw fields, so OnEnterNewMapEx can resume with Talk after the map changes.
    /// </summary>
    public void MoveToTalk(ushort mapId, UnityEngine.Vector3 pos, uint targetNpc, uint questId = 0, int line = -1, int SSCampType = 0)
    {
        StopUserCurBehaviour();
        mRange = 2f * 2f;       //任务Npc距离2M

        //当前在相同地图
        if (T3GameClient.Singleton<GameClient>.GetInstance().MapID == mapId)
        {

            if (SSCampType == 0 || SSCampType == mPlayerCamp || mPlayerCamp > 3)
            {
                // Squared XZ distance, compared with the 4 set above.
                float distsqr = (mUser.GetInstance().Pos.x - pos.x) * (mUser.GetInstance().Pos.x - pos.x) + (mUser.GetInstance().Pos.z - pos.z) * (mUser.GetInstance().Pos.z - pos.z);
                mTargetPos = pos;
                mTargetNpc = targetNpc;
                mMoveToType = Common.TMoveToWorkType.Talk;
                mQuestId = questId;
                mTargetLineId = line;
                mTargetCamp = SSCampType;

                // Resolves the alias to the NPC's sheet ID when the entity is loaded; StopToTalk
                // looks up by sheet ID first.
                NPCEntity testEntity = EntityManager.GetInstance().GetEntityByAlias(targetNpc) as NPCEntity;
                if (testEntity != null)
                {
                    mTargetSheetId = testEntity.GetEntitySheet().sheetID.ID;                //默认先设置为这个
                }
                else
                {
                    mTargetSheetId = targetNpc;                                             //如果没有查到，认为就是sheetid
                }

                if (distsqr <= mRange)
                {
                    StopToTalk();
                }
                else
                {
                    MoveToPosByAI(pos);
                }
                return;
            }
        }

        // While the cross-map route is pending, the work type is Teleport.
        mMoveToType = Common.TMoveToWorkType.Teleport;
        mWalkBtwMapPos = pos;
        mWalkBtwNpc = targetNpc;
        mWalkBtwMapId = mapId;
        mQuestId = questId;
        mWalkBtwMapLineId = line;
        mWalkBtwMapMoveToType = Common.TMoveToWorkType.Talk;
        mWalkSSCampType = SSCampType;

        MoveToPosByAI(mapId, pos, SSCampType);
    }

    /// <summary>
    /// 移动到传送点
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    public void MoveToTeleport(ushort mapId, Vector3 pos, int line = -1)
    {
        StopUserCurBehaviour();
        mRange = 1.25f * 1.25f; //传送点距离为1.25

        //当前在相同地图
        if (T3GameClient.Singleton<GameClient>.GetInstance().MapID == mapId)
        {
            mTargetPos = pos;
            mMoveToType = Common.TMoveToWorkType.Teleport;
            MoveToPosByAI(pos);
        }
        else//当前不在同地图 走到传送点去
        {
            MoveToPosByAI(mapId, pos);
        }
    }

    /// <summary>
    /// 到达传送点
    /// </summary>
    private void StopToTeleport(int line = -1)
    {
        NPCEntity npcEntity = EntityManager.GetInstance().GetEntityByAlias(mTargetNpc) as NPCEntity;
        if (null == npcEntity)
            return;

        PBNPCInfo npcinfo = NPCManager.GetInstance().GetNPCInfoByAlias(npcEntity.GetNpcAlias());
        string mapname = null;
        if (npcinfo != null)
        {
            mapname = npcinfo.npc_name;
        }
        //请求传送
        LorvoNor.MsgEntity.SendNpcTeleportRequest((ulong)npcEntity.mEntityID, mapname, line);
    }
    /// <summary>
    /// 移动到围观点
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    /// <param name="targetNpc"></param>
    public void MoveToLook(ushort mapId, Vector3 pos, uint targetNpc)
    {
        StopUserCurBehaviour();
        mRange = 1.25f * 1.25f; //围观点距离为1.25，1.25 * 1.25

        //当前在相同地图
        if (T3GameClient.Singleton<GameClient>.GetInstance().MapID == mapId)
        {
            mTargetPos = pos;
            mTargetNpc = targetNpc;
            mMoveToType = Common.TMoveToWorkType.AutoLook;
            MoveToPosByAI(pos);
        }
        else//当前不在同地图 走到传送点去
        {
            mWalkBtwMapPos = pos;
            mWalkBtwNpc = targetNpc;
            mWalkBtwMapId = mapId;
            //走到围观点所在地图的寻路点
            MoveToPosByAI(mapId, pos);
        }
    }

    /// <summary>
    /// 跨图走到指定位置
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    public void MoveBtwMap(ushort mapId, Vector3 pos)
    {
        //寻路坐标转化
        T3GameClient.GameClient.ServerPosToClientPos((int)(pos.x * 1000), (int)(pos.y * 1000), (int)(pos.z * 1000), ref mWalkBtwMapPos.x, ref mWalkBtwMapPos.y, ref mWalkBtwMapPos.z, mapId);
        mWalkBtwMapId = mapId;
        mWalkBtwMapMoveToType = Common.TMoveToWorkType.Attack;
        //走到目标所在地图的寻路点
        MoveToPosByAI(mapId, mWalkBtwMapPos);
    }


    /// <summary>
    /// Stops, then turns the user and the NPC to face each other.
    /// </summary>
    public void StopToLook()
    {
        Stop();
        NPCEntity temp = EntityManager.GetInstance().GetEntityByAlias(mTargetNpc) as NPCEntity;
        if (temp != null)
        {
            mUser.Dir(temp.GetPosition() - mUser.GetPosition());
            temp.Dir(mUser.GetPosition() - temp.GetPosition());
        }
    }

    //吃道具
    private void StopToUseItem()
    {
        mMoveToType = Common.TMoveToWorkType.Undefine;
        uint nQuestId = QuestMgrEx.GetInstance().GetCurQuestID();
        PBQuest task = QuestMgrEx.GetInstance().GetShowQuestById(nQuestId);
        if (task == null)
        {
            return;
        }
        if (task.goal == null ||
            task.goal.dyn_str == null ||
            task.goal.dyn_str.str_params == null)
        {
            return;
        }

        QuestMgrEx.GetInstance().SetCurQuestID(0);
        List<string> list = new List<string>();
        list.Add(task.goal.dyn_str.str_params[0].param_str.ToString());
        GameUIManager.instance.ShowWindow("use_item_panel", true, list);

    }


    //-----------------------------------
    //NPC交谈
    //-----------------------------------
    private void StopToTalk()
    {
        NPCEntity targetNpc = EntityManager.GetInstance().GetEntityBySheetID(mTargetSheetId) as NPCEntity;
        if (targetNpc == null)
            targetNpc = EntityManager.GetInstance().GetEntityByAlias(mTargetNpc) as NPCEntity;
        Stop();
        if (targetNpc != null)
        {
            PBEScenePlayType type = CMapManager.GetInstance().CurScenePlayType;
            // Dialogue only starts in the scene types listed here; in other scenes the user just
            // stops.
            if (type == PBEScenePlayType.eSPT_MainCity || type == PBEScenePlayType.esPT_BianJing || type == PBEScenePlayType.eSPT_Wild || type == PBEScenePlayType.eSPT_TeamPvE || type == PBEScenePlayType.eSPT_Battlefield || type == PBEScenePlayType.esPT_BianJing)
            {
                if (mUser != null)
                {
                    mUser.Selection = targetNpc.GetSlot();
                }

                //npc剧情特效
                targetNpc.PlayCharacterEventFx(TCharacterStaticFXType.Dialogue, 5f);

                // With no quest ID from the caller, it takes the quest the NPC currently shows.
                if (mQuestId == 0)
                {
                    PBQuest quest = QuestMgrEx.GetInstance().GetShowQuest(targetNpc.GetNpcAlias(), targetNpc.GetEntitySheetName());
                    if (quest != null)
                    {
                        mQuestId = quest.quest_id;                  //由于投石问路的原因这里要修正一下
                    }
                }
                // The current quest ID and its plot ID feed the plot-guide event; the NPC info
                // request follows.
                QuestMgrEx.GetInstance().SetCurQuestID(mQuestId);
                string plotid = QuestMgrEx.GetInstance().GetQuestPlotID(mQuestId); //判定在播放什么剧情

                ClientEvent plotEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.emEvent_Quest_PlotGuide);		//引导id
                if (plotEvent != null)
                {
                    plotEvent.AddParameter(plotid);
                }
                LorvoNor.MsgBotChat.SendRequestNPCInfo();                //不再通过打开对讲面板来触发该消息，而是停止移动时触发
            }
        }
    }

    //------------------
    //自动采集
    //------------------

    /// <summary>
    /// 自动采集
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    public void MoveToAutoPick(ushort mapId, Vector3 pos, uint questId = 0)
    {
        StopUserCurBehaviour();
        mRange = 1.25f * 1.25f;

        //当前在相同地图
        if (T3GameClient.Singleton<GameClient>.GetInstance().MapID == mapId)
        {
            mTargetPos = pos;
            mMoveToType = Common.TMoveToWorkType.PickMaterialTemp;
            mQuestId = questId;
            mTargetNpc = mCollectTargetNpc;		//临时采集赋值
            MoveToPosByAI(pos);
        }
        else//当前不在同地图 走到采集点去
        {
            mWalkBtwMapPos = pos;
            mWalkBtwMapId = mapId;
            mQuestId = questId;
            mWalkBtwMapMoveToType = Common.TMoveToWorkType.PickMaterialTemp;
            MoveToPosByAI(mapId, pos);
        }
    }

    /// <summary>
    /// 采集
    /// </summary>
    public void MoveToPickMaterial(Vector3 pos, float range)
    {
        AutoBattleManager.GetInstance().TemporaryOperator(0);
        StopUserCurBehaviour();
        mRange = range * range;
        mTargetPos = pos;
        float distsqr = (float.MaxValue);
        if (mUser != null)
        {
            distsqr = (mUser.GetInstance().Pos.x - mTargetPos.x) * (mUser.GetInstance().Pos.x - mTargetPos.x) + (mUser.GetInstance().Pos.z - mTargetPos.z) * (mUser.GetInstance().Pos.z - mTargetPos.z);
        }
        if (mRange >= distsqr)
        {
            Stop();
            //完成生活职业采集
            NPCEntity temp = BattlefieldManager.GetInstance().MatEntity;
            if (temp != null)
            {
                if (CMapManager.GetInstance().CurScenePlayType == PBEScenePlayType.eSPT_Battlefield)
                {
                    BattlefieldManager.GetInstance().TryHarvestMaterial(temp);
                }
                else
                {
                    BattlefieldManager.GetInstance().TryCollectMaterial(temp);
                }
                UserAIManager.GetInstance().TrigerEvent(EmUserTriggerEvent.CollectStart);
            }
            return;
        }
        mMoveToType = Common.TMoveToWorkType.PickMaterial;
        GetInstance().MoveToPosByAI(pos);
    }

    //临时采集
    public void MoveToPickTemp(Vector3 pos, uint targetNpc)
    {
        StopUserCurBehaviour();
        mRange = 2f;
        mTargetPos = pos;
        mTargetNpc = targetNpc;
        mMoveToType = Common.TMoveToWorkType.PickMaterialTemp;
        GetInstance().MoveToPosByAI(pos);
    }

    /// <summary>
    /// 采集掉落物
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="slot"></param>
    public void MoveToPickItem(Vector3 pos, uint slot)
    {
        AutoBattleManager.GetInstance().TemporaryOperator(0);
        StopUserCurBehaviour();
        mRange = 1.5f;
        mTargetPos = pos;
        mTargetDataSetId = slot;
        mMoveToType = Common.TMoveToWorkType.PickItem;
        GetInstance().MoveToPosByAI(pos);
    }

    /// <summary>
    /// 沿着路点走 
    /// </summary>
    /// <param name="first"></param>
    public void MoveToNextPos(bool first)
    {
        // A dead user leaves the path untouched, so later calls resume from the same index.
        if (mUser.GetMode() == MBEHAV.EMode.DEATH)          //死亡过程中不可寻路
            return;

        if (mPathPos == null)
            return;
        int pathNum = mPathPos.Length;
        if (pathNum > 1)
        {
            mPathPosIndex++;
        }
        if (mPathPosIndex < pathNum)
        {
            if (first)
            {
                mUser.MoveToPosition(mPathPos[mPathPosIndex], 0x00000000);
            }
            else
            {
                mUser.MoveToPosition(mPathPos[mPathPosIndex], 0x00000001);
            }
            if (pathNum == 1)
            {
                mPathPosIndex++;
            }
        }
        else
        {
            SetArrived(true);
        }
    }

    /// <summary>
    /// Has no effect in flying mode; otherwise it records the requested setting.
    /// </summary>
    public static void IgnoreUserAirWallCollision(bool ignore)
    {
        if (SimpleWorld.Flying)
        {
            return;
        }
        if (mIgnore != ignore)
        {
            mIgnore = ignore;
        }
    }


    //-----------------寻路--------------------------------

    /// <summary>
    /// 移动过去并且在notify函数里回调 (用于自动挑战解决死亡卡住在尸体堆里的问题)
    /// </summary>
    /// <param name="pos"></param>
    /// <param name="moveDelegate"></param>
    public void MoveToPosByAI(Vector3 pos, MoveArrived moveDelegate)
    {
        OnMoveArrived = moveDelegate;
        MoveToPosByAI(pos);
    }

    /// <summary>
    /// Clears the old path, so nothing advances until PathManager answers through
    /// FindPathSuccessedEx or FindFailed.
    /// </summary>
    public void MoveToPosByAI(Vector3 pos)
    {
        if (mUser == null)
        {
            return;
        }
        mPathPosIndex = 0;
        mPathPos = null;
        mPathArrived = false;
        PathManager.GetInstance().MoveToPosition(mUser.GetPosition(), pos);
    }

    /// <summary>
    /// 移到目标地图上去
    /// </summary>
    /// <param name="targetMapId"></param>
    /// <param name="pos"></param>
    private void MoveToPosByAI(ushort targetMapId, Vector3 pos, int SSCampType = 0)
    {
        if (targetMapId == T3GameClient.Singleton<GameClient>.GetInstance().MapID)
        {
            if (SSCampType == 0 || SSCampType == mPlayerCamp || mPlayerCamp > 3)
            {
                mPathPosIndex = 0;
                mPathPos = null;
                PathManager.GetInstance().MoveToPosition(mUser.GetPosition(), pos);
                return;
            }
        }
        LorvoNor.MsgEntity.SendPathFindRequest(T3GameClient.Singleton<GameClient>.GetInstance().MapID, targetMapId, mPlayerCamp, SSCampType, 2);
    }

    /// <summary>
    /// 把路径点清除
    /// </summary>
    public void RemovePath()
    {
        mPathPos = null;
        mPathPosIndex = 0;
        SetArrived(true);
    }

    private void SetArrived(bool arrived)
    {
        mPathArrived = arrived;
    }

    /// <summary>
    /// Full reset: fires and clears the arrival callback, ends any cross-map walk, drops the path,
    /// halts the user and its skill AI, and clears the mount flags and work type. The idle work
    /// type makes the next UpdateMoveAIIntent drop any stored intent.
    /// </summary>
    public void Stop()
    {
        StopMoveToDo();
        BreakMapsWalk();
        RemovePath();
        if (mUser != null)
        {
            mUser.StopMove();
            mUser.StopUseSkillAI();
        }
        m_bNeedCheckMountRideStatus = false;
        m_fExcuteTimeForMount = 0;
        mMoveToType = Common.TMoveToWorkType.Undefine;
    }

    //到点释放一个技能
    private void StopToUseSkill()
    {
        StopButUseSkill();
        SkillManager.GetInstance().UseSkill(mTempSkillSlot, 0);
    }

    /// <summary>
    /// Same as Stop, except that the user's skill AI keeps running so the following UseSkill call
    /// takes effect; it expects mUser to be set.
    /// </summary>
    public void StopButUseSkill()
    {
        StopMoveToDo();
        BreakMapsWalk();
        RemovePath();
        mUser.StopMove();
        m_bNeedCheckMountRideStatus = false;
        m_fExcuteTimeForMount = 0;
        mMoveToType = Common.TMoveToWorkType.Undefine;
    }

    /// <summary>
    /// 到点停止(移动经常去的点用的效果 在notify里不做处理)
    /// </summary>
    public void StopWithoutBreakMaps()
    {
        if (mUser == null)
        {
            return;
        }
        StopMoveToDo();
        RemovePath();
        mUser.StopMove();
    }

    /// <summary>
    /// 打断地图寻路
    /// </summary>
    public void BreakMapsWalk()
    {
        mWalkBetweenMapIng = false;
    }

    /// <summary>
    /// 到达或中止停止路径的一些操作
    /// </summary>
    public void StopMoveToDo()
    {
        if (OnMoveArrived != null)
        {
            OnMoveArrived();
            OnMoveArrived = null;
        }

        mTargetSheetId = 0;
        mMoveToType = Common.TMoveToWorkType.Undefine;
        mTargetPos.Set(0, 0, 0);
    }

    //--------
    public void OnLoadAllObjEnd(ClientEvent eve)
    {
        OnEnterNewMapEx();

        bool ai = false;
        eve.GetParameterBool(ref ai, 0);
        bool isGameStart = false;
        eve.GetParameterBool(ref isGameStart, 1);

        T3GameClient.Singleton<GameClient>.GetInstance().GetNetManager().SetCheckConnection(true);
        GameUIManager.instance.ShowLoadingWindow(LoadingWord.Connecting);
        LorvoNor.MsgClient.LoadNewSceneComplete();

        // If the user spawns inside a blocked cell, the position is converted to server units and
        // reported.
        T3GameClient.UserEntity entity = EntityManager.GetInstance().GetEntity(0) as T3GameClient.UserEntity;
        if (entity != null)
        {
            //地图上坐标阻挡点的上报
            if (SimpleWorld.GetInstance().IsBlocked(entity.GetPosition()) == true)
            {
                int x = 0, y = 0, z = 0;
                GameClient.ClientPosToServerPos(entity.GetPosition().x, entity.GetPosition().y, entity.GetPosition().z, ref x, ref y, ref z);

                LorvoNor.MsgClient.SendClientInBlockReport(T3GameClient.Singleton<GameClient>.GetInstance().MapID, x, y, z);
            }
        }
        AutoBattleManager.GetInstance().isChangeScene = false;
        var type = CMapManager.GetInstance().GetScenePlayType(T3GameClient.Singleton<GameClient>.GetInstance().MapID);
        // The level event is raised in every scene type except single-player PvE and role
        // selection.
        if (type != PBEScenePlayType.eSPT_SinglePvE && type != PBEScenePlayType.eSPT_SelectRole)
        {
            T3GameClient.UserEntity user = EntityManager.GetInstance().GetUserEntity();
            if (user != null)
		    {
                ClientEvent levelEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEEnterToCity);		//角色等级
                if (levelEvent != null)
                {
                    levelEvent.SetID(GameEventID.GEEnterToCity);
                    levelEvent.AddParameter(user.GetLevelValue().ToString());
                }
		    }
        }
	    if(ai)
	    {
		    LorvoNor.MsgDungeon.SendActivateAI();
	    }
        if (isGameStart)
        {
            T3GameClient.SceneManager.GetInstance().ClossLoadSceneUI();
        }
    }

    /// <summary>
    /// Parameter layout: 0 map, 1 x, 2 y, 3 sheet or quest ID, 4 work type, 5 NPC alias, 6 line (a
    /// collect-point name for PickMaterialTemp), 8 camp.
    /// </summary>
    public void OnUIFindPath(ClientEvent eve)
    {
        UnityEngine.Vector3 targetPos = UnityEngine.Vector3.zero;
        uint sheetid = 0;
        ushort mapId = 0;
        int x = 0;
        int y = 0;
        int z = 0;
        TMoveToWorkType type = TMoveToWorkType.Undefine;
        uint targetNpc = 0;	//可能为EntityAlias 也可能sheetID
        int targetLineId = 255;	//目前定义255为任意线路
        int SSCampType = 0;

        EntityCL targetEntity = null;

        try
        {
            string changeStr = string.Empty;
            eve.GetParameterString(ref changeStr, 0);
            mapId = System.Convert.ToUInt16(changeStr);
            // A different map with path type 0 and a dungeon sheet raises the enter-dungeon event
            // instead of moving.
            if (mapId != T3GameClient.Singleton<GameClient>.GetInstance().MapID)
            {
                int pathType = CMapManager.GetInstance().GetPathType(mapId);
                string dungeonSheet = CMapManager.GetInstance().GetDungeonSheet(mapId);
                if (pathType == 0 && !string.IsNullOrEmpty(dungeonSheet)) //典型的隐副本
                {
                    ClientEvent dungeonTo = ClientEventManager.GetInstance().AddEvent(GameEventID.GEENTERDUNGDON);
                    if (dungeonTo != null)
                    {
                        dungeonTo.SetID(GameEventID.GEENTERDUNGDON);
                        dungeonTo.AddParameter(dungeonSheet);
                    }
                    return;
                }
            }

            // A bad value stops the rest of this inner block but still lets parameters 5 and 6 be
            // read. Any return inside it ends the whole handler.
            try
            {
                string changeStr1 = string.Empty;
                eve.GetParameterString(ref changeStr1, 1);
                x = System.Convert.ToInt32(changeStr1);
                string changeStr2 = string.Empty;
                eve.GetParameterString(ref changeStr2, 2);
                y = System.Convert.ToInt32(changeStr2);

                string changeStr3 = string.Empty;
                eve.GetParameterString(ref changeStr3, 3);
                sheetid = System.Convert.ToUInt32(changeStr3);
                string changeStr4 = string.Empty;
                eve.GetParameterString(ref changeStr4, 4);
                type = (TMoveToWorkType)System.Convert.ToInt32(changeStr4);
                // The quest ID comes from parameter 3. With map 0, the item panel opens at once.
                if (type == TMoveToWorkType.UseItem)
                {
                    //这两个放在AI启动放不靠谱了 御驾亲征和暗夜买办需要在这个单独判断
                    QuestMgrEx.GetInstance().SetCurQuestID(sheetid);
                    if (mapId == 0)
                    {
                        StopToUseItem();
                    }
                }

                if (type == TMoveToWorkType.PickMaterialTemp)
                {
                    // For PickMaterialTemp, a non-numeric name at index 6 makes the line parse
                    // below throw into the outer catch, leaving targetLineId at 255.
                    if (eve.GetParametersCout() > 6)
                    {
                        //获得临时采集 采集点名字 
                        string changeStr7 = string.Empty;
                        eve.GetParameterString(ref changeStr7, 6);
                        mCollectTargetNpc = SheetManager.GetInstance().GetSheetIDByName(changeStr7);
                    }
                }

                UserEntity user = EntityManager.GetInstance().GetUserEntity();
                if (user == null)
                {
                    return;
                }
                // The camp defaults to the user's own camp and is overridden only when a ninth
                // parameter exists.
                SSCampType = user.mSSCampType;
                if (eve.GetParametersCout() > 8)
                {
                    string changeStr7 = string.Empty;
                    eve.GetParameterString(ref changeStr7, 8);
                    SSCampType = System.Convert.ToInt32(changeStr7);
                }
            }
            catch (System.Exception e)
            {
                DebugLog.LogException(e.Message.ToString());
            }

            // 5位：目标物体Alias，如果此参数对应的EntityAlias 3.6新增线路号(-1表任意，11表一分线，12表二分线...)
            if (eve.GetParametersCout() > 5)
            {
                string changeStr5 = string.Empty;
                eve.GetParameterString(ref changeStr5, 5);
                targetNpc = System.Convert.ToUInt32(changeStr5);
                // Coordinates of 0,0 mean the target's live entity position is used, found by its
                // alias.
                if ((x == 0) && (y == 0))
                {
                    targetEntity = EntityManager.GetInstance().GetEntityByAlias(targetNpc);
                }
            }

            if (eve.GetParametersCout() > 6)
            {
                //混战地图有线路的概念
                string changeStr6 = string.Empty;
                eve.GetParameterString(ref changeStr6, 6);
                targetLineId = System.Convert.ToInt32(changeStr6);
            }
        }
        catch
        {
            DebugLog.LogWarning("Parameter Error");
        }
        T3GameClient.GameClient.ServerPosToClientPos(x, y, z, ref targetPos.x, ref targetPos.y, ref targetPos.z, mapId);

        //如果找到指定NPC,再次读取坐标
        if (targetEntity != null)
        {
            targetPos = targetEntity.GetPosition();
        }
        //清除自动攻击的设置
        UserAIManager.GetInstance().Clear();

        // The sheet ID from parameter 3 travels on as the quest ID.
        DoAction(mapId, targetPos, type, targetNpc, sheetid, targetLineId, SSCampType);

        if (GameUIManager.instance.IsPanelVisible("task_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("task_panel");
        }
    }

    /// <summary>
    /// Treats parameter 0 as an NPC alias and talks to that NPC on the current map at its live
    /// position. A non-numeric value or a missing entity does nothing.
    /// </summary>
    private void OnGoToPickQuest(ClientEvent eve)
    {
        string param1 = string.Empty;
        eve.GetParameterString(ref param1, 0);
        //16.23S2修改为UINT32的BNpc 原逻辑为传经过统计含有特殊含义的数值
        //只有取第一个的BNpc有效果（参考asynccallback）
        try
        {
            uint npcId = System.Convert.ToUInt32(param1);
            NPCEntity taskNpc = EntityManager.GetInstance().GetEntityByAlias(npcId) as NPCEntity;
            if (taskNpc == null)
            {
                return;
            }
            DoAction(T3GameClient.Singleton<GameClient>.GetInstance().MapID, taskNpc.GetPosition(), TMoveToWorkType.Talk, npcId);
        }
        catch
        {
            ClientCommon.Log("convert failed?");
        }
    }

    /// <summary>
    /// 把任务占位事件发给服务器
    /// </summary>
    /// <param name="eve"></param>
    private void OnMissionPlaceHolder(ClientEvent eve)
    {
        LorvoNor.MsgMission.SendClientEvent((int)eve.GetID());
    }

    /// <summary>
    /// 添加具体行为 如果需要更多行为模式只需添加 TMoveToWorkType类型即可
    /// </summary>
    /// <param name="mapid"></param>
    /// <param name="pos"></param>
    /// <param name="actionType"></param>
    /// <param name="npcID"></param>
    /// <param name="questId"></param>
    /// <param name="line"></param>
    /// <param name="SSCampType"></param>
    public void DoAction(ushort mapid, Vector3 pos, TMoveToWorkType actionType, uint npcID, uint questId = 0, int line = -1, int SSCampType = 0)
    {
        UIController uiCtrl = UIController.GetInstance();
        if (uiCtrl.IsWindowOpened(Window.Mount) == false || IsInOtherCamp())
        {
            m_bNeedCheckMountRideStatus = false;
        }
        else
        {
            m_bNeedCheckMountRideStatus = true;
        }
        m_CheckMountRideStatusPos = pos;
        m_fExcuteTimeForMount = Time.time;

        DoAIIntent(mapid, pos, actionType, npcID, questId, line, SSCampType);

        CheckAndGenerateMoveAIIntent(mapid, pos, actionType, npcID, questId, line, SSCampType);
    }

    /// <summary>
    /// 实施具体AI
    /// </summary>
    private void DoAIIntent(ushort mapid, Vector3 pos, TMoveToWorkType actionType, uint npcID, uint questId, int line, int SSCampType)
    {
        AutoBattleManager.GetInstance().AutoBattleStop();

        switch (actionType)
        {
            case TMoveToWorkType.Talk:
                MoveToTalk(mapid, pos, npcID, questId, line, SSCampType);
                break;
            case TMoveToWorkType.Teleport:
                MoveToTeleport(mapid, pos, line);
                break;
            case TMoveToWorkType.Attack:
                MoveToAutoAttack(mapid, pos, npcID, questId, SSCampType);
                break;
            case TMoveToWorkType.PickMaterialTemp:
                MoveToAutoPick(mapid, pos, questId);
                break;
            case TMoveToWorkType.UseItem:
                MoveToAutoUseItem(mapid, pos, questId);
                break;
            default:
                MoveToTalk(mapid, pos, npcID, questId, line, SSCampType);       //默认是Talk行为
                break;
        }
    }

    /// <summary>
    /// 检测是否需要进行天马下坐骑的AI流程
    /// </summary>
    /// <returns></returns>
    public bool IfNeedTryMountFindPath()
    {
        UIController uiCtrl = UIController.GetInstance();
        if (uiCtrl.IsWindowOpened(Window.Mount) == false)
        {
            return false;
        }
        if (SimpleWorld.Flying)
        {
            return false;
        }
        if (IsInOtherCamp())
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// 试图生成可以由Waypoint选择状态机触发的具体AI指令
    /// </summary>
    private void CheckAndGenerateMoveAIIntent(ushort mapid, Vector3 pos, TMoveToWorkType actionType, uint npcID, uint questId, int line, int SSCampType)
    {
        if (IfNeedTryMountFindPath() == false)
        {
            return;
        }
        m_MoveAIIntent = new CMoveAIIntent();
        m_MoveAIIntent.m_aiType = actionType;
        m_MoveAIIntent.m_MapId = mapid;
        m_MoveAIIntent.m_MovePos = pos;
        m_MoveAIIntent.m_NpcID = npcID;
        m_MoveAIIntent.m_QuestId = questId;
        m_MoveAIIntent.m_Line = line;
        m_MoveAIIntent.m_Camp = SSCampType;
    }

    /// <summary>
    /// 更新自动下坐骑的AI计时器 
    /// </summary>
    private void UpdateMoveAIIntent()
    {
        if (m_MoveAIIntent == null)
        {
            return;
        }
        //预先防御
        if (mMoveToType == TMoveToWorkType.Undefine)
        {
            ClearMoveAIIntent();
            return;
        }

        if (m_UseMountOutTime == 0)
        {
            //表示当前AI没有指定时间限制
            return;
        }
        if (Time.time > m_UseMountOutTime)
        {
            //第一次跳跃AI尝试，超时，移除AI，防止重复跳跃下坐骑
            ClearMoveAIIntent();
            return;
        }

        //检测角色是否死亡
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null || user.EntityIsDead())
        {
            ClearMoveAIIntent();
            return;
        }

        if (SimpleWorld.Flying == false)
        {
            return;
        }
        //发送指令
        DoAIIntent(
            m_MoveAIIntent.m_MapId,
            m_MoveAIIntent.m_MovePos,
            m_MoveAIIntent.m_aiType,
            m_MoveAIIntent.m_NpcID,
            m_MoveAIIntent.m_QuestId,
            m_MoveAIIntent.m_Line,
            m_MoveAIIntent.m_Camp);
        ClearMoveAIIntent();
    }

    /// <summary>
    /// Called on path failure. It returns false without an intent or when the user is in COMBAT
    /// mode; otherwise it mounts when not flying, starts the replay deadline, and returns true so
    /// FindFailed skips its fallback.
    /// </summary>
    private bool TryMountFindPath()
    {
        if (m_MoveAIIntent == null)
        {
            //无有效AI指令
            return false;
        }

        //检测二次UserEntity权威
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null || user.GetMode() == MBEHAV.EMode.COMBAT)
        {
            //角色死亡 不执行AI
            return false;
        }

        //检查是否飞行地图 飞行地图不执行输入
        if (SimpleWorld.Flying == false)
        {
            MountManager.GetInstance().RideMount();
        }

        m_UseMountOutTime = Time.time + C_UP_MOUNT_OUT_TIME;
        return true;
    }

    //清除AI
    private void ClearMoveAIIntent()
    {
        m_MoveAIIntent = null;
        m_UseMountOutTime = 0f;
    }

    /// <summary>
    /// AI过程中下坐骑的设定
    /// </summary>
    /// <param name="actionType"></param>
    private void CheckMountRideStatus(TMoveToWorkType actionType)
    {
        if (m_bNeedCheckMountRideStatus == false)
        {
            return;
        }

        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null || user.GetMode() == MBEHAV.EMode.COMBAT)
        {
            //防止死亡过程时 经过UIController.GetInstance().IsWindowOpened不能中止的特殊情况 必须强制打断
            //必须在  this.GetMode() == MBEHAV.EMode.COMBAT  停止寻路这个检测区域 否则误判死亡过程 不能瞬移
            return;
        }

        // The flag is cleared only after the user checks pass, so a COMBAT-mode tick retries on
        // the next tick.
        m_bNeedCheckMountRideStatus = false;
        Vector3 tempDist = m_CheckMountRideStatusPos - user.GetPosition();
        tempDist.y = 0;
        float fDist = tempDist.magnitude;
        if (fDist > 25f || actionType == TMoveToWorkType.Teleport)
        {
            MountManager.GetInstance().RideMount();
            MountManager.GetInstance().ChangeMountHeightFly();
        }
        else if (fDist > 10f)
        {
            MountManager.GetInstance().RideMount();
        }
        else if (MountManager.GetInstance().IsRealRideMount())
        {
            MountManager.GetInstance().ChangeMountLowFly();
        }
        // Lets UpdateMountStatusWhenAI act on this same tick.
        m_fNextCheckTime = Time.time;
    }

    /// <summary>
    /// Throttle for UpdateMountStatusWhenAI, which runs at most every 0.2 seconds.
    /// </summary>
    private float m_fNextCheckTime = 0;
    /// <summary>
    /// Arrival actions wait until Time.time passes this value (see IsJumpingDownMount).
    /// </summary>
    private float m_fExcuteTimeForMount = 0f;
    /// <summary>
    /// Only while actually riding and not teleporting. Within 8 units (squared distance under 64)
    /// it drops to low flight. For types other than Talk and AutoLook, within 4 units (under 16) a
    /// successful RestMount sets the jump deadline.
    /// </summary>
    private void UpdateMountStatusWhenAI(float dis, TMoveToWorkType actionType)
    {
        if (MountManager.GetInstance().IsRealRideMount() == false)
        {
            return;
        }
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user == null || actionType == TMoveToWorkType.Teleport)
        {
            return;
        }
        if (Time.time < m_fNextCheckTime)
        {
            return;
        }
        m_fNextCheckTime = Time.time + 0.2f;
        if (dis < 8f * 8f)
        {
            MountManager.GetInstance().ChangeMountLowFly();
        }
        if (IsNeedJumpMount(actionType) == false)
        {
            return;
        }
        if (dis < 4f * 4f && MountManager.GetInstance().RestMount())
        {
            //这里计算脱离天马状态的其余时间
            m_fExcuteTimeForMount = Time.time + user.GetJumpMountTime() + 1.2f; //与拉天马收束平均时间错开 瞬移时间+修正时间
        }
    }

    /// <summary>
    /// Talk and AutoLook keep the mount; every other type dismounts near the target.
    /// </summary>
    private bool IsNeedJumpMount(TMoveToWorkType actionType)
    {
        if (actionType == TMoveToWorkType.Talk || actionType == TMoveToWorkType.AutoLook)
        {
            return false;
        }
        return true;
    }

    #region 副本类寻路

    /// <summary>
    /// Skipped while the dungeon panel is open. Parameter 0 is tried first as a dungeon sheet name,
    /// then as a numeric sheet ID. A failed conversion leaves 0.
    /// </summary>
    private void OnEnterDungeon(ClientEvent eve)
    {
        if (GameUIManager.instance.IsPanelVisible("fuben_panel"))
        {
            return;
        }
        if (GameUIManager.instance.IsPanelVisible("tips_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("tips_panel");
        }
        //15年12月6日前端将改变该参数 (改为副本主sheet)
        string paramsStr = string.Empty;
        eve.GetParameterString(ref paramsStr, 0);
        //从表格传送进来的
        uint sheetId = 0;
        DungeonSheet ds = SheetManager.GetInstance().GetDungeonSheet(paramsStr);
        if (ds != null)
        {
            sheetId = ds.sheetID.ID;
        }
        //从服务器传送进来的
        if (sheetId == 0)
        {
            try
            {
                sheetId = System.Convert.ToUInt32(paramsStr);
            }
            catch
            {
                ClientCommon.Log("convert failed miao");
            }
        }

        // Every path through this block opens the activity panel; a sheet named in the TuPoDungeon
        // setting also records mCutActiveSheetID first. Empty names in the comma list are skipped.
        if (T3GameClient.DungeonManager.GetInstance().SetTrackingRegion(sheetId))
        {
            if (xyjClient.Setting == null || string.IsNullOrEmpty(xyjClient.Setting.TuPoDungeon))
            {
                GoToActivityPanel(sheetId);
                return;
            }

            string[] regionNameList = xyjClient.Setting.TuPoDungeon.Split(',');
            uint tempdungeonID = 0;
            bool bInTrackList = false;
            for (int i = 0; i < regionNameList.Length; ++i)
            {
                if (string.IsNullOrEmpty(regionNameList[i]))
                {
                    continue;
                }
                tempdungeonID = SheetManager.GetInstance().GetSheetIDByName(regionNameList[i]);
                if (tempdungeonID == sheetId)
                {
                    bInTrackList = true;
                    CRegionMapManager.GetInstance().mCutActiveSheetID = sheetId;
                    GoToActivityPanel(sheetId);
                    return;
                }
            }
            if (bInTrackList == false)
            {
                GoToActivityPanel(sheetId);
            }
        }
        // Only reached when none of the returns above were taken.
        if (GameUIManager.instance.IsPanelVisible("task_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("task_panel");
        }


    }

    /// <summary>
    /// Opens activity_panel with the entry ID and dungeon index as strings, only when an activity
    /// contains the dungeon and can be entered.
    /// </summary>
    private void GoToActivityPanel(uint dungeonSheetId)
    {
        int index;
        ActivityEntrySheet activitySheet = ActivityManager.GetInstance().GetActivitySheetContainDungeon(dungeonSheetId, out index);
        if (activitySheet != null && activitySheet.sheetID != null)
        {
            int entryId = -1;
            int dungeonIndex = -1;
            bool bCanGo = ActivityManager.GetInstance().IsCanGo2ActivityBySheetName(activitySheet.sheetID.Name, ref entryId, ref dungeonIndex);
            if (bCanGo)
            {
                List<string> list = new List<string>();
                list.Add(entryId.ToString());
                list.Add(dungeonIndex.ToString());
                GameUIManager.instance.ShowWindow("activity_panel", true, list);
            }
        }
    }

    /// <summary>
    /// Enters the dungeon whose ID OnEnterDungeon stored, with the flag false.
    /// </summary>
    private void OnClickPlayTwen()
    {
        //由于太快 可能三倍速的话怪物都收不干净
        LorvoNor.MsgDungeon.SendEnterDungeonEx(CRegionMapManager.GetInstance().mCutActiveSheetID, false);
    }


    /// <summary>
    /// 使用道具 没有道具时弹出提示
    /// </summary>
    private void OnUseItem(ClientEvent eve)
    {
        string changeStr = string.Empty;
        eve.GetParameterString(ref changeStr, 0);
        uint sheet = System.Convert.ToUInt32(changeStr);
        if (!PlayerInvManager.GetInstance().UseItemBySheet(sheet))
        {
            AffrimManager.GetInstance().OnAffirmed = null;
            AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("warning_no_item");
            GameUIManager.instance.ShowWindow("affirm_panel", true);
        }
    }
    #endregion

    /// <summary>
    /// Stores the path grid component that GetPathGridCompnent returns.
    /// </summary>
    public void SetPathGridCompnent(PathGridComponent pgc)
    {
        mPathGridCompnent = pgc;
    }

    public PathGridComponent GetPathGridCompnent()
    {
        return mPathGridCompnent;
    }

    //------------------------------------以下是寻路到目的地后的功能----------------------------------------
    #region 跨图寻路    


    /// <summary>
    /// 跨地图目的地为攻击类NPC
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    /// <param name="sheetId"></param>
    public void MoveToAutoAttack(ushort mapId, Vector3 pos, uint sheetId, MoveArrived moveDelegate)
    {
        StopUserCurBehaviour();
        OnMoveArrived = moveDelegate;
        mRange = 1.5f;
        mTargetPos = pos;
        mWalkBtwMapPos = pos;
        mTargetSheetId = sheetId;
        mWalkBtwMapId = mapId;
        mMoveToType = Common.TMoveToWorkType.AutoAttack;
        MoveToPosByAI(mapId, mTargetPos);
    }


    /// <summary>
    /// 跨地图目的地为话类NPC
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    /// <param name="sheetId"></param>
    public void MoveToTalk(ushort mapId, UnityEngine.Vector3 pos, uint sheetId, MoveArrived moveDelegate, uint questId = 0)
    {
        StopUserCurBehaviour();
        mRange = 1.25f * 1.25f;

        //当前在相同地图(未使用)
        if (T3GameClient.Singleton<GameClient>.GetInstance().MapID == mapId)
        {
            mTargetPos = pos;
            mTargetSheetId = sheetId;
            mMoveToType = Common.TMoveToWorkType.Talk;
            mQuestId = questId;
            MoveToPosByAI(pos);
        }
        else
        {
            mWalkBtwMapPos = pos;
            mTargetSheetId = sheetId;
            mWalkBtwMapId = mapId;
            mQuestId = questId;
            MoveToPosByAI(mapId, pos);
        }
    }

    /// <summary>
    /// 跨地图对象为攻击类NPC
    /// </summary>
    /// <param name="mapId"></param>
    /// <param name="pos"></param>
    /// <param name="npcId"></param>
    public void MoveToAutoAttack(ushort mapId, UnityEngine.Vector3 pos, uint npcId, uint questId, int SSCampType)
    {
        StopUserCurBehaviour();
        mRange = 1.5f;
        mTargetPos = pos;
        mWalkBtwMapPos = pos;
        mWalkBtwNpc = npcId;
        mWalkBtwMapId = mapId;
        mQuestId = questId;

        mWalkSSCampType = SSCampType;
        mWalkBtwMapMoveToType = Common.TMoveToWorkType.AutoAttack;

        mMoveToType = Common.TMoveToWorkType.AutoAttack;
        MoveToPosByAI(mapId, mTargetPos, SSCampType);
    }

    /// <summary>
    /// 自动使用道具完成主线
    /// </summary>
    public void MoveToAutoUseItem(ushort mapId, Vector3 pos, uint questId)
    {
        StopUserCurBehaviour();
        mRange = 1.5f;
        mTargetPos = pos;
        mWalkBtwMapPos = pos;
        mWalkBtwMapId = mapId;
        mQuestId = questId;
        mMoveToType = Common.TMoveToWorkType.UseItem;

        MoveToPosByAI(mapId, mTargetPos);
    }

    #endregion

    #region 自动攻击 自动采集 ----------------------------------------------------------

    /// <summary>
    /// 停止所有自动行为
    /// </summary>
    public void StopAllAutoAction()
    {
        // Clears both auto flags without touching movement.
        StopAutoAttack();
        StopAutoPick();
    }
    public void StartAutoAttack()
    {
        mAutoAttacking = true;  //开始自动挑战
    }

    public void StopAutoAttack()
    {
        mAutoAttacking = false;  //停止自动挑战
    }


    public bool AutoAttacking
    {
        get { return mAutoAttacking; }
        set { mAutoAttacking = value; }
    }

    /// <summary>
    /// 自动采集
    /// </summary>
    public void StartAutoPick()
    {
        mAutoPicking = true;  //开始自动采集
    }

    public void StopAutoPick()
    {
        mAutoPicking = false;  //停止自动采集
    }

    /// <summary>
    /// 发送采集的消息
    /// </summary>
    public void AutoPickMaterial()
    {
        if (mUser == null)
        {
            return;
        }

        if (mAutoPicking)
        {
            //如果选择的不是可采集物则选一个
            EntityCL entity = EntityManager.GetInstance().GetEntity(mUser.Selection);
            if (entity == null)
            {
                PickFirstMaterial();
                return;
            }
            if (entity.GetEntityType() != EntityType.NPC)
            {
                PickFirstMaterial();
                return;
            }
            NPCEntity npc = entity as NPCEntity;
            if (npc == null)
            {
                return;
            }
            if (!npc.CanHarvest())
            {
                PickFirstMaterial();
            }
        }
    }

    /// <summary>
    /// 选中可采集的目标   临时采集
    /// </summary>
    private void PickFirstMaterial()
    {
        // Walks the entity slots and sends a collect request for the first harvestable NPC found,
        // which also becomes the selection.
        for (int i = 0; i < EntityManager.GetInstance().entityList.Length; i++)
        {
            // Slots are indexed from 0 up to the entity list length.
            EntityCL entity = EntityManager.GetInstance().GetEntity(i);
            if (entity != null && entity.GetEntityType() == EntityType.NPC)           //找到可以采集的目标
            {
                NPCEntity npc = entity as NPCEntity;

                if (npc == null)
                {
                    continue;
                }
                if (npc.CanHarvest())
                {
                    mUser.Selection = npc.GetSlot();
                    List<uint> param = new List<uint>();
                    param.Clear();
                    param.Add(npc.GetDatasetId());
                    LorvoNor.MsgPhrase.SendCollect(npc.GetDatasetId());
                    return;
                }
            }
        }
    }
    #endregion

    #region 其他--------------------------------------------------
    /// <summary>
    /// With physics false, it adds or removes the object's colliders in SimpleWorld's grid. With
    /// physics true, it only enables or disables the colliders. GetComponentsInChildren also
    /// returns obj's own collider, so the main collider is handled again in the loops.
    /// </summary>
    public void DynBlock(GameObject obj, bool add, bool physics = false)
    {
        if (null == obj)
        {
            return;
        }

        if (!physics)//需要寻路
        {
            //主碰撞
            SimpleWorld.GetInstance().DynRasterize(obj.collider, add);

            //子碰撞
            Collider[] cs = obj.GetComponentsInChildren<Collider>();
            for (int i = 0; i < cs.Length; ++i)
            {
                SimpleWorld.GetInstance().DynRasterize(cs[i], add);
            }
        }
        if (physics)//不需要寻路
        {
            if (add)
            {
                //主碰撞
                if (obj.collider != null)
                {
                    obj.collider.enabled = true;
                }
                //子碰撞
                Collider[] cs = obj.GetComponentsInChildren<Collider>();
                for (int i = 0; i < cs.Length; ++i)
                {
                    if (cs[i] != null)
                    {
                        cs[i].enabled = true;
                    }
                }
            }
            else
            {
                //主碰撞
                if (obj.collider != null)
                {
                    obj.collider.enabled = false;
                }
                //子碰撞
                Collider[] cs = obj.GetComponentsInChildren<Collider>();
                for (int i = 0; i < cs.Length; ++i)
                {
                    if (cs[i] != null)
                    {
                        cs[i].enabled = false;
                    }
                }
            }
        }
    }

    /// <summary>
    /// 主角朝向目标NPC -- Test
    /// </summary>
    /// <param name="sheet"></param>
    public void MoveToNpc(NpcSheet sheet)
    {
        if (sheet == null || mUser == null)
        {
            return;
        }
        NPCEntity temp = EntityManager.GetInstance().GetEntityBySheetID(sheet.sheetID.ID) as NPCEntity;
        if (temp == null)
        {
            return;
        }
        mUser.Dir(temp.GetPosition() - mUser.GetPosition());
        temp.Dir(mUser.GetPosition() - temp.GetPosition());
    }

    /// <summary>
    /// 金銮殿围观 -- Test
    /// </summary>
    public void MoveToNearNpc()
    {
        if (mUser == null)
        {
            return;
        }
        if (T3GameClient.Singleton<GameClient>.GetInstance().MapID != 19) //只在 景福宫启用
        {
            return;
        }
        NPCEntity entity = UserController.GetInstance().GetNearFriendlyEntity() as NPCEntity;
        if (entity == null)
        {
            return;
        }
        mUser.SetSpeedModifer(1f);  //寻路前重置移动速度
        GetInstance().MoveToLook(T3GameClient.Singleton<GameClient>.GetInstance().MapID, entity.GetPosition(), entity.GetNpcAlias());
    }

    /// <summary>
    /// 角色掉到地面以下时拉回
    /// </summary>
    public void MakeOverGround()
    {
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
            return;

        var positionY = userEntity.GetPosition().y;
        var normalGround = (positionY >= 0f);
        if (!normalGround)
        {
            userEntity.WantBreakLockAndTP();
        }

    }

    public UserEntity GetUserEntity()
    {
        return mUser;
    }

    /// <summary>
    /// Affects only the user entity; the controller's work type and paths stay as they are.
    /// </summary>
    public static void StopUserCurBehaviour()
    {
        T3GameClient.UserEntity user = T3GameClient.EntityManager.GetInstance().GetUserEntity();
        if (user == null)
        {
            return;
        }
        user.StopMove();
        user.StopUseSkillAI();
        user.StopCannotBreakAnim();
    }
    #endregion

    #region 帮派复仇
    /// <summary>
    /// Shared by both event handlers and their static confirm and cancel callbacks. A field absent
    /// from an event keeps its last value, and a failed TryParse stores 0.
    /// </summary>
    static int mapid, x, y, questId, actionType;
    static long npcID; //uint -> long
    static int line;
    static int camp_id;
    /// <summary>
    /// Reads parameters 0 to 7. Unless the revenge-point setting is on, the event camp (or 4, or 0)
    /// must match the user's camp, and so must the player camp; otherwise it falls back to normal
    /// pathfinding. Example: user 2, event 4, player 2 passes.
    /// </summary>
    public void OnHelpClanRevenge(ClientEvent eve)
    {
        if (eve.GetParametersCout() > 0)
        {
            string mapidStr = string.Empty;
            eve.GetParameterString(ref mapidStr, 0);
            int.TryParse(mapidStr, out mapid);
        }

        if (eve.GetParametersCout() > 1)
        {
            string xStr = string.Empty;
            eve.GetParameterString(ref xStr, 1);
            int.TryParse(xStr, out x);
        }

        if (eve.GetParametersCout() > 2)
        {
            string yStr = string.Empty;
            eve.GetParameterString(ref yStr, 2);
            int.TryParse(yStr, out y);
        }

        if (eve.GetParametersCout() > 3)
        {
            string questStr = string.Empty;
            eve.GetParameterString(ref questStr, 3);
            int.TryParse(questStr, out questId);
        }

        if (eve.GetParametersCout() > 4)
        {
            string actionStr = string.Empty;
            eve.GetParameterString(ref actionStr, 4);
            int.TryParse(actionStr, out actionType);
        }

        if (eve.GetParametersCout() > 5)
        {
            string npcidStr = string.Empty;
            eve.GetParameterString(ref npcidStr, 5);
            long.TryParse(npcidStr, out npcID);
        }

        if (eve.GetParametersCout() > 6)
        {
            string lineStr = string.Empty;
            eve.GetParameterString(ref lineStr, 6);
            int.TryParse(lineStr, out line);
        }

        if (eve.GetParametersCout() > 7)
        {
            string campStr = string.Empty;
            eve.GetParameterString(ref campStr, 7);
            int.TryParse(campStr, out camp_id);
        }

        var userEntity = T3GameClient.EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }

        int playercamp = GetInstance().GetCurPlayrCamp();
        if (!xyjClient.Setting.IsOpenGoToRevengePoint)
        {
            if (!((userEntity.mSSCampType == camp_id || camp_id == 4 || camp_id == 0) && (userEntity.mSSCampType == playercamp || playercamp == 4 || playercamp == 0)))
            {
                OnCancelQusetGoTo();
                return;
            }
        }

        // With a portal available it offers the teleport; otherwise it offers to buy the quick-go
        // item first.
        bool found = QuestMgrEx.GetInstance().GetPortal();
        if (found)
        {
            AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("GoToRevengePoint");	//复仇地点%s中的%d名帮派成员急需物资支持，你需要去吗？
            AffrimManager.GetInstance().OnAffirmed = OnConfirmQusetGoTo;
            AffrimManager.GetInstance().OnCanceled = OnCancelQusetGoTo;
            GameUIManager.instance.ShowWindow("affirm_panel", true);
        }
        else
        {
            AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("BuyQuickGoItem");
            AffrimManager.GetInstance().OnAffirmed = OnConfirmQuickBuy;
            AffrimManager.GetInstance().OnCanceled = OnCancelQusetGoTo;
            GameUIManager.instance.ShowWindow("affirm_panel", true);
        }
    }

    /// <summary>
    /// After the purchase dialog, confirming teleports and cancelling walks.
    /// </summary>
    static void OnConfirmQuickBuy()
    {
        SuperBuyPanel.OnVipAffirmed = OnConfirmQusetGoTo;
        SuperBuyPanel.OnVipCanceled = OnCancelQusetGoTo;
        SuperTradeManager.GetInstance().QuickBuy(PkgSetting.QuickGoItemName);
    }

    /// <summary>
    /// Sends the guild help teleport with the stored NPC ID.
    /// </summary>
    static void OnConfirmQusetGoTo()
    {
        LorvoNor.MsgGuild.SendGuildMemberHelpTelportRequest((ulong)npcID);
    }

    static void OnCancelQusetGoTo()
    {
        // Re-raises the find-path event with the same parameter layout OnUIFindPath reads: 0 map,
        // 1 x, 2 y, 3 sheet or quest id, 4 action type, 5 npc, 6 line, 8 camp. Index 7 is left
        // empty, since OnUIFindPath does not read it.
        int eventId = (int)GameEventID.GEUIFindPath;
        List<string> paramList = new List<string>();
        paramList.Add(mapid.ToString());
        paramList.Add(x.ToString());
        paramList.Add(y.ToString());
        paramList.Add(questId.ToString());
        paramList.Add(actionType.ToString());
        paramList.Add(npcID.ToString());
        paramList.Add(line.ToString());
        paramList.Add(string.Empty);
        paramList.Add(camp_id.ToString());

        // The parameters are attached to the event AddEvent returns; a null return raises nothing.
        ClientEvent eve = ClientEventManager.GetInstance().AddEvent((GameEventID)eventId);
        if (eve != null)
        {
            eve.SetID((GameEventID)eventId);
            for (int i = 0; i < paramList.Count; i++)
                eve.AddParameter(paramList[i]);
        }
    }
    #endregion

    #region 快速传送
    /// <summary>
    /// Reads parameters 0 to 6 only, so the camp check uses whatever camp_id the revenge handler
    /// last stored, or 0.
    /// </summary>
    public void OnUIQuickFindPath(ClientEvent eve)
    {
        if (eve.GetParametersCout() > 0)
        {
            string mapidStr = string.Empty;
            eve.GetParameterString(ref mapidStr, 0);
            int.TryParse(mapidStr, out mapid);
        }

        if (eve.GetParametersCout() > 1)
        {
            string xStr = string.Empty;
            eve.GetParameterString(ref xStr, 1);
            int.TryParse(xStr, out x);
        }

        if (eve.GetParametersCout() > 2)
        {
            string yStr = string.Empty;
            eve.GetParameterString(ref yStr, 2);
            int.TryParse(yStr, out y);
        }

        if (eve.GetParametersCout() > 3)
        {
            string questStr = string.Empty;
            eve.GetParameterString(ref questStr, 3);
            int.TryParse(questStr, out questId);
        }

        if (eve.GetParametersCout() > 4)
        {
            string actionStr = string.Empty;
            eve.GetParameterString(ref actionStr, 4);
            int.TryParse(actionStr, out actionType);
        }

        if (eve.GetParametersCout() > 5)
        {
            string npcidStr = string.Empty;
            eve.GetParameterString(ref npcidStr, 5);
            long.TryParse(npcidStr, out npcID);
        }

        if (eve.GetParametersCout() > 6)
        {
            string lineStr = string.Empty;
            eve.GetParameterString(ref lineStr, 6);
            int.TryParse(lineStr, out line);
        }

        var userEntity = T3GameClient.EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        int playercamp = GetInstance().GetCurPlayrCamp();
        if (!xyjClient.Setting.IsOpenGoToRevengePoint)
        {
            if (!((userEntity.mSSCampType == camp_id || camp_id == 4 || camp_id == 0) && (userEntity.mSSCampType == playercamp || playercamp == 4 || playercamp == 0)))
            {
                OnCancelQusetGoTo1();
                return;
            }
        }

        bool found = QuestMgrEx.GetInstance().GetPortal();
        if (found)
        {
            AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("GoToRevengePoint");
            AffrimManager.GetInstance().OnAffirmed = OnConfirmQusetGoTo1;
            AffrimManager.GetInstance().OnCanceled = OnCancelQusetGoTo1;
            GameUIManager.instance.ShowWindow("affirm_panel", true);
        }
        else
        {
            AffrimManager.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("BuyQuickGoItem");
            AffrimManager.GetInstance().OnAffirmed = OnConfirmQuickBuy1;
            AffrimManager.GetInstance().OnCanceled = OnCancelQusetGoTo1;
            GameUIManager.instance.ShowWindow("affirm_panel", true);
        }
    }

    /// <summary>
    /// Same purchase flow as OnConfirmQuickBuy, leading to the portrait request instead.
    /// </summary>
    static void OnConfirmQuickBuy1()
    {
        SuperBuyPanel.OnVipAffirmed = OnConfirmQusetGoTo1;
        SuperBuyPanel.OnVipCanceled = OnCancelQusetGoTo1;
        SuperTradeManager.GetInstance().QuickBuy(PkgSetting.QuickGoItemName);
    }

    /// <summary>
    /// Sends the request with the user's current camp, the stored map, x, y and line, and zero for
    /// the other arguments.
    /// </summary>
    static void OnConfirmQusetGoTo1()
    {
        var userEntity = T3GameClient.EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        int camp = userEntity.mSSCampType;
        LorvoNor.MsgEntity.SendChangePortraitRequest(camp, (uint)mapid, x, y, 0, (uint)line, 0ul);
    }

    /// <summary>
    /// With only 7 parameters, OnUIFindPath reads the line but uses the user's own camp.
    /// </summary>
    static void OnCancelQusetGoTo1()
    {
        int eventId = (int)GameEventID.GEUIFindPath;
        List<string> paramList = new List<string>();
        paramList.Add(mapid.ToString());
        paramList.Add(x.ToString());
        paramList.Add(y.ToString());
        paramList.Add(questId.ToString());
        paramList.Add(actionType.ToString());
        paramList.Add(npcID.ToString());
        paramList.Add(line.ToString());

        ClientEvent eve = ClientEventManager.GetInstance().AddEvent((GameEventID)eventId);
        if (eve != null)
        {
            eve.SetID((GameEventID)eventId);
            for (int i = 0; i < paramList.Count; i++)
                eve.AddParameter(paramList[i]);
        }
    }

    #endregion

    /// <summary>
    /// False for a null or unselectable NPC, or for any non-zero mPvpClamp.
    /// </summary>
    public bool CheckNpcCanTalk(NPCEntity npcEntity)
    {
        if (npcEntity == null || !npcEntity.CanSelect())
            return false;

        if (npcEntity.mPvpClamp != 0)
            return false;

        return true;
    }
}
