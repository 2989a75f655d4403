/*
 * Models a tree of database branches and leaves that is read from or written to a BitMemStream and
 * can count its expanded contents. A node's mCount repeats it, with 0 meaning a single instance,
 * and CountLeaves and CountBranchs multiply this through the tree while caching results in each
 * node. Serialize handles the header fields and then each child recursively, with the static
 * isInput flag choosing whether new children are created before being filled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace ZenraLix
{
    [System.Serializable]
    public class DbBranch
    {
        public bool mIsAtom;
        public bool mIsClientOnly;
        public int mCount;
        public int mLeafsCount;
        public int mBranchsCount;
        public string mName = "-1";
        /// <summary>
        /// Default bank 4 is the index of "INVALID" in DBBankNames.
        /// </summary>
        public uint mBank = 4;
        public List<DbBranch> mBranchChildren = new List<DbBranch>();
        public List<DbLeaf> mLeafChildren = new List<DbLeaf>();

        public DbBranch(string name)
        {
            mName = name;
        }

        public DbBranch()
        {
        }

        public static string[] DBBankNames = new string[] { "PLR", "GUILD", "OUTPOST", "<NB>", "INVALID" };
        /// <summary>
        /// Because it is static, one flag governs every branch; Clear on any branch resets it to
        /// false.
        /// </summary>
        public static bool isInput = false;

        public void Clear()
        {
            isInput = false;
            mName = "-1";
            mBank = 4;
            mIsAtom = false;
            mIsClientOnly = false;
            mCount = 0;
            mLeafsCount = 0;
            mBranchsCount = 0;
            mBranchChildren.Clear();
            mLeafChildren.Clear();
        }

        /// <summary>
        /// A leaf with mCount 0 counts once, and otherwise mCount times; a repeated branch adds its
        /// leaves once per repeat. Example: two leaves with counts 0 and 3, plus a branch repeated
        /// 4 times holding two plain leaves, give 1 + 3 + 4 * 2 = 12. Each child's mLeafsCount is
        /// overwritten along the way.
        /// </summary>
        public int CountLeaves()
        {
            mLeafsCount = 0;
            for (int i = 0; i < mLeafChildren.Count; i++)
            {
                if (mLeafChildren[i].mCount == 0)
                    mLeafsCount++;
                else
                    mLeafsCount += mLeafChildren[i].mCount;
            }

            for (int i = 0; i < mBranchChildren.Count; i++)
            {
                DbBranch child = mBranchChildren[i];
                if (child.mCount == 0)
                {
                    mLeafsCount += child.CountLeaves();
                }
                else
                {
                    for (int j = 0; j < child.mCount; j++)
                        mLeafsCount += child.CountLeaves();
                }
            }
            return mLeafsCount;
        }

        /// <summary>
        /// A child counts as itself plus its descendants, multiplied by its repeat count when that
        /// count is non-zero; a child repeated 3 times with one plain sub-branch adds 3 + 3 * 1 =
        /// 6.
        /// </summary>
        public int CountBranchs()
        {
            mBranchsCount = 0;
            for (int i = 0; i < mBranchChildren.Count; i++)
            {
                DbBranch child = mBranchChildren[i];
                if (child.mCount == 0)
                {
                    mBranchsCount++;
                    mBranchsCount += child.CountBranchs();
                }
                else
                {
                    mBranchsCount += child.mCount;
                    for (int j = 0; j < child.mCount; j++)
                        mBranchsCount += child.CountBranchs();
                }
            }
            return mBranchsCount;
        }

        public void SerializeBase(ref BitMemStream stream)
        {
            stream.Serial(ref mName);
            // The default name "-1" becomes an empty string after the stream call, on both read
            // and write.
            if (mName == "-1")
                mName = string.Empty;
            // Field order here is the wire layout and must match on both sides.
            stream.Serial(ref mIsAtom);
            stream.Serial(ref mBank);
            stream.Serial(ref mIsClientOnly);
            stream.Serial(ref mCount);
            stream.Serial(ref mLeafsCount);
        }

        public void Serialize(ref BitMemStream stream)
        {
            SerializeBase(ref stream);

            int branchCount = mBranchChildren.Count;
            // More than 1000 children stops serialization after the header, before any count is
            // written.
            if (mBranchChildren.Count > 1000)
            {
                Debug.LogError("mBranchChildren.Count > 1000");
                return;
            }
            stream.Serial(ref branchCount);
            // When reading, a fresh child is appended before each one is filled. The lists must
            // therefore start empty, as Clear leaves them, or existing children would be filled at
            // index i while the new ones stay blank.
            for (int i = 0; i < branchCount; i++)
            {
                if (isInput)
                    mBranchChildren.Add(new DbBranch());
                mBranchChildren[i].Serialize(ref stream);
            }

            int leafCount = mLeafChildren.Count;
            if (mLeafChildren.Count > 1000)
            {
                Debug.LogError("mLeafChildren.Count > 1000");
                return;
            }
            stream.Serial(ref leafCount);
            for (int i = 0; i < leafCount; i++)
            {
                if (isInput)
                    mLeafChildren.Add(new DbLeaf());
                mLeafChildren[i].Serialize(ref stream);
            }
        }
    }
}
