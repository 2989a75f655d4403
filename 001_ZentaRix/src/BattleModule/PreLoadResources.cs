/*
 * Loads the effects and sounds used by the player's skills ahead of time, so they are ready before
 * first use. PreLoadSkillExpressionResources walks every skill type slot, each skill's stages and
 * their expressions. Each expression hands its cast, projectile, hit and totem effect sets to
 * PreLoadAnimationFxSetData. Two lists remember the expression ids and particle resource names
 * already handled, so repeats are skipped until ClearAll empties them.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using T3GameClient;
using Common;
using Object = UnityEngine.Object;

namespace BattleModule
{
    public class PreLoadResources : Singleton<PreLoadResources>
    {
        private List<int> m_SkillExpressionIdList;
        private List<string> m_sResNameList;

        public void ClearAll()
        {
            if (m_SkillExpressionIdList != null)
            {
                m_SkillExpressionIdList.Clear();
            }
            if (m_sResNameList != null)
            {
                m_sResNameList.Clear();
            }
        }

        public void PreLoadSkillExpressionResources()
        {
            // Nothing is preloaded when FxManager reports a device on which effects are shut down.
            if (Singleton<FxManager>.GetInstance().IsLQDeviceToShutDownFx())
            {
                return;
            }

            SkillCfgData skillCfgData = null;
            SingleSkillLogic skillLogic = null;
            // Covers every skill type from ST_Base to ST_Sept inclusive; slots with no skill or no
            // config are skipped.
            for (int i = (int)ESKILL_TYPE.ST_Base; i <= (int)ESKILL_TYPE.ST_Sept; i++)
            {
                skillLogic = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(i);
                if (skillLogic == null)
                {
                    continue;
                }

                skillCfgData = skillLogic.GetSkillCfgData();
                if (skillCfgData == null)
                {
                    continue;
                }

                PreLoadSkillExpression(skillCfgData);
            }
        }

        public void PreLoadSkillExpression(SkillCfgData cfgData)
        {
            if (cfgData == null)
            {
                return;
            }

            SkillUnitData skillUnitData = null;
            for (int i = 0; i < cfgData.m_nSkillCount; i++)
            {
                skillUnitData = cfgData.GetSkillUnitDataByIndex(i);
                if (skillUnitData == null)
                {
                    continue;
                }

                PreLoadSkillExpression(skillUnitData.m_ExpressionData);
            }
        }

        private void PreLoadSkillExpression(SkillExpression skillExpression)
        {
            if (skillExpression == null)
            {
                return;
            }

            if (m_SkillExpressionIdList == null)
            {
                m_SkillExpressionIdList = new List<int>();
            }
            if (m_SkillExpressionIdList.Contains(skillExpression.m_nID))
            {
                return;
            }
            // The id is recorded before any loading, so a totem expression that leads back to an
            // id already seen stops here; only action index 0's projectile and hit effects are
            // loaded below.
            m_SkillExpressionIdList.Add(skillExpression.m_nID);


            //添加技能施放特效
            PreLoadAnimationFxSetData(skillExpression.m_UseSkillFx);

            //添加技能飞行特效
            PreLoadAnimationFxSetData(skillExpression.GetProjectileFXByActionIndex(0));

            //添加技能打击特效
            PreLoadAnimationFxSetData(skillExpression.GetHitFXByActionIndex(0));

            //技能Totem的大图标动画特效
            PreLoadAnimationFxSetData(skillExpression.m_TotemAnimFxSet);

            // The totem's own expression goes through the same path, so its effects are loaded
            // too.
            PreLoadSkillExpression(skillExpression.m_TotemExpressionData);
        }

        public void PreLoadAnimationFxSetData(AnimationFxSetData animFxSetData)
        {
            if (animFxSetData == null || animFxSetData.m_FXList == null)
            {
                return;
            }
            int count = animFxSetData.m_FXList.Count;
            for (int i = 0; i < count; i++)
            {
                PreLoadAnimationFxData(animFxSetData.m_FXList[i]);
            }

            if (animFxSetData.m_AudioData == null)
            {
                return;
            }
            int nSoundWeight = AudioManager.GetInstance().GetEntityTypeFxWeight(EntityType.User);
            // The sound is created at the origin with lifetime -1 and, through the flag below,
            // removed once loaded, so it serves only to load the clip; sounds are not recorded in
            // the name list.
            AudioManager.AudioInof ai = AudioManager.GetInstance().CreateAudioInfoWithLifeTime(animFxSetData.m_AudioData.m_sResName, Vector3.zero, -1, nSoundWeight);
            if (ai != null)
            {
                ai.mRemoveSelfWhenLoadFinished = true;	//加载完成后自动删除
            }
        }

        private void PreLoadAnimationFxData(AnimationFXData animFxData)
        {
            if (animFxData == null || string.IsNullOrEmpty(animFxData.m_sResName))
            {
                return;
            }

            if (m_sResNameList == null)
            {
                m_sResNameList = new List<string>();
            }
            if (m_sResNameList.Contains(animFxData.m_sResName))
            {
                return;
            }
            m_sResNameList.Add(animFxData.m_sResName);

            // Spawns a particle instance at the origin with lifetime 1 to force its resource to
            // load.
            Singleton<FxManager>.GetInstance().CreateParticleInstanceWithLifeTime(animFxData.m_sResName, Vector3.zero, 1);
        }
    }
}
