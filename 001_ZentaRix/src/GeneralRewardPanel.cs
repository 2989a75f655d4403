/*
 * Shows a list of reward items with a description, taken from the reward info that
 * GeneralRewardManager currently points at. GeneralReward is one list row: Init attaches an item
 * widget to child it0 whose click opens an item tooltip, and Fill shows the row's item or hides
 * the row. The panel builds everything once, in Awake, so the manager's reward id has to be set
 * before the panel is created.
 */
using UnityEngine;
using T3GameClient;

internal class GeneralReward : EXUIListItemTest
{
    private UIGameItemEx2 currentItem = null;
    public override void Init(GameObject obj)
    {
        base.Init(obj);
        if (obj == null)
        {
            return;
        }
        // The object is stored only after the null check, so Fill and Release work with the same
        // object that was passed in.
        mObj = obj;

        GameObject gameobj = ObjectCommon.GetChild(obj, "it0");
        if (gameobj != null)
        {
            currentItem = gameobj.AddComponent<UIGameItemEx2>();
            if (currentItem != null)
            {
                currentItem.SetOnClicked(OnItemClick);
            }
        }
    }

    private void OnItemClick(UIGameItemEx2 obj)
    {
        if (obj == null)
        {
            return;
        }
        var sheet = obj.GetSheet();
        if (sheet != null)
        {
            Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
        }
    }

    public void Fill(BellaZo.ItemSheet sheet)
    {
        if (mObj != null)
        {
            // A null sheet deactivates the row, and the widget keeps whatever it showed before.
            mObj.SetActive(sheet != null);
        }

        if (sheet != null && currentItem != null)
        {
            currentItem.SetSheet(sheet);
        }
    }
    public override void Reset(GameObject parent)
    {
        // The widget is cleared before the base reset so that a recycled row does not keep the
        // previous item.
        if (currentItem != null)
        {
            currentItem.Clear();
        }

        base.Reset(parent);
    }

    public override void Release()
    {
        if (currentItem != null)
        {
            currentItem.Clear();
        }
        mObj = null;

        base.Release();
    }
}

public class GeneralRewardPanel : GameUIPanelBase
{
    private GameObject mWindow;

    private ExUIListViewTest mListViewItem = null;
    private ExUIButton buttonQuit = null;

    private ExUIRichLabel desc = null;

    void Awake()
    {
        mWindow = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");

        buttonQuit = ObjectCommon.GetChildExUIButton(mWindow, "lv0/bquit");
        if (buttonQuit != null)
        {
            buttonQuit.OnButtonClick = OnButtonQuitClicked;
        }

        desc = ObjectCommon.GetChildRichLabel(mWindow, "lv2/rl1");
        // If the description label or the list view is missing, Awake stops here and no reward is
        // shown.
        if (desc == null)
        {
            return;
        }

        mListViewItem = ObjectCommon.GetChildExUIListViewTest(mWindow, "lv1/sv/ExUIGrid/ExUIDragPanelContents/list_acc");
        if (mListViewItem == null)
        {
            return;
        }

        // This runs only once. Later changes to the manager's id are not reflected unless
        // showReward runs again.
        showReward();
    }

    public override void OnClose()
    {
    
    }

    public override void OnShow(object showParam = null)
    {

    }

    public override void OnRemove()
    {
        mListViewItem = null;
        buttonQuit = null;

        desc = null;

    }

    void OnButtonQuitClicked()
    {
    }

    void showReward()
    {
        mListViewItem.Clear();

        GeneralRewardInfo info = Singleton<GeneralRewardManager>.GetInstance().getGeneralRewardInfo();
        if (info == null)
        {
            Debug.LogWarning("GeneralRewardPanel mGeneralRewardInfo is null!");
            return;
        }

        // showReward expects desc and mListViewItem to be non-null, which Awake guarantees before
        // calling it.
        desc.text = info.desc;
        for (int index = 0; index < info.mRewardSheetList.Count; index++)
        {
            // A row is added for every entry. When the sheet id does not resolve, the row stays in
            // the list without Fill being called.
            var item = mListViewItem.AddElmToList<GeneralReward>();
            BellaZo.ItemSheet mItemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(info.mRewardSheetList[index].itemSheet);
            if (mItemSheet != null)
                item.Fill(mItemSheet);
        }   
    }
}
