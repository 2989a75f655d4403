using System.Collections.Generic;
using UnityEngine;

using Common;

namespace BattleModule
{
    //歸屬AnimationData表，需要表現配置的依據，其中包括骨骼動畫配置資料和
    public class AnimationFxSetData : ConfigData
    {
        //攻击動畫ID
        public TAnimStateStateId m_AttackAnim;
        public bool m_bIsTotem;
        public bool m_bPlayOnSelf;
        public int m_nNextSkillID;

        //stick骨骼
        //Bip001    根骨骼
        //Bip001 Pelvis 骨盆 位子不动
        //Bip001 Spine  脊椎骨
        //Bip001 Spine1 脊椎骨2/胸椎骨
        //Bip001 Spine2 脊椎骨3/颈椎骨
        //Bip001 Neck   颈椎骨
        //Bip001 Head   头骨
        //Bip001 Head Nub   头部骨骼扩展，特效较大时，骨骼太大震动就大，可以绑一个特效定位小一点
        //Bip001 R Clavicle 右锁骨
        //Bip001 R UpperArm  右上臂
        //Bip001 R Forearm   右前臂
        //Bip001 R Hand  右手
        //Bip001 R Finger0   右食指骨
        //Bip001 R Finger0 Nub   右食指骨扩展
        //Bip001 R Finger1   右中指
        //Bip001 R Finger1 Nub   右中指扩展
        //Bip001 R Finger2   右无名指
        //Bip001 R Finger2 Nub   右无名指扩展
        //Bip001 R Finger3   右小指
        //Bip001 R Finger3 Nub   右小指扩展
        //Bip001 L Clavicle  左锁骨
        //Bip001 L UpperArm  左上臂
        //Bip001 L Forearm   左前臂
        //Bip001 L Hand  左手
        //Bip001 L Finger0   左食指骨
        //Bip001 L Finger0 Nub   左食指骨扩展
        //Bip001 L Finger1   左中指骨
        //Bip001 L Finger1 Nub   左中指骨扩展
        //Bip001 L Finger2   左无名指骨
        //Bip001 L Finger2 Nub   左无名指骨扩展
        //Bip001 L Finger3   左小指骨
        //Bip001 L Finger3 Nub   左小指骨扩展
        //Bip001 Dummy11     虚空骨骼
        //Bip001 R Thigh 右上腿
        //Bip001 R Calf  右小腿
        //Bip001 R Calf Nub  右小腿扩展
        //Bip001 R Foot  右脚
        //Bip001 R Toe0  右大拇指骨
        //Bip001 R Toe0 Nub  右大拇指骨扩展
        //Bip001 L Thigh 左上腿
        //Bip001 L Calf  左小腿
        //Bip001 L Calf Nub  左小腿扩展
        //Bip001 L Foot  左脚
        //Bip001 L Toe0  左大拇指
        //Bip001 L Toe0 Nub  左大拇指扩展
        //Bip001 RHair   特殊插槽，右头发插座节点，可绑特效或模型
        //Bip001 LHair   特殊插槽，左头发插座节点，可绑特效或模型
        //Bip001 Prop1   特殊插槽，武器插座节点，武器 Bip001 Prop2   特殊插槽，盾牌插座节点
        public int m_nSpecialEffectID;
        SpecialEffectData _SpecialEffectData;
        public SpecialEffectData m_SpecialEffectData
        {
            get
            {
                // Loaded on first access and cached; ID 0 means none and skips the lookup.
                if (_SpecialEffectData != null)
                    return _SpecialEffectData;
                if (m_nSpecialEffectID == 0)
                    return null;
                
                // A missing record or wrong type gives null, and lookup is retried on the next
                // access.
                _SpecialEffectData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetConfigData(BattleCfgType.BCT_Anim_FxDesc, m_nSpecialEffectID) as SpecialEffectData;
                return _SpecialEffectData;
            }
        }

        public AudioData m_AudioData;                   //声音资讯
        public List<AnimationFXData> m_FXList;           //特效资料

        public float m_fHitColorDuration;        //受击高亮持续时间
        public Color m_HitColor;         //受击高亮颜色

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_AttackAnim = (Common.TAnimStateStateId)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_bIsTotem = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            m_bPlayOnSelf = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            m_nNextSkillID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nSpecialEffectID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            string sndName = BattleAsset.ReadString(bytes, ref offsetIndex);
            string sndMaxLastTime = BattleAsset.ReadString(bytes, ref offsetIndex);
            string offsetPos = BattleAsset.ReadString(bytes, ref offsetIndex);
            string soundStickMode = BattleAsset.ReadString(bytes, ref offsetIndex);
            // Format is five floats: duration, then r, g, b, a.
            string sHitColor = BattleAsset.ReadString(bytes, ref offsetIndex); //新加受擊高亮持續時間字串
            float[] arrHitColor = BattleAsset.GetFloatArr(sHitColor);
            // Any other count falls back to white for 0.1 s, so a malformed string silently uses
            // the default.
            if (arrHitColor != null && arrHitColor.Length == 5)
            {
                m_fHitColorDuration = arrHitColor[0];
                m_HitColor.r = arrHitColor[1];
                m_HitColor.g = arrHitColor[2];
                m_HitColor.b = arrHitColor[3];
                m_HitColor.a = arrHitColor[4];
            }
            else
            {
                m_HitColor = Color.white;
                m_fHitColorDuration = 0.1f;
            }
            // Audio data exists only when a sound name is given, so m_AudioData may be null.
            if (!string.IsNullOrEmpty(sndName))
            {
                m_AudioData = new AudioData();
                m_AudioData.Parse(sndName, sndMaxLastTime, offsetPos, soundStickMode);
            }

            // FX records are nested inline after the sound fields, each parsed by AnimationFXData
            // from the same offset.
            int nFxNum = BattleAsset.ReadInt(bytes, ref offsetIndex);
            // With zero or fewer FX, m_FXList stays null rather than empty, so callers must
            // null-check it.
            if(nFxNum > 0)
            {
                m_FXList = new List<AnimationFXData>();
            }
            AnimationFXData fxData = null;
            for (int i = 0; i < nFxNum; i++)
            {
                fxData = new AnimationFXData();
                fxData.ReadData(bytes, ref offsetIndex);
                m_FXList.Add(fxData);
            }
            

        }


        /// <summary>
        /// m_SpecialEffectData may be null when the ID is 0; GetBuiledSpecialEffect receives it as
        /// is.
        /// </summary>
        public void PlaySpecialEffect(uint datasetID = 0)
        {
            SpecialEffect controller = SpecialEffect.GetBuiledSpecialEffect(m_SpecialEffectData);
            if (controller != null)
            {
                controller.Play(datasetID);
            }
        }
    }
}
