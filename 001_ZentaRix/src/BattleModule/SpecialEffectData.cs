/*
 * Reads a special-effect record: its ID, followed by a count and that many strings.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleModule
{
    public class SpecialEffectData :ConfigData
    {
        public List<string> m_EffectDataList;

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
                return;
            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            int nCount = BattleAsset.ReadInt(bytes, ref offsetIndex);
            // Always allocated, so the list is empty rather than null when the count is zero or
            // negative.
            m_EffectDataList = new List<string>();
            
            for (int i = 0; i < nCount; i++)
            {
                m_EffectDataList.Add( BattleAsset.ReadString(bytes,ref offsetIndex));
            }
        }
    }



}
