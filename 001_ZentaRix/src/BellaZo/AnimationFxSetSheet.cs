/*
 * Turns one animation-effect-set record into ready-to-use values. Serial fills the record.
 * BuildSheet then copies its fields into typed members, creates an AudioSheet when an audio name
 * is given, and wraps each filled slot among Fx0–Fx3 into its own AnimationFxSheet. It then drops
 * the record, so BuildSheet must run after Serial and only once. Properties only return the built
 * members.
 */
using System.Collections.Generic;
using ZenraLix;
using Common;
using UnityEngine;

namespace BellaZo
{
    public class AnimationFxSetSheet : EntitySheet
    {
        /// <summary>
        /// Stays null until a slot with a PSName is found, so FX returns null, not an empty list,
        /// when no effect is set.
        /// </summary>
        List<AnimationFxSheet> _FX;
        DfnAnimationFxSet m2AnimationFxSet = new DfnAnimationFxSet();

        /// <summary>
        /// Holds AtkAnim0, AtkAnim1 and AtkAnim2 in that order.
        /// </summary>
        Common.TAnimStateStateId[] _AttackAnims = new Common.TAnimStateStateId[3];
        Common.EAnimRandType _RandAnimMode;
        bool _IsTotem;
        bool _PlayOnSelf;
        AudioSheet _Audio;
        int _NextSkillID;
        string _SpecialEffect = string.Empty;

        public override bool Serial(ref MemStream memStream)
        {
            m2AnimationFxSet.Serial(ref memStream);
            AfterSerial();
            return true;
        }
        protected override bool BuildSheet()
        {
            mSheetType = ESheetType.eST_AnimationFxSet;

            // Audio is built only for a non-empty name; otherwise Audio stays null. SetAudioInfo
            // runs after LoadAudioSheet on the new sheet.
            if (m2AnimationFxSet.AttachedAudio != null 
                && m2AnimationFxSet.AttachedAudio != string.Empty)
            {
                _Audio = new AudioSheet();
                _Audio.LoadAudioSheet(m2AnimationFxSet.AttachedAudio);
                _Audio.SetAudioInfo(
                    m2AnimationFxSet.AudioMaxTime,
                    m2AnimationFxSet.AudioOffsetX,
                    m2AnimationFxSet.AudioOffsetY,
                    m2AnimationFxSet.AudioOffsetZ,
                    m2AnimationFxSet.AudioStickMode);
            }

            _AttackAnims[0] = (Common.TAnimStateStateId)m2AnimationFxSet.AtkAnim0;
            _AttackAnims[1] = (Common.TAnimStateStateId)m2AnimationFxSet.AtkAnim1;
            _AttackAnims[2] = (Common.TAnimStateStateId)m2AnimationFxSet.AtkAnim2;
            _RandAnimMode = (Common.EAnimRandType)m2AnimationFxSet.RandAnimMode;
            // The record stores these flags as strings; StringToBoolean turns them into bools once
            // here.
            _IsTotem = SheetSerialCommon.StringToBoolean(  m2AnimationFxSet.IsTotem);
            _PlayOnSelf = SheetSerialCommon.StringToBoolean(m2AnimationFxSet.PlayOnSelf);
            _NextSkillID = m2AnimationFxSet.NextSkillEffect;
            _SpecialEffect = m2AnimationFxSet.SpecialEffect;


            // A slot is skipped when it is missing or has no PSName. Kept slots are appended in
            // slot order, so list index and slot number can differ: if Fx0 is empty and Fx1 is
            // set, FX[0] is Fx1.
            if (m2AnimationFxSet.Fx0 != null
                && !string.IsNullOrEmpty(m2AnimationFxSet.Fx0.PSName))
            {
                AnimationFxSheet animFxSheet = new AnimationFxSheet();
                // Uses the overload that adopts the slot's record instead of reading a stream.
                animFxSheet.BuildSheet(m2AnimationFxSet.Fx0);
                if (_FX == null)
                {
                    _FX = new List<AnimationFxSheet>();
                }
                _FX.Add(animFxSheet);
            }
            if (m2AnimationFxSet.Fx1 != null
                && !string.IsNullOrEmpty(m2AnimationFxSet.Fx1.PSName))
            {
                AnimationFxSheet animFxSheet = new AnimationFxSheet();
                animFxSheet.BuildSheet(m2AnimationFxSet.Fx1);
                if (_FX == null)
                {
                    _FX = new List<AnimationFxSheet>();
                }
                _FX.Add(animFxSheet);
            }
            if (m2AnimationFxSet.Fx2 != null
                && !string.IsNullOrEmpty(m2AnimationFxSet.Fx2.PSName))
            {
                AnimationFxSheet animFxSheet = new AnimationFxSheet();
                animFxSheet.BuildSheet(m2AnimationFxSet.Fx2);
                if (_FX == null)
                {
                    _FX = new List<AnimationFxSheet>();
                }
                _FX.Add(animFxSheet);
            }
            if (m2AnimationFxSet.Fx3 != null
                && !string.IsNullOrEmpty(m2AnimationFxSet.Fx3.PSName))
            {
                AnimationFxSheet animFxSheet = new AnimationFxSheet();
                animFxSheet.BuildSheet(m2AnimationFxSet.Fx3);
                if (_FX == null)
                {
                    _FX = new List<AnimationFxSheet>();
                }
                _FX.Add(animFxSheet);
            }

            // Releases the raw record, so every value must be copied out above. A second
            // BuildSheet call would dereference null.
            m2AnimationFxSet = null;
            
            return true;
        }

        /// <summary>
        /// May be null; see _FX.
        /// </summary>
        public List<AnimationFxSheet> FX
        {
            get
            {
                return _FX;
            }
        }

        /// <summary>
        /// Returns the internal array itself, so writes by a caller change this sheet.
        /// </summary>
        public TAnimStateStateId[] AttackAnims
        {
            get
            {
                return _AttackAnims;
            }
        }

        public EAnimRandType RandAnimMode
        {
            get
            {
                return _RandAnimMode;
            }
        }

        public bool IsTotem
        {
            get
            {
                return _IsTotem;
            }
        }

        public int NextSkillID
        {
            get
            {
                return _NextSkillID;
            }
        }

        public bool PlayOnSelf
        {
            get
            {
                return _PlayOnSelf;
            }
        }

        public AudioSheet Audio
        {
            get
            {
                return _Audio;
            }
        }

        public string SpecialEffect
        {
            get
            {
                return _SpecialEffect;
            }
        }
    }
}
