// Stand-in for the Cinema Director plug-in's CinemaAudio: an audio item of a cutscene; when the cutscene reaches it, it hands its clip (named as the item) to the game's play-audio handlers. No sound is output.
using UnityEngine;

namespace CinemaDirector
{
    public class CinemaAudio : CutsceneItem
    {
        public delegate void PlayAudioEvent(string audioClip, AudioSource audio);

        PlayAudioEvent mOnPlay;

        public void RegisterPlayAudioEvent(PlayAudioEvent eve)
        {
            mOnPlay += eve;
        }

        public void UnRegisterPlayAudioEvent(PlayAudioEvent eve)
        {
            mOnPlay -= eve;
        }

        public void Trigger()
        {
            if (mOnPlay != null) mOnPlay(gameObject.name, GetComponent<AudioSource>());
        }
    }
}
