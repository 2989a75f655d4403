/*
 * Turns configuration strings of the form type#params into typed effect records and plays them on
 * the camera, the global time scale, the device or a character found by dataset id.
 * SpecialEffectInfo.Init splits on '#', parses the type name into TSpecialEffectType and hands the
 * rest to the matching SEIParams subclass, whose Load splits on ':' and converts each field.
 * SpecialEffect collects the parsed records into mEffects from a sheet, from battle data or from a
 * plain string list. Play then dispatches each record by type to a private method, and Stop undoes
 * the two effects that leave lasting state on a character. A static dictionary keeps one built
 * SpecialEffect per sheet so repeated lookups reuse the parsed result.
 */
using System;
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using UnityEngine;

/// <summary>
/// 特效
/// </summary>
public class SpecialEffect
{
    /// <summary>
    /// 特效类型
    /// </summary>
    public enum TSpecialEffectType
    {
        /// <summary>
        /// Numeric values follow declaration order (shakecamera is 0, shakeDevice is 17).
        /// Enum.Parse in SpecialEffectInfo.Init also accepts numeric strings, so inserting or
        /// reordering members changes which effect a numeric config value selects.
        /// </summary>
        shakecamera,        //摇晃镜头
        shake,                //晃动镜头
        timeline,            //时间线逻辑
        motionspeed,        //动作速度快慢
        camerafocus,        //注视远景
        camerawander,        //镜头抖动
        burndisappear,        //燃烧溶解消失
        alphaappear,        //透明度出现
        /// <summary>
        /// entityshow, cameralevelfilter and cameramix, like shake, parse successfully in
        /// SpecialEffectInfo.Init but fall to its default branch. They get null params and Play has
        /// no case for them, so they do nothing when played.
        /// </summary>
        entityshow,
        cameralevelfilter,
        cameramix,

        buffcolor,          //角色变色
        pauseanimation,     //暂停动作
        cameramove,         //镜头移动
        lookAtTarget,       //瞄准某个角色
        setCameraDisAndHeight, //设置镜头距离和高度
        shakeByAnimation,		//通过动画控制摄像机摇动
        shakeDevice,			//震动设备

        /// <summary>
        /// None is 18, one past the last real type. Nb_SpecialEffect aliases it, so it equals the
        /// number of effect types declared above it.
        /// </summary>
        None,

        Nb_SpecialEffect = None
    };

    /// <summary>
    /// Special Effect Info
    /// </summary>
    public class SpecialEffectInfo
    {
        TSpecialEffectType mEffectType;//特效类型
        /// <summary>
        /// Null when the type has no parameter class (the default branch of Init), so any caller of
        /// GetParam must allow for null.
        /// </summary>
        SEIParams mParams;//特效配置参数

        public SpecialEffectInfo()
        {
        }

        /// <summary>
        /// 从DateSetology内的字符串初始化
        /// </summary>
        /// <param name="property">字符串</param>
        /// <returns>是否初始化成功</returns>
        public bool Init(string property)
        {
            // The string must hold exactly one '#': "shakecamera#0.5:100:3:0.9" splits into the
            // type name and its ':'-separated parameters. A missing '#' or a second one gives a
            // length other than 2 and the entry is rejected.
            string[] split = property.Split(new char[] { '#' });
            if (split == null || split.Length != 2)
            {
                return false;
            }

            try
            {
                // Lower-casing plus ignoreCase=true lets names such as "LookAtTarget" or
                // "SHAKECAMERA" match the declared members. An unknown name makes Enum.Parse
                // throw, and the catch turns that into a false return.
                mEffectType = (TSpecialEffectType)Enum.Parse(typeof(TSpecialEffectType), split[0].ToLower(), true);
            }
            catch (System.Exception e)
            {
                return false;
            }

            // Each branch creates the params class for its type and lets that class's Load
            // validate split[1]. Any Load failure rejects the whole entry, so
            // CreateSpecialEffectInfo returns null and the effect is dropped from the list.
            switch (mEffectType)
            {
                case TSpecialEffectType.shakecamera:
                    mParams = new ShakeCameraParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.motionspeed:
                    mParams = new MotionSpeedParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                // timeline entries are parsed and kept, but SpecialEffect.Play has no case for
                // this type, so playing them does nothing in this class.
                case TSpecialEffectType.timeline:
                    mParams = new TimeLineParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.camerafocus:
                    mParams = new CameraFocusParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.camerawander:
                    mParams = new CameraWanderParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.burndisappear:
                    mParams = new BrunDisappearParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.alphaappear:
                    mParams = new AlphaAppearParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.buffcolor:
                    mParams = new BufferColorParams();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.pauseanimation:
                    mParams = new PauseAnimation();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.cameramove:
                    mParams = new CameraMove();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.lookAtTarget:
                    mParams = new LookAtTargetParam();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.setCameraDisAndHeight:
                    mParams = new SetCameraDisAndHeightParam();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.shakeByAnimation:
                    mParams = new ShakeCameraByAnimParam();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                case TSpecialEffectType.shakeDevice:
                    mParams = new ShakeDeviceParam();
                    if (!mParams.Load(split[1]))
                    {
                        return false;
                    }
                    break;
                default:
                    // Types without a params class still succeed: the record keeps its type and
                    // carries null params.
                    mParams = null;
                    break;
            }

            return true;
        }

        /// <summary>
        /// 查询特效强制类型
        /// </summary>
        /// <returns>特效类型</returns>
        public TSpecialEffectType GetEffectType()
        {
            return mEffectType;
        }

        /// <summary>
        /// 查询特效参数
        /// </summary>
        /// <returns>特效参数</returns>
        public SEIParams GetParam()
        {
            return mParams;
        }

        /// <summary>
        /// 特效参数基类
        /// </summary>
        public abstract class SEIParams
        {
            /// <summary>
            /// 加载参数
            /// </summary>
            /// <param name="property">字符串</param>
            public abstract bool Load(string property);
        }

        /// <summary>
        /// 镜头震动参数
        /// </summary>
        public class ShakeCameraParams : SEIParams
        {
            public float mAmplitude;//震幅
            public float mCycle;//周期
            public float mCycleCount;//循环次数
            public float mAmpAcceleration;//衰减
            /// <summary>
            /// Optional fifth field; see Load for its scaling.
            /// </summary>
            public float mDelay;

            public override bool Load(string property)
            {
                if (string.IsNullOrEmpty(property))
                {
                    return false;
                }
                string[] split = property.Split(new char[] { ':' });
                // Accepts four or five fields, amplitude:cycle:count:acceleration[:delay]. Any
                // other count is rejected before any conversion is attempted.
                if (split == null || (split.Length != 4 && split.Length != 5))
                {
                    return false;
                }

                try
                {
                    mAmplitude = Convert.ToSingle(split[0]);
                    mCycle = Convert.ToSingle(split[1]);
                    // Only the cycle and the delay are divided by 1000, while amplitude, count and
                    // acceleration are kept as written. For example, "0.5:100:3:0.9:200" gives
                    // amplitude 0.5, cycle 0.1, count 3, acceleration 0.9 and delay 0.2.
                    mCycle /= 1000;
                    mCycleCount = Convert.ToSingle(split[2]);
                    mAmpAcceleration = Convert.ToSingle(split[3]);
                    if (split.Length == 5)
                    {
                        mDelay = Convert.ToSingle(split[4]);
                        mDelay /= 1000;
                    }
                    else
                    {
                        mDelay = 0.0f;
                    }
                }
                catch (System.Exception e)
                {
                    // A non-numeric field makes Convert.ToSingle throw. Fields parsed before it
                    // keep their new values, but the false return makes Init discard the object.
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 动作速度参数
        /// </summary>
        public class MotionSpeedParams : SEIParams
        {
            public float mStartTime;//起始速度
            public float mEndTime;//终止速度
            public float mPlayTime;//播放时间

            public override bool Load(string property)
            {
                if (string.IsNullOrEmpty(property))
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Exactly three fields, each divided by 1000: "500:1000:2000" stores 0.5, 1.0 and
                // 2.0. PlayMotionSpeed copies these to the TimeScaler's StartTime, EndTime and
                // PlayTime.
                if (split == null || split.Length != 3)
                {
                    return false;
                }

                try
                {
                    mStartTime = Convert.ToSingle(split[0]) / 1000;
                    mEndTime = Convert.ToSingle(split[1]) / 1000;
                    mPlayTime = Convert.ToSingle(split[2]) / 1000;
                }
                catch (System.Exception e)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// TimeLine动作参数
        /// </summary>
        public class TimeLineParams : SEIParams
        {
            public string mJsonResourceName;
            public float mDelay;
            public override bool Load(string property)
            {
                if (string.IsNullOrEmpty(property))
                {
                    return false;
                }

                // Format is name[:delay], with the resource name taken verbatim. The name part may
                // be empty, as in ":5", which gives the name "" and a delay of 5.
                string[] split = property.Split(new char[] { ':' });
                if (split == null)
                {
                    return false;
                }

                if (split.Length == 1)
                {
                    mJsonResourceName = split[0];
                    mDelay = 0;
                    return true;
                }
                else if (split.Length == 2)
                {
                    mJsonResourceName = split[0];
                    try
                    {
                        // Unlike most delays in this class, this value is kept as written and not
                        // divided by 1000.
                        mDelay = Convert.ToSingle(split[1]);
                    }
                    catch (System.Exception e)
                    {
                        mDelay = 0;
                        return false;
                    }

                    return true;
                }
                else
                {
                    // Three or more fields clear both values and fail, so a resource name cannot
                    // itself contain ':'.
                    mJsonResourceName = string.Empty;
                    mDelay = 0;
                    return false;
                }
            }
        }

        /// <summary>
        /// 视角远景视角参数
        /// </summary>
        public class CameraFocusParams : SEIParams
        {
            public float mDelay;
            public float mFocus;//聚焦时间
            public float mStay;//停留时间
            public float mRecover;//恢复时间
            public float mMinFieldView;//最小视角

            public override bool Load(string property)
            {
                if (string.IsNullOrEmpty(property))
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Format is focus:stay:recover:minFieldView[:delay]. The three durations and the
                // delay are divided by 1000 but the field of view is not: "300:1000:500:30" gives
                // 0.3, 1.0, 0.5, 30 and delay 0.
                if (split != null)
                {
                    if (split.Length == 4 || split.Length == 5)
                    {
                        try
                        {
                            mFocus = Convert.ToSingle(split[0]) / 1000;
                            mStay = Convert.ToSingle(split[1]) / 1000;
                            mRecover = Convert.ToSingle(split[2]) / 1000;
                            mMinFieldView = Convert.ToSingle(split[3]);

                            if (split.Length == 5)
                            {
                                mDelay = Convert.ToSingle(split[4]) / 1000;
                            }
                            else
                            {
                                mDelay = 0;
                            }
                        }
                        catch (System.Exception e)
                        {
                            return false;
                        }
                        return true;
                    }
                }
                // Reached for a wrong field count; a conversion error returns false from the catch
                // instead.
                return false;
            }
        }

        /// <summary>
        /// 变化缓冲区颜色参数
        /// </summary>
        public class BufferColorParams : SEIParams
        {
            /// <summary>
            /// The components are copied straight into a UnityEngine.Color in PlayBuffColor, whose
            /// channels normally run from 0 to 1, so "1:0:0:1" means opaque red.
            /// </summary>
            public float mR = 0;
            public float mG = 0;
            public float mB = 0;
            public float mA = 0;
            public float mDelay = 0;//延迟
            public override bool Load(string property)
            {
                if (string.IsNullOrEmpty(property))
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Format is r:g:b:a[:delay], with exactly four or five fields.
                if (split == null || (split.Length != 4 && split.Length != 5))
                {
                    return false;
                }

                try
                {
                    mR = Convert.ToSingle(split[0]);
                    mG = Convert.ToSingle(split[1]);
                    mB = Convert.ToSingle(split[2]);
                    mA = Convert.ToSingle(split[3]);
                    if (split.Length == 5)
                    {
                        // The delay is kept as written, without the /1000 scaling that
                        // ShakeCameraParams applies, and PlayBuffColor does not read it.
                        mDelay = Convert.ToSingle(split[4]);
                    }
                    else
                    {
                        mDelay = 0;
                    }
                    return true;
                }
                catch (System.Exception e)
                {

                }

                // Reached only when a conversion throws, because the try block returns true on
                // success.
                return false;
            }


        }

        /// <summary>
        /// 镜头抖动参数
        /// </summary>
        public class CameraWanderParams : SEIParams
        {
            public int mSpeed;//运动速度
            public float mDuration;//持续时间
            public float mDelay;

            public override bool Load(string property)
            {
                if (string.IsNullOrEmpty(property))
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                if (split == null || ((split.Length != 2) && split.Length != 3))
                {
                    return false;
                }

                try
                {
                    // Speed must be an integer: "2.5" makes Convert.ToInt32 throw and Load fail.
                    // Duration is kept as written, and only the optional third field, the delay,
                    // is divided by 1000.
                    mSpeed = Convert.ToInt32(split[0]);
                    mDuration = Convert.ToSingle(split[1]);
                    if (split.Length == 3)
                    {
                        mDelay = Convert.ToSingle(split[2]) / 1000;
                    }
                    else
                    {
                        mDelay = 0;
                    }
                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }


        }

        /// <summary>
        /// 燃烧溶解消失
        /// </summary>
        public class BrunDisappearParams : SEIParams
        {
            public float mDuration;//持续时间

            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Exactly one field, so any ':' makes the count wrong. "800" stores a duration of
                // 0.8, which PlayBurnDisappear passes to the NPC.
                if (split == null || split.Length != 1)
                {
                    return false;
                }

                try
                {
                    mDuration = Convert.ToSingle(split[0]) / 1000;
                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }


        }

        /// <summary>
        /// 透明度出现消失
        /// </summary>
        public class AlphaAppearParams : SEIParams
        {
            public float mDuration;//持续时间
            public float mFrom;
            public float mTo;
            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Accepts duration or duration:from:to, and rejects two fields. With only the
                // duration the range defaults to 0 to 1: "500" gives duration 0.5, from 0, to 1.
                if (split == null || (split.Length != 1 && split.Length != 3))
                {
                    return false;
                }

                try
                {
                    mDuration = Convert.ToSingle(split[0]) / 1000;
                    if (split.Length == 3)
                    {
                        mFrom = Convert.ToSingle(split[1]);
                        mTo = Convert.ToSingle(split[2]);
                    }
                    else
                    {
                        mFrom = 0f;
                        mTo = 1f;
                    }
                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }
        }

        /// <summary>
        /// 暂停角色动作
        /// </summary>
        public class PauseAnimation : SEIParams
        {
            public float mDelay;
            public float mLastTime;

            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                if (split == null || (split.Length != 1 && split.Length != 2))
                {
                    return false;
                }

                try
                {
                    // Format is lastTime[:delay]. The duration is divided by 1000 but the delay is
                    // kept as written. PlayPauseAnimation reads neither: it pauses the entity, and
                    // StopPauseAnimation, reached through Stop, resumes it.
                    mLastTime = Convert.ToSingle(split[0]) / 1000;
                    if (split.Length == 2)
                    {
                        mDelay = Convert.ToSingle(split[1]);
                    }
                    else
                    {
                        mDelay = 0;
                    }

                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }
        }

        /// <summary>
        /// 镜头移动
        /// </summary>
        public class CameraMove : SEIParams
        {
            public float toTime;
            public float stayTime;
            public float backTime;

            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Exactly three fields, toTime:stayTime:backTime, each divided by 1000:
                // "200:500:200" gives 0.2, 0.5 and 0.2. The target position is not part of the
                // config; PlayCameraMove reads it from the entity.
                if (split == null || split.Length != 3)
                {
                    return false;
                }

                try
                {
                    toTime = Convert.ToSingle(split[0]) / 1000;
                    stayTime = Convert.ToSingle(split[1]) / 1000;
                    backTime = Convert.ToSingle(split[2]) / 1000;

                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }
        }

        /// <summary>
        /// Parameters for aiming the camera at a dataset entity, where only the field of view is
        /// required.
        /// </summary>
        public class LookAtTargetParam : SEIParams
        {
            public float m_fFieldOfView = 0.0f;
            public float m_fDelay = 0.0f;
            public float m_fToTime = 0.0f;
            public float m_fBackTime = 0.0f;
            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Fields are positional, fov[:delay[:toTime[:backTime]]]. Missing trailing fields
                // default to zero and fields past the fourth are ignored. For example, "40:100"
                // gives fov 40, delay 0.1, toTime 0 and backTime 0.
                if (split == null || split.Length == 0)
                {
                    return false;
                }

                try
                {
                    m_fFieldOfView = Convert.ToSingle(split[0]);
                    m_fDelay = split.Length > 1 ? Convert.ToSingle(split[1]) / 1000.0f : 0.0f;
                    m_fToTime = split.Length > 2 ? Convert.ToSingle(split[2]) / 1000.0f : 0.0f;
                    m_fBackTime = split.Length > 3 ? Convert.ToSingle(split[3]) / 1000.0f : 0.0f;
                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }
        }

        /// <summary>
        /// Parameters for moving the camera to a given distance and height around a dataset entity.
        /// </summary>
        public class SetCameraDisAndHeightParam : SEIParams
        {
            public float m_fDistance = 0.0f;
            public float m_fHeight = 0.0f;
            public float m_fDelay = 0.0f;
            public float m_fToTime = 0.0f;
            public float m_fBackTime = 0.0f;
            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                if (split == null || split.Length == 0)
                {
                    return false;
                }

                try
                {
                    // Distance and height are both required. With a single field, split[1] throws
                    // IndexOutOfRangeException, the catch absorbs it and Load returns false. For
                    // example, "8:3:0:500:500" gives distance 8, height 3, delay 0, toTime 0.5 and
                    // backTime 0.5.
                    m_fDistance = Convert.ToSingle(split[0]);
                    m_fHeight = Convert.ToSingle(split[1]);
                    m_fDelay = split.Length > 2 ? Convert.ToSingle(split[2]) / 1000.0f : 0.0f;
                    m_fToTime = split.Length > 3 ? Convert.ToSingle(split[3]) / 1000.0f : 0.0f;
                    m_fBackTime = split.Length > 4 ? Convert.ToSingle(split[4]) / 1000.0f : 0.0f;
                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }
        }

        public class ShakeCameraByAnimParam : SEIParams
        {
            public float m_fDelay = 0.0f;
            public string m_AnimName;
            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                string[] split = property.Split(new char[] { ':' });
                // Order is delay:animName, the reverse of TimeLineParams' name:delay, with exactly
                // two fields.
                if (split == null || split.Length != 2)
                {
                    return false;
                }

                try
                {
                    // Multiplying by 0.001f matches the /1000 used elsewhere: "250:hit" gives a
                    // delay of 0.25 and the animation name "hit".
                    m_fDelay = Convert.ToSingle(split[0]) * 0.001f;
                    m_AnimName = split[1];
                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }
        }

        public class ShakeDeviceParam : SEIParams
        {
            public float m_fDelay = 0.0f;
            public override bool Load(string property)
            {
                if (property == null || property == string.Empty)
                {
                    return false;
                }

                // Only the first field is read and scaled by 0.001, and anything after a ':' is
                // ignored, so "100" gives a delay of 0.1.
                string[] split = property.Split(new char[] { ':' });
                if (split == null || split.Length == 0)
                {
                    m_fDelay = 0.0f;
                    return true;
                }

                try
                {
                    m_fDelay = Convert.ToSingle(split[0]) * 0.001f;
                    return true;
                }
                catch (System.Exception e)
                {

                }

                return false;
            }
        }
    }

    /// <summary>
    /// mEffects starts empty. Each Init overload appends to it and none clears it, so calling Init
    /// twice on one instance duplicates every entry.
    /// </summary>
    public SpecialEffect()
    {
        mEffects = new List<SpecialEffectInfo>();
    }

    /// <summary>
    /// One dictionary for all instances, keyed by the sheet object. It is filled only by
    /// Init(SpecialEffectSheet) and never emptied in this class, so a cached object and its parsed
    /// effects stay reachable as long as the dictionary does.
    /// </summary>
    private static Dictionary<SpecialEffectSheet, SpecialEffect> mEffectsBySheet = new Dictionary<SpecialEffectSheet, SpecialEffect>();

    /// <summary>
    /// Returns the cached instance for a sheet when one exists. Otherwise it builds one, and
    /// Init(sheet) itself adds it to the cache, so a second call with the same sheet returns the
    /// first result. A null sheet yields null.
    /// </summary>
    public static SpecialEffect GetBuiledSpecialEffect(SpecialEffectSheet sheet)
    {
        if (sheet == null)
        {
            return null;
        }

        if (mEffectsBySheet.ContainsKey(sheet))
        {
            return mEffectsBySheet[sheet];
        }

        SpecialEffect returnResult = new SpecialEffect();
        returnResult.Init(sheet);
        return returnResult;
    }

    /// <summary>
    /// Battle data is not cached: every call parses the strings again and returns a new object.
    /// </summary>
    public static SpecialEffect GetBuiledSpecialEffect(BattleModule.SpecialEffectData data)
    {
        if (data == null)
        {
            return null;
        }

        SpecialEffect returnResult = new SpecialEffect();
        returnResult.Init(data);
        return returnResult;
    }

    /// <summary>
    /// 从战斗数据中初始化
    /// </summary>
    /// <param name="data">战斗特效数据</param>
    public void Init(BattleModule.SpecialEffectData data)
    {
        if (data == null)
        {
            return;
        }

        // Strings that fail to parse are skipped without notice, so the list holds only valid
        // entries and may end up shorter than the input, or empty.
        List<string> effectParamList = data.m_EffectDataList;
        for (int i = 0; i < effectParamList.Count; ++i)
        {
            SpecialEffectInfo info = CreateSpecialEffectInfo(effectParamList[i]);
            if (info != null)
            {
                mEffects.Add(info);
            }
        }
    }

    /// <summary>
    /// Same loop over a caller-supplied list. This overload never touches the sheet cache.
    /// </summary>
    public void Init(List<string> propertyList)
    {
        if (null == propertyList)
        {
            return;
        }

        List<string> effectParamList = propertyList;
        for (int i = 0; i < effectParamList.Count; ++i)
        {
            SpecialEffectInfo info = CreateSpecialEffectInfo(effectParamList[i]);
            if (info != null)
            {
                mEffects.Add(info);
            }
        }
    }

    /// <summary>
    /// 从sheet中初始化
    /// </summary>
    /// <param name="sheet">Sheet</param>
    public void Init(SpecialEffectSheet sheet)
    {
        if (sheet == null)
        {
            return;
        }

        // Same parse-and-skip loop as the other overloads, fed by the sheet's parameter list.
        List<string> effectParamList = sheet.GetEffectParamList();
        for (int i = 0; i < effectParamList.Count; ++i)
        {
            SpecialEffectInfo info = CreateSpecialEffectInfo(effectParamList[i]);
            if (info != null)
            {
                mEffects.Add(info);
            }
        }

        // Registration happens after parsing and only when the sheet has no entry yet. If two
        // instances are initialized from one sheet, the first one stays in the cache.
        if (!mEffectsBySheet.ContainsKey(sheet))
        {
            mEffectsBySheet.Add(sheet, this);
        }
    }

    /// <summary>
    /// 创造特效信息
    /// </summary>
    /// <param name="property">特效配置字符串</param>
    /// <returns>特效信息</returns>
    public SpecialEffectInfo CreateSpecialEffectInfo(string property)
    {
        // Wraps SpecialEffectInfo.Init and turns any false return into null, whether it came from
        // the '#' split, the type name or the params Load. The Init loops treat null as "skip".
        SpecialEffectInfo info = new SpecialEffectInfo();
        if (info.Init(property))
        {
            return info;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// 播放所有特效
    /// </summary>
    public void Play(System.UInt32 entityDataSetRowId = 0)
    {
        // Records are dispatched in list order during this one call. Camera, time and device
        // effects ignore entityDataSetRowId, while the entity effects use it to find their target,
        // so with the default of 0 they look up dataset id 0.
        for (int i = 0; i < mEffects.Count; ++i)
        {
            if (mEffects[i] == null)
            {
                continue;
            }

            // The as casts always match records built by Init, because each type's branch there
            // creates exactly the class cast to here. Types with no case below do nothing.
            switch (mEffects[i].GetEffectType())
            {
                case TSpecialEffectType.shakecamera:
                    PlaySharkCamera(mEffects[i].GetParam() as SpecialEffectInfo.ShakeCameraParams);
                    break;
                case TSpecialEffectType.motionspeed:
                    PlayMotionSpeed(mEffects[i].GetParam() as SpecialEffectInfo.MotionSpeedParams);
                    break;
                case TSpecialEffectType.camerafocus:
                    PlayCameraFocus(mEffects[i].GetParam() as SpecialEffectInfo.CameraFocusParams);
                    break;
                case TSpecialEffectType.camerawander:
                    PlayCameraWander(mEffects[i].GetParam() as SpecialEffectInfo.CameraWanderParams);
                    break;
                case TSpecialEffectType.burndisappear:
                    PlayBurnDisappear(mEffects[i].GetParam() as SpecialEffectInfo.BrunDisappearParams, entityDataSetRowId);
                    break;
                case TSpecialEffectType.alphaappear:
                    PlayAlphaAppear(mEffects[i].GetParam() as SpecialEffectInfo.AlphaAppearParams, entityDataSetRowId);
                    break;
                case TSpecialEffectType.buffcolor:
                    PlayBuffColor(mEffects[i].GetParam() as SpecialEffectInfo.BufferColorParams, entityDataSetRowId);
                    break;
                case TSpecialEffectType.pauseanimation:
                    PlayPauseAnimation(mEffects[i].GetParam() as SpecialEffectInfo.PauseAnimation, entityDataSetRowId);
                    break;
                case TSpecialEffectType.cameramove:
                    PlayCameraMove(mEffects[i].GetParam() as SpecialEffectInfo.CameraMove, entityDataSetRowId);
                    break;
                case TSpecialEffectType.lookAtTarget:
                    PlayLookAtTarget(mEffects[i].GetParam() as SpecialEffectInfo.LookAtTargetParam, entityDataSetRowId);
                    break;
                case TSpecialEffectType.setCameraDisAndHeight:
                    SetCameraDisAndHeight(mEffects[i].GetParam() as SpecialEffectInfo.SetCameraDisAndHeightParam, entityDataSetRowId);
                    break;
                case TSpecialEffectType.shakeByAnimation:
                    ShakeCameraByAnimation(mEffects[i].GetParam() as SpecialEffectInfo.ShakeCameraByAnimParam);
                    break;
                case TSpecialEffectType.shakeDevice:
                    ShakeDevice(mEffects[i].GetParam() as SpecialEffectInfo.ShakeDeviceParam);
                    break;
                default:
                    break;
            }

        }
    }

    /// <summary>
    /// 停止播放所有特效
    /// </summary>
    public void Stop(System.UInt32 entityDataSetRowId = 0)
    {
        // Only buffcolor and pauseanimation are undone, and camera, time and device effects are
        // left alone. Pass the same id given to Play, because the entity is looked up again.
        for (int i = 0; i < mEffects.Count; ++i)
        {
            if (mEffects[i] == null)
            {
                continue;
            }

            switch (mEffects[i].GetEffectType())
            {
                case TSpecialEffectType.buffcolor:
                    StopBuffColor(entityDataSetRowId);
                    break;
                case TSpecialEffectType.pauseanimation:
                    StopPauseAnimation(entityDataSetRowId);
                    break;
                default:
                    break;
            }

        }
    }

    #region 播放

    /// <summary>
    /// 播放摇屏特效
    /// </summary>
    /// <param name="param">参数</param>
    private void PlaySharkCamera(SpecialEffectInfo.ShakeCameraParams param)
    {
        if (null == param)
        {
            return;
        }

        // When SmoothCameraAdvanced.Instance is null the effect is skipped without notice.
        SmoothCameraAdvanced smoothCameraAdvanced = SmoothCameraAdvanced.Instance;
        if (smoothCameraAdvanced != null)
        {
            // Values are written onto the Shaker obtained from SmoothCameraAdvanced before Play,
            // so a later shakecamera effect replaces them.
            Shaker shaker = smoothCameraAdvanced.GetSPEEngineBase(typeof(Shaker)) as Shaker;
            shaker.Amplitude = param.mAmplitude;
            shaker.Cycle = param.mCycle;
            shaker.CycleCount = param.mCycleCount;
            shaker.AmpAcceleration = param.mAmpAcceleration;
            shaker.Delay = param.mDelay;
            shaker.Play();
        }
    }

    /// <summary>
    /// 播放动作快慢
    /// </summary>
    /// <param name="param">参数</param>
    private void PlayMotionSpeed(SpecialEffectInfo.MotionSpeedParams param)
    {
        if (null == param)
        {
            return;
        }

        SmoothCameraAdvanced smoothCameraAdvanced = SmoothCameraAdvanced.Instance;
        if (smoothCameraAdvanced != null)
        {
            TimeScaler timeScaler = smoothCameraAdvanced.GetSPEEngineBase(typeof(TimeScaler)) as TimeScaler;
            if (timeScaler != null)
            {
                // A running time scale is stopped first, so the new start, end and play times
                // begin from a fresh Play rather than being changed mid-run.
                if (timeScaler.IsPlaying())
                {
                    timeScaler.Stop();
                }

                timeScaler.StartTime = param.mStartTime;
                timeScaler.EndTime = param.mEndTime;
                timeScaler.PlayTime = param.mPlayTime;
                timeScaler.Play();
            }
        }
    }

    /// <summary>
    /// 恢复动作速度
    /// </summary>
    private void RecoverMotionSpeed()
    {
        // Time.timeScale is Unity's global time multiplier, and 1 restores normal speed for the
        // whole game, not just one character.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// 播放远景摄像机效果
    /// </summary>
    /// <param name="param">参数</param>
    private void PlayCameraFocus(SpecialEffectInfo.CameraFocusParams param)
    {
        if (null == param)
        {
            return;
        }

        SmoothCameraAdvanced smoothCameraAdvanced = SmoothCameraAdvanced.Instance;
        if (smoothCameraAdvanced != null)
        {
            // Focus, stay, recover and delay arrive already divided by 1000 from
            // CameraFocusParams.Load, while FocusFiledView receives the unscaled minimum field of
            // view.
            CameraFocus cameraFocus = smoothCameraAdvanced.GetSPEEngineBase(typeof(CameraFocus)) as CameraFocus;
            cameraFocus.Delay = param.mDelay;
            cameraFocus.Focus = param.mFocus;
            cameraFocus.Stay = param.mStay;
            cameraFocus.Recover = param.mRecover;
            cameraFocus.FocusFiledView = param.mMinFieldView;
            cameraFocus.Play();
        }
    }

    /// <summary>
    /// 播放镜头抖动特效
    /// </summary>
    /// <param name="param">参数</param>
    public void PlayCameraWander(SpecialEffectInfo.CameraWanderParams param)
    {
        if (null == param)
        {
            return;
        }

        SmoothCameraAdvanced smoothCameraAdvanced = SmoothCameraAdvanced.Instance;
        if (smoothCameraAdvanced != null)
        {
            CameraWander cameraWander = smoothCameraAdvanced.GetSPEEngineBase(typeof(CameraWander)) as CameraWander;
            if (cameraWander != null)
            {
                cameraWander.mSpeed = param.mSpeed;
                cameraWander.mDuration = param.mDuration;
                cameraWander.mDelay = param.mDelay;
                cameraWander.Play();
            }
        }
    }

    /// <summary>
    /// 播放演员消失
    /// </summary>
    /// <param name="param">参数</param>
    private void PlayBurnDisappear(SpecialEffectInfo.BrunDisappearParams param, UInt32 entityID)
    {
        // The entity is searched among live entities first, then among those EntityManager is
        // removing, so the burn effect can still play on an entity on its way out. Any entity that
        // is not an NPCEntity gives null and the call returns.
        var npc = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(entityID) as NPCEntity;
        if (npc == null)
        {
            npc = Singleton<EntityManager>.GetInstance().GetRomovingEntityByDatasetID(entityID) as NPCEntity;
        }
        if (npc == null)
        {
            return;
        }
        // The duration is the /1000-scaled value from BrunDisappearParams.Load.
        npc.PlayBurningDisappear(param.mDuration);
    }

    /// <summary>
    /// 播放演员显示
    /// </summary>
    /// <param name="param">参数</param>
    private void PlayAlphaAppear(SpecialEffectInfo.AlphaAppearParams param, UInt32 entityID)
    {
    }

    /// <summary>
    /// 角色变色效果
    /// </summary>
    private void PlayBuffColor(SpecialEffectInfo.BufferColorParams param, UInt32 entityID)
    {
        // Only CharacterEntity targets are affected. Another kind of entity or an unknown id makes
        // the as-cast null and the call does nothing.
        CharacterEntity entity = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(entityID) as CharacterEntity;
        if (null == entity)
        {
            return;
        }

        // new Color() starts with every channel at zero, and each channel is then set from the
        // params; the delay field is not used.
        Color changeColor = new Color();
        changeColor.r = param.mR;
        changeColor.g = param.mG;
        changeColor.b = param.mB;
        changeColor.a = param.mA;

        entity.ObjectMaterialChangeColor(changeColor);
    }

    /// <summary>
    /// 恢复角色变色
    /// </summary>
    /// <param name="entityID">角色数据ID</param>
    private void StopBuffColor(System.UInt32 entityID)
    {
        CharacterEntity entity = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(entityID) as CharacterEntity;
        if (null == entity)
        {
            return;
        }
        // Reverts only the ChangeColor highlight, which is the kind PlayBuffColor applied.
        entity.RevertMaterial(CharacterEntity.HightLightType.ChangeColor);
    }

    /// <summary>
    /// 暂停演员动作
    /// </summary>
    /// <param name="param">参数</param>
    private void PlayPauseAnimation(SpecialEffectInfo.PauseAnimation param, UInt32 entityID)
    {
        CharacterEntity entity = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(entityID) as CharacterEntity;
        if (null == entity)
        {
            return;
        }

        // No duration is applied in this method: the pause lasts until StopPauseAnimation resumes
        // the entity through Stop.
        entity.PauseAnimation();
    }

    /// <summary>
    /// 继续演员动作
    /// </summary>
    /// <param name="entityID">角色数据ID</param>
    private void StopPauseAnimation(UInt32 entityID)
    {
        CharacterEntity entity = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(entityID) as CharacterEntity;
        if (null == entity)
        {
            return;
        }

        entity.ContinueAnimation();
    }

    /// <summary>
    /// 播放镜头特效
    /// </summary>
    /// <param name="param">参数</param>
    public void PlayCameraMove(SpecialEffectInfo.CameraMove param, System.UInt32 targetId)
    {
        if (null == param)
        {
            return;
        }

        EntityCL entityActor = Singleton<EntityManager>.GetInstance().GetEntityByDatasetId(targetId);

        if (null == entityActor)
        {
            return;
        }

        // The position is sampled once when the effect starts, so movement of the target
        // afterwards does not change this value.
        Vector3 targetPos = entityActor.GetWantPos();

        SmoothCameraAdvanced smoothCameraAdvanced = SmoothCameraAdvanced.Instance;
        if (smoothCameraAdvanced != null)
        {
            CameraMove cameraMove = smoothCameraAdvanced.GetSPEEngineBase(typeof(CameraMove)) as CameraMove;
            cameraMove.targetPos = targetPos;
            cameraMove.toTime = param.toTime;
            cameraMove.stayTime = param.stayTime;
            cameraMove.backTime = param.backTime;
            cameraMove.Play();
        }
    }

    public void PlayLookAtTarget(SpecialEffectInfo.LookAtTargetParam param, System.UInt32 targetId)
    {
        if (null == param)
        {
            return;
        }

        // Dataset id 0, the default of Play, means no target, so the look-at is skipped.
        if (targetId == 0)
        {
            return;
        }

        GameObject go  = SPEBaseEngine.GetSpecialEffectLogicGameObj();
        if (go != null)
        {
            // The component lives on the shared special-effect logic GameObject and is added only
            // if absent. Later calls overwrite its fields on that same component and play it
            // again.
            CameraLookAtTarget cameraLookAtTarget = ObjectCommon.GetComponentAddIfNotExist<CameraLookAtTarget>(go);
            // The target is handed over as a dataset id rather than a position, unlike
            // PlayCameraMove, which captures the position at play time.
            cameraLookAtTarget.mDatasetID = targetId;
            cameraLookAtTarget.mDelay = param.m_fDelay;
            cameraLookAtTarget.mFieldOfView = param.m_fFieldOfView;
            cameraLookAtTarget.mToTime = param.m_fToTime;
            cameraLookAtTarget.mBackTime = param.m_fBackTime;
            cameraLookAtTarget.Play();
        }
    }

    public void SetCameraDisAndHeight(SpecialEffectInfo.SetCameraDisAndHeightParam param, System.UInt32 targetId)
    {
        if (null == param)
        {
            return;
        }

        if (targetId == 0)
        {
            return;
        }

        GameObject go = SPEBaseEngine.GetSpecialEffectLogicGameObj();
        if (go != null)
        {
            // Same shared-GameObject pattern as PlayLookAtTarget: one component is reused and its
            // fields overwritten on each call.
            SetCameraDistanceAndHeight setCameraDistanceAndHeight = ObjectCommon.GetComponentAddIfNotExist<SetCameraDistanceAndHeight>(go);
            setCameraDistanceAndHeight.mDatasetID = targetId;
            setCameraDistanceAndHeight.mDelay = param.m_fDelay;
            setCameraDistanceAndHeight.mfDistance = param.m_fDistance;
            setCameraDistanceAndHeight.mfHeight = param.m_fHeight;
            setCameraDistanceAndHeight.mToTime = param.m_fToTime;
            setCameraDistanceAndHeight.mBackTime = param.m_fBackTime;
            setCameraDistanceAndHeight.Play();
        }
    }

    public void ShakeCameraByAnimation(SpecialEffectInfo.ShakeCameraByAnimParam param)
    {
        // ShakeForCamera.shakeForCamera is a static reference, and the effect is skipped while it
        // is null. Unlike the other camera effects, this one goes straight to that object instead
        // of through SmoothCameraAdvanced.
        if (ShakeForCamera.shakeForCamera == null || param == null)
        {
            return;
        }

        // The delay passed here was already scaled by 0.001 in ShakeCameraByAnimParam.Load.
        ShakeForCamera.shakeForCamera.PlayAnim(param.m_AnimName,param.m_fDelay);
    }

    public void ShakeDevice(SpecialEffectInfo.ShakeDeviceParam param)
    {
        if (param == null)
        {
            return;
        }

        SmoothCameraAdvanced smoothCameraAdvanced = SmoothCameraAdvanced.Instance;
        if (smoothCameraAdvanced != null)
        {
            ShakeDevice shakeDevice = smoothCameraAdvanced.GetSPEEngineBase(typeof(ShakeDevice)) as ShakeDevice;
            if (shakeDevice != null)
            {
                // The delay is the only value taken from config for the device shake.
                shakeDevice.mDelay = param.m_fDelay;
                shakeDevice.Play();
            }
        }
    }
    #endregion

    #region param
    /// <summary>
    /// Parsed records in config order. Only the Init overloads add to this list, and Play and Stop
    /// read it.
    /// </summary>
    private List<SpecialEffectInfo> mEffects;
    #endregion
}
