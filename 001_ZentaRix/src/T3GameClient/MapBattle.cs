using UnityEngine;

namespace T3GameClient
{
    /// <summary>
    /// Auto battle settings of one map, read from the auto battle config ("map" elements).
    /// mapPos holds the map's waypoints as (x, y) map coordinates; mapIndex is the waypoint the
    /// path arrow heads for next.
    /// </summary>
    public class MapBattle
    {
        public ushort mID;
        public float mAutoBattleR;
        public BattleType mDefaultBattleMode = BattleType.Unknown;
        public bool mIsScopeBattle;
        public bool mIsEntireMapBattle;
        public Vector3[] mapPos;
        public int mapIndex;

        /// <summary>
        /// World position of waypoint index: the map's x and y become the ground's x and z.
        /// </summary>
        public Vector3 GetMapPos(int index)
        {
            return new Vector3(mapPos[index].x, 0f, mapPos[index].y);
        }
    }
}
