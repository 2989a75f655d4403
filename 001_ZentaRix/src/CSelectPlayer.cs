using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;

/// <summary>
/// Script of char_select_panel: one slot per character of the account (GameClient's summaries,
/// in their order), the slots past them showing as create slots. Clicking a character selects
/// it, clicking a create slot opens character creation; the enter button enters the game with
/// the selected character, the back button returns as CreatePlayerManager.BackToScene does.
/// </summary>
public class CSelectPlayer : GameUIPanelBase
{
    private ExUIButton mBtnEnter;
    private ExUIButton mBtnBack;
    private List<UICharacterSummary> mSlots = new List<UICharacterSummary>();
    private CharSummary mSelectChar = null;

    void Awake()
    {
        GameObject objWindow = ObjectCommon.GetChild(gameObject, "Anchor/Window", false);
        if (null == objWindow)
            return;

        mBtnEnter = ObjectCommon.GetChildExUIButton(objWindow, "b1");
        if (null != mBtnEnter)
            mBtnEnter.OnButtonClick = OnEnterClicked;
        mBtnBack = ObjectCommon.GetChildExUIButton(objWindow, "b2");
        if (null != mBtnBack)
            mBtnBack.OnButtonClick = OnBackClicked;

        // Every child of "roles" is a slot; the view decides how many there are.
        GameObject objRoles = ObjectCommon.GetChild(objWindow, "roles", false);
        if (null == objRoles)
            return;
        for (int i = 0; i < objRoles.transform.childCount; ++i)
        {
            UICharacterSummary slot = new UICharacterSummary();
            slot.Init(objRoles.transform.GetChild(i).gameObject);
            slot.mSlot = (byte)i;
            slot.mClicked = OnSlotClicked;
            mSlots.Add(slot);
        }
    }

    public override void OnShow(object showParam = null)
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GECharacterSummaryChanged, OnCharacterSummaryChanged);
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GECharacterSummaryChanged, OnCharacterSummaryChanged);
        FlushCharList();
    }

    public override void OnClose()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GECharacterSummaryChanged, OnCharacterSummaryChanged);
    }

    public override void OnRemove()
    {
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GECharacterSummaryChanged, OnCharacterSummaryChanged);
        for (int i = 0; i < mSlots.Count; ++i)
        {
            mSlots[i].RemoveUI();
        }
        mSlots.Clear();
        mSelectChar = null;
    }

    void OnCharacterSummaryChanged(ClientEvent eve)
    {
        FlushCharList();
    }

    /// <summary>
    /// The character last entered with (GameClient's role id) is selected, else the first one.
    /// </summary>
    private void FlushCharList()
    {
        GameClient client = Singleton<GameClient>.GetInstance();
        for (int i = 0; i < mSlots.Count; ++i)
        {
            mSlots[i].UpdateDataWithSummary(client.GetCharSummary(i));
        }

        int index = client.GetAutoSelectIndex();
        if (index < 0)
        {
            index = 0;
        }
        mSelectChar = client.GetCharSummary(index);
    }

    private void OnSlotClicked(byte slot)
    {
        if (slot >= mSlots.Count)
            return;

        CharSummary charSum = mSlots[slot].GetCharSummary();
        if (null == charSum)
        {
            Singleton<CreatePlayerManager>.GetInstance().EnterCreatePlayerScene();
            return;
        }
        mSelectChar = charSum;
    }

    private void OnEnterClicked()
    {
        if (null == mSelectChar)
            return;

        Singleton<CreatePlayerManager>.GetInstance().EnterChrSelect(mSelectChar.RoleID);
    }

    private void OnBackClicked()
    {
        Singleton<CreatePlayerManager>.GetInstance().BackToScene();
    }
}
