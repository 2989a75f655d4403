/*
 * Loads the client's configuration data. Most loaders take a named entry from a FileHolder that
 * comes from a loaded package, decode the bytes as UTF-8 text where needed, and pass the result to
 * the manager that parses it. Nearly every loader catches exceptions and logs them, then returns
 * false or simply returns, so one bad entry does not stop the caller's other loads. The message
 * binary is kept in a static field so that InitDbAndMsg can feed it to GameClient again later, and
 * Clear drops it. The parse helpers at the end return a default chosen by the caller when a value
 * is empty or malformed.
 */
using System;
using UnityEngine;
using System.Text;
using ZenraLix;
using GalsaTix;
using T3GameClient;
using Common;

public class ScriptsLoader
{
    /// <summary>
    /// Raw message-definition bytes from the "msg" entry. LoadDbAndNetInfo sets them and
    /// InitDbAndMsg reuses them. The field is null until loaded and again after Clear.
    /// </summary>
    public static Byte[] mMsgBin = null;
    public static string mMsgXmlString = null;

    public static bool mInitMsgDone = false;

    // cache string buffer
    protected static StringBuilderEx mBufferText = new StringBuilderEx(64);

    /// <summary>
    /// Only registers two loaders with ConfigLoaderManager and loads nothing itself. The style
    /// config goes to ExUIRichStyle.ParserAllFontInfo with no clear callback. The UI language text
    /// is loaded and cleared through the UILangEx singleton.
    /// </summary>
    public static void Init()
    {
        Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(Common.EConfigID.eCStyleConfig, "StyleConfig",
            ExUIRichStyle.ParserAllFontInfo, null);

        Singleton<ConfigLoaderManager>.GetInstance().AddLoadLangFunction(Common.ELangConfigID.eLCUiText, "langUI",
            UILangEx.GetInstance().LoadLangUIXmlFromFile,
            UILangEx.GetInstance().ClearLangUIData);
    }

    /// <summary>
    /// After this, InitDbAndMsg passes null to InitMsg unless LoadDbAndNetInfo runs again.
    /// mInitMsgDone is left unchanged.
    /// </summary>
    public static void Clear()
    {
        mMsgXmlString = null;
        mMsgBin = null;
    }

    /// <summary>
    /// Reads the entry, decodes it as UTF-8 and passes the text to loadDelegate. Returns false when
    /// the entry is missing or when anything throws, including the delegate itself. Returns true
    /// otherwise, even when loadDelegate is null and the bytes are discarded.
    /// </summary>
    public static bool LoadConfig(FileHolder hoder, string name, ConfigLoaderManager.LoadDelegate loadDelegate)
    {
        try
        {
			Byte[] bodyBin = LoadPkgConfig(hoder, name);
			if(bodyBin == null)
			{
				Debug.LogError(string.Format("Load {0}.xml Error!", name));
				return false;
			}
			if (loadDelegate != null)
			{
				loadDelegate(UTF8Encoding.UTF8.GetString(bodyBin));
			}
        }
        catch (System.Exception ex)
        {
            Debug.LogError(string.Format("Load {0}.xml: {1}!", name, ex.ToString()));
            return false;
        }
        return true;
    }

    /// <summary>
    /// Returns the entry's bytes. For a null holder, or a holder without that entry, it logs a line
    /// and returns null rather than throwing.
    /// </summary>
    public static Byte[] LoadPkgConfig(FileHolder fileHolder, string file)
    {
		if (fileHolder != null)
		{
			Byte[] bodyBin = fileHolder.GetFileBinByName(file);
			if(bodyBin != null)
			{
				return bodyBin;
			}
			ClientCommon.Log("Error: when load pkg file " + file);
		}
		else
		{
			ClientCommon.Log("Error: when load fileHolder file " + file);
		}
		
		return null;
    }

    /// <summary>
    /// Reads aliasAsset only when the package loader already reports isDone. A missing or
    /// unfinished loader gives null at once instead of waiting. The "as" cast also gives null when
    /// the asset is not a FileHolder.
    /// </summary>
    public static FileHolder GetPkgFileHolder(string pkg, string aliasAsset)
    { 
        FileHolder fileHolder = null;
        Loader configLoader = WWWLoaderManager.instance.LoadResources(pkg, null);
		if(configLoader != null && configLoader.isDone)
		{
			fileHolder = configLoader.Load(aliasAsset) as FileHolder;
		}
		else
		{
			Debug.LogError("Load  Error"+pkg + "  "+  aliasAsset);
		}
		return fileHolder;

    }
	
	/// <summary>
	/// Chains GetPkgFileHolder and the holder overload. A failure at either step ends as a null
	/// result.
	/// </summary>
	public static Byte[] LoadPkgConfig(string pkg, string aliasAsset, string file, bool removePkg = false)
	{
	    FileHolder fileHolder = GetPkgFileHolder(pkg, aliasAsset);
		
		return LoadPkgConfig(fileHolder, file);
	
	}
    /// <summary>
    /// Loads "database" into DBXMLManager and the server database first, then loads "msg" into
    /// GameClient. LoadDB's result is ignored. InitMsg is called even when the msg bytes are null,
    /// and the error is only logged afterwards.
    /// </summary>
    public static void LoadDbAndNetInfo(FileHolder hoder)
    {
		Byte[] dbBin = LoadPkgConfig(hoder, "database");
		LoadDB(dbBin);

		mMsgBin = LoadPkgConfig(hoder, "msg");
        GameClient.GetInstance().InitMsg(mMsgBin);

		if (mMsgBin == null)
		{
			Debug.LogError("Load msg_id.bytes Error");
		}
	
    }


    /// <summary>
    /// Rebuilds the message table from the cached mMsgBin and re-initialises the server database
    /// without reading any package. It depends on LoadDbAndNetInfo having filled mMsgBin.
    /// </summary>
    public static void InitDbAndMsg()
    {
        GameClient.GetInstance().InitMsg(mMsgBin);
        GameClient.GetInstance().InitServerDatabase();
    }
	
	/// <summary>
	/// Although the parameter is named like a string, it takes raw bytes, and DBXMLManager.Init
	/// receives them without UTF-8 decoding. InitServerDatabase runs only if Init did not throw.
	/// Any exception gives false.
	/// </summary>
	public static bool LoadDB(Byte[] xmlString)
    {
		try
        {
            DBXMLManager.GetInstance().Init(xmlString);
            GameClient.GetInstance().InitServerDatabase();
        }
        catch (System.Exception ex)
        {
            Debug.LogError("LoadDB: " + ex.ToString());

            return false;
        }
        return true;
    }

    /// <summary>
    /// Passes the bytes with their length. A missing entry is only logged, and exceptions are
    /// logged and swallowed, so the caller gets no failure signal.
    /// </summary>
    public static void LoadVisualSlot(FileHolder fileHolder)
    {
        try
        {
			Byte[] xmlBin = LoadPkgConfig(fileHolder, "visual_slot");
			if(xmlBin != null)
			{
				VisualSlotManager.GetInstance().Load(xmlBin, xmlBin.Length);
			
			}
			else
			{
				ClientCommon.Log("[Error]: load visual_slot !");
			}
		}
		catch (System.Exception ex)
        {
            Debug.LogError("LoadVisualSlot: " + ex.ToString());
        }
    }

	/// <summary>
	/// Uses the same pattern as LoadVisualSlot for the skillid2attackid entry, but
	/// CAttackListManager.Load receives no length.
	/// </summary>
	public static void LoadSkillId2AttackId(FileHolder fileHolder)
	{
		try
		{
			Byte[] xmlBin = LoadPkgConfig(fileHolder, "skillid2attackid");
			if(xmlBin != null)
			{
				CAttackListManager.GetInstance().Load(xmlBin);
			}
			else
			{
				ClientCommon.Log("[Error]: skillid2attackid !");
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogError("LoadSkillId2AttackId: " + ex.ToString());
		}
	}

    /// <summary>
    /// Takes bytes the caller has already loaded and wraps their UTF-8 text in a StringBuilderEx.
    /// It parses them as phrases for StringManagerParser.CurrentLangType. The buffer is passed by
    /// ref, so the parser can replace the local.
    /// </summary>
    public static void LoadSystemLangPhraseFile(Byte[] text)
    {
        try
        {
			if(text == null)
			{
				Debug.LogError("Load LangPhraseFile Error");
				return;
			}
			
			StringBuilderEx buffer = new StringBuilderEx(UTF8Encoding.UTF8.GetString(text));
            StringManagerParser.instance().parsePhraseDoc(ref buffer, StringManagerParser.CurrentLangType);
        }
        catch (System.Exception ex)
        {
            Debug.LogError("LoadSystemLangPhraseFile: " + ex.ToString());
        }
    }

    /// <summary>
    /// Reads the static_config TextAsset from Resources, passes its text on, then unloads the
    /// asset. A missing asset or an exception only logs a warning. If xyjClient.LoadStaticConfig
    /// throws, the unload step is skipped.
    /// </summary>
    public static void LoadStaticConfig()
    {
        try
        {
            TextAsset static_config_txt = Resources.Load("static_config") as TextAsset;
            if (static_config_txt == null)
            {
                Debug.LogWarning("LoadStaticConfig static_config is null");
                return;
            }

            xyjClient.LoadStaticConfig(static_config_txt.text);

            Resources.UnloadAsset(static_config_txt);
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning("LoadStaticConfig: " + ex.ToString());
        }
    }

	public static void LoadSrvListUrl()
	{
		try
		{
			TextAsset srvlist_url_config_txt = null;
			string url = null;

			// The release file is preferred. The plain "srvlist_url" asset is only tried when the
			// release file is absent.
			srvlist_url_config_txt = Resources.Load("srvlist_url_release") as TextAsset;
			if (null == srvlist_url_config_txt)
			{
				srvlist_url_config_txt = Resources.Load("srvlist_url") as TextAsset;
			}

			if (null != srvlist_url_config_txt)
			{
				xyjClient.LoadSrvListUrlConfig(srvlist_url_config_txt.text);
			}
			else
			{
				Debug.LogError("File not exisit on path " + url);
			}
		}
		catch (System.Exception ex)
		{
			Debug.LogError("Load ip_config failed ! " + ex.ToString());
		}
	}

    /// <summary>
    /// url is the package path. The "cmd" entry is read from that package's config-data asset,
    /// which is named by PkgSetting.PkgConfigDataName.
    /// </summary>
    public static bool LoadGMCommands(string url)
    {
        try
        {
			Byte[] xmlString = LoadPkgConfig(url,  PkgSetting.PkgConfigDataName, "cmd");
			if(xmlString == null)
			{
				Debug.LogError("Load cmd.xml Error");
				return false;
			}
            xyjClient.LoadGMCommands(UTF8Encoding.UTF8.GetString(xmlString));
        }
        catch (System.Exception ex)
        {
            Debug.LogError("LoadGMCommands: " + ex.ToString());

            return false;
        }
        return true;
    }

    /// <summary>
    /// Looks up the data list for alias, then the entry for fileName within it, and returns that
    /// entry's mPath. Null results when either lookup misses: a missing list logs a warning, a
    /// missing entry logs an error.
    /// </summary>
    public static string getGameURL(string alias, string fileName)
    {
        string filePath;
        GameDataList dataList = ResourceConfigManager.instance.GetGameDataList(alias);
        if (dataList == null)
        {
            Debug.LogWarning("Can Not Find the config " + alias);
            return null;
        }
        GameData gameData = dataList.GetData(fileName);
        if (gameData == null)
        {
            Debug.LogError("Can Not Find the config of " + fileName);
            return null;
        }
        filePath = gameData.mPath;
        return filePath;
    }

    /// <summary>
    /// Both the list and the entry inside it are keyed by PkgSetting.PkgConfigDataName. fileBase is
    /// then looked up in that entry's mFileToMd5 map. Any miss returns null.
    /// </summary>
    public static string getGameMd5(string fileBase)
    {
        string md5;
        GameDataList dataList = ResourceConfigManager.instance.GetGameDataList(PkgSetting.PkgConfigDataName);
        if (dataList == null)
        {
            Debug.LogWarning("Can Not Find the config of Config.assetbundle");
            return null;
        }
        GameData gameData = dataList.GetData(PkgSetting.PkgConfigDataName);
        if (gameData == null)
        {
            Debug.LogWarning("Can Not Find the config of Config.assetbundle");
            return null;
        }
        if (gameData.mFileToMd5.ContainsKey(fileBase))
        {
            md5 = gameData.mFileToMd5[fileBase];
            return md5;
        }
        else
            Debug.LogWarning("Cand not Get The Md5 Of" + fileBase);
        return null;
    }

    /// <summary>
    /// Reading and parsing run in separate try blocks. A failure in either returns false, so only
    /// the log tells a missing entry from a bad parse.
    /// </summary>
    public static bool LoadQualityConf(FileHolder hoder)
    {
        Byte[] hugestrbody = null;
        try
        {
			hugestrbody = LoadPkgConfig(hoder, "quality_info");

			if(hugestrbody == null)
			{
				Debug.LogError("i have been here");
				return false;
			}
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(" LoadQualityConf: " + ex.ToString());

            return false;
        }
        bool ret = true;
        try
        {
            HardWareQuality.LoadQalityInfo(UTF8Encoding.UTF8.GetString(hugestrbody));
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(" LoadQualityConf: " + ex.ToString());
            ret = false;
        }

        return ret;
    }

    /// <summary>
    /// Follows the same two-phase read-then-parse as LoadQualityConf for cpu_info. Every failure
    /// here returns false without logging.
    /// </summary>
    public static bool LoadCpuConf(FileHolder hoder)
    {
        Byte[] hugestrbody = null;

        try
        {
			hugestrbody = LoadPkgConfig(hoder, "cpu_info");
			if(hugestrbody == null)
			{
				return false;
			}
        }
        catch (System.Exception)
        {
            return false;
        }
        bool ret = true;
        try
        {
            HardWareQuality.LoadCpuyInfo(UTF8Encoding.UTF8.GetString(hugestrbody));
        }
        catch (System.Exception)
        {
            ret = false;
        }

        return ret;
    }

    /// <summary>
    /// One entry feeds two managers: the tooltip manager and the teleport trigger manager each
    /// parse the same text. Each parse has its own try, so if the first throws, the second still
    /// runs. The result is false if either one fails.
    /// </summary>
    public static bool LoadUseBagItemInfo(FileHolder hoder)
    {
        Byte[] hugestrbody = null;
        try
        {
			hugestrbody = LoadPkgConfig(hoder, "useBagItem_function_config");

			if(hugestrbody == null)
			{
				Debug.LogError("i have been here");
				return false;
			}
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(" LoadUseBagItemInfo: " + ex.ToString());

            return false;
        }
        bool ret = true;
        try
        {
            Singleton<UIToolTipManagerEx>.GetInstance().LoadConfig(UTF8Encoding.UTF8.GetString(hugestrbody));
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(" LoadUseBagItemInfo: " + ex.ToString());
            ret = false;
        }
        try
        {
            Singleton<TeleportTriggerManager>.GetInstance().LoadConfig(UTF8Encoding.UTF8.GetString(hugestrbody));
        }
        catch (System.Exception ex)
        {
            Debug.LogWarning(" LoadTeleport: " + ex.ToString());
            ret = false;
        }
        return ret;
    }

    /// <summary>
    /// Passes the AntibotConfig text to AntibotManager. A missing entry or an exception logs a
    /// warning and returns false.
    /// </summary>
    public static bool LoadAnimatRobotConfig(FileHolder hoder)
    {
        try
        {
            Byte[] xmlString = LoadPkgConfig(hoder, "AntibotConfig");
            if (xmlString == null)
            {
                Debug.LogWarning("Load AntibotConfig.xml Error");
                return false;
            }
            AntibotManager.GetInstance().LoadAntibotConfig(UTF8Encoding.UTF8.GetString(xmlString));

        }
        catch (System.Exception ex)
        {
            Debug.LogWarning("AntibotConfig: " + ex.ToString());

            return false;
        }
        return true;
    }

    #region parse

    // 解析xml中的int
    public static int ParseXMLToInt32(string strValue, int defaultValue = 0)
    {
        // A null or empty string keeps defaultValue without logging. A malformed value logs and
        // also keeps it. XmlConvert is culture-invariant: "12" gives 12, while "abc" gives
        // defaultValue.
        int result = defaultValue;
        if (!string.IsNullOrEmpty(strValue))
        {
            try
            {
                result = System.Xml.XmlConvert.ToInt32(strValue);
            }
            catch (System.Exception exp)
            {
                Common.DebugLog.LogError(strValue + "convert to int32 faild! " + exp.Message);
            }
        }

        return result;
    }

    // 解析xml中的float
    public static float ParseXMLToFloat(string strValue, float defaultValue)
    {
        // XmlConvert reads with invariant culture, so "1.5" gives 1.5 under any locale. "1,5" logs
        // an error and keeps defaultValue. The XML Schema forms "INF" and "-INF" are accepted.
        float result = defaultValue;
        if (!string.IsNullOrEmpty(strValue))
        {
            try
            {
                result = System.Xml.XmlConvert.ToSingle(strValue);
            }
            catch (System.Exception exp)
            {
                Common.DebugLog.LogError(strValue + "convert to Float faild! " + exp.Message);
            }
        }

        return result;
    }

    // 解析xml中的bool
    public static bool ParseXMLToBoolean(string strValue, bool defaultValue)
    {
        // XmlConvert.ToBoolean accepts only "true", "false", "1" and "0". Any other text, such as
        // "yes", logs and keeps defaultValue.
        bool result = defaultValue;
        if (!string.IsNullOrEmpty(strValue))
        {
            try
            {
                result = System.Xml.XmlConvert.ToBoolean(strValue);
            } catch (System.Exception exp)
            {
                Common.DebugLog.LogError(strValue + "convert to Boolean faild! " + exp.Message);
            }
        }

        return result;
    }

    #endregion
}
