using System;
using Common;
using ZentaRix;
using BellaZo;

namespace T3GameClient
{
    /// <summary>
    /// Keeps the player's balances as the server last sent them (PBMsgUpdateCharMoneyNotice) and
    /// the justice/evil values (PBMsgJusticeInfoNotice). Panels read the balances here, listen to
    /// GEMoneyChanged, or register a MoneyChangeValue delegate that is told the new value and the
    /// change of each of the four money kinds.
    /// The notice carries one coin balance, unbound_money; bound money (铜钱) reads the same coin,
    /// as the shops show both kinds with the one tongqian icon.
    /// </summary>
    public class MoneyManger : Singleton<MoneyManger>
    {
        public delegate void MoneyChangeValue(T3MoneyType moneyType, int newNumber, int delta);

        private const int ConsumeTypeCount = (int)TConsumeType.Time + 1;

        private int[] mValues = new int[ConsumeTypeCount];
        private long mZhenQi;
        private MoneyChangeValue mOnMoneyChange;

        /// <summary>
        /// The last justice/evil notice; null until the server has sent one.
        /// </summary>
        public PBMsgJusticeInfoNotice mJusticeEvilValue;

        public void AddMoneyDelegate(MoneyChangeValue func)
        {
            mOnMoneyChange += func;
        }

        public void RemoveMoneyDelegate(MoneyChangeValue func)
        {
            mOnMoneyChange -= func;
        }

        public void ClearData()
        {
            for (int i = 0; i < mValues.Length; i++)
            {
                mValues[i] = 0;
            }
            mZhenQi = 0;
            mJusticeEvilValue = null;
        }

        public void UpdateCharMoney(PBMsgUpdateCharMoneyNotice msg)
        {
            if (msg == null)
            {
                return;
            }
            int[] old = (int[])mValues.Clone();

            mValues[(int)TConsumeType.BoundMoney] = msg.unbound_money;
            mValues[(int)TConsumeType.UnBoundMoney] = msg.unbound_money;
            mValues[(int)TConsumeType.BoundYuanBao] = msg.bound_yuanbao;
            mValues[(int)TConsumeType.UnBoundYuanBao] = msg.unbound_yuanbao;
            mValues[(int)TConsumeType.LingQi] = msg.lingqi;
            mValues[(int)TConsumeType.Energy] = msg.energy;
            mValues[(int)TConsumeType.Horn] = msg.horn;
            mValues[(int)TConsumeType.GuildContribution] = msg.guild_contribution;
            mValues[(int)TConsumeType.GuildSalary] = msg.guild_salary;
            mValues[(int)TConsumeType.Prestige] = msg.renown;
            mValues[(int)TConsumeType.YouQingPoints] = msg.youqing_point;
            mZhenQi = msg.zhenqi;

            UserEntity user = EntityManager.GetInstance().GetUserEntity();
            if (user != null)
            {
                user.SetLingQiValue(msg.lingqi);
                user.SetZhenQi(msg.zhenqi);
                user.SetEnergy(msg.energy);
                user.SetGuildContribution(msg.guild_contribution);
                user.SetGuildSalary(msg.guild_salary);
            }

            if (mOnMoneyChange != null)
            {
                for (int i = 0; i < (int)T3MoneyType.NB_MoneyType; i++)
                {
                    if (mValues[i] != old[i])
                    {
                        mOnMoneyChange((T3MoneyType)i, mValues[i], mValues[i] - old[i]);
                    }
                }
            }
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMoneyChanged, null);
        }

        public void UpdateZhengXieProperty(PBMsgJusticeInfoNotice msg)
        {
            mJusticeEvilValue = msg;
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEChangeJusticeEvilValue, null);
        }

        public int GetMoneyValue(T3MoneyType type)
        {
            return GetMoneyValue((TConsumeType)(int)type);
        }

        /// <summary>
        /// -1 for a kind this manager does not hold (None, ResetDungeonNum, Time), so callers that
        /// only mark 0 up to the price as lacking leave it alone.
        /// </summary>
        public int GetMoneyValue(TConsumeType type)
        {
            if (type == TConsumeType.ZhenQi)
            {
                return mZhenQi > int.MaxValue ? int.MaxValue : (int)mZhenQi;
            }
            if (type < TConsumeType.BoundMoney || type >= TConsumeType.ResetDungeonNum)
            {
                return -1;
            }
            return mValues[(int)type];
        }

        public bool CanAfford(T3MoneyType type, int cost)
        {
            return GetMoneyValue(type) >= cost;
        }

        /// <summary>
        /// The consume kind a currency item stands for, by its item type; None for an item that is
        /// no currency or is not found.
        /// </summary>
        public TConsumeType GetConsumeTypeFromCurrencyItem(string sheetName)
        {
            if (string.IsNullOrEmpty(sheetName))
            {
                return TConsumeType.None;
            }
            ItemSheet sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(sheetName);
            if (sheet == null)
            {
                return TConsumeType.None;
            }
            switch (sheet.m_ItemType)
            {
                case TItemType.BoundMoney: return TConsumeType.BoundMoney;
                case TItemType.UnboundMoney: return TConsumeType.UnBoundMoney;
                case TItemType.BoundYuanbao: return TConsumeType.BoundYuanBao;
                case TItemType.UnboundYuanbao: return TConsumeType.UnBoundYuanBao;
                case TItemType.ZhenQi: return TConsumeType.ZhenQi;
                case TItemType.LingQi: return TConsumeType.LingQi;
                case TItemType.Horn:
                case TItemType.Honor: return TConsumeType.Horn;
                case TItemType.Energy: return TConsumeType.Energy;
                case TItemType.GuildSalary: return TConsumeType.GuildSalary;
                case TItemType.GuildContribution: return TConsumeType.GuildContribution;
                case TItemType.Renown: return TConsumeType.Prestige;
                default: return TConsumeType.None;
            }
        }

        public bool IsMoneySheet(string sheetName)
        {
            return GetConsumeTypeFromCurrencyItem(sheetName) != TConsumeType.None;
        }

        public int GetMoneyNumBySheet(string sheetName)
        {
            return GetMoneyValue(GetConsumeTypeFromCurrencyItem(sheetName));
        }

        /// <summary>
        /// The currency item the settings name for a consume kind; null for a kind without one.
        /// </summary>
        private ItemSheet GetCurrencyItem(TConsumeType type)
        {
            string sheetName = null;
            switch (type)
            {
                case TConsumeType.BoundMoney:
                case TConsumeType.UnBoundMoney: sheetName = xyjClient.Setting.CURUBoundMoneyItem; break;
                case TConsumeType.BoundYuanBao: sheetName = xyjClient.Setting.CURBoundYuanBaoItem; break;
                case TConsumeType.UnBoundYuanBao: sheetName = xyjClient.Setting.CURUBoundYuanBaoItem; break;
                case TConsumeType.ZhenQi: sheetName = xyjClient.Setting.CURZhenqiItem; break;
                case TConsumeType.LingQi: sheetName = xyjClient.Setting.CURLingQiItem; break;
                case TConsumeType.Horn: sheetName = xyjClient.Setting.CURHONORITEM; break;
                case TConsumeType.Energy: sheetName = PkgSetting.EnergySItem; break;
            }
            if (string.IsNullOrEmpty(sheetName))
            {
                return null;
            }
            return Singleton<SheetManager>.GetInstance().GetItemSheet(sheetName);
        }

        /// <summary>
        /// The rich-text icon of a consume kind at the given size (TST_15/20/30 are 15, 20 and 30
        /// pixels); empty for a kind without a currency item.
        /// </summary>
        public string GetImgRTxt(TConsumeType type, TSizeType size)
        {
            ItemSheet sheet = GetCurrencyItem(type);
            if (sheet == null)
            {
                return string.Empty;
            }
            int px = 30;
            switch (size)
            {
                case TSizeType.TST_15: px = 15; break;
                case TSizeType.TST_20: px = 20; break;
            }
            return sheet.GetImgRText(px, px);
        }

        public string GetRTextByConsumeTyep(TConsumeType type)
        {
            return GetImgRTxt(type, TSizeType.TST_30);
        }

        /// <summary>
        /// The icon of the money kind followed by the amount.
        /// </summary>
        public string GetPriceText(T3MoneyType type, int count)
        {
            return GetImgRTxt((TConsumeType)(int)type, TSizeType.TST_30) + count.ToString();
        }

        /// <summary>
        /// The icon of a currency item by its sheet name; empty when the item is no currency.
        /// </summary>
        public string GetImgStringFromCurrencyItemSS(string sheetName)
        {
            if (!IsMoneySheet(sheetName))
            {
                return string.Empty;
            }
            return Singleton<SheetManager>.GetInstance().GetItemSheet(sheetName).GetImgRText();
        }

        /// <summary>
        /// Opens the item tip of the currency item of a consume kind.
        /// </summary>
        public void ShowMoneyTip(TConsumeType type)
        {
            ItemSheet sheet = GetCurrencyItem(type);
            if (sheet == null)
            {
                return;
            }
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet);
        }
    }
}
