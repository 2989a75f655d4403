/*
 * Rush status, drop, reward and result-code types. Both enums lack explicit values and count from
 * 0 by position, making MoneyNotEnough 8. IsInRush is 0 in both, but as different types.
 */
namespace T3GameClient
{
    internal enum ShilianRushStatu
    {
        IsInRush,
        IsFree,
    }

    internal struct ShilisnRushDrop
    {
        public uint sheetId;
        public uint count;
    }

    //!< 试炼演武功能解锁表
    internal struct ShilianRewad
    {
        public string itemName; //奖励名称
        public int itemCount; //奖励数量
    }

    internal enum CShilianRushResultCode
    {    
        IsInRush, //在试炼演武副本中
        InInRushDungeon, //在副本中没法开始试炼演武
        BagNotEnough, //背包已满
        RushBegin,
        RushEnd,
        ClearTimeFailed,
        ClaerTimeOk, //!< 通关用时
        OnerLayerOver, //!< 一次请求的层数

        MoneyNotEnough, //!< 铜钱不足
    }
}
