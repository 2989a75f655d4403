/*
 * Declares the shared enums for player attributes and for rankings: which attribute a value refers
 * to, whether a ranking is of players or guilds, which scope it covers and which ranking it is.
 * Each member carries matching protobuf-net and XML names, so the numbers are wire values and must
 * stay stable. EPropertyAttr and ERankType use bounding members that share numbers with real
 * entries or sit just past them, so range checks can classify a value as well as name lookups.
 */
using System.Xml.Serialization;
using ProtoBuf;

namespace ZentaRix
{
    //玩家属性
    [ProtoContract(Name=@"EPropertyAttr")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="EPropertyAttr")]
    public enum EPropertyAttr
    {
        
        /// <summary>
        /// ePAStart is 0 and ePAEnd is 50, bracketing the attributes. Real entries run from 1 to
        /// 28, so 29 to 49 are free numbers below the end marker, and a loop from ePAStart+1 to
        /// ePAEnd-1 also visits those unnamed values.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ePAStart")]
        [ProtoEnum(Name=@"ePAStart", Value=0)]
        ePAStart = 0,
        //基本属性
        [global::System.Xml.Serialization.XmlEnumAttribute("ePAVitality")]
        [ProtoEnum(Name=@"ePAVitality", Value=1)]
        ePAVitality = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAEnergy")]
        [ProtoEnum(Name=@"ePAEnergy", Value=2)]
        ePAEnergy = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAStrength")]
        [ProtoEnum(Name=@"ePAStrength", Value=3)]
        ePAStrength = 3,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAIntelligence")]
        [ProtoEnum(Name=@"ePAIntelligence", Value=4)]
        ePAIntelligence = 4,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePADexterity")]
        [ProtoEnum(Name=@"ePADexterity", Value=5)]
        ePADexterity = 5,

        /// <summary>
        /// From here the entries come in pairs, a flat add followed by a rate, for HP, MP, physical
        /// and magic attack, and physical and magic defence, covering 6 through 17. Each rate is
        /// its flat partner plus 1.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ePAHPAdd")]
        [ProtoEnum(Name=@"ePAHPAdd", Value=6)]
        ePAHPAdd = 6,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAHPAddRate")]
        [ProtoEnum(Name=@"ePAHPAddRate", Value=7)]
        ePAHPAddRate = 7,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMPAdd")]
        [ProtoEnum(Name=@"ePAMPAdd", Value=8)]
        ePAMPAdd = 8,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMPAddRate")]
        [ProtoEnum(Name=@"ePAMPAddRate", Value=9)]
        ePAMPAddRate = 9,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyAttackAdd")]
        [ProtoEnum(Name=@"ePAPhyAttackAdd", Value=10)]
        ePAPhyAttackAdd = 10,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyAttackAddRate")]
        [ProtoEnum(Name=@"ePAPhyAttackAddRate", Value=11)]
        ePAPhyAttackAddRate = 11,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagAttackAdd")]
        [ProtoEnum(Name=@"ePAMagAttackAdd", Value=12)]
        ePAMagAttackAdd = 12,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagAttackAddRate")]
        [ProtoEnum(Name=@"ePAMagAttackAddRate", Value=13)]
        ePAMagAttackAddRate = 13,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyDefenceAdd")]
        [ProtoEnum(Name=@"ePAPhyDefenceAdd", Value=14)]
        ePAPhyDefenceAdd = 14,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyDefenceAddRate")]
        [ProtoEnum(Name=@"ePAPhyDefenceAddRate", Value=15)]
        ePAPhyDefenceAddRate = 15,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagDefenceAdd")]
        [ProtoEnum(Name=@"ePAMagDefenceAdd", Value=16)]
        ePAMagDefenceAdd = 16,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagDefenceAddRate")]
        [ProtoEnum(Name=@"ePAMagDefenceAddRate", Value=17)]
        ePAMagDefenceAddRate = 17,

        /// <summary>
        /// Values 18 to 25 name the derived attack ranges, attack values and defences. The physical
        /// group (18–21) and the magic group (22–25) use the same order, so each magic entry is its
        /// physical counterpart plus 4; for example, ePAPhyAttackMax 19 pairs with ePAMagAttackMax
        /// 23.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyAttackMin")]
        [ProtoEnum(Name=@"ePAPhyAttackMin", Value=18)]
        ePAPhyAttackMin = 18,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyAttackMax")]
        [ProtoEnum(Name=@"ePAPhyAttackMax", Value=19)]
        ePAPhyAttackMax = 19,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyAttackValue")]
        [ProtoEnum(Name=@"ePAPhyAttackValue", Value=20)]
        ePAPhyAttackValue = 20,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhyDefence")]
        [ProtoEnum(Name=@"ePAPhyDefence", Value=21)]
        ePAPhyDefence = 21,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagAttackMin")]
        [ProtoEnum(Name=@"ePAMagAttackMin", Value=22)]
        ePAMagAttackMin = 22,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagAttackMax")]
        [ProtoEnum(Name=@"ePAMagAttackMax", Value=23)]
        ePAMagAttackMax = 23,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagAttackValue")]
        [ProtoEnum(Name=@"ePAMagAttackValue", Value=24)]
        ePAMagAttackValue = 24,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagDefence")]
        [ProtoEnum(Name=@"ePAMagDefence", Value=25)]
        ePAMagDefence = 25,
        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPhySkillAttack")]
        [ProtoEnum(Name=@"ePAPhySkillAttack", Value=26)]
        ePAPhySkillAttack = 26,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAMagSkillAttack")]
        [ProtoEnum(Name=@"ePAMagSkillAttack", Value=27)]
        ePAMagSkillAttack = 27,

        [global::System.Xml.Serialization.XmlEnumAttribute("ePAPoDun")]
        [ProtoEnum(Name=@"ePAPoDun", Value=28)]
        ePAPoDun = 28,
        
        /// <summary>
        /// ePAEnd keeps the number 50 on the wire. A new attribute placed between 28 and 50 stays
        /// inside the start and end bounds without moving ePAEnd.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ePAEnd")]
        [ProtoEnum(Name=@"ePAEnd", Value=50)]
        ePAEnd = 50
    }
    
    /// <summary>
    /// Says whether a ranked entry is a player (1) or a guild (2). There is no 0 member, so a
    /// default value names neither. The two kinds line up with the two ranges in ERankType below.
    /// </summary>
    [ProtoContract(Name=@"ERankObjType")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ERankObjType")]
    public enum ERankObjType
    {
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERankObj_Player")]
        [ProtoEnum(Name=@"ERankObj_Player", Value=1)]
        ERankObj_Player = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERankObj_Guild")]
        [ProtoEnum(Name=@"ERankObj_Guild", Value=2)]
        ERankObj_Guild = 2
    }
    
    /// <summary>
    /// Scopes run from 0 to 3, with ERankScope_Global at 0, so a default value means the global
    /// scope. ERankScope_Count is 4, one past ERankScope_TianMing, and equals the number of real
    /// scopes, so it can size an array indexed by scope whose last valid slot is index 3.
    /// </summary>
    [ProtoContract(Name=@"ERankScope")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ERankScope")]
    public enum ERankScope
    {

        [global::System.Xml.Serialization.XmlEnumAttribute("ERankScope_Global")]
        [ProtoEnum(Name=@"ERankScope_Global", Value=0)]
        ERankScope_Global = 0,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERankScope_ZongHeng")]
        [ProtoEnum(Name=@"ERankScope_ZongHeng", Value=1)]
        ERankScope_ZongHeng = 1,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERankScope_XiaoYao")]
        [ProtoEnum(Name=@"ERankScope_XiaoYao", Value=2)]
        ERankScope_XiaoYao = 2,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERankScope_TianMing")]
        [ProtoEnum(Name=@"ERankScope_TianMing", Value=3)]
        ERankScope_TianMing = 3,

        /// <summary>
        /// Adding a scope means inserting it before ERankScope_Count and raising the count, since
        /// the count is a wire value here as well as a size.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ERankScope_Count")]
        [ProtoEnum(Name=@"ERankScope_Count", Value=4)]
        ERankScope_Count = 4
    }
    
    [ProtoContract(Name=@"ERankType")]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="ERankType")]
    public enum ERankType
    {
        /// <summary>
        /// ERank_PlayerBegin and ERank_PlayerLevel share the value 1, so they are two names for one
        /// value and compare equal. The same holds for ERank_GuildBegin and ERank_GuildLevel at
        /// 100.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerBegin")]
        [ProtoEnum(Name=@"ERank_PlayerBegin", Value=1)]
        ERank_PlayerBegin = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerLevel")]
        [ProtoEnum(Name=@"ERank_PlayerLevel", Value=1)]
        ERank_PlayerLevel = 1,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerBattleScore")]
        [ProtoEnum(Name=@"ERank_PlayerBattleScore", Value=2)]
        ERank_PlayerBattleScore = 2,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerPVPScore")]
        [ProtoEnum(Name=@"ERank_PlayerPVPScore", Value=3)]
        ERank_PlayerPVPScore = 3,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerTreasureLingqi")]
        [ProtoEnum(Name=@"ERank_PlayerTreasureLingqi", Value=4)]
        ERank_PlayerTreasureLingqi = 4,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerShiLian")]
        [ProtoEnum(Name=@"ERank_PlayerShiLian", Value=5)]
        ERank_PlayerShiLian = 5,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerCharmPoint")]
        [ProtoEnum(Name=@"ERank_PlayerCharmPoint", Value=6)]
        ERank_PlayerCharmPoint = 6,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerKiller")]
        [ProtoEnum(Name=@"ERank_PlayerKiller", Value=7)]
        ERank_PlayerKiller = 7,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerCurExp")]
        [ProtoEnum(Name=@"ERank_PlayerCurExp", Value=8)]
        ERank_PlayerCurExp = 8,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerPetBattleScore")]
        [ProtoEnum(Name=@"ERank_PlayerPetBattleScore", Value=9)]
        ERank_PlayerPetBattleScore = 9,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerJustice")]
        [ProtoEnum(Name=@"ERank_PlayerJustice", Value=10)]
        ERank_PlayerJustice = 10,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerEvil")]
        [ProtoEnum(Name=@"ERank_PlayerEvil", Value=11)]
        ERank_PlayerEvil = 11,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerDeath")]
        [ProtoEnum(Name=@"ERank_PlayerDeath", Value=12)]
        ERank_PlayerDeath = 12,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerJusticeExp")]
        [ProtoEnum(Name=@"ERank_PlayerJusticeExp", Value=13)]
        ERank_PlayerJusticeExp = 13,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerEvilExp")]
        [ProtoEnum(Name=@"ERank_PlayerEvilExp", Value=14)]
        ERank_PlayerEvilExp = 14,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerClimbTower")]
        [ProtoEnum(Name=@"ERank_PlayerClimbTower", Value=15)]
        ERank_PlayerClimbTower = 15,

        /// <summary>
        /// ERank_PlayerEnd is 16, one past ERank_PlayerClimbTower, so player rankings are the
        /// values v with ERank_PlayerBegin &lt;= v &lt; ERank_PlayerEnd, that is 1 to 15. A new
        /// player ranking takes 16, and the end marker must then move up.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_PlayerEnd")]
        [ProtoEnum(Name=@"ERank_PlayerEnd", Value=16)]
        ERank_PlayerEnd = 16,

        /// <summary>
        /// Guild rankings start at 100, leaving 17 to 99 unused, so a value's range alone tells a
        /// player ranking from a guild one. For example, 101 falls within 100 to 102 and is
        /// ERank_GuildBattleScore.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_GuildBegin")]
        [ProtoEnum(Name=@"ERank_GuildBegin", Value=100)]
        ERank_GuildBegin = 100,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_GuildLevel")]
        [ProtoEnum(Name=@"ERank_GuildLevel", Value=100)]
        ERank_GuildLevel = 100,
        
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_GuildBattleScore")]
        [ProtoEnum(Name=@"ERank_GuildBattleScore", Value=101)]
        ERank_GuildBattleScore = 101,

        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_GuildMatchPoint")]
        [ProtoEnum(Name=@"ERank_GuildMatchPoint", Value=102)]
        ERank_GuildMatchPoint = 102,

        /// <summary>
        /// ERank_GuildEnd is 103, one past ERank_GuildMatchPoint, and closes the guild range the
        /// same way ERank_PlayerEnd closes the player range.
        /// </summary>
        [global::System.Xml.Serialization.XmlEnumAttribute("ERank_GuildEnd")]
        [ProtoEnum(Name=@"ERank_GuildEnd", Value=103)]
        ERank_GuildEnd = 103
    }
}
