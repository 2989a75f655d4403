using Common;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// Pet summoning (CALL_PET messages): the free calls used per call type, against the free
    /// calls the call pet list sheet (GameSetting.PetCallPetListSheet) allows; the expensive calls
    /// made per type.
    /// </summary>
    public class CallPetManager : Singleton<CallPetManager>
    {
        private int[] mUsedFreeCalls = new int[(int)TCallType.CALL_MAX];
        private int[] mExpensiveCalls = new int[(int)TCallType.CALL_MAX];

        /// <summary>
        /// Free calls still open over all call types: per type the sheet's free calls less those
        /// used, never below zero.
        /// </summary>
        public uint GetFreePetCallCount()
        {
            BellaZo.CallPetListSheet sheet = Singleton<SheetManager>.GetInstance().GetCallPetListSheet(xyjClient.Setting.PetCallPetListSheet);
            if (sheet == null)
            {
                return 0;
            }

            uint count = 0;
            for (int i = 0; i < mUsedFreeCalls.Length; ++i)
            {
                int left = sheet.GetFreeCallMaxTime((TCallType)i) - mUsedFreeCalls[i];
                if (left > 0)
                {
                    count += (uint)left;
                }
            }
            return count;
        }

        /// <summary>
        /// SEND_CALL_LIST: a count, then per entry the call type and the free calls used of it.
        /// </summary>
        public void GetCallPetInfo(ref BitMemStream impulse)
        {
            uint count = 0;
            impulse.Serial(ref count);
            for (uint i = 0; i < count; ++i)
            {
                int callType = 0;
                int used = 0;
                impulse.Serial(ref callType);
                impulse.Serial(ref used);
                if (IsCallType(callType))
                {
                    mUsedFreeCalls[callType] = used;
                }
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFreeCallPetChange);
        }

        /// <summary>
        /// SEND_EXPENSIVE_TIP: a call type and the expensive calls made of it.
        /// </summary>
        public void GetExpensiveTip(ref BitMemStream impulse)
        {
            int callType = 0;
            int times = 0;
            impulse.Serial(ref callType);
            impulse.Serial(ref times);
            if (IsCallType(callType))
            {
                mExpensiveCalls[callType] = times;
            }
        }

        /// <summary>
        /// SEND_SUCCESS: the call type, whether the call was free, then a count and the sheet ids
        /// of the pets it brought (shown nowhere, so not read). A free call uses one of the free
        /// calls of its type.
        /// </summary>
        public void GetCallPetSuccess(ref BitMemStream impulse)
        {
            int callType = 0;
            bool free = false;
            impulse.Serial(ref callType);
            impulse.Serial(ref free);

            if (free && IsCallType(callType))
            {
                ++mUsedFreeCalls[callType];
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFreeCallPetChange);
        }

        private bool IsCallType(int callType)
        {
            return callType >= (int)TCallType.CALL_TYPE1 && callType < (int)TCallType.CALL_MAX;
        }
    }
}
