/*
 * Lays out a framed panel with an optional title bar. A frame back transform is scaled to size,
 * and a title back plus a rich label are placed at the frame's top edge. Start looks up any
 * unassigned parts by child name or by component and then calls Set. Each property setter calls
 * Set again only when its value changes. Set hides the title and label when the text is empty and
 * shows them otherwise. The component also runs in edit mode.
 */
using UnityEngine;

[AddComponentMenu("NGUIEx/UI/Frame")]
[ExecuteInEditMode]

public class ExUIFrame : ExUIWidget
{
    public enum TitlePos
    {
        Pivot_Left,
        Pivot_Center
    }

    [SerializeField][HideInInspector]
    private TitlePos mTitlePosType = new TitlePos();
    public Transform FrameBackTran;
    public Transform TitleBackTran;
    public ExUIRichLabel mLabel;
    [SerializeField][HideInInspector]
    private string mText = string.Empty;
    [HideInInspector][SerializeField]
    private Vector2 backSize = new Vector2(200, 200);
    [SerializeField][HideInInspector]
    private Vector2 titleBackSize = new Vector2(60, 20);

    public TitlePos posType
    {
        get { return mTitlePosType; }
        set { if (value != mTitlePosType) { mTitlePosType = value; Set(); } }
    }

    public Vector2 size
    {
        get { return backSize; }
        set { if (value != backSize) { backSize = value; Set(); } }
    }

    public Vector2 titleSize
    {
        get { return titleBackSize; }
        set { if (value != titleBackSize) { titleBackSize = value; Set(); } }
    }

    public string text
    {
        get { return mText; }
        set { if (value != mText) { mText = value; Set(); } }
    }

    protected override void OnExWidgetDestroy()
    {
        FrameBackTran = null;
        TitleBackTran = null;
        mLabel = null;
    }

    void Start()
    {
        if (FrameBackTran == null)
        {
            FrameBackTran = gameObject.transform.FindChild("FrameBack");
        }

        if (TitleBackTran == null)
        {
            TitleBackTran = gameObject.transform.FindChild("TitleBack");
        }

        if (TitleBackTran != null)
        {
            TitleBackTran.localScale = titleBackSize;
        }

        if (mLabel == null)
        {
            // The Center pivot set here is replaced by Set, which applies the pivot chosen from
            // posType.
            mLabel = gameObject.GetComponentInChildren<ExUIRichLabel>();
            if (mLabel != null)
            {
                mLabel.pivot = UIWidget.Pivot.Center;
            }
        }

        Set();
    }

    void Set()
    {
        // Without a frame back nothing is laid out, not even the title or the label.
        if (FrameBackTran == null)
        {
            return;
        }

        FrameBackTran.localScale = backSize;

        if (TitleBackTran != null)
        {
            TitleBackTran.localScale = titleBackSize;

            //锚点为中心时作默认设置
            int framePosX = 0;
            int framePosY = 0;
            UIWidget.Pivot framePosPivot = UIWidget.Pivot.Center;
            switch (mTitlePosType)
            {
                case TitlePos.Pivot_Center:
                    framePosX = (int)FrameBackTran.localPosition.x;
                    // Adds half the frame height to its y. A frame at (10, 5) with size (200, 200)
                    // puts the title at (10, 105). Pivot_Left keeps x at 0 instead and anchors the
                    // title by its left side.
                    framePosY = (int)(FrameBackTran.localPosition.y + backSize.y / 2);
                    framePosPivot = UIWidget.Pivot.Center;
                    break;
                case TitlePos.Pivot_Left:
                    framePosY = (int)(FrameBackTran.localPosition.y + backSize.y / 2);
                    framePosPivot = UIWidget.Pivot.Left;
                    break;

            }

            // The title and label get z values of -1 and -2, which gives them separate depths from
            // the frame back.
            TitleBackTran.localPosition = new Vector3(framePosX, framePosY, -1f);
            TitleBackTran.GetComponent<UIWidget>().pivot = framePosPivot;

            if (mLabel != null)
            {
                mLabel.transform.localPosition = new Vector3(framePosX, framePosY, -2f);
                mLabel.pivot = framePosPivot;

                if (mText == null || mText == string.Empty)
                {
                    activeObj(TitleBackTran.gameObject, false);
                    activeObj(mLabel.gameObject, false);
                }
                else
                {
                    // Reactivation depends on the title back alone, so both objects are switched
                    // on together only when the title back is inactive.
                    if (!TitleBackTran.gameObject.activeSelf)
                    {
                        activeObj(TitleBackTran.gameObject, true);
                        activeObj(mLabel.gameObject, true);
                    }

                    mLabel.text = mText;
                }
            }

        }
    }
}
