/*
 * Loads an XML configuration that decides which action buttons an item tooltip gets and what "use"
 * does for an item, then builds item tooltips, opens the tips panel and dispatches button clicks
 * to handlers. LoadConfig fills three stores: named button sets from button_css, per-place rule
 * lists from tip_config that pick a button-set key for an item, and item-use rules from
 * item_use_config. ShowItemToolTip records the place and inventory location and gathers the item,
 * plus the occupied equipment slots when a bag item is equipment. OpenItemToolTip turns these into
 * strings and writes them into one shared CTipShowParam before showing the tips panel. A clicked
 * button name comes back through OnTipButtonClicked, which maps it to TTipButtonType and calls the
 * matching handler with the parameter it is given; LoadConfig must run first, or no buttons are
 * found and HandleTipUse does nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Common;
using T3GameClient;
using BellaZo;
using UnityEngine;

public class UIToolTipManagerEx : T3GameClient.Singleton<UIToolTipManagerEx>
{
    /// <summary>
    /// Button kinds; their numeric order must match BtnNameTable in CTipBtnCSS, because both
    /// conversions there index that table by the enum value. enNB is one past the last named entry
    /// (25) and serves as the "not found" result.
    /// </summary>
    public enum TTipButtonType
    {
        enDaZao = 0,
        enEquip,
        enEquipOff,
        enShow,
        enSell,
        enUpgrade,
        enComposition,
        enSwitch,
        enUse,
        enSwallow,
        enFashUp,
        enFashTrans,
        enRemoveGem,
        enSpecialItemUse,
        enEquipGuide,
        enRecharge,
        enHatch,
        enRuneUp,
        enRuneEquip,
        enRuneUnEquip,
        enQuickCompose,
        enPreview,
        enJinjie,
        enColor,
        enRuneChange,
        enNB,
    };

    /// <summary>
    /// Places a tooltip can be opened from. The values 0 to 3 double as indices into the tip config
    /// array built by LoadConfig; enOther jumps to 256, and enNB (257) is both that array's length
    /// and the "unknown" result.
    /// </summary>
    public enum TTipPlaceType
    {
        enBag = 0,
        enEquip,
        enGroupBuild,
        enMountRune,
        enOther = 256,
        enNB = 257,
    };

    /// <summary>
    /// A named button set: mKey is the name that tip_config rules refer to, and mBtnList holds the
    /// button names in the order given in the buttons attribute.
    /// </summary>
    public class CTipBtnCSS
    {
        /// <summary>
        /// Entry i is the name for enum value i; for example "LevelUp" sits at index 17 and so
        /// means enRuneUp, and "RuneEquipOff" means enRuneUnEquip.
        /// </summary>
        static string[] BtnNameTable = new string[]
        { "DaZao", "Equip", "EquipOff", "Show", "Sell", "Upgrade", "Composition", "Switch", "Use", "Swallow", "FashUp", "FashTrans", "RemoveGem", "SpecialItemUse", "EquipGuide", "Recharge", "Hatch", "LevelUp", "RuneEquip", "RuneEquipOff", "QuickCompose", "Preview", "Jinjie" , "Color", "RuneChange" };

        public string mKey;
        public string[] mBtnList;
        public CTipBtnCSS()
        {
            mKey = String.Empty;
            mBtnList = null;
        }

        /// <summary>
        /// Out-of-range values, including enNB, return an empty string instead of throwing.
        /// </summary>
        public static string ToString(TTipButtonType tType)
        {
            int nIndex = (int)tType;
            if (nIndex < 0 || nIndex >= BtnNameTable.Length)
                return String.Empty;
            return BtnNameTable[nIndex];
        }

        /// <summary>
        /// Linear, case-sensitive search; a name not in the table, such as "levelup" or null,
        /// yields enNB, which OnTipButtonClicked ignores.
        /// </summary>
        public static TTipButtonType FromString(string name)
        {
            int nCount = BtnNameTable.Length;
            for (int i = 0; i < nCount; ++i)
            {
                string strName = BtnNameTable[i];
                if (strName == name)
                    return (TTipButtonType)i;
            }
            return TTipButtonType.enNB;
        }
    }
    #region class CTipButtonConfig
    /// <summary>
    /// One button_list rule inside a tip_config: either an explicit sheet ID list, or a combination
    /// of level range, item class, item type and equipment filters, plus the key of the button set
    /// to use when an item passes.
    /// </summary>
    public class CTipButtonConfig
    {
        /// <summary>
        /// Inclusive bounds checked against the item's userMinLevel; the constructor's defaults
        /// stay whenever lv_min or lv_max is absent or cannot be parsed.
        /// </summary>
        private int mLvMin;
        private int mLvMax;
        /// <summary>
        /// A null list turns that filter off; otherwise the item's value must equal one entry.
        /// </summary>
        private TItemClass[] mItemClassList;
        private TItemType[] mItemTypeList;

        private int mIsEquip; // 0 any; 1 equipment only; -1 non-equipment only
        private List<int> mDefSheetIDList; // 物品SheetIDList
        /// <summary>
        /// Returned by GetKey when this rule matches; null when the key attribute is absent, since
        /// GetAttribute returns null for a missing attribute.
        /// </summary>
        private string mKey;

        public CTipButtonConfig()
        {
            mKey = String.Empty;
            mLvMin = 0;
            mLvMax = 268435455;
            mItemClassList = null;
            mItemTypeList = null;
        }

        /// <summary>
        /// Only the exact string "true" selects equipment-only; any other non-empty value, for
        /// example "True" or "false", selects non-equipment-only, and a missing attribute leaves
        /// the filter open.
        /// </summary>
        void LoadIsEquip(string strValue)
        {
            if (String.IsNullOrEmpty(strValue))
            {
                mIsEquip = 0;
                return;
            }

            if (strValue == "true")
                mIsEquip = 1;
            else
                mIsEquip = -1;
        }

        /// <summary>
        /// Takes max before min, matching the call in LoadFromXML. Each bound is parsed on its own,
        /// and a value Convert.ToInt32 rejects, such as "ten", falls back to the default for that
        /// bound rather than failing the whole rule.
        /// </summary>
        void LoadLv(string strValueMax, string strValueMin)
        {
            if (!String.IsNullOrEmpty(strValueMin))
            {
                try
                {
                    mLvMin = System.Convert.ToInt32(strValueMin);
                }
                catch (Exception)
                {
                    mLvMin = 0;
                }
            }

            if (!String.IsNullOrEmpty(strValueMax))
            {
                try
                {
                    mLvMax = System.Convert.ToInt32(strValueMax);
                }
                catch (Exception)
                {
                    mLvMax = 268435455;
                }
            }
        }

        /// <summary>
        /// Parses a colon-separated list of TItemClass names, so "Blue:Purple" gives two entries.
        /// Enum.Parse is case-sensitive here, and a misspelt name puts TItemClass.UnKnown in its
        /// slot instead of aborting the list.
        /// </summary>
        void LoadClass(string strValue)
        {
            if (String.IsNullOrEmpty(strValue))
            {
                mItemClassList = null;
                return;
            }

            string[] strList = strValue.Split(':');
            if (strList == null || strList.Length <= 0)
            {
                mItemClassList = null;
                return;
            }
            mItemClassList = new TItemClass[strList.Length];
            for (int nConfigIndex = 0; nConfigIndex < strList.Length; ++nConfigIndex)
            {
                string strClass = strList[nConfigIndex];
                try
                {
                    TItemClass tClass = (TItemClass)Enum.Parse(typeof(TItemClass), strClass);
                    mItemClassList[nConfigIndex] = tClass;
                }
                catch (Exception)
                {
                    mItemClassList[nConfigIndex] = TItemClass.UnKnown;
                }
            }
        }

        /// <summary>
        /// Parses colon-separated integer sheet IDs. Parsing stops at the first value that fails
        /// and keeps those already added: "101:abc:103" leaves [101]. The list is non-null in that
        /// case, so IsSheetIDConf still reports the rule as sheet-ID based.
        /// </summary>
        void LoadDefSheetIDs(string strValue)
        {
            if (String.IsNullOrEmpty(strValue))
            {
                mDefSheetIDList = null;
                return;
            }

            string[] strList = strValue.Split(':');
            if (strList == null || strList.Length <= 0)
            {
                mItemClassList = null;
                return;
            }
            mDefSheetIDList = new List<int>(strList.Length);
            try
            {
                for (int nConfigIndex = 0; nConfigIndex < strList.Length; ++nConfigIndex)
                {
                    int nSheetID = System.Convert.ToInt32(strList[nConfigIndex]);
                    mDefSheetIDList.Add(nSheetID);
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Same scheme as LoadClass but for TItemType names, with TItemType.UNDEFINED stored for a
        /// name that does not parse.
        /// </summary>
        void LoadType(string strValue)
        {
            if (String.IsNullOrEmpty(strValue))
            {
                mItemTypeList = null;
                return;
            }

            string[] strList = strValue.Split(':');
            if (strList == null || strList.Length <= 0)
            {
                mItemTypeList = null;
                return;
            }
            mItemTypeList = new TItemType[strList.Length];
            for (int nConfigIndex = 0; nConfigIndex < strList.Length; ++nConfigIndex)
            {
                string strClass = strList[nConfigIndex];
                try
                {
                    TItemType tType = (TItemType)Enum.Parse(typeof(TItemType), strClass);
                    mItemTypeList[nConfigIndex] = tType;
                }
                catch (Exception)
                {
                    mItemTypeList[nConfigIndex] = TItemType.UNDEFINED;
                }
            }
        }

        /// <summary>
        /// Expects the reader on a button_list element and reads only its attributes; the reader is
        /// not advanced. Returns false only for a null reader or another element name, so any
        /// button_list is accepted even with every attribute missing, in which case every filter is
        /// open apart from the default level range.
        /// </summary>
        public bool LoadFromXML(System.Xml.XmlReader xmlReader)
        {
            if (xmlReader == null)
                return false;
            if (xmlReader.Name != "button_list")
                return false;
            mKey = xmlReader.GetAttribute("key");
            string isEquipString = xmlReader.GetAttribute("is_equip");
            LoadIsEquip(isEquipString);

            string itemClassString = xmlReader.GetAttribute("item_class");
            LoadClass(itemClassString);

            string itemTypeString = xmlReader.GetAttribute("item_type");
            LoadType(itemTypeString);

            string strLvMin = xmlReader.GetAttribute("lv_min");
            string strLvMax = xmlReader.GetAttribute("lv_max");
            LoadLv(strLvMax, strLvMin);

            string strDefSheetIDs = xmlReader.GetAttribute("sheet_id");
            LoadDefSheetIDs(strDefSheetIDs);
            return true;
        }

        /// <summary>
        /// True when userMinLevel lies within [mLvMin, mLvMax] inclusive; with lv_min 10 and lv_max
        /// 20, a level 20 item passes and a level 21 item fails.
        /// </summary>
        private bool IsLvFixed(ItemSheet itemSheet)
        {
            if (itemSheet == null)
                return false;

            if (itemSheet.userMinLevel < mLvMin)
                return false;
            if (itemSheet.userMinLevel > mLvMax)
                return false;
            return true;
        }

        /// <summary>
        /// An absent or empty class list accepts every class.
        /// </summary>
        private bool IsClassFixed(ItemSheet itemSheet)
        {
            if (itemSheet == null)
                return false;

            if (mItemClassList == null)
                return true;
            int nClassCount = mItemClassList.Length;
            if (nClassCount == 0)
                return true;

            TItemClass tClass = itemSheet.ItemClass;
            for (int i = 0; i < nClassCount; ++i)
            {
                if (tClass == mItemClassList[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// With mIsEquip 0 every item passes; otherwise the item's equipment status from
        /// ItemTypeSupport.IsEquipment must equal the required one.
        /// </summary>
        private bool IsEquipFixed(ItemSheet itemSheet)
        {
            if (itemSheet == null)
                return false;

            TItemType tType = itemSheet.m_ItemType;
            if (mIsEquip == 0)
                return true;

            bool bNeedBeEquip = (mIsEquip > 0);
            bool bEquipType = ItemTypeSupport.IsEquipment(tType);

            if (bEquipType != bNeedBeEquip)
                return false;

            return true;
        }

        /// <summary>
        /// An absent or empty type list accepts every type.
        /// </summary>
        private bool IsTypeFixed(ItemSheet itemSheet)
        {
            if (itemSheet == null)
                return false;

            if (mItemTypeList == null)
                return true;
            int nTypeCount = mItemTypeList.Length;
            if (nTypeCount == 0)
                return true;

            TItemType tType = itemSheet.m_ItemType;
            for (int i = 0; i < nTypeCount; ++i)
            {
                if (tType == mItemTypeList[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks the location up in the player's inventory, so it only matches items the player
        /// holds. An explicit sheet ID match wins at once; a rule that lists sheet IDs but not this
        /// item's ID is rejected without consulting the other filters. Only rules without sheet IDs
        /// fall through to the four filters, and all of them must pass.
        /// </summary>
        public bool IsFixed(INVENTORY.TInvLocation tInvLoc)
        {
            GameItemSlot tSlot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(tInvLoc);
            if (tSlot == null)
                return false;

            ItemSheet tSheet = tSlot.GetSheet();
            if (tSheet == null)
                return false;

            if (IsDefSheetID(tSheet))
                return true;
            if (IsSheetIDConf())
                return false;

            if (!IsLvFixed(tSheet))
                return false;
            if (!IsClassFixed(tSheet))
                return false;
            if (!IsTypeFixed(tSheet))
                return false;

            if (!IsEquipFixed(tSheet))
                return false;
            return true;
        }

        /// <summary>
        /// Compares the numeric ID of the item's sheet against each configured ID; false when no
        /// list was configured.
        /// </summary>
        public bool IsDefSheetID(ItemSheet itemSheet)
        {
            if (itemSheet == null)
                return false;
            SheetID tSheetID = itemSheet.sheetID;

            if (tSheetID == null)
                return false;
            if (mDefSheetIDList == null)
                return false;
            for (int i = 0; i < mDefSheetIDList.Count; ++i)
            {
                if (tSheetID.ID == mDefSheetIDList[i])
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True whenever a non-empty sheet_id attribute was read, even if parsing kept no IDs, as
        /// with "abc".
        /// </summary>
        public bool IsSheetIDConf()
        {
            if (mDefSheetIDList == null)
                return false;
            return true;
        }

        public string GetKey()
        {
            return mKey;
        }
    }
    #endregion

    #region class CTipConfig
    /// <summary>
    /// Rules for one tooltip place: an ordered list of button_list rules plus a fallback key.
    /// </summary>
    public class CTipConfig
    {
        /// <summary>
        /// Index i holds the config name for place value i. Index 2 is empty, so no non-empty name
        /// resolves to enGroupBuild, and "Other" at index 4 is redirected to enOther in FromString.
        /// </summary>
        private static string[] TipPlaceTable = new string[]
        { "Bag", "Equip", "", "MountRune", "Other" };

        public List<CTipButtonConfig> mBtnCfgList;
        public string mDefaultKey;


        public CTipConfig()
        {
            mDefaultKey = String.Empty;
            mBtnCfgList = new List<CTipButtonConfig>();
        }

        /// <summary>
        /// For example "MountRune" gives enMountRune (3), "Other" gives enOther (256) rather than
        /// 4, and an unknown name gives enNB. The comparison is exact, so case must match.
        /// </summary>
        public static TTipPlaceType FromString(string strType)
        {
            int nCount = TipPlaceTable.Length;
            for (int i = 0; i < nCount; ++i)
            {
                string strName = TipPlaceTable[i];
                if (strName == strType)
                    return strName == "Other" ? TTipPlaceType.enOther : (TTipPlaceType)i;
            }
            return TTipPlaceType.enNB;
        }

        public static string ToString(TTipPlaceType tType)
        {
            int nIndex = (int)tType;
            if (nIndex < 0 || nIndex >= TipPlaceTable.Length)
                return String.Empty;
            return TipPlaceTable[nIndex];
        }

        /// <summary>
        /// Rules are tried in XML order and the first whose IsFixed passes supplies the key, so a
        /// narrow rule must come before a broad one to take effect. When none matches, the
        /// default_key attribute is used, which is null if that attribute was absent.
        /// </summary>
        public string GetKey(INVENTORY.TInvLocation tInvLoc)
        {
            if (mBtnCfgList == null)
                return mDefaultKey;
            int nCfgCount = mBtnCfgList.Count;
            for (int i = 0; i < nCfgCount; ++i)
            {
                CTipButtonConfig pCfg = mBtnCfgList[i];
                if (pCfg == null)
                    continue;

                if (!pCfg.IsFixed(tInvLoc))
                    continue;
                string strKey = pCfg.GetKey();
                return strKey;
            }

            return mDefaultKey;
        }
    };
    #endregion

    #region class CUseConfigList
    /// <summary>
    /// One item-use rule: an item matches by sheet name or by item type, and a match routes "use"
    /// through UseItemManager with the configured trigger and event type instead of the plain
    /// inventory use.
    /// </summary>
    public class CUseConfig
    {
        public string mSheetName;
        public TItemType mItemType;
        public UseItemEventType mEventType;
        public String mTrigger;

        public CUseConfig()
        {
            mSheetName = null;
            mItemType = TItemType.UNDEFINED;
            mEventType = UseItemEventType.Unknown;
            mTrigger = String.Empty;
        }

        /// <summary>
        /// Hands the trigger, event type and location to UseItemManager.UseDiffItemManager; what
        /// happens next is decided there.
        /// </summary>
        public void PushEvent(INVENTORY.TInvLocation tInvLoc)
        {
            UseItemManager.GetInstance().UseDiffItemManager(mTrigger, mEventType, tInvLoc);
        }

        /// <summary>
        /// A sheet name match is checked first, then the item type; either one alone is enough. A
        /// rule with neither a sheet name nor a defined item type never matches.
        /// </summary>
        public bool IsFix(ItemSheet sheet)
        {
            if (sheet == null)
                return false;
            if (!string.IsNullOrEmpty(mSheetName) && 
                sheet.sheetID != null && 
                sheet.sheetID.Name == mSheetName)
                return true;
            if (mItemType != TItemType.UNDEFINED && sheet.m_ItemType == mItemType)
                return true;

            return false;
        }

        /// <summary>
        /// Resets every field before reading, so a reused instance carries nothing over. Missing
        /// sheet or trigger attributes leave null, because GetAttribute returns null for an absent
        /// attribute; unparsable item_type or event_type values fall back to UNDEFINED and Unknown.
        /// </summary>
        public bool LoadFromConfig(XmlReader xmlReader)
        {
            if (xmlReader == null)
                return false;
            if (xmlReader.Name != "use")
                return false;

            mSheetName = null;
            mItemType = TItemType.UNDEFINED;
            mEventType = UseItemEventType.Unknown;
            mTrigger = String.Empty;

            mSheetName = xmlReader.GetAttribute("sheet");
            mTrigger = xmlReader.GetAttribute("trigger");
            
            {
                string strItemType = xmlReader.GetAttribute("item_type");
                if (!string.IsNullOrEmpty(strItemType))
                {
                    try
                    {
                        mItemType = (TItemType)Enum.Parse(typeof(TItemType), strItemType);
                    }
                    catch (Exception)
                    {
                        mItemType = TItemType.UNDEFINED;
                    }
                }
            }

            {
                string strEventType = xmlReader.GetAttribute("event_type");
                if (!string.IsNullOrEmpty(strEventType))
                {
                    try
                    {
                        mEventType = (UseItemEventType)Enum.Parse(typeof(UseItemEventType), strEventType);
                    }
                    catch (Exception)
                    {
                        mEventType = UseItemEventType.Unknown;
                    }
                }
            }

            return true;
        }
    }
    /// <summary>
    /// Ordered item-use rules; lookups return the first match.
    /// </summary>
    public class CUseConfigList
    {
        List<CUseConfig> mConfList;
        public CUseConfigList()
        {
            mConfList = new List<CUseConfig>();
        }

        /// <summary>
        /// Reads every use element beneath item_use_config through a subtree reader. The subtree
        /// starts on item_use_config itself, which the name check skips. Each use element is added
        /// whatever LoadFromConfig finds, so an entry with no usable attributes is kept but never
        /// matches.
        /// </summary>
        public bool LoadFromFonfig(XmlReader xmlReader)
        {
            if (xmlReader == null)
                return false;
            if (xmlReader.Name != "item_use_config")
                return false;

            {
                XmlReader xmlSubReader = xmlReader.ReadSubtree();
                if (xmlSubReader == null)
                    return false;
                while (xmlSubReader.Read())
                {
                    if (xmlSubReader.MoveToContent() != XmlNodeType.Element)
                        continue;
                    if (xmlSubReader.Name != "use")
                        continue;

                    CUseConfig pConf = new CUseConfig();
                    pConf.LoadFromConfig(xmlSubReader);
                    mConfList.Add(pConf);
                }
            }

            return true;
        }

        /// <summary>
        /// Resolves the location to its item sheet through the player's inventory and returns the
        /// first rule whose IsFix accepts it, or null, which HandleTipUse treats as a plain use.
        /// </summary>
        public CUseConfig GetUseConfig(INVENTORY.TInvLocation tInvLoc)
        {
            if (mConfList == null)
                return null;
            if (tInvLoc == null)
                return null;

            GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);
            if (tSlot == null)
                return null;
            BellaZo.ItemSheet tSheet = tSlot.GetSheet();
            if (tSheet == null)
                return null;

            int nMax = mConfList.Count;
            for (int i = 0; i < nMax; ++i)
            {
                CUseConfig pConf = mConfList[i];
                if (pConf == null)
                    continue;
                if (!pConf.IsFix(tSheet))
                    continue;

                return pConf;
            }

            return null;
        }
    }
    #endregion

    /// <summary>
    /// Everything one tooltip needs: the text blocks, the button set, the object kept for button
    /// handlers, the source place and the screen position.
    /// </summary>
    public class CTipShowParam 
    {
        public CTipBtnCSS mTipButtons;
        public List<string> mTipString;
        public object mHandleParam;
        public TTipPlaceType mTipSource;
        public Vector3 mPos;
        public CTipShowParam()
        {
            mTipButtons = null;
            mTipString = null;
            mHandleParam = null;
            mTipSource = TTipPlaceType.enNB;
        }


        /// <summary>
        /// Number of tooltip strings; zero when none were set.
        /// </summary>
        public int GetTipCount()
        {
            if (mTipString == null)
                return 0;
            return mTipString.Count;
        }

        /// <summary>
        /// Returns the instance to its constructed state, with the position at zero.
        /// </summary>
        public void Clear()
        {
            mTipButtons = null;
            mTipString = null;
            mHandleParam = null;
            mTipSource = TTipPlaceType.enNB;
            mPos = Vector3.zero;
        }
    }

    /// <summary>
    /// Registers the two tooltip event handlers when the singleton instance is created; GETip
    /// carries a tip string and GEItemTip an item sheet ID as text.
    /// </summary>
    public UIToolTipManagerEx()
    {
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GETip, this.OnTipShow);
        ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEItemTip, this.OnItemTipShow);
    }

    /// <summary>
    /// Returns the single shared instance that every OpenToolTip call overwrites, so it always
    /// reflects the latest call; it is null before the first call.
    /// </summary>
    public CTipShowParam FetchTipShowParam()
    {
        return mTipShowParam;
    }

    /// <summary>
    /// Maps a button name to TTipButtonType with CTipBtnCSS.FromString and calls the handler for
    /// it. Most handlers expect an INVENTORY.TInvLocation, while rune equip and level-up expect a
    /// GameItemSlot; a param of the wrong type becomes null through the as cast, and several
    /// handlers then return without acting.
    /// </summary>
    public void OnTipButtonClicked(string btnType, object param)
    {
        TTipButtonType tButtonType = CTipBtnCSS.FromString(btnType);

        switch (tButtonType)
        {
            case TTipButtonType.enDaZao:
                {
                    HandleTipDaZao(param);
                }
                break;
            case TTipButtonType.enEquip:
                {
                    HandleTipEquip(param);
                }
                break;
            case TTipButtonType.enEquipOff:
                {
                    HandleTipUnEquip(param);
                }
                break;
            case TTipButtonType.enShow:
                {
                    HandleTipShow(param);
                }
                break;
            case TTipButtonType.enSell:
                {
                    HandleTipSell(param);
                }
                break;
            case TTipButtonType.enUpgrade:
                {
                    HandleTipUpgrade(param);
                }
                break;
            case TTipButtonType.enComposition:
                {
                    HandleTipCompose(param);
                }
                break;
            case TTipButtonType.enSwitch:
                {
                    HandleTipSwith(param);
                }
                break;
            case TTipButtonType.enUse:
                {
                    HandleTipUse(param);
                }
                break;
            case TTipButtonType.enSwallow:
                {
                    HandleTipSwallow(param);
                }
                break;
            case TTipButtonType.enFashTrans:
                {
                    HandleTipFashTrans(param);
                }
                break;
            case TTipButtonType.enFashUp:
                {
                    HandleTipFashUp(param);
                }
                break;
            case TTipButtonType.enRemoveGem:
                {
                    HandleTipRemoveGem(param);
                }
                break;
            case TTipButtonType.enSpecialItemUse:
                {
                    HandleTipSpecialItemUse(param);
                }
                break;
            case TTipButtonType.enEquipGuide:
                {
                    HandleTipEquipGuide(param);
                }
                break;
            case TTipButtonType.enRecharge:
                {
                    HandleTipRecharge(param);
                }
                break;            
            case TTipButtonType.enHatch:
                {
                    HandleTipHatch(param);
                }
                break;
            case TTipButtonType.enQuickCompose:
                {
                    HandleQuickCompose(param);
                }
                break;
            case TTipButtonType.enPreview:
                {
                    HandleTipPreview(param);
                }
                break;
            case TTipButtonType.enJinjie:
                {
                    HandleTipJinjie(param);
                }
                break;
            case TTipButtonType.enColor:
                {
                    HandleTipColor(param);
                }
                break;
            case TTipButtonType.enRuneUp:
                {
                    HandleRuneLevelUp(param);
                }
                break;
            case TTipButtonType.enRuneEquip:
				{
					HandleRuneEquip(param);
				}
				break;
			case TTipButtonType.enRuneUnEquip:
				{
					HandleRuneUnEquip(param);
				}
				break;
            case TTipButtonType.enRuneChange:
                {
                    HandleRuneChange(param);
                }
                break;

            // Reached only for enNB, since every other TTipButtonType value has its own case.
            default:
                break;
        }
    }

    /// <summary>
    /// Variant for an item shown from another character's data: it clears mCurInvLoc and goes
    /// through HandleOtherCharItemInfo, which opens the tooltip with no buttons and no handler
    /// parameter. Only the given location's item is shown, with no comparison entries.
    /// </summary>
    public void ShowItemToolTip(TTipPlaceType tPlaceType, UInt64 charId, INVENTORY.TInvLocation tInvLoc)
    {
        mCurItemPlaceType = tPlaceType;
        mCurInvLoc = null;

        List<GameItemEx> tItemList = new List<GameItemEx>();

        GameItemEx tItemEx = CEquipOperateManager.GetInstance().GetGameItemEx(tInvLoc);
        if (tItemEx != null)
        {
            tItemList.Add(tItemEx);
        }

        HandleOtherCharItemInfo(tItemList);
    }

    /// <summary>
    /// Shows the tooltip for an item in the player's own inventory and remembers the place and
    /// location for HandleItemInfo and GetCurInvLoc. It returns early, keeping the previous place
    /// and location, when the location, slot or sheet is missing.
    /// </summary>
    public void ShowItemToolTip(TTipPlaceType tPlaceType, INVENTORY.TInvLocation tInvLoc)
    {
        if (tInvLoc == null)
            return;

        GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (tSlot == null)
            return;

        ItemSheet tSheet = tSlot.GetSheet();

        if (tSheet == null)
            return;

        //判断如果当前物品可升级则显示升级提示
        if (EquipeGuideManager.GetInstance().CanUpgrade(tSheet) == true)
        {
            EquipeGuideManager.GetInstance().SetIsShowEffect(true);
        }
        else
        {
            EquipeGuideManager.GetInstance().SetIsShowEffect(false);
        }

        mCurItemPlaceType = tPlaceType;
        mCurInvLoc = tInvLoc;

        List<GameItemEx> itemList = new List<GameItemEx>();

        // A bag item that is equipment is listed first, followed by the items in each of its
        // occupied equipment locations, so the tooltips appear side by side; with two possible
        // locations of which one is filled, two tooltips result. Every other item shows a single
        // tooltip.
        if (tInvLoc.InvType == INVENTORY.TInventory.enBag && ItemTypeSupport.IsEquipment(tSheet.m_ItemType))
        {
            List<INVENTORY.TInvLocation> tEquipLocList = tSheet.GetEquipLocation();
            List<INVENTORY.TInvLocation> tLocList = new List<INVENTORY.TInvLocation>();

            tLocList.Add(tInvLoc);

            if (tEquipLocList != null)
            {
                for (int i = 0; i < tEquipLocList.Count; i++)
                {
                    GameItemSlot tItemSlot = PlayerInvManager.GetInstance().GetItem(tEquipLocList[i]);

                    if (tItemSlot == null || tItemSlot.Empty())
                    {
                        continue;
                    }
                    tLocList.Add(tEquipLocList[i]);
                }
            }

            // Locations whose GameItemEx cannot be built are dropped, so the list can be shorter
            // than tLocList.
            for (int i = 0; i < tLocList.Count; i++)
            {
                if (tLocList[i] == null)
                {
                    continue;
                }

                GameItemEx tItemEx = CEquipOperateManager.GetInstance().GetGameItemEx(tLocList[i]);
                if (tItemEx != null)
                {
                    itemList.Add(tItemEx);
                }
            }

            HandleItemInfo(itemList);
        }
        else
        {
            GameItemEx tItemEx = CEquipOperateManager.GetInstance().GetGameItemEx(tInvLoc);
            if (tItemEx != null)
            {
                itemList.Add(tItemEx);
            }

            HandleItemInfo(itemList);
        }
    }

    /// <summary>
    /// Reads one tip_config element: its place attribute picks the array slot, default_key becomes
    /// the fallback, and each child button_list becomes a rule in document order. A later
    /// tip_config for the same place replaces the earlier one, because a new CTipConfig is stored
    /// in the slot.
    /// </summary>
    private bool AddTipConf(ref XmlReader xmlReader)
    {
        if (mTipConfigList == null)
            return false;
        if (xmlReader == null)
            return false;
        if (xmlReader.Name != "tip_config")
            return false;

        string strTipPlace = xmlReader.GetAttribute("place");
        if (String.IsNullOrEmpty(strTipPlace))
            return false;
        // A place name becomes an array index through CTipConfig.FromString. Unknown names map to
        // enNB (257) and are rejected by the bounds check. "Other" maps to the enum's enOther
        // value of 256.
        int placeIndex = (int)CTipConfig.FromString(strTipPlace);
        if (placeIndex < 0 || placeIndex >= mTipConfigList.Length)
            return false;

        CTipConfig tTipConfig = new CTipConfig();
        // Stored before the children are read, so the slot is filled even when no button_list
        // follows; then only default_key applies.
        mTipConfigList[placeIndex] = tTipConfig;
        tTipConfig.mDefaultKey = xmlReader.GetAttribute("default_key");
        {
            XmlReader xmlSubReader = xmlReader.ReadSubtree();
            while (xmlSubReader != null && xmlSubReader.Read())
            {
                if (xmlSubReader.MoveToContent() != XmlNodeType.Element)
                    continue;

                if (xmlSubReader.Name != "button_list")
                    continue;

                CTipButtonConfig tTipBtnCfg = new CTipButtonConfig();
                if (tTipBtnCfg.LoadFromXML(xmlSubReader))
                {
                    if (tTipConfig.mBtnCfgList == null)
                        tTipConfig.mBtnCfgList = new List<CTipButtonConfig>();

                    tTipConfig.mBtnCfgList.Add(tTipBtnCfg);
                }
            }
        }

        return true;
    }

    /// <summary>
    /// Reads a button_css element whose list children define named button sets. A list without a
    /// key is skipped; a list with a key but no buttons is still added, with a null mBtnList.
    /// Duplicate keys are all added, but GetButtonCSS returns the first.
    /// </summary>
    private bool LoadBtnCSS(ref XmlReader xmlReader)
    {
        if(mBtnCSSList == null)
            return false;
        if(xmlReader == null)
            return false;
        if (xmlReader.Name != "button_css")
            return false;

        {
            XmlReader xmlSubReader = xmlReader.ReadSubtree();
            if (xmlSubReader == null)
                return true;
            while (xmlSubReader.Read())
            {
                if (xmlSubReader.MoveToContent() != XmlNodeType.Element)
                    continue;

                if (xmlSubReader.Name != "list")
                    continue;

                if (!xmlSubReader.HasAttributes)
                    continue;

                string strKey = xmlSubReader.GetAttribute("key");
                string strBtns = xmlSubReader.GetAttribute("buttons");
                if (String.IsNullOrEmpty(strKey))
                    continue;

                CTipBtnCSS tBtn = new CTipBtnCSS();
                mBtnCSSList.Add(tBtn);

                tBtn.mKey = strKey;
                if (String.IsNullOrEmpty(strBtns))
                    continue;
                // For example buttons="Equip:Sell" gives ["Equip", "Sell"]; the names become
                // TTipButtonType values only when clicked, through CTipBtnCSS.FromString.
                tBtn.mBtnList = strBtns.Split(':');
            }
        }

        return true;
    }

    /// <summary>
    /// Replaces all three config stores on each call, so a reload discards earlier settings rather
    /// than merging. Only elements named button_css, tip_config or item_use_config are acted on,
    /// and other elements are skipped. Returns false only for null text; malformed XML makes the
    /// reader throw.
    /// </summary>
    public bool LoadConfig(string xmlText)
    {
        if (xmlText == null)
            return false;

        mBtnCSSList = new List<CTipBtnCSS>();
        // The array has enNB (257) slots so that any place value below 257 can index it directly.
        // Only the indices FromString can produce, 0 to 3 and 256, are ever filled.
        mTipConfigList = new CTipConfig[(int)TTipPlaceType.enNB];
        mItemUseConfigList = new CUseConfigList();

        StringReader strReader = new StringReader(xmlText);
        XmlReader xmlReader = XmlReader.Create(strReader);
        if (xmlReader == null)
            return false;

        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() != XmlNodeType.Element)
                continue;

            if (xmlReader.Name == "button_css")
            {
                LoadBtnCSS(ref xmlReader);
                continue;
            }
            if (xmlReader.Name == "tip_config")
            {
                AddTipConf(ref xmlReader);
            }
            if (xmlReader.Name == "item_use_config")
            {
                mItemUseConfigList.LoadFromFonfig(xmlReader);
            }
        }

        return true;
    }

    /// <summary>
    /// Exact, case-sensitive match on mKey; a null or empty key, as from a place config with no
    /// matching rule and no default_key, gives null and so a tooltip without buttons.
    /// </summary>
    private CTipBtnCSS GetButtonCSS(string key)
    {
        if (String.IsNullOrEmpty(key))
            return null;
        if (mBtnCSSList == null)
            return null;

        int nSize = mBtnCSSList.Count;
        for (int i = 0; i < nSize; ++i)
        {
            CTipBtnCSS pCSS = mBtnCSSList[i];
            if (pCSS == null)
                continue;

            if (pCSS.mKey == key)
                return pCSS;
        }
        return null;
    }

    private CTipBtnCSS GetTipButton(TTipPlaceType placeTyep)
    {
        return null;
    }

    /// <summary>
    /// Chains the place's CTipConfig, which picks a key for the item at tLoc, with GetButtonCSS,
    /// which resolves that key to a button set. The result is null before LoadConfig, for enNB or
    /// any place without a tip_config, and when no key resolves.
    /// </summary>
    public CTipBtnCSS GetTipButton(TTipPlaceType placeType, INVENTORY.TInvLocation tLoc)
    {
        int nPlaceType = (int)placeType;
        if (mTipConfigList == null)
            return null;
        if (nPlaceType < 0 || nPlaceType >= mTipConfigList.Length)
            return null;
        CTipConfig pConfig = mTipConfigList[nPlaceType];
        if (pConfig == null)
            return null;

        string strKey = pConfig.GetKey(tLoc);
        CTipBtnCSS btnCSS = GetButtonCSS(strKey);
        return btnCSS;
    }

    /// <summary>
    /// Wraps a single tip string as a one-element list and fills the shared CTipShowParam before
    /// showing tips_panel. The position is the current touch position, or zero when there is no
    /// current touch.
    /// </summary>
    public void OpenToolTip(string tip, CTipBtnCSS tipButton = null, object tipParam = null, TTipPlaceType tTipPos = TTipPlaceType.enNB)
    {
        if (String.IsNullOrEmpty(tip))
            return;
        if (mTipShowParam == null)
        {
            mTipShowParam = new CTipShowParam();
        }
        List<string> tipList = new List<string>();
        tipList.Add(tip);
        mTipShowParam.mTipString = tipList;
        mTipShowParam.mTipButtons = tipButton;
        mTipShowParam.mHandleParam = tipParam;
        mTipShowParam.mTipSource = tTipPos;

        // The Vector2 converts implicitly to the Vector3 field, with z set to 0.
        Vector2 pos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
        mTipShowParam.mPos = pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// Same as the single-string overload, but the caller's list is stored as is, not copied, so
    /// later changes to it appear in the shared parameter. An empty list opens nothing.
    /// </summary>
    public void OpenToolTip(List<string> tipList, CTipBtnCSS tipButton = null, object tipParam = null, TTipPlaceType tTipPos = TTipPlaceType.enNB)
    {
        if (tipList == null)
            return;
        if (tipList == null || tipList.Count <= 0)
            return;

        if (mTipShowParam == null)
        {
            mTipShowParam = new CTipShowParam();
        }

        mTipShowParam.mTipString = tipList;
        mTipShowParam.mTipButtons = tipButton;
        mTipShowParam.mHandleParam = tipParam;
        mTipShowParam.mTipSource = tTipPos;

        Vector2 pos = UICamera.currentTouch == null ? Vector2.zero : UICamera.currentTouch.pos;
        mTipShowParam.mPos = pos;

        GameUIManager.instance.ShowWindow("tips_panel", true);
    }

    /// <summary>
    /// Builds one tooltip string per item with the bag tooltip layout and opens them together.
    /// Items that are null or yield an empty string are skipped, and mRuneBattleScoreList gets each
    /// kept item's battle score at the same position as its string. When no item yields text no
    /// window opens, but the score list has still been cleared.
    /// </summary>
    public void OpenItemToolTip(TTipPlaceType tTipPlaceType, List<GameItemEx> itemList, CTipBtnCSS tipButton, object tipParam)
    {
        if (itemList == null)
            return;
        int nItemCount = itemList.Count;

        List<string> tItems = new List<string>();
        mRuneBattleScoreList.Clear();
        for (int i = 0; i < nItemCount; ++i)
        {
            GameItemEx pItem = itemList[i];
            if (pItem == null)
                continue;
            List<GameItemEx.ItemToolTipBlock> tTPCSS = UIItemBase.ItemToolTipCSS.GetInstance().GetBagTPCSS();
            string strTemp = pItem.GetTooltip(tTPCSS, false);
            if (string.IsNullOrEmpty(strTemp))
                continue;

            tItems.Add(strTemp);

            mRuneBattleScoreList.Add(pItem.GetBatScore());
        }

        if (tItems == null || tItems.Count <= 0)
            return;

        if (String.IsNullOrEmpty(tItems[0]))
        {
            MessageCodeMgr.GetInstance().ShowMessage("ITEM_NOT_FOUND");
        }
        else
        {
            OpenToolTip(tItems, tipButton, tipParam, tTipPlaceType);
        }
    }

    /// <summary>
    /// Builds a button set under the fixed key "key" without adding it to mBtnCSSList, so
    /// GetButtonCSS never returns it; null input gives null.
    /// </summary>
    public CTipBtnCSS GetConsumeBtnCSS(string[] btnList)
    {
        if (btnList == null)
            return null;

        CTipBtnCSS pConsumeBtns = new CTipBtnCSS()
        {
            mKey = "key",
            mBtnList = btnList,
        };

        return pConsumeBtns;
    }

    /// <summary>
    /// Opens the equipment background panel in upgrade mode for the item at the location, with the
    /// item's class preselected.
    /// </summary>
    private void HandleTipDaZao(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        ItemSheet tItemSheet = PlayerInvManager.GetInstance().GetItemSheet(tInvLoc);
        if (tItemSheet == null)
            return;

        EquipBackgroundData equipBGData = new EquipBackgroundData();
        EquipUpgradeData upgradeData = new EquipUpgradeData();
        upgradeData.m_CurrLoc = tInvLoc;
        upgradeData.m_PopListSelect = tItemSheet.ItemClass;

        equipBGData.m_ShowParam = upgradeData;
        equipBGData.m_OperateType = EquipOperateType.EOT_Upgrade;

        GameUIManager.instance.ShowWindow("equip_background_panel", true, equipBGData);
    }

    /// <summary>
    /// Only bag items can be equipped from here; the request sends the bag slot index.
    /// </summary>
    private void HandleTipEquip(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        if (tInvLoc.InvType != INVENTORY.TInventory.enBag)
            return;

        PlayerInvManager.GetInstance().RequireEquipItem(tInvLoc.Slot);
    }

    /// <summary>
    /// Mirror of HandleTipEquip for items in the equipment inventory.
    /// </summary>
    private void HandleTipUnEquip(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        if (tInvLoc.InvType != INVENTORY.TInventory.enEquipment)
            return;

        PlayerInvManager.GetInstance().RequireUnEquipItem(tInvLoc.Slot);
    }

    /// <summary>
    /// Passes the item's chat link text to the chat window, but only when the chat panel is not
    /// already visible.
    /// </summary>
    private void HandleTipShow(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        List<string> paramList = new List<string>();
        paramList.Add(tInvLoc.ToChatString());

        if (!GameUIManager.instance.IsPanelVisible("chat_panel"))
        {
            ChatManager.GetInstance().ShowChatWindow(ChatManager.GetInstance().GetUIChatChannel(), paramList);
        }
    }

    /// <summary>
    /// Stores the location in mTInvLoc before any check, so OnSendDisintegrate can act on it after
    /// confirmation. Items whose itemClassValue is 4 or more (4 - 1 = 3 meets the &gt;= 3 test)
    /// need confirmation first; lower values such as 3 are sold at once. Either way the whole stack
    /// is sold.
    /// </summary>
    private void HandleTipSell(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;
        mTInvLoc = tInvLoc;

        GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);

        if (tInvLoc.InvType != INVENTORY.TInventory.enBag)
            return;
        if (null == tSlot)
            return;

        ItemSheet itemSheet = tSlot.GetSheet();

        if(itemSheet == null)
            return;

        if((itemSheet.itemClassValue - 1) >= 3)
        {
            string strText = GalsaTix.StringManagerParser.instance().GetStaticStringVal("warning_pet_sell");
            AffrimManager.GetInstance().ShowAffrimWindow(strText, OnSendDisintegrate, null);
        }
        else
        {
            PlayerInvManager.GetInstance().RequireSellItem(tInvLoc.Slot, tSlot.GetQuantity());
        }        
    }

    /// <summary>
    /// Confirmation callback from HandleTipSell. It reads the slot again at this point, so the
    /// quantity sold is the stack size when the player confirms, and nothing is sent if the
    /// location is no longer in the bag or no slot is found.
    /// </summary>
    public void OnSendDisintegrate()
    {
        if (mTInvLoc == null)
            return;
        GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(mTInvLoc);

        if (mTInvLoc.InvType != INVENTORY.TInventory.enBag)
            return;
        if (null == tSlot)
            return;

        PlayerInvManager.GetInstance().RequireSellItem(mTInvLoc.Slot, tSlot.GetQuantity());
    }

    private void HandleTipUpgrade(object param)
    {

    }

    /// <summary>
    /// Only gems are handled: they open jewel_panel with tab parameter "1", while HandleTipSwith
    /// does the same with "2".
    /// </summary>
    private void HandleTipCompose(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (tSlot == null)
            return;

        ItemSheet tSheet = tSlot.GetSheet();
        if (tSheet == null)
            return;
        
        // 这要拼合 展示出镶嵌面板
        if (tSheet.m_ItemType == TItemType.Gem)
        {
            int nTabIndex = 1;
            List<string> paramList = new List<string>();
            paramList.Add(nTabIndex.ToString());

            GameUIManager.instance.ShowWindow("jewel_panel", true, paramList);
        }
    }

    private void HandleTipSwith(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (tSlot == null)
            return;

        ItemSheet tSheet = tSlot.GetSheet();
        if (tSheet == null)
            return;

        if (tSheet.m_ItemType == TItemType.Gem)
        {
            int nTabIndex = 2;
            List<string> paramList = new List<string>();
            paramList.Add(nTabIndex.ToString());

            GameUIManager.instance.ShowWindow("jewel_panel", true, paramList);
        }
    }

    /// <summary>
    /// A matching item-use rule routes the use through its configured event; items with no rule are
    /// used directly through PlayerInvManager. Before LoadConfig has run, the null list makes this
    /// return with no use at all.
    /// </summary>
    public void HandleTipUse(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;
        if(this.mItemUseConfigList == null)
            return;
        CUseConfig pConfig = mItemUseConfigList.GetUseConfig(tInvLoc);
        if (pConfig == null)
        {
            PlayerInvManager.GetInstance().UseItem(tInvLoc, true);
            return;
        }

        pConfig.PushEvent(tInvLoc);
    }

    /// <summary>
    /// Hatching takes exactly the same path as a normal use.
    /// </summary>
    private void HandleTipHatch(object param)
    {
        HandleTipUse(param);
    }

    private void HandleQuickCompose(object param)
    {
        GameUIManager.instance.ShowWindow("quick_compose_panel", true);
    }

    /// <summary>
    /// Opens the gift selection panel for the item's sheet.
    /// </summary>
    private void HandleTipPreview(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        ItemSheet tSheet = PlayerInvManager.GetInstance().GetItemSheet(tInvLoc);
        if (tSheet == null)
            return;

        PlayerInvManager.GetInstance().OpenGiftInfoSelectPanel(tSheet);
    }

    /// <summary>
    /// Replaces the pet swallow selection with a list holding only this item, dropping any earlier
    /// selection.
    /// </summary>
    private void HandleTipSwallow(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        SelectUnit selectData = new SelectUnit();
        selectData.mType = SelectType.TSelectItem;
        selectData.mItemSlot = tInvLoc;

        T3GameClient.Singleton<PetSwallowManager>.GetInstance().mSelSwallowList = new List<SelectUnit>();
        T3GameClient.Singleton<PetSwallowManager>.GetInstance().mSelSwallowList.Add(selectData);
    }

    private void HandleTipFashTrans(object param)
    {
    }

    private void HandleTipFashUp(object param)
    {
    }

    /// <summary>
    /// The param is not used; the work is left to whatever handles GEGemClick.
    /// </summary>
    private void HandleTipRemoveGem(object param)
    {
        ClientEventManager.GetInstance().AddEvent(GameEventID.GEGemClick);
    }

    /// <summary>
    /// Opens fashion_panel with "1" as its parameter; HandleTipColor uses "3".
    /// </summary>
    private void HandleTipJinjie(object param)
    {
        List<string> paramList = new List<string>();
        paramList.Add(1.ToString());
        GameUIManager.instance.ShowWindow("fashion_panel", true, paramList);
    }

    private void HandleTipColor(object param)
    {
        List<string> paramList = new List<string>();
        paramList.Add(3.ToString());
        GameUIManager.instance.ShowWindow("fashion_panel", true, paramList);
    }

    /// <summary>
    /// Like HandleTipRemoveGem, it only raises an event and ignores param.
    /// </summary>
    private void HandleRuneChange(object param)
    {
        ClientEventManager.GetInstance().AddEvent(GameEventID.GERuneChange);
    }

    /// <summary>
    /// Ignores param and sends the unequip request for the mount slot and rune slot currently
    /// selected in MountManager and RuneManager.
    /// </summary>
    private void HandleRuneUnEquip(object param)
    {
        LorvoNor.MsgMount.SendRuneUnEquipRequest(MountManager.GetInstance().m_CurMountSlotId, RuneManager.GetInstance().m_SelectRuneSlotIndex);
    }

    /// <summary>
    /// Expects a GameItemSlot; when RuneManager's target rune slot index is -1 nothing is sent.
    /// </summary>
    private void HandleRuneEquip(object param)
    {
        GameItemSlot tSlot = param as GameItemSlot;
        if (tSlot == null)
            return;

        if (RuneManager.GetInstance().m_CanEquipRuneSlotIndex == -1)
            return;
        LorvoNor.MsgMount.SendRuneEquipRequest(tSlot.GetSlot(), MountManager.GetInstance().m_CurMountSlotId, RuneManager.GetInstance().m_CanEquipRuneSlotIndex);
    }

    /// <summary>
    /// With a GameItemSlot, that rune from the rune inventory is selected with index -1; otherwise
    /// the equipped rune at RuneManager's selected index in the rune equipment inventory is chosen.
    /// The level-up panel opens in both cases.
    /// </summary>
    private void HandleRuneLevelUp(object param)
    {
        GameItemSlot tSlot = param as GameItemSlot;
        if (tSlot != null)
            RuneManager.GetInstance().SetSelectGameSlot(tSlot, -1, INVENTORY.TInventory.enRune);
        else
            RuneManager.GetInstance().SetSelectGameSlot(null, RuneManager.GetInstance().m_SelectRuneSlotIndex, INVENTORY.TInventory.enRuneEquip);

        GameUIManager.instance.ShowWindow("feijian_fuwen_level_panel", true);
    }

    /// <summary>
    /// Passes the bag slot index as text to goldbag_panel; HandleChangeNameBookUse does the same
    /// for rename_panel.
    /// </summary>
    private void HandleGoldenBagUse(INVENTORY.TInvLocation tInvLoc)
    {
        if (tInvLoc == null)
            return;

        int nSlot = tInvLoc.Slot;
        List<string> paramList = new List<string>();
        paramList.Add(nSlot.ToString());
        GameUIManager.instance.ShowWindow("goldbag_panel", true, paramList);
    }

    private void HandleChangeNameBookUse(INVENTORY.TInvLocation tInvLoc)
    {
        if (tInvLoc == null)
            return;

        int nSlot = tInvLoc.Slot;
        List<string> paramList = new List<string>();
        paramList.Add(nSlot.ToString());
        GameUIManager.instance.ShowWindow("rename_panel", true, paramList);
    }

    /// <summary>
    /// Only GoldenBag and ChangeNameBook items have an action; other item types do nothing.
    /// </summary>
    private void HandleTipSpecialItemUse(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (tSlot == null)
            return;

        ItemSheet tSheet = tSlot.GetSheet();
        if (tSheet == null)
            return;

        switch (tSheet.m_ItemType)
        {
            case TItemType.GoldenBag:
                HandleGoldenBagUse(tInvLoc);
                break;
            case TItemType.ChangeNameBook:
                HandleChangeNameBookUse(tInvLoc);
                break;
        }
    }

    private void HandleTipRecharge(object param)
    {
        if(param == null)
            return;
    }

    /// <summary>
    /// Opens the equipment background panel in produce mode for this item, but only while the
    /// HeCheng window is open; otherwise message 19 is shown and nothing opens.
    /// </summary>
    private void HandleTipEquipGuide(object param)
    {
        INVENTORY.TInvLocation tInvLoc = param as INVENTORY.TInvLocation;
        if (tInvLoc == null)
            return;

        GameItemSlot tSlot = PlayerInvManager.GetInstance().GetItem(tInvLoc);
        if (tSlot == null)
            return;

        ItemSheet tSheet = tSlot.GetSheet();
        if (tSheet == null || tSheet.sheetID == null)
            return;

        bool isWindowOpen = UIController.GetInstance().IsWindowOpened(Window.HeCheng);
        if (!isWindowOpen)
        {
            UIController.GetInstance().ShowMesage(19);
            return;
        }

        EquipBackgroundData equipData = new EquipBackgroundData();
        EquipProduceData produceData = new EquipProduceData();
        produceData.m_CurrLoc = tInvLoc;
        produceData.m_CurEquipProduceType = EquipProduceType.ETP_Equip;

        equipData.m_ShowParam = produceData;
        equipData.m_OperateType = EquipOperateType.EOT_Produce;

        GameUIManager.instance.ShowWindow("equip_background_panel", true, equipData);
    }

    /// <summary>
    /// Item tooltip with no buttons and no handler parameter.
    /// </summary>
    void HandleOtherCharItemInfo(List<GameItemEx> itemList)
    {
        OpenItemToolTip(mCurItemPlaceType, itemList, null, null);
    }

    /// <summary>
    /// Uses the place and location saved by ShowItemToolTip to choose buttons, and stores that
    /// location as the tooltip's handler parameter.
    /// </summary>
    void HandleItemInfo(List<GameItemEx> itemList)
    {
        CTipBtnCSS tipButton = GetTipButton(mCurItemPlaceType, mCurInvLoc);
        OpenItemToolTip(mCurItemPlaceType, itemList, tipButton, mCurInvLoc);
    }

    /// <summary>
    /// The first event parameter is a sheet ID as decimal text, such as "1001", parsed to a uint
    /// and looked up in SheetManager. Text that does not parse is logged and nothing is shown; a
    /// found sheet is shown through CommonTipsManager, not this class's own tips panel.
    /// </summary>
    void OnItemTipShow(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
            return;
        String strItemSheelName = String.Empty;
        eve.GetParameterString(ref strItemSheelName, 0);

        ItemSheet tItemSheet = null;
        try
        {
            uint nItemID = System.Convert.ToUInt32(strItemSheelName);
            tItemSheet = SheetManager.GetInstance().GetItemSheet(nItemID);
        }
        catch (Exception ex)
        {
            DebugLog.LogException(ex.Message);
        }

        if (tItemSheet == null)
            return;

        CommonTipsManager.GetInstance().ShowItemToolTip(tItemSheet,ShowTipsType.STT_ItemSheet);
    }

    /// <summary>
    /// Shows the first event parameter as a plain tip with no buttons; an empty string shows
    /// nothing.
    /// </summary>
    void OnTipShow(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
            return;
        String strTip = string.Empty;
        eve.GetParameterString(ref strTip, 0);
        if (String.IsNullOrEmpty(strTip))
            return;

        OpenToolTip(strTip, null, null, TTipPlaceType.enNB);
    }

    public INVENTORY.TInvLocation GetCurInvLoc()
    {
        return mCurInvLoc;
    }

    /// <summary>
    /// Orange, Shen and Sheng share the orange colour; classes not listed leave the label's colour
    /// as it was.
    /// </summary>
    public void SetLabelColor(UILabel label, TItemClass mclass)
    {
        if (label == null)
            return;
        switch (mclass)
        {
            case TItemClass.White:
                label.color = Color.white;
                break;
            case TItemClass.Green:
                label.color = PkgSetting.ClassGreen;
                break;
            case TItemClass.Blue:
                label.color = PkgSetting.ClassBlue;
                break;
            case TItemClass.Purple:
                label.color = PkgSetting.ClassPurple;
                break;
            case TItemClass.Orange:
            case TItemClass.Shen:
            case TItemClass.Sheng:
                label.color = PkgSetting.ClassOrange;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Level N reads entry N - 1 of the level-up table named by the item, so a level 3 rune in a
    /// 5-entry table returns tInfo[2].LevelUpExp. Level 0, a level past the table (6 here), a
    /// missing table or a null entry return 0.
    /// </summary>
    public uint GetRuneExp(BellaZo.ItemSheet itemSheet)
    {
        if (itemSheet == null)
            return 0;
        var sheet = SheetManager.GetInstance().GetSheetByName(itemSheet.GetRunemLevelUpTable()) as BellaZo.MountRuneLevelUpSheet;
        if (sheet == null)
            return 0;
        BellaZo.DfnRuneLevelUpInfo[] tInfo = sheet.GetLevelUpInfoList();
        if (tInfo == null || tInfo.Length == 0)
            return 0;

        int nRuneLevel = itemSheet.GetRuneLevel();
        if ((nRuneLevel - 1) >= tInfo.Length || nRuneLevel == 0 || tInfo[nRuneLevel - 1] == null)
            return 0;
        return (uint)tInfo[nRuneLevel - 1].LevelUpExp;
    }

    /// <summary>
    /// Place and location of the tooltip last opened by ShowItemToolTip, read by HandleItemInfo and
    /// GetCurInvLoc.
    /// </summary>
    private TTipPlaceType mCurItemPlaceType;
    private INVENTORY.TInvLocation mCurInvLoc;
    /// <summary>
    /// Item awaiting sale confirmation, set by HandleTipSell and read by OnSendDisintegrate; it is
    /// not cleared after use, so a later confirmation acts on the last item offered for sale.
    /// </summary>
    private INVENTORY.TInvLocation mTInvLoc;
    /// <summary>
    /// Button sets from button_css, searched by key in insertion order.
    /// </summary>
    private List<CTipBtnCSS> mBtnCSSList;

    /// <summary>
    /// Indexed by TTipPlaceType value; null before LoadConfig, as is mItemUseConfigList.
    /// </summary>
    private CTipConfig[] mTipConfigList;
    private CUseConfigList mItemUseConfigList;

    private CTipShowParam mTipShowParam;
    /// <summary>
    /// Battle scores for the tooltips last built by OpenItemToolTip, one per tooltip string in the
    /// same order.
    /// </summary>
    private List<int> mRuneBattleScoreList = new List<int>();
}
