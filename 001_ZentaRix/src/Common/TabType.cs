/*
 * Tab kinds: 0 is unknown, and 1 to 4 are announcement, update, help and VIP.
 */
namespace Common
{
    public enum TabType
    {
        Unkonw = 0,
        Announcement = 1,   //公告
        UpdateContent = 2,  //更新内容
        Help = 3,           //帮助
        Vip = 4,
    }
}
