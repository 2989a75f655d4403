/*
 * Lays out a scrolling text block inside a top-left-anchored box of Width by Height. The
 * background fills the box, the scroll panel clips to the box minus the paddings, the label is
 * placed inside the padding, and a drag collider covers the whole box. Any property change reruns
 * the layout.
 */
using UnityEngine;

public class UIScrollTextController : UITemplateController
{
	[HideInInspector][InitProperty][SerializeField]
	private UISprite _Background;
	[HideInInspector][InitProperty][SerializeField]
	private UIScrollView _ScrollView;
	[HideInInspector][InitProperty][SerializeField]
	protected UILabel _Label;
	[HideInInspector][InitProperty][SerializeField]
	private UIDragScrollView _DragScrollView;
	[HideInInspector][SerializeField]
	private UIScrollView.Movement _Movement;
	[HideInInspector][SerializeField]
	private int _PaddingTop = 10;
	[HideInInspector][SerializeField]
	private int _PaddingBottom = 10;
	[HideInInspector][SerializeField]
	private int _PaddingLeft = 10;
	[HideInInspector][SerializeField]
	private int _PaddingRight = 10;
    public UISprite Background
    { get { return _Background; } }

    public UIScrollView ScrollView
    { get { return _ScrollView; } }

    public UILabel Label
    { get { return _Label; } }

    public UIDragScrollView DragScrollView
    { get { return _DragScrollView; } }

	public int PaddingTop
	{
		get
		{
			return _PaddingTop;
		}
		
		set
		{
			if (value == _PaddingTop) return;
			_PaddingTop = value;
			MarkValuesChange();
		}
	}

	public int PaddingBottom
	{
		get
		{
			return _PaddingBottom;
		}
		
		set
		{
			if (value == _PaddingBottom) return;
			_PaddingBottom = value;
			MarkValuesChange();
		}
	}

	public int PaddingLeft
	{
		get
		{
			return _PaddingLeft;
		}
		
		set
		{
			if (value == _PaddingLeft) return;
			_PaddingLeft = value;
			MarkValuesChange();
		}
	}

	public int PaddingRight
	{
		get
		{
			return _PaddingRight;
		}
		
		set
		{
			if (value == _PaddingRight) return;
			_PaddingRight = value;
			MarkValuesChange();
		}
	}


	public UIScrollView.Movement Movement
	{
		get
		{
			return _Movement;
		}
		
		set
		{
			if (value == _Movement) return;
			_Movement = value;
			MarkValuesChange();
		}
	}

	void Start () {
	
	}
	
	void Update () {
	
	}

	protected override void OnValuesChange()
	{
		if (Background != null)
		{
			Background.width = Width;
			Background.height = Height;
			// With the top-left pivot at the origin, the background spans x from 0 to Width and y
			// from 0 down to -Height.
			Background.transform.localPosition = Vector3.zero;
			Background.pivot = UIWidget.Pivot.TopLeft;
		}
		if (ScrollView != null)
		{
			var panel = ScrollView.GetComponent<UIPanel>();
			// Centre and size of the clip area in panel space. For Width 600, Height 60 and
			// paddings of 10, the centre is (300, -30) and the size 580x40. The halves use integer
			// division, so an odd padding such as 11 contributes 5.
			panel.baseClipRegion = new Vector4(Width/2 + PaddingLeft/2 - PaddingRight/2, -Height/2 - PaddingTop/2 + PaddingBottom/2, Width - PaddingLeft - PaddingRight, Height - PaddingTop - PaddingBottom);
			ScrollView.movement = Movement;
			
		}
		if (Label != null)
		{
			Label.width = Width - PaddingLeft - PaddingRight;
			// The label's top-left corner sits inside the top and left padding; its width leaves
			// the right padding free.
			Label.transform.localPosition = new Vector3(PaddingLeft, -PaddingTop, 0);
			Label.pivot = UIWidget.Pivot.TopLeft;
		}
		if (DragScrollView != null)
		{
			var collider = DragScrollView.GetComponent<BoxCollider>();
			// The collider covers the whole box, so dragging anywhere scrolls the text.
			collider.center = new Vector3(Width/2, -Height/2, 0);
			collider.size = new Vector3(Width, Height, 0);
			DragScrollView.transform.localPosition = Vector3.zero;
		}
	}
}
