/*
 * Declares the classes that XmlSerializer maps the cinema config XML onto. A cinema_config root
 * holds cutscene groups, and each group holds cutscenes. Each cutscene holds lists of subtitle
 * texts, dialogues and titles, and each dialogue holds content lines. XML names come from the
 * attributes on each field, so a field can be renamed without changing the XML it reads, while
 * editing an attribute string changes the expected XML. The only logic is lookup: a group finds a
 * cutscene by id or by its first parameter, and a dialogue hands out its lines one at a time
 * through a caller-held index.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

/*只是定了xml文件结构，跟游戏逻辑无关*/
namespace T3GameClient
{
    /// <summary>
    /// One line of a dialogue, read entirely from the attributes of a content element.
    /// </summary>
    public class CContentData
    {
        // 【对话类型】
        [XmlAttributeAttribute("type")]
        public int m_Type;

        // 【NPC模型标志】
        [XmlAttributeAttribute("npc_flag")]
        public byte m_NpcFlag;

        // 【NPC名字】
        [XmlAttributeAttribute("npc_name")]
        public string m_NpcName;

        // 【NPC模型】
        [XmlAttributeAttribute("npc_sheet_id")]
        public string m_NpcSheetName;

        // 【对话内容】
        [XmlAttributeAttribute("text")]
        public string m_Text;

        // 【语音】
        [XmlAttributeAttribute("audio")]
        public string m_Audio;
    }

    /// <summary>
    /// A dialogue as an ordered list of content lines, read by position through GetDialogeContent.
    /// </summary>
    public class CDialogeCfg
    {
        // 【对话ID】
        [XmlAttributeAttribute("id")]
        public int m_ID;

        // 【对话内容】
        [XmlElementAttribute(ElementName = "content")]
        public List<CContentData> m_ContentDataList;

        // 【获取对话得内容】
        public CContentData GetDialogeContent(ref uint index)
        {
            // Returns null when there are no lines or once index reaches the line count, so a
            // caller can keep calling until it gets null.
            if(m_ContentDataList == null || index >= m_ContentDataList.Count)
            {
                return null;
            }

            CContentData dialoge = m_ContentDataList[(int)index];
            ++index;
            return dialoge;
        }
    }

    /// <summary>
    /// One subtitle entry with its font size, show type and screen position, all read from
    /// attributes.
    /// </summary>
    public class CTextData
    {
        // 【字幕ID】
        [XmlAttributeAttribute("id")]
        public int m_ID;

        // 【字体大小】
        [XmlAttributeAttribute("size")]
        public int m_Size;

        // 【字体渐变类型】
        [XmlAttributeAttribute("show_type")]
        public int m_ShowType;

        // 【位置x】
        [XmlAttributeAttribute("posX")]
        public int m_PosX;

        // 【位置y】
        [XmlAttributeAttribute("posY")]
        public int m_PosY;

        // 【字幕内容】
        [XmlAttributeAttribute("content")]
        public string m_Text;
    }

    /// <summary>
    /// A title entry naming an entity model and its title text, all read from attributes.
    /// </summary>
    public class CTitleData
    {
        // 【cutscene title Id】
        [XmlAttributeAttribute("id")]
        public int m_ID;

        // 【cutscene title 表现类型】
        [XmlAttributeAttribute("type")]
        public int m_Type;

        // 【cutscene title npc模型】
        [XmlAttributeAttribute("entity_name")]
        public string m_EntityName;

        // 【cutscene title npc称号】
        [XmlAttributeAttribute("entity_title")]
        public string m_EntityTitle;
    }

    /// <summary>
    /// The serializer sets only the attributes present in the XML, so fields with initializers keep
    /// those values when their attribute is absent. A cutscene without trigger_once triggers once,
    /// one without preload gets -1, and one without weight gets 2.
    /// </summary>
    public class CCutsceneCfg
    {
        // 【cutsceneID】
        [XmlAttributeAttribute("id")]
        public int m_ID;

        // 【cutscene模型路径】
        [XmlAttributeAttribute("cutscene_path")]
        public string m_CutscenePath = string.Empty;

        // 【cutsence只触发一次】
        [XmlAttributeAttribute("trigger_once")]
        public bool m_TriggerOnce = true;

        // 【cutscene参数1】
        [XmlAttributeAttribute("param1")]
        public int m_Param1;

        // 【前置任务ID】
        [XmlAttributeAttribute("pre_task")]
        public int m_PreTaskID;

        // 【是否触发事件】
        [XmlAttributeAttribute("trigger_event")]
        public bool m_TriggerEvent;

        // 【背景音乐】
        [XmlAttributeAttribute("music")]
        public string m_Music = string.Empty;

        // 【预加载cutscene，预加载的ID】
        [XmlAttributeAttribute("preload")]
        public int m_PreloadID = -1;

        // 【cutscene的权重，数值大的可打断数值小的】
        [XmlAttributeAttribute("weight")]
        public int m_Weight = 2;

        // 【字幕列表】
        [XmlElementAttribute(ElementName = "text")]
        public List<CTextData> m_TextDataList;

        // 【对话列表】
        [XmlElementAttribute(ElementName = "dialoge")]
        public List<CDialogeCfg> m_DialogeDataList;

        // 【cutscene title 列表】
        [XmlElementAttribute(ElementName = "title")]
        public List<CTitleData> m_TitleDataList;
    }

    /// <summary>
    /// A set of cutscenes of one type. Both lookups scan in list order, skip null entries, and
    /// return the first match or null.
    /// </summary>
    public class CCutsceneGroupCfg
    {
        // 【cutscene类型】
        [XmlAttributeAttribute("type")]
        public int m_Type;

        // 【cutscene列表】
        [XmlElementAttribute(ElementName = "cutscene")]
        public List<CCutsceneCfg> m_CutsceneCfgList;

        // 【获取cutscene渲染配置】
        public CCutsceneCfg GetCutsceneCfg(int id)
        {
            if (m_CutsceneCfgList == null)
            {
                return null;
            }

            for (int i = 0; i < m_CutsceneCfgList.Count; ++i)
            {
                if (m_CutsceneCfgList[i] == null || m_CutsceneCfgList[i].m_ID != id)
                {
                    continue;
                }

                return m_CutsceneCfgList[i];
            }

            return null;
        }

        /// <summary>
        /// Matches mapID against each cutscene's m_Param1 rather than its ID. When two cutscenes
        /// share a param1 value, the earlier one in the list wins.
        /// </summary>
        public CCutsceneCfg GetMapCutsceneCfg(int mapID)
        {
            if (m_CutsceneCfgList == null)
            {
                return null;
            }

            for (int i = 0; i < m_CutsceneCfgList.Count; ++i)
            {
                if (m_CutsceneCfgList[i] == null || m_CutsceneCfgList[i].m_Param1 != mapID)
                {
                    continue;
                }

                return m_CutsceneCfgList[i];
            }

            return null;
        }
    }

    /// <summary>
    /// Root type for deserialization, so the document element must be named cinema_config.
    /// </summary>
    [XmlRootAttribute("cinema_config")]
    public class CCinemaCfg
    {
		[XmlElementAttribute(ElementName = "cutscene_group")]
		public List<CCutsceneGroupCfg> m_CutsceneGroupCfgList;
    }
}
