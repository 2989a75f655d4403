/*
 * Turns a tagged string into positioned child widgets in three passes, all driven from Rebuild
 * whenever the text changes. The first pass walks the parser's nodes and splits them into
 * ExUIRichLineList lines, each node getting an x offset and size. The second pass stacks the
 * lines, bottom-aligns each node in its line and measures the whole label. The third creates one
 * child per node, places it relative to the pivot and applies colour, alpha and effect. mNodeList,
 * mRSList, mLineList and the show size always describe the same build, so they are cleared and
 * refilled together.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The lines a rich label laid its nodes out in.
/// </summary>
public class ExUIRichLineList
{
    /// <summary>
    /// A line's nodes in left-to-right order; mWidth is the sum of their widths, mHeight the
    /// tallest node, and mY is filled only after all lines exist.
    /// </summary>
    public class Line
    {
        public List<ExUIRichTextNode> mNodes = new List<ExUIRichTextNode>();
        public int mWidth;
        public int mHeight;
        public int mY;
    }

    private List<Line> mLines = new List<Line>();

    public int GetLineCount()
    {
        return mLines.Count;
    }

    public Line GetLine(int index)
    {
        // Out-of-range indexes give null rather than throwing, so callers must check.
        if (index < 0 || index >= mLines.Count)
        {
            return null;
        }
        return mLines[index];
    }

    /// <summary>
    /// The height from the top of line first to the bottom of line last (clamped to the lines
    /// there are); 0 when there are none.
    /// </summary>
    public int GetHeight(int first, int last)
    {
        if (mLines.Count == 0)
        {
            return 0;
        }
        first = Mathf.Clamp(first, 0, mLines.Count - 1);
        last = Mathf.Clamp(last, first, mLines.Count - 1);
        return mLines[last].mY + mLines[last].mHeight - mLines[first].mY;
    }

    public Line AddLine()
    {
        Line line = new Line();
        mLines.Add(line);
        return line;
    }

    public void Clear()
    {
        mLines.Clear();
    }
}

/// <summary>
/// Rich text label: parses its text with ExUIRichParser ("[F=..]", "[I=..]", "[E=..]" tags and line
/// breaks), lays the nodes out in lines no wider than maxWidth (0: no wrapping) with lineInterval
/// pixels between lines, and shows each node as a child ExUIRSText (a UILabel) or ExUIRSImage. The
/// label's own position is its pivot point. Text nodes without a font of their own use font and
/// color.
/// </summary>
public class ExUIRichLabel : MonoBehaviour
{
    public delegate void VoidDelegate();

    /// <summary>
    /// While false (the login scene is loading) the children keep their depth.
    /// </summary>
    public static bool mChangeDepth = true;

    public UIFont font;
    public int maxWidth = 0;
    public int lineInterval = 0;
    public bool hasCollider = true;
    public ExUIDraggablePanel mDraggablePanel;

    private string mText = string.Empty;
    private Color mColor = Color.white;
    private float mAlpha = 1f;
    private UIWidget.Pivot mPivot = UIWidget.Pivot.TopLeft;
    private UILabel.Effect mEffectStyle = UILabel.Effect.None;
    private Color mEffectColor = Color.black;
    private bool mForceEffect = false;
    private bool mDisable = false;
    private int mShowWidth;
    private int mShowHeight;

    private ExUIRichParser mParser = new ExUIRichParser();
    private ExUIRichLineList mLineList = new ExUIRichLineList();
    private List<ExUIRSBase> mRSList = new List<ExUIRSBase>();
    private List<ExUIRichTextNode> mNodeList = new List<ExUIRichTextNode>();

    public string text
    {
        get { return mText; }
        set
        {
            string newText = value == null ? string.Empty : value;
            // The same text is skipped only while children exist, so an empty label given empty
            // text still goes through Rebuild, which then returns at once.
            if (newText == mText && mRSList.Count > 0)
            {
                return;
            }
            mText = newText;
            Rebuild();
        }
    }

    /// <summary>
    /// Colour of the text nodes that set none themselves.
    /// </summary>
    public Color color
    {
        get { return mColor; }
        set
        {
            mColor = value;
            ApplyLook();
        }
    }

    public float alpha
    {
        get { return mAlpha; }
        set
        {
            mAlpha = value;
            // Unlike ApplyLook, this reaches image children too, through SetAlpha.
            for (int i = 0; i < mRSList.Count; i++)
            {
                if (mRSList[i] != null)
                {
                    mRSList[i].SetAlpha(mAlpha);
                }
            }
        }
    }

    public UIWidget.Pivot pivot
    {
        get { return mPivot; }
        set
        {
            // Re-placing is skipped when the pivot is unchanged; no rebuild is needed because only
            // the children's offsets depend on the pivot.
            if (mPivot != value)
            {
                mPivot = value;
                PlaceChildren();
            }
        }
    }

    public UILabel.Effect effectStyle
    {
        get { return mEffectStyle; }
        set
        {
            // While the style is forced, outside sets are dropped without touching the children.
            if (!mForceEffect)
            {
                mEffectStyle = value;
                ApplyLook();
            }
        }
    }

    public Color effectColor
    {
        get { return mEffectColor; }
        set
        {
            mEffectColor = value;
            ApplyLook();
        }
    }

    /// <summary>
    /// A disabled label shows its text grey.
    /// </summary>
    public bool Disable
    {
        get { return mDisable; }
        set
        {
            mDisable = value;
            ApplyLook();
        }
    }

    /// <summary>
    /// Fixes the effect style; later effectStyle sets are ignored.
    /// </summary>
    public void forceEffectStyle(UILabel.Effect style)
    {
        // The flag is lowered just long enough for the setter to accept this style, then raised so
        // later sets are ignored.
        mForceEffect = false;
        effectStyle = style;
        mForceEffect = true;
    }

    public int GetShowWidth()
    {
        return mShowWidth;
    }

    public int GetShowHeight()
    {
        return mShowHeight;
    }

    public ExUIRichLineList GetRichLineList()
    {
        return mLineList;
    }

    /// <summary>
    /// The children that show the same event (one link wrapped over several lines), so that they
    /// press together.
    /// </summary>
    public List<ExUIRSBase> GetRSListAtEvent(ExUIRichEvent richEvent)
    {
        List<ExUIRSBase> list = new List<ExUIRSBase>();
        if (richEvent == null)
        {
            return list;
        }
        // Matching is by reference to the node's event object, so only nodes split from the same
        // parsed node share an event.
        for (int i = 0; i < mRSList.Count; i++)
        {
            ExUIRSBase rs = mRSList[i];
            if (rs != null && rs.richNode != null && rs.richNode.mEventInfo == richEvent)
            {
                list.Add(rs);
            }
        }
        return list;
    }

    /// <summary>
    /// Shows the images of the label clipped to a circle (head icons).
    /// </summary>
    public void SetImageClipCircle()
    {
        for (int i = 0; i < mRSList.Count; i++)
        {
            ExUIRSImage image = mRSList[i] as ExUIRSImage;
            if (image != null && image.mFrameASprite != null)
            {
                // The widget is a local of this iteration, so each delegate clips its own sprite
                // rather than the last one.
                UIWidget widget = image.mFrameASprite;
                image.SetImageClipCircle(delegate (UIWidget w, int bufferOffset, BetterList<Vector3> verts, BetterList<Vector2> uvs, BetterList<Color32> cols)
                {
                    ExUIRichCommon.ChangeSimpleSpriteToCircle(widget, bufferOffset, verts, uvs, cols);
                });
            }
        }
    }

    /// <summary>
    /// Empties the label.
    /// </summary>
    public void Clear()
    {
        // With mText empty and no children, a later set of the same or empty text passes the
        // setter's check and rebuilds.
        mText = string.Empty;
        ClearChildren();
        mLineList.Clear();
        mShowWidth = 0;
        mShowHeight = 0;
    }

    void OnDestroy()
    {
        ClearChildren();
        mDraggablePanel = null;
    }

    private void ClearChildren()
    {
        // Children are destroyed and nodes freed in one place, so Rebuild, Clear and OnDestroy
        // leave nothing of the old build behind.
        for (int i = 0; i < mRSList.Count; i++)
        {
            if (mRSList[i] != null)
            {
                NGUITools.Destroy(mRSList[i].gameObject);
            }
        }
        mRSList.Clear();
        for (int i = 0; i < mNodeList.Count; i++)
        {
            mNodeList[i].Free();
        }
        mNodeList.Clear();
    }

    private void Rebuild()
    {
        // Everything from the last build is dropped first, so a parse failure or empty text leaves
        // an empty label with a show size of 0.
        ClearChildren();
        mLineList.Clear();
        mShowWidth = 0;
        mShowHeight = 0;
        if (string.IsNullOrEmpty(mText))
        {
            return;
        }

        mParser.Init();
        mParser.mFont = font;
        // The game writes its tags with angle brackets (<E=…>…</E>), the parser reads square ones,
        // as UIRichLabel.Analyze turns them.
        if (!mParser.ParseRichText(mText.Replace('<', '[').Replace('>', ']')))
        {
            return;
        }

        // Layout always starts with one line, so even text of only a break has a first line to
        // end.
        ExUIRichLineList.Line line = mLineList.AddLine();
        int nodeCount = mParser.GetNodeCount();
        for (int i = 0; i < nodeCount; i++)
        {
            ExUIRichTextNodeEx nodeEx = mParser.GetRichTextNode(i);
            if (nodeEx == null)
            {
                continue;
            }
            if (nodeEx.mRichType == ExUIRichType.ExUIRichTypeNewLine)
            {
                line = NextLine(line, GetFont(nodeEx));
                continue;
            }
            if (nodeEx.mRichType == ExUIRichType.ExUIRichTypeImage)
            {
                // An image moves to a new line only when the line already holds something; an
                // image wider than maxWidth on an empty line still goes there.
                if (maxWidth > 0 && line.mWidth > 0 && line.mWidth + nodeEx.mImgWidth > maxWidth)
                {
                    line = NextLine(line, null);
                }
                ExUIRichTextNode node = NewNode(nodeEx);
                node.SetImage(nodeEx.mImageSmybol, nodeEx.mImgWidth, nodeEx.mImgHeight);
                node.SetRect(nodeEx.mImgWidth, nodeEx.mImgHeight, 0);
                AddToLine(line, node);
                continue;
            }
            // Text nodes with no characters add nothing and take no line.
            if (string.IsNullOrEmpty(nodeEx.mText))
            {
                continue;
            }
            line = AddText(line, nodeEx);
        }

        int y = 0;
        for (int i = 0; i < mLineList.GetLineCount(); i++)
        {
            ExUIRichLineList.Line l = mLineList.GetLine(i);
            l.mY = y;
            for (int n = 0; n < l.mNodes.Count; n++)
            {
                l.mNodes[n].mNodeY = y + l.mHeight - l.mNodes[n].mNodeHeight;
            }
            if (l.mWidth > mShowWidth)
            {
                mShowWidth = l.mWidth;
            }
            y += l.mHeight;
            if (i + 1 < mLineList.GetLineCount())
            {
                y += lineInterval;
            }
        }
        mShowHeight = y;

        // Children are created only after the layout is final, so they are made once with their
        // node sizes.
        for (int i = 0; i < mNodeList.Count; i++)
        {
            CreateChild(mNodeList[i]);
        }
        PlaceChildren();
        ApplyLook();
    }

    /// <summary>
    /// Lays a text node out from the end of the line, wrapping it at maxWidth; returns the line the
    /// text ends on.
    /// </summary>
    private ExUIRichLineList.Line AddText(ExUIRichLineList.Line line, ExUIRichTextNodeEx nodeEx)
    {
        UIFont nodeFont = GetFont(nodeEx);
        string rest = nodeEx.mText;
        // Every piece of this text takes the font's default size as its height, or 0 when no font
        // is found.
        int height = nodeFont != null ? nodeFont.defaultSize : 0;
        while (rest.Length > 0)
        {
            int count = rest.Length;
            if (maxWidth > 0)
            {
                int room = maxWidth - line.mWidth;
                count = 0;
                while (count < rest.Length && ExUIRichCommon.GetStringWidth(rest, count + 1, nodeFont) <= room)
                {
                    count++;
                }
                if (count == 0)
                {
                    // Nothing fits after earlier content, so the text moves to a fresh line and
                    // the fit is measured again there.
                    if (line.mWidth > 0)
                    {
                        line = NextLine(line, nodeFont);
                        continue;
                    }
                    // A character wider than the whole label still takes a line of its own.
                    count = 1;
                }
            }
            string piece = rest.Substring(0, count);
            ExUIRichTextNode node = NewNode(nodeEx);
            node.SetText(piece, piece.Length);
            node.SetRect(ExUIRichCommon.GetStringWidth(piece, piece.Length, nodeFont), height, 0);
            AddToLine(line, node);
            rest = rest.Substring(count);
            // A break is taken only when text remains, so the returned line is where the next node
            // continues.
            if (rest.Length > 0)
            {
                line = NextLine(line, nodeFont);
            }
        }
        return line;
    }

    private ExUIRichTextNode NewNode(ExUIRichTextNodeEx nodeEx)
    {
        // Each piece or image gets its own node carrying the parsed font, style and event, so a
        // wrapped link keeps its event on every line; adding it to mNodeList puts it in the set
        // ClearChildren frees.
        ExUIRichTextNode node = new ExUIRichTextNode();
        node.Init();
        node.mRichLabel = this;
        node.mImageTypeSet = nodeEx.mImageTypeSet;
        node.mSetFrameIndex = nodeEx.mSetFrameIndex;
        node.mIsDefaultFont = nodeEx.mIsDefaultFont;
        node.SetFont(nodeEx.mRichFont);
        node.SetStyle(nodeEx.mRichStyle);
        node.SetEvent(nodeEx.mRichEvent);
        node.mRichType = nodeEx.mRichType;
        mNodeList.Add(node);
        return node;
    }

    private void AddToLine(ExUIRichLineList.Line line, ExUIRichTextNode node)
    {
        if (line.mNodes.Count > 0)
        {
            // Nodes on the same line are chained, previous to next; the first node of each line
            // starts a new chain.
            line.mNodes[line.mNodes.Count - 1].LinkNextNode(node);
        }
        // The node starts where the line ends so far, so x offsets are running sums of widths.
        node.mNodeX = line.mWidth;
        line.mNodes.Add(node);
        line.mWidth += node.mNodeWidth;
        if (node.mNodeHeight > line.mHeight)
        {
            line.mHeight = node.mNodeHeight;
        }
    }

    private ExUIRichLineList.Line NextLine(ExUIRichLineList.Line line, UIFont lineFont)
    {
        // An empty line (two breaks in a row) is one font size high.
        if (line.mHeight == 0 && lineFont != null)
        {
            line.mHeight = lineFont.defaultSize;
        }
        // The finished line keeps its measured height; the new one starts at width and height 0.
        return mLineList.AddLine();
    }

    private UIFont GetFont(ExUIRichTextNodeEx nodeEx)
    {
        // The node's own style and font decide first; the label's font is used only when they give
        // none.
        UIFont nodeFont = ExUIRichCommon.GetFontInfo(nodeEx.mRichStyle, nodeEx.mRichFont, 0);
        return nodeFont != null ? nodeFont : font;
    }

    private void CreateChild(ExUIRichTextNode node)
    {
        // Each node gets its own child object, tracked in mRSList for placing, styling and
        // destruction.
        GameObject go = NGUITools.AddChild(gameObject);
        ExUIRSBase rs;
        if (node.mRichType == ExUIRichType.ExUIRichTypeImage)
        {
            go.name = "rs_image";
            ExUIRSImage image = go.AddComponent<ExUIRSImage>();
            image.mFrameASprite = go.AddComponent<UIExFrameASprite>();
            // The sprite is sized to the width and height the layout reserved for the image.
            image.mFrameASprite.width = node.mNodeWidth;
            image.mFrameASprite.height = node.mNodeHeight;
            rs = image;
        }
        else
        {
            go.name = "rs_text";
            ExUIRSText rsText = go.AddComponent<ExUIRSText>();
            rsText.mLabel = go.AddComponent<UILabel>();
            // Text children resolve the font as GetFont does, falling back to the label's font.
            rsText.mLabel.bitmapFont = ExUIRichCommon.GetFontInfo(node.mStyleInfo, node.mFontInfo, 0) ?? font;
            rsText.mLabel.text = node.mText;
            // A top-left pivot makes the child's position its top-left corner, matching the node's
            // x and y.
            rsText.mLabel.pivot = UIWidget.Pivot.TopLeft;
            rs = rsText;
        }
        rs.mRichLabel = this;
        rs.richNode = node;
        mRSList.Add(rs);
    }

    /// <summary>
    /// Puts the children where their nodes lie, the label's pivot point at the origin.
    /// </summary>
    private void PlaceChildren()
    {
        float left = 0f;
        float top = 0f;
        if (mPivot == UIWidget.Pivot.Top || mPivot == UIWidget.Pivot.Center || mPivot == UIWidget.Pivot.Bottom)
        {
            // left and top are where the layout's top-left corner lies relative to the pivot; for
            // a Center pivot on a label 200 wide and 60 high they are -100 and 30.
            left = -mShowWidth / 2f;
        }
        else if (mPivot == UIWidget.Pivot.TopRight || mPivot == UIWidget.Pivot.Right || mPivot == UIWidget.Pivot.BottomRight)
        {
            left = -mShowWidth;
        }
        if (mPivot == UIWidget.Pivot.Left || mPivot == UIWidget.Pivot.Center || mPivot == UIWidget.Pivot.Right)
        {
            top = mShowHeight / 2f;
        }
        else if (mPivot == UIWidget.Pivot.BottomLeft || mPivot == UIWidget.Pivot.Bottom || mPivot == UIWidget.Pivot.BottomRight)
        {
            top = mShowHeight;
        }
        UIWidget own = GetComponent<UIWidget>();
        // All children share one depth, one above the label's own widget, or 0 without one.
        int depth = own != null ? own.depth + 1 : 0;
        for (int i = 0; i < mRSList.Count; i++)
        {
            ExUIRSBase rs = mRSList[i];
            if (rs == null || rs.richNode == null)
            {
                continue;
            }
            // Layout y grows downward while local y grows upward, hence top minus mNodeY; a node
            // at layout (0, 0) on the Center example lands at (-100, 30).
            rs.transform.localPosition = new Vector3(left + rs.richNode.mNodeX, top - rs.richNode.mNodeY, 0f);
            rs.transform.localScale = Vector3.one;
            if (mChangeDepth)
            {
                UIWidget widget = rs.GetComponent<UIWidget>();
                if (widget != null)
                {
                    widget.depth = depth;
                }
            }
        }
    }

    /// <summary>
    /// Gives the text children the label's colour (grey when disabled), alpha and effect, unless a
    /// node sets its own colour.
    /// </summary>
    private void ApplyLook()
    {
        for (int i = 0; i < mRSList.Count; i++)
        {
            ExUIRSText rsText = mRSList[i] as ExUIRSText;
            if (rsText == null || rsText.mLabel == null)
            {
                continue;
            }
            // Grey wins over every other colour while disabled, including nodes with their own
            // font info.
            if (mDisable)
            {
                rsText.mLabel.color = Color.gray;
            }
            else if (rsText.richNode == null || rsText.richNode.mFontInfo == null)
            {
                // Children whose node has font info keep the colour they already have.
                rsText.mLabel.color = mColor;
            }
            // Alpha and effect go to every text child whatever its colour source; images are left
            // alone here.
            rsText.mLabel.alpha = mAlpha;
            rsText.mLabel.effectStyle = mEffectStyle;
            rsText.mLabel.effectColor = mEffectColor;
        }
    }
}
