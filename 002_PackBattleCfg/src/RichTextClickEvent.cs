/*
 * Makes a UILabel's text react to NGUI hover, press and click messages on this object.
 * SetClickEvent stores the label, a style name (m_data) and the plain text (m_value), then draws
 * the normal style. OnHover and OnPress redraw from the plain text using the hover, press or
 * normal style looked up through UIRichLabelData. OnClick reads the url tag under the last hit
 * point and passes its parsed id and fields to the static EventHandler. SetColorLabel picks the
 * style and font size, and SetStringValue wraps the text in NGUI markup.
 */
using UnityEngine;

public class RichTextClickEvent : MonoBehaviour {

    /// <summary>
    /// Because this is static, one handler receives clicks from every instance, and assigning it
    /// replaces the previous handler.
    /// </summary>
    public static DelegateEvent EventHandler;
    public UILabel m_label;

    public string m_data;
    public string m_value;
    /// <summary>
    /// Holds the font size from the last applied style; a value of 0 or less leaves the label's
    /// size unchanged.
    /// </summary>
    private int m_size = 0;


    enum ColorType
    {
        ENormal = 0,
        EHover = 1,
        EPress = 2,
        EDisabled = 3,
    }

    public delegate void DelegateEvent(int id, string[] list);

    public void SetClickEvent(UILabel label, string data, string value)
    {
        m_label = label;
        m_data = data;
        m_value = value;

        // The fields are stored before this check, so a later call with empty data still
        // overwrites them and makes hover and press do nothing.
        if( string.IsNullOrEmpty(m_data) || string.IsNullOrEmpty(m_value)  || m_label == null)
        {
            return;
        }
        
        // Starting from the plain m_value on every call keeps markup from piling up across state
        // changes.
        string strLabel = m_value;
        bool ret = SetColorLabel(m_data, ColorType.ENormal, ref strLabel, ref m_size);
        if (ret)
        {
            if (m_size > 0) m_label.fontSize = m_size;
            m_label.text = strLabel;
        }
    }


    private void OnClick()
    {
        if (m_label == null) return;

        // Uses the point of the most recent raycast hit from UICamera; the result is empty when no
        // url tag is under that point.
        string url = m_label.GetUrlAtPosition(UICamera.lastHit.point);

        if (string.IsNullOrEmpty(url)) return;

        string[] strRet = url.Split('/');

        // A url needs at least one '/': "12/item" gives id 12 and the list ["12","item"], while
        // "12" alone is ignored.
        if (strRet.Length < 2) return;

        //按照格式解析出来后，理应为保存的字符也包含在其中，此处应当读取的为第一个字段为ID.
        int nID = -1;
        if (!string.IsNullOrEmpty(strRet[0]))
        {
            // A non-numeric first field logs an error and leaves nID at -1, so no event fires;
            // negative ids are also dropped by the check below.
            try
            {
                nID = int.Parse(strRet[0]);
            }
            catch (System.Exception e)
            {
                Debug.LogError(strRet[0] + "convert to int32 faild! " + e.Message);
            }
        }

        if (nID >= 0 && EventHandler != null)
            EventHandler(nID, strRet);

       
    }
    
    private void OnHover(bool isOver)
    {
        if (string.IsNullOrEmpty(m_data) || string.IsNullOrEmpty(m_value) || m_label == null)
        {
            return;
        }

        string strLabel = m_value;
        // Leaving hover falls back to the normal style, not to whatever state was shown before.
        if (isOver)
        {
            bool ret = SetColorLabel(m_data, ColorType.EHover, ref strLabel, ref m_size);
            if (ret)
            {
                if (m_size > 0) m_label.fontSize = m_size;
                m_label.text = strLabel;
            }
        }
        else
        {
            bool ret = SetColorLabel(m_data, ColorType.ENormal, ref strLabel, ref m_size);
            if (ret)
            {
                if (m_size > 0) m_label.fontSize = m_size;
                m_label.text = strLabel;
            }
        }
    }

    private void OnPress(bool isPressed)
    {
        if (string.IsNullOrEmpty(m_data) || string.IsNullOrEmpty(m_value) || m_label == null)
        {
            return;
        }

        string strLabel = m_value;
        // Releasing the press restores the normal style, even if the pointer is still hovering.
        if (isPressed)
        {
            bool ret = SetColorLabel(m_data, ColorType.EPress, ref strLabel, ref m_size);
            if (ret)
            {
                if (m_size > 0) m_label.fontSize = m_size;
                m_label.text = strLabel;
            }
        }
        else
        {
            bool ret = SetColorLabel(m_data, ColorType.ENormal, ref strLabel, ref m_size);
            if (ret)
            {
                if (m_size > 0) m_label.fontSize = m_size;
                m_label.text = strLabel;
            }
        }
    }
    
    /// <summary>
    /// Returns true only when the style exists, its frame list has exactly one frame, and that
    /// frame has a style for the requested state. Lists of any other length, and EDisabled, return
    /// false and leave the label untouched. On success, size and tempStr are written through the
    /// ref parameters.
    /// </summary>
    bool SetColorLabel(string data, ColorType type, ref string tempStr, ref int size)
    {
        bool ret = false;
        if (string.IsNullOrEmpty(data))
        {
            return false;
        }

        //从已经配置读取好的曲线中获取该数据对应的类型
        StyleInfo styleInfo = UIRichLabelData.GetStyleInfoByName(data);
        if (styleInfo == null)
        {
            return false;
        }

        if (styleInfo.m_FontFrameList == null)
        {
            return false;
        }
        else
        {
            if (styleInfo.m_FontFrameList.Count == 1)//非动态数据，比如人物名字之类的
            {
                if (styleInfo.m_FontFrameList[0] == null)
                    return false;

                if (type == ColorType.ENormal)
                {
                    if (styleInfo.m_FontFrameList[0].m_ForeFontStyle == null)
                        return false;
                    size = styleInfo.m_FontFrameList[0].m_ForeFontStyle.m_Size;
                    RichFontStyle style = styleInfo.m_FontFrameList[0].m_ForeFontStyle;
                    SetStringValue(style, ref tempStr);
                    ret = true;
                }
                else if (type == ColorType.EHover)
                {
                    if (styleInfo.m_FontFrameList[0].m_HoverFontStyle == null)
                        return false;
                    size = styleInfo.m_FontFrameList[0].m_HoverFontStyle.m_Size;
                    RichFontStyle style = styleInfo.m_FontFrameList[0].m_HoverFontStyle;
                    SetStringValue(style, ref tempStr);
                    ret = true;
                }
                else if (type == ColorType.EPress)
                {
                    if (styleInfo.m_FontFrameList[0].m_PressFontStyle == null)
                        return false;
                    size = styleInfo.m_FontFrameList[0].m_PressFontStyle.m_Size;
                    RichFontStyle style = styleInfo.m_FontFrameList[0].m_PressFontStyle;
                    SetStringValue(style, ref tempStr);
                    ret = true;
                }
            }
        }

        return ret;
    }


    /// <summary>
    /// 此处由于tempStr是引用传递，不能把颜色都添加到此处。那样的话，tempStr会一直附加而不会重置。
    /// 理论上颜色字符串应该写到每次更新的位置。问题在于使用时需要拿到该对象，所以换了方式。
    /// </summary>
    void SetStringValue(RichFontStyle style, ref string tempStr)
    {
        if (style == null)
        {
            return;
        }

        // Color is applied innermost, and each enabled flag then wraps the result in the fixed
        // order b, i, u, s, sub, sup. With bold and italic set, "Go" becomes
        // "[i][b][C]Go[-][/b][/i]", where C is m_Color.
        tempStr = string.Format("[{0}]{1}[-]", style.m_Color, tempStr);

        if (style.m_Bold)
        {
            tempStr = string.Format("[b]{0}[/b]", tempStr);
        }

        if (style.m_Italic)
        {
            tempStr = string.Format("[i]{0}[/i]", tempStr);
        }

        if (style.m_Underline)
        {
            tempStr = string.Format("[u]{0}[/u]", tempStr);
        }

        if (style.m_Strikethrough)
        {
            tempStr = string.Format("[s]{0}[/s]", tempStr);
        }

        if (style.m_Subscript)
        {
            tempStr = string.Format("[sub]{0}[/sub]", tempStr);
        }

        if (style.m_Superscript)
        {
            tempStr = string.Format("[sup]{0}[/sup]", tempStr);
        }
    }
}
