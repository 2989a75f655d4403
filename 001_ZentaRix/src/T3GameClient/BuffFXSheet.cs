/*
 * Tracks the effects shown for one buff. BuffFX gathers AttachedFX objects rented from
 * CAttachedFxManager, and UpdateFX, called each frame, starts each one after its play delay. Clear
 * returns the effects to the pool and stops any special effect for the entity recorded by
 * SetAttachedEntity. UnionBuffFX packs four 16-bit effect values into one 64-bit integer.
 */
using System;
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// FX1 holds bits 0–15 of FXValue, FX2 bits 16–31, FX3 bits 32–47 and FX4 bits 48–63; each
    /// getter shifts down, and the short cast keeps the low 16 bits.
    /// </summary>
    public struct UnionBuffFX
    {
        public Int64 FXValue;
        public short FX1
        {
            get
            {
                return (short)FXValue;
            }
            set
            {
                Int64 tempValue = value & 0xFFFF;
                FXValue = FXValue & unchecked((Int64)0xFFFFFFFFFFFF0000);//抹掉低16位
                // The value is kept to its low 16 bits, so a negative short does not carry into
                // the upper fields.
                FXValue = FXValue + tempValue;
            }
        }
        public short FX2
        {
            get
            {
                return (short)(FXValue >> 16);
            }
            set
            {
                Int64 tempValue = value & 0xFFFF;
                // Example: setting FX2 to -1 masks the value to 0xFFFF, clears bits 16–31, then
                // adds 0xFFFF0000.
                FXValue = FXValue & unchecked((Int64)0xFFFFFFFF0000FFFF);
                FXValue = FXValue + (tempValue << 16);
            }
        }
        public short FX3
        {
            get
            {
                return (short)(FXValue >> 32);
            }
            set
            {
                Int64 tempValue = value & 0xFFFF;
                FXValue = FXValue & unchecked((Int64)0xFFFF0000FFFFFFFF);
                FXValue = FXValue + (tempValue << 32);
            }
        }
        public short FX4
        {
            get
            {
                return (short)(FXValue >> 48);
            }
            set
            {
                // No mask is needed here, because shifting left by 48 pushes any sign-extension
                // bits past bit 63.
                Int64 tempValue = value;
                FXValue = FXValue & 0x0000FFFFFFFFFFFF;
                FXValue = FXValue + (tempValue << 48);
            }
        }
    }
    public class BuffFX
    {
        public Int32 BuffID;
        public Int32 BuffShowID;
        public List<AttachedFX> FXList = new List<AttachedFX>();

        public short BuffIndex = -1;
        public SpecialEffect mPlayingEffcet;
        private CharacterEntity mAttachedEntity = null;        //Buff开始时的施加对象
        public int mIdentify = 0;									//用以标识buff在effect的跟踪中的标识
        public BuffFX()
        {
        }
        public void SetAttachedEntity(CharacterEntity attachedEntity)
        {
            mAttachedEntity = attachedEntity;
        }
        /// <summary>
        /// Each effect is cleared with a 0.1-second delay and returned to the CAttachedFxManager
        /// pool. The special effect is stopped with the dataset ID of the recorded entity, or with
        /// 0 when none was recorded.
        /// </summary>
        public void Clear(CharacterEntity entity)
        {
            foreach (AttachedFX fx in FXList)
            {
                fx.Clear(0.1f);
                CAttachedFxManager.GetInstance().DestroyAttachedFx(fx);
            }
            FXList.Clear();
            BuffID = 0;
            BuffIndex = -1;
            if (mPlayingEffcet != null)
            {
                if (mAttachedEntity != null)
                {
                    mPlayingEffcet.Stop(mAttachedEntity.GetDatasetId());
                }
                else
                {
                    mPlayingEffcet.Stop(0);
                }
            }
            mPlayingEffcet = null;
        }

        public void AddFX(AttachedFX fx)
        {
            FXList.Add(fx);
        }

        public void UpdateFX(CharacterEntity parent)
        {
            // A delay of 0 still plays on the first call, because subtracting deltaTime takes it
            // to zero or below; Update runs for every effect whether it has started or not.
            int _count = FXList.Count;
            for (int index = 0; index < _count; index++)
            {
                if (!FXList[index].IsPlayingOrPlayed())
                {
                    FXList[index].mPlayDelay -= UnityEngine.Time.deltaTime;
                    if (FXList[index].mPlayDelay <= 0f)
                    {
                        FXList[index].Play(); 
                    }
                }
                FXList[index].Update(parent);
            }

        }

    }
}
