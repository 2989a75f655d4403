/*
 * Says whether a message holds literal text or a table ID.
 */
namespace Common
{
    public enum TMsgType
    {
       MsgString,  //直接字符串
       MsgID       //Excel表中ID
    }
}
