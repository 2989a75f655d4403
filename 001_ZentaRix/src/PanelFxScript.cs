/*
 * Moves a UI effect from one screen point to another over its lifetime, with a scale pulse and,
 * for the TouMing path, a fade. Init must run before the first Update. beginTime may lie in the
 * future, and each step waits until it is reached. Every frame Update sets position, alpha and
 * scale from the time since mBeginTime, then calls mLifeEnd with the gameObject once mLifeTime has
 * passed.
 */
using UnityEngine;
using Common;

public class PanelFxScript : MonoBehaviour
{
    /// <summary>
    /// How the effect flies along its path; TouMing fades it out (transparent) on the way. Nested
    /// here so that it does not hide System.IO.Path from other files.
    /// </summary>
    public enum Path
    {
        TouMing,
    }

    /// <summary>
    /// Update calls this on each frame after the lifetime has passed, for as long as the component
    /// keeps updating.
    /// </summary>
    ObjectDelegate mLifeEnd;
    Vector3 mBeginScreenPos;
    Vector3 mEndScreenPos;
    float mBeginTime = 0;
    float mLifeTime = 0;

    Path mPath;
    /// <summary>
    /// A static scratch vector shared by all instances. Its value only holds within a single method
    /// call.
    /// </summary>
    static Vector3 sTempVector = new Vector3();
    UISlicedSprite mSlicedSprite;

    public void Init(Vector3 beginScreenPos, Vector3 endScreenPos,Path path, ObjectDelegate lifeEnd ,float beginTime, float lifeTime=0.9f)
    {
        mBeginTime = beginTime;
        mBeginScreenPos = beginScreenPos;
        mEndScreenPos = endScreenPos;
        mPath = path;
        mLifeEnd = lifeEnd;
        mLifeTime = lifeTime;

        // Places the effect at the start point straight away. This is skipped when there is no UI
        // camera.
        if(null != UICamera.currentCamera)
            gameObject.transform.position = UICamera.currentCamera.ScreenToWorldPoint(beginScreenPos);

        mSlicedSprite = gameObject.GetComponentInChildren<UISlicedSprite>();
    }

    void Update()
    {
        SetPostion();
        SetAlpha();
        SetScale();
 
        if (LifeEnd())
        {
            if (null != mLifeEnd)
                mLifeEnd(this.gameObject);

        }
    }

    bool LifeEnd()
    {
        // For example, beginTime 10 with the default 0.9 lifetime ends at time 10.9.
        if (Time.time - mBeginTime >= mLifeTime)
            return true;

        return false;
    }

    void StraightPos1()
    {

    }

    void StraightPos()
    {
        if (Time.time - mBeginTime < 0)
            return;

        if (null == UICamera.currentCamera)
            return;
        if (Time.time - mBeginTime < 0.2f)
        {
            sTempVector = mBeginScreenPos;
        }
        else
        {
            // After 0.2 s it moves half the screen distance per second and adds a vertical arc of
            // 250t - 125t² pixels. At t = 1 that is 125 up, and at t = 2 it is back to 0.
            sTempVector = (mEndScreenPos - mBeginScreenPos) * (Time.time - mBeginTime - 0.2f) / 2 + mBeginScreenPos;
            float y = (Time.time - mBeginTime - 0.2f) * 1000 * 0.25f - 0.5f * (Time.time - mBeginTime - 0.2f) * (Time.time - mBeginTime - 0.2f) * 1000 * 0.25f;
            sTempVector.y += y;
        }


        sTempVector = UICamera.currentCamera.ScreenToWorldPoint(sTempVector);
        gameObject.transform.position = sTempVector;

        sTempVector = gameObject.transform.localPosition;
        sTempVector.z = PkgSetting.UIMaxZValue;
        gameObject.transform.localPosition = sTempVector;

        UISlicedSprite picFx = gameObject.GetComponentInChildren<UISlicedSprite>();
        if (Time.time - mBeginTime < 0.2f)
        {
            // Scale rises from 40 to 70 over the first 0.2 s, then falls back to 40 by 0.4 s.
            sTempVector.x = (Time.time - mBeginTime) / 0.2f * 30 + 40;
            sTempVector.y = sTempVector.x;
            sTempVector.z = 1;
            picFx.transform.localScale = sTempVector;
        }
        else if (Time.time - mBeginTime < 0.4f)
        {
            sTempVector.x = (0.4f - (Time.time - mBeginTime)) / 0.2f * 30 + 40;
            sTempVector.y = sTempVector.x;
            sTempVector.z = 1;
            picFx.transform.localScale = sTempVector;
        }

        if (Time.time - mBeginTime > 2.0f)
        {
            // After 2 s, alpha falls from 1 to 0 over 0.2 s.
            picFx.alpha = (Time.time - mBeginTime - 2) * -5 + 1;
        }



    }

    void ParabolaPos()
    {
        SetPostion();
        SetAlpha();
        SetScale();
    }

    void SetPostion()
    {

        if (Time.time - mBeginTime < 0)
        {
            return;
        }

        if (null == UICamera.currentCamera)
        {
            return;
        }

        // Holds at the start for 0.25 s, then moves linearly over 0.65 s, reaching the end at 0.9
        // s. For example, t = 0.575 gives the midpoint.
        if (Time.time - mBeginTime < 0.25f)
        {
            sTempVector = mBeginScreenPos;
        }
        else
        {
            sTempVector = (mEndScreenPos - mBeginScreenPos) * (Time.time - mBeginTime - 0.25f) / (0.9f - 0.25f) + mBeginScreenPos;
        }
        

        sTempVector = UICamera.currentCamera.ScreenToWorldPoint(sTempVector);
        gameObject.transform.position = sTempVector;

        // After world placement, the local z is forced to UIMaxZValue.
        sTempVector = gameObject.transform.localPosition;
        sTempVector.z = PkgSetting.UIMaxZValue;
        gameObject.transform.localPosition = sTempVector;

    }

    void SetScale()
    {
        if (Time.time - mBeginTime < 0)
            return;

        if (null == mSlicedSprite)
        {
            return;
        }

        if (Time.time - mBeginTime < 0.15f)
        {
            // Scale rises from 40 to 60 over the first 0.15 s, then falls back to 40 by 0.25 s.
            sTempVector.x = (Time.time - mBeginTime) / 0.15f * 20 + 40;
            sTempVector.y = sTempVector.x;
            sTempVector.z = 1;
            mSlicedSprite.transform.localScale = sTempVector;
        }
        else if (Time.time - mBeginTime < 0.25f)
        {
            sTempVector.x = (0.25f - (Time.time - mBeginTime)) / 0.1f * 20 + 40;
            sTempVector.y = sTempVector.x;
            sTempVector.z = 1;
            mSlicedSprite.transform.localScale = sTempVector;
        }
    }

    void SetAlpha()
    {
        if (mPath == Path.TouMing)
        {
            if (Time.time - mBeginTime < 0)
                return;

            if (null == mSlicedSprite)
            {
                return;
            }


            // Alpha stays as is for 0.15 s, then drops linearly to 0 at 0.25 s. For example, t =
            // 0.2 gives 0.5.
            if (Time.time - mBeginTime < 0.15f)
            {
            }
            else if (Time.time - mBeginTime < 0.25f)
            {
                mSlicedSprite.alpha = 1 - (Time.time - mBeginTime - 0.15f) * 10;
                ClientCommon.Log("i want to promot i have been here " + mSlicedSprite.alpha);
            }
        }
    }
}
