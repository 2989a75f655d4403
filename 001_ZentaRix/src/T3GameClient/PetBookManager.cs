/*
 * Loads the pet-book configuration from XML into groups of slots. It then combines that
 * configuration with server responses to work out which slots and groups are active and what bonus
 * properties they grant. Init registers LoadPetBookConfig with the config loader, which builds
 * PetBookGroup objects; each group builds its own PetBookSlot list from nested elements, and the
 * groups are then sorted by sort weight. Server responses pass through SetPetBookData, which
 * stores the owned and activated ids and rebuilds mPropertyList through ComputeProperty, so
 * properties are only counted for groups already loaded from the configuration. The string helpers
 * read that list to build rich text for the UI, and several response handlers only raise client
 * events or refill PetBagManager's debris list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Common;
using ZentaRix;
using BellaZo;
using UnityEngine;
using GalsaTix;

namespace T3GameClient
{
    /// <summary>
    /// One slot in a group, with an optional per-slot property bonus and a list of magic-weapon
    /// sheet ids; owning any one of those ids fills the slot (see IsPetActivate).
    /// </summary>
    class PetBookSlot
    {
        public string mShowSheet = string.Empty;
        public int mPropertyId = 0;
        public int mPropertyValue = 0;
        /// <summary>
        /// Null until LoadConfig runs; afterwards it holds the numeric id of each
        /// activate_magicweapon child whose sheet_id resolves, in document order.
        /// </summary>
        public List<uint> mPetSheetId = null;

        /// <summary>
        /// Reads attributes from the reader's current element, and a field keeps its previous value
        /// whenever its attribute is absent, empty or rejected by Convert.ToInt32, in which case
        /// only the exception message is logged.
        /// </summary>
        public void LoadConfig(XmlReader xmlReader)
        {
            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("property_id")))
            {
                try
                {
                    mPropertyId = Convert.ToInt32(xmlReader.GetAttribute("property_id"));
                }
                catch (Exception e)
                {
                    DebugLog.LogException(e.Message);
                }
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("property_value")))
            {
                try
                {
                    mPropertyValue = Convert.ToInt32(xmlReader.GetAttribute("property_value"));
                }
                catch (Exception e)
                {
                    DebugLog.LogException(e.Message);
                }
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("show_sheet_id")))
            {
                mShowSheet = xmlReader.GetAttribute("show_sheet_id");
            }

            if ( null == mPetSheetId)
            {
                mPetSheetId = new List<uint>();
            }

            mPetSheetId.Clear();

            // ReadSubtree limits reading to this element and its descendants, so the loop stops at
            // the slot's end tag; the first Read lands on the slot element itself, which the name
            // check skips.
            XmlReader reader = xmlReader.ReadSubtree();
            while (reader != null && reader.Read())
            {
                // MoveToContent skips whitespace, comments and processing instructions, and any
                // remaining non-element node, such as an end tag, is ignored.
                if (reader.MoveToContent() != XmlNodeType.Element)
                {
                    continue;
                }

                if (reader.Name != "activate_magicweapon")
                {
                    continue;
                }

                // 注意提前判断
                if (!reader.HasAttributes)
                {
                    continue;
                }

                // Only sheets that GetMagicWeaponSheet returns as non-null contribute, and the
                // slot stores their numeric ids rather than the names written in the XML.
                MagicWeaponSheet sheet = SheetManager.GetInstance().GetMagicWeaponSheet(reader.GetAttribute("sheet_id"));

                if (null == sheet)
                {
                    continue;
                }

                // A sheet listed twice adds its id twice, which does not change IsPetActivate
                // because one match is enough.
                mPetSheetId.Add(sheet.sheetID.ID);
            }
        }
    }
    /// <summary>
    /// A collectable group: its id is matched against the server's activated group ids, its group
    /// bonus is granted only once it is activated, and it also carries an activation cost, a reward
    /// title sheet name, a sort weight and its slots.
    /// </summary>
    class PetBookGroup
    {
        public int mId = 0;
        public string mNameKey = string.Empty;
        public int mPropertyId = 0;
        public int mPropertyValue = 0;
        public string mCostSheet = string.Empty;
        public int mCostCount = 0;
        public string mTitleSheet = string.Empty;
        public int mSortWeight = 0;
        public List<PetBookSlot> mSlotInfoList = null;

        /// <summary>
        /// Applies the same attribute rules as PetBookSlot.LoadConfig, then turns each
        /// magicweapon_slot child that has attributes into a PetBookSlot that parses its own
        /// subtree, so slot order follows the XML.
        /// </summary>
        public void LoadConfig(XmlReader xmlReader)
        {
            if (null == xmlReader)
            {
                return;
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("id")))
            {
                try
                {
                    // For example, id="3000000000" overflows Int32, so Convert throws, the message
                    // is logged and mId keeps its earlier value.
                    mId = Convert.ToInt32(xmlReader.GetAttribute("id"));
                }
                catch (Exception e)
                {
                    DebugLog.LogException(e.Message);
                }
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("name")))
            {
                mNameKey = xmlReader.GetAttribute("name");
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("group_property_id")))
            {
                try
                {
                    mPropertyId = Convert.ToInt32(xmlReader.GetAttribute("group_property_id"));
                }
                catch (Exception e)
                {
                    DebugLog.LogException(e.Message);
                }
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("group_property_value")))
            {
                try
                {
                    mPropertyValue = Convert.ToInt32(xmlReader.GetAttribute("group_property_value"));
                }
                catch (Exception e)
                {
                    DebugLog.LogException(e.Message);
                }
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("cost_item_name")))
            {
                mCostSheet = xmlReader.GetAttribute("cost_item_name");
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("cost_item_count")))
            {
                try
                {
                    mCostCount = Convert.ToInt32(xmlReader.GetAttribute("cost_item_count"));
                }
                catch (Exception e)
                {
                    DebugLog.LogException(e.Message);
                }
            }
            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("reward_title")))
            {
                mTitleSheet = xmlReader.GetAttribute("reward_title");
            }

            if (!string.IsNullOrEmpty(xmlReader.GetAttribute("sort_weight")))
            {
                try
                {
                    mSortWeight = Convert.ToInt32(xmlReader.GetAttribute("sort_weight"));
                }
                catch (Exception e)
                {
                    DebugLog.LogException(e.Message);
                }
            }

            if (null == mSlotInfoList)
            {
                mSlotInfoList = new List<PetBookSlot>();
            }

            // Clearing before the loop makes a reload of the same group replace its slots instead
            // of appending to them.
            mSlotInfoList.Clear();

            XmlReader reader = xmlReader.ReadSubtree();
            while (reader != null && reader.Read())
            {
                if (reader.MoveToContent() != XmlNodeType.Element)
                {
                    continue;
                }

                if (reader.Name != "magicweapon_slot")
                {
                    continue;
                }

                // 注意提前判断
                if (!reader.HasAttributes)
                {
                    continue;
                }

                // The reader is still on the magicweapon_slot element, so the slot's GetAttribute
                // calls read that element's attributes.
                PetBookSlot slot = new PetBookSlot();
                slot.LoadConfig(reader);
                mSlotInfoList.Add(slot);
            }
        }
    }
    /// <summary>
    /// One accumulated bonus, recording its source group, property id, summed value and whether it
    /// comes from a slot or a group; when all four fields hold their defaults it counts as empty,
    /// which GetGroupProperty uses to mean nothing has been found yet.
    /// </summary>
    class PetBookProperty
    {
        public int mGroupId = 0;
        public int mPropertyId = 0;
        public int mPropertyValue = 0;
        public TPetBookPropertyType mProType = TPetBookPropertyType.TProperty_Unknown;

        public bool IsEmpty()
        {
            return mGroupId == 0 && 
                   mPropertyId == 0 &&
                   mPropertyValue == 0 &&
                   mProType == TPetBookPropertyType.TProperty_Unknown;
        }

        /// <summary>
        /// Copies all four fields from pro into this instance; a null argument leaves this instance
        /// unchanged.
        /// </summary>
        public void Clone(PetBookProperty pro)
        {
            if (null == pro)
            {
                return;
            }

            mGroupId = pro.mGroupId;
            mPropertyId = pro.mPropertyId;
            mPropertyValue = pro.mPropertyValue;
            mProType = pro.mProType;
        }
    }

    // 宠物录数据管理
    class PetBookManager : Singleton<PetBookManager>
    {
        /// <summary>
        /// Sheet ids reported as newly obtained; SetPetBookData appends to this list and
        /// RemoveNewPet removes from it, so it accumulates across responses.
        /// </summary>
        private List<uint> mNewPetList = new List<uint>();
        /// <summary>
        /// Replaced by each response's owned list and null until the first response arrives, during
        /// which time every slot reads as not activated.
        /// </summary>
        private List<uint> mOwnedPetList = null;
        private int mPetBookScore = 0;
        /// <summary>
        /// Null until the first response arrives, and while it is null GetBookGroupState returns
        /// TPBGroup_Unknown.
        /// </summary>
        private List<uint> mActivateGroupIdList = null;
        /// <summary>
        /// Rebuilt from scratch by ComputeProperty, with one entry per combination of group id,
        /// property id and bonus type.
        /// </summary>
        private List<PetBookProperty> mPropertyList = new List<PetBookProperty>();
        private List<PetBookGroup> mPetBookConfig = new List<PetBookGroup>();
        /// <summary>
        /// A reused buffer for GetPetBookPropertyInfo, reset at the start of each call.
        /// </summary>
        private StringBuilder mStrBuilder = new StringBuilder(32);
        public List<PetBookGroup> PetBookConfig
        {
            get
            {
                return mPetBookConfig;
            }
        }

        // 初始化
        public void Init()
        {
            // 加载宠物录配置表
            ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCPetBook,
                              "magicweapon_book_config",
                              LoadPetBookConfig,
                              null);
        }



        // 加载宠物录配置文件
        private void LoadPetBookConfig(string xmlText)
        {
            // Each magicweapon_group element that has attributes becomes a group, and every other
            // element in the document is ignored.
            XmlReader reader = XmlReader.Create(new StringReader(xmlText));
            if (null == reader)
            {
                return;
            }

            if (null == mPetBookConfig)
            {
                mPetBookConfig = new List<PetBookGroup>();
            }

            // Clearing first makes a reload replace the previous groups instead of adding to them.
            mPetBookConfig.Clear();
            while (reader.Read())
            {
                if (reader.MoveToContent() != XmlNodeType.Element)
                {
                    continue;
                }

                if (reader.Name != "magicweapon_group")
                {
                    continue;
                }

                // 注意提前判断
                if (!reader.HasAttributes)
                {
                    continue;
                }

                PetBookGroup group = new PetBookGroup();
                group.LoadConfig(reader);
                mPetBookConfig.Add(group);
            }

            // Groups end up in ascending mSortWeight order; List.Sort is not stable, so groups
            // with equal weights may not keep their XML order.
            mPetBookConfig.Sort(PetGroupComparer);
        }

        private int PetGroupComparer(PetBookGroup a, PetBookGroup b)
        {
            // Returns 1, -1 or 0 from comparisons rather than subtracting the weights, so weights
            // such as int.MaxValue and -1 still compare correctly instead of overflowing.
            if (a.mSortWeight > b.mSortWeight)
            {
                return 1;
            }
            else if (a.mSortWeight < b.mSortWeight)
            {
                return -1;
            }
            return 0;
        }

        // 清除宠物录数据
        public void Clear()
        {
            // Drops the server-derived state but keeps the loaded config, and the query methods
            // then return their empty, zero or false results. The next SetPetBookData recreates
            // mNewPetList, and ComputeProperty recreates mPropertyList.
            mNewPetList = null;
            mOwnedPetList = null;
            mPetBookScore = 0;
            mActivateGroupIdList = null;
            mPropertyList = null;
        }

        // 请求宠物录信息
        public void SendPetBookRequest()
        {
            LorvoNor.MsgMagicWeapon.SendPetBookRequest();
        }

        // 宠物录数据返回
        public void OnPetBookInfoResponse(PBMagicWeaponBookInfoResponse response)
        {
            if (null == response)
            {
                return;
            }

            // The data is stored and the properties recomputed before any event is raised, so
            // listeners already see the new state.
            SetPetBookData(response);

            // 更新宠物录界面
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEPetBookChange);
            ClientEventManager.GetInstance().AddEvent(GameEventID.GENewPetChange);
        }

        // 请求激活宠物录
        public void SendActivateGroupRequest(int groupId)
        {
            LorvoNor.MsgMagicWeapon.SendActivateGroupRequest(groupId);
        }

        // 激活宠物录回包
        public void OnActivateGroupResponse(PBMagicWeaponBookInfoResponse response)
        {
            if (null == response)
            {
                return;
            }

            // Follows the same data path as the info response, but raises only GEPetBookChange,
            // even though any new pets in the response are still appended.
            SetPetBookData(response);

            ClientEventManager.GetInstance().AddEvent(GameEventID.GEPetBookChange);
        }
        private void SetPetBookData(PBMagicWeaponBookInfoResponse response)
        {
            if (null == response)
            {
                return;
            }

            // Both lists are taken from the response as they stand, and a null from the response
            // leaves the matching queries in their no-data state.
            mOwnedPetList = response.owned_magicweapon_sheet;
            mActivateGroupIdList = response.activate_group_id;

            if ( null == mNewPetList)
            {
                mNewPetList = new List<uint>();
            }

            // New ids are appended rather than replacing the list: two responses that each list
            // sheet 12 leave 12 in the list twice, and GetNewPetCount then returns 2.
            if (null != response.new_magicweapon_sheet)
            {
                for (int i = 0; i < response.new_magicweapon_sheet.Count; ++i)
                {
                    mNewPetList.Add(response.new_magicweapon_sheet[i]);
                }
            }

            mPetBookScore = response.magicweapon_book_score;

            // This must run after the owned and activated lists are set, because ComputeProperty
            // reads them through IsPetActivate and GetBookGroupState.
            ComputeProperty();
        }

        // 宠物道具换装返回处理
        public void CallMagicWeaponOp(PBMagicWeaponOpResponse response)
        {
            if (null == response)
            {
                return;
            }

            // op_type is compared with TPetOp values cast to uint; take-on and take-off both raise
            // GEMagicWeaponAdorn, try-develop raises the advance preview event, and every other op
            // raises no event.
            switch (response.op_type)
            {
                case (uint)TPetOp.TOp_TakeOn:
                    // 更新列表
                    ClientEventManager.GetInstance().AddEvent(GameEventID.GEMagicWeaponAdorn);
                    break;
                case (uint)TPetOp.TOp_TakeOff:
                    ClientEventManager.GetInstance().AddEvent(GameEventID.GEMagicWeaponAdorn);
                    break;
                    // 更换宠物术
                case (uint)TPetOp.TOp_TryDevelope:
                    ClientEventManager.GetInstance().AddEvent(GameEventID.GEMWAdvancePrevie);
                    break;
                case (uint)TPetOp.TOp_Devolope:
                    break;
                case (uint)TPetOp.TOp_RandomProtery:
                    break;
                default:
                    break;
            }
        }

        // 分解宠物返回
        public void OnResolvePet(PBMagicWeaponDecomposeResponse response)
        {
            if (null == response)
            {
                return;
            }

            // 显示分解返回的碎片
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEResolvePetResult);
        }

        public void MagicWeaponExchange(PBMagicWeaponExchangeResponse response)
        {
            // Any missing level of the nested item list returns early, before the debris list is
            // touched.
            if (null == response || null == response.item_list || null == response.item_list.item)
            {
                return;
            }

            if (null == Singleton<PetBagManager>.GetInstance().DebrisList)
            {
                Singleton<PetBagManager>.GetInstance().DebrisList = new List<DebrisInfo>();
            }

            // The list is cleared rather than appended to, so it mirrors only this response, and
            // an empty item list leaves it empty.
            Singleton<PetBagManager>.GetInstance().DebrisList.Clear();

            for (int i = 0; i < response.item_list.item.Count; ++i)
            {
                DebrisInfo debris = new DebrisInfo();
                debris._SheetId = response.item_list.item[i].sheet_id;
                debris._Count = response.item_list.item[i].count;
                Singleton<PetBagManager>.GetInstance().DebrisList.Add(debris);
            }

            ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushDebrisInfo);

            // 刷新宠物随身术界面
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMagicWeaponAdorn);
        }

        /// <summary>
        /// Rebuilds PetBagManager's debris list in the same way as MagicWeaponExchange, but raises
        /// only GEFlushDebrisInfo.
        /// </summary>
        public void MagicWeaponDebrisInfo(PBMagicWeaponDebrisInfoResponse response)
        {
            if (null == response || null == response.item_list || null == response.item_list.item)
            {
                return;
            }

            if (null == Singleton<PetBagManager>.GetInstance().DebrisList)
            {
                Singleton<PetBagManager>.GetInstance().DebrisList = new List<DebrisInfo>();
            }

            Singleton<PetBagManager>.GetInstance().DebrisList.Clear();

            for (int i = 0; i < response.item_list.item.Count; ++i)
            {
                DebrisInfo debris = new DebrisInfo();
                debris._SheetId = response.item_list.item[i].sheet_id;
                debris._Count = response.item_list.item[i].count;
                Singleton<PetBagManager>.GetInstance().DebrisList.Add(debris);
            }

            ClientEventManager.GetInstance().AddEvent(GameEventID.GEFlushDebrisInfo);
        }

        public void MagicWeaponTryAdvance(PBMagicWeaponTryAdvanceResponse response)
        {
            if (null == response)
            {
                return;
            }
            // Copies preview properties by index into MagicWeaponManager's array. For example,
            // five properties copied into a length-3 array fill only indices 0 to 2, and any array
            // slots beyond the response count keep their old values.
            for(int i = 0; i < response.property.Count; ++ i)
            {
                if( i < MagicWeaponManager.GetInstance().mPropertyPrevie.Length )
                {
                    MagicWeaponManager.GetInstance().mPropertyPrevie[i] = response.property[i];
                }                
            }
            // 发事件
            ClientEventManager.GetInstance().AddEvent(GameEventID.GEMWAdvancePrevie);
        }
        // 宠物是否已经激活
        public bool IsPetActivate(PetBookSlot slot)
        {
            // A slot counts as activated when the player owns any one of its sheet ids; a slot
            // with an empty id list is never activated.
            if (null == slot || null == mOwnedPetList || null == slot.mPetSheetId)
            {
                return false;
            }

            for (int i = 0; i < slot.mPetSheetId.Count; ++i)
            {
                if (!mOwnedPetList.Contains(slot.mPetSheetId[i]))
                {
                    continue;
                }
                return true;
            }
            return false;
        }

        // 宠物组激活状态
        public TPetBookGroupState GetBookGroupState(PetBookGroup petGroup)
        {
            // States are checked in this order: unknown before data arrives, then not activated
            // unless every slot is filled, then can-activate while the group id is absent from the
            // activated list, and otherwise already activated. For example, a full group with mId
            // 4 and activated ids {2,4} gives HasActivate.
            if (null == petGroup || null == mActivateGroupIdList)
            {
                return TPetBookGroupState.TPBGroup_Unknown;
            }

            bool full = PetGroupFull(petGroup);
            if (!full)
            {
                return TPetBookGroupState.TPBGroup_NotActovate;
            }

            // The cast to uint reinterprets a negative mId, so -1 is looked up as 4294967295.
            bool activate = mActivateGroupIdList.Contains((uint)petGroup.mId);
            if (!activate)
            {
                return TPetBookGroupState.TPBGroup_CanActivate;
            }

            return TPetBookGroupState.TPBGroup_HasActivate;
        }

        // 宠物组是否集齐
        public bool PetGroupFull(PetBookGroup petGroup)
        {
            // Returns true only if every non-null slot is activated, which means a group with no
            // slots counts as full.
            if (null == petGroup || null == petGroup.mSlotInfoList)
            {
                return false;
            }

            for (int i = 0; i < petGroup.mSlotInfoList.Count; ++i)
            {
                PetBookSlot slot = petGroup.mSlotInfoList[i];
                if (null == slot)
                {
                    continue;
                }

                if (!IsPetActivate(slot))
                {
                    return false;
                }
            }

            return true;
        }

        public string GetPetBookPropertyInfo()
        {
            if (null == mStrBuilder || null == mPropertyList)
            {
                return string.Empty;
            }

            // Merges entries into copies keyed by property id alone, ignoring group and type, so
            // the stored entries stay unchanged. For example, a slot bonus (id 5, value 10) in
            // group 1 and a group bonus (id 5, value 20) in group 2 become one line for id 5
            // showing 30.
            List<PetBookProperty> proList = new List<PetBookProperty>();

            for (int i = 0; i < mPropertyList.Count; ++i)
            {
                PetBookProperty pro = mPropertyList[i];
                if (null == pro)
                {
                    continue;
                }

                bool isInList = false;
                for (int j = 0; j < proList.Count; ++j)
                {
                    PetBookProperty proPre = proList[j];
                    if (null == proPre)
                    {
                        continue;
                    }

                    if (proPre.mPropertyId == pro.mPropertyId)
                    {
                        proPre.mPropertyValue += pro.mPropertyValue;
                        isInList = true;
                        break;
                    }
                }

                if (isInList)
                {
                    continue;
                }
                PetBookProperty proNew = new PetBookProperty();
                proNew.Clone(pro);
                proList.Add(proNew);
            }

            // Resetting Length reuses the buffer; each line is the property name, a colon, the
            // JiaHao string and the value, ending in a newline, in the order each id was first
            // seen.
            mStrBuilder.Length = 0;
            for (int i = 0; i < proList.Count; ++i)
            {
                PetBookProperty pro = proList[i];
                if (null == pro)
                {
                    continue;
                }
                string proName = BellaZo.AdditionalPropertySheetManager.GetInstance().GetNameByID(pro.mPropertyId);
                mStrBuilder.Append(string.Format("{0}:{1}{2}", proName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("JiaHao"), pro.mPropertyValue));
                mStrBuilder.Append("\n");
            }

            return mStrBuilder.ToString();
        }

        // 计算总属性
        private void ComputeProperty()
        {
            if (null == mPetBookConfig)
            {
                return;
            }

            if (null == mPropertyList)
            {
                mPropertyList = new List<PetBookProperty>();
            }

            mPropertyList.Clear();

            // For each group, every activated slot adds its bonus under the group id as a slot
            // bonus, and the group bonus is added only when the group is both full and in the
            // activated list.
            for (int i = 0; i < mPetBookConfig.Count; ++i)
            {
                PetBookGroup group = mPetBookConfig[i];

                if (null == group || null == group.mSlotInfoList)
                {
                    continue;
                }

                for (int j = 0; j < group.mSlotInfoList.Count; ++j)
                {
                    PetBookSlot slot = group.mSlotInfoList[j];

                    if (null == slot)
                    {
                        continue;
                    }

                    if (!IsPetActivate(slot))
                    {
                        continue;
                    }

                    AddBookProperty(slot.mPropertyId, group.mId, TPetBookPropertyType.TProperty_Slot, slot.mPropertyValue);
                }

                // Slot bonuses are counted before this check, so a group that is full but not yet
                // activated still contributes its slot bonuses.
                if (GetBookGroupState(group) != TPetBookGroupState.TPBGroup_HasActivate)
                {
                    continue;
                }

                AddBookProperty(group.mPropertyId, group.mId, TPetBookPropertyType.TProperty_Group, group.mPropertyValue);
            }
        }

        private void AddBookProperty(int proId, int groupId, TPetBookPropertyType type, int value)
        {
            // A property id of 0 adds nothing, so slots or groups without a configured property
            // are skipped here.
            if (null == mPropertyList || proId == 0)
            {
                return;
            }
            for (int i = 0; i < mPropertyList.Count; ++i)
            {
                PetBookProperty pro = mPropertyList[i];
                if (null == pro)
                {
                    continue;
                }

                // Entries that share group, property id and type are summed: two activated slots
                // in group 2, each giving property 7 with value 15, produce one slot entry for
                // group 2 with 30.
                if (pro.mGroupId == groupId && pro.mPropertyId == proId &&
                    pro.mProType == type)
                {
                    pro.mPropertyValue += value;
                    return;
                }
            }

            PetBookProperty proNew = new PetBookProperty();
            proNew.mGroupId = groupId;
            proNew.mPropertyId = proId;
            proNew.mPropertyValue = value;
            proNew.mProType = type;
            mPropertyList.Add(proNew);
        }

        // 获取宠物录总分
        public string GetPetBookScore()
        {
            // Returns "0" before any response arrives and after Clear.
            return mPetBookScore.ToString();
        }

        // 获取组内属性
        public PetBookProperty GetGroupProperty(PetBookGroup petGroup, TPetBookPropertyType proType)
        {
            if (null == mPropertyList || null == petGroup)
            {
                return null;
            }

            // Always returns a fresh object and never a stored entry; when nothing matches, the
            // result is empty (IsEmpty true) rather than null.
            PetBookProperty pro = new PetBookProperty();
            for (int i = 0; i < mPropertyList.Count; ++i)
            {
                PetBookProperty proPre = mPropertyList[i];
                if (null == proPre)
                {
                    continue;
                }

                if (proPre.mGroupId != petGroup.mId || proPre.mProType != proType)
                {
                    continue;
                }
                // The first matching entry fixes the property id, and later matches are summed
                // only if they share that id. For example, slot entries (id 7, 30) and (id 9, 10)
                // for group 3 give id 7 with value 30.
                if (pro.IsEmpty())
                {
                    pro.Clone(proPre);
                }
                else
                {
                    if( proPre.mPropertyId != pro.mPropertyId )
                    {
                        continue;
                    }
                    pro.mPropertyValue += proPre.mPropertyValue;
                }
            }

            return pro;
        }

        // 移除新宠物
        public void RemoveNewPet(PetBookSlot petSlot)
        {
            if (null == petSlot || null == petSlot.mPetSheetId || null == mNewPetList)
            {
                return;
            }

            bool hasRemoved = false;
            // List.Remove takes out only the first occurrence of each id, so a sheet appended
            // twice needs two calls to clear.
            for (int i = 0; i < petSlot.mPetSheetId.Count; ++i)
            {
                if (mNewPetList.Remove(petSlot.mPetSheetId[i]))
                {
                    hasRemoved = true;
                }
            }

            // The event fires only when at least one id was actually removed.
            if (hasRemoved)
            {
                ClientEventManager.GetInstance().AddEvent(GameEventID.GENewPetChange);
            }
        }

        // 是否是新宠
        public bool IsNewPet(PetBookSlot petSlot)
        {
            if (null == petSlot || null == mNewPetList)
            {
                return false;
            }

            // Returns true when any of the slot's sheet ids is still in the new list.
            foreach (uint sheetId in petSlot.mPetSheetId)
            {
                if (mNewPetList.Contains(sheetId))
                {
                    return true;
                }
            }
            return false;
        }

        // 新宠数量
        public uint GetNewPetCount()
        {
            if (null == mNewPetList)
            {
                return 0;
            }

            // Counts every list entry, so duplicate ids are counted more than once.
            return (uint)(mNewPetList.Count);
        }

        // 返回组称谓富文本
        public string GetGroupTitle(PetBookGroup group)
        {
            // Returns an empty string when the group has no title sheet, or when the sheet does
            // not resolve to a TitleSheet that has title info.
            if (null == group || group.mTitleSheet == string.Empty)
            {
                return string.Empty;
            }

            TitleSheet sheet = SheetManager.GetInstance().GetSheetByName(group.mTitleSheet) as TitleSheet;
            if (null == sheet || null == sheet.GetTitleInfo())
            {
                return string.Empty;
            }

            // Wraps the sheet name and the title text in the [E=592,...]...[/E] tag.
            string title = string.Format("[E=592,{0}]{1}[/E]", sheet.sheetID.Name, sheet.GetTitleInfo().TitleName);

            return title;
        }

        // 返回组属性富文本
        public string GetGroupPropertyStr(PetBookGroup group)
        {
            if (null == group)
            {
                return string.Empty;
            }

            string proStr = string.Empty;

            PetBookProperty groupPro = GetGroupProperty(group, TPetBookPropertyType.TProperty_Group);
            // Until the group bonus appears in the computed list, the configured id and value are
            // shown without colour; once it is active, the computed value is wrapped in the
            // [00ff00]...[-] colour tags.
            if (null == groupPro || groupPro.IsEmpty())
            {
                string proName = BellaZo.AdditionalPropertySheetManager.GetInstance().GetNameByID(group.mPropertyId);
                proStr = string.Format("{0}{1}{2}", proName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("JiaHao"), group.mPropertyValue);
            }
            else
            {
				string proName = BellaZo.AdditionalPropertySheetManager.GetInstance().GetNameByID(groupPro.mPropertyId);
                proStr = string.Format("{0}[00ff00]{1}{2}[-]", proName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("JiaHao"), groupPro.mPropertyValue);
            }

            return proStr;
        }

        // 返回组内加成属性富文本
        public string GetSlotPropertyStr(PetBookGroup group)
        {
            if (null == group)
            {
                return string.Empty;
            }

            string proStr = string.Empty;

            PetBookProperty slotPro = PetBookManager.GetInstance().GetGroupProperty(group, TPetBookPropertyType.TProperty_Slot);
            // Shows the summed slot bonus for the group in the colour tags, or the
            // NoPetBookProperty string when no activated slot has contributed.
            if (null == slotPro || slotPro.IsEmpty())
            {
                proStr = string.Format("{0}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoPetBookProperty"));
            }
            else
            {
                string proName = BellaZo.AdditionalPropertySheetManager.GetInstance().GetNameByID(slotPro.mPropertyId);
                proStr = string.Format("{0}[00ff00]{1}{2}[-]", proName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("JiaHao"), slotPro.mPropertyValue);
            }
            return proStr;
        }

        // 返回静态组内加成属性富文本
        public string GetSlotStaticPropertyStr(PetBookSlot slot)
        {
            if (null == slot)
            {
                return string.Empty;
            }

            string proStr = string.Empty;

            // Uses the slot's configured values regardless of activation, and property id 0 means
            // no bonus, which matches AddBookProperty skipping id 0.
            if (slot.mPropertyId == 0)
            {
                proStr = string.Format("{0}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("NoPetBookProperty"));
            }
            else
            {
                string proName = BellaZo.AdditionalPropertySheetManager.GetInstance().GetNameByID(slot.mPropertyId);
                proStr = string.Format("{0}{1}{2}", proName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("JiaHao"), slot.mPropertyValue);
            }
            return proStr;
        }


        // 激活宠物称号
        public bool ActivateGroupTitle(PetBookGroup group)
        {
            // Changes no state and sends no request: it returns true only when the group's title
            // sheet resolves to a TitleSheet that has title info.
            if (null == group || group.mTitleSheet == string.Empty)
            {
                return false;
            }

            TitleSheet sheet = SheetManager.GetInstance().GetSheetByName(group.mTitleSheet) as TitleSheet;
            if (null == sheet || null == sheet.GetTitleInfo())
            {
                return false;
            }

            return true;
        }
    }
}
