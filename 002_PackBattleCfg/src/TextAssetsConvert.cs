/*
 * Packs a list of named text blocks into one JSON string with LitJson and restores it, writing the
 * public fields mTextList and mName. Both directions swallow failures. Serial returns an empty
 * string for a null holder or for any mapping exception. DeSerial returns null for null, empty or
 * unparsable input, so callers test for those values instead of catching exceptions.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 把文本打成一个序列化文件保存
/// </summary>
public class TextAssetsHolder
{
    public List<TextBlock> mTextList = new List<TextBlock>();

    public string mName = "UnKnown";
    public static string Serial(TextAssetsHolder file)
    {
        if(null == file)
        {
            return string.Empty;
        }

        string strSer = string.Empty;
        try
        {
            strSer = LitJson.JsonMapper.ToJson(file);
        }
        catch (System.Exception)
        {
            return string.Empty;
        }

        return strSer;
    }

    public static TextAssetsHolder DeSerial(string bin)
    {
        if(string.IsNullOrEmpty(bin))
        {
            return null;
        }

        TextAssetsHolder deser;
        try
        {
            deser = LitJson.JsonMapper.ToObject<TextAssetsHolder>(bin);
        }
        catch (System.Exception)
        {
            return null;
        }

        return deser;
    }

    public class TextBlock
    {
        public string text;
        public string name;
    }
}

/// <summary>
/// 创建一个预设保存文本串
/// </summary>
public class TextFileHolder : ScriptableObject
{
    public string bin;
    public Object obj;
}
