/*
 * Records what happens to an object at one server tick as a list of id/value entries, plus the
 * movement settings for that moment; id 0 holds a position and other ids hold a long value.
 * AddProperty is the entry point: it searches with Find, then either appends through the private
 * Add overloads or, when asked to replace, rewrites the matching entry in place. The position
 * overload also stamps speed, move type, jump flag and the real time, which GetPositionOccurTime
 * reports later. Reset empties the list and restores the constructor's defaults, so a pooled
 * instance can be reused.
 */
using System;
using Common;
using System.Collections.Generic;
using UnityEngine;

namespace T3GameClient
{
    public class CStage : IDisposable, IPooledObjSupporter
    {
        public CStage()
        {
            Init();
        }

        public uint mServerTick;                // 确定本操作时间
        /// <summary>
        /// Entries stay in insertion order. Entries added through AddProperty are unique per id,
        /// because it checks Find before adding.
        /// </summary>
        public List<Property> mStage = new List<Property>();
        /// <summary>
        /// Only the position AddProperty sets this, to Time.realtimeSinceStartup; 0 means no
        /// position has been stamped since the last reset.
        /// </summary>
        public float mfOccurTime = 0;
        public float mfMoveSpd;
        public float mfTheoryMoveSpd;
        public EmMoveType mMoveType;
        public bool mHasSkillExpressionAfterIt;
        public bool mIfCanJump = true;
        public float mfExecuteDelay;            // 与服务器执行时偏差在该值之内可以打断，否则不能打断

        /// <summary>
        /// A value type, so reading an entry out of mStage yields a copy, and any change has to be
        /// written back to the list slot.
        /// </summary>
        public struct Property
        {
            public uint Pro;
            public long Value;
            public Vector3 Position;

            public void Reset()
            {
                Pro = 60;
                Value = 0;
                Position.Set(0, 0, 0);
            }

            public void SetValue(long value)
            {
                Value = value;
            }

            public void SetPosition(Vector3 pos)
            {
                Position.Set(pos.x, pos.y, pos.z);
            }
        }

        /// <summary>
        /// Shared scratch value for the Add overloads. mStage.Add stores a copy of the struct, so
        /// the next call can overwrite it without touching entries already stored.
        /// </summary>
        public static Property msTmpProperty;

        public void Init()
        {
            InitCommon();
        }

        public void Reset()
        {
            mStage.Clear();
            InitCommon();
        }

        public void Dispose()
        {
        }

        void InitCommon()
        {
            mServerTick = 0;
            mfMoveSpd = 0;
            mfTheoryMoveSpd = 0;
            mfOccurTime = 0;
            mMoveType = EmMoveType.Normal;
            mHasSkillExpressionAfterIt = false;
            mIfCanJump = true;
            mfExecuteDelay = 0;
        }

        /// <summary>
        /// The list indexer returns a copy of the struct, so the change is made on that copy and
        /// then stored back. Without the write-back, the list would keep the old value.
        /// </summary>
        void SetPropValueByIdx(int index, long value)
        {
            Property prop = mStage[index];
            prop.SetValue(value);
            mStage[index] = prop;
        }

        void SetPropPositionByIdx(int index, Vector3 pos)
        {
            Property prop = mStage[index];
            prop.SetPosition(pos);
            mStage[index] = prop;
        }

        void Add(uint property, long value1)
        {
            msTmpProperty.Pro = property;
            msTmpProperty.Value = value1;
            msTmpProperty.Position.Set(0, 0, 0);

            mStage.Add(msTmpProperty);
        }

        void Add(uint property, Vector3 value1)
        {
            msTmpProperty.Pro = property;
            msTmpProperty.Value = 0;
            msTmpProperty.Position = value1;

            mStage.Add(msTmpProperty);
        }

        /// <summary>
        /// Linear scan that returns the index of the first entry with this id, or -1 when none
        /// matches or the list is empty.
        /// </summary>
        public int Find(uint property)
        {
            int iCnt = mStage.Count;

            for (int i = 0; i < iCnt; i++)
            {
                if (mStage[i].Pro == property)
                {
                    return i;
                }
            }

            return -1;
        }

        public bool Find(uint property, ref Property resultProp)
        {
            int iCnt = mStage.Count;

            for (int i = 0; i < iCnt; i++)
            {
                if (mStage[i].Pro == property)
                {
                    resultProp = mStage[i];

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the position entry when the id is absent; an existing entry is overwritten only if
        /// replace is true. Move type, speeds, jump flag and occur time are updated on every call,
        /// whether or not the entry changed.
        /// </summary>
        public void AddProperty(uint property, Vector3 value1, bool replace, float theoryMoveSpd, float moveSpd, EmMoveType moveType, bool ifCanJump)
        {
            int index = Find(property);

            if (index == -1)
            {
                Add(property, value1);
            }
            else
            {
                if (replace)
                {
                    SetPropPositionByIdx(index, value1);
                }
            }

            mMoveType = moveType;
            mfMoveSpd = moveSpd;
            mfTheoryMoveSpd = theoryMoveSpd;
            mfOccurTime = Time.realtimeSinceStartup;
            mIfCanJump = ifCanJump;
        }

        /// <summary>
        /// Follows the same add-or-replace rule for a long value, but leaves the movement settings
        /// and occur time untouched.
        /// </summary>
        public void AddProperty(uint property, long value1, bool replace)
        {
            int index = Find(property);

            if (index == -1)
            {
                Add(property, value1);
            }
            else
            {
                if (replace)
                {
                    SetPropValueByIdx(index, value1);
                }
            }
        }

        /// <summary>
        /// Removes only the first entry with a matching id.
        /// </summary>
        public bool RemoveProperty(uint property)
        {
            int iCnt = mStage.Count;
            for (int i = 0; i < iCnt; i++)
            {
                if (property == mStage[i].Pro)
                {
                    mStage.RemoveAt(i);

                    return true;
                }
            }

            return true;
        }

        /// <summary>
        /// True when every entry has id 0, which includes an empty list.
        /// </summary>
        public bool OnlyHasPositionProperty()
        {
            int iCnt = mStage.Count;
            for (int i = 0; i < iCnt; i++)
            {
                if (0 != mStage[i].Pro)
                {
                    return false;
                }
            }

            return true;
        }

        public float GetPositionOccurTime()
        {
            return mfOccurTime;
        }

        /// <summary>
        /// Copies the position of the first id-0 entry into pos and returns true. When there is no
        /// such entry, pos is left unchanged.
        /// </summary>
        public bool GetPosition(ref Vector3 pos)
        {
            int iCnt = mStage.Count;
            for (int i = 0; i < iCnt; i++)
            {
                Property tmpProp = mStage[i];
                if (0 == tmpProp.Pro)
                {
                    pos = tmpProp.Position;

                    return true;
                }
            }

            return false;
        }

        public bool Empty()
        {
            if (0 == mStage.Count)
            {
                return true;
            }

            return false;
        }

        public bool IsPresent(uint prop)
        {
            if (-1 == Find(prop))
            {
                return false;
            }

            return true;
        }
    }
}
