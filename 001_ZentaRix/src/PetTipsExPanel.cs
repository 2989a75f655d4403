/*
 * Shows a tooltip panel with a pet's details: name, grade, level, aptitudes, attributes, battle
 * stats and skill icons, plus optional action buttons. On show it pulls the pending TipShowParam
 * from CommonTipsManager, copies the show type, handle object, button names and item locations
 * into fields, then picks a display path by type. Pet data comes from one of three sources: an
 * inventory location looked up through PlayerInvManager, a message item carrying the pet directly,
 * or a static PetSheet used for a template preview with value ranges. Button and skill icon
 * objects are kept in lists and reused by later shows, growing only when more are needed. Button
 * clicks pass the chosen button name and the stored handle object to UIToolTipManagerEx, then
 * close the panel.
 */
using System.Collections.Generic;
using Common;
using UnityEngine;
using ZentaRix;
using INVENTORY;
using GalsaTix;
using BattleModule;
using BellaZo;

public class PetTipsExPanel : GameUIPanelBase
{
    #region 公开变量

    public GameObject m_TipButtonWindow;
    public GameObject m_TipButtonList;
    public UISprite m_TipButtonBg;
    public GameObject m_TipButtonTemp;

    public GameObject m_ItemPetWindow;
    public GameObject m_ItemPetItem;
    /// <summary>
    /// Item widget on m_ItemPetItem that shows the pet icon; OnReflectionInit fetches it, adding
    /// the component first if the object lacks one.
    /// </summary>
    private UIGameItemEx2 m_ItemPetUIItem = null;
    public UIScrollView m_ItemPetList;
    public UILabel m_ItemPetState;
    public UILabel m_ItemPetName;
    public UILabel m_ItemPetLevel;
    public UILabel m_ItemPetScore;
    public UILabel m_ItemPetType;
    public UILabel m_ItemPetLife;
    public GameObject m_ItemPetAptitude;
    public UILabel m_ItemPetWuxingLevel;
    public UILabel m_ItemPetTileAptitude;
    public UILabel m_ItemPetJingliAptitude;
    public UILabel m_ItemPetLiliangAptitude;
    public UILabel m_ItemPetZhiliAptitude;
    public UILabel m_ItemPetMinjieAptitude;
    public UILabel m_ItemPetChengzhang;
    public GameObject m_ItemPetProperty;
    public UILabel m_ItemPetHP;
    public UILabel m_ItemPetMP;
    public UILabel m_ItemPetTile;
    public UILabel m_ItemPetJingli;
    public UILabel m_ItemPetLiliang;
    public UILabel m_ItemPetZhili;
    public UILabel m_ItemPetMinjie;
    public UILabel m_ItemPetPAttackMax;
    public UILabel m_ItemPetMAttackMax;
    public UILabel m_ItemPetPDefence;
    public UILabel m_ItemPetMDefence;
    public UILabel m_ItemPetPhyDodge;
    public UILabel m_ItemPetMagDodge;
    public UILabel m_ItemPetPhyAccurate;
    public UILabel m_ItemPetPAMagBonus;
    public GameObject m_ItemPetSkill;
    public GameObject m_ItemPetSkillItem;
    /// <summary>
    /// Pool of skill icon widgets under m_ItemPetSkill; entries are reused across shows, and only
    /// the tail past the current skill count is cleared and hidden.
    /// </summary>
    private List<UIGameItemEx2> m_ItemPetSkillList = new List<UIGameItemEx2>();

    public UIButton m_CloseBtn;

    #endregion

    #region 私有变量

    private enum TConsumeBtn
    {
        /// <summary>
        /// ProbeAppendBtn appends the enum name, the string "Obtain", as an extra button entry.
        /// </summary>
        Obtain = 1,
    };

    /// <summary>
    /// Button names for the current show, copied from the tip parameter; a button's index in this
    /// array is the slot number passed back to OnBtnClicked.
    /// </summary>
    private string[] mTipButtons = null;
    /// <summary>
    /// Inventory locations from the tip parameter; the package path reads only the first entry.
    /// </summary>
    private List<TInvLocation> mItemList = null;

    /// <summary>
    /// Object whose type depends on mShowTipsType: a PBMsgItem for player checks, a TInvLocation
    /// for inventory lookups, a PetSheet for template previews; it is also handed to the button
    /// click handler.
    /// </summary>
    private object mHandleParam = null;
    private ShowTipsType mShowTipsType;
    /// <summary>
    /// Pool of instantiated tip buttons, reused by index on each ReloadButton call and grown when
    /// more buttons are configured than exist.
    /// </summary>
    private List<TipButton> mBtnList = new List<TipButton>();
    private float mBordWidth = 0;
    private float mBordY = 0;
    private bool m_IsDrag = false;
    private bool isEquip = false;
    private bool isHaveObtainWay = false;
    private ItemSheet m_CurrObtainSheet = null;
    /// <summary>
    /// Tracks the listen state that SetEventListen last set, so repeated calls with the same value
    /// return early.
    /// </summary>
    private bool mEveListen = false;

    #endregion

    #region 公开函数

    /// <summary>
    /// Runs once when the panel is set up: hides both templates so only their clones appear, makes
    /// sure the pet icon object carries a UIGameItemEx2, and binds the close button to CloseWindow.
    /// </summary>
    public override void OnReflectionInit()
    {
        // Runs the base start logic first so the base panel is ready before the fields below are
        // touched.
        base.OnStart();

        if (m_ItemPetItem != null)
        {
            if (m_ItemPetItem.GetComponent<UIGameItemEx2>() == null)
            {
                m_ItemPetItem.AddComponent<UIGameItemEx2>();
            }

            m_ItemPetUIItem = m_ItemPetItem.GetComponent<UIGameItemEx2>();
        }

        if (m_TipButtonTemp != null)
        {
            m_TipButtonTemp.SetActive(false);
        }

        if (m_ItemPetSkillItem != null)
        {
            m_ItemPetSkillItem.SetActive(false);
        }

        if (m_CloseBtn != null)
        {
            EventDelegate.Set(m_CloseBtn.onClick, new EventDelegate.Callback(this.OnClickCloseBtn));
        }
    }

    /// <summary>
    /// The showParam argument is not read; the data comes from CommonTipsManager, so a caller must
    /// queue a TipShowParam there before opening this panel.
    /// </summary>
    public override void OnShow(System.Object showParam = null)
    {
        TipShowParam param = T3GameClient.Singleton<CommonTipsManager>.GetInstance().FetchTipShowParam();

        // No pending parameter means nothing to show, so the panel closes itself right away.
        if (param == null)
        {
            GameUIManager.instance.CloseWindowToRollback("pet_tips_ex_panel");
            return;
        }

        // Closes the general tips panel first so the two tooltips are not shown at once.
        if (GameUIManager.instance.IsPanelVisible("tips_panel"))
        {
            GameUIManager.instance.CloseWindowToRollback("tips_panel");
        }

        InitShowParam(param);

        switch (mShowTipsType)
        {
            case ShowTipsType.STT_None:
                GameUIManager.instance.CloseWindowToRollback("pet_tips_ex_panel");
                return;

            // Only the package path builds action buttons; the other paths show the pet window
            // alone, placed further right at x = -70 instead of -140.
            case ShowTipsType.STT_Package:
                FlushTipUI();
                InitPosition();
                break;

            case ShowTipsType.STT_CheckPlayer:
                InitPositionByCheckPlayer();
                break;

            case ShowTipsType.STT_TInvLocation:
                InitPositionByInvLoc();
                break;

            case ShowTipsType.STT_PetSheet:
                InitPositionByPetSheet();
                break;

            // Unknown show types fall through with nothing refreshed, leaving whatever the panel
            // showed last.
            default:

                break;
        }

        SetEventListen(true);
    }

    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Releases references when the panel is removed; each pooled skill widget and the pet icon
    /// widget are cleared before the references and the pool list are dropped.
    /// </summary>
    public override void OnRemove()
    {
        m_TipButtonWindow = null;
        m_TipButtonList = null;
        m_TipButtonBg = null;
        m_TipButtonTemp = null;

        m_ItemPetWindow = null;
        m_ItemPetItem = null;
        if (m_ItemPetUIItem != null)
        {
            m_ItemPetUIItem.Clear();
        }

        m_ItemPetUIItem = null;
        m_ItemPetList = null;
        m_ItemPetState = null;
        m_ItemPetName = null;
        m_ItemPetLevel = null;
        m_ItemPetScore = null;
        m_ItemPetType = null;
        m_ItemPetLife = null;
        m_ItemPetAptitude = null;
        m_ItemPetWuxingLevel = null;
        m_ItemPetTileAptitude = null;
        m_ItemPetJingliAptitude = null;
        m_ItemPetLiliangAptitude = null;
        m_ItemPetZhiliAptitude = null;
        m_ItemPetMinjieAptitude = null;
        m_ItemPetChengzhang = null;
        m_ItemPetProperty = null;
        m_ItemPetHP = null;
        m_ItemPetMP = null;
        m_ItemPetTile = null;
        m_ItemPetJingli = null;
        m_ItemPetLiliang = null;
        m_ItemPetZhili = null;
        m_ItemPetMinjie = null;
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
        // Null entries are skipped so one missing widget does not stop the rest from being
        // cleared.
        if (m_ItemPetSkillList != null)
        {
            for (int i = 0; i < m_ItemPetSkillList.Count; i++)
            {
                if (m_ItemPetSkillList[i] == null)
                {
                    continue;
                }

                m_ItemPetSkillList[i].Clear();
            }
        }
        m_ItemPetSkillList.Clear();
    }

    /// <summary>
    /// Supplies no rollback data; data is left as the caller passed it.
    /// </summary>
    public override void GetRollbackdata(ref System.Object data)
    {

    }

    #endregion

    #region 私有函数

    /// <summary>
    /// Only records the state in mEveListen; the early return keeps a second call with the same
    /// value from doing anything.
    /// </summary>
    private void SetEventListen(bool bListen)
    {
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            mEveListen = true;
        }
        else
        {
            mEveListen = false;
        }
    }

    private void InitShowParam(TipShowParam param)
    {
        if (param == null)
        {
            return;
        }

        // Copies the parameter fields into panel state so the show and click paths read one
        // consistent snapshot.
        mShowTipsType = param.m_ShowTipsType;
        mHandleParam = param.mHandleParam;
        // A missing button config gives null here, and ReloadButton then only clears the existing
        // buttons and shows none.
        mTipButtons = (param.mTipButtons == null) ? null : param.mTipButtons.mBtnList;
        mItemList = param.mItemList;
    }

    /// <summary>
    /// Appends "Obtain" to the button list when at least one item location exists, growing the
    /// array by one. For example, ["A","B"] with one location becomes ["A","B","Obtain"], and a
    /// null list becomes ["Obtain"]; with no locations the list is left untouched.
    /// </summary>
    private void ProbeAppendBtn(ref string[] btnList)
    {
        int itemCount = mItemList == null ? 0 : mItemList.Count;
        int btnCount = btnList == null ? 0 : btnList.Length;

        if (itemCount < 1)
        {
            return;
        }

        // The new array is one slot longer than the old one, so the appended name goes at index
        // btnCount, or at index 0 when there was no list.
        string[] temp = new string[btnCount + 1];
        if (btnList == null)
        {
            temp[0] = TConsumeBtn.Obtain.ToString();
            btnList = temp;
            return;
        }

        btnList.CopyTo(temp, 0);
        temp[btnCount] = TConsumeBtn.Obtain.ToString();
        btnList = temp;
    }

    private void FlushTipUI()
    {
        FlushButtons();
    }

    /// <summary>
    /// Both the container and the template are needed to build buttons, so nothing is built when
    /// either is unassigned.
    /// </summary>
    private void FlushButtons()
    {
        if ((m_TipButtonList == null) || (m_TipButtonTemp == null))
        {
            return;
        }

        ReloadButton(mTipButtons);
    }

    /// <summary>
    /// Clears every pooled button, then fills them by index from buttonConf, creating more from the
    /// template when the pool is too small. Pooled buttons past buttonConf.Length stay as Clear
    /// left them. Index i is passed to SetInfo so a click reports its position in the config.
    /// </summary>
    private void ReloadButton(string[] buttonConf)
    {
        if ((m_TipButtonList == null) || (m_TipButtonTemp == null))
        {
            return;
        }

        ClearButton();

        if (buttonConf == null)
        {
            return;
        }

        if (m_TipButtonBg != null)
        {
            // The background grows 84 per button on a base of 55; for example 3 buttons give 55 +
            // 3 * 84 = 307. Empty entries still count toward the height.
            m_TipButtonBg.height = 55 + buttonConf.Length * 84;
        }

        // More configured names than pooled buttons: reuse every pooled one, then create the rest
        // starting at index mBtnList.Count.
        if (buttonConf.Length > mBtnList.Count)
        {
            for (int i = 0; i < mBtnList.Count; ++i)
            {
                // Empty names are skipped, so that slot keeps the state ClearButton left it in.
                if (!string.IsNullOrEmpty(buttonConf[i]) && (mBtnList[i] != null))
                {
                    if (mBtnList[i].m_Obj != null)
                    {
                        mBtnList[i].m_Obj.SetActive(true);
                    }

                    mBtnList[i].SetInfo(buttonConf[i], i, OnBtnClicked);
                }
            }

            for (int i = mBtnList.Count; i < buttonConf.Length; ++i)
            {
                // An empty name creates no button object.
                if (string.IsNullOrEmpty(buttonConf[i]))
                {
                    continue;
                }

                GameObject btnObj = Instantiate(m_TipButtonTemp) as GameObject;

                btnObj.SetActive(true);
                btnObj.name = string.Format("btn{0}", i);
                // Parenting under the list container and then resetting the scale keeps the clone
                // at the template's size inside the container.
                btnObj.transform.parent = m_TipButtonList.transform;
                btnObj.transform.localScale = Vector3.one;
                if (buttonConf.Length == 1)
                {
                    // Buttons stack downward 84 units apart from y = 45; for example index 2 sits
                    // at y = 45 - 168 = -123.
                    btnObj.transform.localPosition = new Vector3(2, 45 + i * -84, -1);
                }
                else
                {
                    btnObj.transform.localPosition = new Vector3(2, 45 + i * -84, -1);
                }

                TipButton btn = new TipButton();
                btn.Init(btnObj);
                btn.SetInfo(buttonConf[i], i, OnBtnClicked);
                mBtnList.Add(btn);
            }
        }
        else
        {
            // The pool already holds at least buttonConf.Length buttons, so indexing mBtnList by i
            // stays in range here.
            for (int i = 0; i < buttonConf.Length; ++i)
            {
                if (!string.IsNullOrEmpty(buttonConf[i]) && (mBtnList[i] != null))
                {
                    if (mBtnList[i].m_Obj != null)
                    {
                        mBtnList[i].m_Obj.SetActive(true);
                    }

                    mBtnList[i].SetInfo(buttonConf[i], i, OnBtnClicked);
                }
            }
        }
    }

    /// <summary>
    /// Resets each pooled button through its own Clear; the list itself keeps its entries so they
    /// can be reused.
    /// </summary>
    private void ClearButton()
    {
        if (mBtnList == null)
        {
            return;
        }

        for (int i = 0; i < mBtnList.Count; ++i)
        {
            if (mBtnList[i] != null)
            {
                mBtnList[i].Clear();
            }
        }
    }

    /// <summary>
    /// Maps a clicked slot back to its button name; a missing config or an out-of-range slot just
    /// closes the panel without dispatching.
    /// </summary>
    private void OnBtnClicked(int nSlot)
    {
        if (mTipButtons == null)
        {
            CloseWindow();
            return;
        }

        if (nSlot < 0 || nSlot >= mTipButtons.Length)
        {
            CloseWindow();
            return;
        }

        string sBtn = mTipButtons[nSlot];
        // The tooltip manager receives the button name together with the stored handle object to
        // carry out the action.
        T3GameClient.Singleton<UIToolTipManagerEx>.GetInstance().OnTipButtonClicked(sBtn, mHandleParam);
        CloseWindow();
    }

    /// <summary>
    /// Hides both sub-windows so each display path can turn on only the ones it uses.
    /// </summary>
    private void ClearData()
    {
        if (m_TipButtonWindow != null)
        {
            m_TipButtonWindow.SetActive(false);
        }

        if (m_ItemPetWindow != null)
        {
            m_ItemPetWindow.SetActive(false);
        }
    }

    #region 通过角色检视（我检视好友的宠物栏）
    /// <summary>
    /// Shows a pet carried inside a message item; the pet data is read straight from the message
    /// rather than from the local inventory.
    /// </summary>
    private void InitPositionByCheckPlayer()
    {
        ZentaRix.PBMsgItem msgItem = mHandleParam as ZentaRix.PBMsgItem;

        if (msgItem == null || msgItem.slot_info == null)
        {
            return;
        }

        // Both windows are hidden before the sheet lookup, so a missing sheet or a non-pet item
        // leaves the panel with nothing visible.
        ClearData();

        // The sheet id from the message slot decides whether the item is a pet container.
        ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(msgItem.slot_info.sheet_id) as ItemSheet;

        if (item == null)
        {
            return;
        }

        // Only pet container items are displayed; any other item type leaves both windows hidden.
        if (item.m_ItemType == TItemType.PetContainer)
        {
            if (m_ItemPetWindow != null)
            {
                m_ItemPetWindow.SetActive(true);
                m_ItemPetWindow.transform.localPosition = new Vector3(-70f, 60f, 0f);
            }

            isEquip = false;

            PlushPetItem(msgItem);
        }
    }
    #endregion

    #region 通过背包检视
    /// <summary>
    /// Package path: resolves the first item location through the player's inventory and, for a pet
    /// container, shows the pet window at x = -140 with the button window beside it at x = 260.
    /// </summary>
    private void InitPosition()
    {
        if (mItemList == null || mItemList.Count <= 0 || mItemList[0] == null)
        {
            return;
        }

        TInvLocation loc = mItemList[0];
        if (loc == null)
        {
            return;
        }

        // Every lookup step returns early on null, and these returns happen before ClearData, so
        // on failure the windows keep their previous state.
        GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(loc);
        if (item == null)
        {
            return;
        }

        ItemSheet sheet = item.GetSheet();
        if (sheet == null)
        {
            return;
        }

        ClearData();

        if (sheet.m_ItemType == TItemType.PetContainer)
        {
            isEquip = false;
            if (m_ItemPetWindow != null)
            {
                m_ItemPetWindow.SetActive(true);
                m_ItemPetWindow.transform.localPosition = new Vector3(-140f, 60f, 0f);
            }

            if (m_TipButtonWindow != null)
            {
                m_TipButtonWindow.SetActive(true);
                m_TipButtonWindow.transform.localPosition = new Vector3(260f, 60f, 0f);
            }

            PlushPetItem(loc);
        }
    }

    /// <summary>
    /// Same flow as the package path but the location comes from the handle object, and no button
    /// window is shown.
    /// </summary>
    private void InitPositionByInvLoc()
    {
        TInvLocation loc = mHandleParam as TInvLocation;

        if (loc == null)
        {
            return;
        }

        GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(loc);

        if (item == null)
        {
            return;
        }

        ItemSheet sheet = item.GetSheet();

        if (sheet == null)
        {
            return;
        }

        ClearData();

        if (sheet.m_ItemType == TItemType.PetContainer)
        {
            if (m_ItemPetWindow != null)
            {
                m_ItemPetWindow.SetActive(true);
                m_ItemPetWindow.transform.localPosition = new Vector3(-70f, 60f, 0f);
            }

            isEquip = false;

            PlushPetItem(loc);
        }
    }
    #endregion

    #region 通过补签
    /// <summary>
    /// Preview of a pet straight from its static sheet, with no live pet data; the values shown are
    /// sheet ranges and maxima.
    /// </summary>
    private void InitPositionByPetSheet()
    {
        PetSheet sheet = mHandleParam as PetSheet;
        if (sheet == null)
        {
            return;
        }

        ClearData();

        if (m_ItemPetWindow != null)
        {
            m_ItemPetWindow.SetActive(true);
            m_ItemPetWindow.transform.localPosition = new Vector3(-70f, 60f, 0f);
        }

        isEquip = false;

        PlushPetItem(sheet);
    }
    #endregion

    #region 宠物（无论通过背包、还是通过检视等，都是宠物结构）
    /// <summary>
    /// Resolves the inventory slot at the location and forwards its pet data to PlushPetInfo; any
    /// null step ends quietly.
    /// </summary>
    private void PlushPetItem(INVENTORY.TInvLocation invLoc)
    {
        if (invLoc == null)
        {
            return;
        }

        GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);

        if (item == null)
        {
            return;
        }

        PBPetInfo petInfo = item.GetPetInfo();
        if (petInfo == null)
        {
            return;
        }

        PlushPetInfo(petInfo);
    }

    /// <summary>
    /// Reads the pet data embedded in the message slot and forwards it to PlushPetInfo.
    /// </summary>
    private void PlushPetItem(ZentaRix.PBMsgItem item)
    {
        if (item == null || item.slot_info == null)
        {
            return;
        }

        PBPetInfo petInfo = item.slot_info.pet;
        if (petInfo == null)
        {
            return;
        }

        PlushPetInfo(petInfo);
    }

    /// <summary>
    /// Fills every label from live pet data plus its static sheet, then rebuilds the skill icon
    /// grid. Missing labels are skipped one by one. Data without a property block or without a
    /// matching sheet is ignored, which leaves the previous pet's values on screen.
    /// </summary>
    private void PlushPetInfo(PBPetInfo petInfo)
    {
        if (petInfo == null || petInfo.property == null)
        {
            return;
        }

        PetSheet petSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(petInfo.sheet_id) as PetSheet;

        if (petSheet == null)
        {
            return;
        }

        if (m_ItemPetList != null)
        {
            // Scrolls the detail list back to the top so a new pet does not open at the old scroll
            // offset.
            m_ItemPetList.ResetPosition();
        }

        if (m_ItemPetState != null)
        {
            m_ItemPetState.text = T3GameClient.Singleton<PetManager>.GetInstance().GetPetGrade(petSheet.PetGrade);
        }
        if (m_ItemPetName != null)
        {
            m_ItemPetName.text = petSheet.mShowName;
        }

        // The pet class is cast to the item class enum so pet names share the item rarity colours.
        SetLabelColor(m_ItemPetName, (TItemClass)petSheet.PetClass);

        if (m_ItemPetUIItem != null)
        {
            m_ItemPetUIItem.SetPet(petSheet, false);
        }
        if (m_ItemPetLevel != null)
        {
            // The level number is followed by the localized "Lvl" suffix string.
            m_ItemPetLevel.text = petInfo.level + StringManagerParser.instance().GetStaticStringVal("Lvl");
        }
        if (m_ItemPetScore != null)
        {
            m_ItemPetScore.text = petInfo.battle_score.ToString();
        }
        if (m_ItemPetType != null)
        {
            m_ItemPetType.text = T3GameClient.Singleton<PetManager>.GetInstance().GetPetType(petSheet.mProfessionID);
        }
        if (m_ItemPetLife != null)
        {
            // Shown as current life over the sheet's maximum life.
            m_ItemPetLife.text = string.Format("{0}/{1}", petInfo.life, petSheet.mLifeTime); 
        }
        // The stored value is scaled by 10000; for example 12345 shows as 1.2345.
        float wuxing = petInfo.savvy / 10000f;            //修正后的慧根资质

        if (m_ItemPetWuxingLevel != null)
        {
            m_ItemPetWuxingLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), wuxing.ToString());
        }
        // Each aptitude index is checked against the list count, so a shorter list leaves the
        // later labels unchanged; indices 0 to 4 feed the five aptitude labels in order.
        if(0 < petInfo.grow_pro.property.Count && m_ItemPetTileAptitude != null)
        {
            // The aptitude is shown as the stored value divided by ten; for example 1230 shows as
            // 123.
            m_ItemPetTileAptitude.text = (petInfo.grow_pro.property[0] / 10).ToString();
        }
        if (1 < petInfo.grow_pro.property.Count && m_ItemPetJingliAptitude != null)
        {
            m_ItemPetJingliAptitude.text = (petInfo.grow_pro.property[1] / 10).ToString();
        }
        if (2 < petInfo.grow_pro.property.Count && m_ItemPetLiliangAptitude != null)
        {
            m_ItemPetLiliangAptitude.text = (petInfo.grow_pro.property[2] / 10).ToString();
        }
        if (3 < petInfo.grow_pro.property.Count && m_ItemPetZhiliAptitude != null)
        {
            m_ItemPetZhiliAptitude.text = (petInfo.grow_pro.property[3] / 10).ToString();
        }
        if (4 < petInfo.grow_pro.property.Count && m_ItemPetMinjieAptitude != null)
        {
            m_ItemPetMinjieAptitude.text = (petInfo.grow_pro.property[4] / 10).ToString();
        }
        // Growth is stored scaled by 10000 like savvy; for example 11500 shows as 1.15.
        float chengzhang = petInfo.grow_battle / 10000f;        //修正后的成长
        if (m_ItemPetChengzhang != null)
        {
            m_ItemPetChengzhang.text = chengzhang.ToString();
        }
        if (m_ItemPetHP != null)
        {
            m_ItemPetHP.text = string.Format("{0}/{1}", petInfo.property.cur_hp , petInfo.property.max_hp);
        }
        if (m_ItemPetMP != null)
        {
            m_ItemPetMP.text = string.Format("{0}/{1}", petInfo.property.cur_mp, petInfo.property.max_mp); 
        }
        if (m_ItemPetTile != null)
        {
            m_ItemPetTile.text = petInfo.property.con.ToString();
        }
        if (m_ItemPetJingli != null)
        {
            m_ItemPetJingli.text = petInfo.property.spr.ToString();
        }
        if (m_ItemPetLiliang != null)
        {
            m_ItemPetLiliang.text = petInfo.property.str.ToString();
        }
        if (m_ItemPetZhili != null)
        {
            m_ItemPetZhili.text = petInfo.property.wis.ToString();
        }
        if (m_ItemPetMinjie != null)
        {
            m_ItemPetMinjie.text = petInfo.property.sta.ToString();
        }
        if (m_ItemPetPAttackMax != null)
        {
            m_ItemPetPAttackMax.text = petInfo.property.phy_attack_max.ToString();
        }
        if (m_ItemPetMAttackMax != null)
        {
            m_ItemPetMAttackMax.text = petInfo.property.mag_Attack_max.ToString();
        }
        if (m_ItemPetPDefence != null)
        {
            m_ItemPetPDefence.text = petInfo.property.phy_defence.ToString();
        }
        if (m_ItemPetMDefence != null)
        {
            m_ItemPetMDefence.text = petInfo.property.mag_defence.ToString();
        }
        if (m_ItemPetPhyDodge != null)
        {
            m_ItemPetPhyDodge.text =petInfo.property.phy_dodge.ToString();
        }
        if (m_ItemPetMagDodge != null)
        {
            m_ItemPetMagDodge.text = petInfo.property.mag_dodge.ToString(); 
        }
        if (m_ItemPetPhyAccurate != null)
        {
            m_ItemPetPhyAccurate.text = petInfo.property.phy_bonus.ToString();
        }
        if (m_ItemPetPAMagBonus != null)
        {
            m_ItemPetPAMagBonus.text = petInfo.property.mag_bonus.ToString();
        }

        // The skill section is hidden when the pet has no skill groups or either the template or
        // the container is unassigned.
        if (petInfo.skill_list == null
            || petInfo.skill_list.Count <= 0
            || m_ItemPetSkillItem == null
            || m_ItemPetSkill == null)
        {
            if (m_ItemPetSkill != null)
            {
                m_ItemPetSkill.gameObject.SetActive(false);
            }
        }
        else
        {
            if (m_ItemPetSkill != null)
            {
                m_ItemPetSkill.gameObject.SetActive(true);
            }

            // Flattens the skill groups into one list, tagging each skill with its group index as
            // its skill type.
            List<SkillInfoData> skillDataList = new List<SkillInfoData>();
            for (int i = 0; i < petInfo.skill_list.Count; i++)
            {
                if (petInfo.skill_list[i] == null || petInfo.skill_list[i].skill == null)
                {
                    continue;
                }

                //不考虑重生技能
                if (i < 3)
                {
                    PBPetSkillList skillList = petInfo.skill_list[i];
                    if (skillList != null && skillList.skill != null)
                    {
                        for (int j = 0; j < skillList.skill.Count; j++)
                        {
                            if (petInfo.skill_list[i].skill[j] == null)
                            {
                                continue;
                            }

                            SkillInfoData skillData = new SkillInfoData();
                            skillData.m_SkillInfo = skillList.skill[j];
                            skillData.m_Type = (EPetSkillType)i;

                            skillDataList.Add(skillData);
                        }
                    }
                }
            }

            // More skills than pooled icons: refill every pooled icon first, then create new icons
            // for the rest.
            if (skillDataList.Count > m_ItemPetSkillList.Count)
            {
                for (int i = 0; i < m_ItemPetSkillList.Count; i++)
                {
                    if (m_ItemPetSkillList[i] == null || m_ItemPetSkillList[i].gameObject == null
                      || skillDataList[i] == null || skillDataList[i].m_SkillInfo == null)
                    {
                        continue;
                    }

                    // Skill display data is looked up by the skill's special id and level; skills
                    // without config or UI info get no refresh and the icon keeps its old content.
                    SkillCfgData skillCfgData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillDataList[i].m_SkillInfo.skill_secial_id, skillDataList[i].m_SkillInfo.level);
                    if (skillCfgData == null || skillCfgData.m_UIInfoData == null)
                    {
                        continue;
                    }

                    m_ItemPetSkillList[i].gameObject.SetActive(true);
                    m_ItemPetSkillList[i].SetOnClicked(OnClickSkillBtn);
                    m_ItemPetSkillList[i].SetSkill(skillCfgData, skillDataList[i].m_Type);
                }

                // New icons start at the first index past the pool, so their names and grid
                // positions continue the existing layout.
                int nSkillIdx = m_ItemPetSkillList.Count;
                for (int i = nSkillIdx; i < skillDataList.Count; ++i)
                {
                    if (skillDataList[i] == null)
                    {
                        continue;
                    }

                    SkillCfgData skillCfgData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillDataList[i].m_SkillInfo.skill_secial_id, skillDataList[i].m_SkillInfo.level);
                    if (skillCfgData == null || skillCfgData.m_UIInfoData == null)
                    {
                        continue;
                    }

                    // The template was hidden in OnReflectionInit, so each clone must be activated
                    // explicitly.
                    GameObject skillBtnObj = Instantiate(m_ItemPetSkillItem) as GameObject;

                    skillBtnObj.SetActive(true);
                    skillBtnObj.name = string.Format("skill{0}", i);
                    skillBtnObj.transform.parent = m_ItemPetSkill.transform;
                    skillBtnObj.transform.localScale = Vector3.one;
                    // Icons fill a grid four columns wide, 97 units apart; for example index 5
                    // goes to column 1, row 1, at (97, -97).
                    skillBtnObj.transform.localPosition = new Vector3(97 * (i % 4), (i / 4) * -97, 0f);

                    // Reuses the component when the template already carries one; otherwise it is
                    // added so the clone can show a skill.
                    UIGameItemEx2 uiGameItem = skillBtnObj.GetComponent<UIGameItemEx2>();
                    if (uiGameItem == null)
                    {
                        uiGameItem = skillBtnObj.AddComponent<UIGameItemEx2>();
                    }

                    uiGameItem.SetOnClicked(OnClickSkillBtn);
                    uiGameItem.SetSkill(skillCfgData, skillDataList[i].m_Type);
                    m_ItemPetSkillList.Add(uiGameItem);
                }

            }
            else
            {
                // The pool holds at least as many icons as there are skills here, so indexing the
                // pool by i stays in range.
                for (int i = 0; i < skillDataList.Count; i++)
                {
                    if (m_ItemPetSkillList[i] == null || m_ItemPetSkillList[i].gameObject == null
                       || skillDataList[i] == null )
                    {
                        continue;
                    }

                    SkillCfgData skillCfgData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(skillDataList[i].m_SkillInfo.skill_secial_id, skillDataList[i].m_SkillInfo.level);
                    if (skillCfgData == null || skillCfgData.m_UIInfoData == null)
                    {
                        continue;
                    }

                    m_ItemPetSkillList[i].gameObject.SetActive(true);
                    m_ItemPetSkillList[i].SetOnClicked(OnClickSkillBtn);
                    m_ItemPetSkillList[i].SetSkill(skillCfgData, skillDataList[i].m_Type);
                }

                // Leftover icons from a pet with more skills are cleared and hidden so old skills
                // do not stay on screen.
                for (int i = skillDataList.Count; i < m_ItemPetSkillList.Count; i++)
                {
                    if (m_ItemPetSkillList[i] == null || m_ItemPetSkillList[i].gameObject == null)
                    {
                        continue;
                    }

                    m_ItemPetSkillList[i].Clear();
                    m_ItemPetSkillList[i].gameObject.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// Template preview from a static sheet: shows attributes as min-max ranges, life and HP/MP as
    /// full values, a localized placeholder for score and growth, and at most one icon for the
    /// special skill at level 1.
    /// </summary>
    private void PlushPetItem(PetSheet petSheet)
    {
        // Both property blocks are read unconditionally below, so a sheet lacking either one is
        // not shown at all.
        if (petSheet == null || petSheet.BattleProperty == null || petSheet.BaseProperty == null)
        {
            return;
        }

        if (m_ItemPetList != null)
        {
            m_ItemPetList.ResetPosition();
        }

        if (m_ItemPetState != null)
        {
            m_ItemPetState.text = T3GameClient.Singleton<PetManager>.GetInstance().GetPetGrade(petSheet.PetGrade);
        }
        if (m_ItemPetName != null)
        {
            m_ItemPetName.text = petSheet.mShowName;
        }

        SetLabelColor(m_ItemPetName, (TItemClass)petSheet.PetClass);

        if (m_ItemPetUIItem != null)
        {
            m_ItemPetUIItem.SetPet(petSheet, false);
        }
        if (m_ItemPetLevel != null)
        {
            // The sheet's activation level stands in for the pet level.
            m_ItemPetLevel.text = petSheet.ActiveLevel + StringManagerParser.instance().GetStaticStringVal("Lvl");
        }
        if (m_ItemPetScore != null)
        {
            // No real score exists for a template, so a localized placeholder string is shown
            // instead.
            m_ItemPetScore.text = StringManagerParser.instance().GetStaticStringVal("weizhi"); //未知
        }
        if (m_ItemPetType != null)
        {
            m_ItemPetType.text = T3GameClient.Singleton<PetManager>.GetInstance().GetPetType(petSheet.mProfessionID);
        }
        if (m_ItemPetLife != null)
        {
            // A template pet shows full life, the sheet maximum over itself.
            m_ItemPetLife.text = string.Format("{0}/{1}", petSheet.mLifeTime, petSheet.mLifeTime);
        }

        if (m_ItemPetWuxingLevel != null)
        {
            // Savvy is always zero for a template, fed into the same "BuildLv" format as live
            // pets.
            m_ItemPetWuxingLevel.text = string.Format(StringManagerParser.instance().GetStaticStringVal("BuildLv"), 0);
        }
        // Each base property index fills both the aptitude range, divided by ten as for live pets,
        // and the attribute range; for example GrowIninMin 1000 and GrowIninMax 1500 show as "100
        // - 150".
        if (0 < petSheet.BaseProperty.Length)
        {
            if (m_ItemPetTileAptitude != null)
            {
                m_ItemPetTileAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[0].GrowIninMin / 10, petSheet.BaseProperty[0].GrowIninMax / 10);
            }

            if (m_ItemPetTile != null)
            {
                m_ItemPetTile.text = string.Format("{0} - {1}", petSheet.BaseProperty[0].IninMin, petSheet.BaseProperty[0].IninMax);
            }
        }

        if (1 < petSheet.BaseProperty.Length)
        {
            if (m_ItemPetJingliAptitude != null)
            {
                m_ItemPetJingliAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[1].GrowIninMin / 10, petSheet.BaseProperty[1].GrowIninMax / 10);
            }
            if (m_ItemPetJingli != null)
            {
                m_ItemPetJingli.text = string.Format("{0} - {1}", petSheet.BaseProperty[1].IninMin, petSheet.BaseProperty[1].IninMax);
            }
        }

        if (2 < petSheet.BaseProperty.Length)
        {
            if (m_ItemPetLiliangAptitude != null)
            {
                m_ItemPetLiliangAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[2].GrowIninMin / 10, petSheet.BaseProperty[2].GrowIninMax / 10);
            }
            if (m_ItemPetLiliang != null)
            {
                m_ItemPetLiliang.text = string.Format("{0} - {1}", petSheet.BaseProperty[2].IninMin, petSheet.BaseProperty[2].IninMax);
            }
        }

        if (3 < petSheet.BaseProperty.Length)
        {
            if (m_ItemPetZhiliAptitude != null)
            {
                m_ItemPetZhiliAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[3].GrowIninMin / 10, petSheet.BaseProperty[3].GrowIninMax / 10);
            }

            if (m_ItemPetZhili != null)
            {
                m_ItemPetZhili.text = string.Format("{0} - {1}", petSheet.BaseProperty[3].IninMin, petSheet.BaseProperty[3].IninMax);
            }

        }
        if (4 < petSheet.BaseProperty.Length)
        {
            if (m_ItemPetMinjieAptitude != null)
            {
                m_ItemPetMinjieAptitude.text = string.Format("{0} - {1}", petSheet.BaseProperty[4].GrowIninMin / 10, petSheet.BaseProperty[4].GrowIninMax / 10);
            }
            if (m_ItemPetMinjie != null)
            {
                m_ItemPetMinjie.text = string.Format("{0} - {1}", petSheet.BaseProperty[4].IninMin, petSheet.BaseProperty[4].IninMax);
            }

        }
        if (m_ItemPetChengzhang != null)
        {
            m_ItemPetChengzhang.text = StringManagerParser.instance().GetStaticStringVal("weizhi");
        }
        if (m_ItemPetHP != null)
        {
            // HP and MP show the sheet maximum as both current and maximum.
            m_ItemPetHP.text = string.Format("{0}/{1}", petSheet.BattleProperty.MaxHp, petSheet.BattleProperty.MaxHp);
        }
        if (m_ItemPetMP != null)
        {
            m_ItemPetMP.text = string.Format("{0}/{1}", petSheet.BattleProperty.MaxMp, petSheet.BattleProperty.MaxMp);
        }
        if (m_ItemPetPAttackMax != null)
        {
            // Attack labels show the sheet's min-max range rather than a single value.
            m_ItemPetPAttackMax.text = string.Format("{0} - {1}", petSheet.BattleProperty.PAttackMin, petSheet.BattleProperty.PAttackMax);
        }
        if (m_ItemPetMAttackMax != null)
        {
            m_ItemPetMAttackMax.text = string.Format("{0} - {1}", petSheet.BattleProperty.MAttackMin, petSheet.BattleProperty.MAttackMax);
        }
        if (m_ItemPetPDefence != null)
        {
            m_ItemPetPDefence.text = petSheet.BattleProperty.PDefence.ToString();
        }
        if (m_ItemPetMDefence != null)
        {
            m_ItemPetMDefence.text = petSheet.BattleProperty.MDefence.ToString();
        }
        if (m_ItemPetPhyDodge != null)
        {
            m_ItemPetPhyDodge.text = petSheet.BattleProperty.PhyDodge.ToString();
        }
        if (m_ItemPetMagDodge != null)
        {
            m_ItemPetMagDodge.text = petSheet.BattleProperty.MagDodge.ToString(); 
        }
        if (m_ItemPetPhyAccurate != null)
        {
            m_ItemPetPhyAccurate.text = petSheet.BattleProperty.PhyBonus.ToString();
        }
        if (m_ItemPetPAMagBonus != null)
        {
            m_ItemPetPAMagBonus.text = petSheet.BattleProperty.MagBonus.ToString();
        }

        // A special skill id of zero or less means the template has no skill to show, so the
        // section is hidden.
        if (petSheet.SpSkill2 <= 0)
        {
            if (m_ItemPetSkill != null)
            {
                m_ItemPetSkill.gameObject.SetActive(false);
            }
        }
        else
        {
            if (m_ItemPetSkill != null)
            {
                m_ItemPetSkill.gameObject.SetActive(true);
            }

            // This branch runs only with an empty pool, so the first loop does nothing and the
            // next loop creates the single icon at index 0.
            if (1 > m_ItemPetSkillList.Count)
            {
                for (int i = 0; i < m_ItemPetSkillList.Count; i++)
                {
                    if (m_ItemPetSkillList[i] == null || m_ItemPetSkillList[i].gameObject == null)
                    {
                        continue;
                    }

                    SkillCfgData skillCfgData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(petSheet.SpSkill2, 1);
                    if (skillCfgData == null || skillCfgData.m_UIInfoData == null)
                    {
                        continue;
                    }

                    m_ItemPetSkillList[i].gameObject.SetActive(true);
                    m_ItemPetSkillList[i].SetOnClicked(OnClickSkillBtn);
                    m_ItemPetSkillList[i].SetSkill(skillCfgData, EPetSkillType.e_PetSkill_Sp);
                }

                int nIdx = m_ItemPetSkillList.Count;
                // Runs at most once, creating slot 0; the icon goes to grid position (0, 0).
                for (int i = nIdx; i < 1; ++i)
                {
                    SkillCfgData skillCfgData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(petSheet.SpSkill2, 1);
                    if (skillCfgData == null || skillCfgData.m_UIInfoData == null)
                    {
                        continue;
                    }

                    GameObject skillBtnObj = Instantiate(m_ItemPetSkillItem) as GameObject;

                    skillBtnObj.SetActive(true);
                    skillBtnObj.name = string.Format("skill{0}", i);
                    skillBtnObj.transform.parent = m_ItemPetSkill.transform;
                    skillBtnObj.transform.localScale = Vector3.one;
                    skillBtnObj.transform.localPosition = new Vector3(97 * (i % 4), (i / 4) * -97, 0f);

                    UIGameItemEx2 uiGameItem = skillBtnObj.GetComponent<UIGameItemEx2>();
                    if (uiGameItem == null)
                    {
                        uiGameItem = skillBtnObj.AddComponent<UIGameItemEx2>();
                    }

                    uiGameItem.SetOnClicked(OnClickSkillBtn);
                    uiGameItem.SetSkill(skillCfgData, EPetSkillType.e_PetSkill_Sp);
                    m_ItemPetSkillList.Add(uiGameItem);
                }
            }
            else
            {
                // The pool has at least one icon, so only slot 0 is refreshed with the special
                // skill.
                for (int i = 0; i < 1; i++)
                {
                    if (m_ItemPetSkillList[i] == null || m_ItemPetSkillList[i].gameObject == null)
                    {
                        continue;
                    }

                    SkillCfgData skillCfgData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(petSheet.SpSkill2, 1);
                    if (skillCfgData == null || skillCfgData.m_UIInfoData == null)
                    {
                        continue;
                    }

                    m_ItemPetSkillList[i].gameObject.SetActive(true);
                    m_ItemPetSkillList[i].SetOnClicked(OnClickSkillBtn);
                    m_ItemPetSkillList[i].SetSkill(skillCfgData, EPetSkillType.e_PetSkill_Sp);
                }

                // Every icon after the first is cleared and hidden, since a template shows a
                // single skill.
                for (int i = 1; i < m_ItemPetSkillList.Count; i++)
                {
                    if (m_ItemPetSkillList[i] == null || m_ItemPetSkillList[i].gameObject == null)
                    {
                        continue;
                    }

                    m_ItemPetSkillList[i].Clear();
                    m_ItemPetSkillList[i].gameObject.SetActive(false);
                }
            }
        }
    }
    #endregion

    /// <summary>
    /// Sets the label colour by rarity class; classes not listed here leave the colour unchanged,
    /// so a name may keep the previous pet's colour.
    /// </summary>
    private void SetLabelColor(UILabel label, TItemClass mclass)
    {
        if (label == null)
        {
            return;
        }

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
            case TItemClass.Orange:
            // The three top classes share the orange colour.
            case TItemClass.Shen:
            case TItemClass.Sheng:
                label.color = PkgSetting.ClassOrange;
                break;
        }
    }

    /// <summary>
    /// Shows the skill tooltip for a clicked icon; icons whose stored data is not a SkillCfgData
    /// are ignored.
    /// </summary>
    private void OnClickSkillBtn(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }

        SkillCfgData skillCfgData = currentSelect.GetSkillData() as SkillCfgData;

        if (skillCfgData == null)
        {
            return;
        }

        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowSkillToolTip(skillCfgData);
    }

    /// <summary>
    /// Closes through the UI manager's rollback path, which triggers OnClose and so
    /// SetEventListen(false).
    /// </summary>
    private void CloseWindow()
    {
        GameUIManager.instance.CloseWindowToRollback("pet_tips_ex_panel");
    }

    private void OnClickCloseBtn()
    {
        CloseWindow();
    }

    #endregion
}
