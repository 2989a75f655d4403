/*
 * Renames the current pet: OnShow fills the input with the pet's present name, Btn0 and Btn2 close
 * the window, and Btn1 checks the text and sends it through PetManager.SendRename.
 */
using UnityEngine;
using ZentaRix;


public class CPetRenamePanel : GameUIPanelBase
{
	#region Parameter
	UIInput m_InputName ;
	#endregion

	#region Flush
	//Awake
	void Awake()
	{
		GameObject objWin = ObjectCommon.GetChild(this.gameObject, "Anchor/Window");
		if(null == objWin)
		{
			Debug.LogError("can't find win obj in PetRename");
			return ;
		}
		GameObject closeBtn0 = ObjectCommon.GetChild(objWin,"Btn0") ;
		if(null != closeBtn0)
		{
			UIEventListener listener = UIEventListener.Get(closeBtn0);
			if(null != listener)
			{
				listener.onClick = OnClickCloseBtn ;
			}
		}
		GameObject sureBtn = ObjectCommon.GetChild(objWin,"Btn1") ;
		if(null != sureBtn)
		{
			UIEventListener listener = UIEventListener.Get(sureBtn);
			if(null != listener)
			{
				listener.onClick = OnClickSureBtn ;
			}
		}
		GameObject closeBtn1 = ObjectCommon.GetChild(objWin,"Btn2") ;
		if(null != closeBtn1)
		{
			UIEventListener listener = UIEventListener.Get(closeBtn1);
			if(null != listener)
			{
				listener.onClick = OnClickCloseBtn ;
			}
		}
		m_InputName = ObjectCommon.GetChildComponent<UIInput>(objWin,"Input") ;
		
	}
	#endregion
	
	#region Override
	public override void OnShow (object showParam = null)
	{
		// With no current pet, the input keeps whatever text it already had.
		if(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null || null == m_InputName)
			return ;
		m_InputName.value = T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.name ;
	}
	public override void OnClose()
	{
	}
	public override void OnRemove ()
	{
		m_InputName = null ;
	}
	#endregion
	#region Logic
	void OnClickCloseBtn(GameObject button)
	{
		GameUIManager.instance.CloseWindowToRollback("pet_rename_panel") ;
		
	}
	void OnClickSureBtn(GameObject button)
	{
		if(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null || null == m_InputName)
			return ;
		// The limit counts bytes under System.Text.Encoding.Default rather than characters, so a
		// character that encodes to several bytes uses more of m_PetNameLength.
		byte[] byt = System.Text.Encoding.Default.GetBytes(m_InputName.value);
		//判断长度
		if(byt.Length > T3GameClient.Singleton<PetManager>.GetInstance().m_PetNameLength)
		{
			T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("petnameLenght") ;
			return ;
		}
		//判断是否有空格
		string strName = m_InputName.value ;
		// A plain space anywhere rejects the name, including leading and trailing spaces.
		if(strName.IndexOf(" ") >= 0)
		{
			T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("petnameLong") ;
			return ;
		}
		//判断是否为空
		if(m_InputName.value == string.Empty)
		{
			// An empty name passes both the length and the space checks, so this is where it is
			// rejected.
			T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("petnameNULL") ;
			return ;
		}
		// Reached only after all three checks pass; each failure shows its own message and
		// returns.
		T3GameClient.Singleton<PetManager>.GetInstance().SendRename(T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.entity_id,m_InputName.value) ;
	}
	
	#endregion

}
