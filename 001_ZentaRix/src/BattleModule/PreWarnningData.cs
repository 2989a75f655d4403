/*
 * Config record for a warning mesh: its shape type, origin offset, color, duration, and size and
 * texture offset values, read from the binary table in a fixed field order.
 */
using UnityEngine;

namespace BattleModule
{
    public class PreWarnningData : ConfigData
    {
        public EmCustomMeshType m_CustomMeshType;
        public Vector3 m_OriginOffset;   // x y z
        public Color m_Color;            // r g b a
        public float m_fDuration;        // 时间长度，秒
        public float m_fParam0;          // 扇形的角度，矩形的长，圆的半径
        public float m_fParam1;          // 矩形的宽
        public float m_fUOffset;        // u
        public float m_fVOffset;        // v
        public float m_fWOffset;        // 长宽
        public float m_fHOffset;        // 长宽

        public override void ReadData(byte[] bytes, ref int offsetIndex)
        {
            if (bytes == null)
            {
                return;
            }

            m_nID = BattleAsset.ReadInt(bytes, ref offsetIndex);
            m_CustomMeshType = (EmCustomMeshType)BattleAsset.ReadInt(bytes, ref offsetIndex);
            // The offset is stored as text parsed into floats; anything other than exactly three
            // values gives a zero offset.
            string originOffsetString = BattleAsset.ReadString(bytes, ref offsetIndex);
            float[] originOffsets = BattleAsset.GetFloatArr(originOffsetString);
            if (originOffsets == null || originOffsets.Length != 3)
            {
                m_OriginOffset.Set(0, 0, 0);
            }
            else
            {
                m_OriginOffset.Set(originOffsets[0], originOffsets[1], originOffsets[2]);
            }
            string colorString = BattleAsset.ReadString(bytes, ref offsetIndex);
            // The color likewise needs exactly four values, or it falls back to opaque white.
            float[] colors = BattleAsset.GetFloatArr(colorString);
            if (colors == null || colors.Length != 4)
            {
                m_Color = Color.white;
            }
            else
            {
                m_Color = new Color(colors[0], colors[1], colors[2], colors[3]);
            }
            // For example, a stored 1500 becomes 1.5.
            m_fDuration = BattleAsset.ReadFloat(bytes, ref offsetIndex) * 0.001f; //毫秒转化成秒
            // The remaining six floats follow in this order, which must match the table layout.
            m_fParam0 = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fParam1 = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fUOffset = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fVOffset = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fWOffset = BattleAsset.ReadFloat(bytes, ref offsetIndex);
            m_fHOffset = BattleAsset.ReadFloat(bytes, ref offsetIndex);
        }
    }
}
