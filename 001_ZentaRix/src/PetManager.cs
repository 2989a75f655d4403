/*
 * Keeps the client's pet state: the configuration loaded from the pet_config XML, the list of the
 * player's pets kept in step with server notices, and helpers that read that state for the pet
 * screens. LoadPetCfg fills the configuration fields, which later checks use: item names, costs,
 * slot counts, container and pet-book entries. OnPetListInfo applies init, add, delete and modify
 * notices to m_PetInfoList, updates m_PetActiveId and m_CurPetInfo, and raises client events so
 * views refresh. Query methods combine that state with sheet lookups and the bag inventory; the
 * Send methods only forward requests to the pet message helper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common;
using ZentaRix;
using T3GameClient;
using UnityEngine;
using BellaZo;
using GalsaTix;
using BattleModule;
using System.Xml;
using LorvoNor;
using INVENTORY;

public class PetManager : T3GameClient.Singleton<PetManager>
{
    public const int MAXPET = 14;            //宠物显示上限
    /// <summary>
    /// Bit flags tested against a notice's modify_type in OnPetListInfo; each set bit copies one
    /// group of fields into the stored pet, so several groups can change in one notice.
    /// </summary>
    private int enModify_Name                   =1<<0;  //修改宠物名字         1
    private int enModify_Level                  =1<<1;  //修改宠物经验         2
    private int enModify_Sheet                  =1<<2;  //修改宠物SheetID      4
    private int enModify_Property               =1<<3;  //修改宠物属性         8
    private int enModify_Skill                  =1<<4;  //修改宠物技能         16
    private int enModify_Grow                   =1<<5;  //修改宠物成长率       32
    private int enModify_Life                   =1<<6;  //修改宠物生命值       64
    /// <summary>
    /// Not used as a mask: OnPetListInfo compares modify_type to this value for exact equality, and
    /// only a full update re-enables the list refresh event.
    /// </summary>
    private int enModify_All                    =65535; //修改宠物全部信息     65535

    #region SendData
    /// <summary>
    /// GetActivePet and PetListSort find the active pet by comparing entity_id with this value;
    /// within this class it is set only by the list-init notice and reset by ClearPetInfo.
    /// </summary>
    public ulong m_PetActiveId = 0; //宠物激活ID，若为0则没有激活宠物
    public PetEntity m_CurPetEntity; //当前激活的宠物
    /// <summary>
    /// The pet a detail screen is working on, as opposed to the active one; IsGrowUp,
    /// GetSpSkillNum, GetPetSavvay and GetPetLevel read it, and OnPetListInfo clears it or
    /// re-points it when pets are deleted or modified.
    /// </summary>
    public PBPetInfo m_CurPetInfo = null;  //当前宠物信息
    /// <summary>
    /// Server-fed list of the player's pets; GetPetList reorders it in place through PetListSort
    /// before handing it out.
    /// </summary>
    private List<PBPetInfo> m_PetInfoList = new List<PBPetInfo>();//主界面列表结构
    #endregion

    /// <summary>
    /// Registers LoadPetCfg with the config loader under the pet_config name, so the pet
    /// configuration fields stay at their defaults until that loader delivers the XML text.
    /// </summary>
    public void Init()
    {
        T3GameClient.Singleton<T3GameClient.ConfigLoaderManager>.GetInstance()
                .AddLoadConfigFunction(Common.EConfigID.eCPetGrow, "pet_config", LoadPetCfg, null);  
    }

    private void ClearConfigData()
    {
    }

    /// <summary>
    /// Resets only the per-player pet state (list, active id, active entity, current pet); the
    /// configuration read by LoadPetCfg is left as is.
    /// </summary>
    public void ClearPetInfo()
    {
        if (m_PetInfoList != null)
        {
            m_PetInfoList.Clear();
        }
        m_PetActiveId = 0;
        m_CurPetEntity = null;
        m_CurPetInfo = null;
    }

    /// <summary>
    /// Parses the pet configuration sections in a fixed order: base, active, skill, item, billing,
    /// savvy, container, pet book. A missing section returns at once, so every later section keeps
    /// whatever values it held before this call.
    /// </summary>
    public void LoadPetCfg(string xmlText)
    {
        XmlDocument xmlDoc = new XmlDocument();
        // Turns off resolution of external resources while the config text is parsed.
        xmlDoc.XmlResolver = null;
        // If the text is not well-formed XML, the method returns before touching any field, so all
        // earlier configuration survives a bad reload.
        try
        {
            xmlDoc.LoadXml(xmlText);
        }
        catch (Exception)
        {
            return;
        }

        XmlNode newNode = xmlDoc.SelectSingleNode("PBConfigPet/base_config");
        if (newNode == null)
            return;

        XmlElement ele = newNode as XmlElement;
        if (ele == null)
            return;

        // A missing or non-numeric attribute makes the helper write 0 into the target field, so it
        // does not keep its old value.
        ParseXMLToInt32(ele,"max_grow",ref m_MaxGrow);
        // The max_slot attribute is stored in m_MinSlot, which OnPetListInfo uses as the base slot
        // count before bought slots are added.
        ParseXMLToInt32(ele,"max_slot",ref m_MinSlot);
        m_LevelUptable = ele.GetAttribute("levelup_table");
        ParseXMLToInt32(ele,"pet_name_length",ref m_PetNameLength);
        ParseXMLToInt32(ele,"pet_book",ref m_PetBookFlag);

        XmlNode activeNewNode = xmlDoc.SelectSingleNode("PBConfigPet/active_config");
        if (activeNewNode == null)
            return;

        XmlElement activeEle = activeNewNode as XmlElement;
        if (activeEle == null)
            return;

        ParseXMLToInt32(activeEle, "costlife_die", ref m_PetLifeCost);
        ParseXMLToInt32(activeEle,"activepro_factor",ref m_Activelv);
        // Integer division by 100 truncates: an attribute of 250 gives 2, and anything below 100
        // gives 0.
        m_Activelv = m_Activelv / 100;

        //加载宠物技能配置
        XmlNode skillNewNode = xmlDoc.SelectSingleNode("PBConfigPet/skill_config");
        if (skillNewNode == null)
            return;

        XmlElement skillEle = skillNewNode as XmlElement;
        if (skillEle == null)
            return;

        XmlElement itemNode = null;
        XmlNodeList skillSubNodeList = skillEle.SelectNodes("forget_config");
        // Cleared before refilling so a reload replaces the forget costs; entry i is later paired
        // with m_skill_itemList[i] in GetNullSkill.
        mCostSkill.Clear();
        for (int i = 0; i < skillSubNodeList.Count; i++)
        {
            itemNode = skillSubNodeList[i] as XmlElement;
            if (itemNode == null)
                continue;

            int cost = 0;
            ParseXMLToInt32(itemNode, "cost_money", ref cost);
            mCostSkill.Add(cost);
        }

        //加载宠物道具
        XmlNode itemNewNode = xmlDoc.SelectSingleNode("PBConfigPet/item_config");
        if (itemNewNode == null)
            return;

        XmlElement itemEle = itemNewNode as XmlElement;
        if (itemEle == null)
            return;

        // Single item names read from attributes; an absent attribute yields an empty string.
        m_grow_item = itemEle.GetAttribute("grow_item");
        m_evolve_item = itemEle.GetAttribute("evolve_item");
        m_life_item = itemEle.GetAttribute("life_item");

        //读取升级消耗的拿自信道具名字
        XmlNodeList ItemNodeList = itemNewNode.SelectNodes("exp_item");
        // Each exp_item child adds its text content as an item name, in document order.
        m_exp_itemList.Clear();
        for (int i = 0; i < ItemNodeList.Count; i++)
        {
            itemNode = ItemNodeList[i] as XmlElement;
            if (itemNode == null)
                continue;

            m_exp_itemList.Add(itemNode.InnerText);
        }

        //读取宠物成长消耗道具
        XmlNodeList itemBreakNodeList = itemNewNode.SelectNodes("break_item");
        // The order matters: IsGrowUp indexes this list by a pet sheet's PetClass to choose the
        // break item.
        m_break_itemList.Clear();
        for (int i = 0; i < itemBreakNodeList.Count; i++)
        {
            itemNode = itemBreakNodeList[i] as XmlElement;
            if (itemNode == null)
                continue;

            m_break_itemList.Add(itemNode.InnerText);
        }

        //读取技能道具
        XmlNodeList skillitemNodeList = itemNewNode.SelectNodes("skill_item");
        m_skill_itemList.Clear();

        for (int i = 0; i < skillitemNodeList.Count; i++)
        {
            itemNode = skillitemNodeList[i] as XmlElement;
            if (itemNode == null)
                continue;

            m_skill_itemList.Add(itemNode.InnerText);
        }

        //读取魔晶只
        XmlNodeList magicexpList = itemNewNode.SelectNodes("magic_item");
        m_magicexp_itemList.Clear();

        for (int i = 0; i < magicexpList.Count; i++)
        {
            itemNode = magicexpList[i] as XmlElement;
            if (itemNode == null)
                continue;

            m_magicexp_itemList.Add(itemNode.InnerText);
        }


        //消耗表
        XmlNode moneyNewNode = xmlDoc.SelectSingleNode("PBConfigPet/billing_config");
        if (moneyNewNode == null)
            return;

        // buy_slot_money values are kept as raw strings, one per slot purchase, in document order.
        XmlNodeList moneyNodeList = moneyNewNode.SelectNodes("buy_slot_money");

        m_buy_slot.Clear();
        for (int i = 0; i < moneyNodeList.Count; i++)
        {
            itemNode = moneyNodeList[i] as XmlElement;
            if (itemNode == null)
                continue;

            m_buy_slot.Add(itemNode.InnerText);
        }

        //体力
        XmlNode underTableNewNode = xmlDoc.SelectSingleNode("PBConfigPet/savvy_config");
        if (underTableNewNode == null)
            return;

        XmlElement underEle = underTableNewNode as XmlElement;
        if (underEle == null)
            return;

        ParseXMLToInt32(underEle, "level_max", ref mUndermaxLevel);
        // Only the sheet name is stored here; the petsavvyTable property looks the sheet up by
        // this name on first access.
        mUnderTable = underEle.GetAttribute("savvy_table");
        mUnderItem = underEle.GetAttribute("sp_item");

        //宠物持有数量
        XmlNodeList containNodeList = xmlDoc.SelectNodes("PBConfigPet/container_config");
        if (containNodeList == null)
            return;

        mContainList.Clear();
        for (int i = 0; i < containNodeList.Count; i++)
        {
            itemNode = containNodeList[i] as XmlElement;
            if (itemNode == null)
                continue;
            // PetContainer is a struct, so the fields are filled on this local copy before it is
            // added to the list.
            PetContainer petContainer = new PetContainer();
            ParseXMLToInt32(itemNode, "class", ref petContainer.mClass);
            petContainer.mCostitem = itemNode.GetAttribute("cost_item");
            petContainer.mGainitem = itemNode.GetAttribute("gain_item");
            mContainList.Add(petContainer);
        }
       
        //宠物图鉴
        XmlNode underBookNewNode = xmlDoc.SelectSingleNode("PBConfigPet/PetBookConfig");
        if (underBookNewNode == null)
            return;

        
        XmlNodeList underBookNodeList = underBookNewNode.SelectNodes("petbook");
        if (underBookNodeList == null)
            return;

        XmlElement petBookNode = null;
        XmlElement petBookSubNode = null;
        mPetBookEventList.Clear();
        for (int i = 0; i < underBookNodeList.Count; i++)
        {
            itemNode = underBookNodeList[i] as XmlElement;
            if (itemNode == null)
                continue;
            PetBookEvent bookevent = new PetBookEvent();
            bookevent.mPetSheetName = itemNode.GetAttribute("sheetName");
            ParseXMLToInt32(itemNode, "Min", ref bookevent.mMin);
           
            // Each entry builds its own child lists, so entries never share a list with another
            // entry.
            if (bookevent.mPetBookInfoList == null)
            {
                bookevent.mPetBookInfoList = new List<PetBookInfo>();   
            }
            bookevent.mPetBookInfoList.Clear();
            
            XmlNodeList subUnderBookNodeList = itemNode.SelectNodes("subpetbook");
            if (subUnderBookNodeList == null)
                return;
            for (int j = 0; j < subUnderBookNodeList.Count; j++)
            {
                petBookNode = subUnderBookNodeList[j] as XmlElement;
                if (petBookNode == null)
                    continue;
                PetBookInfo petinfo = new PetBookInfo();
                petinfo.mPetSheetName = petBookNode.GetAttribute("sheetName");
                petinfo.mBtnName = petBookNode.GetAttribute("BtnName");
                if (petinfo.mEventList == null)
                {
                    petinfo.mEventList = new List<EventInfo>();
                }
                petinfo.mEventList.Clear();
                XmlNodeList subEventList = petBookNode.SelectNodes("Event");
                if (subEventList == null)
                    return;

                for (int z = 0; z < subEventList.Count; z++)
                {
                    petBookSubNode = subEventList[z] as XmlElement;
                    if (petBookSubNode == null)
                        continue;

                    EventInfo eventInfo = new EventInfo();
                    eventInfo.mBtnName = petBookSubNode.GetAttribute("EventName");
                    eventInfo.mBtnEvent = petBookSubNode.GetAttribute("EventInfo");
                    // IsOpen is parsed like any other int attribute, so a missing or non-numeric
                    // value stores 0.
                    ParseXMLToInt32(petBookSubNode, "IsOpen", ref eventInfo.mIsOpen);
                    petinfo.mEventList.Add(eventInfo);
                }
                bookevent.mPetBookInfoList.Add(petinfo);
            }
            mPetBookEventList.Add(bookevent);
        }
    }

    /// <summary>
    /// Reads the named attribute and tries to parse it as an int. On success it stores the value
    /// and returns true; otherwise it stores 0 and returns false, so callers never keep a stale
    /// value.
    /// </summary>
    private bool ParseXMLToInt32(XmlElement xmlnode,string nodename,ref int SubInt )
    {
        int intNode = 0;
        string subNode = xmlnode.GetAttribute(nodename);
        bool intsucc = int.TryParse(subNode, out intNode);
        if (!intsucc)
        {
            SubInt = 0;
            return false;
        }
        SubInt = intNode;
        return true;
    }

    /// <summary>
    /// Applies one server pet-list notice whose op_type selects init, new, delete or modify. It
    /// collects flags on the way and raises refresh events at the end. GEBattlePetRefresh is always
    /// raised, even when op_type matches no case.
    /// </summary>
    public void OnPetListInfo(PBPetListNotice response)
    {
        bool bNeedFlush = false;
        bool bLearnSkillFlush = false;
        bool bNeedFlushBP = false;

        if (response == null)
        {
            Debug.LogError("null == response");
            return;
        }
        // Rebuilt here because PetListSort can replace m_PetInfoList with whatever list it was
        // given.
        if (m_PetInfoList == null)
            m_PetInfoList = new List<PBPetInfo>();        

        switch (response.op_type)
        {
            case (uint)PetOpT.enPetListInit: //宠物列表初始化
                // Also refreshes the slot counts from the notice, so PetListSort and the slot UI
                // see the new totals.
                m_PetActiveId = response.active_id;
                T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattleScoreChanged);
                m_buySlot = response.buy_slot;
                // Total slots equal the configured base plus purchased slots; for example a base
                // of 4 with buy_slot 2 gives 6.
                m_SumSlot = m_MinSlot + (int)m_buySlot;
                m_PetInfoList.Clear();
                for (int i = 0; i < response.pet_list.Count; i++)
                {
                    if (response.pet_list[i] != null)
                    {
                        // Names arrive as string keys and are turned into display text before
                        // storing; null entries are still appended to the list.
                        response.pet_list[i].name = StringManagerParser.instance().GetZhCNStringValue(response.pet_list[i].name);
                    }
                    m_PetInfoList.Add(response.pet_list[i]);
                }
                break;
            // New pets are appended without clearing; GEGetNewPet carries the whole notice as its
            // parameter so listeners can read the new pets.
            case (uint)PetOpT.enPetListNew: //新宠物
                for (int i = 0; i < response.pet_list.Count; i++)
                {
                    if (response.pet_list[i] != null)
                    {
                        response.pet_list[i].name = StringManagerParser.instance().GetZhCNStringValue(response.pet_list[i].name);
                    }
                    m_PetInfoList.Add(response.pet_list[i]);
                }
                ClientEvent clientEvent = T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEGetNewPet);
                if (clientEvent != null)
                {
                    clientEvent.AddParameter(response);
                }
                break;
            // For each entry in the notice, removes the first stored pet with the same entity_id
            // and clears m_CurPetInfo if it pointed at that pet.
            case (uint)PetOpT.enPetListDel: //宠物遗弃
                for (int i = 0; i < response.pet_list.Count; i++)
                {
                    PBPetInfo base0 = response.pet_list[i];
                    ulong entityid = base0.entity_id;
                    for (int j = 0; j < m_PetInfoList.Count; j++)
                    {
                        if (m_PetInfoList[j].entity_id == entityid)
                        {
                            m_PetInfoList.RemoveAt(j);

                            if (m_CurPetInfo != null && m_CurPetInfo.entity_id == entityid)
                            {
                                m_CurPetInfo = null;
                            }
                            break;
                        }
                    }

                    // After each processed entry, as long as the list is not empty and its first
                    // element is non-null, the current pet is set to that first element, whichever
                    // pet was removed.
                    if (m_PetInfoList.Count == 0)
                        continue;

                    if (m_PetInfoList[0] != null)
                    {
                        m_CurPetInfo = m_PetInfoList[0];
                    }
                }
                break;
            // Finds the stored pet by entity_id and copies only the field groups whose flags are
            // set in modify_type; notices for unknown ids change nothing.
            case (uint)PetOpT.enPetListModify: //宠物修改
                for (int i = 0; i < response.pet_list.Count; i++)
                {
                    PBPetInfo base0 = response.pet_list[i];
                    ulong entityid = base0.entity_id;
                    for (int j = 0; j < m_PetInfoList.Count; j++)
                    {
                        if (m_PetInfoList[j].entity_id == entityid)
                        {
                            // For example, modify_type 3 (name 1 plus level 2) updates the name,
                            // level and exp, and marks the exp display for refresh.
                            if (Convert.ToBoolean(enModify_Name & base0.modify_type))
                            {
                                m_PetInfoList[j].name = GalsaTix.StringManagerParser.instance().GetZhCNStringValue(base0.name);
                            }
                            if (Convert.ToBoolean(enModify_Level & base0.modify_type))
                            {
                                bNeedFlushBP = true;
                                m_PetInfoList[j].level = base0.level;
                                m_PetInfoList[j].exp = base0.exp;
                            }
                            if (Convert.ToBoolean(enModify_Sheet & base0.modify_type))
                            {
                                m_PetInfoList[j].sheet_id = base0.sheet_id;
                                m_PetInfoList[j].grow_battle = base0.grow_battle;
                                m_PetInfoList[j].grow_battle_max = base0.grow_battle_max;
                                m_PetInfoList[j].bind = base0.bind;
                            }
                            if (Convert.ToBoolean(enModify_Property & base0.modify_type))
                            {
                                m_PetInfoList[j].property = base0.property;
                                m_PetInfoList[j].battle_score = base0.battle_score;
                            }
                            if (Convert.ToBoolean(enModify_Skill & base0.modify_type))
                            {
                                // The skill list is replaced wholesale with the notice's non-null
                                // skill groups. Setting bNeedFlush suppresses the general list
                                // refresh unless the notice is a full update.
                                m_PetInfoList[j].skill_list.Clear();
                                for (int k = 0; k < base0.skill_list.Count; k++)
                                {
                                    if (base0.skill_list[k] == null)
                                        continue;

                                    m_PetInfoList[j].skill_list.Add(base0.skill_list[k]);
                                    
                                }
                                bNeedFlush = true;
                                bLearnSkillFlush = true;
                            }
                            if (Convert.ToBoolean(enModify_Grow & base0.modify_type))
                            {
                                m_PetInfoList[j].grow_pro = base0.grow_pro;
                                m_PetInfoList[j].grow_pro_temp = base0.grow_pro_temp;
                                m_PetInfoList[j].grow_status = base0.grow_status;
                                m_PetInfoList[j].savvy = base0.savvy;
                            }
                            if (Convert.ToBoolean(enModify_Life & base0.modify_type))
                            {
                                bNeedFlushBP = true;
                                m_PetInfoList[j].life = base0.life;
                                // A death is signalled only when life drops to 0 for the active
                                // pet or for the pet shown in the battle-pet UI data.
                                if (m_PetInfoList[j].life == 0
                                    && (m_PetInfoList[j].entity_id == m_PetActiveId 
                                    || (m_BattlePetUIData != null && m_BattlePetUIData.m_EntityID == m_PetInfoList[j].entity_id) ))
                                {
                                    T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattleScoreChanged);
                                    T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEPetDie);//抛出乾坤神兽死亡事件
                                }
                            }
                            // Re-pointing keeps m_CurPetInfo on the stored instance, not on the
                            // notice object.
                            if (m_CurPetInfo != null && m_CurPetInfo.entity_id == entityid)
                            {
                                m_CurPetInfo = m_PetInfoList[j];
                            }
                            break;
                        }
                    }
                    // A full update resets bNeedFlush even after a skill change, so the list
                    // refresh event still fires.
                    if (enModify_All == base0.modify_type)
                    {
                        bNeedFlush = false;
                    }
                }
                break;
            default:
                break;
        }
        // Runs after every notice, whatever its op_type, so the battle pet skill bar is refreshed
        // each time.
        T3GameClient.Singleton<BattleModule.SkillManager>.GetInstance().OnFlushBattlePetSkillList(null);
        
        // An empty list leaves no valid current pet, whichever operation emptied it.
        if (m_PetInfoList == null || m_PetInfoList.Count == 0)
        {
            m_CurPetInfo = null;
        }
        // The list refresh is skipped only for a partial update that touched skills;
        // GEPetLearnSkillRefresh covers that case.
        if (!bNeedFlush)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattlePetListRefresh);
        }
        
        if (bNeedFlushBP)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattlePetExpRefresh);
        }
        if (bLearnSkillFlush)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEPetLearnSkillRefresh);
        }
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattlePetRefresh);
    }

    /// <summary>
    /// Orders pets for display: the active pet first, then the rest by PetClass descending and,
    /// within a class, by level descending. The sorted list becomes m_PetInfoList.
    /// </summary>
    public void PetListSort(List<PBPetInfo> petList)
    {
        PBPetInfo activePet = null;
        PBPetInfo temp = null;
        BellaZo.PetSheet CurTablePetSheet = null;
        BellaZo.PetSheet NextTablePetSheet = null;
        // The active pet is taken out before sorting and put back at index 0 afterwards, so it
        // stays first whatever its level or class.
        if (m_PetActiveId != 0)
        {
            for (int i = petList.Count - 1; i >= 0; i--)
            {
                if (petList[i] == null)
                    continue;

                if (petList[i].entity_id == m_PetActiveId)
                {
                    activePet = petList[i]; //单独提取出来
                    petList.RemoveAt(i);
                    break;
                }
            }
        }
        // First bubble pass by level descending; it swaps only when strictly lower, so pets of
        // equal level keep their relative order.
        for (int i = 0; i < petList.Count; i++)
        {
            for (int j = 0; j < petList.Count - i; j++)
            {
                if (j + 1 < petList.Count)
                {
                    if (petList[j] == null || petList[j + 1] == null)
                        continue;

                    if (petList[j].level < petList[j + 1].level)
                    {
                        temp = petList[j];
                        petList[j] = petList[j + 1];
                        petList[j + 1] = temp;
                    }	
                }
            }
        }
        // Second bubble pass by PetClass descending. Because it swaps only on strictly lower
        // class, pets of equal class keep the level order from the first pass.
        for (int i = 0; i < petList.Count; i++)
        {
            for (int j = 0; j < petList.Count - i; j++)
            {
                if (j + 1 < petList.Count)
                {
                    if (petList[j] == null || petList[j + 1] == null)
                        continue;

                    // If any compared pet has no sheet, sorting stops at once. The active pet is
                    // re-inserted and m_PetInfoList is not reassigned, so the list is left partly
                    // sorted.
                    CurTablePetSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(petList[j].sheet_id);
                    if (CurTablePetSheet == null)
                    {
                        if (activePet != null)
                            petList.Insert(0, activePet);
                        return;
                    }

                    NextTablePetSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(petList[j + 1].sheet_id);
                    if (NextTablePetSheet == null)
                    {
                        if (activePet != null)
                            petList.Insert(0, activePet);
                        return;
                    }

					if(CurTablePetSheet.PetClass < NextTablePetSheet.PetClass)
					{
						temp = petList[j];
						petList[j] = petList[j + 1];
						petList[j + 1] = temp;
					}
                }
            }
        }
        if (activePet != null)
        {
            petList.Insert(0, activePet);
        }

        // When a different list was passed in, this replaces the stored list with it.
        m_PetInfoList = petList;
    }

    /// <summary>
    /// Comparer for descending level: returns 1 when a is lower, so higher levels come first
    /// (levels 5 and 9 give 1, placing 9 before 5).
    /// </summary>
    private int TempCompare(PBPetInfo a,PBPetInfo b)
    {
        if (a.level < b.level)
            return 1;
        if(a.level > b.level)
            return -1;
        return 0;
    }

    /// <summary>
    /// Re-sorts the stored list in place on every call and returns that same instance, so callers
    /// hold a live reference.
    /// </summary>
    public List<PBPetInfo> GetPetList()
    {
       
        PetListSort(m_PetInfoList);
        
        return m_PetInfoList;
    }

    /// <summary>
    /// Linear search for the stored pet whose entity_id equals m_PetActiveId; returns null when no
    /// pet matches or the list is null.
    /// </summary>
    public PBPetInfo GetActivePet()
    {
        if (m_PetInfoList == null)
            return null;

        for (int i=0;i<m_PetInfoList.Count;i++)
        {
            if (m_PetInfoList[i] == null)
                continue;

            if (m_PetInfoList[i].entity_id == m_PetActiveId)
            {
                return m_PetInfoList[i];
            }          
        }
        return null;
    }

    /// <summary>
    /// Same search as GetActivePet, but for any entity id passed in; GetDeadBattlePet uses it.
    /// </summary>
    public PBPetInfo GetActivePetById(ulong entityId)
    {
        if (m_PetInfoList == null)
            return null;

        for (int i = 0; i < m_PetInfoList.Count; i++)
        {
            if (m_PetInfoList[i] == null)
                continue;

            if (m_PetInfoList[i].entity_id == entityId)
            {
                return m_PetInfoList[i];
            }
        }
        return null;
    }

    public class PetInitiativeSkill
    {
        public int m_skill_Id;
        public int m_level;
    }
    /// <summary>
    /// Reused buffer: GetPetSkillList clears and refills it, so earlier results change on the next
    /// call.
    /// </summary>
    public List<PetInitiativeSkill> m_CurPetSkillList = new List<PetInitiativeSkill>();
    /// <summary>
    /// Builds the active skills of the active pet by walking every skill group and keeping only
    /// entries whose config exists and is not passive. Returns null when there is no active pet.
    /// </summary>
    public List<PetInitiativeSkill> GetPetSkillList()
    {
        PBPetInfo pbPetInfo = GetActivePet();
        if (pbPetInfo == null)
            return null;

        m_CurPetSkillList.Clear();
        for (int i = 0; i < pbPetInfo.skill_list.Count; i++)
        {
            if (pbPetInfo.skill_list[i] == null)
                continue;

            for (int j = 0; j < pbPetInfo.skill_list[i].skill.Count; j++)
            {
                if (pbPetInfo.skill_list[i].skill[j] == null)
                    continue;

                SkillCfgData skillData = T3GameClient.Singleton<BattleDataManager>.GetInstance().GetSkillCfgData(
                    pbPetInfo.skill_list[i].skill[j].skill_secial_id, pbPetInfo.skill_list[i].skill[j].level);
                if (skillData == null)
                {
                    continue;
                }
                if (!skillData.m_bPassive)
                {
                    PetInitiativeSkill skill = new PetInitiativeSkill();
                    skill.m_skill_Id = pbPetInfo.skill_list[i].skill[j].skill_secial_id;
                    skill.m_level = pbPetInfo.skill_list[i].skill[j].level;
                    // Skills from the group at index 3 are inserted at the front, so they come
                    // before the other groups; with several such skills, the last one processed
                    // ends up first.
                    if (i == 3)
                        m_CurPetSkillList.Insert(0, skill);
                    else
                        m_CurPetSkillList.Add(skill);
                }
            }
        }
        return m_CurPetSkillList;
    }

    public void SetPetStatus(MBEHAV.EMode type)
    {
        m_type = type;
    }

    /// <summary>
    /// The level is used directly as an index into the exp array of the pet level-up table; a
    /// missing table or an out-of-range level returns 0.
    /// </summary>
    public long GetCurMaxExp(uint level)
    {
        XpTableSheet Table = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName("pet_levelup.xp_table") as XpTableSheet;
        if (Table != null && level < Table.Exp.Length)
            return Table.Exp[level];
        else
            return 0;
    }

    /// <summary>
    /// Counts only the skills in the first skill group of the current pet; returns 0 when there is
    /// no pet, no skill list or no groups.
    /// </summary>
    public int GetSpSkillNum()
    {
        if (m_CurPetInfo == null || m_CurPetInfo.skill_list == null)
            return 0;

        if (m_CurPetInfo.skill_list.Count > 0)
            return m_CurPetInfo.skill_list[0].skill.Count;
        return 0;
    }

    /// <summary>
    /// Wraps text in the red style tag used for decreases; an empty string is returned unchanged so
    /// no empty tag is produced.
    /// </summary>
    public string GetRed(string str)
    {
        if (str == string.Empty)
            return str;

        return string.Format("<S=SDownRed>{0}</S>",str);
    }

    /// <summary>
    /// Like GetRed, but adds a plus sign: "5" becomes "&lt;S=SUpGreen&gt;+5&lt;/S&gt;".
    /// </summary>
    public string GetGreen(string str)
    {
        if (str == string.Empty)
            return str;

        return string.Format("<S=SUpGreen>+{0}</S>", str);
    }

    /// <summary>
    /// Set only through SetPetStatus within this class.
    /// </summary>
    public MBEHAV.EMode m_type;       //宠物状态
    public uint m_buySlot;      //购买槽数
    public int m_MaxGrow = 0;        //宠物最大成长值
    public int m_MinSlot = 0;        //宠物技能槽
    /// <summary>
    /// Recomputed on the list-init notice as m_MinSlot plus m_buySlot.
    /// </summary>
    public int m_SumSlot = 0;        //宠物总槽

    public int m_Activelv = 0;       //出战宠物与主角等级差
    public int m_PetNameLength = 0;  //宠物名字长度
    public int m_PetBookFlag = 0;   //宠物道书开关

    public int m_PetLifeCost = 0;        //宠物战斗死亡扣除生命

    public List<SelectUnit> m_CurSkillBookList;

	// 激活出战宠物
	public void SendActivePet(ulong entityId)
	{
        // Only sends the request; m_PetActiveId changes only when a list-init notice reaches
        // OnPetListInfo.
        LorvoNor.MsgPet.SendPetActiveRequest(entityId);
	}

	// 取消出战宠物
	public void SendRestPet(ulong entityId)
	{
        LorvoNor.MsgPet.SendPetDeactiveRequest(entityId);
	}

    // 删除宠物
    public void SendDeletePet(ulong entityId)
    {
        LorvoNor.MsgPet.SendPetDeleteRequest(entityId);
    }

    // 宠物复活
    public void SendRelivePet()
    {
        LorvoNor.MsgPet.SendPetReliveRequest();
    }

    // 重命名
    public void SendRename(ulong entityId, string Petname)
    {
        LorvoNor.MsgPet.SendPetRenameRequest(entityId, Petname);
    }

    // 成长属性
    public void SendGrow(ulong entityId, uint sheetId, uint num)
    {
        LorvoNor.MsgPet.SendPetGrowRequest(entityId, sheetId, num);
    }

    // 学习技能
    public void SendLearnSkill(ulong entityId, uint bookId)
    {
        LorvoNor.MsgPet.SendPetSkillLearnRequest(entityId, bookId);
    }

	// 替换掉技能
	public void SendChanageSkill(ulong entityId)
	{
		LorvoNor.MsgPet.SendPetSkillReplaceRequest(entityId);
	}

	// 遗忘技能
	public void SendForgetSkill(ulong entityId, uint bookid)
	{
        LorvoNor.MsgPet.SendPetSkillForgetRequest(entityId, bookid);
	}

    // 宠物进阶                   
    public void SendEvolve(ulong entityId)
    {
        LorvoNor.MsgPet.SendPetEvolveRequest(entityId);
    }

	// 使用灵丹妙药
	public void SendDrug(ulong entityId, uint itemId, uint itemNum)
	{
        LorvoNor.MsgPet.SendPetDrugRequest(entityId, itemId, itemNum);
	}

	// 重生
	public void SendChild(ulong entityId)
	{
        LorvoNor.MsgPet.SendPetRenascenceRequest(entityId);
	}

	// 购买槽位
	public void SendBuySlot()
	{
        LorvoNor.MsgPet.SendPetBuySlotRequest();
	}

    // GetSkillBook
    public List<SelectUnit> GetPetSkillBookList()
    {
        // Lists every pet skill book in the bag, with its bag slot index, skill ids, cost and
        // level. Returns null if the bag is missing, and an empty list if it holds none.
        List<SelectUnit> SkillBookList = new List<SelectUnit>();
        InvBase bag = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetInventory(TInventory.enBag);
        if (bag == null)
        {
            return null;
        }
        int slotCount = bag.GetSlotCount();
        for (int i = 0; i < slotCount; i++)
        {
            GameItemSlot slot = bag.GetItemSlot(i);
            if (slot == null)
            {
                continue;
            }
            BellaZo.ItemSheet itemSheet = slot.GetSheet();
            if (itemSheet == null || itemSheet.m_ItemType != TItemType.PetSkillBook)
            {
                continue;
            }
            // Here the location holds the real bag slot index i, as the scan goes slot by slot.
            TInvLocation Loction = new TInvLocation();
            Loction.InvType = TInventory.enBag;
            Loction.Slot = i;

            SelectUnit Info = new SelectUnit();
            Info.mType = Common.SelectType.TSelectItem;
            Info.mItemSlot = Loction;
            Info.mSkillId = itemSheet.sheetID.ID;
            Info.mSkillCost = itemSheet.PetSkillCost;
            Info.mPetSkillId = itemSheet.PetSkillId;

            Info.mlevel = itemSheet.PetSkillLevel;
            SkillBookList.Add(Info);
        }
        return SkillBookList;
    }

    // SkillBook Bg
    public List<TInvLocation> GetPetSkillBookListBg()
    {
        // Same bag scan as GetPetSkillBookList, but returns bare locations and skips books whose
        // sheet name appears in m_skill_itemList.
        List<TInvLocation> SkillBookList = new List<TInvLocation>();
        InvBase bag = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetInventory(TInventory.enBag);
        if (bag == null)
        {
            return null;
        }
        int slotCount = bag.GetSlotCount();
        for (int i = 0; i < slotCount; i++)
        {
            GameItemSlot slot = bag.GetItemSlot(i);
            if (slot == null)
            {
                continue;
            }
            BellaZo.ItemSheet itemSheet = slot.GetSheet();
            if (itemSheet == null || itemSheet.m_ItemType != TItemType.PetSkillBook)
            {
                continue;
            }
            if (itemSheet.sheetID != null && IsNullSkillBook(itemSheet.sheetID.Name))
            {
                continue;
            }
            TInvLocation Loction = new TInvLocation();
            Loction.InvType = TInventory.enBag;
            Loction.Slot = i;

            SkillBookList.Add(Loction);
        }
        // Null, not an empty list, means nothing was found, so callers must check for null.
        if (SkillBookList.Count == 0)
        {
            SkillBookList = null;
            return null;
        }
        return SkillBookList;
    }

    public List<String> m_exp_itemList = new List<String>();//升级使用宠物物品
    public List<String> m_skill_itemList = new List<String>();//技能道具
    public List<String> m_break_itemList = new List<String>();//进阶消耗物品
    public List<string> m_buy_slot = new List<string>();//购买槽位消耗
    public List<string> m_magicexp_itemList = new List<string>();//魔法书物品
    public List<GameObject> m_SelectList = new List<GameObject>();//选择列表
    public string m_LevelUptable = string.Empty;//升级表
    public string m_grow_item = string.Empty;//成长丹
    public string m_evolve_item = string.Empty;//进阶石
    public string m_life_item = string.Empty;// 灵珠
    public bool IsLifeDrug;             //宠物生命属性不满
    public bool m_IsResetLife = true;   //是否重置生命属性
    private BellaZo.PetSavvyTableSheet mPetsavvyTable = null;		//宠物体力表
    /// <summary>
    /// Loads the savvy sheet named by mUnderTable on first access and caches it. A failed lookup is
    /// not cached, so the next access tries again, for instance after LoadPetCfg has set the name.
    /// </summary>
    public BellaZo.PetSavvyTableSheet petsavvyTable
    {
        get
        {
            if (mPetsavvyTable == null)
            {
                mPetsavvyTable = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(mUnderTable) as BellaZo.PetSavvyTableSheet;
            }
            return mPetsavvyTable;
        }
    }

    public string mPetLoop = "231001001.sitem";		//魔晶循环使用道具
    public string mUnderTable = string.Empty;				//宠物下限体力表
    public string mUnderItem = string.Empty;				//宠物体力道具
    public int mUndermaxLevel;							//超过下限表等级
    public List<int> mCostSkill = new List<int>();		//遗忘技能价格

    public Common.EmPetTabType petTab;
	public Common.EmPetAptitude petAptTab;
	public Common.EmPetAttribute petAtrTab;
	public Common.EmPetSkill petSkiTab;
	public bool mIsCurActivePetReset = false; //当前出战的宠物因成长率变化而重置
    public CBattlePetUIData m_BattlePetUIData = null; //BufferModule小地图上用的界面数据
    public string mPetFreeName = string.Empty;		//激活免费重命名宠物

    /// <summary>
    /// Maps the grade type to a localized label; any value other than the two known types falls
    /// back to the neigong label.
    /// </summary>
    public string GetPetType(uint type)
    {
        EPetGradeType eType = (EPetGradeType)type;
        switch (eType)
        {
            case EPetGradeType.e_NeiGong:
                return StringManagerParser.instance().GetStaticStringVal("neigong");
            case EPetGradeType.e_WaiGong:
                return StringManagerParser.instance().GetStaticStringVal("waigong");
            default:
                return StringManagerParser.instance().GetStaticStringVal("neigong");
        }
    }

    /// <summary>
    /// Maps the stage type to a localized label; unknown values fall back to the Baby label.
    /// </summary>
    public string GetPetGrade(uint type)
    {
        EPetAvtiveType eType = (EPetAvtiveType)type;
        switch (eType)
        {
            case EPetAvtiveType.e_Adult:
                return StringManagerParser.instance().GetStaticStringVal("Adult");
            case EPetAvtiveType.e_Baby:
                return StringManagerParser.instance().GetStaticStringVal("Baby");
            case EPetAvtiveType.e_Variation:
                return StringManagerParser.instance().GetStaticStringVal("Variation");
            case EPetAvtiveType.e_God:
                return StringManagerParser.instance().GetStaticStringVal("God");

            default:
                return StringManagerParser.instance().GetStaticStringVal("Baby");
        }
    }

    /// <summary>
    /// Same mapping and fallback as GetPetGrade.
    /// </summary>
    public string GetPetGradeString(uint type)
    {
        EPetAvtiveType eType = (EPetAvtiveType)type;
        switch (eType)
        {
            case EPetAvtiveType.e_Adult:
                return StringManagerParser.instance().GetStaticStringVal("Adult");
            case EPetAvtiveType.e_Baby:
                return StringManagerParser.instance().GetStaticStringVal("Baby");
            case EPetAvtiveType.e_Variation:
                return StringManagerParser.instance().GetStaticStringVal("Variation");
            case EPetAvtiveType.e_God:
                return StringManagerParser.instance().GetStaticStringVal("God");

            default:
                return StringManagerParser.instance().GetStaticStringVal("Baby");
        }
    }

    /// <summary>
    /// Reports whether the current pet can advance to a new class: level, both cost items in the
    /// bag and bound money must all meet the sheet's needs. Any missing piece returns false.
    /// </summary>
    public bool IsGrowUp(uint sheetId)
    {
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
            return false;
        PetSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByID(sheetId) as PetSheet;

        if (sheet == null)
            return false;

        // The current pet's level must be at least the sheet's PetClassUpMinLevel; equal is
        // enough.
        if(sheet.PetClassUpMinLevel > T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.level)
            return false;

        string break_item = string.Empty;

        // The break item is picked by class index: a sheet with PetClass 2 uses
        // m_break_itemList[2]; past the end of the list no name is picked.
        if (sheet.PetClass < T3GameClient.Singleton<PetManager>.GetInstance().m_break_itemList.Count)
        {
            break_item = T3GameClient.Singleton<PetManager>.GetInstance().m_break_itemList[(int)sheet.PetClass];
        }

		BellaZo.ItemSheet item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(break_item);
        
        if (item == null)
            return false;

        BellaZo.ItemSheet evolve_item = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_evolve_item);

        if (evolve_item == null)
            return false;

        int item1_num = 0;
        int item2_num = 0;

        // Adds up quantities over every bag stack whose sheet matches, so an item split over
        // several stacks is counted in full.
        List<INVENTORY.TInvLocation> sortedList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
        for (int i = 0; i < sortedList.Count; i++)
        {
            if (sortedList[i] == null)
            {
                continue;
            }
            GameItemSlot itemslot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(sortedList[i]);
            if (itemslot == null)
            {
                continue;
            }
            BellaZo.ItemSheet itemSheet = itemslot.GetSheet();
            if (itemSheet == null)
            {
                continue;
            }
            if (item == itemSheet)
            {
                item1_num += itemslot.GetQuantity();
            }
            if (evolve_item == itemSheet)
            {
                item2_num += itemslot.GetQuantity();
            }
        }

        // Both counts must reach their costs; for example, 3 break items against a cost of 4 fails
        // even if the evolve items are enough.
        if (item1_num < sheet.PetQualityCost1 || item2_num < sheet.PetQualityCost2)
        {
            return false;
        }

        // Only bound money is checked against the money cost.
        if (T3GameClient.Singleton<T3GameClient.MoneyManger>.GetInstance().GetMoneyValue(Common.TConsumeType.BoundMoney) < sheet.PetQualityCostMoney)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Maps an item quality to the name of its frame sprite; unknown qualities use the plain white
    /// frame.
    /// </summary>
    public string PlushClassEx(TItemClass tItemClass)
    {
        switch (tItemClass)
        {
            case TItemClass.White:
                return ("wupingkuang");
            case TItemClass.Green:
                return ("wupingkuang_2");
            case TItemClass.Blue:
                return ("wupingkuang_3");
            case TItemClass.Purple:
                return ("wupingkuang_5");
            // Orange, Shen and Sheng share one frame.
            case TItemClass.Orange:
            case TItemClass.Shen:
            case TItemClass.Sheng:
                return ("wupingkuang_4");
            default:
                return ("wupingkuang");
        }
    }

    /// <summary>
    /// For each configured skill item name, collects every matching bag stack with its quantity and
    /// the forget cost at the same index in mCostSkill.
    /// </summary>
    public List<SelectUnit> GetNullSkill()
    {
        List<SelectUnit> SkillList = new List<SelectUnit>();
        BellaZo.ItemSheet itemsheet = null;
        for (int i = 0; i < T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList.Count; i++)
        {
            itemsheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList[i]);
            if (itemsheet == null)
            {
                continue;
            }
            // The sorted bag list is fetched again for each configured item name.
            List<INVENTORY.TInvLocation> sortedList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
            for (int j = 0; j < sortedList.Count; j++)
            {
                if (sortedList[j] == null)
                {
                    continue;
                }
                GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(sortedList[j]);
                if (item == null)
                {
                    continue;
                }
                BellaZo.ItemSheet itemSheet = item.GetSheet();
                if (itemSheet == null)
                {
                    continue;
                }
                if (itemsheet == itemSheet)
                {
                    TInvLocation Loction = new TInvLocation();
                    Loction.InvType = TInventory.enBag;
                    // The stored slot is j, the position within the sorted list, not the slot
                    // value held in sortedList[j].
                    Loction.Slot = j;

                    SelectUnit Info = new SelectUnit();
                    Info.mType = Common.SelectType.TSelectItem;
                    Info.mItemSlot = Loction;
                    Info.mSkillId = itemsheet.sheetID.ID;
                    // When mCostSkill is shorter than the item list, mSkillCost keeps its default.
                    if (i < mCostSkill.Count)
                    {
                        Info.mSkillCost = mCostSkill[i];
                    }
                    Info.mNum = item.GetQuantity();
                    SkillList.Add(Info);
                }
            }
        }
        return SkillList;
    }

    /// <summary>
    /// Same matching as GetNullSkill, but returns the locations from the sorted list and null when
    /// nothing matches.
    /// </summary>
    public List<TInvLocation> GetNullSkillBg()
    {
        List<TInvLocation> SkillList = new List<TInvLocation>();
        BellaZo.ItemSheet itemsheet = null;
        for (int i = 0; i < T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList.Count; i++)
        {
            itemsheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList[i]);
            if (itemsheet == null)
            {
                continue;
            }
            List<INVENTORY.TInvLocation> sortedList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
            for (int j = 0; j < sortedList.Count; j++)
            {
                if (sortedList[j] == null)
                {
                    continue;
                }
                GameItemSlot item = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(sortedList[j]);
                if (item == null)
                {
                    continue;
                }
                BellaZo.ItemSheet itemSheet = item.GetSheet();
                if (itemSheet == null)
                {
                    continue;
                }
                if (itemsheet == itemSheet)
                {
                    SkillList.Add(sortedList[j]);
                }
            }
        }
        if (SkillList.Count == 0)
        {
            SkillList = null;
            return null;
        }
        return SkillList;
    }

    /// <summary>
    /// True only when the player owns pets but none of them matches m_PetActiveId; false when a pet
    /// is active or the list is empty.
    /// </summary>
    public bool IsActivePet()
    {
        if (GetActivePet() == null)
        {
            if (m_PetInfoList.Count > 0)
            {
                return true;
            }

            return false;
        }

        return false;
    }

    /// <summary>
    /// True when the name equals one of the configured skill item names; GetPetSkillBookListBg uses
    /// it to leave those books out.
    /// </summary>
    public bool IsNullSkillBook(string sheetName)
    {
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList == null)
        {
            return false;
        }
        for (int i = 0; i < T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList.Count; i++)
        {
            if (T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList[i] == null)
            {
                continue;
            }
            if (sheetName.Equals(T3GameClient.Singleton<PetManager>.GetInstance().m_skill_itemList[i]))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Filled by LoadPetCfg from the petbook section, one entry per petbook element, in document
    /// order.
    /// </summary>
    public List<PetBookEvent> mPetBookEventList = new List<PetBookEvent>();//宠物图鉴界面
    public List<EventInfo> mEventTempList = new List<EventInfo>();

    //宠物图鉴事件
    public class PetBookEvent
    {
        public string mPetSheetName = string.Empty;
        public int mMin;
        public List<PetBookInfo> mPetBookInfoList = new List<PetBookInfo>();
    }
    //宠物图鉴子事件
    public class PetBookInfo
    {
        public string mPetSheetName = string.Empty;
        public string mBtnName = string.Empty;
        public List<EventInfo> mEventList = new List<EventInfo>();
    }

    /// <summary>
    /// One Event element of a pet-book entry: its button label, its event text and the IsOpen flag.
    /// </summary>
    public class EventInfo
    {
        public string mBtnName = string.Empty;
        public string mBtnEvent = string.Empty;
        public int mIsOpen;
    }

    /// <summary>
    /// One container_config entry: the class it applies to and the cost and gain item names.
    /// </summary>
    public struct PetContainer
    {
        public int mClass;
        public string mCostitem;
        public string mGainitem;
    }

    public List<PBPetInfo> mContainPetList = new List<PBPetInfo>();
    public List<PetContainer> mContainList = new List<PetContainer>();//宠物持有数量


    /// <summary>
    /// Despite the name, returns a presence flag: 1 if the bag holds any stack of the cost item for
    /// the first container entry whose class equals type, else 0.
    /// </summary>
    public int GetContainNum(int type)
    {
        if (mContainList == null)
        {
            return 0;
        }
        string itemname = string.Empty;
        for (int i = 0; i < mContainList.Count; i++)
        {
            if (mContainList[i].mClass == type)
            {
                itemname = mContainList[i].mCostitem;
                break;
            }
        }

        List<INVENTORY.TInvLocation> sortedList = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetSortedList(TItemAssemble.enBag, null);
        for (int i = 0; i < sortedList.Count; i++)
        {
            if (sortedList[i] == null)
            {
                continue;
            }
            GameItemSlot itemslot = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItem(sortedList[i]);
            if (itemslot == null)
            {
                continue;
            }
            BellaZo.ItemSheet itemSheet = itemslot.GetSheet();
            if (itemSheet == null)
            {
                continue;
            }
            // Stops at the first match, so the stack's quantity is never read.
            if (itemSheet.sheetID.Name.Equals(itemname))
            {
                return 1;
            }
        }
        return 0;
    }

    /// <summary>
    /// Finds the savvy table row whose SavvyLevel equals the current pet's savvy and lists each of
    /// its cost items with the bag count. Returns null when the table, the pet or the row is
    /// missing.
    /// </summary>
    public List<SelectUnit> GetPetSavvay()
    {
        List<SelectUnit> savvayList = new List<SelectUnit>();
        BellaZo.DfnPetSavvyItem savvayDTable = null;

        if (T3GameClient.Singleton<PetManager>.GetInstance().petsavvyTable == null || T3GameClient.Singleton<PetManager>.GetInstance().petsavvyTable.Table == null)
        {
            return null;
        }
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null)
        {
            return null;
        }
        for (int i = 0; i < T3GameClient.Singleton<PetManager>.GetInstance().petsavvyTable.Table.Length; i++)
        {
            if (T3GameClient.Singleton<PetManager>.GetInstance().petsavvyTable.Table[i] == null)
            {
                continue;
            }
            if (T3GameClient.Singleton<PetManager>.GetInstance().petsavvyTable.Table[i].SavvyLevel == T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo.savvy)
            {
                savvayDTable = T3GameClient.Singleton<PetManager>.GetInstance().petsavvyTable.Table[i];
                break;
            }       
        }
        if (savvayDTable == null || savvayDTable.PetSavvyCost == null)
        {
            return null;
        }

        BellaZo.ItemSheet CostItem = null;
        for(int i = 0; i < savvayDTable.PetSavvyCost.Length; i++)
        {
            if (savvayDTable.PetSavvyCost[i] == null)
            {
                continue;
            }
            CostItem = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(savvayDTable.PetSavvyCost[i].ItemName);
            if (CostItem == null)
            {
                continue;
            }
            SelectUnit Info = new SelectUnit();
            Info.mType = Common.SelectType.TSelectItem;         
            Info.mSheetID = CostItem.sheetID.ID;
            Info.mNum = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(CostItem, TItemAssemble.enBag, false);
            // The required amount goes into mSkillCost while mNum holds what the bag has, so a
            // caller can compare the two.
            Info.mSkillCost = savvayDTable.PetSavvyCost[i].CostItem;
            savvayList.Add(Info);
        }

        return savvayList;
    }

    /// <summary>
    /// Lists each configured exp item with its bag count; items with a count of 0 are still listed,
    /// and names that match no sheet are skipped.
    /// </summary>
    public List<SelectUnit> GetPetLevel()
    {
        List<SelectUnit> Info = new List<SelectUnit>();
        if (T3GameClient.Singleton<PetManager>.GetInstance().m_CurPetInfo == null || T3GameClient.Singleton<PetManager>.GetInstance().m_exp_itemList == null)
        {
            return null;
        }

        int ItemCnt = 0;
        for (int i = 0; i < T3GameClient.Singleton<PetManager>.GetInstance().m_exp_itemList.Count; i++)
        {
            BellaZo.ItemSheet CostItem = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<PetManager>.GetInstance().m_exp_itemList[i]);
            if (CostItem != null)
            {
                ItemCnt = T3GameClient.Singleton<PlayerInvManager>.GetInstance().GetItemCount(CostItem, TItemAssemble.enBag, false);
                SelectUnit Choose = new SelectUnit();
                Choose.mType = Common.SelectType.TSelectItem;          
                Choose.mSheetID = CostItem.sheetID.ID;
                Choose.mNum = ItemCnt;
                Info.Add(Choose);
            }
        }
        return Info;
    }

    /// <summary>
    /// Builds the battle-pet UI data from the live pet entity and the active pet entry; nothing is
    /// built unless both exist.
    /// </summary>
    public void CreateBattlePetData()
    {
        PetEntity pet = T3GameClient.Singleton<T3GameClient.PetAIController>.GetInstance().GetMyPetEntity();
        if (pet == null)
            return;

        PBPetInfo petInfo = GetActivePet();
        if (petInfo == null)
            return;

        m_BattlePetUIData = new CBattlePetUIData();
        m_BattlePetUIData.m_PetLevel = pet.GetLevelValue();
        m_BattlePetUIData.m_PetName = pet.GetShortName();
        BellaZo.PetSheet petSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetPetSheet(pet.getSheetID().ID);
        if (petSheet != null)
        {
            m_BattlePetUIData.m_PetNameColor = ClientCommon.GetPetFontColor((Common.TItemClass)petSheet.PetClass);
        }

        // m_BattlePetUIData is already assigned here, so if the bars are missing it stays with
        // only level, name and color set, and without m_EntityID.
        EnttityBars bars = pet.GetBars();
        if (bars == null)
            return;

        // Current HP starts at 0 while max HP, current MP and max MP come from the bars. The death
        // event raised just after lets listeners react to this state.
        m_BattlePetUIData.m_nCurHp = 0;
        m_BattlePetUIData.m_nMaxHp = bars.mMaxHP;
        m_BattlePetUIData.m_nCurMp = bars.mCurMP;
        m_BattlePetUIData.m_nMaxMp = bars.mMaxMP;
        m_BattlePetUIData.m_EntityID = petInfo.entity_id;
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattleScoreChanged);
        T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEPetDie);//抛出乾坤神兽死亡事件
    }

    /// <summary>
    /// Only acts when battle-pet UI data exists: it raises a score change, closes the pet-death
    /// status tip and drops the data.
    /// </summary>
    public void Clear()
    {
        if (m_BattlePetUIData != null)
        {
            T3GameClient.Singleton<T3GameClient.ClientEventManager>.GetInstance().AddEvent(Common.GameEventID.GEBattleScoreChanged);
            T3GameClient.Singleton<T3GameClient.StateTipManager>.GetInstance().ChangeState(false, Common.StateTipType.PetDie, Common.StateTipStatus.Open, 0);
            m_BattlePetUIData = null; 
        }
    }

    /// <summary>
    /// Looks up the stored pet entry for the entity recorded in the battle-pet UI data; returns
    /// null when no such data exists.
    /// </summary>
    public PBPetInfo GetDeadBattlePet()
    {
        if (m_BattlePetUIData == null)
            return null;

        return GetActivePetById(m_BattlePetUIData.m_EntityID);
    }
}
