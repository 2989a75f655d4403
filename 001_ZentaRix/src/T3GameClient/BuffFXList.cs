using System.Collections.Generic;
using BattleModule;
using Common;
using UnityEngine;

namespace T3GameClient
{
    public class BuffFXList
    {
        private const int mBuffFXCount = 4;
        private List<BuffFX> mBuffList;
        private List<int> mBuffShowList;
        private UnionBuffFX mOldBuff;
        private bool mHideFx;//隐藏特效
        private CharacterEntity mAttachEntity;

        //把以下两个字段存在类内有利于内存复用
        private List<int> mOldBuffShowIdList;//需要去除的特效id列表
        private List<int> mNewBuffShowIdList;//需要新增的特效id列表

        public BuffFXList(CharacterEntity attachEntity)
        {
            mAttachEntity = attachEntity;
            Init();
        }
        public void Init()
        {
            mBuffList = new List<BuffFX>();
            mOldBuff = new UnionBuffFX();
            mOldBuffShowIdList = new List<int>();
            mNewBuffShowIdList = new List<int>();
            mBuffShowList = new List<int>();
            mHideFx = false;
        }
        public void Reset()
        {
            for (int i = 0; i < mBuffList.Count; i++)
            {
                mBuffList[i].Clear(null);
            }
            mBuffList.Clear();
            mOldBuff.FXValue = 0;
            if (mBuffShowList != null) mBuffShowList.Clear();
        }

        public void Clear()
        {
            this.Reset();
        }

        public void OnUpdate(CharacterEntity entity)
        {
            for (int i = 0; i < mBuffList.Count; i++)
            {
                mBuffList[i].UpdateFX(entity);
            }
        }

        private bool PlayBuffFX(CharacterEntity entity, int buffID, BuffFX buff)
        {
            if (entity == null)
            {
                return false;
            }

            if (buffID == buff.BuffID)
            {
                return false;
            }

            if (buffID == 0)
            {
                buff.Clear(entity);
                return false;
            }

            buff.Clear(entity);

            buff.BuffID = buffID;


            BUFFData buffData = Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BUFFDATA, buffID) as BUFFData;
            if (buffData == null || buffData.m_AnimationFxSetData == null)
            {
                return true;
            }
            
            AnimationFxSetData animaFxData = buffData.m_AnimationFxSetData;
            if (animaFxData.m_AttackAnim != TAnimStateStateId.UnknownState)
            {
                entity.SetAnimation(animaFxData.m_AttackAnim);
            }
            //特效
            for (int index = 0; animaFxData.m_FXList != null && index < animaFxData.m_FXList.Count; ++index)
            {
                AttachedFX fx = Singleton<CAttachedFxManager>.GetInstance().CreateAttachedFx();
                if (fx == null)
                {
#if UNITY_EDITOR
					Debug.LogError("BuffFXList->PlayBuffFX Error FX is null and buffID is"+buffID+"!!!");
#endif
                    continue;
                }

                //calulate at which the fx should be put.
                fx.creatorType = ParticleInstance.GetCreatorType(entity);

                AttachedFX.msTmpBuildInfo.Reset();
                AttachedFX.msTmpBuildInfo.CfgData = animaFxData.m_FXList[index];
                if (UserController.IsIgnoreUserFxLevel)
                {
                    int buffFxValueWeight = Singleton<FxManager>.GetInstance().GetEntityTypeFxWeight(entity.GetEntityType());
                    fx.Create(entity, ref AttachedFX.msTmpBuildInfo, AttachedFX.TAttachedFxType.StaticFx, 
                        buffFxValueWeight);
                }
                else
                {
                    fx.Create(entity, ref AttachedFX.msTmpBuildInfo, AttachedFX.TAttachedFxType.StaticFx, 10);
                }

                if (fx.FX != null)
                {
                    if(entity.GetSlot() == 0)
                    {
                        GameObject.DontDestroyOnLoad(fx.FX.InstanceObject);
                    }
                    
                    buff.AddFX(fx);
                }
                else
                {
                    Singleton<CAttachedFxManager>.GetInstance().DestroyAttachedFx(fx);
                }

            }
            
            entity.PlayAttachedAudio(animaFxData.m_AudioData, Vector3.zero, entity.GetSlot());

            if (buff.mPlayingEffcet != null)
            {
                buff.mPlayingEffcet.Stop(entity.GetDatasetId());
            }
            //设置屏幕特效
            buff.mPlayingEffcet = SpecialEffect.GetBuiledSpecialEffect(animaFxData.m_SpecialEffectData);
            if (buff.mPlayingEffcet != null)
            {
                buff.mPlayingEffcet.Play(entity.GetDatasetId());
            }

            return true;
        }

        private bool PlayOtherBuffFX(CharacterEntity entity, int ShowId, BuffFX buff)
        {
            if (entity == null)
            {
                return false;
            }

            if (ShowId == buff.BuffShowID)
            {
                return false;
            }

            if (ShowId == 0)
            {
                buff.Clear(entity);
                return false;
            }

            buff.Clear(entity);

            buff.BuffShowID = ShowId;

            if (!HardWareQuality.PlayBuffFx && !IsMustPlayBuffId(ShowId))
            {
                return false;
            }
            AnimationFxSetData animaFxData = Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.ANIMATIONFX, ShowId) as AnimationFxSetData;

            if (animaFxData == null)
            {
                return true;
            }

            if (animaFxData.m_AttackAnim != TAnimStateStateId.UnknownState)
            {
                entity.SetAnimation(animaFxData.m_AttackAnim);
            }
            //特效
            for (int index = 0; animaFxData.m_FXList != null && index < animaFxData.m_FXList.Count; ++index)
            {
                AttachedFX fx = Singleton<CAttachedFxManager>.GetInstance().CreateAttachedFx();
                if (fx == null)
                {
#if UNITY_EDITOR
					Debug.LogError("BuffFXList->PlayBuffFX Error FX is null and buff showID is"+ShowId+"!!!");
#endif
                    continue;
                }

                //calulate at which the effect should be put.
                fx.creatorType = ParticleInstance.GetCreatorType(entity);

                AttachedFX.msTmpBuildInfo.Reset();
                AttachedFX.msTmpBuildInfo.CfgData = animaFxData.m_FXList[index];
                if (UserController.IsIgnoreUserFxLevel)
                {
                    int buffFxValueWeight = Singleton<FxManager>.GetInstance().GetEntityTypeFxWeight(entity.GetEntityType());
                    fx.Create(entity, ref AttachedFX.msTmpBuildInfo, AttachedFX.TAttachedFxType.StaticFx,
                        buffFxValueWeight);
                }
                else
                {
                    fx.Create(entity, ref AttachedFX.msTmpBuildInfo, AttachedFX.TAttachedFxType.StaticFx, 10);
                }

                if (fx.FX != null)
                {
                    if (entity.GetSlot() == 0)
                    {
                        GameObject.DontDestroyOnLoad(fx.FX.InstanceObject);
                    }
                    buff.AddFX(fx);
                }
                else
                {
                    Singleton<CAttachedFxManager>.GetInstance().DestroyAttachedFx(fx);
                }
            }

            entity.PlayAttachedAudio(animaFxData.m_AudioData, Vector3.zero, entity.GetSlot());

            if (buff.mPlayingEffcet != null)
            {
                buff.mPlayingEffcet.Stop(entity.GetDatasetId());
            }
            //设置屏幕特效
            buff.mPlayingEffcet = SpecialEffect.GetBuiledSpecialEffect(animaFxData.m_SpecialEffectData);
            if (buff.mPlayingEffcet != null)
            {
                buff.mPlayingEffcet.Play(entity.GetDatasetId());
            }

            return true;
        }

        bool IsMustPlayBuffId(int showId)
        {
            if (xyjClient.Setting == null)
                return false;

            if (string.IsNullOrEmpty(xyjClient.Setting.MustPlayBuffID))
                return false;

            string str = string.Format("[{0}]", showId.ToString());
            if (xyjClient.Setting.MustPlayBuffID.Contains(str))
                return true;

            return false;
        }

        /// <summary>
        /// 实体身上buff表现
        /// </summary>
        /// <param name="entity"></param>
        /// <param name="fxIds"></param>
        /// <returns></returns>
        public bool UpdateBuffFX(CharacterEntity entity, long fxIds)
        {
            if (mOldBuffShowIdList == null || mNewBuffShowIdList == null)
            {
                return false;
            }
            
            EntityCL.mUnionBF.FXValue = fxIds;

            mOldBuffShowIdList.Clear();
            mNewBuffShowIdList.Clear();


            if (mOldBuff.FX1 > 0)
            {
                mOldBuffShowIdList.Add(mOldBuff.FX1);
            }
            if (mOldBuff.FX2 > 0)
            {
                mOldBuffShowIdList.Add(mOldBuff.FX2);
            }
            if (mOldBuff.FX3 > 0)
            {
                mOldBuffShowIdList.Add(mOldBuff.FX3);
            }
            if (mOldBuff.FX4 > 0)
            {
                mOldBuffShowIdList.Add(mOldBuff.FX4);
            }

            if (EntityCL.mUnionBF.FX1 > 0)
            {
                mNewBuffShowIdList.Add(EntityCL.mUnionBF.FX1);
            }
            if (EntityCL.mUnionBF.FX2 > 0)
            {
                mNewBuffShowIdList.Add(EntityCL.mUnionBF.FX2);
            }
            if (EntityCL.mUnionBF.FX3 > 0)
            {
                mNewBuffShowIdList.Add(EntityCL.mUnionBF.FX3);
            }
            if (EntityCL.mUnionBF.FX4 > 0)
            {
                mNewBuffShowIdList.Add(EntityCL.mUnionBF.FX4);
            }

            //去除相同的数据
            int itemValue = 0;
            for (int i = 0; i < mOldBuffShowIdList.Count; i++)
            {
                itemValue = mOldBuffShowIdList[i];
                if (mNewBuffShowIdList.Contains(itemValue))
                {
                    mOldBuffShowIdList.Remove(itemValue);
                    mNewBuffShowIdList.Remove(itemValue);
                    --i;
                }
            }

            //相同的部分在相互删除掉后剩余的是需要clear的buff特效
            for (int i = 0; i < mOldBuffShowIdList.Count; i++)
            {
                RemoveOtherBuffFx(entity, mOldBuffShowIdList[i]);                
            }

            //相同的部分在相互删除掉后剩余的是需要新增的buff特效
            for (int i = 0; i < mNewBuffShowIdList.Count; i++)
            {
                AddOtherBuffFx(entity, mNewBuffShowIdList[i]);            
            }

            mOldBuff.FXValue = EntityCL.mUnionBF.FXValue;
            return true;
        }

        public bool AddOtherBuffFx(CharacterEntity entity, int showId)
        {
            if (showId == 0)
            {
                return false;
            }
            if (entity == null)
            {
                return false;
            }
            if (entity.GetInstance() != null && entity.GetInstance().InstanceObject != null
                && entity.GetEntityStatus() == EntityCL.TEntityStatus.Ready && !mHideFx)
            {
                BuffFX buff = new BuffFX();
                buff.SetAttachedEntity(entity);
                if (PlayOtherBuffFX(entity, showId, buff))
                {
                    mBuffList.Add(buff);
                }
            }
            else
            {
                mBuffShowList.Add(showId);
            }
            return true;
        }

        public bool RemoveOtherBuffFx(CharacterEntity entity, int showID)
        {
            if (entity == null)
            {
                return false;
            }
            if (entity.GetEntityStatus() == EntityCL.TEntityStatus.Ready && !mHideFx)
            {
                BuffFX buff = null;
                for (int i = 0; i < mBuffList.Count; i++)
                {
                    buff = mBuffList[i];
                    if (buff.BuffShowID == showID)
                    {
                        //意外情况
#if UNITY_EDITOR
                        if (buff.FxBindEntity == null || buff.FxBindEntity.SceneSharedData == null)
                        {
                            Debug.LogWarning("entity:" + entity.ID + " 身上的showID：" + showID.ToString() + " BindEntity 是Null");
                        }
#endif

                        mBuffList[i].Clear(entity);
                        mBuffList.RemoveAt(i);
                        return true;
                    }
                }
            }
            else if (mBuffShowList != null && mBuffShowList.Contains(showID))
            {
                mBuffShowList.Remove(showID);
                return true;
            }

            return false;
        }

        /// <summary>
        /// 重新添加缓存中等待播放的buff特效
        /// </summary>
        public void RefreshOtherAllFX(CharacterEntity entity)
        {
            if (mBuffShowList == null)
            {
                return;
            }
            List<int> tempList = new List<int>();
            tempList.AddRange(mBuffShowList);
            mBuffShowList.Clear();
            for (int i = 0; i < tempList.Count; i++)
            {
                AddOtherBuffFx(entity, tempList[i]);
            }
        }


        public void HideFX()
        {
            if (mHideFx)
                return;
            mHideFx = true;
            if (mBuffList == null)
                return;
            
            for (int i = mBuffList.Count - 1; i >= 0; i--)
            {
                BuffFX buff = mBuffList[i];
                mBuffList.RemoveAt(i);
                if (buff == null)
                    continue;
                if (buff.BuffShowID != 0 && mBuffShowList != null)
                {
                    mBuffShowList.Add(buff.BuffShowID);
                }
                buff.Clear(mAttachEntity);//每一个特效要把表现效果之外的东西给清掉
            }
        }

        public void ShowFX()
        {
            if (!mHideFx)
                return;
            mHideFx = false;
            this.RefreshOtherAllFX(mAttachEntity);
        }

        public int[] GetAllBuffID()
        {
            if (mBuffList == null)
                return null;
            int buffCount = mBuffList.Count;
            if (buffCount == 0)
                return null;
            int[] buffIDs = new int[buffCount];
            for (int i = 0, cnt = mBuffList.Count; i < cnt; i++)
            {
                buffIDs[i] = mBuffList[i].BuffID;
            }

            return buffIDs;
        }


    }
}
