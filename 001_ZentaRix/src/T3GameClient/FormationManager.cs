using System.Collections.Generic;
using ZenraLix;
using T3GameClient;

namespace T3GameClient
{
    /// <summary>
    /// Formations of magic weapons (the pet forms): for each formation its level, whether it is
    /// activated and the pets set in it, and the formation in use. The MAGIC_WEAPON formation
    /// messages fill it; the ids are ints and the pet ids ulongs, as the requests send them.
    /// </summary>
    public class FormationManager : Singleton<FormationManager>
    {
        private class FormationInfo
        {
            public int mId = 0;
            public int mLevel = 0;
            public bool mActivated = false;
            public List<ulong> mMembers = new List<ulong>();
        }

        private Dictionary<int, FormationInfo> mFormations = new Dictionary<int, FormationInfo>();

        public void Clear()
        {
            mFormations.Clear();
        }

        /// <summary>
        /// ALL_FORMATION_INFOS: the formation in use (shown nowhere), then a count and that many
        /// formations (id, level, activated flag, member list). Replaces all that was known.
        /// </summary>
        public void LoadData(ref BitMemStream impulse)
        {
            Clear();
            int useFormationId = 0;
            impulse.Serial(ref useFormationId);
            uint count = 0;
            impulse.Serial(ref count);
            for (uint i = 0; i < count; ++i)
            {
                int id = 0;
                impulse.Serial(ref id);
                FormationInfo info = GetFormation(id);
                impulse.Serial(ref info.mLevel);
                impulse.Serial(ref info.mActivated);
                SerialMembers(ref impulse, info);
            }
        }

        /// <summary>
        /// SEND_LEVEL_INFO: a formation id and its new level.
        /// </summary>
        public void ChangeFormationLevel(ref BitMemStream impulse)
        {
            int id = 0;
            impulse.Serial(ref id);
            FormationInfo info = GetFormation(id);
            impulse.Serial(ref info.mLevel);
        }

        /// <summary>
        /// SEND_MEMBER_INFO: a formation id and its whole member list.
        /// </summary>
        public void ChangeMemberInfo(ref BitMemStream impulse)
        {
            int id = 0;
            impulse.Serial(ref id);
            SerialMembers(ref impulse, GetFormation(id));
        }

        /// <summary>
        /// ACTIVATE_FORMATION: the id of the formation now activated.
        /// </summary>
        public void ActivateFormation(ref BitMemStream impulse)
        {
            int id = 0;
            impulse.Serial(ref id);
            GetFormation(id).mActivated = true;
        }

        /// <summary>
        /// SEND_USE_FORMATION: the id of the formation the player now uses; no panel shows it, so
        /// it is not kept.
        /// </summary>
        public void StartUseFormation(ref BitMemStream impulse)
        {
        }

        private FormationInfo GetFormation(int id)
        {
            FormationInfo info;
            if (!mFormations.TryGetValue(id, out info))
            {
                info = new FormationInfo();
                info.mId = id;
                mFormations[id] = info;
            }
            return info;
        }

        private void SerialMembers(ref BitMemStream impulse, FormationInfo info)
        {
            uint count = 0;
            impulse.Serial(ref count);
            info.mMembers.Clear();
            for (uint i = 0; i < count; ++i)
            {
                ulong petId = 0;
                impulse.SerialUInt64(ref petId);
                info.mMembers.Add(petId);
            }
        }
    }
}
