/*
 * Places a flat square shadow under a character. A child object carries four corner points, a ray
 * cast along a shared light direction finds the ground, and each corner is projected onto a plane
 * lifted just above the hit point. The four projected points, the hit normal and a UV rectangle
 * are handed to ShadowManager, which merges them by ShadowType into one mesh per type. The owner
 * must call OnUpdate every frame, because the merged mesh drops any shadow that has not registered
 * since its last rebuild. When the character has barely moved, the previous quad is registered
 * again instead of being recomputed.
 */
using UnityEngine;

/// <summary>
/// 角色脚底投影
/// </summary>
public class ProjectorShadow : MonoBehaviour
{
    public float mMaxProDistance;
    public float mSize;
    public float mShadowHoverHeight;
    public LayerMask mLayerMask;
    public Material mShadowMaterial;

    /// <summary>
    /// Static, so every instance shares it; each Awake resets it to straight down.
    /// </summary>
    public static Vector3 mLightDirection;

    private GameObject mShadowCast;
    private GameObject mParentObj;
    private GameObject[] mSizeObj;
    /// <summary>
    /// Corner size the corner children were last laid out with; it is compared with mSize to decide
    /// whether they must be moved again.
    /// </summary>
    private float _Size;
    /// <summary>
    /// Direction of the size pulse in UpdateScale: 1 grows and -1 shrinks. It flips when mSize
    /// reaches mMaxSize or mMinSize.
    /// </summary>
    private int mFlag = 1;
    private float mScaleRate;
    private float mMaxSize;
    private float mMinSize;

    // 投影矩形四个顶点
    public Vector3[] mQuadPoint;

    private Ray mRay;
    private RaycastHit mRayHit;

    public Rect mUVs;

    /// <summary>
    /// World position at the last successful projection. Zero means no projection is cached, and
    /// OnUpdate then recomputes.
    /// </summary>
    public Vector3 mOldPos;

    /// <summary>
    /// 碰撞法线方向
    /// </summary>
    private Vector3 mNormal;

    private bool mIsGoogPlaneIntersect;
    Vector3 mForward = Vector3.zero;
    Vector3 mRight = Vector3.zero;
    /// <summary>
    /// Ground plane rebuilt on every hit. Corner rays are intersected with this plane rather than
    /// with the collider, so the quad stays flat even over uneven geometry.
    /// </summary>
    Plane mShadowPlane;
    //用于射线射击地表的四个转换点
    Transform[] mPlanTran;

    public ShadowManager.ShadowType mShadowType;

    private bool mIsDraw;

    public Vector3[] QuadPoint { get { return mQuadPoint; } }

    public Vector3 Normal { get { return mNormal; } }

    /// <summary>
    /// These defaults overwrite any inspector values for distance, size and hover height. Reset
    /// only touches flags and mOldPos, so it can run before mPlanTran is allocated.
    /// </summary>
    private void Awake()
    {
        mMaxProDistance = 10.0f;
        mMinSize = mSize = 0.5f;
        mMaxSize = 0.8f;
        mScaleRate = 0.005f;

        mShadowHoverHeight = 0.12f;

        mLightDirection = -Vector3.up;

        mSizeObj = new GameObject[4];

        mQuadPoint = new Vector3[4];

        mRay = new Ray();
        mRayHit = new RaycastHit();

        mIsGoogPlaneIntersect = true;
        mUVs = new Rect(0f, 0f, 1f, 1f);

        Reset();
        mOldPos = Vector3.zero;

        mPlanTran = new Transform[4];
    }

    public void Clear()
    {
        ShadowManager.Manager().ClearGeometry(mShadowType);
    }

    /// <summary>
    /// A zero mOldPos skips the reuse path in OnUpdate, so the next update recomputes the
    /// projection; drawing is also switched back on.
    /// </summary>
    public void Reset()
    {
        mIsGoogPlaneIntersect = false;
        mOldPos = Vector3.zero;

        mIsDraw = true;
    }

    /// <summary>
    /// Pulses mSize between mMinSize and mMaxSize by mScaleRate per call, or half that when isStand
    /// is set. Growing from 0.5 by 0.005 per call, it reaches 0.8 after about 60 calls, is clamped
    /// there, and then starts shrinking.
    /// </summary>
    void UpdateScale(bool isStand = false)
    {
        if (isStand)
            mSize += mScaleRate * mFlag * 0.5f;
        else
            mSize += mScaleRate * mFlag;
        if (mSize > mMaxSize)
        {
            mSize = mMaxSize;
            mFlag = -1;
        }
        else if (mSize < mMinSize)
        {
            mSize = mMinSize;
            mFlag = 1;
        }
    }

   
    /// <summary>
    /// The results land in mQuadPoint, mNormal and mOldPos, followed by registration with
    /// ShadowManager. Every early return skips registration, so the shadow drops out of the next
    /// merged mesh.
    /// </summary>
    public void CalculateShadowGeometry()
    {
        if (mShadowMaterial == null)
        {
            return;
        }

        // The corner children are created once. After that they are moved only when mSize differs
        // from the size they were laid out with.
        if (mShadowCast == null || _Size != mSize)
        {
            if (mShadowCast == null)
            {
                mShadowCast = new GameObject("ProjectorShadow");
                mSizeObj = new GameObject[4];

                for (int i = 0; i < 4; i++)
                {
                    mSizeObj[i] = new GameObject(i.ToString());
                    mSizeObj[i].transform.parent = mShadowCast.transform;
                    mPlanTran[i] = mSizeObj[i].transform;
                    mPlanTran[i].transform.localRotation = Quaternion.identity;
                    mPlanTran[i].localScale = Vector3.one;
                }
                // The shadow object is parented with an identity local transform, so the corners
                // follow the character's position and rotation.
                mShadowCast.transform.parent = this.transform;
                mShadowCast.transform.localPosition = Vector3.zero;
                mShadowCast.transform.localScale = Vector3.one;
                mShadowCast.transform.localRotation = Quaternion.identity;
            }
            Vector3 forward = mShadowCast.transform.forward;
            Vector3 right = mShadowCast.transform.right;

            // The corners form a square of side 2*mSize. With mSize 0.5, corner 0 sits 0.5 forward
            // and 0.5 left, 1 is forward-right, 2 is back-right and 3 is back-left. ShadowMesh
            // triangulates this winding as 0-1-2 and 2-3-0.
            mPlanTran[0].localPosition = mSize * (forward - right);
            mPlanTran[1].localPosition = mSize * (forward + right);
            mPlanTran[2].localPosition = mSize * (-forward + right);
            mPlanTran[3].localPosition = mSize * (-forward - right);
            _Size = mSize;
        }
        Transform tran = mShadowCast.transform;
        mRay.origin = tran.position;
        mRay.direction = mLightDirection;

        // A zero or negative mMaxProDistance skips the cast. On a miss, mQuadPoint keeps its old
        // values but nothing registers, so the shadow vanishes from the merged mesh.
        if (mMaxProDistance > 0
         && Physics.Raycast(mRay, out mRayHit, mMaxProDistance, mLayerMask))
        {
            float dis = mRayHit.distance - mShadowHoverHeight;


            // Example: with a maximum of 10, a hit at distance 5 and hover 0.12 gives dis 4.88 and
            // alpha 0.512.
            float alpha = 1.0f - dis / mMaxProDistance;
            if (alpha < 0.0f)
            {
                return;
            }

            alpha = Mathf.Clamp01(alpha);
            mNormal = mRayHit.normal;
            // The plane point is the hit point moved against the light direction by the hover
            // height. With straight-down light that is 0.12 above the ground, which keeps the quad
            // off the surface.
            Vector3 point = mRayHit.point - mShadowHoverHeight * mLightDirection;
            mShadowPlane.SetNormalAndPosition(mNormal, point);
            mIsGoogPlaneIntersect = true;
            mRay.origin = mPlanTran[0].position;
            float rayDist;
            // Plane.Raycast returns false with distance zero when the ray runs parallel to the
            // plane, and only that case aborts. Other false results keep the reported distance,
            // and the point is still placed along the ray. The same check follows for each corner.
            mIsGoogPlaneIntersect = mShadowPlane.Raycast(mRay, out rayDist);
            if(mIsGoogPlaneIntersect == false && rayDist == 0)
            {
                Debug.LogError("if (mIsGoogPlaneIntersect == false && rayDist == 0)");
                return;
            }

            mIsGoogPlaneIntersect = true;
            mQuadPoint[0] = mRay.origin + mRay.direction * rayDist;
           
            mRay.origin = mPlanTran[1].position;
            mIsGoogPlaneIntersect = mShadowPlane.Raycast(mRay, out rayDist);
            if (mIsGoogPlaneIntersect == false && rayDist == 0)
            {
                Debug.LogError("if (mIsGoogPlaneIntersect == false && rayDist == 0)");
                return;
            }

            mIsGoogPlaneIntersect = true;
            mQuadPoint[1] = mRay.origin + mRay.direction * rayDist;

            mRay.origin = mPlanTran[2].position;

            mIsGoogPlaneIntersect = mShadowPlane.Raycast(mRay, out rayDist);

            if (mIsGoogPlaneIntersect == false && rayDist == 0)
            {
                Debug.LogError("if (mIsGoogPlaneIntersect == false && rayDist == 0)");
                return;
            }
            mIsGoogPlaneIntersect = true;
            mQuadPoint[2] = mRay.origin + mRay.direction * rayDist;
            mRay.origin = mPlanTran[3].position;
            

            mIsGoogPlaneIntersect = mShadowPlane.Raycast(mRay, out rayDist);

            if (mIsGoogPlaneIntersect == false && rayDist == 0)
            {
                 Debug.LogError("if (mIsGoogPlaneIntersect == false && rayDist == 0)");
                return;
            }
            mIsGoogPlaneIntersect = true;
            mQuadPoint[3] = mRay.origin + mRay.direction * rayDist;
            // Edge directions of the projected quad, kept so OnScaleUpdate can lay out the corners
            // again.
            mRight = (mQuadPoint[0] - mQuadPoint[1]).normalized;
            mForward = (mQuadPoint[2] - mQuadPoint[1]).normalized;

            if (mIsGoogPlaneIntersect)
            {
                // Caching the position lets OnUpdate reuse this quad while the character stays
                // within 0.02 units of it.
                mOldPos = this.gameObject.transform.position;
                // 将我自己注册到管理类
                ShadowManager.Manager().RegisterGeometry(this, mShadowMaterial, mShadowType);
            }

        }
        else
        {
            mIsGoogPlaneIntersect = false;
        }
    }

    /// <summary>
    /// 大小更新
    /// </summary>
    public void OnScaleUpdate()
    {
        // CalculateShadowGeometry must have run first, since this uses mShadowCast, the corner
        // objects and the mForward/mRight edges. It resets to the minimum size and copies the
        // corners' world positions straight into mQuadPoint without projecting them onto the
        // ground.
        mShadowCast.transform.rotation = Quaternion.identity;
        mSize = mMinSize;
        mSizeObj[0].transform.localPosition = mSize * (mForward - mRight);
        mSizeObj[1].transform.localPosition = mSize * (mForward + mRight);
        mSizeObj[2].transform.localPosition = mSize * (-mForward + mRight);
        mSizeObj[3].transform.localPosition = mSize * (-mForward - mRight);

        mQuadPoint[0] = mSizeObj[0].transform.position;
        mQuadPoint[1] = mSizeObj[1].transform.position;
        mQuadPoint[2] = mSizeObj[2].transform.position;
        mQuadPoint[3] = mSizeObj[3].transform.position;
        
        // Keeping _Size equal to mSize stops CalculateShadowGeometry from laying the corners out
        // again along mShadowCast's forward and right.
        _Size = mSize;
    }


    /// <summary>
    /// 旧的更新，未使用
    /// </summary>
    /// <param name="slot"></param>
    public void OnOldUpdate(int slot)
    {
    }

    void OnDisable()
    {
        // A disabled shadow stops registering, so it disappears from the merged mesh at the next
        // rebuild.
        mIsDraw = false;
    }

    void OnEnable()
    {
        mIsDraw = true;
    }

    public void OnUpdate(int slot)
    {
    }
	
    /// <summary>
    /// 帧更新啊
    /// </summary>
    public void OnUpdate()
    {
        if(!mIsDraw)
        {
            return;
        }
        // The parent is looked up once and cached. A shadow object with no parent never computes
        // or registers anything.
        if(mParentObj == null)
        {
            if(null == gameObject)
            {
                return;
            }
            else
            {
                if(null != gameObject.transform.parent)
                    mParentObj = gameObject.transform.parent.gameObject;
            }
        }

        if(mParentObj != null)
        {
            if (mOldPos != Vector3.zero)
            {
                // A sqrMagnitude below 0.0004 means the character moved less than 0.02 units. The
                // cached quad is registered again so it survives the list reset in ShadowMesh.
                if ((mOldPos - base.gameObject.transform.position).sqrMagnitude < 0.0004f)
                {
                    // 将我自己注册到管理类
                    ShadowManager.Manager().RegisterGeometry(this, mShadowMaterial, mShadowType);
                    return;
                }
            }
            // Recomputes when the character has moved, when no position is cached, or when the
            // character sits exactly at the origin, since that also reads as zero.
            CalculateShadowGeometry();
        }

    }
}
