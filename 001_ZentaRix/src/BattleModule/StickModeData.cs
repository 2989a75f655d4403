/*
 * Parses where an effect or sound attaches: a mode, a bone and an x, y, z offset, each taken from
 * a table string.
 */
using UnityEngine;

namespace BattleModule
{
    public class StickModeData
    {
        //粘合方式，需要注解策划
        public Common.EStickMode m_StickMode;
        public Common.EStickBone m_StickBone;
        //坐标偏移
        public float m_fOffsetX;
        public float m_fOffsetY;
        public float m_fOffsetZ;

        public void Parse(string stickMode, string stickBone, string offsetPos)
        {
            // The second arguments, 2 for mode and 15 for bone, are the fallbacks handed to
            // GetIntByString.
            m_StickMode = (Common.EStickMode)BattleAsset.GetIntByString(stickMode, 2);
            m_StickBone = (Common.EStickBone)BattleAsset.GetIntByString(stickBone, 15);

            Vector3 offsetV3 = BattleAsset.GetVector3ByString(offsetPos, Vector3.zero);
            m_fOffsetX = offsetV3.x;
            m_fOffsetY = offsetV3.y;
            m_fOffsetZ = offsetV3.z;
        }

    }
    

}
