/*
 * Wraps one game item that comes either from a live inventory slot (GameItemSlot) or from a
 * network message (PBMsgItem), and turns it into rich-text tooltip markup. The LoadFromPB
 * overloads set the source. Each accessor reads the slot first whenever one is set, and otherwise
 * falls back to the message's slot_info, returning a fixed default when neither is present.
 * FlushSheetCache resolves the item's ItemSheet by sheet ID into the shared mBaseItem cache, which
 * every tooltip helper reads. GetTooltip refreshes that cache, then walks a caller-ordered list of
 * block kinds and has the private Append helpers add each section to one StringBuilderEx.
 */
using System;
using System.Collections.Generic;
using Common;
using BellaZo;
using ZentaRix;
using T3GameClient;
using System.Text;

public class GameItemEx
{
    public const int ItemLevelMax = 128;
    public const int ItemSoulCountMax = 50;
    public const int ItemStaticPropMax = 4;
    public const int ItemAddPropMax = 10;
    public const int ItemSeriseMax = 64;
    /// <summary>
    /// Set to the same value as ItemSeriseMax, 64.
    /// </summary>
    public const int ItemInvalidSerialSlot = ItemSeriseMax;
    public static string tpBindStaticString;

    /// <summary>
    /// Created lazily by the first non-null LoadFromPB call and then kept across later loads; the
    /// quality-star line reads it.
    /// </summary>
    private ItemStaticProperty mItemStaticPropList;

    /// <summary>
    /// Created together with mItemStaticPropList. GetAddPropertiesCount returns -1 and
    /// GetAddPropertiesList returns false while this is still null.
    /// </summary>
    private ItemAdditonalProperty mItemAddPropList;

    private PBMsgItem mPBMsgItem;
    private GameItemSlot mGameItemSlot;
    /// <summary>
    /// Sheet cache filled by FlushSheetCache. Most Append helpers read it without reloading, so
    /// GetTooltip refreshes it before calling them.
    /// </summary>
    private ItemSheet mBaseItem;

    /// <summary>
    /// Section kinds that callers list, in display order, for GetTooltip. Icon, StaticProp2,
    /// RuneExp, EndLine and NB_ItemToolTopBlock have no case in GetTooltip's switch, so they add
    /// nothing there.
    /// </summary>
    public enum ItemToolTipBlock
    {
        Name = 0,
        Bind,
        Icon,
        Type,
        MinLvReq,
        RoleReq,
        StaticProp,
        StaticProp2,
        AdditionalProp,
        BkgDes,
        BattleScore,
        SellPrice,
        Des,
        Expiration,
        RuneExp,
        RuneProp,
        EndLine,
        NB_ItemToolTopBlock,
    }

    #region Text Template

    /// <summary>
    /// Separator markup that GetTooltip appends between sections, around the name, role,
    /// description and static-property blocks.
    /// </summary>
    public static string tpTipInspector = "\n\n<A=1><I=1,300,2>#icon_ui_2:line</I></A>\n\n\n";
    public static string tpItemDefaultStyleName = "UnKnown";
    public static string tpCSSRed = "TextRed";
    public static string tpCSSYellow = "TextYellow";
    /// <summary>
    /// Placeholder {0} takes the sheet's itemClassValue, which picks the name style, and {1} takes
    /// the item name.
    /// </summary>
    public static string tpStyleStrName = "<A=0><S=TipNameLv{0}>{1}</S></A>";
    //  style name, write with vitalization level

    public static string tpStyleStrNameWithVitalizeLevel = "<A=0><S=TipNameLv{0}>{1} +{2}</S></A>";

    public static string tpStyleStrDes = "<A=0><S=TextDesc>{0}</S></A>";
    public static string tpStyleStrIcon = "\n\n<A=0><I=20, 50, 50>{0}</I></A>\n\n\n";

    public static string tpStyleBagStrType = "<A=0><S={0}>{1}: {2}</S></A>";
    /// <summary>
    /// Static initializers run in textual order, so tpStyleStrName is already assigned when this
    /// alias copies it.
    /// </summary>
    public static string tpStyleStrType = tpStyleStrName;
    /// <summary>
    /// The three-slot layouts take a style name ({0}), a localized label ({1}) and a value ({2}).
    /// NeedRole2 adds a second role name as {3}.
    /// </summary>
    public static string tpStyleStrNeedLevel = "<A=0><S={0}>{1}: {2}</S></A>";
    public static string tpStyleStrNeedRole1 = "<A=0><S={0}>{1}: {2}</S></A>";
    public static string tpStyleStrNeedRole2 = "<A=0><S={0}>{1}: {2} {3}</S></A>";
    public static string tpStyleStrAtkPro = "<A=0><S={0}>{1}{2}: {3}-{4}</S></A>";
    /// <summary>
    /// Renders the additional-property count line: style level, localized label, current count and
    /// maximum. For example, 3 of a maximum of 5 gives "(label: 3/5)" followed by a newline.
    /// </summary>
    static string tpStyleStrAddiProNum = "<S=TipNameLv{0}>({1}: {2}/{3})</S>\n";
    public static string tpStyleStrBattleScore = "<A=0><S={0}>{1} {2}</S></A>";
    public static string tpStyleStrSellPrice = "<A=0><S={0}>{1}: {2}</S></A>";

    public static string tpStyleStrEquip = "   {0}";

    public static string QualityStyle = "[{0}]+{1}[-]";
    public static string WhiteColor = "ffffff";
    public static string GreenColor = "2cfa2c";
    public static string BlueColor = "57a2ff";
    public static string PurpleColor = "ff99ff";
    public static string OrangeColor = "e6ed2e";

    #endregion

    public ItemStaticProperty GetItemStaticProperty()
    {
        return mItemStaticPropList;
    }

    /// <summary>
    /// Price from the slot if one is loaded, else from the message's slot_info, else 0. The
    /// following accessors use the same slot-then-message order.
    /// </summary>
    public int GetSellPrice()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetSellPrice();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.price;
            }
        }
        return 0;
    }
    public int GetBatScore()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetBattleScore();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.bat_score;
            }
        }
        return 0;
    }
    public int GetEnchantLv()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetEnchantLv();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.enchant_lv;
            }
        }
        return 0;
    }
    public int GetVitalizeImprove()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetPropTotalUp();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.prop_up_total;
            }
        }
        return 0;
    }
    /// <summary>
    /// Defaults to true when neither source is loaded. With the message source, any bind value
    /// above 0 counts as bound.
    /// </summary>
    public bool IsBind()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.IsBind();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.bind > 0;
            }
        }
        return true;
    }
    public uint GetSheetID()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetSheetID();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.sheet_id;
            }
        }
        return 0;
    }
    /// <summary>
    /// Returns -1 rather than 0 when no source is loaded.
    /// </summary>
    public int GetSlot()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetSlot();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.slot;
            }
        }
        return -1;
    }
    public int GetQuantity()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetQuantity();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.quantity;
            }
        }
        return 0;
    }


    /// <summary>
    /// Raw expiry stamp. 0 means the item does not expire, and IsExpired and GetExpiredRText both
    /// rely on that.
    /// </summary>
    public uint GetExpired()
    {
        if (mGameItemSlot != null)
        {
            return mGameItemSlot.GetExpirtedTime();
        }
        else
        {
            if (mPBMsgItem != null && mPBMsgItem.slot_info != null)
            {
                return mPBMsgItem.slot_info.expired_time;
            }
        }
        return 0;
    }

    /// <summary>
    /// Slot source: equipped when its inventory type is the equipment inventory. Message source:
    /// equipped only when inv_id is 1. Without either source it returns false.
    /// </summary>
    public bool IsEquip()
    {
        if (mGameItemSlot != null)
        {
            INVENTORY.TInventory curPackage = mGameItemSlot.GetInvType();
            if (curPackage == INVENTORY.TInventory.enEquipment)
            {
                return true;
            }
            return false;
        }
        else
        {
            if (mPBMsgItem != null)
            {
                uint inv_id = mPBMsgItem.inv_id;
                if (inv_id == 1)
                {
                    return true;
                }
                return false;
            }
        }
        return false;
    }

    /// <summary>
    /// Compares the expiry stamp with CountDownManager's current time. The item counts as expired
    /// only when now is strictly later: with an expiry of 1000, a time of 1000 is still valid and
    /// 1001 is expired.
    /// </summary>
    public bool IsExpired()
    {
        uint expired = GetExpired();
        if (expired == 0)
        {
            return false;
        }

        uint timeNow = CountDownManager.GetInstance().GetTimeNow();
        if (timeNow <= expired)
        {
            return false;
        }

        return true;
    }
    /// <summary>
    /// Returns an empty string when the item has no expiry or when the local-time conversion fails.
    /// Otherwise it returns the HH:mm:ss-style text, wrapped in the red style once expired and the
    /// default style before that.
    /// </summary>
    public string GetExpiredRText()
    {
        if (GetExpired() == 0)
        {
            return string.Empty;
        }

        string tpCss = "Default";
        if (IsExpired())
        {
            tpCss = "TextRed";
        }

        uint expired = GetExpired();
        string expiredTime = string.Empty;

        if (!ClientRTextSupport.GetLocalTimeRTextEx(expired, ClientRTextSupport.TDateTimeType.enDateTimeHHmmss, ref expiredTime))
        {
            return string.Empty;
        }

        expiredTime = string.Format("<S={0}>{1}</S>", tpCss, expiredTime);
        return expiredTime;
    }

    public void Clear()
    {
    }

    /// <summary>
    /// A null message clears only mPBMsgItem, so a slot loaded earlier still answers the accessors.
    /// The property containers are created once and reused on later loads.
    /// </summary>
    public void LoadFromPB(PBMsgItem pbMsgItem)
    {
        if (pbMsgItem == null)
        {
            mPBMsgItem = null;
            Clear();
            return;
        }

        mPBMsgItem = pbMsgItem;

        if (mItemStaticPropList == null)
        {
            mItemStaticPropList = new ItemStaticProperty();
        }

        if (mItemAddPropList == null)
        {
            mItemAddPropList = new ItemAdditonalProperty();
        }
    }

    /// <summary>
    /// Loading a slot does not reset mPBMsgItem, but the accessors read the slot first, so the slot
    /// wins while it is set.
    /// </summary>
    public void LoadFromPB(GameItemSlot itemSlot)
    {
        if (itemSlot == null)
        {
            mPBMsgItem = null;
            Clear();
            return;
        }
        mGameItemSlot = itemSlot;

        if (mItemStaticPropList == null)
        {
            mItemStaticPropList = new ItemStaticProperty();
        }

        if (mItemAddPropList == null)
        {
            mItemAddPropList = new ItemAdditonalProperty();
        }
    }

    public int GetAddPropertiesCount()
    {
        if (mItemAddPropList == null)
        {
            return -1;
        }

        return mItemAddPropList.Count;
    }

    /// <summary>
    /// Splits the additional property values by array position. The first
    /// GetAddPrpLockCount(ItemClass) positions go to lockPropList and the rest to unlockPropList. A
    /// null entry is skipped but still uses up its index: with a lock count of 2, [a, null, c, d]
    /// gives lock [a] and unlock [c, d]. Lists passed in are cleared and reused, and null ones are
    /// created. On a false return neither list is touched.
    /// </summary>
    public bool GetAddPropertiesList(ItemSheet itemSheet, ref List<ItemAdditionalPropertyModifierValue> lockPropList, ref List<ItemAdditionalPropertyModifierValue> unlockPropList)
    {
        if (mItemAddPropList == null || itemSheet == null)
        {
            return false;
        }

        ItemAdditionalPropertyModifierValue[] propValueArray = mItemAddPropList.GetAddPropValueArray();

        if (propValueArray == null || propValueArray.Length < 1)
        {
            return false;
        }

        if (lockPropList == null)
        {
            lockPropList = new List<ItemAdditionalPropertyModifierValue>(5);
        }
        else
        {
            lockPropList.Clear();
        }

        if (unlockPropList == null)
        {
            unlockPropList = new List<ItemAdditionalPropertyModifierValue>(5);
        }
        else
        {
            unlockPropList.Clear();
        }

        int itemLockCount = ItemCommonConf.GetAddPrpLockCount(itemSheet.ItemClass);
        int valueCount = propValueArray.Length;
        ItemAdditionalPropertyModifierValue propValue = null;
        for (int i = 0; i < valueCount; i++)
        {
            propValue = propValueArray[i];
            if (propValue == null)
            {
                continue;
            }

            if (i < itemLockCount)
            {
                lockPropList.Add(propValue);
            }
            else
            {
                unlockPropList.Add(propValue);
            }
        }
        return true;
    }

    /// <summary>
    /// With force set, the sheet is always looked up again. Otherwise the cached sheet is kept
    /// while its ID matches the current sheet ID. When nothing is cached and the ID is 0, the
    /// lookup is skipped so mBaseItem stays null. In every other case the sheet is fetched, and a
    /// result that is not an ItemSheet becomes null through the "as" cast.
    /// </summary>
    public void FlushSheetCache(bool force = false)
    {
        uint id = GetSheetID();
        if (force)
        {
            mBaseItem = SheetManager.GetInstance().GetSheetByID(id) as ItemSheet;
            return;
        }

        if (mBaseItem != null && mBaseItem.sheetID.ID == GetSheetID())
        {
            return;
        }
        else
        {
            if (mBaseItem == null || mBaseItem.sheetID == null)
            {
                if (GetSheetID() == 0)
                {
                    return;
                }
            }
        }
        mBaseItem = SheetManager.GetInstance().GetSheetByID(id) as ItemSheet;
    }

    /// <summary>
    /// Refreshes the cache without forcing, so repeated calls with an unchanged sheet ID do not hit
    /// SheetManager.
    /// </summary>
    public ItemSheet GetItemSheet()
    {
        FlushSheetCache(false);
        return mBaseItem;
    }

    /// <summary>
    /// True when no ItemSheet can be resolved for the current sheet ID, including when no source is
    /// loaded (sheet ID 0).
    /// </summary>
    public bool Empty()
    {
        FlushSheetCache(false);
        if (mBaseItem == null)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Localizes an item type by looking up its enum member name as the string key.
    /// </summary>
    public static string GetItemTypeStr(TItemType type)
    {
        return GalsaTix.StringManagerParser.instance().GetStaticStringVal(type.ToString());
    }

    #region Tooltop Public
    /// <summary>
    /// Bound items get the localized "Binded" text. Unbound items get their sheet's bind-type name,
    /// localized. An unbound item with no bind-type name appends nothing but still returns true, so
    /// GetTooltip still adds the equip tag and newline.
    /// </summary>
    private bool AppendBindTypeToolTip(ref StringBuilderEx builder)
    {
        if (builder == null)
        {
            return false;
        }

        if (mBaseItem == null)
        {
            return false;
        }

        if (!IsBind())
        {
            if (string.IsNullOrEmpty(mBaseItem.BindTypeName))
            {
                return true;
            }
            string binType = GalsaTix.StringManagerParser.instance().GetStaticStringVal(mBaseItem.BindTypeName);
            builder.Append(binType);
        }
        else
        {
            string binType = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Binded");
            builder.Append(binType);
        }

        return true;
    }

    /// <summary>
    /// Reads mBaseItem without a null check. Within this class it is only reached from GetTooltip,
    /// after AppendBindTypeToolTip has confirmed mBaseItem is not null. Equipped items get the
    /// equipped tag, unequipped runes get the unequipped tag, and everything else gets nothing.
    /// </summary>
    private bool AppendEquipTypeToolTip(ref StringBuilderEx builder)
    {
        if (builder == null)
        {
            return false;
        }

        if (IsEquip())
        {
            string binType = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Equiped");
            builder.AppendFormat(tpStyleStrEquip, binType);
        }
        else if (mBaseItem.m_ItemType == TItemType.Rune)
        {
            string binType = GalsaTix.StringManagerParser.instance().GetStaticStringVal("UnEquiped");
            builder.AppendFormat(tpStyleStrEquip, binType);
        }

        return true;
    }

    /// <summary>
    /// Registers a sprite set under the key "Item_&lt;atlas&gt;+&lt;icon&gt;" in
    /// UIResourceManager's shared map the first time that key is seen. The key can then be written
    /// into the icon markup. Later calls find the key and only append.
    /// </summary>
    private bool AppendIconToolTop(ref StringBuilderEx builder)
    {
        string tmpSpriteName = string.Format("Item_{0}+{1}", mBaseItem.m_Atlas, mBaseItem.m_Icon);

        if (!UIResourceManager.instance.mSpriteMap.ContainsKey(tmpSpriteName))
        {
            List<UIResourceManager.SpriteSet> tmpList = new List<UIResourceManager.SpriteSet>();
            UIResourceManager.SpriteSet tempSpriteSet = new UIResourceManager.SpriteSet(mBaseItem.m_Atlas, mBaseItem.m_Icon);
            tmpList.Add(tempSpriteSet);
            UIResourceManager.instance.mSpriteMap.Add(tmpSpriteName, tmpList);
        }

        builder.AppendFormat(tpStyleStrIcon, tmpSpriteName);

        return true;
    }

    /// <summary>
    /// Returns false when no user entity exists. Otherwise the requirement line uses the red style
    /// whenever the player's level is below the sheet minimum: a requirement of 30 with a player at
    /// level 25 shows red, and a player at 30 shows the default style.
    /// </summary>
    private bool AppendUserMinLevelToolTip(ref StringBuilderEx strBuilder)
    {
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return false;
        }

        int userLv = userEntity.GetLevelValue();
        string cssTemplate;
        if (userLv >= mBaseItem.userMinLevel)
        {
            cssTemplate = tpItemDefaultStyleName;
        }
        else
        {
            cssTemplate = tpCSSRed;
        }
        strBuilder.AppendFormat(tpStyleStrNeedLevel, cssTemplate, GalsaTix.StringManagerParser.instance().GetStaticStringVal("ReqLv"), mBaseItem.userMinLevel);

        return true;
    }

    /// <summary>
    /// Appends nothing and returns false when there is no sheet or its description is empty.
    /// </summary>
    private bool AppendDescriptionToolTip(ref StringBuilderEx strBuilder)
    {
        if (mBaseItem != null && !string.IsNullOrEmpty(mBaseItem.itemDescription))
        {
            string tmpDescriptions = mBaseItem.itemDescription;
            strBuilder.AppendFormat(tpStyleStrDes, tmpDescriptions);
            return true;
        }
        return false;
    }

    private bool AppendBKGDescriptionToolTip(ref StringBuilderEx strBuilder)
    {
        if (mBaseItem != null && !string.IsNullOrEmpty(mBaseItem.GetItemBackGroundDescription()))
        {
            strBuilder.AppendFormat(tpStyleStrDes, mBaseItem.GetItemBackGroundDescription());
            return true;
        }
        return false;
    }
    /// <summary>
    /// Maps a star value of 1 to 5 to a style name. Any other value, including 0 and negatives,
    /// falls back to the name used for 1.
    /// </summary>
    string itemStarColor(int value)
    {
        switch(value)
        {
            case 1:
                return "NameLv1";
            case 2:
                return "NameLv2";
            case 3:
                return "NameLvSub3";
            case 4:
                return "NameLv4";
            case 5:
                return "NameLv5";
            default:
                return "NameLv1";
        }
    }

    private bool AppendQuantityToolTip(ref StringBuilderEx strBuilder)
    {
        strBuilder.AppendFormat(tpStyleStrDes, GetQuantity());
        return true;
    }

    /// <summary>
    /// Returns false for a null or empty role list and for lists of three or more roles, so only
    /// one or two roles are ever shown. The line is red unless a user entity exists and its role is
    /// in the list. That check runs before the count checks but only matters when something is
    /// appended.
    /// </summary>
    private bool AppendRoleRequireToolTip(ref StringBuilderEx builder)
    {
        if (mBaseItem != null)
        {
            List<ERole> roleList = mBaseItem.GetRolReqList();

            if (roleList == null)
            {
                return false;
            }

            bool roleRight = false;
            UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
            if (userEntity != null && roleList.Contains(userEntity.mPlayerRole))
            {
                roleRight = true;
            }

            if (roleList.Count == 0)
            {
                return false;
            }

            if (roleList.Count == 1)
            {
                builder.AppendFormat(tpStyleStrNeedRole1, roleRight ? tpItemDefaultStyleName : tpCSSRed, GalsaTix.StringManagerParser.instance().GetStaticStringVal("RolReq"), GalsaTix.StringManagerParser.instance().GetStaticStringVal(roleList[0].ToString()));
                return true;
            }

            if (roleList.Count == 2)
            {
                builder.AppendFormat(tpStyleStrNeedRole2, roleRight ? tpItemDefaultStyleName : tpCSSRed, GalsaTix.StringManagerParser.instance().GetStaticStringVal("RolReq"), GalsaTix.StringManagerParser.instance().GetStaticStringVal(roleList[0].ToString()), GalsaTix.StringManagerParser.instance().GetStaticStringVal(roleList[1].ToString()));
                return true;
            }

            if (roleList.Count == 3)
            {
                return false;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// Always appends a price line, which shows 0 when no source is loaded, followed by a fixed
    /// currency icon markup.
    /// </summary>
    private bool AppendSellPrice(ref StringBuilderEx refBuilder)
    {
        if (refBuilder == null || mBaseItem == null)
        {
            return false;
        }

        refBuilder.AppendFormat(tpStyleStrSellPrice, tpItemDefaultStyleName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("SellPrice"), GetSellPrice());
        refBuilder.AppendFormat("<I=1,34,34>#ui_icon_1:tongqian</I>");
        return true;
    }

    /// <summary>
    /// The line is left out entirely when the battle score is 0.
    /// </summary>
    private bool AppendBattleScore(ref StringBuilderEx refBuilder)
    {
        int score = GetBatScore();

        if (score != 0 && refBuilder != null)
        {
            refBuilder.AppendFormat(tpStyleStrBattleScore, tpCSSYellow, GalsaTix.StringManagerParser.instance().GetStaticStringVal("BatScore"), score);
            return true;
        }

        return false;
    }

    /// <summary>
    /// Both bind branches use the same sheet name. An expired item gets the localized expired
    /// suffix and is passed to DrawStrWithEnable as disabled. A non-zero enchant level is written
    /// after the name: level 3 renders "Name +3", and level 0 renders the plain name.
    /// </summary>
    private bool AppendName(ref StringBuilderEx refBulider)
    {
        if (mBaseItem == null)
        {
            return false;
        }

        string itemName = string.Empty;

        if (IsBind())
        {
            itemName = mBaseItem.m_Name;
        }
        else
        {
            itemName = mBaseItem.m_Name;
        }

        if (IsExpired())
        {
            string xiaoshi = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Consign_Expired");
            itemName = string.Format("{0} {1}", itemName, xiaoshi);
        }

        ClientCommon.DrawStrWithEnable(ref itemName, !IsExpired());

        if (GetEnchantLv() == 0)
        {
            refBulider.AppendFormat(tpStyleStrName, mBaseItem.itemClassValue, itemName);
        }
        else
        {
            refBulider.AppendFormat(tpStyleStrNameWithVitalizeLevel, mBaseItem.itemClassValue, itemName, GetEnchantLv());
        }

        refBulider.Append("\n");

        return true;
    }
    #endregion

    #region define private

    /// <summary>
    /// Returns false, appending nothing, before any successful load has created mItemStaticPropList
    /// or when no sheet is cached. Otherwise it appends whatever GetStarsString builds from the
    /// sheet.
    /// </summary>
    public bool AppendStaticPropQualityStar(ref StringBuilderEx builder)
    {
        if (mBaseItem == null)
        {
            return false;
        }

        if (mItemStaticPropList == null)
        {
            return false;
        }

        string result = mItemStaticPropList.GetStarsString(mBaseItem);

        builder.Append(result);

        return true;
    }

    /// <summary>
    /// Works only for equipment and only from the slot source, so an item loaded from a message
    /// alone shows no additional properties here. An expired item gets an opening red style tag
    /// before the header.
    /// </summary>
    private bool AppendAdditionalPropertyToolTip(ref StringBuilderEx builder)
    {
        if (mBaseItem == null || mGameItemSlot == null)
        {
            return false;
        }

        if (!ItemTypeSupport.IsEquipment(mBaseItem.m_ItemType))
        {
            return false;
        }

        List<PBProperty> addProList = mGameItemSlot.GetEquipAddProList();

        if (addProList == null || addProList.Count <= 0)
        {
            return false;
        }

        if (IsExpired())
        {
            builder.Append("<S=TextRed>");
        }

        builder.AppendFormat("{0}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("AddiProp"));
        // The maximum in the count line comes from AdditionalPropertySheetManager for this item's
        // class, not from the list itself.
        builder.AppendFormat(tpStyleStrAddiProNum, mBaseItem.itemClassValue, GalsaTix.StringManagerParser.instance().GetStaticStringVal("MaxItem"), addProList.Count, AdditionalPropertySheetManager.GetInstance().GetCountMaxByItemClass(mBaseItem.ItemClass));
        for (int i = 0; i < addProList.Count; i++)
        {
            if (addProList[i] == null)
            {
                continue;
            }
            string result = string.Empty;

            // funcMode 1 or 2 shows the raw value. Mode 3 or 4 divides by 100 and truncates, so
            // 1250 shows as 12. Any other mode leaves result empty, which still adds a blank line.
            if (addProList[i].funcMode == 1 || addProList[i].funcMode == 2)
            {
                result = string.Format("{0}:{1}", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)addProList[i].funcType), addProList[i].value);
            }
            else if (addProList[i].funcMode == 3 || addProList[i].funcMode == 4)
            {
                result = string.Format("{0}:{1}", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)addProList[i].funcType), (int)(addProList[i].value / 100f));
            }

            builder.Append(result);
            builder.Append("\n");
        }

        return true;
    }
    /// <summary>
    /// A sheet passed in replaces the mBaseItem cache itself, not only for this call. The cache is
    /// kept while that sheet's ID matches GetSheetID, and is otherwise replaced on the next
    /// non-forced FlushSheetCache. Needs the slot source because rune properties come only from
    /// GameItemSlot.
    /// </summary>
    public bool AppendRunePropertyToolTip(ref StringBuilderEx builder, ItemSheet sheet = null)
    {
        if (mGameItemSlot == null)
        {
            return false;
        }

        if (sheet != null)
        {
            mBaseItem = sheet;
        }

        if (mBaseItem == null)
        {
            return false;
        }

        List<PBProperty> addProList = mGameItemSlot.GetRuneAddProList();
        if (addProList == null || addProList.Count <= 0)
        {
            return false;
        }

        if (IsExpired())
        {
            builder.Append("<S=TextRed>");
        }

        builder.AppendFormat("{0}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("AddiProp"));
        builder.Append("\n");

        // Uses the same value rules as the additional properties: modes 1 and 2 show the raw
        // value, and modes 3 and 4 show the value divided by 100 and truncated.
        for (int i = 0; i < addProList.Count; i++)
        {
            if (addProList[i] == null)
            {
                continue;
            }
            string result = string.Empty;

            if (addProList[i].funcMode == 1 || addProList[i].funcMode == 2)
            {
                result = string.Format("{0}:{1}", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)addProList[i].funcType), addProList[i].value);
            }
            else if (addProList[i].funcMode == 3 || addProList[i].funcMode == 4)
            {
                result = string.Format("{0}:{1}", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)addProList[i].funcType), (int)(addProList[i].value / 100f));
            }

            builder.Append(result);
            builder.Append("\n");
        }

        return true;
    }

    /// <summary>
    /// Only sheets that report TimeLimited get an expiration line. The text after the label can be
    /// empty if GetExpiredRText finds no expiry or cannot format it.
    /// </summary>
    private bool AppendExpiration(ref StringBuilderEx refBuilder)
    {
        if (refBuilder == null || mBaseItem == null)
        {
            return false;
        }

        if (!mBaseItem.TimeLimited())
        {
            return false;
        }

        string expire = GetExpiredRText();
        string result = string.Format("{0}{1}", GalsaTix.StringManagerParser.instance().GetStaticStringVal("expiration"), expire);
        refBuilder.Append(result);
        return true;
    }

    /// <summary>
    /// Equipment-only, slot-sourced main properties. When a vitalize improvement is set, the header
    /// adds it as a percentage: 15 renders "(Vitalize +15%)" in the TextAscend style.
    /// </summary>
    private bool AppendStaticPreopertyToolTip(ref StringBuilderEx builder)
    {
        if (mBaseItem == null || mGameItemSlot == null)
        {
            return false;
        }

        if (!ItemTypeSupport.IsEquipment(mBaseItem.m_ItemType))
        {
            return false;
        }

        List<PBProperty> mainProList = mGameItemSlot.GetEquipMainProList();
        if (mainProList == null || mainProList.Count <= 0)
        {
            return false;
        }

        if (GetVitalizeImprove() == 0)
        {
            builder.AppendFormat("{0}\n", GalsaTix.StringManagerParser.instance().GetStaticStringVal("StaticProp"));
        }
        else
        {
            builder.AppendFormat("{0}<S={1}>({2} +{3}%)</S>\n", GalsaTix.StringManagerParser.instance().GetStaticStringVal("StaticProp"), "TextAscend", GalsaTix.StringManagerParser.instance().GetStaticStringVal("Vitalize"), GetVitalizeImprove());
        }

        // The newline follows the star text only when the stars were appended, so an item without
        // the property container gets no blank line here.
        if (AppendStaticPropQualityStar(ref builder))
        {
            builder.Append("\n");
        }

        for (int i = 0; i < mainProList.Count; i++)
        {
            if (mainProList[i] == null)
            {
                continue;
            }
            string result = string.Empty;

            if (mainProList[i].funcMode == 1 || mainProList[i].funcMode == 2)
            {
                result = string.Format("{0}:{1}", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)mainProList[i].funcType), mainProList[i].value);
            }
            else if (mainProList[i].funcMode == 3 || mainProList[i].funcMode == 4)
            {
                result = string.Format("{0}:{1}", PropertyManager.GetInstance().GetPropertyName((CharPropertyType)mainProList[i].funcType), (int)(mainProList[i].value / 100f));
            }

            builder.Append(result);
            builder.Append("\n");
        }
        return true;
    }

    #endregion

    /// <summary>
    /// Sections appear in blockList order, and a repeated kind is rendered again. Returns an empty
    /// string when no sheet resolves or the list is null. IsBagTooltip only adds extra blank lines
    /// after the sell-price and static-property sections.
    /// </summary>
    public string GetTooltip(List<ItemToolTipBlock> blockList, bool IsBagTooltip = false)
    {
        // The sheet must be refreshed first because every Append helper reads mBaseItem directly.
        FlushSheetCache();
        if (mBaseItem == null || blockList == null)
        {
            return string.Empty;
        }

        StringBuilderEx builder = new StringBuilderEx();
        builder.Length = 0;

        int total = blockList.Count;
        for (int i = 0; i < total; ++i)
        {
            switch (blockList[i])
            {
                case ItemToolTipBlock.Name:
                    if (AppendName(ref builder))
                    {
                        builder.Append(tpTipInspector);
                    }
                    break;
                // The equip tag and newline depend only on the bind helper returning true, even
                // when it appended no text.
                case ItemToolTipBlock.Bind:
                    if (AppendBindTypeToolTip(ref builder))
                    {
                        AppendEquipTypeToolTip(ref builder);
                        builder.Append("\n");
                    }
                    break;

                case ItemToolTipBlock.Type:
                    if (string.IsNullOrEmpty(mBaseItem.GetItemShowType()))
                    {
                        builder.AppendFormat(tpStyleBagStrType, tpItemDefaultStyleName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("GoodsType"), GetItemTypeStr(mBaseItem.m_ItemType));
                        builder.Append("\n");
                    }
                    else
                    {
                        builder.AppendFormat(tpStyleBagStrType, tpItemDefaultStyleName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("GoodsType"), mBaseItem.GetItemShowType());
                        builder.Append("\n");
                    }
                    break;
                case ItemToolTipBlock.MinLvReq:
                    if (AppendUserMinLevelToolTip(ref builder))
                    {
                        builder.Append("\n");
                    }
                    break;
                case ItemToolTipBlock.RoleReq:
                    if (AppendRoleRequireToolTip(ref builder))
                    {
                        builder.Append(tpTipInspector);
                        builder.Append("\n");
                    }
                    break;
                case ItemToolTipBlock.SellPrice:
                    if (AppendSellPrice(ref builder))
                    {
                        builder.Append("\n");
                        if (IsBagTooltip)
                        {
                            builder.Append("\n\n\n\n\n");
                        }
                    }
                    break;
                case ItemToolTipBlock.BattleScore:
                    if (AppendBattleScore(ref builder))
                    {
                        builder.Append("\n");
                    }
                    break;
                // Runes get no description section. For other items the leading separator is added
                // even when the description is empty, and the trailing separator only when text
                // was written.
                case ItemToolTipBlock.Des:
                    if (mBaseItem.m_ItemType != TItemType.Rune)
                    {
                        builder.Append(tpTipInspector);
                        if (AppendDescriptionToolTip(ref builder))
                        {
                            builder.Append(tpTipInspector);
                            builder.Append("\n");
                        }
                    }
                    break;
                case ItemToolTipBlock.StaticProp:
                    if (AppendStaticPreopertyToolTip(ref builder))
                    {
                        builder.Append(tpTipInspector);
                        builder.Append("\n");
                        if (IsBagTooltip)
                        {
                            builder.Append("\n\n\n\n\n");
                        }
                    }
                    break;
                case ItemToolTipBlock.AdditionalProp:
                    if (AppendAdditionalPropertyToolTip(ref builder))
                    {
                        builder.Append("\n");
                    }
                    break;
                case ItemToolTipBlock.RuneProp:
                    if (AppendRunePropertyToolTip(ref builder))
                    {
                        builder.Append("\n");
                    }
                    break;
                case ItemToolTipBlock.BkgDes:
                    if (AppendBKGDescriptionToolTip(ref builder))
                    {
                        builder.Append("\n");
                    }
                    break;
                case ItemToolTipBlock.Expiration:
                    if (AppendExpiration(ref builder))
                    {
                        builder.Append("\n");
                    }
                    break;
                default:
                    break;
            }
        }

        string result = builder.ToString();

        return result;
    }
}
