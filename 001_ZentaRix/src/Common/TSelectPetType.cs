namespace Common
{
    //选择宠物界面, 回调函数中使用的标志，每一种界面都应该设置有一个标志，两部分的代码是成对出现的
    public enum TSelectPetType
    {
		/// <summary>
		/// Values are implicit from 0, so a new screen flag belongs just before Unknown to keep
		/// earlier numbers stable.
		/// </summary>
		enFormation,	//宠物编队界面
		enActive,	  //宠物出战界面
		enLearnSkill,	//宠物学习技能界面-正常技能
		enLingWuSkill,	//宠物学习技能界面-领悟技能
		enAdvance,		//宠物生命力提升界面-选择培养宠物
		enUpgrade,		//宠物生命力提升界面-选择材料宠物
		enSwollowSelect, //宠物吞噬栏目-选择吞噬材料
		enResolve,		//宠物分解
		enFoster,		//宠物培养
		enRune,			//宠物符文... 穿戴
        enMount,		//坐骑祭炼
        enSelectMount,	//选择坐骑
        enMountUpgrade,	//坐骑升级
        enMountUpgradeFood,	//选择坐骑食材
        enMountAdvanced,	//化形
        enPetBookSkill,		//宠物学习技能
        enMedicine,			//使用药材
        enPetNullSkill,		//没有技能可学
        /// <summary>
        /// Unknown is 18, after every screen flag.
        /// </summary>
        Unknown,
        enDeputy = enFormation,	//副将阵型: the formation screen
    };
}
