namespace Common
{
    public enum TItemType
    {
	   	/// <summary>
	   	/// Each Begin/End pair is inclusive, since End equals its last member; range checks need
	   	/// &lt;= End. For example, weapons are 4 through 7.
	   	/// </summary>
	   	BeginMoney = 0,
    	BoundMoney = 0,		//绑定金钱
      	UnboundMoney = 1,	//未绑定金钱
      	BoundYuanbao = 2,		//绑定角色魔幻币
             UnboundYuanbao = 3,		//未绑定角色魔幻币
              EndMondy = 3,

     	/// <summary>
     	/// The total-equip range 4-21 covers weapons, armor and pendants together.
     	/// </summary>
     	BeginTotalEquip = 4,

     	BeginWeapon = 4,
	  	Sword = 4,	//剑
     	Bow = 5,	//弓
      	Staff = 6,	//杖
     	Pestle = 7,    //杵
	   	EndWeapon = 7,

       	BeginArmor = 8,
      	LtHel = 8,   //轻头盔
      	LtArm = 9,	//轻胸甲
      	MiHel = 10,	//中头盔
      	MiArm = 11,	//中胸甲
       	HeHel = 12,	//重头盔
       	HeArm = 13,	//重胸甲
      	Shield = 14,		//盾牌
      	Cuff = 15,	//护腕
       	Glove = 16,	//手套
       	Belt = 17,	//腰带
      	Boots = 18,  //靴子
       	EndArmor = 18,

       	BeginPendant = 19,
     	Necklace = 19,	//项链
     	Bracelet = 20,	//手镯
     	Ring = 21,		//戒指
     	EndPendant = 21,

     	EndTotalEquip = 21,

     	BeginMedicine = 22,
     	Medicine = 22,
	   	EndMedicine = 22,

     	BeginFood = 23,
     	Food = 23,
	    EndFood = 23,

	    SkillBk = 24,

	  	BeginMissionItem = 25,
		MissItm = 25,
	   	EndMissionItem = 25,

		BeginStones = 26,
	   	EnchantStone = 26,	//强化用的强化石
     	LuckyStone = 27,	//强化用的幸运石
     	EvaluateStone = 28,	//鉴定物品用的灵符
	   	Designer   = 29,	//神魂设计图
		EndStones = 29,

       	BeginMagicWeaponExpItem = 30,
   		MagicWeaponItem = 30,
      	EndMagicWeaponExpItem = 30,

    	BeginFashion = 31,
		Fashion_Headgear = 31,
		Fashion_Raiment = 32,
		/// <summary>
		/// Fashion_Wing is 34 and Fashion_Arm is 33; the fashion range 31-34 holds both whatever
		/// the order they are listed in.
		/// </summary>
		Fashion_Wing = 34,
        Fashion_Arm = 33,
        EndFashion = 34,

	   	Material = 35,		//采集物品，比如药材,矿石等

	   	RespawnStone = 36,	//Respawn石

		PickGiftItem = 37,

		KunLun = 38,		//昆仑镜
		ZhenQi = 39,		//真气
		LingQi = 40,		//灵气
		Exp = 41,			//经验
		Horn = 42,			//号角
		Gem = 43,			//宝石
		WorldBuff = 44,		//世界Buff
		Title = 45,			//称号
		HonorWater = 46,	//荣誉水
		Flower = 47,		//鲜花
		SpecialEffect = 48,	//特效
		FirmamentMirror = 49, //苍穹镜
		TreasureMap      = 50, //拾宝
		Gift = 51,			//礼包
	   	VipCard =52,          //vip卡
     	FormationActive=53,   //激活阵法或者扩充阵位
		GoldenBag = 54,		//金色口袋
		ItemDesigner = 55, //物品设计图
		ChangeNameBook = 56,   //角色改名卡
        Honor = 57,	//荣誉值
        Rune = 58,//符文
        RuneChip = 59, //符文碎片
        RushTicket = 60, //一键扫荡券
        Energy = 61,	//活力
        PetItem = 62,	//宠物物品
        PetSkillBook = 63,	//宠物技能书
        PetExp = 64,	//物品增加宠物经验
        PetLifeItem = 65,	//重生卡类
        GuildSalary = 66,   //公会薪水
        GuildContribution = 67,	//公会贡献
        PetLootSrc = 68,//特殊宠物包
        MagicWeaponItemEx = 69,      //神兵经验补充
        QiLi = 70,   	//气力通用的经验
        Renown = 71, //声望
        ShowNameEquip = 72, //炫名装备
        PetContainer = 73,  //宠物专属背包
        PetCage = 74,       //宠物笼子
        SelectableGift = 75,//选择礼包
        FashionColorDyeItem = 76,//染色块
        FashionColorSoapItem = 77,//染色皂
        LinkGood = 78,	//连连看奖品
        RuneExpItem = 79, //符文经验道具
        RuneClassUpItem = 80, //符文升阶道具
        /// <summary>
        /// Mount and Shouhuan (wristband) equipment; nothing numbers them, so they take the next free
        /// values. The mall counts Mount..Shouhuan as equipment.
        /// </summary>
        Mount = 81,
        Shouhuan = 82,

        //其他杂项
        Other = 1023,
		UNDEFINED = 1024,
        /// <summary>
        /// NB_ITEM_TYPE equals UNDEFINED, so it works as an exclusive upper bound of 1024.
        /// </summary>
        NB_ITEM_TYPE = 1024,
        /// <summary>
        /// The equipment range by its first and last kinds (4 to 21, as BeginTotalEquip..EndTotalEquip).
        /// </summary>
        Clothes = BeginTotalEquip,
        Totem = EndTotalEquip,
        /// <summary>
        /// The first weapon kind, and the pendant kinds by their first and last (necklace to ring).
        /// </summary>
        Weapon = BeginWeapon,
        Talisman = BeginPendant,
        Trinket = EndPendant,
        /// <summary>
        /// The zero type, shown with the money icon like UnboundMoney.
        /// </summary>
        Nothing = 0,
    };
}
