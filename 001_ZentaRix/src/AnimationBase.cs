/*
 * Wraps a Unity Animation component so callers play named clips by passing AnimationData,
 * remembering the last request in mCurPlayingAnimDataName and caching its AnimationState.
 * Init(Animation) attaches the component after construction. Until then the queries report nothing
 * loaded, and Play only records the request. Play configures the state, then plays or cross-fades
 * it. TimeOut freezes the state's speed, and OnUpdate, called each frame, restores it after about
 * 0.09 seconds of real time. Pause makes Play refuse until Continue is called.
 */
using UnityEngine;
using System.Text;

//动画加载类
public class AnimationBase
{
    //动画资源
    protected Animation mAnimation;
    //动画引擎状态类
    protected AnimationState mAnimStateEngine;
    //当前播放动画名字
    protected T3GameClient.AnimationData mCurPlayingAnimDataName;
    //临时文本
    private StringBuilderEx mTmpStringBuffer;
    //是否超时
    private bool mIsTimeOut;
    /// <summary>
    /// Counts TimeOut calls since the last successful Play or Reset; only the first call freezes
    /// the clip.
    /// </summary>
    private int mNumber;
    //攻击时间
    private float mStopTime;
    //animation是否暂停
    private bool mAnimPause = false;

    //构造函数
    public AnimationBase()
    {
        // Allocates the holder and buffer that Reset touches, so Reset cannot run before this.
        Init();
    }

    public virtual void Init(Animation anim)
    {
        // Reset clears mAnimation, so the new component is assigned after it.
        Reset();
        mAnimation = anim;
    }

    //数据初始化
    public void Init()
    {
        mCurPlayingAnimDataName = new T3GameClient.AnimationData();

        mCurPlayingAnimDataName.Reset();
        mTmpStringBuffer = new StringBuilderEx(32);
    }

    //重置
    public void Reset()
    {
        mAnimation = null;//动画文件
        mAnimStateEngine = null;//动画状态类
        mCurPlayingAnimDataName.Reset();//当前播放动画
        mTmpStringBuffer.Length = 0;
        mIsTimeOut = false;//是否播放完
        mStopTime = 0;
        mNumber = 0;
        mAnimPause = false;
    }

    //暂停播放
    public void Pause()
    {
        if (mAnimation == null)
        {
            return;
        }
        mAnimation.Stop(mCurPlayingAnimDataName.AnimationName);
        mAnimPause = true;
    }

    //停止播放
    public void Stop()
    {
        if (mAnimation == null)
        {
            return;
        }
        mAnimation.Stop();

    }
    public void Continue()
    {
        // Only clears the flag; the clip stopped by Pause stays stopped until the next Play.
        mAnimPause = false;
    }

    //动作播放
    public bool Play(T3GameClient.AnimationData animName)
    {
        if (mAnimPause)
        {
            return false;
        }

        // A missing clip or component is still recorded as current, with the cached state dropped,
        // so CurrentAnimName and IsBrk follow the request even though nothing plays.
        if (!CheckAnimation(animName.AnimationName))
        {
            mCurPlayingAnimDataName.AnimationBrk = animName.AnimationBrk;
            mCurPlayingAnimDataName.AnimationName = animName.AnimationName;
            mCurPlayingAnimDataName.AnimWrapMode = animName.AnimWrapMode;
            mCurPlayingAnimDataName.AnimationSpeed = animName.AnimationSpeed;

            mAnimStateEngine = null;//动画状态类
            return false;
        }

        // The state is looked up again when the name changes or no state is cached; replaying the
        // same name otherwise reuses the cached state.
        if (mAnimStateEngine == null || mCurPlayingAnimDataName.AnimationName != animName.AnimationName)
        {
            mAnimStateEngine = mAnimation[animName.AnimationName];//动画状态类
        }
        if (mAnimStateEngine == null)
        {
            Debug.LogWarning("animation confing error === " + animName.AnimationName);
            return false;
        }

        mAnimStateEngine.speed = animName.AnimationSpeed;
        mAnimStateEngine.wrapMode = animName.AnimWrapMode;

        // With no previous name, as after Reset, a hard Play is used regardless of IsCrossFade.
        if (string.IsNullOrEmpty(mCurPlayingAnimDataName.AnimationName))
        {
            mAnimation.Play(animName.AnimationName);
        }
        else
        {
            if (!animName.IsCrossFade)
            {
                mAnimation.Play(animName.AnimationName);
            }
            else
            {
                mAnimation.CrossFade(animName.AnimationName, animName.FadeLength);
            }
        }

        // Copied only after playing because the name comparison above needs the previous name;
        // StateID, IsCrossFade and FadeLength are not kept.
        mCurPlayingAnimDataName.AnimWrapMode = animName.AnimWrapMode;
        mCurPlayingAnimDataName.AnimationBrk = animName.AnimationBrk;
        mCurPlayingAnimDataName.AnimationName = animName.AnimationName;
        mCurPlayingAnimDataName.AnimationSpeed = animName.AnimationSpeed;
        mNumber = 0;
        return true;
    }

    //检查动作是否存在
    public bool CheckAnimation(string animName)
    {
        if (mAnimation == null)
        {
            return false;
        }

        if (null == mAnimation[animName])
        {
            return false;
        }
        return true;
    }

    //超时
    public void TimeOut()
    {
        // Example: the first call raises mNumber to 1 and freezes; a second call before the next
        // Play raises it to 2 and returns, so the freeze start is not pushed back.
        mNumber++;
        if (mNumber > 1)
        {
            return;
        }
        mIsTimeOut = true;
        mStopTime = Time.realtimeSinceStartup;
        if (mAnimStateEngine != null)
        {
            mAnimStateEngine.speed = 0;//动作设置为静止
        }
    }

    public float GetAnimLength()
    {
        
        if (mAnimStateEngine == null)
        {
            return 0;
        }
        return mAnimStateEngine.length;
    }

    //每帧更新
    public virtual void OnUpdate()
    {
        if (!mIsTimeOut)
        {
            return;
        }
        // Example: frozen at 10.00 s, updates return early until 10.09 s. Real time is used so
        // Time.timeScale does not change the hold.
        if (Time.realtimeSinceStartup - mStopTime < 0.09f)
        {
            return;
        }
        if (mAnimStateEngine != null)
        {
            mAnimStateEngine.speed = mCurPlayingAnimDataName.AnimationSpeed;
        }
        mIsTimeOut = false;
    }

    //动作是否在播放
    public virtual bool IsPalying()
    {
        if (mAnimation == null || mAnimStateEngine == null)
        {
            return false;
        }

        // Counts as playing unless the state time is zero and the component reports nothing
        // playing, so a stopped clip whose time has advanced still returns true.
        if (mAnimStateEngine.time == 0 && mAnimation.isPlaying == false)
        {
            return false;
        }

        return true;

    }

    //增加播放剪辑
    public bool AddClip(AnimationClip animClip, string animName)
    {
        if (mAnimation == null || animClip == null || string.IsNullOrEmpty(animName))
        {
            return false;
        }
        mAnimation.AddClip(animClip, animName);
        return true;
    }

    //动画是否已经结束
    public virtual bool AnimIsEnd()
    {
        if (mAnimation == null)
        {
            return true;
        }

        if (mAnimStateEngine == null)
        {
            // Resolves and caches the state from the recorded name, so a clip added after a failed
            // Play can still be found.
            mAnimStateEngine = mAnimation[mCurPlayingAnimDataName.AnimationName];
        }

        if (mAnimStateEngine == null)
        {
            return true;
        }

        return mAnimStateEngine.time >= mAnimStateEngine.length;
    }

    //动作是否可打断
    public bool IsBrk()
    {
        return mCurPlayingAnimDataName.AnimationBrk;
    }

    /// <summary>
    /// The setter changes only the recorded name, not the cached state; Play's name comparison then
    /// decides whether the state is looked up again.
    /// </summary>
    public string CurrentAnimName
    {
        get { return mCurPlayingAnimDataName.AnimationName; }
        set { mCurPlayingAnimDataName.AnimationName = value; }
    }

    //动画是否准备好
    public bool IsReady()
    {
        if (mAnimation == null)
        {
            return false;
        }
        return true;
    }

    public WrapMode AnimWrapMode()
    {
        if (mAnimStateEngine != null)
        {
            return mAnimStateEngine.wrapMode;
        }
        return WrapMode.Default;
    }

}
