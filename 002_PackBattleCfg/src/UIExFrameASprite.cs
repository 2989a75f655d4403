/*
 * Plays a frame animation on an NGUI sprite by swapping its atlas and sprite name from the list
 * mSprites. OnStart shows the first entry. While Play has cleared the stop flag, each OnUpdate
 * advances a counter, either by counting updates (Frame) or by adding Time.deltaTime (Second).
 * When the counter passes the interval, PlayNextFrame moves to the next entry, wrapping to the
 * first and stopping there in Once mode. Clear reports the first atlas name to
 * ReduceAtlasCountHandler before emptying the list.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 帧动画Sprite
/// [添加及注意事项]
/// 使用时需要设计师将需要播放的图集统一名称，调入同一个图集中，然后将动态添加组件到该图集上，注意：添加时设置成员遍历
/// 公共管理中全部会用到该动态图集，所以直接创建为静态的长期保存在内存中，不要多次Load该动态图集。
/// </summary>
public class UIExFrameASprite : UISprite {

    protected override void OnStart()
    {
        base.OnStart();

        Init();
    }

    public override void OnFill(BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
    {
        base.OnFill(verts, uvs, cols);
    }

    protected override void OnUpdate()
    {
        if (this.mSprites == null) return;

        int cnt = mSprites.Count;
        // Lists with one or zero entries never advance.
        if (mStopPlaying == false && cnt > 1)
        {
            if (this.mPlayTimeType == PlayTimeType.Frame)
            {
                delTime++;
                // The comparison is strictly greater, so the frame changes every mInterval+1
                // updates: with mInterval 2, the counter reaches 3 on the third update and
                // switches.
                if (delTime > this.mInterval)
                {
                    delTime = 0;
                    PlayNextFrame(cnt);
                }
            }
            else if(this.mPlayTimeType == PlayTimeType.Second)
            {
                mSecTime += Time.deltaTime;
                if (mSecTime > mIntervalSec)
                {
                    // Resetting to zero instead of subtracting the interval drops any overshoot,
                    // so long frames slightly stretch the cycle.
                    mSecTime = 0f;
                    PlayNextFrame(cnt);
                }
            }
        }
        base.OnUpdate();
    }

    static public ReduceAtlasCountDelegate ReduceAtlasCountHandler;
    public delegate void ReduceAtlasCountDelegate(UISprite sprite, string name);
    public struct FASprite
    {
        public UIAtlas atlas;
        public string spriteName;
    }

    public enum PlayTimeType
    {
        Undefine,
        Frame,//帧时间，相当于60帧刷新下的帧频
        Second,//秒时间，用来作为独立于帧频的时间播放
        Count,
    }
    //播放样式是循环还是单次
    public enum   PlayStyle
    {
        Once,//只播放一次
        Loop,//循环播放
        None,//无状态，不播放
    }

    public int mInterval = 0;

    public List<FASprite> mSprites = new List<FASprite>();
    public PlayTimeType mPlayTimeType = PlayTimeType.Second;
    public PlayStyle mPlayStype = PlayStyle.Loop;
    private float mIntervalSec = 0.0333f;//两帧之间的间隔时间，播放序列帧效果

    /// <summary>
    /// Starts true, so nothing plays until Play is called.
    /// </summary>
    private bool mStopPlaying = true;
    private int currentFrame = 0;
    private int delTime = 0;
    private float mSecTime = 0f;
    

    public void Clear()
    {
        if (ReduceAtlasCountHandler != null && mSprites.Count > 0)
        {
            if (mSprites[0].atlas != null)
            { ReduceAtlasCountHandler(this, mSprites[0].atlas.name); }
        }
        
        for (int i = 0; i < mSprites.Count; ++i)
        {
            FASprite item = mSprites[i];
            item.atlas = null;
        }
        mSprites.Clear();
       
    }

    public void Init()
    {
        if (mSprites.Count > 0)
        {
            this.atlas = mSprites[0].atlas;
            this.spriteName = mSprites[0].spriteName;
        }
    }

    /// <summary>
    /// 设置播放间隔时间,单位：秒
    /// </summary>
    /// <param name="sec"></param>
    public void SetIntervalSec(float sec)
    {
        // Switching mode zeroes the other mode's interval, but the running counters delTime and
        // mSecTime keep their values.
        this.mPlayTimeType = PlayTimeType.Second;
        mIntervalSec = sec;
        mInterval = 0;
    }

    public void SetIntervalFrame(int interFrame)
    {
        this.mPlayTimeType = PlayTimeType.Frame;
        mInterval = interFrame;
        mIntervalSec = 0;
    }

    public void Play()
    {
        mStopPlaying = false;
    }

    public void Stop()
    {
        mStopPlaying = true;
    }
    

    void PlayNextFrame( int cnt )
    {
        currentFrame++;

        if( currentFrame >= cnt )
        {
            // In Once mode, wrapping stops playback after the first entry is shown again, so the
            // animation ends on frame 0 rather than on the last frame.
            currentFrame = 0;

            if (mPlayStype == PlayStyle.Once)
            {
                Stop();
            }
        }

        // Guards against the list having shrunk below the count passed in from OnUpdate.
        if (mSprites.Count <= currentFrame)
            return;

        this.atlas = mSprites[currentFrame].atlas;
        this.spriteName = mSprites[currentFrame].spriteName;
    }
}
