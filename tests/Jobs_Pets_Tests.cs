using System.Collections.Generic;
using System.Linq;
using T3GameClient;
using UnityEngine;
using Xunit;
using ZentaRix;

// The pet jobs from the main game state (TestSupport.EnterWorld): the pet window (menu 5) opened on
// the server's pet list, its tabs and buttons pressed as UICamera presses them, each request seen at
// the stand-in server and its answer delivered. The shipped sheets hold the two pets (cat.pet 3000,
// fox.pet 3001), their level table, the growth (savvy) table and the pet items (3004-3010).
static class PetsWorld
{
    public const uint Cat = 3000, Fox = 3001;
    public const uint ExpItem = 3004, LifeItem = 3005, GrowItem = 3006, BlankBook = 3007, StrikeBook = 3009, Egg = 3010;

    // A pet as the server's list gives it: its life, attributes and aptitudes (grow_pro).
    public static PBPetInfo Pet(ulong id, uint sheet, string name, uint level)
    {
        PBPetInfo pet = new PBPetInfo { entity_id = id, sheet_id = sheet, name = name, level = level, life = 600,
            property = new PBPetProperty { con = 31, cur_hp = 90, max_hp = 100 }, grow_pro = new PBPetBaseProperty() };
        pet.grow_pro.property.AddRange(new[] { 1000, 1200, 1400, 1600, 1800 });
        return pet;
    }

    // One pet changed by the server (op 3), only the groups modify_type names.
    public static void Modify(PBPetInfo pet, uint modifyType)
    {
        pet.modify_type = modifyType;
        PBPetListNotice notice = new PBPetListNotice { op_type = 3 };
        notice.pet_list.Add(pet);
        TestSupport.Deliver(EDalrotecMessageId.MSG_PetList_Notice, notice);
    }

    // The server's pet list (op 0), then the pet window from its menu button, the first pet chosen.
    public static GameUIPanelBase Open(params PBPetInfo[] pets)
    {
        ItemsWorld.Enter();
        PBPetListNotice list = new PBPetListNotice { op_type = 0 };
        list.pet_list.AddRange(pets);
        TestSupport.Deliver(EDalrotecMessageId.MSG_PetList_Notice, list);
        TestSupport.Menu(5);
        GameUIPanelBase background = TestSupport.Open("pet_background_panel", "CPetBackgroundPanel");
        TestSupport.Open("pet_train_panel", "CPetTrainPanel");
        TestSupport.Click(background.gameObject, "Anchor/Bgwindow/listview/ListView/0");
        return background;
    }

    // The slot at that path under root pressed: the select window (skill_select_panel) opens, and its
    // first row is chosen.
    public static void ChooseFirst(Transform root, string slot)
    {
        TestSupport.Click(root.gameObject, slot);
        GameUIPanelBase select = TestSupport.Open("skill_select_panel", "CSkillSelectPanel");
        TestSupport.Click(select.gameObject, "Anchor/window/listview/ListView/0");
    }

    public const byte PetSlot = 42;
    const uint PetDataset = 4670;

    // The active pet as the server puts it in the world beside the user: cat.pet, its HP bar (17), level
    // (58), name and entity id (ArcID, 59), then where it stands; returned once the pet AI has it.
    public static PetEntity Summoned(GameServer server, ulong id, uint level)
    {
        EntityManager entities = Singleton<EntityManager>.GetInstance();
        Vector3 at = entities.GetUserEntity().GetPosition();
        int x = GameServer.StartX + (int)((at.x - 50f) * 1000f) + 1000, y = GameServer.StartY - (int)((at.z - 50f) * 1000f);
        server.SendVisualProperties(PetSlot, x, y, new Dictionary<byte, long> { { 4, ((long)PetDataset << 32) | Cat },
            { (byte)EntityPropertyID.BarsHp, (1000L << 32) | 1000 }, { (byte)EntityPropertyID.Level, level }, { (byte)EntityPropertyID.ArcID, (long)id } }, "Kitty");
        PetEntity pet = null;
        Assert.True(TestSupport.StepUntil(() => (pet = entities.GetEntity(PetSlot) as PetEntity) != null && PetAIController.GetInstance().GetMyPetEntity() == pet));
        server.SendVisualProperties(PetSlot, x, y, new Dictionary<byte, long>(), null);
        return pet;
    }

    // The server's removal of the pet from the world.
    public static void Gone(GameServer server)
    {
        EntityManager entities = Singleton<EntityManager>.GetInstance();
        if (entities.GetEntity(PetSlot) != null)
            server.SendVisualProperties(PetSlot, GameServer.StartX, GameServer.StartY, new Dictionary<byte, long>(), null, 0, 2);
        Assert.True(TestSupport.StepUntil(() => entities.GetEntity(PetSlot) == null));
    }

    public static GameUIPanelBase Train()
    {
        return GameUIManager.instance.GetWindow("pet_train_panel");
    }

    public static string Text(Component panel, string path)
    {
        return panel.transform.Find(path).GetComponent<UILabel>().text;
    }

    // The pet window closed by its close button (which closes its pages), and what it leaves open.
    public static void Leave(params string[] others)
    {
        foreach (string name in others)
            if (GameUIManager.instance.IsPanelVisible(name))
                TestSupport.Close(name);
        if (GameUIManager.instance.IsPanelVisible("pet_background_panel"))
            TestSupport.Press("pet_background_panel", "trAnchor/Btn0");
        TestSupport.Steps(5);
    }
}

[Collection("Engine")]
public class Jobs_Pets_Tests
{
    // The server's pets are listed by name and level, and the first chosen shows on the first page.
    [Fact]
    public void PetListShowsTheServersPetsByNameAndLevel()
    {
        GameUIPanelBase background = PetsWorld.Open(PetsWorld.Pet(71, PetsWorld.Fox, "Red", 3), PetsWorld.Pet(72, PetsWorld.Cat, "Tom", 5));
        try
        {
            // Highest level first.
            Transform list = background.transform.Find("Anchor/Bgwindow/listview/ListView");
            Assert.Equal("Tom", PetsWorld.Text(list, "0/name"));
            Assert.Equal("Lv.5", PetsWorld.Text(list, "0/lv"));
            Assert.Equal("Red", PetsWorld.Text(list, "1/name"));
            Assert.Equal("Lv.3", PetsWorld.Text(list, "1/lv"));
            Assert.Equal("Tom", PetsWorld.Text(PetsWorld.Train(), "Anchor/zizhi/P1/name"));
        }
        finally
        {
            PetsWorld.Leave();
        }
    }

    // The attribute button shows the chosen pet's attributes; the server's change of them shows.
    [Fact]
    public void AttributeButtonShowsThePetsAttributesAndTheirChange()
    {
        PBPetInfo cat = PetsWorld.Pet(73, PetsWorld.Cat, "Tom", 2);
        PetsWorld.Open(cat);
        try
        {
            TestSupport.Click(PetsWorld.Train().gameObject, "Anchor/zizhi/P1/btn4");
            GameUIPanelBase attributes = TestSupport.Open("pet_attribute_panel", "CPetAttributePanel");
            Assert.Equal("31", PetsWorld.Text(attributes, "Anchor/Attribute/P1/g0/A0/v0"));
            Assert.Equal("90/100", PetsWorld.Text(attributes, "Anchor/Attribute/P1/g0/l0value"));
            Assert.Equal("0/200", PetsWorld.Text(attributes, "Anchor/Attribute/P1/g0/Bar0/Label"));

            // modify_type 8: the attributes.
            cat.property = new PBPetProperty { con = 35, cur_hp = 100, max_hp = 120 };
            PetsWorld.Modify(cat, 8);
            Assert.Equal("35", PetsWorld.Text(attributes, "Anchor/Attribute/P1/g0/A0/v0"));
            Assert.Equal("100/120", PetsWorld.Text(attributes, "Anchor/Attribute/P1/g0/l0value"));
        }
        finally
        {
            PetsWorld.Leave("pet_attribute_panel");
        }
    }

    // The attribute page's level button opens the level page on the chosen pet.
    [Fact]
    public void AttributePagesLevelButtonOpensTheLevelPage()
    {
        PBPetInfo cat = PetsWorld.Pet(86, PetsWorld.Cat, "Tom", 2);
        PetsWorld.Open(cat);
        try
        {
            TestSupport.Click(PetsWorld.Train().gameObject, "Anchor/zizhi/P1/btn4");
            GameUIPanelBase attributes = TestSupport.Open("pet_attribute_panel", "CPetAttributePanel");
            TestSupport.Click(attributes.gameObject, "Anchor/Attribute/btn0");
            GameUIPanelBase level = TestSupport.Open("pet_level_panel", "CPetLevelPanel");
            Assert.Equal("Lv.2", PetsWorld.Text(level, "Anchor/levelup/Bar0/Title"));
        }
        finally
        {
            PetsWorld.Leave("pet_attribute_panel");
        }
    }

    // The return page's button asks to confirm; confirmed, the return goes out and the server's new
    // aptitudes show on its bars.
    [Fact]
    public void ReturnToBabyFormIsConfirmedSentAndItsAptitudesShown()
    {
        PBPetInfo cat = PetsWorld.Pet(74, PetsWorld.Cat, "Tom", 2);
        GameUIPanelBase background = PetsWorld.Open(cat);
        try
        {
            TestSupport.Click(background.gameObject, "rAnchor/Tab1");
            GameUIPanelBase back = TestSupport.Open("pet_back_panel", "CPetBackPanel");
            Assert.Equal("100/200", PetsWorld.Text(back, "Anchor/huantong/Bar0/Label"));
            Assert.Equal("100", PetsWorld.Text(back, "Anchor/huantong/l1"));
            Assert.Equal("Baby", PetsWorld.Text(back, "Anchor/huantong/l2"));

            Jobs_Guild_Tests.Confirmed(back.transform, "Anchor/huantong/btn1");
            Assert.Equal("MSG_PetRenascence_Request 1=74", TestSupport.Request(EDalrotecMessageId.MSG_PetRenascence_Request));

            // The answer, and the server's new aptitudes (modify_type 32).
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetRenascence_Response, new PBPetRenascenceResponse { ret_code = 1 });
            cat.grow_pro = new PBPetBaseProperty();
            cat.grow_pro.property.AddRange(new[] { 1500, 1200, 1400, 1600, 1800 });
            PetsWorld.Modify(cat, 32);
            Assert.Equal("150/200", PetsWorld.Text(back, "Anchor/huantong/Bar0/Label"));
        }
        finally
        {
            PetsWorld.Leave("affirm_panel");
        }
    }

    // The release button shows the pet to release; its confirm button sends the release, the
    // server's answer closes it and the pet leaves the list.
    [Fact]
    public void ReleaseIsConfirmedSentAndThePetLeavesTheList()
    {
        PBPetInfo cat = PetsWorld.Pet(75, PetsWorld.Cat, "Tom", 4);
        GameUIPanelBase background = PetsWorld.Open(cat, PetsWorld.Pet(76, PetsWorld.Fox, "Red", 2));
        try
        {
            TestSupport.Click(PetsWorld.Train().gameObject, "Anchor/zizhi/P1/btn2");
            GameUIPanelBase free = TestSupport.Open("pet_free_tip_panel", "CPetFreeTipPanel");
            Assert.Equal("Tom", PetsWorld.Text(free, "Anchor/Window/l3"));
            Assert.Equal("Lv.4", PetsWorld.Text(free, "Anchor/Window/l2"));

            TestSupport.Click(free.gameObject, "Anchor/Window/Btn1");
            Assert.Equal("MSG_PetDelete_Request 1=75", TestSupport.Request(EDalrotecMessageId.MSG_PetDelete_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetDelete_Response, new PBPetDeleteResponse { ret_code = 1, entity_id = 75 });
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("pet_free_tip_panel")));

            // The server's list without it (op 2).
            PBPetListNotice gone = new PBPetListNotice { op_type = 2 };
            gone.pet_list.Add(new PBPetInfo { entity_id = 75 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetList_Notice, gone);
            Transform list = background.transform.Find("Anchor/Bgwindow/listview/ListView");
            Assert.Equal("Red", PetsWorld.Text(list, "0/name"));
            Assert.Equal("", PetsWorld.Text(list, "1/name"));
        }
        finally
        {
            PetsWorld.Leave("pet_free_tip_panel");
        }
    }

    // The active pet taken off the list by the server (op 2): the list shows the pet left, and the
    // server's later change of that pet (its name, modify_type 1) still shows.
    [Fact]
    public void ActivePetTakenOffTheListLeavesTheOtherShownAndChanged()
    {
        PBPetInfo fox = PetsWorld.Pet(85, PetsWorld.Fox, "Red", 2);
        GameUIPanelBase background = PetsWorld.Open(PetsWorld.Pet(84, PetsWorld.Cat, "Tom", 4), fox);
        TestSupport.Deliver(EDalrotecMessageId.MSG_PetAcitve_Response, new PBPetActiveResponse { ret_code = 1, entity_id = 84 });
        try
        {
            PBPetListNotice gone = new PBPetListNotice { op_type = 2 };
            gone.pet_list.Add(new PBPetInfo { entity_id = 84 });
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetList_Notice, gone);
            Transform list = background.transform.Find("Anchor/Bgwindow/listview/ListView");
            Assert.Equal("Red", PetsWorld.Text(list, "0/name"));

            fox.name = "Rusty";
            PetsWorld.Modify(fox, 1);
            Assert.Equal("Rusty", PetsWorld.Text(list, "0/name"));
        }
        finally
        {
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetDeacitve_Response, new PBPetDeactiveResponse { ret_code = 1 });
            PetsWorld.Leave();
        }
    }

    // On the grow page the bag's growth fruit is chosen from the growth table's items and fed; the
    // server's new growth level shows the grown attributes.
    [Fact]
    public void GrowthFruitChosenIsFedAndTheGrownAttributesShown()
    {
        PBPetInfo cat = PetsWorld.Pet(77, PetsWorld.Cat, "Tom", 2);
        GameUIPanelBase background = PetsWorld.Open(cat);
        ItemsWorld.Bag(2, 0, PetsWorld.GrowItem);
        try
        {
            TestSupport.Click(background.gameObject, "rAnchor/Tab2");
            GameUIPanelBase grow = TestSupport.Open("pet_grow_panel", "CPetGrowPanel");
            Assert.Equal("100", PetsWorld.Text(grow, "Anchor/train/a1/l1"));

            PetsWorld.ChooseFirst(grow.transform, "Anchor/train/it0");
            TestSupport.Close("skill_select_panel");
            // Growth level 1 (savvy 10000) adds 5%: 1000 becomes 105.
            Assert.Equal("105", PetsWorld.Text(grow, "Anchor/train/a1/l2"));
            TestSupport.Click(grow.gameObject, "Anchor/train/btn1");
            Assert.Equal("MSG_PetGrow_Request 1=77 2=" + PetsWorld.GrowItem + " 3=1", TestSupport.Request(EDalrotecMessageId.MSG_PetGrow_Request));

            TestSupport.Deliver(EDalrotecMessageId.MSG_PetGrow_Response, new PBPetGrowResponse { ret_code = 1 });
            cat.savvy = 10000;
            PetsWorld.Modify(cat, 32);
            Assert.Equal("105", PetsWorld.Text(grow, "Anchor/train/a1/l1"));
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("skill_select_panel");
        }
    }

    // The experience button's item slot offers the bag's pet meal; one is fed, and the server's new
    // level shows.
    [Fact]
    public void ExperienceItemFedRaisesTheShownLevel()
    {
        PBPetInfo cat = PetsWorld.Pet(78, PetsWorld.Cat, "Tom", 1);
        PetsWorld.Open(cat);
        ItemsWorld.Bag(2, 0, PetsWorld.ExpItem);
        try
        {
            TestSupport.Click(PetsWorld.Train().gameObject, "Anchor/zizhi/P1/btn5");
            GameUIPanelBase level = TestSupport.Open("pet_level_panel", "CPetLevelPanel");
            Assert.Equal("Lv.1", PetsWorld.Text(level, "Anchor/levelup/Bar0/Title"));
            PetsWorld.ChooseFirst(level.transform, "Anchor/levelup/it0");
            TestSupport.Close("skill_select_panel");
            Assert.Equal("Pet Meal", PetsWorld.Text(level, "Anchor/levelup/l0"));
            Assert.Equal("1", level.transform.Find("Anchor/levelup/Input").GetComponent<UIInput>().value);

            TestSupport.Click(level.gameObject, "Anchor/levelup/btn1");
            Assert.Equal("MSG_PetDrug_Request 1=78 2=" + PetsWorld.ExpItem + " 3=1", TestSupport.Request(EDalrotecMessageId.MSG_PetDrug_Request));
            ItemsWorld.Bag(2, 0);
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetDrug_Response, new PBPetDrugResponse { ret_code = 1 });
            cat.level = 2;
            cat.exp = 0;
            PetsWorld.Modify(cat, 2);
            Assert.Equal("Lv.2", PetsWorld.Text(level, "Anchor/levelup/Bar0/Title"));
            Assert.Equal("2Lvl", PetsWorld.Text(PetsWorld.Train(), "Anchor/zizhi/P1/Bar2/Label"));
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("skill_select_panel");
        }
    }

    // The life button's page offers the configured life pearl held in the bag; it is used, and the
    // server's new life shows.
    [Fact]
    public void LifePearlUsedRestoresTheShownLife()
    {
        PBPetInfo cat = PetsWorld.Pet(79, PetsWorld.Cat, "Tom", 2);
        PetsWorld.Open(cat);
        ItemsWorld.Bag(2, 0, PetsWorld.LifeItem);
        try
        {
            TestSupport.Click(PetsWorld.Train().gameObject, "Anchor/zizhi/P1/btn");
            GameUIPanelBase life = TestSupport.Open("pet_life_panel", "CPetLifePanel");
            Assert.Equal("600/1000", PetsWorld.Text(life, "Anchor/levelup/Bar0/Label"));
            Assert.Equal("Life Pearl", PetsWorld.Text(life, "Anchor/levelup/l0"));

            TestSupport.Click(life.gameObject, "Anchor/levelup/btn1");
            Assert.Equal("MSG_PetDrug_Request 1=79 2=" + PetsWorld.LifeItem + " 3=1", TestSupport.Request(EDalrotecMessageId.MSG_PetDrug_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetDrug_Response, new PBPetDrugResponse { ret_code = 1 });
            cat.life = 800;
            PetsWorld.Modify(cat, 64);
            Assert.Equal("800/1000", PetsWorld.Text(life, "Anchor/levelup/Bar0/Label"));
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("pet_life_panel");
        }
    }

    // The rename window refuses an empty name (nothing sent); a name typed is sent, and the server's
    // new name shows in the list.
    [Fact]
    public void RenameRefusesAnEmptyNameAndSendsATypedOne()
    {
        PBPetInfo cat = PetsWorld.Pet(80, PetsWorld.Cat, "Tom", 2);
        GameUIPanelBase background = PetsWorld.Open(cat);
        try
        {
            TestSupport.Click(PetsWorld.Train().gameObject, "Anchor/zizhi/P1/btn1");
            GameUIPanelBase rename = TestSupport.Open("pet_rename_panel", "CPetRenamePanel");
            UIInput input = rename.transform.Find("Anchor/Window/Input").GetComponent<UIInput>();
            Assert.Equal("Tom", input.value);

            input.value = "";
            TestSupport.Click(rename.gameObject, "Anchor/Window/Btn1");
            Assert.False(ItemsWorld.Sent(EDalrotecMessageId.MSG_PetRename_Request));

            input.value = "Kitty";
            TestSupport.Click(rename.gameObject, "Anchor/Window/Btn1");
            Assert.Equal("MSG_PetRename_Request 1=80 2=\"Kitty\"", TestSupport.Request(EDalrotecMessageId.MSG_PetRename_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetRename_Response, new PBPetRenameResponse { ret_code = 1 });
            Assert.True(TestSupport.StepUntil(() => !GameUIManager.instance.IsPanelVisible("pet_rename_panel")));
            cat.name = "Kitty";
            PetsWorld.Modify(cat, 1);
            Assert.Equal("Kitty", PetsWorld.Text(background, "Anchor/Bgwindow/listview/ListView/0/name"));
        }
        finally
        {
            PetsWorld.Leave("pet_rename_panel");
        }
    }

    // A pet's skill list as the server gives it: list 1 the pet's own skills.
    internal static void Skills(PBPetInfo pet, params int[] secialIds)
    {
        pet.skill_list.Clear();
        pet.skill_list.Add(new PBPetSkillList());
        PBPetSkillList own = new PBPetSkillList();
        foreach (int id in secialIds)
            own.skill.Add(new PBSkillInfo { skill_secial_id = id, level = 1 });
        pet.skill_list.Add(own);
    }

    // The skill page's learn window takes a skill book chosen from the bag; the learn goes out with
    // the book, and the skill the server gives the pet shows in its skill row.
    [Fact]
    public void SkillBookChosenIsLearnedAndTheNewSkillShown()
    {
        PBPetInfo cat = PetsWorld.Pet(81, PetsWorld.Cat, "Tom", 2);
        Skills(cat);
        GameUIPanelBase background = PetsWorld.Open(cat);
        ItemsWorld.Bag(2, 0, PetsWorld.StrikeBook);
        try
        {
            TestSupport.Click(background.gameObject, "rAnchor/Tab3");
            GameUIPanelBase skills = TestSupport.Open("pet_skill_panel", "CPetSkillPanel");
            TestSupport.Click(skills.gameObject, "Anchor/Skill/btn1");
            GameUIPanelBase learn = TestSupport.Open("pet_get_skill_panel", "CPetSkillLearnPanel");
            PetsWorld.ChooseFirst(learn.transform, "Anchor/learn/skill/it0");
            Assert.Equal("300", PetsWorld.Text(learn, "Anchor/learn/skill/l1"));

            TestSupport.Click(learn.gameObject, "Anchor/learn/skill/Btn0");
            Assert.Equal("MSG_PetSkillLearn_Request 1=81 2=" + PetsWorld.StrikeBook, TestSupport.Request(EDalrotecMessageId.MSG_PetSkillLearn_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetSkillLearn_Response, new PBPetSkillLearnResponse { ret_code = 1 });
            ItemsWorld.Bag(2, 0);
            Skills(cat, 1001);
            PetsWorld.Modify(cat, 16);
            Assert.Equal(1001, learn.transform.Find("Anchor/learn/skill0/it0").GetComponent<UIGameItemEx2>().GetSkillData().m_nSecialID);
            Assert.Equal(1001, skills.transform.Find("Anchor/Skill/it0").GetComponent<UIGameItemEx2>().GetSkillData().m_nSecialID);

            // The only book is gone from the bag: its slot is empty again, and a second press of
            // learn sends nothing.
            Assert.Null(learn.transform.Find("Anchor/learn/skill/it0").GetComponent<UIGameItemEx2>().GetSheet());
            int learns = ActivityWorld.Count(ItemsWorld.Server, "MSG_PetSkillLearn_Request");
            TestSupport.Click(learn.gameObject, "Anchor/learn/skill/Btn0");
            TestSupport.Steps(20);
            Assert.Equal(learns, ActivityWorld.Count(ItemsWorld.Server, "MSG_PetSkillLearn_Request"));
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("skill_select_panel");
        }
    }

    // The skill page's pick window lists the pet's skills and takes the blank book chosen from the
    // bag, at its configured cost; the forget goes out with the book, and the skill the server takes
    // leaves the list.
    [Fact]
    public void BlankBookChosenPicksASkillOffAndItLeavesTheList()
    {
        PBPetInfo cat = PetsWorld.Pet(82, PetsWorld.Cat, "Tom", 2);
        Skills(cat, 1000);
        GameUIPanelBase background = PetsWorld.Open(cat);
        ItemsWorld.Bag(2, 0, PetsWorld.BlankBook);
        try
        {
            TestSupport.Click(background.gameObject, "rAnchor/Tab3");
            GameUIPanelBase skills = TestSupport.Open("pet_skill_panel", "CPetSkillPanel");
            TestSupport.Click(skills.gameObject, "Anchor/Skill/btn0");
            GameUIPanelBase pick = TestSupport.Open("pet_pick_skill_panel", "CPetSkillPickPanel");
            Transform list = pick.transform.Find("Anchor/learn/skill/listview/ListView");
            Assert.Equal(1000, list.Find("0/it0").GetComponent<UIGameItemEx2>().GetSkillData().m_nSecialID);

            PetsWorld.ChooseFirst(pick.transform, "Anchor/learn/it0");
            Assert.Equal("500", PetsWorld.Text(pick, "Anchor/learn/skill/l1"));

            TestSupport.Click(pick.gameObject, "Anchor/learn/skill/Btn0");
            Assert.Equal("MSG_PetSkillForget_Request 1=82 2=" + PetsWorld.BlankBook, TestSupport.Request(EDalrotecMessageId.MSG_PetSkillForget_Request));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetSkillForget_Response, new PBPetSkillForgetResponse { ret_code = 1 });
            Skills(cat);
            PetsWorld.Modify(cat, 16);
            Assert.Null(list.Find("0/it0").GetComponent<UIGameItemEx2>().GetSkillData());
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("skill_select_panel");
        }
    }

    // The handbook tab (pet_config's pet_book on) lists the configured pets by name; the second
    // chosen and its form tab pressed, its record shows.
    [Fact]
    public void HandbookListsThePetsAndShowsTheChosenOnesRecord()
    {
        GameUIPanelBase background = PetsWorld.Open(PetsWorld.Pet(83, PetsWorld.Cat, "Tom", 2));
        try
        {
            Assert.True(background.transform.Find("rAnchor/Tab4").gameObject.activeSelf);
            TestSupport.Click(background.gameObject, "rAnchor/Tab4");
            GameUIPanelBase book = TestSupport.Open("pet_book_panel", "CPetBookPanel");
            Transform list = book.transform.Find("Anchor/window/listview/ListView");
            Assert.Equal("Cat", PetsWorld.Text(list, "0/l_name"));
            Assert.Equal("Fox", PetsWorld.Text(list, "1/l_name"));

            TestSupport.Click(list.gameObject, "1");
            TestSupport.Click(book.gameObject, "Anchor/window/information/t1");
            Assert.Equal("Fox", PetsWorld.Text(book, "Anchor/window/Show/name"));
            Assert.Equal("80/80", PetsWorld.Text(book, "Anchor/window/information/list/p2/a0/l1"));
        }
        finally
        {
            PetsWorld.Leave();
        }
    }

    // A pet egg in the bag: its cell pressed shows the pet it holds in the pet tip, whose use button
    // hatches it.
    [Fact]
    public void PetEggsTipShowsThePetItHoldsAndItsUseHatchesIt()
    {
        ItemsWorld.Enter();
        TestSupport.Menu(1);
        GameUIPanelBase bag = TestSupport.Open("package_panel", "CPackagePanel");
        PBMsgInvInfoInform inv = new PBMsgInvInfoInform { bag_gird = new PBMsgInvGrid { cur_grid = 2, max_grid = 8 } };
        PBPetInfo held = PetsWorld.Pet(0, PetsWorld.Cat, "", 3);
        inv.bag.Add(new PBMsgInvSlot { slot = 0, sheet_id = PetsWorld.Egg, quantity = 1, pet = held });
        TestSupport.Deliver(EDalrotecMessageId.MSG_Inv_Response, inv);
        try
        {
            TestSupport.Click(bag.transform.Find("Anchor/Window/ListView").gameObject, "0");
            GameUIPanelBase tip = TestSupport.Open("pet_tips_ex_panel", "PetTipsExPanel");
            Assert.Equal("Cat", PetsWorld.Text(tip, "Anchor/pet/name"));
            Assert.Equal("3Lvl", PetsWorld.Text(tip, "Anchor/pet/lv"));
            Assert.Equal("600/1000", PetsWorld.Text(tip, "Anchor/pet/life"));

            // Its use button sends the egg's use; the server's answer is the pet hatched into the list.
            TestSupport.Click(tip.gameObject, "Anchor/button/list/btn0");
            string use = TestSupport.Request(EDalrotecMessageId.MSG_ItemUse_Request);
            Assert.Equal(0ul, ItemsWorld.Field(use, 1));
            ItemsWorld.Bag(2, 0);
            PBPetListNotice hatched = new PBPetListNotice { op_type = 1 };
            hatched.pet_list.Add(PetsWorld.Pet(91, PetsWorld.Cat, "Kit", 1));
            TestSupport.Deliver(EDalrotecMessageId.MSG_PetList_Notice, hatched);
            ItemsWorld.CloseAll();
            TestSupport.Menu(5);
            GameUIPanelBase background = TestSupport.Open("pet_background_panel", "CPetBackgroundPanel");
            Assert.Contains("Kit", background.transform.Find("Anchor/Bgwindow/listview/ListView").Cast<Transform>().Select(r => r.Find("name").GetComponent<UILabel>().text));
        }
        finally
        {
            ItemsWorld.Bag(2, 0);
            PetsWorld.Leave("pet_tips_ex_panel");
            ItemsWorld.CloseAll();
        }
    }

    // Another player found by name and inspected from his menu: his window's pet page shows the pet
    // the server's answer carries.
    [Fact]
    public void AnotherPlayersPetPageShowsHisPet()
    {
        PBMsgCharInfoResponse info = new PBMsgCharInfoResponse { ret_code = 1, char_info = new PBMsgCharInfo { char_base = new PBMsgCharBase
            { char_id = 6161, user_id = 89, char_name = "Dan", level = 20, visual_prop = new PBMsgVPInfo() }, pet_info = PetsWorld.Pet(90, PetsWorld.Fox, "Rusty", 6) } };
        try
        {
            GameUIPanelBase menu = Jobs_Social_Tests.FoundPlayersMenu(info);
            TestSupport.Click(menu.gameObject, "Anchor/Window/List/sv/ExUIGrid/ExUIDragPanelContents/lv1/it1");
            TestSupport.Request(EDalrotecMessageId.MSG_CharInfo_Request);
            TestSupport.Deliver(EDalrotecMessageId.MSG_CharInfo_Response, info);
            GameUIPanelBase player = TestSupport.Open("player_background_panel", "CPlayerBgPanel");

            TestSupport.Click(player.gameObject, "rAnchor/Tab1");
            GameUIPanelBase pet = TestSupport.Open("player_pet_panel", "CPlayerPetPanel");
            Assert.False(pet.transform.Find("Anchor/none").gameObject.activeSelf);
            Assert.Equal("Rusty", PetsWorld.Text(pet, "Anchor/left/name"));
        }
        finally
        {
            PetsWorld.Leave("player_background_panel", "function_menu_panel", "friends_panel");
        }
    }

    // The user's pet, its model built and shown beside the user, runs after the user walking off (the
    // stick held), telling the server where it goes (PetPosUpdate_Report); come to a stand near the
    // user, its last report is its stop (cause 1) where it stands, in the server's units.
    [Fact]
    public void PetRunsAfterTheWalkingUserAndReportsWhereItStops()
    {
        GameServer server = TestSupport.EnterWorld();
        UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
        TestSupport.Deliver(EDalrotecMessageId.MSG_PetAcitve_Response, new PBPetActiveResponse { ret_code = 1, entity_id = 13 });
        PetEntity pet = PetsWorld.Summoned(server, 13, 5);
        // Its speed as the server gives it (mode property, 6 units a second in bits 44-59): a frame's
        // step falls short of its point, so it turns as it runs.
        Joins_Tests.ServerGivesProperty(server, pet, EntityPropertyID.Mode, (6000L << 44) | (long)MBEHAV.EMode.NORMAL);
        try
        {
            Assert.True(TestSupport.StepUntil(() => pet.GetEntityStatus() == EntityCL.TEntityStatus.Ready && !pet.IsHided));
            Vector3 from = pet.GetPosition();
            Start_GameTests.Walk(1);
            System.Func<string> last = () => server.Received.LastOrDefault(l => l.StartsWith("MSG_PetPosUpdate_Report "));
            // Come near the user (the walk runs along -x): its stop where it stands.
            Assert.True(TestSupport.StepUntil(() => pet.GetPosition().x - user.GetPosition().x < 2.5f && last().EndsWith(" 6=1")));
            Assert.True(from.x - pet.GetPosition().x > 3f);
            int x = 0, y = 0, z = 0;
            Vector3 at = pet.GetPosition();
            GameClient.ClientPosToServerPos(at.x, at.y, at.z, ref x, ref y, ref z);
            // pos_x, pos_y, pos_next_x, pos_next_y are zigzag fields.
            long zx = (x << 1) ^ (x >> 31), zy = (y << 1) ^ (y >> 31);
            Assert.StartsWith("MSG_PetPosUpdate_Report 1=" + zx + " 2=" + zy + " 3=" + zx + " 4=" + zy + " ", last());
            // Its heading (head) in the server's radians, as the user's report turns its orientation:
            // turned to run along -x, about pi (a heading of 0 is left out of the message).
            string head = last().Split(' ').Where(f => f.StartsWith("5=")).Select(f => f.Substring(2)).DefaultIfEmpty("0").First();
            float radians = (pet.GetWantOrg() - 90) / 180f * Mathf.PI;
            Assert.InRange(float.Parse(head, System.Globalization.CultureInfo.InvariantCulture), radians - 0.001f, radians + 0.001f);
            Assert.InRange(Mathf.Abs(radians), 3f, 3.3f);
        }
        finally
        {
            server.SendProto(EDalrotecMessageId.MSG_PetDeacitve_Response, new PBPetDeactiveResponse { ret_code = 1 });
            PetsWorld.Gone(server);
            Start_GameTests.Walk(-1);
        }
    }
}
