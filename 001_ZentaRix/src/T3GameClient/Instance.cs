/*
 * Wraps one Unity GameObject that is bound with Cast and released with UnCast. While bound, it
 * caches the transform, a bone array and lazily looked-up components. Cast fills the bone array
 * with every descendant transform in depth-first order and clears the name-to-index cache, so bone
 * IDs are indices into that array and hold only until the next Cast. The renderer and component
 * lookups briefly activate an inactive object and then restore its state. The transform accessors
 * return zero or default values when nothing is bound and ignore writes. ReplaceInstanceObject
 * swaps in a new object while carrying over the old parent and local pose.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Object = UnityEngine.Object;

namespace T3GameClient
{
    public class Instance : IDisposable, IPooledObjSupporter
    {
        public Instance()
        {
        }

        /// <summary>
        /// Returned by GetBoneIDByName when no bone matches; GetBoneByName compares against it
        /// before indexing.
        /// </summary>
        public const byte InvalidBoneID = 255;
        /// <summary>
        /// Cache entry pairing a bone name with its index in mBones.
        /// </summary>
        public class CBoneName2Id
        {
            public string mBoneName;

            public int mId;
        }

        /// <summary>
        /// With destroyOldObject true, the previous object is detached through UnCast and
        /// destroyed; with false, the reference is overwritten and the caller keeps the old object.
        /// </summary>
        public virtual void Cast(GameObject go, bool destroyOldObject = true)
        {
            if (destroyOldObject && mObject != null)
            {
                GameObject oldGameObject = UnCast();

                GameObject.DestroyObject(oldGameObject);
            }

            mObject = go;

            if (mObject != null)
            {
                mTransform = mObject.transform;
                // The bound object survives scene loads, so it lasts until it is explicitly
                // destroyed.
                GameObject.DontDestroyOnLoad(mObject);

                // Only descendants are gathered, not the root itself.
                mBones = GetAllBones(mObject.transform);
                if (mBoneName2Ids != null)
                {
                    mBoneName2Ids.Clear();
                }

                // Component caches are dropped so the getters look them up again on the new
                // object.
                mCharacterController = null;
                mRenders = null;
                mBoxCollider = null;
                mAnimation = null;
            }
            else
            {
                mTransform = null;
                mBones = null;
                mCharacterController = null;
                mRenders = null;
                mAnimation = null;
                mBoxCollider = null;
            }
        }

        /// <summary>
        /// Returns the detached object without destroying it, so disposing of it is up to the
        /// caller.
        /// </summary>
        public virtual GameObject UnCast()
        {
            GameObject objRet = mObject;

            mObject = null;
            mTransform = null;
            mCharacterController = null;
            mRenders = null;
            mBoxCollider = null;
            mBones = null;
            mAnimation = null;

            return objRet;
        }

        public GameObject InstanceObject
        {
            get{
                return mObject;
            }
        }

        public CharacterController CharacterController
        {
            get
            {
                // A missing component is not cached, so each access repeats the lookup until one
                // exists.
                if (mCharacterController == null)
                {
                    mCharacterController = this.GetComponent(typeof(CharacterController)) as CharacterController;
                }

                return mCharacterController;
            }
        }

        public bool SetMaterialShader(Shader shader)
        {
            if (Renderers == null)
            {
                return false;
            }

            for (int i = 0; i < Renderers.Length; ++i)
            {
                // Renderer.material gives a per-renderer material instance, so the shared material
                // is left untouched.
                if (Renderers[i] != null && Renderers[i].material != null)
                {
                    Renderers[i].material.shader = shader;
                }
            }

            // True whenever a renderer array exists, even an empty one; false only when no object
            // is bound.
            return true;
        }

        public bool SetMaterialTexture(string propertyName, Texture texture)
        {
            if (Renderers == null)
            {
                return false;
            }

            for (int i = 0; i < Renderers.Length; ++i)
            {
                if (Renderers[i] != null && Renderers[i].material != null)
                {
                    Renderers[i].material.SetTexture(propertyName, texture);
                }
            }

            return true;
        }

        public bool SetRenderVisible(bool enable)
        {
            if(Renderers == null)
            {
                return false;
            }

            for(int i = 0; i < Renderers.Length; ++i)
            {
                if(Renderers[i] != null)
                {
                    Renderers[i].enabled = enable;
                }
            }

            return true;
        }
        
        public SkinnedMeshRenderer[] Renderers
        {
            get
            {
                if (mRenders == null)
				{
					if(mObject == null)
					{
						return null;
					}

					// An inactive root is switched on for the lookup and switched off again
					// afterwards.
					bool hasSetActive = mObject.activeSelf;
					if(!hasSetActive)
					{
						mObject.SetActive(true);
					}

                    // Passing true includes inactive children. The result is cached even when
                    // empty, so renderers added later are not seen until Cast, UnCast or Reset
                    // drops the cache.
                    mRenders = mObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);

                    if (!hasSetActive)
                    {
                        mObject.SetActive(false);
                    }
                }

                return mRenders;
            }
        }
  
        public Transform[] Bones
        {
            get
            {
                if (mBones == null)
                {
                    // Unlike Cast, this lookup includes the root and skips inactive descendants,
                    // so the indices can differ from those Cast produces.
                    mBones = mObject.GetComponentsInChildren<Transform>();

                    if (mBoneName2Ids != null)
                    {
                        mBoneName2Ids.Clear();
                    }
                }

                return mBones;
            }
        }

        public Animation ObjAnimation
        {
            get
            {
                if (mAnimation == null)
                {
                    mAnimation = this.GetComponent(typeof(Animation)) as Animation;
                    if (mAnimation != null)
                    {
                        // With BasedOnRenderers, animation stops while the renderers are off
                        // screen.
                        mAnimation.cullingType = UnityEngine.AnimationCullingType.BasedOnRenderers;
                    }
                }

                return mAnimation;
            }
        }

        public BoxCollider Boxcollider
        {
            get
            {
                if (mBoxCollider == null)
                {
                    mBoxCollider = this.GetComponent(typeof(BoxCollider)) as BoxCollider;
                }

                return mBoxCollider;
            }
        }

		public Object[] GetComponents (Type type)
		{
			if(mObject != null)
			{
				bool hasSetActive = mObject.activeSelf;
				if(!hasSetActive)
				{
					mObject.SetActive(true);
				}

				Object[] components = mObject.GetComponents(type);

				if (!hasSetActive)
				{
					mObject.SetActive(false);
				}

				return components;
			}

			return null;
		}
		
		public Object GetComponent (Type type)
		{
			if(mObject != null)
			{
				bool hasSetActive = mObject.activeSelf;
				if(!hasSetActive)
				{
					mObject.SetActive(true);
				}

				Object component = mObject.GetComponent (type);

				if (!hasSetActive)
				{
					mObject.SetActive(false);
				}

				return component;
			}
			
			return null;
		}
		
		public Object AddComponent (Type type)
		{
			if(mObject != null)
			{
				Object com = GetComponent(type);
				// Returns null when a component of this type already exists, so null means either
				// no object or an existing component.
				if(com != null)
				{
					return null;
				}

				bool hasSetActive = mObject.activeSelf;
				if(!hasSetActive)
				{
					mObject.SetActive(true);
				}

				com = mObject.AddComponent(type);

				if (!hasSetActive)
				{
					mObject.SetActive(false);
				}

				return com;
			}
			
			return null;
		}

        public bool IsVisible
        {
            get
            {
                // Reads only the cache and never triggers a lookup; with no cached renderers, or a
                // disabled first one, the object counts as visible.
                if(mRenders == null || mRenders.Length < 1 || mRenders[0] == null)
                {
                    return true;
                }

                if(!mRenders[0].enabled)
                {
                    return true;
                }

                // Only the first renderer decides; for example, with [body, weapon], a body
                // outside every camera reports false even if the weapon is seen.
                return mRenders[0].isVisible;
            }
        }
		
		public Vector3 Pos
		{
			get
			{
                if(mTransform != null)
                {
                    return mTransform.position;
                }

                return Vector3.zero;
			}
			
			set
			{
                if (mTransform != null)
			    {
			        mTransform.position = value;
			    }
			}
		}
		
		public Vector3 LocalPos
		{
			get
			{
                if(mTransform != null)
                {
                    return mTransform.localPosition;
                }

                return Vector3.zero;
			}
			
			set
			{
                if(mTransform != null)
                {
                    mTransform.localPosition = value;
                }
                
			}
		}

        public Vector3 Scale
        {
            get
            {
                if(mTransform != null)
                {
                    return mTransform.localScale;
                }

                // Unbound objects report a zero scale, not one.
                return Vector3.zero;
            }

            set
            {
                if(mTransform != null)
                {
                    mTransform.localScale = value;
                }
            }
        }

        public float scale
        {
            set
            {
                if (mTransform != null)
                {
                    // Uniform scale: a value of 2 sets (2,2,2).
                    mTempPos.Set(value, value, value);
                    mTransform.localScale = mTempPos;
                }
            }
        }

		public Quaternion Rotate
		{
			get
			{
                if(mTransform != null)
                {
                    return mTransform.rotation;
                }

                // default(Quaternion) is all zeros, not the identity rotation.
                return default(Quaternion);
			}
			
			set
			{
                 if (mTransform != null)
                 {
                     mTransform.rotation = value;
                 }
               
			}
		}
		
		public Quaternion LocalRotate
		{
			get
			{
                if(mTransform != null)
                {
                    return mTransform.localRotation;
                }

                return default(Quaternion);
			}

			set
			{
                if(mTransform != null)
                {
                    mTransform.localRotation = value;
                }

			}
		}

        /// <summary>
        /// Position is taken from m03, m13 and m23, and scale from the diagonal. There is no null
        /// check, so a transform must already be bound.
        /// </summary>
        public void SetMatrix(Matrix4x4 matrix)
        {
            mTempPos.Set(matrix.m03, matrix.m13, matrix.m23);
            mTransform.position = mTempPos;
            mTempPos.Set(matrix.m00, matrix.m11, matrix.m22);
            mTransform.localScale = mTempPos;
        }

        // whether the object is empty
        public bool Empty()
        {
            // True when the object is flagged as default or nothing is bound.
            return mIsDefault || mObject == null;
        }

        public bool isDefault
        {
            set 
            { 
                mIsDefault = value; 
            }

            get
            {
                return mIsDefault;
            }
        }

		public Transform GetTransform()
		{
			return mTransform;
		}
		
		
		// parent
		public void Parent (Instance parent)
		{
			if (parent == null)
			{
				return;
			}
			
			// Uses the root transform of the parent's bound object.
			Parent (parent.InstanceObject.transform);
		}
		
		public void Parent (Transform transform)
		{
			if (mTransform == null)
			{
				return;
			}
			
			// Assigning Transform.parent keeps the world position.
			mTransform.parent = transform;
		}
		
		public void Parent (Transform transform, Vector3 offset)
		{
			if (mTransform == null)
			{
				return;
			}
			
			mTransform.parent = transform;
			// The offset is applied after reparenting, so it is relative to the new parent.
			mTransform.localPosition = offset;
		}

        public void UnParent ()
		{
			if (mTransform == null)
			{
				return;
			}
			
			mTransform.parent = null;
		}
		
		// get bone info
		public Transform GetBoneByID(int boneID)
		{
	       // IDs index the array that Cast built; any ID at or past its length gives null.
	       if (mBones == null || mBones.Length <= boneID)
            {
                return null;
            }
       
	        return mBones[boneID]; 
		}

        public int GetBoneIDByName(string boneName)
        {
            int id = InvalidBoneID;

            if (mBones == null)
            {
                return id;
            }

            if (mBoneName2Ids == null)
            {
                mBoneName2Ids = new List<CBoneName2Id>();
            }

            // Cached names are checked first; a miss falls through to a linear scan.
            for (int i = 0; i < mBoneName2Ids.Count; ++i )
            {
                CBoneName2Id idOfBoneName = mBoneName2Ids[i];

                if (idOfBoneName == null)
                {
                    continue;
                }

                if (idOfBoneName.mBoneName == boneName)
                {
                    id = idOfBoneName.mId;
                    return id;
                }
            }

            for (int i = 0; i < mBones.Length; ++i)
            {
                Transform bone = mBones[i];

                if (bone == null)
                {
                    continue;
                }

                // The first matching name wins and only hits are cached: with bones [Spine, Hand,
                // Hand], "Hand" gives 1, and an absent name rescans every call.
                if (bone.name == boneName)
                {
                    CBoneName2Id idOfBoneName = new CBoneName2Id();

                    idOfBoneName.mBoneName = boneName;
                    idOfBoneName.mId = i;

                    mBoneName2Ids.Add(idOfBoneName);

                    id = i;
                    break;
                }
            }

            return id;
        }
		
		public Transform GetBoneByName(string boneName)
		{
			// Null or empty names return null without searching.
			if (boneName == null || boneName == string.Empty)
	        {
				return null;
			}
			int boneID = GetBoneIDByName(boneName);
	
			if (boneID != InvalidBoneID && boneID < mBones.Length)
	        {
				return mBones[boneID];
			}

			return null;
		}

        public virtual void SetLayer(int layer)
        {
            if (InstanceObject == null)
            {
                return;
            }

            SetLayer(InstanceObject, layer);
        }

        private void SetLayer( GameObject obj, int layer )
        {
            if(obj == null)
            {
                return;
            }

            // Recursion stops at any object already on the layer, so its children are not visited:
            // if a child already has the layer, its own children keep theirs.
            if (obj.layer != layer)
            {
                obj.layer = layer;

                for (int i = 0; i < obj.transform.childCount; ++i)
                {
                    GameObject child = obj.transform.GetChild(i).gameObject;

                    if (child != null)
                    {
                        SetLayer(child, layer);
                    }
                }
            }
        }
       
        public int GetLayer()
        {
            if(InstanceObject != null)
            {
                return InstanceObject.layer;
            }

            // Unbound objects report layer 0.
            return 0;
        }

        public void SetActive(bool active)
        {
            if(this.InstanceObject != null)
            {
                this.InstanceObject.SetActive(active);
            }
        }

        // reuse
        public virtual void Reset()
        {
            // References are cleared without destroying the object, ready for pooled reuse.
            mObject = null;
            mTransform = null;
            mCharacterController = null;
            mRenders = null;
            mBoxCollider = null;
            mBones = null;

            if (mBoneName2Ids != null)
            {
                mBoneName2Ids.Clear();
            }
        }

        // destroy
        public virtual void Dispose()
        {
   
        }

        public virtual GameObject ReplaceInstanceObject(GameObject go)
        {
            GameObject oldObj = mObject;

            if (oldObj != null)
            {
                // The parent and local pose are read before UnCast, because afterwards the old
                // object is no longer reachable through this instance.
                Transform parent = oldObj.transform.parent;
                Vector3 localPos = oldObj.transform.localPosition;
                Quaternion localRot = oldObj.transform.localRotation;
                Vector3 localScale = oldObj.transform.localScale;

                UnCast();
                // Passing false keeps the old object alive so it can be returned to the caller.
                Cast(go, false);

                if (go != null)
                {
                    Transform newTrans = go.transform;
                    newTrans.parent = parent;
                    newTrans.localPosition = localPos;
                    newTrans.localRotation = localRot;
                    newTrans.localScale = localScale;
                }
            }
            else
            {
                Cast(go, false);
            }

            // Re-binding the same object logs an error and returns null, so the caller does not
            // destroy the object that is still bound.
            if (oldObj == go && go != null)
            {
                Debug.LogError("oldObj.name ================ " + go.name);
                return null;
            }

            return oldObj;
        }

        private Transform[] GetAllBones(Transform parent)
        {
            if (bufferBones == null)
            {
                bufferBones = new List<Transform>();
            }
            bufferBones.Clear();

            AddAllChildBonesToBuffer(parent);

            Transform[] bones = bufferBones.ToArray();
            bufferBones.Clear();

            return bones;
        }

        /// <summary>
        /// One buffer shared by every instance; GetAllBones clears it before and after use so no
        /// transforms linger between calls.
        /// </summary>
        private static List<Transform> bufferBones = null;

        /// <summary>
        /// Depth-first preorder: each child goes in before its own children, so a root with A
        /// (holding A1) and B yields [A, A1, B]. False only when the buffer or a parent is missing.
        /// </summary>
        private bool AddAllChildBonesToBuffer(Transform parent)
        {
            if (bufferBones == null)
            {
                return false;
            }

            if (parent == null)
            {
                return false;
            }

            int numChildren = parent.childCount;

            if (numChildren == 0)
            {
                return true;
            }

            bool allAdded = true;

            for (int i = 0; i < numChildren; ++i)
            {
                Transform child = parent.GetChild(i);

                bufferBones.Add(child);

                if (!AddAllChildBonesToBuffer(child))
                {
                    allAdded = false;
                }
            }

            return allAdded;
        }
		
        protected GameObject mObject = null;
        protected Transform mTransform = null;

        protected CharacterController mCharacterController = null;
        protected SkinnedMeshRenderer[] mRenders = null;
        protected BoxCollider mBoxCollider = null;
        protected Animation mAnimation = null;
        protected Transform[] mBones;
        /// <summary>
        /// Scratch vector reused by the scale setter and SetMatrix.
        /// </summary>
        protected Vector3 mTempPos;
        protected List<CBoneName2Id> mBoneName2Ids = null;
        /// <summary>
        /// Read by Empty; set through isDefault.
        /// </summary>
        protected bool mIsDefault = false;
    }
}
