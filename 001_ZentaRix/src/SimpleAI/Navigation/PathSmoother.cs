using UnityEngine;
using System.Collections.Generic;

namespace SimpleAI.Navigation
{
    /// <summary>
    /// Funnel algorithm on the x/z plane: pulls a rough cell path tight through the portals
    /// between its cells, keeping only the corners the path must turn at.
    /// </summary>
    public static class PathSmoother
    {
        public static Vector3[] Smooth(Vector3[] roughPath, Vector3 startPos, Vector3 goalPos, Vector3[] aLeftPortalEndPts, Vector3[] aRightPortalEndPts)
        {
            if (aLeftPortalEndPts == null || aRightPortalEndPts == null || roughPath.Length < 2)
            {
                return new Vector3[] { startPos, goalPos };
            }

            // Portals: the start point, the given ones, then the goal point.
            int portalCount = aLeftPortalEndPts.Length + 2;
            Vector3[] lefts = new Vector3[portalCount];
            Vector3[] rights = new Vector3[portalCount];
            lefts[0] = startPos;
            rights[0] = startPos;
            for (int i = 0; i < aLeftPortalEndPts.Length; ++i)
            {
                lefts[i + 1] = aLeftPortalEndPts[i];
                rights[i + 1] = aRightPortalEndPts[i];
            }
            lefts[portalCount - 1] = goalPos;
            rights[portalCount - 1] = goalPos;

            List<Vector3> path = new List<Vector3>();
            path.Add(startPos);

            Vector3 apex = startPos;
            Vector3 left = lefts[0];
            Vector3 right = rights[0];
            int apexIndex = 0;
            int leftIndex = 0;
            int rightIndex = 0;

            for (int i = 1; i < portalCount; ++i)
            {
                Vector3 newLeft = lefts[i];
                Vector3 newRight = rights[i];

                // Tighten the right side of the funnel.
                if (TriArea2(apex, right, newRight) <= 0.0f)
                {
                    if (SamePoint(apex, right) || TriArea2(apex, left, newRight) >= 0.0f)
                    {
                        right = newRight;
                        rightIndex = i;
                    }
                    else
                    {
                        // The right side crossed the left one: the left end is a corner.
                        path.Add(left);
                        apex = left;
                        apexIndex = leftIndex;
                        left = apex;
                        right = apex;
                        leftIndex = apexIndex;
                        rightIndex = apexIndex;
                        i = apexIndex;
                        continue;
                    }
                }

                // Tighten the left side of the funnel.
                if (TriArea2(apex, left, newLeft) >= 0.0f)
                {
                    if (SamePoint(apex, left) || TriArea2(apex, right, newLeft) <= 0.0f)
                    {
                        left = newLeft;
                        leftIndex = i;
                    }
                    else
                    {
                        // The left side crossed the right one: the right end is a corner.
                        path.Add(right);
                        apex = right;
                        apexIndex = rightIndex;
                        left = apex;
                        right = apex;
                        leftIndex = apexIndex;
                        rightIndex = apexIndex;
                        i = apexIndex;
                        continue;
                    }
                }
            }

            if (!SamePoint(path[path.Count - 1], goalPos))
            {
                path.Add(goalPos);
            }
            return path.ToArray();
        }

        // Twice the signed area of the triangle a, b, c on the x/z plane.
        private static float TriArea2(Vector3 a, Vector3 b, Vector3 c)
        {
            float ax = b.x - a.x;
            float az = b.z - a.z;
            float bx = c.x - a.x;
            float bz = c.z - a.z;
            return bx * az - ax * bz;
        }

        private static bool SamePoint(Vector3 a, Vector3 b)
        {
            float dx = a.x - b.x;
            float dz = a.z - b.z;
            return dx * dx + dz * dz < 0.0001f;
        }
    }
}
