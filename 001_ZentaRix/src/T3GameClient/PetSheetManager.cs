/*
 * Loads the pet sheet configuration and answers lookups and tooltip text for pets. Init registers
 * LoadPetConfig and Clear with the config loader. Loading fills a list of pet types, each holding
 * its sheet names, plus one set of attribute coefficients kept as strings. PetCheck maps a sheet
 * name to its type ID and records the match in PetIndex and PetSheet. GetBattleScore weights a
 * sheet's five base attributes by those coefficients, and GetPetInfoAttribute builds a multi-line
 * tooltip that includes that score.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Common;
using BellaZo;
using GalsaTix;
using T3GameClient;

namespace T3GameClient
{
    class PetSheetManager : Singleton<PetSheetManager>
    {
        /// <summary>
        /// Coefficients stay as raw attribute strings and are converted only when a score is
        /// computed; Clear sets this to null and the next load recreates it.
        /// </summary>
        private PetAttributeCoefficient mPetAttributeCoefficient = new PetAttributeCoefficient();
        /// <summary>
        /// Null between Clear and the next load, so GetPetInfo can return null then; PetCheck
        /// guards against it.
        /// </summary>
        private List<PetTypeInfo> mPetInfo = new List<PetTypeInfo>();

        /// <summary>
        /// Position of the last matched name within its own type's sheet list, not the type's
        /// index; stays -1 until PetCheck first matches.
        /// </summary>
        private int petIndex = -1;
        public int PetIndex
        {
            get { return petIndex; }
            set { petIndex= value; }
        }

        private string petSheet = string.Empty;
        public string PetSheet
        {
            get { return petSheet; }
            set { petSheet = value; }
        }

        public void Init()
        {
            // Registers LoadPetConfig as the parser and Clear as the reset callback under this
            // config ID and name; when they run is decided by ConfigLoaderManager.
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCPetSheet, "magicweapon_sheet_name_conf", LoadPetConfig, Clear);
        }

        private void Clear()
        {
            mPetAttributeCoefficient = null;
            if (mPetInfo != null)
            {
                mPetInfo.Clear();
                mPetInfo = null;
            }
        }

        public PetSheetManager()
        {
            
        }

        /// <summary>
        /// The containers are recreated first because Clear may have nulled them. The list is
        /// emptied so that a reload replaces the data instead of appending, even when the text is
        /// empty.
        /// </summary>
        void LoadPetConfig(string text)
        {
            if (mPetInfo == null)
            {
                mPetInfo = new List<PetTypeInfo>();
            }
            mPetInfo.Clear();

            if (mPetAttributeCoefficient == null)
            {
                mPetAttributeCoefficient = new PetAttributeCoefficient();
            }

            if (String.IsNullOrEmpty(text))
                return;

            XmlReader xmlReader = XmlReader.Create(new StringReader(text));
            if (null == xmlReader)
                return;

            while (xmlReader.Read())
            {
                // Each MagicWeaponType element becomes one PetTypeInfo; a missing type_id or
                // type_name attribute leaves that field at its default.
                if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name == "MagicWeaponType")
                {
                    PetTypeInfo petTypeInfo = new PetTypeInfo();

                    if (xmlReader.HasAttributes)
                    {
                        if (xmlReader.GetAttribute("type_id") != null)
                            petTypeInfo.mTypeId = xmlReader.GetAttribute("type_id");

                        if (xmlReader.GetAttribute("type_name") != null)
                            petTypeInfo.mTypeName = xmlReader.GetAttribute("type_name");
                    }

                    // ReadSubtree limits the inner loop to this element and its children. Closing
                    // it leaves the outer reader on the element's end tag, so the next outer Read
                    // moves on to the following sibling.
                    XmlReader subReader = xmlReader.ReadSubtree();
                    if (null == subReader)
                        return;
                    while (subReader.Read())
                    {
                        if (subReader.MoveToContent() == XmlNodeType.Element
                                && xmlReader.Name == "MagicWeaponSheet")
                        {
                            if (!subReader.HasAttributes)
                                continue;
                            string tempStr = string.Empty;
                            if (subReader.GetAttribute("name") != null)
                                tempStr = subReader.GetAttribute("name");

                            // Sheets with a missing or empty name attribute are not added.
                            if (!string.IsNullOrEmpty(tempStr))
                                petTypeInfo.mPetSheet.Add(tempStr);
                        }
                    }
                    
                    // The type is added even when none of its sheets was collected.
                    if (petTypeInfo != null && mPetInfo != null)
                        mPetInfo.Add(petTypeInfo);

                    subReader.Close();
                }
                else if (xmlReader.MoveToContent() == XmlNodeType.Element
                                && xmlReader.Name == "COEFFICIENT" && xmlReader.HasAttributes)
                {
                    // Only attributes that are present are overwritten, so a missing one keeps the
                    // value from an earlier COEFFICIENT element or the new object's default.
                    if (xmlReader.GetAttribute("Constitution") != null)
                        mPetAttributeCoefficient.mConstitution = xmlReader.GetAttribute("Constitution");

                    if (xmlReader.GetAttribute("Dexterity") != null)
                        mPetAttributeCoefficient.mDexterity = xmlReader.GetAttribute("Dexterity");

                    if (xmlReader.GetAttribute("Interlligence") != null)
                        mPetAttributeCoefficient.mInterlligence = xmlReader.GetAttribute("Interlligence");

                    if (xmlReader.GetAttribute("Energy") != null)
                        mPetAttributeCoefficient.mEnergy = xmlReader.GetAttribute("Energy");

                    if (xmlReader.GetAttribute("Strength") != null)
                        mPetAttributeCoefficient.mStrength = xmlReader.GetAttribute("Strength");
                }
            }

            xmlReader.Close();
        }

        public List<PetTypeInfo> GetPetInfo()
        {
            return mPetInfo;
        }

        /// <summary>
        /// Linear search in file order, where the first type containing the name wins. On a miss,
        /// PetIndex and PetSheet keep their earlier values and the result is empty.
        /// </summary>
        public string PetCheck(string sheetName)
        {
            if (mPetInfo == null)
                return string.Empty;

            for (int iType = 0; iType < mPetInfo.Count; iType++)
            {
                if (mPetInfo[iType] == null || mPetInfo[iType].mPetSheet == null)
                    continue;
                for (int iSheet = 0; iSheet < mPetInfo[iType].mPetSheet.Count; iSheet++)
                {
                    if (sheetName == mPetInfo[iType].mPetSheet[iSheet])
                    {
                        // For example, if the name is the third sheet of the second type, PetIndex
                        // becomes 2 regardless of which type matched.
                        petIndex = iSheet;
                        petSheet = sheetName;
                        return mPetInfo[iType].mTypeId;
                    }
                }
            }

            return string.Empty;
        }

        public int GetGrowStarlevel(MagicWeaponSheet sheet)
        {
            if (null == sheet) return 0;

            // Quality 3 gives star level 2; quality 1, 0 or anything lower gives 0.
            int level =(int)sheet.GetQuality() - 1;
            return level >=0 ? level : 0;
        }

        public int GetBattleScore(MagicWeaponSheet petSheet)
        {
            if (null == petSheet)
                return 0;

            float coefficient = 0.0f;
            float sorceScore = 0.0f;
            int baseProperty = 0;

            if (mPetAttributeCoefficient != null)
            {
                // A coefficient that is not an integer string throws; the exception is logged and
                // the terms summed so far become the score.
                try
                {
                    // Each term is coefficient/10000 times the base value, so coefficients are in
                    // ten-thousandths: Constitution 5000 with base 40 adds 20. A null coefficient
                    // string converts to 0 and adds nothing.
                    coefficient = Convert.ToInt32(mPetAttributeCoefficient.mConstitution);
                    baseProperty = petSheet.ProperyBase(CharacteristicsType.CCons);
                    sorceScore = sorceScore + coefficient / 10000f * Convert.ToInt32(baseProperty);

                    coefficient = Convert.ToInt32(mPetAttributeCoefficient.mEnergy);
                    baseProperty = petSheet.ProperyBase(CharacteristicsType.CEne);
                    sorceScore = sorceScore + coefficient / 10000f * Convert.ToInt32(baseProperty);

                    coefficient = Convert.ToInt32(mPetAttributeCoefficient.mStrength);
                    baseProperty = petSheet.ProperyBase(CharacteristicsType.CStr);
                    sorceScore = sorceScore + coefficient / 10000f * Convert.ToInt32(baseProperty);

                    coefficient = Convert.ToInt32(mPetAttributeCoefficient.mInterlligence);
                    baseProperty = petSheet.ProperyBase(CharacteristicsType.CIntl);
                    sorceScore = sorceScore + coefficient / 10000f * Convert.ToInt32(baseProperty);

                    coefficient = Convert.ToInt32(mPetAttributeCoefficient.mDexterity);
                    baseProperty = petSheet.ProperyBase(CharacteristicsType.CDex);
                    sorceScore = sorceScore + coefficient / 10000f * Convert.ToInt32(baseProperty);
                }
                catch (Exception exception)
                {
                    DebugLog.LogException(exception.Message.ToString());
                }
            }

            // Convert.ToInt32 rounds the float to the nearest integer, sending halves to the even
            // neighbour: 20.5 gives 20 and 21.5 gives 22.
            return Convert.ToInt32(sorceScore);
        }

        /// <summary>
        /// Line order is the coloured name, type, score, bring level, experience always shown as 0,
        /// a separator icon, the property heading, one line per characteristic, then the
        /// description.
        /// </summary>
        public string GetPetInfoAttribute(MagicWeaponSheet petSheet)
        {
            if (petSheet == null)
                return string.Empty;

            if (null == petSheet)
                return string.Empty;

            StringBuilderEx info = new StringBuilderEx(32);
            info.Length = 0;

            info.Append(petSheet.GetNameWithColorAndPotential());
            info.Append("\n");

            // Format strings come from StringManagerParser by key, and the pet type's enum name is
            // itself used as the key for its display text.
            info.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Type"),
                                StringManagerParser.instance().GetStaticStringVal(petSheet.GetPetType().ToString()));
            info.Append("\n");
            info.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Score"), GetBattleScore(petSheet));
            info.Append("\n");
            info.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Bring_Level"), petSheet.GetBringLevel());
            info.Append("\n");
            info.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Exp"), 0);
            info.Append("\n");
            info.Append("<I=1,369,2>#icon_ui_2:line</I>");
            info.Append("\n");
            info.Append(StringManagerParser.instance().GetStaticStringVal("Pet_Property"));
            info.Append("\n");

            // Walks every characteristic value from 0 up to but not including CEnd, so
            // characteristics placed before CEnd in the enum appear automatically.
            for (byte propertyType = 0; propertyType < (byte)CharacteristicsType.CEnd; propertyType++)
            {
                string proPer = string.Format("{0}+{1}",
                                   StringManagerParser.instance().GetStaticStringVal(((CharacteristicsType)propertyType).ToString()),
                                   petSheet.ProperyBase((CharacteristicsType)propertyType));

                // Each "name+value" line is recoloured in place by the sheet's quality, cast to
                // the quality category enum.
                ClientCommon.DrawStrWithColor(ref proPer, (Quality_Sheet.ECategory)petSheet.GetQuality());
                info.Append(proPer);
                info.Append("\n");
            }

            info.Append(petSheet.GetDescription());

            return info.ToString();
        }
    }
}
