namespace Common
{
    public enum TSkillResultType
    {
		/// <summary>
		/// Values are implicit from 0, so order is the numbering and inserting a member shifts
		/// every later result.
		/// </summary>
		Unknown,				//未知
		/// <summary>
		/// HP results run 1-11, MP results 12-21 and AP results 22-31.
		/// </summary>
		HPDmgFirstNormal,       //生命生理第一种伤害
		HPDmgFirstBound,        //生命生理第一种伤害暴击
		HPDmgFirstBoundAndBreak, //生命生理第一种伤害破甲暴击
		HPDmgFirstBreak,		//生命生理第一种伤害破甲
		HPDmgSecondNormal,      //生命生理第二种伤害
		HPDmgThirdNormal,       //生命生理第三种伤害
		HPDmgFourthNormal,      //生命生理第四种伤害		
		HPHealFirstNormal,		//生命生理第一种治疗
		HPHealSecondNormal,		//生命生理第二种治疗
		HPHealThirdNormal,		//生命生理第三种治疗
		HPHealFourthNormal,		//生命生理第四种治疗

		MPDmgFirstNormal,        //神魂生理第一种伤害
		MPDmgFirstBound,			//神魂生理第一种伤害暴击
		MPDmgFirstBoundAndBreak,		//神魂生理第一种伤害暴击破甲
		MPDmgFirstBreak,		//神魂生理第一种伤害破甲
		MPDmgSecondNormal,       //神魂生理第二种伤害
		MPDmgThirdNormal,		//神魂生理第三种伤害
		MPDmgFourthNormal,		//神魂生理第四种伤害
		MPHealFirstNormal,   //神魂生理治疗
		MPHealSecondNormal,
		MPHealThirdNormal,

		APDmgFirstNormal,		//怨气第一种伤害
		APDmgFirstBound,		//怨气第一种伤害暴击
		APDmgFirstBoundAndBreak, //怨气第一种暴击增幅
		APDmgFirstBreak,		//怨气第一种暴击增幅
		APDmgSecondNormal,       //怨气第二种伤害
		APDmgThirdNormal,		 //怨气第三种伤害
		APDmgFourthNormal,		 //怨气第四种伤害
		APHealFirstNormal,       //怨气治疗
		APHealSecondNormal,
		APHealThirdNormal,

		/// <summary>
		/// The failure results start at 32 with this member and run to 38.
		/// </summary>
		AttackFaildMiss_Char,	//对玩家的攻击失败(Miss)
		AttackFaildMiss_Creature,	//对生物的攻击失败(Miss), 兼容没有miss判别的怪
		AttackFaildParry,		//攻击失败(Parry)
		AttackFaildInv,			//无敌
		AttackFaildInvNoWord,   //无敌不冒字
		AttackFaildPhy,			//目标免疫物理伤害
		AttackFaildMagic,        //目标免疫法术伤害

		/// <summary>
		/// The coordinate entries run 39-42.
		/// </summary>
		PosCoordinateX,		//技能X绝对目标坐标
		PosCoordinateY,		//技能Y绝对目标坐标
		PosCoordinateX2,		//技能X绝对目标坐标
		PosCoordinateY2,		//技能Y绝对目标坐标
    }
}
