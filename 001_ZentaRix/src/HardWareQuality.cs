/*
 * Chooses one of four graphics presets (0 strongest to 3 weakest) from the device's processor
 * count, memory size and an optional CPU-name table, then keeps the user's per-setting choices in
 * PlayerPrefs. InitQalityInfo creates the preset objects, GetHardWarePerformance computes the
 * hardware level, and LoadQalityInfo fills the presets from XML or built-in defaults before
 * calling ComputeHardwarePerformance. ComputeHardwarePerformance picks the active level and makes
 * mCurQuality point at that preset. LoadCpuyInfo can shift the level afterwards. The public
 * properties read and write mCurQuality and PlayerPrefs, and a stored value always takes
 * precedence over the preset's value when read back. SetQualityAll pushes the chosen terrain,
 * camera and shadow settings into the scene once per initialisation.
 */
using Assets.Scripts.Logic.Utility;
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;
/// <summary>
/// All state is static and shared by the whole client, so every caller sees and changes the same
/// current preset.
/// </summary>
public class HardWareQuality
{
	/// <summary>
	/// Hardware level numbers: 0 is the strongest hardware, higher numbers are weaker.
	/// </summary>
	public enum Level
	{
		L2 = 2,
	}

	/// <summary>
	/// HIGH_LEVEL is the highest level number, the weakest hardware.
	/// </summary>
	public enum HardLevel
	{
		HIGH_LEVEL = 2,
	}
	#region SystemSetting
	/// <summary>
	/// Keys under which user choices are stored as strings. ClearAllPlayerPrefs deletes all of
	/// these plus "T3SS.FX", but it never deletes SSResVer or SSCpuVer. Those two keys hold the
	/// resource version that decides when the other keys are wiped.
	/// </summary>
	public const string SSQualityLevelKey = "T3SS.QualityLevel";
	public const string SSVisiblePlayerKey = "T3SS.VISIBLEPLAYER";
	public const string SSVisiblePetKey = "T3SS.VisiblePetKey";
	public const string SSVisibleOgreCount = "T3SS.VisibleOgreCount";
	public const string SSPlayHeightlight = "T3SS.PlayHeightlight";
	public const string SSFashion ="T3SS.Fashion";
	public const string SSPlayFloodlight = "T3SS.PlayFloodlight";
    public const string SSCurAntiAliasing = "T3SS.CurAntiAliasing";
	public const string SSSkyEffectLevel = "T3SS.SkyEffectLevel";
	public const string SSShadowQuality = "T3SS.ShadowQuality";
	public const string SSMaxCinemaWeight = "T3SS.MaxCinemaWeight";
	public const string SSCinemaShow = "T3SS.CinemaShow";
	public const string SSFlyFx = "T3SS.FlyFx";
	public const string SSResVer = "T3SS.QualityResVer";
	public const string SSCpuVer = "T3SS.cpuResVer";
	
	#endregion

	#region CPU Info
	/// <summary>
	/// These are placeholder values until GetHardWarePerformance overwrites them. mCpuQuality and
	/// mMemoryQuality use the same 0 (best) to 3 (worst) scale as the quality levels.
	/// </summary>
	private static int mCpuQuality = 1;
	private static int mMemoryQuality = 1;
	private static int mCpuCount = 2;
	private static int mMemorySize = 1024;
	private static int mGpuRenderTargetCount = 2;
	#endregion

	#region QualityLevel
	/// <summary>
	/// mCurQualityLevel is the level handed to Unity's QualitySettings. mMaxQualityLevel is the
	/// memory-derived floor that SetQualityLevel will not go below numerically. mBaseHardWareLevel
	/// and mSpeHardWareLevel are the two candidates that SetHardWareLevel chooses between.
	/// mSystemLevel selects the preset in SetCurSysQualityInfo().
	/// </summary>
	private static int mCurQualityLevel = 0;
	private static int mMaxQualityLevel = 0;
	private static int mHardWareLevel = 0;
	private static int mBaseHardWareLevel = 0;
	private static int mSpeHardWareLevel = 0;
	private static int mSystemLevel = 0;
	public static int mMinPlayerCount = 0;

	/// <summary>
	/// The four presets are indexed 0 to 3. After a level is selected, mCurQuality is the same
	/// object as one of them, not a copy. Property setters that write through mCurQuality therefore
	/// change that preset itself until FillDefaultData or an XML load replaces the values.
	/// </summary>
	private static QualityInfo mHighQuality;
	private static QualityInfo mMediumQuality;
	private static QualityInfo mLowQuality;
	private static QualityInfo mVeryLowQuality;
	private static QualityInfo mCurQuality;
	/// <summary>
	/// This holds the CPU table parsed by LoadCpuyInfo. It is kept so its ResolutionOpen flag and
	/// entries stay reachable after parsing.
	/// </summary>
	private static CpuInfoList m_cpulist;

	/// <summary>
	/// Returns 0 until a preset exists, which happens once InitQalityInfo has run.
	/// </summary>
	public static int ParticleBalanceCount
	{
		get
		{
			if (mCurQuality == null)
				return 0;

			return mCurQuality.mParticleBalanceCount;
		}
	}


	/// <summary>
	/// On every read, a stored PlayerPrefs value is parsed and copied into the current preset, so a
	/// saved choice overrides the preset default. A value that fails to parse is logged and the
	/// preset's value is returned instead. The stored value is not re-clamped when it is read.
	/// </summary>
	public static int CurPlayerCount
	{
		get
		{
			if (mCurQuality == null)
				return 0;

			if (HasKey(SSVisiblePlayerKey))
			{
				string strCount = PlayerPrefs.GetString(SSVisiblePlayerKey);
				if (!string.IsNullOrEmpty(strCount))
				{
					try
					{
						mCurQuality.mCurPlayerCount = Convert.ToInt32(strCount);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}
			return mCurQuality.mCurPlayerCount;
		}
		// Negative values are ignored. Larger values are capped by the hardware-level preset, not
		// the selected one. For example, setting 50 at hardware level 1 with default data stores
		// 30. The result is saved to disk immediately.
		set
		{
			if (mCurQuality == null)
				return;

			if (value < 0)
				return;

			int targetValue = value;
			if (targetValue > HardWareMaxPlayerCount)
				targetValue = HardWareMaxPlayerCount;

			PlayerPrefs.SetString(SSVisiblePlayerKey, targetValue.ToString());
			PlayerPrefs.Save();
			mCurQuality.mCurPlayerCount = targetValue;
		}

	}

		

	/// <summary>
	/// This reads the current preset directly and is not persisted. The setter is private and
	/// unused here, so the value only changes when the preset changes.
	/// </summary>
	public static int VisibleEntityChangeRate
	{
		get
		{
			return mCurQuality.mVisibleEntityChangeRate;
		}

		private set
		{
			mCurQuality.mVisibleEntityChangeRate = value;
		}
	}

	/// <summary>
	/// This follows the same read-back pattern as CurPlayerCount, but returns 5 when no preset
	/// exists. The setter caps the value at HardWareMaxPetCount, for example 20 becomes 15 at
	/// hardware level 1 with default data.
	/// </summary>
	public static int CurPetCount
	{
		get
		{
			if (mCurQuality == null)
				return 5; 

			if (HasKey(SSVisiblePetKey))
			{
				string strCount = PlayerPrefs.GetString(SSVisiblePetKey);
				if (!string.IsNullOrEmpty(strCount))
				{
					try
					{

						mCurQuality.mCurPetCount = Convert.ToInt32(strCount);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}

			return mCurQuality.mCurPetCount;
		}
		set
		{
			if (mCurQuality == null)
				return;

			if (value < 0)
				return;

			int targetValue = value;
			if (targetValue > HardWareMaxPetCount)
				targetValue = HardWareMaxPetCount;

			PlayerPrefs.SetString(SSVisiblePetKey, targetValue.ToString());
			PlayerPrefs.Save();
			mCurQuality.mCurPetCount = targetValue;
		}
	}
	public static int VisiblePetChangeRate
	{
		get
		{
			return mCurQuality.mVisiblePetChangeRate;
		}

		private set
		{
			mCurQuality.mVisiblePetChangeRate = value;
		}
	}
	/// <summary>
	/// The getter follows the usual stored-value-wins pattern. The setter also switches the main
	/// camera's bloom on or off through SetFloodLight, so the effect changes immediately instead of
	/// only being recorded.
	/// </summary>
	public static bool PlayFloodlight
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey(SSPlayFloodlight))
			{
				string strFloodlight = PlayerPrefs.GetString(SSPlayFloodlight);
				if (!string.IsNullOrEmpty(strFloodlight))
				{
					try
					{
						mCurQuality.mPlayFloodlight = Convert.ToBoolean(strFloodlight);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}

			return mCurQuality.mPlayFloodlight;
		}
		set
		{
			if (mCurQuality == null)
				return;

			PlayerPrefs.SetString(SSPlayFloodlight, value.ToString());
			PlayerPrefs.Save();
			mCurQuality.mPlayFloodlight = value;

			// 泛光
			SetFloodLight(value);
		}
	}

	/// <summary>
	/// A stored "True" or "False" string overrides the preset flag. The setter saves at once but
	/// does not touch the scene; SetShadowQuality is the call that affects rendering.
	/// </summary>
	public static bool ShadowQuality
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey(SSShadowQuality))
			{
				string strShadow = PlayerPrefs.GetString(SSShadowQuality);
				if (!string.IsNullOrEmpty(strShadow))
				{
					try
					{
						mCurQuality.mShadowQuality = Convert.ToBoolean(strShadow);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}

			return mCurQuality.mShadowQuality;
		}
		set
		{
            PlayerPrefs.SetString(SSShadowQuality, value.ToString());
			PlayerPrefs.Save();
			mCurQuality.mShadowQuality = value;
		}
	}

	/// <summary>
	/// This is another stored-value-wins flag. Assigning it only records the choice in PlayerPrefs
	/// and in the preset.
	/// </summary>
	public static bool SkyEffectLevel
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey(SSSkyEffectLevel))
			{
				string strSkyEffectLevel = PlayerPrefs.GetString(SSSkyEffectLevel);
				if (!string.IsNullOrEmpty(strSkyEffectLevel))
				{
					try
					{
						mCurQuality.mSkyEffectLevel = Convert.ToBoolean(strSkyEffectLevel);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}

			return mCurQuality.mSkyEffectLevel;
		}
		set
		{
			if (mCurQuality == null)
				return;

			PlayerPrefs.SetString(SSSkyEffectLevel, value.ToString());
			PlayerPrefs.Save();
			mCurQuality.mSkyEffectLevel = value;
		}
	}

	/// <summary>
	/// The getter never reads PlayerPrefs, although the setter writes there. The setter caps the
	/// value at the preset's current maximum and then overwrites that maximum, so the weight can
	/// only go down. For example, a preset at 3 set to 1 becomes 1, and a later request for 3 still
	/// yields 1 until the preset values are refilled.
	/// </summary>
	public static int MaxCinemaWeight
	{
		get
		{
			if (mCurQuality == null)
				return 0;

			return mCurQuality.mMaxCinemaWeight;
		}
		set
		{
			if (mCurQuality == null)
				return;

			if (value < 0)
				return;

			int targetValue = value;
			if (targetValue > mCurQuality.mMaxCinemaWeight)
				targetValue = mCurQuality.mMaxCinemaWeight;

			PlayerPrefs.SetString(SSMaxCinemaWeight, targetValue.ToString());
			PlayerPrefs.Save();
			mCurQuality.mMaxCinemaWeight = targetValue;
		}
	}

	/// <summary>
	/// This is a stored-value-wins flag under SSCinemaShow. UpdateQualityPlayerPrefs does not reset
	/// it, so a level change keeps the user's choice.
	/// </summary>
	public static bool IsCinema
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey(SSCinemaShow))
			{
				string strCinema = PlayerPrefs.GetString(SSCinemaShow);
				if (!string.IsNullOrEmpty(strCinema))
				{
					try
					{
						mCurQuality.mIsCinema = Convert.ToBoolean(strCinema);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}

			return mCurQuality.mIsCinema;
		}
		set
		{
			if (mCurQuality == null)
				return;

			PlayerPrefs.SetString(SSCinemaShow, value.ToString());
			PlayerPrefs.Save();
			mCurQuality.mIsCinema = value;
		}
	}

	/// <summary>
	/// This is a stored-value-wins flag. UpdateQualityPlayerPrefs resets it to the preset value
	/// whenever SetQualityLevel changes the level.
	/// </summary>
	public static bool IsFlyFx
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey(SSFlyFx))
			{
				string strFxShow = PlayerPrefs.GetString(SSFlyFx);
				if (!string.IsNullOrEmpty(strFxShow))
				{
					try
					{
						mCurQuality.mIsFlyFx = Convert.ToBoolean(strFxShow);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}

			return mCurQuality.mIsFlyFx;
		}
		set
		{
			if (mCurQuality == null)
				return;

			PlayerPrefs.SetString(SSFlyFx, value.ToString());
			PlayerPrefs.Save();
			
			mCurQuality.mIsFlyFx = value;
		}
	}

	/// <summary>
	/// The particle level comes straight from the preset, 0 for high down to 3 for very low in the
	/// default data. It returns 0 when no preset exists.
	/// </summary>
	public static int ParticleLevel
	{
		get
		{
			if (mCurQuality == null)
				return 0;

			return mCurQuality.mParticleLevel;
		}
	}

	/// <summary>
	/// This uses the "T3SS.FX" key through SysSetPlayerPrefsManager rather than reading a
	/// PlayerPrefs string directly. The setter routes through SetParticleFxQuality, so assigning it
	/// also reconfigures FxManager.
	/// </summary>
	public static bool IsFxShow
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey("T3SS.FX"))
				mCurQuality.mIsFxShow = GetFXShow();

			return mCurQuality.mIsFxShow;
		}
		set
		{
			if (mCurQuality == null)
				return;
			SetParticleFxQuality(value);
			mCurQuality.mIsFxShow = value;
		}
	}

	/// <summary>
	/// This is a stored-value-wins flag under SSFashion. A level change through SetQualityLevel
	/// leaves it alone.
	/// </summary>
	public static bool IsFashion
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey(SSFashion))
			{
				string strFashion = PlayerPrefs.GetString(SSFashion);
				if (!string.IsNullOrEmpty(strFashion))
				{
					try
					{
						mCurQuality.mIsFashion = Convert.ToBoolean(strFashion);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}

			return mCurQuality.mIsFashion;
		}
		set
		{
			if (mCurQuality == null)
				return;

			PlayerPrefs.SetString(SSFashion, value.ToString());
			PlayerPrefs.Save();
			mCurQuality.mIsFashion = value;
		}
	}

	/// <summary>
	/// This is a stored-value-wins flag. UpdateQualityPlayerPrefs resets it to the preset value on
	/// an explicit level change.
	/// </summary>
	public static bool PlayHeightlight
	{
		get
		{
			if (mCurQuality == null)
				return false;

			if (HasKey(SSPlayHeightlight))
			{
				string strHeightlight = PlayerPrefs.GetString(SSPlayHeightlight);
				if (!string.IsNullOrEmpty(strHeightlight))
				{
					try
					{
						mCurQuality.mPlayHeightlight = Convert.ToBoolean(strHeightlight);
					}
					catch (Exception e)
					{
						DebugLog.LogException(e.Message.ToString());
					}
				}
			}
			return mCurQuality.mPlayHeightlight;
		}
		set
		{
			if (mCurQuality == null)
				return;

			PlayerPrefs.SetString(SSPlayHeightlight, value.ToString());
			PlayerPrefs.Save();
			mCurQuality.mPlayHeightlight = value;
		}
	}

	public static int BubbleChatCount
	{
		get
		{
			if (mCurQuality == null)
				return 0;

			return mCurQuality.mBubbleChatCount;
		}
	}

	public static int HeadBarCount
	{
		get
		{
			if (mCurQuality == null)
				return 0;

			return mCurQuality.mHeadBarCount;
		}
	}

	/// <summary>
	/// This comes from the preset only, with no persisted override. The default data turns it off
	/// for levels 2 and 3.
	/// </summary>
	public static bool PlayOtherFx
	{
		get
		{
			if (mCurQuality == null)
				return false;

			return mCurQuality.mPlayOtherFx;
		}
	}

	public static bool PlayBuffFx
	{
		get
		{
			if (mCurQuality == null)
				return false;

			return mCurQuality.mPlayBuffFx;
		}
	}

	/// <summary>
	/// The getter returns only the preset value and never reads SSVisibleOgreCount back. The setter
	/// caps the value at mMaxOgreCount, for example 70 becomes 60 at level 0 with default data.
	/// </summary>
	public static int CurOgreCount
	{
		get
		{
			if (mCurQuality == null)
				return 0;

			return mCurQuality.mCurOgreCount;
		}
		set
		{
			if (mCurQuality == null)
				return;

			if (value < 0)
				return;

			int targetValue = value;
			if (targetValue > mCurQuality.mMaxOgreCount)
				targetValue = mCurQuality.mMaxOgreCount;

			PlayerPrefs.SetString(SSVisibleOgreCount, targetValue.ToString());
			PlayerPrefs.Save();
			mCurQuality.mCurOgreCount = targetValue;
		}
	}

    /// <summary>
    /// Besides saving, the setter pushes the value to QualitySettings.antiAliasing. Every default
    /// preset has a maximum of 1, so with default data a request for 4 is stored and applied as 1.
    /// </summary>
    public static int CurAntiAliasing
    {
        get
        {
            if (mCurQuality == null)
                return 0;

            return mCurQuality.mCurAntiAliasing;
        }
        set
        {
            if (mCurQuality == null)
                return;

            if (value < 0)
                return;

            int targetValue = value;
            if (targetValue > mCurQuality.mMaxAntiAliasing)
                targetValue = mCurQuality.mMaxAntiAliasing;

            PlayerPrefs.SetString(SSCurAntiAliasing, targetValue.ToString());
            PlayerPrefs.Save();
            mCurQuality.mCurAntiAliasing = targetValue;
            QualitySettings.antiAliasing = targetValue;      
        }
    }

    public static int MaxAntiAliasing
    {
        get
        {
            if (mCurQuality == null)
                return 0;

            return mCurQuality.mMaxAntiAliasing;
        }
    }

    /// <summary>
    /// Returns 100 when no preset exists. Otherwise it returns the preset's limit, from 200 at
    /// level 0 down to 20 at level 3 with default data.
    /// </summary>
    public static int MaxEventInvokePF
    {
        get
        {
            if (mCurQuality == null)
                return 100;

            return mCurQuality.mMaxEventInvokePF;
        }
    }


	/// <summary>
	/// This looks up the preset for HardWareLevel, not the user-selected level. A zero maximum is
	/// taken to mean the presets were never filled, so the built-in defaults are loaded before the
	/// lookup is repeated. A HardWareLevel outside 0 to 3 falls back to mCurQuality through
	/// GetQualityLevel.
	/// </summary>
	public static int HardWareMaxPlayerCount
    {
        get
        {
            if (GetQualityLevel(HardWareLevel).mMaxPlayerCount == 0)
            {
                FillDefaultData();
            }
            return GetQualityLevel(HardWareLevel).mMaxPlayerCount;
        }
    }

	public static int HardWareMaxPetCount
	{
		get
		{
			return GetQualityLevel(HardWareLevel).mMaxPetCount;
		}
	}

	public static int HardWareCurOgreCount
	{
		get
		{
			return GetQualityLevel(HardWareLevel).mCurOgreCount;
		}
	}

	/// <summary>
	/// InitQalityInfo sets this to 5. Nothing else in this class changes it.
	/// </summary>
	public static int HardWareMinPlayerCount
	{
		get
		{
			return mMinPlayerCount;
		}

		private set
		{
			mMinPlayerCount = value;
		}
	}

	#endregion

	/// <summary>
	/// InitQalityInfo sets this flag and SetQualityAll clears it, so the scene settings are applied
	/// once per initialisation.
	/// </summary>
	public static bool mIsFirst = false;

    /// <summary>
    /// SetResolution() records the target screen size, and SetResolution(bool) reapplies it in full
    /// screen.
    /// </summary>
    public static bool ChangeResolutioned = false;
    private static int DesScreenWidth;
    private static int DesScreenHigh;

    public static bool mSplitSceneLoaded = false;
  
	public static bool HasKey(string key)
	{
		return PlayerPrefs.HasKey(key);
	}

	/// <summary>
	/// Levels 0 to 3 map to the four presets. Any other number returns the current preset. A preset
	/// that is still null yields null.
	/// </summary>
	private static QualityInfo GetQualityLevel(int level)
	{
		QualityInfo quality = null;
		switch (level)
		{
			case 0:
				if (mHighQuality != null)
					quality = mHighQuality;
				break;
			case 1:
				if (mMediumQuality != null)
					quality = mMediumQuality;
				break;
			case 2:
				if (mLowQuality != null)
					quality = mLowQuality;
				break;
			case 3:
				if (mVeryLowQuality != null)
					quality = mVeryLowQuality;
				break;
			default:
				if (mCurQuality != null)
					quality = mCurQuality;
				break;
		}
		return quality;
	}

	public static int CurQualityLevel
	{
		get
		{
			return mCurQualityLevel;
		}
	}

	/// <summary>
	/// Only this class changes the hardware level, through GetHardWarePerformance, LoadCpuyInfo and
	/// SetHardWareLevel.
	/// </summary>
	public static int HardWareLevel
	{
		get
		{
			return mHardWareLevel;
		}

		private set
		{
			mHardWareLevel = value;
		}
	}

	/// <summary>
	/// A mode equal to 0 selects the base level, and multiplayer selects the special level. After a
	/// CPU-table match, the special level is one step weaker, capped at 3; otherwise the two levels
	/// are equal. Any other mode keeps the current level, and the preset is reselected in every
	/// case.
	/// </summary>
	public static void SetHardWareLevel(EPlayerType mode)
	{
		if (mode == 0)
		{
			HardWareLevel = mBaseHardWareLevel;
		}
		else if (mode == EPlayerType.multiplayer)
		{
			HardWareLevel = mSpeHardWareLevel;
		}

		SetSystemLevel(HardWareLevel);
	}



	/// <summary>
	/// This replaces all five preset references with new objects and marks the next SetQualityAll
	/// call to run. It must run before FillDefaultData, which writes into these objects and would
	/// fail on null references.
	/// </summary>
	public static void InitQalityInfo()
	{
		mIsFirst = true;
        ChangeResolutioned = false;

		mHighQuality = new QualityInfo();
		mMediumQuality = new QualityInfo();
		mLowQuality = new QualityInfo();
		mVeryLowQuality = new QualityInfo();
		mCurQuality = new QualityInfo();
		HardWareMinPlayerCount = 5;
	}

	/// <summary>
	/// This overwrites fields on the existing preset objects without replacing them, so mCurQuality
	/// keeps pointing at the same object with refreshed values. The values shrink steadily toward
	/// level 3, for example the maximum players go 40, 30, 20, 10.
	/// </summary>
	public static void FillDefaultData()
	{
		mHighQuality.mTerrainPixelError = 90;
		mHighQuality.mTerrainDetailObjectDraw = true;
		mHighQuality.mTerrainDetailDensity = 1f;
		mHighQuality.mTerrainDetailDistance = 35;
		mHighQuality.mTerrainTreeDistance = 35;
		mHighQuality.mTerrainLayerCullDistance = 70f;
		mHighQuality.mFlyObjectLayerClipDistance = 50f;
		mHighQuality.mMonsterLayerCullDistance = 50f;
		mHighQuality.mNPCLayerCullDistance = 50f;
		mHighQuality.mStaticEffectLayerCullDistance = 50f;
		mHighQuality.mVegetationLayerCullDistance = 50f;
		mHighQuality.mWaterLayerCullDistance = 50f;
		mHighQuality.mAnimationLayerCullDistance = 50f;
		mHighQuality.mParticleBalanceCount = 64;
		mHighQuality.mMaxPlayerCount = 40;
		mHighQuality.mCurPlayerCount = 20;
		mHighQuality.mVisibleEntityChangeRate = 5;
		mHighQuality.mMaxPetCount = 20;
		mHighQuality.mCurPetCount = 15;
		mHighQuality.mVisiblePetChangeRate = 5;
		mHighQuality.mPlayFloodlight = true;
		mHighQuality.mShadowQuality = true;
		mHighQuality.mSkyEffectLevel = true;
		mHighQuality.mMaxCinemaWeight = 3;
		mHighQuality.mIsCinema = true;
		mHighQuality.mParticleLevel = 0;
		mHighQuality.mIsFxShow = true;
		mHighQuality.mIsFashion = true;
		mHighQuality.mPlayHeightlight = true;
		mHighQuality.mMaxOgreCount = 60;
		mHighQuality.mCurOgreCount = 40;
		mHighQuality.mBubbleChatCount = 80;
		mHighQuality.mHeadBarCount = 255;
		mHighQuality.mMaxAntiAliasing = 1;
		mHighQuality.mCurAntiAliasing = 0;
		mHighQuality.mPlayOtherFx = true;
		mHighQuality.mIsFlyFx = true;
        mHighQuality.mMaxEventInvokePF = 200;
		mHighQuality.mPlayBuffFx = true;
		
		mMediumQuality.mTerrainPixelError = 100;
		mMediumQuality.mTerrainDetailObjectDraw = true;
		mMediumQuality.mTerrainDetailDensity = 0.6f;
		mMediumQuality.mTerrainDetailDistance = 30;
		mMediumQuality.mTerrainTreeDistance = 30;
		mMediumQuality.mTerrainLayerCullDistance = 40f;
		mMediumQuality.mFlyObjectLayerClipDistance = 40f;
		mMediumQuality.mMonsterLayerCullDistance = 40f;
		mMediumQuality.mNPCLayerCullDistance = 40f;
		mMediumQuality.mStaticEffectLayerCullDistance = 40f;
		mMediumQuality.mVegetationLayerCullDistance = 40f;
		mMediumQuality.mWaterLayerCullDistance = 40f;
		mMediumQuality.mAnimationLayerCullDistance = 40f;
		mMediumQuality.mParticleBalanceCount = 32;
		mMediumQuality.mMaxPlayerCount = 30;
		mMediumQuality.mCurPlayerCount = 15;
		mMediumQuality.mVisibleEntityChangeRate = 5;
		mMediumQuality.mMaxPetCount = 15;
		mMediumQuality.mCurPetCount = 10;
		mMediumQuality.mVisiblePetChangeRate = 5;
		mMediumQuality.mPlayFloodlight = false;
		mMediumQuality.mShadowQuality = true;
		mMediumQuality.mSkyEffectLevel = false;
		mMediumQuality.mMaxCinemaWeight = 2;
		mMediumQuality.mIsCinema = true;
		mMediumQuality.mParticleLevel = 1;
		mMediumQuality.mIsFxShow = true;
		mMediumQuality.mIsFashion = true;
		mMediumQuality.mPlayHeightlight = true;
		mMediumQuality.mMaxOgreCount = 60;
		mMediumQuality.mCurOgreCount = 40;
		mMediumQuality.mBubbleChatCount = 20;
		mMediumQuality.mHeadBarCount = 80;
		mMediumQuality.mMaxAntiAliasing = 1;
		mMediumQuality.mCurAntiAliasing = 0;
		mMediumQuality.mPlayOtherFx = true;
		mMediumQuality.mIsFlyFx = true;
        mMediumQuality.mMaxEventInvokePF = 100;
		mMediumQuality.mPlayBuffFx = true;	

		mLowQuality.mTerrainPixelError = 110;
		mLowQuality.mTerrainDetailObjectDraw = false;
		mLowQuality.mTerrainDetailDensity = 0f;
		mLowQuality.mTerrainDetailDistance = 0;
		mLowQuality.mTerrainTreeDistance = 0;
		mLowQuality.mTerrainLayerCullDistance = 35f;
		mLowQuality.mFlyObjectLayerClipDistance = 35f;
		mLowQuality.mMonsterLayerCullDistance = 35f;
		mLowQuality.mNPCLayerCullDistance = 35f;
		mLowQuality.mStaticEffectLayerCullDistance = 35f;
		mLowQuality.mVegetationLayerCullDistance = 35f;
		mLowQuality.mWaterLayerCullDistance = 30f;
		mLowQuality.mAnimationLayerCullDistance = 30f;
		mLowQuality.mParticleBalanceCount = 24;
		mLowQuality.mMaxPlayerCount = 20;
		mLowQuality.mCurPlayerCount = 10;
		mLowQuality.mVisibleEntityChangeRate = 5;
		mLowQuality.mMaxPetCount = 10;
		mLowQuality.mCurPetCount = 5;
		mLowQuality.mVisiblePetChangeRate = 5;
		mLowQuality.mPlayFloodlight = false;
		mLowQuality.mShadowQuality = false;
		mLowQuality.mSkyEffectLevel = false;
		mLowQuality.mMaxCinemaWeight = 1;
		mLowQuality.mIsCinema = true;
		mLowQuality.mParticleLevel = 2;
		mLowQuality.mIsFxShow = true;
		mLowQuality.mIsFashion = true;
		mLowQuality.mPlayHeightlight = false;
		mLowQuality.mMaxOgreCount = 40;
		mLowQuality.mCurOgreCount = 40;
		mLowQuality.mBubbleChatCount = 20;
		mLowQuality.mHeadBarCount = 40;
		mLowQuality.mMaxAntiAliasing = 1;
		mLowQuality.mCurAntiAliasing = 0;
		mLowQuality.mPlayOtherFx = false;
		mLowQuality.mIsFlyFx = false;
        mLowQuality.mMaxEventInvokePF = 50;
		mLowQuality.mPlayBuffFx = false;	

		mVeryLowQuality.mTerrainPixelError = 120;
		mVeryLowQuality.mTerrainDetailObjectDraw = false;
		mVeryLowQuality.mTerrainDetailDensity = 0f;
		mVeryLowQuality.mTerrainDetailDistance = 0;
		mVeryLowQuality.mTerrainTreeDistance = 0;
		mVeryLowQuality.mTerrainLayerCullDistance = 35f;
		mVeryLowQuality.mFlyObjectLayerClipDistance = 25f;
		mVeryLowQuality.mMonsterLayerCullDistance = 25f;
		mVeryLowQuality.mNPCLayerCullDistance = 25f;
		mVeryLowQuality.mStaticEffectLayerCullDistance = 25f;
		mVeryLowQuality.mVegetationLayerCullDistance = 25f;
		mVeryLowQuality.mWaterLayerCullDistance = 20f;
		mVeryLowQuality.mAnimationLayerCullDistance = 25f;
		mVeryLowQuality.mParticleBalanceCount = 20;
		mVeryLowQuality.mMaxPlayerCount = 10;
		mVeryLowQuality.mCurPlayerCount = 5;
		mVeryLowQuality.mVisibleEntityChangeRate = 5;
		mVeryLowQuality.mMaxPetCount = 5;
		mVeryLowQuality.mCurPetCount = 0;
		mVeryLowQuality.mVisiblePetChangeRate = 1;
		mVeryLowQuality.mPlayFloodlight = false;
		mVeryLowQuality.mShadowQuality = false;
		mVeryLowQuality.mSkyEffectLevel = false;
		mVeryLowQuality.mMaxCinemaWeight = 0;
		mVeryLowQuality.mIsCinema = true;
		mVeryLowQuality.mParticleLevel = 3;
		mVeryLowQuality.mIsFxShow = true;
		mVeryLowQuality.mIsFashion = true;
		mVeryLowQuality.mPlayHeightlight = false;
		mVeryLowQuality.mMaxOgreCount = 40;
		mVeryLowQuality.mCurOgreCount = 40;
		mVeryLowQuality.mBubbleChatCount = 5;
		mVeryLowQuality.mHeadBarCount = 10;
		mVeryLowQuality.mMaxAntiAliasing = 1;
		mVeryLowQuality.mCurAntiAliasing = 0;
		mVeryLowQuality.mPlayOtherFx = false;
		mVeryLowQuality.mIsFlyFx = false;
        mVeryLowQuality.mMaxEventInvokePF = 20;
		mVeryLowQuality.mPlayBuffFx = false;	
	}

	/// <summary>
	/// A null string, a failed parse or fewer than four entries falls back to the defaults and
	/// skips the resource-version check. Entries after the fourth are ignored. A null entry keeps
	/// the preset that was there before.
	/// </summary>
	public static void LoadQalityInfo(String qulity)
	{
		if (qulity == null)
		{
			//Caclulate
			FillDefaultData();
			ComputeHardwarePerformance();
			return;
		}

		QualityInfoList qualityInfoList =
			GenericXmlSerializer.ReadFromXmlString<QualityInfoList>(qulity);

		if ((qualityInfoList == null) ||
			(qualityInfoList.InfoList == null) ||
			(qualityInfoList.InfoList.Count < 4))
		{
				//Caclulate
				FillDefaultData();
				ComputeHardwarePerformance();
				return;
		}

		List<QualityInfo> qualityList = qualityInfoList.InfoList;
		if (qualityList[0] != null)
		{
			mHighQuality = qualityList[0];
		}

		if (qualityList[1] != null)
		{
			mMediumQuality = qualityList[1];
		}

		if (qualityList[2] != null)
		{
			mLowQuality = qualityList[2];
		}

		if (qualityList[3] != null)
		{
			mVeryLowQuality = qualityList[3];
		}
		// When the stored version key is missing or differs from the current resource version, all
		// user overrides are cleared so the new table takes effect. PlayerPrefs.GetInt returns 0
		// for a missing key, and that 0 is compared like any other version number.
		int curResVer = PlayerPrefs.GetInt(xyjClient.GetResVersionName());
		if (!HasKey(SSResVer))
		{
			ClearAllPlayerPrefs();
			PlayerPrefs.SetInt(SSResVer, curResVer);
			PlayerPrefs.Save();
		}
		else
		{
			int perResVer = PlayerPrefs.GetInt(SSResVer);
			if (perResVer != curResVer)
			{
				ClearAllPlayerPrefs();
				PlayerPrefs.SetInt(SSResVer, curResVer);
				PlayerPrefs.Save();
			}
		}
		
		ComputeHardwarePerformance();
	}
	/// <summary>
	/// This removes every stored user override, including the chosen level and the FX flag, but
	/// keeps both version keys so the wipe is not repeated on the next start.
	/// </summary>
	private static void ClearAllPlayerPrefs()
	{
		PlayerPrefs.DeleteKey(SSQualityLevelKey);
		PlayerPrefs.DeleteKey(SSVisiblePlayerKey);
		PlayerPrefs.DeleteKey(SSVisiblePetKey);
		PlayerPrefs.DeleteKey(SSVisibleOgreCount);
		PlayerPrefs.DeleteKey(SSPlayHeightlight);
		PlayerPrefs.DeleteKey(SSFashion);
		PlayerPrefs.DeleteKey(SSPlayFloodlight);
		PlayerPrefs.DeleteKey(SSCurAntiAliasing);
		PlayerPrefs.DeleteKey(SSSkyEffectLevel);
		PlayerPrefs.DeleteKey(SSShadowQuality);
		PlayerPrefs.DeleteKey(SSMaxCinemaWeight);
		PlayerPrefs.DeleteKey(SSCinemaShow);
		PlayerPrefs.DeleteKey(SSFlyFx);
		PlayerPrefs.DeleteKey("T3SS.FX");
	}
	/// <summary>
	/// Any level other than 0, 1 or 2, including negatives, selects the very-low preset. Afterwards
	/// the preset's values are written out over the user's stored choices.
	/// </summary>
	private static void SetCurSysQualityInfo(int level)
	{
		switch (level)
		{
			case 0:
			{
				mCurQuality = mHighQuality;
			}
			break;
			case 1:
			{
				mCurQuality = mMediumQuality;
			}
			break;
			case 2:
			{
				mCurQuality = mLowQuality;
			}
			break;
			default:
			{
				mCurQuality = mVeryLowQuality;
			}
			break;
		}

		UpdateQualityPlayerPrefs();
	}

	/// <summary>
	/// Each assignment goes through a property setter, so every value is clamped again and saved
	/// immediately. Assigning PlayFloodlight also toggles camera bloom. Shadow, cinema, fashion and
	/// FX choices are not reset by this method.
	/// </summary>
	private static void UpdateQualityPlayerPrefs()
	{
		CurPlayerCount = mCurQuality.mCurPlayerCount;
		CurPetCount = mCurQuality.mCurPetCount;
		CurOgreCount = mCurQuality.mCurOgreCount;
        CurAntiAliasing = mCurQuality.mCurAntiAliasing;
		SkyEffectLevel = mCurQuality.mSkyEffectLevel;
		PlayHeightlight = mCurQuality.mPlayHeightlight;
		PlayFloodlight = mCurQuality.mPlayFloodlight;
		MaxCinemaWeight = mCurQuality.mMaxCinemaWeight;
		IsFlyFx = mCurQuality.mIsFlyFx;
	}

	/// <summary>
	/// This runs in the opposite direction from the other overload. Stored user choices are loaded
	/// into the newly selected preset through UpdateCurQuality rather than being overwritten.
	/// </summary>
	private static void SetCurSysQualityInfo()
	{
		switch (mSystemLevel)
		{
			case 0:
			{
				mCurQuality = mHighQuality;
			}
			break;
			case 1:
			{
				mCurQuality = mMediumQuality;
			}
			break;
			case 2:
			{
				mCurQuality = mLowQuality;
			}
			break;
			default:
			{
				mCurQuality = mVeryLowQuality;
			}
			break;
		}

		UpdateCurQuality();
	}

	/// <summary>
	/// The level is resolved first. A missing key or a value outside 0 to 3 falls back to
	/// HardWareLevel. A value that fails to parse keeps the previous mCurQualityLevel before the
	/// range check runs.
	/// </summary>
	private static void UpdateCurQuality()
    {

        string strQualityLevel = PlayerPrefs.GetString(SSQualityLevelKey);
        if (string.IsNullOrEmpty(strQualityLevel))
        {
            mCurQualityLevel = HardWareLevel;
        }
        else
        {
            try
            {
                mCurQualityLevel = Convert.ToInt32(strQualityLevel);
            }
            catch (Exception e)
            {
                DebugLog.LogException(e.Message.ToString());
            }

            if (mCurQualityLevel > 3 || mCurQualityLevel < 0)
            {
                mCurQualityLevel = HardWareLevel;
            }
        }
        

		// Each block below follows one rule: an existing stored value is copied into the preset,
		// and a missing key is created from the preset's value. This method itself never calls
		// PlayerPrefs.Save.
		if (mCurQuality == null)
			return;

		// 检测显示玩家数
		if (HasKey(SSVisiblePlayerKey))
		{
			string strCount = PlayerPrefs.GetString(SSVisiblePlayerKey);
			if (!string.IsNullOrEmpty(strCount))
			{
				try
				{
					mCurQuality.mCurPlayerCount = Convert.ToInt32(strCount);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
			PlayerPrefs.SetString(SSVisiblePlayerKey, mCurQuality.mCurPlayerCount.ToString());
		}

		// 检测显示宠物数
		if (HasKey(SSVisiblePetKey))
		{
			string strCount = PlayerPrefs.GetString(SSVisiblePetKey);
			if (!string.IsNullOrEmpty(strCount))
			{
				try
				{

					mCurQuality.mCurPetCount = Convert.ToInt32(strCount);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
			PlayerPrefs.SetString(SSVisiblePetKey, mCurQuality.mCurPetCount.ToString());
		}

		// 检测是否开启泛光
		if (HasKey(SSPlayFloodlight))
		{
			string strFloodlight = PlayerPrefs.GetString(SSPlayFloodlight);
			if (!string.IsNullOrEmpty(strFloodlight))
			{
				try
				{
					mCurQuality.mPlayFloodlight = Convert.ToBoolean(strFloodlight);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
			PlayerPrefs.SetString(SSPlayFloodlight, mCurQuality.mPlayFloodlight.ToString());
		}


		// 检测是否开启阴影
		if (HasKey(SSShadowQuality))
		{
            string strShadow = PlayerPrefs.GetString(SSShadowQuality);
			if (!string.IsNullOrEmpty(strShadow))
			{
				try
				{
					mCurQuality.mShadowQuality = Convert.ToBoolean(strShadow);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
            PlayerPrefs.SetString(SSShadowQuality, mCurQuality.mShadowQuality.ToString());
		}

		if (HasKey(SSSkyEffectLevel))
		{
			string strSkyEffectLevel = PlayerPrefs.GetString(SSSkyEffectLevel);
			if (!string.IsNullOrEmpty(strSkyEffectLevel))
			{
				try
				{
					mCurQuality.mSkyEffectLevel = Convert.ToBoolean(strSkyEffectLevel);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
			PlayerPrefs.SetString(SSSkyEffectLevel, mCurQuality.mSkyEffectLevel.ToString());
		}

		// 检测cinema 开关
		if (HasKey(SSCinemaShow))
		{
			string strCinema = PlayerPrefs.GetString(SSCinemaShow);
			if (!string.IsNullOrEmpty(strCinema))
			{
				try
				{
					mCurQuality.mIsCinema = Convert.ToBoolean(strCinema);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
			PlayerPrefs.SetString(SSCinemaShow, mCurQuality.mIsCinema.ToString());
		}


		// 特效开关
		if (HasKey("T3SS.FX"))
		{
			mCurQuality.mIsFxShow = GetFXShow();
		}
		else
		{
			SetParticleFxQuality(mCurQuality.mIsFxShow);
		}

		// 检测显示时装
		if (HasKey(SSFashion))
		{
			string strFashion = PlayerPrefs.GetString(SSFashion);
			if (!string.IsNullOrEmpty(strFashion))
			{
				try
				{
					mCurQuality.mIsFashion = Convert.ToBoolean(strFashion);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
			PlayerPrefs.SetString(SSFashion, mCurQuality.mIsFashion.ToString());
		}

		if (HasKey(SSPlayHeightlight))
		{
			string strHeightlight = PlayerPrefs.GetString(SSPlayHeightlight);
			if (!string.IsNullOrEmpty(strHeightlight))
			{
				try
				{
					mCurQuality.mPlayHeightlight = Convert.ToBoolean(strHeightlight);
				}
				catch (Exception e)
				{
					DebugLog.LogException(e.Message.ToString());
				}
			}
		}
		else
		{
			PlayerPrefs.SetString(SSPlayHeightlight, mCurQuality.mPlayHeightlight.ToString());
		}
	}

	public static QualityInfo GetCurSysQualityInfo()
	{
		return mCurQuality;
	}

	/// <summary>
	/// Processor count and memory size (in megabytes, as SystemInfo reports) are each graded 0 to
	/// 3, and some combinations are then overridden. The hardware level is the worse of the two
	/// grades. For example, 8 cores and 3000 MB give 0. Four cores and 1000 MB give the larger of 1
	/// and 2, which is 2. Two cores and 800 MB hit the override and become CPU grade 3 with memory
	/// grade 2, giving level 3.
	/// </summary>
	public static void GetHardWarePerformance()
	{
		mMemorySize = SystemInfo.systemMemorySize;                                //系统内存大小
		mCpuCount = SystemInfo.processorCount;                                     //处理器数量
		mGpuRenderTargetCount = SystemInfo.supportedRenderTargetCount;             //支持呈现目标数量

        if (Debug.isDebugBuild)
        {
            string MemorySize = string.Format("MemorySize : {0} CpuCount: {1} supportedRenderTargetCount: {2} SystemInfo.processorType: {3}", mMemorySize, mCpuCount, mGpuRenderTargetCount,SystemInfo.processorType);
        }

		if (SystemInfo.processorCount < 2)
		{
			mCpuQuality = 3;
		}
		else if (SystemInfo.processorCount < 4)
		{
			mCpuQuality = 2;
		}
		else if (SystemInfo.processorCount <= 4)
		{
			mCpuQuality = 1;
		}
		else
		{
			mCpuQuality = 0;
		}

		// A memory size of zero or less grades as 0, which leaves the CPU grade to decide the
		// level.
		if (SystemInfo.systemMemorySize <= 0)
		{
			mMemoryQuality = 0;
		}
		else if (SystemInfo.systemMemorySize < 1000)
		{
			mMemoryQuality = 3;
		}
		else if (SystemInfo.systemMemorySize <= 1000)
		{
			mMemoryQuality = 2;
		}
		else if (SystemInfo.systemMemorySize < 2000)
		{
			mMemoryQuality = 1;
		}
		else
		{
			mMemoryQuality = 0;
		}

		if (SystemInfo.processorCount >= 4 &&
			SystemInfo.systemMemorySize > 512 &&
			SystemInfo.systemMemorySize < 1000)
		{
			mCpuQuality = 1;
			mMemoryQuality = 2;
		}
		else if (SystemInfo.systemMemorySize > 0 &&
				 SystemInfo.systemMemorySize < 512 &&
				 SystemInfo.processorCount >= 4)
		{
			mCpuQuality = 1;
			mMemoryQuality = 3;
		}
		else if ((SystemInfo.systemMemorySize > 750 || SystemInfo.systemMemorySize < 0) &&
				 SystemInfo.processorCount == 2)
		{
			mCpuQuality = 3;
			mMemoryQuality = 2;
		}
		else if ((SystemInfo.systemMemorySize > 1500 || SystemInfo.systemMemorySize < 0) &&
				 SystemInfo.processorCount > 4)
		{
			mCpuQuality = 0;
			mMemoryQuality = 0;
		}

		// The memory grade also becomes the floor for SetQualityLevel, so a device graded 2 on
		// memory cannot select levels 0 or 1 there.
		mMaxQualityLevel = mMemoryQuality;
		HardWareLevel = Math.Max(mCpuQuality, mMemoryQuality);
		mBaseHardWareLevel = HardWareLevel;
		mSpeHardWareLevel = HardWareLevel;
	}

	/// <summary>
	/// Only the first "android" entry whose name appears in the lowercased CPU description is
	/// applied, because the loop returns after a match. The match uses a case-sensitive Contains,
	/// so only lowercase entry names can match. With no match, the levels stay unchanged.
	/// </summary>
	public static void LoadCpuyInfo(String qulity)
	{
		if (qulity == null)
		{
			return;
		}
 

		m_cpulist = GenericXmlSerializer.ReadFromXmlString<CpuInfoList>(qulity);

		if (m_cpulist == null || m_cpulist.CpuList == null)
		{
			return;
		}

		// When the table enables it, the current screen size is recorded for a later
		// SetResolution(bool) call.
		if(m_cpulist.ResolutionOpen)
		{
			SetResolution();
		}
 
 
		
		
		String cpuinfo = PluginTool.instance.GetCPUInfo();
		cpuinfo = cpuinfo.ToLower();
		
		for (int i = 0;i < m_cpulist.CpuList.Count;i++)
		{


			if (m_cpulist.CpuList[i].cpuType != "android")
			{
				continue;
			}		 
				if (cpuinfo.Contains(m_cpulist.CpuList[i].name))
				{
					// The entry's value shifts the level and the result is clamped to 0 to 3. For
					// example, level 1 with a value of 1 gives base 2 and special 3. A value of -2
					// gives base 0 and special 1.
					HardWareLevel += m_cpulist.CpuList[i].value;
					if (HardWareLevel > 3)
					{
						HardWareLevel = 3;
					}

					if (HardWareLevel < 0)
					{
						HardWareLevel = 0;
					}
					mBaseHardWareLevel = HardWareLevel;
					mSpeHardWareLevel = mBaseHardWareLevel + 1;
					if (mSpeHardWareLevel > 3)
					{
						mSpeHardWareLevel = 3;
					}

					if (mSpeHardWareLevel < 0)
					{
						mSpeHardWareLevel = 0;
					}
					
					// This is the same wipe-on-version-change rule as in LoadQalityInfo, tracked
					// separately under SSCpuVer.
					int curResVer = PlayerPrefs.GetInt(xyjClient.GetResVersionName());
					if (!HasKey(SSCpuVer))
					{
						ClearAllPlayerPrefs();
						PlayerPrefs.SetInt(SSCpuVer, curResVer);
						PlayerPrefs.Save();
					}
					else
					{
						int cpuvercur = PlayerPrefs.GetInt(SSCpuVer);
						if (cpuvercur != curResVer)
						{
							ClearAllPlayerPrefs();
							PlayerPrefs.SetInt(SSCpuVer, curResVer);
							PlayerPrefs.Save();
						}
					}
					
					
					SetSystemLevel(HardWareLevel);
					return;
				}
		}
		
 
 
	}
	/// <summary>
	/// A valid stored level is used. Otherwise the hardware level is selected, and UpdateCurQuality
	/// then sets mCurQualityLevel to HardWareLevel. By the time QualitySettings is called,
	/// mCurQualityLevel therefore holds the chosen level on both paths.
	/// </summary>
	public static void ComputeHardwarePerformance()
	{
		string strQualityLevel = PlayerPrefs.GetString(SSQualityLevelKey);

        if (string.IsNullOrEmpty(strQualityLevel))
        {
            SetSystemLevel(HardWareLevel);
        }
        else
        {
            try
            {
                mCurQualityLevel = Convert.ToInt32(strQualityLevel);
            }
            catch (Exception e)
            {
                DebugLog.LogException(e.Message.ToString());
            }

            if (mCurQualityLevel > 3 || mCurQualityLevel < 0)
            {
                SetSystemLevel(HardWareLevel);
            }
            else
            {
                SetSystemLevel(mCurQualityLevel);
            }

        }
		
		QualitySettings.SetQualityLevel(mCurQualityLevel);
        QualitySettings.antiAliasing = CurAntiAliasing;
	}

	/// <summary>
	/// This applies a level at once, both to the preset and to Unity's quality setting. Unlike
	/// SetQualityLevel, it does not store the level key, applies no memory floor or range check,
	/// and loads stored user choices instead of resetting them.
	/// </summary>
	public static void SetQuality(int level)
	{
		mSystemLevel = level;
		mCurQualityLevel = level;
		SetCurSysQualityInfo();
		QualitySettings.SetQualityLevel(level);
	}

	/// <summary>
	/// This selects the preset only. It does not change mCurQualityLevel or Unity's
	/// QualitySettings.
	/// </summary>
	private static void SetSystemLevel(int level)
	{
		mSystemLevel = level;
		SetCurSysQualityInfo();
	}

    /// <summary>
    /// Returns at once when a change is already flagged. Otherwise it records the current screen
    /// size as the target and passes it to the custom joystick input, when one exists, so the
    /// joystick layout matches the screen.
    /// </summary>
    public static void SetResolution()
    {
        if (ChangeResolutioned == true)
            return;

        DesScreenWidth = Screen.width;
        DesScreenHigh = Screen.height;
        
        ChangeResolutioned = false;
		
		switch(mCpuQuality)
		{ 
			case 0:
				ChangeResolutioned = false;
				break;
            
			default:
				ChangeResolutioned = false;

				break;
		}

        // uniform joystick screen
        if (T3GameClient.Singleton<CustomManager>.GetInstance().CustomJoystickInput != null)
        {
            T3GameClient.Singleton<CustomManager>.GetInstance().CustomJoystickInput.UpdateScreen(DesScreenWidth, DesScreenHigh);
        }


    }

    /// <summary>
    /// This reapplies the size recorded by SetResolution() in full screen. It relies on that call
    /// having already run.
    /// </summary>
    public static void SetResolution(bool isFirst)
    {
        if (ChangeResolutioned || isFirst)
            Screen.SetResolution(DesScreenWidth, DesScreenHigh, true);
    }

	/// <summary>
	/// A level outside 0 to 3 is ignored and the unchanged current level is returned. A level
	/// better than the memory floor is raised to it, for example a request for 0 with a floor of 2
	/// becomes 2. The preset's defaults then replace nine stored user settings before the level key
	/// is written. Unity's QualitySettings is not called here.
	/// </summary>
	public static int SetQualityLevel(int level)
	{

        if (level <= 3 && level >= 0)
		{
			if (level < mMaxQualityLevel)
			{
				level = mMaxQualityLevel;
			}
			
			mCurQualityLevel = level;

            SetCurSysQualityInfo(level);

            PlayerPrefs.SetString(SSQualityLevelKey, level.ToString());

		}
        return mCurQualityLevel;
	}

	/// <summary>
	/// The current preset's terrain values are copied onto the active terrain. When no terrain is
	/// active, nothing changes.
	/// </summary>
	public static void SetTerrainQuality()
	{
		QualityInfo qulityIAF = GetCurSysQualityInfo();
		UnityEngine.Terrain terrain = Terrain.activeTerrain;

		if (terrain != null)
		{
			terrain.heightmapPixelError = (float)qulityIAF.mTerrainPixelError;
			terrain.detailObjectDensity = qulityIAF.mTerrainDetailDensity;
			terrain.detailObjectDistance = ((float)qulityIAF.mTerrainDetailDistance);
			terrain.treeDistance = ((float)qulityIAF.mTerrainTreeDistance);
		}
	}

	/// <summary>
	/// Unity's layerCullDistances getter returns an array, and the distances take effect only when
	/// it is assigned back at the end. Layers missing from the project give -1 from NameToLayer and
	/// are skipped.
	/// </summary>
	public static void SetCameraQuality()
	{
		QualityInfo qulityIAF = GetCurSysQualityInfo();
		UnityEngine.Camera camera = UnityEngine.Camera.main;
		if (camera != null)
		{
			int terrainLayer = LayerMask.NameToLayer("Terrain");
			int staticEffectLayer = LayerMask.NameToLayer("Effect");
			int monsterLayer = LayerMask.NameToLayer("Monster");
			int NPCLayer = LayerMask.NameToLayer("NPC");
			int vegetationLayer = LayerMask.NameToLayer("Vegetation");
			int waterLayer = LayerMask.NameToLayer("Water");
			int flyObjectLayer = LayerMask.NameToLayer("Fly_Object");
			float[] cullDistances = camera.layerCullDistances;

			if (terrainLayer >= 0)
			{
				cullDistances[terrainLayer] = (qulityIAF.mTerrainLayerCullDistance);
			}

			if (staticEffectLayer >= 0)
			{
				cullDistances[staticEffectLayer] = (qulityIAF.mStaticEffectLayerCullDistance);
			}

			if (monsterLayer >= 0)
			{
				cullDistances[monsterLayer] = (qulityIAF.mMonsterLayerCullDistance);
			}

			if (NPCLayer >= 0)
			{
				cullDistances[NPCLayer] = (qulityIAF.mNPCLayerCullDistance);
			}

			if (vegetationLayer >= 0)
			{
				cullDistances[vegetationLayer] = (qulityIAF.mVegetationLayerCullDistance);
			}

			if (waterLayer >= 0)
			{
				cullDistances[waterLayer] = (qulityIAF.mWaterLayerCullDistance);
			}

			if (flyObjectLayer >= 0)
			{
				cullDistances[flyObjectLayer] = (qulityIAF.mFlyObjectLayerClipDistance);
			}

			camera.layerCullDistances = cullDistances;
		}
	}

	/// <summary>
	/// Levels 2 and 3 count as low-end.
	/// </summary>
	public static bool IsLowDeveice()
	{
		return CurQualityLevel >= 2;
	}

	/// <summary>
	/// Applies terrain, camera and shadow settings only once after each InitQalityInfo. Later calls
	/// do nothing until InitQalityInfo runs again.
	/// </summary>
	public static void SetQualityAll()
	{
		if (mIsFirst)
		{
			ClientCommon.Log("============HardWareQuality Set==============");
			SetTerrainQuality();
			SetCameraQuality();
			SetShadowQuality();
			mIsFirst = false;
		}
	}

	/// <summary>
	/// The flag is stored first. At levels 2 and 3, turning effects off disables sync effects and
	/// enables the absolute-sync switch. At levels 0 and 1, turning off disables player effects
	/// instead and always leaves sync effects on.
	/// </summary>
	public static void SetParticleFxQuality(bool on)
	{
		T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().SetSysConfigBool("T3SS.FX",on);
		if(mCurQualityLevel>=2)
		{
			if(on==false)
			{
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchSyncFx(false);
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchUseAbsSyncFx(true);
			}
			
			else
			{
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchSyncFx(true);
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchUseAbsSyncFx(false);
			}	
		}
		else{
			if(on==false)
			{
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchUseAbsSyncFx(true);
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchPlayerFx(false);
			}
			
			else
			{
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchUseAbsSyncFx(false);
				T3GameClient.Singleton<FxManager>.GetInstance().SwitchPlayerFx(true);
			}
			T3GameClient.Singleton<FxManager>.GetInstance().SwitchSyncFx(true);
		}
	}

	/// <summary>
	/// Expects a BloomAndLensFlares component on the main camera. When there is no main camera,
	/// nothing changes.
	/// </summary>
	public static void SetFloodLight(bool isopen)
	{
		UnityEngine.Camera camera = UnityEngine.Camera.main;
		if (camera != null)
		{
			if (isopen)
			{
				camera.GetComponent<BloomAndLensFlares>().OpenEffect();
			}
			else
			{
				camera.GetComponent<BloomAndLensFlares>().CloseEffect();
			}
		}
	}

	public static bool GetFXShow()
	{
		bool isFxShow = T3GameClient.Singleton<SysSetPlayerPrefsManager>.GetInstance().GetSysConfigBool("T3SS.FX");

		return isFxShow;
	}

	/// <summary>
	/// Passes true to ShadowManager without consulting the stored ShadowQuality flag.
	/// </summary>
	public static void SetShadowQuality()
	{
		ShadowManager.ShowShadow(true);
	}



}
