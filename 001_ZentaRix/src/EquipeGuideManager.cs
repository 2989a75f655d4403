/*
 * Keeps one table of equipment-guide level tiers for each player role and answers which tier and
 * equip list fit a level or an item sheet. Init registers four XML loaders with
 * ConfigLoaderManager, and each loader parses level_key elements into the table for its role.
 * initEquipGuide then records the current player's role. Every lookup flattens that role's table
 * through GetEquipAndLevelList into a list of tiers of one item type, each with a key, an "a-b"
 * level range and a list of item sheet names. Until a role is recorded, or after Clear or Reset,
 * those lookups return null, 0 or false.
 */
using System;
using Common;
using T3GameClient;
using BellaZo;
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;

public class EquipeGuideManager : Singleton<EquipeGuideManager>
{
    /// <summary>
    /// Per-role tables filled by LoadEquipConfig; GetLevelKeyListByRole maps each supported role to
    /// exactly one of them, and every lookup reads them only through that mapping.
    /// </summary>
    List<LevelKeyInfo> mWuShengLevelKeyList = new List<LevelKeyInfo>();
    List<LevelKeyInfo> mWuLingLevelKeyList = new List<LevelKeyInfo>();
    List<LevelKeyInfo> mYiXianLevelKeyList = new List<LevelKeyInfo>();
    List<LevelKeyInfo> mFeiYuLevelKeyList = new List<LevelKeyInfo>();
    //当前装备界面角色
    ERole mUserRole = ERole.unknown;
    /// <summary>
    /// Overwritten by each GetLevelListCount call, so it holds only the most recent count.
    /// </summary>
    int mLevelPage = 0;
    /// <summary>
    /// Only read and written through GetIsShowEffect and SetIsShowEffect; neither Clear nor Reset
    /// changes it.
    /// </summary>
    bool isShowEffect = false;
    public EquipeGuideManager()
    {

    }
    public void Init()
    {
        // Only this registration passes Clear, so resetting all four tables and the role hangs off
        // the WuSheng config entry.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(
        EConfigID.eCEquipGuide_WuSheng,
        "equipGuide_wusheng_config",
        new ConfigLoaderManager.LoadDelegate(LoadEquipGuideWuSheng),
        new ConfigLoaderManager.VoidDelegate(Clear));

        // The XianYi config fills the BaiCao table, which GetLevelKeyListByRole keeps in
        // mYiXianLevelKeyList.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(
        EConfigID.eCEquipGuide_XianYi,
        "equipGuide_xianyi_config",
        new ConfigLoaderManager.LoadDelegate(LoadEquipGuideXianYi));

        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(
        EConfigID.eCEquipGuide_WuLing,
        "equipGuide_wuling_config",
        new ConfigLoaderManager.LoadDelegate(LoadEquipGuideWuLing));


        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(
        EConfigID.eCEquipGuide_FeiYu,
        "equipGuide_feiyu_config",
        new ConfigLoaderManager.LoadDelegate(LoadEquipGuideFeiYu));
    }
    void LoadEquipGuideWuSheng(string xmlText)
    {
        LoadEquipConfig( ERole.TianMen ,xmlText);
    }
    void LoadEquipGuideXianYi(string xmlText)
    {
        LoadEquipConfig(ERole.BaiCao, xmlText);
    }
    void LoadEquipGuideWuLing(string xmlText)
    {
        LoadEquipConfig(ERole.MiaoYin, xmlText);
    }
    void LoadEquipGuideFeiYu(string xmlText)
    {
        LoadEquipConfig(ERole.LingYun, xmlText);
    }
    void LoadEquipConfig(ERole role, string xmlText)
    {
        // A role with no table leaves everything untouched; otherwise the list is emptied first,
        // so a reload replaces the old tiers instead of appending to them.
        List<LevelKeyInfo> list = GetLevelKeyListByRole(role);
        if (list == null)
        {
            return;
        }
        list.Clear();

        XmlReader reader = XmlReader.Create(new StringReader(xmlText));

        if (reader == null)
        {
            Debug.LogError("equipGuide_wusheng_config is null");
            return;
        }
        while (reader.Read())
        {
            // Only level_key elements start a tier; the reader goes to LoadFromXMLReader by ref,
            // so that method can move it through the element before this loop reads on.
            if (reader.MoveToContent() != XmlNodeType.Element || reader.Name != "level_key")
                continue;
            LevelKeyInfo levelKeyInfo = new LevelKeyInfo();
            levelKeyInfo.LoadFromXMLReader(ref reader);
            if (levelKeyInfo != null)
            {
                list.Add(levelKeyInfo);
            }
        }
        reader.Close();
    }
    //通过EquipSheetName找到itemType - itemIndex
    public bool GetTargetItem(BellaZo.ItemSheet itemSheet , ref EquipItemType rOutType , ref int rOutIndex)
    {
        if ( itemSheet == null)
        {
            return false;
        }
        // Walks item types upward from purple_equip while the underlying value stays below 4 and
        // reports the first flattened tier whose list names this sheet. The index is a position in
        // GetEquipAndLevelList's result. The ref values are left untouched when nothing matches.
        string targetSheetName = itemSheet .  sheetID .Name;
        for (EquipItemType index = EquipItemType.purple_equip; (int)index < 4; ++index)
        {
            List<EquipAndLevelInfo> tEquipList = GetEquipAndLevelList(index);
            if (tEquipList == null)
            {
                continue;
            }
            for (int i = 0; i < tEquipList.Count; i++)
            {
                List<string> equipList = tEquipList[i].mEquipList;
                if ( equipList == null)
                {
                    continue;
                }
                int NumOfEquip = equipList .Count;
                for ( int j = 0 ; j < NumOfEquip ; ++j)
                {
                    string oneItemSheetName = equipList[j];
                    if (oneItemSheetName == targetSheetName)
                    {
                        rOutType = index;
                        rOutIndex = i;
                        return true;
                    }
                }
            }
        }
        return false;
    }
    //初始化装备指引
    public void initEquipGuide()
    {
        // Lookups depend on the role set here; with no user entity the role keeps its previous
        // value, which is unknown after Reset.
        UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return;
        }
        mUserRole = userEntity.mPlayerRole;
    }

    //当前装备界面的EquipList中是否有满足当前计算索引的ItemSheet 如果有，找到该itemSheet的索引
    public bool SelectItemIndex(List<string> mEquipList, string equipSheetName, ref int selectIndex)
    {
        if (mEquipList == null || string.IsNullOrEmpty(equipSheetName))
        {
            selectIndex = 0;
            return false;
        }
        // The first index wins. An entry matches by exact name, or when it is a combine target
        // whose legacy item has that name; for ["A","B"], with B combined from legacy "X",
        // searching "X" gives 1.
        for (int i = 0; i < mEquipList.Count; i++)
        {
            if (mEquipList[i] == null)
                continue;
            if (mEquipList[i] == equipSheetName)
            {
                selectIndex = i;
                return true;
            }
            //是组合物，通过组合的legacy判断
            CombineInfo tCombine = Singleton<ItemCombineListSheet2Manager>.GetInstance().GetCombineIngoByTarget(mEquipList[i]);
            if (tCombine == null)
            {
                continue;
            }
            ItemSheet legacyItemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(tCombine.Legacyitem);
            if (legacyItemSheet == null || legacyItemSheet.sheetID == null)
            {
                continue;
            }
            if (legacyItemSheet.sheetID.Name == equipSheetName)
            {
                selectIndex = i;
                return true;
            }
        }
        selectIndex = 0;
        return false;
    }

    //可升级的装备面板展示
    public bool CanUpgrade(ItemSheet equipSheet)
    {
        if ( equipSheet == null)
        {
            return false;
        }
        int levelKey = 0;
        // Each class is checked against higher tiers only: Orange against god_equip, Purple
        // against god_equip and then orange_equip, Blue against purple_equip. The found key is
        // discarded, and any other class returns false.
        if (equipSheet.ItemClass == TItemClass.Orange)
        {
            if (GetLevelKeyFromUserLevel(EquipItemType.god_equip, equipSheet, ref levelKey))
            {
                return true;
            }
            return false;
        }
        else if (equipSheet.ItemClass == TItemClass.Purple)
        {
            if (GetLevelKeyFromUserLevel(EquipItemType.god_equip, equipSheet, ref levelKey))
            {
                return true;
            }
            if (GetLevelKeyFromUserLevel(EquipItemType.orange_equip, equipSheet, ref levelKey))
            {
                return true;
            }
            return false;
        }
        else if (equipSheet.ItemClass == TItemClass.Blue)
        {
            if (GetLevelKeyFromUserLevel(EquipItemType.purple_equip, equipSheet, ref levelKey))
            {
                return true;
            }
            return false;
        }
        else
        {
            return false;
        }
    }

    //获取是否播放特效
    public bool GetIsShowEffect()
    {
        return isShowEffect;
    }
    //设置是否播放特效
    public void SetIsShowEffect(bool effect)
    {
        isShowEffect = effect;
    }
    /// <summary>
    /// 通过角色获取到玩家可装备列表
    /// </summary>
    /// <param name="role"></param>
    /// <returns></returns>
    public List<LevelKeyInfo> GetLevelKeyListByRole(ERole role)
    {
        switch (role)
        {
            case ERole.LingYun:
                return mFeiYuLevelKeyList;
            case ERole.MiaoYin:
                return mWuLingLevelKeyList;
            case ERole.TianMen:
                return mWuShengLevelKeyList;
            case ERole.BaiCao:
                return mYiXianLevelKeyList;
        }
        return null;
    }
    /// <summary>
    /// 玩家等级在可装备范围内连续档次的数量
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public int GetLevelListCount(EquipItemType type)
    {
        // Counts exactly the entries GetEquipAndLevelList would build for the same type and role,
        // so it equals that list's Count.
        mLevelPage = 0;
        List<LevelKeyInfo> list = GetLevelKeyListByRole(mUserRole);
        if (list == null)
        {
            return mLevelPage;
        }
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
                continue;
            List<EquipTypeInfo> temList = list[i].mEquipTypeList;
            if (temList == null)
            {
                continue;
            }
            for (int j = 0; j < temList.Count; j++)
            {
                if (temList[j] == null || temList[j].mEquipType != type.ToString())
                    continue;
                mLevelPage++;
            }
        }
        return mLevelPage;
    }
    /// <summary>
    /// 获取当前装备界面所有当前等级可以装备的装备列表 都在一个list里  list[i].list 为所有可装备的装备ItemSheetName
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public List<EquipAndLevelInfo> GetEquipAndLevelList(EquipItemType type)
    {
        // Builds a new list on every call in config order, and the range lookups treat its first
        // tier as the lowest and its last as the highest. Each entry holds a reference to the
        // config's own equip list, not a copy.
        List<LevelKeyInfo> list = GetLevelKeyListByRole(mUserRole);
        if (list == null)
        {
            return null;
        }
        List<EquipAndLevelInfo> tEquipList = new List<EquipAndLevelInfo>();
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i] == null)
                continue;
            List<EquipTypeInfo> tempEquipTypeList = list[i].mEquipTypeList;

            if (tempEquipTypeList == null)
            {
                continue;
            }
            for (int j = 0; j < tempEquipTypeList.Count; j++)
            {
                // A LevelKeyInfo with several entries of the same type yields several flattened
                // tiers that share one level key.
                if (tempEquipTypeList[j] == null || tempEquipTypeList[j].mEquipType != type.ToString())
                    continue;
                EquipAndLevelInfo  tEquipInfo = new EquipAndLevelInfo();
                tEquipInfo.mLevelKey = list[i].mLevelKey;
                tEquipInfo.mShowLevel = list[i].mShowLevel;
                tEquipInfo.mEquipList = list[i].mEquipTypeList[j].mEquipList;
                tEquipList.Add(tEquipInfo);
            }
        }
        return tEquipList;
    }
    /// <summary>
    /// 根据等级 获取levelkey 
    /// </summary>
    /// <param name="type"></param>
    /// <param name="equipLevel"></param>
    /// <param name="levelKey"></param>
    /// <returns></returns>
    public bool GetLevelKeyFromUserLevel(EquipItemType type, int equipLevel, ref int levelKey)
    {
        // Tiers "1-10"/100, "11-20"/200 and "21-30"/300 give these results: level 35 returns 300
        // through the max check, and level 0 returns 100 through the min check. Level 15 returns
        // 200 for most types but 300 for god_equip.
        List<EquipAndLevelInfo> tEquipList = GetEquipAndLevelList(type);
        if (tEquipList == null)
        {
            return false;
        }
        if (JudgeMaxLevelLimit(tEquipList, equipLevel, ref levelKey))
        {
            return true;
        }
        if (JudgeMinLevelLimit(tEquipList, equipLevel, ref levelKey))
        {
            return true;
        }
        for (int i = 0; i < tEquipList.Count; i++)
        {
            // A tier with an empty range is skipped, but a range with no '-' stops the scan and
            // the method returns false.
            if (string.IsNullOrEmpty(tEquipList[i].mShowLevel))
            {
                continue;
            }
            string[] args = tEquipList[i].mShowLevel.Split('-');
            if (args == null || args.Length < 2)
            {
                break;
            }
            try
            {
                if (equipLevel >= Convert.ToInt32(args[0]) && equipLevel <= Convert.ToInt32(args[1]))
                {
                    // god_equip takes the next tier's key. With the three tiers above, level 25
                    // has no next tier, so no key is set and the method ends false.
                    if (type == EquipItemType.god_equip)//screen_colour为true时，代表显示装备颜色为红，此时type为znode_god_list_x
                    {
                        if (i + 1 < tEquipList.Count && tEquipList[i + 1] != null)
                        {
                            levelKey = tEquipList[i + 1].mLevelKey;
                            return true;
                        }
                    }
                    else
                    {
                        if (tEquipList[i] != null)
                        {
                            levelKey = tEquipList[i].mLevelKey;
                            return true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A bound that is not a number is logged, and the scan goes on to the next tier.
                DebugLog.LogException(ex.Message.ToString());
            }
        }
        return false;
    }
    //当前玩家等级大于装备list中最大的level时，返回该list中最后一档的levelKey
    bool JudgeMaxLevelLimit(List<EquipAndLevelInfo> tEquipList, int userLevel, ref int tLevelKey)
    {
        // Compares the level only against the upper bound of the last tier. If that bound cannot
        // be parsed, maxLevel stays 0 and any positive level returns the last key.
        int tempCount = tEquipList == null ? 0 : tEquipList.Count;
        if (tempCount <= 0)
        {
            return false;
        }
        EquipAndLevelInfo item = tEquipList[tempCount - 1];
        if (item == null || string.IsNullOrEmpty(item.mShowLevel))
        {
            return false;
        }
        string[] args = item.mShowLevel.Split('-');
        if (args == null || args.Length < 2)
        {
            return false;
        }
        int maxLevel = 0;
        try
        {
            maxLevel = Convert.ToInt32(args[1]);
        }
        catch (Exception e)
        {
            DebugLog.LogException("maxLevel = " + args[1] + "Message:" + e.Message);
        }
        if (userLevel > maxLevel)
        {
            tLevelKey = item.mLevelKey;
            return true;
        }
        return false;
    }
    //当前玩家等级低于装备list中最小的level时 ，set该可装备装备的最低级，返回这个levelKey
    bool JudgeMinLevelLimit(List<EquipAndLevelInfo> tEquipList, int userLevel, ref int tLevelKey)
    {
        // Compares the level only against the lower bound of the first tier, so "1-10" with level
        // 0 returns the first key. If that bound cannot be parsed, minLevel stays 0 and only a
        // negative level matches.
        int tempCount = tEquipList == null ? 0 : tEquipList.Count;
        if (tempCount <= 0)
        {
            return false;
        }
        EquipAndLevelInfo item = tEquipList[0];
        if (item == null || string.IsNullOrEmpty(item.mShowLevel))
        {
            return false;
        }
        string[] args = item.mShowLevel.Split('-');
        if (args == null || args.Length < 2)
        {
            return false;
        }
        int minLevel = 0;
        try
        {
            minLevel = Convert.ToInt32(args[0]);
        }
        catch (Exception e)
        {
            DebugLog.LogException("minLevel = " + args[0] + "Message:" + e.Message);
        }
        if (userLevel < minLevel)
        {
            tLevelKey = item.mLevelKey;
            return true;
        }
        return false;
    }

    /// <summary>
    /// 根据等级和当前ItemSheet 获取levelkey 
    /// </summary>
    /// <param name="type"></param>
    /// <param name="equipSheet"></param>
    /// <param name="levelKey"></param>
    /// <returns></returns>
    public bool GetLevelKeyFromUserLevel(EquipItemType type, BellaZo.ItemSheet equipSheet, ref int levelKey)
    {
        // Uses the sheet's userMinLevel instead of the player's level, and has no clamping to the
        // first or last tier, so a sheet outside every range returns false.
        if (equipSheet == null)
        {
            return false;
        }
        if (equipSheet.sheetID == null)
        {
            return false;
        }
        List<EquipAndLevelInfo> tEquipList = GetEquipAndLevelList(type);
        if (tEquipList == null)
        {
            return false;
        }
        int index = 0;   
        for (int i = 0; i < tEquipList.Count; i++)
        {
            if (string.IsNullOrEmpty(tEquipList[i].mShowLevel))
            {
                continue;
            }
            string[] args = tEquipList[i].mShowLevel.Split('-');
            if (args == null || args.Length < 2)
            {
                break;
            }
            try
            {
                // The first tier whose range holds userMinLevel decides the result, and the method
                // returns after checking that tier. The one exception is an Orange sheet whose
                // tier is the last one.
                if (equipSheet.userMinLevel >= Convert.ToInt32(args[0]) && equipSheet.userMinLevel <= Convert.ToInt32(args[1]))
                {
                    if (type == EquipItemType.god_equip)//screen_colour为true时，代表显示装备颜色为红，此时type为znode_god_list_x
                    {
                        // Under god_equip an Orange sheet is looked up in the next tier's list.
                        // When the tier is the last, nothing is checked and the scan goes on.
                        if (equipSheet.ItemClass == TItemClass.Orange)
                        {
                            if (i + 1 < tEquipList.Count && tEquipList[i + 1] != null)
                            {

                                if (EquipeGuideManager.GetInstance().SelectItemIndex(tEquipList[i + 1].mEquipList, equipSheet.sheetID.Name, ref index))
                                {
                                    levelKey = tEquipList[i + 1].mLevelKey;
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }

                            }
                            continue;
                        }
                        else if(equipSheet.ItemClass == TItemClass.Purple)
                        {
                            // Under god_equip a Purple sheet is looked up in its own tier, like
                            // the general path below.
                            if (tEquipList[i] != null)
                            {

                                if (EquipeGuideManager.GetInstance().SelectItemIndex(tEquipList[i].mEquipList, equipSheet.sheetID.Name, ref index))
                                {
                                    levelKey = tEquipList[i].mLevelKey;
                                    return true;
                                }
                                else
                                {
                                    return false;
                                }

                            }
                        }
                    }
                    // Other types, and god_equip sheets of other classes, are looked up in their
                    // own tier; the position from SelectItemIndex is discarded.
                    if (tEquipList[i] != null)
                    {

                        if (EquipeGuideManager.GetInstance().SelectItemIndex(tEquipList[i].mEquipList, equipSheet.sheetID.Name, ref index))
                        {
                            levelKey = tEquipList[i].mLevelKey;
                            return true;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DebugLog.LogException(ex.Message.ToString());
            }
        }
        return false;
    }
    /// <summary>
    /// 根据Key获取下标
    /// </summary>
    /// <param name="levelKey"></param>
    /// <returns></returns>
    public int GetIndexFromLevelKey(EquipItemType type,int levelKey)
    {
        // Returns 0 both for a match at position 0 and for no match, so callers cannot tell the
        // two apart.
        List<EquipAndLevelInfo> tEquipList = GetEquipAndLevelList(type);
        if (tEquipList == null)
        {
            return 0;
        }
        for (int i = 0; i < tEquipList.Count; i++)
        {
            if (tEquipList[i].mLevelKey == levelKey)
            {
                return i;
            }
            continue;
        }
        return 0;
    }
    /// <summary>
    /// 通过装备type和index获取可装备装备list
    /// </summary>
    /// <param name="type"></param>
    /// <param name="index"></param>
    /// <returns></returns>
    public List<string> GetEquipList(EquipItemType type, int index , ref string showLevel)
    {
        // A null or empty list leaves showLevel untouched. An index out of range sets showLevel to
        // the first tier's range but returns null; with three tiers, index 5 gives "1-10" and
        // null.
        List<EquipAndLevelInfo> tEquipList = GetEquipAndLevelList(type);
        if (tEquipList == null || tEquipList.Count == 0)
        {
            return null;
        }
        if (tEquipList.Count <= index || index < 0)
        {
            showLevel = tEquipList[0].mShowLevel;
            return null;
        }
        if (tEquipList != null && tEquipList[index] != null)
        {
            showLevel = tEquipList[index].mShowLevel;
            return tEquipList[index].mEquipList;
        }
        return null;
    }

    void Clear()
    {
        // Also forgets the role, so initEquipGuide must run again before lookups give results
        // after a config reload.
        Reset();
        if (mWuShengLevelKeyList != null)
        {
            mWuShengLevelKeyList.Clear();
        }
        if (mWuLingLevelKeyList != null)
        {
            mWuLingLevelKeyList.Clear();
        }
        if (mYiXianLevelKeyList != null)
        {
            mYiXianLevelKeyList.Clear();
        }
        if (mFeiYuLevelKeyList != null)
        {
            mFeiYuLevelKeyList.Clear();
        }
    }
    public void Reset()
    {
        // Forgets only the role; the tables and the effect flag are kept.
        mUserRole = ERole.unknown;
    }
}
