/*
 * Turns attack-list sheets into lookups for skill attacks. CAttackListManager first loads a binary
 * map from keys to attack-list sheet IDs. On request, it builds and caches one CAttackList per
 * skill ID from the SheetManager. Each CAttackList wraps the sheet's entries and picks the attack
 * for a spell ID and level, with fallbacks when no exact level exists. Each CAttack resolves its
 * named animation-FX sets only when a property is first read.
 */
using System.Collections.Generic;
using BellaZo;
using UnityEngine;
using BattleModule;
using Common;

namespace T3GameClient
{
	/// <summary>
	/// The sheet's seven FX set names are resolved into AnimationFxSet objects lazily, and every
	/// property starts the build if it has not run yet.
	/// </summary>
	public class CAttack
	{
		public BellaZo.CAttackSheet	Sheet;

		// not construct when init
		bool							mIsBuild;
		AnimationFxSet                  mAttackBeginFX;
		AnimationFxSet					mAttackLoopFX;
		AnimationFxSet                  mAttackEndFX;
		AnimationFxSet                  mAttackStaticObjectCastFX;
		AnimationFxSet					mAttackFailFX;
		AnimationFxSet					mProjectileFX;
		AnimationFxSet					mImpactFX;

		public CAttack()
		{
		}

		public void Init(BellaZo.CAttackSheet sheet)
		{
			mAttackBeginFX = null;
			mAttackLoopFX = null;
			mAttackEndFX = null;
			mAttackStaticObjectCastFX = null;
			mAttackFailFX = null;
			mProjectileFX = null;
			mImpactFX = null;

			Sheet = sheet;
		}

		/// <summary>
		/// mIsBuild is set before the sheet check, so a null sheet is tried only once and every
		/// property then returns null.
		/// </summary>
		void BuildAttcak()
		{
			mIsBuild = true;

			if (Sheet == null) return;

			BuildAttackPart(Sheet.AttackBeginFX, ref mAttackBeginFX);
			BuildAttackPart(Sheet.AttackLoopFX, ref mAttackLoopFX);
			BuildAttackPart(Sheet.AttackEndFX, ref mAttackEndFX);
			BuildAttackPart(Sheet.AttackStaticObjectCastFX, ref mAttackStaticObjectCastFX);
			BuildAttackPart(Sheet.AttackFailFX, ref mAttackFailFX);
			BuildAttackPart(Sheet.projectileFX, ref mProjectileFX);
			BuildAttackPart(Sheet.ImpactFX, ref mImpactFX);
		}

		/// <summary>
		/// An empty name or an unknown sheet leaves fxSet as it is, which after Init is null; an
		/// existing set object is reused and initialised again.
		/// </summary>
		void BuildAttackPart(string sheetName, ref AnimationFxSet fxSet)
		{
			if (string.IsNullOrEmpty(sheetName))
				return;

			AnimationFxSetSheet fxSetSheet = Singleton<SheetManager>.GetInstance().GetAnimationFxSetSheet(sheetName);
			if (fxSetSheet != null)
			{
				if (fxSet == null)
				{
					fxSet = new AnimationFxSet();
				}

				fxSet.Init(fxSetSheet);
			}
		}

		public AnimationFxSet AttackBeginFX
		{
			get { if (!mIsBuild) BuildAttcak(); return mAttackBeginFX; }
		}
		public AnimationFxSet AttackLoopFX
		{
			get { if (!mIsBuild) BuildAttcak(); return mAttackLoopFX; }
		}
		public AnimationFxSet AttackEndFX
		{
			get { if (!mIsBuild) BuildAttcak(); return mAttackEndFX; }
		}
		public AnimationFxSet AttackStaticObjectCastFX
		{
			get { if (!mIsBuild) BuildAttcak(); return mAttackStaticObjectCastFX; }
		}
		public AnimationFxSet AttackFailFX
		{
			get { if (!mIsBuild) BuildAttcak(); return mAttackFailFX; }
		}
		public AnimationFxSet ProjectileFX
		{
			get { if (!mIsBuild) BuildAttcak(); return mProjectileFX; }
		}
		public AnimationFxSet ImpactFX
		{
			get { if (!mIsBuild) BuildAttcak(); return mImpactFX; }
		}
	}

	/// <summary>
	/// Equality and ordering compare only ID, through the operators of CAttackIDSheet.
	/// </summary>
	public class CAttackListEntry
	{
		public CAttackIDSheet ID;
		public CAttack Attack;

		public CAttackListEntry()
		{
			ID = new CAttackIDSheet();
			Attack = new CAttack();
		}
		public CAttackListEntry(CAttackIDSheet id)
		{
			ID = id;
			Attack = new CAttack();
		}

		public override bool Equals(object o)
		{
			CAttackListEntry rhs = o as CAttackListEntry;
			if ((object)rhs != null)
			{
				return this == rhs;
			}
			return false;
		}
		/// <summary>
		/// Every entry returns the same hash, which stays consistent with Equals comparing IDs
		/// only.
		/// </summary>
		public override int GetHashCode()
		{
			return 0;
		}
		public static bool operator ==(CAttackListEntry lhs, CAttackListEntry rhs) { return lhs.ID == rhs.ID; }
		public static bool operator !=(CAttackListEntry lhs, CAttackListEntry rhs) { return lhs.ID != rhs.ID; }
		public static bool operator >(CAttackListEntry lhs, CAttackListEntry rhs) { return lhs.ID > rhs.ID; }
		public static bool operator <(CAttackListEntry lhs, CAttackListEntry rhs) { return lhs.ID < rhs.ID; }

	}


	public class CAttackList
	{
        /// <summary>
        /// Level threshold that chooses between the two fallbacks in GetAttackFromID.
        /// </summary>
        public static int mMaxSkillLevel = 60;
		public AttackListSheet mAttackSheet;
		public List<CAttackListEntry> Attacks;

		public CAttackList()
		{
		}

		public void Init(AttackListSheet attack)
		{
			mAttackSheet = attack;
			BuildAttackList();
		}

		/// <summary>
		/// Leaves Attacks null when there is no sheet; otherwise pairs each sheet entry's ID with a
		/// CAttack initialised from that entry's sheet.
		/// </summary>
		void BuildAttackList()
		{
            if (mAttackSheet == null)
            {
                return;
            }

            Attacks = new List<CAttackListEntry>();
            if (mAttackSheet.Attacks != null)
            {
                for (int i = 0; i < mAttackSheet.Attacks.Count; ++i)
                {
                    CAttackListEntry Entry = new CAttackListEntry(mAttackSheet.Attacks[i].ID);
                    Entry.Attack.Init(mAttackSheet.Attacks[i].Attack);

                    Attacks.Add(Entry);
                }
            }
		}

		/// <summary>
		/// Tries an exact match on spell ID and level first. Above mMaxSkillLevel it falls back to
		/// the same spell at level mMaxSkillLevel + 1. Otherwise it falls back to the first entry,
		/// if that entry has the spell ID and a level below mMaxSkillLevel. With entries at levels
		/// 1 and 61, level 75 returns the level-61 attack, while levels 30 and 60 return the
		/// level-1 attack.
		/// </summary>
		public CAttack GetAttackFromID(short id, short level)
		{
			if (mAttackSheet == null)
			{
				return null;
			}

			if (Attacks == null)
			{
				// delay loading no event build 
				BuildAttackList();
			}

			for (int i = 0; i < Attacks.Count; ++i)
			{
				if (id == Attacks[i].ID.AttackInfo.SpellInfo.ID)
				{
					if (level == Attacks[i].ID.AttackInfo.SpellInfo.Level)
					{
						return Attacks[i].Attack;
					}
				}
			}

            if (level > mMaxSkillLevel)
            {
                for (int i = 0; i < Attacks.Count; ++i)
                {
                    if (id == Attacks[i].ID.AttackInfo.SpellInfo.ID)
                    {
                        //找到大于填表等级的最小等级小的最近的技能动作
                        if (mMaxSkillLevel + 1 == Attacks[i].ID.AttackInfo.SpellInfo.Level)
                        {
                            return Attacks[i].Attack;
                        }
                    }
                }
            }
            else if (Attacks.Count > 0)
            {
                if (id == Attacks[0].ID.AttackInfo.SpellInfo.ID)
                {
                    if (Attacks[0].ID.AttackInfo.SpellInfo.Level < mMaxSkillLevel)
                    {
                        return Attacks[0].Attack;
                    }
                }
            }

			return null;
		}

		/// <summary>
		/// Matches the whole ID with the == operator of CAttackIDSheet, then falls back to the
		/// first entry when only the spell ID agrees.
		/// </summary>
		public CAttack GetAttackFromID(CAttackIDSheet id)
		{
			if (mAttackSheet == null)
			{
				return null;
			}

			if (Attacks == null)
			{
				// delay loading no event build 
				BuildAttackList();
			}

			for (int i = 0; i < Attacks.Count; ++i)
			{
				if (id == Attacks[i].ID)
				{
					return Attacks[i].Attack;
				}
			}

			if (Attacks.Count > 0)
			{
				if (id.AttackInfo.SpellInfo.ID == Attacks[0].ID.AttackInfo.SpellInfo.ID)
				{
					return Attacks[0].Attack;
				}
			}

			return null;
		}

		/// <summary>
		/// Reports the first entry's spell ID, or 0 when there is no sheet or no entry.
		/// </summary>
		public int GetSkillID()
		{
			if (mAttackSheet == null)
			{
				return 0;
			}

			if (Attacks == null)
			{
				// delay loading no event build 
				BuildAttackList();
			}

			if (Attacks.Count > 0)
			{
				return Attacks[0].ID.AttackInfo.SpellInfo.ID;
			}
			return 0;
		}
	}

	/// <summary>
	/// Init must run before Load, Clear or any lookup, since it creates the sheet-ID map those
	/// methods use.
	/// </summary>
	public class CAttackListManager : Singleton<CAttackListManager>
	{
		// Key : skill id.  Element: All Attack
		public Dictionary<int, CAttackList> AttackMap = new Dictionary<int, CAttackList>();
		private bool IsInited = false;
		/// <summary>
		/// Maps each key read by Load to the ID of an AttackListSheet; GetAttackList looks it up by
		/// skill ID.
		/// </summary>
		private Dictionary<uint, uint> mSheetId2AttckId;

		public CAttackListManager()
		{

		}

		public void Init()
		{
			AttackMap = new Dictionary<int, CAttackList>();
			mSheetId2AttckId = new Dictionary<uint, uint>();
			IsInited = false;
			Clear();
		}

		public void Clear()
		{
			mSheetId2AttckId.Clear();

			Reset();
			IsInited = false;
		}

		/// <summary>
		/// Reads a uint count followed by that many pairs of uint key and sheet ID, and a repeated
		/// key keeps its first sheet ID. A second Load is refused until Clear resets IsInited.
		/// </summary>
		public void Load(byte[] bytes)
		{
			if (IsInited)
			{
				Common.DebugLog.LogWarning("dup Init CattackMap");
				return;
			}

			ZenraLix.MemStream lStream = new ZenraLix.MemStream(bytes, bytes.Length, false);

			uint lCount = 0;
			lStream.Serial(ref lCount);
			for (uint i = 0; i < lCount; i++)
			{
				uint lSheetId = 0;
				uint lAttackId = 0;
				lStream.Serial(ref lSheetId);
				lStream.Serial(ref lAttackId);
				if(mSheetId2AttckId == null)
					mSheetId2AttckId = new Dictionary<uint, uint>();
                if (mSheetId2AttckId.ContainsKey(lSheetId) == false)
                {
                    mSheetId2AttckId.Add(lSheetId, lAttackId);
                }
			}
			IsInited = true;
		}

		public void Reset()
		{
			AttackMap.Clear();
		}

		/// <summary>
		/// Caches one CAttackList per skill ID. For an unknown skill ID, TryGetValue leaves
		/// attackId at 0; when no sheet is found nothing is cached, so the lookup runs again on the
		/// next call.
		/// </summary>
		public CAttackList GetAttackList(int skillID, int level)
		{
			CAttackList attack = null;
			if (AttackMap.TryGetValue(skillID, out attack))
			{
				return attack;
			}

			uint attackId;
			mSheetId2AttckId.TryGetValue((uint)skillID, out attackId);
			AttackListSheet attackSheet = Singleton<SheetManager>.GetInstance().GetSheetByID(attackId) as AttackListSheet;
			if (attackSheet == null)
			{
				return null;
			}

			CAttackList attackList = new CAttackList();
			attackList.Init(attackSheet);

			AttackMap.Add(skillID, attackList);

			return attackList;
		}

		/// <summary>
		/// The skill ID also serves as the spell ID matched inside the list.
		/// </summary>
		public CAttack GetAttackFromID(short skillID, short level)
		{
			CAttackList attackList = GetAttackList(skillID, level);
			if (attackList == null)
			{
				return null;
			}

			return attackList.GetAttackFromID(skillID, level);
		}

	};
}
