/*
 * Skill slots are 0 to 3; the flushed and replace values start at SkillEnd, 4, and run to 7.
 */
namespace Common
{
	public enum TPetSkillType
	{
		MainSkill,
		ViceSkill,
		ThirdSkill,
		ForthSkill,
		SkillEnd,
		MainSkillFlushed = SkillEnd,
		ViceSkillFlushed,
		ThirdSkillReplace,
		ForthSkillReplace,
	};
}
