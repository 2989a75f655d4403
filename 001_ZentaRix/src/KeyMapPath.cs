/*
 * Keeps a list of teleport nodes for each map id, stored in server coordinates, and picks the node
 * nearest the player on the current map. AddPathNode fills the table. GetTargetPos reads the
 * current map id and the player entity, converts each node to client coordinates to measure
 * distance, and returns a new TpInfo in client coordinates, leaving the stored nodes unchanged. It
 * returns null when there is no player, no entry for the map, or an empty list.
 */
using T3GameClient;
using UnityEngine;
using System.Collections.Generic;
public class KeyMapPath
{
    public class TpInfo
    {
        public Vector3 mPos = new Vector3();
        public uint mNpcId;
        public byte mMenuIndex;
    }


    /// <summary>
    /// Maps a map id to its nodes; AddPathNode replaces any list already stored for that id.
    /// </summary>
    private Dictionary<ushort, List<KeyMapPath.TpInfo>> mKMPath;

    public KeyMapPath()
    {
        mKMPath = new Dictionary<ushort, List<KeyMapPath.TpInfo>>();
    }

    ~KeyMapPath()
    {

    }

    public void AddPathNode(ushort mapid, List<KeyMapPath.TpInfo> pos)
    {
        mKMPath[mapid] = pos;
    }

    public KeyMapPath.TpInfo GetTargetPos()
    {
        T3GameClient.UserEntity user = T3GameClient.Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user == null)
        {
            return null;
        }

        ushort mapid = T3GameClient.Singleton<GameClient>.GetInstance().MapID;

        bool ishave = mKMPath.ContainsKey(mapid);
        if (ishave)
        {
            List<KeyMapPath.TpInfo> tempPath = mKMPath[mapid];

            if (tempPath == null || tempPath.Count == 0)
            {
                return null;
            }


            // Strict less-than keeps the first of equally near nodes; e.g. distances 5, 3, 3
            // select index 1.
            float disMin = float.MaxValue;
            int targetIndex = 0;
            Vector3 p;
            p = new Vector3();

            for (int i = 0; i < tempPath.Count; ++i)
            {
                GameClient.ServerPosToClientPos((int)tempPath[i].mPos.x, (int)tempPath[i].mPos.y, (int)tempPath[i].mPos.z, ref p.x, ref p.y, ref p.z, mapid);
                float dis = (p - user.GetInstance().Pos).magnitude;
                if (dis < disMin)
                {
                    targetIndex = i;
                    disMin = dis;
                }
            }




            // Converted again because p still holds the last node checked, not the nearest one.
            GameClient.ServerPosToClientPos((int)tempPath[targetIndex].mPos.x, (int)tempPath[targetIndex].mPos.y, (int)tempPath[targetIndex].mPos.z, ref p.x, ref p.y, ref p.z, mapid);

            return new KeyMapPath.TpInfo { mPos = p, mNpcId = tempPath[targetIndex].mNpcId, mMenuIndex = tempPath[targetIndex].mMenuIndex };
        }

        return null;
    }
}
