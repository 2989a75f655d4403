/*
 * Client-side trade state. TradeManager watches three shop branches under the TRADING server DB
 * branch and turns their updates into UI events; it also stores shop names as they arrive and
 * keeps the buy-back list decoded from a bit stream. Init must be called first to create the
 * observers. Each TradeObserver remembers its shop index and reports it through OnUpdate when its
 * branch changes. Indices 0 to 2 line up across mObservers, mShopName and mShopBranch.
 */
namespace T3GameClient
{
    using System.Collections.Generic;
    using Common;

    class BuyBackInfo
    {
        public ulong mGoodId = 1;   						// goodid
        public ulong mItemId = 0;       // 物品ID
        public uint mItemSheetId = 0;   // 物品模板ID
        public int mPrice = 0;          // NPC出售价格
        public uint mPriceSheetId = 0;  // 定价物品模板ID
        public int mItemCount = 0; //物品数目

        /// <summary>
        /// Passes the fields through the stream in this fixed order, two ulong ids followed by four
        /// uint/int fields, which must match the other side's layout.
        /// </summary>
        public void serial(ref ZenraLix.BitMemStream impluse)
        {
            impluse.SerialUInt64(ref mGoodId);
            impluse.SerialUInt64(ref mItemId);
            impluse.Serial(ref mItemSheetId);
            impluse.Serial(ref mPrice);
            impluse.Serial(ref mPriceSheetId);
            impluse.Serial(ref mItemCount);
        }
    }

    class TradeManager : Singleton<TradeManager>
    {
        /// <summary>
        /// Sized 3 to match the shop indices 0..2 used by Load and OnRecieveShopName.
        /// </summary>
        TradeObserver[] mObservers = new TradeObserver[3];
        public string[] mShopName = new string[3];
        public long[] mShopBranch = new long[3]; 

        List<BuyBackInfo> BuyBackItemInfoList = new List<BuyBackInfo>();

        public void Init()
        {
            Load();
        }

        void Load()
        {
            long mtopBranch = Singleton<ZenraLix.DBRoot>.GetInstance().GetServerDBBranch("TRADING");
            // Sub-branches are named SHOP0, SHOP1 and SHOP2, and each loop index is cast to the
            // ShopType its observer reports.
            for (byte i = 0; i <= 2; ++i)
            {
                mShopBranch[i] = Singleton<ZenraLix.DBRoot>.GetInstance().GetBranch(mtopBranch, string.Format("SHOP{0}", i));

                mObservers[i] = new TradeObserver((ShopType)i);
                Singleton<ZenraLix.DBRoot>.GetInstance().AddBranchObserver(mShopBranch[i], mObservers[i]);

                mObservers[i].OnUpdateChanges = OnUpdate;
            }
        }

        void OnUpdate(ShopType type)
        {
            // Queues a GEUINpcShopFill event that carries the shop type; if no event is returned,
            // nothing is sent.
            global::ClientEvent event_ = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUINpcShopFill);
            if (event_ != null)
            {
                event_.SetID(GameEventID.GEUINpcShopFill);
                event_.AddParameter(type);
            }
        }

        public void OnRecieveShopName(ShopType type, string shopName)
        {
            // Types outside 0..2 are ignored, so the name arrays are never indexed out of range.
            if ((int)type < 0 || (int)type > 2)
                return;

            mShopName[(int)type] = shopName;
            global::ClientEvent event_ = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEUIRECEIVESHOPNAME);
            if (event_ != null)
            {
                event_.SetID(GameEventID.GEUIRECEIVESHOPNAME);
                event_.AddParameter(type);
                event_.AddParameter(shopName);
            }
        }

        //回购信息
        public void setBuyBackItemInfo(ref ZenraLix.BitMemStream impluse)
        {
            if(BuyBackItemInfoList == null)
                BuyBackItemInfoList = new List<BuyBackInfo>();

            // Each message replaces the whole list: a uint count comes first, followed by that
            // many records.
            BuyBackItemInfoList.Clear();
            uint count = 0;
            impluse.Serial(ref count);

            for (int i = 0; i < count; i++)
            {
                BuyBackInfo info = new BuyBackInfo();
                info.serial(ref impluse);
                BuyBackItemInfoList.Add(info);
            }
        }

        public List<BuyBackInfo> getBuyBackInfoList()
        {
            // Returns the live list, which later messages clear and refill in place.
            return BuyBackItemInfoList;
        }
    }

    public class TradeObserver : ZenraLix.IPropertyObserver
    {
        public delegate void UpdateChanges(ShopType type);
        ShopType mShopType;
        public UpdateChanges OnUpdateChanges;

        public TradeObserver(ShopType type)
        {
            mShopType = type;
        }

        public override void Clear()
        {
            // Dropping the callback stops further notifications from this observer.
            OnUpdateChanges = null;
        }

        public override void Update(long node)
        {
            if (OnUpdateChanges != null)
            {
                OnUpdateChanges(mShopType);
            }
        }
    }
}
