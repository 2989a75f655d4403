/*
 * Holds one projectile target's position, slot and first flag. Reset clears them and sets Slot to
 * 0xFF.
 */
using UnityEngine;

using Common;

namespace T3GameClient
{
    public struct ProjectileTarget
    {
        public bool IsFirst;
        public byte Slot;
        public Vector3 TargetPos;
        public void Reset()
        {
            IsFirst = false;
            Slot = 0xFF;
            TargetPos.Set(0.0f, 0.0f, 0.0f);
        }
    }
}
