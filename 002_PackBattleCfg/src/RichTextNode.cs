/*
 * Splits a tagged string into a flat list of nodes for plain text, images (<I=...>...</I>),
 * coloured fonts (<F=...>...</F>) and events (<E=...>...</E>). ParseRichText reads the first three
 * characters through GetNextRichType and passes the string to the matching Parse method. That
 * method appends one node and returns the unparsed rest, and ParseRichText recurses on the rest
 * until it is empty. The node list builds up across calls until Free empties it. A tag with no
 * closing tag or the wrong number of arguments becomes a plain RichTextNode holding the whole
 * remaining string, which ends the parse.
 */
using System;
using System.Collections.Generic;

public class RichTextNode
{
    /// <summary>
    /// Holds the source text of this node, including any tag markup.
    /// </summary>
    public String richText;//原始富文本
    public String text; //真实长度文本
    public RichTextNode()
    {
    }

    /// <summary>
    /// Lets consumers switch on the node kind. Each subclass overrides it with its own value.
    /// </summary>
    public virtual UiRichType type
    {
        get
        {
            return UiRichType.UiRichTypeText;
        }
    }
}
public class RichNodeFont : RichTextNode
{
    public String labelText;//显示文本
    /// <summary>
    /// Six hex digits built from the tag's red, green and blue values, for example FF0080.
    /// </summary>
    public String labelColor;//文本颜色
    public RichNodeFont()
    {
    }
    public override UiRichType type
    {
        get
        {
            return UiRichType.UiRichTypeFont;
        }
    }
}
public class RichNodeEvent : RichTextNode
{
    public String labelText; //显示文本
    public int eventID; //事件ID
    public String eventParam;//事件参数
    public RichNodeEvent()
    {
    }
    public override UiRichType type
    {
        get
        {
            return UiRichType.UiRichTypeEvent;
        }
    }
}
public class RichNodeImage : RichTextNode
{
    public String symbol; //显示符号
    public int interval;//动画间隔 毫秒
    public int width;
    public int height;
    public int aligType; //位置
    public RichNodeImage()
    {
    }
    public override UiRichType type
    {
        get
        {
            return UiRichType.UiRichTypeImage;
        }
    }
}
public class UiRichParser
{
    List<RichTextNode> richTextList = new List<RichTextNode>();
    public UiRichParser()
    {
    }
    /// <summary>
    /// Returns the parser's own list, not a copy, so changes made by callers affect later parses.
    /// </summary>
    public List<RichTextNode> richedList
    {
        get
        {
            return richTextList;
        }
    }
    public bool Init()
    {
        return true;
    }
    public void Free()
    {
        richTextList.Clear();
    }
    /// <summary>
    /// Null or empty input gives Null, and strings shorter than three characters are always text.
    /// Only the exact prefixes "&lt;I=", "&lt;E=" and "&lt;F=" start a tag, compared
    /// case-sensitively, so "&lt;i=" is text.
    /// </summary>
    public UiRichType GetNextRichType(string pcRichText)
    {
        if (pcRichText == null || pcRichText.Length <= 0)
        {
            return UiRichType.UiRichTypeNull;
        }
        int rchLen = pcRichText.Length;
        if (rchLen < 3)
        {
            return UiRichType.UiRichTypeText;
        }

        string rchFlg = pcRichText.Substring(0, 3);
        switch (rchFlg)
        {
            case "<I=":
                return UiRichType.UiRichTypeImage;
            case "<E=":
                return UiRichType.UiRichTypeEvent;
            case "<F=":
                return UiRichType.UiRichTypeFont;
        }
        return UiRichType.UiRichTypeText;
    }
    /// <summary>
    /// Always returns true. Empty input adds nothing. Each pass consumes at least one node, so a
    /// string of n nodes recurses n levels deep.
    /// </summary>
    public bool ParseRichText(string pcRichText)
    {
        UiRichType type = GetNextRichType(pcRichText);
        switch (type)
        {
            case UiRichType.UiRichTypeText:
                pcRichText = ParseText(pcRichText);
                break;
            case UiRichType.UiRichTypeImage:
                pcRichText = ParseRichImage(pcRichText);
                break;
            case UiRichType.UiRichTypeFont:
                pcRichText = ParseRichFont(pcRichText);
                break;
            case UiRichType.UiRichTypeEvent:
                pcRichText = ParseRichEvent(pcRichText);
                break;
        }
        if (pcRichText.Length > 0)
        {
            ParseRichText(pcRichText);
        }
        return true;
    }

    string ParseText(string pcRichText)
    {
        RichTextNode node = new RichTextNode();
        if (!pcRichText.Contains("<"))
        {
            node.richText = pcRichText;
            node.text = pcRichText;
            richedList.Add(node);
            return string.Empty;
        }
        // Only the first '<' is examined. If it does not open a tag, the whole rest, including any
        // later tags, becomes one text node.
        int idx = pcRichText.IndexOf("<");
        UiRichType type = GetNextRichType(pcRichText.Substring(idx));
        if (type == UiRichType.UiRichTypeText || type == UiRichType.UiRichTypeNull)
        {
            node.richText = pcRichText;
            node.text = pcRichText;
            richedList.Add(node);
            return string.Empty;
        }
        string subRichText = pcRichText.Substring(0, idx);
        node.richText = subRichText;
        node.text = subRichText;
        richedList.Add(node);
        pcRichText = pcRichText.Substring(idx);
        return pcRichText;
    }

    /// <summary>
    /// 处理富文本图片，结束标签</I>不能省略
    /// </summary>
    /// <param name="pcRichText">Purc rich text.</param>
    string ParseRichImage(string pcRichText)
    {
        // For "<I=10,32,32,0>face</I>rest", the closing tag starts at 18, so endIndex becomes 22.
        // The attribute is "10,32,32,0", the symbol is "face" and "rest" is returned.
        int endIndex = pcRichText.IndexOf("</I>");
        if (endIndex == -1)
        {
            //未找到图片属性标记
            RichTextNode node = new RichTextNode();
            node.richText = pcRichText;
            node.text = pcRichText;
            richedList.Add(node);
            return string.Empty;
        }

        endIndex += 4;
        string rchText = pcRichText.Substring(0, endIndex);
        //读取属性，并解析
        string attribute = rchText.Substring(3, rchText.IndexOf(">") - 3);
        string symbol = rchText.Substring(rchText.IndexOf(">") + 1, endIndex - rchText.IndexOf(">") - 5);
        string[] args = attribute.Split(',');
        if (args.Length != 4)
        {
            RichTextNode node = new RichTextNode();
            node.richText = pcRichText;
            node.text = pcRichText;
            richedList.Add(node);
            return string.Empty;
        }
        RichNodeImage node1 = new RichNodeImage();
        node1.richText = rchText;
        node1.symbol = symbol;
        // Non-numeric arguments make Convert.ToInt32 throw a FormatException, which ParseRichText
        // does not catch.
        node1.interval = Convert.ToInt32(args[0]);
        node1.width = Convert.ToInt32(args[1]);
        node1.height = Convert.ToInt32(args[2]);
        node1.aligType = Convert.ToInt32(args[3]);
        richedList.Add(node1);
        pcRichText = pcRichText.Substring(endIndex);
        return pcRichText;
    }

    /// <summary>
    /// 处理富文本字体，结束标签</F>不能省略
    /// </summary>
    /// <param name="pcRichText">Purc rich text.</param>
    string ParseRichFont(string pcRichText)
    {
        int endIndex = pcRichText.IndexOf("</F>");
        if (endIndex == -1)
        {
            RichTextNode node = new RichTextNode();
            node.richText = pcRichText;
            node.text = pcRichText;
            richedList.Add(node);
            return string.Empty;
        }

        endIndex += 4;  //包括</F>
        string rchText = pcRichText.Substring(0, endIndex);
        string textParsed = rchText;
        //读取红绿蓝比例，并转换成[FFFFFF]格式
        string attribute = rchText.Substring(3, rchText.IndexOf(">") - 3);
        string labelText = rchText.Substring(rchText.IndexOf(">") + 1, endIndex - rchText.IndexOf(">") - 5);
        string[] args = attribute.Split(',');
        if (args == null || args.Length != 3)
        {
            RichTextNode node = new RichTextNode();
            node.richText = pcRichText;
            node.text = pcRichText;
            richedList.Add(node);
            return string.Empty;
        }
        string red = args[0];
        string green = args[1];
        string blue = args[2];

        // Only the low 8 bits of each value are kept, so 256 becomes 00 and 300 becomes 2C. The
        // example gives FF, 00 and 80.
        int iRed = 255 & Convert.ToInt32(red);
        red = iRed.ToString("X2");
        int iGreen = 255 & Convert.ToInt32(green);
        green = iGreen.ToString("X2");
        blue = (255 & Convert.ToInt32(blue)).ToString("X2");
        attribute = red + green + blue;
        // The opening tag becomes "[FF0080]" and the closing tag becomes "[-]", so text holds
        // "[FF0080]Hi[-]" while richText keeps the original tag.
        rchText = rchText.Replace(rchText.Substring(0, rchText.IndexOf(">") + 1), "[" + attribute + "]");
        rchText = rchText.Replace("</F>", "[-]");
        RichNodeFont node2 = new RichNodeFont();
        node2.text = rchText;
        node2.richText = textParsed;

        node2.labelColor = attribute;
        node2.labelText = labelText;
        richedList.Add(node2);
        pcRichText = pcRichText.Substring(endIndex);
        return pcRichText;
    }

    /// <summary>
    /// 处理富文本事件，结束标签</E>不能省略
    /// </summary>
    /// <param name="pcRichText">Purc rich text.</param>
    string ParseRichEvent(string pcRichText)
    {
        int endIndex = pcRichText.IndexOf("</E>");
        if (endIndex == -1)
        {
            // This fallback node sets only richText, so its text stays null.
            RichTextNode node = new RichTextNode();
            node.richText = pcRichText;
            richedList.Add(node);
            return string.Empty;
        }

        endIndex += 4;  //包括</E>
        string rchText = pcRichText.Substring(0, endIndex);

        //京汉线,20000,经验<E>
        string everyone = rchText.Substring(3); //去掉<E=标记
        // For "<E=7,abc>Go</E>", this leaves "7,abc>Go". The id is 7, the parameter is "abc" and
        // the label is "<Go>".
        everyone = everyone.Substring(0, everyone.IndexOf("</E>"));
        string eventString = everyone.Substring(0, everyone.IndexOf(">"));
        int event_id = Convert.ToInt32(eventString.Substring(0, eventString.IndexOf(",")));
        String event_param = eventString.Substring(eventString.IndexOf(",") + 1); //附带参数
        String event_label = "<" + everyone.Substring(everyone.IndexOf(">") + 1) + ">";
        RichNodeEvent node1 = new RichNodeEvent();
        node1.richText = rchText;
        node1.eventID = event_id;
        node1.eventParam = event_param;
        node1.labelText = event_label;
        richedList.Add(node1);
        pcRichText = pcRichText.Substring(endIndex);
        return pcRichText;
    }
}
