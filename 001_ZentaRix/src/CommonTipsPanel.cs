/*
 * Fills the rows of a common tips panel: fixed main-property rows, list items for an equipment's
 * extra properties, pet skill icon slots and "how to obtain" entries. Each row class finds its
 * child widgets by name in Init and keeps them in fields. Later calls fill them (SetInfo,
 * SetSkill, DataInit) or blank them (Clear, Release), and every write checks for null, so a
 * template missing a child just skips that widget. The obtain item matches a sheet name against
 * dungeon, activity and shared-dungeon sheets, shows the required level and enables clicking only
 * when the player meets it. On click it queues a client event and closes the tips window.
 */
using System;
using Common;
using UnityEngine;
using BellaZo;
using ZentaRix;
using INVENTORY;
using BattleModule;
using T3GameClient;
using GalsaTix;

/// <summary>
/// Init must run before SetInfo or Clear; otherwise both find only null fields and do nothing.
/// </summary>
public class CEquipMainProItem
{
    /// <summary>
    /// Root node of the row; SetInfo shows it and Clear hides it, so one row can be hidden and
    /// reused.
    /// </summary>
    public GameObject m_Obj = null;
    //fujiashuxing_suo 有锁的
    //fujiashuxing_weisuo

    private UILabel m_Title = null;//l1
    private UILabel m_Value = null;//l1value

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj">模板</param>
    public void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        m_Obj = obj;
        m_Title = ObjectCommon.GetChildUILabel(obj, "l1");
        m_Value = ObjectCommon.GetChildUILabel(obj, "l1value");
    }

    /// <summary>
    /// 设置
    /// </summary>
    /// <param name="title">标题</param>
    /// <param name="value">数值</param>
    public void SetInfo(string title, string value)
    {
        if (m_Obj != null)
        {
            m_Obj.SetActive(true);
        }
        if (m_Title != null)
        {
            m_Title.text = title;
        }
        if (m_Value != null)
        {
            m_Value.text = value;
        }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        if (m_Obj != null)
        {
            m_Obj.SetActive(false);
        }
        if (m_Title != null)
        {
            m_Title.text = string.Empty;
        }
        if (m_Value != null)
        {
            m_Value.text = string.Empty;
        }
    }
}

/// <summary>
/// List item for one extra property of an equipment; its lock icon depends on the row index
/// compared with the lock count of the item class.
/// </summary>
public class CEquipAddProItem : EXUIListItemTest
{
    private UISprite m_Pot = null;
    private UILabel m_Title = null;
    private UILabel m_Value = null;

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj"></param>
    public override void Init(GameObject obj)
    {
        // The base init runs even when obj is null; only the child lookups are skipped after the
        // error is logged.
        base.Init(obj);
        if (obj == null)
        {
            DebugLog.LogError("template node error!");
            return;
        }
        m_Title = ObjectCommon.GetChildUILabel(obj, "l1");
        m_Value = ObjectCommon.GetChildUILabel(obj, "l1value");
        m_Pot = ObjectCommon.GetChildUISprite(obj, "pot");
    }

    /// <summary>
    /// 数据刷新
    /// </summary>
    /// <param name="pro"></param>
    public void SetInfo(PBProperty pro, TItemClass iclass, int index)
    {
        // A null property leaves the row's previous text and icon untouched.
        if (pro == null)
        {
            return;
        }
        if (m_Title != null)
        {
            m_Title.text = PropertyManager.GetInstance().GetPropertyName((CharPropertyType)pro.funcType);
        }
        // Modes 1 and 2 show the raw value, while modes 3 and 4 treat it as hundredths of a
        // percent, so a value of 250 shows as "2.5%". Any other mode leaves the value label as it
        // was.
        if (pro.funcMode == 1 || pro.funcMode == 2)
        {
            if (m_Value != null)
            {
                m_Value.text = pro.value.ToString();
            }
        }
        else if (pro.funcMode == 3 || pro.funcMode == 4)
        {
            if (m_Value != null)
            {
                m_Value.text = string.Format("{0}%", pro.value / 100.0f);
            }
        }
        if (m_Pot != null)
        {
            // The lock icon is shown on every filled row; Release hides it again.
            m_Pot.gameObject.SetActive(true);
        }
        // Rows whose index is below the class's lock count get the locked sprite and the rest get
        // the unlocked one; with a lock count of 2, indices 0 and 1 are locked and index 2 onward
        // are not.
        if (index < ItemCommonConf.GetAddPrpLockCount(iclass))
        {
            if (m_Pot != null)
            {
                m_Pot.spriteName = "fujiashuxing_suo";
            }
        }
        else
        {
            if (m_Pot != null)
            {
                m_Pot.spriteName = "fujiashuxing_weisuo";
            }
        }
    }

    /// <summary>
    /// 重写释放
    /// </summary>
    public override void Release()
    {
        base.Release();
        if (m_Pot != null)
        {
            m_Pot.gameObject.SetActive(false);
        }
        if (m_Title != null)
        {
            m_Title.text = string.Empty;
        }
        if (m_Value != null)
        {
            m_Value.text = string.Empty;
        }
    }
}

/// <summary>
/// Skill icon slot. Init binds the ss_icon sprite to mSprIcon, and SetSkill then loads the icon
/// through that wrapper.
/// </summary>
public class CPetSkillItem
{
    public GameObject m_Obj = null;
    private UISlicedSprite m_Icon = null;
    private UISlicedSprite m_Tip = null;

    /// <summary>
    /// Created along with the item and never reassigned here, so Clear can call it even if Init
    /// found no icon.
    /// </summary>
    private UIIconBaseEx mSprIcon = new UIIconBaseEx();        //图标

    public void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }
        m_Obj = obj;
        m_Icon = ObjectCommon.GetChildUISlicedSprite(obj, "ss_icon");
        if (m_Icon != null)
        {
            mSprIcon.SetSprite(m_Icon);
        }
        m_Tip = ObjectCommon.GetChildUISlicedSprite(obj, "ss_tip");
    }

    public void SetSkill(int skillID, bool flag)
    {
        // The config is looked up with a second argument of 1; a missing config or missing UI info
        // leaves the previous icon and tip state as they were.
        SkillCfgData skillCfgInfo = BattleDataManager.GetInstance().GetSkillCfgData(skillID, 1);
        if (skillCfgInfo == null || skillCfgInfo.m_UIInfoData == null)
        {
            return;
        }
        mSprIcon.SetIcon(skillCfgInfo.m_UIInfoData.m_sAtlas, skillCfgInfo.m_UIInfoData.m_sIcon, DefaultIconType.DIT_Item);
        if (m_Tip != null)
        {
            // flag only toggles the tip sprite and does not affect the icon.
            m_Tip.gameObject.SetActive(flag);
        }
    }

    public void Clear()
    {
        if (mSprIcon != null)
        {
            mSprIcon.Clear();
        }
        if (m_Tip != null)
        {
            m_Tip.gameObject.SetActive(false);
        }
    }
}

/// <summary>
/// One "how to obtain" row; DataInit decides which of the three source flags is set, and OnClickBtn
/// acts on those flags.
/// </summary>
public class CObtainItem : EXUIListItemTest
{
    private UILabel m_Title = null;
    private UILabel m_Value = null;
    private UIButton m_Btn = null;
    private string mSheetName = null;
    private bool mIsDungeon = false;
    private bool mIsActivity = false;
    private bool mIsDgShare = false;

    public override void Init(GameObject obj){
        base.Init(obj);
        if (obj == null){
            DebugLog.LogError("template node error!");
            return;
        }
        m_Title = ObjectCommon.GetChildUILabel(obj, "l1");
        m_Value = ObjectCommon.GetChildUILabel(obj, "l1value");
        m_Btn = obj.GetComponent<UIButton>();

        if (m_Btn != null){
            // EventDelegate.Set replaces the handlers already on onClick, so running Init again
            // does not stack click handlers.
            EventDelegate.Set(m_Btn.onClick, OnClickBtn);
        }
    }

    public void DataInit(string sheetName){
        // An empty name keeps the previous sheet name, flags and text.
        if (string.IsNullOrEmpty(sheetName)){
            return;
        }
        mSheetName = sheetName;
        // The flags are reset so that a reused row does not keep the source kind of its previous
        // sheet.
        mIsDungeon = false;
        mIsActivity = false;
        mIsDgShare = false;

        // The sheet is tried as a dungeon, then an activity, then a shared dungeon list; the first
        // match wins and only its flag is set.
        DungeonSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as DungeonSheet;
        if (sheet != null){
            mIsDungeon = FlushDungeonSheet(sheetName);
            return;
        }
        
        ActivitySheet acSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as ActivitySheet;
        if (acSheet != null){
            mIsActivity = FlushActivitySheet(sheetName);
            return;
        }

        DgShareTimeSheet dgShareSheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as DgShareTimeSheet;
        if (dgShareSheet != null){
            mIsDgShare = FlushDgShareTimeSheet(sheetName);
        }
    }

    /// <summary>
    /// Writes the title and a "Level_GoTo" text with the required level. When the player is below
    /// that level, the text is replaced by "Level_Open". It returns true whenever the sheet exists.
    /// </summary>
    private bool FlushDungeonSheet(string sheetName){
        DungeonSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as DungeonSheet;
        if (sheet == null){
            return false;
        }
        if (m_Title != null){
            m_Title.text = sheet.Name;
        }
        if (m_Value != null){
            string valStr = string.Format(StringManagerParser.instance().GetStaticStringVal("Level_GoTo"),  sheet.LevelValue);
            m_Value.text = m_Value.text = valStr;
        }

        // When the level is too low the button collider is disabled, so the row cannot be clicked.
        bool canExplore = JudgeLevel(sheet);
        ShowExploreBtn(canExplore);

        if(!canExplore && m_Value != null){
            m_Value.text = string.Format(StringManagerParser.instance().GetStaticStringVal("Level_Open"),  sheet.LevelValue);
        }
        return true;
    }

    private bool FlushActivitySheet(string sheetName){
        ActivitySheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as ActivitySheet;
        if (sheet == null){
            return false;
        }
        if (m_Title != null){
            m_Title.text = sheet.GetActivityName();
        }
        if (m_Value != null){
            string valStr = string.Format(StringManagerParser.instance().GetStaticStringVal("Level_GoTo"), sheet.GetOpenLevel());
            m_Value.text = m_Value.text = valStr;
        }

        bool canExplore = JudgeLevel(sheet);
        ShowExploreBtn(canExplore);

        if(!canExplore && m_Value != null){
            m_Value.text = string.Format(StringManagerParser.instance().GetStaticStringVal("Level_Open"), sheet.GetOpenLevel());
        }
        return true;
    }

    private bool FlushDgShareTimeSheet(string sheetName){
        DgShareTimeSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheetName) as DgShareTimeSheet;
        // The list must have at least one entry; only the first entry's dungeon decides the level
        // text and whether the row is clickable.
        if (sheet == null || sheet.DungeonList == null || sheet.DungeonList.Length == 0){
            return false;
        }
        if (m_Title != null){
            m_Title.text = sheet.ListName;
        }

        // If that dungeon is missing, false is returned but the title written above stays.
        DungeonSheet firstDungeon = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(sheet.DungeonList[0].DungeonName) as DungeonSheet;
        if (firstDungeon == null)
        {
            return false;
        }
        if (m_Value != null){
            string valStr = string.Format(StringManagerParser.instance().GetStaticStringVal("Level_GoTo"),  firstDungeon.LevelValue);
            m_Value.text = valStr;
        }
        bool canExplore = JudgeLevel(firstDungeon);
        ShowExploreBtn(canExplore);

        if(!canExplore && m_Value != null) {
            m_Value.text = string.Format(StringManagerParser.instance().GetStaticStringVal("Level_Open"),  firstDungeon.LevelValue);
        }
        return true;
    }

    /// <summary>
    /// Enabling or disabling the collider controls only whether clicks reach the button.
    /// </summary>
    private void ShowExploreBtn(bool flag){
        if (m_Btn != null && m_Btn.collider != null){
            m_Btn.collider.enabled = flag;
        }
    }

    private void OnClickBtn(){
        // DataInit sets at most one flag, so at most one handler runs here.
        if (mIsDungeon){
            Go2DungeonEvent();
        }
        if (mIsActivity){
            Go2ActivityEvent();
        }
        if (mIsDgShare){
            Go2DgShareEvent();
        }
        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
    }

    private void Go2DungeonEvent(){
        if (string.IsNullOrEmpty(mSheetName))
        {
            return;
        }
        // Sets the current dungeon detail for mSheetName, then queues GEENTERDUNGDON with the
        // sheet name and opens battle_info_panel.
        DungeonDetail ddDetail = DungeonManager.GetInstance().GetDungeonDetailBySheetName(mSheetName);
        DungeonManager.GetInstance().SetCurrentDungeonDetail(ddDetail);
        
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEENTERDUNGDON);
        if (clientEvent != null)
        {
            clientEvent.SetID(GameEventID.GEENTERDUNGDON);
            clientEvent.AddParameter(mSheetName);
        }

        GameUIManager.instance.ShowWindow("battle_info_panel", true);
        GameUIManager.instance.CloseWindowToRollback("common_tips_panel");
    }

    private void Go2ActivityEvent(){
        ActivitySheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(mSheetName) as ActivitySheet;
        if (sheet == null) {
            DebugLog.LogError("get ActivitySheet faild!");
        }
        //unionboss not have group
        if (JudgeGroup()){
            string str = StringManagerParser.instance().GetStaticStringVal("not_group");
            MessageCodeMgr.GetInstance().ShowMsgText(str);
            return;
        }
        string uiArgs = sheet.GetOpenUIArgs();
        if (string.IsNullOrEmpty(uiArgs)){
            DebugLog.LogError("please check activitysheet OpenUIArgs config item!");
        }
        // OpenUIArgs has the form "eventID:p1,p2,…"; "12:a,b" queues event 12 with the parameters
        // "a" and "b". With fewer than two parts, nothing is queued.
        string[] items = uiArgs.Split(':');
        if (items == null || items.Length < 2){
            return;
        }
        // The initial value is overwritten by TryParse, and a parse failure returns before any
        // event is added.
        int eventID = 268435455;
        if (!int.TryParse(items[0], out eventID)){
            DebugLog.LogError("event id convert int32 exception! ");
            return;
        }
        // The event is added before its parameters are split, and the parameters are attached in
        // their listed order.
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent((GameEventID)eventID);
        string[] param = items[1].Split(',');
        if (param == null || param.Length <= 0){
            return;
        }

        for (int i = 0, length = param.Length; i < length; i++){
            clientEvent.AddParameter(param[i]);
        }
    }

    private void Go2DgShareEvent(){
        // Queues a UI-open event for muti_dungeon_panel and passes the sheet name as its second
        // parameter.
        ClientEvent clientEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEUIOPEN);
        if (clientEvent != null)
        {
            clientEvent.SetID(GameEventID.GEUIOPEN);
            clientEvent.AddParameter("muti_dungeon_panel");
            clientEvent.AddParameter(mSheetName);
        }
    }

    /// <summary>
    /// judge whether the activity needs a group the player does not have
    /// </summary>
    /// <returns></returns>
    private bool JudgeGroup(){
        // Returns true only for a UnionBoss activity when the player has no group; a missing sheet
        // counts as not blocked.
        ActivitySheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetSheetByName(mSheetName) as ActivitySheet;
        if (sheet == null) {
            DebugLog.LogError("get ActivitySheet faild!");
            return false;
        }
        EActivityType type = sheet.GetActivityType();

        if (type == EActivityType.UnionBoss){
            return !T3GameClient.GroupManager.GetInstance().hasGroup();
        }
        return false;
    }

    /// <summary>
    /// The player must be at or above the sheet's level; a missing sheet or user entity counts as
    /// not reached. Level 30 against a LevelValue of 35 gives false.
    /// </summary>
    private bool JudgeLevel(DungeonSheet sheet){
        if (sheet ==null){
            return false;
        }
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return false;
        }
        byte curValue = userEntity.GetLevelValue();
        int destValue = sheet.LevelValue;
        if (curValue < destValue){
            return false;
        }
        return true;
    }

    private bool JudgeLevel(ActivitySheet sheet){
        if (sheet ==null){
            return false;
        }
        UserEntity userEntity = EntityManager.GetInstance().GetUserEntity();
        if (userEntity == null)
        {
            return false;
        }
        byte curValue = userEntity.GetLevelValue();
        // Same check as the dungeon overload, but the required level comes from GetOpenLevel.
        int destValue = sheet.GetOpenLevel();
        if (curValue < destValue){
            return false;
        }
        return true;
    }
    /// <summary>
    /// 重写释放
    /// </summary>
    public override void Release()
    {
        // Only the labels are cleared here; the flags and sheet name stay until the next DataInit
        // resets them.
        base.Release();
        if (m_Title != null)
        {
            m_Title.text = string.Empty;
        }
        if (m_Value != null)
        {
            m_Value.text = string.Empty;
        }
    }
}

/// <summary>
/// Describes what a tips panel is opened for: m_Type selects the kind, and the other fields carry
/// the item or pet data and a position. Clear restores every field to its default so the object can
/// be reused.
/// </summary>
public class CommonTipsData
{
    public ECommonTipsDataType m_Type = ECommonTipsDataType.ECTDT_None;

    public TInvLocation m_InvLoc = null;                                        //物品位置
    public ItemSheet m_ItemSheet = null;                                     //物品信息
    public PBPetInfo m_PBPetInfo = null;                             //宠物信息
    public PetSheet m_PetSheet = null;                                             //宠物
    public Vector3 m_Pos = Vector3.zero;                                            //位置

    public void Clear()
    {
        m_Type = ECommonTipsDataType.ECTDT_None;
        m_InvLoc = null;
        m_ItemSheet = null;
        m_PBPetInfo = null;
        m_PetSheet = null;
        m_Pos = Vector3.zero;
    }
}
