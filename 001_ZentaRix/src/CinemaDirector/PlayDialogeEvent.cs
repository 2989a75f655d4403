using UnityEngine;

namespace CinemaDirector
{
    // dialog:对白
    [CutsceneItem("UI", "Play Dialoge", CutsceneItemGenre.GlobalItem)]
    public class PlayDialogeEvent : CinemaActorEvent
    {
        public int id;                                  // 对白id

        //Required Override. This is the event that is triggered and fired by a cutscene. 
        public override void Trigger(GameObject actor)
        {
            if (actor == null)
            {
                return;
            }

            CUIController controller = actor.GetComponent<CUIController>();
            // An actor without a controller is switched off instead of being used.
            if (controller == null)
            {
                actor.SetActive(false);
                return;
            }

            // The actor is activated before the call so the panels switched on by the controller
            // are actually visible.
            actor.SetActive(true);              // 将控制器激活
            controller.StartPlayDialoge(id);    // 告诉控制器可以播放对白
        }
    }
}
