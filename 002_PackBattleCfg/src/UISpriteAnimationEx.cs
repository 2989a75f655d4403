/*
 * Plays a UISprite through the sprites of its atlas whose names start with a prefix, sorted by
 * name, once per BeginSpriteAnimation call. RebuildSpriteList collects the names and splits
 * mSecondPerLoop evenly into mSecondPerFrame. It runs on Awake and whenever the prefix or loop
 * length changes. Update advances one sprite each time the accumulated time exceeds
 * mSecondPerFrame. After the last sprite it stops and raises OnOneLoopFinish. SetSpriteByTime
 * picks a sprite from a time within the loop without running the timer.
 */
using UnityEngine;
using System;


public class UISpriteAnimationEx : MonoBehaviour
{
    public delegate void VoidDelegate();

    [HideInInspector]
    [SerializeField]
    private float mSecondPerLoop = 30;//动画过程，单位：秒

    [HideInInspector]
    [SerializeField]
    private string mPrefix = string.Empty;

    public VoidDelegate OnOneLoopFinish;

    private UISprite mSprite;
    private float mDelta = 0f;
    private int mIndex;
    private int mSpriteCount = 0;
    private System.Collections.Generic.List<string> mSpriteNames = new System.Collections.Generic.List<string>();

    private float mSecondPerFrame = 1f;

    /// <summary>
    /// Starts true, so nothing plays until BeginSpriteAnimation.
    /// </summary>
    private bool mStopAnimation = true;

    public float secondPerLoop
    {
        get
        {
            return mSecondPerLoop;
        }
        set
        {
            if (mSecondPerLoop != value)
            {
                mSecondPerLoop = value;
                RebuildSpriteList();
            }
        }
    }
    public string namePrefix
    {
        get
        {
            return mPrefix;
        }
        set
        {
            if (mPrefix != value)
            {
                mPrefix = value;
                RebuildSpriteList();
            }
        }
    }
    public void BeginSpriteAnimation()
    {
        if (null == mSprite)
        {
            return ;
        }

        if (mSpriteNames.Count <= 0)
        {
            return;
        }

        // Resetting time and index makes every call replay from the first sprite.
        mDelta = 0;
        mStopAnimation = false;
        mIndex = 0;
        mSprite.spriteName = mSpriteNames[mIndex];
        mSprite.MakePixelPerfect();
    }

    public void SetFirstSprite()
    {
        if(null == mSprite)
        {
            return;
        }


        if (mSpriteNames.Count <= 0)
        {
            return;
        }

        mIndex = 0;
        mSprite.spriteName = mSpriteNames[mIndex];
        mSprite.MakePixelPerfect();

    }

    public void EndSpriteAnimation()
    {
        if (null == mSprite)
        { 
            return ;
        }

        mStopAnimation = true;
        // Jumps to the last sprite; with an empty list mIndex becomes -1 and only MakePixelPerfect
        // runs.
        mIndex = mSpriteCount - 1;
        if (mIndex >= 0)
        {
            mSprite.spriteName = mSpriteNames[mIndex];
        }
        mSprite.MakePixelPerfect();
    }

    public void SetSpriteByTime(float time)
    {


        if(time < 0)
        {
            time = 0;
        }

        int index = 0;
        if(mSecondPerLoop > 0)
        {
            // Example: 10 sprites, mSecondPerLoop 2 and time 0.5 give index 2. A time of 2 or more
            // gives index 10 or higher and leaves the sprite unchanged, and a loop length of 0 or
            // less pins the index at 0.
            index = (int)(((mSpriteCount )* time) / mSecondPerLoop);
        }
        if(index >= mSpriteCount || index < 0)
        {
            return;
        }

        if (mSprite != null)
        {
            mSprite.spriteName = mSpriteNames[index];
        }
    }

    public void ResetSprite()
    {
        if (null == mSprite)
        {
            return;
        }

        if (mSpriteNames.Count <= 0)
        {
            return;
        }

        mSprite.spriteName = mSpriteNames[0];
        mSprite.MakePixelPerfect();
    }
    void Awake()
    {
        RebuildSpriteList();
    }


    void Update()
    {
        if (null == mSprite)
        {
            return ;
        }

        // A single-sprite list never advances, so OnOneLoopFinish never fires for it.
        if (!mStopAnimation && mSpriteNames.Count > 1)
        {
            mDelta += Time.deltaTime;
            if (mDelta > mSecondPerFrame)
            {
                // Time beyond the frame length is dropped, so at low frame rates a pass takes
                // longer than mSecondPerLoop.
                mDelta = 0;

                // Past the last index the last sprite stays shown and the callback fires once,
                // until the next BeginSpriteAnimation.
                if (++mIndex >= mSpriteNames.Count)
                {
                    mStopAnimation = true;

                    if(OnOneLoopFinish != null)
                    {
                        OnOneLoopFinish();
                    }

                }
                else
                {
                    mSprite.spriteName = mSpriteNames[mIndex];
                    mSprite.MakePixelPerfect();
                }
                
            }
        }
    }
    void RebuildSpriteList()
    {
        if (null == mSprite)
        {
            mSprite = GetComponent<UISprite>();
        }
        if (null == mSprite || null == mSpriteNames)
        {
            return;
        }
        mSpriteNames.Clear();
        // 添加与前缀匹配的精灵
        if (mSprite != null && mSprite.atlas != null)
        {
            System.Collections.Generic.List<UISpriteData> sprites = mSprite.atlas.spriteList;

            for (int i = 0, imax = sprites.Count; i < imax; ++i)
            {
                UISpriteData sprite = sprites[i];

                // An empty prefix takes every sprite in the atlas. The default string sort puts
                // "f10" before "f2", so numbered frames need padding such as "f02" to play in
                // order.
                if (string.IsNullOrEmpty(mPrefix) || sprite.name.StartsWith(mPrefix))
                {
                    mSpriteNames.Add(sprite.name);
                }
            }

            mSpriteNames.Sort();
        }

        if(mSpriteNames.Count != 0)
        {
            // Example: a 30 s loop with 15 sprites gives 2 s per frame. With no sprites, the
            // previous per-frame time is kept.
            mSecondPerFrame = mSecondPerLoop / mSpriteNames.Count;
        }

        mSpriteCount = mSpriteNames.Count;
    }

    public int GetSpriteCount()
    {
        if(null == mSpriteNames)
        {
            return 0;
        }
        return mSpriteNames.Count;
    }

  
    
}
