/*
 * Drives auto-walking from the area map to a clicked marker and draws the found path as a row of
 * dots cloned from a template. Move2Target chooses NPC talk or plain position movement by marker
 * type. Both paths record the target with TagMove, subscribe FindTheWay to PathManager's path
 * event and hand the move to AIController, with OnPathEnd as the arrival callback. FindTheWay
 * densifies the path and places pooled dots through UIAreaMapPosTool; an empty path instead
 * triggers one attempt to mount and fly, which UseMountFindPathUpdate retries once flight starts.
 * OnUpdate, which the owner must call each frame, removes the dots after the player has stood
 * still for half a second.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// 传送门、小地图寻路
/// </summary>
public class UIAreaMapPath
{
	/// <summary>
	/// Seconds allowed for flying to begin after RideMount before the mount retry is dropped.
	/// </summary>
	private const float C_UP_MOUNT_OUT_TIME = 0.3f;

	private Common.EMountFlyState m_MountFlyState;
    protected UserEntity mUserEntity;
    protected Transform mUserTran;

    protected Transform mTempleteTran;
    protected Transform mParentTran;
    protected UIAreaMapPosTool mAreaPosTool;

    /// <summary>
    /// Seconds without a transform change after which the player counts as stopped and the dots are
    /// removed.
    /// </summary>
    private float m_StopJudgeTime = 0.5f;
    protected float mStopTime = 0;
    protected CMarkInfo mCurrentInfo;
    private Vector3 m_TargetPos = Vector3.zero;
    protected Vector3 mTempVec3 = new Vector3();
    protected bool mPathing = false;
    protected CUIAreaMapPanel mAreaPanel;

    public List<Vector3> pathList = new List<Vector3>();
    /// <summary>
    /// Spacing, in world units, between interpolated dots; see ComputePoint.
    /// </summary>
    public uint mPointDis = 3;

    /// <summary>
    /// Dot transforms that are hidden and ready for reuse; mCurrentPoints holds the ones on screen.
    /// </summary>
    protected List<Transform> mCache = new List<Transform>();

    protected List<Transform> mCurrentPoints = new List<Transform>();

	private ushort m_MapId = 0;
	private uint m_NpcSheetId = 0;
	private bool m_NeedUseMountFindPath = false;
	/// <summary>
	/// Time.time deadline for the mount retry; 0 means no retry is pending.
	/// </summary>
	private float m_UseMountOutTime = 0f;

	protected UserEntity userEntity
	{
		get
		{
			if (mUserEntity == null)
			{
				mUserEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
				m_MountFlyState = mUserEntity.m_MountFlyState;
			}

			return mUserEntity;
		}
	}

	protected Transform userTran
	{
		get
		{
			//骑乘时切换骑乘状态，需要刷新userTran。
			if (mUserTran == null || m_MountFlyState != userEntity.m_MountFlyState)
			{
				if (userEntity == null)
				{
					return null;
				}

				m_MountFlyState = userEntity.m_MountFlyState;

				Instance inst = userEntity.GetPosInstance();
				if (inst == null)
				{
					return null;
				}

				GameObject objGame = inst.InstanceObject;
				if (objGame == null)
				{
					return null;
				}
				mUserTran = objGame.transform;
			}
			return mUserTran;
		}
	}

    protected CMarkInfo currentInfo
    {
        set
        {
            // Reassigning the same marker does nothing. Replacing a marker calls MoveEnd on the
            // old one, and setting null also calls MoveEnd(null), so clearing an active marker
            // notifies the panel twice.
            if (mCurrentInfo == value)
            {
                return;
            }

            if (mCurrentInfo != null && mAreaPanel != null)
            {
                mAreaPanel.MoveEnd(mCurrentInfo);
            }

            mCurrentInfo = value;

            if (mCurrentInfo == null && mAreaPanel != null)
            {
                mAreaPanel.MoveEnd(mCurrentInfo);
            }
        }
    }

    public void Init(Transform templete, Transform parent, UIAreaMapPosTool areaPosTool)
    {
        mTempleteTran = templete;
        mParentTran = parent;
        mAreaPosTool = areaPosTool;
    }

    public void Move2Target(CMarkInfo info, CMapMarkInfo mapInfo)
    {
        if (info == null || mapInfo == null)
        {
            return;
        }
        
        currentInfo = info;

        mTempVec3.Set(info.mapX, info.mapY, info.mapZ);

        switch (info.type)
        {
            //NPC
            case (int)ePOINT_TYPE.ePOINT_NPCVISIBLE:
                MoveToNPC(mapInfo.id, mTempVec3, info);
                break;
            //传送门
            case (int)ePOINT_TYPE.ePOINT_AREAPORT:
                Move2Pos(mapInfo.id, mTempVec3);
                break;
            //怪物（AI打怪）
            case (int)ePOINT_TYPE.ePOINT_MONSTERVISIBLE:
				{
					Move2Pos(mapInfo.id, mTempVec3);
				}
                break;
        }
    }

    public void Move2Pos(ushort mapID, Vector3 pos)
    {
		TagMove(mapID, 0, pos);
		// Subscribed before the move is requested, so the path computed for this move reaches
		// FindTheWay.
		Singleton<PathManager>.GetInstance().OnFindWayOnce += FindTheWay;
        AIController.GetInstance().MoveToPosByAI(pos, OnPathEnd);
    }

	public void TagMove(ushort mapId, uint npcSheetId, Vector3 pos)
	{
		m_TargetPos = pos;
		m_MapId = mapId;
		m_NpcSheetId = npcSheetId;
		// Re-arms the single mount retry for this new target.
		m_NeedUseMountFindPath = true;
	}

    public void Clear()
    {
        mPathing = false;
        mStopTime = 0;

        for (int i = 0; i < mCurrentPoints.Count; i++)
        {
            Transform tran = mCurrentPoints[i];
            if (tran == null)
            {
                continue;
            }

            mCurrentPoints[i].gameObject.SetActive(false);
            tran.gameObject.name = "-1";
            if (!mCache.Contains(tran))
            {
                // The Contains check keeps the same transform from entering the pool twice.
                mCache.Add(tran);
            }

        }

        mCurrentPoints.Clear();
    }

    protected void MoveToNPC(ushort mapID, Vector3 pos, CMarkInfo info)
    {
        uint sheetId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(info.sheetName);

        // NPC的sheetId为0，直接按照坐标移动    
        if (sheetId == 0)
        {
            Move2Pos(mapID, pos);
            return;
        }

		TagMove(mapID, sheetId, pos);
		Singleton<PathManager>.GetInstance().OnFindWayOnce += FindTheWay;
		AIController.GetInstance().MoveToTalk(mapID, pos, sheetId, OnPathEnd);
    }

    protected void OnPathEnd()
    {
        currentInfo = null;
        Clear();
    }

    protected void FindTheWay(Vector3[] pathPos)
    {
		if (pathPos == null || pathPos.Length < 1)
		{
			// The mount retry runs at most once per TagMove. If it is not started, the path is
			// dropped and the failure message is shown.
			bool bRet = StartUseMountFindPath();
			if (!bRet)
			{
				pathList.Clear();
				Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("AREA_MAP_PATH_FAILED");
			}

            return;
        }
		pathList.Clear();
		DisposeTheWays(pathPos);
        CreatePoints();
    }
    
    protected void DisposeTheWays(Vector3[] pathPos)
    {
        pathList.Clear();
        if (pathPos == null)
        {
            return;
        }

        for (int i = 0; i < pathPos.Length; i++)
        {
            Vector3 pos = pathPos[i];
            if (i > 0)
            {
                // The first point is kept as is; each later point is joined to the last stored
                // point through ComputePoint.
                SmoothAdd(pos);
            }
            else
            {
                pathList.Add(pos);
            }
        }
    }

    protected void SmoothAdd(Vector3 targetPos)
    {
        if (pathList == null)
        {
            return;
        }

        if (pathList.Count < 1)
        {
            pathList.Add(targetPos);
            return;
        }

        List<Vector3> ps = ComputePoint(pathList[pathList.Count - 1], targetPos);
        for (int i = 0; i < ps.Count; i++)
        {
            pathList.Add(ps[i]);
        }
    }

    protected List<Vector3> ComputePoint(Vector3 pos, Vector3 targetPos)
    {
        List<Vector3> ps = new List<Vector3>();
        float dis = Vector3.Distance(targetPos, pos);

        if (dis <= mPointDis)
        {
            ps.Add(targetPos);
            return ps;
        }

        // Example with mPointDis 3: from (0,0,0) to (10,0,0), the distance 10 gives count 3 and a
        // step of 10/3. This adds points at x 3.33, 6.67 and 10, then the target. A distance of 3
        // or less adds only the target.
        uint count = (uint)(dis / mPointDis);
        Vector3 dir = Vector3.Normalize(targetPos - pos);
        Vector3 cur = dir * (dis / count);

        for (uint i = 0; i < count; i++)
        {
            ps.Add(pos + cur * (i + 1));
        }

        ps.Add(targetPos);
        return ps;
    }

    protected Transform GetPointTran()
    {
        Transform tran = null;
        if (mCache.Count > 0)
        {
            // Pooled transforms are reused oldest first.
            tran = mCache[0];
            mCache.RemoveAt(0);
            return tran;
        }

        if (mTempleteTran == null)
        {
            return null;
        }

        GameObject obj =  UnityEngine.Object.Instantiate(mTempleteTran.gameObject) as GameObject;
        if (obj == null)
        {
            return null;
        }

        tran = obj.transform;
        // New dots are parented under mParentTran with a reset local transform, so the pos tool's
        // local coordinates apply directly.
        tran.parent = mParentTran;
        tran.localEulerAngles = Vector3.zero;
        tran.localScale = Vector3.one;
        tran.localPosition = Vector3.zero;

        return tran;
    }

    protected void CreatePoints()
    {
        // Returns any previous dots to the pool before the new path is drawn.
        Clear();

        // Set even when there is no pos tool, so the stop check in OnUpdate still runs.
        mPathing = true;

        if (mAreaPosTool == null)
        {
            return;
        }

        for (int i = 0; i < pathList.Count; i++)
        {
            Transform tran = GetPointTran();
            tran.name = "point" + i;
            tran.gameObject.SetActive(true);
            mAreaPosTool.SetTranPosByWorld(tran, pathList[i]);

            mCurrentPoints.Add(tran);
        }
    }

    public void OnUpdate()
    {
		UseMountFindPathUpdate();

        if (!mPathing || userTran == null)
        {
            return;
        }

        // Unity sets hasChanged whenever the transform moves. Resetting it here lets the next
        // frame detect further movement, and any movement restarts the stop timer.
        if (userTran.hasChanged)
        {
            userTran.hasChanged = false;
            mStopTime = 0;
            return;
        }

        if (mStopTime < m_StopJudgeTime)
        {
            mStopTime += Time.deltaTime;
            return;
        }

        Clear();
    }

	private void UseMountFindPathUpdate()
	{
		if (m_UseMountOutTime == 0f)
		{
			return;
		}


		// Past the deadline, the retry is abandoned without moving.
		if(Time.time > m_UseMountOutTime)
		{
			m_UseMountOutTime = 0f;
			return;
		}

		// Not flying yet, so keep waiting until flight starts or the deadline passes.
		if (!SimpleWorld.Flying)
		{
			return;
		}
        m_UseMountOutTime = 0f;
		if (m_NpcSheetId != 0)
		{
			// Re-issues the original request: talk for an NPC target, plain movement otherwise.
			Singleton<PathManager>.GetInstance().OnFindWayOnce += FindTheWay;
			AIController.GetInstance().MoveToTalk(m_MapId, m_TargetPos, m_NpcSheetId, OnPathEnd);
		}
		else
		{
			Singleton<PathManager>.GetInstance().OnFindWayOnce += FindTheWay;
			AIController.GetInstance().MoveToPosByAI(m_TargetPos, OnPathEnd);
		}
	}

	private bool StartUseMountFindPath()
	{
		if (!m_NeedUseMountFindPath)
		{
			return false;
		}

		m_NeedUseMountFindPath = false;

		// No mount attempt is made when AIController reports none is needed, when there is no
		// player, or when the player is in combat mode.
		if (!AIController.GetInstance().IfNeedTryMountFindPath())
		{
			return false;
		}

        UserEntity controlledplayer = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if(controlledplayer == null || controlledplayer.GetMode() == MBEHAV.EMode.COMBAT)
        {
            return false;
        }
		
        Singleton<MountManager>.GetInstance().RideMount();
		m_UseMountOutTime = C_UP_MOUNT_OUT_TIME + Time.time;

		return true;
	}
}
