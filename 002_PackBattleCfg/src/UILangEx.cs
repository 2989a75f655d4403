/*
 * Holds UI text for the current language in a single lazily created instance.
 * LoadLangUIXmlFromFile fills an id-to-text dictionary from XML bytes. GetGameObjectKey builds a
 * lookup key from an object's hierarchy path, and GetLabelValueByKey returns the stored text for
 * that key unless the language is zh-CN. removeCComment is a separate helper that strips C-style
 * comments from text held in a StringBuilder.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.Text;

public class UILangEx {

    private static UILangEx m_LangUIManager;
    private Dictionary<string, string> m_LangUIDictionary;
    /// <summary>
    /// Defaults to zh-CN, so lookups return empty text until CurLangType is changed.
    /// </summary>
    private string m_CurLangType = "zh-CN";
    public string CurLangType
    {
        get { return m_CurLangType; }
        set { m_CurLangType = value; }
    }
    public static UILangEx GetInstance()
    {
        if (m_LangUIManager == null)
            m_LangUIManager = new UILangEx();

        return m_LangUIManager;
    }

    public Dictionary<string, string> GetLangUIDic()
    {
        return m_LangUIDictionary;
    }


    public void ClearLangUIData()
    {
        m_LangUIDictionary = null;
    }

    /// <summary>
    /// 评审Bytes字符串，过滤注释
    /// :注意：此方法编码及区域字符串会出问题，而且是Unity中Mono非系统Mono问题。
    /// </summary>
    public void removeCComment(ref StringBuilder commentedString)
    {
        int _commentedStringLength = commentedString.Length;
        StringBuilder _new = new StringBuilder(_commentedStringLength);

        int i = 0;
        while (i < _commentedStringLength)
        {
            _new.Append(commentedString[i]);
            // Text inside square brackets is copied through the closing ']' unchanged, so '//'
            // inside brackets is kept; an unclosed '[' copies everything to the end.
            if(commentedString[i] == '[')
            {
                while(++i != _commentedStringLength)
                {
                    _new.Append(commentedString[i]);
                    if (commentedString[i] == ']')
                        break;
                }
            }
            else if (commentedString[i] == '/')
            {
                ++i;
                if (i != _commentedStringLength && commentedString[i] == '/')//遇到//
                {
                    // Removes the '/' already appended. The scan stops on the newline and the
                    // shared ++i below steps past it, so the newline is dropped too: "a//b\nc"
                    // becomes "ac".
                    _new.Length = _new.Length - 1;
                    while (i != _commentedStringLength && commentedString[i] != '\n')
                    {
                        ++i;//继续往下找，直到遇到换行符
                    }

                }
                else if (i != _commentedStringLength && commentedString[i] == '*')//遇到/*
                {
                    _new.Length = _new.Length - 1;
                    while (i != _commentedStringLength && (commentedString[i] != '*' || i + 1 == _commentedStringLength || commentedString[i + 1] != '/'))
                    {
                        ++i;
                    }
                    if (i != _commentedStringLength)
                    {
                        ++i;
                    }
                }
                else if (i != _commentedStringLength)
                {
                    // A lone '/' is kept together with the character after it, which is consumed
                    // here and so is not checked for '[' or '/'.
                    _new.Append(commentedString[i]);
                }
            }
            ++i;
        }
        commentedString = _new;
    }

    public void LoadLangUIXmlFromFile(byte[] bytes)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // With no resolver, external DTDs and entities are not fetched while parsing.
        xmlDoc.XmlResolver = null;

        string text = System.Text.Encoding.UTF8.GetString(bytes);
        xmlDoc.LoadXml(text);

        // Each load replaces the whole dictionary.
        m_LangUIDictionary = new Dictionary<string, string>();

        XmlElement element;
        string strID = string.Empty;
        string strValue = string.Empty;
        // Selects text elements at any depth under the root text_list element.
        XmlNodeList nodeList = xmlDoc.SelectNodes("text_list//text");

        for (int index = 0; index < nodeList.Count; index++)
        {
            element = nodeList[index] as XmlElement;
            if (element == null)
            {
                continue;
            }

            strID = element.GetAttribute("id");
            strValue = element.GetAttribute("value");
            // A missing id or value attribute reads as an empty string; when ids repeat, the first
            // one wins.
            if (!m_LangUIDictionary.ContainsKey(strID))
            {
                m_LangUIDictionary.Add(strID, strValue);
            }  
        }
    }

    /// <summary>
    /// 根据游戏物体的name生成对应的key
    /// </summary>
    public string GetGameObjectKey(GameObject gameObject)
    {
        GameObject curGameObj = gameObject;
        string strKey = curGameObj.name;
        // Parent names are prepended with '_', so Btn under Panel under Root gives
        // "Root_Panel_Btn".
        while (curGameObj.transform.parent != null)
        {
            strKey = string.Format("{0}_{1}", curGameObj.transform.parent.name, strKey);
            curGameObj = curGameObj.transform.parent.gameObject;
        }
        return strKey;
    }

    public string GetLabelValueByKey(string key)
    {
        //用于语言包替换使用，这里使用！是为了将汉化文件（xml）只存在于语言包中
        //即默认使用汉化语言文本，除非切换了语言，并且语言类型不是zh-CN（中文简体）
        //方便xml使用，不需要手动编辑添加汉化内容
		if( string.IsNullOrEmpty(key) || IsZhCn() )
			return string.Empty;
			
        string strValue = string.Empty;

        // A null dictionary returns the empty string. A dictionary without the key makes
        // TryGetValue set strValue to null, so null is returned.
        if (m_LangUIDictionary != null && m_LangUIDictionary.TryGetValue(key, out strValue))
        {
            return strValue;
        }
        return strValue;
    }

    bool IsZhCn()
    {
        if (string.IsNullOrEmpty(m_CurLangType))
            return false;

        // The match is exact and case-sensitive, so "zh-cn" does not count as zh-CN.
        return m_CurLangType.Equals("zh-CN");
    }
}
