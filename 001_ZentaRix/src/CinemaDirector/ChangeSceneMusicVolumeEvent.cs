using UnityEngine;

namespace CinemaDirector
{
    // 更改场景音量
    [CutsceneItem("Audio Source", "Change Scene Music Volume", CutsceneItemGenre.GlobalItem)]
    public class ChangeSceneMusicVolumeEvent : CinemaActorEvent
    {
        /// <summary>
        /// Passed on unclamped; keeping it within range is up to the caller or CCutsceneData.
        /// </summary>
        public float volume = 0.0f;         // 该值应当在0到1之间

        //Required Override. This is the event that is triggered and fired by a cutscene.
        public override void Trigger(GameObject actor)
        {
            if (actor == null)
            {
                return;
            }

            var data = actor.GetComponent<CCutsceneData>();
            // An actor without CCutsceneData is skipped silently and the volume stays unchanged.
            if (data == null)
            {
                return;
            }

            data.ChangeSceneMusicVolume(volume);
        }
    }
}
