/*
 * Describes the medicine shop config deserialized from XML. Each medicine has prices in one or
 * more currencies, and separate player and pet slot lists point into the medicine list by
 * position. The lookup methods check both the slot index and the position it holds.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using T3GameClient;
using Common;

namespace BattleModule
{
    public class MedicinePrice
    {
        /// <summary>
        /// Read from attributes of each price element rather than from child elements.
        /// </summary>
        [XmlAttribute("money_type")]
        public int money_type;

        [XmlAttribute("money_value")]
        public int money_value;
    }

    public class Medicine_Info
    {
        public int index;

        public string sheet_name;
        public float cd_time;
        public string goods_sheet_name;

        [XmlElement(ElementName = "price")]
        public List<MedicinePrice> prices = new List<MedicinePrice>();

        /// <summary>
        /// Picks the first price the player can afford, checked in list order; if none is
        /// affordable, it still returns the first price with true. Returns false only when there
        /// are no prices, leaving the ref values untouched.
        /// </summary>
        public bool GetMoneyInfo(ref int moneyType, ref int moneyValue)
        {
            if (prices.Count == 0)
            {
                return false;
            }

            int hasMoneyValue = 0;

            for (int i = 0; i < prices.Count; ++i )
            {
                hasMoneyValue = Singleton<MoneyManger>.GetInstance().GetMoneyValue((TConsumeType)prices[i].money_type);
                if (hasMoneyValue >= prices[i].money_value)
                {
                    moneyType = prices[i].money_type;
                    moneyValue = prices[i].money_value;
                    return true;
                }             
            }

            moneyType = prices[0].money_type;
            moneyValue = prices[0].money_value;

            return true;
        }

        public bool GetFirstMoneyInfo(ref int moneyType, ref int moneyValue)
        {
            if (prices.Count == 0)
            {
                return false;
            }

            moneyType = prices[0].money_type;
            moneyValue = prices[0].money_value;
            return true;
        }
        
    }

    [XmlRoot("medicine_config")]
    public class Medicine_Cfg
    {
        public int version;
        public int shop_id;
        public List<int> player_medicine_index = new List<int>();
        public List<int> pet_medicine_index = new List<int>();

        [XmlElement(ElementName = "medicine")]
        public List<Medicine_Info> medicine_list = new List<BattleModule.Medicine_Info>();

        /// <summary>
        /// Out-of-range positions return null instead of throwing.
        /// </summary>
        public Medicine_Info GetMedicine_InfoByIndex(int index)
        {
            if (index < 0 || index >= medicine_list.Count)
            {
                return null;
            }

            return medicine_list[index];
        }

        /// <summary>
        /// Two-step lookup: with player_medicine_index [3, 0], slot 0 returns medicine_list[3], and
        /// a stored position past the list end also gives null.
        /// </summary>
        public Medicine_Info GetMedicine_InfoByPlayerIndex(int index)
        {
            if (index < 0 || index >= player_medicine_index.Count)
            {
                return null;
            }

            return GetMedicine_InfoByIndex(player_medicine_index[index]);
        }

        public Medicine_Info GetMedicine_InfoByPetIndex(int index)
        {
            if (index < 0 || index >= pet_medicine_index.Count)
            {
                return null;
            }

            return GetMedicine_InfoByIndex(pet_medicine_index[index]);
        }
    }
}
