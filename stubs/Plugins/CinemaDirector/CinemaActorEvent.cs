// Stand-in for the Cinema Director plug-in's CinemaActorEvent: a timeline item fired once on each of its actors when the cutscene reaches its firetime.
using UnityEngine;

namespace CinemaDirector
{
    public abstract class CinemaActorEvent : CutsceneItem
    {
        public abstract void Trigger(GameObject actor);
    }
}
