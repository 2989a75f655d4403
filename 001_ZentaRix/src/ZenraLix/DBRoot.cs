/*
 * Keeps the client-side data tree as one unmanaged block of fixed-size DBNodeEx records, where a
 * node's id is its slot index: 0 means none and 1 is the SERVER root. Init creates the name table
 * and the queue of active observer ids. BuildClientDb then sizes and allocates the block from
 * DBXMLManager's node count, adds the root, works out per-bank bit widths, refreshes DBNodeCount
 * and clears the XML root branch. Lookups by name turn each name into a short index through a
 * shared table. The typed getters and setters widen values to 64 bits or cut them down from 64
 * bits. Observers are stored per node id, and FlushObserversCalls sends Update for the queued ids
 * and then empties the queue. Clear frees the block, so BuildClientDb has to run again before any
 * id is valid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.InteropServices;
using T3GameClient;
using Common;

namespace ZenraLix
{
    public partial class DBRoot : Singleton<DBRoot>
    {
        public const long VerityNumber = 0xF0F0F0FL;

        public void Free()
        {
            Clear();
        }

        /// <summary>
        /// Puts the root back into its unbuilt state. Free calls this, and it can run more than
        /// once because the pointer is set to zero after it is freed.
        /// </summary>
        public void Clear()
        {
            if (NodesPtr != IntPtr.Zero)
            {
                Marshal.FreeHGlobal(NodesPtr);
                NodesPtr = IntPtr.Zero;
            }

            // Slot 0 is never handed out, so the allocation cursor goes back to 1, and id 0 keeps
            // meaning "no node".
            CurNodeCount = 1;
            // With MaxNodeCount at 0, every range check below (CheckLeafNode, CheckBranchNode and
            // the observer methods) rejects all ids until the block is built again.
            MaxNodeCount = 0;

            _CDBLastUnifiedIndex = 0;

            if (Names != null)
            {
                // Name indexes are positions in this list, so any index saved before Clear may
                // point to a different name afterwards.
                Names.Clear();
            }

            if(_CDBBankToUnifiedIndexMapping != null)
            {
                for (int i = 0; i < _CDBBankToUnifiedIndexMapping.Length; i++)
                {
                    if (_CDBBankToUnifiedIndexMapping[i] == null)
                        continue;
                    _CDBBankToUnifiedIndexMapping[i].Clear();
                }
            }

            if (mActiveObserver != null)
            {
                mActiveObserver.Clear();
            }

            if (mDbObservers != null)
            {
                for (int i = 0; i < mDbObservers.Length; i++)
                {
                    List<IPropertyObserver> obsList = mDbObservers[i];
                    if (obsList == null)
                        continue;
                    // Each registered observer gets its Clear hook before the per-node list is
                    // emptied. The array of lists is kept and is only replaced when InitUnsafe
                    // runs again.
                    for (int index = 0; index < obsList.Count; index++)
                    {
                        if (obsList[index] == null)
                            continue;
                        obsList[index].Clear();
                    }
                    obsList.Clear();
                }
            }

            if(_FirstLevelIdBitsByBank != null)
            {
                _FirstLevelIdBitsByBank.Initialize();
            }
        }

        /// <summary>
        /// Must run before anything that uses the name table or the observer queue; GetNameIndex,
        /// for example, reads Names.size and would fail on a null list.
        /// </summary>
        public void Init() 
        {
            Names = new QuickList<string>(1200);
            mActiveObserver = new QuickList<long>();
        }

        /// <summary>
        /// 创建客户端数据库空数据
        /// </summary>
        public bool BuildClientDb()
        {
            bool ret = false;
            ret = BuildBranch();
            return ret;
        }                   

        /// <summary>
        /// This is static and shared, so the static CheckLeafNode and CheckBranchNode methods test
        /// against the node count of the most recent build.
        /// </summary>
        public static int MaxNodeCount = 0;

        long CurNodeCount = 1;

        int NodeSize;

        IntPtr NodesPtr = IntPtr.Zero;


        void InitUnsafe()
        {
            // The value is the DBXMLManager count plus two, which covers the unused slot 0 and one
            // more. For example, 1000 gives MaxNodeCount 1002, and valid ids run from 1 to 1001.
            MaxNodeCount = Singleton<DBXMLManager>.GetInstance().mMaxNodeCount + 1 + 1;
            CurNodeCount = 1;
            NodeSize = System.Runtime.InteropServices.Marshal.SizeOf(typeof(DBNodeEx));
            NodesPtr = System.Runtime.InteropServices.Marshal.AllocHGlobal(NodeSize * MaxNodeCount);
            // The observer array is indexed directly by node id, so it is sized to match the node
            // block. Building again replaces it and drops every earlier registration.
            mDbObservers = new List<IPropertyObserver>[MaxNodeCount];
        }
        /// <summary>
        /// Hands out slots in order from the single block, acting as a simple bump allocator.
        /// Example: with CurNodeCount at 1 and count 1, it returns slot 1 and moves the cursor to
        /// 2. It returns null when the request would go past MaxNodeCount, and slots are never
        /// given back except through Clear.
        /// </summary>
        unsafe DBNodeEx* CreateNewNodes(int count)
        {
            if (CurNodeCount + count > MaxNodeCount)
            {
                return null;
            }

            DBNodeEx* first = (DBNodeEx*)((IntPtr)NodesPtr).ToPointer();
            DBNodeEx* ret = (DBNodeEx*)((Byte*)first + CurNodeCount * sizeof(DBNodeEx));
            CurNodeCount += count;
            return ret;
        }
        /// <summary>
        /// Returns a pointer to the record index places after first. The check for index 0 gives
        /// the same result the arithmetic would.
        /// </summary>
        unsafe DBNodeEx* GetNextNode(DBNodeEx* first, int index)
        {
            if (index == 0)
                return first;
            DBNodeEx* node = first + index;
            return node;
        }
        /// <summary>
        /// InitUnsafe runs first, so every build starts from a fresh block. The first slot it hands
        /// out becomes id 1, which is ServerNodeID.
        /// </summary>
        unsafe bool BuildBranch()
        {
            InitUnsafe();
            DBNodeEx* node = CreateNewNodes(1);   // 第一个节点为SERVER节点
            if (node == null)
            {
                Debug.LogError("===================== + 1");
                return false;
            }

            bool success = false;
            success = AddNode(null, node, 0, 1, ref Singleton<DBXMLManager>.GetInstance().RootBranch, null, true, false, 1, new string("SERVER".ToCharArray()));

            ////计算每个Bank的FirstLevel Id的位数
            for (int b = 0; b < 3; ++b)
            {
                // Finds the smallest nBits of at least 1 with 2^nBits >= cnt, and uses 0 for an
                // empty bank. Examples: cnt 1 or 2 gives 1, cnt 4 gives 2, cnt 5 gives 3. The loop
                // sets only banks 0 to 2.
                int cnt = _CDBBankToUnifiedIndexMapping[b].size;
                int nBits = 0;
                if (cnt > 0)
                {
                    nBits = 1;
                    while (cnt > (1 << nBits))
                        ++nBits;
                }
                _FirstLevelIdBitsByBank[b] = nBits;
            }

            // Both of these steps run even when AddNode reported failure, and the counts are read
            // before the root branch is cleared.
            DBNodeCount.UpdateDbNodeCount();
            Singleton<DBXMLManager>.GetInstance().RootBranch.Clear();
            return success;
        }

        /// <summary>
        /// Looks for the name with a linear search and adds it when it is missing, so a lookup by a
        /// name that does not exist still grows the table. The index is cast to short, so it is
        /// correct only while the table holds at most 32768 names.
        /// </summary>
        public short GetNameIndex(string name)
        {
            for (int i = 0; i < Names.size; i++)
            {
                if (name == Names[i])
                {
                    return (short)i;
                }
            }
            Names.Add(name);
            short ret = (short)(Names.size - 1);
            return ret;
        }

        /// <summary>
        /// Banks at or above TDBBank.BankCount are ignored, and that is DbLeaf's default mBank. For
        /// a bank in range, it records the next unified index in that bank's list and maps the same
        /// unified index to nodeIndex.
        /// </summary>
        private void MapNodeByBank(uint bank, bool clientOnly, int nodeIndex)
        {

            if (bank < (uint)TDBBank.BankCount)
            {
                _CDBBankToUnifiedIndexMapping[bank].Add(_CDBLastUnifiedIndex);
                _UnifiedIndexToChild.Add(nodeIndex);
	            ++_CDBLastUnifiedIndex;
            }

        }

        /// <summary>
        /// Turns a pointer back into an id by dividing its byte offset by NodeSize. For example, an
        /// offset of 3*NodeSize gives id 3. A null pointer gives 0.
        /// </summary>
        unsafe long GetNodeId(DBNodeEx* node)
        {
            if (node == null)
            {
                return 0;
            }
            DBNodeEx* first = (DBNodeEx*)((IntPtr)NodesPtr).ToPointer();
            long pId = ((Byte*)node - (Byte*)first) / NodeSize;
            return pId;
        }

        /// <summary>
        /// Entity slots are looked up as children of node id 2.
        /// </summary>
        public long GetEntityNode(long childIndex)
        {
            long id = GetChildNodeId(2, childIndex);
            return id;
        }
        public long GetChildLeaf(long parentId, long childIndex)
        {

            return GetChildNodeId(parentId, childIndex);
        }
        public long GetChildBranch(long parentId, long childIndex)
        {

            return GetChildNodeId(parentId, childIndex);
        }
        public long GetServerDBBranch(string branchName)
        {
            return GetNodeBranch(branchName);
        }
        QuickList<string> Names;

        /// <summary>
        /// Skips the first character of leafName before looking it up. Names shorter than two
        /// characters return NullLeaf without touching the name table.
        /// </summary>
        public long GetLeaf(long parentID, string leafName)
        {
            if (leafName.Length < 2)
            {
                return 0;
            }
            string n = leafName.Substring(1);
            return FindLeaf(parentID, n);
        }

        public long FindLeaf(long parentID, string leafName)
        {
            int index = GetNameIndex(leafName);
            return GetChildByName(parentID, index);
        }
        public long FindLeaf(long parentID, int nameIndex)
        {
            return GetChildByName(parentID, nameIndex);
        }


        public long GetBranch(long parentID, string branchName)
        {
            int index = GetNameIndex(branchName);
            return GetChildByName(parentID, index);
        }

        public long GetBranch(long parentID, int nameIndex)
        {
            return GetChildByName(parentID, nameIndex);
        }

        /// <summary>
        /// Walks a colon-separated path starting at ServerNodeID (1), resolving each segment as a
        /// child by name index. Trace for "A:B": the colon at position 1 takes "A" and moves f to
        /// 2; the loop then ends, and the tail Substring(2,1) gives "B". Each segment is added to
        /// the name table if it is not already there.
        /// </summary>
        public long GetNodeBranch(string name)
        {
            string n = name;
            int f = 0;
            int l = 0;
            long ret = 1;
            int index = -1;
            f = 0;
            l = 0;
            while ((f + l) < n.Length)
            {
                if (n[f + l] == ':')
                {
                    string n0 = n.Substring(f, l);
                    index = GetNameIndex(n0);
                    ret = GetChildByName(ret, index);
                    f += l + 1;
                    l = 0;
                }
                l++;
            }

            string n1 = n.Substring(f, l);
            index = GetNameIndex(n1);
            ret = GetChildByName(ret, index);
            return ret;
        }

        /// <summary>
        /// The stream starts with a 16-bit count of changes, followed by that many delta records,
        /// which are read one after another.
        /// </summary>
        public void ReadDelta(uint gc, ref BitMemStream s, TDBBank bank)
        {
            ushort changes = 0;
            s.Serial(ref changes);
            for (uint i = 0; i < changes; i++)
            {
                ReadAndMapDeltaUnsafe(gc, ref s, bank);
            }
        }

#region PropertyUpdate
        public void SetOldValue64(long nodeID, long prop)
        {
            SetOldProperty(nodeID, prop);
        }

        public void SetValue64(long nodeID, long prop)
        {
            SetProperty(nodeID, prop);
        }

        /// <summary>
        /// Narrower values are sign-extended to 64 bits before they are stored. For example, a
        /// short of -1 is stored as -1L.
        /// </summary>
        public void SetValue32(long nodeID, int prop)
        {
            long val = prop;
            SetProperty(nodeID, val);
        }

        public void SetValue16(long nodeID, short prop)
        {
            long val = prop;
            SetProperty(nodeID, val);
        }

        public void SetValue8(long nodeID, sbyte prop)
        {
            long val = prop;
            SetProperty(nodeID, val);
        }

        public void SetValueBool(long nodeID, bool prop)
        {
            long val = Convert.ToInt64(prop);
            SetProperty(nodeID, val);
        }

        public long GetValue64(long nodeID)
        {
            return GetProperty(nodeID);
        }

        /// <summary>
        /// The narrow getters keep only the low bits of the stored 64-bit value. For example, a
        /// stored 0x1_0000_0005 comes back as 5 from GetValue32.
        /// </summary>
        public int GetValue32(long nodeID)
        {
            long val = GetProperty(nodeID);
            int iVal = (int)val;
            return iVal;
        }

        public short GetValue16(long nodeID)
        {
            long val = GetProperty(nodeID);
            short iVal = (short)val;
            return iVal;
        }

        public sbyte GetValue8(long nodeID)
        {
            long val = GetProperty(nodeID);
            sbyte iVal = (sbyte)val;
            return iVal;
        }

        /// <summary>
        /// Any non-zero stored value counts as true.
        /// </summary>
        public bool GetValueBool(long nodeID)
        {
            long prop = GetProperty(nodeID);
            if (prop == 0) return false;
            else return true;
        }

        public long GetOldValue64(long nodeID)
        {
            return GetOldProperty(nodeID);
        }

        public int GetOldValue32(long nodeID)
        {
            long prop = GetOldProperty(nodeID);
            int iVal = (int)prop;
            return iVal;
        }

        public short GetOldValue16(long nodeID)
        {
            long prop = GetOldProperty(nodeID);
            short iVal = (short)prop;
            return iVal;
        }

        public sbyte GetOldValue8(long nodeID)
        {
            long prop = GetOldProperty(nodeID);
            sbyte iVal = (sbyte)prop;
            return iVal;
        }

        public bool GetOldValueBool(long nodeID)
        {
            long prop = GetOldProperty(nodeID);
            if (prop == 0) return false;
            else return true;
        }

        public void GetAllValue64(long nodeID, out long newValue, out long oldValue)
        {
            GetAllProperty(nodeID, out newValue, out oldValue);
        }

        /// <summary>
        /// Writes x and y into children 0 and 1 of the entity node for slot. It does nothing when
        /// the entity id is outside the valid range.
        /// </summary>
        public void SavePos2D(byte slot, int x, int y)
        {
            long nid = GetEntityNode(slot);

            if(!CheckBranchNode(nid))
                return;
            long propId;
            propId = GetChildNodeId(nid, 0);
            SetValue64(propId, x);
            propId = GetChildNodeId(nid, 1);
            SetValue64(propId, y);
        }

        public void SavePos3D(byte slot, int x, int y, int z)
        {
            long nid = GetEntityNode(slot);
            if (!CheckBranchNode(nid))
                return;
            long propId;
            propId = GetChildNodeId(nid, 0);
            SetValue64(propId, x);
            propId = GetChildNodeId(nid, 1);
            SetValue64(propId, y);
            propId = GetChildNodeId(nid, 2);
            SetValue64(propId, z);
        }

        /// <summary>
        /// Returns false, with no write, when the entity id for slot is outside 1 to
        /// MaxNodeCount-1. Otherwise it writes value to the child at pIndex.
        /// </summary>
        public bool SaveOneEntityProperty(byte slot, ushort pIndex, long value)
        {
            long nid = GetEntityNode(slot);
            if (!CheckBranchNode(nid))
                return false;
            long propId = GetChildNodeId(nid, pIndex);
            SetProperty(propId, value);
            return true;
        }

        public void SetPropCheckGC(long nodeID, uint gc, long value)
        {
            SetPropertyCheckGC(nodeID, gc, value);
        }

        public long GetValue64ByName(long parentID, string name)
        {
            long node = GetLeaf(parentID, name);
            return GetProperty(node);
        }

        public long FindLeafValue64ByNameIndex(long parentID, int nameIndex)
        {
            long node = GetChildByName(parentID, nameIndex);
            return GetProperty(node);
        }

        public long GetValue64ByChildIndex(long parentID, UInt16 ChildIndex)
        {
            long node = GetChildNodeId(parentID, ChildIndex);
            return GetProperty(node);
        }

        public static void SetInitPacketReceived(bool isInit)
        {
        }
#endregion

        #region Observer
        
        public void ClearBranch(long nodeId, bool ClearObserver = false)
        {
            ClearNode(nodeId, ClearObserver);
        }

        List<IPropertyObserver>[] mDbObservers;

        /// <summary>
        /// 添加针对DB中某一个属性节点的监听，该属性改变的时候会调用IPropertyObserver.Update
        /// </summary>
        public void AddLeafObserver(long nodeID, IPropertyObserver observer)
        {
            if (observer == null)
            {
                return;
            }

            if (nodeID < 1 || nodeID >= MaxNodeCount)
            {
                return;
            }

            List<IPropertyObserver> obsList = mDbObservers[nodeID];
            if (obsList == null)
            {
                obsList = new List<IPropertyObserver>();
                mDbObservers[nodeID] = obsList;
            }
            for(int i = 0;i < obsList.Count;++i)
            {
                if (obsList[i] != null && observer == obsList[i])
                    return;
            }
            obsList.Add(observer);
        }

        /// <summary>
        /// 添加针对DB中某一个属性节点的及其子节点的监听，该属性改变的时候会调用IPropertyObserver.Update
        /// </summary>
        public void AddBranchObserver(long nodeID, IPropertyObserver observer)
        {
            if (observer == null)
            {
                return;
            }

            if (nodeID < 1 || nodeID >= MaxNodeCount)
            {
                return;
            }

            List<IPropertyObserver> obsList = mDbObservers[nodeID];
            if (obsList == null)
            {
                obsList = new List<IPropertyObserver>();
                mDbObservers[nodeID] = obsList;
            }

            for (int i = 0; i < obsList.Count; ++i)
            {
                if (obsList[i] != null && observer == obsList[i])
                    return;
            }
            obsList.Add(observer);
        }

        public void RemoveObserver(long nodeID, IPropertyObserver observer)
        {
            if (observer == null)
            {
                return;
            }

            if (nodeID < 1 || nodeID >= MaxNodeCount)
            {
                return;
            }

            List<IPropertyObserver> obsList = mDbObservers[nodeID];
            if (obsList == null)
            {
                return;
            }
            // The observer's Clear hook runs whenever the node has a list, even if this observer
            // was never registered in it.
            observer.Clear();
            obsList.Remove(observer);
        }

        /// <summary>
        /// Node ids waiting for notification; FlushObserversCalls reads them and then empties the
        /// list.
        /// </summary>
        QuickList<long> mActiveObserver;
        /// <summary>
        /// 每到Update()中调用一次
        /// </summary>
        public void FlushObserversCalls()
        {
            if(mActiveObserver == null)
            {
                return;
            }

            for (int i = 0;i < mActiveObserver.size; i++)
            {
                long iNodeID = mActiveObserver[i];

                // The first out-of-range id stops delivery for every entry after it in the queue,
                // but the whole queue is still cleared at the end.
                if (iNodeID < 1 || iNodeID >= MaxNodeCount)
                {
                    break;
                }

                List<IPropertyObserver> obsList = mDbObservers[iNodeID];
                if (obsList != null)
                {
                    for (int j = 0; j < obsList.Count; j++)
                    {
                        if (obsList[j] == null)
                            continue;
                        // An exception thrown by one observer is logged with the node id and full
                        // name, and the remaining observers and nodes are still notified.
                        try
                        {
                            obsList[j].Update(iNodeID);
                        }
                        catch(Exception e)
                        {
                            DebugLog.LogException(string.Format("DB Update Exception, Message:{0}, dbNode:{1}, dbNodeName:{2}, obsIndex:{3}", e.Message, iNodeID, GetNodeFullName(iNodeID), j));
                        }
                    }
                }
            }

            mActiveObserver.Clear();
        }
#endregion

        #region Check Methold
        /// <summary>
        /// Only checks that the id lies in 1 to MaxNodeCount-1; it does not check whether the node
        /// is a leaf. CheckBranchNode applies the same test.
        /// </summary>
        public static bool CheckLeafNode(long nodeID)
        {
            if (nodeID < 1 || nodeID >= MaxNodeCount)
            {
                return false;
            }
            return true;
        }

        public static bool CheckBranchNode(long nodeID)
        {
            if (nodeID < 1 || nodeID >= MaxNodeCount)
            {
                return false;
            }
            return true;
        }
#endregion

        /// <summary>
        /// Matches the first slot handed out by CreateNewNodes in BuildBranch.
        /// </summary>
        public const long ServerNodeID = 1;
        /// <summary>
        /// Id 0 is the unused slot, and GetNodeId returns it for a null pointer.
        /// </summary>
        public const long NullLeaf = 0;
        public const long NullBranch = 0;
        public static bool UseTickCheck = false;
        public uint _CDBLastUnifiedIndex;
        /// <summary>
        /// One list per bank, each holding unified indexes in the order MapNodeByBank recorded
        /// them.
        /// </summary>
        public BetterList<uint>[] _CDBBankToUnifiedIndexMapping = new BetterList<uint>[] { new BetterList<uint>(), new BetterList<uint>(), new BetterList<uint>(), new BetterList<uint>() };
        public int[] _FirstLevelIdBitsByBank = new int[(int)TDBBank.BankCount];
    }
}
