/*
 * Cutscene event for subtitles: it finds the CUIController on the actor, activates the actor if
 * needed, and passes the configured id and type to StartShowText.
 */
using UnityEngine;

namespace CinemaDirector
{
    //展示字幕
    [CutsceneItem("UI", "Show Text", CutsceneItemGenre.GlobalItem)]
    public class ShowTextEvent : CinemaActorEvent
    {
        public int id;                      //id //对白内容的ID
        public int type;                    //类型，0 代表解释型，1代表文本内容

        public override void Trigger(GameObject actor)
        {
            if (actor == null)
            {
                return;
            }

            CUIController controller = actor.GetComponent<CUIController>();
            if (controller == null)
            {
                actor.SetActive(false);
                return;
            }

            // Activating before the call means that, on a first activation, Awake has already
            // looked up the widgets when StartShowText runs.
            if (!actor.activeSelf)
            {
                actor.SetActive(true);
            }

            controller.StartShowText(id, type);
        }
    }
}
