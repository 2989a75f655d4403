/*
 * Carries one clip request (name, interruptibility, speed, wrap mode, cross-fade settings) and the
 * state id that AnimManager writes to the entity.
 */
using UnityEngine;
using BellaZo;
using Common;
namespace T3GameClient
{
    public struct AnimationData
    {
        public string AnimationName;//当前播放动画的名字
        public bool AnimationBrk;//动作是否加锁
        public float AnimationSpeed;//动画播放速度
        public TAnimStateStateId StateID;//播放动画ID
        public WrapMode AnimWrapMode;
        public bool IsCrossFade;//是否CF
        public float FadeLength;//渐变时间
        public void Reset()
        {
            AnimationName = null;
            // AnimManager treats true as interruptible.
            AnimationBrk = true;
            AnimationSpeed = 1.0f;
            StateID = TAnimStateStateId.StaticStateCount;
            AnimWrapMode = WrapMode.Default;
            IsCrossFade = false;
            FadeLength = 0.3f;
        }
    };
}
