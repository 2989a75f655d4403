/*
 * Reads one friend record from a bit stream in a fixed field order. An optional tail carries the
 * energy-gift counters.
 */
using System;
using Common;
using UnityEngine;
using ZenraLix;
namespace T3GameClient
{
    public class FriendInfo
    {
        public bool isOnline = false;
        public String name; //角色名
        public UInt32 roleID = 0;  //角色id
        public byte level = 0;     //角色等级
        public ESex sex = ESex.NoSex;

        public ERole role; //角色职业
        public Int32 pvpScore = 0; //pk积分
        public Int32 battleScore = 0;//战力
        public UInt64 fullID = 0;//全局id
        public UInt64 GuildID;               //公会id
        public String GuildName;             //公会的Name
        public Int32 giveEnergyToFriendTimes; //送好友体力次数
        public Int32 friendGiveEnergyTimes;   //好友送体力次数

        /// <summary>
        /// The read order must match the sender's write order exactly. A reordered or skipped field
        /// would shift every value after it.
        /// </summary>
        public void SerialInfo(ref BitMemStream msg)
        {
            // Role and sex are read into temporaries of their wire types and then cast to the
            // enums.
            UInt32 cRole = 0;
            byte cSex = (byte)ESex.Max;
            msg.Serial(ref isOnline);
            msg.Serial(ref level);
            msg.Serial(ref cSex);
            msg.Serial(ref battleScore);
            msg.Serial(ref pvpScore);
            msg.Serial(ref cRole);
            msg.Serial(ref roleID);
            msg.SerialUnicodeString(ref name);
            msg.SerialUInt64(ref fullID);
            role = (ERole)cRole;
            sex = (ESex)cSex;
            bool isValid = false;   
            // A validity flag gates the two energy counters. When it is false, they keep whatever
            // values they held before.
            msg.Serial(ref isValid);
            if (isValid)
            {
                msg.Serial(ref giveEnergyToFriendTimes);
                msg.Serial(ref friendGiveEnergyTimes);
            }  
        }
    }
}
