/*
 * Decodes the visual-property part of a server message into per-slot entity updates.
 * DecodeVisualProperties loops over slot records, handling association changes, an optional
 * relative timestamp, the position branch and the main visual, then hands the discrete-property
 * subtree to the property tree. DecodeDiscreetProperty reads its slot and timestamp from the
 * static TVPNodeClient.SlotContext, so it relies on that context having been set first. Each
 * decoded value is stored in the DBRoot singleton and announced as a Change in _Changes, built in
 * the static mTempChange and copied into the queue on each Enqueue.
 */
using UnityEngine;
using T3GameClient;
using System.Collections.Generic;

namespace ZenraLix
{
	public class DecodeProperties
	{
		
		public TVPNodeClient _VisualPropertyTreeRoot; 
		
		public int			 _CurrentReceivedNumber	= 0;		
		/// <summary>
		/// This tick is the base for every timestamp computed here, so it must be current before
		/// decoding starts.
		/// </summary>
		public uint			 _CurrentServerTick		= 0;
		
		private PropertyDecoder	_PropertyDecoder		= new PropertyDecoder();
		public Queue <Change>	_Changes				= new Queue<Change>();

		// TargetSlotsList 是减少频繁分配内存操作的静态全局变量
		public BetterList<byte> TargetSlotsList = new BetterList<byte>( );
		public uint MAX_POSUPDATETICKQUEUE_SIZE = 25;
		public float PREDICTION_REV_PERCENTILE = 0.2f;
		public   int _MaxInterval = 9;

        /// <summary>
        /// Builds the visual property tree once and initialises the decoder with 256 entries, which
        /// covers every value a byte slot can take.
        /// </summary>
        public DecodeProperties()
        {
            _VisualPropertyTreeRoot = new TVPNodeClient();
            _VisualPropertyTreeRoot.BuildTree();

            _PropertyDecoder.Init(256);
        }
        
        public void SetReferencePosition(float x, float y, float z)
        {
            _PropertyDecoder.SetReferencePosition(x, y, z);
        }

        /// <summary>
        /// Only the low 16 bits are compared and stored. The new value is stored whether or not it
        /// changed, so a second call with the same bits returns false.
        /// </summary>
        private bool AssociationBitsHaveChanged(byte slot, uint associationBits)
        {
            bool haveChanged = ((ushort)associationBits != _PropertyDecoder.GetAssociationBits(slot));
            _PropertyDecoder.SetAssociationBits(slot, (ushort)associationBits);
            return haveChanged;
        }


        public void DecodePossition(ref int x, ref int y, ref int z, ushort x16, ushort y16, ushort z16)
        {
            _PropertyDecoder.DecodePossition(ref x, ref y, ref z, x16, y16, z16);
        }	

		/// <summary>
		/// Interpolates between two neighbouring entries counted from the end: with r = rp * (n -
		/// 1) and rf its integer part, it pairs dataset[n-1-rf] and dataset[n-rf]. Example: n = 6
		/// and rp = 0.5 give r = 2.5 and rf = 2, so the result is 0.5 * dataset[3] + 0.5 *
		/// dataset[4]. Empty input gives 0 and a single entry returns that entry. When rf is 0 no
		/// pair matches, so dataset[0] and 0 are used.
		/// </summary>
		private float PercentileRev(ref List<uint> dataset, float rp)
		{
			uint n = (uint) dataset.Count;
			if (n == 0)
			{
				return 0;
			}
			if (n == 1)
			{
				return dataset[0];
			}
			
			float r = rp * (n - 1);
			int rf = (int) r;
			
			uint small = dataset[0];
			uint big = 0;
			
			for (int i = dataset.Count - 1, j = 0; j < i; j++)
			{
				if ((i - j) == rf)
				{
					small = dataset[j];
					big = dataset[j+ 1];
					break;
				}
			}			
			
			return (rf+1-r)*small +(r-rf)*big;
		}
		
		/// <summary>
		/// A null destination list is ignored.
		/// </summary>
		private void InsertItem(ref BetterList<int> DestList,int value)
		{  
		  if(DestList == null)
		    return;
		  DestList.Add(value); 
		}

		public void DecodeVisualProperties(ref BitMemStream  msgin)
		{			
			// Each record starts with an 8-bit slot, so decoding stops once fewer than 8 bits
			// remain.
			while (msgin.GetPosInBit() + 8  <= (msgin.Length()*8))
			{
				byte slot = 0;
                msgin.Serial(ref slot);
				
				uint associationBits = 0;
				msgin.SerialAndLog(ref associationBits, 2);				
				// When the 2 association bits differ from those stored for the slot and the slot
				// is in use, the entity is removed and a change with property code 129 and cycle 0
				// is queued.
				if (AssociationBitsHaveChanged(slot, associationBits))
				{
                    if (_PropertyDecoder.IsUsed(slot))
                    {
                        _PropertyDecoder.RemoveEntity(slot);
                        mTempChange.Reset(slot, 129, 0);
						this._Changes.Enqueue(mTempChange);
                    }
				}
							
				uint timestamp = 0;
				bool thereIsATime = false;
				msgin.Serial(ref thereIsATime);
				// The relative time is 4 bits subtracted from the current tick, so at tick 1000 a
				// value of 3 gives 993. Without it, the current tick is used.
				if (thereIsATime)
				{
					uint relTimestamp = 0;
					msgin.Serial(ref relTimestamp, 4, true);					
					timestamp = _CurrentServerTick - relTimestamp;
				}
				else
				{
					timestamp = _CurrentServerTick;
				}

				TVPNodeClient currentNode = _VisualPropertyTreeRoot;				
                // The payload flag is read straight into the tree node's field, so the tree also
                // records which branches this record carried.
                msgin.Serial(ref currentNode.a().BranchHasPayload);
				if (currentNode.a().BranchHasPayload)
				{
					ActionPosition positionAction = (ActionPosition)ActionFactory.Create(slot, ActionPosition.ACTION_POSITION_CODE);
					positionAction.Unpack(ref msgin);

					_PropertyDecoder.Receive(_CurrentReceivedNumber, positionAction);
					// The decoder receives the action in every case, but the position is saved and
					// announced only when both x and y are non-zero; z may be zero.
					if (positionAction.Position[0] != 0 && positionAction.Position[1] != 0)
					{
					T3GameClient.Singleton<DBRoot>.GetInstance().SavePos3D(slot, positionAction.Position[0], positionAction.Position[1], positionAction.Position[2]);
					
                    bool isInterior = positionAction.Interior;
					int predictedInterval = 0;
					
					// Reset leaves PositionInfo alone, so both of its fields are set explicitly
					// before the copy is queued. The predicted interval is always 0 here.
					mTempChange.Reset(slot, 0, timestamp);
					
					// 首先要解包完才能用.....
					mTempChange.PositionInfo.PredictedInterval = predictedInterval;
					mTempChange.PositionInfo.IsInterior = isInterior;
					_Changes.Enqueue(mTempChange);
					}
				}
				currentNode = currentNode.b();
				msgin.Serial(ref currentNode.BranchHasPayload);
				if (currentNode.BranchHasPayload)
				{
					// Then the required model id corresponding to the main visual.
                    msgin.SerialBit(ref currentNode.a().BranchHasPayload);
                    if (currentNode.a().BranchHasPayload)
					{
                        // mainVisual 为原始模型
						ActionSint64 mainVisualAction = (ActionSint64)ActionFactory.Create(slot, 3);
						mainVisualAction.Unpack(ref msgin);						
						
						// The main visual is property 3: it is queued first and then stored in
						// DBRoot.
						mTempChange.Reset(slot, 3, timestamp);
						
						// 首先要解包完才能用.....
						_Changes.Enqueue(mTempChange);						
						T3GameClient.Singleton<DBRoot>.GetInstance().SaveOneEntityProperty(slot, 3, mainVisualAction.GetValue());
					}	
					
                    // These statics must be set before the discrete subtree is decoded, because
                    // DecodeDiscreetProperty takes its slot and timestamp from them.
                    TVPNodeClient.SlotContext.DecodePro = this;
                    TVPNodeClient.SlotContext.Slot = slot;
                    TVPNodeClient.SlotContext.Timestamp = timestamp;
					currentNode.b().DecodeDiscreetProperties(ref msgin);
				}
			}
		}

        /// <summary>
        /// Decodes one discrete property for the slot in SlotContext. Index 6 is a string, 19 is a
        /// list of target slots, and every other index is a 64-bit integer, with 4 and 9 unpacked
        /// further. Each branch queues a Change, and indices 19, 9 and the plain integer case also
        /// store values in DBRoot.
        /// </summary>
        public void DecodeDiscreetProperty(ref BitMemStream msgin, byte propIndex)
        {
            DBRoot DbRoot = T3GameClient.Singleton<DBRoot>.GetInstance();
            byte slot = TVPNodeClient.SlotContext.Slot; 
            
            if (propIndex == 6) // entity_name
            {
                ActionString nameAction = (ActionString)ActionFactory.Create(slot, ActionString.ACTION_NAME_STRING);
				nameAction.Unpack(ref msgin);						
                // This uses the string overload, so the name travels in mStrValue. The other Reset
                // overloads leave that field as it is, so later changes still carry this string.
                mTempChange.Reset(slot, 6,TVPNodeClient.SlotContext.Timestamp, nameAction.GetValue());
				_Changes.Enqueue(mTempChange);
            }
            else if (propIndex == 19)
            {
                // The list is a 16-bit count followed by one byte per slot.
                ushort count = 0;
                msgin.Serial(ref count);
                TargetSlotsList.Clear();
                for (int i = 0; i < count; i++)
                {
                    byte s = 0;
                    msgin.Serial(ref s);
                    TargetSlotsList.Add(s);
                }

                uint target_index = 19; // target index
                uint e_count = 0;
                const int MAX_SLOTS = 256;
                // Lists shorter than 256 get a 255 byte appended to mark their end. Longer counts
                // are cut to 256, dropping the extra bytes already read.
                if (count >= MAX_SLOTS)
                    count = MAX_SLOTS;
                else // 填入塞满的位置.
                {
                    TargetSlotsList.Add(255);
                    count++;
                }
                // Packs the bytes eight per 64-bit word, first byte lowest, and stores each full
                // word as property 19, 20 and so on. Example: slots 5, 7 and 9 plus the 255 marker
                // give 5 | 7 << 8 | 9 << 16 | 255 << 24, saved once at index 19; ten slots plus
                // the marker fill index 19 and leave three bytes for index 20.
                ulong sid = 0ul;
                for (int i = 0; i < count; i++)
                {
                    if (e_count == 0)
                        sid = 0;
                    sid += (ulong)TargetSlotsList[i] << ((int)e_count * 8 % 64/*最大8个字节*/);
                    e_count++;
                    if (e_count == 8)
                    {
                        DbRoot.SaveOneEntityProperty(slot, (ushort)target_index, (long)sid);
                        mTempChange.Reset(slot, (byte)target_index, TVPNodeClient.SlotContext.Timestamp);
                        _Changes.Enqueue(mTempChange);
                        target_index++;
                        e_count = 0;
                    } 
                }
                // Flushes a final partial word. Its unused high bytes stay 0 because sid is reset
                // at the start of each word.
                if (e_count != 0)
                {
                    DbRoot.SaveOneEntityProperty(slot, (ushort)target_index, (long)sid);
                    mTempChange.Reset(slot, (byte)target_index, TVPNodeClient.SlotContext.Timestamp);
                    _Changes.Enqueue(mTempChange);
                }
            }
            else // 默认整形处理
            {
                ActionSint64 valueAction = (ActionSint64)ActionFactory.Create(slot, propIndex);
				valueAction.Unpack(ref msgin);
                // For property 4, the low 32 bits are the sheet id and the high 32 bits the data
                // set index, and an optional alias follows in the stream. Any entity already in
                // the slot is removed first, and the queued change uses property code 128 with
                // cycle 0; nothing is stored in DBRoot here.
                if (propIndex == 4)
                {
                    if (_PropertyDecoder.IsUsed(slot))
                    {
                        _PropertyDecoder.RemoveEntity(slot);
                    }
                    // Add the new entity with its alias and the sheet ID associated to it.
                    uint sheetId = (uint)(valueAction.GetValue() & 0xffffffff);
                    _PropertyDecoder.AddEntity(slot, sheetId);
                    uint alias = 0;
                    bool there_is_a_alias = false;
                    msgin.Serial(ref there_is_a_alias);
                    if (there_is_a_alias)
                    {
                        msgin.Serial(ref alias);
                    }

                    mTempChange.Reset(sheetId, slot, 128, 0);
                    mTempChange.NewEntityInfo.DataSetIndex = (uint)((valueAction.GetValue() >> 32) & 0xffffffff);
                    mTempChange.NewEntityInfo.Alias = alias;
                    _Changes.Enqueue(mTempChange);

                }
                else if (propIndex == 9)
                {
                    ulong longSint64Value = 0;
                    longSint64Value = (ulong)valueAction.GetValue();
                    // Bits 8 to 11 hold a delay subtracted from the slot timestamp, so with
                    // timestamp 500 and 3 in those bits the change is stamped 497.
                    uint PackTime = TVPNodeClient.SlotContext.Timestamp - (uint)((longSint64Value >> 8) & 15);
                    mTempChange.Reset(slot, 9, PackTime);
                    _Changes.Enqueue(mTempChange);
                    DbRoot.SaveOneEntityProperty(slot, propIndex, valueAction.GetValue());

                    // The low byte selects how the rest is read. A value of 2 stores everything
                    // above bit 12 as property 3. Otherwise bits 12 to 27 and 28 to 43 are 16-bit
                    // x and y values, decoded to an absolute 2D position.
                    byte modifyMethod = (byte)(longSint64Value & 255);
                    if (modifyMethod == 2)
                    {
                        DbRoot.SaveOneEntityProperty(slot, 3, (long)(longSint64Value >> 12));
                    }
                    else
                    {
                        ushort posx16 = (ushort)((longSint64Value >> 12) & 0xffff);
                        ushort posy16 = (ushort)((longSint64Value >> 28) & 0xffff);
                        if (posx16 != 0 || posy16 != 0)
                        {
                            int x = 0;
                            int y = 0;
                            _PropertyDecoder.DecodeAbsPos2D(ref x, ref y, posx16, posy16);

                            DbRoot.SavePos2D(slot, x, y);
                        }
                        else
                        {
                            // 组合体的情况...发过去的位置是 {0,0}...表示跟随父节点移动....
                        }
                    }
                    
                }
                else
                {
                    uint nChangeTimeStamp = TVPNodeClient.SlotContext.Timestamp;
                    // Property 17 is stamped with the current server tick instead of the record's
                    // timestamp.
                    if( propIndex == 17 )
                        nChangeTimeStamp = _CurrentServerTick;
                    mTempChange.Reset(slot, propIndex, nChangeTimeStamp);
                    _Changes.Enqueue(mTempChange);
                    DbRoot.SaveOneEntityProperty(slot, propIndex, valueAction.GetValue());
                }
            }
        }
		
		/// <summary>
		/// Leaves the visual property tree and the static mTempChange untouched.
		/// </summary>
		public void Clear()
		{
			_PropertyDecoder.Clear();
			_Changes.Clear();
			this.TargetSlotsList.Clear();
			_CurrentServerTick = 0;
			_CurrentReceivedNumber = 0;
		}
		
		// mTempChange是减少频繁分配内存操作的静态全局变量
		public 	static Change mTempChange = new Change();
	}
}
