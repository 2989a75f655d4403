/*
 * Collects up to six effect names from the Effect1 to Effect6 attributes of one XML element. It
 * writes them as an ID, a count and that many length-prefixed strings.
 */
using System.IO;
using System.Xml;
using System.Collections.Generic;


namespace PackBattleCfg
{
    public class SpecialEffectData : ConfigData
    {
        public List<string> m_EffectDataList; // 特效ID列表

        public override void InitWithHorizontalXmlNode(System.Xml.XmlNode xmlNode)
        {
            XmlElement element = xmlNode as XmlElement;
            if (element == null)
            {
                return;
            }
            string tempValue = element.GetAttribute("ID");
            m_nID = BattleCfgAssist.GetIntByString(tempValue, 0);

            m_EffectDataList = new List<string>();
            for (int index = 1; index <= 6; ++index)
            {
                tempValue = element.GetAttribute("Effect" + index.ToString());
                // Empty or missing attributes are skipped, so the list is compacted: Effect1="a"
                // and Effect3="b" give ["a", "b"], and slot positions are not kept.
                if (string.IsNullOrEmpty(tempValue))
                {
                    continue;
                }
                m_EffectDataList.Add(tempValue);
            }
        }

        public override void WriteFile(FileStream fs, ref int length)
        {
            if (fs == null)
            {
                return;
            }

            BattleCfgAssist.WriteInt(fs, this.m_nID, ref length);

            int dataCount = 0;

            // A null list, as left when the node was not an element, writes a count of zero.
            if (m_EffectDataList != null)
            {
                dataCount = this.m_EffectDataList.Count;
            }
            BattleCfgAssist.WriteInt(fs, dataCount, ref length);
            for (int index = 0; index < dataCount; ++index)
            {
                BattleCfgAssist.WriteString(fs, this.m_EffectDataList[index], ref length);
            }
        }
    }
}
