using UnityEngine;
using SimpleAI.Navigation;

/// <summary>
/// The walkable grid as a component: the path terrain the path manager plans on. It answers
/// from the game's grid map (SimpleWorld), so the block file loaded there is what it sees;
/// heights come from the heightmap component on the same object when there is one.
/// </summary>
public class PathGridComponent : MonoBehaviour, IPathTerrain
{
    public int GetNeighbors(int index, ref int[] neighbors)
    {
        return SimpleWorld.GetInstance().GetNeighbors(index, ref neighbors);
    }

    /// <summary>
    /// SimpleWorld only answers whether an index is on the map, and valid indices run from 0
    /// upwards without gaps, so the count is the first index found out of bounds.
    /// </summary>
    public int GetNumNodes()
    {
        SimpleWorld world = SimpleWorld.GetInstance();
        if (!world.IsInBounds(0))
        {
            return 0;
        }
        int low = 0;
        int high = int.MaxValue;
        while (low < high)
        {
            int mid = low + (high - low + 1) / 2;
            if (world.IsInBounds(mid))
            {
                low = mid;
            }
            else
            {
                high = mid - 1;
            }
        }
        return low + 1;
    }

    public float GetHCost(int startNodeIndex, int destNodeIndex)
    {
        return SimpleWorld.GetInstance().GetHCost(startNodeIndex, destNodeIndex);
    }

    public float GetGCost(int startNodeIndex, int destNodeIndex)
    {
        return SimpleWorld.GetInstance().GetGCost(startNodeIndex, destNodeIndex);
    }

    public bool IsNodeBlocked(int index)
    {
        return SimpleWorld.GetInstance().IsBlocked(index, SimpleWorld.Flying);
    }

    public int GetPathNodeIndex(Vector3 pos)
    {
        return SimpleWorld.GetInstance().GetIndexByPos(pos);
    }

    public Vector3 GetPathNodePos(int index)
    {
        Vector3 pos = SimpleWorld.GetInstance().GetPosByIndex(index);
        pos.y = GetTerrainHeight(pos);
        return pos;
    }

    /// <summary>
    /// One portal per step of the rough path: the cell edge crossed between two neighbouring
    /// points, as its left and right end seen in the walking direction.
    /// </summary>
    public void ComputePortalsForPathSmoothing(Vector3[] roughPath, out Vector3[] aPortalLeftEndPts, out Vector3[] aPortalRightEndPts)
    {
        aPortalLeftEndPts = null;
        aPortalRightEndPts = null;
        if (roughPath == null || roughPath.Length < 2)
        {
            return;
        }
        aPortalLeftEndPts = new Vector3[roughPath.Length - 1];
        aPortalRightEndPts = new Vector3[roughPath.Length - 1];
        float halfCell = SimpleWorld.c_cellSize * 0.5f;
        for (int i = 0; i < roughPath.Length - 1; ++i)
        {
            Vector3 a = roughPath[i];
            Vector3 b = roughPath[i + 1];
            Vector3 mid = (a + b) * 0.5f;
            Vector3 dir = new Vector3(b.x - a.x, 0f, b.z - a.z);
            if (dir.sqrMagnitude > 0f)
            {
                dir.Normalize();
            }
            Vector3 left = new Vector3(-dir.z, 0f, dir.x);
            aPortalLeftEndPts[i] = mid + left * halfCell;
            aPortalRightEndPts[i] = mid - left * halfCell;
        }
    }

    public bool IsInBounds(Vector3 position)
    {
        return SimpleWorld.GetInstance().IsInBounds(position);
    }

    /// <summary>
    /// A blocked position is pulled back toward startPos: the last free point on the way from
    /// startPos to it.
    /// </summary>
    public Vector3 GetValidPathFloorPos(Vector3 position, Vector3 startPos)
    {
        SimpleWorld world = SimpleWorld.GetInstance();
        if (!world.IsBlocked(position))
        {
            return position;
        }
        Vector3 dir = position - startPos;
        return world.GetFinalPos(startPos, dir, dir.magnitude);
    }

    public float GetTerrainHeight(Vector3 position)
    {
        HeightmapComponent_UnityTerrain heightmap = GetComponent<HeightmapComponent_UnityTerrain>();
        if (heightmap != null)
        {
            return heightmap.SampleHeight(position);
        }
        return SimpleWorld.GetInstance().GetHeight(position);
    }
}
