/*
 * Tracks the current dungeon teammates and forwards changes to the UI. Each teammate is stored as
 * one index across six parallel lists, with a slot number as the key. Init rebuilds everything
 * from a full list message, TeammateJoin and TeammateLeave add or remove one entry by slot, and
 * UpdateMateLevel only stores the latest level and slot. The join, leave and level handlers each
 * queue a ClientEvent whose parameters carry the slot, plus a join flag or the new level.
 */
using System;
using System.Collections.Generic;

namespace T3GameClient
{
internal class DungeonTeammateInfoManager : T3GameClient.Singleton<DungeonTeammateInfoManager>
{
    /// <summary>
    /// Invariant: all six lists have the same length, and index i describes the same teammate in
    /// each. Any add or remove must touch every list at the same index.
    /// </summary>
    public System.Collections.Generic.List<string> mMateName = new System.Collections.Generic.List<string>();
    public System.Collections.Generic.List<uint> mMateLevel = new System.Collections.Generic.List<uint>();
    public System.Collections.Generic.List<uint> mMateHp = new System.Collections.Generic.List<uint>();
    public System.Collections.Generic.List<uint> mMateMp = new System.Collections.Generic.List<uint>();
    public System.Collections.Generic.List<uint> mMateVipLevel = new System.Collections.Generic.List<uint>();
	public System.Collections.Generic.List<uint> mMateSlot = new System.Collections.Generic.List<uint>();

    /// <summary>
    /// Set from the stream by Init and then moved by one on each join or leave that changes the
    /// lists, so it tracks the list length.
    /// </summary>
    public uint mMateNum = 0;
    public uint mNewLevel = 0;
	public uint mSlot = 0;
	public byte mEntityFirstSlot = 0;
	public byte mEntitySecondSlot = 0;

    /// <summary>
    /// Clears all state, then reads a count and, per teammate, name, level, HP, MP, VIP level and
    /// slot in that order. On an exception it logs and returns false, and the lists keep whatever
    /// entries were added before the failure.
    /// </summary>
    public bool Init(ref ZenraLix.BitMemStream stream)
    {
        if (null == stream)
        {
            return false;
        }

        try
        {
            //Clear list
            clear();
            
            //p6 00 00000004
            //{ p6 00 name p6 00 0002 p6 00 0096 p6 00 0064 p6 00 0005 p6 00 0001 }
            stream.Serial(ref mMateNum);
            // The count is unsigned, so a zero count reads no records and a negative value cannot
            // occur.
            for (uint i = 0; i < mMateNum; ++i)
            {
                string strMateName = string.Empty;
                uint uiMateLevel = 0;
                uint uiMateHp = 0;
                uint uiMateMp = 0;
                uint uiMateVipLevel = 0;
				uint uiMateSlot = 0;

                // Names use the stream's Unicode string read, unlike the plain string fields in
                // the activity classes.
                stream.SerialUnicodeString(ref strMateName);
                stream.Serial(ref uiMateLevel);
                stream.Serial(ref uiMateHp);
                stream.Serial(ref uiMateMp);
                stream.Serial(ref uiMateVipLevel);
                stream.Serial(ref uiMateSlot);

                mMateName.Add(strMateName);
                mMateLevel.Add(uiMateLevel);
                mMateHp.Add(uiMateHp);
                mMateMp.Add(uiMateMp);
                mMateVipLevel.Add(uiMateVipLevel);
                mMateSlot.Add(uiMateSlot);
            }
            return true;
        }
        catch (Exception e)
        {
            UnityEngine.Debug.LogError("Teammate info serial error!" + e.ToString());
            return false;
        }
    }

    public void ShowMateInfoWindow()
    {
    }

    /// <summary>
    /// Does not touch the teammate lists. It overwrites mNewLevel and mSlot and passes both to the
    /// UI as ints.
    /// </summary>
    public void UpdateMateLevel(ref ZenraLix.BitMemStream stream)
    {
        if (null == stream)
        {
            return;
        }

        stream.Serial(ref mNewLevel);

        stream.Serial(ref mSlot);

        ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEUIUpdateTeammateLevelInfo);
        if (e != null)
        {
            e.SetID(Common.GameEventID.GEUIUpdateTeammateLevelInfo);
            e.AddParameter((int)mNewLevel);
            e.AddParameter((int)mSlot);
        }
    }

    /// <summary>
    /// Reads the same fields as an Init record except VIP level, so a joined teammate is stored
    /// with VIP level 0.
    /// </summary>
    public void TeammateJoin(ref ZenraLix.BitMemStream stream)
    {
        if (stream == null)
        {
            return;
        }
        //p5.06
        //{string16 udp_joined_team_mate_name uintl udp_joined_team_mate_level uintl udp_joined_team_mate_hp uintl udp_joined_team_mate_mp uintl udp_joined_team_mate_slot}
        string strTeammateName = string.Empty;
        uint uiTeammateLevel = 0;
        uint uiTeammateHp = 0;
        uint uiTeammateMp = 0;
        uint uiTeammateSlot = 0;

        bool teammateJoin = true;

        stream.SerialUnicodeString(ref strTeammateName);
        stream.Serial(ref uiTeammateLevel);
        stream.Serial(ref uiTeammateHp);
        stream.Serial(ref uiTeammateMp);
        stream.Serial(ref uiTeammateSlot);

        // A slot already present is not added again, but the join event below is still raised.
        if (!mMateSlot.Contains(uiTeammateSlot))
        {
            ++mMateNum;
            mMateName.Add(strTeammateName);
            mMateLevel.Add(uiTeammateLevel);
            mMateHp.Add(uiTeammateHp);
            mMateMp.Add(uiTeammateMp);
            mMateVipLevel.Add(0);
            mMateSlot.Add(uiTeammateSlot);
        }

        ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEUIUpdateTeammateJoin);
        if (e != null)
        {
            e.SetID(Common.GameEventID.GEUIUpdateTeammateJoin);
            e.AddParameter((int)uiTeammateSlot);
            e.AddParameter(teammateJoin);
        }
    }

    /// <summary>
    /// The name, level, HP and MP are read only to advance the stream; the slot alone decides which
    /// entry goes.
    /// </summary>
    public void TeammateLeave(ref ZenraLix.BitMemStream stream)
    {
        if (stream == null)
        {
            return;
        }
        //p5.0c
        //{string16 udp_team_mate_name uintl udp_team_mate_level uintl udp_team_mate_hp uintl udp_team_mate_mp uintl udp_team_mate_slot}
        string strTeammateName = string.Empty;
        uint uiTeammateLevel = 0;
        uint uiTeammateHp = 0;
        uint uiTeammateMp = 0;
        uint uiTeammateSlot = 0;
        bool teammateJoin = false;

        stream.SerialUnicodeString(ref strTeammateName);
        stream.Serial(ref uiTeammateLevel);
        stream.Serial(ref uiTeammateHp);
        stream.Serial(ref uiTeammateMp);
        stream.Serial(ref uiTeammateSlot);

        // When the slot is not found nothing is removed, but the leave event is still raised with
        // that slot.
        int mateIndex = mMateSlot.IndexOf(uiTeammateSlot);
        if (mateIndex >= 0)
        {
            --mMateNum;
            mMateName.RemoveAt(mateIndex);
            mMateLevel.RemoveAt(mateIndex);
            mMateHp.RemoveAt(mateIndex);
            mMateMp.RemoveAt(mateIndex);
            mMateVipLevel.RemoveAt(mateIndex);
            mMateSlot.RemoveAt(mateIndex);
        }

        ClientEvent e = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEUIUpdateTeammateLeave);
        if (e != null)
        {
            e.SetID(Common.GameEventID.GEUIUpdateTeammateLeave);
            e.AddParameter((int)uiTeammateSlot);
            e.AddParameter(teammateJoin);
        }
    }

    /// <summary>
    /// Empties every list and zeroes every counter and slot field. Init calls it first, so a failed
    /// Init leaves a cleared or partial state.
    /// </summary>
    public void clear()
    {
        if (mMateName != null)
        {
            mMateName.Clear();
        }
        if (mMateLevel != null)
        {
            mMateLevel.Clear();
        }
        if (mMateHp != null)
        {
            mMateHp.Clear();
        }
        if (mMateVipLevel != null)
        {
            mMateVipLevel.Clear();
        }
        if (mMateMp != null)
        {
            mMateMp.Clear();
        }
        if (mMateSlot != null)
        {
            mMateSlot.Clear();
        }
        mMateNum = 0;
        mNewLevel = 0;
        mSlot = 0;
        mEntityFirstSlot = 0;
        mEntitySecondSlot = 0;
    }
}
}
