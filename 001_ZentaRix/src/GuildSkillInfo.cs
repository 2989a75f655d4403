/*
 * Groups a guild fight power with property and skill lists, both starting empty.
 */
using UnityEngine;
using System.Collections.Generic;
using ZentaRix;

public class GuildSkillInfo
{
    public int m_FightPower;
    public List<PBProperty> m_PropertyList = new List<PBProperty>();
    public List<PBSkillInfo> m_SkillList = new List<PBSkillInfo>();
}
