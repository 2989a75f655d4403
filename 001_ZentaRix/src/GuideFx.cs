/*
 * Shows an arrow effect one unit from the player that points toward a guide destination. The
 * target arrives as server coordinates through the GuidePath event, or as client x/z through
 * ReciveGuideDst. beginGuide then creates or moves the arrow. Update must run every frame: it
 * keeps the arrow beside the player, hides it during stories, and stops it on arrival or when no
 * dungeon is playing. A target of Vector3.zero means no active guide.
 */
using Common;
using System;
using UnityEngine;
using T3GameClient;

class GuideFx : Singleton<GuideFx>
{
    /// <summary>
    /// Vector3.zero serves as the idle marker, so a destination exactly at the origin is treated as
    /// no guide.
    /// </summary>
    Vector3 mTargetPos = Vector3.zero;
    const float mFxHeight = 0.1f;
    Vector3 mTempVector3;
    ParticleInstance mFx = null;

    public void Init()
    {
        // Removing the handler before adding it keeps a single registration when Init runs more
        // than once.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GuidePath, this.OnReciveGuideDst);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GuidePath, this.OnReciveGuideDst);
    }

    void OnReciveGuideDst(ClientEvent eve)
    {
        int x = 0;
        int y = 0;
        eve.GetParameterInt32(ref x, 0);
        eve.GetParameterInt32(ref y, 1);
        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (entity == null)
        {
            // With no player entity yet, the same coordinates are queued again as a new GuidePath
            // event with a 1.0 time lapse, so the guide is retried later.
            ClientEvent pEvent = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GuidePath);
            if (pEvent != null)
            {
                pEvent.SetID(GameEventID.GuidePath);
                pEvent.AddParameter(x);
                pEvent.AddParameter(y);
                pEvent.SetTimeLapse(1.0f);
            }
            return;
        }

        GameClient.ServerPosToClientPos(x,y,0,ref mTargetPos.x, ref mTargetPos.y, ref mTargetPos.z);
        // Height comes from the player plus mFxHeight, not from the server position.
        mTargetPos.y = entity.GetPosition().y + mFxHeight;
        beginGuide();
    }
    public void ReciveGuideDst(int x, int z)
    {
        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (entity == null)
            return;

        mTargetPos.x = x;
        mTargetPos.z = z;
        mTargetPos.y = entity.GetPosition().y + mFxHeight;
        beginGuide();
    }
    private void beginGuide()
    {
        if (mFx == null)
        {
            // The arrow is created once and reused. Later guides only move it.
            mFx = Singleton<FxManager>.GetInstance().CreateParticleInstance("u_arrow_01",GetWantPos(), 10, false, true);
        }
        else
        {
            mFx.Pos = GetWantPos();
        }
        if (mFx == null)
            return;
        
        mFx.SetActive(true);
        mFx.LookAtTarget(mTargetPos, true);

        mFx.Play();
    }
    public void Update()
    {
        if (mTargetPos == Vector3.zero)
            return;
        if (mFx == null)
            return;
        if (IsArrived())
        {
            OnArrived();
            return;
        }

        mFx.Pos = GetWantPos();
        mFx.LookAtTarget(mTargetPos, true);
        if (Singleton<StoryManager>.GetInstance().mIsPlayingStory)
        {
            mFx.SetActive(false);
        }
        else
        {
            mFx.SetActive(true);
        }

        // Leaving the dungeon ends the guide the same way arrival does.
        if (!Singleton<DungeonManager>.GetInstance().DungeonPlaying())
        {
            OnArrived();
        }
        
    }
    private float GetVoidRadius()
    {
		// Falls back to 6 when no settings are loaded.
		if (xyjClient.Setting == null) {
			return 6f;

		}
        return xyjClient.Setting.GuideFxVoidRadius; 
    }
    private bool IsArrived()
    {
        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (entity == null)
            return true;
        // The test is a square per axis, not a circle. With radius 6, dx 5 and dz 5 count as
        // arrived even though the distance is about 7.07.
        if (Math.Abs(mTargetPos.x - entity.GetPosition().x) < GetVoidRadius())
        {
            if (Math.Abs(mTargetPos.z - entity.GetPosition().z) < GetVoidRadius())
            {
                return true;
            }
        }
        return false;
    }
    private void OnArrived()
    {
        // Resetting the target makes Update return early until a new guide starts.
        mTargetPos = Vector3.zero;
        mFx.Stop();
        mFx.SetActive(false);
    }
    private Vector3 GetWantPos()//获取箭头的的坐标，人物坐标加上一个单位向量组成
    {
        UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        mTempVector3 = entity.GetPosition();
        mTempVector3.y += mFxHeight;
        // Adds a unit vector toward the target. For example, with the player at the origin and the
        // target at (10, 0.1, 0), the arrow sits at (1, 0.1, 0).
        mTempVector3 += (mTargetPos - mTempVector3).normalized;
        return mTempVector3;
    }
}
