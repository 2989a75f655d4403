/*
 * Plain value struct for respawn costs: cost sheet id and count, paid and total times,
 * pointRespawnInfo, money type and money amount. Clear zeroes every field.
 */
using Common;
using T3GameClient;
using BellaZo;
using LorvoNor;
using UnityEngine;
using ZenraLix;


namespace T3GameClient
{
    public struct RespawnInfo
    {
        public uint costSheetID;
        public byte costCount;
        public byte payedTime;
        public byte totalTime;
        public byte pointRespawnInfo;
        public byte moneyType;
        public int moneyCount;

        public void Clear()
        {
            costSheetID = 0;
            costCount = 0;
            payedTime = 0;
            totalTime = 0;
            pointRespawnInfo = 0;
            moneyType = 0;
            moneyCount = 0;
        }

    }
}
