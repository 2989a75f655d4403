/*
 * Holds the medicine configuration and one MedicineLogic per configured player or pet medicine,
 * and drives automatic potion use during auto battle. Init registers the config loader, whose load
 * callback parses the XML and rebuilds the logic list and whose clear callback drops both; it also
 * subscribes to item add/remove and pet HP events. Player score changes and pet HP changes are
 * compared with thresholds from AutoBattleManager. When a value falls below its threshold,
 * UseMedicine picks the selected logic for that type, starts its cooldown if stock exists and
 * raises a use-item event that can ask for a purchase.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using BellaZo;
using Common;
using Assets.Scripts.Logic.Utility;
using UnityEngine;

namespace BattleModule
{

    public class MedicineManager : Singleton<MedicineManager>
    {
        const float C_USE_MEDICINE_INTERVAL = 0.1f;  //使用药水间隔

        //--------药品配置属性-----------
        private Medicine_Cfg mMedicineCfg;

        //---------药品逻辑数据-----------
        private List<MedicineLogic> mMedicineLogicList;




        public void Init()
        {
            // Config id eCMedicine is loaded through LoadMedicineConf and cleared through Clear,
            // so the logic list exists only while the config is loaded.
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCMedicine, "medicine", LoadMedicineConf, Clear);

            // Each handler is removed before it is added, so calling Init again leaves a single
            // subscription per event.
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, OnCountChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, OnCountChanged);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, OnCountChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, OnCountChanged);

            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEBattlePetHPChanged, OnPetHpChanged);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEBattlePetHPChanged, OnPetHpChanged);
        }


        //使用药品
        public void UseMedicine(EmMedicineType medicineType, bool bNeedBuy, bool bForceBuy = false)
        {
            MedicineLogic medicineLogic = GetCurMedicineLogic(medicineType);
            if (medicineLogic == null)
            {
                return;
            }

            // A medicine still in cooldown is skipped without touching the purchase slot index or
            // raising an event.
            if (!medicineLogic.IsReady())
            {
                return;
            }
            // A forced purchase uses slot index 3 instead of the player's chosen slot;
            // MedicineLogic.BuyMedicine restores the chosen slot after sending.
            if (!bForceBuy)
                AutoBattleManager.GetInstance().ActualBuyMedicineSelIndex = AutoBattleManager.GetInstance().BuyMedicineSelIndex; //实际购买药水的位置
            else
                AutoBattleManager.GetInstance().ActualBuyMedicineSelIndex = 3; //实际购买药水的位置 3：剩余的

            int medicineCount = medicineLogic.GetMedicineCnt();
            // With no stock and no permission to buy there is nothing to do; with no stock but
            // bNeedBuy set, the event below still goes out to request a purchase.
            if (medicineCount == 0 && !bNeedBuy)
            {
                return;
            }

            ItemSheet itemSheet = medicineLogic.GetItemSheet();
            if (itemSheet == null)
            {
                return;
            }

            // The event carries the item sheet id followed by a purchase flag; the cooldown starts
            // only when at least one unit is in the bag.
            ClientEvent userEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUSEITEMEX);
            userEvent.AddParameter(itemSheet.sheetID.ID);//背包ITEM的Id
            if (medicineCount > 0)
            {
                medicineLogic.StartCD();
                userEvent.AddParameter(false);//找到有药水不用补充购买
            }
            else
            {
                userEvent.AddParameter(bNeedBuy);//药水用完后购买
            }
        }

        //购买药水
        public void BuyMedicine(uint sheetID)
        {
            // Finds the logic whose item sheet id matches sheetID and buys one unit of it; if
            // nothing matches, nothing is sent.
            if (mMedicineLogicList == null)
            {
                return;
            }

            ItemSheet itemSheet = null;
            MedicineLogic medicineLogic = null;
            for (int i = 0; i < mMedicineLogicList.Count; i++)
            {
                 medicineLogic = mMedicineLogicList[i];
                 if (medicineLogic == null)
                 {
                     return;
                 }
                 itemSheet = medicineLogic.GetItemSheet();
                 if (itemSheet == null || itemSheet.sheetID.ID != sheetID)
                 {
                     continue;
                 }
                 medicineLogic.BuyMedicine();
                 break;
            }


            
        }


        //挂机血量、magic监测(ScoresInfo为null时会崩溃，某些偶然发生)
        public void UserScoresChangedFunc(ScoresInfo scoresinfo)
        {
            // Each guard returns early: no data, auto battle off, the player in the main city, or
            // automatic potion use switched off.
            if (scoresinfo == null)
                return;
            if (!AutoBattleManager.IsAutoBattle) //挂机
                return;
            if (CMapManager.GetInstance().IsMainCity()) //挂机中，但在主城不使用药水
                return;
            if (!AutoBattleManager.GetInstance().AutoUseMedicineSwitch) //自动打怪设置界面是否开启自动喝药
                return;

            if (scoresinfo.type == ScoresType.HP) //hp
            {
                int current = scoresinfo.Current;
                int max = scoresinfo.Max;

                // A zero max counts as full health, so no potion is used; for example, 300 of 1000
                // gives 0.3, which triggers a potion when the threshold is 0.5.
                float HPPercent = max > 0 ? (1f * current / max) : 1;

                if (HPPercent < AutoBattleManager.GetInstance().PlayerUseMedicineByHPPercent) //使用HP药水
                {
                    UseMedicine(EmMedicineType.PlayerMedicine, AutoBattleManager.GetInstance().AutoBuyMedicine);
                }
            }
            else if (scoresinfo.type == ScoresType.MP) //magic
            {
                int current = scoresinfo.Current;
                int max = scoresinfo.Max;

                // Same ratio as for HP, compared with the MP threshold.
                float MPPercent = max > 0 ? (1f * current / max) : 1;

                if (MPPercent < AutoBattleManager.GetInstance().PlayerUseMedicineByMPPercent) //使用真气药水
                {
                    UseMedicine(EmMedicineType.PlayerMedicine, AutoBattleManager.GetInstance().AutoBuyMedicine);
                }
            }
        }


        //清除
        public void Clear()
        {
            // Registered as the config clear callback; afterwards every lookup returns null or 0
            // until the config loads again.
            mMedicineCfg = null;
            mMedicineLogicList = null;
        }


        /// <summary>
        /// 商店ID
        /// </summary>
        /// <returns></returns>
        public int GetShopId()
        {
            if (mMedicineCfg == null)
            {
                return 0;
            }

            return mMedicineCfg.shop_id;
        }

        //获得当前的药品逻辑
        public MedicineLogic GetCurMedicineLogic(EmMedicineType medicineType)
        {
            if (mMedicineLogicList == null)
            {
                return null;
            }

            int curIndex = -1;
            // Types other than player and pet keep the index at -1 and so return null.
            switch (medicineType)
            {
                case EmMedicineType.PlayerMedicine:
                    curIndex = AutoBattleManager.GetInstance().PlayerUseMedicineIndex;
                    break;
                case EmMedicineType.PetMedicine:
                    curIndex = AutoBattleManager.GetInstance().PetUseMedicineIndex;
                    break;
            }

            if (curIndex < 0)
            {
                return null;
            }

            MedicineLogic medicineLogic = null;
            int n = 0;
            // The index counts only entries of the requested type, in list order: with entries
            // player A, player B, pet C and player D, a player index of 2 returns D.
            for (int i = 0; i < mMedicineLogicList.Count; i++)
            {
                medicineLogic = mMedicineLogicList[i];
                if (medicineLogic.m_MedicineType == medicineType)
                {
                    if (curIndex == n)
                    {
                        return medicineLogic;
                    }
                    n++;
                }
            }
            return null;
        }

        /// <summary>
        /// 获得按照界面顺序排序的列表
        /// </summary>
        /// <param name="medicineType"></param>
        /// <returns></returns>
        public List<MedicineLogic> GetMedicineLogicsByIndex(EmMedicineType medicineType)
        {
            // Returns a new list on each call, in config order, so its positions line up with the
            // indexes GetCurMedicineLogic counts; returns null when no config is loaded.
            if (mMedicineLogicList == null)
            {
                return null;
            }
            MedicineLogic medicineLogic = null;
            List<MedicineLogic> list = new List<MedicineLogic>();

            for (int i = 0; i < mMedicineLogicList.Count; i++)
            {
                medicineLogic = mMedicineLogicList[i];
                if (medicineLogic.m_MedicineType == medicineType)
                {
                    list.Add(medicineLogic);
                }
            }

            return list;
        }

        //加载药品配置
        private void LoadMedicineConf(string xmlText)
        {
            // The config is cleared first, so empty text or a parse failure leaves it null; the
            // logic list is rebuilt only after a successful parse.
            mMedicineCfg = null;
            if (string.IsNullOrEmpty(xmlText))
            {
                return;
            }
            try
            {
                mMedicineCfg = GenericXmlSerializer.ReadFromXmlString<Medicine_Cfg>(xmlText);
                InitMedicineLogic();
            }
            catch (System.Exception ex)
            {
                // Parse or setup errors are only logged as warnings and never reach the loader.
                Debug.LogWarning(ex.ToString());
            }

        }

        //初始生成医药逻辑列表
        private void InitMedicineLogic()
        {
            if (mMedicineCfg == null)
            {
                return;
            }

            if (mMedicineLogicList == null)
            {
                mMedicineLogicList = new List<MedicineLogic>();
            }
            else
            {
                mMedicineLogicList.Clear();
            }    

            MedicineLogic medicineLogic = null;
            Medicine_Info medicineInfo = null;
            // Player entries are added before pet entries; config indexes with no matching info
            // are skipped, so list positions can differ from config indexes.
            for (int i = 0; i < mMedicineCfg.player_medicine_index.Count; i++)
            {
                medicineInfo = mMedicineCfg.GetMedicine_InfoByIndex(mMedicineCfg.player_medicine_index[i]);
                if (medicineInfo == null)
                {
                    continue;
                }
                medicineLogic = new MedicineLogic();
                medicineLogic.Init(medicineInfo, EmMedicineType.PlayerMedicine);
                mMedicineLogicList.Add(medicineLogic);
            }

            for (int i = 0; i < mMedicineCfg.pet_medicine_index.Count; i++)
            {
                medicineInfo = mMedicineCfg.GetMedicine_InfoByIndex(mMedicineCfg.pet_medicine_index[i]);
                if (medicineInfo == null)
                {
                    continue;
                }
                medicineLogic = new MedicineLogic();
                medicineLogic.Init(medicineInfo, EmMedicineType.PetMedicine);
                mMedicineLogicList.Add(medicineLogic);
            }
        }


        //药品数发生变化
        private void OnCountChanged(ClientEvent eve)
        {
            // Every logic re-reads its bag count, not just the one for the changed item, because
            // the handler does not look at the event's data.
            if (mMedicineLogicList == null)
            {
                return;
            }
            MedicineLogic medicineLogic = null;
            for (int i = 0; i < mMedicineLogicList.Count; i++)
            {
                medicineLogic = mMedicineLogicList[i];
                medicineLogic.CheckIfStartCD();
            }
        }


        //宠物血量
        private void OnPetHpChanged(ClientEvent eve)
        {
            // Like the player check, this handler acts only while auto battle is on.
            if (!AutoBattleManager.IsAutoBattle) //挂机
                return;
            if (CMapManager.GetInstance().IsMainCity()) //挂机中，但在主城不使用药水
                return;
            if (!AutoBattleManager.GetInstance().AutoUseMedicineSwitch) //自动打怪设置界面是否开启自动喝药
                return;
            // Without the player's pet there is no HP to check.
            PetEntity petEntity = PetAIController.GetInstance().GetMyPetEntity();
            if (petEntity == null)
                return;

            int current = petEntity.GetBars().mCurHP;
            int max = petEntity.GetBars().mMaxHP;

            // Same ratio rule as the player's HP check: a zero max counts as full.
            float HPPercent = max > 0 ? (1f * current / max) : 1;

            if (HPPercent < AutoBattleManager.GetInstance().PetUseMedicineByHPPercent) //使用药水
            {
                UseMedicine(EmMedicineType.PetMedicine, AutoBattleManager.GetInstance().AutoBuyMedicine);
            }
        }


        /// <summary>
        /// 金钱变化
        /// </summary>
        public void OnMoneyChanged()
        {
            // Only the currently selected player medicine is notified, so only its numChanged
            // listener refreshes on money changes.
            MedicineLogic medicineLogic = GetCurMedicineLogic(EmMedicineType.PlayerMedicine);
            if (medicineLogic != null)
            {
                medicineLogic.MoneyChanged();
            }
        }

    }

}
