/*
 * Reads per-call-type pet summoning entries and answers lookups by call type: free-call count,
 * price, money type, show table and description. Every getter goes through GetCallPetInfo and
 * falls back to 0, an empty string or null when no entry matches.
 */
using Common;
namespace BellaZo
{
	public class CallPetListSheet : EntitySheet
	{
        private DfnCallPetList m2CallPetList = new DfnCallPetList();

        public override bool Serial(ref ZenraLix.MemStream memStream)
        {
            m2CallPetList.Serial(ref memStream);
            AfterSerial();
            return true;
        }

		protected override bool BuildSheet()
		{
			this.mSheetType = EntitySheet.ESheetType.eST_CallPetList;
			return true;
		}

		public int GetFreeCallMaxTime(Common.TCallType callType)
		{
			DfnCallPet callPetInfo = this.GetCallPetInfo(callType);
			if (callPetInfo == null)
			{
				return 0;
			}
			return callPetInfo.FreeCallTimes;
		}

		public int GetConsumeCallPrice(Common.TCallType callType)
		{
			DfnCallPet callPetInfo = this.GetCallPetInfo(callType);
			if (callPetInfo == null)
			{
				return 0;
			}
			return callPetInfo.ConsumePrice;
		}

		public string GetConsumeCallMoneyType(Common.TCallType callType)
		{
			DfnCallPet callPetInfo = this.GetCallPetInfo(callType);
			if (callPetInfo == null)
			{
				return string.Empty;
			}
			return callPetInfo.ConsumeMoneyType;
		}

		/// <summary>
		/// Returns the stored array itself, so callers share it with the sheet.
		/// </summary>
		public string[] GetShowTable(Common.TCallType callType)
		{
			DfnCallPet callPetInfo = this.GetCallPetInfo(callType);
			if (callPetInfo == null)
			{
				return null;
			}
			return callPetInfo.ShowTable;
		}

		public string GetDescription(Common.TCallType callType)
		{
			DfnCallPet callPetInfo = this.GetCallPetInfo(callType);
			if (callPetInfo == null)
			{
				return string.Empty;
			}
			return callPetInfo.Description;
		}

		/// <summary>
		/// Rejects any type outside CALL_TYPE1 through CALL_MAX minus one before scanning, and
		/// returns the first entry whose CallType matches.
		/// </summary>
		private DfnCallPet GetCallPetInfo(Common.TCallType callType)
		{
			if (callType >= Common.TCallType.CALL_MAX || callType < Common.TCallType.CALL_TYPE1)
			{
				return null;
			}
			if (this.m2CallPetList == null)
			{
				return null;
			}
			for (int i = 0; i < this.m2CallPetList.CallPetInfoList.Length; i++)
			{
				if (this.m2CallPetList.CallPetInfoList[i].CallType == callType)
				{
					return this.m2CallPetList.CallPetInfoList[i];
				}
			}
			return null;
		}
	}
}
