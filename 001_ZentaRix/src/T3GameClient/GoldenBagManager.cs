using Common;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// 黄金宝箱: how many golden chests the player has opened today, and the server's answer to
    /// the last opening, which the golden bag panel is told of through GEFlushGoldenBag.
    /// </summary>
    public class GoldenBagManager : Singleton<GoldenBagManager>
    {
        private uint mUseTimes;
        private PBMsgGoldenBagUseResponse mLastUseResponse;

        public void Init()
        {
            OnClear();
        }

        public void OnClear()
        {
            mUseTimes = 0;
            mLastUseResponse = null;
        }

        public void SetGoldenBagUseTimes(uint useTimes)
        {
            mUseTimes = useTimes;
        }

        public uint GetGoldenBagUseTimes()
        {
            return mUseTimes;
        }

        /// <summary>
        /// An opening the server has answered counts as one more use.
        /// </summary>
        public void OnMsgItemInfo(PBMsgGoldenBagUseResponse response)
        {
            if (response == null)
            {
                return;
            }
            mLastUseResponse = response;
            mUseTimes++;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushGoldenBag);
        }
    }
}
