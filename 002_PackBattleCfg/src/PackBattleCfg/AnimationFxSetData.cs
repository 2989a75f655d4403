/*
 * Reads one skill animation effect set from a vertical XML node, with scalar settings, an optional
 * Audio child and a list of FX children, and writes it to a binary stream. Each FX node is handed
 * to a new AnimationFXData. Its WriteFile appends the effect record after this set's header and a
 * 4-byte count, so a reader takes the count and then that many effect records.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;


namespace PackBattleCfg
{
    public class AnimationFxSetData : ConfigData
    {
        /// <summary>
        /// Set to UInt16.MaxValue, 65535, when the AttackAnim element is missing or not an integer.
        /// </summary>
        public int m_AttackAnim;

        public bool m_bIsTotem;

        public bool m_bPlayOnSelf;

        public int m_nNextSkillID;

        private int m_nSpecialEffectID;

        /// <summary>
        /// The four audio strings stay null when there is no Audio child node, and each is then
        /// written as a zero length.
        /// </summary>
        private string m_sAudioRes;

        private string m_sAudioMaxTime;

        private string m_sAudioOffest;

        private string m_sAudioStickMode;

        /// <summary>
        /// Stays null when the node has no FXList/FX children. WriteFile then writes a count of
        /// zero.
        /// </summary>
        public List<AnimationFXData> m_FXList;

        public string m_sHitColor;

        public override void InitWithVerticalXmlNode(XmlNode root)
        {
            if (root == null)
            {
                return;
            }
            string tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "ID");
            m_nID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "AttackAnim");
            m_AttackAnim = BattleCfgAssist.GetIntByString(tempValue, System.UInt16.MaxValue);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "IsTotem");
            m_bIsTotem = BattleCfgAssist.GetBooleanByString(tempValue, false);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "PlayOnSelf");
            m_bPlayOnSelf = BattleCfgAssist.GetBooleanByString(tempValue, false);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "NextSkillID");
            m_nNextSkillID = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "SpecialEffectID");
            m_nSpecialEffectID = BattleCfgAssist.GetIntByString(tempValue, 0);
            m_sHitColor = BattleCfgAssist.GetXmlNodeValueFormParent(root, "HitColor");

            XmlNode tempSubNode = root.SelectSingleNode("Audio");
            if (tempSubNode != null)
            {
              
                m_sAudioRes = BattleCfgAssist.GetXmlNodeValueFormParent(tempSubNode, "AudioRes");
                m_sAudioMaxTime = BattleCfgAssist.GetXmlNodeValueFormParent(tempSubNode, "AudioMaxTime");
                m_sAudioOffest = BattleCfgAssist.GetXmlNodeValueFormParent(tempSubNode, "AudioOffestPos");
                m_sAudioStickMode = BattleCfgAssist.GetXmlNodeValueFormParent(tempSubNode, "AudioStickMode");
            }

            XmlNodeList fxNodeList = root.SelectNodes("FXList/FX");
            // Returning here skips only the list, because all scalar and audio fields have already
            // been read.
            if (fxNodeList == null || fxNodeList.Count == 0)
            {
                return;
            }

            AnimationFXData fxData = null;

            m_FXList = new List<AnimationFXData>();
            for (int index = 0; index < fxNodeList.Count; ++index)
            {
                fxData = new AnimationFXData();
                fxData.InitWithVerticalXmlNode(fxNodeList[index]);

                m_FXList.Add(fxData);
            }
        }

        /// <summary>
        /// With no effects and empty strings the header takes 42 bytes: four 4-byte ints, two
        /// 1-byte booleans, five 4-byte string length prefixes and the 4-byte effect count. Each
        /// effect adds at least 63 bytes, so two effects with empty strings give 42 + 2 × 63 = 168.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length)
        {
            if (fs == null)
            {
                return;
            }

            BattleCfgAssist.WriteInt(fs, m_nID, ref length);
            BattleCfgAssist.WriteInt(fs, m_AttackAnim, ref length);
            BattleCfgAssist.WriteBoolean(fs, m_bIsTotem, ref length);
            BattleCfgAssist.WriteBoolean(fs, m_bPlayOnSelf, ref length);
            BattleCfgAssist.WriteInt(fs, m_nNextSkillID, ref length);
            BattleCfgAssist.WriteInt(fs, m_nSpecialEffectID, ref length);
            BattleCfgAssist.WriteString(fs, m_sAudioRes, ref length);
            BattleCfgAssist.WriteString(fs, m_sAudioMaxTime, ref length);
            BattleCfgAssist.WriteString(fs, m_sAudioOffest, ref length);
            BattleCfgAssist.WriteString(fs, m_sAudioStickMode, ref length);
            BattleCfgAssist.WriteString(fs, m_sHitColor, ref length);

            // The count written must match the records that follow. A null list counts as zero, so
            // the count field is always present.
            int FXCount = 0;
            if (m_FXList != null)
            {
                FXCount = m_FXList.Count;
            }

            BattleCfgAssist.WriteInt(fs, FXCount, ref length);
            for (int index =0; index < FXCount; ++index)
            {
                m_FXList[index].WriteFile(fs, ref length);
            }

        }
    }
}
