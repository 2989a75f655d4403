/*
 * Holds one shop type's goods, grouped into shelves for tabbed display. SetShopTypeInfo rebuilds
 * the shelf names and per-shelf goods lists from a server template. It drops goods the player may
 * not see, expired goods and goods rejected by SuperTradeManager's RoleLimit, and can register the
 * shop's bulletin and tab text with the manager. GetGoods looks goods up by id in _SuperGoodList,
 * which SetShopTypeInfo does not fill.
 */
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;


public class CSuperShop
{
    private string _ShopName;
    public List<CSuperGoods> _SuperGoodList = new List<CSuperGoods>();
    public List<List<CSuperGoods>> _TabSuperGoodList = new List<List<CSuperGoods>>();
    public List<string> Shelf_NameList = new List<string>();
    public string mTypeName = string.Empty;
    public CSuperShop()
    {
    }

    public virtual void Serial(ref ZenraLix.BitMemStream stream)
    {
    }

    /// <summary>
    /// Clears both lists before rebuilding, so repeated calls replace the previous shelves. A null
    /// template or shelf list returns before the clear and leaves the old contents.
    /// </summary>
    public void SetShopTypeInfo(ZentaRix.PBGoodsShopType mGoodsShopType , bool flag = false)
    {
        
    	// 货架类型描述
        if (mGoodsShopType == null || mGoodsShopType.shelf_list == null)
        {
            return;
        }
        if (Shelf_NameList != null)
        {
            Shelf_NameList.Clear();
        }
        if (_TabSuperGoodList != null)
        {
            _TabSuperGoodList.Clear();
        }
        for (int i = 0; i < mGoodsShopType.shelf_list.Count; ++i)
        {
            ZentaRix.PBGoodsShelfTmpl currGoodsShelfTmpl = mGoodsShopType.shelf_list[i];
            if (currGoodsShelfTmpl == null)
            {
                continue;
            }
            List<CSuperGoods> ListSuperGoods = new List<CSuperGoods>();
            for (int j = 0; j < currGoodsShelfTmpl.goods_list.Count; ++j)
            {
                // Each template entry becomes a fresh CSuperGoods. Entries that fail visibility,
                // whose _EndTime is already past, or that fail RoleLimit are skipped; goods whose
                // start time is still ahead are kept.
                CSuperGoods superGoods = new CSuperGoods();
                superGoods.SetGoodsInfo(currGoodsShelfTmpl.goods_list[j]);
                if (superGoods == null)
                {
                    continue;
                }
                if (!superGoods.IsVisable())
                {
                    continue;
                }
                // 如果超出时间限制
                if (superGoods._TimeLimited && superGoods._EndTime < Common.ClientTime.GetSecondsSince1970())
                {
                    continue;
                }
                bool roleLimit = SuperTradeManager.GetInstance().RoleLimit(superGoods._GoodsSheet);
                // 如果商店和商品有冲突
                if (!roleLimit)
                {
                    continue;
                }
                ListSuperGoods.Add(superGoods);
            }
            // Every non-null shelf adds its name and its list together, even when all its goods
            // were filtered out, so Shelf_NameList and _TabSuperGoodList stay aligned by index.
            if (ListSuperGoods != null && ListSuperGoods.Count >= 0)
            {
                Shelf_NameList.Add(currGoodsShelfTmpl.shelf_name);
                _TabSuperGoodList.Add(ListSuperGoods);
            }
        }
        mTypeName = mGoodsShopType.type_name;
        // Passing flag as true skips registering the bulletin and tab text; nothing is registered
        // when no shelf was added.
        if(_TabSuperGoodList != null && _TabSuperGoodList.Count > 0 && !flag)
        {
            ShopTextInfo info = new ShopTextInfo();
            info.Bulletin = mGoodsShopType.bulletin;
            info.TabText = mGoodsShopType.type_name;
            SuperTradeManager.Instance.AddShopTextInfo(info);
        }
    }


    /// <summary>
    /// Searches linearly by _ID and returns the first match, or null when none exists.
    /// </summary>
    public CSuperGoods GetGoods(int key)
    {
        for (int i = 0; i < _SuperGoodList.Count; ++i)
        {
            if (_SuperGoodList[i]._ID == key)
            {
                return _SuperGoodList[i];
            }
        }
        return null;
    }
}
