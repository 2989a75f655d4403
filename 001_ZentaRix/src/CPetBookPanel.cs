/*
 * Shows a pet reference panel: a list of pets on the left, and for the chosen entry an avatar,
 * base and battle stats, a skill grid and a list of ways to obtain the pet. Awake resolves every
 * widget once by child path and stores it in fields. OnShow subscribes to the GERefreshPetBook
 * event and fills the pet list, whose items are expected to raise that event; PlushPetItem then
 * stores the event payload in mPetBook and lays out up to four tabs. Clicking a tab maps it back
 * to an entry of mPetBook, renders that pet through SetPetInfo and fills the obtain-path list from
 * PetManager.mEventTempList, a list shared through the PetManager singleton. OnClose undoes the
 * subscription, and OnRemove drops all references.
 */
using System.Collections.Generic;
using UnityEngine;
using Common;
using T3GameClient;
using BattleModule;

public class CPetBookPanel : GameUIPanelBase
{
    /// <summary>
    /// Number of tab widgets t1..t4; it sizes mTab and mTabLoacl, and SetTab never lays out more
    /// entries than this.
    /// </summary>
    private const int MAXTAB = 4;

    private UIListView m_ListView;
    private UISlicedSprite mAvatarSprite;
    private UILabel mPetType;
    private UILabel mPetName;
    private UILabel mPetGrow;
    private UILabel mPetLevel;

    private UIScrollView m_ItemPetList;
    private UILabel m_ItemPetWuxingLevel;
    private UILabel m_ItemPetTileAptitude;
    private UILabel m_ItemPetJingliAptitude;
    private UILabel m_ItemPetLiliangAptitude;
    private UILabel m_ItemPetZhiliAptitude;
    private UILabel m_ItemPetMinjieAptitude;
    private UILabel m_ItemPetChengzhang;
    private UILabel m_ItemPetTile;
    private UILabel m_ItemPetJingli;
    private UILabel m_ItemPetLiliang;
    private UILabel m_ItemPetZhili;
    private UILabel m_ItemPetMinjie;
    private UILabel m_ItemPetHP;
    private UILabel m_ItemPetMP;
    private UILabel m_ItemPetPAttackMax;
    private UILabel m_ItemPetMAttackMax;
    private UILabel m_ItemPetPDefence;
    private UILabel m_ItemPetMDefence;
    private UILabel m_ItemPetPhyDodge;
    private UILabel m_ItemPetMagDodge;
    private UILabel m_ItemPetPhyAccurate;
    private UILabel m_ItemPetPAMagBonus;

    private GameObject m_ItemPetSkill;
    private GameObject m_ItemPetSkillItem;
    /// <summary>
    /// Skill icons cloned for the pet on display. ClearItemObj destroys their objects before each
    /// rebuild, so only one pet's skills are ever parented under m_ItemPetSkill.
    /// </summary>
    private List<UIGameItemEx2> m_ItemPetSkillList = new List<UIGameItemEx2>();

    /// <summary>
    /// Whether PlushPetItem is currently registered with ClientEventManager; SetEventListen reads
    /// it so that repeated show or close calls neither register twice nor remove twice.
    /// </summary>
    private bool mEveListen = false;
    /// <summary>
    /// Payload of the last GERefreshPetBook event. mMin is the first tab slot in use and
    /// mPetBookInfoList holds one entry per visible tab, so tab i shows entry i - mMin. It stays
    /// null until the first event arrives, and OnTab does nothing until then.
    /// </summary>
    private PetManager.PetBookEvent mPetBook;

    private UIListView m_ListPathView;

    private ExUITab[] mTab = new ExUITab[MAXTAB];
    /// <summary>
    /// Design-time local positions of the tabs, captured in Awake. SetTab uses them to restore the
    /// tabs and to pack the visible ones into the leading slots.
    /// </summary>
    private Vector3[] mTabLoacl = new Vector3[MAXTAB];

    /// <summary>
    /// Resolves all widgets relative to "Anchor/window". If that node is missing the method returns
    /// early and every field stays null, which is why the other methods null-check each widget
    /// before use.
    /// </summary>
    void Awake()
    {
        GameObject root = ObjectCommon.GetChild(gameObject, "Anchor/window");
        if (null == root)
            return;

        m_ListView = ObjectCommon.GetChildUIListView(root,"listview/ListView");

        mAvatarSprite = ObjectCommon.AddChildComponent<UISlicedSprite>(root, "Show/Renwuguadian");
        // Registers the avatar sprite with AvatarManager under a panel key; SetPetInfo later
        // renders pet models into this sprite through CreatePetAvatar.
        Singleton<AvatarManager>.GetInstance().AddUserAvatarSprite(mAvatarSprite, "pet_book_panel", true);
        mPetGrow = ObjectCommon.GetChildUILabel(root, "Show/l0");
        mPetName = ObjectCommon.GetChildUILabel(root, "Show/name");
        mPetType = ObjectCommon.GetChildUILabel(root, "Show/l1");
        mPetLevel = ObjectCommon.GetChildUILabel(root, "Show/l2");

        m_ItemPetList = ObjectCommon.GetChildComponent<UIScrollView>(root,"information/list");
        m_ItemPetWuxingLevel = ObjectCommon.GetChildUILabel(root, "information/list/p1/a0/l1");
        m_ItemPetTileAptitude = ObjectCommon.GetChildUILabel(root, "information/list/p1/a1/l1");
        m_ItemPetJingliAptitude = ObjectCommon.GetChildUILabel(root, "information/list/p1/a2/l1");
        m_ItemPetLiliangAptitude = ObjectCommon.GetChildUILabel(root, "information/list/p1/a3/l1");
        m_ItemPetZhiliAptitude = ObjectCommon.GetChildUILabel(root, "information/list/p1/a4/l1");
        m_ItemPetMinjieAptitude = ObjectCommon.GetChildUILabel(root, "information/list/p1/a5/l1");
        m_ItemPetChengzhang = ObjectCommon.GetChildUILabel(root, "information/list/p1/a6/l1");

        m_ItemPetTile = ObjectCommon.GetChildUILabel(root, "information/list/p2/a2/l1");
        m_ItemPetJingli = ObjectCommon.GetChildUILabel(root, "information/list/p2/a3/l1");
        m_ItemPetLiliang = ObjectCommon.GetChildUILabel(root, "information/list/p2/a4/l1");
        m_ItemPetZhili = ObjectCommon.GetChildUILabel(root, "information/list/p2/a5/l1");
        m_ItemPetMinjie = ObjectCommon.GetChildUILabel(root, "information/list/p2/a6/l1");
        m_ItemPetHP = ObjectCommon.GetChildUILabel(root, "information/list/p2/a0/l1");
        m_ItemPetMP = ObjectCommon.GetChildUILabel(root, "information/list/p2/a1/l1");
        m_ItemPetPAttackMax = ObjectCommon.GetChildUILabel(root, "information/list/p2/a7/l1");
        m_ItemPetMAttackMax = ObjectCommon.GetChildUILabel(root, "information/list/p2/a8/l1");
        m_ItemPetPDefence = ObjectCommon.GetChildUILabel(root, "information/list/p2/a9/l1");
        m_ItemPetMDefence = ObjectCommon.GetChildUILabel(root, "information/list/p2/a10/l1");
        m_ItemPetPhyDodge = ObjectCommon.GetChildUILabel(root, "information/list/p2/a11/l1");
        m_ItemPetMagDodge = ObjectCommon.GetChildUILabel(root, "information/list/p2/a12/l1");
        m_ItemPetPhyAccurate = ObjectCommon.GetChildUILabel(root, "information/list/p2/a13/l1");
        m_ItemPetPAMagBonus = ObjectCommon.GetChildUILabel(root, "information/list/p2/a14/l1");

        m_ItemPetSkill = ObjectCommon.GetChild(root, "information/list/p3");
        m_ItemPetSkillItem = ObjectCommon.GetChild(root, "information/list/p3/it");
        if (null != m_ItemPetSkillItem)
        {
            // The "it" child serves only as a clone template for skill icons, so it is hidden and
            // SetPetInfo copies it with Instantiate.
            m_ItemPetSkillItem.SetActive(false);
        }

        for (int i = 0; i < MAXTAB; i++)
        {
            mTab[i] = ObjectCommon.GetChildExUITab(root, "information/t" + (i + 1));
            if (null != mTab[i])
            {
                mTab[i].OnClickHandler = OnTab;
                // The tab's index (0..3) is stored in data so the single OnTab handler can tell
                // which tab was clicked.
                mTab[i].data = i;
                mTabLoacl[i] = mTab[i].transform.localPosition;
            }
        }

        m_ListPathView = ObjectCommon.GetChildUIListView(root, "get/list/ListView");
    }

    /// <summary>
    /// Subscribing comes before PlushPetList so that a GERefreshPetBook raised while the list is
    /// built and its first row is selected already reaches PlushPetItem.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        SetEventListen(true);

        // The background panel's own list is hidden while this panel is open; OnClose shows it
        // again.
        if (null != CPetBackgroundPanel._Instance)
            CPetBackgroundPanel._Instance.SetListActive(false);
        PlushPetList();
    }

    public override void OnClose()
    {
        if (null != CPetBackgroundPanel._Instance)
            CPetBackgroundPanel._Instance.SetListActive(true);
        SetEventListen(false);
        // Releases the pet model that SetPetInfo created through CreatePetAvatar.
        Singleton<AvatarManager>.GetInstance().ClearPet();
    }

    /// <summary>
    /// Drops widget references and calls Clear on each tracked skill icon. The icons are not
    /// destroyed here; only ClearItemObj destroys their game objects.
    /// </summary>
    public override void OnRemove()
    {
        m_ListPathView = null;
        mAvatarSprite = null;
        mPetType = null;
        mPetName = null;
        mPetGrow = null;
        mPetLevel = null;

        m_ListView = null;

        m_ItemPetWuxingLevel = null;
        m_ItemPetTileAptitude = null;
        m_ItemPetJingliAptitude = null;
        m_ItemPetLiliangAptitude = null;
        m_ItemPetZhiliAptitude = null;
        m_ItemPetMinjieAptitude = null;
        m_ItemPetChengzhang = null;
        m_ItemPetTile = null;
        m_ItemPetJingli = null;
        m_ItemPetLiliang = null;
        m_ItemPetZhili = null;
        m_ItemPetMinjie = null;
        m_ItemPetHP = null;
        m_ItemPetMP = null;
        m_ItemPetPAttackMax = null;
        m_ItemPetMAttackMax = null;
        m_ItemPetPDefence = null;
        m_ItemPetMDefence = null;
        m_ItemPetPhyDodge = null;
        m_ItemPetMagDodge = null;
        m_ItemPetPhyAccurate = null;
        m_ItemPetPAMagBonus = null;

        m_ItemPetSkill = null;
        m_ItemPetSkillItem = null;
        m_ItemPetList = null;
        if(null!=m_ItemPetSkillList)
        {
            for (int i = 0; i < m_ItemPetSkillList.Count; ++i )
            {
                if (m_ItemPetSkillList[i] == null)
                {
                    continue;
                }

                m_ItemPetSkillList[i].Clear();
            }
        }

        mPetBook = null;

        m_ItemPetSkillList.Clear();
        System.Array.Clear(mTab, 0, MAXTAB);
        System.Array.Clear(mTabLoacl, 0, MAXTAB);
    }

    /// <summary>
    /// Adds or removes PlushPetItem as the GERefreshPetBook handler. The early return makes it
    /// idempotent; e.g. two OnShow calls in a row register only once.
    /// </summary>
    void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
            return;

        if (bListen)
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshPetBook, PlushPetItem);
        else
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshPetBook, PlushPetItem);

        mEveListen = bListen;
    }

    /// <summary>
    /// Maps a clicked tab to a book entry and renders it. With mMin = 1, tab t3 (data 2) picks
    /// entry 2 - 1 = 1; indexes outside 0..Count-1 are ignored.
    /// </summary>
    private void OnTab(ExUIWidget sender)
    {
        if (null == sender || null == mPetBook)
            return;

        // When mMin is 0 the tab index is used directly as the entry index, which is the same
        // value the subtraction below would give.
        if (0 == mPetBook.mMin)
        {
            if (sender.data < mPetBook.mPetBookInfoList.Count)
            {
                BellaZo.PetSheet petSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(mPetBook.mPetBookInfoList[sender.data].mPetSheetName);
                if (null == petSheet)
                    return;

                SetPetInfo(petSheet);
                // The entry's event list is published on PetManager before PlushPathList runs,
                // because the path list reads it from there, and the CPetGetPath items presumably
                // do too.
                Singleton<PetManager>.GetInstance().mEventTempList = mPetBook.mPetBookInfoList[sender.data].mEventList;
                PlushPathList();
            }
        }
        else
        {
            int index = sender.data - mPetBook.mMin;
            if (0 <= index && index < mPetBook.mPetBookInfoList.Count)
            {
                BellaZo.PetSheet petSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(mPetBook.mPetBookInfoList[index].mPetSheetName);
                if (null == petSheet)
                    return;

                SetPetInfo(petSheet);
                Singleton<PetManager>.GetInstance().mEventTempList = mPetBook.mPetBookInfoList[index].mEventList;
                PlushPathList();
            }
        }
    }

    /// <summary>
    /// Rebuilds the obtain-path list with one CPetGetPath item per element of
    /// PetManager.mEventTempList. When that list is null, the previous rows stay as they are.
    /// </summary>
    void PlushPathList()
    {
        if (null == Singleton<PetManager>.GetInstance().mEventTempList)
            return ;

        if (null != m_ListPathView)
        {
            m_ListPathView.Clear();
            m_ListPathView.AddItem<CPetGetPath>(Singleton<PetManager>.GetInstance().mEventTempList.Count);
        }
    }

    /// <summary>
    /// Rebuilds the pet list with one CPetSheetItem per entry in PetManager.mPetBookEventList and
    /// selects the first row. The list items are expected to raise the refresh event for the
    /// selection; this panel does not call SetPetInfo here itself.
    /// </summary>
    void PlushPetList()
    {
        if (null == Singleton<PetManager>.GetInstance().mPetBookEventList)
            return;

        if (null != m_ListView)
        {
            m_ListView.Clear();
            m_ListView.AddItem<CPetSheetItem>(Singleton<PetManager>.GetInstance().mPetBookEventList.Count);
            m_ListView.SetSelectByIndex(0);
        }
    }

    /// <summary>
    /// Handler for GERefreshPetBook. It reads the PetBookEvent from parameter 0 into mPetBook
    /// before validating it, so a payload that fails the sheet checks still replaces the stored
    /// mPetBook while the tabs keep their old layout.
    /// </summary>
    void PlushPetItem(ClientEvent eve)
    {
        if (null == eve || eve.GetParametersCout() < 1)
            return;

        eve.GetParameter(ref mPetBook, 0);
        if (null == mPetBook || string.IsNullOrEmpty(mPetBook.mPetSheetName))
            return;

        BellaZo.PetSheet petSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(mPetBook.mPetSheetName);
        // Requires the same four sheet parts that SetPetInfo checks, so the tabs are only laid out
        // for a pet that could actually be rendered.
        if (null == petSheet || null == petSheet.BattleProperty || null == petSheet.BaseProperty || null == petSheet.sheetID)
            return;

        // Marks the first used tab slot as pressed. mMin is an index into mTab, so values of
        // MAXTAB or more are skipped.
        if (mPetBook.mMin < MAXTAB && null != mTab[mPetBook.mMin])
        {
            mTab[mPetBook.mMin].pressed = true;
        }

        SetTab(mPetBook.mPetBookInfoList);
    }

    /// <summary>
    /// Lays out the tabs in three passes: restore all tabs to visible and their saved positions,
    /// hide the slots before mMin and from mMin + Count onward, then move each tab from mMin onward
    /// into the next leading position and label it from mlist. Example: mMin = 1 and Count = 2 hide
    /// t1 and t4, move t2 to t1's position and t3 to t2's, and label them with entries 0 and 1.
    /// </summary>
    void SetTab(List<PetManager.PetBookInfo> mlist)
    {
        if (null == mlist)
            return;

        for (int i = 0; i < MAXTAB; i++)
        {            
            // This first pass undoes any hiding or shifting left over from the previous pet,
            // because the passes below only hide tabs and move them.
            if (i < mTab.Length && null != mTab[i] && i < mTabLoacl.Length)
            {
                mTab[i].gameObject.SetActive(true);
                mTab[i].transform.localPosition = mTabLoacl[i];
            }
        }

        if (null == mPetBook)
            return;

        for (int i = 0; i < mPetBook.mMin; i++)
        {
            if (i < mTab.Length && null != mTab[i])
                mTab[i].gameObject.SetActive(false);
        }

        // Uses mPetBook's own list for the count, while the labels below come from the mlist
        // parameter; PlushPetItem passes that same list.
        for (int i = mPetBook.mMin + mPetBook.mPetBookInfoList.Count; i < MAXTAB; i++)
        {
            if (i < mTab.Length && null != mTab[i])
            {
                mTab[i].gameObject.SetActive(false);
            }
        }

        int indexLoacl = 0;
        for (int i = mPetBook.mMin; i < MAXTAB; i++)
        {
            if (i < mTab.Length && null != mTab[i] && indexLoacl < mTabLoacl.Length)
            {
                // indexLoacl counts the tabs placed so far, so the first visible tab always takes
                // slot 0's position whatever mMin is.
                mTab[i].transform.localPosition = mTabLoacl[indexLoacl];
                
                if (indexLoacl < mlist.Count  && null != mlist[indexLoacl] && null != mTab[i].richLabel)
                {
                    // mBtnName is a key resolved through StringManagerParser, not display text.
                    mTab[i].richLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(mlist[indexLoacl].mBtnName);
                }

                indexLoacl++;
            }
        }
    }

    /// <summary>
    /// Renders one pet sheet: avatar, header labels, base stat ranges, battle stats and the skill
    /// grid. Each label is written only if its widget was found in Awake.
    /// </summary>
    void SetPetInfo(BellaZo.PetSheet petSheet)
    {
        if (null == petSheet || null == petSheet.BattleProperty || null == petSheet.BaseProperty || null == petSheet.sheetID)
            return;

        Singleton<AvatarManager>.GetInstance().CreatePetAvatar(mAvatarSprite, petSheet.sheetID.ID);
        // The entity that AvatarManager just created is published on PetManager as the current
        // pet.
        Singleton<PetManager>.GetInstance().m_CurPetEntity = Singleton<AvatarManager>.GetInstance().GetPetEntity();

        if (null != m_ItemPetList)
            m_ItemPetList.ResetPosition();

        if (null != mPetGrow)
            mPetGrow.text = Singleton<PetManager>.GetInstance().GetPetGrade(petSheet.PetGrade);

        if (null != mPetName)
            mPetName.text = petSheet.mShowName;

        if (null != mPetType)
            mPetType.text = Singleton<PetManager>.GetInstance().GetPetType(petSheet.mProfessionID);

        SetLabelColor(mPetName, (TItemClass)petSheet.PetClass);

        if (null != mPetLevel)
            mPetLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Pet_Bring_Level"), petSheet.ActiveLevel.ToString());

        // The level value is always formatted as 0 on this panel; the sheet is not consulted for
        // it.
        if (null != m_ItemPetWuxingLevel)
            m_ItemPetWuxingLevel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("BuildLv"), 0);

        // BaseProperty rows 0..4 feed five attribute rows in order. Each row is written only if
        // the array is long enough, so a short array leaves the remaining labels showing the
        // previous pet's values. Aptitude columns show the grow range divided by 10; the value
        // columns show the raw min and max.
        if (0 < petSheet.BaseProperty.Length)
        {
            if (null != m_ItemPetTileAptitude)
                m_ItemPetTileAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[0].GrowIninMin / 10, petSheet.BaseProperty[0].GrowIninMax / 10);

            if (null != m_ItemPetTile)
                m_ItemPetTile.text = string.Format("{0} - {1}", petSheet.BaseProperty[0].IninMin, petSheet.BaseProperty[0].IninMax);            
        }

        if (1 < petSheet.BaseProperty.Length)
        {
            if (null != m_ItemPetJingliAptitude)
                m_ItemPetJingliAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[1].GrowIninMin / 10, petSheet.BaseProperty[1].GrowIninMax / 10);

            if (null != m_ItemPetJingli)
                m_ItemPetJingli.text = string.Format("{0} - {1}", petSheet.BaseProperty[1].IninMin, petSheet.BaseProperty[1].IninMax);
        }

        if (2 < petSheet.BaseProperty.Length)
        {
            if (null != m_ItemPetLiliangAptitude)
                m_ItemPetLiliangAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[2].GrowIninMin / 10, petSheet.BaseProperty[2].GrowIninMax / 10);

            if (null != m_ItemPetLiliang)
                m_ItemPetLiliang.text = string.Format("{0} - {1}", petSheet.BaseProperty[2].IninMin, petSheet.BaseProperty[2].IninMax);

        }

        if (3 < petSheet.BaseProperty.Length)
        {
            if (null != m_ItemPetZhiliAptitude)
                m_ItemPetZhiliAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[3].GrowIninMin / 10, petSheet.BaseProperty[3].GrowIninMax / 10);

            if (null != m_ItemPetZhili)
                m_ItemPetZhili.text = string.Format("{0} - {1}", petSheet.BaseProperty[3].IninMin, petSheet.BaseProperty[3].IninMax);
        }

        if (4 < petSheet.BaseProperty.Length)
        {
            if (null != m_ItemPetMinjieAptitude)
                m_ItemPetMinjieAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[4].GrowIninMin / 10, petSheet.BaseProperty[4].GrowIninMax / 10);

            if (null != m_ItemPetMinjie)
                m_ItemPetMinjie.text = string.Format("{0} - {1}", petSheet.BaseProperty[4].IninMin, petSheet.BaseProperty[4].IninMax);
        }        

        // Growth is stored scaled by 10000; e.g. MinGrow 12500 and MaxGrow 13000 display as "1.25
        // - 1.3".
        float minGrow = petSheet.BattleProperty.MinGrow / 10000f;
        float maxGrow = petSheet.BattleProperty.MaxGrow / 10000f;
        if (null != m_ItemPetChengzhang)
            m_ItemPetChengzhang.text = string.Format("{0} - {1}", minGrow.ToString(), maxGrow.ToString());

        if (null != m_ItemPetHP)
            m_ItemPetHP.text = string.Format("{0}/{1}", petSheet.BattleProperty.MaxHp, petSheet.BattleProperty.MaxHp);

        if (null != m_ItemPetMP)
            m_ItemPetMP.text = string.Format("{0}/{1}", petSheet.BattleProperty.MaxMp, petSheet.BattleProperty.MaxMp);

        if (null != m_ItemPetPAttackMax)
            m_ItemPetPAttackMax.text = string.Format("{0} - {1}", petSheet.BattleProperty.PAttackMin, petSheet.BattleProperty.PAttackMax);

        if (null != m_ItemPetMAttackMax)
            m_ItemPetMAttackMax.text = string.Format("{0} - {1}", petSheet.BattleProperty.MAttackMin, petSheet.BattleProperty.MAttackMax);

        if (null != m_ItemPetPDefence)
            m_ItemPetPDefence.text = petSheet.BattleProperty.PDefence.ToString();

        if (null != m_ItemPetMDefence)
            m_ItemPetMDefence.text = petSheet.BattleProperty.MDefence.ToString();

        if (null != m_ItemPetPhyDodge)
            m_ItemPetPhyDodge.text = petSheet.BattleProperty.PhyDodge.ToString();

        if (null != m_ItemPetMagDodge)
            m_ItemPetMagDodge.text = petSheet.BattleProperty.MagDodge.ToString();

        if (null != m_ItemPetPhyAccurate)
            m_ItemPetPhyAccurate.text = petSheet.BattleProperty.PhyBonus.ToString();

        if (null != m_ItemPetPAMagBonus)
            m_ItemPetPAMagBonus.text = petSheet.BattleProperty.MagBonus.ToString();

        BellaZo.PetSkillLibrarySheet petCurSkillLibSheet = Singleton<SheetManager>.GetInstance().GetPetSkillSheet(petSheet.SkillLibrary);
        // Without a skill library the whole skill section is hidden and the method returns before
        // ClearItemObj, leaving any earlier icons in the hidden section.
        if (null == petCurSkillLibSheet || null == petCurSkillLibSheet.SkillItem)
        {
            if(null != m_ItemPetSkill)
                m_ItemPetSkill.gameObject.SetActive(false);
            return;
        }            

        if(null != m_ItemPetSkill)
            m_ItemPetSkill.gameObject.SetActive(true);

        ClearItemObj();
        // With no SpSkill2 (zero or negative), only library skills are shown. Otherwise SpSkill2
        // at level 1 takes slot 0 and library skills shift one slot right.
        if (0 >= petSheet.SpSkill2)
        {
            for (int i = 0; i < petCurSkillLibSheet.SkillItem.Length; i++)
            {
                if (null == petCurSkillLibSheet.SkillItem[i])
                    continue;

                SkillCfgData data = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(petCurSkillLibSheet.SkillItem[i].SkillID, petCurSkillLibSheet.SkillItem[i].SkillLv);
                if (null == data || null == data.m_UIInfoData)
                    continue;

                GameObject go = Object.Instantiate(m_ItemPetSkillItem) as GameObject;

                go.SetActive(true);
                go.name = string.Format("skill{0}", i);
                go.transform.parent = m_ItemPetSkill.transform;
                go.transform.localScale = Vector3.one;
                // Six icons per row, 97 units apart, starting at x = -130; e.g. i = 7 lands at
                // (-130 + 97, -97) = (-33, -97). The slot follows the library index, so a skipped
                // entry leaves its slot empty.
                go.transform.localPosition = new Vector3(-130 + 97*(i % 6), (i / 6) * (-97), 0);
                UIGameItemEx2 mUILearnSkillItem = go.GetComponent<UIGameItemEx2>();
                if (null == mUILearnSkillItem)
                    mUILearnSkillItem = go.AddComponent<UIGameItemEx2>();

                mUILearnSkillItem.SetOnClicked(OnClickSkillBtn);
                mUILearnSkillItem.SetSkill(data, EPetSkillType.e_PetSkill_Sp);
                m_ItemPetSkillList.Add(mUILearnSkillItem);
            }
        }
        else
        {
            SkillCfgData data = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(petSheet.SpSkill2, 1);
            // If the SpSkill2 data is missing, the method returns before any library skill is
            // added, so the grid stays empty.
            if (null == data || null == data.m_UIInfoData)
                return;

            GameObject go = Object.Instantiate(m_ItemPetSkillItem) as GameObject;

            go.SetActive(true);
            go.name = string.Format("skill{0}", 0);
            go.transform.parent = m_ItemPetSkill.transform;
            go.transform.localScale = Vector3.one;
            go.transform.localPosition = new Vector3(-130, 0, 0);
            UIGameItemEx2 mUILearnSkillItem = go.GetComponent<UIGameItemEx2>();
            if (null == mUILearnSkillItem)
                mUILearnSkillItem = go.AddComponent<UIGameItemEx2>();

            mUILearnSkillItem.SetOnClicked(OnClickSkillBtn);
            mUILearnSkillItem.SetSkill(data, EPetSkillType.e_PetSkill_Sp);
            // Marks the SpSkill2 icon as the special one, unlike the library icons that follow it.
            mUILearnSkillItem.SetSkillType(true);
            m_ItemPetSkillList.Add(mUILearnSkillItem);

            for (int i = 0; i < petCurSkillLibSheet.SkillItem.Length; i++)
            {
                if (null == petCurSkillLibSheet.SkillItem[i])
                    continue;

                data = Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(petCurSkillLibSheet.SkillItem[i].SkillID, petCurSkillLibSheet.SkillItem[i].SkillLv);
                if (null == data || null == data.m_UIInfoData)
                    continue;

                go = Object.Instantiate(m_ItemPetSkillItem) as GameObject;

                go.SetActive(true);
                go.name = string.Format("skill{0}", i + 1);
                go.transform.parent = m_ItemPetSkill.transform;
                go.transform.localScale = Vector3.one;
                // Same grid as above, offset by one slot for the SpSkill2 icon; e.g. library index
                // 5 becomes slot 6, which is the first cell of the second row at (-130, -97).
                go.transform.localPosition = new Vector3(-130 + 97 * ((i + 1) % 6), ((i + 1) / 6) * (-97), 0);
                mUILearnSkillItem = go.GetComponent<UIGameItemEx2>();
                if (null == mUILearnSkillItem)
                    mUILearnSkillItem = go.AddComponent<UIGameItemEx2>();

                mUILearnSkillItem.SetOnClicked(OnClickSkillBtn);
                mUILearnSkillItem.SetSkill(data, EPetSkillType.e_PetSkill_Sp);
                m_ItemPetSkillList.Add(mUILearnSkillItem);
            }
        }
    }

    /// <summary>
    /// Destroys every tracked skill icon's game object and empties the list, so the next rebuild
    /// starts from an empty grid.
    /// </summary>
    void ClearItemObj()
    {
        if (null == m_ItemPetSkillList)
            return;

        for (int i = 0; i < m_ItemPetSkillList.Count; i++)
        {
            if (null == m_ItemPetSkillList[i] || null == m_ItemPetSkillList[i].gameObject)
                continue;

            NGUITools.Destroy(m_ItemPetSkillList[i].gameObject);
        }

        if (null != m_ItemPetSkillList)
            m_ItemPetSkillList.Clear();
    }

    /// <summary>
    /// Colours the pet name by grade class. Shen, Sheng and Orange all use the orange colour, and
    /// any other class value leaves the label's colour unchanged.
    /// </summary>
    private void SetLabelColor(UILabel label, TItemClass mclass)
    {
        if (null == label)
            return;

        switch (mclass)
        {
            case TItemClass.White:
                label.color = Color.white;
                break;
            case TItemClass.Green:
                label.color = PkgSetting.ClassGreen;
                break;
            case TItemClass.Blue:
                label.color = PkgSetting.ClassBlue;
                break;
            case TItemClass.Purple:
                label.color = PkgSetting.ClassPurple;
                break;
            case TItemClass.Shen:
            case TItemClass.Sheng:
            case TItemClass.Orange:
                label.color = PkgSetting.ClassOrange;
                break;
        }
    }

    /// <summary>
    /// Click handler shared by all skill icons. It shows a tooltip for the skill data the icon was
    /// given through SetSkill, and does nothing if that data is null.
    /// </summary>
    void OnClickSkillBtn(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
            return;

        SkillCfgData skillData = currentSelect.GetSkillData();
        if (null == skillData)
	        return;

    	Singleton<CommonTipsManager>.GetInstance().ShowSkillToolTip(skillData);
    }
}
