using UnityEngine;

namespace CinemaDirector
{
    // 在镜头中播放音乐
    [CutsceneItem("Audio Source", "Play Scene Music", CutsceneItemGenre.GlobalItem)]
    public class PlaySceneMusicEvent : CinemaActorEvent
    {
        /// <summary>
        /// Forwarded as given, including when left empty; how an empty name is handled is up to
        /// CCutsceneData.
        /// </summary>
        public string audioClip = string.Empty;

        //Required Override. This is the event that is triggered and fired by a cutscene.
        public override void Trigger(GameObject actor)
        {
            if (actor == null)
            {
                return;
            }

            var data = actor.GetComponent<CCutsceneData>();
            // Unlike the UI events, a missing component leaves the actor active.
            if (data == null)
            {
                return;
            }

            data.PlaySceneMusic(audioClip);
        }
    }
}
