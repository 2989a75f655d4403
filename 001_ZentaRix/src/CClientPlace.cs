/*
 * Hard-coded circular zones on a map, plus a singleton that reports which zones contain a
 * position. CClientPlaceManager builds its list once in its constructor. GetInPlaceID then asks
 * each place's IsInPlace in turn and collects matching IDs through ComonAlgorithm.AddToSortList,
 * so callers get them as an ordered list.
 */
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

#region 定点

// 固定地点，客户端植入客户端算法
public class CClientPlace
{
    public const int InvalidClientPlaveID = -1;

    private int mID; 
    private ushort mMapID;
    private Vector3 mBase;
    /// <summary>
    /// The squared radius is stored so IsInPlace can compare against sqrMagnitude without a square
    /// root; SetRadius keeps it squared too.
    /// </summary>
    private float mSqrRadius;

    public CClientPlace(int nID, ushort uMapID, Vector3 v3Base, float fRadius)
    {
        mID = nID;
        mMapID = uMapID;
        mBase = v3Base;
        mSqrRadius = fRadius * fRadius;
    }

    public int GetID()
    {
        return mID;
    }

    public void SetBase(Vector3 v3Pos)
    {
        mBase = v3Pos;
    }

    public void SetRadius(float fRadius)
    {
        mSqrRadius = fRadius * fRadius;
    }

    public bool IsInPlace(ushort uMapID, Vector3 v3Pos, bool needY = false)
    {
        if (this.mMapID != uMapID)
        {
            return false;
        }

        Vector3 v3Offset = v3Pos - mBase;
        // By default the height difference is dropped, so the zone is a vertical cylinder; with
        // needY it becomes a sphere.
        if (!needY)
        {
            v3Offset.y = 0;
        }
        if (v3Offset.sqrMagnitude > mSqrRadius)
        {
            return false;
        }

        return true;
    }
}

public class CClientPlaceManager: Singleton<CClientPlaceManager>
{
    private List<CClientPlace> mPlaceList; 
    public CClientPlaceManager()
    {
        List<CClientPlace> PlaceList = new List<CClientPlace>();
        PlaceList.Add(new CClientPlace(1, 9, new Vector3(92,0,57), 12));
        mPlaceList = PlaceList;
    }

    //查找当前坐标位于哪些场景，从小到大的顺序写入inPlaceIDList
    public List<int> GetInPlaceID(ushort mapID, Vector3 vec3Pos, bool needY = false)
    {
        if (mPlaceList == null)
        {
            return null;
        }
        
        // This stays null when no place matches, so callers get null rather than an empty list.
        List<int> inPlaceIDList = null;
        for (int i = 0; i < mPlaceList.Count; ++i)
        {
            CClientPlace Place = mPlaceList[i];
            if (Place == null)
            {
                continue;
            }
            if (Place.IsInPlace(mapID, vec3Pos, needY))
            {
                ComonAlgorithm.AddToSortList(ref inPlaceIDList, Place.GetID());
            }
        }

        return inPlaceIDList;
    }
}

#endregion
