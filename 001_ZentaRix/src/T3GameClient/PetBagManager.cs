using System.Collections.Generic;
using Common;
using ZenraLix;

namespace T3GameClient
{
    /// <summary>
    /// The pet (magic weapon) debris the player holds and the exchange of debris for pets on the
    /// magic weapon exchange list (GameSetting.MagicExchangeListSheet).
    /// </summary>
    public class PetBagManager : Singleton<PetBagManager>
    {
        /// <summary>
        /// The debris held, one entry per debris item sheet; the debris responses rebuild it whole.
        /// </summary>
        public List<DebrisInfo> DebrisList = new List<DebrisInfo>();

        public BellaZo.ExchangeSheetList GetMagicExchangeSheet()
        {
            return SheetManager.GetInstance().GetExchangeListSheet(xyjClient.Setting.MagicExchangeListSheet);
        }

        /// <summary>
        /// How many pets on the exchange list the held debris pays for in full (the entry's debris
        /// count of its debris item). Entries asking for no debris or naming no debris item are not
        /// counted.
        /// </summary>
        public uint GetCanExchangeItemCount()
        {
            BellaZo.ExchangeSheetList exchangeSheet = GetMagicExchangeSheet();
            if (null == exchangeSheet || null == DebrisList)
            {
                return 0;
            }

            uint canExchangeCount = 0;
            for (int idx = 0; idx < exchangeSheet.GetExchangePetCount(); ++idx)
            {
                string itemSheet = exchangeSheet.GetItemSheet(idx);
                if (string.IsNullOrEmpty(itemSheet))
                {
                    continue;
                }

                int needCount = exchangeSheet.GetExchangeDebrisCount(itemSheet);
                uint debrisSheetId = exchangeSheet.GetMagicExchangeDebrisSheetId(itemSheet);
                if (needCount <= 0 || 0 == debrisSheetId)
                {
                    continue;
                }

                if (GetDebrisCount(debrisSheetId) >= needCount)
                {
                    ++canExchangeCount;
                }
            }
            return canExchangeCount;
        }

        /// <summary>
        /// SEND_DEBRIS_INFO: the debris held in full, as a count then per debris its item sheet id
        /// and count. Replaces the list, as the Dalrotec debris reply does.
        /// </summary>
        public void LoadData(ref BitMemStream impulse)
        {
            SerialDebrisList(ref impulse);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushDebrisInfo);
        }

        /// <summary>
        /// SEND_EXCHANGE_SUCCESS: an exchange went through; the debris left follows in full, in
        /// the same form as SEND_DEBRIS_INFO.
        /// </summary>
        public void ExchangeSuccess(ref BitMemStream impulse)
        {
            SerialDebrisList(ref impulse);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushDebrisInfo);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMagicWeaponAdorn);
        }

        private void SerialDebrisList(ref BitMemStream impulse)
        {
            if (null == DebrisList)
            {
                DebrisList = new List<DebrisInfo>();
            }
            DebrisList.Clear();

            uint count = 0;
            impulse.Serial(ref count);
            for (uint i = 0; i < count; ++i)
            {
                DebrisInfo debris = new DebrisInfo();
                impulse.Serial(ref debris._SheetId);
                impulse.Serial(ref debris._Count);
                DebrisList.Add(debris);
            }
        }

        private int GetDebrisCount(uint sheetId)
        {
            for (int i = 0; i < DebrisList.Count; ++i)
            {
                if (null != DebrisList[i] && DebrisList[i]._SheetId == sheetId)
                {
                    return DebrisList[i]._Count;
                }
            }
            return 0;
        }
    }
}
