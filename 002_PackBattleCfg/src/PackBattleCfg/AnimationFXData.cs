/*
 * Holds one effect entry of an animation effect set. It is filled from a vertical XML node, where
 * each setting is a child element whose value attribute holds the text, and it is then written to
 * a binary stream in a fixed field order. AnimationFxSetData creates one instance per FX node and
 * calls WriteFile on each after its own header, so the byte layout here is part of the set's
 * layout. Missing or unparsable values fall back to the defaults passed to the BattleCfgAssist
 * parsers.
 */
using System.IO;
using System.Xml;


namespace PackBattleCfg
{
    /// <summary>
    /// 特效
    /// </summary>
    public class AnimationFXData : ConfigData
    {
        /// <summary>
        /// Null when the FX_Name element is missing. WriteString writes the same zero length for
        /// null and for an empty string, so a reader cannot tell the two apart.
        /// </summary>
        public string m_sResName;
        public bool m_bScaleFx;
        public int m_RepeatMode;
        public int m_nHalfCycleCount;
        public float m_fTopY;
        public float m_fTopZ;
        public int m_DeltaHalfPiY;
        public int m_DeltaHalfPiZ;
        public float m_fPlayDelay; //播放延迟
        public bool m_bHideOnLQDevice;
        /// <summary>
        /// Defaults to true, unlike the other flags, when IfLookAtFront is missing or is not an
        /// integer.
        /// </summary>
        public bool m_bIfLookAtFront;
        public string m_sStickMode;// 粘连方式
        public string m_sStickBone;// 粘连骨骼STICK_BONE_XXX
        public string m_sStickOffest;// 粘连偏移
        
        public override void InitWithVerticalXmlNode(XmlNode root)
        {
            // A null node leaves every field unchanged, and WriteFile still writes them all.
            if (root == null)
            {
                return;
            }

            string tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "ID");
            m_nID = BattleCfgAssist.GetIntByString(tempValue, 0);
            this.m_sResName = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_Name");
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_ScaleFX");
            this.m_bScaleFx = BattleCfgAssist.GetBooleanByString(tempValue, false);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_RepeatMode");
            this.m_RepeatMode = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_HalfCycleCount");
            this.m_nHalfCycleCount = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_TopY");
            this.m_fTopY = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_TopZ");
            this.m_fTopZ = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_DeltaHalfPiZ");
            this.m_DeltaHalfPiZ = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_DeltaHalfPiY");
            this.m_DeltaHalfPiY = BattleCfgAssist.GetIntByString(tempValue, 0);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_PlayDelay");
            this.m_fPlayDelay = BattleCfgAssist.GetFloatByString(tempValue, 0f);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_HideOnLQDevice");
            this.m_bHideOnLQDevice = BattleCfgAssist.GetBooleanByString(tempValue, false);
            tempValue = BattleCfgAssist.GetXmlNodeValueFormParent(root, "IfLookAtFront");
            this.m_bIfLookAtFront = BattleCfgAssist.GetBooleanByString(tempValue, true);
            m_sStickMode = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_StickMode");
            this.m_sStickBone = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_StickBone");
            this.m_sStickOffest = BattleCfgAssist.GetXmlNodeValueFormParent(root, "FX_StickOffestPos");
	  
        }

        /// <summary>
        /// Writes the fields in this exact order, which is the binary layout a reader must follow.
        /// It differs from the read order above, where the Z rotation is parsed before Y. With all
        /// strings empty a record is 63 bytes: five 4-byte ints, three floats stored as 8-byte
        /// doubles, three 1-byte booleans and four 4-byte string length prefixes. The length
        /// counter grows by that amount.
        /// </summary>
        public override void WriteFile(FileStream fs, ref int length)
        {
            // A null stream writes nothing and leaves length unchanged.
            if (fs == null)
            {
                return;
            }

            BattleCfgAssist.WriteInt(fs, this.m_nID, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sResName, ref length);
            BattleCfgAssist.WriteBoolean(fs, this.m_bScaleFx, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_RepeatMode, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_nHalfCycleCount, ref length);
            BattleCfgAssist.WriteFloat(fs, this.m_fTopY, ref length);
            BattleCfgAssist.WriteFloat(fs, this.m_fTopZ, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_DeltaHalfPiY, ref length);
            BattleCfgAssist.WriteInt(fs, this.m_DeltaHalfPiZ, ref length);
            BattleCfgAssist.WriteFloat(fs, this.m_fPlayDelay, ref length);
            BattleCfgAssist.WriteBoolean(fs, this.m_bHideOnLQDevice, ref length);
            BattleCfgAssist.WriteBoolean(fs, this.m_bIfLookAtFront, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sStickMode, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sStickBone, ref length);
            BattleCfgAssist.WriteString(fs, this.m_sStickOffest, ref length);
        }
    }

}
