namespace Common
{
    public enum TSkillType
    {
        //新公式计算：
        //1. 生理技能：基于愤怒值或经验，对敌人造成伤害或治疗,增加气力（根据气力类型和具体技能的设定）
        Offensive = 0,      //使用Player的属性和技能树（生理技能树）参数进行计算
        Curative = 1,
        //2. 灵魂技能：只在初始化的时候改Player属性；技能树（灵魂技能树）
        Respawn = 2,	    //复活技能
        FlushMagic = 3,		//改变物品属性，比如强化，升灵
        //3. 怨气技能：怨气作为状态产生，对对方造成伤害或者使对方受到怨气状态伤害

        Neutral = 4,		//以前抓起来的定义，保留，实现移除
        Npc = 5,            //npc技能用
        MountPhrase = 6,    //坐骑术法技能
        MountWeapon = 7,    //坐骑器械技能
        Undefine = 8,       //未定义
        Atk = Offensive,
    };
}
