/*
 * Shop goods records and the conditions that decide whether the player can see or buy them. A
 * CSuperGoods is filled in one of two ways: from a bit stream through Serial, or from a server
 * protobuf template through SetGoodsInfo. Both paths append CGoodsCondition entries to its
 * visibility list and its buy list. IsVisable and isBuyable pass only when every entry in the
 * matching list passes MatchesCondtion, which checks the current user's level, VIP level, group
 * level or mall building level. getGoodsCondition and getGoodsLimit each pick one buy condition to
 * describe to the player. CMysteryGoods puts a sold-out flag in front of the same stream layout.
 */
using System;
using System.Collections.Generic;
using T3GameClient;
using UnityEngine;

/// <summary>
/// One requirement: _Condition holds an EGoodsConditon code, and _Limit is the minimum value the
/// player's matching level must reach.
/// </summary>
public class CGoodsCondition
{
    public int _Condition;     // EGoodsConditon
    public int _Limit;

    /// <summary>
    /// The two fields are read in this fixed order. Swapping the calls would misread this field and
    /// every field after it in the stream.
    /// </summary>
    public void Serial(ref ZenraLix.BitMemStream stream)
    {
        stream.Serial(ref _Condition);
        stream.Serial(ref _Limit);
    }

    /// <summary>
    /// A condition with a limit of zero or below counts as no condition. Both getters then report
    /// 0, which lets getGoodsCondition and getGoodsLimit skip it.
    /// </summary>
    public int getCondition()
    {
        if(_Limit > 0)
        {
            return _Condition;
        }
        return 0;
    }

    public int getLimit()
    {
        if(_Limit > 0)
        {
            return _Limit;
        }
        return 0;
    }

    /// <summary>
    /// Compares the current value for the condition type against _Limit, inclusive, so level 10
    /// meets a limit of 10. Returns false when no user entity exists yet, and for any code outside
    /// the four handled types.
    /// </summary>
    public bool MatchesCondtion()
    {
        UserEntity pkUser = EntityManager.GetInstance().GetUserEntity();
        if(pkUser == null)
        {
            return false;
        }

        switch (_Condition)
        {
            case (int)Common.EGoodsConditon.CharLevel:
                {
                    return pkUser.GetLevelValue() >= _Limit;
                }
            case (int)Common.EGoodsConditon.VipLevel:
                {
                    return pkUser.GetVipLevelValue() >= _Limit;
                }
            case (int)Common.EGoodsConditon.ImmortalLevel:
                {
                    return GroupManager.GetInstance().getGroupLevel() >= _Limit;
                }
            case (int)Common.EGoodsConditon.ImmortalShopLevel:
                {
                    return GroupBuildingManager.GetInstance().GetLevelByBuildingType(Common.EGroupBuildingType.Mall) >= _Limit;
                }
            default:
                break;
        }
        return false;
    }
}

/// <summary>
/// Client-side state of one shop item: prices, item and price sheet ids, time and quantity limits,
/// sale tag and the two condition lists. Flags such as _TimeLimited decide whether their paired
/// fields were read by Serial.
/// </summary>
public class CSuperGoods
{
    public int _ID;
    public uint _GoodsSheet;
    public int _Price;
    public int _OldPrice;
    public uint _PriceSheet;
    public bool _Presentable;
    public bool _TimeLimited;
    public uint _BeginTime;
    public uint _EndTime;
    public bool _QuantityLimited;
    public int _MaxQuantity;
    public bool _PerQuantityLimited;
    public int _PerQuantity;

    public Common.GoodsSaleTag _SaleTag;
    public int _StackSize;
    public int _OrginMaxQuantiy;
    public uint _Price_type; 
    public List<CGoodsCondition> _VisualCondition = new List<CGoodsCondition>();
    public List<CGoodsCondition> _BuyCondition = new List<CGoodsCondition>();
    /// <summary>
    /// Remaining stock. CStoreItem compares it with 0 and with _StackSize to decide whether the row
    /// can be bought.
    /// </summary>
    public int _LeftQuantity;
    public bool _Active;
    public bool _Lucky;
    public UInt32 _Duration_hour;
    public string _Description;
    public int _buy_vitem;
    public CSuperGoods()
    {
    }

    /// <summary>
    /// Reads fields in an order that must match the stream. First come the ids and prices, then a
    /// counted list of visibility conditions, then a counted list of buy conditions, then the
    /// flags. Each optional value follows only when its flag is true. Conditions are appended, so
    /// entries already in the lists stay.
    /// </summary>
    public virtual void Serial(ref ZenraLix.BitMemStream stream)
    {
        stream.Serial(ref _ID);
        stream.Serial(ref _GoodsSheet);
        stream.Serial(ref _Price); 
        stream.Serial(ref _OldPrice); 
        stream.Serial(ref _PriceSheet);
        // CollectSize serves as the count for both lists; the second Serial call overwrites it
        // before the second loop runs.
        uint CollectSize = 0;

        stream.Serial(ref CollectSize);
        for (uint i = 0; i < CollectSize; i++)
        {
            CGoodsCondition goodsCondition = new CGoodsCondition();
            goodsCondition.Serial(ref stream);
            _VisualCondition.Add(goodsCondition);
        }

        stream.Serial(ref CollectSize);
        for (uint i = 0; i < CollectSize; i++)
        {
            CGoodsCondition goodsCondition = new CGoodsCondition();
            goodsCondition.Serial(ref stream);
            _BuyCondition.Add(goodsCondition);
        }

        stream.Serial(ref _Presentable);
        stream.Serial(ref _TimeLimited);
        if (_TimeLimited)
        {
            stream.Serial(ref _BeginTime);
            stream.Serial(ref _EndTime);
        }
        stream.Serial(ref _StackSize);
        stream.Serial(ref _QuantityLimited);
        if (_QuantityLimited)
        {
            stream.Serial(ref _MaxQuantity);
        }
        stream.Serial(ref _PerQuantityLimited);
        if (_PerQuantityLimited)
        {
            stream.Serial(ref _PerQuantity);
        }
    }

    // 服务器推送的单个商品信息
    public void SetGoodsInfo(ZentaRix.PBGoodsTmpl goodsTmpl)
    {
    	_ID = (int)goodsTmpl.goods_id;
    	_GoodsSheet = goodsTmpl.item_sheet_id;
    	_PriceSheet = goodsTmpl.price_sheet;
    	_Price_type = goodsTmpl.price_type;
    	_OldPrice = goodsTmpl.original_price;
    	_Price = goodsTmpl.price;
    	_Presentable = goodsTmpl.persentable;
    	_TimeLimited = goodsTmpl.time_limited;
    	_BeginTime = goodsTmpl.start_time;
    	_EndTime = goodsTmpl.end_time;
    	_MaxQuantity = goodsTmpl.max_quantity;
    	_PerQuantity = goodsTmpl.buy_limit_per_char;
    	_StackSize = goodsTmpl.pack_unit_num;
    	_Active = goodsTmpl.active;
    	_Lucky = goodsTmpl.lucky;
    	_Duration_hour = goodsTmpl.duration_hour;
    	_LeftQuantity = goodsTmpl.left_quantity;
    	_buy_vitem = goodsTmpl.buy_vitem;
    	// Each condition block that is present adds three entries, with codes 0, 1 and 5 paired
    	// with char_level, vip_level and immortal_union_level. A missing block adds nothing, and
    	// an empty list passes in IsVisable and isBuyable.
    	CGoodsCondition tempCondition = new CGoodsCondition();
        if (goodsTmpl.visible_condition != null)
        {
            tempCondition._Condition = 0;
            tempCondition._Limit = goodsTmpl.visible_condition.char_level;
            _VisualCondition.Add(tempCondition);
            
            // A new instance is needed for each entry because the list stores references. Reusing
            // tempCondition would make all three entries the same object, holding the last code
            // and limit.
            tempCondition = new CGoodsCondition();
            tempCondition._Condition = 1;
            tempCondition._Limit = goodsTmpl.visible_condition.vip_level;
            _VisualCondition.Add(tempCondition);

            tempCondition = new CGoodsCondition();
            tempCondition._Condition = 5;
            tempCondition._Limit = goodsTmpl.visible_condition.immortal_union_level;
            _VisualCondition.Add(tempCondition);
        }
        if (goodsTmpl.sale_condition != null)
        {
            tempCondition = new CGoodsCondition();
            tempCondition._Condition = 0;
            tempCondition._Limit = goodsTmpl.sale_condition.char_level;
            _BuyCondition.Add(tempCondition);
            
            tempCondition = new CGoodsCondition();
            tempCondition._Condition = 1;
            tempCondition._Limit = goodsTmpl.sale_condition.vip_level;
            _BuyCondition.Add(tempCondition);

            tempCondition = new CGoodsCondition();
            tempCondition._Condition = 5;
            tempCondition._Limit = goodsTmpl.sale_condition.immortal_union_level;
            _BuyCondition.Add(tempCondition);
        }
        _Description = goodsTmpl.description;
        // sale_tag is cast through int to GoodsSaleTag. Values that match no listed tag reach the
        // default case in CStoreItem.Fill, which hides the tag sprite.
        _SaleTag = (Common.GoodsSaleTag)(int)goodsTmpl.sale_tag;
    }

    /// <summary>
    /// Every visibility condition must pass: an empty list passes and a null list fails. Example:
    /// for a level 8 character, a CharLevel entry with limit 10 fails, so the goods is hidden.
    /// </summary>
    public bool IsVisable()
    {
        if (_VisualCondition == null)
        {
            return false;
        }
        for (int i = 0; i < _VisualCondition.Count; ++i)
        {
            if (!_VisualCondition[i].MatchesCondtion())
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Applies the IsVisable rule to the buy conditions. CStoreItem calls it both when drawing the
    /// description and on each buy click.
    /// </summary>
    public bool isBuyable()
    {
        if (_BuyCondition == null)
        {
            return false;
        }
        for (int i = 0; i < _BuyCondition.Count; ++i)
        {
            if (!_BuyCondition[i].MatchesCondtion())
            {
                return false;
            }
        }
        return true;
    }

    // EGoodsConditon
    public Common.EGoodsConditon getGoodsCondition()
    {
        // Returns the code of the last buy condition whose code and limit are both nonzero, or
        // CharLevel when there is none. Example: entries (0,10), (1,3), (5,0) give codes 0, 1, 0,
        // so the result is code 1 cast to EGoodsConditon.
        Common.EGoodsConditon value = Common.EGoodsConditon.CharLevel;
        if (_BuyCondition == null)
        {
            return Common.EGoodsConditon.CharLevel;
        }
        for (int i = 0; i < _BuyCondition.Count; ++i)
        {
            if (_BuyCondition[i].getCondition() != 0)
            {
                value = (Common.EGoodsConditon)_BuyCondition[i].getCondition();
            }
        }
        return value;
    }

    public int getGoodsLimit()
    {
        if (_BuyCondition == null)
        {
            return 0;
        }
        // Returns the last positive limit among the buy conditions, whatever its code, or 0. With
        // entries (0,10), (1,3), (5,0) the limits read 10, 3, 0, so the result is 3.
        int value = 0;
        for (int i = 0; i < _BuyCondition.Count; ++i)
        {
            if (_BuyCondition[i].getLimit() != 0)
            {
                value = _BuyCondition[i].getLimit();
            }
        }
        return value;
    }
}

/// <summary>
/// Goods that carry a sold-out flag in front of the fields CSuperGoods reads.
/// </summary>
public class CMysteryGoods : CSuperGoods
{
    public bool _SoldOut;

    public CMysteryGoods()
    {
    }

    public override void Serial(ref ZenraLix.BitMemStream stream)
    {
        // The flag is read first, so the layout is the sold-out flag followed by the full base
        // layout.
        stream.Serial(ref _SoldOut);
        base.Serial(ref stream);
    }
}
