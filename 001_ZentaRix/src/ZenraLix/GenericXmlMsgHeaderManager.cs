/*
 * Loads a message header tree from binary data, indexes it by numeric ID and by colon-joined path
 * name, and dispatches incoming messages to delegates. init reads the tree with
 * CMessageNode.isInput set, then gives the root lookup tables covering the whole tree.
 * SetMessageDelegate and PushNameToStream find nodes by path, while Execute reads a uint ID from
 * the stream, finds the node and calls its delegate. Most public methods do nothing or return
 * false or null until init has run.
 */
using System.Collections.Generic;
using UnityEngine;



namespace ZenraLix
{
    // 消息分发实现对象
    public class GenericXmlMsgHeaderManager : T3GameClient.Singleton<GenericXmlMsgHeaderManager>
    {
        protected CMessageNode m_Root;
        protected Dictionary<uint, CMessageNode> m_NodesByID;
        protected Dictionary<string, CMessageNode> m_NodesByName;
       
		public enum FieldType
		{
		       Bool,
		       Sint8,
		       Sint16,
		       Sint32,
		       Sint64,
		       Uint8,
		       Uint16,
		       Uint32,
		       Uint64,
		       BitSizedUint,
		       Float,
		       Double,
		       EntityId,
		       String,
               UCString,
		}       

       public class MessageField
       {
           public byte					BitSize;
           public FieldType				Type;
           public MessageField()
           {
               BitSize = 0;
               Type = FieldType.Uint32;
           }
           public MessageField(FieldType type, byte bitSize)
           {
               BitSize = bitSize;
               Type = type;
           }
           public MessageField(FieldType type)
           {
               BitSize = 0;
               Type = type;
           }
           /// <summary>
           /// Handles a byte bit size followed by the type as an int, which is cast back to
           /// FieldType, so the same method both reads and writes.
           /// </summary>
           public void Serialize(ref BitMemStream stream)
           {
               stream.Serial(ref BitSize);
               int t = (int)Type;
               stream.Serial(ref t);
               Type = (FieldType)t;
           }
       };

		public class CMessageNode
		{

			public uint					  m_ID;
			public bool					  m_UseCycle;
			public uint					  m_NbBits;

			public MsgHeaderDelegate      m_Delegate;
			public List< CMessageNode >   m_Nodes = new List< CMessageNode >();
			public Dictionary<string, CMessageNode> m_NodesByName = new Dictionary<string, CMessageNode>();
			public Dictionary<uint, CMessageNode> m_NodesByID = new Dictionary<uint, CMessageNode>();
			public string				  m_Name = string.Empty;
			public string				  m_Description = string.Empty;
			public string				  m_SendTo = string.Empty;
			public List<MessageField>	  m_Format = new List<MessageField>();

			/// <summary>
			/// This static read/write switch is shared by all nodes; init sets it to true and
			/// nothing here sets it back.
			/// </summary>
			public static bool isInput = false;

			/// <summary>
			/// When this node's dictionaries are the manager's own, as for the root after init,
			/// clearing them here also empties the manager's tables.
			/// </summary>
			public void     clear()
			{						
				m_Nodes.Clear();
				m_NodesByName.Clear();
				m_NodesByID.Clear();
				m_Name = string.Empty;
			    m_ID		 = 0;
			    m_Description = string.Empty;
			    m_SendTo      = string.Empty;

			    m_UseCycle	 = false;
			    m_NbBits		 = 0;
			    m_Format.Clear();

				m_Delegate   = null;
			}

            /// <summary>
            /// Handles the header, then the child count and each child in order. On input, children
            /// are appended, so m_Nodes must start empty. Each child is also indexed by its bare
            /// name, and the first of any duplicates wins.
            /// </summary>
            public void Serialize(ref BitMemStream stream)
            {
                this.SerializeBase(ref stream);
                int size = m_Nodes.Count;
                stream.Serial(ref size);
                for (int i = 0; i < size; ++i)
                {
                    if(isInput)
                    {
                        CMessageNode node = new CMessageNode();
                        m_Nodes.Add(node);
                    }

                    m_Nodes[i].Serialize(ref stream);         
                    if (!m_NodesByName.ContainsKey(m_Nodes[i].m_Name) )
			        {                        
				        m_NodesByName.Add(m_Nodes[i].m_Name, m_Nodes[i]);
			        }
                }
            }

            public void SerializeBase(ref BitMemStream stream)
            {
                stream.Serial(ref m_Name);
                stream.Serial(ref m_ID);
                stream.Serial(ref m_Description);
                stream.Serial(ref m_SendTo);
                stream.Serial(ref m_UseCycle);
                stream.Serial(ref m_NbBits);

                // Format fields follow the fixed header fields. On input, new fields are appended,
                // so m_Format must start empty.
                int size = m_Format.Count;
                stream.Serial(ref size);

                for (int i = 0; i < size; ++i)
                {
                    if (isInput)
                    {
                        MessageField ml = new MessageField();
                        m_Format.Add(ml);
                    }
                    m_Format[i].Serialize(ref stream);
                }
            }

			/// <summary>
			/// On the root after init, name lookups use full paths such as "A:B"; on other nodes
			/// they see only direct child names.
			/// </summary>
			public CMessageNode     select(string name)
			{
				CMessageNode ret = this;

			    if (ret.m_NodesByName.TryGetValue (name, out ret ) )
				{
					return ret;
				}
				return null;
			}

			public CMessageNode     select(uint id)
			{
				CMessageNode ret = this;

			    if (ret.m_NodesByID.TryGetValue (id, out ret ) )
				{
					return ret;
				}
				return null;
			}

			/// <summary>
			/// The id is serialized into the stream only when it is known, so nothing is written or
			/// read for an unknown id.
			/// </summary>
			public CMessageNode 	select(uint id,ref BitMemStream strm)
			{
				CMessageNode ret = this;

			    if (ret.m_NodesByID.TryGetValue (id, out ret ) )
				{
					strm.Serial(ref id);
					return ret;
				}
				return null;
			}

			/// <summary>
			/// Reads a uint message ID and resolves it through this node's ID table; an unknown ID
			/// gives null.
			/// </summary>
			public CMessageNode     select(ref BitMemStream strm)
			{
				CMessageNode ret = this;
                uint id = 0;
				strm.Serial(ref id);
				ret = select(id);
				return ret;
			}

			/// <summary>
			/// Walks down the tree, reading m_NbBits bits at each level as an index into m_Nodes,
			/// until it reaches a node with m_NbBits 0, and builds that node's path in str.
			/// Example: a root with 3 bits that reads 5 moves to its sixth child; if that child has
			/// 0 bits, the result is that child and str is its name. An out-of-range index returns
			/// null and leaves str partly built.
			/// </summary>
			public CMessageNode     select(ref BitMemStream strm, ref string str)
			{
				CMessageNode ret = this;
				str = string.Empty;
				bool isFirstNode = true;

				while ((ret != null) && (ret.m_NbBits != 0))
				{
                    uint id = 0;
					strm.SerialAndLog(ref id, ret.m_NbBits);
					if (id >= ret.m_Nodes.Count)
					{
						return null;
					}
					ret = ret.m_Nodes[(int)id];
					
					if (isFirstNode == false)
						str = str + ':';									
					isFirstNode = false;
					str = str + ret.m_Name;
				}				
				return ret;
			}

			/// <summary>
			/// Looks only at direct children; an index past the end gives null.
			/// </summary>
			public string           selectNodeName(uint index)
			{
				CMessageNode ret = this;

				if (index >= ret.m_Nodes.Count)
				{
					return null;
				}

				return ret.m_Nodes[(int)index].m_Name;
			}
		};


		public GenericXmlMsgHeaderManager()
        {
			m_Root = null;
            m_NodesByID = new Dictionary<uint, CMessageNode>();
            m_NodesByName = new Dictionary<string, CMessageNode>();
		}
		
		/// <summary>
		/// Reuses an existing root by clearing it, reads the whole tree from fileInfo, and then
		/// replaces the root's own tables with the manager's full-tree ones.
		/// </summary>
		public void init(byte[] fileInfo)
		{
			CMessageNode.isInput = true;

            BitMemStream bf = new BitMemStream(fileInfo, fileInfo.Length);
			
			if (m_Root == null)
			{
				m_Root = new CMessageNode();				
			}
			else
			{
                m_Root.clear();
			}
            m_Root.Serialize(ref bf);	
            initNodesByIDAndName(m_NodesByID, m_NodesByName, m_Root, string.Empty);
            m_Root.m_NodesByID = m_NodesByID;
            m_Root.m_NodesByName = m_NodesByName;
		}
		/// <summary>
		/// Indexes depth first. ID 0 is never indexed, the first node seen wins for a repeated ID
		/// or path, and each path is the ancestors' names joined by ':', so child B of top-level A
		/// becomes "A:B".
		/// </summary>
		public void initNodesByIDAndName(Dictionary<uint, CMessageNode> nodesByID, Dictionary<string, CMessageNode> nodesByName, CMessageNode node, string preStr)
		{
            if (node == null)
                return;

            for (int i = 0; i < node.m_Nodes.Count; i++)
            {
                CMessageNode tNode = node.m_Nodes[i] as CMessageNode;
                if (tNode.m_ID != 0 && !nodesByID.ContainsKey(tNode.m_ID))
                    nodesByID.Add(tNode.m_ID, tNode);
                if (!nodesByName.ContainsKey(preStr + tNode.m_Name))
                    nodesByName.Add(preStr + tNode.m_Name, tNode);

                string curStr = preStr + tNode.m_Name + ":";
                initNodesByIDAndName(nodesByID, nodesByName, tNode, curStr);
            }
		}
		/// <summary>
		/// Returns false only before init; an unknown name still returns true without setting
		/// anything.
		/// </summary>
		public bool SetMessageDelegate(string msgName,MsgHeaderDelegate tDelegate)
		{
			if (m_Root == null)
				return false;
			CMessageNode cmNode = this.m_Root.select(msgName);
			if (cmNode == null)
				return true;
			cmNode.m_Delegate = tDelegate;
			return true;
		}
		
		/// <summary>
		/// An unknown ID, or a node without a delegate, is ignored. Exceptions from the delegate
		/// are logged by message and do not propagate.
		/// </summary>
		public void Execute(ref BitMemStream strm)
		{
			if (m_Root == null)
			{
				return;
			}
			CMessageNode node = this.m_Root.select(ref strm);
			
			if (node == null)
			{
				
			}
			else if (node.m_Delegate != null)
			{
				
                try { node.m_Delegate(ref strm); } catch (System.Exception e)  { Common.DebugLog.LogException(e.Message);}
			}
		}

        public string SelectMsgName(uint index)
		{
			if (m_Root == null)
			{
				return null;
			}
            return m_Root.selectNodeName(index);
		}

        public bool PushNameToStream2(int msgCode, ref BitMemStream strm)
        {
            return true;
		}

		/// <summary>
		/// Resolves the path to a node and writes its ID to the stream. A node with ID 0 is absent
		/// from the ID table, so it returns false without writing.
		/// </summary>
		public bool PushNameToStream(string msgName, ref BitMemStream strm)
		{
			if (m_Root == null)
				return false;
			CMessageNode node = this.m_Root.select(msgName);
			if (node == null)
				return false;

			CMessageNode node2 = this.m_Root.select(node.m_ID, ref strm);
			return node2 != null;
		}
		
		//--------------------------------------
		public List<MessageField> GetNodeMessageField(string branch)
		{
			// Returns the node's own m_Format list, so changes to it affect the node. Returns null
			// when the manager is not initialised or the branch is not found.
			List<MessageField> mr = null;
			if (m_Root != null)
			{
				CMessageNode mt = m_Root.select(branch);
				if (mt != null)
					mr = mt.m_Format;
			}
			return mr;
		}
    }


}
