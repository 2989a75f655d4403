/*
 * Shows one item, found by its numeric sheet id, with a close button and a use button. OnShow
 * takes the id from the first string in its parameter, and FlushUI turns that id into an ItemSheet
 * stored in node; the use button then acts on node. An item with a using time starts a timed use
 * through QuestMgrEx and the collect panel, and any other item is used at once through
 * PlayerInvManager. Both paths then close this panel through the rollback window call.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Common;
using BellaZo;
using T3GameClient;

public class CUseItemPanel : GameUIPanelBase
{

    UIGameItemEx2 m_UIItem;
    string m_ItemSheet = string.Empty;
    int m_Slot;
    ItemSheet node;
    GameObject mArrow;
    private UILabel mBtnlab;
    UILabel mItemName;

    public CUseItemPanel()
        : base()
    {

    }

    void Awake()
    {
        GameObject win_obj = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (null == win_obj)
        {
            Debug.LogError("can't find win obj in CUseItemPanel");
            return;
        }

		mItemName = ObjectCommon.GetChildUILabel(win_obj,"$l1");
		// 关闭按钮
		UIButton close_btn = ObjectCommon.GetChildComponent<UIButton>(win_obj, "btn0");
		if (null != close_btn)
		{
			EventDelegate.Add(close_btn.onClick,new EventDelegate.Callback(OnClickCloseBtn));
		}
		
		// 请求按钮
		UIButton request_btn = ObjectCommon.GetChildComponent<UIButton>(win_obj, "btn1");
		if (null != request_btn)
		{
			EventDelegate.Add(request_btn.onClick, new EventDelegate.Callback(OnClickUseBtn));
            mBtnlab = ObjectCommon.GetChildUILabel(request_btn.gameObject, "Label");
		}

        GameObject slot_obj = ObjectCommon.GetChild(win_obj, "it", false);
        if (slot_obj != null)
        {
            // The item slot component is added at runtime, so the prefab needs only the "it"
            // child.
            m_UIItem = slot_obj.AddComponent<UIGameItemEx2>();
        }

        mArrow = ObjectCommon.GetChild(win_obj, "arrow", false);
        if (null != mArrow)
        {
            mArrow.SetActive(false);
        }
    }

    public override void OnShow(object showParam = null)
    {
		List<string> itemNode = showParam as List<string>;
		// A missing or empty list keeps the previous m_ItemSheet, so FlushUI redraws the last item
		// shown.
		if (itemNode != null && itemNode.Count != 0)
		{
			try
			{
				m_ItemSheet = itemNode[0];
			}
			catch (Exception er)
			{
                DebugLog.LogException(er.Message);
			}
		}

		FlushUI(m_ItemSheet);

		itemNode = null;
    }

    public override void OnRemove()
    {
        mArrow = null;
        mBtnlab = null;
        if (m_UIItem != null)
        {
            m_UIItem.Clear();
            m_UIItem = null;
        }
        // With node cleared, the use path cannot reach the item managers and only closes the
        // panel.
        node = null;
    }

    public override void OnClose()
    {

    }

    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("use_item_panel");
    }

    void OnClickUseBtn()
    {
        // 如果有使用进度，显示进度进度
        if (node != null
            && node.sheetID != null
            && node.UsingTime > 0)
        {
            T3GameClient.Singleton<QuestMgrEx>.GetInstance().mCollectTime = node.UsingTime;
            T3GameClient.Singleton<QuestMgrEx>.GetInstance().mUseSheetName = node.sheetID.Name;
            T3GameClient.Singleton<QuestMgrEx>.GetInstance().mProgressType = EProgressType.enUseItem;
            T3GameClient.Singleton<QuestMgrEx>.GetInstance().SendUseEvent();

            GameUIManager.instance.ShowWindow("collect_panel");
            OnClickCloseBtn();
            return;
        }

        SendUseItem();      
    }

    void SendUseItem()
    {
        if (node != null
            && node.sheetID != null)
        {
            // The item is used by its sheet name, not by an inventory slot.
            T3GameClient.Singleton<PlayerInvManager>.GetInstance().UseItemBySheetName(node.sheetID.Name);
        }
        OnClickCloseBtn();
    }

    void FlushUI(string itemSheet)
    {
		uint res=0;
		// Example: "1024" parses to 1024 and is looked up. A non-numeric or negative string
		// returns early and leaves node and the labels unchanged.
		if (!uint.TryParse(itemSheet, out res))
		{
			return;
		}
        node = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(res);
        if (node == null)
        {
            return;
        }

        if (mItemName != null)
        {
            mItemName.text = node.m_Name;
        }
        if (mBtnlab != null)
        {
            mBtnlab.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ItBtnNameUse");
        }

        if (null != m_UIItem)
        {
            m_UIItem.SetSheet(node, false);
        }
    } 
}
