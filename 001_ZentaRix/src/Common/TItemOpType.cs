namespace Common
{
	/// <summary>
	/// Values are stored and sent as plain numbers, so an existing number must never be reused or
	/// renumbered.
	/// </summary>
	public enum TItemOpType //目前只用于日志界面的与物品操作相关系统类型
	{
		Unknown = 0,	//未知的，主要用于开发中，配配一些物品升级等操作
		BuyItem = 1,	//购买物品
		Sell2Npc = 2,	//卖出物品给NPC
		MissionReward = 3,	//任务奖励物品

		Pickup = 4,	//拾取物品
		FromDrop = 5,	//从怪物身上掉落
		Used = 6,	//使用物品
		OpenGiftPackage = 7,	//打开礼包
		GetByDebugCmd = 8,	//指令得到物品
		Vitalzie = 9,	//注灵
		Evaluate = 10,	//鉴定物品
		Enchant = 11,	//强化物品
		Combine = 12,	//宝石融合
		DisintegrateItem = 13,	//分解物品
		Leagacy = 14,	//传承
		GemCompose = 15,	//宝石合成
		ConsignmentBuy = 16,	//寄售购买物品
		ConsignmentSell = 17,	//寄售出售物品
		BlueDiamond = 18,//绑钻购买
		RedDiamond = 19,//充值钻石购买
		Hornor = 20,// 荣誉商店购买
		ActivityPresent = 21,// 活动礼券
		OpenCard = 22,// 翻牌
		VipBuy = 23,		//Vip1元购买
		ImmortalBuy = 24,//仙元购买
		GemEnchase = 25,// 宝石镶嵌
		GemRemove = 26,//移除镶嵌宝石
		GemTransform = 27,// 转移镶嵌宝石
		PetSwallow = 28, //宠物吞噬（经验）
		PetAdvance = 29, //宠物化形（及仙佑，融魂）
		PetMaterias = 30, //宠物融魂,不用了
		PetAdd = 31,   //收服宠物
		XiuXian = 32,	//修仙
		MysteryBuy = 33,//神秘商店

		IMBattleKillReward = 34,	//揭剑英雄榜击杀奖励
		
		NiuerCard = 35,//扭二次刷新

		OfflineExp = 36,// 玩家离线经验
		DailyAchieveMent = 37,//每日成就
		FashionAdvance = 38,//时装化形

		ShilianRush = 39,//试练任务快速扫荡

		VIPCard = 40,//杀手月卡
		Renew = 41,//VIP续费赠券
		ECH1Lock = 42,//消耗天关灵石
		ECH1UnLock = 43,//开启天关灵石

		// 时装变身消耗钻石
		FashionTrans = 44,

		GambleOut = 45, //炫富所得的灵石

		BuyBack = 46,//回购

		PetLearnSkill = 47,//宠物技能学习 包括看图片和背包材料学习

		VIPLoginGift = 48,//分享vip图片登录领取
        //---not change---
        enStartItem = 128,	//主要用于开发中，服务器产生物品时候的标志
        enLootStart = 129,	//拾取开始
		/// <summary>
		/// The loot range is 129 through 193, 64 values, so slot index i maps to 129 + i and must
		/// stay below 65.
		/// </summary>
		enLootEnd = 193,	// 拾取结束 = enLootStart + MAX_EQUIP_SLOT_NUM, 允许时装格得到物品时有保留值, 以免界面里 日志错误
		enSell = 194,	//出售物品
		enDunBossTitle = 195,	//副本Boss称号奖励
		enDunGift = 196,	//副本开箱子获得物品
		enDunLottery = 197,	//副本国运抽奖获得物品
		enDunBillReward = 198,	//副本账单奖励
		enDunReward = 199,	//副本通关得到物品
		enMissionAdandon = 200,	//任务放弃失去物品
		enMissionCost = 201,	//任务提交失去物品
		enJoinAct = 202,	//参加活动
		enRespawn = 203,	//复活所花费的物品
		enIMLottery = 204,	//师门抽奖获得物品

		enPetResolve = 205,//宠物分解装备

		enPetExchent = 206,//亲密度兑换商店
		enPetCall = 207,//召唤宠物
		enChangeRole = 208,//转生失去物品
		enBatFieldReward = 209,	//战场奖励
		enFirstClearDungeon = 210,	//首次通关副本奖励
		enMailAttachment = 211,		//邮件附件获得物品
		enGoldenBag = 212,		//摇钱树获得物品
		enPlayPet = 213,	//和宠物亲密玩耍
		enChangeNameBook = 214,	//修改名称
		enDailyReward = 215,	//日常奖励，签到
		enGrowupReward = 216,	//成长奖励
		enLoginReward = 217,	//软件登录奖励
		enAchieveReward = 218,	//成就奖励
		enOfflineReward = 219,	//离线奖励
        /// <summary>
        /// enLoad lies far past the 128-219 band, so it cannot clash with a loot slot code.
        /// </summary>
        enLoad = 1024,
    };
}
