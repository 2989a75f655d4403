/*
 * Keeps a button's parts in step with the template's Width and Height. The button's box collider
 * is sized to them, and the label and background sprite receive their depth, text and size. Each
 * setter ignores an unchanged value and otherwise reruns OnValuesChange at once through
 * MarkValuesChange.
 */
using UnityEngine;

public class SSUIButtonController : UITemplateController
{
	[HideInInspector][InitProperty][SerializeField]
	private UIButton _Button;
	[HideInInspector][InitProperty][SerializeField]
	protected UILabel _Label;
	[HideInInspector][InitProperty][SerializeField]
	protected UISprite _Background;
	[HideInInspector][SerializeField]
	private string _LabelText = string.Empty;
	[HideInInspector][SerializeField]
	private int _LabelDepth = 10;
	[HideInInspector][SerializeField]
	private int _BackgroundDepth = 6;
	[HideInInspector][SerializeField]
	private bool _IsDepthControllable = true;
    public UIButton Button
    { get { return _Button; } }

    public UILabel Label
    { get { return _Label; } }

    public UISprite Background
    { get { return _Background; } }

	public string LabelText
	{
		get
		{
			return _LabelText;
		}

		set
		{
			if (value == _LabelText) return;
			_LabelText = value;
			MarkValuesChange();
		}
	}

	public int LabelDepth
	{
		get
		{
			return _LabelDepth;
		}

		set
		{
			if (value == _LabelDepth) return;
			_LabelDepth = value;
			MarkValuesChange();
		}
	}

	public int BackgroundDepth
	{
		get
		{
			return _BackgroundDepth;
		}

		set
		{
			if (value == _BackgroundDepth) return;
			_BackgroundDepth = value;
			MarkValuesChange();
		}
	}


	public bool IsDepthControllable
	{
		get
		{
			return _IsDepthControllable;
		}
		
		set
		{
			if (value == _IsDepthControllable) return;
			_IsDepthControllable = value;
			MarkValuesChange();
		}
	}


	/// <summary>
	/// Minimum sizes follow the background sprite when one is set; maximums stay at the base limit
	/// of 99999.
	/// </summary>
	public override int minWidth { get { return _Background != null ? _Background.minWidth : base.minWidth; } }
	public override int maxWidth { get { return base.maxWidth; } }
	public override int minHeight { get { return _Background != null ? _Background.minHeight : base.minHeight; } }
	public override int maxHeight { get { return base.maxHeight; } }

	void Start () {
	
	}
	
	void Update () {
	
	}

	protected override void OnValuesChange()
	{
		if (Button != null)
		{
			var collider = Button.GetComponent<BoxCollider>();
			// Only x and y follow the control; the collider's depth is kept.
			collider.size = new Vector3(Width, Height, collider.size.z);
		}
		if (Label != null)
		{
			// With depth control off, the widget's depth is copied back through the property
			// setter, which reruns this method once. For example, with Label.depth 3 and
			// LabelDepth 10, LabelDepth becomes 3, and the nested pass finds the values equal and
			// stops.
			if (IsDepthControllable) Label.depth = LabelDepth;
			else LabelDepth = Label.depth;
			Label.text = LabelText;
		}
		if (Background != null)
		{
			if (IsDepthControllable) Background.depth = BackgroundDepth;
			else BackgroundDepth = Background.depth;
			Background.width = Width;
			Background.height = Height;
		}
	}
}
