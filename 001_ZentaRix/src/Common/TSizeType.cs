/*
 * Three size classes numbered 0 to 2 in declaration order.
 */
namespace Common
{
    //宠物、魔武在模型上的尺寸类型
    public enum TSizeType
    {
        TST_15,
        TST_20,
        TST_30,
    }
}
