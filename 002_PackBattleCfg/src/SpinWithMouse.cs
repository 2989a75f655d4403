using UnityEngine;

/// <summary>
/// 这个脚本是为通过拖动屏幕旋转模型而做的，不能删掉。
/// </summary>
[AddComponentMenu("NGUIEx/Other/Spin With Mouse")]
public class SpinWithMouse : MonoBehaviour
{
	public Transform target;
	public float speed = 1f;

	private Transform mTrans;

	/// <summary>
	/// Cache the transform.
	/// </summary>

	void Start () { mTrans = transform; }

	/// <summary>
	/// Rotate the object around based on how far the mouse-down event has been moved.
	/// </summary>

	void OnDrag (Vector2 delta)
	{
		// Clears the pending click, so releasing after a drag does not also send OnClick.
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

		if (target != null)
		{
			// Yaw only, at half a degree per pixel times speed. Pre-multiplying turns it about the
			// parent's axis. A 100 px drag right at speed 1 turns -50°.
			target.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * target.localRotation;
		}
		else mTrans.localRotation = Quaternion.Euler(0f, -0.5f * delta.x * speed, 0f) * mTrans.localRotation;
	}
}
