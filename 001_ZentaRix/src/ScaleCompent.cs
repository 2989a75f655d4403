/*
 * Grows the object's scale from zero to 1.2 times its original size over 0.25 s, then shrinks it
 * back to normal over 0.1 s, and removes itself.
 */
using UnityEngine;

//UI飘字动画组件
internal class ScaleCompent : MonoBehaviour
{
    const float mBigTime   = 0.25f;
    const float mSmallTime = 0.1f;
    const float mMaxScale  = 1.2f;
    float mBeginTime = 0.0f;
    Vector3 mOriginalSize;
    Vector3 mTempVector3;
    void Awake()
    {
        mBeginTime = Time.time;
        mOriginalSize = gameObject.transform.localScale;
    }

    void Update()
    {
        
        if (Time.time - mBeginTime<mBigTime)
        {
            // Example: 0.1 s in, the scale is 0.1/0.25 × 1.2 = 0.48 of the original.
            gameObject.transform.localScale = (Time.time-mBeginTime) / mBigTime * mMaxScale * mOriginalSize;
        }
        else
        {
            if (Time.time - mBeginTime < mBigTime + mSmallTime)
            {
                // Example: 0.3 s in, the scale is (0.35 − 0.3)/0.1 × 0.2 + 1 = 1.1 of the
                // original.
                gameObject.transform.localScale = (mBeginTime + mBigTime + mSmallTime - Time.time)/ (mSmallTime) * (mMaxScale - 1) * mOriginalSize + mOriginalSize;
                
            }
            else
            {
                // Past 0.35 s the exact original scale is restored before the component destroys
                // itself.
                gameObject.transform.localScale = mOriginalSize;
                Destroy(this);
            }
        }        
    }
}
