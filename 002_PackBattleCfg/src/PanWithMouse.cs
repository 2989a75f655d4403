using UnityEngine;
using AddComponentMenuAttribute = UnityEngine.AddComponentMenu;

/// <summary>
/// Rotates the object it is attached to based on the position of the mouse -- doesn't require a collider.
/// Simply attach this script to any object and it will start rotating it based on the position of the mouse.
/// </summary>
[AddComponentMenuAttribute("NGUIEx/Other/Pan With Mouse")]
public class PanWithMouse : MonoBehaviour
{
	/// <summary>
	/// Distance in degrees that the mouse will be able to move the object.
	/// </summary>
	public Vector2 degrees = new Vector2(5f, 3f);
	
	/// <summary>
	/// Fraction of the half screen from the center at which the mouse will be clamped for the calculation.
	/// </summary>
	public float range = 1f;

	private Transform mTrans;
	private Quaternion mStart;
	private Vector2 mRot = Vector2.zero;
	
	private void Start ()
	{
		mTrans = transform;
			mStart = mTrans.localRotation;
	}
	
	private void Update ()
	{
		float delta = Time.deltaTime;
		Vector3 pos = Input.mousePosition;
		float halfWidth = Screen.width * 0.5f;
		float halfHeight = Screen.height * 0.5f;
		// The floor keeps the divisor below away from zero. It is written back into the field.
		if (range < 0.1f) {
			range = 0.1f;
		}
		// Maps the mouse offset from screen centre to -1..1. With width 1000 and x 750, this gives
		// 0.5 at range 1, or 1 (clamped) at range 0.5.
		float x = Mathf.Clamp((pos.x - halfWidth) / halfWidth / range, -1f, 1f);
		float y = Mathf.Clamp((pos.y - halfHeight) / halfHeight / range, -1f, 1f);
		// Eases toward the target by 5 × deltaTime of the remaining gap each frame.
		mRot = Vector2.Lerp(mRot, new Vector2(x, y), delta * 5f);
		mTrans.localRotation = mStart * Quaternion.Euler(-mRot.y * degrees.y, mRot.x * degrees.x, 0f);
	}
}
