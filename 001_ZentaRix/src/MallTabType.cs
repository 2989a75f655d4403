/// <summary>
/// Shop tab of the mall; the number is the tab's index in the mall window (4 is the trade shop, 5 the peripheral shop).
/// </summary>
public enum MallTabType
{
    MTT_LimitShop = 0,
    MTT_YuanBaoShop = 1,
    MTT_BangDingShop = 2,
    MTT_VIPShop = 3,
    MTT_JiaoYiShop = 4,
    MTT_NearShop = 5,
    eNewJiaoYiShop = MTT_JiaoYiShop,
}
