/*
 * Keeps the client's mount state: settings read from XML, the player's mounts with their runes and
 * fashions, and whether the player is riding. Init registers three config loaders.
 * GetAllMountsInfo sends a request, and the reply goes to InitMountInfo. InitMountInfo merges the
 * owned mounts sent by the server with every configured mount kind into m_AllMounts. Later reply
 * handlers find a MountUnit by slot id, update it and raise client events for the UI. Only
 * ResponseChangeRideOrRestInfo changes the ride fields, and the request methods compare against
 * them to choose ride or rest. GetMountSheet also caches the rune-slot table that the rune cost
 * and probability getters read.
 */
using System;
using System.Collections.Generic;
using ZentaRix;
using Common;
using UnityEngine;
using System.Xml;
using BellaZo;
using System.IO;
using Assets.Scripts.Logic.Utility;
using INVENTORY;
using LorvoNor;

namespace T3GameClient
{
    /// <summary>
    /// One shared instance through Singleton. Several instance methods reach it again through
    /// Singleton&lt;MountManager&gt;.GetInstance(), so they work on that shared object and not on
    /// the instance they were called on.
    /// </summary>
    public class MountManager : Singleton<MountManager>
    {
        /// <summary>
        /// Static, and read when each instance is built: runeOpenQuality is sized from it then.
        /// Init uses it to size m_RuneLegecyStateList. Changing it later does not resize either
        /// one.
        /// </summary>
        public static int Max_Rune_Equip_Cnt = 4;//现在明确规定坐骑上最多装备4个符文，目前4格是合法的。
        public int MAX_RUNT_ITEM_NUM = 8;        //符文最大数量
        public int m_SwallowedRuneSlotId = -1;
		/// <summary>
		/// InitMountInfo sets it to the slot id of the first configured mount kind, whether owned
		/// or not. SendOneKeyCompose, ResMountRuneLottery and ResMountRuneEquipSlot act on the
		/// mount with this slot id.
		/// </summary>
		public int m_CurMountSlotId = 0;//目前操作（装备符文）的坐骑的slot
        /// <summary>
        /// GetAllMountsInfo sets it. At the end of InitMountInfo it decides whether the mount panel
        /// is opened.
        /// </summary>
        public bool m_bOpenUI = false;
        /// <summary>
        /// Stays null until the first InitMountInfo. GetCanCombineMountCnt treats null as "not
        /// loaded yet" and asks the server for the data.
        /// </summary>
        public List<MountUnit> m_AllMounts = null;
		/// <summary>
		/// Holds a slot id. 0 means not riding (see IsRealRideMount). InitMountInfo sets it from
		/// the server's active slot, and ride/rest replies update it.
		/// </summary>
		public int m_RideMountSlotID = 0;             //当前使用的坐骑Id
        /// <summary>
        /// Kept after a rest, so the parameterless SendRideOrRestRequest mounts the last ridden
        /// mount again.
        /// </summary>
        public int m_LastRideMountSlotID = 0;           //上次使用的坐骑ID
        /// <summary>
        /// Slot id of the mount currently shown under the player, or 0.
        /// ResponseChangeRideOrRestInfo compares against it to ignore a repeated ride or rest
        /// reply.
        /// </summary>
        int m_ShowMountSlotID = 0;                      //坐骑界面显示的坐骑ID
        /// <summary>
        /// A Time.time value. ifCanChangeMount refuses changes before this time.
        /// </summary>
        float m_fNextCanChangeMountTime = 0f;
        /// <summary>
        /// Holds the release candidates; the shown code only declares it.
        /// </summary>
        public List<SelectUnit> mSelMountList;          //坐骑放生列表
        /// <summary>
        /// GetMountUpgradeProps leaves out bag slots already in this list. QuickGetFoodUnits
        /// replaces the whole list.
        /// </summary>
        public List<SelectUnit> mSelSwallowList ;       //坐骑吞噬列表
        public List<bool> m_RuneLegecyStateList = new List<bool>();     //保存符文是否继承的状态
        public List<TInvLocation> m_OwenRuneList = new List<TInvLocation>();
        public int m_FashionSelectSlotID = 0;
		/// <summary>
		/// One MountRelation per "mount" element of the mount config, in file order. The first
		/// entry decides m_CurMountSlotId in InitMountInfo.
		/// </summary>
		private List<MountRelation> m_MountKindList = null;
        private List<MountFashionPath> m_MountFashionList = null;
        private DfnRuneClassUpInfo m_ClassUpInfoSheet = null;   // 配置表存储该位置符文的相关信息，当前Rune本次POP后才知道根配置表的对应关系；
        /// <summary>
        /// Set as a side effect of GetMountSheet. GetRuneRanProNum and GetClassUpChipCount read it,
        /// so they return 0 or null until GetMountSheet has run for some mount.
        /// </summary>
        private DfnRuneSlotInfo[] m_RuneSlotInfoList = null;
        /// <summary>
        /// Replaced as a whole each time the rune_lottery config is loaded. Every lottery and
        /// slot-opening getter returns its empty value while this is null.
        /// </summary>
        private ZentaRix.PBRuneLotteryCfg m_RuneCfg = null;
       /// <summary>
       /// GetMountUpgradeProps skips any bag item whose sheet name equals this value.
       /// </summary>
       public string m_MountClassUpSheetName = null;//坐骑的升阶Sheet表的名字，用于防止道具和自身坐骑Sheet发生关系
        /// <summary>
        /// Rune-inventory locations ordered by descending sort weight. ReSortList rebuilds it, and
        /// only when mDirty is set.
        /// </summary>
        List<TInvLocation> mSortedBagList ;//符文列表
        /// <summary>
        /// Set by OnItemChanged and cleared by a finished ReSortList, so re-sorting waits until
        /// someone asks for the list.
        /// </summary>
        bool mDirty = false;
         /// <summary>
         /// Stays 1 unless the config supplies "k". It is read as parts per ten thousand, so 1
         /// means 0.01 %.
         /// </summary>
         int	m_nMountLevelUpCostMoneyFactor					= 1;		// 坐骑升级吞噬精魂（银币）系数
         int	m_nMountLevelUpCostLingqiFactor					= 1;		// 坐骑升级吞噬精魂（灵气）系数
         /// <summary>
         /// Minimum mount class for each rune slot, one entry per slot up to Max_Rune_Equip_Cnt.
         /// LoadMountRuneCfg fills it from "slot" elements in file order. Entries it does not reach
         /// stay 0.
         /// </summary>
         int[] runeOpenQuality = new int[Max_Rune_Equip_Cnt];									// 符文槽可穿戴级别
         /// <summary>
         /// Position saved from the last rest reply, lifted slightly above the ground. It stays
         /// Vector3.zero until a rest reply arrives.
         /// </summary>
         Vector3 mMountRestServerPoint = Vector3.zero;
        /// <summary>
        /// Registers one loader each for the mount, fashion and rune lottery configs, all with
        /// ConfigClear as the clear callback. Then it resets the rune legacy flags.
        /// </summary>
        public void Init()
        {
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCMount, "mount", LoadMountRuneCfg, ConfigClear);
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCMountFashion, "MountFasion", LoadMountFashionCfg, ConfigClear);
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCMountFashion, "rune_lottery", LoadRuneLotteryCfg, ConfigClear); 
            InitRuneLegecyState();
        }

        // 清除临时数据
        public void Clear()
        {
            // Resets only the ride and display slot ids. Mount list, selections and config data
            // are kept.
            m_ShowMountSlotID = 0;
            m_RideMountSlotID = 0;
            m_LastRideMountSlotID = 0;
        }

        /// <summary>
        /// Empties the kind and fashion lists but keeps the list objects. Rune open levels, cost
        /// factors and m_RuneCfg keep their last values.
        /// </summary>
        void ConfigClear()
        {
            if (m_MountKindList != null)
            {
                m_MountKindList.Clear();
            }

            if (m_MountFashionList != null)
            {
                m_MountFashionList.Clear();
            }
        }

        //加载坐骑符文系统的配置文件‘
        void LoadMountRuneCfg(string xmlText)
        {
            // Reads the mount config as a stream, one node at a time. Each handled element kind is
            // recognised by name, and its attributes are parsed one by one; a bad value is logged
            // and the field keeps its earlier value.
            XmlReader xmlReader = XmlReader.Create(new StringReader(xmlText));
            if (xmlReader == null)
            {
                return;
            }

            if (m_MountKindList == null)
            {
                m_MountKindList = new List<MountRelation>();
            }
            // Reusing and clearing the list makes a reload replace the kinds instead of appending
            // to them.
            m_MountKindList.Clear();
            // Counts "slot" elements that carry class_level_need. Only the first
            // Max_Rune_Equip_Cnt of them are stored; later ones are ignored.
            int runeOpenIndex = 0;
            while (xmlReader.Read())
            {
                // MoveToContent steps past whitespace, comments and declarations, so only elements
                // go on to the name checks. Elements without attributes are skipped as well.
                if (xmlReader.MoveToContent() != XmlNodeType.Element)
                {
                    continue;
                }
                if (!xmlReader.HasAttributes)
                {
                    continue;
                }
               
               // Each "mount" element always adds one MountRelation, even when attributes are
               // missing or fail to parse; those fields then keep their defaults.
               if (xmlReader.Name.Equals("mount"))
               {
                   MountRelation unit = new MountRelation();
                   if (xmlReader.GetAttribute("type_id") != null)
                   {
                       try
                       {
                           unit.m_classUpTableName = xmlReader.GetAttribute("type_id");
                       }
                       catch (Exception ex)
                       {
                           DebugLog.LogException(ex.Message.ToString());
                       }
                   }

                   if (xmlReader.GetAttribute("slot_id") != null)
                   {
                       try
                       {
                           // Convert.ToInt32 throws on text that is not a number. The catch logs
                           // it and leaves m_SlotID at its default.
                           unit.m_SlotID = Convert.ToInt32(xmlReader.GetAttribute("slot_id"));
                       }
                       catch (Exception ex)
                       {
                           DebugLog.LogException(ex.Message.ToString());
                       }
                   }
                   m_MountKindList.Add(unit);
               }

                if (xmlReader.Name.Equals("slot"))
                {
                    // The index advances even when parsing fails. A bad value therefore still
                    // takes its slot position, and that entry keeps its earlier value (0 on the
                    // first load).
                    if (runeOpenIndex < Max_Rune_Equip_Cnt && xmlReader.GetAttribute("class_level_need") != null)
                    {
                        try
                        {
                            runeOpenQuality[runeOpenIndex] = Convert.ToInt32(xmlReader.GetAttribute("class_level_need"));
                        }
                        catch (Exception ex)
                        {
                            DebugLog.LogException(ex.Message.ToString());
                        }

                        runeOpenIndex++;
                    }
                }

                // Reads the silver cost rate used by GetMountLevelUpMoneyCost from attribute "k".
                if ( xmlReader.Name.Equals("eat_consume_money_rate_mount_level") )
                {
                    if ( xmlReader.GetAttribute( "k" ) != null )
                    {
                        try
                        {
                            m_nMountLevelUpCostMoneyFactor = Convert.ToInt32( xmlReader.GetAttribute( "k" ) );
                        }
                        catch ( Exception ex )
                        {
                            DebugLog.LogException( ex.Message.ToString() );
                        }
                    }
                }

                // Reads the spirit cost rate used by GetMountLevelUpLingqiCost from attribute "k".
                if ( xmlReader.Name.Equals("eat_consume_lingqi_rate_mount_level") )
                {
                    if ( xmlReader.GetAttribute( "k" ) != null )
                    {
                        try
                        {
                            m_nMountLevelUpCostLingqiFactor = Convert.ToInt32( xmlReader.GetAttribute( "k" ) );
                        }
                        catch ( Exception ex )
                        {
                            DebugLog.LogException( ex.Message.ToString() );
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Parses the whole fashion config as a DOM. If the text does not parse, it returns before
        /// clearing, so the previous fashion list stays in use.
        /// </summary>
        void LoadMountFashionCfg(string xmlText)
        {
            XmlDocument xmlDocument = new XmlDocument();
            // With no resolver, XmlDocument does not fetch external DTDs or entities named in the
            // text.
            xmlDocument.XmlResolver = null;
            try
            {
                xmlDocument.LoadXml(xmlText);
            }
            catch (Exception)
            {
                return ;
            }
            if (m_MountFashionList == null)
            {
                m_MountFashionList = new List<MountFashionPath>();
            }
            m_MountFashionList.Clear();
            // Selects "fasion" children of a root "mountfasion" element. With any other root the
            // list is empty and the fashion table ends up cleared.
            XmlNodeList fasionNodeList = xmlDocument.SelectNodes("mountfasion/fasion");
            XmlElement nodeGoals = null;
            MountFashionPath fashionPath = null;
            for (int n = 0; n < fasionNodeList.Count; n++)
            {
                nodeGoals = fasionNodeList[n] as XmlElement;
                if (nodeGoals == null)
                {
                    continue;
                }
                fashionPath = new MountFashionPath();
                // GetAttribute returns an empty string for a missing attribute, and String2Int
                // turns that into 0.
                fashionPath.m_FashionSlotId = String2Int(nodeGoals.GetAttribute("fasionindex"));

                fashionPath.m_FuncId = String2Int(nodeGoals.GetAttribute("funcId"));

                fashionPath.m_GetCondition = nodeGoals.GetAttribute("getcondition");

                fashionPath.m_GetPath =  nodeGoals.GetAttribute("getpath");

                m_MountFashionList.Add(fashionPath);
            }
        }

        void LoadRuneLotteryCfg(string xmlText)
        {
            // Deserialises the whole lottery config into one object, replacing the previous one.
            m_RuneCfg = GenericXmlSerializer.ReadFromXmlString<PBRuneLotteryCfg>(xmlText);
        }

        /// <summary>
        /// int.TryParse sets the result to 0 when it fails, so "12" gives 12 while "", null or
        /// "abc" give 0.
        /// </summary>
        int String2Int(string str)
        {
            int retNum = 0;
            int.TryParse(str, out retNum);

            return retNum;
        }

        /// <summary>
        /// Returns the slot's required class through classType and whether the mount's class
        /// reaches it. Example: runeOpenQuality {0,2,4,6}, slot 2, mount classType 3 gives
        /// classType = 4 and false. An out-of-range slot or a mount without a sheet gives 0 and
        /// false.
        /// </summary>
        public bool IfSlotCanEquipRune(int slotIndex, MountUnit mount, ref int classType)
        {
            classType = 0;
            if (mount == null || mount.m_Sheet == null)
            {
                return false;
            }

            if (runeOpenQuality == null || slotIndex < 0 || slotIndex >= Max_Rune_Equip_Cnt)
            {
                return false;
            }

            classType = runeOpenQuality[slotIndex];
            return mount.m_Sheet.classType >= runeOpenQuality[slotIndex];
        }

        // MountLevelUpCostMoneyFactor / 10000 = 吞噬符文精华获得的银币占符文精华的百分比
        public int GetMountLevelUpMoneyCost( int exp )
        {
            // Float math cut toward zero. Example: factor 5000 and exp 300 give 5000/10000*300 =
            // 150. With the default factor 1, the same exp gives 0.03, which becomes 0.
            return (int)(m_nMountLevelUpCostMoneyFactor / 10000.0f * exp);
        }

        // MountLevelUpCostLingqiFactor / 10000 = 吞噬符文精华消耗的灵气占符文精华的百分比
        public int GetMountLevelUpLingqiCost( int exp )
        {
            // Same formula as the money cost, but with the spirit factor. Example: factor 2500 and
            // exp 401 give 100.25, returned as 100.
            return (int)(m_nMountLevelUpCostLingqiFactor / 10000.0f * exp);
        }

		/// <summary>
		/// Linear search of the configured kinds by class-up table name. Returns the first match,
		/// or null for an empty name or before the config has loaded.
		/// </summary>
		public MountRelation GetMountByClassName( string className) 
		{
			if(string.IsNullOrEmpty(className) || m_MountKindList == null)
			{
				return null;
			}
			
			for(int i = 0; i < m_MountKindList.Count; i++)
			{
				if(m_MountKindList[i].m_classUpTableName.Equals(className))
				{
					return m_MountKindList[i];
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Linear search by slot id that returns the first kind with that id.
		/// </summary>
		public MountRelation GetMountByClassSlotID( int slotID )
		{
			if(m_MountKindList == null )
			{
				return null;
			}
			
			for(int i = 0; i < m_MountKindList.Count; i++)
			{
				if(m_MountKindList[i].m_SlotID == slotID)
				{
					return m_MountKindList[i];
				}
			}
			
			return null;
		}
		
		/// <summary>
		/// Returns 0 for an unknown name, the same value the rest of this class uses for "no slot".
		/// </summary>
		public int GetMountKindIDByName( string name) 
		{
			MountRelation mountDfn = GetMountByClassName(name);
			if(mountDfn == null)
			{
				return 0;
			}
			return mountDfn.m_SlotID;
		}
		
		/// <summary>
		/// Returns null for an unknown slot id. GetMountSheet and GetMountBaptizeCost pass that on
		/// to the sheet lookup.
		/// </summary>
		public string GetMountKindNameByID(int id) 
		{
			MountRelation mountDfn = GetMountByClassSlotID(id);
			
			if(mountDfn == null)
			{
				return null;
			}
			return mountDfn.m_classUpTableName;
		}
		
		/// <summary>
		/// Finds a fashion config entry by its fasionindex value. Returns null when none matches or
		/// the fashion config has not loaded.
		/// </summary>
		public MountFashionPath GetPathByFashionId(int fashionId)
		{
			if(m_MountFashionList == null)
			{
				return null;
			}

			for (int n = 0; n < m_MountFashionList.Count; n++)
			{
				if (m_MountFashionList[n].m_FashionSlotId == fashionId)
				{
					return m_MountFashionList[n];
				}
			}
			
			return null;
		}
		
        /// <summary>
        /// Rebuilds m_AllMounts in three stages: it attaches fashion prices to configured kinds,
        /// creates owned units from the server list, then links every configured kind to its unit
        /// and adds unowned placeholders. Last, it caches rune slot info for the first unit, raises
        /// the can-combine event and may open the panel.
        /// </summary>
        public void InitMountInfo(List<PBMsgMount> list, PBFashionCfgList fashionCfgList, int activeSlotID)
        {
            if (m_AllMounts == null)
            {
                m_AllMounts = new List<MountUnit>();
            }
            m_AllMounts.Clear();
            // Takes the riding slot straight from the server. m_ShowMountSlotID and
            // m_LastRideMountSlotID are left as they were.
            m_RideMountSlotID = activeSlotID;
            
            //资讯文件里没有的坐骑不能渲染出来
			MountUnit newUnit = null;
            // Price lists are stored on the MountRelation of the matching kind. A kind's list is
            // cleared each time it shows up, so if a kind appears twice only the prices of its
            // last entry remain.
            if (fashionCfgList != null)
            {
                MountRelation mount = null;
                PBFashionCfg msg = null;
                PBOneFashionCfg oneFasionMsg = null;
                PBPrice price = null;

                MountFashionCost moneyCost = null;
                String mountName = null;
				for (int i = 0; i < fashionCfgList.fashionlist.Count; i++)
				{
					msg = fashionCfgList.fashionlist[i];
					if (msg == null)
					{
						continue;
					}

                    // Links a price entry to a kind through sheet id, then sheet name, then
                    // class-up name. Entries for sheets whose name is not a configured kind are
                    // dropped.
                    mountName = Singleton<global::SheetManager>.GetInstance().GetSheetNameByID(msg.mount_sheetid);
                    mount = GetMountByClassName(mountName);
					if ( mount == null)
					{
						continue;
					}
					
                    mount.m_ChargeUnits.Clear();
					for (int j = 0; j < msg.oneFashioncfg.Count; j++)
					{
						oneFasionMsg = msg.oneFashioncfg[j];
						if(oneFasionMsg == null)
						{
							continue;
						}
						for (int k = 0; k < oneFasionMsg.price.Count; k++)
						{
							price = oneFasionMsg.price[k];
                            if (price == null)
                            {
                                continue;
                            }
                            // One MountFashionCost per price. Example: a fashion with three prices
                            // (different durations or currencies) adds three entries that share
                            // its fashionindex.
                            moneyCost = new MountFashionCost();
                            moneyCost.m_nChargeType = (MountFashionChargeType)price.timetype;

                            moneyCost.m_nChangeMoneyType = (MountFashionChargeMoneyType)price.pricetype;

                            moneyCost.m_nCostMoney = (int)price.price;

                            moneyCost.m_nFashionIndex = (int)oneFasionMsg.fashionindex;

							mount.m_ChargeUnits.Add(moneyCost);
						}
						
					}
				}
            }

            // Each server mount becomes an owned unit. Level, exp, display fashion and battle
            // score are copied, and the total battle score is also used as the mount's own score
            // at load.
            if (list != null && list.Count > 0)
            {
                PBMsgMount mountMsg = null;
                PBMsgRuneSlot runeListMsg = null;
                PBMsgRuneItem msgRuneItem = null;
                PBMsgItem msgItem = null;
                RuneUnit unit = null;
                PBMsgMountFashion fashionMsg = null;
                for (int idx = 0; idx < list.Count; ++idx)
                {
                    newUnit = new MountUnit();
                    newUnit.m_OwnFlag = true;
                    mountMsg = list[idx];
                    newUnit.m_sheetId = mountMsg.sheet_id;
                    newUnit.m_level = mountMsg.level;
                    newUnit.m_exp = mountMsg.exp;
                    newUnit.m_ShowIndex = mountMsg.show_idx;
                    newUnit.m_BattleScore = mountMsg.battle_score;
                    newUnit.m_MountBattleScore = newUnit.m_BattleScore;
                    //load rune slot
                    runeListMsg = mountMsg.rune_slot;
                    if (runeListMsg != null)
                    {
                        // The number of rune slots the server reports as open. The runes keep
                        // their server slot positions through rune_index, not their list order.
                        newUnit.m_MaxCanEquipRuneCnt = (int)runeListMsg.open_slot_num;
                        for (int i = 0; i < runeListMsg.rune_item.Count; i++)
                        {
                            msgRuneItem = runeListMsg.rune_item[i];
                            msgItem = runeListMsg.rune_item[i].item;
                            // GenerateRuneUnit returns null when the rune has no item or slot
                            // data. Such runes are left out.
                            unit = GenerateRuneUnit(msgItem, (int)msgRuneItem.rune_index);
                            if (unit == null)
                            {
                                continue;
                            }
                            newUnit.m_RuneList.Add(unit);
                        }
                    }

                    if (mountMsg.mount_fashion != null)
                    {
                        for (int i = 0; i < mountMsg.mount_fashion.Count; i++)
					    {
						    fashionMsg = mountMsg.mount_fashion[i];
                            newUnit.InitMountFashionData(fashionMsg, (int)fashionMsg.index);
					    }
                    }

                    // A unit whose mount sheet is missing is dropped here, after its runes and
                    // fashions were parsed, and never reaches m_AllMounts.
                    newUnit.m_Sheet = Singleton<global::SheetManager>.GetInstance().GetMountSheet(newUnit.m_sheetId);
                    if (newUnit.m_Sheet == null)
                    {
                        continue;
                    }

                    // This class-up table name is the key that matches owned units to configured
                    // kinds in the third stage.
                    newUnit.m_classUpTableName = newUnit.m_Sheet.classUpTable;
                    newUnit.m_ClassUpSheet = Singleton<global::SheetManager>.GetInstance().GetMountClassUpSheet(newUnit.m_classUpTableName);
                    newUnit.m_LevelpUpSheet = Singleton<global::SheetManager>.GetInstance().GetMountLevelUpSheet(newUnit.m_Sheet.levelUpTable);

                    newUnit.SortDfnMountFashion();
                    m_AllMounts.Add(newUnit);
                }
            }

            // With no kind config, the method returns here. Owned units then keep slot id 0, which
            // GetMountUnitBySlotID never matches, and the event and panel steps below are skipped.
            if (m_MountKindList == null)
            {
                return;
            }

			MountRelation mountRelation = null;
			// Owned units get their slot id and price list from the kind. Kinds the player lacks
			// get a placeholder at the lowest class, appended after the owned units.
			for(int i = 0; i < m_MountKindList.Count; i++)
			{
				mountRelation = m_MountKindList[i];
                if (i == 0)
                {
                    m_CurMountSlotId = mountRelation.m_SlotID;
                }
                newUnit = GetMountUnitByClassUpName(mountRelation.m_classUpTableName);
				if(newUnit != null)
				{
					newUnit.m_MountSlotID = mountRelation.m_SlotID;
					// The unit shares the MountRelation's price list object. The next
					// InitMountInfo clears and refills that same list, which changes what older
					// units see too.
					newUnit.m_ChargeUnits = mountRelation.m_ChargeUnits;
				}
				else
				{
                    newUnit = new MountUnit();
                    newUnit.m_OwnFlag = false;
					newUnit.m_MountSlotID = mountRelation.m_SlotID;
					newUnit.m_ChargeUnits = mountRelation.m_ChargeUnits;
                    newUnit.m_classUpTableName = mountRelation.m_classUpTableName;
                    newUnit.m_ClassUpSheet = Singleton<global::SheetManager>.GetInstance().GetMountClassUpSheet(newUnit.m_classUpTableName);
                    // A kind whose class-up sheet or class list is missing gets no placeholder.
                    if (newUnit.m_ClassUpSheet == null || newUnit.m_ClassUpSheet.ClassUpInfoList == null)
                    {
                        continue;
                    }
                    //用资讯文件里该坐骑对应的第一个Sheet表
					DfnMountClassUpInfo classUpInfo = newUnit.m_ClassUpSheet.ClassUpInfoList[0];
					// Index 0 of the class list, the kind's first class step, provides the sheet,
					// sheet id and level table for a mount the player lacks.
					newUnit.m_Sheet = Singleton<global::SheetManager>.GetInstance().GetMountSheet(classUpInfo.MountID);
                    newUnit.m_sheetId = Singleton<global::SheetManager>.GetInstance().GetSheetIDByName(classUpInfo.MountID);
                    newUnit.m_LevelpUpSheet = Singleton<global::SheetManager>.GetInstance().GetMountLevelUpSheet(newUnit.m_Sheet.levelUpTable);
                    m_AllMounts.Add(newUnit);
				}
			}

            // The first unit is the first owned mount if there is one, otherwise the first
            // placeholder. GetMountSheet is called only to cache that mount's rune slot info; its
            // return value is not used.
            MountUnit unitSel = m_AllMounts[0];
            GetMountSheet(unitSel.m_MountSlotID, (int)unitSel.m_Sheet.classType);

            // 可否合并状态写在红点最上级
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMMountCanCombine);

            if (m_bOpenUI)
            {
                GameUIManager.instance.ShowWindow("mount_panel", true, null, null);
            }
        }

        /// <summary>
        /// Rebuilds the flags as Max_Rune_Equip_Cnt entries, all false, one per rune slot.
        /// </summary>
        public void InitRuneLegecyState()
        {
            if (m_RuneLegecyStateList == null)
            {
                return;
            }
            m_RuneLegecyStateList.Clear();
            for (int i = 0; i < Max_Rune_Equip_Cnt; i++)
            {
                m_RuneLegecyStateList.Add(false);
            }
        }

        /// <summary>
        /// Indexes at or past the list length are ignored.
        /// </summary>
        public void SetRuneLegecyState(int index, bool state)
        {
            if (m_RuneLegecyStateList == null || index >= m_RuneLegecyStateList.Count)
            {
                return;
            }
            m_RuneLegecyStateList[index] = state;
        }

        /// <summary>
        /// Returns false for indexes at or past the list length, the same as an unset flag.
        /// </summary>
        public bool GetRuneLegecyState(int index)
        {
            if (m_RuneLegecyStateList == null || index >= m_RuneLegecyStateList.Count)
            {
                return false;
            }
            return m_RuneLegecyStateList[index];
        }

		/// <summary>
		/// Returns the first unit whose class-up name matches. Units without a name are skipped.
		/// Null or empty input gives null.
		/// </summary>
		MountUnit GetMountUnitByClassUpName(string classUpTable)
		{
			if(m_AllMounts == null || string.IsNullOrEmpty(classUpTable))
			{
				return null;
			}

			MountUnit unit = null;
			for(int i = 0; i < m_AllMounts.Count; i++)
			{
				unit = m_AllMounts[i];
				if(unit.m_classUpTableName == null)
				{
					continue;
				}

				if(unit.m_classUpTableName.Equals(classUpTable))
				{
					return unit;
				}
			}
			
			return null;
		}

		/// <summary>
		/// Slot id 0 always gives null, because 0 means "no mount". Otherwise it returns the first
		/// unit with that slot id, owned or not.
		/// </summary>
		public MountUnit GetMountUnitBySlotID(int slotId) 
		{
			if(m_AllMounts == null || slotId == 0)
			{
				return null;
			}
			
			MountUnit mount = null;
			for(int i = 0; i < m_AllMounts.Count; i++)
			{
				mount = m_AllMounts[i];
				if(mount.m_MountSlotID == slotId)
				{
					return mount;
				}
			}

			return null;
		}

        /// <summary>
        /// Reads the rune-slot table cached by the last GetMountSheet call, so the answer belongs
        /// to that mount and class. Any missing level or index past the end gives 0.
        /// </summary>
        public uint GetRuneRanProNum(int runeSlotId, int runeClass)
        {
            if (m_RuneSlotInfoList == null || runeSlotId >= m_RuneSlotInfoList.Length || m_RuneSlotInfoList[runeSlotId] == null || m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray == null
                || runeClass >= m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray.Length || m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray[runeClass] == null)
            {
                return 0;
            }

            return m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray[runeClass].RanProNum;
        }

        /*
         * 功能：精炼洗炼取消，清空该符文处于洗炼状态的临时属性
         * 参数：临时属性的索引
         */
        public void RuneAttriBaptizeCanel(int runeIndex)
        {
            // Always acts on the first unit in m_AllMounts. runeIndex is a position in its rune
            // list, not a rune's m_SlotIndex.
            if (m_AllMounts == null || m_AllMounts.Count == 0 || m_AllMounts[0] == null || m_AllMounts[0].m_RuneList == null
                       || runeIndex >= m_AllMounts[0].m_RuneList.Count || m_AllMounts[0].m_RuneList[runeIndex] == null)
            {
                return;
            }

            // Setting both temporary property sets to null drops the pending baptize result and
            // keeps the saved properties.
            m_AllMounts[0].m_RuneList[runeIndex].m_RuneTmpAddPros = null;
            m_AllMounts[0].m_RuneList[runeIndex].m_RuneTmpMainPros = null;
        }
        /// <summary>
        /// Maps a rune quality to a localised label. Orange, red and the quality after them all
        /// share the "OrangeOpen" text; any other value gives an empty string.
        /// </summary>
        public string GetRuneClassStr(int runeClass)
        {
            string retStr = string.Empty;
            switch (runeClass)
            {
                case (int)ItemClassEnum.Color_Common:
                    retStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal("WhiteOpen");
                    break;
                case (int)ItemClassEnum.Color_Green:
                    retStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal("GreenOpen");
                    break;
                case (int)ItemClassEnum.Color_Blue:
                    retStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal("BlueOpen");
                    break;
                case (int)ItemClassEnum.Color_Purple:
                    retStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal("PurpleOpen");
                    break;
                case (int)ItemClassEnum.Color_Orange:
                case (int)ItemClassEnum.Color_Red:
                case (int)ItemClassEnum.Color_Baby:
                    retStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal("OrangeOpen");
                    break;
                default:
                    break;
            }

            return retStr;
        }

        /// <summary>
        /// Returns the first cost entry for that rune slot and class from the cached rune-slot
        /// table. Any missing level, or an empty cost list, gives null.
        /// </summary>
        public DfnMountCostItem GetClassUpChipCount(int runeSlotId, int curClass)
        {
            if (m_RuneSlotInfoList == null || runeSlotId >= m_RuneSlotInfoList.Length || m_RuneSlotInfoList[runeSlotId] == null || m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray == null
                || curClass >= m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray.Length || m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray[curClass] == null
                            || m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray[curClass].CostItems == null || m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray[curClass].CostItems.Length == 0)
            {
                return null;
            }

            return m_RuneSlotInfoList[runeSlotId].RuneClassUpInfoArray[curClass].CostItems[0];
        }

        /// <summary>
        /// Only owned units. Each SelectUnit carries just the slot id, so the sort looks units up
        /// again by slot.
        /// </summary>
        public List<SelectUnit> GetOwnMounts()
        {
            if (m_AllMounts == null)
            {
                return null;
            }

            List<SelectUnit> MountList = new List<SelectUnit>();
            MountUnit unit = null;
            for (int i = 0; i < m_AllMounts.Count; i++)
            {
                unit = m_AllMounts[i];
                if (!unit.m_OwnFlag)
                {
                    continue;
                }
                SelectUnit selectUnitTmp = new SelectUnit();
                selectUnitTmp.mType = SelectType.TSelectMount;
                selectUnitTmp.mMountSlotID = unit.m_MountSlotID;
                MountList.Add(selectUnitTmp);
            }
            MountList.Sort(SelectUnitSort);

            return MountList;
        }

        /// <summary>
        /// Like GetOwnMounts but also lists placeholders, which SelectUnitSort then puts after the
        /// owned ones.
        /// </summary>
        public List<SelectUnit> GetAllMounts()
        {
            if (m_AllMounts == null)
            {
                return null;
            }

            List<SelectUnit> MountList = new List<SelectUnit>();
            MountUnit unit = null;
            for (int i = 0; i < m_AllMounts.Count; i++)
            {
                unit = m_AllMounts[i];
                SelectUnit selectUnitTmp = new SelectUnit();
                selectUnitTmp.mType = SelectType.TSelectMount;
                selectUnitTmp.mMountSlotID = unit.m_MountSlotID;
                MountList.Add(selectUnitTmp);
            }

            MountList.Sort(SelectUnitSort);

            return MountList;
        }

        /// <summary>
        /// Owned first, then higher classType first. Example: owned class 2 against unowned class 5
        /// puts the owned one first; two owned at classes 3 and 1 put class 3 first. List.Sort is
        /// not stable, so ties can come out in any order.
        /// </summary>
        int SelectUnitSort(SelectUnit a, SelectUnit b)
        {
            if (a == null || b == null)
            {
                return 0;
            }

            MountUnit unitA = GetMountUnitBySlotID(a.mMountSlotID);
            MountUnit unitB = GetMountUnitBySlotID(b.mMountSlotID);

            // 拥有的排在没有的前
            if (unitA.m_OwnFlag && !unitB.m_OwnFlag)
                return -1;
            else if (unitB.m_OwnFlag && !unitA.m_OwnFlag)
                return 1;

            // 品阶高的排在前面
            if (unitA.m_Sheet.classType > unitB.m_Sheet.classType)
                return -1;
            else if(unitA.m_Sheet.classType < unitB.m_Sheet.classType)
                return 1;

            return 0;
        }
        /*
     * 返回坐骑的slotid和已解锁的显示，坐骑信息显示。
     */
        public
        DfnMountShow[] GetMountShowArray()
        {

            //不用，使用sheet接口。
            return null;
        }
        /*
         * 可以合成的坐骑是下一级坐骑，并且已经拥有的坐骑。
         */
        public uint GetCanCombineMountCnt()
        {
            // When mounts are not loaded yet, this asks the server without opening the panel and
            // returns 0. InitMountInfo raises the can-combine event once the data arrives.
            if (m_AllMounts == null)
            {
                GetAllMountsInfo(false);
                return 0;
            }
            uint count = 0;
            MountUnit mUnit = null;
            for (int i = 0; i < m_AllMounts.Count; i++)
            {
                mUnit = m_AllMounts[i];
                if (mUnit.IfCanCombine())
                {
                    count++;
                }
            }
            return count;
        }

        //符文槽抽奖需要的消耗，根据配置文件配置
        public int LotteryCostNum(int lotterySlotId, bool isTen)
        {
            // Uses the first slot_info entry whose lottery_slot matches: ten_cost for a ten-draw,
            // one_cost otherwise. Returns 0 when nothing matches or the config is missing.
            if (m_RuneCfg == null || m_RuneCfg.slot_info == null)
            {
                return 0;
            }

            for (int i = 0; i < m_RuneCfg.slot_info.Count; i++)
            {
                if (m_RuneCfg.slot_info[i] == null || m_RuneCfg.slot_info[i].lottery_slot != lotterySlotId)
                {
                    continue;
                }
                int costNum = isTen ? m_RuneCfg.slot_info[i].ten_cost : m_RuneCfg.slot_info[i].one_cost;
                return costNum;
            }
            return 0;
        }

        /// <summary>
        /// Sheet name of the item spent by the first matching lottery slot, or an empty string.
        /// </summary>
        public string GetCostItem(int lotterySlotId)
        {
            if (m_RuneCfg == null || m_RuneCfg.slot_info == null)
            {
                return string.Empty;
            }

            for (int i = 0; i < m_RuneCfg.slot_info.Count; i++)
            {
                if (m_RuneCfg.slot_info[i] == null || m_RuneCfg.slot_info[i].lottery_slot != lotterySlotId)
                {
                    continue;
                }
                return m_RuneCfg.slot_info[i].cost_sheet;
            }
            return string.Empty;
        }
        /*
         * T3Sheet中定义的金钱类型和服务器定义的不同。
         * 获取服务器上的定义。
         * */
        public string GetConsumeTypeRText(TItemType itemType)
        {
            // Maps the item-side money types to the server's consumption types. Any other type
            // falls back to unbound money before the text is fetched.
            TConsumeType leftItemType = TConsumeType.UnBoundMoney ;
            switch (itemType)
            {
                case TItemType.UnboundMoney:
                    leftItemType = TConsumeType.UnBoundMoney;
                    break;
                case TItemType.UnboundYuanbao:
                    leftItemType = TConsumeType.UnBoundYuanBao;
                    break;
                case TItemType.BoundYuanbao:
                    leftItemType = TConsumeType.BoundYuanBao;
                    break;
                default:
                    break;
            }
            return Singleton<MoneyManger>.Instance.GetRTextByConsumeTyep(leftItemType);
        }

        /// <summary>
        /// Returns the config's own list object, not a copy, or null without config.
        /// </summary>
        public List<ZentaRix.PBRuneSlotOpenInfo> GetOpenSlotList()
        {
            if (m_RuneCfg == null || m_RuneCfg.runeslot_info == null)
            {
                return null;
            }

            return m_RuneCfg.runeslot_info.open_slot;
        }

        /// <summary>
        /// Matches entries by their slot_id field. Returns 0 when none matches, the same as a slot
        /// that opens at level 0.
        /// </summary>
        public int GetOpenLevel(int slotId)
        {
            if (m_RuneCfg == null || m_RuneCfg.runeslot_info == null || m_RuneCfg.runeslot_info.open_slot == null)
            {
                return 0;
            }

            List<PBRuneSlotOpenInfo> listCfg = m_RuneCfg.runeslot_info.open_slot;
            for (int i = 0; i < listCfg.Count; i++)
            {
                if (listCfg[i] == null || slotId != listCfg[i].slot_id)
                {
                    continue;
                }
                 return listCfg[i].level;
            }
            return 0;
        }

        /// <summary>
        /// How many rune slots are open from the start, per the lottery config, or 0 without it.
        /// </summary>
        public int InitOpenNum
        {
            get
            {
                if (m_RuneCfg == null || m_RuneCfg.runeslot_info == null)
                {
                    return 0;
                }
                return m_RuneCfg.runeslot_info.init_opennum;
            }
        }

        /// <summary>
        /// Unlike GetOpenLevel, this indexes open_slot by list position, so slotId must be a
        /// position in that list.
        /// </summary>
        public ItemSheet GetOpenSlotCostSheet(int slotId)
        {
            if (m_RuneCfg == null || m_RuneCfg.runeslot_info == null || m_RuneCfg.runeslot_info.open_slot == null || slotId >= m_RuneCfg.runeslot_info.open_slot.Count)
            {
                return null;
            }

            return Singleton<SheetManager>.GetInstance().GetItemSheet(m_RuneCfg.runeslot_info.open_slot[slotId].cost_sheet);
        }

        /// <summary>
        /// Indexes by list position too, and returns 0 when the position or the config is missing.
        /// </summary>
        public int GetOpenSlotCostNum(int slotId)
        {
            if (m_RuneCfg == null || m_RuneCfg.runeslot_info == null || m_RuneCfg.runeslot_info.open_slot == null || slotId >= m_RuneCfg.runeslot_info.open_slot.Count)
            {
                return 0;
            }

            return m_RuneCfg.runeslot_info.open_slot[slotId].cost_num;
        }

        /*
         * 坐骑进阶的时候可以吞噬的精魂丹，所有符文类型为精魂丹的。
         */
        public List<SelectUnit> GetMountUpgradeProps(bool bContainOrange = true)
        {
            // Builds swallow candidates from the bag: rune-exp items or materials that give mount
            // exp, except the item named by m_MountClassUpSheetName, and without orange or higher
            // when bContainOrange is false. It then drops slots already selected and sorts the
            // rest. Without a bag it returns null; with no matches, an empty list.
            List<SelectUnit> UnitList = new List<SelectUnit>();
            InvBase inventory = Singleton<PlayerInvManager>.GetInstance().GetInventory(TInventory.enBag);
            if (inventory == null)
            {
                return null;
            }
            
            int invCount = inventory.GetSlotCount();
            for (int i = 0; i < invCount; i++)
            {
                GameItemSlot item = inventory.GetItemSlot(i);
                if (item == null)
                {
                    continue;
                }
                ItemSheet itemSheet = item.GetSheet();
                if (itemSheet == null)
                {
                    continue;
                }
                
                // && binds tighter than ||, so an item is skipped when its type is neither of the
                // two allowed types, or when its sheet name is the class-up item name.
                if (itemSheet.m_ItemType != TItemType.RuneExpItem && itemSheet.m_ItemType != TItemType.Material || m_MountClassUpSheetName == item.GetSheetName())
                {
                    continue;
                }
                
                if (itemSheet.GetMountExp() == 0)
                {
                    continue;
                }
                
                if (!bContainOrange && (int)itemSheet.ItemClass >= (int)ItemClassEnum.Color_Orange)
                {
                    continue;
                }
                
                TInvLocation Location = new TInvLocation();
                Location.InvType = TInventory.enBag;
                Location.Slot = i;
                SelectUnit selectTmp = new SelectUnit();
                selectTmp.mType = SelectType.TSelectItem;
                selectTmp.mItemSlot = Location;
                selectTmp.mSheetID = item.GetSheetID();
                UnitList.Add(selectTmp);
            }

            // Decrementing i after RemoveAt re-checks the element that moved into the freed
            // position.
            List<SelectUnit> selMountList = mSelSwallowList;
            if (selMountList != null)
            {
                for (int i = 0; i < UnitList.Count; i++)
                {
                    if (ContainSelectUnit(selMountList, UnitList[i]))
                    {
                        UnitList.RemoveAt(i);
                        i--;
                    }
                }
            }
            UnitList.Sort(NormalComparer);

            return UnitList;
        }


        /*
         * 快速获取吞噬物品列表
         */
        public void QuickGetFoodUnits(int getCnt)
        {
            // Builds a new selection from the first getCnt candidates (orange excluded), in sort
            // order. Example: getCnt 5 with 3 candidates selects 3. Items in the previous list are
            // not candidates, so the new list holds only items that were not selected before.
            List<SelectUnit> unitList = GetMountUpgradeProps(false);
            if (unitList == null || unitList.Count == 0)
            {
                if (mSelSwallowList != null)
                {
                    mSelSwallowList.Clear();
                }
                return;
            }

            List<SelectUnit> newSwallowList = new List<SelectUnit>();
            for (int i = 0; i < getCnt && i < unitList.Count; i++)
            {
                newSwallowList.Add(unitList[i]);
            }

            mSelSwallowList = newSwallowList;
        }

        /*
         * 判断list中是否包含单位
         */
         bool ContainSelectUnit( List<SelectUnit> list,SelectUnit unit)
        {
            // Two units count as the same when inventory type and slot match; sheet id is not
            // compared.
            if (list == null || unit == null)
            {
                return false;
            }

            for (int i = 0; i < list.Count; i++)
            {
                if (list[i].mItemSlot.Slot == unit.mItemSlot.Slot && list[i].mItemSlot.InvType == unit.mItemSlot.InvType)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Resolves both locations to their current inventory items and orders them with
        /// ItemComparer.
        /// </summary>
        int NormalComparer(SelectUnit x, SelectUnit y)
        {
            GameItemSlot xItem = Singleton<PlayerInvManager>.GetInstance().GetItem(x.mItemSlot);
            GameItemSlot yItem = Singleton<PlayerInvManager>.GetInstance().GetItem(y.mItemSlot);

            return ItemComparer(xItem, yItem);
        }

        /// <summary>
        /// Lower item class first, then lower sort weight. If either item is null, or both match on
        /// both keys, they count as equal.
        /// </summary>
        int ItemComparer(GameItemSlot x, GameItemSlot y)
        {
            if (x == null || y == null)
            {
                return 0;
            }
            ItemSheet xSheet = x.GetSheet();
            ItemSheet ySheet = y.GetSheet();

            if (xSheet != null && ySheet != null)
            {
                if (xSheet.ItemClass < ySheet.ItemClass)
                {
                    return -1;
                }
                else if (xSheet.ItemClass > ySheet.ItemClass)
                {
                    return 1;
                }
            }

            int xVal = x.GetSortWeight();
            int yVal = y.GetSortWeight();

            if (xVal < yVal)
            {
                return -1;
            }
            else if (xVal > yVal)
            {
                return 1;
            }

            return 0;
        }


        #region NetWork

        /// <summary>
        /// Sends a one-key rune level-up request for the mount currently selected in
        /// m_CurMountSlotId.
        /// </summary>
        public void SendOneKeyCompose()
        {
            MsgMount.SendRuneOneKeyLvupRequest(m_CurMountSlotId);
        }

        /***********************************
        接口		：SendLevelUpRequest
        描述		：请求坐骑升级
        参数		：坐骑 符文列表
        ***********************************/
        public static void SendLevelUpRequest( MountUnit mount, List<SelectUnit> selectList )
        {
            // Sends only the inventory locations of the selected items. An empty selection still
            // sends a request.
            if(selectList == null || mount == null)
            {
                return;
            }

            List<TInvLocation> locList = new List<TInvLocation>();
            for(int i = 0; i < selectList.Count; i++)
            {
                locList.Add(selectList[i].mItemSlot);
            }

            MsgMount.SendMountLevelUpRequest(mount.m_MountSlotID, locList);
        }

        /***********************************
        接口		：SendActiveMountRequest
        描述		：请求解锁坐骑/进阶坐骑
        参数		：坐骑ID
        ***********************************/
        public static void SendActiveOrAdvanceMountRequest( int mountSoltID )
        {
            // The same request serves both unlocking and advancing; only the slot id is sent.
            MsgMount.SendMountAdvanceUpRequest(mountSoltID);
        }

		/// <summary>
		/// Re-sends the last ridden slot. The int overload turns it into a rest when that slot is
		/// being ridden now. isForce skips the fly-up and cooldown checks.
		/// </summary>
		public void SendRideOrRestRequest(bool isForce = false)
		{
			if(ifCanChangeMount() || isForce)
			{
				SendRideOrRestRequest(m_LastRideMountSlotID);
			}
			
		}

        /// <summary>
        /// Does nothing when already riding. Otherwise it forces a ride request for the last mount
        /// and skips the cooldown.
        /// </summary>
        public void RideMount()
        {
            if (IsRealRideMount())
            {
                return;
            }
            Singleton<MountManager>.GetInstance().SendRideOrRestRequest(true);
        }
		//返回真实是否下坐骑成功
		public bool RestMount()
		{
			// Refuses when not riding or when the player stands on a blocked cell. It sends the
			// current position first, then a non-forced toggle, and turns off flying path-finding.
			// The true result only covers the checks made here; the toggle itself may still send
			// nothing while the cooldown runs.
			if(!IsRealRideMount())
			{
				return false;
			}
			
			UserEntity user = EntityManager.instance.GetUserEntity();
			if(user == null)
			{
				return false;
			}
			
			if(SimpleWorld.GetInstance().IsBlocked(user.GetPosition()))
			{
				return false;
			}
			
			user.SendNewPos();
			
			Singleton<MountManager>.GetInstance().SendRideOrRestRequest(false);

			Singleton<global::PathManager>.GetInstance().FlyFindWay = false;
			
			return true;
		}
		
		/// <summary>
		/// When not riding and standing on a blocked cell, it requests the last mount without
		/// forcing.
		/// </summary>
		public void AutoRideMountWhenInBlockArea()
		{
            if (IsRealRideMount())
            {
                return;
            }

			UserEntity user = EntityManager.instance.GetUserEntity();
			if(user == null)
			{
				return;
			}
			
			if(!SimpleWorld.GetInstance().IsBlocked(user.GetPosition()))
			{
				return;
			}

            Singleton<MountManager>.GetInstance().SendRideOrRestRequest(false);
		}

        //低空飞行
        public void ChangeMountLowFly()
        {
            // Sends the low-fly request only while the player is flying high.
            UserEntity user = EntityManager.instance.GetUserEntity();
            if (user == null)
            {
                return;
            }
            if (!user.HighFlag)
            {
                return;
            }

            MsgMount.SendMountFlyRequest(PBMsgFlyType.enFlyType_Low);
        }

        //高空飞行
        public void ChangeMountHeightFly()
        {
            // Sends the high-fly request only while the player is not flying high.
            UserEntity user = EntityManager.instance.GetUserEntity();
            if (user == null)
            {
                return;
            }
            if (user.HighFlag)
            {
                return;
            }

            MsgMount.SendMountFlyRequest(PBMsgFlyType.enFlyType_High);
        }
        
        public bool IsRealRideMount()
        {
            return !(m_RideMountSlotID == 0);
        }

		/// <summary>
		/// Refuses while the move animation is flying up, and until the time set by
		/// SetNextCanChangeMountTime has passed.
		/// </summary>
		bool ifCanChangeMount()
		{
			UserEntity user = EntityManager.instance.GetUserEntity();
			if(user == null)
			{
				return false;
			}
			
			TAnimStateStateId animId = user.GetAnimState(TAnimationType.MOVE);
			if(animId == TAnimStateStateId.FlyUp)
			{
				return false;
			}
			
			if(Time.time < m_fNextCanChangeMountTime)
			{
				return false;
			}
			
			return true;
		}

        public void SetNextCanChangeMountTime()
        {
            // Blocks changes for half a second. Example: called at Time.time 10.0, it blocks
            // changes until 10.5.
            m_fNextCanChangeMountTime = Time.time + 0.5f;
        }
		
        /// <summary>
        /// Chooses rest when mountID equals the slot being ridden, otherwise ride. When not riding
        /// and mountID is 0 as well, the two match and a rest is chosen.
        /// </summary>
        public void SendRideOrRestRequest( int mountID )
        {
            PBMsgMountOper RideOrRest = PBMsgMountOper.enMountOper_Ride;

            if (mountID == Singleton<MountManager>.GetInstance().m_RideMountSlotID)
            {
                RideOrRest = PBMsgMountOper.enMountOper_Rest;

                UserEntity user = EntityManager.instance.GetUserEntity();
                if (user == null)
                {
                    return;
                }
                // The low-fly request goes out before the blocked-cell check, so it is sent even
                // when the rest is then refused with a message.
                ChangeMountLowFly();
                if (SimpleWorld.GetInstance().IsBlocked(user.GetPosition()))
                {
                    MessageCodeMgr.GetInstance().ShowMessage((-20501).ToString());
                    return;
                }
            }


            MsgMount.SendRideOrRestRequest(mountID, RideOrRest);
        }


        /// <summary>
        /// Remembers whether the reply should open the panel, then asks the server for all mount
        /// data. The reply goes on to InitMountInfo.
        /// </summary>
        public static void GetAllMountsInfo(bool openUI = true)
        {
            Singleton<MountManager>.GetInstance().m_bOpenUI = openUI;
            MsgMount.SendMountInfoRequest();
        }

        public static void SendMountChangeShowRequest(int mount_slotid, int fashionIndex)
        {
            MsgMount.SendMountChangeShowRequest(mount_slotid, fashionIndex);
        }

        public static void SendBuyMountFashionRequest(int mount_slotid, int fashionIndex, int buyIndex)
        {
            MsgMount.SendBuyMountFashionRequest(mount_slotid, fashionIndex, buyIndex);
        }

        //切换飞行模式
        public void SendChangeFlyStateRequest()
        {
            // Needs a player entity that has a mount entity. States other than low and high send
            // nothing.
            UserEntity user = EntityManager.instance.GetUserEntity();
            if (user == null || user.GetMountEntity() == null)
            {
                return;
            }
            

            // Each state asks for the other fly type, in the switch direction the arrows in the
            // comments show.
            switch (user.m_MountFlyState)
            {
                case EMountFlyState.eMFS_FlyLow://低->高
                    MsgMount.SendMountFlyRequest(PBMsgFlyType.enFlyType_High);
                    break;
                case EMountFlyState.eMFS_FlyHigh://高->低
                    MsgMount.SendMountFlyRequest(PBMsgFlyType.enFlyType_Low);
                    break;
            }
        }
        #endregion

        #region Response
        /// <summary>
        /// Updates level, exp and battle score of the mount named in the reply. The upgrade event
        /// carries the slot id and is raised even when no unit matches.
        /// </summary>
        public void RsponseMountLevelUp(PBMsgMountLevelUpResponse response)
        {
            MountUnit mount = Singleton<MountManager>.GetInstance().GetMountUnitBySlotID(response.mount_slotid);
            if (mount != null)
            {
                mount.ChangeMountInfo(response.level, response.exp);
                mount.ChangeMountSelfBattleScore(response.battle_score);
            }

            ClientEvent mountLevelUpEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIMountUpgradeSuccessed);
            if (mountLevelUpEvent != null)
            {
                mountLevelUpEvent.AddParameter(response.mount_slotid);
            }
        }
        /// <summary>
        /// Builds a RuneUnit holding only the four property sets and the slot index, and passes it
        /// to SetRuneProperty on the mount. Rune sheet and exp stay at their defaults in this
        /// temporary object.
        /// </summary>
        public void ReponseRuneAfterBaptize( int mountSlotId, int runeIndex, List<PBProperty> mainPro, List<PBProperty> addPro, List<PBProperty> mainTmpPro, List<PBProperty> addTmpPro )
        {
            MountUnit mount = GetMountUnitBySlotID(mountSlotId);
            if (mount == null)
            {
                return;
            }
            RuneUnit pUnit = new RuneUnit();
            pUnit.m_RuneAddPros.LoadNewProperty( addPro );
            pUnit.m_RuneMainPros.LoadNewProperty( mainPro );
            pUnit.m_RuneTmpAddPros.LoadNewProperty(addTmpPro);
            pUnit.m_RuneTmpMainPros.LoadNewProperty(mainTmpPro);
            pUnit.m_SlotIndex = runeIndex;
            mount.SetRuneProperty(pUnit);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneAttributeBaptize);
        }

        /// <summary>
        /// Passes the saved properties with both temporary sets null, so the result holds no
        /// pending baptize values.
        /// </summary>
        public void ResponseRuneBaptizeSave(int mountSlotId, int runeIndex, List<PBMsgProp> mainPro, List<PBMsgProp> addPro)
        {
            MountUnit mount = GetMountUnitBySlotID(mountSlotId);
            if (mount == null)
            {
                return;
            }
            RuneUnit pUnit = new RuneUnit();
            pUnit.m_RuneAddPros.LoadFromPB(addPro);
            pUnit.m_RuneMainPros.LoadFromPB(mainPro);
            pUnit.m_RuneTmpAddPros = null;
            pUnit.m_RuneTmpMainPros = null;
            pUnit.m_SlotIndex = runeIndex;
            mount.SetRuneProperty(pUnit);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneAttributeSave);
        }

        /// <summary>
        /// Compares slot ids, so a placeholder with slot id 0 matches while nothing is being
        /// ridden.
        /// </summary>
        public bool IsRideMount(MountUnit mount )
        {
            if (mount == null)
            {
                return false;
            }

            return mount.m_MountSlotID == m_RideMountSlotID;
        }

        /// <summary>
        /// Applies an unlock or advance: new battle score, display fashion, fashion data, sheet and
        /// rune properties. It then shows the success text and raises the advance event with the
        /// slot id.
        /// </summary>
        public void ResponseAdvanceMountSuccess(PBMsgMountClassUpResponse response)
        {
            if (response == null)
            {
                return ;
            }

            MountUnit mount = GetMountUnitBySlotID(response.mount_slotid);
            if(mount == null)
            {
                return ;
            }

			mount.ChangeMountSelfBattleScore(response.battle_score);
			
			mount.m_ShowIndex = response.show_idx;
			
			if(response.mount_fashion != null)
			{
				PBMsgMountFashion mMountFashion = null;
				for(int i = 0; i < response.mount_fashion.Count; i++)
				{
					mMountFashion = response.mount_fashion[i];
					mount.InitMountFashionData(mMountFashion, (int)mMountFashion.index);
				}
			}
			
			// Setting the flag here turns a placeholder into an owned mount after its first
			// unlock.
			mount.m_OwnFlag = true;
			mount.ChangeSheetID((uint)response.mount_sheetid);
			mount.UpdateRuneProList(response.rune_slot);

            MessageCodeMgr.GetInstance().ShowMessage("MOUNT_ADVANCED_SUCCESS");

            ClientEvent eventArg = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMountAdvance);
            if (eventArg != null)
            {
                eventArg.AddParameter(mount.m_MountSlotID);
            }
        }

        /// <summary>
        /// 检查一下主角位置是否被阻挡
        /// 如果被阻挡则直接设置到骑乘解除时的位置
        /// </summary>
        public void CheckAndSetToMountRestServerPoint()
        {
            // Moves the player to the point saved by the last rest reply, but only when the
            // current position is blocked. Before any rest this is Vector3.zero.
            UserEntity user = EntityManager.instance.GetUserEntity();
            if (user != null && SimpleWorld.GetInstance().IsBlocked(user.GetPosition()))
            {
                Vector3 pos = mMountRestServerPoint;
                user.SetPosition(pos);
            }
        }
        /*
         * function: update ride state. the post is update to server synchronously.
         */
        public void ResponseChangeRideOrRestInfo(PBMsgMountRideOrRestResponse response)
        {
            // Converts the server position, then applies a ride (ride_or_rest 1) or a rest. It
            // updates the ride fields and the rider's look and raises the ride-button event. A
            // duplicate reply, or a missing player entity, returns before the event.
            if (response == null)
            {
                return;
            }
			
			float  x  = 0;		// mapX
			float  y  = 0;		// height
			float  z  = 0;		// mapA
            // x, y and z are filled here, but only the rest branch uses them, to save the rest
            // point.
            GameClient.ServerPosToClientPos(response.server_x, response.server_y, response.server_z, ref x, ref y, ref z, (ushort)response.server_map_id);

            // A different map only shows a message; the reply is still applied.
            if (response.server_map_id != GameClient.GetInstance().MapID)
            {
                MessageCodeMgr.GetInstance().ShowMessage((-20502).ToString());
            }
			
            // ride
            int mountslotid = response.mount_slotid;
            // A ride for the mount already shown is ignored completely, last-ride id included.
            if (response.ride_or_rest == 1)
            {
                if ( m_ShowMountSlotID == mountslotid )
				{
					return;
				}
                m_ShowMountSlotID = mountslotid;
                m_RideMountSlotID = mountslotid;
                m_LastRideMountSlotID = m_RideMountSlotID;
				
				UserEntity user = EntityManager.GetInstance().GetUserEntity();
				if(user == null)
				{
					return;
				}

                // Besides finding the sheet for this class, the call replaces the cached rune slot
                // info with this mount's.
                MountSheet mount = Singleton<MountManager>.GetInstance().GetMountSheet(mountslotid, response.mount_class);
                if (user.GetVpInfo() != null)
                {
                    user.GetVpInfo().AttachMountSheet = mount;
                    user.GetVpInfo().MountFashionSlotId = (uint)response.mount_show_type;
                }
				user.ChangeMountInfo(mount, (uint)response.mount_show_type);
            }
            else
            {  // rest
                // The last-ride id changes even when the duplicate check below then returns.
                m_LastRideMountSlotID = mountslotid;
				
				if (m_ShowMountSlotID == 0)
				{
					return;
				}
			
				m_ShowMountSlotID = 0;
				m_RideMountSlotID = 0;
				
				UserEntity user = EntityManager.instance.GetUserEntity();
				if(user == null)
				{
					return;
				}

                // Lifts the saved point 0.05 above the converted server height.
                mMountRestServerPoint = new UnityEngine.Vector3(x, y + 0.05f, z);

                if (user.GetVpInfo() != null)
                {
                    user.GetVpInfo().AttachMountSheet = null;
                    user.GetVpInfo().MountFashionSlotId = 0;
                }

                user.ChangeMountInfo(null, 0);
            }

			ClientEventManager.GetInstance().AddEvent(GameEventID.GeMountRideBtnChange);
        }

        /*
        * function: process change
        */
        public void MountChangeShow(int mountSoltID, uint fashionIndex)
        {
            // Stores the new display fashion on the unit. While the player is riding, it also
            // refreshes the rider's model with this mount's sheet and the new index, then raises
            // the fashion event.
            MountUnit mount = GetMountUnitBySlotID(mountSoltID);
            if (mount == null)
            {
                return;
            }
            mount.m_ShowIndex = fashionIndex;
            // update the model of the role
            UserEntity user = EntityManager.instance.GetUserEntity();
            if (user != null && m_RideMountSlotID != 0)
            {
                user.GetVpInfo().MountFashionSlotId = fashionIndex;
                user.ChangeMountInfo(mount.m_Sheet, fashionIndex);
            }

            ClientEvent mountFashionEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMMountFashionInfoChanged);
            if (mountFashionEvent != null)
            {
                mountFashionEvent.AddParameter(mountSoltID);
                mountFashionEvent.AddParameter((int)fashionIndex);
            }
        }

        /// <summary>
        /// Shows a purchase message only when fashion data already exists locally and the server
        /// marks it active. It then always stores the new fashion data and raises the fashion
        /// event.
        /// </summary>
        public void ResponseBuyFashion(PBMsgMountBuyFashionResponse response)
        {
            if (response == null || response.mount_fashion == null)
            {
                return;
            }
            int mountSoltId = (int)response.mount_slotid;
            int fashionSlotId = (int)response.fashion_index;
            PBMsgMountFashion pbMsg = response.mount_fashion;
            MountUnit unit = GetMountUnitBySlotID(mountSoltId);
            if (unit == null)
            {
                return;
            }
            MountFashionTimeUnit localFashionUnit = unit.GetMountFashionData(fashionSlotId);

            if (localFashionUnit != null && pbMsg.is_actived == 1)//已经购买，并且提示
            {
                DfnMountShow dfnShow = unit.GetShowDfnByIndex(fashionSlotId);
                if (dfnShow == null)
                {
                    Debug.LogError("DfnMountShow cannot be null!!!!");
                    return;
                }
                // m_bCanUse still holds the state from before the purchase, because the new data
                // is stored further down.
                if (!localFashionUnit.m_bCanUse)//过期情况下买
                {
                    string strRet = Singleton<StrMgrEx>.GetInstance().GetStr("FIRST_PAY_MOUNT_FASHION");
                    // The duration text key is "MountFashionData" followed by buytime; for
                    // example, buytime 2 gives "MountFashionData2".
                    string strTime = "MountFashionData" + response.buytime;
                    strTime = GalsaTix.StringManagerParser.instance().GetStaticStringVal(strTime);
                    string strRet1 = string.Format(strRet, dfnShow.Name, strTime);
                    Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(strRet1, string.Empty);
                }
                else//非首次
                {
                    string strLeftTime = null;
                    // For buytime 3 a fixed localised string is shown. For other values the
                    // expiration is formatted as a local time with hours and minutes.
                    if (response.buytime == 3)
                    {
                        strLeftTime = GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountFashionData3");
                    }
                    else
                    {
                        ClientRTextSupport.GetLocalTimeRTextEx(pbMsg.expiration, ClientRTextSupport.TDateTimeType.enDateTimeHHmm, ref strLeftTime);
                    }

                    string strRet = Singleton<StrMgrEx>.GetInstance().GetStr("PAY_MOUNT_FASHION");
                    string strRet1 = string.Format(strRet, dfnShow.Name, strLeftTime);
                    Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(strRet1, string.Empty);
                }
            }

            // Runs after the messages, so the branch above saw the fashion state from before the
            // purchase.
            unit.InitMountFashionData(response.mount_fashion, fashionSlotId);
            ClientEvent mountFashionEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMMountFashionInfoChanged);
            if (mountFashionEvent != null)
            {
                mountFashionEvent.AddParameter(mountSoltId);
                mountFashionEvent.AddParameter(fashionSlotId);
            }
        }

        /// <summary>
        /// The default showIndex of -1 keeps the current display fashion. The notice appears only
        /// when the updated slot is the advance fashion slot and it is now usable.
        /// </summary>
        public void ResponseMountFashionInfoChange(int mountSoltID, uint fashionSlotId, PBMsgMountFashion pbMsg, int showIndex = -1)
        {
            MountUnit mountUnit = GetMountUnitBySlotID(mountSoltID);
            if (mountUnit == null)
            {
                return;
            }
            if (showIndex != -1)
            {
                mountUnit.m_ShowIndex = (uint)showIndex;
            }

            mountUnit.InitMountFashionData(pbMsg, (int)fashionSlotId);

            if (fashionSlotId == global::xyjClient.Setting.AdvanceFashionSlodId && mountUnit.IfCanUseMountFashion((int)fashionSlotId))
            {
                MessageCodeMgr.GetInstance().ShowMessage("MOUNT_ADVANCED_FASHION_OPEND");
            }
            ClientEvent mountFashionEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMMountFashionInfoChanged);
            if (mountFashionEvent != null)
            {
                mountFashionEvent.AddParameter(mountSoltID);
                mountFashionEvent.AddParameter(fashionSlotId);
            }
        }

        /*
        * function: ResponseRuneAdvance
        */
        public void ResponseRuneAdvance(int mountSoltID, int runeId, PBMsgItem msgItem)
        {
            // Replaces the rune at that slot on the mount and raises the rune change event with
            // the rune slot id.
            MountUnit mountUnit = GetMountUnitBySlotID(mountSoltID);
            if (mountUnit == null)
            {
                return;
            }

            mountUnit.ChangeRuneInfo(msgItem, runeId);
            ClientEvent mountRuneEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneIndexChange);
            if (mountRuneEvent != null)
            {
                mountRuneEvent.AddParameter(runeId);
            }
        }

        /*
        * function: ResponseRuneLevelUp
        */
        public void ResponseRuneLevelUp(int mountSoltID, int runeId, PBMsgItem msgItem)
        {
            // Replaces the rune at that slot and raises no event.
            MountUnit mountUnit = GetMountUnitBySlotID(mountSoltID);
            if (mountUnit == null)
            {
                return;
            }
            mountUnit.ChangeRuneInfo(msgItem, runeId);
        }

        /*
        * function: ResponseRuneBaptize
        */
        public void ResponseRuneBaptize(int mountSoltID, int runeId, PBMsgItem msgItem)
        {
            // Replaces the rune at that slot and raises the baptize event without parameters.
            MountUnit mountUnit = GetMountUnitBySlotID(mountSoltID);
            if (mountUnit == null)
            {
                return;
            }
            mountUnit.ChangeRuneInfo(msgItem, runeId);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneAttributeBaptize);
        }

        /// <summary>
        /// Stores the exchanged fashion on the mount named in the reply, then raises the fashion
        /// event with its slot and fashion index.
        /// </summary>
        public void ResMountFashionExchange(PBMsgMountFashionExchangeResponse response)
        {
            MountUnit unit = Singleton<MountManager>.GetInstance().GetMountUnitBySlotID(response.mount_slotidx);
            unit.InitMountFashionData(response.mount_fashion, response.fashion_idx);

            ClientEvent mountFashionEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEMMountFashionInfoChanged);
            if (mountFashionEvent != null)
            {
                mountFashionEvent.AddParameter(response.mount_slotidx);
                mountFashionEvent.AddParameter(response.fashion_idx);
            }
        }

        /// <summary>
        /// Stores the lottery result on the mount in m_CurMountSlotId, not on a mount named by the
        /// reply. Rune sheet ids without a sheet are dropped; the rest are kept sorted by quality,
        /// highest first.
        /// </summary>
        public void ResMountRuneLottery(PBMsgRuneLotteryResponse response)
        {
            if (response == null)
            {
                return;
            }
            MountUnit unit = GetMountUnitBySlotID(m_CurMountSlotId);
            unit.m_CurLotterySlotId = response.next_id;
            List<ItemSheet> tmpList = new List<ItemSheet>();
            for (int i = 0; i < response.rune_list.Count; i++)
            {
                ItemSheet sheetTmp = Singleton<SheetManager>.GetInstance().GetItemSheet((uint)response.rune_list[i]);
                if (sheetTmp == null)
                {
                    continue;
                }
                tmpList.Add(sheetTmp);
            }
            SortLotteryRuneList(ref tmpList);
            unit.m_LotteryRuneList = tmpList;
        }

        /// <summary>
        /// Sorts in place, highest itemClassValue first, by swapping any later larger item into
        /// position i. Example [1,3,2]: for i=0, 3 swaps in giving [3,1,2]; for i=1, 2 swaps in
        /// giving [3,2,1]. Returns false only for a null list.
        /// </summary>
        public bool SortLotteryRuneList(ref List<ItemSheet> runeSheetList)
        {
            if (runeSheetList == null)
            {
                return false;
            }

            ItemSheet sheet;
            for (int i = 0; i < runeSheetList.Count; i++)
            {
                for (int j = i; j < runeSheetList.Count; j++)
                {
                    if (runeSheetList[i].itemClassValue < runeSheetList[j].itemClassValue)
                    {
                        sheet = runeSheetList[i];
                        runeSheetList[i] = runeSheetList[j];
                        runeSheetList[j] = sheet;
                    }
                }
            }
            return true;
        }

        public void ResMountRuneOpenSlot(PBMsgRuneOpenSlotResponse response)
        {
            if (response == null)
            {
                return;
            }

            MountUnit unit = GetMountUnitBySlotID(response.mount_slotid);
            if (unit == null)
            {
                return;
            }

            unit.m_MaxCanEquipRuneCnt = response.open_num;
        }

        /// <summary>
        /// Removes the rune at the slot the server emptied from the named mount, then updates the
        /// mount's battle score.
        /// </summary>
        public void ResMountRuneUnEquipSlot(PBMsgRuneUnMountResponse response)
        {
            if (response == null)
            {
                return;
            }

            MountUnit unit = GetMountUnitBySlotID(response.mount_slotid);
            if (unit == null)
            {
                return;
            }

            int index = -1;
            // 卸下的符文为当前坐骑拥有的符文
            for (int i = 0; i < unit.m_RuneList.Count; i++)
            {
                // Matches on the rune's m_SlotIndex, its slot on the mount, not its position in
                // m_RuneList.
                if (unit.m_RuneList[i] == null || unit.m_RuneList[i].m_SlotIndex != response.rune_slotid)
                {
                    continue;
                }
                index = i;
            }

            // index stays -1 when no rune matches response.rune_slotid (already taken off), and
            // nothing is removed then. If several runes match, the loop keeps the last one.
            if (index >= 0)
            {
                unit.m_RuneList.RemoveAt(index);
            }

            // The battle score changes even when no rune was removed.
            unit.ChangeMountSelfBattleScore(response.battle_score);
        }

        /// <summary>
        /// Acts on the mount in m_CurMountSlotId. The rune data is wrapped in a new PBMsgItem so
        /// that GenerateRuneUnit can read it. Every entry with the same slot index is replaced;
        /// without a match the rune is appended.
        /// </summary>
        public void ResMountRuneEquipSlot(PBMsgRuneMountResponse response)
        {
            if (response == null)
            {
                return;
            }

            MountUnit mountUnit = GetMountUnitBySlotID(Singleton<MountManager>.GetInstance().m_CurMountSlotId);
            if (mountUnit == null || mountUnit.m_RuneList == null)
            {
                return;
            }

            RuneUnit tmpUnit = GenerateRuneUnit(new PBMsgItem() { slot_info = response.mount_rune }, response.rune_slot);
            bool isReplace = false;
            for (int i = 0; i < mountUnit.m_RuneList.Count; i++)
            {
                if (mountUnit.m_RuneList[i] != null && mountUnit.m_RuneList[i].m_SlotIndex == response.rune_slot)
                {
                    isReplace = true;
                    mountUnit.m_RuneList[i] = tmpUnit;
                }
            }

            if (!isReplace)
            {
                mountUnit.m_RuneList.Add(tmpUnit);
            }

            mountUnit.ChangeMountSelfBattleScore(response.battle_score);
        }

        #endregion

        #region Public Tool Func
        /// <summary>
        /// The first cost entry of a class step, or null when there is none.
        /// </summary>
        public static DfnMountCostItem GetMountAdvanceMeterialItemCost(DfnMountClassUpInfo classInfo)
        {
            if (classInfo == null || classInfo.CostItems == null || classInfo.CostItems.Length == 0)
            {
                return null;
            }

            return classInfo.CostItems[0];
        }

        /// <summary>
        /// The second cost entry, or null when fewer than two exist.
        /// </summary>
        public static DfnMountCostItem GetMountAdvanceMoneyCost(DfnMountClassUpInfo classInfo)
        {
            if (classInfo == null || classInfo.CostItems == null || classInfo.CostItems.Length <= 1)
            {
                return null;
            }
            return classInfo.CostItems[1];
        }

	    /// <summary>
	    /// Goes from slot id to class-up table name to class-up sheet, takes the entry for
	    /// classType and looks up its mount sheet. Example: classType 2 with a list of length 3
	    /// uses entry 2; with length 2 it returns null.
	    /// </summary>
	    public	MountSheet GetMountSheet( int slotID, int classType)
        {
			string classUpTableName = GetMountKindNameByID(slotID);
			MountClassUpSheet classUpSheet = Singleton<SheetManager>.GetInstance().GetMountClassUpSheet(classUpTableName);
            if (classUpSheet == null || classUpSheet.ClassUpInfoList == null)
            {
                return null;
            }

            if (classType < 0 || classType >= classUpSheet.ClassUpInfoList.Length)
            {
                return null;
            }
            DfnMountClassUpInfo classUpInfo = classUpSheet.ClassUpInfoList[classType];
            // The rune-slot cache changes even when the final sheet lookup returns null. Later
            // rune getters read whichever mount was looked up last.
            m_RuneSlotInfoList = classUpSheet.RuneSlotInfoList;
            return Singleton<SheetManager>.GetInstance().GetMountSheet(classUpInfo.MountID);
        }

        /// <summary>
        /// Picks the lock or no-lock enchant cost list and returns the count of its first entry as
        /// text. Any missing piece gives an empty string.
        /// </summary>
        public string GetMountBaptizeCost(int slotID, bool isLock)
        {
            string classUpTableName = GetMountKindNameByID(slotID);
            MountClassUpSheet classUpSheet = Singleton<SheetManager>.GetInstance().GetMountClassUpSheet(classUpTableName);
            if (classUpSheet == null)
            {
                return string.Empty;
            }

            DfnCost[] costArr = null;
            if (isLock == true)
            {
                costArr = classUpSheet.EnchantLockCostArray;
            }
            else
            {
                costArr = classUpSheet.EnchantUnLockCostArray;
            }

            if (costArr == null || costArr.Length == 0 || costArr[0] == null)
            {
                return string.Empty;
            }

            return costArr[0].Count.ToString();
        }

        /// <summary>
        /// Value of the first property of that type, or 0 when it is absent, the same as a real
        /// value of 0.
        /// </summary>
        public static int GetPropertyValue(DfnProperty[] properties, uint propertyID)
        {
            if (properties == null)
            {
                return 0;
            }
            for (int i = 0; i < properties.Length; i++)
            {
                if (properties[i].PropertyType == propertyID)
                {
                    return properties[i].Value;
                }
            }
            return 0;
        }

        //获得两个modifier中添加属性的汇总
        public static List<uint> GetPropertyIDsByTowProperties(DfnProperty[] properties1, DfnProperty[] properties2)
        {
            // Collects the property types of the first array, then adds types from the second that
            // are not already present. Duplicates inside the first array stay. Example: [A,B,A]
            // and [B,C] give [A,B,A,C].
            List<uint> retIDs = new List<uint>();

            if (properties1 != null)
            {
                for (int i = 0; i < properties1.Length; i++)
                {
                    retIDs.Add(properties1[i].PropertyType);
                }
            }

            if (properties2 != null)
            {
                for (int i = 0; i < properties2.Length; i++)
                {
                    if (retIDs.Contains(properties2[i].PropertyType))
                    {
                        continue;
                    }

                    retIDs.Add(properties2[i].PropertyType);
                }
            }

            return retIDs;
        }

        /*
         * 调整显示名称,因为名称是编辑器配的，不方便控制。
         */
        public static void AdjustNameShow( ref string str)
        {
            // Only two-character names change, with a tab put between the characters: "AB" becomes
            // "A\tB". Other lengths stay as they are.
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            int length = str.Length;
            switch (length)
            {
                case 2:
                    str = string.Format("{0}\t{1}", str[0], str[1]);
                    break;
                default:
                    break;
            }
        }


        /*
         * 获取属性的名称去效果值。
         */
        public static string GetPropertyNameAndAdjust(int id)
        {
            // Returns the name looked up by id without changing it.
            string proName = AdditionalPropertySheetManager.GetInstance().GetNameByID(id);
		
        	return proName;
        }

        /// <summary>
        /// Returns null when the message or its slot data is missing. Each property set is created
        /// only when the message carries it, so sets not sent keep whatever RuneUnit gives them.
        /// </summary>
        public static RuneUnit GenerateRuneUnit(PBMsgItem pbMsgItem, int slotIndex)
        {
            if (pbMsgItem == null)
            {
                return null;
            }
            PBMsgInvSlot invSlot = pbMsgItem.slot_info;
            if (invSlot == null)
            {
                return null;
            }
            RuneUnit retRuneUnit = new RuneUnit();
            retRuneUnit.m_SlotIndex = slotIndex;

            retRuneUnit.m_RuneExp = invSlot.rune_exp;

            if (invSlot.rune_rand_pro != null)
            {
                // An empty random set gives null, so no pending baptize result is stored.
                if (invSlot.rune_rand_pro.properties.Count == 0)
                {
                    retRuneUnit.m_RuneTmpMainPros = null;
                }
                else
                {
                    retRuneUnit.m_RuneTmpMainPros = new ItemAdditonalProperty();
                    retRuneUnit.m_RuneTmpMainPros.LoadNewProperty(invSlot.rune_rand_pro.properties);
                }
            }

            if (invSlot.rune_add_pro != null)
            {
                retRuneUnit.m_RuneAddPros = new ItemAdditonalProperty();
                retRuneUnit.m_RuneAddPros.LoadNewProperty(invSlot.rune_add_pro.properties);
            }

            if (invSlot.rune_stat_pro != null)
            {
                retRuneUnit.m_RuneMainPros = new ItemAdditonalProperty();
                retRuneUnit.m_RuneMainPros.LoadNewProperty(invSlot.rune_stat_pro.properties);
            }
            retRuneUnit.m_Sheet = Singleton<SheetManager>.GetInstance().GetItemSheet(invSlot.sheet_id);
            return retRuneUnit;
        }
        #endregion


        /// <summary>
        /// Level data of the first unit in m_AllMounts, or null when there is none.
        /// </summary>
        public DfnMountLevelUpInfo GetCurLevelDfn()
        {
            if ( m_AllMounts == null || m_AllMounts.Count == 0 || m_AllMounts[0] == null )
            {
                return null;
            }

            return m_AllMounts[0].GetCurLevelDfn();
        }
        
        /// <summary>
        /// Only marks the rune order as stale; GetSortedList rebuilds it when next called.
        /// </summary>
        public void OnItemChanged()
        {
            mDirty = true;
        }
        /*
         * 用与界面上排序。
         */
        public List<TInvLocation> GetSortedList()
        {
            // Returns null before any sort has run, for example when OnItemChanged was never
            // called.
            if (mDirty)
            {
                ReSortList();
            }
            return mSortedBagList;
        }

        /// <summary>
        /// Insertion sort of rune-inventory slots, heaviest first. Each item goes in front of the
        /// first listed item whose weight is not greater. Example with weights slot0=5, slot1=8,
        /// slot2=5: [0], then [1,0], then [1,2,0]. Without a rune inventory, mDirty stays set so a
        /// later call tries again.
        /// </summary>
        void ReSortList()
        {
            if ( !mDirty )
            {
                return;
            }
            InvRune runeDef =  Singleton<PlayerInvManager>.GetInstance().GetInventory(TInventory.enRune) as InvRune ;
            if (runeDef == null)
            {
                return;
            }
            int count = runeDef.GetSlotCount();
            if (mSortedBagList == null)
            {
                mSortedBagList = new List<TInvLocation>();
            }
            mSortedBagList.Clear();
            for (int i = 0; i < count; i++)
            {
                GameItemSlot slot = Singleton<PlayerInvManager>.GetInstance().GetItem(TInventory.enRune, i);
                if (slot == null)
                {
                    continue;
                }
                if (slot.GetSheet() == null)
                {
                    continue;
                }

                TInvLocation location = new TInvLocation(TInventory.enRune, i);
                int mapCount = mSortedBagList.Count;
                bool insert = false;
                for (int runeIndex = 0; runeIndex < mapCount; runeIndex++)
                {
                    TInvLocation locationTmp = mSortedBagList[runeIndex];
                    if (locationTmp == null)
                    {
                        continue;
                    }
                    GameItemSlot slotTmp = Singleton<PlayerInvManager>.GetInstance().GetItem(locationTmp);

                    if (slotTmp == null)
                    {
                        continue;
                    }
                    if (slotTmp.GetSheet() == null)
                    {
                        continue;
                    }
                    if (slotTmp.GetSortWeight() > slot.GetSortWeight())
                    {
                        continue;
                    }
                    mSortedBagList.Insert(runeIndex, location);
                    insert = true;
                    break;

                }
                if (insert == false)
                {
                    mSortedBagList.Add(location);
                }

            }
            mDirty = false;
        }

        /// <summary>
        /// Finds the rune whose own slot number equals slot_id, sets its rune exp and returns it.
        /// Returns null when none matches or there is no rune inventory.
        /// </summary>
        public GameItemSlot RuneItemExpChange(int slot_id, int runeExp)
        {
            InvRune runeDef = Singleton<PlayerInvManager>.GetInstance().GetInventory(TInventory.enRune) as InvRune;
            if (runeDef == null)
            {
                return null;
            }
            int count = runeDef.GetSlotCount();
            for (int i = 0; i < count; i++)
            {
                GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(TInventory.enRune, i);
                if (item == null)
                {
                    continue;
                }

                if (item.GetSheet() == null)
                {
                    continue;
                }
                if (item.GetSlot() != slot_id)
                {
                    continue;
                }
                item.SetRuneExp(runeExp);
                return item;
            }
            return null;
        }
    }
}
