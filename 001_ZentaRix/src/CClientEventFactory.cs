/*
 * Creates client-side activity objects for each activity type and holds the one shared
 * exchange-shop state. PlushExchangeShopInfo rebuilds that state from a whole-shop server message,
 * and UpdateExchangeGoodItem patches one entry of it afterwards. GetExchangeReSortList orders
 * exchange entries for display. It calls IsCanExchang, which checks the player's money and bag
 * counts against an entry's required items. UpdateExchangeGoodItem only finds entries after
 * PlushExchangeShopInfo has filled the content list.
 */
using System.Collections.Generic;
using Common;
using ZentaRix;
using T3GameClient;

    /// <summary>
    /// 客户端运营活动
    /// </summary>
    /// 
    public class CClientEventFactory : Singleton<CClientEventFactory>
    {
        /// <summary>
        /// The single exchange-shop instance for the whole client, reached through the singleton.
        /// It is filled by PlushExchangeShopInfo and patched in place by UpdateExchangeGoodItem.
        /// </summary>
        public CExchangeEvent m_ExchangeShop = new CExchangeEvent();//兑换配置；

        public CClientEventFactory()
        {
        }

        /// <summary>
        /// Maps an activity type to a freshly constructed event object. Every branch assigns a new
        /// instance, so the result is never null, and each call returns a distinct object.
        /// </summary>
        public IEventBase CreateEventEx(TActivityTypeEx type)
        {
            IEventBase evt = null;
            switch (type)
            {
                case TActivityTypeEx.enActNiuerRun:
                    evt = new CNiuErEvent();
                    break;
                case TActivityTypeEx.enActMystShop:
                    evt = new CMythShopEvent();
                    break;
                //首冲转职==首次充值大礼
                case TActivityTypeEx.enChargeFirst:
                    evt = new CChargeFirstEvent();
                    break;
                //单笔充值：TActivityTypeEx==enChargePerDay
                case TActivityTypeEx.enChargePerDay:
                    evt = new CChargePerDayActEx();
                    break;
                //累计充值：TActivityTypeEx==enChargeSum
                case TActivityTypeEx.enChargeSum:
                    evt = new CCharegeSumActEx();
                    break;
				//充值不限：TActivityTypeEx==enChargeEach
				case TActivityTypeEx.enChargeEach:
					evt = new CChargeEachActEx();
					break;
                case TActivityTypeEx.enExpBonus:
                    evt = new CExpBonusActEx();
                    break;
                case TActivityTypeEx.enWebEvent:
                    evt = new CWebEvent();
                    break;
                case TActivityTypeEx.enTreasureBowl:
                    evt = new CTreasureBowl();
                    break;
                //首次消费活动
                case TActivityTypeEx.enConsumeFirst:
                    evt = new CConsumeFirstEvent();
                    break;
                //单笔消费
                case TActivityTypeEx.enConsumePerDay:
                    evt = new CConsumePerDayActEx();
                    break;
                //累计消费
                case TActivityTypeEx.enConsumeSum:
                    evt = new CConsumeSumActEx();
                    break;
				//消费不限
				case TActivityTypeEx.enConsumeEach:
					evt = new CConsumeEachActEx();
					break;
                // Creates a plain CExchangeEx. The shared m_ExchangeShop is a CExchangeEvent,
                // which also reports enWisdomQuest as its type.
                case TActivityTypeEx.enWisdomQuest:
                    evt = new CExchangeEx();
                    break;
                default:
                    // Unlisted types fall back to a bare IEventBase instance instead of null, so
                    // callers need no null check.
                    evt = new IEventBase();
                    break;
            }
            return evt;
        }

        /// <summary>
        /// 更新兑换活动数据
        /// </summary>
        /// <param name="exchangeShop"></param>
        public void PlushExchangeShopInfo(ZentaRix.PBMsgExchangeShop exchangeShop)
        {
            // A null message leaves the existing shop data untouched.
            if (exchangeShop == null)
            {
                return;
            }

            // Replaces start, end and shop id, and rebuilds the content list when the message
            // carries items.
            m_ExchangeShop.SerialInfo(exchangeShop);
        }

        /*更新兑换活动数据如果该物品存在的话*/
        public void UpdateExchangeGoodItem(ZentaRix.PBMsgExchangeItem exchange_item)
        {
            // The goods id under tmpl_item is the lookup key, so an item without a template cannot
            // be matched.
            if (exchange_item == null || exchange_item.tmpl_item == null)
            {
                return;
            }
            if(this.m_ExchangeShop == null || this.m_ExchangeShop.mContent == null)
            {
                return;
            }
            for(int i = 0;i < this.m_ExchangeShop.mContent.Count;i++)
            {
                if(this.m_ExchangeShop.mContent[i] == null)
                {
                    continue;
                }
                // Only the first entry with a matching goods id is re-read; the loop stops there.
                if(this.m_ExchangeShop.mContent[i].m_GoodId == exchange_item.tmpl_item.goods_id)
                {
                    this.m_ExchangeShop.mContent[i].SerialInfo(exchange_item);
                    break;
                }
            }
            // The GEExchangeShop event is raised after the search whether or not any entry
            // matched.
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEExchangeShop);
        }
        //传入列表重新排序；
        public List<CExchangeContent> GetExchangeReSortList(List<CExchangeContent> content)
        {
            // A null input gives null, not an empty list.
            if(content == null)
            {
                return null;
            }

            List<CExchangeContent> listExchange = new List<CExchangeContent>();
            for(int i = 0;i < content.Count;i++)
            {
                if(content == null)
                {
                    continue;
                }
                CExchangeContent contentItem = content[i] as CExchangeContent;
                if(contentItem == null || contentItem.m_ItemList == null)
                {
                    continue;
                }
                // The count is taken before the inner loop; an insert breaks out at once, so the
                // count never goes stale.
                int nCout = listExchange.Count;
                //是否已经插入了；
                bool bHadInsert = false;
                for(int k = 0;k < nCout;k++)
                {
                    CExchangeContent tempContent = listExchange[k] as CExchangeContent;
                    if(tempContent == null)
                    {
                        continue;
                    }
                    // An entry the player can afford moves ahead of one they cannot, provided it
                    // still has exchanges left (had below left) or the existing entry's left count
                    // is zero or less.
                    if(!IsCanExchang(tempContent) && IsCanExchang(contentItem))
                    {
                        if(contentItem.m_HadExchangeNum < contentItem.m_LeftExchangeNum || 0 >= tempContent.m_LeftExchangeNum)
                        {
                            listExchange.Insert(k,contentItem);
                            bHadInsert = true;
                            break;
                        }
                    }

                    // An entry also moves ahead of an exhausted one, meaning had at least left
                    // with left above zero. Example: the list holds A (had 2, left 2) and B
                    // arrives with had 0, left 5. B goes in at index 0, giving [B, A].
                    if (tempContent.m_HadExchangeNum >= tempContent.m_LeftExchangeNum && 0 < tempContent.m_LeftExchangeNum)
                    {
                        if (contentItem.m_HadExchangeNum < contentItem.m_LeftExchangeNum || 0 >= tempContent.m_LeftExchangeNum)
                        {
                            listExchange.Insert(k, contentItem);
                            bHadInsert = true;
                            break;
                        }
                    }
                }
                // No earlier position qualified, so the entry keeps its arrival order at the end.
                if(!bHadInsert)
                {
                    listExchange.Add(contentItem);
                }
            }
            return listExchange;
        }
        public bool IsCanExchang(CExchangeContent content)
        {
            if(content == null || content.m_ItemList == null)
            {
                return false;
            }
            BellaZo.ItemSheet itemMgrData = null;
            for(int i = 0;i < content.m_ItemList.Count;i++)
            {
                if(content.m_ItemList[i] == null)
                {
                    continue;
                }
                // Required items with no item sheet are skipped, so they never block an exchange.
                itemMgrData = Singleton<SheetManager>.GetInstance().GetItemSheet(content.m_ItemList[i].m_SheetName);
                if(itemMgrData == null)
                {
                    continue;
                }
                bool bFlag = false;
                bFlag = Singleton<MoneyManger>.GetInstance().IsMoneySheet(content.m_ItemList[i].m_SheetName);
                int nNum = 0;
                // Currency sheets are counted from the money manager. Everything else is counted
                // from the bag only.
                if(bFlag)
                {
                    nNum = Singleton<MoneyManger>.GetInstance().GetMoneyNumBySheet(content.m_ItemList[i].m_SheetName);
                }
                else
                {
                    nNum = Singleton<PlayerInvManager>.GetInstance().GetItemCount(content.m_ItemList[i].m_SheetName, TItemAssemble.enBag, false);
                }
                // Returns false at the first shortfall. Example: needing 5 of an item with 3 in
                // the bag gives false.
                if(nNum < content.m_ItemList[i].count)
                {
                    return false;
                }
            }
            // Reached when every checked requirement is met, or when the list is empty.
            return true;


        }

    }
