/*
 * Toggles debug cubes that mark map cells. DrawMapCube reads the current map's block package and,
 * for each cell whose byte is 0, places a unit cube at the cell center, lifted to the ground
 * height found by a downward raycast. Calling it again on the same map destroys the cubes instead.
 * The cube list, the cached map id and a scratch vector are static and shared across calls.
 */
namespace T3GameClient
{
    using UnityEngine;
    using System.Collections.Generic;

    public class MarkObs
    {
        /// <summary>
        /// Holds the cubes made by DrawCube. A non-empty list makes the next DrawMapCube call
        /// remove cubes instead of drawing them.
        /// </summary>
        public static List<GameObject> mCubeObject = new List<GameObject>();
        private static string mMapId;
        private static Vector3 dir = new Vector3(0, -1, 0);
        private static Ray mRay;
        //画地图对象点
        public static void DrawMapCube()
        {
            ushort mapId = Singleton<GameClient>.GetInstance().MapID;
            // mMapId starts null, so the first call always enters here. On a new map the list is
            // emptied, so the code below draws for that map instead of removing cubes.
            if (mapId.ToString() != mMapId)
            {
                mCubeObject.Clear();
                mMapId = mapId.ToString();
            }
            if (mCubeObject.Count > 0)
            {
                RemoveAllCube();
                return;
            }
            string pkgName = PkgSetting.PkgBlockDataName + mapId;
            string url = ScriptsLoader.getGameURL(PkgSetting.PkgBlockDataName, pkgName);
            byte[] pkgConfig = ScriptsLoader.LoadPkgConfig(url, pkgName, mapId.ToString(), false);
            // The first two bytes give the grid side length, low byte first: bytes 0x40, 0x00 give
            // 64. Cells follow row by row from offset 2. With side 64, the cell at i=1, j=3 is at
            // 1*64+3+2 = 69.
            ushort sideLength = (ushort)(pkgConfig[1] << 8);
            sideLength |= pkgConfig[0];
            int mapSize = sideLength;
            for (ushort i = 0; i < mapSize; ++i)
            {
                for (ushort j = 0; j < mapSize; ++j)
                {
                    int index = i * mapSize + j + 2;
                    if (pkgConfig[index] == 0)
                    {
                        // Row i maps to z and column j maps to x. The height is sampled at the
                        // cell corner, and the half-unit offsets then move the cube to the center,
                        // so cell (1,3) sits at x 3.5, z 1.5.
                        tempVector3.z = i;
                        tempVector3.x = j;
                        float height = GetHeight(tempVector3);
                        tempVector3.y = height;
                        tempVector3.z += 0.5f;
                        tempVector3.x += 0.5f;
                        DrawCube(tempVector3);
                    }
                }
            }
        }

        private static void RemoveAllCube()
        {
            for (int i = 0; i != mCubeObject.Count; ++i)
            {
                NGUITools.DestroyImmediate(mCubeObject[i]);
            }
            mCubeObject.Clear();
        }

        private static void DrawCube(Vector3 pos)
        {
            GameObject cube = GameObject.CreatePrimitive(PrimitiveType.Cube);
            if (cube != null)
            {
                cube.transform.position = pos;
                mCubeObject.Add(cube);
            }
        }

        /// <summary>
        /// Scratch vector reused by DrawMapCube. GetHeight gets a copy because Vector3 is a struct,
        /// so setting y there leaves this one unchanged.
        /// </summary>
        private static Vector3 tempVector3;
        private static float GetHeight(Vector3 pos)
        {
            // The ray starts at y 1000 and runs 2000 units down. With no hit at all, 1000 is
            // returned. The running maximum starts at 0, so hits below 0, or hits only on other
            // layers, give 0.1.
            pos.y = 1000f;
            mRay.direction = dir;
            mRay.origin = pos;
            RaycastHit[] raycastHitList = Physics.RaycastAll(mRay, 2000f);
            if (raycastHitList.Length == 0)
            {
                return pos.y;
            }
            float height = 0;
            for (int i = 0; i < raycastHitList.Length; ++i)
            {
                int goLayer = raycastHitList[i].collider.gameObject.layer;
                if (goLayer == LayerMask.NameToLayer("PointToObject") || goLayer == LayerMask.NameToLayer("Terrain"))
                {
                    if (raycastHitList[i].point.y > height)
                    {
                        height = raycastHitList[i].point.y;
                    }
                }
            }
            return height + 0.1f;
        }
    }
}
