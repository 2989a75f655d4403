/*
 * Reads bubble-speech lines and a probability from a stream. BuildSheet derives nothing from them,
 * and the getters return the stored values as they are.
 */
namespace BellaZo
{
	public class BubbleSpeakSheet : EntitySheet
	{
		private DfnBubbleSpeak m2BubbleSpeak = new DfnBubbleSpeak();

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2BubbleSpeak.Serial(ref memStream);
            AfterSerial();
            return true;
        }

		protected override bool BuildSheet()
		{
			return true;
		}

		/// <summary>
		/// Returns the stored array itself, so a caller's edits change the sheet.
		/// </summary>
		public string[] GetContents()
		{
			return this.m2BubbleSpeak.Contents;
		}

		public int GetProbability()
		{
			return this.m2BubbleSpeak.Probability;
		}
	}
}
