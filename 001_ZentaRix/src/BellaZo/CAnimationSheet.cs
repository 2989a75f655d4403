/*
 * Reads an entity animation definition and builds one mode sheet per raw mode, each holding state
 * keys that map to animation names. While building, a state key whose animation has no audio name
 * of its own takes audio from a shared table keyed by animation name. GetModeSheet and
 * GetAnimation then search Modes linearly and return null when nothing matches.
 */
using Common;
using MBEHAV;
namespace BellaZo
{
	public class CAnimationSheet : EntitySheet
	{
		private DfnEntityAnimation m2Animation = new DfnEntityAnimation();
		/// <summary>
		/// Stays null until BuildSheet finds at least one raw mode. After that, every slot holds a
		/// built sheet.
		/// </summary>
		protected CModeSheet[] Modes;
		public CAnimationSheet()
		{
		}
        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2Animation.Serial(ref memStream);
            AfterSerial();
            return true;
        }

        protected override bool BuildSheet()
		{
			mSheetType = ESheetType.eST_Animation;
			if (m2Animation.Modes != null && m2Animation.Modes.Length > 0)
			{
				int modeCount = m2Animation.Modes.Length;
				Modes = new CModeSheet[modeCount];
				for (int i = 0; i < modeCount; i++)
				{
					CModeSheet modeSheet = new CModeSheet();
					modeSheet.Build(m2Animation.Modes[i]);
					if (modeSheet.StateKeys != null)
					{
						for (int j = 0; j < modeSheet.StateKeys.Length; j++)
						{
							if (modeSheet.StateKeys[j].AnimationName != null)
							{
								if (modeSheet.StateKeys[j].AnimationName.AnimationAudio != null)
								{
									// A key that already carries a non-empty audio name keeps it,
									// because the shared table only fills gaps.
									string audioName = modeSheet.StateKeys[j].AnimationName.AnimationAudio.AudioName;
									if (!string.IsNullOrEmpty(audioName))
									{
										continue;
									}
								}
								// Keys whose AnimationName is null are skipped entirely.
								string commonAnimationAudio = GetCommonAnimationAudio(modeSheet.StateKeys[j].AnimationName.AnimaitonName);
								if (!string.IsNullOrEmpty(commonAnimationAudio))
								{
									// This replaces any existing AudioSheet whose name was empty,
									// and the result of LoadAudioSheet is ignored.
									modeSheet.StateKeys[j].AnimationName.AnimationAudio = new AudioSheet();
									modeSheet.StateKeys[j].AnimationName.AnimationAudio.LoadAudioSheet(commonAnimationAudio);
								}
							}
						}
					}
					Modes[i] = modeSheet;
				}
			}
			return true;
		}

		/// <summary>
		/// Returns the audio of the first entry whose name matches, or an empty string when the
		/// name is empty or has no match.
		/// </summary>
		private string GetCommonAnimationAudio(string animationName)
		{
			if (animationName == null || animationName == string.Empty)
			{
				return string.Empty;
			}
			if (m2Animation.AnimationAudio != null && m2Animation.AnimationAudio.Length > 0)
			{
				int audioCount = m2Animation.AnimationAudio.Length;
				for (int i = 0; i < audioCount; i++)
				{
					if (m2Animation.AnimationAudio[i].AnimationName == animationName)
					{
						return m2Animation.AnimationAudio[i].AnimationAudio;
					}
				}
			}
			return string.Empty;
		}

		/// <summary>
		/// Same lookup as the audio table, but it returns the whole speed entry, or null when there
		/// is no match.
		/// </summary>
		private DfnAnimationSpeed GetCommonAnimationSpeed(string animationName)
		{
			if (animationName == null || animationName == string.Empty)
			{
				return null;
			}
			if (m2Animation.AnimationSpeed != null && m2Animation.AnimationSpeed.Length > 0)
			{
				int speedCount = m2Animation.AnimationSpeed.Length;
				for (int i = 0; i < speedCount; i++)
				{
					if (m2Animation.AnimationSpeed[i].AnimationName == animationName)
					{
						return m2Animation.AnimationSpeed[i];
					}
				}
			}
			return null;
		}

		/// <summary>
		/// With duplicate modes the first one wins, and within that mode the first state key whose
		/// Key equals stateID is used.
		/// </summary>
		public CAnimationNameSheet GetAnimation(MBEHAV.EMode mode, TAnimStateStateId stateID)
		{
			CModeSheet cModeSheet = null;
			if (Modes == null)
			{
				return null;
			}
			for (int i = 0; i < Modes.Length; i++)
			{
				if (Modes[i].mMode == mode)
				{
					cModeSheet = Modes[i];
					break;
				}
			}
			if (cModeSheet == null)
			{
				return null;
			}
			CStateKeySheet cStateKeySheet = null;
			if (cModeSheet.StateKeys != null)
			{
				for (int j = 0; j < cModeSheet.StateKeys.Length; j++)
				{
					cStateKeySheet = cModeSheet.StateKeys[j];
					if (cStateKeySheet.Key == stateID)
					{
						return cStateKeySheet.AnimationName;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the first mode sheet whose mode matches, so later duplicates are never reached.
		/// </summary>
		public CModeSheet GetModeSheet(MBEHAV.EMode mode)
		{
			CModeSheet cModeSheet = null;
			if (Modes == null)
			{
				return null;
			}
			for (int i = 0; i < Modes.Length; i++)
			{
				cModeSheet = Modes[i];
				if (cModeSheet.mMode == mode)
				{
					return cModeSheet;
				}
			}
			return null;
		}
	}
}
