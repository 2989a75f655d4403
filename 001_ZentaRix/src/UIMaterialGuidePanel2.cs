/*
 * A panel that is shown with a list of two strings: place names separated by ';', then an item
 * sheet id. It displays the item's tooltip and adds one GoExploreItem row per place name. Awake
 * binds the widgets, and OnShow stores the arguments and then refreshes the tips and the list.
 * Both buttons close material_guide2_panel through CloseWindowToRollback.
 */
using UnityEngine;
using System.Collections.Generic;
using BellaZo;
using T3GameClient;
using Common;

public class UIMaterialGuidePanel2 : GameUIPanelBase 
{

	private ExUIRichLabel mTipsLabel;
	private ExUIButton mJiShouBtn;
	private ExUIListViewTest mGoExploreList;

	private string OriginPlace;
	private string itemSheetId;

	void Awake()
	{
		GameObject title = ObjectCommon.GetChild(gameObject, "Anchor/Window");
		if ( title == null )
		{
			Debug.LogError( "UICompross Init Failed, NO Window!!" );
			return;
		}

		ExUIButton closeBtn = ObjectCommon.GetChildExUIButton(title, "b_close");
		if (closeBtn != null)
		{
			closeBtn.OnButtonClick = OnClickCancelbtn;
		}

		mTipsLabel = ObjectCommon.GetChildRichLabel(title, "tips");
		if (mTipsLabel != null)
		{
			mTipsLabel.text = string.Empty;
		}

		GameObject lv1 = ObjectCommon.GetChild(title, "lv1");
		if (lv1 == null)
		{
			return;
		}
		// This may remain null if the path is missing; FlushData checks for that before use.
		mGoExploreList = ObjectCommon.GetChildExUIListViewTest(lv1, "sv/ExUIGrid/ExUIDragPanelContents/list");

		mJiShouBtn = ObjectCommon.GetChildExUIButton(lv1, "b1");
		if (mJiShouBtn != null)
		{
			mJiShouBtn.OnButtonClick = OnClickJiShouBtn;
		}
	}

	/// <summary>
	/// 点击即售事件
	/// </summary>
	void OnClickJiShouBtn()
	{
		string itemName = string.Empty;
		if (itemSheetId != null)
		{
			// itemSheetId is parsed as an unsigned decimal id; Convert.ToUInt32 throws on text
			// that is not numeric.
			ItemSheet itemSheet = SheetManager.Instance.GetItemSheet(System.Convert.ToUInt32(itemSheetId));
			if (itemSheet != null)
			{
				itemName = itemSheet.m_Name;
			}
		}
		List<string> list = new List<string>();
		list.Add(itemName);

		GameUIManager.instance.CloseWindowToRollback("material_guide2_panel");		
	}

	/// <summary>
	/// 点击取消事件
	/// </summary>
	void OnClickCancelbtn()
	{
		GameUIManager.instance.CloseWindowToRollback("material_guide2_panel");
	}

	/// <summary>
	/// 当界面打开时被调用
	/// </summary>
	/// <param name="showParam">show panel 传进来的参数</param>
	public override void OnShow(object showParam = null)
	{
		List<string> list = showParam as List<string>;
		
		// Any other argument leaves the panel showing its previous content.
		if (list == null || list.Count < 2) 
			return;
		OriginPlace = list[0];
		itemSheetId = list[1];
		FlushTips();
		FlushData();
		list = null;
	}

	/// <summary>
	/// 刷新提示信息
	/// </summary>
	private void FlushTips()
	{
		if (mTipsLabel == null)
		{
			return;
		}
		if (string.IsNullOrEmpty(itemSheetId))
		{
			return;
		}
		ItemSheet sheet = SheetManager.Instance.GetItemSheet(System.Convert.ToUInt32(itemSheetId));
		if (sheet != null)
		{
			// The tooltip is rendered with the bag's tooltip style.
			mTipsLabel.text = sheet.GetTooltip(Singleton<UIItemBase.ItemToolTipCSS>.GetInstance().GetBagTPCSS(), true);
		}
	}

	/// <summary>
	/// 显示数据和设置参数
	/// </summary>
	private void FlushData()
	{
		if (mGoExploreList == null)
		{
			return;
		}
		// Existing rows are cleared first so reopening the panel does not append to the old rows.
		mGoExploreList.Clear();
		if (!string.IsNullOrEmpty(OriginPlace))
		{
			// "A;B" yields two rows. "A;;B" yields three, and the middle row stays blank because
			// DataInit ignores empty names.
			string[] spliderStr = OriginPlace.Split(';');
			for (int i = 0; i < spliderStr.Length; i++)
			{
				GoExploreItem item = mGoExploreList.AddElmToList<GoExploreItem>();
				if (item != null)
				{
					item.DataInit(spliderStr[i]);
				}
			}
		}
	}

	/// <summary>
	/// 当面板被隐藏/移除时
	/// </summary>
	public override void OnRemove()
	{
	}

	/// <summary>
	/// 当面板完成关闭动作时
	/// </summary>
	public override void OnClose()
	{
	}
}
