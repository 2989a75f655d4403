using System;
using System.Collections.Generic;
using System.Text;

namespace ZenraLix
{
    /// <summary>
    /// The node half of the client database: the nodes live in one unmanaged block of DBNodeEx,
    /// addressed by id (their index in the block; 0 is the null node). A branch's children sit
    /// next to each other from mFirstChildIndex on: first its branches, then its leaves, each
    /// repeated mCount times when the XML gives a count (the copies are named by their number
    /// after the XML name, so an empty name gives "0", "1", ...). A changed leaf queues itself
    /// and its ancestors for FlushObserversCalls.
    /// </summary>
    public partial class DBRoot
    {
        // The child position under SERVER of each first-level node that has a bank, by its
        // unified index (the order MapNodeByBank hands the indexes out in).
        private readonly List<int> _UnifiedIndexToChild = new List<int>();

        unsafe DBNodeEx* NodeOf(long nodeID)
        {
            if (NodesPtr == IntPtr.Zero || nodeID < 1 || nodeID >= CurNodeCount)
            {
                return null;
            }
            return (DBNodeEx*)((IntPtr)NodesPtr).ToPointer() + nodeID;
        }

        /// <summary>
        /// Fills node from the XML branch (isBranch) or leaf, then creates and fills its children.
        /// depth is 1 for SERVER, whose children are mapped by bank. Returns false when the block
        /// runs out of nodes.
        /// </summary>
        unsafe bool AddNode(DBNodeEx* parent, DBNodeEx* node, int index, long nodeID, ref DbBranch branch, DbLeaf leaf,
                            bool isBranch, bool isAtomic, int depth, string name)
        {
            node->mVerity = VerityNumber;
            node->mParentIndex = GetNodeId(parent);
            node->mFirstChildIndex = 0;
            node->mProperty = 0;
            node->mOldProperty = 0;
            node->mLeavesCount = 0;
            node->mLastChangeGC = 0;
            node->mName = GetNameIndex(name);
            node->mChildCount = 0;
            node->mAtomic = (byte)(isAtomic ? 1 : 0);

            if (!isBranch)
            {
                node->mIsLeaf = 1;
                node->mType = (short)leaf.mType;
                return true;
            }

            node->mIsLeaf = 0;
            node->mType = 0;
            node->mLeavesCount = branch.mLeafsCount;

            int childCount = 0;
            for (int i = 0; i < branch.mBranchChildren.Count; i++)
            {
                childCount += Math.Max(1, branch.mBranchChildren[i].mCount);
            }
            for (int i = 0; i < branch.mLeafChildren.Count; i++)
            {
                childCount += Math.Max(1, branch.mLeafChildren[i].mCount);
            }
            if (childCount == 0)
            {
                return true;
            }

            DBNodeEx* first = CreateNewNodes(childCount);
            if (first == null)
            {
                return false;
            }
            node->mFirstChildIndex = GetNodeId(first);
            node->mChildCount = (short)childCount;

            if (depth == 1)
            {
                _UnifiedIndexToChild.Clear();
            }
            int c = 0;
            for (int i = 0; i < branch.mBranchChildren.Count; i++)
            {
                DbBranch child = branch.mBranchChildren[i];
                int copies = Math.Max(1, child.mCount);
                for (int k = 0; k < copies; k++, c++)
                {
                    if (depth == 1)
                    {
                        MapNodeByBank(child.mBank, child.mIsClientOnly, c);
                    }
                    DBNodeEx* childNode = GetNextNode(first, c);
                    string childName = child.mCount > 0 ? child.mName + k : child.mName;
                    if (!AddNode(node, childNode, c, GetNodeId(childNode), ref child, null, true, isAtomic || child.mIsAtom, depth + 1, childName))
                    {
                        return false;
                    }
                }
            }
            for (int i = 0; i < branch.mLeafChildren.Count; i++)
            {
                DbLeaf child = branch.mLeafChildren[i];
                int copies = Math.Max(1, child.mCount);
                for (int k = 0; k < copies; k++, c++)
                {
                    if (depth == 1)
                    {
                        MapNodeByBank(child.mBank, false, c);
                    }
                    DBNodeEx* childNode = GetNextNode(first, c);
                    string childName = child.mCount > 0 ? child.mName + k : child.mName;
                    DbBranch none = null;
                    AddNode(node, childNode, c, GetNodeId(childNode), ref none, child, false, isAtomic, depth + 1, childName);
                }
            }
            return true;
        }

        public unsafe long GetChildNodeId(long parentID, long childIndex)
        {
            DBNodeEx* parent = NodeOf(parentID);
            if (parent == null || parent->mIsLeaf != 0 || childIndex < 0 || childIndex >= parent->mChildCount)
            {
                return NullLeaf;
            }
            return parent->mFirstChildIndex + childIndex;
        }

        public unsafe long GetChildByName(long parentID, int nameIndex)
        {
            DBNodeEx* parent = NodeOf(parentID);
            if (parent == null || parent->mIsLeaf != 0)
            {
                return NullLeaf;
            }
            for (int i = 0; i < parent->mChildCount; i++)
            {
                long id = parent->mFirstChildIndex + i;
                if (NodeOf(id)->mName == nameIndex)
                {
                    return id;
                }
            }
            return NullLeaf;
        }

        /// <summary>
        /// The names from SERVER down to the node, joined with ':'.
        /// </summary>
        public unsafe string GetNodeFullName(long nodeID)
        {
            StringBuilder sb = new StringBuilder();
            DBNodeEx* node = NodeOf(nodeID);
            while (node != null)
            {
                string name = node->mName >= 0 && node->mName < Names.size ? Names[node->mName] : string.Empty;
                sb.Insert(0, sb.Length == 0 ? name : name + ":");
                node = NodeOf(node->mParentIndex);
            }
            return sb.ToString();
        }

        public unsafe long GetProperty(long nodeID)
        {
            DBNodeEx* node = NodeOf(nodeID);
            return node == null ? 0 : node->mProperty;
        }

        public unsafe long GetOldProperty(long nodeID)
        {
            DBNodeEx* node = NodeOf(nodeID);
            return node == null ? 0 : node->mOldProperty;
        }

        public unsafe void GetAllProperty(long nodeID, out long newValue, out long oldValue)
        {
            DBNodeEx* node = NodeOf(nodeID);
            newValue = node == null ? 0 : node->mProperty;
            oldValue = node == null ? 0 : node->mOldProperty;
        }

        public unsafe void SetOldProperty(long nodeID, long value)
        {
            DBNodeEx* node = NodeOf(nodeID);
            if (node != null)
            {
                node->mOldProperty = value;
            }
        }

        /// <summary>
        /// Keeps the previous value as the old one. A new value queues the node and its
        /// ancestors for their observers.
        /// </summary>
        public unsafe void SetProperty(long nodeID, long value)
        {
            DBNodeEx* node = NodeOf(nodeID);
            if (node == null)
            {
                return;
            }
            node->mOldProperty = node->mProperty;
            if (node->mProperty == value)
            {
                return;
            }
            node->mProperty = value;
            QueueObservers(nodeID);
        }

        /// <summary>
        /// With UseTickCheck, a value stamped with a game cycle older than the node's last change
        /// is dropped.
        /// </summary>
        public unsafe void SetPropertyCheckGC(long nodeID, uint gc, long value)
        {
            DBNodeEx* node = NodeOf(nodeID);
            if (node == null)
            {
                return;
            }
            if (UseTickCheck && gc < node->mLastChangeGC)
            {
                return;
            }
            node->mLastChangeGC = gc;
            SetProperty(nodeID, value);
        }

        private unsafe void QueueObservers(long nodeID)
        {
            if (mActiveObserver == null || mDbObservers == null)
            {
                return;
            }
            long id = nodeID;
            while (id != 0)
            {
                if (mDbObservers[id] != null && !mActiveObserver.Contains(id))
                {
                    mActiveObserver.Add(id);
                }
                id = NodeOf(id)->mParentIndex;
            }
        }

        /// <summary>
        /// Sets the node and everything below it back to 0; with clearObserver their observers are
        /// cleared and dropped too.
        /// </summary>
        public unsafe void ClearNode(long nodeID, bool clearObserver)
        {
            DBNodeEx* node = NodeOf(nodeID);
            if (node == null)
            {
                return;
            }
            node->mProperty = 0;
            node->mOldProperty = 0;
            node->mLastChangeGC = 0;
            if (clearObserver && mDbObservers != null && mDbObservers[nodeID] != null)
            {
                List<IPropertyObserver> obsList = mDbObservers[nodeID];
                for (int i = 0; i < obsList.Count; i++)
                {
                    if (obsList[i] != null)
                        obsList[i].Clear();
                }
                obsList.Clear();
            }
            if (node->mIsLeaf == 0)
            {
                for (int i = 0; i < node->mChildCount; i++)
                {
                    ClearNode(node->mFirstChildIndex + i, clearObserver);
                }
            }
        }

        /// <summary>
        /// One change record of a bank: the first-level node's index in the bank (in that bank's
        /// first-level bit count), then, at each branch, the child index in as many bits as the
        /// child count needs, down to a leaf, whose value follows. An atomic branch instead sends
        /// one bit for each of its leaves, each set bit followed by that leaf's value.
        /// </summary>
        unsafe void ReadAndMapDeltaUnsafe(uint gc, ref BitMemStream s, TDBBank bank)
        {
            uint index = 0;
            s.Serial(ref index, (uint)_FirstLevelIdBitsByBank[(int)bank], true);
            uint unified = _CDBBankToUnifiedIndexMapping[(int)bank][(int)index];
            long nodeID = GetChildNodeId(ServerNodeID, _UnifiedIndexToChild[(int)unified]);
            ReadNodeDelta(gc, ref s, nodeID);
        }

        private unsafe void ReadNodeDelta(uint gc, ref BitMemStream s, long nodeID)
        {
            DBNodeEx* node = NodeOf(nodeID);
            if (node == null)
            {
                throw new InvalidOperationException("DB delta names a node that does not exist: " + nodeID);
            }
            if (node->mIsLeaf != 0)
            {
                SetPropertyCheckGC(nodeID, gc, ReadLeafValue(ref s, node->mType));
            }
            else if (node->mAtomic != 0)
            {
                ReadAtomicDelta(gc, ref s, nodeID);
            }
            else
            {
                uint child = 0;
                s.Serial(ref child, (uint)BitsFor(node->mChildCount), true);
                ReadNodeDelta(gc, ref s, GetChildNodeId(nodeID, child));
            }
        }

        private unsafe void ReadAtomicDelta(uint gc, ref BitMemStream s, long nodeID)
        {
            DBNodeEx* node = NodeOf(nodeID);
            for (int i = 0; i < node->mChildCount; i++)
            {
                long childID = node->mFirstChildIndex + i;
                DBNodeEx* child = NodeOf(childID);
                if (child->mIsLeaf == 0)
                {
                    ReadAtomicDelta(gc, ref s, childID);
                    continue;
                }
                bool changed = false;
                s.Serial(ref changed);
                if (changed)
                {
                    SetPropertyCheckGC(childID, gc, ReadLeafValue(ref s, child->mType));
                }
            }
        }

        /// <summary>
        /// Leaf types as DbLeaf.Init codes them: 1 to 64 unsigned of that width, 65 to 128 signed
        /// of width type - 64, 129 a 32-bit text id.
        /// </summary>
        private static long ReadLeafValue(ref BitMemStream s, short type)
        {
            uint nbits;
            bool signed = false;
            if (type >= 1 && type <= 64)
            {
                nbits = (uint)type;
            }
            else if (type >= 65 && type <= 128)
            {
                nbits = (uint)(type - 64);
                signed = true;
            }
            else if (type == 129)
            {
                nbits = 32;
            }
            else
            {
                return 0;
            }
            ulong raw = 0;
            s.Serial(ref raw, nbits);
            if (signed && nbits < 64 && (raw & (1UL << (int)(nbits - 1))) != 0)
            {
                raw |= ulong.MaxValue << (int)nbits;
            }
            return (long)raw;
        }

        private static int BitsFor(int count)
        {
            int nBits = 0;
            while (count > (1 << nBits))
            {
                ++nBits;
            }
            return nBits;
        }
    }
}
