/*
 * 骑宠放生
 */
using UnityEngine;

using BellaZo;
using T3GameClient;


/// <summary>
/// Confirmation dialog for deleting the pet held in PetManager.m_CurPetInfo. Awake finds the
/// buttons, labels and item slots under Anchor/Window. OnShow and FlushUI fill them from that pet
/// and its PetSheet. The confirm button sends the delete request for the pet's entity_id.
/// </summary>
public class CPetFreeTipPanel : GameUIPanelBase
{
    /// <summary>
    /// Item slot that shows the evolve item together with the count the pet sheet gives back
    /// (DelGetNum); clicking it opens an item tooltip through OnButtonTipClicked.
    /// </summary>
    UIGameItemEx2 m_BackGift = null;
    ExUIRichLabel m_BackGold = null;

    UILabel m_PetLevel = null;
    UILabel m_PetName = null;
    UILabel m_PetType = null;
    UILabel m_PetStar = null;
    /// <summary>
    /// Warning object that starts hidden; FlushUI shows it only for higher-grade or higher-class
    /// pets.
    /// </summary>
    GameObject m_tips = null;
    /// <summary>
    /// Icon of the current pet, added as a component onto the child "it0".
    /// </summary>
    UIGameItemEx2 m_PetGg = null;

    void Awake()
    {
        // Every lookup below is relative to this window. If the window is missing, Awake returns
        // early and all fields stay null, which the null checks in OnShow, FlushUI and OnRemove
        // tolerate.
        GameObject lGameObjectWin = ObjectCommon.GetChild(gameObject, "Anchor/Window");

        if (null == lGameObjectWin)
        {
            Debug.LogError("can't find win obj in PetWindow");
            return;
        }

        UIButton mCloseBtn = ObjectCommon.GetChildUIButton(lGameObjectWin, "Btn0");

        if (null != mCloseBtn)
            EventDelegate.Set(mCloseBtn.onClick, new EventDelegate.Callback(OnClickCloseBtn));

        m_BackGift = ObjectCommon.AddChildComponent<UIGameItemEx2>(lGameObjectWin, "it");
        if (null != m_BackGift)
            m_BackGift.SetOnClicked(OnButtonTipClicked);

        m_BackGold = ObjectCommon.GetChildRichLabel(lGameObjectWin, "rl1");


        // Btn1 confirms and sends the delete request, Btn2 cancels with a rollback close, and Btn0
        // closes plainly.
        UIButton mBackSureBtn = ObjectCommon.GetChildUIButton(lGameObjectWin, "Btn1");

        if (null != mBackSureBtn)
            EventDelegate.Set(mBackSureBtn.onClick, new EventDelegate.Callback(OnClickBackSureBtn));

        UIButton mBackCancleBtn = ObjectCommon.GetChildUIButton(lGameObjectWin, "Btn2");

        if (null != mBackCancleBtn)
            EventDelegate.Set(mBackCancleBtn.onClick, new EventDelegate.Callback(OnClickBackCancleBtn));

        m_PetLevel = ObjectCommon.GetChildUILabel(lGameObjectWin, "l2");
        m_PetName = ObjectCommon.GetChildUILabel(lGameObjectWin, "l3");
        m_PetType = ObjectCommon.GetChildUILabel(lGameObjectWin, "l4");
        m_PetStar = ObjectCommon.GetChildUILabel(lGameObjectWin, "l5");
        m_tips = ObjectCommon.GetChild(lGameObjectWin, "l7");

        // Hidden here so the warning appears only after FlushUI has checked the pet's grade and
        // class.
        if (null != m_tips)
        {
            m_tips.SetActive(false);
        }

        GameObject _petIcon = ObjectCommon.GetChild(lGameObjectWin, "it0");
        if (null != _petIcon)
            m_PetGg = _petIcon.AddComponent<UIGameItemEx2>();
    }

    public override void OnShow(object showParam = null)
    {
        // Nothing is drawn if there is no current pet or its sheet_id has no PetSheet, so the
        // labels keep whatever text they had before.
        if(Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
            return;
        PetSheet mPetSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id);

        if (mPetSheet == null)
            return;
        if (m_PetGg != null)
        {
            m_PetGg.SetPet(mPetSheet, false, 0, false);
            m_PetGg.SetCheckSprite(false);
        }
        // The four labels are filled only when all four exist; if one is missing, none of them is
        // updated.
        if (null != m_PetLevel && null != m_PetName && null != m_PetType && null != m_PetStar)
        {
            // A pet at level 12 shows "Lv.12".
            m_PetLevel.text = "Lv." + Singleton<PetManager>.GetInstance().m_CurPetInfo.level.ToString();

            m_PetName.text = Singleton<PetManager>.GetInstance().m_CurPetInfo.name;
            // This label shows the pet's battle_score.
            m_PetStar.text = Singleton<PetManager>.GetInstance().m_CurPetInfo.battle_score.ToString();
            m_PetType.text = Singleton<PetManager>.GetInstance().GetPetGradeString(mPetSheet.PetGrade);
        }
        // The pet's name stays in PetManager.mPetFreeName while the panel is open; OnRemove resets
        // it to string.Empty.
        Singleton<PetManager>.GetInstance().mPetFreeName = Singleton<PetManager>.GetInstance().m_CurPetInfo.name;
        // FlushUI looks up the sheet again, so it repeats the null checks on its own.
        FlushUI();
    }
    /// <summary>
    /// Fills the return section: the evolve-item slot with its count, the gold text and the
    /// warning's visibility.
    /// </summary>
    private void FlushUI()
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
            return;
        PetSheet mPetSheet = Singleton<SheetManager>.GetInstance().GetPetSheet(Singleton<PetManager>.GetInstance().m_CurPetInfo.sheet_id);
        if (mPetSheet == null)
            return;
        // If PetManager.m_evolve_item has no ItemSheet, this returns before the gift, gold and
        // warning are touched, so the warning keeps its previous visibility.
        ItemSheet mEvolveSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(Singleton<PetManager>.GetInstance().m_evolve_item);
        if (mEvolveSheet == null)
            return;
        if (null != m_BackGift)
        {
            // DelGetNum from the pet's sheet is the count shown on the evolve-item slot.
            m_BackGift.SetSheet(mEvolveSheet, mPetSheet.DelGetNum, true);
        }

        if (null != m_BackGold)
        {
            // The gold text is a fixed markup string and does not depend on the pet.
            m_BackGold.text = "1000<I=1,34,34>#ui_icon_1:tongqian</I>";
        }
        // Grade 2 with class 1 shows the warning, grade 1 with class 3 shows it, and grade 1 with
        // class 2 hides it.
        if (mPetSheet.PetGrade > 1 || mPetSheet.PetClass > 2)
        {
            if (null != m_tips)
            {
                m_tips.SetActive(true);
            }
        }
        else
        {
            if (null != m_tips)
            {
                m_tips.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Nothing happens on close; references are released in OnRemove.
    /// </summary>
    public override void OnClose()
    {
    }

    /// <summary>
    /// Both item widgets are cleared before their references are dropped, and the shared free-name
    /// is reset.
    /// </summary>
    public override void OnRemove()
    {
        
        m_BackGold = null;
        if (m_BackGift != null)
        {
            m_BackGift.Clear();
        }
        m_BackGift = null;
        m_PetLevel = null;
        m_PetName = null;
        m_PetType = null;
        m_PetStar = null;
        m_tips = null;
        if (m_PetGg != null)
        {
            m_PetGg.Clear();
        }
        m_PetGg = null;
        Singleton<PetManager>.GetInstance().mPetFreeName = string.Empty;
    }

    void OnClickCloseBtn()
    {
        // Closes by the registered window name; cancel uses the same name through the rollback
        // close.
        GameUIManager.instance.CloseWindow("pet_free_tip_panel");
    }
    /// <summary>
    /// This handler does not close the panel; it only sends the delete request for the current
    /// pet's entity_id.
    /// </summary>
    private void OnClickBackSureBtn()
    {
        if (Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
            return;
        Singleton<PetManager>.GetInstance().SendDeletePet(Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id);
    }

    private void OnClickBackCancleBtn()
    {
        // Uses CloseWindowToRollback instead of the plain CloseWindow that the close button uses.
        GameUIManager.instance.CloseWindowToRollback("pet_free_tip_panel");
    }

    /// <summary>
    /// 打开Tip框
    /// </summary>
    /// <param name="current"></param>
    void OnButtonTipClicked(UIGameItemEx2 current)
    {
        // The tooltip uses the sheet the clicked slot currently holds, which FlushUI set to the
        // evolve item.
        if (current == null)
            return;
        ItemSheet item = current.GetSheet();
        if (item == null)
            return;

        Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(item, ShowTipsType.STT_ItemSheet);
    }
}
