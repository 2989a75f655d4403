/*
 * Defines the size limits the battle code shares and a per-battle record that reads or writes
 * itself through a BitMemStream. A leading version byte chooses which fields follow and in what
 * order.
 */
using System;
using ZenraLix;
using UnityEngine;
using ZentaRix;

public class IMBattleCommonShare
{
    /// <summary>
    /// Sizes the apply-slot array of each battle entry and caps the slot index FlushApplyInfo
    /// accepts. Valid slots are 0 to 19.
    /// </summary>
    public const int MaxApplyCount = 20;
    public const int MaxBattleInfoRankCount = 10;
    public const int MaxBattleRewardCount = 10;
    public const int MaxEnemyShowCount = 10;
}

public class IMBattleInfo
{
    /// <summary>
    /// Starts at 0, so an instance built locally has no field layout until a version arrives
    /// through Serial.
    /// </summary>
    private byte version = 0;
    public UInt64 battleId = 0;
    public UInt32 dunSheetid = 0;
    public byte battleProg = 0;
    public UInt32 signEndTime = 0;
    public UInt32 linkDunId = 0;        //跳转副本id
    public string lordImName = string.Empty;
    public string showName;
    /// <summary>
    /// Handles the version byte first and then the fields of that layout. Version 1 has no
    /// linkDunId. Version 2 puts linkDunId between battleProg and signEndTime. Any other version,
    /// including the initial 0, leaves every field after the version byte unread and unchanged. A
    /// null stream does nothing.
    /// </summary>
    public void Serial(ref BitMemStream impulse)
    {
        if (null == impulse)
            return;

        impulse.Serial(ref version);
        if (version == 1)
        {
            impulse.SerialUInt64(ref battleId);
            impulse.Serial(ref dunSheetid);
            impulse.Serial(ref battleProg);
            impulse.Serial(ref signEndTime);
            impulse.SerialUnicodeString(ref lordImName);
            impulse.SerialUnicodeString(ref showName);
        }
        else if (version == 2)
        {
            impulse.SerialUInt64(ref battleId);
            impulse.Serial(ref dunSheetid);
            impulse.Serial(ref battleProg);
            impulse.Serial(ref linkDunId);
            impulse.Serial(ref signEndTime);
            impulse.SerialUnicodeString(ref lordImName);
            impulse.SerialUnicodeString(ref showName);
        }
    }
}
