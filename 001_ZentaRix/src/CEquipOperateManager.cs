/*
 * Singleton that serves the equipment-operation screens. Init registers a callback with
 * ConfigLoaderManager, and when the loader later passes in the item_soul_ball XML text, that
 * callback hands each matching element to m_ItemSoulBallConfig. The query methods read the
 * player's inventories through PlayerInvManager. They also map an item quality number to a string
 * key, a localized word or a background colour, and each mapping falls back to white.
 * EquipProduceData is a plain holder for filter selections that carry over between screens.
 */
using Common;
using System.IO;
using T3GameClient;
using GalsaTix;
using UnityEngine;
using System.Xml;

///装备操作的管理器
public class CEquipOperateManager : Singleton<CEquipOperateManager>
{
    internal EquipOperateType m_OperateType;
    public ZentaRix.PBMsgVitaInfo m_PBMsgVitaInfo; //装备洗练的信息
    public ZentaRix.PBMsgVitResponse m_PBMsgVitResponse; //洗练的结果
    public ItemSoulBallConfig m_ItemSoulBallConfig = new ItemSoulBallConfig();//装备魂石配置表
    public int mBallLevel = 0;//魂石镶嵌的等级

    public bool Init()
    {
        // Nothing is parsed here. Init only registers the handler, so it must run before the
        // config loader processes this config ID, or m_ItemSoulBallConfig stays empty.
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCItemSoulBallConfig, "item_soul_ball", LoadItemSoulBallConfig, null);

        return true;
    }

    void LoadItemSoulBallConfig(string config)
    {
        // The guards log and return early. A null or empty config string leaves the existing
        // config untouched rather than throwing.
        if (m_ItemSoulBallConfig == null)
        {
            DebugLog.LogError("m_ItemSoulBallConfig is null!");
            return;
        }

        if (string.IsNullOrEmpty(config))
        {
            DebugLog.LogError("config is null or  \"\"! ");
            return;
        }

        System.Xml.XmlReader xmlReader = System.Xml.XmlReader.Create(new StringReader(config));
        if (xmlReader == null)
        {
            Debug.LogError("xmlReader null");
            return;
        }

        //此处代码纯属功能需要，不保证可扩展性
        while (xmlReader.Read())
        {
            // MoveToContent skips whitespace and comments, so only start tags named item_soul_ball
            // match; closing tags report EndElement and are ignored. LoadSoulBallConfig reads from
            // the reader's current position.
            if (xmlReader.MoveToContent() == XmlNodeType.Element && xmlReader.Name == "item_soul_ball")
            {
                m_ItemSoulBallConfig.LoadSoulBallConfig(xmlReader);
            }
        }
        // Close is reached only if the loop finishes without an exception from the reader or
        // LoadSoulBallConfig.
        xmlReader.Close();
    }

    ///是否有可以升级的装备
    public bool IsCanUpgradeEquip()
    {
        //装备栏里面的装备
        InvBase equipinv = PlayerInvManager.GetInstance().GetInventory(INVENTORY.TInventory.enEquipment);
        // Without an equipment inventory, the answer is simply no.
        if (equipinv == null)
        {
            return false;
        }

        GameItemSlot itemslot = null;
        int iCount = equipinv.GetSlotCount();
        for (int i = 0; i < iCount; i++)
        {
            itemslot = equipinv.GetItemSlot(i);
            if (itemslot == null || itemslot.Empty())
            {
                continue;
            }

            // The method returns on the first occupied slot whose enchant level is 0. For example,
            // with slots [empty, level 2, level 0], it skips slot 0, passes slot 1 and returns
            // true at slot 2.
            if (itemslot.GetEnchantLv() == 0)
            {
                return true;
            }
        }

        return false;
    }

    public GameItemEx GetGameItemEx(INVENTORY.TInvLocation tLoc)
    {
        GameItemEx gameItemEx = null;
        // enInvCount is treated as "no inventory" rather than a real inventory type.
        if (tLoc.InvType == INVENTORY.TInventory.enInvCount)
        {
            return null;
        }

        InvBase invbase = PlayerInvManager.GetInstance().GetInventory(tLoc.InvType);
        if (invbase == null)
        {
            return null;
        }

        GameItemSlot itemslot = invbase.GetItemSlot(tLoc.Slot);
        if (itemslot == null)
        {
            return null;
        }
        // Each call builds a new GameItemEx from the slot. Unlike IsCanUpgradeEquip, an empty slot
        // is not filtered out here.
        gameItemEx = new GameItemEx();
        gameItemEx.LoadFromPB(itemslot);

        return gameItemEx;
    }

    ///获取物品的颜色 的英文描述
    public string GetBallColor(int mQuantity)
    {
        // Values outside the five classes, such as 99, fall through to the white key "open_bai".
        switch ((TItemClass)mQuantity)
        {
            case TItemClass.White:  //白装
                return "open_bai";
            case TItemClass.Green:  //绿装
                return "open_lv";
            case TItemClass.Blue:  //蓝装
                return "open_lan";
            case TItemClass.Purple:  //紫装
                return "open_zi";
            case TItemClass.Orange:  //橙装
                return "open_cheng";
            default:
                return "open_bai";
        }
    }

    ///获取物品的颜色 的中文描述
    public string GetBallColorWord(int mQuantity)
    {
        // Words come from the static string table, so the returned text follows the current
        // language.
        switch ((TItemClass)mQuantity)
        {
            case TItemClass.White:  //白装
                return StringManagerParser.instance().GetStaticStringVal("White");
            case TItemClass.Green:  //绿装
                return StringManagerParser.instance().GetStaticStringVal("Green");
            case TItemClass.Blue:  //蓝装
                return StringManagerParser.instance().GetStaticStringVal("Blue");
            case TItemClass.Purple:  //紫装
                return StringManagerParser.instance().GetStaticStringVal("Purple");
            case TItemClass.Orange:  //橙装
                return StringManagerParser.instance().GetStaticStringVal("Orange");
            default:
                return StringManagerParser.instance().GetStaticStringVal("White");
        }
    }

    ///获取物品颜色的字符底色 
    public Color GetBallColorbg(int mQuantity)
    {
        // Colours are taken from PkgSetting, which keeps them matched to the package item colours.
        switch ((TItemClass)mQuantity)
        {
            case TItemClass.White:  //白装
                return PkgSetting.ClassWhite;
            case TItemClass.Green:  //绿装
                return PkgSetting.ClassGreen;
            case TItemClass.Blue:  //蓝装
                return PkgSetting.ClassBlue;
            case TItemClass.Purple:  //紫装
                return PkgSetting.ClassPurple;
            case TItemClass.Orange:  //橙装
                return PkgSetting.ClassOrange;
            default:
                return PkgSetting.ClassWhite;
        }
    }
}

/// <summary>
/// 装备打造数据
/// 筛选条件数据 转移时使用
/// </summary>
public class EquipProduceData
{
    /// <summary>
    /// By default the filters select Purple items, level 0 and the player's own occupation.
    /// </summary>
    public INVENTORY.TInvLocation m_CurrLoc = new INVENTORY.TInvLocation();
    public EquipProduceType m_CurEquipProduceType = EquipProduceType.ENT_WashFuse;
    public Common.TItemClass m_AtlasClassPopSelect = TItemClass.Purple;                  //图鉴装备筛选的颜色
    public int m_AtlasLevelPopSelect = 0;                  //图鉴装备筛选的等级
    public EquipOccupationType m_AtlasOccupationPopSelect = EquipOccupationType.EOT_MyOccupation;                  //图鉴装备筛选的职业
    public int m_AtlasDefautSelect = 0;
}
