// Stand-in for the Cinema Director plug-in's AttachChildEvent: a timeline event that attaches its Child object under the actor when fired.
using UnityEngine;

namespace CinemaDirector
{
    [CutsceneItem("Transform", "Attach Child", CutsceneItemGenre.ActorItem)]
    public class AttachChildEvent : CinemaActorEvent
    {
        public GameObject Child;

        public override void Trigger(GameObject actor)
        {
            if (actor == null || Child == null) return;
            Child.transform.parent = actor.transform;
        }
    }
}
