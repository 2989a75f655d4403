using BattleModule;
using Xunit;

// The battle config packer (BattleCfgManager, as `Host pack DIR` runs it) against the game's reader
// of the same two files (BattleModule.BattleDataManager).
[Collection("Engine, own setup")]
public class BattleCfgPack_Tests
{
    [Fact]
    public void PackedFolderReadsBackThroughBattleDataManager()
    {
        try
        {
            TestSupport.LoadBattleConfig();
            BattleDataManager reader = BattleDataManager.GetInstance();

            // secial_skill.xml: two keys (id, level), rows out of order; the highest level is kept.
            Assert.Equal(2, reader.GetSkillMaxLevel(1001));
            Assert.Equal(1, reader.GetSkillMaxLevel(1002));
            SkillCfgData lv2 = reader.GetSkillCfgData(1001, 2);
            Assert.Equal(20, lv2.m_nNeedLevel);
            Assert.Equal(2, lv2.m_nSkillCount);
            Assert.Equal(500, lv2.m_LevelUpCurrencyList[0].m_CurrencyValue);
            Assert.Equal(10, reader.GetSkillCfgData(1001, 1).m_nNeedLevel);
            Assert.True(reader.GetSkillCfgData(1002, 1).m_bPassive);

            // buffs/<race>/: one file a record, found by id whatever the folder order.
            BUFFData b501 = reader.GetConfigData(BattleCfgType.BUFF, 501) as BUFFData;
            BUFFData b502 = reader.GetConfigData(BattleCfgType.BUFF, 502) as BUFFData;
            Assert.Equal(8501, b501.m_nShowID);
            Assert.Equal(9502, b502.m_nBuffUIID);

            LearnSkillData learn = reader.GetConfigData(BattleCfgType.SKILL_LEARN, 1) as LearnSkillData;
            Assert.Equal(new[] { 1001, 1002 }, learn.m_InitiativeID);
            Assert.Equal(1001, learn.m_nNormalSkillID);

            // SkillUIInfo/: rows written out of id order are still found (the packer sorts them).
            SkillUIInfoData ui = reader.GetConfigData(BattleCfgType.SKILL_UI_INFO, 7001) as SkillUIInfoData;
            Assert.Equal("火球", ui.m_sSkillName);
            Assert.Equal("fire_ball", ui.m_sIcon);
            Assert.Equal("ice_arrow", (reader.GetConfigData(BattleCfgType.SKILL_UI_INFO, 7002) as SkillUIInfoData).m_sIcon);

            // pet_skill_map.xml: both rows of SkillID 3001 join one record; "cat" leads to skill unit 4003.
            PetSkillData pet = reader.GetConfigData(BattleCfgType.PET_SKILL_CFG, 3001) as PetSkillData;
            SkillUnitData unit = pet.GetPetSkillUnitData(1, "cat");
            Assert.Equal(4003, unit.m_nID);
            Assert.Equal(30, unit.m_nCostMp);
            Assert.Equal(1.5f, unit.m_fCD, 3);
        }
        finally
        {
            BattleDataManager.GetInstance().Clear();
        }
    }
}
