/*
 * Turns clicks, hovers and presses on a UILabel into rich-text behaviour. On click it reads the
 * url tag and then the E tag under UICamera.lastWorldPosition and splits each on commas. When the
 * first field parses as a non-negative integer, it passes that id and all the fields to the static
 * EventHandler. On hover and press it uses the S tag text as a style name in UIRichLabelData and
 * rewrites that tag with the first frame's Fore, Hover or Press color. Styles must therefore be
 * loaded through LoadStyleConfig before the colors can change.
 */
using UnityEngine;
using System;

public class UIRichLabelOnClickEvent : MonoBehaviour
{
    /// <summary>
    /// EDisabled has no branch in SetColorValue, so asking for it returns false.
    /// </summary>
    enum ColorType
    {
        ENormal,
        EHover,
        EPress,
        EDisabled,
    }

    public UILabel m_label;

    public delegate void DelegateEvent(int id, string[] list);

    /// <summary>
    /// Static, so one handler list serves every label that carries this component; with no handler,
    /// clicks only parse and log.
    /// </summary>
    public static DelegateEvent EventHandler;

    /// <summary>
    /// The label must sit on the same GameObject; without it every input handler exits at once.
    /// </summary>
    void Awake()
    {
        m_label = gameObject.GetComponent<UILabel>();
    }
    void OnClick()
    {
        if (m_label == null)
        {
            return;
        }

        string url = m_label.GetUrlAtPosition(UICamera.lastWorldPosition);

        if (!string.IsNullOrEmpty(url))
        {
            // Example: url "7,shop,3" gives three fields and id 7, and the handler receives all
            // three strings, "7" included. A url without a comma gives one field and ends the
            // whole click, so the E tag is not checked.
            string[] list = url.Split(new char[] { ',' });
            if (list.Length < 2)
            {
                return;
            }

            // -1 marks "no id". An empty or non-numeric first field, or a negative number such as
            // "-5", keeps the handler from being called.
            int id = -1;
            if (!string.IsNullOrEmpty(list[0]))
            {
                try
                {
                    id = int.Parse(list[0]);
                }
                catch (Exception exp)
                {
                    Debug.LogError(list[0] + "convert to int32 faild! " + exp.Message);
                }
            }
            if (id >= 0)
            {
                if (EventHandler != null)
                {
                    EventHandler(id, list);
                }
            }
        }
        // Both the url and the E tag can fire on the same click, each with its own id.
        string eurl = m_label.GetETagAtPosition(UICamera.lastWorldPosition);
        if (!string.IsNullOrEmpty(eurl))//自定义标签
        {
            string[] elist = eurl.Split(new char[] { ',' });
            if (elist.Length < 2)
            {
                return;
            }

            int eid = -1;
            if (!string.IsNullOrEmpty(elist[0]))
            {
                try
                {
                    eid = int.Parse(elist[0]);
                }
                catch (Exception exp)
                {
                    Debug.LogError(elist[0] + "convert to int32 faild! " + exp.Message);
                }
            }
            if (eid >= 0)
            {
                if (EventHandler != null)
                {
                    EventHandler(eid, elist);
                }
            }
        }
    }

    void OnHover(bool isOver)
    {
        if (m_label == null)
        {
            return;
        }

        string data = m_label.GetSTagAtPosition(UICamera.lastWorldPosition);

        if (string.IsNullOrEmpty(data))
        {
            return;
        }

        string value = string.Empty;
        if (isOver)
        {
            // Hover shows the Hover color, and leaving restores the Fore color. The color is
            // wrapped in brackets, e.g. "[ff0000ff]", before it replaces the tag.
            bool result = SetColorValue(data, ColorType.EHover, ref value);
            if (result)
            {
                m_label.SetSTagAtPosition(UICamera.lastWorldPosition, string.Format("[{0}]", value));
            }
        }
        else
        {
            bool result = SetColorValue(data, ColorType.ENormal, ref value);
            if (result)
            {
                m_label.SetSTagAtPosition(UICamera.lastWorldPosition, string.Format("[{0}]", value));
            }
        }


    }

    void OnPress(bool isPressed)
    {
        if (m_label == null)
        {
            return;
        }

        string data = m_label.GetSTagAtPosition(UICamera.lastWorldPosition);

        if (string.IsNullOrEmpty(data))
        {
            return;
        }

        string value = string.Empty;
        if (isPressed)
        {
            // Press uses the Press color and release goes back to the Fore color, in the same
            // bracketed form as hover.
            bool result = SetColorValue(data, ColorType.EPress, ref value);
            if (result)
            {
                m_label.SetSTagAtPosition(UICamera.lastWorldPosition, string.Format("[{0}]", value));
            }
        }
        else
        {
            bool result = SetColorValue(data, ColorType.ENormal, ref value);
            if (result)
            {
                m_label.SetSTagAtPosition(UICamera.lastWorldPosition, string.Format("[{0}]", value));
            }
        }
    }

    /// <summary>
    /// Writes value and returns true only when the style exists, has at least one frame, and frame
    /// 0 has a style for the requested state; later frames are never read. value can be null when
    /// the matching element had no Color attribute.
    /// </summary>
    private bool SetColorValue(string data, ColorType type, ref string value)
    {
        bool result = false;

        if(string.IsNullOrEmpty(data))
        {
            return false;
        }

        StyleInfo pStyleInfo = UIRichLabelData.GetStyleInfoByName(data);

        if(pStyleInfo == null)
        {
            return false;
        }

        if(pStyleInfo.m_FontFrameList == null)
        {
            return false;
        }
        if(pStyleInfo.m_FontFrameList.Count >= 1)
        {
            if(pStyleInfo.m_FontFrameList[0] == null)
            {
                return false;
            }
            
            if(type == ColorType.ENormal)
            {
                if(pStyleInfo.m_FontFrameList[0].m_ForeFontStyle == null)
                {
                    return false;
                }
                RichFontStyle pRichFontStyle = pStyleInfo.m_FontFrameList[0].m_ForeFontStyle;

                value = pRichFontStyle.m_Color;

                result = true;
            }
            else  if(type == ColorType.EHover)
            {
                if (pStyleInfo.m_FontFrameList[0].m_HoverFontStyle == null)
                {
                    return false;
                }
                RichFontStyle pRichFontStyle = pStyleInfo.m_FontFrameList[0].m_HoverFontStyle;

                value = pRichFontStyle.m_Color;

                result = true;
            }
            else  if(type == ColorType.EPress)
            {

                if (pStyleInfo.m_FontFrameList[0].m_PressFontStyle == null)
                {
                    return false;
                }
                RichFontStyle pRichFontStyle = pStyleInfo.m_FontFrameList[0].m_PressFontStyle;

                value = pRichFontStyle.m_Color;

                result = true;
            }


        }

        return result;
    }
}
