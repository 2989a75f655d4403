// Stand-in for the Cinema Director plug-in's MultiActorTrackGroup: a group of tracks bound to several actors.
using System.Collections.Generic;
using UnityEngine;

namespace CinemaDirector
{
    public class MultiActorTrackGroup : MonoBehaviour
    {
        [SerializeField]
        List<Transform> actors = new List<Transform>();

        public List<Transform> Actors
        {
            get { return actors; }
            set { actors = value; }
        }
    }
}
