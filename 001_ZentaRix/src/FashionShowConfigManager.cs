/*
 * Reads fashion show configuration from XML into plain holder classes. LevelKeyInfo reads one
 * level element: its key, its display level and a list of EquipTypeInfo entries, each of which
 * collects equip sheet names from its own subtree.
 */
using System.Xml;
using System.Collections.Generic;

public class LevelKeyInfo
{
	public int mLevelKey;
	public string mShowLevel;
	public List<EquipTypeInfo> mEquipTypeList = new List<EquipTypeInfo>();
	/// <summary>
	/// Returns false for a null reader, an element with no attributes, or a level key that is not a
	/// number.
	/// </summary>
	public bool LoadFromXMLReader(ref XmlReader xmlReader)
	{
		if (xmlReader == null)
		{
			// level error 
			return false;
		}
		if (!xmlReader.HasAttributes)
		{
			return false;
		}
		
		string strAttribute = xmlReader.GetAttribute("level_key");
		
		// When level_key is missing or empty, mLevelKey keeps its default of 0.
		if (!string.IsNullOrEmpty(strAttribute))
		{
			try
			{
				mLevelKey = System.Convert.ToInt32(strAttribute);
			}
			catch (System.Exception E)
			{
				Common.DebugLog.LogException(E.Message.ToString());
				return false;
			}
		}
		mShowLevel = xmlReader.GetAttribute("show_Level");
		
		XmlReader levelReader = xmlReader.ReadSubtree();
		
		if (levelReader == null)
		{
			UnityEngine.Debug.LogError("show_Level is null");
			return false;
		}
		// Only equip_item elements inside the level subtree produce an entry.
		while (levelReader != null && levelReader.Read())
		{
			if (xmlReader.MoveToContent() != XmlNodeType.Element || levelReader.Name != "equip_item")
			{
				continue;
			}
			//Type
			string type = xmlReader.GetAttribute("equipType");
			EquipTypeInfo ei = new EquipTypeInfo();
			ei.mEquipType = type;
			ei.LoadFromXMLReader(ref levelReader);
			if (ei != null)
			{
				mEquipTypeList.Add(ei);
			}
		}
		return true;
	}
}

public class EquipTypeInfo
{
	public string mEquipType;
	public List<string> mEquipList = new List<string>();
	
	/// <summary>
	/// Adds the non-empty equip_sheet value of every node in the subtree that has attributes, in
	/// document order.
	/// </summary>
	public bool LoadFromXMLReader(ref XmlReader levelReader)
	{
		if (levelReader == null)
		{
			// level error 
			return false;
		}
		if (!levelReader.HasAttributes)
		{
			return false;
		}
		
		XmlReader equipReader = levelReader.ReadSubtree();
		
		if (equipReader == null)
		{
			UnityEngine.Debug.LogError("equipType is null");
			return false;
		}
		while (equipReader != null && equipReader.Read())
		{
			if (!equipReader.HasAttributes)
			{
				continue;
			}
			
			if (!string.IsNullOrEmpty(equipReader.GetAttribute("equip_sheet")))
			{
				mEquipList.Add(equipReader.GetAttribute("equip_sheet"));
			}
		}
		// Closing the subtree reader moves the parent reader past this element.
		equipReader.Close();

		return true;
	}
}

/// <summary>
/// Holds the same fields as LevelKeyInfo with a flat list of equip sheet names in place of the
/// typed groups.
/// </summary>
public class EquipAndLevelInfo
{
	public int mLevelKey;
	public string mShowLevel;
	public List<string> mEquipList = new List<string>();
}
