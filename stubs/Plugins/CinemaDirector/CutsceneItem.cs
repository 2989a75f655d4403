// Stand-in for the Cinema Director plug-in's CutsceneItem: an item placed on a cutscene's timeline at a firetime, bound to the actors of the track group above it.
using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
    public abstract class CutsceneItem : MonoBehaviour
    {
        public float Firetime = 0f;

        // The actors of the nearest track group above the item.
        internal List<GameObject> GetActors()
        {
            List<GameObject> actors = new List<GameObject>();
            for (Transform t = transform; t != null; t = t.parent)
            {
                ActorTrackGroup single = t.GetComponent<ActorTrackGroup>();
                if (single != null)
                {
                    if (single.Actor != null) actors.Add(single.Actor.gameObject);
                    return actors;
                }
                MultiActorTrackGroup multi = t.GetComponent<MultiActorTrackGroup>();
                if (multi != null)
                {
                    foreach (Transform a in multi.Actors)
                        if (a != null) actors.Add(a.gameObject);
                    return actors;
                }
            }
            return actors;
        }
    }
}
