using UnityEngine;
using System.IO;

public class DrawCubeByMapId
{
	const byte BlockType = 3;

	private static void ClearCube()
	{
		if (mCubeObject == null || mCubes == null)
			return;

        for (ushort i = 0; i < mObsSize; i++)
        {
            for (ushort j = 0; j < mObsSize; j++)
            {
                GameObject obj = mCubes[i,j];
                if (obj == null)
                    continue;

                GameObject.DestroyObject(obj);
                mCubes[i,j] = null;
            }
        }

		mCubes = null;
        m_solidList = null;
        mObsSize = 0;
	}
    
	public static void SetBlockState(GameObject selectObj, byte state)
	{
		if (selectObj == null || m_solidList == null) return;
		string[] ss = selectObj.name.Split(new char[] { '_' });
		if (ss == null || ss.Length < 2) return;

		int i = System.Convert.ToInt32(ss[0]);
		int j = System.Convert.ToInt32(ss[1]);
		m_solidList[i, j] = state;

		UpdateCubeColor(selectObj, state);
	}

    static void UpdateCubeData(int i, int j, byte state)
    {
        if (i < 0 || j < 0 || i >= mObsSize || j >= mObsSize)
            return;

        m_solidList[i, j] = state;
        UpdateCubeColor(mCubes[i, j], state);
        mFillPending.Clear();
        mFillPending.Push(i);
        mFillPending.Push(j);
        while (mFillPending.Count > 0)
        {
            j = mFillPending.Pop();
            i = mFillPending.Pop();
        
            int i1 = i - 1;
            int i2 = i + 1;
            int j1 = j - 1;
            int j2 = j + 1;
            UpdateAllCubeData(i1, i2, j1, j2, state);
        }
    }

    static void UpdateAllCubeData(int i1, int i2, int j1, int j2, byte state)
    {
        for (int i = i1; i <= i2; i++)
        {
            if (i < 0 || i >= mObsSize)
                continue;

            for (int j = j1; j <= j2; j++)
            {
                if (j < 0 || j >= mObsSize)
                    continue;

                byte curState = m_solidList[i, j];
                if (curState == BlockType)
                    continue;

                if (curState == state)
                    continue;

                m_solidList[i, j] = state;
                UpdateCubeColor(mCubes[i, j], state);
                mFillPending.Push(i);
                mFillPending.Push(j);
            }
        }
        
    }
    
	public static void SetAllState(GameObject selectObj, byte state)
	{
		if (selectObj == null || m_solidList == null) return;
		string[] ss = selectObj.name.Split(new char[] { '_' });
		if (ss == null || ss.Length < 2) return;

		int i = System.Convert.ToInt32(ss[0]);
		int j = System.Convert.ToInt32(ss[1]);

        UpdateCubeData(i, j, state);
    }
    
    
    public static void SaveBlockData()
    {
        string path = GetObsFilePathByMapId(mMapId);
        FileStream stream = File.Create(path);

        BinaryWriter writer = new BinaryWriter(stream);
        writer.Write(mObsSize);

        for (ushort i = 0; i < mObsSize; ++i)
            for (ushort j = 0; j < mObsSize; ++j)
                writer.Write(m_solidList[i, j]);

        writer.Flush();
        writer.Close();

        stream.Close();

        Debug.Log("save block data end");
    } 

	public static void DrawMapCube(string mapId)
	{
		if (mapId != mMapId) 
        {
			ClearCube ();
			mMapId = mapId;		
		}
		if (mCubeObject == null) 
        {
			mCubeObject = new GameObject ();
			mCubeObject.name="RootCube";
		}

		string path = GetObsFilePathByMapId(mapId); 
		if (string.IsNullOrEmpty(path))
		{
			Debug.Log ("error mapName");
			return;
		}

		FileStream stream = File.Open(path, FileMode.Open);
		BinaryReader reader = new BinaryReader(stream);

        mObsSize = reader.ReadUInt16();

		if (m_solidList == null)
			m_solidList = new byte[mObsSize, mObsSize];
		if (mCubes == null)
			mCubes = new GameObject[mObsSize, mObsSize];

		for (ushort i = 0; i < mObsSize; ++i) 
        {
			for (ushort j = 0; j < mObsSize; ++j) 
            {
				byte state = reader.ReadByte();
                tempVector3.z = i;
                tempVector3.x = j;
                float height = GetHeight(tempVector3);
                tempVector3.y = height;
                tempVector3.z += 0.5f;
                tempVector3.x += 0.5f;
				DrawCube(tempVector3, state, i, j);
			}
		}

		reader.Close();

		stream.Close();

		Debug.Log("draw map cube end");
	}

	private static void RemoveAllCube()
	{
		if (mCubeObject != null)
        {
			GameObject.DestroyImmediate(mCubeObject);
			mCubeObject = null;
		}
	}

	private static void UpdateCubeColor(GameObject obj, byte obs)
	{
		if (obj == null)
			return;

		switch (obs) 
        {
		case 0:
			if (open == null) open = Resources.Load<Material> ("blockmat/open");
			MeshRenderer mesh0 = obj.GetComponent<MeshRenderer>();
			mesh0.material = open;
			break;
		case 2:
			if (fly == null) fly = Resources.Load<Material> ("blockmat/fly");
			MeshRenderer mesh2 = obj.GetComponent<MeshRenderer>();
			mesh2.material = fly;
			break;
		case 3:
			if (eirwall == null) eirwall = Resources.Load<Material> ("blockmat/eirwall");
			MeshRenderer mesh3 = obj.GetComponent<MeshRenderer>();
			mesh3.material = eirwall;
			break;
		default:
			if (block == null) block = Resources.Load<Material> ("blockmat/block");
			MeshRenderer mesh5 = obj.GetComponent<MeshRenderer>();
			mesh5.material = block;
			break;
		}
	}

	private static void DrawCube(Vector3 pos, byte obs, int i, int j)
	{
		m_solidList[i, j] = obs;
		GameObject cube = mCubes [i, j];
		if (cube == null) 
        {
			cube = GameObject.CreatePrimitive (PrimitiveType.Cube);
			cube.name = string.Format ("{0}_{1}", i.ToString (), j.ToString ());
			mCubes [i, j] = cube;
		}

		if (cube != null) 
        {
			cube.transform.position = pos;
			cube.transform.parent = mCubeObject.transform;
			UpdateCubeColor (cube, obs);
		}
	}

	private static string GetObsFilePathByMapId(string mapId)
	{
		string path = string.Format("{0}\\ObsAndTerrain\\{1}.obs",  Directory.GetCurrentDirectory(), mapId);
		return path;
	}

    static float GetHeight(Vector3 pos)
    {
        Ray ray = new Ray();
        Vector3 down = new Vector3(0, -1, 0);

		#if !MIRROR_SERVER && !MIRROR_TOOL
        if(null == Terrain.activeTerrain)
		#endif
        {
            return pos.y;
        }

        pos.y = 1000;
        ray.direction = down;
        ray.origin = pos;

        RaycastHit[] hits = Physics.RaycastAll(ray, 2000);
        if (hits.Length == 0) 
        {
            return pos.y;
        }

        float height = 0.0f;
        for (int i = 0; i < hits.Length; ++i)
        {
            if (hits[i].collider.gameObject.layer == LayerMask.NameToLayer("PointToObject") ||
                hits[i].collider.gameObject.layer == LayerMask.NameToLayer("Terrain"))//检测射线碰撞的层
            {
                Vector3 tpos = hits[i].point;
                if (tpos.y > height)
                    height = hits[i].point.y;
            }
        }

        return height + 0.1f;
    }

	static string mMapId;
    public static GameObject mCubeObject;
    public static GameObject[,] mCubes;
	static byte[,] m_solidList;
	static System.Collections.Generic.Stack<int> mFillPending = new System.Collections.Generic.Stack<int>();
    static ushort mObsSize;//场景阻挡大小
    
	private static Vector3 tempVector3;

	private static Material eirwall;
	private static Material open;
	private static Material fly;
	private static Material block;
}
