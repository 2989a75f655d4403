/*
 * Maps Unity GameObjects to their entities and hands out entities from one object pool per entity
 * kind. Callers rent an entity with CreateEntity, tie its GameObject to it with Link, and find it
 * again from a GameObject with GetEntityByGameObject. When they are done they call DeLink and
 * DestroyEntity to give it back. Initialize must run before any other call, and the constructor
 * does this. A separate cache keeps one NPC model GameObject per sheet ID.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// 自用管理器，用于管理静态表中的实体对象
/// </summary>
public class SceneObjManager : Singleton<SceneObjManager>
{
    /// <summary>
    /// Keyed by GameObject.GetInstanceID(), so a lookup works only on the same GameObject instance
    /// that was linked. Filled by Link and emptied by DeLink or Clear.
    /// </summary>
    Dictionary<int, EntityCL> Object2EntityHashTable;
    /// <summary>
    /// One pool per EntityType. CreateEntity and DestroyEntity choose the pool with matching switch
    /// statements, so a new entity kind needs a field, an Initialize line and a case in each
    /// switch.
    /// </summary>
    ObjectPool mUserPool = new ObjectPool();
    ObjectPool mPlayerPool = new ObjectPool();
    ObjectPool mNpcPool = new ObjectPool();
    ObjectPool mItemPool = new ObjectPool();
    ObjectPool mSimpleNpcPool = new ObjectPool();
    ObjectPool mPetPool = new ObjectPool();
    ObjectPool mMountPool = new ObjectPool();
    ObjectPool mFXPool = new ObjectPool();

    /// <summary>
    /// Keyed by SheetID.ID. Entries are only ever added, and nothing in this class removes them.
    /// </summary>
    private Dictionary<UInt32, GameObject> mNpcGameobjectCache = new Dictionary<uint, GameObject>();


    public SceneObjManager()
    {
        Initialize();
    }
    ~SceneObjManager()
    {
        Object2EntityHashTable = null;
    }


    //初始化其他的游戏物体池
    public void Initialize()
    {
        // Builds a new table, so calling Initialize a second time drops every existing link.
        Object2EntityHashTable = new Dictionary<int, EntityCL>();
        mUserPool.Initialize(typeof(UserEntity), null, 1, 1);
        mPlayerPool.Initialize(typeof(PlayerEntity), null, 4, 200);
        mNpcPool.Initialize(typeof(NPCEntity), null, 4, 100);
        mItemPool.Initialize(typeof(ItemEntity), null, 4, 200);
        mSimpleNpcPool.Initialize(typeof(SimpleEntity), null, 1, 100);
        mPetPool.Initialize(typeof(PetEntity), null, 4, 200);
        mMountPool.Initialize(typeof(MountEntity), null, 1, 100);
        mFXPool.Initialize(typeof(FXEntity), null, 1, 32);
    }

    /// <summary>
    /// 缓存对象实例
    /// </summary>
    /// <param name="go"></param>
    /// <param name="entity"></param>
    public void Link(GameObject go, EntityCL entity)
    {
        // When this GameObject is already linked, the first entity stays and the new one is
        // ignored without any error, so call DeLink first to rebind it.
        if (Object2EntityHashTable.ContainsKey(go.GetInstanceID()) == false)
        {
            Object2EntityHashTable.Add(go.GetInstanceID(), entity);
        }
    }

    /// <summary>
    /// 终止缓存，防止内存泄漏
    /// </summary>
    public void DeLink(GameObject go)
    {
        // Removing a GameObject that was never linked does nothing.
        Object2EntityHashTable.Remove(go.GetInstanceID());
    }

    /// <summary>
    /// 查找对象实例
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public EntityCL GetEntityByGameObject(GameObject go)
    {
        EntityCL tempEntity;
        // When nothing is linked, TryGetValue leaves tempEntity at its default, so callers get
        // null.
        Object2EntityHashTable.TryGetValue(go.GetInstanceID(), out tempEntity);
        return tempEntity;
    }

    /// <summary>
    /// 获取缓存的实例数量
    /// </summary>
    /// <returns></returns>
    public int Count()
    {
        return Object2EntityHashTable.Count;
    }

    /// <summary>
    /// 清除游戏物体缓存
    /// </summary>
    public void Clear()
    {
        Object2EntityHashTable.Clear();
    }

    /// <summary>
    /// 从对应物体池中租一个
    /// </summary>
    /// <param name="entityType"></param>
    /// <returns></returns>
    public EntityCL CreateEntity(EntityType entityType)
    {
        // Any EntityType without a case returns null. The "as" cast also gives null if a pool
        // returns an object that is not an EntityCL.
        switch (entityType)
        {
            case EntityType.User:
                return mUserPool.RentObject() as EntityCL;
            case EntityType.NPC:
                return mNpcPool.RentObject() as EntityCL;
            case EntityType.Player:
                return mPlayerPool.RentObject() as EntityCL;
            case EntityType.Item:
                return mItemPool.RentObject() as EntityCL;
            case EntityType.SimpleNpc:
                return mSimpleNpcPool.RentObject() as EntityCL;
            case EntityType.Pet:
                return mPetPool.RentObject() as EntityCL;
            case EntityType.Mount:
                return mMountPool.RentObject() as EntityCL;
            case EntityType.FX:
                return mFXPool.RentObject() as EntityCL;
            default:
                return null;
        }
    }

    /// <summary>
    /// 将物体放回相应物体池
    /// </summary>
    /// <param name="entity"></param>
    public void DestroyEntity(EntityCL entity)
    {
        // The pool is chosen by the entity's own GetEntityType(), and the entity is named to it
        // only by GetHashCode(). An unmatched type returns nothing to any pool.
        switch (entity.GetEntityType())
        {
            case EntityType.User:
                mUserPool.GiveBackObject(entity.GetHashCode());
                break;
            case EntityType.NPC:
                mNpcPool.GiveBackObject(entity.GetHashCode());
                break;
            case EntityType.Player:
                mPlayerPool.GiveBackObject(entity.GetHashCode());
                break;
            case EntityType.Item:
                mItemPool.GiveBackObject(entity.GetHashCode());
                break;
            case EntityType.SimpleNpc:
                mSimpleNpcPool.GiveBackObject(entity.GetHashCode());
                break;
            case EntityType.Pet:
                mPetPool.GiveBackObject(entity.GetHashCode());
                break;
            case EntityType.Mount:
                mMountPool.GiveBackObject(entity.GetHashCode());
                break;
            case EntityType.FX:
                mFXPool.GiveBackObject(entity.GetHashCode());
                break;
            default:
                break;
        }
    }
    //重置除角色以外的所有物体池
    public void RestCached()
    {
        // The user and mount pools are left out here. Only RestCached(EntityType.User) resets the
        // user pool, and no overload resets the mount pool.
        mItemPool.RestPool();
        mNpcPool.RestPool();
        mPlayerPool.RestPool();
        mSimpleNpcPool.RestPool();
        mPetPool.RestPool();
        mFXPool.RestPool();
    }
    //重置物体集合
    public void RestCached(EntityType entityType)
    {
        switch (entityType)
        {
            // Mount has no case and falls
            // to default.
            case EntityType.User:
                mUserPool.RestPool();
                break;
            case EntityType.NPC:
                mNpcPool.RestPool();
                break;
            case EntityType.Player:
                mPlayerPool.RestPool();
                break;
            case EntityType.Item:
                mItemPool.RestPool();
                break;
            case EntityType.SimpleNpc:
                mSimpleNpcPool.RestPool();
                break;
            case EntityType.Pet:
                mPetPool.RestPool();
                break;
            case EntityType.FX:
                mFXPool.RestPool();
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// 获取缓存模型
    /// </summary>
    /// <param name="sheetId"></param>
    /// <returns></returns>
    public GameObject GetCachedNPCGo(BellaZo.SheetID sheetId)
    {
        GameObject go;
        // Returns null when no model has been cached for this sheet ID.
        if (mNpcGameobjectCache.TryGetValue(sheetId.ID, out go))
        {
            return go;
        }
        return null;
    }
    /// <summary>
    /// 添加制定模型的缓存
    /// </summary>
    /// <param name="sheetId"></param>
    /// <param name="go"></param>
    public void AddCachedNPCGo(BellaZo.SheetID sheetId, GameObject go)
    {
        // The first GameObject cached for a sheet ID is kept, and later ones for the same ID are
        // ignored.
        if (!mNpcGameobjectCache.ContainsKey(sheetId.ID))
        {
            mNpcGameobjectCache.Add(sheetId.ID, go);
        }
    }
}
