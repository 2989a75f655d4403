/*
 * Holds the playback settings of one animation, copied by Build from a DfnAnimation. A null record
 * leaves every field at its default. Build leaves NextMode untouched.
 */
using ZenraLix;
using Common;
using UnityEngine;
namespace BellaZo
{
    public class CAnimationNameSheet
    {
        public bool BrkAtDes;
        public bool BrkPlaying;
        public string AnimaitonName;
        public MBEHAV.EMode NextMode;
        public Common.TAnimStateStateId NestKey;
        public float AnimationSpeed;
        public AudioSheet AnimationAudio;
        public WrapMode AnimWrapMode;
        public bool IsCrossFade;
        public float FadeLength;
        public Common.TAnimStateStateId OptionalNextKey;
        public float RandomWeight;

        public void Build(DfnAnimation sheet)
        {
            if (sheet == null)
            {
                return;
            }
            this.BrkAtDes = SheetSerialCommon.StringToBoolean(sheet.BrkAtDes);
            this.BrkPlaying = SheetSerialCommon.StringToBoolean(sheet.BrkPlay);
            this.AnimaitonName = sheet.AnimationName;
            this.NestKey = (Common.TAnimStateStateId)sheet.DefaultNext;
            this.AnimationSpeed = (float)sheet.AnimationSpeed;
            // The stored number is cast straight to UnityEngine.WrapMode without range checks.
            this.AnimWrapMode = (UnityEngine.WrapMode)sheet.AnimationWrapMode;
            this.IsCrossFade = SheetSerialCommon.StringToBoolean(sheet.AnimationCrossFade);
            this.FadeLength = sheet.AnimationFadeLength;
            this.OptionalNextKey = (Common.TAnimStateStateId)sheet.OptionlNext;
            this.RandomWeight = sheet.RandomWeight;

            // AnimationAudio is created only for a non-empty name and otherwise stays null, so
            // check it before use.
            if (sheet.AnimationAudio != null && sheet.AnimationAudio != string.Empty)
            {
                this.AnimationAudio = new AudioSheet();
                this.AnimationAudio.LoadAudioSheet(sheet.AnimationAudio);
            }
            
        }
    }
}
