/*
 * Holds the immortal-mission cycle, index and id, refreshed in place by reading them from a bit
 * stream in that fixed order.
 */
using Common;
using ZenraLix;
using ZentaRix;
using ProtoBuf;
using T3GameClient;
using UnityEngine;
using GalsaTix;
using LorvoNor;

public class CImmortalMissionmanager : Singleton<CImmortalMissionmanager>
{
    public int mMissionCycle;
    public int mMissionIndex;
    public uint mMissionId;
    public void OnImmortalMissionStateChanged(ref BitMemStream bms)
    {
        bms.Serial(ref mMissionCycle );
        bms.Serial(ref mMissionIndex );
        bms.Serial(ref mMissionId);
    }
  
}
