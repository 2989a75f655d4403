using UnityEngine;

/// <summary>
/// Viewport acts as an anchor that will automatically update the attached camera's rectangle based on the relation of two objects on the screen.
/// For this script to work the target camera must be orthographic.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Camera whose viewport rectangle will be updated by this script.
	/// </summary>

	public Camera sourceCamera;

	/// <summary>
	/// Top-left corner of the screen area that determines the position and size of the camera's viewport rectangle.
	/// </summary>

	public Transform topLeft;

	/// <summary>
	/// Bottom-right corner of the screen area that determines the position and size of the camera's viewport rectangle.
	/// </summary>

	public Transform bottomRight;

	/// <summary>
	/// The orthographic size of the camera when the screen covers the entire rectangle.
	/// </summary>

	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		// This object's own camera gets resized, while sourceCamera only projects the two corners.
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			if (topLeft.gameObject.activeInHierarchy)
			{
				// Screen space has y pointing up, so bottomRight's y is the bottom edge of the
				// rect.
				Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Example: a 1280x720 screen, tl (320,540) and br (960,180) give x 0.25, y 0.25,
				// width 0.5, height 0.5.
				Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
				// The ortho size shrinks with the covered share of screen height, e.g. fullSize 1
				// and height 0.5 give 0.5.
				float size = fullSize * rect.height;
 				
				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != size) mCam.orthographicSize = size;
				mCam.enabled = true;
			}
			else
			{
				// Only topLeft's object is checked; hiding it turns this camera off.
				mCam.enabled = false;
			}
		}
	}
}
