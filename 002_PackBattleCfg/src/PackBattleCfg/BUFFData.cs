/*
 * Reads one buff row from a vertical XML table, taking the id, logic type, show id and icon id
 * from named child nodes through BattleCfgAssist. WriteFile then writes the same four ints to a
 * binary stream. The write order is the record layout, so whatever reads the output must take the
 * ints in the sequence id, type, show id, icon id.
 */
using System.IO;
using System.Xml;
using UnityEngine;

namespace PackBattleCfg
{
    public class BUFFData : ConfigData
    {
        /// <summary>
        /// 类型BUFF_LOGIC_TYPE
        /// </summary>
        public int m_nBuffType;

        /// <summary>
        /// 显示类型
        /// </summary>
        public int m_nShowID;

        // buff图标
        public int m_nBuffUIID;

        public BUFFData()
            : base()
        {
        }

        // 导出纵向表格数据
        public override void InitWithVerticalXmlNode(XmlNode root)
        {
            // A null node returns at once and leaves every field unchanged, so a later WriteFile
            // emits whatever values were already there.
            if (root == null)
                return;

            // BUFF的ID
            string value = BattleCfgAssist.GetXmlNodeValueFormParent(root, "buff_id");
            m_nID = BattleCfgAssist.GetIntByString(value);

            // BUFF的类型
            value = BattleCfgAssist.GetXmlNodeValueFormParent(root, "buff_type");
            m_nBuffType = BattleCfgAssist.GetIntByString(value);

            // BUFF的显示ID
            value = BattleCfgAssist.GetXmlNodeValueFormParent(root, "buff_show_id");
            m_nShowID = BattleCfgAssist.GetIntByString(value);

            // BUFF图标
            value = BattleCfgAssist.GetXmlNodeValueFormParent(root, "buff_ui_id");
            m_nBuffUIID = BattleCfgAssist.GetIntByString(value);
        }

        public override void WriteFile(FileStream fs, ref int length) {
            // With no stream nothing is written and length is not advanced.
            if (fs == null)
                return;

            /// 写BUFF
            // BUFF的ID
            BattleCfgAssist.WriteInt(fs, m_nID, ref length);

            // BUFF的类型
            BattleCfgAssist.WriteInt(fs, m_nBuffType, ref length);

            // BUFF的显示ID
            BattleCfgAssist.WriteInt(fs, m_nShowID, ref length);

            // BUFF的UI图标
            BattleCfgAssist.WriteInt(fs, m_nBuffUIID, ref length);
        }
    }
}
