/*
 * Resolves data sheets by numeric id or by name through the SheetIndexManager singleton and
 * returns EntitySheet objects. A lookup finds an index entry and returns its sheetBase when that
 * is already set; otherwise it asks SheetIndexManager to create the sheet from the entry. The
 * typed getters all route through GetSheetByID or GetSheetByName and cast with as. A sheet of
 * another class therefore comes back as null, just like a missing one. Clear empties both the
 * SheetByteContainer and SheetIndexManager singletons.
 */
using System.Collections.Generic;
using System.Security.Cryptography;
using T3GameClient;

public class SheetManager : Singleton<SheetManager>
{
    /// <summary>
    /// Id 0 means no sheet. GetSheetByID rejects it, and GetSheetIDByName returns 0 when a name is
    /// not indexed.
    /// </summary>
    public const uint InvalidSheetID = 0;

    public BellaZo.EntitySheet GetSheetByID(uint sheetID)
    {
        // sheetID is unsigned, so this test only catches 0.
        if (sheetID <= 0)
            return null;
        SheetIdIndex index = SheetIndexManager.GetInstance().GetSheetIdIndex(sheetID);
        if (index == null)
            return null;
        // An entry whose sheetBase is already set is returned as it is, without calling
        // CreateEntityById.
        if (index.sheetBase != null)
            return index.sheetBase;
        // Only entries without a sheetBase reach creation by id.
        return SheetIndexManager.GetInstance().CreateEntityById(index);
    }

    public uint GetSheetIDByName(string name)
    {
        // Unlike GetSheetByName, this passes the name on without a null or empty check.
        SheetNameIndex index = SheetIndexManager.GetInstance().GetSheetNameIndex(name);
        if (index == null)
            return 0;
        return index.sheetId;
    }

    public string GetSheetNameByID(uint id)
    {
        // Goes through GetSheetByID, so asking for a name can create the sheet as a side effect.
        BellaZo.EntitySheet entitySheet = GetSheetByID(id);
        // A zero id, an unknown id or a sheet without a sheetID all yield string.Empty.
        if (entitySheet == null || entitySheet.sheetID == null)
            return string.Empty;
        // The name comes from the sheet's own sheetID object, not from the name index.
        return entitySheet.sheetID.Name;
    }

    public BellaZo.EntitySheet GetSheetByName(string name)
    {
        // Null or empty names return null before the index is consulted.
        if (string.IsNullOrEmpty(name))
            return null;
        SheetNameIndex index = SheetIndexManager.GetInstance().GetSheetNameIndex(name);
        if (index == null)
            return null;
        if (index.sheetBase != null)
            return index.sheetBase;
        // Name-based creation uses CreateEntityByName with the same entry that was just looked up.
        return SheetIndexManager.GetInstance().CreateEntityByName(index);
    }

    /// <summary>
    /// The list comes straight from BuildAddSheets for the given sheet type, and this method adds
    /// no filtering.
    /// </summary>
    public List<BellaZo.EntitySheet> GetAllSheets(Common.SheetType sheetType)
    {
        List<BellaZo.EntitySheet> addList = SheetIndexManager.GetInstance().BuildAddSheets(sheetType);
        return addList;
    }

    public void Init()
    {
    }

    /// <summary>
    /// Clears the raw sheet bytes first and then the index. Callers that still hold sheets from
    /// earlier lookups keep their references.
    /// </summary>
    public void Clear()
    {
        SheetByteContainer.GetInstance().Clear();
        SheetIndexManager.GetInstance().Clear();
    }

    public void RemoveSheetByType(string type)
    {

    }

    public void LoadSheets(byte[] bytes,string type)
    {

    }

    /// <summary>
    /// Each typed getter below follows one pattern: look up by id or by name, then cast with as. A
    /// null result can mean an unknown key, a zero id, an empty name or a sheet of another class.
    /// </summary>
    public BellaZo.RankRewardSheet GetRankRewardSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.RankRewardSheet;
    }

    public BellaZo.RankRewardSheet GetRankRewardSheet(string sheetName)
    {
        // A null or empty name returns null here through GetSheetByName's early check.
        return GetSheetByName(sheetName) as BellaZo.RankRewardSheet;
    }

    public BellaZo.GemRuleSheet GetGemRuleSheet()
    {
        // Uses the fixed name "gem.gem_rule". Returns null when that name is not indexed or its
        // sheet is not a GemRuleSheet.
        return GetSheetByName("gem.gem_rule") as BellaZo.GemRuleSheet;
    }

    public BellaZo.ItemSheet GetItemSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.ItemSheet;
    }

    public BellaZo.ItemSheet GetItemSheet(uint sheetId)
    {
        // Uses the id path, so id 0 returns null without any index lookup.
        return GetSheetByID(sheetId) as BellaZo.ItemSheet;
    }

    public BellaZo.NpcSheet GetNpcSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.NpcSheet;
    }

    public BellaZo.NpcSheet GetNpcSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.NpcSheet;
    }

    public BellaZo.MaterialSheet GetMaterialSheet(string sheetName)
    {
        // Material lookups by name go through GetSheetByName, so an empty name returns null at
        // once.
        return GetSheetByName(sheetName) as BellaZo.MaterialSheet;
    }

    public BellaZo.MaterialSheet GetMaterialSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.MaterialSheet;
    }

    public BellaZo.MagicWeaponSheet GetMagicWeaponSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.MagicWeaponSheet;
    }

    public BellaZo.MagicWeaponSheet GetMagicWeaponSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.MagicWeaponSheet;
    }

    public BellaZo.MagicWeaponDebrisSheet GetMagicWeaponDebrisSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.MagicWeaponDebrisSheet;
    }

    public BellaZo.MagicWeaponDebrisSheet GetMagicWeaponDebrisSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.MagicWeaponDebrisSheet;
    }

    public BellaZo.ActivitySheet GetActivitySheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.ActivitySheet;
    }

    public BellaZo.ActivitySheet GetActivitySheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.ActivitySheet;
    }

    public BellaZo.ActivityEntrySheet GetActivityEntrySheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.ActivityEntrySheet;
    }

    public BellaZo.ActivityEntrySheet GetActivityEntrySheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.ActivityEntrySheet;
    }

    public BellaZo.CharacterSheet GetCharacterSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.CharacterSheet;
    }

    public BellaZo.CharacterSheet GetCharacterSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.CharacterSheet;
    }

    public BellaZo.AnimationFxSheet GetAnimationFxSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.AnimationFxSheet;
    }

    public BellaZo.AnimationFxSheet GetAnimationFxSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.AnimationFxSheet;
    }

    public BellaZo.AnimationFxSetSheet GetAnimationFxSetSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.AnimationFxSetSheet;
    }

    public BellaZo.AnimationFxSetSheet GetAnimationFxSetSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.AnimationFxSetSheet;
    }

    public BellaZo.AttackListSheet GetAttackListSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.AttackListSheet;
    }

    public BellaZo.AttackListSheet GetAttackListSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.AttackListSheet;
    }

    public BellaZo.CAnimationSheet GetCAnimationSheet(string sheetName)
    {
        // Follows the same name path, so a sheet registered under that name as another class
        // yields null.
        return GetSheetByName(sheetName) as BellaZo.CAnimationSheet;
    }

    public BellaZo.CAnimationSheet GetCAnimationSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.CAnimationSheet;
    }

    public BellaZo.PhraseTreeSheet GetPhraseTreeSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.PhraseTreeSheet;
    }

    public BellaZo.PhraseTreeSheet GetPhraseTreeSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.PhraseTreeSheet;
    }

    /// <summary>
    /// Only a name overload exists for this getter, and it casts to XiuxianSheet.
    /// </summary>
    public BellaZo.XiuxianSheet GetXiuxianRoleSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.XiuxianSheet;
    }

    /// <summary>
    /// The channel getter has both a name and an id overload, unlike the role getter above.
    /// </summary>
    public BellaZo.XiuxianChannelSheet GetXiuxianChannelSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.XiuxianChannelSheet;
    }

    public BellaZo.XiuxianChannelSheet GetXiuxianChannelSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.XiuxianChannelSheet;
    }

    public BellaZo.FXSheet GetFXSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.FXSheet;
    }

    public BellaZo.FXSheet GetFXSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.FXSheet;
    }

    public BellaZo.AdditionalPropertyListSheet GetAdditionalPropertyListSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.AdditionalPropertyListSheet;
    }

    public BellaZo.AdditionalPropertyListSheet GetAdditionalPropertyListSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.AdditionalPropertyListSheet;
    }

    public BellaZo.DungeonSheet GetDungeonSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.DungeonSheet;
    }

    public BellaZo.DungeonSheet GetDungeonSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.DungeonSheet;
    }

    /// <summary>
    /// The id overload of GetDgListSheet comes further down, after GetBreakDungeonSheet.
    /// </summary>
    public BellaZo.DgListSheet GetDgListSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.DgListSheet;
    }

    public BellaZo.DgShareTimeSheet GetDgShareTimeSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.DgShareTimeSheet;
    }

    public BellaZo.DgShareTimeSheet GetDgShareTimeSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.DgShareTimeSheet;
    }

    /// <summary>
    /// Name lookup only; no id overload is defined for BreakDungeonSheet.
    /// </summary>
    public BellaZo.BreakDungeonSheet GetBreakDungeonSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.BreakDungeonSheet;
    }

    /// <summary>
    /// This is the id counterpart of GetDgListSheet(string) above.
    /// </summary>
    public BellaZo.DgListSheet GetDgListSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.DgListSheet;
    }

    public BellaZo.DgChapterSheet GetDgChapterSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.DgChapterSheet;
    }

    public BellaZo.DgChapterSheet GetDgChapterSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.DgChapterSheet;
    }

    public BellaZo.RegionMapSheet GetRegionMapSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.RegionMapSheet;
    }

    public BellaZo.RegionMapSheet GetRegionMapSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.RegionMapSheet;
    }

    public BellaZo.SpecialEffectSheet GetSpecialEffectSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.SpecialEffectSheet;
    }

    public BellaZo.SpecialEffectSheet GetSpecialEffectSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.SpecialEffectSheet;
    }

    /// <summary>
    /// Casts to DfnBuildTableSheet, even though the method name is shorter.
    /// </summary>
    public BellaZo.DfnBuildTableSheet GetBuildTableSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.DfnBuildTableSheet;
    }

    public BellaZo.DfnBuildTableSheet GetBuildTableSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.DfnBuildTableSheet;
    }

    public BellaZo.FestActivitySheet GetFestActivitySheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.FestActivitySheet;
    }

    public BellaZo.FestActivitySheet GetFestActivitySheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.FestActivitySheet;
    }

    public BellaZo.FormationSheet GetFormationSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.FormationSheet;
    }

    public BellaZo.FormationSheet GetFormationSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.FormationSheet;
    }

    public BellaZo.CallPetListSheet GetCallPetListSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.CallPetListSheet;
    }

    public BellaZo.CallPetListSheet GetCallPetListSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.CallPetListSheet;
    }

    /// <summary>
    /// The cast target is ExchangeSheetList, whose name differs from the method name.
    /// </summary>
    public BellaZo.ExchangeSheetList GetExchangeListSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.ExchangeSheetList;
    }

    public BellaZo.ExchangeSheetList GetExchangeListSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.ExchangeSheetList;
    }

    public BellaZo.ItemListSheet GetItemListSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.ItemListSheet;
    }

    public BellaZo.ItemListSheet GetItemListSheet(string sheetName)
    {
        // Requests an ItemListSheet, separate from GetItemSheet above. The as cast decides which
        // class the sheet under a name is accepted as.
        return GetSheetByName(sheetName) as BellaZo.ItemListSheet;
    }

    public BellaZo.InspireListSheet GetInspireListSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.InspireListSheet;
    }

    public BellaZo.InspireListSheet GetInspireListSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.InspireListSheet;
    }

    /// <summary>
    /// A MountSheet's GetBoneName depends on its BuildSheet having filled the bone dictionary. This
    /// getter only returns the sheet as the index resolves it.
    /// </summary>
    public BellaZo.MountSheet GetMountSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.MountSheet;
    }

    public BellaZo.MountSheet GetMountSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.MountSheet;
    }

    /// <summary>
    /// MountRuneLevelUpSheet has no typed getter in this class, so callers cast the result of
    /// GetSheetByName or GetSheetByID themselves.
    /// </summary>
    public BellaZo.MountClassUpSheet GetMountClassUpSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.MountClassUpSheet;
    }

    public BellaZo.MountClassUpSheet GetMountClassUpSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.MountClassUpSheet;
    }

    public BellaZo.MountLevelUpSheet GetMountLevelUpSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.MountLevelUpSheet;
    }

    public BellaZo.MountLevelUpSheet GetMountLevelUpSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.MountLevelUpSheet;
    }

    /// <summary>
    /// MountShowBuyTableSheet exposes no data members, so these getters give callers the sheet
    /// object only.
    /// </summary>
    public BellaZo.MountShowBuyTableSheet GetMountShowBuyTableSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.MountShowBuyTableSheet;
    }

    public BellaZo.MountShowBuyTableSheet GetMountShowBuyTableSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.MountShowBuyTableSheet;
    }

    public BellaZo.BubbleSpeakSheet GetBubbleSpeakSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.BubbleSpeakSheet;
    }

    public BellaZo.BubbleSpeakSheet GetBubbleSpeakSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.BubbleSpeakSheet;
    }

    public BellaZo.PetSheet GetPetSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.PetSheet;
    }

    public BellaZo.PetSheet GetPetSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.PetSheet;
    }

    /// <summary>
    /// Both GetPetSkillSheet overloads cast to PetSkillLibrarySheet.
    /// </summary>
    public BellaZo.PetSkillLibrarySheet GetPetSkillSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.PetSkillLibrarySheet;
    }

    public BellaZo.PetSkillLibrarySheet GetPetSkillSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.PetSkillLibrarySheet;
    }

    public BellaZo.PriceGradeTableSheet GetPriceGradeTableSheet(string sheetName)
    {
        return GetSheetByName(sheetName) as BellaZo.PriceGradeTableSheet;
    }

    /// <summary>
    /// Like the other id overloads, this can return a sheet that CreateEntityById built on this
    /// call.
    /// </summary>
    public BellaZo.PriceGradeTableSheet GetPriceGradeTableSheet(uint sheetId)
    {
        return GetSheetByID(sheetId) as BellaZo.PriceGradeTableSheet;
    }
}
