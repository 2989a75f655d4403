/*
 * Turns client events into UI actions. Init registers three handlers with ClientEventManager, and
 * Clear removes the same three. OnUIOpen and OnUIClose read a panel name from the event's first
 * string parameter and show or roll back that window. OpenFuncById reads a numeric function id
 * plus any extra string parameters. It stops with a message when UIController holds an
 * open-control for the id and that window is not open; otherwise it switches on the id to open
 * panels, send requests or start a dungeon entry. HandleDungeonFunc checks level, remaining count
 * and team size, then runs the entry callback at once or after confirmation.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using GameEventID = Common.GameEventID;
using GuildOperateType = GuildManager.GuildOperateType;
using T3GameClient;

/// <summary>
/// open ui manager
/// </summary>

namespace T3GameClient
{
    /// <summary>
    /// Holds no fields, so every action goes through the registered handlers and the managers they
    /// call.
    /// </summary>
    class OpenUIManager : T3GameClient.Singleton<OpenUIManager>
    {
        /// <summary>
        /// The continuation that runs after HandleDungeonFunc's checks. HandleDungeonFunc only ever
        /// calls it with result true, together with the sheet id resolved from the name it was
        /// given.
        /// </summary>
        private delegate void AfterHandleDungeonFunc(bool result, UInt32 dungeonGhostSheetId);
        public OpenUIManager()
        {
        }

        public void Init()
        {
            // One handler for each of three event ids; Clear undoes exactly these three
            // registrations with the same methods.
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIOPEN, this.OnUIOpen);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUICLOSE, this.OnUIClose);
            ClientEventManager.GetInstance().AddProcessFunction(GameEventID.GEUIOPENByID, this.OpenFuncById);
        }

        public void Clear()
        {
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIOPEN, this.OnUIOpen);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUICLOSE, this.OnUIClose);
            ClientEventManager.GetInstance().RemoveProcessFunction(GameEventID.GEUIOPENByID, this.OpenFuncById);
        }

        void OnUIOpen(ClientEvent eve)
        {
            // Stays empty when the event carries no parameters. In that case neither branch below
            // opens anything.
            string lpstrFramework = string.Empty;
            int nPramCount = eve.GetParametersCout();
            if (nPramCount >= 1)
            {
                eve.GetParameterString(ref lpstrFramework, 0);       
            }
            // Every parameter from index 1 on is passed to the window in order. For example, an
            // event ("arena_panel", "2") shows arena_panel with the list ["2"].
            if (nPramCount >= 2)
            {
                List<string> exParam = new List<string>();
                for (int i = 1; i < nPramCount; i++)
                {
                    string extarg = string.Empty;
                    eve.GetParameterString(ref extarg, i);
                    exParam.Add(extarg);
                }
                GameUIManager.instance.ShowWindow(lpstrFramework, true, exParam);
            }
            else if (lpstrFramework != string.Empty)
            {
                // With no extra parameters, only a non-empty name opens a window.
                GameUIManager.instance.ShowWindow(lpstrFramework, true);
            }
        }

        void OnUIClose(ClientEvent eve)
        {
            // A null event is ignored; OnUIOpen has no such check and reads the event directly.
            if (eve == null)
            {
                return;
            }
            string lpstrFramework = string.Empty;
            int nPramCount = eve.GetParametersCout();
            if (nPramCount >= 1)
            {
                eve.GetParameterString(ref lpstrFramework, 0);                
            }
            if (!String.IsNullOrEmpty(lpstrFramework))
            {
                // The window is rolled back rather than simply hidden; a missing or empty name
                // does nothing.
                GameUIManager.instance.CloseWindowToRollback(lpstrFramework);
            }
        }

        public void OpenFuncById(ClientEvent eve)
        {
            if (eve == null)
            {
                return;
            }
            // The first parameter is the function id as text. The rest go into exParam, which some
            // cases read as a sheet name or a number.
            string szId = string.Empty;
            var nPramCount = eve.GetParametersCout();
            if (nPramCount >= 1)
            {
                eve.GetParameterString(ref szId, 0);
            }
            List<string> exParam = new List<string>();
            if (nPramCount >= 2)
            {
                for (int i = 1; i < nPramCount; i++)
                {
                    string extarg = string.Empty;
                    eve.GetParameterString(ref extarg, i);
                    exParam.Add(extarg);
                }             
            }
            int id = 0;
            // Non-numeric ids are dropped without a message; for example, "abc" returns here.
            bool bTryParse = Int32.TryParse(szId, out id);
            if (!bTryParse)
            {
                return;
            }
            // Ids of 127 and above are ignored before any manager is asked.
            if(id >= 127)
            {
                return;
            }
            // If UIController has an open-control for this id and the window with the same number
            // is not open, its message for the id is shown instead of the case. A window that is
            // already open skips this check.
            var act_ctrl = T3GameClient.Singleton<UIController>.GetInstance().GetFuncOpenCtl(id);
            bool isShow = Singleton<UIController>.GetInstance().IsWindowOpened((Common.Window)id);
            if (!isShow && null != act_ctrl)
            {
                Singleton<UIController>.GetInstance().ShowMesage(id);
                return;
            }
            switch (id)
            {
                // When a sheet name is given, a booking for it is sent unless TeamManager already
                // reports that id as matching for the arena counter. The booking is sent before,
                // and apart from, the level check that follows.
                case 12: //竞技场
                    if (exParam != null && exParam.Count > 0 && exParam[0] != null)
                    {
                        var testTeamID = Singleton<SheetManager>.GetInstance().GetSheetIDByName(exParam[0]);
                        if (!Singleton<TeamManager>.GetInstance().IsMatching(testTeamID, ECounterType.counter_arena))
                        {
                            Singleton<TeamManager>.GetInstance().SendBook(testTeamID, 12);
                        }
                    }



                    // With no user entity the method returns without touching the arena panel.
                    var entity = Singleton<EntityManager>.GetInstance().GetUserEntity() as UserEntity;
                    if (null == entity)
                    {
                        return;
                    }
                    // Players below level 9 see a message and nothing opens.
                    if (entity.GetLevelValue() < 9)
                    {
                        Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("PVP_ONLINE_NOT_OPEN"); 
                        return;
                    }

                    // While PvPManager's confirm time is above zero, the panel is left as it is.
                    if (Singleton<PvPManager>.GetInstance().mConfirmLeftTime > 0)
                    {
                        break;
                    }

                    // Shows arena_panel when it is hidden; when it is already visible, ShowWindow
                    // is called for it with false.
                    if (!GameUIManager.instance.IsPanelVisible("arena_panel"))
                    {
                        GameUIManager.instance.ShowWindow("arena_panel", true);
                    }
                    else
                    {
                        GameUIManager.instance.ShowWindow("arena_panel", false);
                    }
                    break;
                case 1://背包
                    GameUIManager.instance.ShowWindow("package_panel", true);
                    break;
                case 3:
                    //装备
                    {
                        // Picks the start page of the equipment panel by priority. Upgradable
                        // equipment passes 1; otherwise producible equipment passes 5; otherwise a
                        // pending repair tip passes 6; otherwise no parameter is passed. Each page
                        // that is found returns at once.
                        bool isCanUpgrade = Singleton<CEquipOperateManager>.GetInstance().IsCanUpgradeEquip();
                        if (isCanUpgrade)
                        {
                            var param = new List<string>();
                            param.Add(1.ToString());
                            GameUIManager.instance.ShowWindow("equip_background_panel", true, param);
                            GameUIManager.instance.ShowWindow("equip_background_panel", true);
                            return;
                        }

                        bool canMake = Singleton<EquipAtlasManager>.GetInstance().IsCanProduceEquip();
                        if (canMake)
                        {
                            var param = new List<string>();
                            param.Add(5.ToString());
                            GameUIManager.instance.ShowWindow("equip_background_panel", true, param);
                            return;
                        }

                        bool canFix = Singleton<CEquipFixManager>.GetInstance().IsEquipFixStateTipShow();
                        if (canFix)
                        {
                            var param = new List<string>();
                            param.Add(6.ToString());
                            GameUIManager.instance.ShowWindow("equip_background_panel", true, param);
                            return;
                        }

                        GameUIManager.instance.ShowWindow("equip_background_panel", true);
                    }
                    break; 
                case 7://好友
                    var data = new List<string>();
                    // friends_panel always opens with the single parameter "Friend".
                    data.Add("Friend");
                    GameUIManager.instance.ShowWindow("friends_panel", true, data);
                    break;
                case 9://商城
                    GameUIManager.instance.ShowWindow("mall_panel", true);
                    // The shop type is set after the mall window has been asked to show.
                    Singleton<SuperTradeManager>.GetInstance().SetShopType(Common.TSHOPTYPE.ShopBegin);
                    break;                           
                case 55: //进入坐骑界面时，请求一次所有坐骑信息                                    
                    // Only the request is sent; no window is opened in this case.
                    MountManager.GetAllMountsInfo(true);
                    break;                            
                case 27://行会            
                    //如果没有行会(玩家没有建立或者加入行会)都弹出行会列表界面，弹出行会列表界面时会请求行会列表，同时不显示loading                     
                    if (Singleton<GuildManager>.GetInstance().m_MyGuildID <= 0)
                    {
                        LorvoNor.MsgGuild.SendGuildSearchRequest(0, false);     
                        GameUIManager.instance.ShowWindow("guild_general_panel", true);//弹出行会列表界面                                               
                    }
                    else
                    {
                        // With a guild, its details are requested first. The operation type set
                        // before guild_background_panel shows picks its page: GOT_Active when a
                        // boss is open, otherwise GOT_Examine when there are applicants, otherwise
                        // GOT_Detial.
                        LorvoNor.MsgGuild.SendGuildDetailRequest(Singleton<GuildManager>.GetInstance().m_MyGuildID);
                        bool isHaveOpenBoss = Singleton<GuildManager>.GetInstance().IsHaveOpenBoss();
                        if (isHaveOpenBoss)
                        {
                            Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Active;
                            GameUIManager.instance.ShowWindow("guild_background_panel", true);
                            return;
                        }
                        bool isHaveApplicant = Singleton<GuildManager>.GetInstance().IsHaveGuildApplicant();
                        if (isHaveApplicant)
                        {
                            Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Examine;
                            GameUIManager.instance.ShowWindow("guild_background_panel", true);
                            return;
                        }

                        Singleton<GuildManager>.GetInstance().m_GuildOperateType = GuildOperateType.GOT_Detial;
                        GameUIManager.instance.ShowWindow("guild_background_panel", true);
                    }
                    break;
                case 35://修仙             
                    // Works as a toggle: a visible panel is rolled back and a hidden one is shown.
                    // The jewel, option, activity and task cases follow the same pattern.
                    if (GameUIManager.instance.IsPanelVisible("xiuxian_panel"))
                    {
                        GameUIManager.instance.CloseWindowToRollback("xiuxian_panel");
                    }
                    else
                    {
                        GameUIManager.instance.ShowWindow("xiuxian_panel", true);
                    }
                    break;                
                case 10://副本
                    
                    // The dungeon list is requested only until DungeonManager marks it received.
                    // The panel opens at once either way, before the server answers.
                    if (!DungeonManager.GetInstance().mDungeonListSuccess)
                    {
                        LorvoNor.MsgDungeon.SendGetDungeonListEx();
                    }
                    GameUIManager.instance.ShowWindow("fuben_panel", true);
                    break;
                case 0://人物属性
                    // The property panel opens on the skill page when a skill can be learned, and
                    // on the attribute page otherwise.
                    bool isCanLearnSkill = BattleModule.SkillManager.GetInstance().m_CanLearnSkill;
                    if (isCanLearnSkill)
                    {
                        Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType = PropertyOperateType.POT_Skill;
                    }
                    else
                    {
                        Singleton<PropertyOperateManager>.GetInstance().m_PropertyOperateType = PropertyOperateType.POT_Attribute;
                    }
                    GameUIManager.instance.ShowWindow("property_background_panel", true);
                    break;
                case 31://精灵
                    if (!GameUIManager.instance.IsPanelVisible("jewel_panel") )
                    {
                        GameUIManager.instance.ShowWindow("jewel_panel", true);
                    }
                    else
                    {
                        GameUIManager.instance.CloseWindowToRollback("jewel_panel");
                    }
                    break;
                case 108://选项
                    if (!GameUIManager.instance.IsPanelVisible("option_panel"))
                    {
                        GameUIManager.instance.ShowWindow("option_panel", true);
                    }
                    else
                    {
                        GameUIManager.instance.CloseWindowToRollback("option_panel");
                    }
                    break;
                case 5://伙伴
                    // The pet counter is reset and GEFreeCallPetChange is raised before the pet
                    // panel shows.
                    Singleton<RedIconManger>.Instance.PetAddCount = 0;
                    ClientEventManager.GetInstance().AddEvent(GameEventID.GEFreeCallPetChange);
                    GameUIManager.instance.ShowWindow("pet_background_panel", true);      
                    break;
                case 54://活动
                    if (!GameUIManager.instance.IsPanelVisible("activity_panel"))
                    {
                        // Unlike the other toggles, activity_panel receives the extra event
                        // parameters.
                        GameUIManager.instance.ShowWindow("activity_panel", true, exParam);
                    }
                    else
                    {
                        GameUIManager.instance.CloseWindowToRollback("activity_panel");
                    }
                    break;
                case 2://任务
                    if (!GameUIManager.instance.IsPanelVisible("task_panel"))
                    {
                        GameUIManager.instance.ShowWindow("task_panel", true);
                    }
                    else
                    {
                        GameUIManager.instance.CloseWindowToRollback("task_panel");
                    }
                    break;               
                case 32://法宝
                    GameUIManager.instance.ShowWindow("fabao_panel", true);
                    break;
                case 107://野外Boss
                    
                    // Needs a scene sheet name as the first extra parameter. The name is turned
                    // into a sheet id and sent as a wild boss info request; no window opens here.
                    if (exParam.Count == 0 || exParam[0] == null)
                    {
                        return;
                    }
                    UInt32 wildBossSceneId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(exParam[0]);

                    LorvoNor.MsgDungeon.RequestWildBossInfo(wildBossSceneId);
                   

                    break;                
                case 109://单人副本
                    // On confirmation this enters the dungeon by its sheet id. Of the two warning
                    // strings, the first is shown when no entries are left and the second when the
                    // team does not have four members.
                    AfterHandleDungeonFunc afterSingleDungeon = delegate(bool result , uint dungeonGhostSheetId)
                    {
                        if (result)
                        {
                            LorvoNor.MsgDungeon.SendEnterDungeonEx(dungeonGhostSheetId);
                        }          
                    };

                    HandleDungeonFunc(exParam, afterSingleDungeon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("entryDungeonGhost"), GalsaTix.StringManagerParser.instance().GetStaticStringVal("SingleEntryDungeonGhost"));
                    break;
                case 110://工会BOSS
                    // Needs a parameter. Without a guild, the guild search list is shown instead
                    // of entering.
                    if (exParam.Count == 0 || exParam[0] == null)
                    {
                        return;
                    }

                    if (Singleton<GuildManager>.GetInstance().m_MyGuildID <= 0)
                    {
                        LorvoNor.MsgGuild.SendGuildSearchRequest(0, false);
                        GameUIManager.instance.ShowWindow("guild_general_panel", true);
                    }
                    else
                    {
                        // The first extra parameter is sent unchanged, as text, rather than as a
                        // sheet id.
                        LorvoNor.MsgGuild.SendEnterGuildBossReport(exParam[0]);
                    }
                    break;
                case 111://世界BOSS
                    // The request goes out directly, with no checks here.
                    LorvoNor.MsgDungeon.SendWorldBossEnterRequest();
                    break;
                case 102:
                    // Enters the link dungeon when the current map's dungeon is a LinkDungeon, and
                    // the dungeon by sheet id otherwise. The type is read when the callback runs,
                    // which can be after the affirm panel closes.
                    AfterHandleDungeonFunc afterDungeon = delegate(bool result, uint dungeonGhostSheetId)
                    {
                        if (result)
                        {
                            var tp = DungeonManager.GetInstance().GetCurrentDungeonType();
                            if (tp == Common.TDungeonType.LinkDungeon)
                            {
                                LorvoNor.MsgDungeon.SendEnterLinkDungeonRequest();
                            }
                            else
                            {
                                LorvoNor.MsgDungeon.SendEnterDungeonEx(dungeonGhostSheetId);
                            }
                        }              
                    };

                    HandleDungeonFunc(exParam, afterDungeon, GalsaTix.StringManagerParser.instance().GetStaticStringVal("linkDungeonGhost"), GalsaTix.StringManagerParser.instance().GetStaticStringVal("SingleLinkDungeonGhost"));
                    break;

                case 112://标活动
                    // Same guild check as in the other guild cases: without a guild the guild list
                    // opens, otherwise bidding_time_panel opens.
                    if (Singleton<GuildManager>.GetInstance().m_MyGuildID <= 0)
                    {
                        LorvoNor.MsgGuild.SendGuildSearchRequest(0, false);
                        GameUIManager.instance.ShowWindow("guild_general_panel", true);
                    }
                    else
                    {
                        GameUIManager.instance.ShowWindow("bidding_time_panel", true);
                    }
                    
                    break;

                case 101://苍穹山
                    Singleton<CangQiongPKManager>.GetInstance().SendApply();
                    break;

                case 105://附近玩家
                    // Shows a message and returns; nothing opens.
                    Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("SERVICE_NOT_OPEN");
                    return;

                case 45:  // 充值
                    // When ReCharge is off, a message shows and nothing opens. Otherwise exchange
                    // shop info is requested before top_up_panel shows.
                    if (!Singleton<DiffManagerKorea>.GetInstance().ReCharge)
                    {
                        Singleton<Common.MessageCodeMgr>.GetInstance().ShowMessage("KAKAO_NOTOPEN");
                        return;
                    }
                    LorvoNor.MsgActivity.SendExchangeShopInfoRequest();
                    GameUIManager.instance.ShowWindow("top_up_panel", true);
                    break;

                case 103:
                    GameUIManager.instance.ShowWindow("rank_panel", true);
                    break;

                case 104:
                    GameUIManager.instance.ShowWindow("7day_activity_panel", true);
                    break;

                case 37:
                    GameUIManager.instance.ShowWindow("welfare_panel", true);
                    break;

                case 30:
                    GameUIManager.instance.ShowWindow("multiplayer_panel", true);
                    break;

                case 113:
                    if (Singleton<GuildManager>.GetInstance().m_MyGuildID <= 0)
                    {
                        LorvoNor.MsgGuild.SendGuildSearchRequest(0, false);
                        GameUIManager.instance.ShowWindow("guild_general_panel", true);
                    }
                    else
                    {
                        GameUIManager.instance.ShowWindow("guild_donation_panel", true);
                    }
                    break;

                case 115:

                    // Enters the named dungeon directly, without HandleDungeonFunc's level, count
                    // and team checks.
                    if (exParam != null && exParam.Count > 0 && exParam[0] != null) 
                    {
                        var multiDungeonID = Singleton<SheetManager>.GetInstance().GetSheetIDByName(exParam[0]);
                        LorvoNor.MsgDungeon.SendEnterDungeonEx(multiDungeonID);
                    }
                    break;

                case 6:
                    List<string> exParam1 = new List<string>();
                    // mall_panel opens with the fixed parameter "4".
                    exParam1.Add("4");
                    GameUIManager.instance.ShowWindow("mall_panel", true, exParam1);
                    break;
                case 114:

                    // The photograph panel opens before the parameter check, so it shows even when
                    // no extra parameter is given.
                    GameUIManager.instance.ShowWindow("photograph_panel", true);

                    if (exParam.Count == 0 || exParam[0] == null)
                    {
                        return;
                    }

                    int incomeID = 0;
                    // A non-numeric parameter leaves incomeID at 0. Each achievement quest whose
                    // id equals incomeID sends an award request for that id.
                    Int32.TryParse(exParam[0], out incomeID);

                    List<ZentaRix.PBQuest> dataList = Singleton<QuestMgrEx>.GetInstance().GetOtherQuestList(Common.enQuestType.MISSION_TYPE_ACHIEVE);
                    if (dataList != null)
                    {
                        for (int i = 0; i < dataList.Count; i++)
                        {
                            if (dataList[i] == null)
                            {
                                continue;
                            }

                            if (dataList[i].quest_id == incomeID)
                            {
                                LorvoNor.MsgQuest.SendAwardCan((uint)incomeID);
                            }
                        }
                    }
                    break;

                case 117:
                    List<string> activityEntries = new List<string>();
                    // battle_push_panel receives one fixed activity entry name as its parameter.
                    activityEntries.Add("act30.activity_entry");
                    GameUIManager.instance.ShowWindow("battle_push_panel", true, activityEntries);
                    break;

                case 118:
                    GameUIManager.instance.ShowWindow("shake_red_pack_panel", true);
                    break;

                case 119:
                    GameUIManager.instance.ShowWindow("mail_panel", true);
                    break;

                case 122:
                    GameUIManager.instance.ShowWindow("fashion_panel", true);
                    break;

                case 123:
                    GameUIManager.instance.ShowWindow("worldlv_panel", true);
                    break;

                case 126:
                    // Opens the community link from the client settings through Unity's
                    // Application.OpenURL.
                    Application.OpenURL(xyjClient.Setting.KakaoCommunitate);
                    break;
            }
        }

        /// <summary>
        /// args[0] is a dot-separated name, and its second part picks the branch. "dungeon" runs
        /// the entry checks; "primitive" walks to the NPC named by the first part. Any other second
        /// part does nothing.
        /// </summary>
        private void HandleDungeonFunc(List<string> args, OpenUIManager.AfterHandleDungeonFunc callback, string warningWord1, string warningWord2)
        {
            if (args == null || args.Count == 0 || args[0] == null)
            {
                return;
            }
            // For example, "x.dungeon" splits into ["x","dungeon"]. With fewer than two parts or
            // an empty second part, nothing happens.
            string[] sheetType = args[0].Split('.');
            if (sheetType == null || sheetType.Length < 2 || string.IsNullOrEmpty(sheetType[1]))
            {
                return;
            }
            if (sheetType[1].Equals("dungeon"))  //dungeon
            {
                var dungeonGhostSheetId = Singleton<SheetManager>.GetInstance().GetSheetIDByName(args[0]);
                // counter_none is used when no dungeon sheet matches the name.
                ECounterType counterType = ECounterType.counter_none;
                var sheet = Singleton<SheetManager>.GetInstance().GetDungeonSheet(args[0]);
                if (sheet != null)
                {
                    counterType = (ECounterType)(sheet.GetDungeonCounterType());
                }   
                               
                // Returns without a message when the level is too low, and also when no sheet was
                // found, because IsDungeonLevelLimit treats a null sheet as limited.
                if (DungeonManager.GetInstance().IsDungeonLevelLimit(sheet))
                {
                    return;
                }
            
                // Calls the callback with true. It either runs at once or is handed to
                // AffrimManager, to run when the affirm panel is confirmed.
                Common.VoidDelegate onAffirmed = () =>{

                                                if (callback != null)
                                                {
                                                    callback(true, dungeonGhostSheetId);
                                                }
                                            };
                var leftTime = Singleton<TimeManager>.GetInstance().GetLeftTime(dungeonGhostSheetId, (int)counterType);
                // When the remaining count for this dungeon and counter type is zero or less, the
                // first warning is shown and entry waits for confirmation.
                if (leftTime <= 0)
                {
                    Singleton<AffrimManager>.GetInstance().OnAffirmed = onAffirmed;
                    Singleton<AffrimManager>.GetInstance().WarningWords = warningWord1;
                    GameUIManager.instance.ShowWindow("affirm_panel", true);
                    return;
                }
                // Any team size other than four shows the second warning; only a four-member team
                // goes in without asking.
                if (Singleton<TeamManager>.GetInstance().GetMemberCount() != 4)
                {             
                    Singleton<AffrimManager>.GetInstance().OnAffirmed = onAffirmed;
                    Singleton<AffrimManager>.GetInstance().WarningWords = warningWord2;
                    GameUIManager.instance.ShowWindow("affirm_panel", true);
                    return;
                }
                onAffirmed();    
            }

            else if (sheetType[1].Equals("primitive"))   //npc
            {
                // Looks up the NPC by the first part of the name and converts its server position
                // to a client position. It then starts a walk-to-talk on the NPC's map and rolls
                // back activity_panel.
                var npcInfo = Singleton<NPCManager>.GetInstance().GetNPCInfoByNpcName(sheetType[0]);
                Vector3 dest = Vector3.zero;
                GameClient.ServerPosToClientPos(npcInfo.pos_x, npcInfo.pos_y, 0, ref dest.x, ref dest.y, ref dest.z);
                AIController.GetInstance().MoveToTalk((ushort)npcInfo.map_id, dest, npcInfo.npc_alias, 0);
                GameUIManager.instance.CloseWindowToRollback("activity_panel");
            }
        }
    }
}
