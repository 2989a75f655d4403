using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using Assets.Scripts.Logic.Utility;
using T3GameClient;

/// <summary>
/// The visual slot table (config "visual_slot"): for each visual slot, the items that can be
/// shown there, each under the small index the visual properties carry instead of the sheet
/// (VisualPropertyInfo packs and unpacks them). The table is XML:
/// &lt;visual_slot&gt;&lt;slot type="RIGHT_HAND_SLOT"&gt;&lt;item index="1" sheet="name.item"/&gt;...&lt;/slot&gt;...&lt;/visual_slot&gt;.
/// Sheets are kept by name and looked up in SheetManager when asked. Index 0 and sheet id 0 mean
/// "nothing".
/// </summary>
public class VisualSlotManager : Singleton<VisualSlotManager>
{
    [XmlRoot("visual_slot")]
    public class VisualSlotTable
    {
        [XmlElement(ElementName = "slot")]
        public List<SlotItems> m_Slots;
    }

    public class SlotItems
    {
        [XmlAttribute("type")]
        public SLOTTYPE.EVisualSlot m_Slot;
        [XmlElement(ElementName = "item")]
        public List<SlotItem> m_Items;
    }

    public class SlotItem
    {
        [XmlAttribute("index")]
        public int m_Index;
        [XmlAttribute("sheet")]
        public string m_Sheet;
    }

    private Dictionary<SLOTTYPE.EVisualSlot, Dictionary<int, string>> mSheetByIndex = new Dictionary<SLOTTYPE.EVisualSlot, Dictionary<int, string>>();
    private Dictionary<SLOTTYPE.EVisualSlot, Dictionary<string, int>> mIndexBySheet = new Dictionary<SLOTTYPE.EVisualSlot, Dictionary<string, int>>();

    public void Init()
    {
    }

    public void Clear()
    {
        mSheetByIndex.Clear();
        mIndexBySheet.Clear();
    }

    /// <summary>
    /// Reads the table from the first len bytes (UTF-8 XML); a table that does not parse leaves
    /// the one loaded before.
    /// </summary>
    public void Load(byte[] xmlBin, int len)
    {
        if (xmlBin == null || len <= 0)
        {
            return;
        }
        VisualSlotTable table = GenericXmlSerializer.ReadFromXmlString<VisualSlotTable>(Encoding.UTF8.GetString(xmlBin, 0, len));
        if (table == null || table.m_Slots == null)
        {
            return;
        }
        Clear();
        for (int i = 0; i < table.m_Slots.Count; ++i)
        {
            SlotItems slot = table.m_Slots[i];
            if (slot == null || slot.m_Items == null)
            {
                continue;
            }
            Dictionary<int, string> byIndex;
            Dictionary<string, int> bySheet;
            if (!mSheetByIndex.TryGetValue(slot.m_Slot, out byIndex))
            {
                byIndex = new Dictionary<int, string>();
                bySheet = new Dictionary<string, int>();
                mSheetByIndex[slot.m_Slot] = byIndex;
                mIndexBySheet[slot.m_Slot] = bySheet;
            }
            else
            {
                bySheet = mIndexBySheet[slot.m_Slot];
            }
            for (int j = 0; j < slot.m_Items.Count; ++j)
            {
                SlotItem item = slot.m_Items[j];
                if (item == null || string.IsNullOrEmpty(item.m_Sheet))
                {
                    continue;
                }
                byIndex[item.m_Index] = item.m_Sheet;
                bySheet[item.m_Sheet] = item.m_Index;
            }
        }
    }

    /// <summary>
    /// The sheet shown in slot under index; 0 when there is none.
    /// </summary>
    public uint GetSheetID(SLOTTYPE.EVisualSlot slot, int index)
    {
        Dictionary<int, string> byIndex;
        string sheetName;
        if (!mSheetByIndex.TryGetValue(slot, out byIndex) || !byIndex.TryGetValue(index, out sheetName))
        {
            return SheetManager.InvalidSheetID;
        }
        return SheetManager.GetInstance().GetSheetIDByName(sheetName);
    }

    /// <summary>
    /// The index of the item in the slot it is attached to; 0 when the table does not have it.
    /// </summary>
    public uint GetSlotIdBySheet(BellaZo.ItemSheet sheet)
    {
        if (sheet == null || sheet.sheetID == null)
        {
            return 0;
        }
        Dictionary<string, int> bySheet;
        int index;
        string name = sheet.sheetID.GetSheetID();
        if (name == null || !mIndexBySheet.TryGetValue(sheet.mAttachment, out bySheet) || !bySheet.TryGetValue(name, out index))
        {
            return 0;
        }
        return (uint)index;
    }
}
