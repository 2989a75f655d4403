/*
 * Holds how a skill picks targets: target type, skill type, area shape and three area parameters
 * read from the stream. It also holds an AOE shape worked out once by GetAoeInfo. ReadData clears
 * the done flag, so the next GetAoeInfo call computes the shape again from the newly read values.
 */
using UnityEngine;

using Common;

namespace BattleModule
{
    /// <summary>
    /// 技能目标資料
    /// </summary>
    public class SkillTargetSelectData : ConfigData
    {
        /// <summary>
        /// 目標類型AlC
        /// </summary>
        public TTargetType m_TargetType;
        /// <summary>
        /// 技能類型
        /// </summary>
        public TSkillType m_SkillType;
        /// <summary>
        /// 范围选择类型
        /// </summary>
        public TAreaType m_AoeType;
        /// <summary>
        /// 区域Aoe参数1 1，区域的宽，2，需要结合其他参数（例如motion距离配合使用）
        /// </summary>
        public float m_fParam1;
        /// <summary>
        /// 区域Aoe参数2
        /// </summary>
        public float m_fParam2;
        /// <summary>
        /// 区域Aoe参数3
        /// </summary>
        public float m_fParam3;

        public AOEInfo m_AoeData;                   //區域範圍計算後的數值
        public bool m_bAoeDataInitFinishFlag;       //是否完成範圍計算流程


        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_TargetType = (TTargetType)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_SkillType = (TSkillType)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_AoeType = (TAreaType)BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_fParam1 = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fParam2 = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fParam3 = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_bAoeDataInitFinishFlag = false;
        }

        /*
        TAreaType_NONE,                 //作用域类型
        x轴正方向是技能方向，如果需要其他坐标，请计算偏移
        TAreaType_CIRCLE,           //圆：需要X轴长度，作用域就是以偏移后的点为中心的一个圆的长度
        TAreaType_RECT_L,           //左对齐矩形：需要X轴长度和Y轴长度的矩形，以攻击者为顶点（4个顶点之一左上角），攻击方向尾X正方向
        TAreaType_RECT_M,           //中间对齐矩形：需要X轴长度和Y轴长度的矩形，以攻击者偏移后位置为中点，攻击方向为X正方向
        TAreaType_RECT_C,           //扇形：需要X轴长度和夹角
        TAreaType_OTHER             //其他：如果扩展，请指出应该做怎样的处理
        */


        //需要返回美术给定配置参数
        public AOEInfo GetAoeInfo(float maxRange = 0)
        {
            //快取跳过
            if (m_bAoeDataInitFinishFlag)
            {
                return m_AoeData;
            }
            // The flag is set before the computation, so the first caller's maxRange is the one
            // stored. Later calls return the cached m_AoeData, whatever maxRange they pass.
            m_bAoeDataInitFinishFlag = true;
            //计算
            m_AoeData = new AOEInfo();//d类型默认值0
            // For every area type other than RECT_C, this call returns a new default AOEInfo, and
            // later calls return the default m_AoeData made above.
            if (m_AoeType != TAreaType.TAreaType_RECT_C)
            {
                return new AOEInfo();
            }
            // Worked example with m_fParam1 = 4 and maxRange = 6: _Other03 = 2, _Other02 = 6,
            // _Other01 = sqrt(36 + 4) ≈ 6.32, _Other04 = atan(2 / 6) ≈ 0.3218 rad, and _Other05 ≈
            // 18.43 degrees.
            m_AoeData._Other03 = m_fParam1 * 0.5f;  //夹角为90，所以y轴偏移为x半轴长度
            m_AoeData._Other02 = maxRange;         //射程长度
            m_AoeData._Other01 = Mathf.Sqrt(m_AoeData._Other02 * m_AoeData._Other02 + m_AoeData._Other03 * m_AoeData._Other03);
            float vv = Mathf.Atan(m_AoeData._Other03 / m_AoeData._Other02);
            m_AoeData._Other04 = vv;    //弧度
            vv = 180 * vv / 3.1415926f;      //角度
            m_AoeData._Other05 = vv;
            return m_AoeData;
        }
    }



}
