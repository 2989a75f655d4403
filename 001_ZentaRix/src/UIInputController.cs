/*
 * Adds a text input to the button controller. After the base syncs the label and background, the
 * input's collider and character limit are updated, and the label can be narrowed to leave room at
 * the edges.
 */
using UnityEngine;

public class UIInputController : UIButtonController
{
	[HideInInspector][InitProperty][SerializeField]
	private UIInput _Input;
	[HideInInspector][SerializeField]
	private int _CharacterLimit = 10;
	[HideInInspector][SerializeField]
	private bool _IsLabelSizeControllable = true;
	public UIInput Input
	{ get { return _Input; } }

	public int CharacterLimit
	{
		get
		{
			return _CharacterLimit;
		}
		
		set
		{
			if (value == _CharacterLimit) return;
			_CharacterLimit = value;
			MarkValuesChange();
		}
	}


	public bool IsLabelSizeControllable
	{
		get
		{
			return _IsLabelSizeControllable;
		}
		
		set
		{
			if (value == _IsLabelSizeControllable) return;
			_IsLabelSizeControllable = value;
			MarkValuesChange();
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	protected override void OnValuesChange()
	{
		base.OnValuesChange();
		if (Input != null)
		{
			var collider = Input.GetComponent<BoxCollider>();
			collider.size = new Vector3(Width, Height, collider.size.z);
			// Centring x at Width/2 makes the collider span 0 to Width from the control's left
			// edge; y and z keep their values.
			collider.center = new Vector3(Width/2, collider.center.y, collider.center.z);
			Input.characterLimit = CharacterLimit;
		}
		if (Label != null && IsLabelSizeControllable)
		{
			// The label takes 80% of the width, truncated; e.g. 600 gives 480.
			Label.width = (int)(Width * 0.8f);
		}
	}
}
