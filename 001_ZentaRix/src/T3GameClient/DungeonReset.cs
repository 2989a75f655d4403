/*
 * Pairs a dungeon sheet id with a buy count; plain data with no behaviour.
 */
using System;
using Common;
using ZentaRix;
using GameEventID = Common.GameEventID;
using T3GameClient;
using U3D = UnityEngine;
using BellaZo;

namespace T3GameClient
{
    internal class DungeonReset
    {
        public UInt32 m_SheetID;
        public Int32 m_BuyTimes;
    }
}
