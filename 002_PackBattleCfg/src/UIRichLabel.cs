/*
 * Renders NGUI rich text in which inline images and sprite animations sit among the words, with
 * every generated object placed under one child container named "Nodes". A rebuild first runs
 * Reset, which moves the previous label, sprites and animations into reuse pools. Analyze then
 * expands style tags and splits the markup into text, image and animation entries. CreateAllEx
 * streams those entries into a single UILabel, placing each image at the measured end of the text
 * so far and padding the text with invisible placeholder characters so the words flow around it.
 * Sort measures the finished text line by line and shifts every image to suit the pivot; layout
 * setters trigger this rebuild through ShowText, while appearance setters only re-copy settings
 * onto the existing label through UpdateLabelShow.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;

[UnityEngine.AddComponentMenu("NGUI/UI/NGUI UIRichLabel")]
[ExecuteInEditMode]
public class UIRichLabel : MonoBehaviour
{
    /// <summary>
    /// Static, so one handler serves every instance. SetSprite and SetSpriteAnimation call it with
    /// an atlas name, the target sprite, a sprite name and AtlasLoadComplete as the callback. While
    /// it is null, no image or animation ever gets an atlas assigned.
    /// </summary>
    public static UIRichLabel.DelegateGetSprite GetSpriteHandler;

    /// <summary>
    /// The bitmapFont and trueTypeFont setters keep this field and mFont exclusive: assigning one
    /// clears the other.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private Font mTrueTypeFont;

    /// <summary>
    /// Sort and GetLabelHeightAndWidth measure text only through this UIFont. When it is null they
    /// return early, so no line count is recorded and no image is shifted for the pivot.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private UIFont mFont;

    [SerializeField]
    [HideInInspector]
    private FontStyle mFontStyle = FontStyle.Normal;

    [HideInInspector]
    [SerializeField]
    private int mSpacingX = 0;

    [HideInInspector]
    [SerializeField]
    private int mSpacingY = 0;

    [HideInInspector]
    [SerializeField]
    private int mMaxLineCount = 0;

    [HideInInspector]
    [SerializeField]
    private UILabel.Effect mEffectStyle = UILabel.Effect.None;

    /// <summary>
    /// Only stored. SetLabelInfoEx always gives the generated label ResizeHeight, whatever this
    /// holds.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private UILabel.Overflow mOverflow = UILabel.Overflow.ShrinkContent;

    [HideInInspector]
    [SerializeField]
    private Material mMaterial;

    [HideInInspector]
    [SerializeField]
    private bool mApplyGradient = false;

    /// <summary>
    /// Raw markup, including the custom [S=..], [I=..] and [A=..] tags; the text setter stores null
    /// as string.Empty.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string mText = string.Empty;

    [HideInInspector]
    [SerializeField]
    private int mFontSize = 16;

    /// <summary>
    /// Init passes this to UILangEx to look up a localized value that may replace the text.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private string mKey = string.Empty;

    [HideInInspector]
    [SerializeField]
    private bool mEncoding = true;

    [HideInInspector]
    [SerializeField]
    private Color mEffectColor = Color.black;

    [HideInInspector]
    [SerializeField]
    private Vector2 mEffectDistance = Vector2.one;

    [HideInInspector]
    [SerializeField]
    private Color mGradientTop = Color.white;
    [HideInInspector]
    [SerializeField]
    private Color mGradientBottom = new Color(0.7f, 0.7f, 0.7f);

    /// <summary>
    /// Decides the collider center in CreateAllEx, the clip region in SetScrollView and the shift
    /// Sort applies to every image.
    /// </summary>
    [HideInInspector]
	[SerializeField]
    private UIWidget.Pivot mPivot;

    /// <summary>
    /// The generated label, sprites and animations are all drawn at depth + 1.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    protected int mDepth = 0;

    [HideInInspector]
    [SerializeField]
    protected Color mColor = Color.white;

    /// <summary>
    /// Wrap width for the measuring loops in Sort and GetLabelHeightAndWidth; their "width &gt; 0"
    /// check means a value of 0 turns wrapping off there.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    protected int mWidth = 100;

    [HideInInspector]
    [SerializeField]
    protected int mHeight = 100;

    [HideInInspector]
    [SerializeField]
    protected ShowType mShowType = ShowType.ST_None;

    [SerializeField]
    [HideInInspector]
    protected int mTimeInterval = 40;

    /// <summary>
    /// Init compares this with the current text before letting a localized value replace it.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    protected string mValue;

    [HideInInspector]
    [SerializeField]
    protected bool mCancelDragIfFits = false;

    /// <summary>
    /// Output of Analyze in text order, consumed by CreateAllEx; Reset clears it at the start of
    /// every rebuild.
    /// </summary>
    private List<RichTextStructEx> m_RichTextExlist = new List<RichTextStructEx>();
    /// <summary>
    /// Paired by index with m_EndTag: a tag opened with m_StartTag[i] must close with m_EndTag[i].
    /// Analyze logs an error and stops if the pairing index runs past m_EndTag.
    /// </summary>
    private string[] m_StartTag = new string[] { "[A=", "[I=" };
    private string[] m_EndTag = new string[] { "[/A]", "[/I]" };

    /// <summary>
    /// Height of the tallest image or animation found by the last Analyze that exceeds one line
    /// (fontSize + spacingY), otherwise 0. SetLabelInfoEx and GetLabelHeightAndWidth both derive
    /// the line pitch from it, so the two must stay in step.
    /// </summary>
    private int m_Hight = 0;
    /// <summary>
    /// Scratch positions for Analyze: where the earliest start tag begins, and where its end tag
    /// begins in the remaining text.
    /// </summary>
    private int m_StartIndex = 0;
    private int m_EndIndex = 0;

    /// <summary>
    /// Labels of the current layout. Reset blanks and deactivates them and moves them into
    /// m_UnUseLabelList, from which CreateLabelNode takes first.
    /// </summary>
    private List<UILabel> m_LabelList = new List<UILabel>();
    private List<UILabel> m_UnUseLabelList = new List<UILabel>();

    private List<UISlicedSprite> m_SpriteList = new List<UISlicedSprite>();
    private List<UISlicedSprite> m_UnUseSpriteList = new List<UISlicedSprite>();
    /// <summary>
    /// 1-based line number of each sprite. GetLabelHeightAndWidth pushes it just before
    /// CreateSpriteEx adds the sprite, so entry i pairs with m_SpriteList[i]; Sort uses it to pick
    /// that line's width.
    /// </summary>
    private List<int> m_SpriteRowNum = new List<int>();

    private List<GameObject> m_SpriteAnimationList = new List<GameObject>();
    private List<GameObject> m_UnUseSpriteAnimationList = new List<GameObject>();
    /// <summary>
    /// Same pairing as m_SpriteRowNum, here with m_SpriteAnimationList.
    /// </summary>
    private List<int> m_AnimationRowNum = new List<int>();

    /// <summary>
    /// Container for everything generated. It is found by the name "Nodes" or made by CreateNodes,
    /// and may also carry the UIPanel and UIScrollView added by SetScrollView.
    /// </summary>
    [SerializeField]
    [HideInInspector]
    protected GameObject mObjectNodes = null;
    private Transform mCachedNodeTransform = null;
    /// <summary>
    /// ClearChild records the container's local position here.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    protected Vector3 mObjectNodesPos = new Vector3(0f, 0f, 0f);

    protected bool mbInit = false;

    /// <summary>
    /// Number of lines the last Sort measured. Reset does not clear it, so after a rebuild with
    /// empty text it still holds the previous value.
    /// </summary>
    private int mPrintLineCount = 0;
    /// <summary>
    /// Printed size of the label from the last CreateAllEx; like mPrintLineCount, Reset does not
    /// clear it.
    /// </summary>
    private Vector2 mPrintedSize = Vector2.zero;

    private UIPanel panel = null;
    /// <summary>
    /// Set by SetScrollView; CreateAllEx hands it to the UIDragScrollView on the label.
    /// </summary>
    private UIScrollView scrollView = null;
    /// <summary>
    /// Scratch strings shared by GetLastLineLength and IsFirstLine. IsFirstLine reads tempStr as an
    /// earlier GetLastLineLength call left it.
    /// </summary>
    private string tempStr = string.Empty, sbstr = string.Empty;

    public Material material
    {
        get
        {
            // Fallback order: the explicit material, then the bitmap font's, then the TrueType
            // font's, else null. Setting it only stores the value and triggers no refresh.
            if (mMaterial != null) return mMaterial;
            if (mFont != null) return mFont.material;
            if (mTrueTypeFont != null) return mTrueTypeFont.material;
            return null;
        }
        set
        {
            if (mMaterial != value)
            {
                mMaterial = value; 
            }
        }
    }

    [System.ObsoleteAttribute("Use UILabel.bitmapFont instead")]
    public UIFont font { get { return bitmapFont; } set { bitmapFont = value; } }

    public UIFont bitmapFont
    {
        get
        {
            return mFont;
        }
        set
        {
            if (mFont != value)
            {
                // Clearing mTrueTypeFont keeps exactly one font source active. No rebuild follows,
                // so the current label keeps its old font until the next refresh.
                mFont = value;
                mTrueTypeFont = null;                
            }
        }
    }

    public Font trueTypeFont
    {
        get
        {
            // When no TrueType font is set, this falls back to the bitmap font's dynamicFont, so a
            // dynamic UIFont also counts as a TrueType font in defaultFontSize.
            if (mTrueTypeFont != null)
                return mTrueTypeFont;
            return (mFont != null) ? mFont.dynamicFont : null;
        }
        set
        {
            if (mTrueTypeFont != value)
            {
                mTrueTypeFont = value;
                mFont = null;                
            }
        }
    }

    public bool cancelDragIfFits
    {
        get
        {
            return mCancelDragIfFits;
        }
        set          
        {			
            // When true, CreateAllEx sets up a clipping panel and vertical scroll view on the
            // container.
            mCancelDragIfFits = value;		
        }
    }

    public string Value
    {
        set
        {
            mValue = value;
        }
        get
        {
            return mValue;
        }
    }

    public bool UiFont
    {
        get
        {
            // True only for a bitmap UIFont that is not dynamic; a dynamic UIFont or a TrueType
            // font gives false.
            if (mFont != null && mFont.isDynamic == false)
            {
                return true;
            }
            return false;
        }
    }

    public Object ambigiousFont
    {
        get
        {
            return mFont != null ? mFont : (Object)mTrueTypeFont;
        }
        set
        {
            // A UIFont goes to bitmapFont. Anything else goes to trueTypeFont through an "as Font"
            // cast, which becomes null when the object is not a Font.
            UIFont font = value as UIFont;

            if (font != null)
            {
                bitmapFont = font;
            }
            else
            {
                trueTypeFont = value as Font;
            }
        }
    }

    // Works like UILabel.text
    public string text
    {
        get
        {
            return mText;
        }
        set
        {
            // A rebuild runs only on a real change; clearing text that is already empty does
            // nothing.
            if (mText == value) return;

            if (string.IsNullOrEmpty(value))
            {
                if (!string.IsNullOrEmpty(mText))
                {
                    mText = string.Empty;
                    ShowText();
                }
            }
            else if (mText != value)
            {              
                mText = value;
                ShowText();
            }
        }
    }

    public string key
    {
        get
        {
            return mKey;
        }
        set
        {
            mKey = value;
        }
    }

    public int defaultFontSize
    {
        get
        {
            // A TrueType source, direct or the dynamic font of a UIFont, uses the stored size; a
            // non-dynamic bitmap font uses its own default size; with no font the result is 16.
            if (trueTypeFont != null) return mFontSize;
            if (mFont != null) return mFont.defaultSize;
            return 16;
        }
    }

    public int fontSize
    {
        get
        {
            return mFontSize;
        }
        set
        {
            // Clamped before comparison: 300 becomes 256 and -5 becomes 0, so a clamped value
            // equal to the current size causes no rebuild.
            value = Mathf.Clamp(value, 0, 256);
            
            if (mFontSize != value)
            {                
                mFontSize = value;
                ShowText();
            }
        }
    }

    public FontStyle fontStyle
    {       
        set
        {
            if (mFontStyle != value)
            {
                mFontStyle = value;
                // Appearance only: UpdateLabelShow re-applies settings to the existing label
                // without re-parsing, so image positions are not recomputed even if glyph widths
                // change.
                UpdateLabelShow();
            }
        }
        get
        {
            return mFontStyle;
        }
    }

    public bool applyGradient
    {
        get
        {
            return mApplyGradient;
        }
        set
        {
            if (mApplyGradient != value)
            {
                mApplyGradient = value;
                UpdateLabelShow();
            }            
        }
    }    

    public Color gradientTop
    {
        get
        {
            return mGradientTop;
        }
        set
        {
            if (mGradientTop != value)
            {
                mGradientTop = value;

                if (mApplyGradient)
                {
                    UpdateLabelShow();
                }
            }
        }
    }

    public Color gradientBottom
    {
        get
        {
            return mGradientBottom;
        }
        set
        {
            if (mGradientBottom != value)
            {
                mGradientBottom = value;

                if (mApplyGradient)
                {
                    UpdateLabelShow();
                }
            }
        }
    }    

    public int spacingX
    {
        get
        {
            return mSpacingX;
        }
        set
        {
            if (mSpacingX != value)
            {
                mSpacingX = value;
                ShowText();
            }
        }
    }

    public int spacingY
    {
        get
        {
            return mSpacingY;
        }
        set
        {
            if (mSpacingY != value)
            {
                mSpacingY = value;
                ShowText();
            }
        }
    }

    public bool supportEncoding
    {
        get
        {
            return mEncoding;
        }
        set
        {
            if (mEncoding != value)
            {
                mEncoding = value;
                UpdateLabelShow();
            }
        }
    }

    public UILabel.Overflow overflowMethod
    {
        set
        {
            if (mOverflow != value)
            {
                // Only stored; it does not refresh the display.
                mOverflow = value;                
            }
        }
        get
        {
            return mOverflow;
        }
    }

    public UIWidget.Pivot pivot
    {
        get
        {
            return mPivot;
        }
        set
        {
            if (mPivot != value)
            {
                mPivot = value;
                ShowText();
            }
        }
    }

    public int width
    {
        get
        {
            return mWidth;
        }
        set
        {
            // The width is floored at fontSize: with fontSize 16 a value of 10 becomes 16. Unlike
            // most setters, it rebuilds even when the value is unchanged.
            int minWidth = fontSize;

            if(value < minWidth)
            {
                value = minWidth;
            }
            
            mWidth = value;
            ShowText();
        }
    }

    public int height
    {
        get
        {
            return mHeight;
        }
        set
        {
            // Same flooring as width: never below fontSize. The value is always applied with a
            // rebuild.
            int minHeight = fontSize;

            if(value < minHeight)
            {
                value = minHeight;
            }
            
            mHeight = value;
            ShowText();
        }
    }

    public Color color
    {        
        get
        {
            return mColor;
        }
        set
        {
            if (mColor != value)
            {
                mColor = value;
                UpdateLabelShow();
            } 
        }
    }

    public int depth
    {
        set
        {
            if (mDepth != value)
            {
                mDepth = value;
                UpdateLabelShow();
            }
        }
        get
        {
            return mDepth;
        }
    }

    public int maxLineCount
    {
        get
        {
            return mMaxLineCount;
        }
        set
        {
            if (mMaxLineCount != value)
            {
                // Stored clamped at 0. A rebuild follows only while overflowMethod is
                // ShrinkContent.
                mMaxLineCount = Mathf.Max(value, 0);

                if (overflowMethod == UILabel.Overflow.ShrinkContent)
                {
                    ShowText();
                }
            }
        }
    }

    public UILabel.Effect effectStyle
    {
        get
        {
            return mEffectStyle;
        }
        set
        {
            if (mEffectStyle != value)
            {
                mEffectStyle = value;
                UpdateLabelShow();
            }
        }
    }

    public Color effectColor
    {
        get
        {
            return mEffectColor;
        }
        set
        {
            if (mEffectColor != value)
            {
                mEffectColor = value;

                // A color change is only pushed to the label while an effect is active.
                if (mEffectStyle != UILabel.Effect.None)
                {
                    UpdateLabelShow();
                }
            }
        }
    }

    public Vector2 effectDistance
    {
        get
        {
            return mEffectDistance;
        }
        set
        {
            if (mEffectDistance != value)
            {
                mEffectDistance = value;
                UpdateLabelShow();
            }
        }
    }

    public ShowType showType
    {
        get
        {
            return mShowType;
        }
        set
        {
            if (mShowType != value)
            {
                mShowType = value;
                ShowText();
            }
        }
    }

    public int timeInterval
    {
        get
        {
            return mTimeInterval;
        }
        set
        {
            if (mTimeInterval != value)
            {
                // Only stored; it does not refresh the display.
                mTimeInterval = value;                
            }
        }
    }

    /// <summary>
    /// Parameters of one [I=..] or [A=..] tag. "[I=1,20,30]name[/I]" gives interval 1, width 20,
    /// height 30 and m_ImgInfo "name". A width or height of 0 makes the image use its pixel-perfect
    /// size.
    /// </summary>
    public class RichImgPram
    {
        public int m_ImgWidth = 0;
        public int m_ImgHeight = 0;
        public string m_ImgInfo = string.Empty;
        public int m_ImgInterval = 1;
    }

    /// <summary>
    /// One parsed piece of the markup. Text entries use m_Info; Sprite and Animation entries use
    /// m_RichImgPram, which the constructor always allocates.
    /// </summary>
    public class RichTextStructEx
    {
        public RichTextStructEx()
        {
            m_RichImgPram = new RichImgPram();
        }

        public string m_Info;
        public RichTextInfoType m_Type;
        public RichImgPram m_RichImgPram;
    }

    public enum Pivot
    {
        TopLeft,
        Top,
        TopRight,
        Left,
        Center,
        Right,
    }
    
    /// <summary>
    /// Analyze produces only the Text, Sprite and Animation values, and CreateAllEx handles only
    /// those three.
    /// </summary>
    public enum RichTextInfoType
    {
        Invalid = -1,		// 无效类型
		Text = 0,		// 文本信息
		Select = 1,		// 选中信息
		Sprite = 2,		// 图片信息
		Color = 3,		// 改变颜色信息
        Animation = 4,  // 动画
    }

    public enum ShowType
    {
        ST_None = 0,	//进入即显示
        ST_Line = 1, //一行一行显示
        ST_Word = 2 //一字一字显示
    }

    /// <summary>
    /// Callback signature the sprite handler calls when an atlas is ready; AtlasLoadComplete
    /// matches it.
    /// </summary>
    public delegate void VoidDelegate(UISprite sprite, UIAtlas atlas, string spriteName);
    /// <summary>
    /// Signature of GetSpriteHandler: atlas name, target sprite, sprite name and the completion
    /// callback.
    /// </summary>
    public delegate void DelegateGetSprite(string atlasName, UISprite sprite, string spriteName, VoidDelegate del, bool first = true);

    private void Awake()
    {
        // With ExecuteInEditMode this also runs in the editor, so the layout is rebuilt there as
        // well.
        Init();
    }    

    /// <summary>
    /// 一切初始化工作均在此函数中执行
    /// </summary>
    public virtual void Init()
    {
        // The object lists are emptied before ClearChild destroys the container's children, so no
        // pool still refers to a destroyed object.
        mbInit = true;

        m_RichTextExlist.Clear();

        m_LabelList.Clear();
        m_SpriteList.Clear();        
        m_UnUseLabelList.Clear();
        m_UnUseSpriteList.Clear();

        m_SpriteAnimationList.Clear();
        m_SpriteRowNum.Clear();
        m_AnimationRowNum.Clear();

        //1 ： 获取跟节点
        if (mObjectNodes == null)
        {
            // Reuses a "Nodes" child saved with the scene or prefab before creating a new one.
            Transform nodesTrans = gameObject.transform.FindChild("Nodes");
            if(nodesTrans != null)
            {
                mObjectNodes = nodesTrans.gameObject;
                mCachedNodeTransform = mObjectNodes.transform;
            }
            else
            {
                CreateNodes();
            }
        }
        //2： 销毁节点 不使用样式或者销毁样式或销毁样式中的子对象
        ClearChild();

        //3: GetValue 外部获取到的value 
        string value = UILangEx.GetInstance().GetLabelValueByKey(key);
        // The localized value replaces the text only when mValue equals the current text. The text
        // setter then rebuilds, and ShowText below rebuilds once more.
        if (!string.IsNullOrEmpty(value) && mValue.Equals(text))
        {
            text = value;
        }
        
        //4: 如果需要 刷新文本
        ShowText();
    }

    protected void CreateNodes()
    {
        // The name "Nodes" matters: Init and Reset find the container by it with FindChild.
        mObjectNodes = NGUITools.AddChild(gameObject);
        mObjectNodes.name = "Nodes";
        mCachedNodeTransform = mObjectNodes.transform;
        mCachedNodeTransform.localPosition = Vector3.zero;
        mCachedNodeTransform.localScale = Vector3.one;
        pivot = mPivot;
    }

    private void ShowText()
    {
        // On an inactive object nothing is laid out; the stored text appears only at a later
        // rebuild.
        if(!gameObject.activeSelf)
        {
            return;
        }

        ShowStr();
    }

    private void ShowStr()
    {
        // Reset runs before the empty check, so clearing the text still hides and pools the
        // previous label and images.
        Reset();

        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        Analyze(text);
        CreateAllEx();
    }

    /// <summary>
    /// 刷新控制文本显示 继续切割 解析文本 根据不同文本类型解析
    /// </summary>
    private void Reset()
    {       
        m_RichTextExlist.Clear();

        m_SpriteRowNum.Clear();
        m_AnimationRowNum.Clear();

        // Indices and m_Hight start again from 0, so the line pitch depends only on images in the
        // current text.
        m_StartIndex = 0;
        m_EndIndex = 0;
        m_Hight = 0;

        // The container is re-ensured here as well, in case it was removed since Init.
        if (mObjectNodes == null)
        {
            Transform nodesTrans = gameObject.transform.FindChild("Nodes");
            if (nodesTrans != null)
            {
                mObjectNodes = nodesTrans.gameObject;
                mCachedNodeTransform = mObjectNodes.transform;
            }
            else
            {                
                CreateNodes();
            }
        }

        for (int i = 0; i < m_LabelList.Count; ++i)
        {
            if (m_LabelList[i] == null)
            {
                continue;
            }

            // Blanked and deactivated so a pooled label shows nothing until CreateAllEx reuses it.
            m_LabelList[i].text = string.Empty;
            m_LabelList[i].gameObject.SetActive(false);

            m_UnUseLabelList.Add(m_LabelList[i]);
        }

        m_LabelList.Clear();

        for (int i = 0; i < m_SpriteList.Count; ++i)
        {
            if (m_SpriteList[i] == null)
            {
                continue;
            }

            // Atlas and name are cleared so a reused sprite can't show its old image before
            // SetSprite assigns a new one.
            m_SpriteList[i].atlas = null;
            m_SpriteList[i].spriteName = string.Empty;
            m_SpriteList[i].gameObject.SetActive(false);

            m_UnUseSpriteList.Add(m_SpriteList[i]);
        }

        m_SpriteList.Clear();

        for (int i = 0; i < m_SpriteAnimationList.Count; ++i)
        {
            if (m_SpriteAnimationList[i] == null)
            {
                continue;
            }

            m_SpriteAnimationList[i].SetActive(false);

            m_UnUseSpriteAnimationList.Add(m_SpriteAnimationList[i]);
        }

        m_SpriteAnimationList.Clear();
    }

    /// <summary>
    /// 清除所有子对象的，除父节点外
    /// </summary>
    private void ClearChild()
    {
        if (mObjectNodes != null)
        {
            // Works only when a container exists; its current local position is recorded in
            // mObjectNodesPos.
            mCachedNodeTransform = mObjectNodes.transform;

            Transform container = mObjectNodes.transform;
            mObjectNodesPos = container.localPosition;

            // Children are copied into a list first because DetachChildren and destruction change
            // the transform's child list while it is being walked.
            List<GameObject> gocCache = new List<GameObject>();

            for (int i = 0; i < mCachedNodeTransform.childCount; ++i)
            {
                GameObject child = mCachedNodeTransform.GetChild(i).gameObject;

                gocCache.Add(child);
            }

            mCachedNodeTransform.DetachChildren();

            for (int i = 0; i < gocCache.Count; i++)
            {
                GameObject go = gocCache[i];

                if (go == null)
                {
                    continue;
                }

                go.SetActive(false);
                // DestroyImmediate also works in edit mode, where this component runs under
                // ExecuteInEditMode.
                DestroyImmediate(go);

                gocCache[i] = null;
            }

            gocCache.Clear();
        }
    }

    /// <summary>
    /// 解析文本 区分文本 精灵 动画
    /// </summary>
    /// <param name="str"></param>
    private void Analyze(string str)
    {
        // Angle brackets become square brackets, so <I=..> and [I=..] parse the same way.
        str = str.Replace('<', '[');
        str = str.Replace('>', ']');
        // Every [/S] gets a [-] before it, which pops the color that style expansion pushes after
        // the matching [S=..].
        str = str.Replace("[/S]", "[-][/S]");

        string temp = string.Empty;

        int index = 0;
        int tagEndIndex = 0;
        string styleName = string.Empty;

        while (str.Length > 0)
        {
            // Phase one expands style tags. For "[S=foo]abc[-][/S]" with a valid style, "[color]"
            // is inserted right after the tag's "]", giving "[S=foo][color]abc[-][/S]"; the [S=..]
            // tag itself stays in the text.
            index = str.IndexOf("[S=");

            if (index >= 0)
            {
                temp += str.Substring(0, index);
                str = str.Remove(0, index);

                tagEndIndex = str.IndexOf("]");
                // "[S=" with no "]" after it: the three characters are copied as text and scanning
                // continues after them.
                if (tagEndIndex == -1)
                {
                    temp += str.Substring(0, 3);
                    str = str.Remove(0, 3);
                    continue;
                }

                // The style name lies between "[S=" and the first "]": in "[S=foo]" that is
                // Substring(3, 3) = "foo".
                styleName = str.Substring(3, tagEndIndex - 3);

                StyleInfo styleInfo = UIRichLabelData.GetStyleInfoByName(styleName);

                // A missing style, frame list, first frame or fore style adds no color; the tag
                // text up to its "]" is copied and the "]" itself is dropped.
                if (styleInfo == null)
                {
                    temp += str.Substring(0, tagEndIndex);
                    str = str.Remove(0, tagEndIndex + 1);
                }
                else if (styleInfo.m_FontFrameList == null)
                {
                    temp += str.Substring(0, tagEndIndex);
                    str = str.Remove(0, tagEndIndex + 1);
                }
                else if (styleInfo.m_FontFrameList.Count == 0)
                {
                    temp += str.Substring(0, tagEndIndex);
                    str = str.Remove(0, tagEndIndex + 1);
                }
                else if (styleInfo.m_FontFrameList[0] == null)
                {
                    temp += str.Substring(0, tagEndIndex);
                    str = str.Remove(0, tagEndIndex + 1);
                }
                else if(styleInfo.m_FontFrameList[0].m_ForeFontStyle == null)
                {
                    temp += str.Substring(0, tagEndIndex);
                    str = str.Remove(0, tagEndIndex + 1);
                }
                else
                {
                    // The color tag is inserted after the "]". Only the text before the "]" is
                    // copied here, so the next pass copies the "]" together with the inserted
                    // color tag.
                    str = str.Insert(tagEndIndex + 1, string.Format("[{0}]", styleInfo.m_FontFrameList[0].m_ForeFontStyle.m_Color));
                    temp += str.Substring(0, tagEndIndex);
                    str = str.Remove(0, tagEndIndex);
                }
            }
            else
            {
                temp += str;
                str = str.Remove(0, str.Length);
            }
        }

        // Phase two splits the expanded text into Text, Sprite and Animation entries, always
        // consuming from the front of temp.
        int tagIndex = 0;
        bool bResult = false;
        while (temp.Length > 0)
        {
            bResult = false;

            // Finds the earliest [A= or [I= and sets m_StartIndex and tagIndex; with no tag it
            // returns false.
            bResult = AnalyzeTag(temp, ref m_StartIndex,ref tagIndex);

            if (bResult == true)
            {
                // Text before the tag becomes its own Text entry, so temp then starts with the
                // tag.
                if (m_StartIndex > 0)
                {
                    RichTextStructEx structInfo = new RichTextStructEx();

                    string leadingText = temp.Substring(0, m_StartIndex);

                    structInfo.m_Info = leadingText;
                    structInfo.m_Type = UIRichLabel.RichTextInfoType.Text;

                    m_RichTextExlist.Add(structInfo);

                    temp = temp.Remove(0, m_StartIndex);
                }

                if (tagIndex >= m_EndTag.Length)
                {
                    UnityEngine.Debug.LogError("The m_StartTag length is not Equals m_EndTag length !!!, the m_StartTag length is : " + m_StartTag.Length + "      the m_EndTag length is : " + m_EndTag.Length);
                    return;
                }

                // temp now starts with the start tag, so the end tag index is above 0 whenever one
                // exists and -1 when the tag is never closed.
                m_EndIndex = temp.IndexOf(m_EndTag[tagIndex]);
                if (m_EndIndex > 0)
                {
                    string startTag = m_StartTag[tagIndex];

                    // The first "]" ends the parameter list: in "[I=1,20,30]coin[/I]" it is at
                    // index 10, so tagParams is "1,20,30".
                    int len = temp.IndexOf("]");
                    if (len < 0)
                    {
                        continue;
                    }

                    string tagParams = temp.Substring(startTag.Length, len - startTag.Length);

                    RichTextStructEx structNew = new RichTextStructEx();

                    structNew.m_Info = string.Empty;

                    bool convertError = false;

                    switch(startTag)
                    {
                        case "[I=":
                            convertError = false;
                            // Parameters are interval, width and height in that order.
                            string[] imgParams = tagParams.Split(',');
                            if (imgParams.Length == 3)
                            {
                                structNew.m_RichImgPram.m_ImgInterval = ConvertStringToInt(imgParams[0], 0, ref convertError);
                                structNew.m_RichImgPram.m_ImgWidth = ConvertStringToInt(imgParams[1], 0, ref convertError);
                                structNew.m_RichImgPram.m_ImgHeight = ConvertStringToInt(imgParams[2], 0, ref convertError);

                                // m_Hight records the tallest image that exceeds one line
                                // (fontSize + spacingY). It later widens the line spacing of the
                                // whole label so that tall icons do not overlap the next line. It
                                // is reset in Reset, so each refresh starts again from 0.
                                if (structNew.m_RichImgPram.m_ImgHeight > fontSize + spacingY && structNew.m_RichImgPram.m_ImgHeight > m_Hight)
                                {
                                    m_Hight = structNew.m_RichImgPram.m_ImgHeight;
                                }
                            }
                            else
                            {
                                // Without exactly three parameters, the three-character start tag
                                // is kept as plain text and parsing resumes right after it.
                                structNew.m_Info = temp.Substring(0, startTag.Length);
                                structNew.m_Type = UIRichLabel.RichTextInfoType.Text;
                                m_RichTextExlist.Add(structNew);
                                temp = temp.Remove(0, startTag.Length);
                                continue;
                            }

                            structNew.m_Type = RichTextInfoType.Sprite;
                            break;
                        case "[A=":
                            convertError = false;
                            // Same layout and parsing rules as images: interval, width, height.
                            string[] animParams = tagParams.Split(',');
                            if (animParams.Length == 3)
                            {
                                structNew.m_RichImgPram.m_ImgInterval = ConvertStringToInt(animParams[0], 0, ref convertError);
                                structNew.m_RichImgPram.m_ImgWidth = ConvertStringToInt(animParams[1], 0, ref convertError);
                                structNew.m_RichImgPram.m_ImgHeight = ConvertStringToInt(animParams[2], 0, ref convertError);

                                if (structNew.m_RichImgPram.m_ImgHeight > fontSize + spacingY && structNew.m_RichImgPram.m_ImgHeight > m_Hight)
                                {
                                    m_Hight = structNew.m_RichImgPram.m_ImgHeight;
                                }
                            }
                            else
                            {
                                structNew.m_Info = temp.Substring(0, startTag.Length);
                                structNew.m_Type = UIRichLabel.RichTextInfoType.Text;
                                m_RichTextExlist.Add(structNew);
                                temp = temp.Remove(0, startTag.Length);
                                continue;
                            }

                            structNew.m_Type = RichTextInfoType.Animation;
                            break;
                    }

                    // The image name is everything between the "]" and the end tag: "coin" in the
                    // example above.
                    structNew.m_RichImgPram.m_ImgInfo = temp.Substring(len + 1, m_EndIndex - len - 1);

                    m_RichTextExlist.Add(structNew);
                    // Removes through the end tag. "Hi [I=1,20,30]coin[/I]!" thus yields Text "Hi
                    // ", a Sprite for "coin" and then Text "!".
                    temp = temp.Remove(0, m_EndIndex + m_EndTag[tagIndex].Length);                
                }
                else
                {
                    // A start tag with no matching end tag is kept as literal text and scanning
                    // continues after it.
                    string startTag = m_StartTag[tagIndex];

                    RichTextStructEx structNew = new RichTextStructEx();

                    string tagText = temp.Substring(0, startTag.Length);

                    structNew.m_Info = tagText;
                    structNew.m_Type = UIRichLabel.RichTextInfoType.Text;

                    m_RichTextExlist.Add(structNew);
                    temp = temp.Remove(0, startTag.Length);
                }
            }
            else
            {
                // No tag left: the remainder becomes one Text entry and the loop ends.
                RichTextStructEx structInfo = new RichTextStructEx();

                structInfo.m_Info = temp;
                structInfo.m_Type = UIRichLabel.RichTextInfoType.Text;

                m_RichTextExlist.Add(structInfo);

                temp = temp.Remove(0, temp.Length);
            }
        }
    }

    /// <summary>
    /// 遍历查询是否包含开始标签 并记录开始第几个tag
    /// </summary>
    /// <param name="str"></param>
    /// <param name="startIndex"></param>
    /// <param name="tagIndex"></param>
    /// <returns></returns>
    private bool AnalyzeTag(string str, ref int startIndex, ref int tagIndex)
    {
        bool bResult = false;

        int index = 0;

        // Starts at str.Length, so with no tag the out value is the string length and the result
        // is false.
        startIndex = str.Length;

        for (int i = 0; i < m_StartTag.Length; ++i)
        {
            index = str.IndexOf(m_StartTag[i]);

            // Keeps the smallest index over all start tags: in "ab[A=x][I=y" it finds 2 with
            // tagIndex 0.
            if (index >= 0 && startIndex >= index)
            {
                startIndex = index;
                tagIndex = i;
                bResult = true;
            }
        }

        return bResult;
    }

    /// <summary>
    /// String 转成 int
    /// </summary>
    /// <param name="text"></param>
    /// <param name="defaultValue"></param>
    /// <param name="convertError"></param>
    /// <returns></returns>
    public int ConvertStringToInt(string text, int defaultValue, ref bool convertError)
    {
        try
        {
            int result = 0;
            try
            {
                // Convert.ToInt32 turns null into 0. A string that fails to parse is caught here,
                // and result stays 0.
                result = System.Convert.ToInt32(text);                
            }
            catch (System.Exception)
            {               
            }

            return result;
        }
        catch
        {
            convertError = true;
            return defaultValue;
        }
    }

    /// <summary>
    /// 一次性显示所有文本
    /// </summary>
    private void CreateAllEx()
    {
        // Nothing is drawn without the container; Reset normally ensures it.
        if(mObjectNodes == null)
        {
            return;
        }        

        // All text goes into one label; images and animations are separate objects overlaid on it.
        GameObject goTemp = CreateLabelNode(mObjectNodes);
        if (goTemp == null)
        {
            return;
        }

        goTemp.SetActive(true);
        UILabel labelFirst = goTemp.GetComponent<UILabel>();
        if (labelFirst == null)
        {
            labelFirst = goTemp.AddComponent<UILabel>();
        }

        // Applies every display setting, including the widened spacingY when m_Hight is set,
        // before any measurement so the measured lines match the drawn ones.
        SetLabelInfoEx(labelFirst);
        
        m_LabelList.Add(labelFirst);

        // These locals shadow the width and height properties for the rest of this method; they
        // hold the last line's width and the text block's height.
        float height = 0f;
        float width = 0f;
        StringBuilder sbTemp = new StringBuilder();
        for (int i = 0; i < m_RichTextExlist.Count; ++i)
        {
            if(m_RichTextExlist[i] == null)
            {
                continue;
            }

            if(m_RichTextExlist[i].m_Type == RichTextInfoType.Text)
            {               
                sbTemp.Append(m_RichTextExlist[i].m_Info);
            }
            else if (m_RichTextExlist[i].m_Type == RichTextInfoType.Sprite)
            {
                // Measures the label text as built so far: width gets the last line's width and
                // height the block height. The call also records the image's line number.
                GetLabelHeightAndWidth(labelFirst.text, ref width, ref height, RichTextInfoType.Sprite);

                CreateSpriteEx(width, height, ref sbTemp, m_RichTextExlist[i].m_RichImgPram);
            }
            else if (m_RichTextExlist[i].m_Type == RichTextInfoType.Animation)
            {
                GetLabelHeightAndWidth(labelFirst.text, ref width, ref height, RichTextInfoType.Animation);

                CreateAnimationEx(width, height, ref sbTemp, m_RichTextExlist[i].m_RichImgPram);
            }

            // The label text is refreshed after every entry so the next measurement includes
            // earlier placeholders and line breaks.
            labelFirst.text = sbTemp.ToString();
        }

        // A collider sized to the printed text lets the label receive NGUI input events.
        BoxCollider boxCollider = goTemp.GetComponent<BoxCollider>();
        if(boxCollider == null)
        {
            boxCollider = goTemp.AddComponent<BoxCollider>();
        }

        // The collider is centered on the printed area relative to the pivot: for TopLeft with a
        // 200 by 60 printed size the center is (100, -30).
        switch (pivot)
        {
            case UIWidget.Pivot.TopLeft:
                boxCollider.center = new Vector3(labelFirst.printedSize.x/2f, -labelFirst.printedSize.y/2f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.Top:
                boxCollider.center = new Vector3(0, -labelFirst.printedSize.y / 2f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.TopRight:
                boxCollider.center = new Vector3(-labelFirst.printedSize.x / 2f, -labelFirst.printedSize.y / 2f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.Left:
                boxCollider.center = new Vector3(labelFirst.printedSize.x / 2f,0f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.Center:
                boxCollider.center = new Vector3(0, 0f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.Right:
                boxCollider.center = new Vector3(-labelFirst.printedSize.x / 2f, 0f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.BottomLeft:
                boxCollider.center = new Vector3(labelFirst.printedSize.x / 2f, labelFirst.printedSize.y / 2f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.Bottom:
                boxCollider.center = new Vector3(0, labelFirst.printedSize.y / 2f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
            case UIWidget.Pivot.BottomRight:
                boxCollider.center = new Vector3(-labelFirst.printedSize.x / 2f, labelFirst.printedSize.y / 2f);
                boxCollider.size = new Vector3(labelFirst.printedSize.x, labelFirst.printedSize.y);
                break;
        }

        // Added to the label object, which carries the collider.
        UIRichLabelOnClickEvent onClickEvent = goTemp.GetComponent<UIRichLabelOnClickEvent>();
        if(onClickEvent == null)
        {
            onClickEvent = goTemp.AddComponent<UIRichLabelOnClickEvent>();
        }

        mPrintedSize = new Vector2(labelFirst.printedSize.x, labelFirst.printedSize.y);

        if(cancelDragIfFits)
        {
            SetScrollView(mPrintedSize);
            // Here height is the local from the measurement loop, not the height property.
            if (mPrintedSize.y > height)
            {
                UIDragScrollView dragScrollView = goTemp.GetComponent<UIDragScrollView>();
                if (dragScrollView == null)
                {
                    dragScrollView = goTemp.AddComponent<UIDragScrollView>();
                }

                dragScrollView.scrollView = scrollView;   
            }
        }
       

        // Sort runs last because it needs the final text and printed height to shift the images.
        Sort(sbTemp.ToString(), labelFirst.printedSize.y);
    }

    /// <summary>
    /// 设置最后一行的高度
    /// </summary>
    /// <param name="label"></param>
    /// <param name="value"></param>
    /// <param name="ss"></param>
    /// <param name="pram"></param>
    private void SetLastLineHeight(UILabel label, string value, ref StringBuilder ss, RichImgPram pram)
    {
        if (label == null || pram == null)
        {
            return;
        }

        // IsFirstLine runs before GetLastLineLength, so it compares against tempStr from an
        // earlier measurement.
        bool firstLine = IsFirstLine(label, value);
        int length = 0;
        GetLastLineLength(label, value, ref length);

        // Lines the image spans, rounded up: with fontSize 16 and spacingY 4, a height of 45 gives
        // 45 / 20 = 2 with remainder 5, so 3 rows.
        int rowNum = 0;
        if (pram.m_ImgHeight > 0)
        {
            if (pram.m_ImgHeight % (fontSize + spacingY) > 0)
            {
                rowNum = pram.m_ImgHeight / (fontSize + spacingY) + 1;
            }
            else
            {
                rowNum = pram.m_ImgHeight / (fontSize + spacingY);
            }
        }

        string temp = ss.ToString();

        // Leaves the text unchanged when it is shorter than the last line length.
        if(temp.Length < length)
        {         
            return;
        }

        // Inserts the two-character sequence backslash-n before the last line; the measuring loops
        // treat it like a newline. The first line gets one insertion fewer.
        if (firstLine)
        {
            for (int i = 0; i < rowNum - 1; ++i)
            {
                temp = temp.Insert(temp.Length - length, "\\n");
            }
        }
        else
        {
            for (int i = 0; i < rowNum; ++i)
            {
                temp = temp.Insert(temp.Length - length, "\\n");
            }
        }

        ss.Remove(0, ss.Length);       
        ss.Append(temp);
    }

    private bool IsFirstLine(UILabel label, string value)
    {
        if(label == null)
        {
            return false;
        }

        // Sets the label text and reads NGUI's processedText for it; the result depends on whether
        // tempStr is longer than that.
        label.text = value;
        sbstr = label.processedText;

        if (tempStr.Length > sbstr.Length)
        {
            return false;
        }

        return true;
    }

    private void GetLastLineLength(UILabel label, string value, ref int lastLineLength)
    {
        if (label == null)
        {
            return;
        }

        // Recursive: when processedText is shorter than the input, that many leading characters
        // are dropped and the rest is measured again. The final remainder's length is the result.
        lastLineLength = 0;
        
        tempStr = value;
        label.text = value;
        sbstr = label.processedText;

        if (tempStr.Length > sbstr.Length)
        {
            tempStr = tempStr.Remove(0, sbstr.Length);
            GetLastLineLength(label, tempStr,ref lastLineLength);
        }
        else
        {
            lastLineLength = tempStr.Length;
        }
    }    

    private void SetScrollView(Vector2 printedSize)
    {
        if (mObjectNodes == null)
            return;

        panel = mObjectNodes.GetComponent<UIPanel>();
        // A panel is added only when the content is taller than the height property; an existing
        // panel is always reconfigured.
        if (panel == null && printedSize.y > height)
        {
            panel = mObjectNodes.AddComponent<UIPanel>();
        }

        if (panel == null)
        {
            return;
        }

        // Soft clipping with zero softness gives a hard-edged window of width by height.
        panel.clipping = UIDrawCall.Clipping.SoftClip;

        panel.clipOffset = new Vector2(0f,0f);

        // The clip rect is centered relative to the pivot. With integer division, TopLeft at 200
        // by 100 gives center (100, -50), and a width of 101 gives an x of 50.
        switch (pivot)
        {
            case UIWidget.Pivot.TopLeft:
                panel.baseClipRegion = new Vector4(width / 2, -height / 2, width, height); 
                break;
            case UIWidget.Pivot.Top:
                panel.baseClipRegion = new Vector4(0, -height / 2, width, height); 
                break;
            case UIWidget.Pivot.TopRight:
                panel.baseClipRegion = new Vector4(-width / 2, -height / 2, width, height); 
                break;
            case UIWidget.Pivot.Left:
                panel.baseClipRegion = new Vector4(width / 2, 0, width, height); 
                break;
            case UIWidget.Pivot.Center:
                panel.baseClipRegion = new Vector4(0, 0, width, height); 
                break;
            case UIWidget.Pivot.Right:
                panel.baseClipRegion = new Vector4(-width / 2, 0, width, height); 
                break;
            case UIWidget.Pivot.BottomLeft:
                panel.baseClipRegion = new Vector4(width / 2, height / 2, width, height); 
                break;
            case UIWidget.Pivot.Bottom:
                panel.baseClipRegion = new Vector4(0, height / 2, width, height); 
                break;
            case UIWidget.Pivot.BottomRight:
                panel.baseClipRegion = new Vector4(-width / 2, height / 2, width, height); 
                break;
        }

        panel.clipSoftness = new Vector2(0f, 0f);

        scrollView = mObjectNodes.GetComponent<UIScrollView>();
        if (scrollView == null)
        {
            scrollView = mObjectNodes.AddComponent<UIScrollView>();
        }

        // Vertical-only scrolling, to suit text that grows downward under ResizeHeight.
        scrollView.movement = UIScrollView.Movement.Vertical;
    }

    /// <summary>
    /// 根据文本 切割文本，得到行数
    /// </summary>
    /// <param name="plainText"></param>
    /// <param name="h"></param>
    private void Sort(string plainText, float h)
    {
        // Color and markup tags are stripped so only visible characters are measured.
        plainText = RemoveTagValue(plainText);

        UIFont bitmapFont = mFont;
        if (bitmapFont == null)
            return;

        // Collects one width per line so each image can be shifted by the width of its own line.
        List<float> lineWidths = new List<float>();
        int lineWidth = 0;
        int lineCount = 1;
        int prev = 0;

        // Requests the glyphs so GetCharacterInfo can answer. When the font has no rebuild
        // callback, MarkAsChanged is installed just for the request and removed afterwards.
        if (bitmapFont.isDynamic && bitmapFont.dynamicFont != null)
        {
            // Automatically request characters from the font
            if (bitmapFont.dynamicFont.textureRebuildCallback != null)
            {
                bitmapFont.dynamicFont.RequestCharactersInTexture(plainText, fontSize, fontStyle);
            }
            else
            {
                bitmapFont.dynamicFont.textureRebuildCallback = new Font.FontTextureRebuildCallback(bitmapFont.MarkAsChanged);
                bitmapFont.dynamicFont.RequestCharactersInTexture(plainText, fontSize, fontStyle);
                bitmapFont.dynamicFont.textureRebuildCallback = null;
            }
        }

        if (bitmapFont.isDynamic)
        {
            for (int i = 0; i < plainText.Length; i++)
            {
                char index = plainText[i];

                CharacterInfo charInfo;

                int charWidth = 0;

                bool bDuCee = false;	// 设置该文本是否是独立的

                // Characters the font can't describe are skipped and add no width.
                if (bitmapFont.dynamicFont.GetCharacterInfo(index, out charInfo, fontSize, fontStyle))
                {
                    // A real tab or the two characters backslash-t count as two finalSize widths
                    // and are marked standalone.
                    if (index == '\t')
                    {
                        bDuCee = true;
                        charWidth = NGUIText.finalSize * 2;
                    }
                    else if (index == '\\' && plainText.Length > (i + 1) && plainText[i + 1] == 't')
                    {
                        i++;
                        bDuCee = true;
                        charWidth = NGUIText.finalSize * 2;
                    }
                    else if (index == '\n')
                    {
                        // A real newline or the two characters backslash-n close the current line
                        // and start the next at width 0.
                        lineWidths.Add(lineWidth);
                        charWidth = 0;
                        lineCount++;
                        lineWidth = 0;
                        bDuCee = false;
                    }
                    else if (index == '\\' && plainText.Length > (i + 1) && plainText[i + 1] == 'n')
                    {
                        lineWidths.Add(lineWidth);
                        i++;
                        charWidth = 0;
                        lineCount++;
                        lineWidth = 0;
                        bDuCee = false;
                    }
                    else
                    {
                        charWidth = Mathf.RoundToInt(charInfo.width);
                        bDuCee = false;
                    }
                }
                else
                {
                    continue;
                }

                // Wrapping: with width 100, lineWidth 90 and a glyph of 15, the line closes at 90
                // and the next starts at 15. A standalone tab instead records a full line of width
                // and starts the next at 0.
                if (lineWidth + charWidth > width && width > 0)
                {
                    if (bDuCee)
                    {
                        lineWidths.Add(width);
                        lineWidth = 0;
                        lineCount++;
                    }
                    else
                    {
                        lineWidths.Add(lineWidth);
                        lineCount++;
                        lineWidth = charWidth;
                    }
                }
                else
                {
                    lineWidth += charWidth;
                }
            }
        }
        else
        {
            for (int j = 0; j < plainText.Length; j++)
            {
                char ch = plainText[j];
                bool bDuCee = false;	// 设置该文本是否是独立的
                BMGlyph bmGlyph = null;

                bmGlyph = bitmapFont.bmFont.GetGlyph(ch);

                if (bmGlyph != null)
                {
                    int glyphWidth;

                    if (ch == '\t')
                    {
                        bDuCee = true;
                        glyphWidth = NGUIText.finalSize * 2;
                    }
                    else if (ch == '\\' && plainText.Length > (j + 1) && plainText[j + 1] == 't')
                    {
                        j++;
                        bDuCee = true;
                        glyphWidth = NGUIText.finalSize * 2;
                    }
                    else if (ch == '\n')
                    {
                        bDuCee = false;
                        lineWidths.Add(lineWidth);
                        glyphWidth = 0;
                        lineCount++;
                        lineWidth = 0;
                    }
                    else if (ch == '\\' && plainText.Length > (j + 1) && plainText[j + 1] == 'n')
                    {
                        bDuCee = false;
                        lineWidths.Add(lineWidth);
                        j++;
                        glyphWidth = 0;
                        lineCount++;
                        lineWidth = 0;
                    }
                    else
                    {
                        bDuCee = false;
                        // Bitmap glyphs add kerning against the previous character; prev advances
                        // only when the glyph fits on the current line.
                        glyphWidth = ((prev != 0) ? (bmGlyph.advance + bmGlyph.GetKerning(prev)) : bmGlyph.advance);
                    }

                    if (lineWidth + glyphWidth > width && width > 0)
                    {
                        if (bDuCee)
                        {
                            lineWidths.Add(width);
                            lineWidth = 0;
                            lineCount++;
                        }
                        else
                        {
                            lineWidths.Add(lineWidth);
                            lineCount++;
                            lineWidth = glyphWidth;
                        }
                    }
                    else
                    {
                        lineWidth += glyphWidth;
                        prev = ch;
                    }
                }
            }
        }

        // The last line is added here, so lineWidths always holds at least one entry.
        lineWidths.Add(lineWidth);
        mPrintLineCount = lineWidths.Count;

        if (m_SpriteList != null && m_SpriteRowNum != null)
        {
            for (int i = 0; i < m_SpriteList.Count; ++i )
            {
                if(m_SpriteList[i] == null)
                {
                    continue;
                }

                if(i >= m_SpriteRowNum.Count)
                {
                    continue;
                }

                // Sprites without a recorded line, or whose line lies beyond the measured ones,
                // keep their position.
                if(m_SpriteRowNum[i] - 1 >= lineWidths.Count)
                {
                    continue;
                }

                Vector3 pos = m_SpriteList[i].transform.localPosition;

                // Sprites were placed as if the pivot were TopLeft, so this shift moves them into
                // the pivot's frame. With Center, line width 120, sprite at (50, -20) and h 60,
                // the new position is (-10, 10).
                switch (pivot)
                {
                    case UIWidget.Pivot.TopLeft:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
                        break;
                    case UIWidget.Pivot.Top:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_SpriteRowNum[i] - 1] / 2f, pos.y, pos.z);
                        break;
                    case UIWidget.Pivot.TopRight:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_SpriteRowNum[i] - 1], pos.y, pos.z);
                        break;
                    case UIWidget.Pivot.Left:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x, pos.y + h / 2f, pos.z);
                        break;
                    case UIWidget.Pivot.Center:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_SpriteRowNum[i] - 1] / 2f, pos.y + h / 2f, pos.z);
                        break;
                    case UIWidget.Pivot.Right:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_SpriteRowNum[i] - 1], pos.y + h / 2f, pos.z);
                        break;
                    case UIWidget.Pivot.BottomLeft:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x, pos.y + h, pos.z);
                        break;
                    case UIWidget.Pivot.Bottom:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_SpriteRowNum[i] - 1] / 2f, pos.y + h, pos.z);
                        break;
                    case UIWidget.Pivot.BottomRight:
                        m_SpriteList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_SpriteRowNum[i] - 1], pos.y + h, pos.z);
                        break;
                }
            }
        }

        // Same pivot shift as the sprites, using each animation's own recorded line.
        if (m_SpriteAnimationList != null && m_AnimationRowNum != null)
        {
            for (int i = 0; i < m_SpriteAnimationList.Count; ++i)
            {
                if (m_SpriteAnimationList[i] == null)
                {
                    continue;
                }

                if(i >= m_AnimationRowNum.Count)
                {
                    continue;
                }

                if(m_AnimationRowNum[i] - 1 >= lineWidths.Count)
                {
                    continue;
                }

                Vector3 pos = m_SpriteAnimationList[i].transform.localPosition;

                switch (pivot)
                {
                    case UIWidget.Pivot.TopLeft:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x, pos.y, pos.z);
                        break;
                    case UIWidget.Pivot.Top:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_AnimationRowNum[i] - 1] / 2f, pos.y, pos.z);
                        break;
                    case UIWidget.Pivot.TopRight:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_AnimationRowNum[i] - 1], pos.y, pos.z);
                        break;
                    case UIWidget.Pivot.Left:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x, pos.y + h / 2f, pos.z);
                        break;
                    case UIWidget.Pivot.Center:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_AnimationRowNum[i] - 1] / 2f, pos.y + h / 2f, pos.z);
                        break;
                    case UIWidget.Pivot.Right:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_AnimationRowNum[i] - 1], pos.y + h / 2f, pos.z);
                        break;
                    case UIWidget.Pivot.BottomLeft:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x, pos.y + h, pos.z);
                        break;
                    case UIWidget.Pivot.Bottom:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_AnimationRowNum[i] - 1] / 2f, pos.y + h, pos.z);
                        break;
                    case UIWidget.Pivot.BottomRight:
                        m_SpriteAnimationList[i].transform.localPosition = new Vector3(pos.x - lineWidths[m_AnimationRowNum[i] - 1], pos.y + h, pos.z);
                        break;
                }
            }
        }
    }

    /// <summary>
    /// 根据纯文字 切割行数 得到高度 宽度
    /// </summary>
    /// <param name="plainText"></param>
    /// <param name="w"></param>
    /// <param name="h"></param>
    private void GetLabelHeightAndWidth(string plainText, ref float w, ref float h, RichTextInfoType type)
    {
        UIFont bitmapFont = mFont;
        // Without a UIFont it returns before touching w and h, so the caller's values stand and no
        // line number is recorded.
        if (bitmapFont == null)
            return;

        // Tags are stripped first, so color tags and the placeholder color wrappers add no width.
        plainText = RemoveTagValue(plainText);

        w = 0f;
        h = 0f;        

        // The walk below follows the same wrapping rules as Sort, but keeps only the current
        // line's width and the line count.
        int lineCount = 1;
        int prev = 0;

        if (bitmapFont.isDynamic && bitmapFont.dynamicFont != null)
        {

            // Automatically request characters from the font
            if (bitmapFont.dynamicFont.textureRebuildCallback != null)
            {
                bitmapFont.dynamicFont.RequestCharactersInTexture(plainText, fontSize, fontStyle);
            }
            else
            {
                bitmapFont.dynamicFont.textureRebuildCallback = new Font.FontTextureRebuildCallback(bitmapFont.MarkAsChanged);
                bitmapFont.dynamicFont.RequestCharactersInTexture(plainText, fontSize, fontStyle);
                bitmapFont.dynamicFont.textureRebuildCallback = null;
            }
        }

        for (int i = 0; i < plainText.Length; ++i)
        {
            char ch = plainText[i];

            if (bitmapFont.isDynamic)
            {
                CharacterInfo charInfo;

                int charWidth = 0;

                bool bDuCee = false;	// 设置该文本是否是独立的

                if (bitmapFont.dynamicFont.GetCharacterInfo(ch, out charInfo, fontSize, fontStyle))
                {
                    if (ch == '\t')
                    {
                        bDuCee = true;
                        charWidth = NGUIText.finalSize * 2;
                    }
                    else if (ch == '\\' && plainText.Length > (i + 1) && plainText[i + 1] == 't')
                    {
                        i++;
                        bDuCee = true;
                        charWidth = NGUIText.finalSize * 2;
                    }
                    else if (ch == '\n')
                    {
                        charWidth = 0;
                        lineCount++;
                        w = 0f;
                        bDuCee = false;
                    }
                    else if (ch == '\\' && plainText.Length > (i + 1) && plainText[i + 1] == 'n')
                    {
                        i++;
                        charWidth = 0;
                        lineCount++;
                        w = 0;
                        bDuCee = false;
                    }
                    else
                    {
                        charWidth = Mathf.RoundToInt(charInfo.width);
                        bDuCee = false;
                    }
                }
                else
                {
                    continue;
                }

                // Wrapping resets w, so at the end w holds the width of the last line, which is
                // where the next image starts.
                if (w + charWidth > width && width > 0)
                {
                    if (bDuCee)
                    {
                        w = 0;
                        lineCount++;
                    }
                    else
                    {
                        lineCount++;
                        w = charWidth;
                    }
                }
                else
                {
                    w = w + charWidth;
                }
            }
            else
            {
                bool bDuCee = false;	// 设置该文本是否是独立的
                BMGlyph bmGlyph = null;

                bmGlyph = bitmapFont.bmFont.GetGlyph(ch);

                if (bmGlyph != null)
                {
                    int charWidth;

                    if (ch == '\t')
                    {
                        bDuCee = true;
                        charWidth = NGUIText.finalSize * 2;
                    }
                    else if (ch == '\\' && plainText.Length > (i + 1) && plainText[i + 1] == 't')
                    {
                        i++;
                        bDuCee = true;
                        charWidth = NGUIText.finalSize * 2;
                    }
                    else if (ch == '\n')
                    {
                        bDuCee = false;
                        charWidth = 0;
                        lineCount++;
                        w = 0f;
                    }
                    else if (ch == '\\' && plainText.Length > (i + 1) && plainText[i + 1] == 'n')
                    {
                        i++;
                        bDuCee = false;
                        charWidth = 0;
                        lineCount++;
                        w = 0f;
                    }
                    else
                    {
                        bDuCee = false;
                        charWidth = ((prev != 0) ? (bmGlyph.advance + bmGlyph.GetKerning(prev)) : bmGlyph.advance);
                    }

                    if (w + charWidth > width && width > 0)
                    {
                        if (bDuCee)
                        {
                            w = 0;
                            lineCount++;
                        }
                        else
                        {
                            lineCount++;
                            w = charWidth;
                        }
                    }
                    else
                    {
                        w = w + charWidth;
                        prev = ch;
                    }
                }
            }
        }

        // The pitch must match SetLabelInfoEx. With fontSize 20, spacingY 4 and three lines, h =
        // 60 + 2 * 4 = 68; with m_Hight 32 it is 60 + 2 * 12 = 84.
        if(m_Hight > fontSize + spacingY)
        {
            //减去一行的多增加的行距
            h = fontSize * lineCount + (lineCount - 1) * (m_Hight - fontSize);
        }
        else
        {
            //减去一行的多增加的行距
            h = fontSize * lineCount + (lineCount - 1) * spacingY;
        }



        // Records the 1-based line the next image sits on; Sort later indexes lineWidths with this
        // value minus one.
        if(type == RichTextInfoType.Sprite)
        {
            m_SpriteRowNum.Add(lineCount);
        }
        else if (type == RichTextInfoType.Animation)
        {
            m_AnimationRowNum.Add(lineCount);
        }
    }

    /// <summary>
    /// 去除参数标注
    /// </summary>
    /// <param name="plainText"></param>
    /// <returns></returns>
    private string RemoveTagValue(string plainText)
    {
        if(string.IsNullOrEmpty(plainText))
        {
            return plainText;
        }

        string sixCharTag = string.Empty;
        string fiveCharTag = string.Empty;
        string fourCharTag = string.Empty;
        string threeCharTag = string.Empty;

        int startIndex = 0;

        // Strips recognized tags at the first "[" again and again. It stops at the first "[" that
        // is not a recognized tag, leaving that bracket and everything after it unchanged.
        while (plainText.Length > 0)
        {
            startIndex = plainText.IndexOf("[");

            if (startIndex == -1)
            {
                break;
            }

            // A ten-character "[RRGGBBAA]" tag counts only if parsing and re-encoding gives the
            // same uppercase hex, so a bracketed word of that length survives.
            if (plainText.Length >= startIndex + 10)
            {
                if (plainText[startIndex + 9] == ']')
                {
                    Color color = NGUIText.ParseColor32(plainText, startIndex + 1);
                    if (NGUIText.EncodeColor32(color) == plainText.Substring(startIndex + 1, 8).ToUpper())
                    {
                        plainText = plainText.Remove(startIndex, 10);
                        continue;
                    }
                }
            }


            // The same round-trip check for an eight-character "[RRGGBB]" tag.
            if (plainText.Length >= startIndex + 8)
            {
                if (plainText[startIndex + 7] == ']')
                {
                    Color color = NGUIText.ParseColor24(plainText, startIndex + 1);
                    if (NGUIText.EncodeColor24(color) == plainText.Substring(startIndex + 1, 6).ToUpper())
                    {
                        plainText = plainText.Remove(startIndex, 8);
                        continue;
                    }
                }
            }

            if (plainText.Length >= startIndex + 6)
            {
                // "[url=...]" is removed up to its closing "]".
                if (plainText[startIndex + 1] == 'u' && plainText[startIndex + 2] == 'r' && plainText[startIndex + 3] == 'l' && plainText[startIndex + 4] == '=')
                {
                    int urlEnd = plainText.IndexOf(']', startIndex + 4);
                    if (urlEnd != -1)
                    {
                        plainText = plainText.Remove(startIndex, urlEnd - startIndex + 1);
                        continue;
                    }
                }

                // Six-character closing tags.
                if (plainText[startIndex + 5] == ']')
                {
                    sixCharTag = plainText.Substring(startIndex, 6);

                    switch (sixCharTag)
                    {
                        case "[/sub]":
                        case "[/sup]":
                        case "[/url]":
                            plainText = plainText.Remove(startIndex, 6);
                            continue;
                    }
                }
            }

            // Five-character opening tags.
            if (plainText.Length >= startIndex + 5 && plainText[startIndex + 4] == ']')
            {
                fiveCharTag = plainText.Substring(startIndex, 5);
                switch (fiveCharTag)
                {
                    case "[sub]":
                    case "[sup]":
                        plainText = plainText.Remove(startIndex, 5);
                        continue;
                }
            }

            if (plainText.Length >= startIndex + 4)
            {
                // Four-character closing tags, including the custom [/S], [/I], [/A] and [/E].
                if (plainText[startIndex + 3] == ']')
                {
                    fourCharTag = plainText.Substring(startIndex, 4);
                    switch (fourCharTag)
                    {
                        case "[/b]":
                        case "[/i]":
                        case "[/u]":
                        case "[/s]":
                        case "[/c]":
                        case "[/S]":
                        case "[/I]":
                        case "[/A]":
                        case "[/E]":
                            plainText = plainText.Remove(startIndex, 4);
                            continue;
                    }
                }

                // Custom opening tags [S=..], [E=..], [I=..] and [A=..] are removed through their
                // first "]".
                if (plainText[startIndex + 1] == 'S' && plainText[startIndex + 2] == '=')
                {
                    int index = plainText.IndexOf(']', startIndex + 2);
                    if (index != -1)
                    {
                        plainText = plainText.Remove(startIndex, index - startIndex + 1);
                        continue;
                    }
                }

                if (plainText[startIndex + 1] == 'E' && plainText[startIndex + 2] == '=')
                {
                    int index = plainText.IndexOf(']', startIndex + 2);
                    if (index != -1)
                    {
                        plainText = plainText.Remove(startIndex, index - startIndex + 1);
                        continue;
                    }
                }

                if (plainText[startIndex + 1] == 'I' && plainText[startIndex + 2] == '=')
                {
                    int index = plainText.IndexOf(']', startIndex + 2);
                    if (index != -1)
                    {
                        plainText = plainText.Remove(startIndex, index - startIndex + 1);
                        continue;
                    }
                }

                if (plainText[startIndex + 1] == 'A' && plainText[startIndex + 2] == '=')
                {
                    int index = plainText.IndexOf(']', startIndex + 2);
                    if (index != -1)
                    {
                        plainText = plainText.Remove(startIndex, index - startIndex + 1);
                        continue;
                    }
                }
            }

            // Three-character NGUI formatting tags and the color pop "[-]".
            if (plainText.Length >= startIndex + 3 && plainText[startIndex + 2] == ']')
            {
                threeCharTag = plainText.Substring(startIndex, 3);
                switch (threeCharTag)
                {
                    case "[b]":
                    case "[i]":
                    case "[u]":
                    case "[s]":
                    case "[c]":
                    case "[-]":
                        plainText = plainText.Remove(startIndex, 3);
                        continue;
                }
            }

            break;
        }

        return plainText;
    }

    /// <summary>
    /// 创建一个label 多个文本用一个label显示
    /// </summary>
    /// <param name="label"></param>
    private void SetLabelInfoEx(UILabel label)
    {
        if (label == null)
        {
            return;
        }


        label.name = "label";
        label.depth = depth + 1;
        // ResizeHeight lets the label grow downward to fit every line; the widget's own
        // overflowMethod is not used here.
        label.overflowMethod = UILabel.Overflow.ResizeHeight;
        label.maxLineCount = 0;
        label.color = color;        
        label.applyGradient = applyGradient;
        label.gradientTop = gradientTop;
        label.gradientBottom = gradientBottom;
        label.bitmapFont = bitmapFont;

        label.width = width;
        label.height = height;
        label.fontSize = fontSize;
        label.fontStyle = fontStyle;
        label.alignment = NGUIText.Alignment.Automatic;
        label.effectStyle = effectStyle;
        label.effectColor = effectColor;
        label.effectDistance = effectDistance;

        label.spacingX = spacingX;

        // A tall image widens every line: with fontSize 20 and m_Hight 32, spacingY becomes 12,
        // giving a line pitch of 32, which GetLabelHeightAndWidth assumes too.
        if (m_Hight > fontSize + spacingY)
        {
            label.spacingY = m_Hight - fontSize;
        }
        else
        {
            label.spacingY = spacingY;
        }

        label.pivot = pivot;

        // The label sits at the container origin, which is what the image offsets are computed
        // against.
        label.transform.localPosition = Vector3.zero;
        label.transform.localRotation = Quaternion.Euler(Vector3.zero);
        label.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// 创建精灵 
    /// </summary>
    /// <param name="w"></param>
    /// <param name="h"></param>
    /// <param name="ss"></param>
    /// <param name="pram"></param>
    private void CreateSpriteEx(float w, float h, ref StringBuilder ss, RichImgPram pram)
    {
        // Takes a pooled sprite first; a null result (no container) means the image is skipped.
        GameObject goTemp = CreateSpriteNode(mObjectNodes);
        if (goTemp == null)
        {
            return;
        }

        goTemp.name = "Sprite";
        goTemp.SetActive(true);
        UISlicedSprite sprite = goTemp.GetComponent<UISlicedSprite>();
        if (sprite == null)
        {
            sprite = goTemp.AddComponent<UISlicedSprite>();
        }

        sprite.depth = depth + 1;
        // BottomLeft pivot, so the position set below is the image's bottom-left corner.
        sprite.pivot = UIWidget.Pivot.BottomLeft;

        m_SpriteList.Add(sprite);

        // May assign the atlas at once or later through AtlasLoadComplete, depending on the
        // handler.
        SetSprite(sprite, pram.m_ImgInfo);

        int rowNum = 0;

        if (pram != null)
        {
            // A width or height of 0 sizes the sprite from its atlas image.
            if (pram.m_ImgWidth == 0 || pram.m_ImgHeight == 0)
            {
                sprite.MakePixelPerfect();
            }
            else
            {
                sprite.width = pram.m_ImgWidth;
                sprite.height = pram.m_ImgHeight;                
            }

            // Number of placeholder characters, rounded up: width 40 with fontSize 16 and spacingX
            // 2 gives 40 / 18 = 2 with remainder 4, so 3.
            if (sprite.width > 0)
            {
                if (sprite.width % (fontSize + spacingX) > 0)
                {
                    rowNum = sprite.width / (fontSize + spacingX) + 1;
                }
                else
                {
                    rowNum = sprite.width / (fontSize + spacingX);
                }
            }
        }

        // Placeholders hold the image's space in the text. If the sprite width is 0, none are
        // added and the sprite stays at the container origin.
        string strSpace = "W";
        if (rowNum > 0)
        {
            // When the image doesn't fit on the current line, it goes to x = 0 one line pitch
            // lower, and the text gets a newline followed by its placeholders.
            if (w + pram.m_ImgWidth > width)
            {
                if (m_Hight > fontSize + spacingY)
                {
                    sprite.transform.localPosition = new Vector3(0f, -h + 3f - m_Hight, 0f);
                }
                else
                {
                    sprite.transform.localPosition = new Vector3(0f, -h + 3f - fontSize - spacingY, 0f);
                }

                ss.Append("\n");

                // The color tag has a 00 alpha byte, so the placeholders take up space without
                // showing; "[-]" restores the previous color.
                ss.Append("[ffffff00]");
                for (int i = 0; i < rowNum; ++i)
                {
                    ss.Append(strSpace);
                }
                ss.Append("[-]");
            }
            else
            {
                // Placed at the end of the last line, 3 units above the text block's bottom: with
                // w 50 and h 44 that is (50, -41).
                sprite.transform.localPosition = new Vector3(w, -h + 3f, 0f);

                // If the placeholders would overflow the line, only a newline is appended and the
                // sprite keeps the position just set.
                if (w + rowNum * (fontSize + spacingX) > width)
                {
                    ss.Append("\n");
                }
                else
                {
                    sprite.transform.localPosition = new Vector3(w, -h + 3f, 0f);

                    ss.Append("[ffffff00]");
                    for (int i = 0; i < rowNum; ++i)
                    {
                        ss.Append(strSpace);
                    }
                    ss.Append("[-]");
                }
            }            
        }
    }

    /// <summary>
    /// 创建动画 
    /// </summary>
    /// <param name="w"></param>
    /// <param name="h"></param>
    /// <param name="ss"></param>
    /// <param name="pram"></param>
    private void CreateAnimationEx(float w, float h, ref StringBuilder ss, RichImgPram pram)
    {
        // Pooled animation object first; a null result skips the animation.
        GameObject goTemp = CreateSpriteAnimationNode(mObjectNodes);
        if (goTemp == null)
        {
            return;
        }

        goTemp.name = "Animation";
        goTemp.SetActive(true);

        m_SpriteAnimationList.Add(goTemp);

        UISprite spriteAnimation = goTemp.GetComponent<UISprite>();
        if (spriteAnimation == null)
        {
            spriteAnimation = goTemp.AddComponent<UISprite>();
        }

        spriteAnimation.depth = depth + 1;
        // BottomLeft pivot, as for images, so positions mark the bottom-left corner.
        spriteAnimation.pivot = UIWidget.Pivot.BottomLeft;

        UISpriteAnimation spriteTemp = goTemp.GetComponent<UISpriteAnimation>();
        if (spriteTemp == null)
        {
            spriteTemp = goTemp.AddComponent<UISpriteAnimation>();
        }

        // Assigns atlas and frames before sizing, so a pixel-perfect size can follow from the
        // assigned sprite.
        SetSpriteAnimation(spriteAnimation, spriteTemp, pram.m_ImgInfo, true);

        int rowNum = 0;
        if (pram != null)
        {
            if (pram.m_ImgWidth == 0 || pram.m_ImgHeight == 0)
            {
                spriteAnimation.MakePixelPerfect();
            }
            else
            {
                spriteAnimation.width = pram.m_ImgWidth;
                spriteAnimation.height = pram.m_ImgHeight;
            }

            if (spriteAnimation.width > 0)
            {
                // Placeholder count, rounded up, on the same rule as CreateSpriteEx.
                if (spriteAnimation.width % (fontSize + spacingX) > 0)
                {
                    rowNum = spriteAnimation.width / (fontSize + spacingX) + 1;
                }
                else
                {
                    rowNum = spriteAnimation.width / (fontSize + spacingX);
                }
            }
        }

        string strSpace = "W";
        if (rowNum > 0)
        {
            // On overflow the animation moves to x = 0, one fontSize + spacingY lower. Unlike
            // CreateSpriteEx, no newline is appended before the placeholders.
            if (w + rowNum * (fontSize + spacingX) > width)
            {
                spriteAnimation.transform.localPosition = new Vector3(0f, -h + 3f - fontSize - spacingY, 0f);

                ss.Append("[ffffff00]");
                for (int i = 0; i < rowNum; ++i)
                {
                    ss.Append(strSpace);
                }
                ss.Append("[-]");
            }
            else
            {
                spriteAnimation.transform.localPosition = new Vector3(w, -h + 3f, 0f);

                ss.Append("[ffffff00]");
                for (int i = 0; i < rowNum; ++i)
                {
                    ss.Append(strSpace);
                }
                ss.Append("[-]");
            }
        }
    }

    /// <summary>
    /// 设置精灵名 使用NGUI解析排列
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="name"></param>
    private void SetSprite(UISlicedSprite sprite, string name)
    {
        if (sprite == null)
        {
            return;
        }

        // An empty name leaves the sprite blank and disabled.
        if (string.IsNullOrEmpty(name))
        {
            sprite.spriteName = string.Empty;
            sprite.enabled = false;
            return;
        }

        // "#atlas:sprite" names the atlas and sprite directly; anything other than exactly two
        // parts after the colon split does nothing.
        if (name.Substring(0, 1) == "#")
        {
            name = name.Remove(0, 1);
            string[] strTemp = name.Split(':');
            if(strTemp.Length == 2)
            {
                if (UIRichLabel.GetSpriteHandler != null)
                {
                    UIRichLabel.GetSpriteHandler(strTemp[0], sprite, strTemp[1], AtlasLoadComplete);
                }            
            }
        }
        else
        {            
            // Other names are keys into UIRichLabelData; an unknown key leaves the sprite without
            // an atlas.
            AtlasInfo atlasInfo = UIRichLabelData.GetAtlasInfoByName(name);
            if (atlasInfo == null)
            {
                return;
            }

            if (UIRichLabel.GetSpriteHandler != null)
            {
                UIRichLabel.GetSpriteHandler(atlasInfo.m_AtlasName, sprite, atlasInfo.m_SpriteName, AtlasLoadComplete);
            }
        }
    }

    /// <summary>
    /// 设置动画 动画基础精灵名上 只是播放动画效果 使用NGUI解析排列
    /// </summary>
    /// <param name="sprite"></param>
    /// <param name="animation"></param>
    /// <param name="name"></param>
    private void SetSpriteAnimation(UISprite sprite, UISpriteAnimation animation, string name, bool first = true)
    {
        if (sprite == null || animation == null)
        {
            return;
        }

        if (string.IsNullOrEmpty(name))
        {
            sprite.spriteName = string.Empty;
            sprite.enabled = false;
            return;
        }

        // The "#atlas:sprite" form only assigns the sprite; frame rate, name prefix and looping
        // are set only on the data-table path below.
        if (name.Substring(0, 1) == "#")
        {
            name = name.Remove(0, 1);
            string[] strTemp = name.Split(':');
            if (strTemp.Length == 2)
            {
                if (UIRichLabel.GetSpriteHandler != null)
                {
                    UIRichLabel.GetSpriteHandler(strTemp[0], sprite, strTemp[1], AtlasLoadComplete);
                }
            }
        }
        else
        {           
            AnimationInfo animationInfo = UIRichLabelData.GetAnimationInfoByName(name);
            if (animationInfo == null)
            {
                return;
            }

            if (UIRichLabel.GetSpriteHandler != null)
            {
                UIRichLabel.GetSpriteHandler(animationInfo.m_AtlasName, sprite, animationInfo.m_SpriteName, AtlasLoadComplete);
            }

            // Looping frames picked by name prefix at the configured frame rate.
            animation.framesPerSecond = animationInfo.m_Framerate;
            animation.namePrefix = animationInfo.m_NamePrefix;
            animation.loop = true;
        }
    }

    public void AtlasLoadComplete(UISprite sprite, UIAtlas atlas, string spriteName)
    {
        // Ignores the call when the sprite or atlas is null, so a failed load leaves the sprite
        // blank.
        if(sprite == null || atlas == null)
        {
            return;
        }

        sprite.atlas = atlas;
        sprite.spriteName = spriteName;
    }

    /// <summary>
    /// 创建文字节点 用来控制文本对象管理
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    private GameObject CreateLabelNode(GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }

        // Reuses the first pooled label when it is not null, resetting its transform. Otherwise a
        // new object is made on the UI layer under the container.
        if(m_UnUseLabelList.Count > 0)
        {
            UILabel label = m_UnUseLabelList[0];
            if(label != null)
            {
                label.transform.localPosition = Vector3.zero;
                label.transform.localRotation = Quaternion.identity;
                label.transform.localScale = Vector3.one;

                m_UnUseLabelList.RemoveAt(0);
                return label.gameObject;
            }
        }

        GameObject temp = new GameObject();
        temp.layer = NGUIExTools.mUILayer;
        Transform tan = temp.transform;
        tan.parent = parent.transform;
        tan.localPosition = Vector3.zero;
        tan.localRotation = Quaternion.identity;
        tan.localScale = Vector3.one;

        return temp;
    }

    /// <summary>
    /// 创建精灵节点 用来控制精灵对象管理
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    private GameObject CreateSpriteNode(GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }

        // Same pooling rule as CreateLabelNode, for sliced sprites.
        if(m_UnUseSpriteList.Count > 0)
        {
            UISlicedSprite slicedSprite = m_UnUseSpriteList[0];
            if(slicedSprite != null)
            {
                slicedSprite.transform.localPosition = Vector3.zero;
                slicedSprite.transform.localRotation = Quaternion.identity;
                slicedSprite.transform.localScale = Vector3.one;

                m_UnUseSpriteList.RemoveAt(0);
                return slicedSprite.gameObject;
            }
        }

        GameObject temp = new GameObject();
        temp.layer = NGUIExTools.mUILayer;
        Transform tan = temp.transform;
        tan.parent = parent.transform;
        tan.localPosition = Vector3.zero;
        tan.localRotation = Quaternion.identity;
        tan.localScale = Vector3.one;

        return temp;
    }

    /// <summary>
    /// 创建动画节点 用来控制动画对象管理
    /// </summary>
    /// <param name="parent"></param>
    /// <returns></returns>
    private GameObject CreateSpriteAnimationNode(GameObject parent)
    {
        if (parent == null)
        {
            return null;
        }

        // Same pooling rule, for animation objects.
        if (m_UnUseSpriteAnimationList.Count > 0)
        {
            GameObject temp = m_UnUseSpriteAnimationList[0];
            if (temp != null)
            {
                temp.transform.localPosition = Vector3.zero;
                temp.transform.localRotation = Quaternion.identity;
                temp.transform.localScale = Vector3.one;

                m_UnUseSpriteAnimationList.RemoveAt(0);
                return temp;
            }
        }

        GameObject node = new GameObject();
        node.layer = NGUIExTools.mUILayer;
        Transform tan = node.transform;
        tan.parent = parent.transform;
        tan.localPosition = Vector3.zero;
        tan.localRotation = Quaternion.identity;
        tan.localScale = Vector3.one;

        return node;
    }


    private void UpdateLabelShow()
    {
        // Re-applies settings to existing labels only; the text is not re-parsed and images are
        // not re-placed.
        for (int i = 0; i < m_LabelList.Count; i++)
        {
            if (m_LabelList[i] == null)
            {
                continue;
            }

            SetLabelInfoEx(m_LabelList[i]);
        }
    }   

    public Vector2 GetPrintedSize()
    {
        // Printed size from the last CreateAllEx, or zero before any layout.
        return mPrintedSize;
    }

    public int GetPrintLineCount()
    {
        // Line count from the last Sort, which runs only when a UIFont is set.
        return mPrintLineCount;
    }
}
