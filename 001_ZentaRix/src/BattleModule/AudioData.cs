/*
 * Builds the sound settings of an action effect from table strings: the resource name with an
 * optional delay and loop flag, a maximum play time, a position offset and an attach mode.
 */
using UnityEngine;

using Common;

namespace BattleModule
{
    public class AudioData
    {
        //配置
        public string m_sResName;     //声音ID
        public float m_fDelay;    //延时
        public bool m_bLoop;          //是否循环
        public float m_fMaxLastTime;  
        //位置
        public float m_fOffsetX;
        public float m_fOffsetY;
        public float m_fOffsetZ;
        public Common.AudioStickModeType m_StickMode;

        public void Parse(string resName, string maxLastTime, string offestPos, string stickMode)
        {
            //AudioIDName:0  delay:0  loop:false
            if (!string.IsNullOrEmpty(resName))
            {
                // resName has the form name:delay:loop. For example "abc:250:true" gives name abc,
                // a delay of 0.25 s and looping on, while a bare name keeps delay 0 and loop
                // false. An empty resName skips this block, but the fields below are still parsed.
                string[] strArr = resName.Split(':');
                m_sResName = strArr[0];
                if (strArr.Length > 1)
                {
                    //配表时延时填毫秒
                    m_fDelay = BattleAsset.GetFloatByString(strArr[1], 0);
                    m_fDelay  *= 0.001f;

                }
                if (strArr.Length > 2)
                {
                    m_bLoop = BattleAsset.GetBooleanByString(strArr[2], false);
                }

            }
            m_fMaxLastTime = BattleAsset.GetFloatByString(maxLastTime, 0);

            //位置
            Vector3 offsetV3 = BattleAsset.GetVector3ByString(offestPos, Vector3.zero);
            m_fOffsetX = offsetV3.x;
            m_fOffsetY = offsetV3.y;
            m_fOffsetZ = offsetV3.z;
            m_StickMode = (Common.AudioStickModeType)BattleAsset.GetIntByString(stickMode, 0);
            

        }

    }
}
