/*
 * Holds per-entity display data. UnionBars packs a current and a max value into one 64-bit field.
 * EnttityBars stores names, HP/MP, quest icon, VIP, title, guild and team strings, plus status
 * flags decoded from a bitmask. Init and Reset restore the same defaults, while
 * ResetOnStringAvailableInfo clears only the text fields.
 */
using System;
using System.Security;
using ZentaRix;

namespace T3GameClient
{
	/// <summary>
	/// 位条
	/// </summary>
	public struct UnionBars
	{
		//High 32		current
		//Low 32		max
		public long BarsValue;

		/// <summary>
		/// Max lives in the low 32 bits. Example: 0x0000006400000032 reads as current 100 and max
		/// 50. The setter clears the low half, then adds the value.
		/// </summary>
		public int ValueMax
		{
			get
			{
				return (Int32) BarsValue;
			}

			set
			{
				long changeMax = value;
				BarsValue = BarsValue & unchecked((long) 0xFFFFFFFF00000000);
				BarsValue = BarsValue + changeMax;
			}
		}

		/// <summary>
		/// Current lives in the high 32 bits; the setter keeps the low half and adds the value
		/// shifted up.
		/// </summary>
		public int ValueCurrent
		{
			get
			{
				return (Int32) (BarsValue >> 32);
			}

			set
			{
				long changeCur = value;
				BarsValue = BarsValue & 0x00000000FFFFFFFF;
				BarsValue = BarsValue + (changeCur << 32);
			}
		}
	}

	public class EnttityBars
	{
		#region attribute
		bool mIsGM = false; // 是否SU

		bool mIsVipMember = false; // 是否VIP

		bool mIsInTeam = false;

		public string mRealName { get; set; }
		public string mShowName { get; set; }
		public int mCurHP { get; set; }
		public int mMaxHP { get; set; }
		public int mCurMP { get; set; }
		public int mMaxMP { get; set; }
		public UInt32 mQuestStateIcon { get; set; }

		//VIP等级
		public string mVipLevel { get; set; }
		//称号名称
		public string mTiltle { get; set; }
		//称号图片名称
		public string mTiltleIcon { get; set; }
		//公会名称
		public string mGuildName { get; set; }
		//材料
		public string mMaterial { get; set; }
		//队伍名称
		public string mTeamName { get; set; }

		public bool mIsTeamLeader { get; set; }


		public EnttityBars()
		{
			mRealName = string.Empty;
			mShowName = string.Empty;
			mCurHP = 0;
			mMaxHP = 0;
			mCurMP = 0;
			mMaxMP = 0;
			mQuestStateIcon = 0;
			mVipLevel = string.Empty;
			mTiltle = string.Empty;
			mTiltleIcon = string.Empty;
			mGuildName = string.Empty;
		}

		/// <summary>
		/// Write-only. Bit 0 sets VIP, bit 1 GM, bit 2 in team, bit 3 team leader; for example, 5
		/// marks VIP and in team.
		/// </summary>
		public int mStatusSlot
		{
			set 
			{
				mIsVipMember = ((value & 0x01) != 0);
				mIsGM = ((value & 0x02) != 0);
				mIsInTeam = ((value & 0x04) != 0);
				mIsTeamLeader = ((value & 0x08) != 0);
			}
		}
		#endregion

		#region interface
		
		public bool isGM
		{
			get { return mIsGM; }
		}

		public bool isVipMember
		{
			get { return mIsVipMember; }
		}

		public bool isImTeam
		{
			get { return mIsInTeam; }
		}

		public bool isTeamLeader
		{
			get { return mIsTeamLeader; }
		}

		public void Init()
		{
			InitCommon ();
		}

		/// <summary>
		/// Identical to Init; both reset names, HP/MP and strings but leave the status flags.
		/// </summary>
		public void Reset() 
		{
			InitCommon();
		}

		/// <summary>
		/// Clears the text fields and quest icon but keeps HP/MP and the status flags.
		/// </summary>
		public void ResetOnStringAvailableInfo()
		{
			mRealName = string.Empty;
			mShowName = string.Empty;
			mQuestStateIcon = 0;
			mTeamName = string.Empty;
			mVipLevel = string.Empty;
			mTiltle = string.Empty;
			mTiltleIcon = string.Empty;
			mGuildName = string.Empty;
		}

		private void InitCommon()
		{
			mRealName = string.Empty;
			mShowName = string.Empty;
			mCurHP = 0;
			mMaxHP = 0;
			mCurMP = 0;
			mMaxMP = 0;
			mQuestStateIcon = 0;
			mTeamName = string.Empty;
			mVipLevel = string.Empty;
			mTiltle = string.Empty;
			mTiltleIcon = string.Empty;
			mGuildName = string.Empty;
		}

		public void SetShowName(string name)
		{
			mShowName = name;
		}

		public void SetRealName(string name)
		{
			mRealName = name;
		}

		/// <summary>
		/// Maximum comes first, then current.
		/// </summary>
		public void SetHp(int maxHp, int currentHp)
		{
			mMaxHP = maxHp;
			mCurHP = currentHp;
		}

		public void SetMp(int maxMp, int currentMp)
		{
			mMaxMP = maxMp;
			mCurMP = currentMp;
		}
		#endregion
	}
}
