/*
 * Spawns copies of ObjMother around centres picked from Poss by a WeightRandomer, reusing pooled
 * instances. Reset, run from Awake and OnEnable, restarts the spawn timer, loads the durations and
 * hides cached objects. While Duration lasts, Update ages playing objects and returns expired ones
 * to the pool. Every TimeSpan seconds it also places RandomNumber copies around one centre. Once
 * Duration runs out, all playing objects go back to the cache, and after RecycleObjectLife more
 * seconds the generator deactivates itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class PrefabsGenerator : MonoBehaviour {
	public GameObject ObjMother;
	public bool PosRandom;
	public float TimeSpan;
	public List<Vector3> Poss = new List<Vector3>();
	public int RandomNumber = 1;
    public Vector3 Radius = Vector3.one;
    public float RecycleObjectLife = 1;
    public float Duration = 5;

    float mDuration = 0;
    float mlifeTime = 0;
    float mCurTime = 0;
    /// <summary>
    /// Scratch vector reused on every spawn.
    /// </summary>
    Vector3 mTempVecter3; //临时变量 重复使用
    List<Vector3> mTempPos = new List<Vector3>();
    /// <summary>
    /// Kept between spawns, so a draw that gives an out-of-range index reuses the previous centre.
    /// </summary>
    Vector3 groupCenter;//提高效率而设置
    
    List<GameObject> mCachedObject = new List<GameObject>();
    List<GameObject> mPlayObject = new List<GameObject>(); //播放中的icon
    /// <summary>
    /// Remaining seconds for each playing object, at the same index as that object in mPlayObject.
    /// </summary>
    List<float> mPlayingObjectLife = new List<float>(); //正在播放中的icon其声明周期列表
    WeightRandomer PosRandomer = new WeightRandomer();
    void Awake()
    {
        List<object> nodeList = new List<object>();
        for (int i = 0; i < Poss.Count; i++)
            nodeList.Add(i);

        // Each index in Poss becomes a node with weight 100, and every draw adds 25 to each node's
        // weight. Nodes are built from Poss before Reset can add its default entry.
        PosRandomer.Init(nodeList, 100, 25);
        Reset();
    }


    void OnEnable()
    {
        Reset();
    }
    void Reset()
    {
        mCurTime = 0;
        mTempPos.Clear();

        if (Poss.Count == 0)
        {
            // A single centre at the origin is used when no positions are set.
            Poss.Add(Vector3.zero);
        }

        // The durations load only when a particle system component exists. Otherwise mlifeTime
        // stays at its previous value, and when that is zero Update switches the object off.
        if (particleSystem != null) //无声音和特效
        {
            mlifeTime = RecycleObjectLife;
            mDuration = Duration;
        }

        for(int i = 0; i < mCachedObject.Count; ++i)
        {
            mCachedObject[i].SetActive(false);
        }
    }

    /// <summary>
    /// 从对象池获取对象
    /// </summary>
    GameObject PopObjectFromPool()
    {
        GameObject obj = null;
        if (mCachedObject.Count > 0)
        {
            // Takes the oldest cached entry from the front of the list.
            obj = mCachedObject[0];
            mCachedObject.Remove(obj);
        }

        return obj;
    }

    /// <summary>
    /// 缓存一个对象
    /// </summary>
    void PushObjectToPool(GameObject value)
    {
        if (value != null)
        {
            value.SetActive(false);
            mCachedObject.Add(value);
        }
    }

    //加入对象池中
    void RecyclePlayingObj()
    {
        if (mPlayObject.Count > 0) //存入对象池
        {
            mCachedObject.AddRange(mPlayObject);
            mPlayObject.Clear();
            mPlayingObjectLife.Clear();
        }
    }

    void PlayParticle(Vector3 pos)
    {
        GameObject obj = PopObjectFromPool(); //从对象池获取对象

        if (obj == null)
        {
            // When the pool is empty, a fresh instance is cloned from ObjMother.
            obj = Object.Instantiate(ObjMother) as GameObject;
            if (obj == null)
                return;
        }

        mPlayObject.Add(obj);
        mPlayingObjectLife.Add(RecycleObjectLife);
        obj.transform.parent = this.gameObject.transform;
        obj.transform.localPosition = pos;
        obj.SetActive(true);
    }

    void UpdateObjectPool(float deltaTime)
    {
        // Runs backwards so RemoveAt does not shift entries that have not been visited yet.
        for (int i = mPlayingObjectLife.Count - 1; i >= 0; --i)
        {
            mPlayingObjectLife[i] -= deltaTime;//播放时间
            if (mPlayingObjectLife[i] <= 0)
            {
                mPlayingObjectLife.RemoveAt(i);
                if (mPlayObject.Count > i)
                {
                    GameObject obj = mPlayObject[i];
                    mPlayObject.Remove(obj);
                    PushObjectToPool(obj);
                }
                
            }
        }
    }

	void Update () 
	{
		//动态加载资源加载出来前不进行特效播放
		if(ObjMother == null)
		{
			return;
		}
        

		// This check runs before the duration check, so after Duration ends the object keeps
		// running until mlifeTime also counts down to zero.
		if(mlifeTime <= 0 )
		{			
			this.gameObject.SetActive(false);
            return;
		}

        if (mDuration <= 0) 
        { //无实效时, 等待回收时间
            mlifeTime -= Time.deltaTime;
            RecyclePlayingObj(); //延迟回收
            return; 
        }

        UpdateObjectPool(Time.deltaTime);

        mDuration -= Time.deltaTime;
        mCurTime += Time.deltaTime;
        // Example: with TimeSpan 0.5, a burst fires on the first frame where the accumulated time
        // reaches 0.5. The timer then restarts at zero, and any extra time is dropped.
        if (mCurTime < TimeSpan)
        {
            return;
        }

        mCurTime = 0;
        object groupObj = PosRandomer.RandomAnObject();
        // A null draw, as from an empty randomer, falls back to index 0.
        int groupIndex = groupObj != null ? (int)groupObj : 0;
        if (groupIndex < Poss.Count) 
            groupCenter = Poss[groupIndex];//取出中心的位置       

        mTempPos.Clear();
        for (int i = 0; i < RandomNumber; i++)
        {
            if (PosRandom)
            {
                mTempVecter3 = Random.insideUnitSphere;
                // Stretches a point inside the unit sphere into an ellipsoid whose half-axes are
                // Radius.
                mTempVecter3.Set(mTempVecter3.x * Radius.x, mTempVecter3.y * Radius.y, mTempVecter3.z * Radius.z);
                mTempPos.Add(groupCenter + mTempVecter3);
            }
            else mTempPos.Add(groupCenter);
        }

		for(int i = 0; i < mTempPos.Count; i++)
		{
            // Positions are local to this generator and shifted by the prefab's own local
            // position.
            PlayParticle(mTempPos[i] + ObjMother.transform.localPosition);
		}
	}
}
