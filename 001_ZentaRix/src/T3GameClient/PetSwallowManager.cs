/*
 * Drives swallowing for magic weapons on the client. It turns the player's selected pets and items
 * into swallow requests, sends them either as a preview or as the real operation, and keeps the
 * preview results for the UI. Init registers an XML loader that fills mAutoSelectUnitList with
 * sheet names and priorities. Auto selection later matches candidate units against that list,
 * ranks them and stores the winners in mSelSwallowList. Both response handlers report failure
 * codes through MessageCodeMgr and raise GEMWSwallowPreview on success.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Xml;
using ZentaRix;
using UnityEngine;

namespace T3GameClient
{

    /// <summary>
    /// One selectable entry whose mType decides which fields matter: pets use mPetId, items use
    /// mItemSlot for matching and mSheetID and mNum when sent.
    /// </summary>
    public class SelectUnit
    {
        public Common.SelectType mType;
        public UInt64 mPetId;
        public INVENTORY.TInvLocation mItemSlot;
        /// <summary>
        /// Written by IsAutoSelectUnit from the auto-select config and used to rank units, with
        /// higher values sorted first.
        /// </summary>
        public UInt32 mPriority;

        // 坐骑时装
        public Int32 mMountSlotID;
        // 元神相关变量
        public Common.EMagicOpType mOpType;         // 操作类型
        public UInt32 mSkillId;                     // 学习技能id
        public Int32 mSkillCost;                    // 学习技能消耗的元神值
        public UInt32 mSheetID;                     // 选入物品表编号
        public Int32 mNum;                          // 选入物品数量
        public Int32 mlevel;                        // 培养技能Id
        public Int32 mPetSkillId;                     // 学习技能id
    }

    /// <summary>
    /// One row of the auto-select config: a sheet name and the priority it gives to matching units.
    /// </summary>
    public class AutoSelectUnit
    {
        public Common.SelectType mType;
        public string mSheetName;
        public Int32 mPriority;
    }

    class PetSwallowManager : Singleton<PetSwallowManager>
    {
        public Int32 mLevelPreview = 0;                     // 预览等级
        public Int64 mPreViewExp = 0;                       // 预览经验值
        public Int64 mPreViewMaxExp = 0;                    // 预览经验上限
        public Int32 mPreViewMoneyNeed = 0;                 // 提升元神需求铜钱
        public List<SelectUnit> mCurSwallowList = null;     // 当前吞噬列表
        public List<SelectUnit> mSelSwallowList = null;     // 选中要吞噬的列表
        public List<AutoSelectUnit> mAutoSelectUnitList = null;
        public Int32[] mPropertyPrevie = new Int32[5];      // 坐骑属性  0 --体质 1 --灵力 2 --力量 3 --智力 4 --身法

        public PetSwallowManager()
        {
        }

        public void Init()
        {
            // Must run before configs load, so that LoadPetAutoSelectConfig is called with the
            // magicweapon_auto_select text.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCPetSwallow, "magicweapon_auto_select", LoadPetAutoSelectConfig, null);
        }

        /// <summary>
        /// Rebuilds the list from scratch on each load. Every Object element that has attributes
        /// becomes one entry, and an element without attributes is skipped. A Type or Priority that
        /// is not a valid integer is logged and left at its default, while the entry is still
        /// added.
        /// </summary>
        void LoadPetAutoSelectConfig(string xmlText)
        {
            XmlReader reader = XmlReader.Create(new StringReader(xmlText));
            if (reader == null)
            {
                return;
            }

            if (mAutoSelectUnitList == null)
            {
                mAutoSelectUnitList = new List<AutoSelectUnit>();
            }

            mAutoSelectUnitList.Clear();

            while (reader.Read())
            {
                if (reader.MoveToContent() == XmlNodeType.Element && reader.Name == "Object")
                {
                    AutoSelectUnit unit = new AutoSelectUnit();
                    if (reader.HasAttributes)
                    {
                        if (reader.GetAttribute("Type") != null)
                        {
                            try
                            {
                                unit.mType = (Common.SelectType)(Convert.ToInt32(reader.GetAttribute("Type")));
                            }
                            catch (Exception e)
                            {
                                Common.DebugLog.LogException(e.Message.ToString());
                            }

                        }
                        if (reader.GetAttribute("SheetName") != null)
                        {
                            unit.mSheetName = reader.GetAttribute("SheetName");
                        }
                        if (reader.GetAttribute("Priority") != null)
                        {
                            try
                            {
                                unit.mPriority = Convert.ToInt32(reader.GetAttribute("Priority"));
                            }
                            catch (Exception e)
                            {
                                Common.DebugLog.LogException(e.Message.ToString());
                            }
                        }

                        mAutoSelectUnitList.Add(unit);
                    }
                }
            }
        }

        /// <summary>
        /// Zeroes every preview value, including all five property slots.
        /// </summary>
        public void resetPreview()
        {
            mLevelPreview = 0;
            mPreViewExp = 0;
            mPreViewMaxExp = 0;
            mPreViewMoneyNeed = 0;
            if (mPropertyPrevie != null)
            {
                for (int i = 0; i < 5; i++)
                {
                    mPropertyPrevie[i] = 0;
                }
            }
        }

        /// <summary>
        /// 上报预览吞噬数据
        /// </summary>
        public void SendSwallowPreview(UInt64 selectPetId, List<SelectUnit> unitList)
        {
            // An empty selection is not sent for preview, whereas SendSwallow below still sends a
            // request when the list is empty but not null.
            if (unitList == null || unitList.Count <= 0)
            {
                return;
            }

            PBMagicWeaponSwallowRequest request = new PBMagicWeaponSwallowRequest();
            if (request == null)
            {
                return;
            }
            request.magicweapon_id = selectPetId;
            // Units that cannot be converted, which happens only for null entries, are logged and
            // left out while the rest are still sent.
            for (int i = 0; i < unitList.Count; ++i )
            {
                PBSwallowItem pbItem = null;
                if(!GetSwallowItemBySelUnit(unitList[i], ref pbItem))
                {
                    Debug.LogError("get PBSwallowItem error!");
                    continue;
                }
                request.swallow_list.Add(pbItem);
            }

            LorvoNor.MsgMagicWeapon.SendSwallowPreview(request);
	    }

        /// <summary>
        /// Builds the request exactly as SendSwallowPreview does, but sends it with SendSwallowEx
        /// instead of the preview call.
        /// </summary>
        public void SendSwallow(UInt64 selectPetId, List<SelectUnit> unitList)
        {
            if(unitList == null)
            {
                return;
            }
            
            PBMagicWeaponSwallowRequest request = new PBMagicWeaponSwallowRequest();
            if (request == null)
            {
                return;
            }
            request.magicweapon_id = selectPetId;
            for (int i = 0; i < unitList.Count; ++i)
            {
                PBSwallowItem pbItem = null;
                if (!GetSwallowItemBySelUnit(unitList[i], ref pbItem))
                {
                    Debug.LogError("get PBSwallowItem error!");
                    continue;
                }
                request.swallow_list.Add(pbItem);
            }

            LorvoNor.MsgMagicWeapon.SendSwallowEx(request);
        }
        
        // 吞噬回包
        public void OnPetSwallowResponse(PBMagicWeaponSwallowRealResponse response)
        {
            if (response == null )
            {
                return;
            }

            // A ret_code of 1 is taken as success; any other code is passed as text to
            // MessageCodeMgr, and nothing else happens.
            if( response.ret_code != 1) 
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }

            // 不做预览操作，通知前端改变UI显示效果
            ClientEvent ev = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMWSwallowPreview);
        }

        // 吞噬预览回包
        public void OnPetSwallowPreviewResponse(PBMagicWeaponSwallowPreviewResponse response)
        {
            if (response == null )
            {
                return;
            }

            if( response.ret_code != 1) 
            {
                Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage(response.ret_code.ToString());
                return;
            }

            // Preview values are replaced only on success, so a failed preview leaves the previous
            // numbers in place.
            mLevelPreview = response.preview_level;
            mPreViewExp = response.preview_exp;
            mPreViewMaxExp = response.preview_max_exp;
            mPreViewMoneyNeed = response.money_spend;
            mPropertyPrevie[0] = response.preview_property.constitution;
            mPropertyPrevie[1] = response.preview_property.energy;
            mPropertyPrevie[2] = response.preview_property.strength;
            mPropertyPrevie[3] = response.preview_property.intelligence;
            mPropertyPrevie[4] = response.preview_property.dexterity;

            ClientEvent ev = Singleton<ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEMWSwallowPreview);
        }

        /// <summary>
        /// Builds a fresh item on each call and returns false only for a null unit. swallow_type
        /// always mirrors mType: a pet adds its id, an item adds an egg entry with sheet id and
        /// count, and any other type is sent with the type alone.
        /// </summary>
        bool GetSwallowItemBySelUnit(SelectUnit uninInfo, ref PBSwallowItem pbItem)
        {
            if(uninInfo == null)
            {
                return false;
            }

            PBSwallowItem temp = new PBSwallowItem();
            temp.swallow_type = (Int32)uninInfo.mType;
            if (uninInfo.mType == Common.SelectType.TSelectMW)
            {
                temp.magicweapon_id = uninInfo.mPetId;
            }
            else if (uninInfo.mType == Common.SelectType.TSelectItem)
            {
                PBSwallowEgg eggInfo = new PBSwallowEgg();
                eggInfo.sheet_id = uninInfo.mSheetID;
                eggInfo.count = uninInfo.mNum;
                temp.egg = eggInfo;
            }
            pbItem = temp;

            return true;
        }

        /// <summary>
        /// Two units match when their types agree and, for pets, their ids are equal or, for items,
        /// both inventory type and slot are equal; units of other types never match. If either item
        /// slot is null, the whole search stops with false, even if a later entry would have
        /// matched.
        /// </summary>
        public bool ContainSelectUnit(List<SelectUnit> unitList, SelectUnit unitInfo)
        {
            if (unitList == null || unitInfo == null)
            {
                return false;
            }

            foreach (SelectUnit unit in unitList)
            {
                if (unit == null)
                {
                    continue;
                }
                if (unit.mType != unitInfo.mType)
                {
                    continue;
                }

                if (unitInfo.mType == Common.SelectType.TSelectMW)
                {
                    if (unit.mPetId == unitInfo.mPetId)
                    {
                        return true;
                    }
                }
                else if (unitInfo.mType == Common.SelectType.TSelectItem)
                {
                    if(unitInfo.mItemSlot == null || unit.mItemSlot == null)
                    {
                        return false;
                    }
                    if(unit.mItemSlot.Slot == unitInfo.mItemSlot.Slot && unit.mItemSlot.InvType == unitInfo.mItemSlot.InvType)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Keeps only candidates listed in the config, sorts them by priority, then cuts the list
        /// to nCount. The kept units are the nCount highest priorities. For example, with 5
        /// matches and nCount 3, the 3 highest-priority units are kept, in priority order.
        /// </summary>
        public void GetAutoSelectMagicWeaponList(int nCount)
        {
            if (nCount <= 0)
            {
                return;
            }

            // IsAutoSelectUnit both filters the candidates and writes each unit's mPriority, so
            // the sort below depends on that call having run first.
            List<SelectUnit> allSelectList = MagicWeaponManager.GetInstance().GetSwollowSelectMagicWeaponList();
            if (allSelectList == null)
            {
                return;
            }

            List<SelectUnit> autoList = new List<SelectUnit>();
            foreach(var unit in allSelectList)
            {
                if (!IsAutoSelectUnit(unit))
                {
                    continue;
                }
                autoList.Add(unit);
            }

            autoList.Sort(AutoComparer);
            int nTotal = autoList.Count;
            // Removing from index nCount onward keeps the leading entries of the descending sort;
            // when there are no more matches than nCount, nothing is cut.
            if (nTotal > nCount)
            {
                autoList.RemoveRange(nCount, (nTotal - nCount));
            }

            if (autoList == null || autoList.Count <= 0)
            {
                // With no match, a message code is shown and mSelSwallowList keeps its previous
                // value.
                Common.MessageCodeMgr.GetInstance().ShowMessage("auto_select_no_pet");
                return;
            }
            autoList.Sort(AutoComparer);
            // The kept list replaces the current selection on this singleton, and
            // GEMWSwallowSelected lets listeners pick it up.
            PetSwallowManager.GetInstance().mSelSwallowList = autoList;

            ClientEvent ev = ClientEventManager.GetInstance().AddEvent(Common.GameEventID.GEMWSwallowSelected);
        }

        /// <summary>
        /// Resolves the unit's sheet name, from the magic weapon for pets or from the inventory
        /// item for items, and returns false if either lookup fails. The first config entry with
        /// the same name supplies the priority, which is written into the unit as a side effect.
        /// </summary>
        bool IsAutoSelectUnit(SelectUnit unitInfo)
        {
            if (mAutoSelectUnitList == null)
            {
                return false;
            }

            string strSheetName = string.Empty;
            if (unitInfo.mType == Common.SelectType.TSelectMW)
            {
                MagicWeapon mw = MagicWeaponManager.GetInstance().GetMagicWeapnById(unitInfo.mPetId);
                if (mw == null)
                {
                    return false;
                }

                BellaZo.MagicWeaponSheet sheet = mw.GetSheet();
                if (sheet == null)
                {
                    return false;
                }
                strSheetName = sheet.sheetID.Name;
            }
            else if (unitInfo.mType == Common.SelectType.TSelectItem)
            {
                GameItemSlot item = PlayerInvManager.GetInstance().GetItem(unitInfo.mItemSlot);
                if(item == null)
                {
                    return false;
                }

                BellaZo.ItemSheet sheet = item.GetSheet();
                if (sheet == null)
                {
                    return false;
                }

                strSheetName = sheet.sheetID.Name;
            }

            foreach (AutoSelectUnit auto in mAutoSelectUnitList)
            {
                if (auto == null)
                {
                    continue;
                }

                if (auto.mSheetName == strSheetName)
                {
                    unitInfo.mPriority = (UInt32)auto.mPriority;
                    return true;
                }
            }

            return false;
        }
        /// <summary>
        /// Sorts by priority descending: x at 9 and y at 5 gives -1, so x comes first. A null on
        /// either side counts as equal.
        /// </summary>
        int AutoComparer(SelectUnit x, SelectUnit y)
        {
            if (x == null || y == null)
            {
                return 0;
            }

            if (x.mPriority > y.mPriority)
                return -1;
            else if (x.mPriority < y.mPriority)
                return 1;
            else
                return 0;
        }
    }
}
