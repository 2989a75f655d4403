/*
 * Loads reward definitions from the show_reward_conf language config into a dictionary keyed by
 * reward id, and hands out the entry for the id chosen with setShowRewardId. Init registers
 * LoadGeneralRewardConfig with the config loader, which calls it with the raw bytes. Each Reward
 * element starts a new entry, ID sets its key, RewardSheet gathers the ItemSheet texts, and Desc
 * resolves the description and stores the entry. GeneralRewardPanel reads the chosen entry.
 */
using System.Collections.Generic;
using System.Text;
using T3GameClient;
using GalsaTix;
using System.Xml;
using System.IO;

namespace T3GameClient
{
    public class GeneralRewardSheet
    {
        public string itemSheet;
    }

    public class GeneralRewardInfo
    {
        public string id;
        public string desc;
        public List<GeneralRewardSheet> mRewardSheetList = new List<GeneralRewardSheet>();
    }

    class GeneralRewardManager : Singleton<GeneralRewardManager>
    {
        /// <summary>
        /// Holds the id that getGeneralRewardInfo looks up. It must be set to a non-null value
        /// first, because Dictionary.ContainsKey throws on a null key.
        /// </summary>
        private string mId;
        private Dictionary<string, GeneralRewardInfo> mRewardInfoDict = new Dictionary<string, GeneralRewardInfo>();

        public void Init()
        {
            ConfigLoaderManager.GetInstance().AddLoadLangFunction(Common.ELangConfigID.eLCGeneralReward, "show_reward_conf", LoadGeneralRewardConfig);
        }

        public void Clear()
        {
            mRewardInfoDict.Clear();
        }

        private void LoadGeneralRewardConfig(byte[] config)
        {
            if (config == null) return;

            string rewardString = Encoding.UTF8.GetString(config);

            // Each load replaces all earlier entries.
            mRewardInfoDict.Clear();
            XmlReader reader = XmlReader.Create(new StringReader(rewardString));
            GeneralRewardInfo generalRewardInfo = null;
            while (reader.Read())
            {
                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "Reward")
                {
                    generalRewardInfo = new GeneralRewardInfo();
                }
                // Elements before the first Reward are skipped because no entry exists yet.
                if (generalRewardInfo == null)
                {
                    continue;
                }

                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "ID")
                {
                    generalRewardInfo.id = reader.ReadString();
                }
                else if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "RewardSheet")
                {
                    // The subtree reader walks only this RewardSheet element, collecting the text
                    // of every ItemSheet inside it in document order.
                    XmlReader rewardReader = reader.ReadSubtree();
                    if (rewardReader != null)
                    {
                        while (rewardReader.Read())
                        {
                            if (rewardReader.MoveToContent() == XmlNodeType.Element && rewardReader.Name == "ItemSheet")
                            {
                                GeneralRewardSheet sheet = new GeneralRewardSheet();
                                sheet.itemSheet = rewardReader.ReadString();
                                generalRewardInfo.mRewardSheetList.Add(sheet);
                            }
                        }
                        rewardReader.Close();
                    }
                }
                else if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "Desc")
                {
                    // The entry is stored only when Desc is read. ID must therefore come before
                    // Desc, and a Reward without a Desc is never stored.
                    generalRewardInfo.desc = StringManagerParser.instance().GetStaticStringVal(reader.ReadString());
                    if (generalRewardInfo != null)
                    {
                        // When an id repeats, the first entry is kept and later ones are dropped.
                        if (!mRewardInfoDict.ContainsKey(generalRewardInfo.id))
                        {
                            mRewardInfoDict.Add(generalRewardInfo.id, generalRewardInfo);
                        }
                    }
                }
            }
            reader.Close();
        }

        public void setShowRewardId(string id)
        {
            mId = id;
        }

        public GeneralRewardInfo getGeneralRewardInfo()
        {
            if (mRewardInfoDict.ContainsKey(mId))
            {
                return mRewardInfoDict[mId];
            }
            // Returns null for an id that was not loaded. GeneralRewardPanel then logs a warning
            // and shows nothing.
            return null;
        }
    }
}
