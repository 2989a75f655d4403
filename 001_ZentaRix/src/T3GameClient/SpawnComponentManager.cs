/*
 * Pools Unity components by type. Each registered type gets an empty list and its own root
 * GameObject. RentOneComponent takes the most recently returned component, or creates a new one
 * under that root when the list is empty; GiveBackComponent puts it back. Only types registered in
 * Init or through RegisterType can be rented or returned.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace T3GameClient 
{
    public class SpawnComponentManager : Singleton<SpawnComponentManager>
    {
        private Dictionary<uint, SpawnData> mNPCSpawn;

        private Dictionary<Type, List<UnityEngine.Object>> mComponetPool;

        private Dictionary<Type, GameObject> mRootGameObject;
        public SpawnComponentManager()
        {
            Init();
        }
        public void Init()
        {
            mComponetPool = new Dictionary<Type, List<UnityEngine.Object>>();
            mRootGameObject = new Dictionary<Type, GameObject>();
            RegisterType(typeof(SkinnedMeshRenderer));
            RegisterType(typeof(CameraRenderProperty));
            RegisterType(typeof(Animation));
            RegisterType(typeof(CharacterController));
            RegisterType(typeof(CharacterGameObjectTracker));
            RegisterType(typeof(BoxCollider));
        }
        /// <summary>
        /// Registering the same type twice throws from Dictionary.Add. Each registration creates
        /// one new GameObject in the current scene.
        /// </summary>
        public void RegisterType(Type type)
        {
            mComponetPool.Add(type,new List<UnityEngine.Object>());
            mRootGameObject.Add(type, new GameObject());
        }

        /// <summary>
        /// An unregistered type throws KeyNotFoundException from the dictionary indexer. The pool
        /// is last-in first-out, so the component returned last is rented first.
        /// </summary>
        public UnityEngine.Object RentOneComponent(Type type)
        {
            List<UnityEngine.Object> objList = mComponetPool[type];
            if (objList == null)
            {
                return null;
            }
            int pooledCount = objList.Count;
            if ( pooledCount > 0)
            {
                UnityEngine.Object obj = objList[pooledCount -1];
                objList.RemoveAt(pooledCount - 1);
                return obj;
            }
            // The root holds at most one instance. When it already has one, the new instance is
            // added to a new child GameObject under the root.
            UnityEngine.Object component = mRootGameObject[type].GetComponent(type);
            if (component != null)
            {
                GameObject holder = new GameObject();
                holder.transform.parent = mRootGameObject[type].transform;
                return holder.AddComponent(type);
            }
            component = mRootGameObject[type].AddComponent(type);
            return component;
        }

        /// <summary>
        /// The key is the object's runtime type, so the instance must be of a registered type
        /// exactly. The component is not reset or disabled. Returning the same object twice puts it
        /// in the list twice.
        /// </summary>
        public void GiveBackComponent(UnityEngine.Object obj)
        {
            List<UnityEngine.Object> objList = mComponetPool[obj.GetType()];
            if (objList == null)
            {
                return;
            }
            objList.Add(obj);
        }
    }
}
