/*
 * Keeps per-level VIP data and the latest VIP card and season card notices, and answers
 * level-based queries for UI and game code. Init loads two sheets: the experience table sets the
 * highest level, and the limit table supplies one row per VIP level, indexed directly by level. A
 * config loader fills the VIP card reward list from XML and calls Clear when configs are reset.
 * Most lookups return 0, false or null when data is missing. The "Next" methods scan upward from a
 * level for the first row where a value changes and report that level back through a ref argument.
 * The text methods wrap the results in localized format strings.
 */
using System.Collections.Generic;
using Common;
using LitJson;
using System;
using UnityEngine;
using System.IO;

using T3GameClient;
using System.Xml;
using GalsaTix;

public class VipManager : T3GameClient.Singleton<VipManager>
{
    /// <summary>
    /// Experience per VIP level, indexed by level; its length minus one is the maximum level
    /// reported by GetVipMaxLevel.
    /// </summary>
    private long[] mVipExp;
    /// <summary>
    /// Descriptions shifted by one level: index i holds the description of table row i + 1, so
    /// level 1 sits at index 0 and row 0 has no entry.
    /// </summary>
    private string[] mVipDescription;
    /// <summary>
    /// Limit rows indexed directly by VIP level, starting with row 0 for level 0; every per-level
    /// getter below reads from it.
    /// </summary>
    private BellaZo.DfnVipLimit[] mTable;

    private ObserverWithValue mFriendUpperLimitObserver = new ObserverWithValue();
    private ZentaRix.PBMsgRoboletInfo mPBRoboletInfo;
    private ZentaRix.PBMsgQuarterCardNotice mPBSeasonInfo;

    /// <summary>
    /// Refilled on each load of the reward config and emptied by Clear; GetVipCardReward hands out
    /// this same list instance.
    /// </summary>
    private List<VipRewardInfo> mVipCardRewardInfo = new List<VipRewardInfo>();

    /// <summary>
    /// Stores the notice before the null check, so a null notice clears the cached card and later
    /// getters fall back to their defaults. A null notice returns before the red-dot refresh and
    /// the change event. A new card opens the welfare panel on its VIP card page, passing the page
    /// number as a string parameter.
    /// </summary>
    public void OnVipCardChanged(ref ZentaRix.PBMsgRoboletInfo pbInfo)
    {
        mPBRoboletInfo = pbInfo;
        if (mPBRoboletInfo == null) return;

        if (mPBRoboletInfo.is_new == true)
        {
            List<string> param = new List<string>();
            param.Add(((int)GameUIManager.enumWelfarePage.VIPCard).ToString());
            GameUIManager.instance.ShowWindow ("welfare_panel", true, param);
        }

        WelfareManager.GetInstance ().RefreshAllRedDot ();

        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(
            GameEventID.GEVipCardChange);
    }

    public ZentaRix.PBMsgRoboletInfo GetRoboletInfo()
    {
        return mPBRoboletInfo;
    }

    /// <summary>
    /// Follows the same steps as OnVipCardChanged: it opens the same welfare page and raises the
    /// same GEVipCardChange event, so listeners cannot tell the two card kinds apart by event ID.
    /// </summary>
    public void OnSeasonCardChanged(ZentaRix.PBMsgQuarterCardNotice pbInfo)
    {
        mPBSeasonInfo = pbInfo;
        if (mPBSeasonInfo == null) return;

        if (mPBSeasonInfo.is_new == true)
        {
            List<string> param = new List<string>();
            param.Add (((int)GameUIManager.enumWelfarePage.VIPCard).ToString ());
            GameUIManager.instance.ShowWindow ("welfare_panel", true, param);
        }

        WelfareManager.GetInstance ().RefreshAllRedDot ();

        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(
            GameEventID.GEVipCardChange);
    }

    public ZentaRix.PBMsgQuarterCardNotice GetSeasonInfo()
    {
        return mPBSeasonInfo;
    }

    /// <summary>
    /// Reset does nothing here, so the sheets are read right away. The reward XML arrives later,
    /// whenever the config loader calls the delegate registered below.
    /// </summary>
    public void Init()
    {
        Reset();
        InitSheet();
        // The first delegate receives the raw XML text of the reward config. The second, Clear, is
        // what the loader calls when it clears configs.
        ConfigLoaderManager.GetInstance().AddLoadConfigFunction(EConfigID.eCVipCardReward, "everyday_reward", new ConfigLoaderManager.LoadDelegate(this.LoadVipCardRewardConfig), new ConfigLoaderManager.VoidDelegate(this.Clear));
    }
    public void Reset()
    {
    }
    /// <summary>
    /// Drops the experience and description arrays and the reward list but keeps mTable. After
    /// this, GetVipMaxLevel returns 0 until the sheets are read again, and GetDescriptionArray
    /// rebuilds the descriptions by calling InitSheet.
    /// </summary>
    public void Clear()
    {
        mVipExp = null;
        mVipDescription = null;
        if (mVipCardRewardInfo != null)
        {
            mVipCardRewardInfo.Clear();
        }
    }
    private void Load()
    {
    }
    /// <summary>
    /// Reads each sheet on its own: if a sheet is missing, its fields keep their earlier values
    /// instead of being cleared.
    /// </summary>
    public void InitSheet()
    {
        BellaZo.XpTableSheet sheet = SheetManager.GetInstance().GetSheetByName("viplevel.xp_table") as BellaZo.XpTableSheet;
        if (sheet != null)
        {
            mVipExp = sheet.Exp;
        }

        BellaZo.VipLimitTableSheet vipSheet = SheetManager.GetInstance().GetSheetByName("vip_limit.vip_limit_table") as BellaZo.VipLimitTableSheet;
        if (vipSheet != null && vipSheet.Table != null)
        {
            this.mTable = vipSheet.Table;

            // A table with rows for levels 0 to 15 has 16 entries, which gives 15 descriptions for
            // levels 1 to 15.
            int vipLvlCount = vipSheet.Table.Length - 1;
            mVipDescription = new string[vipLvlCount];

            for (int i = 0; i < vipLvlCount; i++)
            {
                // A null row leaves its description slot null rather than failing.
                if (vipSheet.Table[i + 1] == null) continue;
                mVipDescription[i] = vipSheet.Table[i + 1].Description;
            }
        }
    }

    /// <summary>
    /// Returns the percentage bonus for the given type at the user's current level, or 0 if the
    /// table, the user, the row or the slot is missing. The type is one-based: a type value of 2
    /// reads slot 1.
    /// </summary>
    public uint getBonusBaseOnVipLevel(EVipAddExpType type)
    {
        uint nPercent = 0;

        if (this.mTable == null)
        {
            return nPercent;
        }

        UserEntity entity = EntityManager.GetInstance().GetUserEntity();
        if (entity == null)
        {
            return nPercent;
        }
        uint level = entity.GetVipLevelValue();

        if (level >= this.mTable.Length)
        {
            return nPercent;
        }

        BellaZo.DfnExpAdd[] expAddArr = this.mTable[level].ExpAddArray;

        if (expAddArr == null)
        {
            return nPercent;
        }

        // Casting to uint turns a type value of 0 into a very large index, so the single
        // comparison rejects both zero and values past the end.
        if ((uint)((int)type - 1) >= expAddArr.Length)
        {
            return nPercent;
        }

        if (expAddArr[(int)type - 1] != null)
        {
            nPercent = expAddArr[(int)type - 1].ExpBonus;
        }

        return nPercent;
    }

    /// <summary>
    /// Looks for the next level where this bonus differs from the current one. On a hit, it sets
    /// level to that level, sets isMax to false and returns the new bonus. Otherwise it returns the
    /// current bonus, and level is written only when the user is already at the maximum.
    /// </summary>
    public uint getNexBonusOnVipLevel(EVipAddExpType type, ref uint level , ref bool isMax)
    {
         uint baseValue = getBonusBaseOnVipLevel(type);

         uint nextValue = baseValue;

         UserEntity entity = EntityManager.GetInstance().GetUserEntity();

         if (entity == null)
         {
             return nextValue;
         }

         uint curLevel = entity.GetVipLevelValue();

         if (curLevel >= this.mTable.Length)
         {
             return nextValue;
         }

         // The maximum comes from the experience table, not the limit table, so the two tables
         // must agree on the level count.
         if (curLevel == this.GetVipMaxLevel())
         {
             isMax = true;
             level = curLevel;
             return nextValue;
         }

         // The scan starts at the current level, whose bonus equals baseValue. With bonuses
         // 0,0,5,10 and current level 1, row 1 matches and sets isMax to true, then row 2 differs,
         // giving level 2, bonus 5 and isMax false.
         for (int i = (int)curLevel; i < this.GetVipMaxLevel(); ++i)
         {
             if (this.mTable[i] == null)
             {
                 continue;
             }

             BellaZo.DfnExpAdd[] expAddArr = this.mTable[i].ExpAddArray;

             if (expAddArr == null)
             {
                 continue;
             }

             if ((uint)((int)type - 1) >= expAddArr.Length)
             {
                 continue;
             }

             if (expAddArr[(int)type - 1] == null)
             {
                 continue;
             }

             if (expAddArr[(int)type - 1].ExpBonus != baseValue)
             {
                 level = (uint)i;
                 nextValue = expAddArr[(int)type - 1].ExpBonus;
                 isMax = false;
                 break;
             }
             // Set only for rows that were checked and found equal, so if every row is skipped,
             // isMax keeps whatever value the caller passed in.
             isMax = true;
         }
        return nextValue;
    }

    /// <summary>
    /// Rebuilds the reward list from scratch. Each Reward element with attributes adds one entry. A
    /// missing Name or Number attribute leaves that field at its default, and the entry is still
    /// added.
    /// </summary>
    private void LoadVipCardRewardConfig(string xmlText)
    {
        mVipCardRewardInfo.Clear ();
        XmlReader reader = XmlReader.Create (new StringReader (xmlText));

        while (reader.Read())
        {
            // MoveToContent skips whitespace, comments and similar nodes, so only real elements
            // are tested by name.
            if (reader.MoveToContent () == XmlNodeType.Element && reader.Name == "Reward" && reader.HasAttributes) {
                VipRewardInfo vipReward = new VipRewardInfo ();
                if (reader.GetAttribute ("Name") != null) {
                    vipReward.name = reader.GetAttribute ("Name");
                }
                if (reader.GetAttribute ("Number") != null) {
                    vipReward.number = reader.GetAttribute ("Number");
                }
                mVipCardRewardInfo.Add (vipReward);
            }
        }
        reader.Close ();
    }

    /// <summary>
    /// Fourteen experience entries give a maximum level of 13. Before loading, or after Clear, it
    /// returns 0.
    /// </summary>
    public int GetVipMaxLevel()
    {
        if (null != mVipExp)
        {
            return (mVipExp.Length - 1);
        }
        return 0;
    }
    /// <summary>
    /// Rebuilds the descriptions from the sheets when Clear has dropped them. It can still return
    /// null if the limit sheet is unavailable.
    /// </summary>
    public string[] GetDescriptionArray()
    {
        if (null == mVipDescription)
        {
            InitSheet();
        }
        return mVipDescription;
    }
    /// <summary>
    /// Accepts level 0. GetVipRealExpByLvl below differs only in returning 0 for level 0.
    /// </summary>
    public int GetVipExpByLvl(int lvl)
    {
        if (mVipExp == null || lvl < 0 || lvl >= mVipExp.Length)
        {
            return 0;
        }
        return (int)mVipExp[lvl];
    }

    public int GetVipRealExpByLvl(int lvl)
    {
        if (mVipExp == null || lvl <= 0 || lvl >= mVipExp.Length)
        {
            return 0;
        }
        return (int)mVipExp[lvl];
    }

    /// <summary>
    /// Like the getters that follow, returns 0 (false or null for other return types) when the
    /// table is not loaded, the level is out of range or the row is null.
    /// </summary>
    public uint GetKunLunUseTimesByLvl(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].KunLunUseTimes;
    }

    public uint GetExtraCradTimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].ExtraCradTimes;
    }
    public uint GetGainHonorTimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].GainHonorTimes;
    }
    public VipRewardInfo GetVIPLoginGift(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return null;
        }

        // The gift is stored as name and count separated by one colon. Any other number of parts
        // returns null.
        string[] str = mTable[lvl].VIPLoginGift.Split(new char[]{':'});
        if (str.Length != 2) return null;

        return new VipRewardInfo{ name = str[0], number = str[1] };
    }
    /// <summary>
    /// Finds the first higher level whose gift string differs from the given level's gift, and sets
    /// lvl to it. If no later level differs, nextGift stays empty, Split gives a single part, null
    /// is returned and lvl is left unchanged.
    /// </summary>
    public VipRewardInfo GetNextVipLoginGift(ref int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return null;
        }
        string nextGift = string.Empty;
        int i = lvl + 1;
        for ( ; i < mTable.Length; i++)
        {
            if (mTable[lvl].VIPLoginGift != mTable[i].VIPLoginGift)
            {
                nextGift = mTable[i].VIPLoginGift;
                break;
            }
        }

        string[] str = nextGift.Split(new char[]{':'});
        if (str.Length != 2) return null;

        lvl = i;
        return new VipRewardInfo{ name = str[0], number = str[1] };
    }
    public uint GetGetEnergyByLvl(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].GetEnergyValue;
    }
    /// <summary>
    /// Moves lvl to the first level whose energy value is strictly greater, and returns the value
    /// at the final lvl. If none is greater, it returns the current level's value and lvl is
    /// unchanged. Starting at lvl itself does no harm, because a row is never greater than itself.
    /// </summary>
    public uint GetNextGetEnergy(ref int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        for (int i = lvl; i < mTable.Length; i++)
        {
            if (mTable[i].GetEnergyValue > mTable[lvl].GetEnergyValue)
            {
                lvl = i;
                break;
            }
        }
        return mTable[lvl].GetEnergyValue;
    }
    /// <summary>
    /// Whether GetNextGetEnergy moved lvl decides which message is shown. The format receives the
    /// VIP icon text for the higher level and that level's energy value.
    /// </summary>
    public string GetEnergyDesc(int lvl)
    {
        string text = string.Empty;
        int curLv = lvl;
        uint nextValue = GetNextGetEnergy(ref lvl);
        if (lvl != curLv)
        {
            string vipLvl = GetVipText(lvl);
            text = string.Format(StringManagerParser.instance().GetStaticStringVal("MoreEnergyGet"), vipLvl, nextValue);
        }
        else
        {
            text = StringManagerParser.instance().GetStaticStringVal("NoMoreEnergyGet");
        }

        return text;
    }
    public uint GetGiveEnergyByLvl(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].GiveEnergyValue;
    }
    /// <summary>
    /// Works the same way as GetNextGetEnergy, but on the give-energy column.
    /// </summary>
    public uint GetNextGiveEnergy(ref int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        for (int i = lvl; i < mTable.Length; i++)
        {
            if (mTable[i].GiveEnergyValue > mTable[lvl].GiveEnergyValue)
            {
                lvl = i;
                break;
            }
        }
        return mTable[lvl].GiveEnergyValue;
    }
    public string GiveEnergyDesc(int lvl)
    {
        string text = string.Empty;
        int curLv = lvl;
        uint nextValue = GetNextGiveEnergy(ref lvl);
        if (lvl != curLv)
        {
            string vipLvl = GetVipText(lvl);
            text = string.Format(StringManagerParser.instance().GetStaticStringVal("MoreEnergyGive"), vipLvl, nextValue);
        }
        else
        {
            text = StringManagerParser.instance().GetStaticStringVal("NoMoreEnergyGive");
        }
        return text;
    }
    public bool GetCanAskForteammates(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return false;
        }
        return mTable[lvl].AskForTeammates;
    }
    public bool GetCanBuyPVETimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return false;
        }
        return mTable[lvl].BuyPVETimes;
    }
    public bool GetCanBuyChallengeTimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return false;
        }
        return mTable[lvl].BuyChallengeTimes;
    }
    public uint GetTeamPvEBuyTimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].TeamPvETimes;
    }
    public uint GetDungeonBuyTimes(int lvl)
    {
        if ( mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null )
        {
            return 0;
        }
        return mTable[lvl].DungeonResetTimes;
    }

    /// <summary>
    /// Unlike the energy versions, it starts at lvl + 1 and returns 0 when no higher level has more
    /// purchases, with lvl unchanged. With counts 1,1,3 and lvl 0, it returns 3 and sets lvl to 2.
    /// </summary>
    public uint GetNextTeamPvEBuyTimes(ref int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        int curLevel = lvl;
        for (int i = curLevel + 1; i < mTable.Length; i++)
        {
            if (mTable[i].TeamPvETimes > mTable[curLevel].TeamPvETimes)
            {
                lvl = i;
                return mTable[i].TeamPvETimes;
            }
        }
        return 0;
    }

    public uint GetTowerBuyTimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].TowerBuyTimes;
    }

    /// <summary>
    /// Follows the same rule as GetNextTeamPvEBuyTimes, on the tower purchase count.
    /// </summary>
    public uint GetNextTowerBuyTimes(ref int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        int curLevel = lvl;
        for (int i = curLevel + 1; i < mTable.Length; i++)
        {
            if (mTable[i].TowerBuyTimes > mTable[curLevel].TowerBuyTimes)
            {
                lvl = i;
                return mTable[i].TowerBuyTimes;
            }
        }
        return 0;
    }

    public uint GetGoldenBagTotalTimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].GoldenBagTotalTimes;
    }

    /// <summary>
    /// Follows the same rule, on the total golden bag count.
    /// </summary>
    public uint GetNextGoldenBagTotalTimes(ref int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        int curLevel = lvl;
        for (int i = curLevel + 1; i < mTable.Length; i++)
        {
            if (mTable[i].GoldenBagTotalTimes > mTable[curLevel].GoldenBagTotalTimes)
            {
                lvl = i;
                return mTable[i].GoldenBagTotalTimes;
            }
        }
        return 0;
    }

    public uint GetGoldenBagFreeTimes(int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }
        return mTable[lvl].GoldenBagFreeTimes;
    }

    /// <summary>
    /// Follows the same rule, on the free golden bag count.
    /// </summary>
    public uint GetNextGoldenBagFreeTimes(ref int lvl)
    {
        if (mTable == null || lvl < 0 || lvl >= mTable.Length || mTable[lvl] == null)
        {
            return 0;
        }

        int curLevel = lvl;
        for (int i = curLevel + 1; i < mTable.Length; i++)
        {
            if (mTable[i].GoldenBagFreeTimes > mTable[curLevel].GoldenBagFreeTimes) 
            {
                lvl = i;
                return mTable[i].GoldenBagFreeTimes;
            }
        }
        return 0;
    }

    /// <summary>
    /// Reflects only the most recent VIP card notice, and is false before any notice or after a
    /// null one.
    /// </summary>
    public bool GetVipCardActived()
    {
        if (null == mPBRoboletInfo)
            return false;

        return mPBRoboletInfo.active;
    }

    public uint GetVipCardExpiration()
    {
        if (null == mPBRoboletInfo)
            return 0;

        return mPBRoboletInfo.expiration;
    }

    public bool GetHasVipCardGift()
    {
        if (null == mPBRoboletInfo)
            return false;

        return mPBRoboletInfo.has_gift;
    }

    /// <summary>
    /// True only when the card is active and also has a gift waiting.
    /// </summary>
    public bool IsGetCardGift() {
        if (null == mPBRoboletInfo)
            return false;

        if ( mPBRoboletInfo.active == true && mPBRoboletInfo.has_gift == true ) {
            return true ;
        }
        return false ;
    }

    public List<VipRewardInfo> GetVipCardReward() {
        return mVipCardRewardInfo;
    }

    /// <summary>
    /// Returns the first level whose extra card count exceeds curTimes. With counts 0,1,1,2 and
    /// curTimes 1, that is level 3. It also returns 0 when no level qualifies, which looks the same
    /// as a match at level 0.
    /// </summary>
    public int GetNextExtraCardVip(uint curTimes)
    {
        for (int i = 0; i < mTable.Length; i++)
        {
            if (mTable[i].ExtraCradTimes > curTimes)
            {
                return i;
            }
        }
        return 0;
    }

    /// <summary>
    /// Builds a rich-text image tag for the user's level by appending the level number, so level 3
    /// uses the vip3 image. Returns empty text if there is no user.
    /// </summary>
    public string GetMyVipText()
    {
        string vip = string.Empty;
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return vip;
        }
        int level = userInfo.GetVipLevelValue();
        vip = "<I=1,80,34>#vip:vip" + level + "</I>";

        return vip;
    }
    /// <summary>
    /// Same tag as GetMyVipText, except that level 0 or below uses a separate tag that carries no
    /// level number.
    /// </summary>
    public string GetMyVipTextEx()
    {
        string vip = string.Empty;
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return vip;
        }
        int level = userInfo.GetVipLevelValue();
        if (level<=0)
        {
            return "<I=1,72,34>#vip:vip</I>";
        }
        else
        {
            vip = "<I=1,80,34>#vip:vip" + level + "</I>";
        }
        return vip;
    }

    public string GetVipText(int level)
    {
        string vip = string.Empty;
        vip = "<I=1,80,34>#vip:vip" + level + "</I>";
        return vip;
    }

    /// <summary>
    /// Formats the current level's team PvE purchase count next to the user's VIP icon.
    /// </summary>
    public string GetBuyTimsText()
    {
        string buyTimes = string.Empty;
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return buyTimes;
        }
        int level = userInfo.GetVipLevelValue();
        uint times = GetTeamPvEBuyTimes(level);
        string vip = GetVipText(level);
        buyTimes = string.Format(StringManagerParser.instance().GetStaticStringVal("VipBuyTims"), vip, times);

        return buyTimes;
    }
    /// <summary>
    /// If no higher level raises the purchase count, curLevel stays at the user's level and the "no
    /// more" message is shown instead.
    /// </summary>
    public string GetNextBuyTimsText()
    {
        string text = string.Empty;
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return text;
        }
        int level = userInfo.GetVipLevelValue();
        int curLevel = level;

        uint times = GetNextTeamPvEBuyTimes(ref curLevel);
        string vip = GetVipText(curLevel);

        if (level == curLevel)
        {
            text = StringManagerParser.instance().GetStaticStringVal("NoVipBuyTims");
        }
        else
        {
            text = string.Format(StringManagerParser.instance().GetStaticStringVal("VipBuyTims"), vip, times);
        }

        return text;
    }

    public string GetTowerBuyTimsText()
    {
        string buyTimes = string.Empty;
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return buyTimes;
        }
        int level = userInfo.GetVipLevelValue();
        uint times = GetTowerBuyTimes(level);
        string vip = GetVipText(level);
        buyTimes = string.Format(StringManagerParser.instance().GetStaticStringVal("VipBuyTims"), vip, times);

        return buyTimes;
    }

    public string GetNextTowerBuyTimsText()
    {
        string text = string.Empty;
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return text;
        }
        int level = userInfo.GetVipLevelValue();
        int curLevel = level;

        uint times = GetNextTowerBuyTimes(ref curLevel);
        string vip = GetVipText(curLevel);

        if (level == curLevel)
        {
            text = StringManagerParser.instance().GetStaticStringVal("NoVipBuyTims");
        }
        else
        {
            text = string.Format(StringManagerParser.instance().GetStaticStringVal("VipBuyTims"), vip, times);
        }

        return text;
    }

    /// <summary>
    /// Both lookups share curLevel. If the total count rises at some level, the free-count search
    /// starts after that level and compares against that level's free count. The "already max" text
    /// appears only when neither lookup moved curLevel.
    /// </summary>
    public string GetNextGoldenBagTimsText()
    {
        string text = string.Empty;
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return text;
        }
        int level = userInfo.GetVipLevelValue();
        int curLevel = level;

        uint totalTimes = GetNextGoldenBagTotalTimes(ref curLevel);
        uint freeTimes = GetNextGoldenBagFreeTimes(ref curLevel);
        string vip = GetVipText(curLevel);

        if (level == curLevel)
        {
            text = StringManagerParser.instance().GetStaticStringVal("AlreMaxVipLevel");
        }
        else
        {
            text = string.Format(StringManagerParser.instance().GetStaticStringVal("VipGoldenBagTims"), vip, totalTimes, freeTimes);
        }

        return text;
    }



    /// <summary>
    /// Raises a friend-limit change event that carries only the new value; oldValue is not passed
    /// on.
    /// </summary>
    private void OnUpdateFriendUpperLimit(long newValue, long oldValue)
    {
        ClientEvent evt = ClientEventManager.GetInstance().AddEvent(GameEventID.GEFriendUpperLimitChange);
        if (null != evt)
        {
            evt.SetID(GameEventID.GEFriendUpperLimitChange);
            evt.AddParameter(newValue);
        }
    }
    /// <summary>
    /// Adds the flag as the event's only parameter. If the event manager returns no event, nothing
    /// happens.
    /// </summary>
    public void SendStateEvent(bool bOk)
    {
        ClientEvent evt = ClientEventManager.GetInstance().AddEvent(GameEventID.GELoginMissionStateChange);
        if (null == evt)
        {
            return;
        }
        evt.AddParameter((object)bOk);
    }

    /// <summary>
    /// Passes the request straight to the VIP message layer; the reply is handled outside this
    /// class.
    /// </summary>
    public void GainVipLoginGift()
    {
        LorvoNor.MsgVip.GainVipLoginGift();
    }

    public void VipLoginGiftStateRequest()
    {
        LorvoNor.MsgVip.VipLoginGiftStateRequest();
    }

    /// <summary>
    /// Needs a user entity to exist even though the level is passed in, and returns 0 if there is
    /// none or if the row is missing.
    /// </summary>
    public uint GetFormationCoef(uint vipLevel)
    {
        UserEntity userInfo = EntityManager.GetInstance().GetUserEntity();
        if (userInfo == null)
        {
            return 0;
        }

        if (this.mTable == null || vipLevel < 0 || vipLevel >= this.mTable.Length || this.mTable[vipLevel] == null)
        {
            return 0;
        }
        return this.mTable[vipLevel].FormationCoef;
    }
}
