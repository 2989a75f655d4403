using UnityEngine;

/// <summary>
/// A progress bar with a thumb, whose collider spans the bar from its left edge.
/// </summary>
public class UISliderController : UIProgressBarController
{
	[HideInInspector][InitProperty][SerializeField]
	protected UISprite _Thumb;
	[HideInInspector][SerializeField]
	private bool _IsThumbSizeControllable = true;


	public UISprite Thumb
	{ get { return _Thumb; } }

	public bool IsLabelSizeControllable
	{
		get
		{
			return _IsThumbSizeControllable;
		}

		set
		{
			if (value == _IsThumbSizeControllable) return;
			_IsThumbSizeControllable = value;
			MarkValuesChange();
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	protected override void OnValuesChange()
	{
		// move slider to new position, because sprite Thumb's size changed, its position is not at bar now.
		if (Slider != null && Thumb != null)
		{
			// The thumb is placed at Width times the new value, which base only then hands to the
			// slider. For example, at 0.5 and width 600 it sits at x = 300.
			var val = Value;
			var posX = Width * val;
			var originPosition = Thumb.transform.localPosition;
			Thumb.transform.localPosition = new Vector3(posX, originPosition.y, originPosition.z);
		}
		// set the thumb size
		base.OnValuesChange();
		if (Slider != null)
		{
			var collider = Slider.GetComponent<BoxCollider>();
			collider.size = new Vector3(Width, Height, collider.size.z);
			collider.center = new Vector3(Width/2, collider.center.y, collider.center.z);
		}
		if (Thumb != null && IsLabelSizeControllable)
		{
			// The thumb is square, with its side equal to the bar height.
			Thumb.height = Height;
			Thumb.width = Height;
		}
	}
}
