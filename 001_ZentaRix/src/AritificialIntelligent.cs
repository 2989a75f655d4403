/*
 * Drives a robot client's player entity with no user input. On a throttled tick it fights monsters
 * inside a dungeon, enters a random dungeon after a quiet spell, or walks a pathfinding route to a
 * random function NPC, and now and then sends chat. Movement steps the shared reference pose in
 * GameClient and sends each new position to the server through SetPosition. PathManager hands
 * routes back through the FindPathSuccessed callback that Update registers, and VisitNPC consumes
 * them one waypoint per tick.
 */
using Common;
using System;
using T3GameClient;
using LorvoNor;
using BellaZo;
using UnityEngine;
using System.Text;
using Random = System.Random;

class AritificialIntelligent : Singleton<AritificialIntelligent>
{
    /// <summary>
    /// Seconds between bot ticks; MoveTowards also uses it as the time a step covers, so a step is
    /// mSpeed * 0.5 = 2 units.
    /// </summary>
    private float mOperateDeltaTime = 0.5f;
    private float mLastOperateTime = 0;

    private float mSpeed = 4;
    /// <summary>
    /// Half-width of the square box used by isArrived: within it the bot casts skills, outside it
    /// the bot walks closer.
    /// </summary>
    private float mFightingRadius = 2;
    private float mWalkRadius = 1;
    private float mChangeDirectionTime = 1f;

    private const byte mTotalSkill = 4;
    /// <summary>
    /// Runs 1,2,3,4,0,1… in executeSkill and picks which skill variant to send.
    /// </summary>
    private byte mSkillCycle = 0;

    private const byte mTotalDirection = 4;
    private byte mDirection = 0;
    private float mLastChangeDirectionTime = 0;

    private float mLastSpeakTime = 0;
    private float mSpeakDeltaTime = 30;

    private float mLastFightTime = 0;
    private float mFightDeltaTime = 40;

    private UserEntity mBotEntity = null;
    private NPCEntity mTargetNpcEntity = null;

    /// <summary>
    /// Scratch vector shared by most helpers; MoveTowards overwrites it, so callers pass it by
    /// value before it changes.
    /// </summary>
    private Vector3 mTempPostion = new Vector3();
    private Vector3 mTempPosition2 = new Vector3();

    private static Random sRandom = new Random();
    private static StringBuilderEx sStrBuilder = new StringBuilderEx(32);

    /// <summary>
    /// Waypoints filled by FindPathSuccessed and walked by VisitNPC; null means no route.
    /// </summary>
    private Vector3[] mWalkPath = null;
    private int mPathIndex = 0;

    public void Update()
    {
        //进程模式修改
        if (Global.IsMainClient())
        {
            // Only non-main client processes run the bot logic.
            return;
        }

        if (Singleton<PathManager>.GetInstance().OnFindWay == null)
        {
            // Registers the route callback once; later calls see it is already set.
            Singleton<PathManager>.GetInstance().OnFindWay = FindPathSuccessed;
        }

        if (mBotEntity == null)
        {
            mBotEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            // Keeps the height at 0 while the player entity is looked up, since every move below
            // works on the XZ plane.
            Singleton<GameClient>.GetInstance().mRefPoseY = 0;

            if (mBotEntity != null)
            {
                // Runs once, on the tick the entity is first found.
                Init();
            }
        }

        if (mBotEntity == null)
        {
            return;
        }

        // Throttles everything below to one pass every mOperateDeltaTime seconds.
        if (Time.time - mLastOperateTime < mOperateDeltaTime)
        {
            return;
        }
        mLastOperateTime = Time.time;

        //进入副本
        if (Singleton<DungeonManager>.GetInstance().DungeonPlaying())
        {
            // Refreshing this while in a dungeon means the 40-second re-entry timer only starts
            // after leaving it.
            mLastFightTime = Time.time;
            Fight();
        }
        else if (Time.time - mLastFightTime > mFightDeltaTime)
        {
            goToFight();
            //重置NPC寻路线路
            mTargetNpcEntity = null;
            // Drops the NPC route so walking starts fresh once the dungeon is left.
            mWalkPath = null;
        }
        else
        {
            VisitNPC();
        }

        if (Time.time - mLastSpeakTime < mSpeakDeltaTime)
        {
            return;
        }
        mLastSpeakTime = Time.time;

        // Next(0,50) returns 0..49, so only one check in 50 (at most one every 30 seconds) leads
        // to chat.
        int value = sRandom.Next(0, 50);
        if (value == 1)
        {
            Complain();
        }
    }

    private void Init()
    {
        //开启挂机刷怪
        Singleton<ChatManager>.GetInstance().SendChannelChat(TChatChannel.system, "ug 100", false);

        //退出副本
        Singleton<DungeonManager>.GetInstance().LeaveDungeon();
    }

    #region goto fight中的方法 打怪流程

    private void Fight()
    {
        // Prefers the entity the player has selected, then falls back to the first nearby monster.
        NPCEntity targetNPC = Singleton<EntityManager>.GetInstance().GetEntity(mBotEntity.Selection) as NPCEntity;
        if (targetNPC == null)
        {
            targetNPC = Singleton<EntityManager>.GetInstance().GetFirstAroundEntity(NPCType.Monster) as NPCEntity;
        }
        if (targetNPC == null)
        {
            return;
        }

        BlinkIfTooFar(targetNPC);

        // Cast when inside the box, for example a monster 1.5 units off on x and z; otherwise take
        // one step toward it.
        if (isArrived(targetNPC.GetS2CPositon(), mFightingRadius))
        {
            executeSkill(targetNPC);
        }
        else
        {
            mTempPostion = targetNPC.GetS2CPositon();
            mTempPostion.y = 0;
            MoveTowards(mTempPostion);
        }
    }

    private void BlinkIfTooFar(NPCEntity entity)
    {
        // Target more than 10 units away on x or z: jump straight onto its XZ position instead of
        // walking.
        if (entity.GetS2CPositon().x - Singleton<GameClient>.GetInstance().mRefPoseX > 10 ||
            entity.GetS2CPositon().x - Singleton<GameClient>.GetInstance().mRefPoseX < -10 ||
            entity.GetS2CPositon().z - Singleton<GameClient>.GetInstance().mRefPoseZ > 10 ||
            entity.GetS2CPositon().z - Singleton<GameClient>.GetInstance().mRefPoseZ < -10)
        {
            mTempPostion.Set(entity.GetS2CPositon().x, 0, entity.GetS2CPositon().z);
            SetPosition(mTempPostion);
        }
    }

    #endregion

    /// <summary>
    /// 逛逛无人出没的地方
    /// </summary>
    private void VisitNPC()
    {
        if (mTargetNpcEntity == null)
        {
            // GetRandomNpc often returns null, so picking a target can take several ticks.
            mTargetNpcEntity = GetRandomNpc();
            if (mTargetNpcEntity == null)
            {
                return;
            }

            mTempPostion.Set(Singleton<GameClient>.GetInstance().mRefPoseX, 0, Singleton<GameClient>.GetInstance().mRefPoseZ);
            mTempPosition2 = mTargetNpcEntity.GetS2CPositon();
            mTempPosition2.y = 0;
            // The route comes back in mWalkPath through FindPathSuccessed; the index restarts for
            // the new route.
            Singleton<PathManager>.GetInstance().MoveToPosition(mTempPostion, mTempPosition2);
            mPathIndex = 0;
        }

        if (mWalkPath == null || mWalkPath.Length == 0)
        {
            // With no usable route, the target is dropped and another NPC is picked on a later
            // tick; this also happens after a finished route is cleared.
            mTargetNpcEntity = null;
            return;
        }

        mTempPostion = mWalkPath[mPathIndex];
        mTempPostion.y = 0;

        if(isArrived(mTempPostion, mWalkRadius))
        {
            // On the last waypoint the route is cleared; otherwise the next tick aims at the next
            // point.
            if (mPathIndex == mWalkPath.Length - 1)
            {
                mWalkPath = null;
                mPathIndex = 0;
            }
            else
            {
                mPathIndex++;
            }
        }
        else
        {
            MoveTowards(mTempPostion);
        }
    }

    private void HaveAWalk()
    {
        if (Time.time - mLastChangeDirectionTime > mChangeDirectionTime)
        {
            mLastChangeDirectionTime = Time.time;
            mDirection ++;
            // Turns through four directions, changing once per mChangeDirectionTime seconds, and
            // targets a point 5 units from the current position.
            if (mDirection == mTotalDirection)
            {
                mDirection = 0;
            }
        }

        mTempPostion.Set(Singleton<GameClient>.GetInstance().mRefPoseX, 0, Singleton<GameClient>.GetInstance().mRefPoseZ);
        switch (mDirection)
        {
            case 0:
                mTempPostion.x += 5;
                break;
            case 1:
                mTempPostion.z += 5;
                break;
            case 2:
                mTempPostion.x -= 5;
                break;
            default:
                mTempPostion.z -= 5;
                break;
        }
        MoveTowards(mTempPostion);
    }

    private void Complain()
    {
        Singleton<ChatManager>.GetInstance().SendChannelChat(TChatChannel.universe, "hello, it's said i'm a bot, i fill frustrated about this", false);
        Singleton<ChatManager>.GetInstance().SendChannelChat(TChatChannel.say, "It's said tommorow is Sunnday? Ohh, It's just a funny Story", false);
    }

    //放轮换大招
    private void executeSkill(NPCEntity entity)
    {
        QuickList<uint> targetList = new QuickList<uint>();
        targetList.Add(entity.GetDatasetId());

        mSkillCycle++;
        // Counter goes 1,2,3,4 then wraps to 0, so of each five casts three send skill 1 (values
        // 0,1,2) and two send skill 2 (values 3,4).
        if (mSkillCycle > mTotalSkill)
        {
            mSkillCycle = 0;
        }

        if (mSkillCycle < mTotalSkill - 1)
        {
            MsgPhrase.SendExecuteToServer(0, 1, 0, ref targetList, false, false, 0, 0, 0);
        }
        else
        {
            MsgPhrase.SendExecuteToServer(0, 2, 0, ref targetList, false, false, 0, 0, 0);
        }
    }

    private bool isDangerous()
    {
        return true;
    }

    private void drinkRed()
    {

    }

    private void drinkBlue()
    {
    }

    //重新进副本
    private void goToFight()
    {
        DgListSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByName("list_00_xlc.dglist") as DgListSheet;
        int len = sheet.DungeonList.Length;
        // Next(0,len) gives an index from 0 to len-1.
        int random = sRandom.Next(0, len);
        DungeonSheet dungeonSheet = Singleton<SheetManager>.GetInstance().GetSheetByName(sheet.DungeonList[random]) as DungeonSheet;
        if (dungeonSheet == null)
        {
            return;
        }

        MsgDungeon.SendEnterDungeon(dungeonSheet.sheetID.ID, 0, 0);
    }

    private bool isArrived(Vector3 pos, float radius)
    {
        // Square test on x and z only, with strict bounds: a point exactly radius away on one axis
        // does not count.
        if (pos.x - Singleton<GameClient>.GetInstance().mRefPoseX < radius &&
            pos.x - Singleton<GameClient>.GetInstance().mRefPoseX > -radius &&
            pos.z - Singleton<GameClient>.GetInstance().mRefPoseZ < radius &&
            pos.z - Singleton<GameClient>.GetInstance().mRefPoseZ > -radius)
        {
            return true;
        }
        return false;
    }

    private void MoveTowards(Vector3 pos)
    {
        mTempPostion.Set(Singleton<GameClient>.GetInstance().mRefPoseX, 0, Singleton<GameClient>.GetInstance().mRefPoseZ);
        // Moves a fixed 2 units toward pos on the XZ plane, e.g. from (0,0,0) toward (10,0,0)
        // lands at (2,0,0); if pos is the current spot, the zero vector keeps the bot still.
        SetPosition((pos - mTempPostion).normalized * mSpeed * mOperateDeltaTime + mTempPostion);
    }

    private void SetPosition(Vector3 pos)
    {
        // Updates the local reference pose first, so isArrived and MoveTowards see the new spot on
        // the next tick.
        Singleton<GameClient>.GetInstance().mRefPoseX = pos.x;
        Singleton<GameClient>.GetInstance().mRefPoseY = pos.y;
        Singleton<GameClient>.GetInstance().mRefPoseZ = pos.z;
        int iClintPosX = 0;
        int iClintPosY = 0;
        int iClintPosZ = 0;
        GameClient.ClientPosToServerPos(pos.x, pos.y, pos.z, ref iClintPosX, ref iClintPosY, ref iClintPosZ);
        // Converts the entity's wanted orientation, shifted by 90 degrees, from degrees to
        // radians.
        float fClintOrg = (mBotEntity.GetWantOrg() - 90) / 180f * 3.1415925f;

        MsgEntity.C2SUpdatePosition(iClintPosX, iClintPosY, iClintPosZ, fClintOrg, iClintPosX, iClintPosY, 1, false);
    }

    private void FindPathSuccessed(Vector3[] pathPos)
    {
        mWalkPath = pathPos;
    }

    private NPCEntity GetRandomNpc()
    {
        // Tries one entity id from 1 to 29 and keeps it only if it is a function NPC.
        int random = sRandom.Next(1, 30);
        NPCEntity entity = Singleton<EntityManager>.GetInstance().GetEntity(random) as NPCEntity;
        if (entity != null && entity.GetNPCType() == NPCType.FuncNpc)
        {
            return entity;
        }
        return null;
    }

    private void SpeakFindNpc()
    {
        sStrBuilder.Length = 0;
        sStrBuilder.AppendFormat("i'm visitng you for my master's command, dear {0}", mTargetNpcEntity.GetShortName());

        Singleton<ChatManager>.GetInstance().SendChannelChat(TChatChannel.say, sStrBuilder.ToString(), false);
    }
}
