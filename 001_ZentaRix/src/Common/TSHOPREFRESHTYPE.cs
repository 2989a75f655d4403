/*
 * Shop refresh modes: enShopRefresh_None is 0, and the other three count up from 1.
 */
namespace Common
{
    public enum TSHOPREFRESHTYPE
    {
        enShopRefresh_None = 0,
        enShopRefresh_Time,
        enShopRefresh_Moment,
        enShopRefresh_Step

    }
}
