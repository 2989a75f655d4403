/*
 * Wraps one material definition read from a memory stream and exposes its name, type, mesh, color
 * and effect strings as read-only properties. Serial tags the sheet as a material, fills the
 * definition, then calls AfterSerial.
 */
using T3GameClient;
using ZenraLix;

namespace BellaZo
{
    public class MaterialSheet : EntitySheet
    {
        DfnMaterial m2Material = new DfnMaterial();

        public MaterialSheet()
        {
        }

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            // Unlike the mount sheets, this sheet sets its type tag in Serial rather than in
            // BuildSheet.
            mSheetType = ESheetType.eST_Material;
            m2Material.Serial(ref memStream);
            AfterSerial();
            return true;
        }
        public string m_Name
        {
            get
            {
                // m_Name reports the definition's UI name.
                return m2Material.UIName;
            }
        }
        public string m_MateialType
        {
            get
            {
                return m2Material.MaterailType;
            }
        }
        public string m_MaterialMesh
        {
            get
            {
                return m2Material.MaterailMesh;
            }
        }
        public string m_MaterialColor
        {
            get
            {
                return m2Material.MaterialColor;
            }
        }
        public string m_FX
        {
            get
            {
                return m2Material.Fx;
            }
        }
    }
}
