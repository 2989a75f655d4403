using System;
using Common;
using ZentaRix;
using GameEventID = Common.GameEventID;
using FenteDex;
using U3D = UnityEngine;
using GameData;
using BellaZo;

namespace FenteDex
{
    /// <summary>
    /// Reset data for one dungeon: its sheet id and the number of times bought.
    /// </summary>
    internal class DungeonReset
    {
        public UInt32 m_SheetID;
        public Int32 m_BuyTimes;
    }
}
