using UnityEngine;

namespace CinemaDirector
{
    // npc title信息
    [CutsceneItem("UI", "Play Title", CutsceneItemGenre.GlobalItem)]
    public class PlayTitleEvent : CinemaActorEvent
    {
        public int titleID;               // title的id
        /// <summary>
        /// Only 1 selects the boss caption; other values fall back to NPC.
        /// </summary>
        public int type;                    // 类型 0 代表NPC，1代表Boss
        /// <summary>
        /// If left unset, the controller returns immediately and no caption is shown.
        /// </summary>
        public Transform entity;            // npc或者boss的实体
        public string entityName = string.Empty;        // 实体名称
        public string title = string.Empty;             // 抬头，主要是针对BOSS
        public Vector3 pos = Vector3.zero;              // 显示的位置

        //Required Override. This is the event that is triggered and fired by a cutscene. 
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

            // The actor is activated first so the caption objects the controller enables can
            // render.
            actor.SetActive(true);
            controller.StartShowTitle(entity, titleID, type, entityName, title, pos);
        }
    }
}
