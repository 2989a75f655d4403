/*
 * Moves the camera's focus point from the local player, entity 0, toward targetPos, holds it
 * there, then brings it back to the player. Play places a shared helper object at the player and
 * hands it to SmoothCameraAdvanced.FocusOn. Update moves the helper in phases timed from Play, and
 * Stop refocuses on the player's own object.
 */
using UnityEngine;
using T3GameClient;

public class CameraMove : SPEBaseEngine 
{
    public float toTime;	
    public float stayTime;	
    public float backTime;
	public Vector3 targetPos;	
	private float mStartTime;			
	private float mEndToTime;			
	private float mEndStayTime;		
	private float mEndTime;			
	private Vector3 mDistance;			

	/// <summary>
	/// Static and kept across scene loads, so every CameraMove moves the same helper.
	/// </summary>
	private static GameObject target = null;
    
    void Awake()
	{
		if (target == null)
		{
			target = new GameObject("CameraMoveTarget");
			GameObject.DontDestroyOnLoad(target);
		}

		enabled = false;
	}

    public override void Play()
    {
    	if(IsPlaying())
    		return;
		
		// 初始化
		UserEntity _me = Singleton<EntityManager>.GetInstance().GetEntity(0) as UserEntity;
		if(_me == null || _me.GetInstance().InstanceObject == null)
			return;

		CameraMove.target.transform.position = _me.GetInstance().Pos;
		SmoothCameraAdvanced.FocusOn( CameraMove.target.transform );

		// 准备好数据
		mStartTime = Time.time;
		// Example: Play at Time.time 10 with toTime 1, stayTime 2 and backTime 1 gives phase ends
		// at 11, 13 and 14.
		mEndToTime = mStartTime + this.toTime;
		mEndStayTime = mEndToTime + this.stayTime;
		mEndTime = mEndStayTime + backTime;
		mDistance = targetPos - _me.GetInstance().InstanceObject.transform.position;

		enabled = true;
    }

    public override void Stop()
    {
    	if(!IsPlaying())
    		return;

		UserEntity _me = Singleton<EntityManager>.GetInstance().GetEntity(0) as UserEntity;
		if(_me == null || _me.GetInstance().InstanceObject == null)
			return;

		SmoothCameraAdvanced.FocusOn( _me.GetInstance().InstanceObject.transform );

    	enabled = false;
    }

    private void Update()
    {
    	if(!IsPlaying())	
    		return;
		
		// 1 还没开始在演出
		if (Time.time < mStartTime)
		    return;
		
		// 2 拉近
		else if (Time.time >= mStartTime && Time.time < mEndToTime)
		{	
			float _toTime = mEndToTime - mStartTime;
			// Each frame adds the share of mDistance matching the frame time, so over toTime the
			// helper travels about the whole offset.
			Vector3 _timeSpan = this.mDistance * (Time.deltaTime / _toTime);
			CameraMove.target.transform.position += _timeSpan;
		}
		// 3 保持
		else if(Time.time >= mEndToTime && Time.time < mEndStayTime)
		{
			//Do Nothing.
		}
		// 4 拉回
		else if(Time.time >= mEndStayTime && Time.time < mEndTime)
		{
			EntityCL _me = Singleton<EntityManager>.GetInstance().GetEntity(0);
			if(_me == null)	
				return;
			this.mDistance = this.targetPos - _me.GetPosition();
			// Recomputed from the player's current position. The factor falls from 1 to 0, so the
			// helper starts this phase at targetPos and ends it at the player.
			Vector3 _timeSpan = this.mDistance * (mEndTime - Time.time) / backTime;
		    CameraMove.target.transform.position = _me.GetPosition() + _timeSpan;
		}
		// 5 完	
		else
		{
            Stop();
		}
    }
}
