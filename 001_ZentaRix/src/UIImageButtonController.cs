/*
 * Extends the button controller: after the base syncs its parts, the image button's box collider
 * is also sized to Width by Height.
 */
using UnityEngine;

public class UIImageButtonController : UIButtonController
{
	[HideInInspector][InitProperty][SerializeField]
	private UIImageButton _ImageButton;
	public UIImageButton ImageButton
	{ get { return _ImageButton; } }
	void Start () {
	
	}
	
	void Update () {
	
	}
	protected override void OnValuesChange()
	{
		base.OnValuesChange();
		if (ImageButton != null)
		{
			var collider = ImageButton.GetComponent<BoxCollider>();
			collider.size = new Vector3(Width, Height, collider.size.z);
		}
	}
}
