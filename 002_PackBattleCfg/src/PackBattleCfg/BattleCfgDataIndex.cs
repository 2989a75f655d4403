/*
 * Holds two small records that each serialize as a fixed run of ints: an index entry with a table
 * type, key, extra key, byte offset and byte size, and a skill's maximum level. Neither overrides
 * an XML reader here, so their fields are set directly and WriteFile emits them in declaration
 * order.
 */
using UnityEngine;
using System.IO;

namespace PackBattleCfg
{
    public class BattleCfgDataIndexInfo : ConfigData {
        // 战斗配表Key类型
        public BattleCfgType m_Type;
        // Key的值
        public int m_nKey;
        // Key的附加值
        public int m_nKeyAdd;
        // 数据在二进制文件中的偏移
        public int m_nOffset;
        // 数据在二进制文件中的大小
        public int m_nSize;
        public BattleCfgDataIndexInfo() {
        }

        public override void WriteFile(FileStream fs, ref int length) {
            if (fs == null)
                return;

            // The enum goes out as its int value, so reordering BattleCfgType members changes the
            // bytes stored for existing entries.
            BattleCfgAssist.WriteInt(fs, (int)m_Type, ref length);
            BattleCfgAssist.WriteInt(fs, m_nKey, ref length);
            BattleCfgAssist.WriteInt(fs, m_nKeyAdd, ref length);
            // Offset and size locate a record inside the binary output and have to match where and
            // how much was actually written for it.
            BattleCfgAssist.WriteInt(fs, m_nOffset, ref length);
            BattleCfgAssist.WriteInt(fs, m_nSize, ref length);
        }
    }

    public class SkillMaxLevelInfo : ConfigData {
        // 技能ID
        public int m_nSkillID;
        // 技能的最大等级
        public int m_nMaxLevel;

        public SkillMaxLevelInfo() {
        }

        public override void WriteFile(FileStream fs, ref int length) {
            if (fs == null)
                return;

            BattleCfgAssist.WriteInt(fs, m_nSkillID, ref length);
            BattleCfgAssist.WriteInt(fs, m_nMaxLevel, ref length);
        }
    }
}
