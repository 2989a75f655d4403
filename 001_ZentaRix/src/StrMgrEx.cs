/*
 * Keeps a string table from id to text, filled from XML bytes through a loader registered with
 * ConfigLoaderManager, and resolves keys into display strings. A plain key falls back to the key
 * itself when missing. Keys with parameters run through string.Format. The protobuf overloads
 * build the format parameters from PBParam entries, looking some up in this table and some through
 * StringManagerParser. Release nulls the table, after which lookups return null or false until new
 * bytes are loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using T3GameClient;


public class StrMgrEx : Singleton<StrMgrEx>
{
    /// <summary>
    /// Null until the first LoadStrXml or SelfTest call; every lookup checks for null.
    /// </summary>
    public Dictionary<string, string> mStrDictionary;
    
    public void Init()
    {
        ClearConfigData();

        // Registers LoadStrXml as the loader and ClearConfigData as the clear step for this config
        // id and name.
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(Common.ELangConfigID.eLCCreatureWord, "string_cache_ex", LoadStrXml, ClearConfigData);
    }

    /// <summary>
    /// Reads the bytes as UTF-8 XML and adds each text element under text_list by its id and value
    /// attributes. Null bytes return before the table is created; empty text creates the table but
    /// logs and adds nothing.
    /// </summary>
    public void LoadStrXml(byte[] bytes)
    {
        if (null == bytes)
            return;

        string strText = System.Text.Encoding.UTF8.GetString(bytes);
        if (null == mStrDictionary)
        {
            mStrDictionary = new Dictionary<string, string>(); 
        }

        if (string.IsNullOrEmpty(strText))
        {
            Debug.LogError("null == strText");
            return;
        }

        XmlDocument xmlDocment = new XmlDocument();
        // A null resolver stops XmlDocument from fetching external resources such as DTDs while
        // parsing.
        xmlDocment.XmlResolver = null;
        xmlDocment.LoadXml(strText);
        XmlNodeList textList = xmlDocment.SelectNodes("text_list/text");
        if (null == textList)
        {
            Debug.LogError("null == textList");
            return;
        }

        for (int i = 0; i < textList.Count; ++i)
        {
            XmlElement textElem = textList[i] as XmlElement;
            if (null == textElem)
            {
                continue;
            }
            
            // GetAttribute returns an empty string for a missing attribute, so an element without
            // id is stored under "".
            string id = textElem.GetAttribute("id");
            string text = textElem.GetAttribute("value");

            // The first value for an id wins, including across calls, because the table is not
            // cleared here.
            if (mStrDictionary.ContainsKey(id))
            {
                continue;
            }

            mStrDictionary.Add(id, text);
        }
    }

    /// <summary>
    /// Empties the table but keeps the instance, unlike Release.
    /// </summary>
    public void ClearConfigData()
    {
        if (null != mStrDictionary)
        {
            mStrDictionary.Clear();
        }
    }

	/// <summary>
	/// Returns keys whose value contains strKey and whose key contains ".sitem", with "sitem_name"
	/// rewritten to "sitem". Example: key "x.sitem_name_7" with value "Iron Sword", searched by
	/// "Sword", gives "x.sitem_7". Matching is case-sensitive, and the order follows dictionary
	/// enumeration.
	/// </summary>
	public List<string> SearchItemByKey(string strKey)
	{
        if (string.IsNullOrEmpty(strKey))
        {
            return null;
        }

        if (null == mStrDictionary)
        {
            return null;
        }

		List<string> searchItemList = new List<string>();

        foreach (KeyValuePair<string, string> kvPair in mStrDictionary)
        {
			string strValue = kvPair.Value;

			if (string.IsNullOrEmpty(strValue))
			{
				continue;
			}

			if (!strValue.Contains(strKey))
			{
				continue;
			}

			if (string.IsNullOrEmpty(kvPair.Key))
			{
				continue;
			}

			if (!kvPair.Key.Contains(".sitem"))
			{
				continue;
			}

			string itemKey = kvPair.Key.Replace("sitem_name", "sitem");
			searchItemList.Add(itemKey);
        }

        return searchItemList;
	}

    //销毁了
    public void Release()
    {
        mStrDictionary = null;
    }

    /// <summary>
    /// Returns true only when the key exists; otherwise rOutValue stays null.
    /// </summary>
    public bool GetStrEx(string key, out string rOutValue)
    {
        rOutValue = null;

        if (mStrDictionary == null || string.IsNullOrEmpty(key))
        {
            return false;
        }

        string str;
        bool val = mStrDictionary.TryGetValue(key, out str);

        if (val)
            rOutValue = str;

        return val;
    }

    public string GetStr(string key)
    {
        if (null == mStrDictionary || string.IsNullOrEmpty(key))
        {
            return null;
        }

        string outputValue;
        mStrDictionary.TryGetValue(key, out outputValue);

        // A missing key and an empty value both return the key, so callers get the raw id instead
        // of blank text.
        if (string.IsNullOrEmpty(outputValue))
        {
            outputValue = key;                //偷懒
        }

        return outputValue;
    }

    /// <summary>
    /// Unlike the one-argument overload, a value that is present but empty formats to an empty
    /// string and is returned.
    /// </summary>
    public string GetStr(string key, params string[] strParam)
    {
        if (null == mStrDictionary || null == strParam || string.IsNullOrEmpty(key))
        {
            return null;
        }

        string outputText = null;
        string newCat = null;
        try
        {
            mStrDictionary.TryGetValue(key, out outputText);

            // A missing key is returned unformatted.
            if (null == outputText)
            {
                return key;
            }

            // Example: value "hello {0}" with "world" gives "hello world". A placeholder index
            // beyond strParam throws a FormatException, caught below, and the key is returned.
            newCat = string.Format(outputText, strParam);
        }
        catch (System.Exception e)
        {
            Common.DebugLog.LogException(e.Message);
            return key;
        }
        

        return newCat;
    }

    /// <summary>
    /// A parameter with param_type 1 is resolved through this table, falling back to its own text;
    /// any other type goes through StringManagerParser. The results fill the placeholders of
    /// str_name's value. Any exception, such as one from null str_params, is logged and gives null.
    /// </summary>
    public string GetStr(ZentaRix.PBDynStr pbDynStr)
    {
        if (pbDynStr == null)
            return string.Empty;

        try
        {
            string key = pbDynStr.str_name;
            string[] paramlist = new string[pbDynStr.str_params.Count];
            for (int i = 0; i < paramlist.Length; ++i)
            {
                ZentaRix.PBParam param = pbDynStr.str_params[i];
                if (param.param_type == 1u)
                {
                    paramlist[i] = GetStr(param.param_str);
                }
                else
                {
                    paramlist[i] = GalsaTix.StringManagerParser.instance().GetZhCNStringValue(param.param_str);
                }
            }

            return GetStr(key, paramlist);
        }
        catch (System.Exception e)
        {
            Common.DebugLog.LogException(e.Message);
            return null;
        }
    }

    /// <summary>
    /// Returns the first parameter's raw param_str without lookup or formatting, or empty when
    /// there is none.
    /// </summary>
    public string GetNameStr(ZentaRix.PBDynStr pbDynStr)
    {
        if (pbDynStr == null)
            return string.Empty;

        try
        {
            if (pbDynStr.str_params != null && pbDynStr.str_params.Count > 0 && pbDynStr.str_params[0] != null)
            {
                return pbDynStr.str_params[0].param_str;
            }
        }
        catch (System.Exception e)
        {
            Common.DebugLog.LogException(e.Message);
        }
        return string.Empty;
    }

    public string GetStr(ZentaRix.PBStr pbStr)
    {
        if (pbStr == null)
            return string.Empty;

        // Dynamic strings are resolved and formatted; others return original_str unchanged.
        if (pbStr.is_dyn_str)
            return GetStr(pbStr.dyn_str);
        else
            return pbStr.original_str;
    }

    /// <summary>
    /// Single-parameter form: type 1 resolves param_str through the table, other types use it as
    /// is, and the result fills the placeholder in key's value.
    /// </summary>
    public string GetStr(string key, ZentaRix.PBParam pbParam)
    {
        if (pbParam == null)
            return string.Empty;

        try
        {
            string value = string.Empty;
            if (pbParam.param_type == 1u)
            {
                value = GetStr(pbParam.param_str);
            }
            else
            {
                value = pbParam.param_str;
            }

            return GetStr(key, value);
        }
        catch (System.Exception e)
        {
            Common.DebugLog.LogException(e.Message);
            return null;
        }      
    }

    //自测
    public void SelfTest()
    {
        // Replaces the live table with two test entries, discarding anything loaded before.
        mStrDictionary = new Dictionary<string, string>();

        mStrDictionary.Add("1", "hello world");
        mStrDictionary.Add("2", "hello {0}");

        Debug.LogError("no param : " + GetStr("1"));

        string world = "world";
        Debug.LogError("with param : " + GetStr("2", world));
    }

    public void InitTest()
    {
        string questZhLitPath = Application.dataPath + "/quest_zh.xml";

        Debug.LogError(questZhLitPath);

        // File.Open throws if quest_zh.xml is missing under Application.dataPath; the lookups
        // below use whatever the table already holds.
        FileStream fs = File.Open(questZhLitPath, FileMode.Open);
        StreamReader sr = new StreamReader(fs);
        sr.Close();
        fs.Close();


        Debug.LogError("no param : " + GetStr("01000001_title"));

        string world = "world";
        Debug.LogError("with param : " + GetStr("09000006_title", world));
    }



}
