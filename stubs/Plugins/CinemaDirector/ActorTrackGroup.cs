// Stand-in for the Cinema Director plug-in's ActorTrackGroup: a group of tracks bound to one actor.
using UnityEngine;

namespace CinemaDirector
{
    public class ActorTrackGroup : MonoBehaviour
    {
        [SerializeField]
        Transform actor;

        public Transform Actor
        {
            get { return actor; }
            set { actor = value; }
        }
    }
}
