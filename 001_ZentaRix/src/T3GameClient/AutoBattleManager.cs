/*
 * Runs the client's automatic battle mode as a singleton. Init loads saved player choices from
 * PlayerPrefs, hooks CheckScene to the scene-load-end event and registers the XML map table
 * loader. Each CheckScene looks up the current map's entry, decides whether auto battle is
 * permitted there, and either resumes it from the saved FBAutoBattleFlag or stops it. While it
 * runs, each OnUpdate call passes a chain of gates and a time throttle, then returns to the scope
 * centre, picks up items, keeps or replaces the target, falls back to collecting or following the
 * path arrow, and finally chooses a skill slot to cast or walk into range for. User input pauses
 * all of this through TemporaryOperator, and the medicine helpers at the end back the medicine
 * selection panel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using BattleModule;
using Common;
using LorvoNor;

namespace T3GameClient
{
    /// <summary>
    /// Holds two kinds of state: player choices that SaveSetting and GetSetting round-trip through
    /// PlayerPrefs, and per-scene state that OnCheckScene rebuilds from the map table each time a
    /// scene finishes loading.
    /// </summary>
    internal class AutoBattleManager : Singleton<AutoBattleManager>
    {
        public bool AutoUseMedicineSwitch
        {
            get { return mAutoUseMedicineSwitch; }
            set { mAutoUseMedicineSwitch = value; }
        }
        public bool FBAutoBattleFlag
        {
            get { return mFBAutoBattleFlag; }
            set { mFBAutoBattleFlag = value; }
        }
        public bool AllowAutoAddTeam
        {
            get { return mAllowAutoAddTeam; }
            set { mAllowAutoAddTeam = value; }
        }

        public bool AutoReliveWhenPetDead
        {
            get { return mAutoReliveWhenPetDead; }
            set { mAutoReliveWhenPetDead = value; }
        }

        public int PlayerUseMedicineIndex
        {
            get { return mPlayerUseMedicineIndex; }
            set { mPlayerUseMedicineIndex = value; }
        }
        public int PetUseMedicineIndex
        {
            get { return mPetUseMedicineIndex; }
            set { mPetUseMedicineIndex = value; }
        }
        public int BuyMedicineSelIndex
        {
            get { return mBuyMedicineSelIndex; }
            set { mBuyMedicineSelIndex = value; }
        }
        /// <summary>
        /// Unlike BuyMedicineSelIndex, this value is not written by SaveSetting or read by
        /// GetSetting, so it only lives for the session.
        /// </summary>
        public int ActualBuyMedicineSelIndex
        {
            get { return mActualBuyMedicineSelIndex; }
            set { mActualBuyMedicineSelIndex = value; }
        }
        /// <summary>
        /// Player and pet thresholds default to the values in xyjClient.Setting when no saved
        /// preference exists; they are stored as floats.
        /// </summary>
        public float PlayerUseMedicineByHPPercent
        {
            get { return mPlayerUseMedicineByHPPercent; }
            set { mPlayerUseMedicineByHPPercent = value; }
        }
        public float PlayerUseMedicineByMPPercent
        {
            get { return mPlayerUseMedicineByMPPercent; }
            set { mPlayerUseMedicineByMPPercent = value; }
        }
        public float PetUseMedicineByHPPercent
        {
            get { return mPetUseMedicineByHPPercent; }
            set { mPetUseMedicineByHPPercent = value; }
        }
        /// <summary>
        /// ScopeFindTarget and AllFindTarget are only reset by Clear, while the Allow* pair below
        /// is rewritten from the map entry on every OnCheckScene.
        /// </summary>
        public bool ScopeFindTarget
        {
            get { return mScopeFindTarget; }
            set { mScopeFindTarget = value; }
        }
        public bool AllFindTarget
        {
            get { return mAllFindTarget; }
            set { mAllFindTarget = value; }
        }
        public bool AutoBuyMedicine
        {
            get { return mAutoBuyMedicine; }
            set { mAutoBuyMedicine = value; }
        }

        public bool AutoUseMagicWeaponSkill
        {
            get { return mAutoUseMagicWeaponSkill; }
            set { mAutoUseMagicWeaponSkill = value; }
        }

        public bool RevivePointRevive
        {
            get { return mRevivePointRevive; }
            set { mRevivePointRevive = value; }
        }
        public bool NowPointRevive
        {
            get { return mNowPointRevive; }
            set { mNowPointRevive = value; }
        }
        /// <summary>
        /// Copied from the map entry's IsScopeBattle flag by OnCheckScene, and false when the map
        /// has no entry.
        /// </summary>
        public bool AllowScopeFindTarget
        {
            get { return mAllowScopeFindTarget; }
            set { mAllowScopeFindTarget = value; }
        }
        public bool AllowAllFindTarget
        {
            get { return mAllowAllFindTarget; }
            set { mAllowAllFindTarget = value; }
        }

        /// <summary>
        /// Static while every other member is per instance, so it can be read without fetching the
        /// singleton; Clear and AutoBattleStop both reset it.
        /// </summary>
        public static bool IsAutoBattle
        {
            get { return mIsAutoBattle; }
            set { mIsAutoBattle = value; }
        }

        /// <summary>
        /// OnUpdate only adds behaviour for ScopeBattle; SetAutoBattleMode is the setter that also
        /// derives the permission flag from the mode.
        /// </summary>
        public BattleType AutoBattleMode
        {
            get { return mAutoBattleMode; }
            set { mAutoBattleMode = value; }
        }
        public bool MapIsPermitAutoBattle
        {
            get { return mMapIsPermitAutoBattle; }
            set { mMapIsPermitAutoBattle = value; }
        }
        /// <summary>
        /// The centre OnUpdate walks the player back to when the distance check exceeds
        /// GetAutoBattleR().
        /// </summary>
        public Vector3 ScopeBattlePosition
        {
            get { return mScopeBattlePosition; }
            set { mScopeBattlePosition = value; }
        }

        /// <summary>
        /// Copied from the current map entry by OnCheckScene; only Clear resets it, so a map with
        /// no entry keeps the previous value, although auto battle is then not permitted there.
        /// </summary>
        public float GetAutoBattleR()
        {
            return mAutoBattleR;
        }

        /// <summary>
        /// Seconds OnUpdate waits after ordering a walk back to the scope centre before it checks
        /// the distance again.
        /// </summary>
        private const float C_RETURN_SCOPE_POS_TIME = 2.0f;
        private bool mAutoUseMedicineSwitch = false;
        //是否在宠物死亡后自动复活
        private bool mAutoReliveWhenPetDead = false;
        /// <summary>
        /// Positions in the list built by GetInitSelectList; SelectMedicine writes them and
        /// SaveSetting stores them.
        /// </summary>
        private int mPlayerUseMedicineIndex = 0;
        private int mPetUseMedicineIndex = 0;
        private int mBuyMedicineSelIndex = 0;
        private int mActualBuyMedicineSelIndex = 0;
        private float mPlayerUseMedicineByHPPercent = 0f;
        private float mPlayerUseMedicineByMPPercent = 0f;
        private float mPetUseMedicineByHPPercent = 0f;
        private bool mAllowAutoAddTeam = false;
        private bool mAutoBuyMedicine = false;
        /// <summary>
        /// AutoRespawn checks this before mNowPointRevive, so when both are true this one wins.
        /// </summary>
        private bool mRevivePointRevive = true;
        private bool mNowPointRevive = false;
        private bool mAutoUseMagicWeaponSkill = false;
        private bool mAllowScopeFindTarget = false;
        private bool mAllowAllFindTarget = false;
        private bool mScopeFindTarget = false;
        private bool mAllFindTarget = false;
        private bool mMapIsPermitAutoBattle = false;
        private bool mFBAutoBattleFlag = false;
        private float mAutoBattleR = 0f;
        /// <summary>
        /// Entry for the current map, or null when the table has none; after OnCheckScene on such a
        /// map the mode is Unknown, so IfCanAutoBattle is false and SetBattleSetting returns before
        /// it reads this.
        /// </summary>
        private MapBattle mMapBattle = null;
        /// <summary>
        /// Time of the last OnUpdate pass that got past the throttle.
        /// </summary>
        private float mTime = 0f;
        /// <summary>
        /// Deadline before which ScopeBattle ticks return early after a walk back was ordered.
        /// </summary>
        private float mReturnScopePosTime = 0f;
        private float mAttackDistance = 0f;
        /// <summary>
        /// Deadline set by TemporaryOperator; OnUpdate does nothing until Time.time passes it.
        /// </summary>
        private float mTemporaryOperatorTime = 0f;
        /// <summary>
        /// Set while a pause is in effect; the first tick after it ends re-centres the scope area
        /// and clears it.
        /// </summary>
        private bool mTemporaryOperatorFlag = false;
        /// <summary>
        /// Counter of collect requests; DoCollectionAI does nothing while it is zero.
        /// </summary>
        private int mAutoCollectNpcCntRef = 0;
        private bool mIsChangeScene = false;

        /// <summary>
        /// One entry per map element with a non-empty Id; FindMapInfo searches it in order, so with
        /// duplicate Ids the first entry wins.
        /// </summary>
        List<MapBattle> mMapBattleInfo = new List<MapBattle>();
        static bool mIsAutoBattle = false;
        Vector3 mScopeBattlePosition = Vector3.zero;
        BattleType mAutoBattleMode = BattleType.Unknown;

        public void AddCollectNpcRef()
        {
            mAutoCollectNpcCntRef += 1;
        }
        public void ReduceCollectNpcRef()
        {
            // Keeps the counter from going negative: one AddCollectNpcRef followed by two
            // reductions leaves it at 0, not -1.
            if (mAutoCollectNpcCntRef <= 0) return;
            mAutoCollectNpcCntRef -= 1;
        }
        /// <summary>
        /// 场景是否正在Loading
        /// </summary>
        public bool isChangeScene
        {
            get
            {
                return mIsChangeScene;
            }
            // Entering loading pauses auto battle through TemporaryOperator, which does nothing
            // unless auto battle is on; setting false resumes nothing directly, OnUpdate carries
            // on once the flag is false and the pause deadline has passed.
            set
            {
                mIsChangeScene = value;
                if (mIsChangeScene == true)
                {
                    TemporaryOperator();
                }
            }
        }
        //从配置文件里找到相应的Map信息，保存
        private void LoadMapBattleConf(string xmlText)
        {
            mMapBattleInfo.Clear();

            XmlReader stream = XmlReader.Create(new StringReader(xmlText));
            while (stream.Read())
            {
                // Matches any element named map that has attributes, at any depth; MoveToContent
                // skips whitespace, comments and similar nodes before the test.
                if (stream.MoveToContent() == XmlNodeType.Element && stream.Name == "map" && stream.HasAttributes)
                {
                    MapBattle att = new MapBattle();
                    string attribute = stream.GetAttribute("Id");
                    // An entry without Id is dropped entirely, and the loop moves on to the next
                    // node.
                    if (string.IsNullOrEmpty(attribute))
                        continue;
                    // A failed parse, such as a value above 65535, leaves mID at 0 because
                    // TryParse writes 0 on failure.
                    ushort.TryParse(attribute, out att.mID);
                    attribute = stream.GetAttribute("AutoBattleR");
                    if (!string.IsNullOrEmpty(attribute))
                    {
                        // A failed parse sets mAutoBattleR to 0; float.TryParse reads the text
                        // with the current culture.
                        float.TryParse(attribute, out att.mAutoBattleR);
                    }
                    attribute = stream.GetAttribute("DefaultBattleMode");
                    if (!string.IsNullOrEmpty(attribute))
                    {
                        uint _defaultBattleMode = 0;
                        // Any uint is cast to the enum, even one that is not a named member;
                        // SetAutoBattleMode then leaves permission unchanged, which inside
                        // OnCheckScene means false.
                        if (uint.TryParse(attribute, out _defaultBattleMode))
                        {
                            att.mDefaultBattleMode = (BattleType)_defaultBattleMode;
                        }
                    }
                    attribute = stream.GetAttribute("IsScopeBattle");
                    if (!string.IsNullOrEmpty(attribute))
                    {
                        // Convert.ToBoolean accepts only "true" or "false" in any letter case and
                        // throws FormatException on other text such as "1".
                        att.mIsScopeBattle = Convert.ToBoolean(attribute);
                    }
                    attribute = stream.GetAttribute("IsEntireMapBattle");
                    if (!string.IsNullOrEmpty(attribute))
                    {
                         att.mIsEntireMapBattle = Convert.ToBoolean(attribute);
                    }
                    attribute = stream.GetAttribute("MapPos");
                    int[] _mapPos = BattleAsset.GetIntArr(attribute);
                    if (_mapPos != null)
                    {
                        // Values are read in pairs: an array of 10, 20, 30, 40 gives two positions
                        // (10,20,0) and (30,40,0); an odd-length array leaves mapPos unset.
                        if (_mapPos.Length % 2 == 0)
                        {
                            int l = _mapPos.Length / 2;
                            att.mapPos = new Vector3[l];
                            for (int i = 0; i < l; i++)
                            {
                                // Only x and y are filled, so z stays at the 0 the new array
                                // starts with.
                                att.mapPos[i].x = (float)(_mapPos[2 * i]);
                                att.mapPos[i].y = (float)(_mapPos[2 * i + 1]);
                            }
                        }
                    }
                    // Added even when the optional attributes are missing, in which case those
                    // fields keep their defaults.
                    mMapBattleInfo.Add(att);
                }
            }
            stream.Close();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void Init()
        {
            // Preferences are loaded before the scene handler is hooked, so the first CheckScene
            // sees them.
            GetSetting();
            // Removing before adding is the usual guard against CheckScene being registered twice
            // when Init runs again.
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GELoadSceneEnd, CheckScene);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GELoadSceneEnd, CheckScene);
            // Clear is passed as the config clear callback, so clearing this config also resets
            // the session state below.
            Singleton<ConfigLoaderManager>.GetInstance().AddLoadConfigFunction(EConfigID.eCAutoBattle, "map_auto_battle_config", LoadMapBattleConf, Clear);

        }
        /// <summary>
        /// 贯穿游戏生命周期的清理
        /// </summary>
        public void Clear()
        {
            mScopeFindTarget = false;
            mAllFindTarget = false;
            mAutoBuyMedicine = false;
            mRevivePointRevive = true;
            mNowPointRevive = false;

            mIsAutoBattle = false;
            mMapIsPermitAutoBattle = false;
            // After this FindMapInfo finds nothing until the config is loaded again, so every
            // scene check reports auto battle as not permitted.
            mMapBattleInfo.Clear();
            mScopeBattlePosition = Vector3.zero;
            mAutoBattleMode = BattleType.Unknown;
            mAutoBattleR = 0f;
            mMapBattle = null;
            mTime = 0f;
            mReturnScopePosTime = 0f;
        }
        /// <summary>
        /// Only the saved resume flag is reset, so the next OnCheckScene does not restart auto
        /// battle.
        /// </summary>
        public void ClearLogicData()
        {
            FBAutoBattleFlag = false;
        }
        /// <summary>
        /// 设置开启挂机
        /// </summary>
        public bool AutoBattleStart()
        {
            //设置挂机逻辑
            bool result = SetBattleSetting(mAutoBattleMode);

            if (result == false)
                return false;

            // Old pause and walk-back deadlines are cleared so they cannot delay the first ticks;
            // mTime is kept, so the first action still waits for the throttle interval since the
            // last pass.
            mReturnScopePosTime = 0f;
            mTemporaryOperatorTime = 0f;
            mTemporaryOperatorFlag = false;
            IsAutoBattle = true;

            //修改界面按钮
            ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEHungUpChange);

            //发送消息
            MsgBattle.SendAutoBattleFlagRequest(true);

            // Recorded only when both the keep setting and the map manager allow it; OnCheckScene
            // reads this flag on the next scene to decide whether to restart.
            if (xyjClient.Setting.IfKeepAutoBattle && Singleton<CMapManager>.GetInstance().IsNeedSaveAutoBattleFlag())
            {
                FBAutoBattleFlag = true;
            }

            return true;
        }
        /// <summary>
        /// 挂机停止
        /// </summary>
        public void AutoBattleStop()
        {
            if (IsAutoBattle)
            {
                //修改界面按钮
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEHungUpChange);

                AIController.GetInstance().Stop();

                //发送消息
                MsgBattle.SendAutoBattleFlagRequest(false);

                if (xyjClient.Setting.IfKeepAutoBattle)
                {
                    // Clearing the flag here keeps the next OnCheckScene from restarting auto
                    // battle after a manual stop.
                    if (Singleton<CMapManager>.GetInstance().IsNeedSaveAutoBattleFlag())
                    {
                        FBAutoBattleFlag = false;
                    }
                }
            }
            IsAutoBattle = false;
        }
        /// <summary>
        /// 设置挂机逻辑
        /// </summary>
        /// <param name="mode"></param>
        public bool SetBattleSetting(BattleType mode)
        {
            if (IfCanAutoBattle() == false)
            {
                return false;
            }
            mAutoBattleMode = mode;

            UserEntity userEntity = AIController.GetInstance().GetUserEntity();
            if (userEntity == null)
            {
                return false;
            }

            switch (mode)
            {
                case BattleType.ScopeBattle:
                    if (!mMapBattle.mIsScopeBattle)
                    {
                        return false;
                    }
                    // The scope area is centred on wherever the player stands when auto battle
                    // starts.
                    FlushScopeAutoBattlePosition();
                    break;
            }
            return true;
        }
        /// <summary>
        /// 挂机以当前玩家位置为中心
        /// </summary>
        public void FlushScopeAutoBattlePosition()
        {
            // Without a user entity the centre keeps its previous value.
            UserEntity entity = AIController.GetInstance().GetUserEntity();
            if (entity == null)
            {
                return;
            }
            SetScopeAutoBattlePosition(entity.GetPosition());
        }

        /// <summary>
        /// 设置区域挂机时候的中心坐标
        /// </summary>
        /// <param name="pos"></param>
        public void SetScopeAutoBattlePosition(Vector3 pos)
        {
            mScopeBattlePosition = pos;
        }

        /// <summary>
        /// 切换场景的时候检测场景列表
        /// </summary>
        /// <param name="eve"></param>
        public void CheckScene(ClientEvent eve)
        {
            CheckDungeonGuide();//检测是否需要引导
            OnCheckScene();//检测当前场景是否支持挂机
            Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMapCheched);
        }

        /// <summary>
        /// 关闭挂机设置界面
        /// 原因，摇杆操作，场景切换
        /// </summary>
        public void CloseSettingPanel()
        {
            // Only when the panel is open is GEHungUpChange posted, with false as its parameter.
            if (GameUIManager.instance.IsPanelVisible("battle_interface_panel"))
            {
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEHungUpChange);
                if (eve != null)
                {
                    eve.AddParameter(false);
                }
            }
        }

        /// <summary>
        /// 是否需要出现怪物引导
        /// </summary>
        private void CheckDungeonGuide()
        {
            UserEntity userEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (userEntity != null)
            {
                if (userEntity.GetLevelValue() >= xyjClient.Setting.DungeonGuideLevel)
                {
                    return;
                }
            }
            else
            {
                CharSummary charSummary = Singleton<GameClient>.GetInstance().GetSelectChar();
                if (charSummary == null)
                {
                    return;
                }
                if (charSummary.Level >= xyjClient.Setting.DungeonGuideLevel)
                {
                    return;
                }
            }
            // Reset on every under-level check before the map test, so moving to a map not in the
            // list leaves this turned off.
            Singleton<SkillManager>.GetInstance().SpecialDoingForTeach(false);
            if (xyjClient.Setting.DungeonGuideMapId == null)
            {
                return;
            }
            for (int i = 0; i < xyjClient.Setting.DungeonGuideMapId.Count; i++)
            {
                if (Singleton<GameClient>.GetInstance().MapID == xyjClient.Setting.DungeonGuideMapId[i])
                {
                    if (!GameUIManager.instance.IsPanelVisible("new_guide_panel"))
                    {
                        GameUIManager.instance.ShowWindow("new_guide_panel", true, EGuideNotice.eGN_Rocker);
                        Singleton<SkillManager>.GetInstance().SpecialDoingForTeach(true);
                    }
                    // Stops at the first matching map whether or not the panel was opened.
                    break;
                }
            }
        }

        /// <summary>
        /// Linear search returning the first entry with the Id, or null when there is none,
        /// including when the table is empty.
        /// </summary>
        private MapBattle FindMapInfo(ushort mapId)
        {
            int l = mMapBattleInfo.Count;
            MapBattle att = null;
            for (int i = 0; i < l; i++)
            {
                att = mMapBattleInfo[i];
                if (att.mID == mapId)
                {
                    return att;
                }
            }
            return null;
        }
        public MapBattle GetCurMapInfo()
        {
            return mMapBattle;
        }
        /// <summary>
        /// 检测当前场景是否支持挂机
        /// </summary>
        /// <returns>是否支持挂机</returns>
        public bool OnCheckScene()
        {
            AutoBattleMode = BattleType.Unknown;
            AllowScopeFindTarget = false;
            AllowAllFindTarget = false;
            mMapIsPermitAutoBattle = false;
            mMapBattle = FindMapInfo(Singleton<GameClient>.GetInstance().MapID);
            if (mMapBattle != null)
            {
                AutoBattleMode = mMapBattle.mDefaultBattleMode;
                AllowScopeFindTarget = mMapBattle.mIsScopeBattle;
                AllowAllFindTarget = mMapBattle.mIsEntireMapBattle;
                mAutoBattleR = mMapBattle.mAutoBattleR;
                // The entry's mapIndex restarts at 0 on every scene check.
                mMapBattle.mapIndex = 0;
            }
            // Must run before the IfCanAutoBattle tests below, because it is what sets the
            // permission flag they read.
            SetAutoBattleMode(AutoBattleMode);
            if (xyjClient.Setting.IfKeepAutoBattle && IfCanAutoBattle())
            {
                if (Singleton<CMapManager>.GetInstance().IsNeedSaveAutoBattleFlag())
                {
                    if (FBAutoBattleFlag == true)
                    {
                        AutoBattleStart();
                    }
                    else
                    {
                        AutoBattleStop();
                    }
                }
                else
                {
                    AutoBattleStop();
                }
            }
            else
            {
                AutoBattleStop();
            }
            // On a map that does not permit auto battle a false request is sent here even when
            // auto battle was already off.
            if (IfCanAutoBattle() == false)
            {
                MsgBattle.SendAutoBattleFlagRequest(false);
            }
            // When the panel is open it is told whether the new map permits auto battle.
            if (GameUIManager.instance.IsPanelVisible("battle_interface_panel"))
            {
                ClientEvent eve = Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEHungUpChange);
                if (eve != null)
                {
                    eve.AddParameter(mMapIsPermitAutoBattle);
                }
            }
            return MapIsPermitAutoBattle;
        }
        /// <summary>
        /// 当前场景是否允许挂机
        /// </summary>
        /// <param name="battleType"></param>
        public void SetAutoBattleMode(BattleType battleType)
        {
            switch (battleType)
            {
                case BattleType.BanBattle:
                case BattleType.Unknown:
                    mMapIsPermitAutoBattle = false;
                    break;
                case BattleType.ScopeBattle:
                case BattleType.EntireMapBattle:
                    mMapIsPermitAutoBattle = true;
                    break;
            }
            AutoBattleMode = battleType;
        }
        /// <summary>
        /// 是否自动使用技能
        /// </summary>
        /// <param name="skillID"></param>
        private bool CheckUseSkillStragery(int skillID)
        {
            if (xyjClient.Setting.AutoBattleSkillList == null)
            {
                Debug.LogWarning("if (xyjClient.Setting.AutoBattleSkillList == null) ==== ");
                return true;//加个保护
            }

            int count = xyjClient.Setting.AutoBattleSkillList.Count;
            for (int i = 0; i < count; i++)
            {
                GameSetting.AutoBattleSkill skill = xyjClient.Setting.AutoBattleSkillList[i];
                if (skill == null)
                {
                    continue;
                }
                if (skill.SkillID != skillID)
                {
                    continue;
                }
                if (skill.AutoType == 2 || skill.AutoType == 3)
                {
                    // AutoParam is truncated to an int here, so 30.9 becomes 30.
                    return CheckHpMpSkill(skill.AutoType, (int)(skill.AutoParam));
                }
                if (skill.AutoType == 1)
                {
                    float lastTime = skill.mNextTime - Time.time;
                    if (lastTime > 0) return false;
                    skill.mNextTime = Time.time + skill.AutoParam;
                }
                break;
            }
            return true;
        }

        /// <summary>
        /// 技能攻击距离
        /// 返回值大于0是使用技能攻击，否则是使用普攻攻击
        /// </summary>
        /// <param name="skillID"></param>
        /// <returns></returns>
        private float GetAttackDistance(int skillID)
        {
            if (xyjClient.Setting.AutoBattleSkillList == null)
            {
                return 0f;
            }

            int count = xyjClient.Setting.AutoBattleSkillList.Count;
            for (int i = 0; i < count; i++)
            {
                GameSetting.AutoBattleSkill skill = xyjClient.Setting.AutoBattleSkillList[i];
                if (skill == null) continue;
                if (skill.AutoType != 4) continue;
                if (skill.SkillID != skillID) continue;
                return skill.AutoParam;
            }
            return 0f;
        }
        /// <summary>
        /// 处理挂机的技能，得到下次需要使用技能的槽
        /// </summary>
        /// <param name="skillMainBody"></param>
        /// <returns></returns>
        private SingleSkillLogic GetNextSkillSlot(UseSkillMainBody skillMainBody)
        {
            if (skillMainBody == null)
            {
                return null;
            }
            SingleSkillLogic skillLogic = null;
            if (skillMainBody.m_nWantUseSkillSlot > 0)
            {
                skillLogic = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(skillMainBody.m_nWantUseSkillSlot);
                if (SkillManager.IfSingleSkillReady(skillLogic))
                {
                    return skillLogic;
                }
            }
            if (AutoUseMagicWeaponSkill)                //优先释放法宝技能
            {
                skillLogic = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(5);
                if (IfCanUseSkill(skillLogic))
                {
                    return skillLogic;
                }
            }
            for (int i = 0; i <= 3; i++)
            {
                skillLogic = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(i);
                if (IfCanUseSkill(skillLogic))
                {
                    return skillLogic;
                }
            }
            skillLogic = Singleton<SkillManager>.GetInstance().GetSingleSkillLogic(4);
            if (IfCanUseSkill(skillLogic))
            {
                return skillLogic;
            }
            
            return null;
        }

        /// <summary>
        /// 判断当前技能是否可以释放
        /// </summary>
        /// <param name="singleSkillLogic"></param>
        /// <returns></returns>
        private bool IfCanUseSkill(SingleSkillLogic singleSkillLogic)
        {
            if (singleSkillLogic == null)
            {
                return false;
            }
            bool result = CheckUseSkillStragery(singleSkillLogic.GetSkillID());//检测挂机下该技能是否能用
            if (result == false)
            {
                return false;
            }
            result = SkillManager.IfSingleSkillReady(singleSkillLogic);//检测该技能是否已经准备好
            return result;
        }

        /// <summary>
        /// AI判断是否应该拾取
        /// </summary>
        /// <param name="user"></param>
        /// <param name="itemEntity"></param>
        /// <returns></returns>
        private bool AIDecideToPick(UserEntity user, EntityCL itemEntity)
        {
            if (user == null || itemEntity == null)
            {
                return false;
            }
            float distance = (user.GetPosition() - itemEntity.GetPosition()).sqrMagnitude;
            if (distance < xyjClient.Setting.AutoBatSqrPickMax * xyjClient.Setting.AutoBatSqrPickMax)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 是否支持挂机
        /// </summary>
        /// <returns></returns>
        public bool IfCanAutoBattle()
        {
            return mMapIsPermitAutoBattle;
        }

        /// <summary>
        /// Meant to run repeatedly. Each call passes a chain of gates: auto battle on and
        /// permitted, no scene loading, a live, visible user entity that can fight, no pause and no
        /// collect mode. It then throttles itself before acting, so most calls return early.
        /// </summary>
        public void OnUpdate()
        {
            if (!IsAutoBattle || !IfCanAutoBattle())
            {
                return;
            }
            if (isChangeScene)
            {
                return;
            }
            UserEntity entity = AIController.GetInstance().GetUserEntity();
            if (entity == null || entity.IsCannotPK())
            {
                return;
            }
            if (entity.EntityIsDead() || !entity.IfShow())
            {
                return;
            }
            if (mTemporaryOperatorTime > Time.time || entity.IsCollectMode())
            {
                return;
            }
            // The first tick after a pause re-centres the scope area on the player's current
            // position, so manual movement moves the area.
            if (mTemporaryOperatorFlag)
            {
                FlushScopeAutoBattlePosition();
            }
            mTemporaryOperatorFlag = false;
            float timenow = Time.time;
            // SkillUseTime is in milliseconds: with 500, passes are at least 0.5 s apart.
            if (timenow - mTime < xyjClient.Setting.SkillUseTime / 1000.0f)
            {
                return;
            }
            // The time is stored before the branches below, so every early return after this point
            // still counts as the tick.
            mTime = timenow;
            float distance = 0f;
            if (AutoBattleMode == BattleType.ScopeBattle)
            {
                // After a walk back was ordered, scope ticks wait C_RETURN_SCOPE_POS_TIME seconds
                // before checking the distance again.
                if (mReturnScopePosTime > Time.time)
                {
                    return;
                }
                distance = UserController.GetDistanceProx1(entity);
                if (distance > GetAutoBattleR())
                {
                    // Selection is set to 255 and skill AI is stopped before the move so that the
                    // walk back is not interrupted by an attack.
                    entity.Selection = 255;
                    entity.StopUseSkillAI();
                    //范围挂机超出当前攻击区域后,返回中心点挂机结点
                    AIController.GetInstance().MoveToPosByAI(ScopeBattlePosition);
                    mReturnScopePosTime = Time.time + C_RETURN_SCOPE_POS_TIME;
                    return;
                }
            }
            #region 拾取（地上有灵气或掉落道具时会拾取）
            // Only the first item entity is considered; the pick needs AIDecideToPick, a non-zero
            // item position and free bag space, and a successful TryAutoPick ends the tick.
            ItemEntity item = Singleton<EntityManager>.GetInstance().GetFirstEntityByType(EntityType.Item) as ItemEntity;
            bool result = AIDecideToPick(entity, item);
            if (result && item != null && item.GetPosition() != Vector3.zero && !Singleton<PlayerInvManager>.GetInstance().IsBagFull())
            {
                bool isNeedPick = item.TryAutoPick();
                if (isNeedPick)
                {
                    return;
                }
            }
            #endregion
            CharacterEntity target = Singleton<EntityManager>.GetInstance().GetEntity(entity.Selection) as CharacterEntity;
            bool canTarget = AttackModeManager.EntityCanBeAttacked(entity, target);
            distance = BattleAsset.GetDistanceProx(entity, target);
            // The current selection is kept only while it can be attacked and lies within
            // AutoBattleReSelectTargetDis; otherwise the nearest attackable entity within
            // FindDistance is searched.
            if (canTarget && distance > xyjClient.Setting.AutoBattleReSelectTargetDis)
            {
                canTarget = false;
            }
            if (!canTarget)
            {
                target = AttackModeManager.GetNearestCanAttackEntity(entity, (TAttactMode)entity.GetAttackMode(), (TAttactTargetType)entity.GetAttackTargetType(), xyjClient.Setting.FindDistance);
                if (target == null)
                {
                    //寻找下一个可用怪
                    if (DoCollectionAI(0))
                    {
                        return;
                    }
                    MoveToPathArrowPos();
                    return;
                }
                entity.Selection = target.GetSlot();
            }
            // Distance is measured again because the target may have just been replaced.
            distance = BattleAsset.GetDistanceProx(entity, target);
            // Collection can still take priority over a live target when a collectible NPC is
            // closer and the target is beyond AutoBattleDonotCollectionDis.
            if (DoCollectionAI(distance))
            {
                return;
            }
            // Fighting clears any collection AI left from an earlier tick.
            Singleton<UserAIManager>.GetInstance().Clear(EmUserAiType.Collection);
            //旋风斩的时候是可以乱跑的
            if (entity.IsWhirlWind())
            {
                // Whirlwind skips skill choice and only chases with slot 0 at the configured
                // AttackDistance.
                AIController.GetInstance().MoveToAttack(0, xyjClient.Setting.AttackDistance);
                return;
            }
            UseSkillMainBody skillMainBody = Singleton<SkillManager>.GetInstance().GetUseSkillMainBody(0);
            if (skillMainBody == null)
            {
                return;
            }
            SingleSkillLogic logic = GetNextSkillSlot(skillMainBody);
            if (logic == null)
            {
                return;
            }
            //普攻 or 技能
            mAttackDistance = GetAttackDistance(logic.GetSkillID());
            // Movement is needed only when the skill has a configured distance and the target is
            // farther: with 6 and a target 9 away the player moves with 36; at 5 away the skill is
            // cast at once.
            bool needMoveToAttack = false;
            if (mAttackDistance > 0.0f)
            {
                if (distance > mAttackDistance)
                {
                    needMoveToAttack = true;
                }
            }
            if (needMoveToAttack)
            {
                // The second argument passed here is the configured skill range, squared as
                // MoveToAttack compares it.
                AIController.GetInstance().MoveToAttack(logic.GetSlot(), mAttackDistance * mAttackDistance);
            }
            else
            {
                // Cast directly when no distance is configured or the target is already in range.
                Singleton<SkillManager>.GetInstance().UseSkill(logic.GetSlot(), 0, null);
            }
        }

        /// <summary>
        /// 挂机采集怪物
        /// </summary>
        /// <param name="attackTargetDis"></param>
        /// <returns></returns>
        private bool DoCollectionAI(float attackTargetDis)
        {
            if (mAutoCollectNpcCntRef <= 0) return false;
            if (attackTargetDis > 0
                && attackTargetDis < xyjClient.Setting.AutoBattleDonotCollectionDis)
                return false;
            EntityCL[] entityList = Singleton<EntityManager>.GetInstance().entityList;
            if (entityList == null) return false;
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user == null) return false;
            float tmpDist = 0;
            float findDist = 0;
            NPCEntity tmpEntity = null;
            NPCEntity findEntity = null;
            int count = entityList.Length;
            for (int i = 0; i < count; i++)
            {
                tmpEntity = entityList[i] as NPCEntity;
                if (tmpEntity == null) continue;
                // An NPC must be flagged for auto collect by the quest manager and be collectible
                // right now.
                if (!Singleton<QuestMgrEx>.GetInstance().IsAutoCollectNpc(tmpEntity)) continue;
                if (!UserAIManager.IfNpcCanCollect(tmpEntity)) continue;
                tmpDist = BattleAsset.GetDistanceProx(user, tmpEntity);
                if (findEntity == null)
                {
                    findEntity = tmpEntity;
                    findDist = tmpDist;
                }
                else if (tmpDist < findDist)
                {
                    findEntity = tmpEntity;
                    findDist = tmpDist;
                }
            }
            if (findEntity == null) return false;
            if (attackTargetDis > 0 && attackTargetDis < findDist) return false;
            Singleton<UserAIManager>.GetInstance().ChangeAIType(EmUserAiType.Collection, findEntity);
            return true;
        }

        /// <summary>
        /// 有操作的情况下（比如滑动镜头，移动地图，点击界面），暂停挂机动作
        /// </summary>
        public void TemporaryOperator(float addTime = 0)
        {
            if (!IsAutoBattle)
            {
                return;
            }
            mTemporaryOperatorTime = Time.time + xyjClient.Setting.TemporaryOperateTime + addTime;
            if (mTemporaryOperatorFlag)
            {
                return;
            }
            mTemporaryOperatorFlag = true;
            AIController.GetInstance().Stop();
        }

        /// <summary>
        /// 移动到箭头方向
        /// </summary>
        private void MoveToPathArrowPos()
        {
            if (PathArrowController.s_PathArrowController == null)
            {
                return;
            }
            UserEntity user = AIController.GetInstance().GetUserEntity();
            if (user == null)
            {
                return;
            }
            Common.TAnimStateStateId animType = user.GetAnimState(Common.TAnimationType.MOVE);
            if (animType == Common.TAnimStateStateId.Run || animType == Common.TAnimStateStateId.FlyRun)
            {
                return;
            }
            Vector3 pos = Vector3.zero;
            bool result = PathArrowController.s_PathArrowController.GetArrowPosition(ref pos);
            if (result == false)
            {
                return;
            }
            AIController.GetInstance().MoveToPosByAI(pos);
        }

        //检测是否满足HP/MP条件
        private bool CheckHpMpSkill(int autoType, int autoParam)  //1：SkillInterval技能CD  2：HP  3：MP
        {
            UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (entity == null)
            {
                return false;
            }
            ScoresManager scores = Singleton<ScoresManager>.GetInstance();
            if (scores == null)
            {
                return false;
            }
            int current = 0;
            int max = 0;
            ScoresInfo info = null;
            ScoresType st = ScoresType.NB_SocresType;
            if (autoType == 3)
            {
                st = ScoresType.MP;
            }
            else if (autoType == 2)
            {
                st = ScoresType.HP;
            }
            info = scores.GetScoresInfo(st);
            if (info == null)
            {
                return false;
            }
            current = info.Current;
            max = info.Max;
            if (current <= 0)
            {
                return false;
            }
            if (max == 0)
            {
                return false;
            }
            if (current * 100 / max <= autoParam)
            {
                return true;
            }
            return false;
        }

        //检测技能是否满足MP耗费
        private bool CheckSkillUseMp(int skillConsume)
        {
            UserEntity entity = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (entity == null)
            {
                return false;
            }
            ScoresManager scores = Singleton<ScoresManager>.GetInstance();
            if (scores == null)
            {
                return false;
            }
            ScoresInfo info = null;
            info = scores.GetScoresInfo(ScoresType.MP);
            if (info.Current < skillConsume)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// 挂机复活
        /// </summary>
        public bool AutoRespawn()
        {
            if (!IsAutoBattle)
            {
                return false;
            }
            if (RevivePointRevive)
            {
                Singleton<CountDownManager>.GetInstance().RegisterCountDown(xyjClient.Setting.AutoBattleReliveTime, null, OnRevivePointRevive);
                return true;
            }
            if (NowPointRevive)
            {
                Singleton<CountDownManager>.GetInstance().RegisterCountDown(1.5f, null, OnNowPointRevive);
                return true;
            }
            return false;
        }
        /// <summary>
        /// 点处复活
        /// </summary>
        void OnRevivePointRevive()
        {
            // The user is looked up again when the countdown fires, because the entity may be gone
            // by then.
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user != null)
                user.PointRespawnForAutoBattle();
        }
        /// <summary>
        /// 立刻点处复活
        /// </summary>
        void OnNowPointRevive()
        {
            UserEntity user = Singleton<EntityManager>.GetInstance().GetUserEntity();
            if (user != null)
                user.PayRespawnForAutoBattle();

        }
        #region 设置信息
        /// <summary>
        /// 存档
        /// </summary>
        public void SaveSetting()
        {
            SavePlayerPrefsBool("ss.AutoUseMedicine", AutoUseMedicineSwitch);
            SavePlayerPrefsBool("ss.AutoReliveWhenPetDead", AutoReliveWhenPetDead);
            SavePlayerPrefsInt("ss.PlayerMedicineIndex", PlayerUseMedicineIndex);
            SavePlayerPrefsInt("ss.PetMedicineIndex", PetUseMedicineIndex);
            SavePlayerPrefsInt("ss.BuyMedicineSelIndex", BuyMedicineSelIndex);

            SavePlayerPrefsFloat("ss.PlayerUseHPValue", PlayerUseMedicineByHPPercent);
            SavePlayerPrefsFloat("ss.PlayerUseMPValue", PlayerUseMedicineByMPPercent);
            SavePlayerPrefsFloat("ss.PetUseHPValue", PetUseMedicineByHPPercent);

            SavePlayerPrefsBool("ss.RevivePointRevive", RevivePointRevive);
            SavePlayerPrefsBool("ss.NowPointRevive", NowPointRevive);
            SavePlayerPrefsBool("ss.AllowAddTeam", AllowAutoAddTeam);
            SavePlayerPrefsBool("ss.AutoBuyMedicine", AutoBuyMedicine);

            SavePlayerPrefsBool("ss.AutoUseMagicWeaponSkill", AutoUseMagicWeaponSkill);

            PlayerPrefs.Save();
        }


        /// <summary>
        /// 读档
        /// </summary>
        private void GetSetting()
        {
            AutoUseMedicineSwitch = GetPlayerPrefsBool("ss.AutoUseMedicine", true);
            AutoReliveWhenPetDead = GetPlayerPrefsBool("ss.AutoReliveWhenPetDead", false);

            PlayerUseMedicineIndex = GetPlayerPrefsInt("ss.PlayerMedicineIndex", 0);
            PetUseMedicineIndex = GetPlayerPrefsInt("ss.PetMedicineIndex", 0);
            BuyMedicineSelIndex = GetPlayerPrefsInt("ss.BuyMedicineSelIndex", 1);

            PlayerUseMedicineByHPPercent = GetPlayerPrefsFloat("ss.PlayerUseHPValue", xyjClient.Setting.DefaultPlayerUseMedicineHPPercent);
            PlayerUseMedicineByMPPercent = GetPlayerPrefsFloat("ss.PlayerUseMPValue", xyjClient.Setting.DefaultPlayerUseMedicineMPPercent);
            PetUseMedicineByHPPercent = GetPlayerPrefsFloat("ss.PetUseHPValue", xyjClient.Setting.DefaultPetUseMedicineHPPercent);

            RevivePointRevive = GetPlayerPrefsBool("ss.RevivePointRevive", true);
            NowPointRevive = GetPlayerPrefsBool("ss.NowPointRevive", false);
            AllowAutoAddTeam = GetPlayerPrefsBool("ss.AllowAddTeam", true);
            AutoBuyMedicine = GetPlayerPrefsBool("ss.AutoBuyMedicine", false);

            AutoUseMagicWeaponSkill = GetPlayerPrefsBool("ss.AutoUseMagicWeaponSkill",true);
        }

        private int GetPlayerPrefsInt(string str, int defalutValue)
        {
            // An empty key falls back to the default without touching PlayerPrefs, and the same
            // holds for the other getters; the setters ignore it.
            if (string.IsNullOrEmpty(str))
            {
                return defalutValue;
            }
            if (PlayerPrefs.HasKey(str))
            {
                return PlayerPrefs.GetInt(str);
            }
            return defalutValue;
        }
        private void SavePlayerPrefsInt(string str, int val)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            PlayerPrefs.SetInt(str, val);
        }

        private float GetPlayerPrefsFloat(string str, float defalutValue)
        {
            if (string.IsNullOrEmpty(str))
            {
                return defalutValue;
            }
            if (PlayerPrefs.HasKey(str))
            {
                return PlayerPrefs.GetFloat(str);
            }
            return defalutValue;
        }
        private void SavePlayerPrefsFloat(string str, float val)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            PlayerPrefs.SetFloat(str, val);
        }

        private bool GetPlayerPrefsBool(string str, bool defalutValue)
        {
            if (string.IsNullOrEmpty(str))
            {
                return defalutValue;
            }
            if (PlayerPrefs.HasKey(str))
            {
                // Any non-zero stored value reads as true.
                int value = PlayerPrefs.GetInt(str);
                return value != 0;
            }
            return defalutValue;
        }
        private void SavePlayerPrefsBool(string str, bool val)
        {
            if (string.IsNullOrEmpty(str))
            {
                return;
            }
            PlayerPrefs.SetInt(str, val ? 1 : 0);
        }

        #endregion

        #region  药品相关的处理接口
        /// <summary>
        /// 依据挂机设置项获得药品逻辑信息
        /// </summary>
        public MedicineLogic GetMedicineLogic(EmAutoBattleSettingType autoBattleSettingType)
        {
            EmMedicineType medType = BattleSettingTypeTransformMedicineType(autoBattleSettingType);
            return MedicineManager.GetInstance().GetCurMedicineLogic(medType);
        }
        
        /// <summary>
        /// 挂机设置类型转换为药品类型
        /// </summary>
        /// <param name="autoBattleSettingType"></param>
        public EmMedicineType BattleSettingTypeTransformMedicineType(EmAutoBattleSettingType autoBattleSettingType)
        {
            // HP and MP settings for the player share PlayerMedicine, the pet HP setting gives
            // PetMedicine, and anything else gives None.
            switch (autoBattleSettingType)
            {
                case EmAutoBattleSettingType.PlayerUseMedicineByHp:
                case EmAutoBattleSettingType.PlayerUseMedicineByMp:
                    return EmMedicineType.PlayerMedicine;
                case EmAutoBattleSettingType.PetUseMedicineByHp:
                    return EmMedicineType.PetMedicine;
                default: break;
            }
            return EmMedicineType.None;
        }
        #endregion
        
        #region  选择药品相关的界面处理

        //暂存挂机设置类型
        EmAutoBattleSettingType m_AutoBattleSettingType;
        //初始化选中药品的选项
        List<SelectUnit> m_InitSelectUnitList;

        public bool AutoBattleIfNeedAddTeam()
        {
            // Team joining is offered only while auto battle runs and the player allowed it.
            if (!IsAutoBattle)
            {
                return false;
            }
            return AllowAutoAddTeam;
        }

        /// <summary>
        /// 设置类型 药品界面打开方法
        /// </summary>
        public void OpenMedicineSelectUI(EmAutoBattleSettingType autoBattleSettingType)
        {
            // The type is stored before the panel is shown, so the panel's later calls into this
            // class see it.
            m_AutoBattleSettingType = autoBattleSettingType;

            Singleton<CommonSelectManager>.GetInstance().InitSelectInfo(CommonSelectType.CST_AutoBattleMedicine, null, "cst_default_title");
            GameUIManager.instance.ShowWindow("skill_select_panel", true);
             
        }
        /// <summary>
        /// 设置类型 药品设置处理
        /// </summary>
        public void SelectMedicine(SelectUnit selectUnit)
        {
            if (selectUnit == null || m_InitSelectUnitList == null)
            {
                return;
            }
           
            // IndexOf uses SelectUnit's Equals, and -1 means the unit is not in the current list.
            int index = m_InitSelectUnitList.IndexOf(selectUnit);
            if (index == -1)
            {
                return;
            }

            bool selectChg = false;
            // The player HP and MP settings share one index, so picking medicine for either
            // changes both; other types change nothing and raise no event.
            switch (m_AutoBattleSettingType)
            {
                case EmAutoBattleSettingType.PlayerUseMedicineByHp:
                case EmAutoBattleSettingType.PlayerUseMedicineByMp:
                    if (AutoBattleManager.GetInstance().PlayerUseMedicineIndex != index)
                    {
                        AutoBattleManager.GetInstance().PlayerUseMedicineIndex = index;
                        selectChg = true;
                    }
                    break;
                case EmAutoBattleSettingType.PetUseMedicineByHp:
                    if (AutoBattleManager.GetInstance().PetUseMedicineIndex != index)
                    {
                        AutoBattleManager.GetInstance().PetUseMedicineIndex = index;
                        selectChg = true;
                    }
                    break;
            }
            
            //Id不一样，通知上层刷新选中药品信息
            if (selectChg)
            {
                Singleton<ClientEventManager>.GetInstance().AddEvent(GameEventID.GEMedicineSelectChanged);  
            }
        }
        /// <summary>
        /// 设置类型 药品操作中，初始化需要显示的药品列表
        /// </summary>
        public List<SelectUnit> GetInitSelectList()
        {
            EmMedicineType medType = BattleSettingTypeTransformMedicineType(m_AutoBattleSettingType);
            List<MedicineLogic> medList = Singleton<MedicineManager>.GetInstance().GetMedicineLogicsByIndex(medType);
            SelectUnit selectUnit = null;
            if (m_InitSelectUnitList == null)
            {
                m_InitSelectUnitList = new List<SelectUnit>();
            }
            else
            {
                m_InitSelectUnitList.Clear();
            }

            if (medList == null || medList.Count == 0)
            {
                return null;
            }

            Medicine_Info medInfo = null;
            for (int i = 0; i < medList.Count; i++)
            {
                medInfo = medList[i].m_MedicineCfgInfo;
                // Each unit carries only the sheet ID looked up from the medicine's sheet name and
                // the medicine select type.
                selectUnit = new SelectUnit();
                selectUnit.mSheetID = Singleton<SheetManager>.GetInstance().GetSheetIDByName(medInfo.sheet_name);
                selectUnit.mType = SelectType.TSelectMedicine;
                //加到列表中
                m_InitSelectUnitList.Add(selectUnit);
            }

            return m_InitSelectUnitList;
        }
        /// <summary>
        /// 依据当前挂机设置类型，获取药品信息对应的药品逻辑信息
        /// 药品界面用
        /// </summary>
        public MedicineLogic GetMedicineLogic()
        {
            return GetMedicineLogic(m_AutoBattleSettingType);
        }

        #endregion
    }
}
