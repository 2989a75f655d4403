/*
 * Three idle-reward resources, 0 to 2; TRichesCount, 3, is their count.
 */
namespace Common
{
    public enum TRichesType
    {
        FriendPoint = 0, //在线挂机拥有的缘分点
        LingQi = 1, //在线挂机拥有的灵气
        OfflineFriendPoint = 2, //离线挂机拥有的缘分点
        TRichesCount = 3
    }
}
