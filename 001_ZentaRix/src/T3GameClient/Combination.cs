/*
 * XML-serialization types for a combine recipe. Each CombineInfo is read from attributes, plus a
 * "MatList" element of "Mat" entries holding a material name and count.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace T3GameClient
{
    public class MaterialInfo
    {
        /// <summary>
        /// Field names differ from the XML attribute names. Renaming a field is safe, but changing
        /// an attribute string stops existing config from reading into it.
        /// </summary>
        [XmlAttribute("Mat")]
        public string Material;

        [XmlAttribute("Num")]
        public int Count;
    }

    public class CombineInfo
    {
        [XmlAttribute("CostMoneyType")]
        public string CostMoneyType;

        [XmlAttribute("Cost")]
        public int Cost;

        [XmlAttribute("Tag")]
        public string Target;

        [XmlAttribute("Des")]
        public string Designer;

        [XmlAttribute("LegacyItem")]
        public string Legacyitem;

        [XmlAttribute("ID")]
        public int ID;

        [XmlAttribute("DesName")]
        public string DesignerName;

        [XmlAttribute("DesType")]
        public string DesignerType;

        [XmlAttribute("TagLevel")]
        public int TargetLevel;

        [XmlAttribute("TagClass")]
        public Common.TItemClass TargetClass;

        [XmlAttribute("TarWeight")]
        public int TargetWeight;

        /// <summary>
        /// The "TagRace" attribute is read into TargetRole as an unsigned number.
        /// </summary>
        [XmlAttribute("TagRace")]
        public uint TargetRole;

        /// <summary>
        /// The list starts empty, so a recipe without a "MatList" element still has a non-null,
        /// empty material list.
        /// </summary>
        [XmlArray("MatList"), XmlArrayItem("Mat")]
        public List<MaterialInfo> MaterialInfoList = new List<MaterialInfo>();
    }
}
