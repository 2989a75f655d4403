// Stand-in for the Cinema Director plug-in's CinemaActorAction: a timeline item running on its actors from its firetime for its duration (Trigger, UpdateTime each frame, End).
using UnityEngine;

namespace CinemaDirector
{
    public abstract class CinemaActorAction : CutsceneItem
    {
        public float Duration = 1f;

        public float EndTime { get { return Firetime + Duration; } }

        public abstract void Trigger(GameObject actor);

        public virtual void UpdateTime(GameObject actor, float runningTime, float deltaTime) { }

        public abstract void End(GameObject actor);
    }
}
