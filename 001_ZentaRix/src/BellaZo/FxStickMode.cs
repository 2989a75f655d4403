/*
 * Describes how an effect is attached: a stick mode, a bone to attach to and an XYZ offset. Build
 * copies these from a sheet definition or resets on null. Reset marks the struct invalid, and
 * IsValid reports whether a mode has been set.
 */
using Common;
using ZenraLix;

namespace BellaZo
{
    public struct FxStickMode
    {
        public enum TStickMode
        {
            Spawn,
            UserBone,
            Follow,
            AttachWeapon,
            VisualBone,
            BoxColiderTop,
            None,
            FollowNoRotation,
            OrientedTowardTargeter,
            UserBoneOrientedTowardTargeter,
            StaticMatrix,
            /// <summary>
            /// Shares the value of StaticMatrix, so the two names cannot be told apart at run time,
            /// and UserBoneRay takes the next value after it.
            /// </summary>
            StaticObjectCastRay = StaticMatrix,
            UserBoneRay,
            SpawnPermanent,
            Unknown
        }

        public FxStickMode.TStickMode Mode;

        //骨骼的Xml名字，如果要检索和设置要先GetBoneID
        public enum TStickBone
        {
            Head,
            Chest,
            LeftHand,
            RightHand,
            LeftArm,
            RightArm,
            LeftLeg,
            RightLeg,
            LeftFoot,
            RightFoot,

            LeftHorm,
            RightHorm,

            LeftEye,
            RightEye,
            Tail,
            /// <summary>
            /// Equals the number of bones listed above it; UnKnown aliases it, so the same value
            /// also marks an unset bone.
            /// </summary>
            NB_StickBone,

            UnKnown = NB_StickBone
        }

        public FxStickMode.TStickBone UserBoneName;
        public float OffsetX;
        public float OffsetY;
        public float OffsetZ;

        /// <summary>
        /// 重置 FxStickMode
        /// </summary>
        public void Reset()
        {
            Mode = FxStickMode.TStickMode.Unknown;
            UserBoneName = FxStickMode.TStickBone.NB_StickBone;
            OffsetX = 0.0f;
            OffsetY = 0.0f;
            OffsetZ = 0.0f;
        }

        /// <summary>
        /// 是否包含有有效数据
        /// </summary>
        public bool IsValid()
        {
            // Only Unknown counts as invalid, so None is a valid mode. A default-constructed
            // struct has Mode Spawn, the first value, so it reports valid until Reset or Build is
            // called.
            if (Mode == FxStickMode.TStickMode.Unknown)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 从表格数据构建
        /// </summary>
        /// <param name="sheet"></param>
        public void Build(DfnStickMode sheet)
        {
            // A null definition leaves the struct in the same state as Reset, so IsValid then
            // returns false.
            if (sheet == null)
            {
                Reset();
                return;
            }

            Mode = sheet.StickMode;
            UserBoneName = sheet.StickBone;
            OffsetX = (float)sheet.OffsetX;
            OffsetY = (float)sheet.OffsetY;
            OffsetZ = (float)sheet.OffsetZ;

        }
        private void serial(BitMemStream itemStream)
        {
        }
    }
}
