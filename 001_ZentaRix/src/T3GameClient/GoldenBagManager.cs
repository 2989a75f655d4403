using Common;
using ZentaRix;

namespace T3GameClient
{
    /// <summary>
    /// 黄金宝箱: how many golden chests the player has opened today; the golden bag panel is told
    /// of each opening the server answered through GEFlushGoldenBag.
    /// </summary>
    public class GoldenBagManager : Singleton<GoldenBagManager>
    {
        private uint mUseTimes;

        public void Init()
        {
            OnClear();
        }

        public void OnClear()
        {
            mUseTimes = 0;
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
            mUseTimes++;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEFlushGoldenBag);
        }
    }
}
