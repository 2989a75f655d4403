/*
 * Expression picker window. Awake builds a fixed pool of 36 hidden ExpressionItem cells in the
 * list view and wires the quit button. OnShow fills cells from ExpressionManager's face list and
 * hides the rest, and OnRemove drops the pool.
 */
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;

class UIExpressionPanel : GameUIPanelBase
{
    /// <summary>
    /// Pool size; faces beyond this count are not shown, because no cells are added after Awake.
    /// </summary>
    const int SHOW_ITEM_NUMBER = 36;
    List<ExpressionItem> mExpressionItemList = new List<ExpressionItem>();
    ExUIListViewTest mFace;

    void Awake()
    {
        GameObject controlGo = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);

        if (controlGo == null)
            return;

        var bquit = ObjectCommon.GetChildExUIButton(controlGo, "bquit");
        if (bquit != null)
        {
            bquit.OnButtonClick = OnQuitClicked;
        }

        mFace = ObjectCommon.GetChildExUIListViewTest(controlGo, "sv/ExUIGrid/ExUIDragPanelContents/list_acc");
        if (mFace == null)
            return;
        for (int i = 0; i < SHOW_ITEM_NUMBER; ++i)
        {
            ExpressionItem item = mFace.AddElmToList<ExpressionItem>();
            item.SetActive(false);
            mExpressionItemList.Add(item);
        }
    }

    void SetFaceIcon()
    {
        List<FaceIcon> faceIconList = T3GameClient.Singleton<ExpressionManager>.GetInstance().GetFaceIconList();
        if (faceIconList == null || mExpressionItemList == null)
        {
            return;
        }

        int i;
        for (i = 0; i < faceIconList.Count; i++)
        {
            if (i < mExpressionItemList.Count && mExpressionItemList[i] != null)
            {
                mExpressionItemList[i].SetActive(true);
                // A null face still activates its cell, which keeps whatever icon it had before.
                if (faceIconList[i] != null)
                {
                    mExpressionItemList[i].SetFaceIcon(faceIconList[i]);
                }

            }
        }

        // i continues from the face count, so with 30 faces, cells 30 to 35 are hidden; with 36 or
        // more faces this loop does nothing.
        for (; i < SHOW_ITEM_NUMBER; i++)
        {
            //关闭空的UI
            if (mExpressionItemList[i] != null)
            {
                mExpressionItemList[i].SetActive(false);
            }
        }
    }

    #region callback

    void OnQuitClicked()
    {
        GameUIManager.instance.CloseWindowToRollback("expression_panel");
    }

    #endregion

    #region system method

    public override void OnShow(object showParam = null)
    {
        // 设置表情图标
        SetFaceIcon();
    }
    public override void OnClose()
    {

    }
    public override void OnRemove()
    {
        // Items are nulled and the list is dropped; a later SetFaceIcon then returns at its null
        // check.
        for (int i = 0; i < mExpressionItemList.Count; i++)
        {
            mExpressionItemList[i] = null;
        }

        mExpressionItemList = null;
    }
    #endregion
}
