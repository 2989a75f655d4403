/*
 * Provides the loading framework for data sheets. An EntitySheet subclass receives a MemStream in
 * Serial, reads its rows through SheetDfn objects, and then calls AfterSerial, which runs
 * BuildSheet, marks the sheet loaded and drops the stream. SheetSerialCommon supplies the readers
 * for integers, doubles, UTF-16 strings, integer and string lists, and nested definitions that
 * carry an Int32 byte length before their data. Several readers pass values through static scratch
 * fields on EntitySheet, so all reads share that state.
 */
using System;
using System.Text;
using ZenraLix;
using UnityEngine;

using GalsaTix;

namespace BellaZo
{
	public abstract class EntitySheet
	{
		public enum ESheetType
		{
			eST_Sitem,
			eST_AnimationFxSet,
			eST_Animation,
			eST_PhraseTree,
			eST_RaceStates,
			eST_Fx,
			eST_Creature,
			eST_ItemAdditionalPropertyDfnList,
			eST_ItemAdditionalPropertyCountTable,
			eST_Dungeon,
			eST_MagicWeapon,
			eST_Activity,
			eST_Dglist,
			eST_AttackList,
			eST_Sphrase,
			eST_Sbrick,
			eST_AttackId,
			eST_AnimationFx,
			eST_Attack,
			eST_SpecialEffect,
			eST_Material,
			eST_CombineList,
			eST_GemRule,
			eST_VitemTable,
			eST_XpTable,
			eST_VipLimitTable,
			eST_RankReward,
			eST_Title,
			eST_XiuXianInfo,
			eST_XiuXianLevelRequest,
			eST_XiuXianAdvance,
			eST_GroupBuilding,
			eST_TzRush,
			eST_CombineList2,
			eST_FestActivity,
			eST_DgChapter,
			eST_DgActivity,
			eST_Formation,
			eST_CallPetList,
			eST_ExchangeList,
			eST_LegacyCost,
			eST_ItemList,
			eST_InspireList,
			eST_Mount,
			eST_MountClassUp,
			eST_MountLevelUp,
			eST_MountShowBuyRulerTable,
			eST_RuneLevelUp,
			eST_MagicWeaponDebris,
			eST_RegionMap,
			eST_BubbleSpeak,
			eST_RuneClassUp,
			eST_Pet,
			eST_PriceGradeTable,
			eST_DgShareTime,
			eST_ActivityEntry,
			eST_GuildBless,
			eST_DrinkExp,
			eST_WildBoss,
			eST_PetSavvyTable,
			eST_JingMai,
			eST_XiuxianRole,
			eST_BreakDungeon,
            eST_LootTable,
            eST_PetSkillLibrary,
            eST_NBType,
			/// <summary>
			/// eST_Unknown shares the value of eST_NBType, which equals the number of entries
			/// before it. It is therefore one past the last real type, and Reset assigns it as the
			/// unset marker.
			/// </summary>
			eST_Unknown = eST_NBType,
		}
		public SheetID sheetID { get; set; }

		public MemStream mObj;
		public ESheetType mSheetType { get; set; }

		public bool IsLoaded;

		/// <summary>
		/// Static scratch values for SheetSerialCommon's readers; each read overwrites them, so a
		/// value must be copied out before the next read.
		/// </summary>
		public static byte tempInt8 = 0;
		public static short tempInt16 = 0;
		public static UInt16 tempUInt16 = 0;
		public static Int32 tempInt32 = 0;
		public static UInt32 tempUInt32 = 0;
		public static String tempStr = string.Empty;
		public static float tempFloat = 0;
		public static uint tempEnum = 0;
		public static double tempSingle = 0;
		public static bool tempBool = true;
		public static double tempDouble = 0;
		
		public static System.Text.StringBuilderEx tempStringBuilder = new System.Text.StringBuilderEx(256);

		public static int LazyInitCount = 0;

		public EntitySheet()
		{
			sheetID = new SheetID();
		}

		~EntitySheet()
		{
		}

		public MemStream StreamBytes
		{
			get
			{
				return mObj;
			}
			set
			{
				// LazyInitCount goes up only when a non-null stream is cleared; setting a new
				// stream or clearing one that is already null leaves it alone.
				if(mObj != null && value == null) LazyInitCount ++;
				mObj = value;
			}
		}
		public virtual void Reset()
		{
			sheetID = null;
			mSheetType = ESheetType.eST_Unknown;
		}
		public virtual bool Serial(ref MemStream memStream)
		{
			return false;
		}
		/// <summary>
		/// Subclasses call this after reading their data. Build errors are logged rather than
		/// thrown, and the sheet is still marked loaded and its stream released when the build
		/// fails.
		/// </summary>
		public void AfterSerial()
		{
			try
			{
				BuildSheet();
			}
			catch(Exception e)
			{
				Debug.LogError(
					string.Format("Sheet:{0} Build Failed!\n{1}"
					,sheetID != null ? sheetID.ToString() : "Error When Found Sheet ID"
					,e.ToString()));
			}
			IsLoaded = true;
			StreamBytes = null;
		}
		
		protected virtual bool BuildSheet()
		{
			return false;
		}
		
		public virtual bool BuildSheet(SheetDfn sheetDfn)
		{
			return false;
		}
		
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			return sb.ToString();
		}
	}
	public class BaseSheet : EntitySheet
	{
		public BaseSheet()
		{
			
		}
		public override bool Serial(ref ZenraLix.MemStream memStream)
		{
			return false;
		}
		
		/// <summary>
		/// Unlike the base Reset, this also releases the stream through StreamBytes, which raises
		/// LazyInitCount if a stream was held.
		/// </summary>
		public override void Reset()
		{
			sheetID = null;
			StreamBytes = null;
			mSheetType = ESheetType.eST_Unknown;
		}
		
		protected override bool BuildSheet()
		{
			return false;
		}
		public override bool BuildSheet(SheetDfn sheetDfn)
		{
			return false;
		}
	}
	
	public class SheetDfn
	{
		public SheetDfn()
		{
			
		}
		public virtual void Serial(ref MemStream memStream)
		{
			
		}
	}
	
	public class SheetSerialCommon
	{
		public SheetSerialCommon()
		{}
		public static void SerialInt32(ref MemStream memStream, ref Int32 value)
		{
			memStream.Serial(ref EntitySheet.tempInt32);
			value = EntitySheet.tempInt32;
		}
		
		public static void SerialUInt32(ref MemStream memStream, ref UInt32 value)
		{
			memStream.Serial(ref value);
		}
		
		public static void SerialDouble(ref MemStream memStream ,ref double value)
		{
			memStream.Serial(ref EntitySheet.tempDouble);
			value = EntitySheet.tempDouble;
		}
		
		public static uint SerialEnum(ref MemStream memStream)
		{
			memStream.Serial(ref EntitySheet.tempEnum);
			
			return EntitySheet.tempEnum;
		}
		
		public static void SerialString(ref MemStream memStream, ref string value, bool isUnicode = true)
		{
			// value is cleared first so it is never null. The unicode branch reads a UInt32 count
			// and then that many UInt16 code units; for example, count 3 followed by units for
			// 'a', 'b' and 'c' gives "abc".
			value = string.Empty;
			if (!isUnicode)
			{
				memStream.Serial(ref EntitySheet.tempStr);
			}
			else
			{
				try
				{
					UInt32 len = 0;
					EntitySheet.tempStringBuilder.Length = 0;
					
					memStream.Serial(ref len);
					for (int i = 0; i < len; ++i)
					{
						memStream.Serial(ref EntitySheet.tempUInt16);
                        char c = (char)Convert.ToInt32(EntitySheet.tempUInt16);
						
						EntitySheet.tempStringBuilder.Append(c);
					}
					EntitySheet.tempStr = EntitySheet.tempStringBuilder.ToString();
				}
				catch(Exception ex)
				{
					Debug.LogWarning(ex.Message);
					// Any read error is logged and replaced by a generic exception, so the
					// original exception type is lost.
					throw new Exception("Serial String Failed");
				}
			}
			value = EntitySheet.tempStr;
			// Escapes are undone after reading: "%[b%]" becomes "<b>".
			value = value.Replace("%[","<");
			value = value.Replace("%]",">");
		}
		
		public static void SerialList(ref MemStream memStream, ref Int32[] list)
		{
			Int32 nSize = 0;
			memStream.Serial(ref nSize);
			// A count of zero or less leaves list untouched, so a new instance's array stays null
			// rather than empty.
			if (nSize <= 0)
			{
				return;
			}
			
			if (list == null)
			{
				list = new Int32[nSize];
			}
			
			for (Int32 i = 0; i < nSize; ++i)
			{
				Int32 tempVal = 0;
				SerialInt32(ref memStream, ref tempVal);
				list[i] = tempVal;
			}
		}
		
		public static void SerialList(ref MemStream memStream, ref string[] list)
		{
			Int32 nSize = 0;
			memStream.Serial(ref nSize);
			if (nSize <= 0)
			{
				return;
			}
			
			list = new string[nSize];
			
			for (Int32 i = 0; i < nSize; ++i)
			{
				string tempVal = string.Empty;
				SerialString(ref memStream, ref tempVal);
				list[i] = tempVal;
			}
		}
		
		public static void SerialList<T>(ref MemStream memStream, ref T[] list)
			where T : SheetDfn, new()
		{
			Int32 nSize = 0;
			memStream.Serial(ref nSize);
			if (nSize <= 0)
			{
				return;
			}
			
			list = new T[nSize];
			
			for (Int32 i = 0; i < nSize; ++i)
			{
				// Each element is constructed before it is read, so a skipped block leaves a
				// default-constructed element rather than null.
				T tempVal = new T();
				SerialDfn<T>(ref memStream, ref tempVal);
				list[i] = tempVal;
			}
		}
		
		/// <summary>
		/// Reads an Int32 byte length, copies exactly that many bytes into a separate buffer, and
		/// lets dfn read from its own MemStream. The outer stream therefore advances by the
		/// declared length however many bytes dfn consumes.
		/// </summary>
		public static void SerialDfn<T>(ref MemStream memStream, ref T dfn)
			where T : SheetDfn, new()
		{
			memStream.Serial(ref EntitySheet.tempInt32);
			if (EntitySheet.tempInt32 <= 0)
			{
				// A length of zero or less means no block; dfn keeps its prior value, which is
				// null for a field not yet set.
				return;
			}
			
			if (EntitySheet.tempInt32 + memStream.GetPos() > memStream.Length() + 4)
			{
				// For example, length 100 at position 50 in a 120-byte stream gives 150 > 124, so
				// the block is skipped.
				return;
			}
			
			if (dfn == null)
			{
				dfn = new T();
			}
			
			byte[] data = new byte[EntitySheet.tempInt32];
			for (int i = 0; i < EntitySheet.tempInt32; ++i)
			{
				// Only byte reads happen inside this loop, so tempInt32 keeps the length as the
				// loop bound; dfn.Serial, which may overwrite tempInt32, runs only after the copy.
				memStream.Serial(ref data[i]);
			}
			
			MemStream tempMemStream = new MemStream(data, data.Length, false);
			tempMemStream.Move(-4);
			dfn.Serial(ref tempMemStream);
		}
		
		/// <summary>
		/// Returns false for null, empty or unparsable text; Convert.ToBoolean accepts "true" and
		/// "false" in any letter case.
		/// </summary>
		public static bool StringToBoolean(string value)
		{
			bool b = false;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					b = Convert.ToBoolean(value);
				}
			}
			catch (Exception) { }
			return b;
		}
		
		public static bool Int32ToBoolead(Int32 value)
		{
			if(value == 0)
			{
				return false;
			}
			else
				return true;
		}
		
		/// <summary>
		/// Returns 0 for null, empty, non-numeric or out-of-range text; for example, "12" gives 12
		/// and "abc" gives 0.
		/// </summary>
		public static Int32 StringToInt32(string value)
		{
			Int32 i = 0;
			try
			{
				if (!string.IsNullOrEmpty(value))
				{
					i = Convert.ToInt32(value);
				}
			}
			catch
			{}
			return i;
		}

		public static string KeyToValue(string key)
		{
			return StringManagerParser.instance().GetSheetStringVal(key);
		}

	}
}
