using UnityEngine;

namespace CinemaDirector
{
    // npc title信息
    [CutsceneItem("UI", "Hide Title", CutsceneItemGenre.GlobalItem)]
    public class HideTitleEvent : CinemaActorEvent
    {
        /// <summary>
        /// Matches the mapping in CUIController: 1 closes the boss caption, any other value the NPC
        /// one.
        /// </summary>
        public int type;              // 类型 0 代表NPC，1代表Boss

        //Required Override. This is the event that is triggered and fired by a cutscene. 
        public override void Trigger(GameObject actor)
        {
            if (actor == null)
            {
                return;
            }

            CUIController controller = actor.GetComponent<CUIController>();
            // An actor without a controller is deactivated rather than left showing.
            if (controller == null)
            {
                actor.SetActive(false);
                return;
            }

            controller.HideTitle(type);
        }
    }
}
