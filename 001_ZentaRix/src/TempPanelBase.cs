using UnityEngine;


/// <summary>
/// Ties the panel calls to Unity's lifecycle: enabling shows, disabling closes, destroying removes.
/// </summary>
public abstract class TempPanelBase : MonoBehaviour
{
    public abstract void OnShow(object showParam = null);
    public abstract void OnRemove();
	public abstract void OnClose();

    void OnDestroy()
    {
        OnRemove();
    }

	/// <summary>
	/// This function is called when the object becomes enabled and active.
	/// </summary>
	void OnEnable()
	{
		OnShow();
	}

	/// <summary>
	/// This function is called when the behaviour becomes disabled () or inactive.
	/// </summary>
	void OnDisable()
	{
		OnClose();
	}

	/// <summary>
	/// 设置临时面板激活状态功能
	/// </summary>
	/// <param name="bActive">是否为激活</param>
	public virtual void SetActive(bool bActive)
	{
		// Avoids SetActive when nothing changes, so OnEnable/OnDisable do not fire again.
		bool bState = gameObject.activeSelf;
		if(bActive == bState)
		{
			return;
		}

		gameObject.SetActive(bActive);
	}
}
