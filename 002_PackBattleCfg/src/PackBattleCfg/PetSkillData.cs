/*
 * Gathers pet skill rows into a map from sheet name to skill logic id text and keeps a numeric id
 * taken from the rows. WriteFile emits the id, then the number of entries, then each name and
 * logic id as a pair of strings.
 */
using System.Xml;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace PackBattleCfg {
    public class PetSkillData : ConfigData {
        /// <summary>
        /// Keyed by sheet name; a repeated name is logged as an error and that row is dropped.
        /// </summary>
        private Dictionary<string, string> mPetSkillData = new Dictionary<string, string>();

        public PetSkillData() : base() {

        }

        public override void InitWithVerticalXmlNode(XmlNode root) {
            if (root == null)
                return;

            XmlElement element = root as XmlElement;
            if (element == null)
                return;

            int nID = 0;
            string strID = element.GetAttribute("SkillID");
            string sStrPetLogicID = element.GetAttribute("SkillLogicID");
            string strSheetName = element.GetAttribute("SheetName");
            // A row whose SkillID is not an int is skipped entirely, before the duplicate check
            // and without logging.
            if (!int.TryParse(strID, out nID)) {
                return;
            }

            if (mPetSkillData.ContainsKey(strSheetName)) {
                Debug.LogError(string.Format("pet sheet name {0} is repeated!!!", strSheetName));
                return;
            }

            // Each accepted row overwrites m_nID, so after several calls the id written is the one
            // from the last accepted row.
            m_nID = nID;
            mPetSkillData.Add(strSheetName, sStrPetLogicID);
        }

        public override void WriteFile(FileStream fs, ref int length) {
            if (fs == null)
                return;

            BattleCfgAssist.WriteInt(fs, m_nID, ref length);

            int nCount = mPetSkillData.Count;
            BattleCfgAssist.WriteInt(fs, nCount, ref length);

            // Pairs follow in the dictionary's enumeration order, after the count that tells a
            // reader how many pairs to expect.
            foreach (KeyValuePair<string, string> kvp in mPetSkillData) {
                BattleCfgAssist.WriteString(fs, kvp.Key, ref length);
                BattleCfgAssist.WriteString(fs, kvp.Value, ref length);
            }
        }
    }
}
