/*
 * Prices in-game purchases per consume function against the local player's balances, then decides
 * whether to run, confirm or refuse them. Build fills a fixed table of CVitem entries from the
 * VItem sheet; each entry holds a main consume type and an ordered list of replacement types.
 * ChangeExChangeRate fills a square table of whole-number ratios between consume types.
 * WantConsume and GetWantConsumePrice look up the entry and let GetVItemPrice spend the main
 * balance first and then walk the replacements through the ratio table; the resulting
 * CConsumePrice list is rendered as rich text before the caller's delegates run or AffrimManager
 * windows open. The constructor runs Init, which allocates both tables, so Build and the rate
 * calls work on the arrays created there, and Init also hooks AffrimManager so confirmation
 * toggles reach mNeedConfirmed.
 */
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using Common;
using GalsaTix;

public class VItemManager : Singleton<VItemManager>
{
    private const float RequestInternelProtect = 0f;               // 停止为VItem系统频繁刷新数据
    /// <summary>
    /// Number of TConsumeType values handled. Any type whose int value is at or above it is
    /// rejected, skipped or rendered empty by the checks in this class, and it sizes both
    /// dimensions of ConvertTable.
    /// </summary>
    private const int ConsumeTypeCount = 23;
    /// <summary>
    /// Number of VItemTable slots. A TConsumeFunction value is used directly as the slot index, so
    /// functions at or above this count never have an entry.
    /// </summary>
    private const int ConsumeFunctionCount = 1024;

    /// <summary>
    /// Selects which built-in fallback text DefaultNoCanAfford uses when the sheet gives no
    /// can-not-afford tip, according to whether the item offered replacement types.
    /// </summary>
    public enum CanNotAffordTipType
    {
        HaveNoReplace = 0,
        HaveReplace,
    }

    /// <summary>
    /// Lets WantConsume callers build their own confirmation text from the rendered price string
    /// instead of using the vitem_consume template.
    /// </summary>
    public delegate string HandleGetConsumeTip(string price);

    /// <summary>
    /// One line of a computed price: a consume type and the amount of it to pay. A list of these,
    /// concatenated through ToString, forms the price text shown to the player.
    /// </summary>
    public class CConsumePrice
    {
        public Common.TConsumeType type;
        public int count;
        public CConsumePrice()
        {
        }

        /// <summary>
        /// The three money types use MoneyManger's price formatting, and four other types put an
        /// inline icon tag before the plain count. Every other type, including any at or above
        /// ConsumeTypeCount, yields an empty string, so it drops out of a concatenated price.
        /// </summary>
        public override string ToString()
        {
            if (((int)type) >= ConsumeTypeCount)
            {
                return string.Empty;
            }
            string str = string.Empty;
            switch (type)
            {
                case Common.TConsumeType.BoundMoney:
                    str += Singleton<MoneyManger>.GetInstance().GetPriceText(T3MoneyType.BOUND_MONEY, count);
                    break;
                case Common.TConsumeType.UnBoundYuanBao:
                    str += Singleton<MoneyManger>.GetInstance().GetPriceText(T3MoneyType.UNBOUND_YUANBAO, count);
                    break;
                case Common.TConsumeType.BoundYuanBao:
                    str += Singleton<MoneyManger>.GetInstance().GetPriceText(T3MoneyType.BOUND_YUANBAO, count);
                    break;
                case Common.TConsumeType.LingQi:
                    str += "<I=1,34,34>#ui_icon_1:lingqi</I>";
                    str += count.ToString();
                    break;
                case Common.TConsumeType.ZhenQi:
                    str += "<I=1,34,34>#ui_icon_1:zhenqi</I>";
                    str += count.ToString();
                    break;
                case Common.TConsumeType.YouQingPoints:
                    str += "<I=1,30,30>#item_1:xin</I>";
                    str += count.ToString();
                    break;
                case Common.TConsumeType.UnBoundMoney:
                    str += "<I=1,34,34>#ui_icon_1:tongqian</I>";
                    str += count.ToString();
                    break;
                default:
                    str = string.Empty;
                    break;
            }
            return str;
        }
    }

    /// <summary>
    /// Settings for one consume type within a VItem: whether paying with it needs confirmation,
    /// plus the sheet texts for the confirm prompt and the can-not-afford prompt.
    /// </summary>
    public class CConsume
    {
        public TConsumeType ConsumeType;
        public bool NeedConfirm;
        public string ConsumeTip;
        public string CanNotAffordTip;

        public CConsume()
        {
        }

        /// <summary>
        /// A null row resets the entry to TConsumeType.None, with no confirmation and null tips,
        /// instead of leaving earlier values in place.
        /// </summary>
        public void Build(DfnConsume sheet)
        {
            if (sheet == null)
            {
                ConsumeType = TConsumeType.None;
                NeedConfirm = false;
                ConsumeTip = null;
                CanNotAffordTip = null;
                return;
            }

            ConsumeType = (TConsumeType)sheet.ConsumeType;
            // The sheet stores the confirm flag as text, so it goes through SheetSerialCommon's
            // string-to-boolean parsing.
            NeedConfirm = SheetSerialCommon.StringToBoolean(sheet.Confirm);
            ConsumeTip = sheet.ConsumeTip;
            CanNotAffordTip = sheet.CanNotAffordTip;
        }
    }

    /// <summary>
    /// Consume rule for one consume function. The main type is paid first, and replacement types
    /// are tried in array order when the main balance falls short.
    /// </summary>
    public class CVitem
    {
        private CConsume _MainConsume;
        private CConsume[] _ReplaceConsume;

        public CVitem()
        {
        }

        /// <summary>
        /// A null sheet clears both parts. Otherwise each part is written only when the sheet
        /// supplies it, so rebuilding over an existing entry keeps an earlier main consume or
        /// replacement list that the new row leaves out. Calling VItemManager.Clear first resets
        /// them.
        /// </summary>
        public void Build(DfnVItem sheet)
        {
            if (sheet == null)
            {
                _MainConsume = null;
                _ReplaceConsume = null;
                return;
            }

            if (sheet.MainConsume != null)
            {
                _MainConsume = new CConsume();
                _MainConsume.Build(sheet.MainConsume);
            }

            int nCount = sheet.ReplaceConsume == null ? 0 : sheet.ReplaceConsume.Length;
            if (nCount <= 0)
                return;

            // Each slot created here receives a CConsume even when its sheet row is null. That
            // entry then carries TConsumeType.None, so the array built here holds no null entries.
            _ReplaceConsume = new CConsume[nCount];
            for (int i = 0; i < nCount; i++)
            {
                _ReplaceConsume[i] = new CConsume();
                _ReplaceConsume[i].Build(sheet.ReplaceConsume[i]);
            }
        }

        public void Clear()
        {
            _MainConsume = null;
            _ReplaceConsume = null;
        }

        public CConsume MainConsume
        {
            get
            {
                return _MainConsume;
            }
        }

        public CConsume[] ReplaceConsume
        {
            get
            {
                return _ReplaceConsume;
            }
        }
    }

    /// <summary>
    /// Indexed by TConsumeFunction value. A slot stays null until Build sees a sheet record for
    /// that function.
    /// </summary>
    private CVitem[] VItemTable;
    private float mLastRequireTimeStamp = 0f;
    /// <summary>
    /// Square table of ratios indexed [from][to] by consume type. A value n at [a][b] means n units
    /// of a are worth one unit of b, and zero means no conversion is defined in that direction.
    /// </summary>
    private int[][] ConvertTable;
    /// <summary>
    /// Confirmation switch fed by AffrimManager through OnChangeConfirm. When false, WantConsume
    /// skips the confirm window that the sheet asks for, except for the energy function.
    /// </summary>
    private bool mNeedConfirmed = true;
    public VItemManager()
    {
        Init();        
    }

    // 改变两种购买方式的转化比例
    public bool ChangeExChangeRate(TConsumeType headType, TConsumeType tailType, int headCount, int tailCount)
    {
        // Records that headCount units of headType equal tailCount units of tailType. Only whole
        // ratios are stored: the larger count must divide evenly by the smaller, otherwise nothing
        // is written and false comes back. For example, 100 head to 10 tail stores 10 at
        // [head][tail], 10 head to 100 tail stores 10 at [tail][head], and 100 to 30 is refused.
        if ((int)headType >= ConsumeTypeCount || (int)tailType >= ConsumeTypeCount || headType == tailType)
        {
            return false;
        }

        if (headCount <= 0 || tailCount <= 0)
        {
            return false;
        }

        // Equal counts write 1 in both directions. An unequal pair writes only the entry for the
        // larger side and leaves the opposite entry as it was.
        if (headCount == tailCount)
        {
            ConvertTable[(int)headType][(int)tailType] = 1;
            ConvertTable[(int)tailType][(int)headType] = 1;
        }

        if (headCount > tailCount)
        {
            if ((headCount % tailCount) != 0)
                return false;

            ConvertTable[(int)headType][(int)tailType] = headCount / tailCount;
        }

        if (tailCount > headCount)
        {
            if ((tailCount % headCount) != 0)
                return false;

            ConvertTable[(int)tailType][(int)headType] = tailCount / headCount;
        }
        return true;
    }
    /// <summary>
    /// Allocates both tables afresh, discarding any built entries and ratios. It also assigns
    /// OnChangeConfirm as AffrimManager's confirmation callback, replacing whatever was assigned
    /// there before.
    /// </summary>
    public void Init()
    {
        VItemTable = new CVitem[ConsumeFunctionCount];
        ConvertTable = new int[ConsumeTypeCount][];
        for (int i = 0; i < ConsumeTypeCount; i++)
        {
            ConvertTable[i] = new int[ConsumeTypeCount];
            for (int j = 0; j < ConsumeTypeCount; j++)
            {
                ConvertTable[i][j] = 0;
            }
        }
        Singleton<AffrimManager>.GetInstance().OnNeedConfirmed = OnChangeConfirm;
    }

    /// <summary>
    /// Empties each built entry and zeroes every ratio but keeps the arrays and slot objects, so
    /// Build and ChangeExChangeRate can refill them without another Init.
    /// </summary>
    public void Clear()
    {
        if (VItemTable != null)
        {
            for (int i = 0; i < ConsumeFunctionCount; i++)
            {
                if (VItemTable[i] != null)
                {
                    VItemTable[i].Clear();
                }
            }
        }
        ClearExchangeRate();
    }
    public void ClearExchangeRate()
    {
        if (ConvertTable != null)
        {
            for (int i = 0; i < ConsumeTypeCount; i++)
            {
                for (int j = 0; j < ConsumeTypeCount; j++)
                {
                    ConvertTable[i][j] = 0;
                }
            }
        }      
    }

    // 构造VItem消费表
    public void Build()
    {
        // Fetches the VItem sheet by the name configured in client settings. A missing sheet, or
        // one with no records, leaves the table untouched.
        VItemTableSheet sheet = Singleton<SheetManager>.GetInstance().GetSheetByName(xyjClient.Setting.VitemTableSheet) as VItemTableSheet;

        if (sheet == null)
        {
            return;
        }

        int nVItemCount = sheet.GetVItemCount();
        if (nVItemCount <= 0)
        {
            return;
        }
        for (int i = 0; i < nVItemCount; i++)
        {
            DfnVItemRecord vItemRecord = sheet.GetVItemRecord(i);
            if (vItemRecord == null)
            {
                continue;
            }
            // Records whose function index is outside the table, or whose VItem part is missing,
            // are skipped. When several records share an index, each later one builds over the
            // same CVitem.
            int funcIndex = vItemRecord.ConsumeFunction;
            if (funcIndex < 0 || funcIndex >= ConsumeFunctionCount)
            {
                continue;
            }
            DfnVItem vItem = vItemRecord.Vitem;
            if (vItem == null)
            {
                continue;
            }
            if (VItemTable[funcIndex] == null)
            {
                VItemTable[funcIndex] = new CVitem();
            }
            VItemTable[funcIndex].Build(vItem);
        }
    }

    /// <summary>
    /// Returns how much of a consume type the local player holds; every price decision compares
    /// against this value. The four money types come from MoneyManger even without a player entity.
    /// The other known types need the player entity, while Time and unlisted types report 0.
    /// </summary>
    public int GetUserFortuneByConsumeType(TConsumeType consumeType)
    {
        int nFortune = 0;
        // Entity 0 is read as the player. When it is absent or not a UserEntity, every
        // player-based type reports zero.
        UserEntity limitPlayer = Singleton<EntityManager>.GetInstance().GetEntity(0) as UserEntity;
        switch (consumeType)
        {
            case TConsumeType.UnBoundMoney:
                nFortune = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_MONEY);
                break;
            case TConsumeType.BoundMoney:
                nFortune = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
                break;
            case TConsumeType.BoundYuanBao:
                nFortune = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_YUANBAO);
                break;
            case TConsumeType.UnBoundYuanBao:
                nFortune = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO);
                break;
            case TConsumeType.LingQi:
                if (limitPlayer != null)
                {
                    nFortune = Singleton<Riches>.GetInstance().GetRiches(TRichesType.LingQi);
                }
                else
                {
                    nFortune = 0;
                }
                break;
            case TConsumeType.YouQingPoints:
                if (limitPlayer != null)
                {
                    nFortune = Singleton<Riches>.GetInstance().GetRiches(TRichesType.FriendPoint);
                }
                else
                {
                    nFortune = 0;
                }
                break;
            case TConsumeType.Energy:
                if (limitPlayer != null)
                {
                    nFortune = limitPlayer.GetEnergy();
                }
                else
                {
                    nFortune = 0;
                }
                break;
            case TConsumeType.Horn:
                if (limitPlayer != null)
                {
                    // The honor value is converted to int so it compares with integer prices.
                    nFortune = (int)limitPlayer.mPvPHonor;
                }
                else
                {
                    nFortune = 0;
                }
                break;
            case TConsumeType.Time:
                nFortune = 0;
                break;
            case TConsumeType.ZhenQi:
                if (limitPlayer != null)
                {
                    nFortune = (int)limitPlayer.GetZhenQiValue();
                }
                else
                {
                    nFortune = 0;
                }
                break;
            default:
                nFortune = 0;
                break;
        }

        return nFortune;
    }

    /// <summary>
    /// Builds the price shown when the player cannot pay, quoting the shortfall in the last
    /// replacement type. It returns false only for a missing item or main consume, a non-positive
    /// count, or a main type out of range. Every path that returns true leaves exactly one entry:
    /// the shortfall in the replacement type when a ratio exists, otherwise the main type (at the
    /// full count unless the main balance already covers the count).
    /// </summary>
    private bool GetVItemTipPrice(CVitem item, int count, out List<CConsumePrice> totalPrice)
    {
        totalPrice = new List<CConsumePrice>();
        if (item == null || item.MainConsume == null || count <= 0 ||
                        (int)item.MainConsume.ConsumeType >= ConsumeTypeCount)
        {
            return false;
        }

        int nLastCount = count;	  //主消费不够用的数目

        int mainFortuneCount = GetUserFortuneByConsumeType(item.MainConsume.ConsumeType); //玩家当前对应的主消费点数

        if (mainFortuneCount >= count)
        {
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = count;
            totalPrice.Add(resultPrice);
            return true;
        }

        // The main balance only reduces nLastCount here, and the list gets no main-type entry.
        if (mainFortuneCount > 0)
        {
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = mainFortuneCount;
            nLastCount -= mainFortuneCount;
        }

        if (item.ReplaceConsume == null || item.ReplaceConsume.Length == 0)
        {
            //没有替换方式了
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = count;
            totalPrice.Clear();
            totalPrice.Add(resultPrice);
            return true;
        }
        // tip直接取最后一个可以替代的选项
        TConsumeType tipType = item.ReplaceConsume[(item.ReplaceConsume.Length - 1)].ConsumeType;
        if ((int)tipType >= ConsumeTypeCount)
        {
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = count;
            totalPrice.Clear();
            totalPrice.Add(resultPrice);
            return true;
        }   
        // With n main units per replacement unit, the shortfall is rounded up to whole replacement
        // units. For example, count 250 with 30 main held and a ratio of 10 leaves 220, quoted as
        // 22; a shortfall of 225 would be quoted as 23.
        if (ConvertTable[(int)item.MainConsume.ConsumeType][(int)tipType] != 0)
        {
            int nScale = ConvertTable[(int)item.MainConsume.ConsumeType][(int)tipType];
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = tipType;
            resultPrice.count = nLastCount / nScale + ((nLastCount % nScale != 0) ? 1 : 0);
            totalPrice.Add(resultPrice);
        }
        else if(ConvertTable[(int)tipType][(int)item.MainConsume.ConsumeType] != 0)
        {
            int nScale = ConvertTable[(int)tipType][(int)item.MainConsume.ConsumeType];
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = tipType;
            resultPrice.count = nLastCount * nScale ;
            totalPrice.Add(resultPrice);
        }
        else
        {
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = count;
            totalPrice.Clear();
            totalPrice.Add(resultPrice);
        }
        return true;
    }

	/// <summary>
	/// Adds an extra amount of one type to a price list, adding it onto the first non-null entry of
	/// that type or appending a new entry. A null list, an out-of-range type or a negative amount
	/// is rejected, while zero succeeds without changing the list.
	/// </summary>
	private bool AppendAdditionalPrice(TConsumeType tType, int nCount, List<CConsumePrice> priceList)
	{
		if(priceList == null)
		{
			return false;
		}
		
		if((int)tType >= ConsumeTypeCount)
		{
			return false;
		}
		
		if(nCount < 0)
		{
			return false;
		}	
		
		if(nCount == 0)
		{
			return true;
		}
		
		int nPriceListCount = priceList.Count;
		bool bFind = false;
		for(int i = 0; i < nPriceListCount; ++i)
		{
			CConsumePrice tmpsPrice = priceList[i];        
			if(tmpsPrice == null)
			{
				continue;
			}
			if(tmpsPrice.type == tType)
			{
				//追加到对应位置
				tmpsPrice.count += nCount;
				bFind = true;
				break;
			}
		}
		
		if(!bFind)
		{
			//新建一个元素然后追加到list
			CConsumePrice price = new CConsumePrice();
			price.type = tType;
			price.count = nCount;
			priceList.Add(price);
		}
		return true;
	}
	
    /// <summary>
    /// Splits a purchase of count main units across the player's balances. It returns false only
    /// for a missing item or main consume or a negative count; otherwise it returns true, and
    /// canAfford tells whether the list is a payable plan. needConfirm becomes true if the main
    /// consume, or any valid replacement reached before the result is decided, asks for
    /// confirmation.
    /// </summary>
    private bool GetVItemPrice(CVitem item, int count, out List<CConsumePrice> totalPrice, out bool needConfirm, out bool canAfford)
    {
        needConfirm = false;
        canAfford = false;
        // All outputs are set first, so even the early false return leaves an empty list and both
        // flags false.
        totalPrice = new List<CConsumePrice>();
        if (item == null || item.MainConsume == null || count < 0)
        {
            return false;
        }

        if (item.MainConsume.NeedConfirm)
        {
            needConfirm = true;
        }

        int mainFortuneCount = GetUserFortuneByConsumeType(item.MainConsume.ConsumeType); //玩家当前对应的主消费点数

        // The main balance covers everything: the result is a single entry and replacements are
        // never inspected.
        if (mainFortuneCount >= count)
        {
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = count;
            totalPrice.Add(resultPrice);
            canAfford = true;   // 购买实体物品金额足够
            return true;
        }

        // With no replacement types, the list quotes the full main amount and canAfford stays
        // false, while the return value still reports success.
        if (item.ReplaceConsume == null || item.ReplaceConsume.Length == 0)
        {
            //没有替换方式了
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = count;
            totalPrice.Add(resultPrice);
            canAfford = false;
            return true;
        }

        int nLastCount = count;	  //主消费不够用的数目
        TConsumeType mainType = item.MainConsume.ConsumeType;

        // The main balance enters the plan at most once, because both paths that add it check and
        // then set this flag.
        bool bUsedMainFortune = false;
        int replaceCount = 0;
        for (int i = 0; i < item.ReplaceConsume.Length; i++)
        {
            CConsume  replaceItem = item.ReplaceConsume[i];
            if(replaceItem == null)
            {
                continue;
            }
            if ((int)replaceItem.ConsumeType >= ConsumeTypeCount)
            {
                continue;
            }
            if (replaceItem.NeedConfirm)
            {
                needConfirm = true;
            }
            //取当前替代类型的值
            replaceCount = GetUserFortuneByConsumeType(replaceItem.ConsumeType);
            if(replaceCount == 0)
            {
                continue;
            }
            // Under this ratio replacement units only stand in for whole blocks of n main units.
            // The main balance is therefore rounded down to a multiple of n, and its remainder is
            // left unused.
            if (ConvertTable[(int)mainType][(int)replaceItem.ConsumeType] != 0)
            {
                int nScale = ConvertTable[(int)mainType][(int)replaceItem.ConsumeType];
                if (!bUsedMainFortune)
                {
                    //第一次用主对应的点数，需要用多少都算入
                    int mainFortuneMaxSquare = mainFortuneCount / nScale * nScale;
                    if (mainFortuneMaxSquare > 0)
                    {
                        CConsumePrice resultPrice = new CConsumePrice();
                        resultPrice.type = mainType;
                        resultPrice.count = mainFortuneMaxSquare;
                        totalPrice.Add(resultPrice);
                        bUsedMainFortune = true;
                        mainFortuneCount -= mainFortuneMaxSquare;  
                    }			
                    //剩下的都是用替代方式购买，都加上
                    nLastCount -= mainFortuneMaxSquare;
    
                }

                // Widened to long so a large balance times the ratio cannot overflow. Worked case:
                // count 250, 37 main held and a ratio of 10 give 30 main and a shortfall of 220;
                // holding 50 replacement units, worth 500, finishes the plan with 22 of them.
                if ((long)replaceCount * (long)nScale >= nLastCount)
                {
                    //得到此次购买的折合count足够完成购买，且取整的倍数,nLastCount 因为ai给的道具个数可能超过上限（游戏中有很多这样浪费的情况）
                    //因此先默认主消费点数能够买下，替代方式只用剩余部分
                    CConsumePrice resultPrice = new CConsumePrice();
                    resultPrice.type = replaceItem.ConsumeType;
                    // Ceil rounds a partial block up to a whole replacement unit, so a shortfall
                    // of 225 at ratio 10 costs 23.
                    resultPrice.count = (int)UnityEngine.Mathf.Ceil((float)nLastCount / nScale);
                    totalPrice.Add(resultPrice);
                    canAfford = true;   // 购买计算的替代方式类型足够
                    return true;
                }
                else
                {
                    // The replacement balance is not enough, so all of it is committed. Its worth
                    // in main units comes off the shortfall before the next replacement type is
                    // tried.
                    CConsumePrice resultPrice = new CConsumePrice();
                    resultPrice.type = replaceItem.ConsumeType;
                    resultPrice.count = replaceCount;
                    totalPrice.Add(resultPrice);
                    nLastCount -=  replaceCount * nScale;
                }
            }
            else if (ConvertTable[(int)replaceItem.ConsumeType][(int)mainType] != 0)
            {
                // Under this ratio each main unit offsets exactly one unit of the shortfall, so
                // the whole main balance is spent first with no rounding, and each main unit still
                // missing then costs n replacement units.
                int nScale = ConvertTable[(int)replaceItem.ConsumeType][(int)mainType];
                if (!bUsedMainFortune && mainFortuneCount > 0)
                {
                    CConsumePrice resultPrice = new CConsumePrice();
                    resultPrice.type = mainType;
                    resultPrice.count = mainFortuneCount;
                    totalPrice.Add(resultPrice);
                    nLastCount -= mainFortuneCount;
                    bUsedMainFortune = true;
                    mainFortuneCount = 0;
                }

                // Integer division counts only the whole main units the replacement balance can
                // buy. Example: count 10, 4 main held, ratio 5 and 23 replacement units give 4
                // whole units against a shortfall of 6, so 20 are taken and 2 main units remain
                // missing.
                if (replaceCount / nScale >= nLastCount)
                {
                    //得到此次购买的折合count足够完成购买，且取整的倍数,nLastCount 因为ai给的道具个数可能超过上限（游戏中有很多这样浪费的情况）
                    //因此先默认主消费点数能够买下，替代方式只用剩余部分
                    CConsumePrice resultPrice = new CConsumePrice();
                    resultPrice.type = replaceItem.ConsumeType;
                    resultPrice.count = nLastCount * nScale;
                    totalPrice.Add(resultPrice);                 
                    canAfford = true;   // 购买计算的替代方式类型足够
                    return true;
                }
                else
                {
                    // Only whole multiples of n are taken, so leftover replacement units below n
                    // stay with the player.
                    int replaceMinsSquare = replaceCount / nScale * nScale;
                    CConsumePrice resultPrice = new CConsumePrice();
                    resultPrice.type = replaceItem.ConsumeType;
                    resultPrice.count = replaceMinsSquare;
                    totalPrice.Add(resultPrice);
                    nLastCount -= replaceCount / nScale;
                }

            }
            else
            {
                continue;
            }
        }

        //走到这说明替代表中的类型都不能购买该类物品，那么询文中的先列出每种类型对该类物品的点数也已经没有意义了
        //再开页面时只需要说明哪些充值或者是那些类型能够替换。
        totalPrice.Clear();
        // The partial plan is dropped in favour of the one-entry shortfall quote. If that quote
        // fails too, the full main amount is shown instead, and canAfford stays false either way.
        if (!GetVItemTipPrice(item, count, out totalPrice))
        {
            totalPrice.Clear();
            CConsumePrice resultPrice = new CConsumePrice();
            resultPrice.type = item.MainConsume.ConsumeType;
            resultPrice.count = count;
            totalPrice.Add(resultPrice);
        }
        canAfford = false;
        return true;       
    }
	/// <summary>
	/// Checks each non-null entry against the player's current balance of its type, and any single
	/// shortfall makes the whole list unaffordable. A null list counts as unaffordable and an empty
	/// list as affordable.
	/// </summary>
	private bool CanAfford(List<CConsumePrice> priceList)
	{
		if(priceList== null)
		{
			return false;
		}
		
		for(int i = 0; i < priceList.Count; ++i)
		{
			CConsumePrice price  = priceList[i];
			if(price == null)
			{
				continue;
			}
			int nOwn = GetUserFortuneByConsumeType(price.type);
			if(nOwn < price.count)
			{
				return false;
			}
		}
		return true;
	}

    /// <summary>
    /// Renders the price text for count units of a function without acting on it. It returns false
    /// with priceValue untouched when the VItem system is off, the function has no entry, the count
    /// is negative or pricing fails. When the player cannot pay it returns false with the rendered
    /// text; when they can, it returns true with it.
    /// </summary>
    public bool GetWantConsumePrice(TConsumeFunction functionType, int count, ref string priceValue)
    {
        if (!xyjClient.Setting.UseVItemConsume)
        {
            return false;
        }
        if ((int)functionType >= ConsumeFunctionCount || count < 0)
        {
            return false;
        }
        int index = (int)functionType;

        if (VItemTable == null || VItemTable.Length <= index || VItemTable[index] == null)
        {
            return false;
        }

        CVitem vitem = VItemTable[index];

        bool needConfirm = false;
        bool canAfford = false;
        List<CConsumePrice> price = new List<CConsumePrice>();
        if(!GetVItemPrice(vitem, count,  out price, out needConfirm, out canAfford) )
        {
            return false;
        }

        string resultStr = string.Empty;
        for(int i =0; i < price.Count; ++i)
        {
            resultStr += price[i].ToString();
        }

        if(!canAfford)
        {
            priceValue = resultStr;
            return false;
        }

        if (!mNeedConfirmed)
        {
            needConfirm = false;
        }
        priceValue = resultStr;
        return true;
    }

    /// <summary>
    /// Runs a purchase through the VItem rules; the method charges nothing itself and only decides
    /// whether and when onOk runs. With the system switched off, onOk runs at once. Invalid
    /// functions, missing entries or failed pricing go to onCancle, or to the configuration warning
    /// when no onCancle is given. An unpayable price goes to onCanNotAfford or the default recharge
    /// prompt, and a payable one runs onOk directly or after a confirm window.
    /// </summary>
    public void WantConsume(TConsumeFunction functionType, int count, VoidDelegate onOk,VoidDelegate onCancle = null, 
                            VoidDelegate onCanNotAfford = null, bool vipAffirm = false, HandleGetConsumeTip handleConsumeTip = null, int additionalUBYB = 0)
    {
        if(!xyjClient.Setting.UseVItemConsume)
        {
            if (onOk != null)
                onOk();
            return;
        }  
        if ((int)functionType >= ConsumeFunctionCount || count < 0)
        {
            if(onCancle != null)
            {
                onCancle();
            }
			else
			{
				DefaultCancleDelegate(onOk);
			}
            return;
        }
        int index = (int)functionType;

        if(VItemTable == null || VItemTable.Length <= index || VItemTable[index] == null)
        {
            if(onCancle != null)
            {
                onCancle();
            }
			else
			{
				DefaultCancleDelegate(onOk);
			}		
            return;
        }

        CVitem vitem = VItemTable[index];
        bool needConfirm = false;
        bool canAfford = false;
		// Stays true unless the list with the extra unbound yuanbao fails the balance check; in
		// that case DefaultNoCanAfford switches to the no-replacement tip.
		bool additionalPriceNoCanAfford = true;
        List<CConsumePrice> price = new List<CConsumePrice>();
        if(!GetVItemPrice(vitem, count, out price, out needConfirm, out canAfford))
        {
            if (onCancle != null)
            {
                onCancle();
            }
			else
			{
				DefaultCancleDelegate(onOk);
			}			
            
            return;
        }
		
		// The extra unbound yuanbao is merged into the computed list, and the whole list is
		// rechecked against current balances. The extra can turn a payable plan unpayable but can
		// never make an unpayable one payable.
		if(additionalUBYB > 0)
		{
			AppendAdditionalPrice(TConsumeType.UnBoundYuanBao, additionalUBYB, price);
			if(!CanAfford(price))
			{
				canAfford = false;
				additionalPriceNoCanAfford = false;
			}
		}

        string resultStr = string.Empty;
        for (int i = 0; i < price.Count; ++i)
        {
            resultStr += price[i].ToString();
        }
        
        if (!canAfford)
        {
            if(onCanNotAfford != null)
            {
                onCanNotAfford();
            }
			else
			{
				DefaultNoCanAfford(resultStr, vitem, additionalPriceNoCanAfford);
			}
            return;
        }

        // The switch from AffrimManager can waive confirmation that the sheet asks for, but the
        // energy function below always shows a window.
        if (!mNeedConfirmed)
        {
            needConfirm = false;
        }

        if (needConfirm || functionType == TConsumeFunction.EnergyValue)
        {
            // The confirm text wraps the rendered price, either through the caller's handler or
            // through the vitem_consume template with the price as its first argument.
            if(handleConsumeTip != null )
            {
                resultStr = handleConsumeTip(resultStr);
            }
            else
            {
                resultStr = string.Format(StringManagerParser.instance().GetStaticStringVal("vitem_consume"), resultStr);
            }
            
            if(!vipAffirm)
            {
                // When AffrimManager reports a no-notice key for the function, the function is
                // passed to the window as well; otherwise the overload without it is used.
                bool isHaveNoNoticeKey = Singleton<AffrimManager>.GetInstance().IsHaveNoNoticeKey(functionType);
                if (isHaveNoNoticeKey)
                {
                    Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(resultStr, onOk, onCancle, functionType);
                }
                else
                {
                    Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(resultStr, onOk, onCancle);
                }
            }      
            else
            {
                //VIP确认框的显示和普通确认框显示设定的管理类是分开的，因此需要分开来判断。
                bool isHaveNoNoticeKey = Singleton<AffrimManager>.GetInstance().IsHaveNoNoticeKey(functionType);
                if (isHaveNoNoticeKey)
                {
                    Singleton<AffrimManager>.GetInstance().ShowVipAffrimWindow(resultStr, onOk, onCancle, functionType);
                }
                else
                {
                    Singleton<AffrimManager>.GetInstance().ShowVipAffrimWindow(resultStr, onOk, onCancle);
                }
            }
                 
        }
        else
        {
            if (onOk != null)
            {
                onOk();
            }           
        }
    }
	
	/// <summary>
	/// Shows the affirm panel with the VITEM_CONF_ERROR warning and wires its confirm to okConsume,
	/// so a player who accepts the warning still goes ahead with the purchase.
	/// </summary>
	public void DefaultCancleDelegate(VoidDelegate okConsume)
	{
		Singleton<AffrimManager>.GetInstance().WarningWords = StringManagerParser.instance().GetStaticStringVal("VITEM_CONF_ERROR");
		Singleton<AffrimManager>.GetInstance().OnAffirmed = okConsume;
		GameUIManager.instance.ShowWindow("affirm_panel");
	}
	
	/// <summary>
	/// Builds the can-not-afford prompt. Its sheet tip comes from the main consume when there are
	/// no replacements, otherwise from the last replacement, which is the type GetVItemTipPrice
	/// quotes in. It returns without any window when the item or its main type is invalid.
	/// </summary>
	private void DefaultNoCanAfford(string content, CVitem vItem, bool bAdditionalPriceNoCanAfford)
	{
		if(vItem == null || vItem.MainConsume == null || (int)vItem.MainConsume.ConsumeType >= ConsumeTypeCount)
		{
			return;
		}
		
		string strTip = string.Empty;
		CanNotAffordTipType strType = CanNotAffordTipType.HaveNoReplace;
		if(vItem.ReplaceConsume == null || vItem.ReplaceConsume.Length == 0)
		{
			strTip = vItem.MainConsume.CanNotAffordTip;
			strType = CanNotAffordTipType.HaveNoReplace;
		}
		else
		{
			CConsume consume = vItem.ReplaceConsume[(vItem.ReplaceConsume.Length - 1)];
			if(consume != null)
			{
				strTip = consume.CanNotAffordTip;
				strType = CanNotAffordTipType.HaveReplace;
			}
		}
		
		string strContent = string.Empty;
		// Only an exactly empty tip falls back to the built-in keys, which take the rendered price
		// as their argument. A sheet tip is used as a string key and formatted with no price.
		if(strTip == string.Empty)
		{
			switch(strType)
			{
				case CanNotAffordTipType.HaveNoReplace:
					strTip = ("consum_not_enough_noReplace");
					break;
				case CanNotAffordTipType.HaveReplace:
					strTip = ("consum_not_enough_replace");
					break;
				default:
					strTip = ("consum_not_enough_replace");
					break;
			}
			
			// When the list with the extra unbound yuanbao failed the balance check, the
			// no-replacement wording is used even if replacements exist.
			if(!bAdditionalPriceNoCanAfford)
			{
				strTip = ("consum_not_enough_noReplace");
			}
			strContent = string.Format(StringManagerParser.instance().GetStaticStringVal(strTip), content);
		}
		else
		{
			strContent = string.Format(StringManagerParser.instance().GetStaticStringVal(strTip));
		}
	    // Accepting the prompt sends the player to recharge through GuideCharge, and no cancel
	    // handler is passed.
	    Singleton<AffrimManager>.GetInstance().ShowAffrimWindow(strContent, GuideCharge, null);
	}

    private void GuideCharge()
    {
        Singleton<ChargeManager>.GetInstance().Go2Charge();
    }

    /// <summary>
    /// AffrimManager callback registered in Init; WantConsume reads the stored flag.
    /// </summary>
    private void OnChangeConfirm(bool needConfirm)
    {
        mNeedConfirmed = needConfirm;
    }

    /// <summary>
    /// Returns the main consume's confirm tip from the sheet, or null when the function has no
    /// entry or no main consume.
    /// </summary>
    public string GetVitemConsumeTip(TConsumeFunction functionType)
    {
        string tip = null;
        if((int)functionType >= ConsumeFunctionCount)
        {
            return tip;
        }
        int index = (int)functionType;
        if (VItemTable == null || VItemTable.Length <= index || VItemTable[index] == null)
        {
            return tip;
        }

        CVitem vitem = VItemTable[index];
        if(vitem.MainConsume == null)
        {
            return tip;
        }
        tip = vitem.MainConsume.ConsumeTip;
        return tip;
    }

    /// <summary>
    /// Reads only the [main][first replacement] direction of ConvertTable. A ratio stored the other
    /// way round, or a function without an entry, therefore reports 0.
    /// </summary>
    public int GetExchangeRate(TConsumeFunction functionType)
    {
        int funcIndex = (int)functionType;
        if (VItemTable == null || VItemTable.Length <= funcIndex || VItemTable[funcIndex] == null)
        {
            return 0;
        }

        CVitem item = VItemTable[funcIndex];
        CConsume consumeItem = item.MainConsume;
        if (consumeItem == null)
        {
            return 0;
        }
        
        if ((int)consumeItem.ConsumeType >= ConsumeTypeCount)
        {
            return 0;
        }
        // The rate is the main consume's to its first replacement's; with no replacement there
        // is none.
        if(ConvertTable == null || item.ReplaceConsume == null || item.ReplaceConsume.Length == 0 || (int)item.MainConsume.ConsumeType >= ConvertTable.Length ||
            (int)item.ReplaceConsume[0].ConsumeType >= ConvertTable[(int)item.MainConsume.ConsumeType].Length)
        {
            return 0;
        }
        return ConvertTable[(int)consumeItem.ConsumeType][(int)item.ReplaceConsume[0].ConsumeType];
    }

    /// <summary>
    /// Returns the type of the entry's main consume, or None when the function has no entry or no
    /// main consume.
    /// </summary>
    public TConsumeType GetConsumeReplaceType(TConsumeFunction functionType)
    {
        int funcIndex = (int)functionType;
        if (VItemTable == null || VItemTable.Length <= funcIndex || VItemTable[funcIndex] == null)
        {
            return TConsumeType.None;
        }
        CVitem item = VItemTable[funcIndex];
        if (item == null )
        {
            return TConsumeType.None;
        }
        CConsume consumeItem = item.MainConsume;
        if (consumeItem == null)
        {
            return TConsumeType.None;
        }
        return consumeItem.ConsumeType;
    }
}

/// <summary>
/// Holds a single result code that starts at -1.
/// </summary>
class CBindResultCode
{
    public int resultCode = -1;
    public CBindResultCode()
    {
    }
}
