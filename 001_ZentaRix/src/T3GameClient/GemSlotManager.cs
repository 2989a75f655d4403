/*
 * Keeps the client's table of gem slots for each equipment part. Load fills it from a server state
 * response, and the inlay, quick-compose, unlock and removal responses each rewrite one slot and
 * then raise a client event so the UI can refresh. It also holds the panel's current selection
 * (slot type, index and item sheet), a cache of gem item sheets searchable by property and level,
 * and a list of gem sheet names a gem can be transformed into, built from the gem rule sheet.
 * SetGameSlot and SetGemSlotEnable store nothing for a part until Load has created that part's
 * row, and Clear drops every row again.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using ZentaRix;
using BellaZo;
using Common;


//==================镶嵌系统===================
namespace T3GameClient
{
    //镶嵌系统
    class GemSlotManager : Singleton<GemSlotManager>
    {
        public const uint MaxGemSlotCount = 52;

        /// <summary>
        /// Set true only at the end of Load and back to false by Clear.
        /// </summary>
        public bool mInited = false;

        /// <summary>
        /// Callback taking a gem sheet name; its delegate type is declared at the bottom of the
        /// class.
        /// </summary>
        public GemSlotManager.StringDelegete m_JewelSelect;

        /// <summary>
        /// The outer index is the numeric slot type value. Load creates each row on demand with six
        /// entries, and a row stays null until then.
        /// </summary>
        protected GemSlot[][] mGemSlotMatrix = new GemSlot[12][];

        /// <summary>
        /// Rebuilt by GetGemToTransformList: it is emptied and refilled with sheet names on each
        /// call that passes that method's checks.
        /// </summary>
        public System.Collections.Generic.List<string> m_TransfromList = new System.Collections.Generic.List<string>();

		// 镶嵌系统 当前选中的gem类型
        private Common.TGemSlotType mCurType;
		
		//镶嵌系统 当前选中宝石的Index
        private byte mCurIndex = 12;
		
		// 镶嵌总面板 当前选中的宝石sheet
        private BellaZo.ItemSheet mCurSheet = null;
		
        // 镶嵌宝石可替换宝石
        public Dictionary<uint, string> m_TransfromToList = new Dictionary<uint, string>();
		
        /// <summary>
        /// The order of this array defines the part index used by GetSlotIndexByType and
        /// GetSlotTypeByIndex; for example, GemSlotShield maps to 2 and 2 maps back to
        /// GemSlotShield.
        /// </summary>
        Common.TGemSlotType[] mGemSlotType = new Common.TGemSlotType[] {
            TGemSlotType.GemSlotWeapon,
            TGemSlotType.GemSlotHead,
            TGemSlotType.GemSlotShield,
            TGemSlotType.GemSlotNecklace,
            TGemSlotType.GemSlotChest,
            TGemSlotType.GemSlotArms,
            TGemSlotType.GemSlotWristR,
            TGemSlotType.GemSlotFingerL,
            TGemSlotType.GemSlotLegs,
            TGemSlotType.GemSlotFeet,
        };

        /// <summary>
        /// Cache with no duplicates, appended to by SetGemItemSheetList and searched in insertion
        /// order by GetGemItemSheetByTypeAndLevel.
        /// </summary>
        List<BellaZo.ItemSheet> mGemItemSheetList = new List<ItemSheet>();

        /// <summary>
        /// Created on first call to GetInlayGemItemSheetList; while it is null,
        /// IsContainsInlayGemItemType returns false.
        /// </summary>
        List<ItemSheet> m_InlayGemItemSheetList;

        // 玩家是否拥有足够宝石值
        public bool mEnoughGemPoint = false;
        
       
        //构造
        public GemSlotManager()
            :base()
        {            
        }

        public void Init()
        {
            this.Clear();
        }
        public void Clear()
        {
            // Nulling every row makes the next Load allocate fresh rows and slots.
            for (int i = 0; i < mGemSlotMatrix.Length; i++)
                mGemSlotMatrix[i] = null;

            mGemSlotMatrix.Initialize();

            mInited = false;
        }
        public void Load(PBGemStateResponse pbState)
        {
            if (pbState == null)
                return;

            UserEntity self = EntityManager.GetInstance().GetUserEntity();
            // With no user entity the id becomes 0, which only matches a response whose player_id
            // is 0.
            ulong selfId = self != null ? (ulong)self.mEntityID : 0;
            // For any other player, nCount is 0, so the loop below never runs.
            int nCount = selfId == pbState.player_id ? pbState.statelist.Count : 0;
            uint gemType = 0;
            uint gemIndex = 0;
            for (int i = 0; i < nCount; i++)
            {
                gemType = pbState.statelist[i].gem_type;
                gemIndex = pbState.statelist[i].gem_index;
                // 确保可以访问到这个宝石信息
                if (mGemSlotMatrix[gemType] == null)
                    mGemSlotMatrix[gemType] = new GemSlot[6];
                // An existing slot object is updated in place rather than replaced, so references
                // already handed out by GetGemSlot see the new values.
                if (mGemSlotMatrix[gemType][gemIndex] == null)
                    mGemSlotMatrix[gemType][gemIndex] = new GemSlot();

                mGemSlotMatrix[gemType][gemIndex].Type = gemType;
                mGemSlotMatrix[gemType][gemIndex].Index = gemIndex;
                mGemSlotMatrix[gemType][gemIndex].Enable = pbState.statelist[i].gem_enable;
                mGemSlotMatrix[gemType][gemIndex].UnLockable = pbState.statelist[i].gem_unlockable;
                mGemSlotMatrix[gemType][gemIndex].Sheetid = pbState.statelist[i].gem_sheet;
                mGemSlotMatrix[gemType][gemIndex].GemBattleScore = pbState.statelist[i].gem_battlescore;
            }

            ulong entityId = 0;
            // The player id is read again here only to choose which event to raise.
            UserEntity player = EntityManager.GetInstance().GetUserEntity();
            if (player != null)
            {
                entityId = (ulong)player.mEntityID;
            }

            // Another player's gems are not written into the matrix; they are only passed on
            // with the event.
            if (entityId == pbState.player_id)
            {
                // 给自己宝石事件
                ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEGemStateChange);
                if (evt != null)
                {
                    evt.AddParameter(pbState);
                }
            }
            else
            {
                ClientEvent evt = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEOtherJewelStateChange);
                if (evt != null)
                {
                    evt.AddParameter(pbState);
                }
            }
            // Set even for another player's response, where nothing was written into the matrix.
            mInited = true;
        }
        public void SetGameSlot(Common.TGemSlotType type, uint index, PBGemState pbGemSlot)
        {
            // Each guard returns silently: a type beyond the row count, a row Load has not created
            // yet, an index beyond that row, or a null message.
            if ((uint)type >= mGemSlotMatrix.Length)
                return;

            if (mGemSlotMatrix[(uint)type] == null)
                return;

            if (index >= mGemSlotMatrix[(uint)type].Length)
                return;

            if (pbGemSlot == null)
                return;

            // A new object replaces any stored slot, unlike Load, which updates in place. The
            // position comes from the arguments, while the stored Type and Index come from the
            // message.
            GemSlot gemslot = new GemSlot();
           
            gemslot.Sheetid = pbGemSlot.gem_sheet;
            gemslot.UnLockable = pbGemSlot.gem_unlockable;
            gemslot.Type = pbGemSlot.gem_type;
            gemslot.Index = pbGemSlot.gem_index;
            gemslot.GemBattleScore = pbGemSlot.gem_battlescore;
            gemslot.Enable = pbGemSlot.gem_enable;

            mGemSlotMatrix[(uint)type][index] = gemslot;
        }

        public GemSlot GetGemSlot(Common.TGemSlotType type, byte index)
        {
            // Returns null when the part's row has not been created; otherwise returns the entry
            // at index, which may itself be null.
            if (mGemSlotMatrix[(uint)type] == null)
                return null;

            return mGemSlotMatrix[(uint)type][index];
        }

        public void SetGemSlotEnable(Common.TGemSlotType type, uint index)
        {
            // Only the Enable flag changes; nothing happens if the row or the slot is missing.
            if (mGemSlotMatrix[(uint)type] == null || mGemSlotMatrix[(uint)type][index] == null)
                return;

            mGemSlotMatrix[(uint)type][index].Enable = true;
        }
        public string GetGemPropertyName(int gemPropertyID)
        {
            return Singleton<BellaZo.AdditionalPropertySheetManager>.GetInstance().GetNameByID(gemPropertyID);
        }

        // 获得显示的货币图标
        public string GetMoneyImage(string moneyType)
        {
            // Maps a currency key to the rich-text icon markup used by the UI. BoundMoney and any
            // unknown key yield an empty string.
            switch (moneyType)
            {
                case "BoundYuanbao":  // 绑定钻石
                    return "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
                case "UnboundYuanbao":// 非绑定钻石
                    return "<I=1,34,34>#ui_icon_1:xianyu</I>";
                case "BoundMoney":    // 绑定铜币
                    return "";
                case "UnboundMoney":  // 非绑定铜币 
                    return "<I=1,34,34>#ui_icon_1:tongqian</I>";
                case "LingQi":        // 灵气值
                    return "<I=1,34,34>#ui_icon_1:lingqi</I>";
            }
            return "";
        }

        #region public void SetCurGemInfo(Common.TGemSlotType curType, byte curIndex, BellaZo.ItemSheet itemSheet)
        /// <summary>
        /// 保存镶嵌系统当前选择的宝石信息
        /// </summary>
        public void SetCurGemInfo(Common.TGemSlotType curType, byte curIndex, BellaZo.ItemSheet itemSheet = null)
        {
            // The values are only stored here; the three getters below return them unchanged.
            // Because itemSheet defaults to null, a call without a sheet clears the previously
            // selected sheet.
            mCurType = curType;
            mCurIndex = curIndex;
            mCurSheet = itemSheet;
        }

        public byte GetCurGemSlotType()
        {
            // The enum value is narrowed to a byte for callers.
            return (byte)mCurType;
        }

        public byte GetCurGemIndex()
        {
            return mCurIndex;
        }

        public BellaZo.ItemSheet GetCurGemItemSheet()
        {
            return mCurSheet;
        }
        #endregion

        public void SendGemStateRequest(long userID)
        {
            // The request is sent through the message layer.
            LorvoNor.MsgGem.SendGemStateRequest(userID);
        }

        //获得宝石等级
        public int GetGemLevel(INVENTORY.TInvLocation inv)
        {
            // Stays 0 when the location is null or no item sheet is found for it.
            int level = 0;
            if (inv != null)
            {
                ItemSheet itemSheet = Singleton<PlayerInvManager>.GetInstance().GetItemSheet(inv);

                if (itemSheet != null)
                {
                    level = itemSheet.gemLevel;
                }
            }
            return level;
        }
       
        public int GetGemType(INVENTORY.TInvLocation inv)
        {
            // Stays 0 when the location is null or no item sheet is found for it.
            int type = 0;
            if (inv != null)
            {
                ItemSheet itemSheet = PlayerInvManager.Instance.GetItemSheet(inv);

                if (itemSheet != null)
                {
                    type = (int)itemSheet.gemType;
                }
            }
            return type;
        }

        #region 镶嵌宝石改造
        //设置当前宝石ItemSheet列表
        public void SetGemItemSheetList(ItemSheet itemSheet)
        {
            // Contains stops the same sheet from being added twice, so repeated calls while
            // listing gems keep a single entry each.
            if(mGemItemSheetList != null && !mGemItemSheetList.Contains(itemSheet))
            {
                mGemItemSheetList.Add(itemSheet);
            }
        }
        //获得宝石ItemSheet
        public ItemSheet GetGemItemSheetByTypeAndLevel(uint propertyID, int level)
        {
            ItemSheet itemSheet = null;
            // Returns the first cached sheet, in insertion order, whose gemLevel equals level and
            // which has any property whose PropertyType equals propertyID. For example, if A
            // (level 3, property 5) was added before B (level 3, property 5), asking for (5, 3)
            // gives A.
            for (int i = 0, length = mGemItemSheetList.Count; i < length; ++i)
            {
                itemSheet = mGemItemSheetList[i];
                if (itemSheet == null || itemSheet.gemLevel != level)
                    continue;
                DfnProperty[] piPropertys = itemSheet.gemGemPropertys;
                if (piPropertys == null)
                    continue;
                for (int j = 0; j < piPropertys.Length; j++)
                {
                    if (piPropertys[j] == null || piPropertys[j].PropertyType != propertyID)
                    {
                        continue;
                    }
                    return itemSheet;
                }
            }
            return null;
        }
        #endregion

        #region 镶嵌相关响应
        // 在镶嵌系统中卸载宝石响应
        public void RemoveGemResponse(PBGemState gemState)
        {
            if (gemState == null)
                return;

            // The slot type and index come from the message itself.
            Singleton<GemSlotManager>.GetInstance().SetGameSlot((TGemSlotType)gemState.gem_type, gemState.gem_index, gemState);

            //通知角色属性界面显示此部位宝石
            ClientEvent shwoEvent = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEClickEquipShowGem);
            if (shwoEvent != null)
            {
                shwoEvent.AddParameter((int)gemState.gem_type);
            }
            // 清理镶嵌总面板
            GameUIManager.instance.CloseWindowToRollback("compose_panel");
        }
        // 快速合成宝石响应
        public void QuickComposeResponse(PBGemState gemState)
        {
            if (gemState == null)
                return;

            // Store the composed result before raising the event, so listeners read the new slot.
            Singleton<GemSlotManager>.GetInstance().SetGameSlot((TGemSlotType)gemState.gem_type, gemState.gem_index, gemState);

            // Parameters go in the order index, then type; the unlock and inlay responses use the
            // same order.
            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(GameEventID.emGemSlotStateChange);
            if (evt != null)
            {
                evt.AddParameter(gemState.gem_index);
                evt.AddParameter(gemState.gem_type);
            }
            // 清理镶嵌总面板
            GameUIManager.instance.CloseWindowToRollback("compose_panel");
        }
        // 解锁响应
        public void UnlockResponse(uint index, uint type)
        {
            // Only the enable flag is changed, because an unlock carries no gem data.
            Singleton<GemSlotManager>.GetInstance().SetGemSlotEnable((TGemSlotType)type, index);

            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(GameEventID.emGemSlotStateChange);
            if (evt != null)
            {
                evt.AddParameter(index);
                evt.AddParameter(type);
            } 
        }

        // 镶嵌响应
        public void InlayGemResponse(PBGemState gemState)
        {
            // Store the inlaid gem before raising the event, so listeners read the new slot.
            Singleton<GemSlotManager>.GetInstance().SetGameSlot((TGemSlotType)gemState.gem_type, gemState.gem_index, gemState);

            ClientEvent evt = ClientEventManager.GetInstance().AddEvent(GameEventID.emGemSlotStateChange);
            if (evt != null)
            {
                evt.AddParameter(gemState.gem_index);
                evt.AddParameter(gemState.gem_type);
            }
            // 清理镶嵌总面板
            GameUIManager.instance.CloseWindowToRollback("compose_panel");  
        }
        #endregion
        // 根据gemSheet获取宝石ToList
        public void GetGemToTransformList(uint gemSheetId)
        {
            // Looks up the gem, takes the transform definition for its level, and collects the
            // names of the other gems listed there. If any lookup here fails, the method returns
            // before the list is cleared, so the previous contents remain.
            ItemSheet itemsheet = Singleton<global::SheetManager>.GetInstance().GetItemSheet(gemSheetId);
            if (itemsheet == null)
                return;
            GemRuleSheet gemRuleSheet = Singleton<global::SheetManager>.GetInstance().GetGemRuleSheet();
            if (gemRuleSheet == null)
                return;
            DfnGemTransform gemTransForm = gemRuleSheet.GetDfnGemTransform(itemsheet.gemLevel);
            if (gemTransForm == null || gemTransForm.otherGem == null || Singleton<GemSlotManager>.GetInstance().m_TransfromList == null)
                return;

            Singleton<GemSlotManager>.GetInstance().m_TransfromList.Clear();
            for (int i = 0; i < gemTransForm.otherGem.Length; i++)
            {
                if (string.IsNullOrEmpty(gemTransForm.otherGem[i]))
                    continue;

                ItemSheet gemSheet = Singleton<global::SheetManager>.GetInstance().GetItemSheet(gemTransForm.otherGem[i]);
                // Skips the source gem itself by comparing sheet ids.
                if (gemSheet == null || gemSheet.sheetID == null || gemSheet.sheetID.ID == gemSheetId)
                    continue;

                // Keeps only gems of the same base type, and each name only once.
                if(gemSheet.gemBaseType == itemsheet.gemBaseType && !Singleton<GemSlotManager>.GetInstance().m_TransfromList.Contains(gemSheet.sheetID.Name))
                {
                    Singleton<GemSlotManager>.GetInstance().m_TransfromList.Add(gemSheet.sheetID.Name);
                }
            }
        }

        // 根据部位获取index
        public int GetSlotIndexByType(Common.TGemSlotType slotType)
        {
            // Returns -1 when the part is not in the ten-entry table.
            if (mGemSlotType == null)
                return -1;
            for (int i = 0; i < mGemSlotType.Length; i++)
            {
                if (mGemSlotType[i] == slotType)
                {
                    return i;
                }
            }
            return -1;
        }

        // 根据index获取部位
        public Common.TGemSlotType GetSlotTypeByIndex(int index)
        {
            // GemSlotNum is returned as the "no part" result for an index past the end of the
            // table.
            if (mGemSlotType == null || index >= mGemSlotType.Length)
                return TGemSlotType.GemSlotNum;
            return mGemSlotType[index];
        }

        public List<ItemSheet> GetInlayGemItemSheetList()
        {
            // Created on demand so callers always receive a list they can fill.
            if (m_InlayGemItemSheetList == null)
                m_InlayGemItemSheetList = new List<ItemSheet>();
            return m_InlayGemItemSheetList;
        }

        // 是否包含类型gem
        public bool IsContainsInlayGemItemType(Common.TGemType type)
        {
            if (m_InlayGemItemSheetList == null)
                return false;

            // Linear scan that returns true on the first sheet whose gemType matches; null entries
            // are skipped.
            for (int i = 0, length = m_InlayGemItemSheetList.Count; i < length; ++i)
            {
                if (m_InlayGemItemSheetList[i] == null)
                    continue;

                if (m_InlayGemItemSheetList[i].gemType == type)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Delegate type for the m_JewelSelect field.
        /// </summary>
        public delegate void StringDelegete(string sheetName);
    }
}
