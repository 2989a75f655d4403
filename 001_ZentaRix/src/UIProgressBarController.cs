/*
 * Drives a slider-based bar from the template. Value is pushed to the slider, and the background
 * and foreground sprites are resized to Width by Height whenever a property changes.
 */
using UnityEngine;

public class UIProgressBarController : UITemplateController
{
	[HideInInspector][InitProperty][SerializeField]
	protected UISlider _Slider;
	[HideInInspector][InitProperty][SerializeField]
	protected UISprite _Background;
	[HideInInspector][InitProperty][SerializeField]
	protected UISprite _Foreground;
	/// <summary>
	/// Range only limits the inspector control; the Value setter stores whatever it is given.
	/// </summary>
	[Range(0f, 1f)][HideInInspector][SerializeField]
	protected float _Value = 1;

	public UISlider Slider
	{ get { return _Slider; } }

    public UISprite Background
    { get { return _Background; } }

    public UISprite Foreground
    { get { return _Foreground; } }

	public float Value
	{
		get
		{
			return _Value;
		}

		set
		{
			if (value == _Value) return;
			_Value = value;
			MarkValuesChange();
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	protected override void OnValuesChange()
	{
		if (Slider != null)
		{
			// The slider receives Value as is, with no clamping here.
			Slider.value = Value;
		}
		if (Background != null)
		{
			Background.width = Width;
			Background.height = Height;
		}
		if (Foreground != null)
		{
			Foreground.width = Width;
			Foreground.height = Height;
		}
	}
}
