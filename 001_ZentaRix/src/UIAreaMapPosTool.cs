/*
 * Converts between scene positions and local positions on the area map sprite. ComputeTransMatrix
 * must run for the current map first. It reads the scene size and UI scale from CMapMarkInfo,
 * picks a rotation of 45, -45 or 0 degrees from the map's camera type, and builds the forward and
 * inverse 2D rotation plus the zoom. ComputeWorld2LocalPos and SetTranPosByWorld map a scene point
 * onto the sprite, and ComputeLocal2WorldPos reverses those steps.
 */
using UnityEngine;
using T3GameClient;

/// <summary>
/// 地图位置计算器
/// </summary>
public class UIAreaMapPosTool
{
    public float MapSpriteSize
    {
        get { return mMapSpriteSize; }
    }
    protected float mMapSpriteSize = (float)(548);

    public float CurrentZoom
    {
        get { return mCurrentZoom; }
    }
    protected float mCurrentZoom = 4.28f;

    public float MapOriSize
    {
        get { return mMapOriSize; }
    }
    protected float mMapOriSize = (float)(128);

    private float mMapRotationAngle = 0f;

    protected Vector2 mTransMatrixX;
    protected Vector2 mTransMatrixY;

    protected Vector2 mReTransMatrixX;
    protected Vector2 mReTransMatrixY;

    public float dirChange
    {
        get { return mDirChange; }
    }
    protected float mDirChange;

    protected float mScale = 1.4545455f;

    public Vector3 mTempPos = new Vector3(71, 97, 0);
    public void Init(float mapSpriteSize)
    {
        mMapSpriteSize = mapSpriteSize;
    }
    public void ComputeTransMatrix(CMapMarkInfo mapInfo)
    {
        if (mapInfo == null)
        {
            return;
        }
        mMapOriSize = mapInfo.sceneSize;
        mScale = mapInfo.uiScale;

        ZentaRix.PBEMapCameraType mapType = Singleton<CMapManager>.GetInstance().GetSceneMapType(mapInfo.id);
        
        switch (mapType)
        {
            case ZentaRix.PBEMapCameraType.LeftTop:
                mMapRotationAngle = 45;
                break;

            case ZentaRix.PBEMapCameraType.RightTop:
                mMapRotationAngle = -45;
                break;

            default:
                mMapRotationAngle = 0;
                break;
        }

        // dirChange is 180 plus the rotation; for example, 225 for a LeftTop map.
        mDirChange = (float)(180) + mMapRotationAngle;

        float sin = Mathf.Sin(mMapRotationAngle / (float)(180) * (float)(3.1415926535));
        float cos = Mathf.Cos(mMapRotationAngle / (float)(180) * (float)(3.1415926535));
        mTransMatrixX.Set(cos, sin);
        mTransMatrixY.Set(-sin, cos);

        sin = Mathf.Sin(-mMapRotationAngle / (float)(180) * (float)(3.1415926535));
        cos = Mathf.Cos(-mMapRotationAngle / (float)(180) * (float)(3.1415926535));

        mReTransMatrixX.Set(cos, sin);
        mReTransMatrixY.Set(-sin, cos);

        // Example: a 548 sprite over a 128 scene gives a zoom of 4.28125; a rotated map divides
        // that by 1.4, giving about 3.06.
        mCurrentZoom = mMapSpriteSize / mMapOriSize;

        if (mMapRotationAngle == 45 || mMapRotationAngle == -45)
        {
            mCurrentZoom /= (float)(1.4);
        }
    }

    public void SetTranPosByWorld(Transform tran, Vector3 worldPos)
    {
        if (tran == null)
        {
            return;
        }

        Vector3 localPosition = new Vector3();
        ComputeWorld2LocalPos(ref localPosition, worldPos);

        localPosition.z = (float)(0);
        tran.localPosition = localPosition;
    }

    public void ComputeWorld2LocalPos(ref Vector3 localPosition, Vector3 pos)
    {
        Vector3 tempVec3 = SceneManager.GetInstance().GetScene2ShowPoint(pos);

        // Show-point z becomes map x and show-point x becomes inverted map y, both measured from
        // the scene centre. Example with size 128 and zoom 4.28125: z 74 and x 54 give x 42.8 and
        // y 42.8 before rotation and mScale.
        float x = (tempVec3.z - mMapOriSize / (float)(2)) * mCurrentZoom;
        float y = (mMapOriSize / (float)(2) - tempVec3.x) * mCurrentZoom;

        localPosition.Set(mScale * (x * mTransMatrixX.x + y * mTransMatrixX.y), mScale * (x * mTransMatrixY.x + y * mTransMatrixY.y), 0f);
    }

    public void ComputeLocal2WorldPos(ref Vector3 pos, Vector3 localPos)
    {
        // Undoes the rotation with the inverse matrix, then the scale, the zoom and the centre
        // offset; y is set to 0 before GetShowPoint2Scene.
        Vector3 tempVec3 = new Vector3(localPos.x * mReTransMatrixX.x + localPos.y * mReTransMatrixX.y,
            localPos.x * mReTransMatrixY.x + localPos.y * mReTransMatrixY.y, 0);

        float x = (float)(mMapOriSize / 2f - tempVec3.y / mScale / mCurrentZoom);
        float z = (float)(mMapOriSize / 2f + tempVec3.x / mScale / mCurrentZoom);

        pos.Set(x, (float)(0), z);
        pos = SceneManager.GetInstance().GetShowPoint2Scene(pos);
    }

    public static Vector3 BigWorld2LocalPos(float x, float y)
    {
        // The cast truncates before the multiply, so 5.9 becomes 5000, and shifting right by 4
        // divides by 16, giving 312.
        int tempX = (int)(x) * 1000;
        int tempY = (int)(y) * 1000;

        ushort ux = (ushort)(tempX >> 4);
        ushort uz = (ushort)(tempY >> 4);
        Vector3 p = CharacterEntity.GetSkillPosition(ux, uz);

        return p;
    }
}
