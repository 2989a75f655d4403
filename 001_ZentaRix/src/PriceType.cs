/// <summary>
/// What a medicine price is paid in (the money_type of the medicine config, a Common.TConsumeType
/// value): coins, bound yuanbao or yuanbao.
/// </summary>
public enum PriceType
{
    PRICE_JINGBI = Common.TConsumeType.BoundMoney,
    PRICE_BINDYUAN = Common.TConsumeType.BoundYuanBao,
    PRICE_YUANBAO = Common.TConsumeType.UnBoundYuanBao,
}
