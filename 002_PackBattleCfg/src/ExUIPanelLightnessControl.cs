/*
 * Moves a shared lightness value back and forth between two bounds and passes it each frame to
 * every registered ExUISpriteItweenLightness. Add registers a sprite animation and adopts its
 * start, end and cycle time, and the setters copy any new value to all registered animations.
 * Start sets the value to the start bound. Update then moves it at a speed that covers the whole
 * range in one cycle time, turning at each bound.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExUIPanelLightnessControl : MonoBehaviour
{
    //=============================
    //[当前值][最小亮度][最大亮度][速度]//
    //=============================
    protected float mCurrentValue = 0;
    protected float mMinValue = 0;
    protected float mMaxValue = 0;
    protected float mSpeed = 0;
    //=============================
    //[精灵变色动画列表]//
    //=============================
    protected List<ExUISpriteItweenLightness> mSpriteItweenList = new List<ExUISpriteItweenLightness>();
    //=============================
    //[开始][结束][循环时间]//
    //=============================
    protected float mStart = 1;
    protected float mEnd = 1;
    protected float mCycleTime = 0.2f;
    //=============================
    //[是否上升]//
    //=============================
    protected bool mGoUp = true;


    /// <summary>
    /// Min, max and speed are recomputed on change because Update turns at the bounds; with start
    /// 0.5, end 1 and cycle 0.2, the speed is 2.5 per second.
    /// </summary>
    public float start
    {
        set
        {
            if (mStart != value)
            {
                mStart = value;
                mMinValue = Mathf.Min(mStart, mEnd);
                mMaxValue = Mathf.Max(mStart, mEnd);
                mSpeed = (mMaxValue - mMinValue) / mCycleTime;
                for (int i = 0; i < mSpriteItweenList.Count; i++)
                {
                    ExUISpriteItweenLightness control = mSpriteItweenList[i];
                    control.start = mStart;
                }
            }
        }
    }

    public float end
    {
        set
        {
            if (mEnd != value)
            {
                mEnd = value;
                mMinValue = Mathf.Min(mStart, mEnd);
                mMaxValue = Mathf.Max(mStart, mEnd);
                mSpeed = (mMaxValue - mMinValue) / mCycleTime;
                for (int i = 0; i < mSpriteItweenList.Count; i++)
                {
                    ExUISpriteItweenLightness control = mSpriteItweenList[i];
                    control.end = mEnd;
                }
            }

        }
    }

    public float cycleTime
    {
        set
        {
            // Zero or negative times are ignored, which keeps the speed division defined.
            if (mCycleTime != value && value > 0)
            {
                mCycleTime = value;
                mSpeed = (mMaxValue - mMinValue) / mCycleTime;
                for (int i = 0; i < mSpriteItweenList.Count; i++)
                {
                    ExUISpriteItweenLightness control = mSpriteItweenList[i];
                    control.cycleTime = mCycleTime;
                }
            }
        }
    }

    //=============================
    //[添加变色动画]//
    //=============================
    public void Add(ExUISpriteItweenLightness itween)
    {
        if (itween == null)
        {
            return;
        }

        if (!mSpriteItweenList.Contains(itween))
        {
            mSpriteItweenList.Add(itween);
        }
        // The values of the most recently added animation become the shared ones, and the setters
        // copy them back to all earlier ones.
        start = itween.start;
        end = itween.end;
        cycleTime = itween.cycleTime;
    }

    //=============================
    //[第一帧生效]//
    //=============================
    private void Start()
    {
        mCurrentValue = mStart;
        mMinValue = Mathf.Min(mStart, mEnd);
        mMaxValue = Mathf.Max(mStart, mEnd);
        mSpeed = (mMaxValue - mMinValue) / mCycleTime;
    }

    //=============================
    //[每一帧]//
    //=============================
    private void Update()
    {
        // At or below the minimum the value rises, and at or above the maximum it falls; in
        // between it keeps the last direction, so it can pass a bound by one frame's step before
        // turning. With equal bounds the speed is zero and the value stays still.
        if (mCurrentValue <= mMinValue)
        {
            mCurrentValue += Time.deltaTime * mSpeed;
            mGoUp = true;
        }
        else if (mCurrentValue >= mMaxValue)
        {
            mCurrentValue -= Time.deltaTime * mSpeed;
            mGoUp = false;
        }
        else if (mGoUp)
        {
            mCurrentValue += Time.deltaTime * mSpeed;
        }
        else
        {
            mCurrentValue -= Time.deltaTime * mSpeed;
        }

        for (int i = 0; i < mSpriteItweenList.Count; i++)
        {
            ExUISpriteItweenLightness control = mSpriteItweenList[i];
            control.SetLightScale(mCurrentValue);
        }
    }

}
