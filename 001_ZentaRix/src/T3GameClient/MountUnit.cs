/*
 * Holds the client-side state of one mount and derives display data from it: config sheets, level
 * and experience, appearance ownership, equipped runes and battle score. ChangeSheetID loads the
 * mount sheet and, from it, the class-up and level-up sheets that most lookups read. When the
 * mount sheet is missing, those references are cleared, so the lookups fall back to null, 0 or
 * empty. Appearance ownership arrives per index through InitMountFashionData. SortDfnMountFashion
 * reads that ownership to build the ordered slot list behind the slot/index getters, so it should
 * run after ownership is loaded. Rune state is rebuilt from a slot message by UpdateRuneProList
 * and then patched slot by slot.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZentaRix;
using BellaZo;
using GalsaTix;

namespace T3GameClient
{
	public class MountUnit
	{
		//读表
		public UInt32 m_sheetId = 0; //坐骑配置表id
		public BellaZo.MountSheet m_Sheet = null;          //坐骑表数据
		public int m_level = 0; //坐骑等级
		public int m_exp = 0;//坐骑升级已有经验
		public string m_classUpTableName = null;//阶数名字
		public BellaZo.MountLevelUpSheet m_LevelpUpSheet = null;//升级表
		public BellaZo.MountClassUpSheet m_ClassUpSheet = null;//升阶表
		public List<MountFashionCost> m_ChargeUnits = null;//坐骑外观商店信息

		public uint m_ShowIndex = 0; //坐骑的外观位置id
		/// <summary>
		/// Stays null until SortDfnMountFashion first runs, and both slot/index getters return -1
		/// until then.
		/// </summary>
		private List<MountFashionShow> m_SortMountShowList = null;//排序过后的坐骑外观slot数据表

		/// <summary>
		/// Keyed by the index passed to InitMountFashionData; a repeated index replaces the earlier
		/// entry.
		/// </summary>
		public Dictionary<int,MountFashionTimeUnit> m_MountFashions = new Dictionary<int, MountFashionTimeUnit>();//坐骑外观表:
		/// <summary>
		/// When true, IfCanCombine reports false whatever materials the player holds.
		/// </summary>
		public bool m_OwnFlag = false;//此坐骑是否可以领取 0:可以领取 1:碎片坐骑
		public int m_MountSlotID = 0;//坐骑slot位置索引

		//抽奖:
		public int m_CurLotterySlotId = 0;//当前配置的抽奖位置
		public List<ItemSheet> m_LotteryRuneList = new List<ItemSheet>();//当前保底的战骑符文
		public int m_MaxCanEquipRuneCnt = 0;//当前的可装可配的符文总数

		public int m_MaxAwardItemNum = 10;//坐骑符文升级最多需要的道具数

		/// <summary>
		/// Total score that includes m_MountBattleScore as one part; ChangeMountSelfBattleScore
		/// swaps that part out and keeps the rest.
		/// </summary>
		public int m_BattleScore = 0;//坐骑战斗力
		public int m_MountBattleScore = 0;//此坐骑自身的战斗力

		//符文:
		public List<RuneUnit> m_RuneList = new List<RuneUnit>();

		public MountUnit()
		{
		}

		//获取当前外显id表:
		public DfnMountShow GetCurShowDfn()
		{
			if (m_Sheet == null || m_Sheet.MountShowList == null)
				return null;

			if (m_ShowIndex < 0 || m_ShowIndex >= m_Sheet.MountShowList.Length)
				return null;

			// Indexes by array position, and the entry found there can itself be null.
			return m_Sheet.MountShowList[m_ShowIndex];
		}
		
		//DT_MOUNT:根据显示类型获取showdfn
		public DfnMountShow GetShowDfnByIndex(int index)
		{
			if (m_Sheet == null || m_Sheet.MountShowList == null)
				return null;

			for (int i = 0; i < m_Sheet.MountShowList.Length; i++)
			{
				if (m_Sheet.MountShowList[i] == null)
					continue;

				if ((int)m_Sheet.MountShowList[i].ShowType != index)
					continue;

				return m_Sheet.MountShowList[i];
			}

			return null;
		}

		public int GetFashionSlotIdByIndex(int index)
		{
			// Returns -1 when the sorted list is not built yet or the index is past its end;
			// otherwise returns the entry's ShowType-derived slot index.
			if (m_SortMountShowList == null || index >= m_SortMountShowList.Count || m_SortMountShowList[index] == null)
				return -1;

			return m_SortMountShowList[index].m_FashionSlotIndex;
		}

		/// <summary>
		/// Inverse of GetFashionSlotIdByIndex: returns the position in the sorted list of the first
		/// entry whose slot index equals slotId.
		/// </summary>
		public int GetFashionIndexBySlotId(int slotId)
		{
			if (m_SortMountShowList == null)
				return -1;
			for (int i = 0; i < m_SortMountShowList.Count; i++)
			{
				if (m_SortMountShowList[i] == null)
					continue;
				if (m_SortMountShowList[i].m_FashionSlotIndex != slotId)
					continue;
				return i;
			}
			return -1;
		}
		//更新符文战斗力:
		public void UpdateRuneProList(PBMsgRuneSlot runeSlot)
		{
			// Rebuilds the rune list from scratch in message order; runes for which
			// GenerateRuneUnit returns null are dropped, so the list can be shorter than
			// rune_item.
			if (runeSlot == null || m_RuneList == null)
				return;

			//清空之前的数据表:
			m_RuneList.Clear();

			PBMsgRuneItem runeItem;
			PBMsgItem item;
			for (int i = 0; i < runeSlot.rune_item.Count; i++)
			{
				runeItem = runeSlot.rune_item[i];
				item = runeItem.item;

				AddRunePro(item, (int)runeItem.rune_index);
			}
		}

		//获取符文属性信息
		public string GetEquipRuneProStr()
		{
			// Only main properties are listed, one line per property; a rune with name X and value
			// 30 yields "X  +30" followed by a newline.
			if (m_RuneList == null)
				return string.Empty;
			
			StringBuilder builder = new StringBuilder();
			List<RuneProperty> propertys = null;

			for (int i = 0; i < m_RuneList.Count; i++)
			{
				if (m_RuneList[i] == null)
					continue;

				propertys = m_RuneList[i].m_RuneMainPros.GetNewPropertyStrs();
				if (propertys == null)
					continue;

				for (int j = 0; j < propertys.Count; j++)
				{
					if (propertys[j] == null)
						continue;

					builder.AppendFormat("{0}  +{1}\n", propertys[j].m_PropertyName, propertys[j].m_PropertyValue); 
				}
			}

			return builder.ToString();
		}

		public void AddRunePro(PBMsgItem msgItem, int runeIndex)
		{
			// Appends without checking for an existing entry in the same slot, so calling it twice
			// for one slot leaves two entries.
			if (m_RuneList == null)
				return;
			RuneUnit runeUnit = MountManager.GenerateRuneUnit(msgItem, runeIndex);
			if (runeUnit == null)
				return;
			
			m_RuneList.Add(runeUnit);
		}

		public void UpdateRunePro(PBMsgItem msgItem, int runeIndex)
		{
			// Replaces entries but never adds one: when no entry has this slot, the new unit is
			// discarded.
			if (m_RuneList == null)
				return;

			RuneUnit runeUnit = MountManager.GenerateRuneUnit(msgItem, runeIndex);
			// The unit is built once before the search, so a null result leaves the list
			// untouched, and every matching entry receives the same instance.
			if (runeUnit == null)
				return;

			//更新数据:
			for (int i = 0; i < m_RuneList.Count; i++)
			{
				if (m_RuneList[i] == null)
					continue;

				if (m_RuneList[i].m_SlotIndex != runeIndex)
					continue;

				m_RuneList[i] = runeUnit;
			}
		}

		/// <summary>
		/// 排序坐骑外观数据
		/// </summary>
		public void SortDfnMountFashion()
		{
			// Orders appearances into four buckets, each kept in sheet order: usable (owned, or
			// FashionType 0), type 3, type 2, then type 1. An unowned entry with any other
			// FashionType is left out.
			if (m_Sheet == null || m_Sheet.MountShowList == null) return;
			if (m_SortMountShowList == null)
			{
				m_SortMountShowList = new List<MountFashionShow>();
			}
			// Clearing the reused list lets repeated calls rebuild the order after ownership
			// changes. For example, unowned types [1,0,2,3] come out as [0,3,2,1].
			m_SortMountShowList.Clear();
			List<MountFashionShow> mountsCanUse = new List<MountFashionShow>();
			List<MountFashionShow> mountsCanUseForever = new List<MountFashionShow>();
			List<MountFashionShow> mountsCanChargeWithGoods = new List<MountFashionShow>();
			List<MountFashionShow> mountsCanChargeWithMoney = new List<MountFashionShow>();
			MountFashionShow fashionUnit = null;

			for (int i = 0; i < m_Sheet.MountShowList.Length; i++)
			{
				fashionUnit = new MountFashionShow();
				fashionUnit.m_MountShow = m_Sheet.MountShowList[i];
				if (fashionUnit.m_MountShow == null)
					continue;

				fashionUnit.m_FashionSlotIndex = (int)fashionUnit.m_MountShow.ShowType;
				//判断是否拥有该外观:没有拥有外观使用的外观类型==0(默认拥有坐骑外观)
				if (IfCanUseMountFashion(i) || fashionUnit.m_MountShow.FashionType == 0)
				{
					mountsCanUse.Add(fashionUnit);
				}
				else //都是限时或者收费:
				{
					switch (fashionUnit.m_MountShow.FashionType)
					{
						case 3:	//都可以
							mountsCanUseForever.Add(fashionUnit);
							break;
						case 2: //限时
							mountsCanChargeWithGoods.Add(fashionUnit);
							break;
						case 1:	//收费
							mountsCanChargeWithMoney.Add(fashionUnit);
							break;
					}
				}
			}
			m_SortMountShowList.AddRange(mountsCanUse);
			m_SortMountShowList.AddRange(mountsCanUseForever);
			m_SortMountShowList.AddRange(mountsCanChargeWithGoods);
			m_SortMountShowList.AddRange(mountsCanChargeWithMoney);
		}

		//----------------------坐骑外观:
		//获取坐骑外观个数:
		public int GetShowFashionNum()
		{
			if (m_Sheet == null || m_Sheet.MountShowList == null)
				return 0;

			// Counts array slots, including any null entries.
			return m_Sheet.MountShowList.Length;
		}

		//获取对应索引的外显名字
		public string GetShowFashionName(int fashionSlotId)
		{
			// Looks up by ShowType and returns the name of the first match.
			if (m_Sheet == null || m_Sheet.MountShowList == null)
				return string.Empty;
			
			for (int i = 0; i < m_Sheet.MountShowList.Length; i++)
			{
				if (m_Sheet.MountShowList[i] == null)
					continue;

				if ((int)m_Sheet.MountShowList[i].ShowType != fashionSlotId)
					continue;

				return m_Sheet.MountShowList[i].Name;
			}
			
			return string.Empty;
		}

		//获取当前等级数据:
		public DfnMountLevelUpInfo GetCurLevelDfn()
		{
			if (m_LevelpUpSheet == null || m_LevelpUpSheet.LevelUpInfoList == null)
				return null;
			// Levels are 1-based: with 50 rows, level 50 reads index 49, while level 0 or 51
			// returns null.
			if (m_level < 1 || m_level > m_LevelpUpSheet.LevelUpInfoList.Length)
				return null;
			
			return m_LevelpUpSheet.LevelUpInfoList[m_level - 1];
		}

		//获取指定等级数据:
		public DfnMountLevelUpInfo GetSpecificLevelDfn(int level)
		{
			if (m_LevelpUpSheet == null || m_LevelpUpSheet.LevelUpInfoList == null)
				return null;
			if (level < 1 || level > m_LevelpUpSheet.LevelUpInfoList.Length)
				return null;
			
			return m_LevelpUpSheet.LevelUpInfoList[level - 1];	
		}

		//获取最大等级等级
		public int GetMaxLevel()
		{
			// Falls back to 1 without a level sheet, so IsMaxLevel is then true for any level of 1
			// or more.
			return m_LevelpUpSheet == null || m_LevelpUpSheet.LevelUpInfoList == null 
				? 1 : m_LevelpUpSheet.LevelUpInfoList.Length;
		}
		//获取下一阶数据
		public DfnMountClassUpInfo GetNextClassUpDfn()
		{
			if (m_Sheet == null || m_ClassUpSheet == null || m_ClassUpSheet.ClassUpInfoList == null)
				return null;
			// Class rows are indexed by class, so the next class sits at classType+1. With 5 rows,
			// classType 3 reads row 4 and classType 4 returns null.
			if (m_Sheet.classType + 1 >= m_ClassUpSheet.ClassUpInfoList.Length)
				return null;

			return m_ClassUpSheet.ClassUpInfoList[m_Sheet.classType + 1];
		}
		//获取最大阶数
		public int GetMaxClassUp()
		{
			if (m_Sheet == null || m_ClassUpSheet == null || m_ClassUpSheet.ClassUpInfoList == null)
				return 0;

			// Row 0 is counted as the base class, so 5 rows give a maximum of 4, and 0 or 1 rows
			// give 0.
			return m_ClassUpSheet.ClassUpInfoList.Length > 1 ? m_ClassUpSheet.ClassUpInfoList.Length - 1 : 0;
		}

		//此坐骑是否已经到达最大形态:
		public bool IsMaxClassType()
		{
			if (m_Sheet == null)
				return false;

			// True once classType reaches the maximum: with a maximum of 4, classType 4 gives 5 >
			// 4.
			if (m_Sheet.classType + 1 > GetMaxClassUp())
				return true;

			return false;
		}

		//是否达到最大等级:
		public bool IsMaxLevel()
		{
			if (m_level >= GetMaxLevel())
				return true;

			return false;
		}

		public  void ChangeSheetID(uint sheetID)
		{
			// Because m_sheetId starts at 0, calling with 0 on a fresh instance loads nothing.
			// Repeating the current id also skips reloading, even if the earlier load found no
			// sheet.
			if (m_sheetId == sheetID)
				return;

			m_sheetId = sheetID;
			m_Sheet = Singleton<SheetManager>.GetInstance().GetMountSheet(m_sheetId);
			if (m_Sheet == null)
			{
				m_classUpTableName = null;
				m_ClassUpSheet = null;
				m_LevelpUpSheet = null;
				return;
			}
			m_classUpTableName = m_Sheet.classUpTable;
			m_ClassUpSheet = Singleton<SheetManager>.GetInstance().GetMountClassUpSheet(m_classUpTableName);
			m_LevelpUpSheet = Singleton<SheetManager>.GetInstance().GetMountLevelUpSheet(m_Sheet.levelUpTable);
		}

		/// <summary>
		/// 返回坐骑信息
		/// </summary>
		/// <returns></returns>
		public string GetDetails()
		{
			if (m_Sheet == null)
				return string.Empty;

			// Quality is classType+1, the same mapping GetMountName uses, and it colours the
			// property block below.
			Common.Quality itemQuality = (Common.Quality)(int)(m_Sheet.classType + 1);
			StringBuilderEx sbuilder = new StringBuilderEx(32);
			string mountName = GetMountName();
			
			sbuilder.Append(mountName);
			sbuilder.Append("\n");
			sbuilder.Append("\n");
			sbuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Score"), m_BattleScore);
			sbuilder.Append("\n");
			sbuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Level"), m_level);
			sbuilder.Append("\n");
			sbuilder.AppendFormat(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Exp"), m_exp);

			sbuilder.Append("\n");
			sbuilder.Append("\n");
			sbuilder.Append("\n");
			DfnMountLevelUpInfo levelInfo = GetCurLevelDfn();
			// A level outside the sheet, such as 0, falls back to the level-1 row so properties
			// still show.
			if (levelInfo == null)
				levelInfo = GetSpecificLevelDfn(1);

			if (levelInfo != null)
			{
				//增加的属性:
				sbuilder.Append(StringManagerParser.instance().GetStaticStringVal("Pet_Tooltip_Property"));
				sbuilder.Append("\n");
			
				string propertyText = string.Empty;
				string textUnit = null;
				if (levelInfo.Properties != null)
				{
					for (int i = 0; i < levelInfo.Properties.Length; i++)
					{
						// Each property becomes "name:value" plus a newline, and the whole block
						// is coloured once after the loop.
						textUnit = string.Format("{0}:{1}\n", Singleton<AdditionalPropertySheetManager>.GetInstance().GetNameByID((int)levelInfo.Properties[i].PropertyType), levelInfo.Properties[i].Value.ToString());
						propertyText += textUnit;
					}
				}

				// The text is coloured even when no property lines were produced, and only then
				// appended.
				ClientCommon.DrawStrWithColor(ref propertyText, itemQuality);
				sbuilder.Append(propertyText);
			}
			return sbuilder.ToString();
		}

		//获取坐骑名字:
		public string GetMountName()
		{
			if (m_Sheet == null)
				return string.Empty;
			
			string mountName = m_Sheet.mName;
			Common.Quality quality = (Common.Quality)(int)(m_Sheet.classType + 1);
			ClientCommon.DrawStrWithColor(ref mountName, quality);

			return mountName;
		}

		/// <summary>
		/// Returns the first non-null entry in the slot, or null.
		/// </summary>
		public RuneUnit FindRuneUnit(int slotID)
		{
			if (m_RuneList == null)
				return null;

			for(int i= 0; i < m_RuneList.Count; ++i)
			{
				if (m_RuneList[i] != null && m_RuneList[i].m_SlotIndex == slotID)
					return m_RuneList[i];
			}

			return null;
		}

		public void ChangeRuneInfo(PBMsgItem msgItem,int slotId)
		{
			if (m_RuneList == null)
				return;
			// Calls GenerateRuneUnit separately for each matching entry, unlike UpdateRunePro,
			// which builds once.
			for(int i = 0; i < m_RuneList.Count; ++i)
			{
				if(m_RuneList[i] == null)
					continue;
				if(m_RuneList[i].m_SlotIndex == slotId)
				{
					// The result is stored even if GenerateRuneUnit returns null. Later entries
					// are skipped by the null check here, and FindRuneUnit skips null entries too.
					m_RuneList[i] = MountManager.GenerateRuneUnit(msgItem, slotId);
				}
			}
		}

		/// <summary>
		/// Copies the four property references onto each existing entry in the same slot and keeps
		/// that entry's other fields; nothing is added when no slot matches.
		/// </summary>
		public void SetRuneProperty(RuneUnit runeUnit)
		{
			if (m_RuneList == null || runeUnit == null)
				return;

			for(int i = 0; i < m_RuneList.Count; ++i)
			{
				if(m_RuneList[i] == null)
					continue;
				if(m_RuneList[i].m_SlotIndex == runeUnit.m_SlotIndex)
				{
					m_RuneList[i].m_RuneAddPros = runeUnit.m_RuneAddPros;
					m_RuneList[i].m_RuneMainPros = runeUnit.m_RuneMainPros;
					m_RuneList[i].m_RuneTmpAddPros = runeUnit.m_RuneTmpAddPros;
					m_RuneList[i].m_RuneTmpMainPros = runeUnit.m_RuneTmpMainPros;
				}
			}
		}
		//-----获取坐骑外观相关 开始-----:
		//是否拥有坐骑外观:
		public bool IfCanUseMountFashion(int index)
		{
			if (m_MountFashions == null)
				return false;

			// An index with no ownership data counts as not usable; the two siblings below treat
			// it the same way, as false and 0.
			if (m_MountFashions.ContainsKey(index))
			{
				return m_MountFashions[index].m_bCanUse;
			}

			return false;
		}

		//是否拥有外观永久使用权限
		public bool IfOwnMountFashionForever(int index)
		{
			if (m_MountFashions == null)
				return false;

			if (m_MountFashions.ContainsKey(index))
			{
				return m_MountFashions[index].m_bOwnForever;
			}

			return false;
		}
		
		//获取指定外观index坐骑的外观过期时间
		public UInt32 GetExpirationTime(int index)
		{
			if (m_MountFashions == null)
				return 0;

			if (m_MountFashions.ContainsKey(index))
			     return m_MountFashions[index].m_ExpirationTime;
			
			return 0;
		}

		/// <summary>
		/// Returns the first cost entry matching both the appearance index and the charge type.
		/// </summary>
		public MountFashionCost GetMountFashionCfgUnit(int fashionType, Common.MountFashionChargeType chargeType)
		{
			if (m_ChargeUnits == null)
				return null;
			for (int i = 0; i < m_ChargeUnits.Count; i++)
			{
				if (m_ChargeUnits[i].m_nFashionIndex != fashionType)
					continue;
					
				if (m_ChargeUnits[i].m_nChargeType == chargeType)
					return m_ChargeUnits[i];
			}

			return null;
		}

		public List<MountFashionCost> GetMountBuyFashionList(int fashionIndex)
		{
			if (m_ChargeUnits == null)
				return null;
			// Always returns a new list, empty when nothing matches; null only when no cost data
			// is loaded.
			List<MountFashionCost> showList = new List<MountFashionCost>();
			for (int i = 0; i < m_ChargeUnits.Count; i++)
			{
				if (m_ChargeUnits[i].m_nFashionIndex != fashionIndex)
					continue;
				showList.Add(m_ChargeUnits[i]);
			}

			return showList;
		}

		public void InitMountFashionData(PBMsgMountFashion pbMountFashion, int fashionIndex)
		{
			if (pbMountFashion == null || fashionIndex < 0)
				return;

			// Flags come from equality tests, so any is_timelimited other than 0 and any
			// is_actived other than 1 both become false.
			MountFashionTimeUnit timeUnit = new MountFashionTimeUnit(pbMountFashion.is_timelimited == 0, pbMountFashion.expiration, pbMountFashion.is_actived == 1);
			if (m_MountFashions.ContainsKey(fashionIndex))
			{
				m_MountFashions[fashionIndex] = timeUnit;
			}
			else
			{
				m_MountFashions.Add(fashionIndex, timeUnit);
			}
		}
		public MountFashionTimeUnit GetMountFashionData(int fashionIndex)
		{
			if (m_MountFashions == null)
				return null;

			if (m_MountFashions.ContainsKey(fashionIndex))
			{
				return m_MountFashions[fashionIndex];
			}

			return null;
		}

		//改变坐骑战斗力
		public void ChangeMountSelfBattleScore(int newMountBattleScore)
		{
			// Example: total 500 with self part 200; a new part of 260 gives 300 + 260 = 560.
			m_BattleScore -= m_MountBattleScore;
			m_MountBattleScore = newMountBattleScore;
			m_BattleScore += m_MountBattleScore;
		}
		//存入坐骑信息:
		public void ChangeMountInfo(int level, int exp)
		{
			// Stored as given, with no check against the level sheet's range.
			m_level = level;
			m_exp = exp;
		}

		//是否可以进阶
		public bool IfCanCombine()
		{
			if (m_OwnFlag)
				return false;
			
			// The next-class row may be null at the top class; it is passed on as is, and a null
			// material cost means no advance.
			DfnMountClassUpInfo dfnClass = GetNextClassUpDfn();
			DfnMountCostItem needMeterial = MountManager.GetMountAdvanceMeterialItemCost(dfnClass);
			if (needMeterial == null)
				return false;

			int itemCount = Singleton<PlayerInvManager>.GetInstance().GetItemCount(needMeterial.CostItemID, TItemAssemble.enBagEquip, false);

			// Counts only bag-equip items; with a cost of 3, holding exactly 3 is enough.
			return itemCount >= needMeterial.CostNum;
		}
	}
}
