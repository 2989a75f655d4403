using UnityEngine;
using T3GameClient;

/// <summary>
/// Grid map of square cells indexed row * m_numberOfSide + col, with the 2D arrays addressed as
/// [col, row]; every query assumes LoadBlockFile has set the side length first.
/// </summary>
public class SimpleWorld : Singleton<SimpleWorld>
{
   	/// <summary>
   	/// GetPosByIndex adds a fixed 0.5 to x and z rather than half a cell, so the two stay consistent only
   	/// while this stays 1.
   	/// </summary>
   	public static float c_cellSize   = 1.0f;
    public static bool Flying = false;
    private const int c_invalidIndex  = -1;
    private const int c_invalidHeight = 0;
    private byte[, ] m_solidList       = null;
    private bool[, ] m_dynSolidList   = null;
    private ushort[, ]	m_heightData   = null;
    private int m_numberOfSide = 0;
    
    /// <summary>
    /// Out-of-range indices map to the origin, so an invalid cell cannot be told apart from cell 0
    /// by position alone.
    /// </summary>
    private static Vector3 c_InvalidPos = Vector3.zero;

	/// <summary>
	/// to be the parameter of pathfinding, it's better to calculate it out by game parameter
	/// </summary>
	/// <param name="startIndex"></param>
	/// <param name="goalIndex"></param>
	/// <returns></returns>
	public float GetHCost( int startIndex, int goalIndex)
	{
		Vector3 startPos = GetPosByIndex(startIndex);
		Vector3 goalPos = GetPosByIndex(goalIndex);
		float fDeathTileCost = 2.0f;
        // Doubling the distance makes the heuristic overestimate the true step cost, so the search
        // favours speed over a strictly shortest path; e.g. cells 3 apart give 6 plus any height
        // gap.
        float hcost = fDeathTileCost * Vector3.Distance(startPos, goalPos);
        hcost += Mathf.Abs(goalPos.y - startPos.y) * 1.0f;   // the height cost general value is caculate by the unit height? or the character collider?
		return hcost;    
	}

	/// <summary>
	/// to be the parameter of pathfinding, it's better to calculate it out by game parameter
	/// </summary>
	/// <param name="startIndex"></param>
	/// <param name="goalIndex"></param>
	/// <returns></returns>
	public float GetGCost(int startIndex, int goalIndex)
	{
		Vector3 startPos = GetPosByIndex(startIndex);
		Vector3 goalPos = GetPosByIndex(goalIndex);
		// Neighbour steps are one cell apart, so each step costs c_cellSize (1 by default).
		float gcost = Vector3.Distance(startPos, goalPos);
		return gcost;
	}
	
	/// <summary>
	/// from the grid of map to get the middle pos of the grid
	/// </summary>
	/// <param name="index">the index of node</param>
	/// <returns>the middle pos of the grid</returns>
	public Vector3 GetPosByIndex( int index )
	{	
		if( !IsInBounds( index ) )
		{
			return c_InvalidPos;
		}
		
		//get the middle point of the grid
		int col = GetColumn( index );
		int row = GetRow( index );		
		// Both x and z get the half-cell offset. With cell size 1, index 5
		// on a 4-wide map is col 1, row 1, giving (1.5, 0, 1.5).
		Vector3 offset = new Vector3(col * c_cellSize + 0.5f, 0.0f, (row * c_cellSize + 0.5f));

		return offset;
	}	
	
	/// <summary>
	/// from a point get the index of the node
	/// </summary>
	/// <param name="pos">a position</param>
	/// <returns>the index of the node</returns>
	public int GetIndexByPos( Vector3 pos )
	{
		// The bound check accepts x or z equal to the full side length, which then yields a col or
		// row one past the last.
		if( !IsInBounds( pos ) )
		{
			return c_invalidIndex;
		}
		
		// Casting truncates toward zero, which matches floor here because negative positions were
		// already rejected.
		int col = (int)(pos.x / c_cellSize);
        int row = (int)(pos.z / c_cellSize);		
		
		return (row * m_numberOfSide + col);
	}

    //用来做预玩，实际行走的时候可能需要其他算法
    public Vector3 GetFinalPos(Vector3 currPos, Vector3 dir, float length, float step = 0.5f)
    {
        // A move shorter than one step is not taken at all; the start position comes back
        // unchanged.
        if (length < step)
        {
            return currPos;
        }

        // A floor on step keeps the sampling loop from running forever or taking too many
        // iterations.
        if (step < 0.01f)
        {
            step = 0.01f;
        }

        dir = dir.normalized;
        // The extra step minus 0.01 lets the loop also test a sample at or just before the full
        // length, e.g. length 2, step 0.5 samples 0.5, 1.0, 1.5, 2.0.
        float maxLen = length + step - 0.01f;

        Vector3 ret;
        bool IsGetRet = false;
        float curLen = step;
        for (; curLen < maxLen; curLen += step)
        {
            ret = currPos + dir * curLen;
            bool isBlocked = IsBlocked(ret);
            if (isBlocked)
            {
                IsGetRet = true;
                break;
            }
        }

        if (IsGetRet)
        {
            // Backs off to the last sample that was not blocked; if the first sample hit, this is
            // the start position.
            ret = currPos + dir*(curLen - step);
        }
        else
        {
            // No sample hit a blocked cell, so the full requested length is used even if it is not
            // a multiple of step.
            ret = currPos + dir*length;
        }

        return ret;
    }
    
    public int GetHeight(Vector3 position)
    {
        int idx = GetIndexByPos(position);
        return GetHeight(idx) ;
    }

    public int GetHeight(int index)
    {
        // Positions outside the map reach here as -1 and report height 0.
        if (!IsInBounds(index))
        {
            return c_invalidHeight;
        }

        int col = GetColumn(index);
        int row = GetRow(index);
       
        // m_heightData is never filled by LoadHeightData, so this read needs the array assigned
        // elsewhere beforehand.
        return m_heightData[col, row];
    }

    /// <summary>
    /// is the node to be able to process for pathfinding? 
    /// </summary>
    /// <param name="index">the index of the node</param>
    /// <returns> can it be process</returns>
    public bool IsBlocked( int index, bool isFlying )
	{
        // Anything off the map counts as blocked, so pathfinding never leaves the grid.
        if( !IsInBounds( index ) )
		{
			return true;
		}

        int row = GetRow( index );
        int col = GetColumn( index );

        byte defaultValue = m_solidList[ col, row ]; // get the solidity of the pos = (collum, row)
        bool bIsBlocked = false;
        switch (defaultValue)
        {
            case (byte)EBlockCellAttr.kBlockNone:
                {
                    bIsBlocked = false;
                }
                break;
            case (byte)EBlockCellAttr.kBlockAll:
                {
                    bIsBlocked = true;
                }
                break;
            case (byte)EBlockCellAttr.kBlockGround:
            // Value 3 is handled the same as kBlockGround: blocked on foot, passable when flying.
            case 3:
                {
                    if (isFlying)
                    {
                        bIsBlocked = false;
                    }
                    else
                    {
                        bIsBlocked = true;
                    }
                }
                break;
            // Unknown cell values are treated as open.
            default:
                {
                    bIsBlocked = false;
                }
                break;
        }

        // Dynamic blocking overrides the static value even for flying movers.
        return bIsBlocked || m_dynSolidList[col, row];
	}
	
	/// <summary>
	/// is the node to be able to process for pathfinding= if true do otherwise not? 
	/// </summary>
	/// <param name="index">the node</param>
    public bool IsBlocked( Vector3 pos )
	{
		int index = GetIndexByPos( pos );
        // Uses the global Flying flag rather than a per-caller setting.
        return IsBlocked(index, Flying);
	}

    /// <summary>
    /// is the node to be able to process for pathfinding= if true do otherwise not? 
    /// </summary>
    /// <param name="index">the node</param>
    public bool IsBlocked(Vector3 pos, bool isFlying)
    {
        int index = GetIndexByPos(pos);
        return IsBlocked(index, isFlying);
    }
	
    /// <summary>
    /// get the row with the index
    /// </summary>
    /// <param name="index">the index of the node</param>
    /// <returns>the row of the index refering to</returns>
    public int GetRow( int index )
	{		
		int row = index / m_numberOfSide;
		return row;
	}	
	
	/// <summary>
	/// get the collum with the index
	/// </summary>
	/// <param name="index">a node index</param>
	/// <returns> the collum of the node</returns>
	public int GetColumn( int index )
	{
		int col = index % m_numberOfSide;
		return col;
	}
	
	/// <summary>
	/// to judge the index is the index of the map
	/// </summary>
	/// <param name="index">the index of the node</param>
	/// <returns>whether the node in the map</returns>
	public bool IsInBounds( int index )
	{	
		// Valid indices run from 0 to side*side - 1; with no map loaded the side is 0 and every
		// index is out of bounds.
		return index >= 0 && index < m_numberOfSide * m_numberOfSide;
	}
	
	/// <summary>
	/// to judge the pos is in the map
	/// </summary>
	/// <param name="pos">the position</param>
	/// <returns> the pos is in the map?</returns>
	public bool IsInBounds( Vector3 pos )
	{
		return pos.x >= 0 && pos.x <= m_numberOfSide * c_cellSize && pos.z <= m_numberOfSide * c_cellSize && pos.z >= 0 ;
	}
	
	/// <summary> this is the direction of the map, y axis is upwards , x axis is right,z axis is foward
	/// 
	///  left   
	///         top
	///  right   
	///         bottom
	/// 
	/// </summary> 
	public enum eNeighborDirection
	{
		kNoNeighbor = -1,
		kLeft,
		kTop,
		kRight,
		kBottom,
		kNumNeighbors,
	}
	
	/// <summary>
	/// get the index of the neighbors
	/// </summary>
	/// <param name="index"> the node index</param>
	/// <param name="neighbors">index array representing the neighbors of the node.</param>
    public int GetNeighbors(int index, ref int[] neighbors)
	{		
        //in any time, the node only has four neighbors, left top right back 
        neighbors = new int[(int)eNeighborDirection.kNumNeighbors];
        // Results follow enum order: left, top, right, bottom; missing neighbours are -1.
        for(int i = 0; i < (int)eNeighborDirection.kNumNeighbors;i++)
        {
            neighbors[i] = GetNeighbor(index, (eNeighborDirection)i);
        }
        return (int)eNeighborDirection.kNumNeighbors;
	}
	
	/// <summary>
	/// get the index of the neighbors in some direction
	/// </summary>
	/// <param name="index"> the node index</param>
	/// <param name="neighborDirection">the direction</param>
	/// <returns> the index of the neighbor we want to get</returns>
	private int GetNeighbor( int index,  eNeighborDirection neighborDirection )
    {
        // Goes through world positions, so an out-of-bounds index starts from the origin instead
        // of failing.
        Vector3 pos = GetPosByIndex(index);
        switch (neighborDirection)
        {
            case eNeighborDirection.kLeft:
                pos.x -= 1.0f*c_cellSize;
                break;
            case eNeighborDirection.kTop:
                pos.z += 1.0f*c_cellSize;
                break;
            case eNeighborDirection.kRight:
                pos.x += 1.0f*c_cellSize;
                break;
            case eNeighborDirection.kBottom:
                pos.z -= 1.0f*c_cellSize;
                break;
            default:
                break;
        }

        // Stepping left from column 0 gives x = -0.5, which GetIndexByPos rejects, so edges do not
        // wrap to the previous row.
        int retIndex = GetIndexByPos(pos);
        if (!IsInBounds(retIndex) )
        {
            retIndex = c_invalidIndex;
        }

        return retIndex;
    }

    /// <summary>
    /// load the file of the resource of the map and restructure the map info
    /// </summary>
    /// <param name="blockFile">the content of the file</param>
    public void LoadBlockAndHeight(byte[] blockFile, byte[] heightData)
    {
        // Any exception during loading is logged and swallowed, leaving the map partly loaded.
        try
        {
            LoadBlockFile(blockFile);
            LoadHeightData(heightData);
        }
        catch (System.Exception exp)
        {
            Common.DebugLog.LogException(exp.Message);
        }
    }
	
	
    /// <summary>
    /// only load the block info from the file
    /// </summary>
    /// <param name="blockFile">file bin</param>
    public void LoadBlockFile(byte[] blockFile)
    {
        if (null == blockFile || blockFile.Length < 2)
        {
            Debug.Log("load an empty blockfile");
            return;
        }
        // The first two bytes hold the side length little-endian, e.g. bytes 0x00 0x01 give 256.
        int side = (ushort)(blockFile[1] << 8);
        side = (ushort)(side | blockFile[0]);
        // The file must hold exactly side*side cell bytes after the 2-byte header; otherwise the
        // old map stays in place.
        if (side * side + 2 != blockFile.Length)
        {
            Debug.Log("the length of the blockfile is not right");
            return;
        }
        m_numberOfSide = side;

        //initialize the block info
        m_solidList = new byte[m_numberOfSide, m_numberOfSide];
        m_dynSolidList = new bool[m_numberOfSide, m_numberOfSide];
        // Cell bytes are stored row by row: file offset 2 + row*side + col.
        for (int i = 2; i < blockFile.Length; ++i)
        {
            int col = GetColumn(i - 2);
            int row = GetRow(i - 2);
            m_solidList[col, row] = blockFile[i];
            m_dynSolidList[col, row] = false;
        }
    }

    public void LoadHeightData(byte[] heightData)
    {
        if (null == heightData || heightData.Length < 2)
        {
            return;
        }
    }
	
	/// <summary>
    /// after get a rough path, to compute the left and right end of each portal
    /// the first and last points do not define portals
    /// </summary>
	/// <param name="roughPath"> the rough path from Astar</param>
	/// <param name="aLeftEndPts"> the left end</param>
	/// <param name="aRightEndPts"> the right end </param>
    private void ComputePortals(Vector3[] roughPath, out Vector3[] aLeftEndPts, out Vector3[] aRightEndPts)
	{		
		aLeftEndPts=null;
		aRightEndPts=null;
		
		// A path of fewer than two points has no portals and leaves both arrays null.
		if(roughPath.Length < 2)
		{
			return;
		}
		
		// One portal per consecutive pair of path points.
		aLeftEndPts = new Vector3[roughPath.Length - 1];
		aRightEndPts = new Vector3[roughPath.Length - 1];
		
		for(int i = 0; i < roughPath.Length - 1; i++)
		{			
			Vector3 a = roughPath[i];  // first node
			Vector3 b = roughPath[i+1];  // second node
			Vector3 left, right;
			ComputePortal(  a, b, out left, out right );  // the left and right of the first node	
			// remember them to the array
			aLeftEndPts[i] = left;
			aRightEndPts[i] = right;
		}
	}
	
	/// <summary>
	/// caculate the portal start and end, to void the case that the rough path is the same as the path we do not need to move
	/// </summary>
	/// <param name="a"> the node in the path</param>
	/// <param name="b"> the next node</param>
	/// <param name="aEntryPtLeft"> the left end</param>
	/// <param name="aEntryPtRight"> the right end</param>
	private void ComputePortal( Vector3 a, Vector3 b, out Vector3 aEntryPtLeft, out Vector3 aEntryPtRight )
	{
		Bounds cellBounds = GetCellBounds( GetIndexByPos( a ) );
		int index = GetIndexByPos( a );
		// which neighbdir is b
		eNeighborDirection neighborDirFound = GetNeighborDirection( index, GetIndexByPos( b ) );
		if( neighborDirFound == eNeighborDirection.kNoNeighbor )
		{
			// Both ends collapse to the cell centre whichever way b lies, so every portal has zero
			// width.
			aEntryPtLeft  = cellBounds.center;
			aEntryPtRight = cellBounds.center;
		}
		else
		{
			aEntryPtLeft  = cellBounds.center;
			aEntryPtRight = cellBounds.center;
		}
	}

	/// <summary>
	/// get the bounds of the node / the area of the node?
	/// </summary>
	/// <param name="index">node index</param>
	/// <returns>the bounds the node refered to</returns>
	private Bounds GetCellBounds(int index)
	{
		Vector3 centerPt = GetPosByIndex( index );
		// The box is one unit wide regardless of c_cellSize, and is centred on the same
		// half-offset position.
		Bounds cellBounds = new Bounds( centerPt, new Vector3(1.0f,1.0f,1.0f));		
		return cellBounds;
	}
	
	/// <summary>
	/// which direction is the neighbor relative to the node?
	/// </summary>
	/// <param name="index">the index of the node</param>
	/// <param name="neighborIndex">neighbor index</param>
	/// <returns>the neighbor direction</returns>
	private eNeighborDirection GetNeighborDirection( int index, int neighborIndex )
	{	
		for( int i = 0 ; i < (int)eNeighborDirection.kNumNeighbors; i++ )
		{
			int lNeighbor = GetNeighbor(index, (eNeighborDirection)i);
			if(lNeighbor == neighborIndex)
			{
				return (eNeighborDirection)(i);
			}
		}		
		return eNeighborDirection.kNoNeighbor;
	}
	
	
	/// <summary>
	/// get the smooth path of the path got from Astar(to process the path to be smooth)
	/// </summary>
	/// <param name="roughPath"> the rough path from Astar</param>
	/// <returns> after the smooth process</returns>
	public Vector3[] GetSmoothPath(Vector3[] roughPath)
	{		
		int length = roughPath.Length;
		Vector3[] portalLeftPoints, portalRightPoints;
		// get the left end and right end seperately
		ComputePortals(roughPath, out portalLeftPoints, out portalRightPoints);
		// Assumes at least one point; an empty path throws when reading the first element.
		Vector3[] smoothPath = SimpleAI.Navigation.PathSmoother.Smooth(roughPath, roughPath[0], roughPath[length - 1], portalLeftPoints, portalRightPoints);
		return smoothPath;
	}

    public void SetDynSolidity(int cellIndex, bool bSolid)
    {
        // Silently ignores indices outside the map.
        if (0 > cellIndex || cellIndex >= (m_numberOfSide * m_numberOfSide))
        {
            return;
        }

        int col = GetColumn(cellIndex);
        int row = GetRow(cellIndex);
        m_dynSolidList[col, row] = bSolid;
    }

    public void DynRasterize(Collider obj, bool add)
    {
        if (null == obj)
        {
            return;
        }
        Bounds bd = obj.bounds;
        int iMinX = (int)(bd.min.x / c_cellSize);
        // +1 makes the max exclusive and covers the cell holding the bound's edge, so touching
        // cells are marked too.
        int iMaxX = (int)(bd.max.x / c_cellSize) + 1;
        int iMinZ = (int)(bd.min.z / c_cellSize);
        int iMaxZ = (int)(bd.max.z / c_cellSize) + 1;
        // A collider reaching past the map is skipped entirely rather than clipped.
        if (iMinX < 0 || iMaxX > m_numberOfSide ||
            iMinZ < 0 || iMaxZ > m_numberOfSide)
        {
            ClientCommon.Log("the position of the door maybe wrong, or the stupid coder made some mistakes");
            return;
        }

        for (int x = iMinX; x < iMaxX; ++x)
        {
            for (int z = iMinZ; z < iMaxZ; ++z)
            {
                // Removing (add false) clears every covered cell, including ones another collider
                // or SetDynSolidity also marked.
                m_dynSolidList[x, z] = add;
            }
        }        
    }
}
