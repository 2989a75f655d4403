/*
 * Wraps a UIPanel's clipping settings in separate properties: clipping type, softness, and the
 * clip region split into a position half (x, y) and a size half (z, w). Each region setter
 * rebuilds baseClipRegion from the new half and the current other half, reusing scratch vectors.
 */
using UnityEngine;

public class MoveFrameFx : UIPanel
{
    Vector4 mTempVector4;
    Vector2 mTempVector2;

    public UIDrawCall.Clipping mClippingType
    {
        get { return clipping; }
        set { clipping = value; }
    }

    public Vector2 mMaskRangePosition
    {
        get {
            // Vector2 is a struct, so the caller gets a copy and cannot change the scratch field.
            mTempVector2.Set(baseClipRegion.x, baseClipRegion.y);          
            return mTempVector2; 
        }
        set {
                mTempVector4.Set(value.x, value.y, baseClipRegion.z, baseClipRegion.w);
                baseClipRegion = mTempVector4;
        }
    }

    public Vector2 mMaskRangeSize
    {
        get {
            mTempVector2.Set(baseClipRegion.z, baseClipRegion.w);
            return mTempVector2; 
        }
        set { 
                mTempVector4.Set(baseClipRegion.x, baseClipRegion.y, value.x, value.y);
                baseClipRegion = mTempVector4;
        }
    }

    public Vector2 mMaskSoft
    {
        get { return clipSoftness; }
        set { clipSoftness = value; }
    }    
}
