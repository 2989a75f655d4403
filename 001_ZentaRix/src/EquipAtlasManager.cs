/*
 * Filters recipes in the shared combine list for an equipment atlas, and checks whether the
 * player's inventory holds what a recipe needs. Init registers LoadEquipAtlasSift with the config
 * loader to read level brackets from XML, and SetDefautLevelSelect then picks the bracket that
 * holds the player's level. GetEquipAtlasSift narrows the combine list using three public
 * selection fields: occupation mode, item class and level-bracket index. The production checks
 * find a recipe by its Legacyitem or Designer name, then test the target sheet, the held legacy
 * item and designer, and the material counts; only some of them also apply the role requirement.
 */
using UnityEngine;
using Common;
using T3GameClient;
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using BellaZo;
using GalsaTix;

/// <summary>
/// Singleton holding the atlas filter state; callers set the public selection fields and then
/// query.
/// </summary>
public class EquipAtlasManager : Singleton<EquipAtlasManager>
{
    /// <summary>
    /// Level brackets in XML document order; a bracket's index in this list is what
    /// m_AtlasLevelPopSelect stores.
    /// </summary>
    public List<EquipAtlasSiftItem> m_EquipAtlasSiftItemList = new List<EquipAtlasSiftItem>();
    /// <summary>
    /// Index into m_EquipAtlasSiftItemList; SetDefautLevelSelect treats 0 or less as unset, and
    /// GetEquipAtlasSift returns null if it is not below the list count.
    /// </summary>
    public int m_AtlasLevelPopSelect = 0;
    /// <summary>
    /// TItemClass.UnKnown turns off class filtering in GetEquipAtlasSift; any other value must
    /// equal a recipe's TargetClass.
    /// </summary>
    public TItemClass m_AtlasClassPopSelect = TItemClass.Purple;
    /// <summary>
    /// Chooses which branch of SiftEquipAtlasByRole decides whether a recipe's role mask passes.
    /// </summary>
    public EquipOccupationType m_AtlasOccupationSelect = EquipOccupationType.EOT_MyOccupation;
	
    public bool Init()
    {
        // The config text is handed to LoadEquipAtlasSift, which rebuilds the bracket list from
        // it.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCGuildIcon, "equip_atlas_sift", LoadEquipAtlasSift, null);		
        return true;
    }

    //设定等级筛选默认选中项
    public void SetDefautLevelSelect()
    {
        // A positive index counts as a user choice and is kept. Index 0 is recomputed on every
        // call, which is harmless because it is also where the search would start.
        if (m_AtlasLevelPopSelect > 0)
        {
            return;
        }

        if (null == m_EquipAtlasSiftItemList)
        {
            DebugLog.LogError("m_EquipAtlasSiftItemList is null!");
            return;
        }

        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (null == userEntity)
        {
            return;
        }

        // Brackets are checked in list order and the first inclusive match wins. For example, with
        // brackets 1-20 and 21-40, level 30 selects index 1. If no bracket matches, the selection
        // is left as it was.
        int level = userEntity.GetLevelValue();
        for (int i = 0; i < m_EquipAtlasSiftItemList.Count; ++i)
        {
            if (null == m_EquipAtlasSiftItemList[i])
            {
                continue;
            }

            if ((level >= m_EquipAtlasSiftItemList[i].m_Start) &&
                (level <= m_EquipAtlasSiftItemList[i].m_End))
            {
                m_AtlasLevelPopSelect = i;
                break;
            }
        }        
    }

    /// <summary>
    /// Parses XML text into EquipAtlasSiftItem brackets. Each "item" element becomes a bracket with
    /// id, start, end and name attributes.
    /// </summary>
    private void LoadEquipAtlasSift(string config)
    {
        if (null == m_EquipAtlasSiftItemList)
        {
            DebugLog.LogError("m_EquipAtlasSiftItemList is null!");
            return;
        }

        // Returning here leaves any previously loaded brackets in place, because the list is
        // cleared only after the input checks pass.
        if (string.IsNullOrEmpty(config))
        {
            DebugLog.LogError("config is null or  \"\"! ");
            return;
        }

        // Cleared so that a reload replaces the brackets instead of appending to them.
        // m_AtlasLevelPopSelect is not reset, so it may now point past the end of the list.
        m_EquipAtlasSiftItemList.Clear();
        XmlReader xmlReader = XmlReader.Create(new StringReader(config));
        if (null == xmlReader)
        {
            Debug.LogError("xmlReader null");
            return;
        }
        EquipAtlasSiftItem EAinfo = null;

        while (xmlReader.Read())
        {
            // MoveToContent skips whitespace and comments, so only real elements are tested.
            if (xmlReader.MoveToContent() == XmlNodeType.Element)
            {
                if (xmlReader.Name == "item")
                {
                    EAinfo = new EquipAtlasSiftItem();
                    // An "item" element with no attributes adds no bracket. Missing or unparsable
                    // numbers become 0, so a bracket with no end only matches level 0.
                    if (xmlReader.HasAttributes)
                    {
                        EAinfo.m_ID = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("id"), 0);
                        EAinfo.m_Start = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("start"), 0);
                        EAinfo.m_End = ScriptsLoader.ParseXMLToInt32(xmlReader.GetAttribute("end"), 0);
                        EAinfo.m_Name = xmlReader.GetAttribute("name");
                        m_EquipAtlasSiftItemList.Add(EAinfo);
                    }
                }
            }
        }

        xmlReader.Close();
    }

    /// <summary>
    /// Returns the equipment recipes that pass, in order, the occupation filter, the DesignerType
    /// "Equip" check, and then the class and level filters. It returns null when the selected
    /// bracket index is out of range or the entry is null, and a new list, possibly empty,
    /// otherwise.
    /// </summary>
    public List<CombineInfo> GetEquipAtlasSift()
    {
        // 获取所有的配方信息表.
        List<CombineInfo> tSkillInfoList = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoList();//获取combinelist

        //根据职业筛选
        List<CombineInfo> roleSiftList = new List<CombineInfo>();
        List<CombineInfo> tSkillInfoListtemp = new List<CombineInfo>();

       // This also covers an empty bracket list, for example before the config has loaded.
       if (m_AtlasLevelPopSelect >= m_EquipAtlasSiftItemList.Count)
        {
            return null;
        }

        EquipAtlasSiftItem selectItem = m_EquipAtlasSiftItemList[m_AtlasLevelPopSelect];
        if (null == selectItem)
        {
            return null;
        }

        roleSiftList.Clear();
        for (int i = 0; i < tSkillInfoList.Count; ++i)
        {
            if (null == tSkillInfoList[i])
            {
                continue;
            }

            // The role test runs first and depends on the current user, so with no user entity the
            // result is always an empty list.
            bool isGetItem = SiftEquipAtlasByRole(tSkillInfoList[i]);
            if (isGetItem && tSkillInfoList[i].DesignerType.Equals("Equip"))
            {
                roleSiftList.Add(tSkillInfoList[i]);
            }
        }
     
        for (int i = 0; i <roleSiftList.Count; i++)
        {
            if (null==roleSiftList[i])
            {
                continue;
            }
            // With UnKnown only the level range applies. Otherwise class and level must both
            // match; for example, with bracket 21-40 and Purple, a Purple recipe at TargetLevel 30
            // is kept and one at 41 is dropped.
            if (m_AtlasClassPopSelect == TItemClass.UnKnown)
            {
                if (null == selectItem)
                {
                    tSkillInfoListtemp.Add(roleSiftList[i]);
                }
                else if (roleSiftList[i].TargetLevel >= selectItem.m_Start &&
                    roleSiftList[i].TargetLevel <= selectItem.m_End)
                {
                    tSkillInfoListtemp.Add(roleSiftList[i]);
                }                
            }
            else
            {
                if (null == selectItem)
                {
                    if (roleSiftList[i].TargetClass == m_AtlasClassPopSelect)
                    {
                        tSkillInfoListtemp.Add(roleSiftList[i]);
                    }             
                }
                else if (roleSiftList[i].TargetClass == m_AtlasClassPopSelect &&
                    roleSiftList[i].TargetLevel >= selectItem.m_Start &&
                    roleSiftList[i].TargetLevel <= selectItem.m_End)
                {
                    tSkillInfoListtemp.Add(roleSiftList[i]);
                }
            }
        }
        // The new list is built on each call, so callers may change it without touching the
        // combine list.
        return tSkillInfoListtemp;
    }

    /// <summary>
    /// Decodes the recipe's TargetRole bitmask into a role list and tests it against
    /// m_AtlasOccupationSelect. It returns false when there is no user entity, even in the
    /// all-occupations mode.
    /// </summary>
    private bool SiftEquipAtlasByRole(CombineInfo Info)
    {
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (null == userEntity)
        {
            return false;
        }

        List<Common.ERole> roleConditionList = new List<Common.ERole>();
        int targetRole=(int)Info.TargetRole;

        //职业为0 的可以兼容所有职业     
        if (targetRole == 0)
        {
            // A mask of 0 means every role, so all bits are set and roles 1 to 6 are all added.
            targetRole = int.MaxValue;
        }
        // Bit i maps to ERole value i, for i from 1 to 6; bit 0 and bits above 6 are ignored. For
        // example, a mask of 6 (binary 110) yields ERole values 1 and 2.
        for (int i = 1; i < 7; i++)
        {
            int roleIndex = 1 << i;
            if ((roleIndex & targetRole) == 0)
            {
                continue;
            }
            roleConditionList.Add((ERole)i);
        }
        
        switch (this.m_AtlasOccupationSelect)
        {
            // All-occupations accepts any recipe without looking at the decoded roles.
            case EquipOccupationType.EOT_AllOccupation:
                return true;
            // Matches against the player's own role, so the result follows whoever the current
            // user entity is.
            case EquipOccupationType.EOT_MyOccupation:
                if (roleConditionList.Contains(userEntity.mPlayerRole))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            // Each named-occupation case accepts the recipe only if its mask includes that single
            // role.
            case EquipOccupationType.EOT_TianMen:
                if (roleConditionList.Contains(ERole.TianMen))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case EquipOccupationType.EOT_BaiCao:
                if (roleConditionList.Contains(ERole.BaiCao))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case EquipOccupationType.EOT_MiaoYin:
                if (roleConditionList.Contains(ERole.MiaoYin))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case EquipOccupationType.EOT_LingYun:
                if (roleConditionList.Contains(ERole.LingYun))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case EquipOccupationType.EOT_DianCang:
                if (roleConditionList.Contains(ERole.DianCang))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            case EquipOccupationType.EOT_QiXia:
                if (roleConditionList.Contains(ERole.QiXia))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            // Unlisted occupation modes reject every recipe.
            default:
                return false;
        }
    }

    // 查询是否有可制作的装备（装备、设计图、材料是否齐全）.
    public bool IsCanProduceEquip()
    {
        //获取combinelist.
        List<CombineInfo> tCombineInfoList = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoList();

        // Without a combine list nothing can be crafted.
        if (null == tCombineInfoList)
            return false;

        ItemSheet sheet = null;
        int count = 0;
        CombineInfo tCombineInfo=null;

        for (int i = 0; i < tCombineInfoList.Count; ++i)
        {
            bool isCanProduceEquip = true;
            tCombineInfo = tCombineInfoList[i];
            #region 检查

            if (tCombineInfo == null )
                continue;

            //查询需要合成的物品.
            sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(tCombineInfo.Target) as ItemSheet;
            if (sheet == null)
                continue;

            // 检查装备职业判断
            bool roleChecked = true;
            // A sheet with no role requirement leaves roleChecked true, so only sheets whose roles
            // exclude the player skip the recipe.
            string requireTips = this.AppendRoleRequireToolTip(sheet, ref roleChecked);
            if (roleChecked == false)
            {
                continue;
            }

            // 查询是否有急件道具.
            count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(tCombineInfo.Legacyitem, TItemAssemble.enBagEquip);
            // The legacy item is counted in enBagEquip only; a count below 1 rejects this recipe
            // and the loop moves on to the next.
            if (count < 1)
            {
                isCanProduceEquip = false;
                continue;
            }

            // 查询残卷.
            sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(tCombineInfo.Designer) as ItemSheet;

            if (sheet == null)
                continue;

            // The designer is counted with the default assemble of GetItemCount, unlike the legacy
            // item and the materials.
            count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(tCombineInfo.Designer);
            if (count < 1)
            {
                isCanProduceEquip = false;
                continue;
            }

            // 查询消耗材料.
            for (int j = 0; j < 3; j++)
            {
                // Only materials 0 to 2 are checked. Materials whose index is past the list or
                // whose sheet is missing are treated as satisfied.
                if (j >= tCombineInfo.MaterialInfoList.Count)
                    continue;

                if (tCombineInfo.MaterialInfoList[j] == null)
                    continue;

                sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(tCombineInfo.MaterialInfoList[j].Material) as ItemSheet;
                if (sheet == null)
                    continue;

                count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(tCombineInfo.MaterialInfoList[j].Material, TItemAssemble.enBagEquip);
                // One short material rejects the recipe. For example, needing 5 and holding 3
                // makes this recipe fail, and the loop goes on to the next recipe.
                if (count < tCombineInfo.MaterialInfoList[j].Count)
                {
                    isCanProduceEquip = false;
                    break;
                }
            }

            #endregion

            // The first craftable recipe ends the search, so the result says only that at least
            // one exists.
            if (isCanProduceEquip)
                return isCanProduceEquip;
        }

        return false;
    }

    // 添加角色要求职业的描述信息
    public string AppendRoleRequireToolTip(ItemSheet sheet, ref bool roleChecked)
    {
        // Builds the role-requirement tooltip text and reports through roleChecked whether the
        // current player's role meets it. The "GemNothing" string is returned when there is no
        // sheet or no role list.
        System.Text.StringBuilder builder = new System.Text.StringBuilder();
        builder.Append(StringManagerParser.instance().GetStaticStringVal("GemNothing"));

        // In these early returns roleChecked is not written, so it keeps the value the caller
        // passed in; callers pass true, meaning no restriction.
        if (sheet == null)
            return builder.ToString();

        List<ERole> roleConditionList = sheet.GetRolReqList();
        if (roleConditionList == null || roleConditionList.Count == 0)
            return builder.ToString();

        // Once a requirement exists, the check fails unless a user entity exists and its role is
        // in the list.
        roleChecked = false;
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (user != null && roleConditionList.Contains(user.mPlayerRole))
            roleChecked = true;	// 职业满足要求

        // The placeholder text is dropped because there are real roles to list.
        builder = builder.Remove(0, builder.Length);

        // Exactly six entries are shown as the single "quanzhiye" string. Otherwise each role's
        // localized name, looked up by its enum name, is followed by a space, so the text ends
        // with a trailing space.
        if (roleConditionList.Count == 6)
        {
            builder.Append(StringManagerParser.instance().GetStaticStringVal("quanzhiye"));
        }
        else
        {
            for (int i = 0; i < roleConditionList.Count; ++i)
            {
                builder.Append(StringManagerParser.instance().GetStaticStringVal(roleConditionList[i].ToString()));
                builder.Append(" ");
            }
        }

        return builder.ToString();
    }

    // 查询是否是可制作.
    private bool isProduce(CombineInfo data)
    {
        // Crafting check without a role requirement. Unlike IsCanProduceEquip, it checks every
        // material in the list.
        if (data == null)
            return false;

        ItemSheet sheet = null;
        int count = 0;
        bool isSuccess = true;

        // A missing target or designer sheet fails the recipe, while a missing material sheet only
        // skips that material.
        sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(data.Target) as ItemSheet;
        if (sheet == null)
            return false;

        // 查询装备.
        count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(data.Legacyitem, TItemAssemble.enBagEquip);
        // The legacy item must be in enBagEquip, while the designer below is counted with the
        // default assemble.
        if (count < 1)
        {
            isSuccess = false;
            return false;
        }

        sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(data.Designer) as ItemSheet;
        if (sheet == null)
            return false;

        // 查询图纸.
        count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(data.Designer);
        if (count < 1)
        {
            isSuccess = false;
            return false;
        }

        // 查询消耗材料.
        for (int i = 0; i < data.MaterialInfoList.Count; i++)
        {
            // Null material entries are skipped and count as satisfied.
            if (data.MaterialInfoList[i] == null)
                continue;

            sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(data.MaterialInfoList[i].Material) as ItemSheet;
            if (sheet == null)
                continue;

            count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(data.MaterialInfoList[i].Material, TItemAssemble.enBagEquip);
            // The first short material ends the loop with false. For example, holding 2 of a
            // needed 4 fails the check.
            if (count < data.MaterialInfoList[i].Count)
            {
                isSuccess = false;
                break;
            }
        }

        return isSuccess;
    }

    // 查询是否是可制作.
    private bool isCompose(CombineInfo data)
    {
        // Same checks as isProduce, plus the role requirement from AppendRoleRequireToolTip. A
        // sheet whose roles exclude the player fails before any inventory is counted.
        if (data == null)
            return false;

        ItemSheet sheet = null;
        int count = 0;
        bool isSuccess = true;

        sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(data.Target) as ItemSheet;
        if (sheet == null)
            return false;

        // 检查装备职业判断
        bool roleChecked = true;
        string requireTips = this.AppendRoleRequireToolTip(sheet, ref roleChecked);
        if (roleChecked == false)
        {
            isSuccess = false;
            return false;
        }

        // 查询装备.
        count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(data.Legacyitem, TItemAssemble.enBagEquip);
        if (count < 1)
        {
            isSuccess = false;
            return false;
        }

        sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(data.Designer) as ItemSheet;
        if (sheet == null)
            return false;

        // 查询图纸.
        count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(data.Designer);
        if (count < 1)
        {
            isSuccess = false;
            return false;
        }

        // 查询消耗材料.
        for (int i = 0; i < data.MaterialInfoList.Count; i++)
        {
            if (data.MaterialInfoList[i] == null)
                continue;

            sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(data.MaterialInfoList[i].Material) as ItemSheet;
            if (sheet == null)
                continue;

            count = Singleton<PlayerInvManager>.GetInstance().GetItemCount(data.MaterialInfoList[i].Material, TItemAssemble.enBagEquip);
            if (count < data.MaterialInfoList[i].Count)
            {
                isSuccess = false;
                break;
            }
        }

        return isSuccess;
    }

    public bool IsCanProduceByInvLocation(INVENTORY.TInvLocation loc)
    {
        if (loc == null)
            return false;

        // Reads the item at this inventory location and uses its sheet for the role-aware check in
        // IsCanProduceBySheet.
        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(loc);
        if (item == null || item.GetSheet() == null)
            return false;

        //判断是否可以合成
        bool isProduce = IsCanProduceBySheet(item.GetSheet());
        return isProduce;
    }

    //判断是否可以升级
    public bool IsCanUpProduceByInvLocation(INVENTORY.TInvLocation loc)
    {
        // Returns true if some recipe uses this item as its Legacyitem or Designer. It does not
        // check materials, roles or counts.
        if (loc == null)
            return false;

        GameItemSlot item = Singleton<PlayerInvManager>.GetInstance().GetItem(loc);
        if (item == null || item.GetSheet() == null)
            return false;

        ItemSheet sheet = item.GetSheet();

        //获取combinelist
        List<CombineInfo> tCombineInfoList = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoList();
        if (null == tCombineInfoList)
            return false;

        CombineInfo data = null;
        // Equipment is matched on Legacyitem. The designer lookup below runs afterwards and, if it
        // also matches, replaces the result.
        bool isEquip = ItemTypeSupport.IsEquipment(sheet.m_ItemType);
        if (isEquip)
        {
            for (int i = 0; i < tCombineInfoList.Count; i++)
            {
                if (tCombineInfoList[i] == null)
                    continue;

                if (tCombineInfoList[i].Legacyitem == sheet.sheetID.Name)
                {
                    data = tCombineInfoList[i];
                    break;
                }
            }
        }

        // Both Designer and ItemDesigner item types are matched on the recipe's Designer name.
        if (sheet.m_ItemType == TItemType.Designer || sheet.m_ItemType == TItemType.ItemDesigner)
        {
            for (int i = 0; i < tCombineInfoList.Count; i++)
            {
                if (tCombineInfoList[i] == null)
                    continue;

                if (tCombineInfoList[i].Designer == sheet.sheetID.Name)
                {
                    data = tCombineInfoList[i];
                    break;
                }
            }
        }

        // Only the first match in combine-list order is used, and finding one is enough.
        if (data == null)
            return false;

        return true;
    }

    // 判断指定物品是否可以被合成.
    public bool IsCanProduceBySheet(ItemSheet sheet)
    {
        // Finds the recipe for this sheet the same way as IsCanUpProduceByInvLocation, then
        // applies the full role-aware isCompose check.
        if (sheet == null)
            return false;

        //获取combinelist
        List<CombineInfo> tCombineInfoList = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoList();
        if (null == tCombineInfoList)
            return false;

        CombineInfo data = null;
        bool isEquip = ItemTypeSupport.IsEquipment(sheet.m_ItemType);
        if (isEquip)
        {
            for (int i = 0; i < tCombineInfoList.Count; i++)
            {
                if (tCombineInfoList[i] == null)
                    continue;

                if (tCombineInfoList[i].Legacyitem == sheet.sheetID.Name)
                {
                    data = tCombineInfoList[i];
                    break;
                }
            }
        }

        if (sheet.m_ItemType == TItemType.Designer || sheet.m_ItemType == TItemType.ItemDesigner)
        {
            for (int i = 0; i < tCombineInfoList.Count; i++)
            {
                if (tCombineInfoList[i] == null)
                    continue;

                if (tCombineInfoList[i].Designer == sheet.sheetID.Name)
                {
                    data = tCombineInfoList[i];
                    break;
                }
            }
        }

        if (data == null)
            return false;

        // Only the first recipe that matches is checked; a later recipe with the same legacy item
        // or designer is never tested.
        bool isProduce = this.isCompose(data);
        return isProduce;
    }

    /// <summary>
    /// 查询是否是可制作.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsCanProduceByRouleauIndex(int index)
    {
        // index is a position in the DesignerList-filtered bag list as sorted at call time, so it
        // must come from the same filter and sort the list view uses.
        PlayerInvManager.CItemFilterParam param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DesignerList);
        List<INVENTORY.TInvLocation> locationList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBag);

        // An index past the end returns false instead of throwing.
        if (locationList == null ||
            index >= locationList.Count ||
            locationList[index] == null)
        {
            return false;
        }

        GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(locationList[index]);
        if (gameItemSlot == null ||
            string.IsNullOrEmpty(gameItemSlot.GetSheetName()))
        {
            return false;
        }

        List<CombineInfo> tCombineInfoList = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoList();
        if (null == tCombineInfoList)
            return false;

        CombineInfo data = null;
        for (int i = 0; i < tCombineInfoList.Count; i++)
        {
            if (tCombineInfoList[i] == null)
                continue;

            // Designer items are matched on the recipe's Designer field, and the first match is
            // used.
            if (tCombineInfoList[i].Designer == gameItemSlot.GetSheetName())
            {
                data = tCombineInfoList[i];
                break;
            }
        }

        if (data == null)
            return false;

        // isProduce does not check the role, so the result does not depend on the player's role.
        bool isProduce = this.isProduce(data);
        return isProduce;
    }

    /// <summary>
    /// 查询是否是可制作的装备.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsCanProduceByEquipIndex(int index)
    {
        // Equipment uses the Vitalize filter over enBagEquip, so index is a position in that
        // sorted list.
        PlayerInvManager.CItemFilterParam param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Vitalize);
        List<INVENTORY.TInvLocation> locationList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);

        if (locationList == null ||
            index >= locationList.Count ||
            locationList[index] == null)
        {
            return false;
        }

        GameItemSlot gameItemSlot = Singleton<PlayerInvManager>.GetInstance().GetItem(locationList[index]);
        if (gameItemSlot == null ||
            string.IsNullOrEmpty(gameItemSlot.GetSheetName()))
        {
            return false;
        }

        List<CombineInfo> tCombineInfoList = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoList();
        if (null == tCombineInfoList)
            return false;

        CombineInfo data = null;
        for (int i = 0; i < tCombineInfoList.Count; i++)
        {
            if (tCombineInfoList[i] == null)
                continue;

            // Equipment is matched on the recipe's Legacyitem field, and the first match is used.
            if (tCombineInfoList[i].Legacyitem == gameItemSlot.GetSheetName())
            {
                data = tCombineInfoList[i];
                break;
            }
        }

        if (data == null)
            return false;

        bool isProduce = this.isProduce(data);
        return isProduce;
    }

    /// <summary>
    /// 查询是否是可制作.
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public bool IsCanProduce(int equipProduceType, int index)
    {
        // equipProduceType is cast to EquipProduceType; Rouleau indexes the designer list and
        // Equip indexes the equipment list.
        switch ((EquipProduceType)equipProduceType)
        {
            case EquipProduceType.ETP_Rouleau:
                return this.IsCanProduceByRouleauIndex(index);
            case EquipProduceType.ETP_Equip:
                return this.IsCanProduceByEquipIndex(index);
        }

        // Any other type value returns false.
        return false;
    }

    /// <summary>
    /// 配方图纸列表中点击 Active Information 按钮显示合成装备物品信息.
    /// </summary>
    public string GetLegacyitemByDesigner(string name)
    {
        // Maps a designer name to the legacy item of the first recipe that uses it.
        List<CombineInfo> tCombineInfoList = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineInfoList();
        if (null == tCombineInfoList)
            return string.Empty;

        for (int i = 0; i < tCombineInfoList.Count; i++)
        {
            if (tCombineInfoList[i] == null)
                continue;

            if (tCombineInfoList[i].Designer == name)
                return tCombineInfoList[i].Legacyitem;
        }

        // An empty string means no recipe uses this designer, or the combine list is missing.
        return string.Empty;
    }
}
