namespace Common
{
    /// <summary>
    /// What a price or a cost is paid in. The four money kinds keep the order of T3MoneyType
    /// (bound/unbound money, bound/unbound yuanbao); the shop's CONSUME_ names, the balance
    /// panel's names and the short names are the same kinds under the names their callers use.
    /// </summary>
    public enum TConsumeType
    {
        None = -1,
        BoundMoney = 0,                 //铜钱
        UnBoundMoney = 1,               //金钱
        BoundYuanBao = 2,               //通宝
        UnBoundYuanBao = 3,             //点券
        LingQi = 4,                     //灵气
        ZhenQi = 5,                     //真气(修为)
        Energy = 6,
        Horn = 7,                       //荣誉
        GuildContribution = 8,          //帮贡
        GuildSalary = 9,                //工资
        Prestige = 10,
        YouQingPoints = 11,
        ResetDungeonNum = 12,
        Time = 13,

        Bound_Money = BoundMoney,
        Money = UnBoundMoney,
        Bound_YuanBao = BoundYuanBao,
        YuanBao = UnBoundYuanBao,
        Tongqian = BoundMoney,
        JinyuanBao = UnBoundYuanBao,
        BindedJinyuanBao = BoundYuanBao,

        CONSUME_BIND_MONEY = BoundMoney,
        CONSUME_TYPE_MONEY = UnBoundMoney,
        CONSUME_TYPE_JADE = BoundYuanBao,       //翡翠
        CONSUME_TYPE_JINBI = UnBoundYuanBao,
        CONSUME_TYPE_LINGQI = LingQi,
        CONSUME_TYPE_GONGXUN = ZhenQi,
        CONSUME_TYPE_RONGYU = Horn,
        CONSUME_PROFFER = GuildContribution,    //帮贡
        CONSUME_TYPE_SALARY = GuildSalary,      //工资
    }
}
