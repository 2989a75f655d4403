using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItem("UI", "Hide Text", CutsceneItemGenre.GlobalItem)]
    public class HideTextEvent : CinemaActorEvent
    {
        //Required Override. This is the event that is triggered and fired by a cutscene. 
        public override void Trigger(GameObject actor)
        {
            if (actor == null)
            {
                return;
            }

            // Without a controller the actor itself is deactivated, so a wrongly bound actor just
            // disappears.
            CUIController controller = actor.GetComponent<CUIController>();
            if (controller == null)
            {
                actor.SetActive(false);
                return;
            }

            // Hides only the explain-type bars, not the click-to-close text.
            controller.HideText();
        }
    }
}
