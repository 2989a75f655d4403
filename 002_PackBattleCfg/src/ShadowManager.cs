/*
 * A lazily created singleton that survives scene loads and owns one ShadowMesh child per
 * ShadowType. ProjectorShadow instances register their quads through it, and the ShadowMesh for a
 * type is created on its first registration. Hiding the manager object hides every shadow and
 * blocks new registrations.
 */
using UnityEngine;


public class ShadowManager : MonoBehaviour
{
    // 影子玩家类型
    public enum ShadowType
    {
        PlayerShadow = 0,
        OthersShadow = 1,
		NPCSelectShadow = 2,
		MonsterSelectShadow = 3,
		SPCSelectShadow = 4,
        /// <summary>
        /// The count of real types. It sizes mShadowMeshes, so any new type must be declared above
        /// it.
        /// </summary>
        MaxShadowType
    }

    static GameObject mShadowObject;
    static ShadowManager mManager;
    ShadowMesh[] mShadowMeshes;

    int mMaxShadowType;

    void Awake()
    {
        mMaxShadowType = (int)ShadowType.MaxShadowType;
        mShadowMeshes = new ShadowMesh[mMaxShadowType];
    }

    void OnApplicationQuit()
    {
    }

    /// <summary>
    /// 影子管理类
    /// </summary>
    /// <returns></returns>
    public static ShadowManager Manager()
    {
        // Awake runs inside AddComponent, so mShadowMeshes already exists when the new instance is
        // returned.
        if (mManager == null)
        {
            // 为空则创建
            mShadowObject = new GameObject("ShadowManager");
            DontDestroyOnLoad(mShadowObject);
            mManager = mShadowObject.AddComponent<ShadowManager>();
        }

        return mManager;
    }

    /// <summary>
    /// 清空合并类型的影子数据
    /// </summary>
    /// <param name="type"></param>
    public void ClearGeometry(ShadowType type)
    {
        if (mShadowMeshes != null && mShadowMeshes[(int)type] != null)
        {
            mShadowMeshes[(int)type].Clear();
        }
    }

    /// <summary>
    /// 注册每小区域的影子块
    /// </summary>
    /// <param name="shadow"></param>
    /// <param name="mat"></param>
    public void RegisterGeometry(ProjectorShadow shadow, Material mat, ShadowType type)
    {
		if(mShadowMeshes == null)
        {
            Debug.LogError("if(mShadowMeshes == null)");
            return;
        }
        // Registration is refused while ShowShadow(false) has deactivated the manager object.
        if(!mShadowObject.activeInHierarchy)
        {
            Debug.LogError("if (mShadowObject.activeInHierarchy == false)");
            return;
        }

        ShadowMesh shadowMesh;
        if (mShadowMeshes != null && mShadowMeshes[(int)type] == null)
        {        
            // The first shadow to register names the child object and sets the material for the
            // whole type. Later shadows of that type share the mesh whatever material they carry.
            GameObject o = new GameObject("ShadowMesh_" + mat.name);
            o.transform.parent = this.transform;

            shadowMesh = o.AddComponent<ShadowMesh>();
            shadowMesh.mShadowMaterial = shadow.mShadowMaterial;
            mShadowMeshes[(int)type] = shadowMesh;
        }
        else
        {
            shadowMesh = mShadowMeshes[(int)type];
        }
        // Create/Update the geometry
        if (shadowMesh != null)
        {
            shadowMesh.RegisterGeometry(shadow);         
        }
	}

    /// <summary>
    /// 影子显示
    /// </summary>
    /// <param name="show"></param>
    public static void ShowShadow(bool show)
    {
        if (mShadowObject != null)
        {
            // Deactivating the manager also deactivates its ShadowMesh children, which stops their
            // LateUpdate and hides their meshes.
            mShadowObject.SetActive(show);
        }
    }
}
