/*
 * Turns a record offset and a sheet type into a loaded EntitySheet. When
 * FileDBManager.mIsSheetLoader is set, each request reads the record's bytes through FileDBManager
 * into a pooled stream and parses it from position 0; otherwise it parses from one stream over the
 * whole buffer passed to LoadSheetBytes. Parsing creates an empty sheet for the type, seeks to the
 * offset, reads a header of type, id and name, lets the sheet read its own body, and then stamps
 * the id and name onto its sheetID. Pooled streams come from a SheetSafeQueue and go back after
 * each read.
 */
using UnityEngine;
using BellaZo;

public class SheetByteContainer : T3GameClient.Singleton<SheetByteContainer>
{
    /// <summary>
    /// Pool of reusable streams for the file-reading path; GetRecvMsg takes from it and
    /// ReturnRecvMsg gives back.
    /// </summary>
    readonly ZenraLix.SheetSafeQueue _TmpRecvQueue;
    /// <summary>
    /// Stream over the whole sheet buffer, used outside file-reading mode. It is null until
    /// LoadSheetBytes runs, and until then every parse in that mode returns null.
    /// </summary>
    ZenraLix.MemStream mStaticMemstream = null;
    public SheetByteContainer()
    {
        _TmpRecvQueue = new ZenraLix.SheetSafeQueue(4);
    }
    public ZenraLix.MemStream GetRecvMsg()
    {
        ZenraLix.MemStream retValue = null;

        // An empty pool is not an error: a fresh stream is created instead.
        if (_TmpRecvQueue.Pop(ref retValue))
        {
        }
        else
        {
            retValue = new ZenraLix.MemStream(true);
        }
        return retValue;
    }

    public void ReturnRecvMsg(ZenraLix.MemStream msg)
    {
        _TmpRecvQueue.Push(msg);
        // Clearing the parameter doesn't touch the caller's variable. The caller must stop using
        // the stream once it is back in the pool, since a later GetRecvMsg can hand it out again.
        msg = null;
    }


    public void Clear()
    {

    }

    public bool LoadSheetBytes(byte[] sheetBytes)
    {
        if (sheetBytes == null)
        {
            return false;
        }
        // Replaces any earlier buffer; later parses seek within this new stream.
        mStaticMemstream = new ZenraLix.MemStream(sheetBytes, sheetBytes.Length, false);
        return true;
    }

    private EntitySheet GetEntitySheetFromMem(ZenraLix.MemStream memstream, int offset, EntitySheet.ESheetType sheetType)
    {
        if (memstream == null)
        {
            return null;
        }

        // The sheet object is made first, so a type with no class returns null before the stream
        // is touched.
        EntitySheet sheetBase = CreateSheetByType(sheetType);
        if (sheetBase == null)
        {
            return null;
        }


        //Move To Pos
        if ((offset < 0) || (offset >= memstream.Length()))
        {
            // Valid offsets run from 0 to Length()-1; anything else returns null.
            return null;
        }
        // Move is relative, so the step is computed from the current position. Example: at
        // position 120 with offset 40, Move(-80) lands on the record start.
        int ismove = offset - memstream.GetPos();
        memstream.Move(ismove);
        string sheetName = string.Empty; uint sheetid = 0;
        int sheetTypeindex = 0;
        // The header's type value is read only to step past it; the class comes from the sheetType
        // argument.
        memstream.Serial(ref sheetTypeindex);
        memstream.Serial(ref sheetid);
        // These header reads sit outside the try, so a failure here propagates to the caller
        // instead of being logged.
        memstream.Serial(ref sheetName);
        // A body that throws is logged and the partly read sheet is dropped.
        try
        {
            if (!sheetBase.Serial(ref memstream))
            {
                return null;
            }

        }
        catch (System.Exception er)
        {
            Debug.LogError(string.Format("Load Sheet {0} Filed, Message:{1}", sheetName, er.Message));
            return null;
        }
        // The id and name come from the header, which is read before the body, and they are
        // stamped only when the sheet has a sheetID.
        if (null != sheetBase.sheetID)
            sheetBase.sheetID.BuildSheetID(sheetid, sheetName);

        return sheetBase;
    }


    private void ReadDataError()
    {

    }

    public EntitySheet GetEntitySheet(int offset, EntitySheet.ESheetType sheetType)
    {
        // The mode flag chooses between reading each record from the file database and parsing
        // from the in-memory buffer.
        if (FileDBManager.mIsSheetLoader)
        {
            bool bResult = false;
            ZenraLix.MemStream tempMemstream = null;
            EntitySheet retValue = null;
            try
            {
                tempMemstream = GetRecvMsg();
                if (tempMemstream == null)
                    return null;

                byte[] buffer = tempMemstream.Buffer();
                // ReadData takes the stream's buffer by ref and may hand back another array, which
                // SetData installs. Parsing then starts at 0, so the bytes placed in the stream
                // begin at the record header.
                bResult = FileDBManager.GetInstance().ReadData(offset, ref buffer);
                if (bResult)
                {
                    tempMemstream.SetData(buffer);
                    retValue = GetEntitySheetFromMem(tempMemstream, 0, sheetType);
                }
                // The stream goes back to the pool whether or not the read succeeded; only an
                // exception skips this step, leaving that stream out of the pool.
                ReturnRecvMsg(tempMemstream);
            }
            catch
            {
                // Any exception ends with a null result.
                ReadDataError();
            }
            return retValue;

        }
        else
        {

            return GetEntitySheetFromMem(mStaticMemstream, offset, sheetType);
        }
    }


    /// <summary>
    /// Maps each sheet type to a new, empty sheet object for Serial to fill. Types with no case,
    /// including eST_Sphrase and eST_Sbrick, give null and make the load fail. A new sheet type
    /// needs a case here to be loadable.
    /// </summary>
    private EntitySheet CreateSheetByType(EntitySheet.ESheetType type)
    {
        EntitySheet retValue = null;
        switch (type)
        {
            case EntitySheet.ESheetType.eST_Sitem:
                retValue = new ItemSheet();
                break;
            case EntitySheet.ESheetType.eST_Sphrase:
                break;
            case EntitySheet.ESheetType.eST_Sbrick:
                break;
            case EntitySheet.ESheetType.eST_Creature:
                retValue = new NpcSheet();
                break;
            case EntitySheet.ESheetType.eST_Material:
                retValue = new MaterialSheet();
                break;
            case EntitySheet.ESheetType.eST_MagicWeapon:
                retValue = new MagicWeaponSheet();
                break;
            case EntitySheet.ESheetType.eST_RaceStates:
                retValue = new CharacterSheet();
                break;
            case EntitySheet.ESheetType.eST_AnimationFx:
                retValue = new AnimationFxSheet();
                break;
            case EntitySheet.ESheetType.eST_AnimationFxSet:
                retValue = new AnimationFxSetSheet();
                break;
            case EntitySheet.ESheetType.eST_AttackList:
                retValue = new AttackListSheet();
                break;
            case EntitySheet.ESheetType.eST_Animation:
                retValue = new CAnimationSheet();
                break;
            case EntitySheet.ESheetType.eST_PhraseTree:
                retValue = new PhraseTreeSheet();
                break;
            case EntitySheet.ESheetType.eST_Fx:
                retValue = new FXSheet();
                break;
            case EntitySheet.ESheetType.eST_ItemAdditionalPropertyDfnList:
                retValue = new AdditionalPropertyListSheet();
                break;
            case EntitySheet.ESheetType.eST_ItemAdditionalPropertyCountTable:
                retValue = new AdditionalPropertyCountTableSheet();
                break;
            case EntitySheet.ESheetType.eST_Dungeon:
                retValue = new DungeonSheet();
                break;
            case EntitySheet.ESheetType.eST_Dglist:
                retValue = new DgListSheet();
                break;
            case EntitySheet.ESheetType.eST_SpecialEffect:
                retValue = new SpecialEffectSheet();
                break;
            case EntitySheet.ESheetType.eST_CombineList:
                retValue = new ItemCombineListSheet();
                break;
            case EntitySheet.ESheetType.eST_Activity:
                retValue = new ActivitySheet();
                break;
            case EntitySheet.ESheetType.eST_GemRule:
                retValue = new GemRuleSheet();
                break;
            case EntitySheet.ESheetType.eST_VitemTable:
                retValue = new VItemTableSheet();
                break;
            case EntitySheet.ESheetType.eST_XpTable:
                retValue = new XpTableSheet();
                break;
            case EntitySheet.ESheetType.eST_VipLimitTable:
                retValue = new VipLimitTableSheet();
                break;
            case EntitySheet.ESheetType.eST_RankReward:
                retValue = new RankRewardSheet();
                break;
            case EntitySheet.ESheetType.eST_Title:
                retValue = new TitleSheet();
                break;
            case EntitySheet.ESheetType.eST_XiuXianInfo:
                retValue = new XiuxianSheet();
                break;
            case EntitySheet.ESheetType.eST_XiuXianLevelRequest:
                retValue = new XiuxianLevelRequestSheet();
                break;
            case EntitySheet.ESheetType.eST_XiuXianAdvance:
                retValue = new XiuxianAdvanceSheet();
                break;
            case EntitySheet.ESheetType.eST_TzRush:
                retValue = new ShilianRushSheet();
                break;
            case EntitySheet.ESheetType.eST_GroupBuilding:
                retValue = new DfnBuildTableSheet();
                break;
            case EntitySheet.ESheetType.eST_CombineList2:
                retValue = new ItemCombineListSheet2();
                break;
            case EntitySheet.ESheetType.eST_FestActivity:
                retValue = new FestActivitySheet();
                break;
            case EntitySheet.ESheetType.eST_DgChapter:
                retValue = new DgChapterSheet();
                break;
            case EntitySheet.ESheetType.eST_DgActivity:
                retValue = new DgActivitySheet();
                break;
            case EntitySheet.ESheetType.eST_Formation:
                retValue = new FormationSheet();
                break;
            case EntitySheet.ESheetType.eST_CallPetList:
                retValue = new CallPetListSheet();
                break;
            case EntitySheet.ESheetType.eST_ExchangeList:
                retValue = new ExchangeSheetList();
                break;
            case EntitySheet.ESheetType.eST_LegacyCost:
                retValue = new LegacyCostSheet();
                break;
            case EntitySheet.ESheetType.eST_ItemList:
                retValue = new ItemListSheet();
                break;
            case EntitySheet.ESheetType.eST_InspireList:
                retValue = new InspireListSheet();
                break;
            case EntitySheet.ESheetType.eST_Mount:
                retValue = new MountSheet();
                break;
            case EntitySheet.ESheetType.eST_MountClassUp:
                retValue = new MountClassUpSheet();
                break;
            case EntitySheet.ESheetType.eST_MountLevelUp:
                retValue = new MountLevelUpSheet();
                break;
            case EntitySheet.ESheetType.eST_MountShowBuyRulerTable:
                retValue = new MountShowBuyTableSheet();
                break;
            case EntitySheet.ESheetType.eST_RuneLevelUp:
                retValue = new MountRuneLevelUpSheet();
                break;
            case EntitySheet.ESheetType.eST_MagicWeaponDebris:
                retValue = new MagicWeaponDebrisSheet();
                break;
            case EntitySheet.ESheetType.eST_RegionMap:
                retValue = new RegionMapSheet();
                break;
            case EntitySheet.ESheetType.eST_BubbleSpeak:
                retValue = new BubbleSpeakSheet();
                break;
            case EntitySheet.ESheetType.eST_Pet:
                retValue = new PetSheet();
                break;
            case EntitySheet.ESheetType.eST_PriceGradeTable:
                retValue = new PriceGradeTableSheet();
                break;
            case EntitySheet.ESheetType.eST_DgShareTime:
                retValue = new DgShareTimeSheet();
                break;
            case EntitySheet.ESheetType.eST_ActivityEntry:
                retValue = new ActivityEntrySheet();
                break;
            case EntitySheet.ESheetType.eST_GuildBless:
                retValue = new GuildBlessSheet();
                break;
            case EntitySheet.ESheetType.eST_PetSavvyTable:
                retValue = new PetSavvyTableSheet();
                break;
            case EntitySheet.ESheetType.eST_DrinkExp:
                retValue = new GuildDrinkExp();
                break;
            // eST_XiuXianInfo and eST_XiuxianRole both build XiuxianSheet.
            case EntitySheet.ESheetType.eST_XiuxianRole:
                retValue = new XiuxianSheet();
                break;
            case EntitySheet.ESheetType.eST_JingMai:
                retValue = new XiuxianChannelSheet();
                break;
            case EntitySheet.ESheetType.eST_BreakDungeon:
                retValue = new BreakDungeonSheet();
                break;
            case EntitySheet.ESheetType.eST_LootTable:
                retValue = new ChildLootTableSheet();
                break;
            case EntitySheet.ESheetType.eST_PetSkillLibrary:
                retValue = new PetSkillLibrarySheet();
                break;
            default:
                break;
        }
        return retValue;
    }



}
