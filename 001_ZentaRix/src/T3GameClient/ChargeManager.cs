using System.Collections.Generic;
using Assets.Scripts.Logic.Utility;
using Common;

namespace T3GameClient
{
    /// <summary>
    /// The recharge offers (charge config, a list of ChargeInfo), opening the recharge panel, and
    /// buying an offer through the platform's payment.
    /// </summary>
    public class ChargeManager : Singleton<ChargeManager>
    {
        private List<ChargeInfo> mChargeInfoList = new List<ChargeInfo>();

        /// <summary>
        /// Set once the recharge page has been opened in this session.
        /// </summary>
        public bool mIsAlreadyOpen = false;

        public void Init()
        {
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCCharge, "charge_config", LoadChargeConfig,
                ClearConfigData);
        }

        private void ClearConfigData()
        {
            mChargeInfoList.Clear();
        }

        /// <summary>
        /// A config that does not parse leaves the offers as they were.
        /// </summary>
        private void LoadChargeConfig(string xmlText)
        {
            List<ChargeInfo> list = GenericXmlSerializer.ReadFromXmlString<List<ChargeInfo>>(xmlText);
            if (list != null)
            {
                mChargeInfoList = list;
            }
        }

        public void Clear()
        {
            mIsAlreadyOpen = false;
        }

        public List<ChargeInfo> GetChargeInfoList()
        {
            return mChargeInfoList;
        }

        /// <summary>
        /// The platform names and describes the offers itself: entry i renames offer i.
        /// </summary>
        public void LoadTWChargeConfig(List<TWChargeInfo> twData)
        {
            if (twData == null)
            {
                return;
            }
            for (int i = 0; i < twData.Count && i < mChargeInfoList.Count; i++)
            {
                if (twData[i] == null || mChargeInfoList[i] == null)
                {
                    continue;
                }
                mChargeInfoList[i].Name = twData[i].productName;
                mChargeInfoList[i].ChargeDesc = twData[i].productDes;
            }
        }

        public void Go2Charge()
        {
            GameUIManager.instance.ShowWindow("recharge_panel");
        }

        /// <summary>
        /// Hands the offer to the platform's payment; the result comes back from the platform.
        /// </summary>
        public void BuyCharge(string productId, string productName, string productDesc, string amount, string goodsNum, string goodsId)
        {
            PlatformManger.instance.payment(productId, productName, productDesc, amount, goodsNum, goodsId);
        }
    }
}
