using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// Basic data of one team applicant, filled from the server's team base data. Present is
    /// false for a free slot.
    /// </summary>
    public class CTMBasicData
    {
        public bool Present;
        public ulong FullId;
        public string name = string.Empty;
        public int Level;
        public int Role;
        public int Sex;
        public int Power;
        public string GuildName = string.Empty;
        public int m_CampID;
        public string CustomIcon = string.Empty;

        public void Init(PBMsgTeamBaseData data)
        {
            if (data == null)
            {
                return;
            }
            Present = data.present;
            FullId = data.full_id;
            name = data.name == null ? string.Empty : System.Text.Encoding.UTF8.GetString(data.name);
            Level = data.level;
            Role = data.role;
            Sex = data.sex;
            Power = data.battle_score;
            GuildName = data.guide_name ?? string.Empty;
            m_CampID = data.camp;
            CustomIcon = data.head_icon ?? string.Empty;
        }

        /// <summary>
        /// Frees the slot; FullId is kept.
        /// </summary>
        public void Clear()
        {
            Present = false;
            name = string.Empty;
            Level = 0;
            Role = 0;
            Sex = 0;
            Power = 0;
            GuildName = string.Empty;
            m_CampID = 0;
            CustomIcon = string.Empty;
        }
    }
}
