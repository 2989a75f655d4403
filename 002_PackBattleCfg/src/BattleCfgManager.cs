/*
 * Reads battle configuration XML files from a folder tree and packs them into two binary files.
 * LoadAllBattleConfig walks the folder, sorts each XML file into a BattleCfgType by its path
 * relative to that folder, and parses each file into ConfigData objects. These are kept in
 * per-type lists on the singleton, and skill phrase entries also feed a per-skill maximum-level
 * table. GenerateCfgBinaryData must run after loading. It writes every record's bytes into
 * content.bytes and an index into name.bytes, where each index entry holds the type, key, byte
 * offset and size of one record. Clear drops all parsed lists so that the next load starts empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using PackBattleCfg;

/// <summary>
/// Battle entity的自动配置解析类
/// </summary>
public class BattleCfgManager
{
    /// <summary>
    /// Created by the first GetInstance call and returned by every later call.
    /// </summary>
    private static BattleCfgManager _instance;
    /// <summary>
    /// Skill phrase records (SkillCfgData). They are sorted by level and then skill ID before
    /// writing, and they are written last under a two-part key.
    /// </summary>
    private List<ConfigData> m_SkillList;
	/// <summary>
	/// Maps m_nSecialID to the highest m_nLevel seen among skill phrase records, filled while
	/// records are added.
	/// </summary>
	private Dictionary<int, int> m_SkillMaxLevelDict;
	
    //Skill
	private List<ConfigData> m_SkillUnitList;
	
    
    //Effect Act
    private List<ConfigData> m_AnimationFxSetList;
    //Effect
    private List<ConfigData> m_SpecialEffectList;
    /// <summary>
    /// Lists are created lazily by GetCfgDatasByType, so a null list only means no record of that
    /// type has been requested since the last Clear.
    /// </summary>
    private List<ConfigData> m_SkillExpressionList;

	//技能elu
	private List<ConfigData> m_SkillUIInfoList;
	//技能mark
	private List<ConfigData> m_LearnSkillList;

    //BUFF
    private List<ConfigData> m_BuffList;

    //星灵技能配置表
    private List<ConfigData> m_PetSkillShowList;

    //预警
    private List<ConfigData> m_PreWarnningInfoList;

    //源目录
    private string m_sXmlPath;
    /// <summary>
    /// Root path after ChangeRightXieToLeftXie, with a trailing "/". GetCfgType strips this prefix
    /// from each file path, while the raw m_sXmlPath is used for the output files.
    /// </summary>
    private string m_sXmlPathInfo;

	/// <summary>
	/// Lazy singleton: the first call creates the manager and later calls reuse it, along with all
	/// lists it has parsed.
	/// </summary>
	public static BattleCfgManager GetInstance()
	{
		if (_instance == null)
			_instance = new BattleCfgManager();

		return _instance;
	}

    //=============================================================
    /// <summary>
    /// 加载所有的战斗独立配置文件
    /// </summary>
    /// <param name="path">所有的配置文件夹</param>
    public void LoadAllBattleConfig(string path)
    {
        this.m_sXmlPath = path;
        // The prefix is normalized the same way GetCfgType normalizes each file path, so Replace
        // can strip it and leave a relative path.
        this.m_sXmlPathInfo = path;
        PackBattleCfg.BattleCfgAssist.ChangeRightXieToLeftXie(ref this.m_sXmlPathInfo);
        this.m_sXmlPathInfo += "/";

        //首先获得我们需要进行解析的Xml文件
        List<string> pathList = new List<string>();
        // Collects every file under the folder; GetXmlFileInfo then filters them by extension and
        // type.
        PackBattleCfg.BattleCfgAssist.GetAllFilesByRecursion(ref pathList, path);
        // An empty folder returns here and leaves any previously parsed lists unchanged. Without
        // Clear, a second load appends to the existing lists.
        if (pathList.Count == 0) { return; }

        //获得配置类型和文件的映射关系
        Dictionary<BattleCfgType, List<string>> typeXmlValue = GetXmlFileInfo(pathList);

        //进行目录的解析
        ParseAllXmlConfig(typeXmlValue);
    }

    /// <summary>
    /// 获得Xml文件类型信息
    /// </summary>
    /// <param name="pathList">"路径列表"</param>
    /// <returns>返回类型和文件列表的映射</returns>
    private Dictionary<BattleCfgType,List<string>> GetXmlFileInfo(List<string> pathList)
    {
        // Reused across iterations; each path either reuses its type's existing list from dict or
        // registers a new one.
        BattleCfgType type = BattleCfgType.None;
        List<string> xmlFilePathList = null;
        //根据服务器的需求，进行类型拆分
        Dictionary<BattleCfgType, List<string>> dict = new Dictionary<BattleCfgType, List<string>>();
        foreach (string path in pathList)
        {
            // The check is case-sensitive, so a name ending in ".XML" is skipped.
            if (!path.EndsWith(".xml")) { continue; }
            //获得类型
            type = GetCfgType(path);
            if (type == BattleCfgType.None) { continue; }
            //获得相应类型映射的路径列表信息
            if (dict.ContainsKey(type))
            {
                xmlFilePathList = dict[type];
            }
            else
            {
                xmlFilePathList = new List<string>();
                dict.Add(type,xmlFilePathList);
            }
            // Files keep their discovery order within each type, and that order sets the record
            // order before sorting.
            xmlFilePathList.Add(path);
        }
        return dict;
    }

    /// <summary>
    /// Nulls every list and the max-level table. GetCfgDatasByType recreates empty lists on demand,
    /// so the manager can be reloaded afterwards.
    /// </summary>
    public void Clear()
    {
        m_AnimationFxSetList = null;
        m_SpecialEffectList = null;
        m_SkillExpressionList = null;
        m_SkillUIInfoList = null;
        m_SkillUnitList = null;
        m_SkillList = null;
        m_SkillMaxLevelDict = null;
        m_LearnSkillList = null;
        m_BuffList = null;
        m_PetSkillShowList = null;
        m_PreWarnningInfoList = null;
    }

    /// <summary>
    /// Each call parses one type using the XPath of the nodes that form its records. The call order
    /// fixes the list order for any type that Sort leaves alone.
    /// </summary>
    private void ParseAllXmlConfig(Dictionary<BattleCfgType, List<string>> dict)
    {
        if (dict == null || dict.Count == 0) { return; }

        //生成水平类型数据 如：pet_map.xml
        GenerateHorizontalData(dict, BattleCfgType.LearnSkill, "skills/skill");
        GenerateHorizontalData(dict, BattleCfgType.SkillUIInfo, "SkillList/Skill");
        GenerateHorizontalData(dict, BattleCfgType.SpecialEffect, "SpecialEffectList/SpecialEffect");

        //生成垂直类型数据
        GenerateVerticalData(dict, BattleCfgType.AnimationFxSet, "AnimationFxSet");
        GenerateHorizontalData(dict, BattleCfgType.FightExpression, "ExpressionList/Expression");
        GenerateVerticalData(dict, BattleCfgType.SkillLogic, "skill");
        GenerateHorizontalData(dict, BattleCfgType.SkillPhrase, "skill_secial/secial"); //技能文件树形 一个XML里含有多个skill id，不能根据文件取到id, skillid放在phraseconfigdata里
        GenerateVerticalData(dict, BattleCfgType.Buff, "buff"); //buff是纵向，但二级目录是种族，所有buff需要都取出来


        // Pet skill rows are grouped by SkillID rather than turned into one record per row.
        GenerateDataForPetSkillConfig(dict, BattleCfgType.PetSkillLogic, "pet_skill_list");
        GenerateHorizontalData(dict, BattleCfgType.PreWarnningInfo, "List/Data");

    }

    /// <summary>
    /// 获得配置表类型
    /// </summary>
    /// <param name="name">表格目录</param>
    /// <returns>返回配置表类型</returns>
    private BattleCfgType GetCfgType(string name)
    {
        // Normalizes the separators the same way m_sXmlPathInfo was, so the root prefix can be
        // removed.
        PackBattleCfg.BattleCfgAssist.ChangeRightXieToLeftXie(ref name);
        name = name.Replace(m_sXmlPathInfo, string.Empty);
        if (string.IsNullOrEmpty(name)) { return BattleCfgType.None; }

        // Checks run in a fixed order, and the first matching substring wins. For example,
        // "skills/pet_skill_map.xml" becomes PetSkillLogic, not SkillLogic, because the pet map
        // check comes first.
        int index = name.IndexOf("AnimationFxSet/");
        if (index != -1) { return BattleCfgType.AnimationFxSet; }

        index = name.IndexOf("FightExpression/");
        if (index != -1) { return BattleCfgType.FightExpression; }

        index = name.IndexOf("PreWarnningInfo/");
        if (index != -1) { return BattleCfgType.PreWarnningInfo; }

        index = name.IndexOf("SkillUIInfo/");
        if (index != -1) { return BattleCfgType.SkillUIInfo; }

        index = name.IndexOf("SpecialEffect/");
        if (index != -1) { return BattleCfgType.SpecialEffect; }

        index = name.IndexOf("pet_skill_map.xml");
        if (index != -1) { return BattleCfgType.PetSkillLogic; }

        index = name.IndexOf("skills/");
        if (index != -1) { return BattleCfgType.SkillLogic; }

        index = name.IndexOf("learnskill/");
        if (index != -1) { return BattleCfgType.LearnSkill; }

        index = name.IndexOf("buffs/");
        if (index != -1) { return BattleCfgType.Buff; }

        // Any path still inside an unrecognized subfolder stops here, so secial_skill.xml is only
        // recognized directly in the root folder.
        index = name.IndexOf("/");
        if (index != -1){ return BattleCfgType.None; } //防止异常文件被解析

        
        index = name.IndexOf("secial_skill.xml");
        if (index != -1) { return BattleCfgType.SkillPhrase; } //技能树形 需要两级配置，切两次，解析一次

        return BattleCfgType.None;
    }

    /// <summary>
    /// Returns null both for a missing dict and for a type with no files, and callers treat either
    /// case as nothing to parse.
    /// </summary>
    private List<string> GetXmlCfgFileByType(BattleCfgType type,Dictionary<BattleCfgType,List<string>> dict)
    {
        if (dict == null) { return null; }
        return dict.ContainsKey(type) ? dict[type] : null;
    }

    /// <summary>
    /// Horizontal tables: each selected node is one record, and its data is read from the node's
    /// attributes.
    /// </summary>
    private void GenerateHorizontalData(Dictionary<BattleCfgType, List<string>> dict, BattleCfgType type, string xmlNodePath)
    {
        if (dict == null) { return; }
        if (string.IsNullOrEmpty(xmlNodePath)) { return; }
        //横向表: 每一行是一条配置, 数据在属性里
        GenerateDataByNodes(dict, type, xmlNodePath, true);
    }

    /// <summary>
    /// Vertical tables: each selected node is one record, and its data is read from the child
    /// nodes.
    /// </summary>
    private void GenerateVerticalData(Dictionary<BattleCfgType, List<string>> dict, BattleCfgType type, string xmlNodePath)
    {
        if (dict == null) { return; }
        if (string.IsNullOrEmpty(xmlNodePath)) { return; }
        //纵向表: 一个文件是一条配置, 数据在子节点的value里
        GenerateDataByNodes(dict, type, xmlNodePath, false);
    }

    /// <summary>
    /// One config per node that xmlNodePath selects in each file of the type, read from the
    /// node's attributes (horizontal) or from its child nodes (vertical).
    /// </summary>
    private void GenerateDataByNodes(Dictionary<BattleCfgType, List<string>> dict, BattleCfgType type, string xmlNodePath, bool horizontal)
    {
        List<string> fileList = GetXmlCfgFileByType(type, dict);
        if (fileList == null) { return; }
        for (int i = 0; i < fileList.Count; ++i)
        {
            XmlDocument xmlDoc = new XmlDocument();
            // A file that fails to load or parse throws out of XmlDocument.Load, which stops the
            // whole load.
            xmlDoc.Load(fileList[i]);
            XmlNodeList nodeList = xmlDoc.SelectNodes(xmlNodePath);
            for (int j = 0; j < nodeList.Count; ++j)
            {
                ConfigData data = GenerateConfigData(type);
                // A null here only comes from a type without a case in GenerateConfigData. It ends
                // parsing for every remaining file of that type, not just this node.
                if (data == null) { return; }
                if (horizontal)
                    data.InitWithHorizontalXmlNode(nodeList[j]);
                else
                    data.InitWithVerticalXmlNode(nodeList[j]);
                AddConfigDataToManager(data, type);
            }
        }
    }

    /// <summary>
    /// Rows that share a SkillID across all pet skill files go into one PetSkillData. Each row is
    /// passed to InitWithVerticalXmlNode on the same object.
    /// </summary>
    private void GenerateDataForPetSkillConfig(Dictionary<BattleCfgType, List<string>> dict, BattleCfgType type, string xmlNodePath)
    {
        if (dict == null) { return; }
        if (string.IsNullOrEmpty(xmlNodePath)) { return; }
        List<string> fileList = GetXmlCfgFileByType(type, dict);
        if (fileList == null) { return; }
        //星灵技能: 同一个SkillID的所有行合成一条配置
        for (int i = 0; i < fileList.Count; ++i)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(fileList[i]);
            XmlNode listNode = xmlDoc.SelectSingleNode(xmlNodePath);
            if (listNode == null) { continue; }
            // Only element children count; comments and text nodes are skipped.
            foreach (XmlNode node in listNode.ChildNodes)
            {
                XmlElement element = node as XmlElement;
                if (element == null) { continue; }
                int id = 0;
                // Rows whose SkillID attribute is missing or not an integer are ignored.
                if (!int.TryParse(element.GetAttribute("SkillID"), out id)) { continue; }
                ConfigData data = GenerateConfigDataForId(id, type);
                if (data == null) { return; }
                data.InitWithVerticalXmlNode(element);
            }
        }
    }

    /// <summary>
    /// Finds an existing record with this m_nID by linear search. If none exists, it creates one,
    /// stamps the ID and registers it, so a later row with the same ID reuses that record.
    /// </summary>
    private ConfigData GenerateConfigDataForId(int id,BattleCfgType type)
    {
        List<ConfigData> list = GetCfgDatasByType(type);
        if (list == null) { return null; }
        ConfigData temp_data = null;
        for (int i = 0; i < list.Count; ++i)
        {
            temp_data = list[i];
            if (temp_data == null || temp_data.m_nID != id)
            {
                continue;
            }
            return temp_data;
        }
        // New records are added once, at creation; rows that reuse the record do not add it again.
        temp_data = GenerateConfigData(type);
        if (temp_data != null) { temp_data.m_nID = id; }
        AddConfigDataToManager(temp_data, type);
        return temp_data;
    }

    /// <summary>
    /// Maps each supported type to its ConfigData subclass. None, or any type without a case,
    /// yields null.
    /// </summary>
    private ConfigData GenerateConfigData(BattleCfgType type)
    {
        ConfigData data = null;
        switch (type)
        {
            case BattleCfgType.SpecialEffect:
                data = new SpecialEffectData();
                break;
            case BattleCfgType.FightExpression:
                data = new SkillExpression();
                break;
            case BattleCfgType.AnimationFxSet:
                data = new AnimationFxSetData();
                break;
            case BattleCfgType.SkillUIInfo:
                data = new SkillUIInfoData();
                break;
            case BattleCfgType.SkillLogic:
                data = new SkillUnitData();
                break;
            case BattleCfgType.SkillPhrase:
                data = new SkillCfgData();
                break;
            case BattleCfgType.LearnSkill:
                data = new LearnSkillData();
                break;
            case BattleCfgType.Buff:
                data = new BUFFData();
                break;
            case BattleCfgType.PetSkillLogic:
                data = new PetSkillData();
                break;
            case BattleCfgType.PreWarnningInfo:
                data = new PreWarnningData();
                break;
        }

        return data;
    }

    /// <summary>
    /// Appends the record to its type's list. For skill phrases it also raises the stored maximum
    /// level. Example: levels 1, 3 and 2 for the same m_nSecialID leave 3 in m_SkillMaxLevelDict.
    /// </summary>
    private void AddConfigDataToManager(ConfigData configData, BattleCfgType type)
    {
        if (configData == null){ return; }
        List<ConfigData> list=  GetCfgDatasByType(type);
        if (list != null)
        {
            list.Add(configData);
        }
        switch (type)
        {
            case BattleCfgType.SkillPhrase:
                SkillCfgData secialData = configData as SkillCfgData;
                if (secialData == null) { return; }
                if (m_SkillMaxLevelDict == null)
                {
                    m_SkillMaxLevelDict = new Dictionary<int, int>();
                }
                // The first level seen for an ID is stored as is; later levels replace it only if
                // higher.
                if (!m_SkillMaxLevelDict.ContainsKey(secialData.m_nSecialID))
                {
                    m_SkillMaxLevelDict.Add(secialData.m_nSecialID, secialData.m_nLevel);
                }
                else
                {
                    int maxLv = m_SkillMaxLevelDict[secialData.m_nSecialID];
                    if (maxLv < secialData.m_nLevel)
                    {
                        m_SkillMaxLevelDict[secialData.m_nSecialID] = secialData.m_nLevel;
                    }
                }
                break;
        }
    }

    /// <summary>
    /// Creates the list on first request, so after a call every supported type has a non-null,
    /// possibly empty list.
    /// </summary>
    private List<ConfigData> GetCfgDatasByType(BattleCfgType type)
    {
        switch (type)
        {
            case BattleCfgType.SkillPhrase:
                if (m_SkillList == null) { m_SkillList = new List<ConfigData>(); }
                return m_SkillList;
            case BattleCfgType.SkillUIInfo:
                if (m_SkillUIInfoList == null) { m_SkillUIInfoList = new List<ConfigData>(); }
                return m_SkillUIInfoList;
            case BattleCfgType.SkillLogic:
                if (m_SkillUnitList == null) { m_SkillUnitList = new List<ConfigData>(); }
                return m_SkillUnitList;
            case BattleCfgType.FightExpression:
                if (m_SkillExpressionList == null) { m_SkillExpressionList = new List<ConfigData>(); }
                return m_SkillExpressionList;
            case BattleCfgType.SpecialEffect:
                if (m_SpecialEffectList == null) { m_SpecialEffectList = new List<ConfigData>(); }
                return m_SpecialEffectList;
            case BattleCfgType.AnimationFxSet:
                if (m_AnimationFxSetList == null) { m_AnimationFxSetList = new List<ConfigData>(); }
                return m_AnimationFxSetList;
            case BattleCfgType.LearnSkill:
                if(m_LearnSkillList==null){ m_LearnSkillList = new List<ConfigData>(); }
                return m_LearnSkillList;
            case BattleCfgType.Buff:
                if (m_BuffList == null) { m_BuffList = new List<ConfigData>(); }
                return m_BuffList;
            case BattleCfgType.PetSkillLogic:
                if (m_PetSkillShowList == null) { m_PetSkillShowList = new List<ConfigData>(); }
                return m_PetSkillShowList;
            case BattleCfgType.PreWarnningInfo:
                if (m_PreWarnningInfoList == null) { m_PreWarnningInfoList = new List<ConfigData>(); }
                return m_PreWarnningInfoList;
        }
        return null;
    }

    /// <summary>
    /// Also creates empty lists as a side effect of going through GetCfgDatasByType.
    /// </summary>
    private int GetCfgDatasCnt(BattleCfgType type)
    {
        List<ConfigData> list = GetCfgDatasByType(type);
        return list == null ? 0 : list.Count;
    }
    //=============================================================
    public void GenerateCfgBinaryData()
    {
        // Output goes into the source folder itself. Any existing files are deleted first, so each
        // run rewrites both files from scratch.
        string nameFilePath = m_sXmlPath + "/name.bytes";
        string contentFilePath = m_sXmlPath + "/content.bytes";

        if (File.Exists(nameFilePath))
        {
            File.Delete(nameFilePath);
        }
        if (File.Exists(contentFilePath))
        {
            File.Delete(contentFilePath);
        }

        //这些文件，在windows和android等会有不同
        FileStream nameFS = new FileStream(nameFilePath, FileMode.Create);
        FileStream contentFS = new FileStream(contentFilePath, FileMode.Create);
        int contentFSOffset = 0;

        //获得顺序存储起来的配置的数量，用于解析存储到地方的数据
        WriteSkillMaxLevelInfo(nameFS);
        WriteConfigTotalCnt(nameFS);

        // Sorting happens after the count is written, which is fine because sorting does not
        // change list sizes.
        Sort();

        //开始写入，并统计
        WriteNormalConfigInfo(BattleCfgType.AnimationFxSet, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.FightExpression, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.LearnSkill, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.SkillLogic, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.SkillUIInfo, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.Buff, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.PetSkillLogic, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.SpecialEffect, nameFS, contentFS, ref contentFSOffset);
        WriteNormalConfigInfo(BattleCfgType.PreWarnningInfo, nameFS, contentFS, ref contentFSOffset);
        //技能需要特殊处理
        WriteSkillConfigInfo(nameFS, contentFS, ref contentFSOffset);

        nameFS.Dispose();
        nameFS.Close();
        nameFS = null;

        contentFS.Dispose();
        contentFS.Close();
        contentFS = null;
    }

    /// <summary>
    /// Sums the sizes of all ten lists, including skill phrases. This matches the number of index
    /// entries written, since each list entry gets one entry.
    /// </summary>
    private int GetBattleCfgDataIndexInfo()
    {
        int total = 0;

        total += GetCfgDatasCnt(BattleCfgType.AnimationFxSet);
        total += GetCfgDatasCnt(BattleCfgType.FightExpression);
        total += GetCfgDatasCnt(BattleCfgType.LearnSkill);
        total += GetCfgDatasCnt(BattleCfgType.SkillLogic);
        total += GetCfgDatasCnt(BattleCfgType.SkillUIInfo);
        total += GetCfgDatasCnt(BattleCfgType.SpecialEffect);
        total += GetCfgDatasCnt(BattleCfgType.Buff);
        total += GetCfgDatasCnt(BattleCfgType.PetSkillLogic);
        total += GetCfgDatasCnt(BattleCfgType.SkillPhrase);
        total += GetCfgDatasCnt(BattleCfgType.PreWarnningInfo);
        
        return total;
    }

    private void WriteConfigTotalCnt(FileStream nameFS)
    {
        if (null == nameFS)
        {
            return;
        }
        int offset = 0;
        int total = GetBattleCfgDataIndexInfo();
        PackBattleCfg.BattleCfgAssist.WriteInt(nameFS, total, ref offset);

    }

    /// <summary>
    /// Writes the entry count, then one SkillID and MaxLevel pair per dictionary entry, in
    /// dictionary enumeration order.
    /// </summary>
    private void WriteSkillMaxLevelInfo(FileStream fs)
    {
        if (fs == null || m_SkillMaxLevelDict == null)
        {
            Debug.LogError("WriteSkillMaxLevelInfo error!!");
            return;
        }
        int offset = 0;
        PackBattleCfg.BattleCfgAssist.WriteInt(fs, m_SkillMaxLevelDict.Count, ref offset);
        foreach (KeyValuePair<int, int> kvp in m_SkillMaxLevelDict)
        {
            SkillMaxLevelInfo info = new SkillMaxLevelInfo();
            info.m_nSkillID = kvp.Key;
            info.m_nMaxLevel = kvp.Value;
            info.WriteFile(fs, ref offset);
        }
    }

    /// <summary>
    /// Writes each record with its m_nID as the key and 0 as the second key, in current list order.
    /// </summary>
    private void WriteNormalConfigInfo(BattleCfgType type, FileStream nameFS, FileStream contentFS, ref int contentFSOffset)
    {
        List<ConfigData> list = GetCfgDatasByType(type);
        if (null == list || nameFS == null || contentFS == null)
        {
            return;
        }
        int nameOffset = 0;
        for (int i = 0; i < list.Count; ++i)
        {
            WriteIndexedData(list[i], type, list[i].m_nID, 0, nameFS, contentFS, ref nameOffset, ref contentFSOffset);
        }
    }

    /// <summary>
    /// 先写数据, 再写数据在content里的位置和大小 (under the keys the reader looks it up by).
    /// </summary>
    private void WriteIndexedData(ConfigData data, BattleCfgType type, int key, int keyAdd, FileStream nameFS, FileStream contentFS, ref int nameOffset, ref int contentFSOffset)
    {
        // The record is written first so that its size is known before its index entry is built.
        int size = 0;
        data.WriteFile(contentFS, ref size);
        BattleCfgDataIndexInfo indexInfo = new BattleCfgDataIndexInfo();
        indexInfo.m_Type = type;
        indexInfo.m_nKey = key;
        indexInfo.m_nKeyAdd = keyAdd;
        // The offset is taken before it is advanced. Example: records of 40 and 24 bytes get
        // offsets 0 and 40, and the next record starts at 64.
        indexInfo.m_nOffset = contentFSOffset;
        indexInfo.m_nSize = size;
        indexInfo.WriteFile(nameFS, ref nameOffset);
        contentFSOffset += size;
    }


    /// <summary>
    /// 技能特殊处理函数
    /// 如果不特殊处理，在战斗表修改的时候需要难于操作
    /// </summary>
    private void Sort()
    {
        List<ConfigData> list = GetCfgDatasByType(BattleCfgType.SkillPhrase);
        SkillSort(list);

        // Sorts by m_nID every type whose enum value lies between SkillUIInfo and PreWarnningInfo
        // inclusive. Which types that covers depends on the declaration order of BattleCfgType,
        // and types outside the range keep their load order.
        for (BattleCfgType type = BattleCfgType.SkillUIInfo; type <= BattleCfgType.PreWarnningInfo; type++)
        {
            list = GetCfgDatasByType(type);
            NormalSort(list);
        }
    }

    private void NormalSort(List<ConfigData> datas)
    {
        if (datas == null) { return; }
        datas.Sort(NormalCompare);
    }

    private void SkillSort(List<ConfigData> datas)
    {
        if (datas == null) { return; }
        datas.Sort(SkillCompare);
    }

    /// <summary>
    /// Ascending by m_nID. A null on either side counts as equal.
    /// </summary>
    private int NormalCompare(ConfigData a, ConfigData b)
    {
        if (a == null || b == null) { return 0; }
        if (b.m_nID > a.m_nID) { return -1; }
        if (b.m_nID < a.m_nID) { return 1; }
        return 0;
    }

    private int SkillCompare(ConfigData a,ConfigData b)
    {
		SkillCfgData sa = (a as SkillCfgData);
        SkillCfgData sb = (b as SkillCfgData);
        if (sa == null || sb == null) { return 0; }
        // The level is shifted into the high bits, so records order by level first and then by ID.
        // Example: (ID 7, level 1) gives 65543 and (ID 3, level 2) gives 131075, so ID 7 comes
        // first. This holds only while IDs fit in 16 bits.
        int aGroupId = ((sa.m_nSecialID) | (sa.m_nLevel << 16));
        int bGroupId = ((sb.m_nSecialID) | (sb.m_nLevel << 16));
        if (bGroupId > aGroupId) { return -1; }
        if (bGroupId < aGroupId) { return 1; }
        return 0;

    }

    /// <summary>
    /// Skill phrases are indexed by m_nSecialID plus m_nLevel. Several records can share one skill
    /// ID, and the level tells them apart.
    /// </summary>
    private void WriteSkillConfigInfo(FileStream nameFS, FileStream contentFS, ref int contentFSOffset)
    {
        if (null == m_SkillList || nameFS == null || contentFS == null)
        {
            return;
        }
        int nameOffset = 0;
        for (int i = 0; i < m_SkillList.Count; ++i)
        {
            SkillCfgData data = m_SkillList[i] as SkillCfgData;
            if (data == null) { continue; }
            //技能按 技能ID + 等级 两个key索引
            WriteIndexedData(data, BattleCfgType.SkillPhrase, data.m_nSecialID, data.m_nLevel, nameFS, contentFS, ref nameOffset, ref contentFSOffset);
        }
    }
}
