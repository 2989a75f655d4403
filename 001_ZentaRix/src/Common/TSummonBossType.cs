namespace Common
{
    //召唤BOSS类型，对应日程表中的TableGhost
	internal enum TSummonBossType		//召唤魂魄
	{
		TSummon_JI,		//英雄魂魄
		TSummon_Hunag,	//天赐鼎鼎灵
		/// <summary>
		/// TSummon_Count is 2, the number of summon kinds.
		/// </summary>
		TSummon_Count
	}
}
