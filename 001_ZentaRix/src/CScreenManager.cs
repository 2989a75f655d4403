/*
 * Watches the screen size each time OnUpdate is called and runs every registered callback once
 * when the width or height differs from the last values it saw.
 */
using UnityEngine;

public class CScreenManager : T3GameClient.Singleton<CScreenManager>
{
	#region Only For UnityEdit

	public delegate void VoidDelegate();

	#endregion

	private int m_ScreenWidth;

	private int m_ScreenHeight;
	
	private VoidDelegate OnUpdateScreen;

	#region Public
	
	public void OnUpdate()
	{
		// Both cached sizes start at zero, so the first call that sees a nonzero screen notifies
		// the callbacks.
		if (m_ScreenWidth != Screen.width || m_ScreenHeight != Screen.height)
		{
			m_ScreenWidth = Screen.width;

			m_ScreenHeight = Screen.height;

            if (OnUpdateScreen != null)
            {
                OnUpdateScreen();
            }
		}
	}

	public void RegisterScreenUpdate(VoidDelegate eve)
	{
		OnUpdateScreen += eve;
	}
	
	#endregion
	
	public void UnRegisterScreenUpdate(VoidDelegate eve)
	{
		if (OnUpdateScreen != null)
		{
			OnUpdateScreen -= eve;
		}
	}
}
