using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// The two end positions of a window's slide tween, kept apart from the tween because starting
    /// the tween overwrites its own.
    /// </summary>
    public class TweenPosVec
    {
        public Vector3 m_From;
        public Vector3 m_To;
    }
}
