/*
 * Deserializes one effect entry of a skill action from the battle config byte stream. It reads
 * fixed-order fields through BattleAsset and advances the shared offset, so the next record can be
 * read right after it. The three trailing strings for attach mode, bone and offset are handed to a
 * new StickModeData to parse.
 */
using UnityEngine;

namespace BattleModule
{
    /// <summary>
    /// 技能動作表中一个FX的表现配置，属于一个技能动作表中的资料，开放给程序与策划配置的参数
    /// 在一个技能资料一个技能动作中配置资料将会转换成其中一个AnimationFXData
    /// </summary>
    public class AnimationFXData : ConfigData
    {
        public string m_sResName;               //特效名称
        public bool m_bScaleFx;                 //是否缩放
        public Common.ERepeatMode m_RepeatMode;                //旋转模式
        public int m_nHalfCycleCount;           //周期循环次数
        public float m_fTopY;                  //Y轴最高高度
        public float m_fTopZ;                 //Z轴最高高度
        public int m_DeltaHalfPiY;
        public int m_DeltaHalfPiZ;
        public float m_fPlayDelay;

        public bool m_bHideOnLQDevice;

        public bool m_bIfLookAtFront;           //是否特效面向技能放出方向

        public StickModeData m_StickMode;

        /// <summary>
        /// Field order here must match the table's byte layout exactly. Each read moves offsetIndex
        /// forward, and AnimationFxSetData.ReadData calls this in a loop on the same buffer, so one
        /// missing or extra read shifts every later record. A null buffer returns at once and
        /// leaves offsetIndex and all fields untouched.
        /// </summary>
        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_sResName = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_bScaleFx = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            m_RepeatMode = (Common.ERepeatMode)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_nHalfCycleCount = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_fTopY = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fTopZ = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_DeltaHalfPiY = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_DeltaHalfPiZ = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_fPlayDelay = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_bHideOnLQDevice = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            m_bIfLookAtFront = BattleAsset.ReadBoolean(bytes, ref offsetIndex);
            string stickMode = BattleAsset.ReadString(bytes, ref offsetIndex);
            string stickBone = BattleAsset.ReadString(bytes, ref offsetIndex);
            string offsetPos = BattleAsset.ReadString(bytes, ref offsetIndex);
            m_StickMode = new StickModeData();
            m_StickMode.Parse(stickMode, stickBone, offsetPos);
        }
    }
}
