/*
 * Numbers item property slots: the fixed fields count up implicitly from Sheet at 0, then the
 * random property blocks use explicit numbers.
 */
namespace Common
{
    public enum TItemPropId
    {
        Sheet = 0,    //物品的SheetID
        Quality,    //品质
        Quantity,    //叠加数量
        UserColor,    //颜色
        Locked,    //是否被锁定，客户端不使用，主要用来解决同时物品No改变无法操作的问题

        //装备公共，非物理属性
        Weight,    //重量
        NameId,    // 名称的FormatID
        Enchant,    //强化

        //装备公共，物理属性
        ItemClass,
        ItemBestStat, //装备评分
        Price,    //价格
        ResaleFlag, //是否寄售系统
        PrerequisitValid,	//需求是否合法
		Worned,		//损耗

		Expiration,		//过期时间

        /// <summary>
        /// Counted implicitly from Sheet at 0 through Expiration at 14, this is 15.
        /// </summary>
        NbItemPropId		//const定义的总数
        ,//可以统计的能力

        //随机属性
        StartStaticProperty = 15,
        StaticProperty1 = 15,
        StaticProperty2 = 16,
        StaticProperty3 = 17,
        StaticProperty4 = 18,
        EndStaticProperty = 19,

        StartAdditionalProperty = 19,
        AdditionalProperty0 = 19,
        AdditionalProperty1 = 20,
        AdditionalProperty2 = 21,
        AdditionalProperty3 = 22,
        AdditionalProperty4 = 23,
        AdditionalProperty5 = 24,
        AdditionalProperty6 = 25,
        AdditionalProperty7 = 26,
        AdditionalProperty8 = 27,
        AdditionalProperty9 = 28,
        /// <summary>
        /// The ten additional slots are 19 to 28. EndAdditionalProperty and NBTotalItemPropertyId
        /// are both 29, one past the last slot.
        /// </summary>
        EndAdditionalProperty = 29,

        NBTotalItemPropertyId = 29,
    };
}
