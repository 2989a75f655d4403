/*
 * Reads one warning row from attributes of a horizontal XML element. The id and mesh type become
 * ints, the offset and colour stay as raw strings, and duration, two parameters and four offsets
 * become seven floats. WriteFile emits the same eleven fields in the same order, so the binary
 * layout is two ints, two strings, then seven floats. Any reader has to follow that exact
 * sequence, because nothing in the stream marks where one field ends.
 */
using System;
using System.IO;
using System.Xml;
using UnityEngine;

namespace PackBattleCfg
{
    public class PreWarnningData : ConfigData
    {
        // 预警类型
        public int m_CustomMeshType;
        // 相对于预警绑定者的坐标偏移
        public string m_OriginOffset;
        // 预警的颜色
        public string m_Color;
        // 预警的总时间
        public float m_fDuration;
        // 预警参数0
        public float m_fParam0;
        // 预警参数1
        public float m_fParam1;
        // u偏移参数
        public float m_fUOffset;
        // v偏移参数
        public float m_fVOffset;
        // w偏移参数
        public float m_fWOffset;
        // h偏移参数
        public float m_fHOffset;

        public PreWarnningData()
            : base()
        {
        }

        // 导出横向表格数据
        public override void InitWithHorizontalXmlNode(XmlNode xmlNode)
        {
            // Only an XmlElement can be read; any other node returns early and leaves every field
            // as it was.
            XmlElement root = xmlNode as XmlElement;
            if (root == null)
                return;

            // 预警ID
            string value = root.GetAttribute("ID");
            // The table's ID column becomes the base record id used as the first int written.
            m_nID= BattleCfgAssist.GetIntByString(value);
            // 预警类型
            value = root.GetAttribute("Type");
            m_CustomMeshType = BattleCfgAssist.GetIntByString(value);
            // 相对于预警绑定者的坐标偏移
            m_OriginOffset = root.GetAttribute("PosOffset");
            // 预警的颜色
            m_Color = root.GetAttribute("Color");
            // 预警的总时间
            value = root.GetAttribute("Duration");
            // Float columns go through GetFloatByString. When an attribute is missing,
            // GetAttribute hands it an empty string, so the stored value depends on how that
            // helper treats empty text.
            m_fDuration = BattleCfgAssist.GetFloatByString(value);
            // 预警参数0
            value = root.GetAttribute("Param0");
            m_fParam0 = BattleCfgAssist.GetFloatByString(value);
            // 预警参数1
            value = root.GetAttribute("Param1");
            m_fParam1 = BattleCfgAssist.GetFloatByString(value);
            // u偏移参数
            value = root.GetAttribute("UOffset");
            m_fUOffset = BattleCfgAssist.GetFloatByString(value);
            // v偏移参数
            value = root.GetAttribute("VOffset");
            m_fVOffset = BattleCfgAssist.GetFloatByString(value);
            // w偏移参数
            value = root.GetAttribute("WOffset");
            m_fWOffset = BattleCfgAssist.GetFloatByString(value);
            // h偏移参数
            value = root.GetAttribute("HOffset");
            m_fHOffset = BattleCfgAssist.GetFloatByString(value);
        }

        /// <summary>
        /// The write order here is the record format. Inserting, removing or reordering a field
        /// shifts every later field for anything reading this data.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length) {
            // With no stream nothing is written and length stays as it was.
            if (fs == null)
                return;

            // 预警ID
            BattleCfgAssist.WriteInt(fs, m_nID, ref length);
            // 预警类型
            BattleCfgAssist.WriteInt(fs, m_CustomMeshType, ref length);
            // 相对于预警绑定者的坐标偏移
            BattleCfgAssist.WriteString(fs, m_OriginOffset, ref length);
            // 预警的颜色
            BattleCfgAssist.WriteString(fs, m_Color, ref length);
            // 预警的总时间
            BattleCfgAssist.WriteFloat(fs, m_fDuration, ref length);
            // 预警参数0
            BattleCfgAssist.WriteFloat(fs, m_fParam0, ref length);
            // 预警参数1
            BattleCfgAssist.WriteFloat(fs, m_fParam1, ref length);
            // u偏移参数
            BattleCfgAssist.WriteFloat(fs, m_fUOffset, ref length);
            // v偏移参数
            BattleCfgAssist.WriteFloat(fs, m_fVOffset, ref length);
            // w偏移参数
            BattleCfgAssist.WriteFloat(fs, m_fWOffset, ref length);
            // h偏移参数
            BattleCfgAssist.WriteFloat(fs, m_fHOffset, ref length);
        }
    }
}
