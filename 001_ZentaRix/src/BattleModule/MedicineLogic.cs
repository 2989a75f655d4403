/*
 * Tracks one configured medicine: its cooldown, its bag count and its purchase. Init takes the CD
 * and item sheet from the config entry and caches the bag count. IsReady, GetLeftTime and
 * GetLeftPercent compare the real-time clock with a ready time that StartCD pushes forward by the
 * CD. Count checks refresh the cached count from the bag, and the startCD and numChanged callbacks
 * let a listener react to cooldown starts and to count or money changes.
 */
using T3GameClient;
using UnityEngine;
using BellaZo;
using Common;
using LorvoNor;
using ZentaRix;

namespace BattleModule
{
    public class MedicineLogic
    {
        public delegate void StartCDCallBack();
        /// <summary>
        /// StartCD invokes startCD right after it moves the ready time, and count or money changes
        /// invoke numChanged; either callback may be left null.
        /// </summary>
        public StartCDCallBack startCD;
        public StartCDCallBack numChanged;


        //--------药品属性-----------
        public EmMedicineType m_MedicineType;
        public Medicine_Info m_MedicineCfgInfo;

        /// <summary>
        /// Absolute Time.realtimeSinceStartup value at which the medicine becomes usable; it starts
        /// at 0, so a fresh instance is ready at once.
        /// </summary>
        private float m_fReadyTime; //药水冷却时间
        private float m_fCD; //药水CD

        private int m_ItemCnt; //药品数

        private ItemSheet m_ItemSheet; //物品表数据

        public void Init(Medicine_Info medicineCfg, EmMedicineType medicineType)
        {
            // On a null config every field keeps its default, so the item sheet stays null and the
            // CD stays 0.
            if (medicineCfg == null)
            {
                return;
            }
            m_fCD = medicineCfg.cd_time; //药水CD
            m_ItemSheet = SheetManager.GetInstance().GetSheetByName(medicineCfg.sheet_name) as ItemSheet;
            m_ItemCnt = PlayerInvManager.GetInstance().GetItemCount(m_ItemSheet, TItemAssemble.enBag, false); //药品数
            m_MedicineType = medicineType;
            m_MedicineCfgInfo = medicineCfg;
        }

        //获得物品表
        public ItemSheet GetItemSheet()
        {
            // Reloads the sheet by name when Init could not find it, so later lookups can still
            // succeed once the sheet exists.
            if (m_ItemSheet == null && m_MedicineCfgInfo != null)
            {
                m_ItemSheet = SheetManager.GetInstance().GetSheetByName(m_MedicineCfgInfo.sheet_name) as ItemSheet;
            }
            return m_ItemSheet;
        }

        //药水是否可用
        public bool IsReady()
        {
            return Time.realtimeSinceStartup >= m_fReadyTime;
        }


        //药水个数
        public int GetMedicineCnt()
        {
            m_ItemCnt = PlayerInvManager.GetInstance().GetItemCount(GetItemSheet(), TItemAssemble.enBag, false);
            return m_ItemCnt;
        }


        //药水剩余CD时间
        public float GetLeftTime()
        {
            float time = Time.realtimeSinceStartup;
            if (time >= m_fReadyTime)
            {
                return 0;
            }
            return m_fReadyTime - time;
        }

        //药水剩余CD时间占比
        public float GetLeftPercent()
        {
            float time = Time.realtimeSinceStartup;
            if (time >= m_fReadyTime)
            {
                return 0;
            }
            // Fraction of the CD still left: with a CD of 10 s and the ready time 5 s ahead, this
            // gives 0.5; a zero CD gives 0 instead of dividing.
            return (m_fCD > 0)?((m_fReadyTime - time)/m_fCD):0;
        }


        public void StartCD()
        {
           m_fReadyTime = Time.realtimeSinceStartup + m_fCD;
           if (startCD != null)
           {
               startCD();
           }
        }

        //药品数检查是否启动CD
        public void CheckIfStartCD()
        {
            int itemCount = PlayerInvManager.GetInstance().GetItemCount(GetItemSheet(), TItemAssemble.enBag, false);
            // Only a real change in the bag count fires numChanged; the cached count is updated
            // either way, so the next event compares against it.
            if (numChanged != null && m_ItemCnt != itemCount)
            {
                numChanged();
            }

            m_ItemCnt = itemCount;
        }


        //背包钱币变化时
        public void MoneyChanged()
        {
            if (numChanged != null)
            {
                numChanged();
            }
        }


        public void BuyMedicine()
        {
            if (m_MedicineCfgInfo == null)
            {
                return;
            }
            int shopID = MedicineManager.GetInstance().GetShopId();
            string commodityName = m_MedicineCfgInfo.goods_sheet_name;
            // Buys one unit from the configured shop, using the purchase slot index that
            // UseMedicine last set, then restores the player's own setting so a forced purchase
            // does not carry over.
            LorvoNor.MsgTrade.SendShopGoodsBuyRequest(shopID, commodityName, 1, 0, AutoBattleManager.GetInstance().ActualBuyMedicineSelIndex, 0);
            AutoBattleManager.GetInstance().ActualBuyMedicineSelIndex = AutoBattleManager.GetInstance().BuyMedicineSelIndex; //实际购买药水的位置还原为设置的位置
        }

        public string GetPriceDescription()
        {
            if (m_MedicineCfgInfo == null)
            {
                return string.Empty;
            }

            int nConsumeType = 0;
            int price = 0;
            // GetMoneyInfo fills in the currency type and price; if it reports failure, no price
            // text is shown.
            bool bRet = m_MedicineCfgInfo.GetMoneyInfo(ref nConsumeType, ref price);
            if (!bRet)
            {
                return string.Empty;
            }

            return ClientRTextSupport.GetPriceRichTextEx((TConsumeType)nConsumeType, price, TSizeType.TST_30);
        }

    }
}
