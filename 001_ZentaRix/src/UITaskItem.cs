/*
 * Fills and handles one row of the task list. Init caches the row's two rich labels, its
 * background, portal marker and button, and routes the row's click to OnTrackClicked. InitTask
 * stores the quest and writes its title. It also writes a tracking line built from rich-text tags
 * whose content depends on the quest state and event type. OnTrackClicked later reads both the
 * stored quest and the tracking label's text. Release drops the cached widgets and empties the
 * string builder.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ZentaRix;
using BellaZo;

/// <summary>
/// 任务面板子任务Item控件封装
/// </summary>
/// 
class UITaskItem : EXUIListItemTest {

    UISprite m_TaskBgSp;
    /// <summary>
    /// Child l1 holds the tracking line, whose text OnTrackClicked passes back to parseETag.
    /// </summary>
    ExUIRichLabel m_TaskLabel;
    /// <summary>
    /// This rich label (child l0) shows the quest title.
    /// </summary>
    ExUIRichLabel m_TaskImg;
    /// <summary>
    /// Portal marker child tp. InitTask shows it only for completed normal quests whose commit NPC
    /// is on another map.
    /// </summary>
    GameObject m_Portal;
    public override void Init(GameObject obj)
    {
        if (null == obj)
        {
            return;
        }
        base.Init(obj);
        m_TaskBgSp = ObjectCommon.GetChildUISprite(obj, "bg");
        m_TaskImg = ObjectCommon.GetChildComponent<ExUIRichLabel>(obj, "l0");
        m_TaskLabel = ObjectCommon.GetChildComponent<ExUIRichLabel>(obj, "l1");
        m_Portal = ObjectCommon.GetChild(obj, "tp", false);
        if (m_Portal != null)
        {
            m_Portal.SetActive(false);
        }
        UIButton btn = obj.GetComponent<UIButton>();
        if (null != btn)
        {
            // Set replaces any earlier click handlers, so calling Init again does not add a
            // duplicate.
            EventDelegate.Set(btn.onClick, OnTrackClicked);
        }
    }

    /// <summary>
    /// Clears the cached widgets after the base release and empties the builder so no text carries
    /// over.
    /// </summary>
    public override void Release()
    {
        base.Release();
        m_TaskImg = null;
        m_TaskBgSp = null;
        m_TaskLabel = null;
        m_Portal = null;
        mStrBuilder.Remove(0, mStrBuilder.Length);
    }

    /// <summary>
    /// Quest last passed to InitTask; may be null.
    /// </summary>
    ZentaRix.PBQuest m_PbQuest;
    /// <summary>
    /// The checks run in order, and the first that matches ends the click. Its cases are a
    /// completed normal quest with portals on, then an NPC-dialog quest awaiting reward, then a
    /// reward-state quest whose text parseETag accepts. After those come any text parseETag
    /// accepts, and finally green text, which opens guidance_note_panel.
    /// </summary>
    void OnTrackClicked()
    {
        if (m_PbQuest!= null && m_PbQuest.quest_state == (uint)QuestMgrEx.EQuestState.COMPLETED
            && T3GameClient.Singleton<QuestMgrEx>.GetInstance().GetPortal()
            && m_PbQuest.quest_type == (uint)QuestMgrEx.EQuestType.QUEST_NORMAL)
        {
            ZentaRix.PBNPCInfo pbnpcinfo = T3GameClient.Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(m_PbQuest.npc_commit);

            // If no commit NPC is found, the click does nothing.
            if (pbnpcinfo == null)
                return;
            // On the current map, only parseETag runs on the label text. On another map, a portal
            // request goes out with the quest id and 1, and the label text is kept in
            // QuestMgrEx.mPortalStr.
            if (pbnpcinfo.map_id == T3GameClient.Singleton<T3GameClient.GameClient>.GetInstance().MapID)
            {
                if (null != m_TaskLabel && ClientCommon.parseETag(m_TaskLabel.text))
                    return;
            }
            else
            {
                LorvoNor.MsgQuest.SendPortal(m_PbQuest.quest_id, 1);
                T3GameClient.Singleton<QuestMgrEx>.GetInstance().mPortalStr = m_TaskLabel.text;
            }
            return;
        }
        if (m_PbQuest != null && m_PbQuest.event_type == (int)ZentaRix.EventType.EVENT_NPC_DIALOG
                && m_PbQuest.quest_state == (uint)QuestMgrEx.EQuestState.REWARD)
        {
            if (null != m_TaskLabel)
                ClientCommon.parseETag(m_TaskLabel.text);
            return;
        }
        // For a reward-state quest whose text parseETag returns true for, the task panel is also
        // closed.
        if (m_PbQuest != null && m_PbQuest.quest_state == (uint)QuestMgrEx.EQuestState.REWARD
            && ClientCommon.parseETag(m_TaskLabel.text))
        {
            GameUIManager.instance.CloseWindowToRollback("task_panel");
            return;
        }
        if (null != m_TaskLabel && ClientCommon.parseETag(m_TaskLabel.text))
            return;
        // Reached only when parseETag returned false. The single-entry list "1" is the show
        // parameter for guidance_note_panel.
        if (m_TaskLabel.text.Contains("<S=TextGreen>"))//悬赏任务直接调出任务界面
        {
            List<string> strList = new List<string>();
            strList.Add("1");
            GameUIManager.instance.ShowWindow("guidance_note_panel", true, strList);
        }
    }

    /// <summary>
    /// Rebuilds the row for a quest. A null quest clears only the tracking label. Otherwise
    /// quest_state chooses the branch: not yet accepted, completed, or anything else, which is
    /// treated as in progress.
    /// </summary>
    public void InitTask(ZentaRix.PBQuest mPbQuest)
    {
        if (m_Portal != null)
        {
            m_Portal.SetActive(false);
        }

        mStrBuilder.Length = 0;

        m_PbQuest = mPbQuest;
        if (null == mPbQuest)
        {
            if (null != m_TaskLabel)
                m_TaskLabel.text = string.Empty;
            return;
        }

        string str = StrMgrEx.GetInstance().GetStr(mPbQuest.quest_title);
        if (null != m_TaskImg)
        {
            if (mPbQuest.quest_type == (uint)QuestMgrEx.EQuestType.QUEST_LIFE_CIRCLE)
            {
                // Life-circle quests append their group progress to the title.
                m_TaskImg.text = str + QuestMgrEx.GetInstance().GetQuestProcess(mPbQuest.group_process);
            }
            else
            {
                m_TaskImg.text = str;
               
            }
            // Removes the collider and panel from the rich label's Nodes child. Unity's Destroy
            // takes effect at the end of the current frame.
            BoxCollider bCollider = ObjectCommon.GetChildComponent<BoxCollider>(m_TaskImg.gameObject, "Nodes");
            if (null != bCollider)
                GameObject.Destroy(bCollider);

            UIPanel panel = ObjectCommon.GetChildComponent<UIPanel>(m_TaskImg.gameObject, "Nodes");
            if (null != panel)
                GameObject.Destroy(panel);
        }

        //追踪任务状态-未接受
        if (mPbQuest.quest_state == (uint) QuestMgrEx.EQuestState.NOAVAILABLE)
        {
            mStrBuilder.Length = 0;
            ZentaRix.PBNPCInfo pbnpcinfo = T3GameClient.Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(mPbQuest.npc_accept);
            if (pbnpcinfo != null)
            {
                // Tag 28 carries the NPC's map, x and y, then the quest id, path state and accept
                // NPC alias, and wraps the green quest_goto_accept string. Example: an NPC on map
                // 3 at (10, 20) with quest 501 produces <E=28,3,10,20,501,...>.
                mStrBuilder.AppendFormat("<E=28,{0},{1},{2},{3},{4},{5}><S=TextGreen>{6}</S></E>",
                    pbnpcinfo.map_id,
                    pbnpcinfo.pos_x,
                    pbnpcinfo.pos_y,
                    mPbQuest.quest_id,
                    (int)(QuestMgrEx.EQuestPathState.PATH_ACCEPT),//2
                    mPbQuest.npc_accept,
                    GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_accept"));
            }
            else
            {
                // Without accept NPC info, only the green text is written, with no tag around it.
                mStrBuilder.AppendFormat(string.Format("<S=TextGreen>{0}</S>", GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_accept")));
            }   
                
            if (null != m_TaskLabel)
            {
                m_TaskLabel.text = mStrBuilder.ToString();
                //如果当前使用的Rich文本框有节点就在这删除

                BoxCollider bCollider = ObjectCommon.GetChildComponent<BoxCollider>(m_TaskLabel.gameObject, "Nodes");
                if (null != bCollider)
                    GameObject.Destroy(bCollider);

                UIPanel panel = ObjectCommon.GetChildComponent<UIPanel>(m_TaskLabel.gameObject, "Nodes");
                if (null != panel)
                    GameObject.Destroy(panel);
            }
        }
        //追踪任务状态-已经完成   
        else if (mPbQuest.quest_state == (uint)QuestMgrEx.EQuestState.COMPLETED)
        {
            mStrBuilder.Length = 0;
            ZentaRix.PBNPCInfo pbnpcinfo = T3GameClient.Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(mPbQuest.npc_commit);
            if (pbnpcinfo != null)
            {   
                // The argument indexes are out of order. {8} (the raw NPC name key), {9} (quest
                // camp) and {10} (commit camp) go inside the tag after the alias. {6} (the
                // localized NPC name) and {7} (the green commit text) form the visible content.
                mStrBuilder.AppendFormat("<E=28,{0},{1},{2},{3},{4},{5},{8},{9},{10}>{6}{7}</E>",
                   pbnpcinfo.map_id,
                   pbnpcinfo.pos_x,
                   pbnpcinfo.pos_y,
                   mPbQuest.quest_id,
                   (int)(QuestMgrEx.EQuestPathState.PATH_ACCEPT),//2
                   mPbQuest.npc_commit,
                   StrMgrEx.GetInstance().GetStr(pbnpcinfo.npc_name),
                   string.Format("<S=TextGreen>{0}</S>", GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_commit")),
                   pbnpcinfo.npc_name,
                   mPbQuest.camp,
                   mPbQuest.npc_commit_camp);
            }
            else
            {                
                mStrBuilder.AppendFormat(string.Format("<S=TextGreen>{0}</S>", GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_commit")));

            }

            if (null != m_TaskLabel)
            {
                m_TaskLabel.text = mStrBuilder.ToString();
                //如果当前使用的Rich文本框有节点就在这删除

                BoxCollider bCollider = ObjectCommon.GetChildComponent<BoxCollider>(m_TaskLabel.gameObject, "Nodes");
                if (null != bCollider)
                    GameObject.Destroy(bCollider);

                UIPanel panel = ObjectCommon.GetChildComponent<UIPanel>(m_TaskLabel.gameObject, "Nodes");
                if (null != panel)
                    GameObject.Destroy(panel);
            }

            // Matches OnTrackClicked's portal branch: the marker shows only when the commit NPC is
            // on a map other than the client's current MapID.
            if (pbnpcinfo != null && T3GameClient.Singleton<QuestMgrEx>.GetInstance().GetPortal() &&
                    mPbQuest.quest_type == (uint)QuestMgrEx.EQuestType.QUEST_NORMAL)
            {
                if (pbnpcinfo.map_id == T3GameClient.Singleton<T3GameClient.GameClient>.GetInstance().MapID)
                {
                    if (m_Portal != null)
                    {
                        m_Portal.SetActive(false);
                    }
                }
                else
                {
                    if (m_Portal != null)
                    {
                        m_Portal.SetActive(true);
                    }
                }
            }
        }
        else//追踪任务状态-进行
        {
            // The goal text comes from the goal's dynamic string; battlefield goals drop every
            // "$".
            string goalText = string.Empty;
            if (null != mPbQuest.goal)
            {
                goalText = StrMgrEx.GetInstance().GetStr(mPbQuest.goal.dyn_str);
           
            if (mPbQuest.event_type == (int)ZentaRix.EventType.EVENT_BATTLEFIELD)
            {
                if(goalText.Contains("$"))
                {
                    goalText =  goalText.Replace("$", string.Empty);
                }
            }
            }
            //触发战场-后面需要特殊显示
            mStrBuilder.Length = 0;

            if (mPbQuest.event_type == (int)ZentaRix.EventType.EVENT_BATTLEFIELD)
            {
                // A battlefield goal needs a named dynamic string with parameters. Otherwise the
                // method returns, and the label keeps its old text while m_PbQuest already points
                // to the new quest.
                if (mPbQuest.goal == null || mPbQuest.goal.dyn_str == null || string.IsNullOrEmpty(mPbQuest.goal.dyn_str.str_name))
                    return;
                if (mPbQuest.goal.dyn_str.str_params == null) return;
                // Parameters 0 to 2 give the map, x and y, parameter 4 the quest id and parameter
                // 3 an NPC entity string, so at least five entries are needed. The tag has no
                // inner text, and goalText is appended after it.
                mStrBuilder.AppendFormat("<E=28,{0},{1},{2},{3},{4},{5},{6}></E>",
                    mPbQuest.goal.dyn_str.str_params[0].param_str,//map
                    mPbQuest.goal.dyn_str.str_params[1].param_str,//x
                    mPbQuest.goal.dyn_str.str_params[2].param_str,//y
                    mPbQuest.goal.dyn_str.str_params[4].param_str,//questid
                    (int)(QuestMgrEx.EQuestPathState.PATH_MONSTER_INVASION),//5 
                    mPbQuest.npc_commit,
                    GetNPCEntityStr(mPbQuest.goal.dyn_str.str_params[3].param_str));
            }

            //直接上交
            if (mPbQuest.event_type == (int)ZentaRix.EventType.EVENT_ITEM_DONATE)
            {

                ZentaRix.PBNPCInfo pbnpcinfo = T3GameClient.Singleton<NPCManager>.GetInstance().GetNPCInfoByAlias(mPbQuest.npc_commit);

                if (pbnpcinfo != null)
                {
                    // Item-donate quests get a tag whose visible text is the localized commit NPC
                    // name, followed later by goalText.
                    mStrBuilder.AppendFormat("<E=28,{0},{1},{2},{3},{4},{5}>{6}</E>",
                        pbnpcinfo.map_id,
                        pbnpcinfo.pos_x,
                        pbnpcinfo.pos_y,
                        mPbQuest.quest_id,
                        (int)(QuestMgrEx.EQuestPathState.PATH_ACCEPT),//2
                        mPbQuest.npc_commit,
                        StrMgrEx.GetInstance().GetStr(pbnpcinfo.npc_name));
                }
                else
                {
                    mStrBuilder.AppendFormat(GalsaTix.StringManagerParser.instance().GetStaticStringVal("quest_goto_commit"));
                }
            }

            if (mPbQuest.event_type == (int)ZentaRix.EventType.EVENT_COPY_CLEARUP)
            {

                // The dungeon id comes from parameter 0 and stays 0 when that entry is missing or
                // not a number.
                int dungeonId = 0;
                if (mPbQuest.goal == null || mPbQuest.goal.dyn_str == null || mPbQuest.goal.dyn_str.str_params == null)
                    return;
                if ( mPbQuest.goal.dyn_str.str_params.Count > 0 && mPbQuest.goal.dyn_str.str_params[0] != null)
                    int.TryParse(mPbQuest.goal.dyn_str.str_params[0].param_str, out dungeonId);
                
                DungeonSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetDungeonSheet((uint)dungeonId);
                // A missing dungeon sheet or player entity ends the method without touching the
                // label.
                if (sheet == null)
                    return;
                T3GameClient.UserEntity user = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
                if (user == null)
                    return;
                // A player below the required level sees the Level_Open text instead of the goal.
                // Example: a level 20 player and a dungeon LevelValue of 30 give Level_Open
                // formatted with "30", wrapped in green.
                if (user.GetLevelValue() < sheet.LevelValue)
                {
                    goalText = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Level_Open"), sheet.LevelValue.ToString());
                    goalText = string.Format("<S=TextGreen>{0}</S>", goalText);
                }
            }

            // goalText is used as a format string, so a brace in goal text would make AppendFormat
            // throw.
            mStrBuilder.AppendFormat(goalText);

            if (null != m_TaskLabel)
            {
                m_TaskLabel.text = mStrBuilder.ToString();

                //如果当前使用的Rich文本框有节点就在这删除
                BoxCollider bCollider = ObjectCommon.GetChildComponent<BoxCollider>(m_TaskLabel.gameObject, "Nodes");
                if (null != bCollider)
                    GameObject.Destroy(bCollider);

                UIPanel panel = ObjectCommon.GetChildComponent<UIPanel>(m_TaskLabel.gameObject, "Nodes");
                if (null != panel)
                    GameObject.Destroy(panel);

                //让其他子节点Label失效
                if (mPbQuest.event_type == (int)ZentaRix.EventType.EVENT_BATTLEFIELD)
                {
                    // Disables the BoxCollider on every active UILabel in the label's hierarchy,
                    // including the object itself, so those parts of the battlefield text do not
                    // receive clicks.
                    UILabel[] comps0 = m_TaskLabel.gameObject.GetComponentsInChildren<UILabel>();
                    if (comps0 != null)
                    {
                        for (int i = 0; i < comps0.Length; i ++ )
                        {
                            if (comps0[i] == null)
                                continue;
                            BoxCollider bCollider1 = comps0[i].gameObject.GetComponent<BoxCollider>();
                            if (null != bCollider1)
                                bCollider1.enabled = false;

                        }
                    }
                }
            }
        }   
    }

    /// <summary>
    /// Parses both counts, treating unparsable text as 0. It asks BattlefieldManager to collect its
    /// current MatEntity only when at least one but fewer than all are done. Example: "3" of "5"
    /// collects, while "5" of "5" or "0" of "5" does nothing.
    /// </summary>
    void AutoPick(string CurStr, string AllStr)
    {

        if (string.IsNullOrEmpty(CurStr) || string.IsNullOrEmpty(AllStr))
            return;
        int mCurNum = 0, mAllNum = 0;

        int.TryParse(CurStr, out mCurNum);
        int.TryParse(AllStr, out mAllNum);

        if (mCurNum >= 1 && mCurNum < mAllNum)
        {
            //开始寻找目标点
            Debug.LogError("CurNum  ++ " + mCurNum.ToString() + "AllNum   ++ " + mAllNum.ToString());
            if (T3GameClient.Singleton<T3GameClient.BattlefieldManager>.GetInstance().MatEntity != null)
            {

                T3GameClient.Singleton<T3GameClient.BattlefieldManager>.GetInstance().TryCollectMaterial(T3GameClient.Singleton<T3GameClient.BattlefieldManager>.GetInstance().MatEntity);
            }

        }
    }
    /// <summary>
    /// Returns text from after the localized zhuxianTracking marker. The substring starts one
    /// character after the marker's start index and runs through the next space, or to the end if
    /// there is none. Example: a marker at 4 and a space at 9 give Substring(5, 5), which is
    /// characters 5 to 9 including the space. Without the marker, the input comes back unchanged.
    /// </summary>
    string GetSubString(string SrcStr)
    {
        if(string.IsNullOrEmpty(SrcStr))
         return string.Empty;
        int mindex = SrcStr.IndexOf(GalsaTix.StringManagerParser.instance().GetStaticStringVal("zhuxianTracking"));
        if(mindex == -1)
         return SrcStr;
        int nindex = SrcStr.IndexOf(" ",mindex);
        if (nindex == -1)
            return SrcStr.Substring(mindex + 1, SrcStr.Length - mindex - 1);
        string mStrTemp = SrcStr.Substring(mindex + 1, nindex - mindex);

        return mStrTemp;
    }
    /// <summary>
    /// Replaces every creature_name with creature; null or empty input gives an empty string.
    /// </summary>
    string GetNPCEntityStr(string orginalStr)
    {
        if (string.IsNullOrEmpty(orginalStr))
            return string.Empty;
        orginalStr = orginalStr.Replace("creature_name", "creature");
        return orginalStr;
    }
}
