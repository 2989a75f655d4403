/*
 * Sits between an entity and its AnimationBase, deciding whether a requested clip may play now and
 * holding one deferred request otherwise. playAnim merges a CAnimationNameSheet row with caller
 * overrides into a shared static AnimationData and passes it to ChangeAnimation, which calls
 * ImplSwitchToState. If that refuses, the request is copied into mWantAnimName, and PlayNextAnim
 * retries it once later. ImplSwitchToState also keeps the entity's MOVE and ACTION states in step
 * and notifies it through OnAnimationChanged. OnInit must run before requests arrive, because the
 * switch calls methods on the stored entity.
 */
using System.Text;
using UnityEngine;
using Common;
using BellaZo;
namespace T3GameClient
{
    public class AnimManager
    {
        private AnimationBase mCurrAnimation;                                  //正在播放的动作
        /// <summary>
        /// Holds only one pending request, so a later refused request overwrites it; a null
        /// AnimationName marks the slot empty.
        /// </summary>
        private AnimationData mWantAnimName;                                   //等待播放动作
        private EntityCL mCharacterEntity;
        private StringBuilderEx mTemStringBuild;

        public AnimManager() { Init(); }
        ~AnimManager() { mCurrAnimation = null; }

        //初始化
        public void Init()
        {
            mCurrAnimation = new AnimationBase();
            mTemStringBuild = new StringBuilderEx(64);
        }
        //重置
        public void Reset()
        {
            mCurrAnimation.Reset();
            // Resets the stored struct in place; its name becomes null, which PlayNextAnim treats
            // as nothing pending.
            mWantAnimName.Reset();
            mCharacterEntity = null;
        }
        public void OnInit(EntityCL entity,GameObject model)
        {
            if (entity != null)
            {
                mCharacterEntity = entity;
                // Attaches the entity instance's Animation component; Init(Animation) resets the
                // player first.
                mCurrAnimation.Init(entity.GetInstance().ObjAnimation);
            }
        }

        public void ChangeAnimation(ref AnimationData animName)
        {
            // AnimationData is a struct, so the assignment below copies it, and later reuse of the
            // static temporary in playAnim does not alter the pending request.
            if (!ImplSwitchToState(ref animName))
            {
                //切换动画失败，将预播放动作压入缓冲
                mWantAnimName = animName;
            }
            else
            {
                // A successful switch discards any older pending request.
                mWantAnimName.AnimationName = null;
            }
        }

        /// <summary>
        /// Shared scratch value reused by every playAnim call on every AnimManager. Fields not set
        /// below, such as FadeLength when the sheet gives none, keep what the previous call left.
        /// </summary>
        static AnimationData msTmpAnimationData = new AnimationData();
        /// <summary>
        /// 根据传入的动画表格数据，播放该动作
        /// </summary>
        /// <param name="animationSheet"></param>
        /// <returns>true则表示动作已加入播放队列，不保证一定会播放</returns>
        public bool playAnim(CAnimationNameSheet animationSheet, TAnimStateStateId stateID, float speedMultifer = 1.0f, 
            WrapMode animWrapMode = WrapMode.Default, EAnimCrossFadeType fadeType = EAnimCrossFadeType.Default)
        {
            if (animationSheet == null)
            {
                return false;
            }

            msTmpAnimationData.AnimationName = animationSheet.AnimaitonName;
            msTmpAnimationData.AnimationBrk = animationSheet.BrkPlaying;            //动作是否可打断
            // Example: sheet speed 1.2 with multiplier 0.5 gives 0.6.
            msTmpAnimationData.AnimationSpeed = animationSheet.AnimationSpeed * speedMultifer;    //动画播放速度
            msTmpAnimationData.StateID = stateID;                                                 //播放动画ID
            
            // 播放模式优先级： 函数参数 > 动画表格
            if (WrapMode.Default != animWrapMode) msTmpAnimationData.AnimWrapMode = animWrapMode;
            else msTmpAnimationData.AnimWrapMode = animationSheet.AnimWrapMode;

            // CF参数优先级： 枚举参数 > 动画表格
            if (EAnimCrossFadeType.Default == fadeType)
            {
                // Default defers to the sheet. True and False force cross-fade on or off but leave
                // FadeLength from the previous request.
                msTmpAnimationData.IsCrossFade = animationSheet.IsCrossFade;
                if (animationSheet.FadeLength > 0f)
                    msTmpAnimationData.FadeLength = animationSheet.FadeLength;
            }
            else if (EAnimCrossFadeType.True == fadeType)
            {
                msTmpAnimationData.IsCrossFade = true;
            }
            else
            {
                msTmpAnimationData.IsCrossFade = false;
            }
            
            ChangeAnimation(ref msTmpAnimationData);

            return true;
        }

        public bool ImplSwitchToState(ref AnimationData nextAnim)
        {
            // Refuses while no Animation component is attached, which sends the request to the
            // pending slot.
            if (!mCurrAnimation.IsReady())
            {
                return false;
            }

            mTemStringBuild.Length = 0;
            bool ret = false;

            if (mCurrAnimation != null)
            {
                bool isPlaying = mCurrAnimation.IsPalying();

                // The same clip is still playing, so it is not restarted. Only the MOVE state
                // changes if the id differs, and the call reports success.
                if (mCurrAnimation.CurrentAnimName == nextAnim.AnimationName && isPlaying)
                {
                    TAnimStateStateId StateID = mCharacterEntity.GetAnimState(TAnimationType.MOVE);
                    if (StateID != nextAnim.StateID)
                    {
                        mCharacterEntity.SetAnimState(TAnimationType.MOVE, nextAnim.StateID);
                        mCharacterEntity.OnAnimationChanged(mCharacterEntity.GetAnimState(TAnimationType.ACTION), (mCharacterEntity.GetAnimState(TAnimationType.MOVE)));
                        // ACTION is copied from MOVE after notifying, so OnAnimationChanged
                        // receives the old ACTION and the new MOVE.
                        mCharacterEntity.SetAnimState(TAnimationType.ACTION, mCharacterEntity.GetAnimState(TAnimationType.MOVE));
                    }
                    // A GetHit request restarts the same clip by stopping all clips and playing it
                    // again.
                    if (nextAnim.StateID == TAnimStateStateId.GetHit)
                    {
                        mCurrAnimation.Stop();
                        mCurrAnimation.Play(nextAnim);
                    }
                    return true;
                }

                //如果正在播放的动作可被打断，或者没有在播放动作
                if (mCurrAnimation.IsBrk() || isPlaying == false || nextAnim.AnimationName == "death")
                {
                    // The name "death" overrides a non-interruptible clip. MOVE is set and ret
                    // becomes true even if Play itself returns false, for example for a missing
                    // clip.
                    mCurrAnimation.Play(nextAnim);
                    mCharacterEntity.SetAnimState(TAnimationType.MOVE, nextAnim.StateID);
                    ret = true;
                }

                // Runs whether or not the switch happened, so a refused request still notifies the
                // entity and syncs ACTION to MOVE.
                mCharacterEntity.OnAnimationChanged(mCharacterEntity.GetAnimState(TAnimationType.ACTION), (mCharacterEntity.GetAnimState(TAnimationType.MOVE)));
                mCharacterEntity.SetAnimState(TAnimationType.ACTION, mCharacterEntity.GetAnimState(TAnimationType.MOVE));
            }

            return ret;
        }

        //每帧更新
        public void OnUpdate()
        {
            if (mCurrAnimation != null)
            {
                mCurrAnimation.OnUpdate();
            }
        }

        //动作是否在播放
        public bool IsAnimationPlaying()
        {
            if (mCurrAnimation != null)
            {
                return mCurrAnimation.IsPalying();
            }

            return false;
        }

        //动作是否播放完
        public bool AnimIsEnd()
        {
            if (mCurrAnimation != null)
            {
                return mCurrAnimation.AnimIsEnd();
            }
            return true;
        }


        //切换动画
        public bool PlayNextAnim()
        {
            // Retries the pending request once and clears it whatever the outcome, so a second
            // refusal drops it. Returns true whenever something was pending.
            if (mWantAnimName.AnimationName != null)
            {
                ImplSwitchToState(ref mWantAnimName);
                mWantAnimName.AnimationName = null;
                return true;
            }
            return false;
        }

        public AnimationBase CurrentAnim
        {
            get { return mCurrAnimation; }
        }
    };
}
