/*
 * Turns a weapon-trail string of two millisecond values into start and end times in seconds, plus
 * an on flag.
 */
using UnityEngine;

namespace BattleModule
{
    //武器特效配置参数
    public class WeaponEffectParam
    {
        //武器是否拖尾
        public bool m_bHasEffect;
        //特效开始
        public float m_fStartTime;
        //特效结束
        public float m_fEndTime;
        //单位ms

        public void Parse(string param)
        {
            if (string.IsNullOrEmpty(param) || param.ToLower() == "null")
                return;
            int[] arr = BattleAsset.GetIntArr(param);
            if (arr == null || arr.Length != 2)
                return;
            m_bHasEffect = true;
            m_fStartTime = arr[0] * 0.001f;
            m_fEndTime = arr[1] * 0.001f;

            // For example, [200, 500] gives 0.2 s to 0.5 s with the trail on, while [500, 500]
            // turns it off again.
            if (m_fStartTime >= m_fEndTime)
            {
                m_bHasEffect = false;
            }
        }
    }
}
