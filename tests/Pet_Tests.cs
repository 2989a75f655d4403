using System.Collections.Generic;
using T3GameClient;
using Xunit;
using ZenraLix;
using ZentaRix;

// Pets: the pet list notices the server sends (op_type 0 init, 1 add, 2 delete, 3 modify, the
// numbers of Common.EPetOpType) as PetManager applies them, and the pet house list that the
// MAGIC_WEAPON pet house messages fill and the main loop counts down for PetPlayPanel.
[Collection("Engine, own setup")]
public class Pet_Tests
{
    private static PBPetInfo Pet(ulong id, uint level)
    {
        PBPetInfo pet = new PBPetInfo();
        pet.entity_id = id;
        pet.level = level;
        pet.name = string.Empty;
        return pet;
    }

    private static PBPetInfo Find(ulong id)
    {
        foreach (PBPetInfo pet in Singleton<PetManager>.GetInstance().GetPetList())
        {
            if (pet.entity_id == id)
            {
                return pet;
            }
        }
        return null;
    }

    [Fact]
    public void PetListNoticesInitDeleteAndModifyByOpType()
    {
        PetManager manager = Singleton<PetManager>.GetInstance();
        PBPetListNotice init = new PBPetListNotice();
        init.op_type = 0;
        init.pet_list.Add(Pet(11, 1));
        init.pet_list.Add(Pet(12, 1));
        manager.OnPetListInfo(init);
        Assert.Equal(2, manager.GetPetList().Count);

        PBPetListNotice delete = new PBPetListNotice();
        delete.op_type = 2;
        delete.pet_list.Add(Pet(11, 0));
        manager.OnPetListInfo(delete);
        Assert.Null(Find(11));

        // modify_type 2 is the level bit: only level and exp are taken.
        PBPetListNotice modify = new PBPetListNotice();
        modify.op_type = 3;
        PBPetInfo changed = Pet(12, 7);
        changed.modify_type = 2;
        changed.name = "other";
        modify.pet_list.Add(changed);
        manager.OnPetListInfo(modify);
        Assert.Equal(7u, Find(12).level);
        Assert.Equal(string.Empty, Find(12).name);
    }

    private static void WritePet(BitMemStream os, ulong id, byte state, uint hatchSeconds)
    {
        uint sheetId = 5;
        uint level = 3;
        uint score = 100;
        bool canPlay = true;
        os.SerialUInt64(ref id);
        os.Serial(ref sheetId);
        os.Serial(ref state);
        os.Serial(ref hatchSeconds);
        os.Serial(ref level);
        os.Serial(ref score);
        os.Serial(ref canPlay);
    }

    [Fact]
    public void PetHouseListFillsCountsDownAndDropsRemovedPet()
    {
        PetHouseManager house = Singleton<PetHouseManager>.GetInstance();
        house.Clear();
        List<PetInfo> shown = house.GetPetInfoList();

        BitMemStream info = new BitMemStream(false);
        uint playTime = 0;
        uint count = 2;
        info.Serial(ref playTime);
        info.Serial(ref count);
        WritePet(info, 21, (byte)PetState.Hatch, 90);
        WritePet(info, 22, (byte)PetState.Normal, 0);
        info.Invert();
        house.getPetListInfo(ref info);

        // The panel keeps the list it got once: the house refills that very list.
        Assert.Same(shown, house.GetPetInfoList());
        Assert.Equal(2, shown.Count);
        Assert.Equal(PetState.Hatch, shown[0].PetState);
        Assert.True(shown[1].CanPlay);

        house.OnUpdate(30f);
        Assert.Equal(60f, shown[0].PetHatchTimeLeft);
        Assert.Equal(0f, shown[1].PetHatchTimeLeft);

        BitMemStream remove = new BitMemStream(false);
        ulong removedId = 21;
        remove.SerialUInt64(ref removedId);
        remove.Invert();
        house.OnRecvRemovePetInfo(ref remove);
        Assert.Single(shown);
        Assert.Equal(22ul, shown[0].PetId);
    }
}
