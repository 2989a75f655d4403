/*
 * Defines the activity data the client receives. IEventBase carries an id and a type tag,
 * IChargeActEx adds the fields shared by charge and consume activities, and each subclass reports
 * its own TActivityTypeEx and reads its body from a BitMemStream. ClientEventExManager reads a
 * header, has CClientEventFactory build the object for the header's type, then calls SetID and
 * Serial, so Serial sees only the body after the header. Most charge and consume types read one
 * shared layout: start time, end time, a tier list, a description and a charge sum. Each override
 * reads fields in a fixed order with no tags, so a read order must match the sender exactly.
 */
using System;
using System.Collections.Generic;

//////充值类活动操作消息代码
//////可扩充内容
//////17Jun2014
//////在文档中{}表示简写，[]表示自己去创建相应的事件处理类。
//////消息类型规则暂定为：大模块+子模块+消息来源(needreply/replyok/autoimpulse/situationtrans)+消息编号
//////消息的交互流程：
//////点击了某个Banner之后，发送na801110消息。服务器相应需求下发该活动的详细信息以及进度参与进度信息
//////同时，如果相应活动已经打开，也要针对性的下发需要更改的消息。
//////知识点提要： IEventBase类是活动消息事件的基类。当活动子模块较为相似时，派生IChargeActEx类，该类的设计也是可以为以后降低
//////相似活动子模块开发开销。

public class IEventBase
{
    /// <summary>
    /// Filled by ClientEventExManager from the header's event id before Serial runs; GetEvent(uint)
    /// and the replace and close paths match on this value.
    /// </summary>
    protected uint mActId;
    public IEventBase()
    { }
    /// <summary>
    /// The base reads nothing, so a type that does not override it consumes no bytes.
    /// </summary>
    public virtual void Serial(ref ZenraLix.BitMemStream impulse)
    { }
    /// <summary>
    /// enNbActType is the out-of-range sentinel. The manager's type lookups reject it before
    /// scanning, so a class that keeps this default, such as IChargeActEx or CExchangeEx, is never
    /// found by type.
    /// </summary>
    public virtual Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enNbActType;
    }
    public void SetID(uint id)
    {
        mActId = id;
    }
    public uint GetID()
    {
        return mActId;
    }
}
/// <summary>
/// Shared state for charge and consume activities; it keeps the base type tag, so only its
/// subclasses report a real activity type.
/// </summary>
public class IChargeActEx : IEventBase
{
    public string mDesc = string.Empty;
    public int mStartTime;
    public int mEndTime;
    public int mChargeSum;
    /// <summary>
    /// Created empty here and filled by the subclasses' Serial, one CChargeActExContent per tier,
    /// each pointing back to this event.
    /// </summary>
    public List<CChargeActExContent> mContent;
    public IChargeActEx()
    {
        mStartTime = 0;
        mEndTime = 0;
        mContent = new List<CChargeActExContent>();
        mChargeSum = 0;
    }
    public override void Serial(ref ZenraLix.BitMemStream impulse)
    {
    }
}
/// <summary>
/// Its body is start time, end time and sheet id, with no tier list or description.
/// </summary>
public class CLineDungeonAct : IChargeActEx
{
    public uint mSheetId;

    public CLineDungeonAct()
    {
    }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enActivityDungeon;
    }
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        f.Serial(ref mSheetId);
    }
}
//牛二独跑活动
public class CNiuErEvent : IChargeActEx
{
    public CNiuErEvent()
    {

    }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enActNiuerRun;
    }
    /// <summary>
    /// Reads only the start and end times; mContent stays empty and mDesc keeps its empty default.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
    }
}
//神秘商店活动
public class CMythShopEvent : IChargeActEx
{
    public CMythShopEvent()
    {

    }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enActMystShop;
    }
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
    }
}
//首充有礼活动
public class CChargeFirstEvent : IChargeActEx
{
    public CChargeFirstEvent()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enChargeFirst;
    }
    /// <summary>
    /// Shared layout: start, end, tier count, that many CChargeActExContent records, then mDesc,
    /// then mChargeSum. A stream that ends early or is written in another order shifts every later
    /// field.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        // A count of zero or less skips the loop and leaves mContent empty; the description and
        // charge sum are still read after it.
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            // Passing this lets each tier reach its owning activity through GetParentEvent.
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//每日充值有礼活动
public class CChargePerDayActEx : IChargeActEx
{
    public CChargePerDayActEx()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enChargePerDay;
    }
    /// <summary>
    /// Reads the same layout as CChargeFirstEvent.Serial. A change to that wire layout has to be
    /// repeated in every copy of this body, because each type keeps its own.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//累计充值有礼活动
public class CCharegeSumActEx : IChargeActEx
{
    public CCharegeSumActEx()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enChargeSum;
    }
    /// <summary>
    /// Same layout as CChargeFirstEvent.Serial; only the reported activity type differs.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//单笔充值有礼活动
public class CChargeEachActEx : IChargeActEx
{
    public CChargeEachActEx()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enChargeEach;
    }
    /// <summary>
    /// Same layout as CChargeFirstEvent.Serial; only the reported activity type differs.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//首次消费有礼活动
public class CConsumeFirstEvent : IChargeActEx
{
    public CConsumeFirstEvent()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enConsumeFirst;
    }
    /// <summary>
    /// Same layout as CChargeFirstEvent.Serial, used here for a consume activity; only the reported
    /// activity type differs.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//消费每日有礼活动
public class CConsumePerDayActEx : IChargeActEx
{
    public CConsumePerDayActEx()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enConsumePerDay;
    }
    /// <summary>
    /// Same layout as CChargeFirstEvent.Serial; only the reported activity type differs.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//消费累计有礼活动
public class CConsumeSumActEx : IChargeActEx
{
    public CConsumeSumActEx()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enConsumeSum;
    }
    /// <summary>
    /// Same layout as CChargeFirstEvent.Serial; only the reported activity type differs.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//单笔消费有礼活动
public class CConsumeEachActEx : IChargeActEx
{
    public CConsumeEachActEx()
    { }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enConsumeEach;
    }
    /// <summary>
    /// Same layout as CChargeFirstEvent.Serial; only the reported activity type differs.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //充值额度
        //{ uint：充值额度 {uint：charge_sum} }
        f.Serial(ref mChargeSum);
    }
}
//网页链接型活动
public class CWebEvent : IChargeActEx
{
    public CWebEvent()
    { }

    /// <summary>
    /// Written only by Serial and exposed read-only through GetURL; it stays empty until a body has
    /// been read.
    /// </summary>
    private string mURL = string.Empty;
    public string GetURL()
    {
        return mURL;
    }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enWebEvent;
    }
    /// <summary>
    /// Follows the shared layout up to mDesc, then reads a URL string where the others read the
    /// charge sum, so mChargeSum stays 0 for this type.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (null == f)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        //充值内容信息
        //{ int: 成就项数目
        //    { int：充值值{ udp_content_set_1_value }
        //  int：成就ID | 和消费累计充值该项公有{ enact_consume_first_content_subid }
        //  list: 奖励物品列表 {
        //                      int: 奖励物品数目
        //                      { string: 物品名称 | 和消费累计公有{ enact_consume_first_content_item_id } int: 数量 }
        //                      }
        //                      }
        int nReasonItemNum = 0;
        f.Serial(ref nReasonItemNum);
        for (int i = 0; i < nReasonItemNum; ++i)
        {
            CChargeActExContent casContent = new CChargeActExContent(this);
            casContent.Serial(ref f);
            mContent.Add(casContent);
        }
        //文字内容
        //{ 字符串：文字内容 {udp_chargequery_contenttext} }
        f.Serial(ref mDesc);
        //URL
        f.Serial(ref mURL);
    }
}
//经验双倍活动
public class CExpBonusActEx : IEventBase
{
    /// <summary>
    /// Written only by Serial and exposed through the SheetId property.
    /// </summary>
    uint sheetId;
    public CExpBonusActEx()
    {
        sheetId = 0;
    }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enExpBonus;
    }
    /// <summary>
    /// This type derives from IEventBase directly, so its body is a single sheet id with no times,
    /// tiers or description.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream impulse)
    {
        if (null == impulse)
        {
            return;
        }
        impulse.Serial(ref sheetId);
    }
    public uint SheetId
    {
        get { return sheetId; }
    }
}
//聚宝盆活动
public class CTreasureBowl : IChargeActEx
{
    /// <summary>
    /// A second time window read right after the activity's own start and end times.
    /// </summary>
    public int mChargeStartTime;
    public int mChargeEndTime;
    /// <summary>
    /// Tiers for this type go here as CTreasureBowlContent; the inherited mContent is not filled.
    /// </summary>
    public List<CTreasureBowlContent> mTreasureBowlContent;
    public CTreasureBowl()
    {
    }
    public override Common.TActivityTypeEx GetActivityType()
    {
        return Common.TActivityTypeEx.enTreasureBowl;
    }
    /// <summary>
    /// Layout: start, end, charge start, charge end, bowl count with that many CTreasureBowlContent
    /// records, then mDesc and mChargeSum.
    /// </summary>
    public override void Serial(ref ZenraLix.BitMemStream f)
    {
        if (f == null)
        {
            return;
        }
        f.Serial(ref mStartTime);
        f.Serial(ref mEndTime);
        f.Serial(ref mChargeStartTime);
        f.Serial(ref mChargeEndTime);

        // The list is created if missing and cleared, so reading into the same object again
        // replaces the bowls instead of adding to them.
        if (mTreasureBowlContent == null)
        {
            mTreasureBowlContent = new List<CTreasureBowlContent>();
        }
        mTreasureBowlContent.Clear();

        int count = 0;
        f.Serial(ref count);
        for (int i = 0; i < count; ++i)
        {
            CTreasureBowlContent tb = new CTreasureBowlContent(this);
            tb.Serial(ref f);
            mTreasureBowlContent.Add(tb);
        }

        f.Serial(ref mDesc);
        f.Serial(ref mChargeSum);
    }
    /// <summary>
    /// Linear search on mTokenId. It returns the first match, skips null entries, and returns null
    /// when the list is missing or nothing matches.
    /// </summary>
    public CTreasureBowlContent GetTreasureBowlById(int Id)
    {
        if (null == mTreasureBowlContent)
        {
            return null;
        }
        for (int i = 0; i < mTreasureBowlContent.Count; ++i)
        {
            CTreasureBowlContent tb = mTreasureBowlContent[i];
            if (tb == null)
            {
                continue;
            }
            if (tb.mTokenId == Id)
            {
                return tb;
            }
        }
        return null;
    }
    /// <summary>
    /// Out-of-range or negative indexes return null instead of throwing.
    /// </summary>
    public CTreasureBowlContent GetTreasureBowlByIndex(int Index)
    {
        if (null == mTreasureBowlContent)
        {
            return null;
        }
        if (Index < 0 || Index >= mTreasureBowlContent.Count)
        {
            return null;
        }
        return mTreasureBowlContent[Index];
    }
}
//积分兑换有礼活动
public class CExchangeEx : IEventBase
{
    /// <summary>
    /// Derives from IEventBase, not IChargeActEx, so it declares its own time, content, sum and
    /// description fields. It also keeps the base type tag, so type lookups never find it.
    /// </summary>
    public int mShopID;
    public int mStartTime;
    public int mEndTime;
    public List<CExchangeContent> mContent;
    public int mChargeSum;
    public string mDesc = string.Empty;
    public CExchangeEx()
    {
        mShopID = 0;
        mStartTime = 0;
        mEndTime = 0;
        mContent = new List<CExchangeContent>();
        mChargeSum = 0;
    }
    public override void Serial(ref ZenraLix.BitMemStream impulse)
    {
    }
}
