/*
 * Parses a colon-separated audio spec of the form name:delay:loop into a name, a delay in seconds
 * and a loop flag. Separately, SetAudioInfo stores a maximum play time, a 3D offset and a stick
 * mode. The constructor calls Clear so every field starts at its default.
 */
using System;
using Common;
namespace BellaZo
{
	public class AudioSheet
	{
		private string mAudioName;
		private float mDelay;
		private bool mIsLoop;
		private float mAudioMaxTime;
		private float mAudioOffsetX;
		private float mAudioOffsetY;
		private float mAudioOffsetZ;
		private AudioStickModeType mAudioStickModeType;
		public string AudioName
		{
			get
			{
				return this.mAudioName;
			}
		}
		public float Delay
		{
			get
			{
				return this.mDelay;
			}
		}
		public bool Loop
		{
			get
			{
				return this.mIsLoop;
			}
		}
		public float AudioMaxTime
		{
			get
			{
				return this.mAudioMaxTime;
			}
		}
		public float AudioOffsetX
		{
			get
			{
				return this.mAudioOffsetX;
			}
		}
		public float AudioOffsetY
		{
			get
			{
				return this.mAudioOffsetY;
			}
		}
		public float AudioOffsetZ
		{
			get
			{
				return this.mAudioOffsetZ;
			}
		}
		public AudioStickModeType AudioStickMode
		{
			get
			{
				return this.mAudioStickModeType;
			}
		}
		public AudioSheet()
		{
			this.Clear();
		}
		public void Clear()
		{
			this.mAudioName = string.Empty;
			this.mDelay = 0f;
			this.mIsLoop = false;
			this.mAudioMaxTime = 0f;
			this.mAudioOffsetX = 0f;
			this.mAudioOffsetY = 0f;
			this.mAudioOffsetZ = 0f;
			this.mAudioStickModeType = AudioStickModeType.UserEntity;
		}

		/// <summary>
		/// Returns false for null input, for a delay that fails to convert, or for more than three
		/// fields. For example, "hit:250:loop" gives name "hit", delay 0.25 and loop true. Fields
		/// assigned before a failure keep their new values.
		/// </summary>
		public bool LoadAudioSheet(string audioSheet)
		{
			if (audioSheet == null)
			{
				return false;
			}
			// An empty spec resets only the name, delay and loop flag, and leaves the offsets and
			// max time as they were.
			if (audioSheet == string.Empty)
			{
				this.mAudioName = string.Empty;
				this.mDelay = 0f;
				this.mIsLoop = false;
				return true;
			}
			string[] array = audioSheet.Split(new char[]
			{
				':'
			});
			if (array != null && array.Length >= 1)
			{
				this.mAudioName = array[0];
				if (array.Length == 1)
				{
					return true;
				}
				if (string.Empty == array[1])
				{
					this.mDelay = 0f;
				}
				else
				{
					try
					{
						this.mDelay = Convert.ToSingle(array[1]);
						// The delay is written in milliseconds and stored in seconds, so 250
						// becomes 0.25.
						this.mDelay /= 1000f;
					}
					catch (Exception)
					{
						return false;
					}
				}
				if (array.Length == 2)
				{
					return true;
				}
				if (string.Empty == array[2])
				{
					this.mIsLoop = false;
				}
				else
				{
					// The match ignores case. Any other non-empty third field leaves mIsLoop at
					// its previous value rather than clearing it.
					if (array[2].ToLower() == "loop")
					{
						this.mIsLoop = true;
					}
				}
				if (array.Length == 3)
				{
					return true;
				}
			}
			// Four or more fields end here, so "a:1:loop:x" returns false even though the first
			// three fields were applied.
			return false;
		}

		public void SetAudioInfo(int audioMaxTime, double audioOffsetX, double audioOffsetY, double audioOffsetZ, uint audioStickMode)
		{
			// Integer milliseconds become seconds, so 1500 becomes 1.5.
			this.mAudioMaxTime = audioMaxTime / 1000f;
			this.mAudioOffsetX = (float)audioOffsetX;
			this.mAudioOffsetY = (float)audioOffsetY;
			this.mAudioOffsetZ = (float)audioOffsetZ;
			// The raw number is cast to the enum without any range check.
			this.mAudioStickModeType = (AudioStickModeType)audioStickMode;
		}
	}
}
