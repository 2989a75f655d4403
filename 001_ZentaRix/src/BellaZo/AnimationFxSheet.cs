/*
 * Describes one particle effect. The record is filled either from a stream by Serial, or, as
 * AnimationFxSetSheet does, by adopting an existing record through BuildSheet(SheetDfn). Both
 * paths call AfterSerial. The parameterless BuildSheet derives the bool flags, stick mode and
 * repeat mode from the record, and the properties expose record fields with light conversion.
 */
using ZenraLix;
using Common;
using UnityEngine;
using System;
namespace BellaZo
{
    public class AnimationFxSheet : EntitySheet
    {
        /// <summary>
        /// Members are numbered 0, 1 and 2, matching the integer cast from RepeatMode in
        /// BuildSheet.
        /// </summary>
        public enum TRepeatMode
        {
            Loop,
            Respawn,
            RespawnAndCut,
        }

        DfnAnimationFx m2AnimationFx = new DfnAnimationFx();

        bool _ScaleFX;
        TRepeatMode _RepeatMode;
        public FxStickMode StickMode;
        bool _HideOnLQDevice;

        public override bool Serial(ref MemStream memStream)
        {
            m2AnimationFx.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        /// <summary>
        /// The sheet type is set only in this overload. If the argument is not a DfnAnimationFx,
        /// the sheet keeps its empty record, skips AfterSerial and still returns true.
        /// </summary>
        public override bool BuildSheet(SheetDfn sheetDfn)
        {
            mSheetType = ESheetType.eST_AnimationFx;

            DfnAnimationFx dfn = sheetDfn as DfnAnimationFx;
            if (dfn != null)
            {
                m2AnimationFx = dfn;
                AfterSerial();
            }
            return true;
        }

        protected override bool BuildSheet()
        {
            _ScaleFX = SheetSerialCommon.StringToBoolean(m2AnimationFx.ScaleFx);
            
            this.StickMode.Build(m2AnimationFx.StickMode);

            // Unchecked cast: a stored value outside 0–2 yields an unnamed TRepeatMode.
            _RepeatMode = (TRepeatMode)(m2AnimationFx.RepeatMode);

            _HideOnLQDevice = SheetSerialCommon.StringToBoolean(m2AnimationFx.HideOnLQDevice);

            return true;
        }

        public string PSName
        {
            get
            {
                return m2AnimationFx.PSName;
            }
        }

        /// <summary>
        /// Always empty, whatever the record holds.
        /// </summary>
        public string TrajectoryAnim
        {
            get
            {
                return String.Empty;
            }
        }

        public bool ScaleFX
        {
            get
            {
                return _ScaleFX;
            }
        }

        public TRepeatMode RepeatMode
        {
            get
            {
                return _RepeatMode;
            }
        }

        /// <summary>
        /// Divides the stored integer by 1000: 250 becomes 0.25f.
        /// </summary>
        public float mPlayDelay
        {
            get
            {
                return (float)m2AnimationFx.PlayDelay / 1000.0f;
            }
        }

        /// <summary>
        /// TopY and TopZ are returned unscaled, only converted to float.
        /// </summary>
        public float mMaxY
        {
            get
            {
                return (float)m2AnimationFx.TopY;
            }
        }

        public float mMaxZ
        {
            get
            {
                return (float)m2AnimationFx.TopZ;
            }
        }

        public int     mDeltaYHalfPI
        {
            get
            {
                return m2AnimationFx.DeltaHalfPiY;
            }
        }

        public int     mDeltaZHalfPI
        {
            get
            {
                return m2AnimationFx.DeltaHalfPiZ;
            }
        }

        public int     mHalfCycleCount
        {
            get
            {
                return m2AnimationFx.HalfCycleCount;
            }
        }

        public bool mHideOnLQDevice
        {
            get
            {
                return _HideOnLQDevice;
            }
        }

    }
}
