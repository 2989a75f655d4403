/*
 * Two skill slots, 0 and 1; TMWSkillCount, 2, is their count.
 */
namespace Common
{
    public enum TMWSkillType
    {
        Main,		  //主技能，攻击力，暴击率
        Vice,	      //副技能，防御力，破甲率
        TMWSkillCount,
    }
}
