/*
 * Holds what the team windows need about one team member, filled in from separate messages:
 * InitBasic for identity and looks, and InitHPMP, InitBuff and InitPos for the values synced
 * later. Each Init method touches only its own fields, and every one except InitBuff ignores a
 * null message, so the messages can arrive in any order. Clear returns every field to empty,
 * RoleId included.
 */
using System.Collections.Generic;
using Common;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// One team mate as the team windows show it: the base data the server sends when the mate
    /// joins or changes (InitBasic), then its HP and MP, buffs and position as they are synced.
    /// RoleId is the slot's claim; Present is false for a free slot.
    /// </summary>
    public class CTeamMemberDataEx
    {
        /// <summary>
        /// None of the Init methods sets RoleId; within this class only Clear changes it, setting
        /// it back to 0.
        /// </summary>
        public uint RoleId;
        public bool Present;
        public ulong FullId;
        public string Name = string.Empty;
        public int Level;
        public ERole Role;
        public int Sex;
        public int Power;
        public string GuildName = string.Empty;
        public int CampID;
        public string CustomIcon = string.Empty;
        public uint SheetId;
        public bool IsOnLine;
        public VisualPropertyInfo.UnionVPA VisualPropA;
        public VisualPropertyInfo.UnionVPB VisualPropB;
        public VisualPropertyInfo.UnionVPC VisualPropC;
        public int CurHp;
        public int MaxHp;
        public int CurMp;
        public int MaxMp;
        public List<int> BuffInfo = new List<int>();
        public int PosX;
        public int PosY;
        public uint MapId;

        public void InitBasic(PBMsgTeamBaseData data)
        {
            if (data == null)
            {
                return;
            }
            Present = data.present;
            FullId = data.full_id;
            // The name arrives as bytes and is decoded as UTF-8; a missing name becomes an empty
            // string.
            Name = data.name == null ? string.Empty : System.Text.Encoding.UTF8.GetString(data.name);
            Level = data.level;
            Role = (ERole)data.role;
            Sex = data.sex;
            Power = data.battle_score;
            GuildName = data.guide_name ?? string.Empty;
            CampID = data.camp;
            CustomIcon = data.head_icon ?? string.Empty;
            SheetId = data.sheet_id;
            // Any status other than ROLE_STATUS_ONLINE counts as offline.
            IsOnLine = data.status == ERoleStatus.ROLE_STATUS_ONLINE;
            // When the message has no visual_prop, the previous looks are kept.
            if (data.visual_prop != null)
            {
                VisualPropA.VProperty64 = data.visual_prop.vpa_value;
                VisualPropB.VProperty64 = data.visual_prop.vpb_value;
                VisualPropC.VProperty64 = data.visual_prop.vpc_value;
            }
        }

        public void InitHPMP(PBMsgTeamSyncHPMP data)
        {
            if (data == null)
            {
                return;
            }
            CurHp = data.cur_hp;
            MaxHp = data.max_hp;
            CurMp = data.cur_mp;
            MaxMp = data.max_mp;
        }

        public void InitBuff(PBMsgTeamBuffInfo data)
        {
            // Unlike the other Init methods, a null message still empties the buff list.
            BuffInfo.Clear();
            if (data != null && data.buffId != null)
            {
                BuffInfo.AddRange(data.buffId);
            }
        }

        public void InitPos(PBMsgTeamSyncPos data)
        {
            if (data == null)
            {
                return;
            }
            PosX = data.posX;
            PosY = data.posY;
            MapId = data.mapId;
        }

        /// <summary>
        /// Frees the slot.
        /// </summary>
        public void Clear()
        {
            RoleId = 0;
            Present = false;
            FullId = 0;
            Name = string.Empty;
            Level = 0;
            Role = default(ERole);
            Sex = 0;
            Power = 0;
            GuildName = string.Empty;
            CampID = 0;
            CustomIcon = string.Empty;
            SheetId = 0;
            IsOnLine = false;
            VisualPropA.VProperty64 = 0;
            VisualPropB.VProperty64 = 0;
            VisualPropC.VProperty64 = 0;
            CurHp = 0;
            MaxHp = 0;
            CurMp = 0;
            MaxMp = 0;
            BuffInfo.Clear();
            PosX = 0;
            PosY = 0;
            MapId = 0;
        }
    }
}
