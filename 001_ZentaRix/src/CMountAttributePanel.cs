/*
 * Drives the mount upgrade panel: previews a level-up from food items, sends the level-up or
 * class-up request, and shows the mount's stats, avatar and advancement material. OnShow
 * subscribes to client events, takes the current mount from MountManager and runs
 * OnUpgradeMountFoodChanged. That call fills the eight food slots from
 * MountManager.mSelSwallowList, then ComputeLevel works out the preview, then FlushMountInfo draws
 * labels and bars. ComputeLevel writes m_LevelStatus, m_ChangeExp, m_ShowLevel, m_ShowExp and the
 * affordability flags, and the flush methods and click handlers read them, so it must run before
 * any flush. FlushMountChip sets the material and money flags that the class-up handlers check.
 */
using System.Collections.Generic;
using System;
using Common;
using System.Text;
using T3GameClient;
using BellaZo;
using UnityEngine;

/// <summary>
/// Awake binds widgets once. OnShow and the event handlers refresh the panel, OnClose empties the
/// food slots, and OnRemove drops widget references and unsubscribes.
/// </summary>
public class CMountAttributePanel : GameUIPanelBase
{
    //最多吞噬个数
    private const int MAX_SWOLLOW_NUM = 8;
    //战力值
    private UILabel m_BattleScoreLabel = null;
    //消耗的灵力
    private UILabel m_CostMoneyLabel = null;
    //消耗的绑灵力
    private UILabel m_CostOtherLabel = null;
    //坐骑速度
    private UILabel m_SpeedLabel = null;
    //经验条
    private UISlider m_ExpSlider = null;
    //经验文本
    private UILabel m_ExpLabel = null;
    //进阶材料条
    private UISlider m_ChipSlider = null;
    //进阶材料条上面描述文字
    private UILabel m_ChipSliderLabel = null;
    //材料item
    private UIGameItemEx2 m_CostGameItem = null;

    //预选属性
    private List<uint> mPropertyIDs;

    //坐骑骑乘按钮
    private UISprite m_RideSp = null;
    //坐骑头像
    private UISlicedSprite m_MountSprite = null;

    //当前坐骑
    private MountUnit m_CurMountUnit = null;
    //坐骑升级状态
    private MountLevelStatus m_LevelStatus = MountLevelStatus.e_NotMaxLevelWithoutExpProp;
    //食物经验之和
    private int m_ChangeExp = 0;
    //食物经验加上坐骑当前的经验后的坐骑等级
    private int m_ShowLevel = 0;
    //食物经验加上坐骑当前的经验
    private int m_ShowExp = 0;
    //消耗灵力
    private int m_CostMoney = 0;
    //消耗绑灵力
    private int m_CostLingqi = 0;
    /// <summary>
    /// Reused in Awake to build the slot child names it0 to it7; its Length is reset to 0 before
    /// each name.
    /// </summary>
    private StringBuilderEx mStrBuilder = new StringBuilderEx(32);
    //坐骑吞噬区域最大为8，包含了空闲的和不空闲的
    UIMountFoodUnit[] m_FoodUnits = new UIMountFoodUnit[MAX_SWOLLOW_NUM];

    //事件监听
    bool mEveListen = false;
    //进阶材料是否足够
    private bool m_bChipEnough = false;
    //进阶消耗的金钱是否足够
    private bool m_bClassUpMoneyEnough = false;

    //坐骑预升等级文本
    UILabel m_PreLevelLabel = null;

    //坐骑等级文本
    UILabel m_MountLevelLabel = null;
    //材料对应的id
    ItemSheet m_MaterialSheet;

    /// <summary>
    /// Filled by FlushFashionName with the name of the fashion slot being shown.
    /// </summary>
    private UILabel m_MountNameLabel;

    /// <summary>
    /// Found under the class-up button. FlushMountChip shows and plays it once the owned material
    /// count reaches the required count, and hides it otherwise.
    /// </summary>
    UIDynamicEffect m_DynamicEffect = null;

    /// <summary>
    /// Set by ComputeLevel from unbound-money affordability. OnRealSwallow refuses to level up
    /// while it is false, and FlushMountInfo colours the cost label red. It starts true, so nothing
    /// is blocked before the first computation.
    /// </summary>
    private bool m_IfMoneyEnough = true;
    /// <summary>
    /// Updated by ComputeLevel only when a user entity exists, and read only to colour the lingqi
    /// cost label.
    /// </summary>
    private bool m_IfLingqiEnough = true;

    //坐骑进阶内容
    private string m_ClassUpMoneyCost = string.Empty;
    //消耗类型
    private string m_ClassUpMoneyCostType = string.Empty;
    /// <summary>
    /// Holds the fashion slot the avatar was last built for. -1 means none, so the next
    /// FlushMountFashionAvatarShow with any real slot id clears the old mount avatar first.
    /// </summary>
    private int m_CurFashionSlotId = -1;
    /// <summary>
    /// Rebuilt by FlushMountProperty with one "name  +value" line per property; OnClickAttributeBtn
    /// shows it in the help panel.
    /// </summary>
    private StringBuilder m_MountOtherAttribute = new StringBuilder();

    /// <summary>
    /// Each child is looked up by name and null-checked, so a missing child leaves its field null
    /// and the methods that use it skip that widget.
    /// </summary>
    void Awake()
    {
        //坐骑信息
        GameObject showObj = ObjectCommon.GetChild(this.gameObject, "show", false);
        if (showObj != null)
        {
            m_BattleScoreLabel = ObjectCommon.GetChildUILabel(showObj, "zhanli");
            if (m_BattleScoreLabel != null)
            {
                m_BattleScoreLabel.text = string.Empty;
            }

            m_MountNameLabel = ObjectCommon.GetChildUILabel(showObj, "name");
            if( m_MountNameLabel != null)
            {
                m_MountNameLabel.text = string.Empty;
            }            

            m_SpeedLabel = ObjectCommon.GetChildUILabel(showObj, "speed");
            if (m_SpeedLabel != null)
            {
                m_SpeedLabel.text = string.Empty;
            }

            // Looked up from the panel root rather than from "show", but only runs when "show" was
            // found.
            m_MountLevelLabel = ObjectCommon.GetChildUILabel(this.gameObject, "lv1");
            if (m_MountLevelLabel != null)
            {
                m_MountLevelLabel.text = string.Empty;
            }
            m_MountSprite = ObjectCommon.GetChildUISlicedSprite(showObj, "Renwuguadian");
            // Registers the avatar sprite with AvatarManager under the "mount_panel" key, before
            // any avatar is created into it.
            AvatarManager.Instance.AddUserAvatarSprite(m_MountSprite, "mount_panel", true);
        }

        //吞噬坐骑进阶道具
        GameObject upgradeObj = ObjectCommon.GetChild(this.gameObject, "upgrade", false);
        if (upgradeObj != null)
        {
            // Builds one food unit per slot, bound to children it0 to it7 under "upgrade". The
            // slot index is passed as a byte so the shared click callback knows which slot was
            // pressed.
            for (int i = 0; i < MAX_SWOLLOW_NUM; i++)
            {
                mStrBuilder.Length = 0;
                mStrBuilder.AppendFormat("it{0}", i.ToString());
                m_FoodUnits[i] = new UIMountFoodUnit();
                m_FoodUnits[i].Init(ObjectCommon.GetChild(upgradeObj, mStrBuilder.ToString(), false), (byte)i);
                m_FoodUnits[i].mClicked = OnClickSowllowItemBtn;
            }
            //提升经验条
            m_ExpSlider = ObjectCommon.GetChildUISlider(upgradeObj, "Bar0");
            if (m_ExpSlider != null)
            {
                // The experience text and the preview-level title are children of the experience
                // slider, so they are bound only when the slider exists.
                m_ExpLabel = ObjectCommon.GetChildUILabel(m_ExpSlider.gameObject, "Label");
                m_PreLevelLabel = ObjectCommon.GetChildUILabel(m_ExpSlider.gameObject, "Title");
                if (m_PreLevelLabel != null)
                {
                    m_PreLevelLabel.text = string.Empty;
                }                
            }

            m_CostMoneyLabel = ObjectCommon.GetChildUILabel(upgradeObj, "l_cost");
            //一键添加按钮
            UIButton oneKeyBtn = ObjectCommon.GetChildUIButton(upgradeObj, "btn_onekey");
            if (oneKeyBtn != null)
            {
                EventDelegate.Set(oneKeyBtn.onClick, OnClickOneKeyBtn);
            }
            //升级按钮
            UIButton levelUpBtn = ObjectCommon.GetChildUIButton(upgradeObj, "btn_swallow");
            if (levelUpBtn != null)
            {
                EventDelegate.Set(levelUpBtn.onClick, OnClickLevelUpBtn);
            }           
        }

        UIButton attrBtn = ObjectCommon.GetChildUIButton(this.gameObject, "Btn1");
        if (attrBtn != null)
        {
            EventDelegate.Set(attrBtn.onClick, OnClickAttributeBtn);
        }

        UIButton classUpBtn = ObjectCommon.GetChildUIButton(this.gameObject, "Btn2");
        if (classUpBtn != null)
        {
            EventDelegate.Set(classUpBtn.onClick, OnClickClassUpBtn);
            // The ready effect is taken from the class-up button's children, so it is only set
            // when that button exists.
            m_DynamicEffect = classUpBtn.GetComponentInChildren<UIDynamicEffect>();
        }

        //材料item
        m_CostGameItem = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject, "it0");
        if (m_CostGameItem != null)
        {
            m_CostGameItem.SetOnClicked(OnClickCostItem);
        }

        // Looked up from the panel root. The experience bar above uses the same name "Bar0" but
        // under "upgrade".
        m_ChipSlider = ObjectCommon.GetChildUISlider(gameObject, "Bar0");
        if (m_ChipSlider != null)
        {
            m_ChipSliderLabel = ObjectCommon.GetChildUILabel(m_ChipSlider.gameObject, "Label");
            UIButton addChipBtn = ObjectCommon.GetChildUIButton(m_ChipSlider.gameObject, "add");
            if (addChipBtn != null)
            {
                EventDelegate.Set(addChipBtn.onClick, OnClickAddChipBtn);
            }
        }
    }

    /// <summary>
    /// UI显示时
    /// </summary>
    /// <param name="showParam"></param>
    public override void OnShow(object showParam = null)
    {
        // Subscribing first means food, upgrade and advance events are handled from the moment the
        // panel shows; SetEventListen ignores a repeat subscribe.
        SetEventListen(true);        
        m_CurMountUnit = MountManager.Instance.GetMountUnitBySlotID(MountManager.Instance.m_CurMountSlotId);
        // 进阶面板的属性显示
        OnUpgradeMountFoodChanged(null);
        if(m_CurMountUnit != null)
        {
            FlushMountFashionAvatarShow((int)m_CurMountUnit.m_ShowIndex);
            FlushFashionName((int)m_CurMountUnit.m_ShowIndex);
        }            
        FlushMountLevel();
        // Reset after the avatar is drawn, so the next fashion-change event always clears the
        // mount avatar before rebuilding it.
        m_CurFashionSlotId = -1;
    }

    /// <summary>
    /// UI窗口移除时
    /// </summary>
    public override void OnRemove()
    {
        // Clears references and unsubscribes. m_MountSprite becomes null here, so an OnClose after
        // this skips hiding the sprite.
        m_BattleScoreLabel = null;
        m_CostMoneyLabel = null;
        m_CostOtherLabel = null;
        m_ExpSlider = null;
        m_ChipSlider = null;
        SetEventListen(false);
        m_MountSprite = null;
        if (m_FoodUnits != null)
        {
            for (int i = 0; i < m_FoodUnits.Length; i++)
            {
                if (m_FoodUnits[i] == null)
                {
                    continue;
                }
                m_FoodUnits[i].ReleaseObj();
            }
        }        
    }

    public override void OnClose()
    {
        // Empties every slot and the manager's shared selection list, so the next opening starts
        // with no food selected.
        ClearFoodUnitInfo(true);
        if (MountManager.Instance.mSelSwallowList != null)
        {
            MountManager.Instance.mSelSwallowList.Clear();
        }
        if (m_MountSprite != null)
        {
            m_MountSprite.gameObject.SetActive(false);
        }
    }

    /// <param name="bListen"></param>
    void SetEventListen(bool bListen)
    {
        //保证不要重复置
        if (bListen == mEveListen)
        {
            return;
        }

        // Registers or removes the same five handlers. mEveListen keeps adds and removes paired,
        // so repeated shows do not register twice and a remove without an add does nothing.
        if (bListen)
        {
            //每次Show时都会执行
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMMountFashionStatusChanged, OnFlushMountFashionShow);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUIMountUpgradeFoodChanged, OnUpgradeMountFoodChanged);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEUIMountUpgradeSuccessed, OnUpgradeSuccess);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GeMountRideBtnChange, OnRideBtnChange);
            ClientEventManager.Instance.AddProcessFunction(GameEventID.GEMountAdvance, OnMountAdvance);
            mEveListen = true;
        }
        else
        {
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMMountFashionStatusChanged, OnFlushMountFashionShow);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUIMountUpgradeFoodChanged, OnUpgradeMountFoodChanged);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEUIMountUpgradeSuccessed, OnUpgradeSuccess);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GeMountRideBtnChange, OnRideBtnChange);
            ClientEventManager.Instance.RemoveProcessFunction(GameEventID.GEMountAdvance, OnMountAdvance);
            mEveListen = false;
        }
    }

    #region 按键响应
    /// <summary>
    /// 属性按键响应
    /// </summary>
    void OnClickAttributeBtn()
    {
        // Shows whatever the last FlushMountProperty built; before any flush the content is an
        // empty string.
        if (m_MountOtherAttribute == null)
        {
            return;
        }
        HelpContentInfo.HelpItemInfo info = new HelpContentInfo.HelpItemInfo();
        if (info == null)
        {
            return;
        }

        info.Title = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Mount_XQ_Title");
        info.Content = m_MountOtherAttribute.ToString();
        GameUIManager.instance.ShowWindow("help_panel", true, info);
    }

    /// <summary>
    /// 升级按钮点击响应
    /// </summary>
    void OnClickLevelUpBtn()
    {
        // Needs a current mount; the level and cost checks follow in OnRealSwallow.
        if (m_CurMountUnit == null)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("PLEASE_SELECT_MOUNT");
            return;
        }

        OnRealSwallow();
    }

    void OnClickChangeShowBtn()
    {
        if (m_CurMountUnit == null)
        {
            return;
        }
        // Sends the ride-or-rest request for the current mount's slot; the ride sprite updates
        // later through the GeMountRideBtnChange event.
        MountManager.Instance.SendRideOrRestRequest(m_CurMountUnit.m_MountSlotID);
    }

    void OnRealSwallow()
    {
        // Decides from the m_LevelStatus left by the last ComputeLevel. The two "already" states
        // only show a message. Any other state, including the arrival states, goes on to the food
        // and money checks. Only m_IfMoneyEnough gates the request here.
        switch (m_LevelStatus)
        {
            case MountLevelStatus.e_AlreadyMaxLevel:
                //"当前坐骑达到最大等级"
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("MOUNT_ARRIVAL_MAX_LEVEL");
                break;

            case MountLevelStatus.e_AlreadyPlayerLevel:
                //"当前坐骑达到人物等级"
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("MOUNT_ARRIVAL_PLAYER_LEVEL");
                break;

            default:
                // m_ChangeExp is 0 when every slot is empty or the filled items give no
                // experience.
                if (m_ChangeExp == 0)
                {
                    //"请添加坐骑食物"
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage("PLEASE_SELECT_UPDATE_FOOD");
                    return;
                }
                if (!m_IfMoneyEnough)
                {
                    Singleton<MessageCodeMgr>.GetInstance().ShowMessage("GEM_MONEYNOTENOUGH");
                    return;
                }
                OringeMaterialTip();
                break;
        }
    }

    void OringeMaterialTip()
    {
        // Lists the selected items whose ItemClass is 4 or above by name and asks for confirmation
        // before consuming them; with none, it sends at once. Example: two such items named A and
        // B produce "A、B" in the RuneSwallowMaterial text.
        List<SelectUnit> mSwallowList = GetFoodUnitInfoList();
        if (mSwallowList == null)
        {
            return;
        }

        StringBuilder sb = new StringBuilder();
        bool hasItem = false;
        for (int i = 0; i < mSwallowList.Count; i++)
        {
            if (mSwallowList[i] == null)
            {
                continue;
            }
            ItemSheet itemSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(mSwallowList[i].mSheetID);
            if (itemSheet == null)
            {
                continue;
            }
            if ((int)itemSheet.ItemClass < 4)
            {
                continue;
            }
            hasItem = true;
            sb.Append(itemSheet.m_Name + "、");
        }
        if (sb.Length > 0)
        {
            // Drops the trailing "、" left by the last appended name.
            sb.Remove(sb.Length - 1, 1);
        }
        if (hasItem)
        {
            string tips = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RuneSwallowMaterial"), sb);
            // SendLevelUp is the confirm window's callback, so the request goes out from there
            // instead of directly.
            AffrimManager.Instance.ShowAffrimWindow(tips, SendLevelUp);
        }
        else
        {
            SendLevelUp();
        }

    }
    void SendLevelUp()
    {
        // Reads the slots again at send time, so the request carries the slot contents at the
        // moment of confirmation.
        MountManager.SendLevelUpRequest(m_CurMountUnit, GetFoodUnitInfoList());
    }

    void OnClickAddChipBtn()
    {

    }

    /// <summary>
    /// Opens the obtain tooltip for the class-up material sheet that FlushMountChip set on this
    /// item.
    /// </summary>
    void OnClickCostItem(UIGameItemEx2 currentSelect)
    {
        if (currentSelect == null)
        {
            return;
        }
        CommonTipsManager.Instance.ShowItemToolTip(currentSelect.GetSheet(), ShowTipsType.STT_Obtain);
    }

    /// <summary>
    /// Checks run in order: already at max class, then not yet at max level, then not enough
    /// material. A money shortage does not block here; the cost is wrapped in the SLackRed markup
    /// and the block happens in SendMountAdvanceMsg after confirmation. The flags and the cost text
    /// come from the last FlushMountChip.
    /// </summary>
    void OnClickClassUpBtn()
    {
        if(m_CurMountUnit == null)
        {
            return;
        }

        //已经到达最大品质
        if (m_CurMountUnit.IsMaxClassType())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("MOUNT_ARRIVAL_MAX_CLASS");
            return;
        }

        //没有达到最大等级
        if (!m_CurMountUnit.IsMaxLevel())
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("MOUNT_NOT_ARRIVAL_MAX_LEVEL");
            return;
        }

        //物品材料不足
        if (!m_bChipEnough)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_ENOUGH_MOUNTCHIP");
            return;
        }

        StringBuilder sb = new StringBuilder();
        //消耗不足时，红色显示
        if (!m_bClassUpMoneyEnough)
        {
            sb.AppendFormat("[S=SLackRed]{0}[/S]", m_ClassUpMoneyCost);
        }
        else
        {
            sb.Append(m_ClassUpMoneyCost);
        }

        string tips = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("RuneClassUpCost"), sb);
        AffrimManager.Instance.ShowAffrimWindow(tips, SendMountAdvanceMsg);
    }

    void SendMountAdvanceMsg()
    {
        // Re-checks the money flag after confirmation and names the missing currency using
        // m_ClassUpMoneyCostType from GetClassUpMoneyEnough.
        if (!m_bClassUpMoneyEnough)
        {
            string content = Singleton<StrMgrEx>.GetInstance().GetStr("RuneClassUpMoneyNotEnough", new string[] { m_ClassUpMoneyCostType });
            Singleton<MessageCodeMgr>.GetInstance().ShowClauseText(content);
            return;
        }

        MountManager.SendActiveOrAdvanceMountRequest(m_CurMountUnit.m_MountSlotID);
    }

    /// <summary>
    /// 一键添加按钮
    /// </summary>
    void OnClickOneKeyBtn()
    {
        // Publishes the filled slots as mSelSwallowList and asks MountManager for up to the number
        // of free slots, e.g. 3 filled leaves 5. QuickGetFoodUnits runs even when size is 0, and
        // the list count is checked only after it runs. A refresh then moves the list entries into
        // the empty slots.
        List<SelectUnit> mSwallowList = GetFoodUnitInfoList();
        if (mSwallowList == null)
        {
            return;
        }

        MountManager.Instance.mSelSwallowList = mSwallowList;
        int size = MAX_SWOLLOW_NUM - mSwallowList.Count;
        MountManager.Instance.QuickGetFoodUnits(size);
        if (size == 0)
        {
            return;
        }

        if (MountManager.Instance.mSelSwallowList.Count == 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NO_MOUNT_PROP_CAN_EAT");
            return;
        }
        OnUpgradeMountFoodChanged(null);
    }

    /// <summary>
    /// 坐骑升级吞噬材料，物品点击
    /// </summary>
    /// <param name="index">点击的顺序</param>
    void OnClickSowllowItemBtn(byte index)
    {
        // An empty slot opens the item picker limited to the free slot count. A filled slot is
        // cleared and the preview is recomputed.
        if (m_FoodUnits == null)
        {
            return;
        }
        if (index < 0 || index >= m_FoodUnits.Length || m_FoodUnits[index] == null)
        {
            return;
        }
        if (m_FoodUnits[index].IsEmpty())
        {
            //当前已添加的坐骑食物列表
            List<SelectUnit> mSwallowList = GetFoodUnitInfoList();
            // Free slots left for the picker, e.g. 2 filled slots allow 6 more; 0 when no list is
            // available.
            int size = (mSwallowList != null) ? (MAX_SWOLLOW_NUM - mSwallowList.Count) : 0 ;
            MountManager.Instance.mSelSwallowList = mSwallowList;
            List<INVENTORY.TInvLocation> locList = new List<INVENTORY.TInvLocation>();
            // Passing true to GetMountUpgradeProps gets the candidate food items; a null result
            // means there is nothing to offer, so only a message is shown.
            List<SelectUnit> mMountUpgradeProps = MountManager.Instance.GetMountUpgradeProps(true);
            if (mMountUpgradeProps == null)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("NoMountMaterialSwallo");
                return;
            }
            for (int i = 0; i < mMountUpgradeProps.Count; i++)
            {
                if (mMountUpgradeProps[i] == null)
                {
                    continue;
                }
                locList.Add(mMountUpgradeProps[i].mItemSlot);
            }

            CommonSelectManager.Instance.m_TotalSelectNum = size;
            CommonSelectManager.Instance.ShowItemSelect(CommonSelectType.CST_MountFood, null, locList, GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountFood"));
        }
        else
        {
            // The shared list is emptied first because FlushFoodUnit would otherwise put its
            // leftover entries back into the slot just cleared.
            if (MountManager.Instance.mSelSwallowList != null)
            {
                MountManager.Instance.mSelSwallowList.Clear();
            }            
            m_FoodUnits[index].Clear();
            OnUpgradeMountFoodChanged(null);
        }
    }
    #endregion

    /// <summary>
    /// 获得材料选择的列表
    /// </summary>
    /// <returns></returns>
    List<SelectUnit> GetFoodUnitInfoList()
    {
        // Returns a new list in slot order with empty slots skipped, so it is empty when nothing
        // is filled; null comes back only if the slot array is null.
        if (m_FoodUnits == null)
        {
            return null;
        }
        List<SelectUnit> mSwallowList = new List<SelectUnit>();
        for (uint i = 0; i < m_FoodUnits.Length; i++)
        {
            if (m_FoodUnits[i] == null || m_FoodUnits[i].IsEmpty())
            {
                continue;
            }
            mSwallowList.Add(m_FoodUnits[i].mUnitInfo);
        }
        return mSwallowList;
    }

    #region 事件响应
    /// <summary>
    /// 坐骑形象刷新
    /// </summary>
    /// <param name="eve"></param>
    void OnFlushMountFashionShow(ClientEvent eve)
    {
        // Uses the first integer parameter as the fashion slot id, or 0 when the event has no
        // parameters.
        if (eve == null)
        {
            return;
        }
        int _fashionSlotId = 0;
        if (eve.GetParametersCout() > 0)
            eve.GetParameterInt32(ref _fashionSlotId, 0);

        FlushMountFashionAvatarShow(_fashionSlotId);
        FlushFashionName(_fashionSlotId);
    }

    void FlushFashionName(int slotId)
    {
        // Needs both the label and the mount; otherwise the name is left unchanged.
        if (m_MountNameLabel != null && m_CurMountUnit != null)
        {
            m_MountNameLabel.text = m_CurMountUnit.GetShowFashionName(slotId);
        }
    }

    /// <summary>
    /// Order matters: slots are filled first so ComputeLevel sums their experience, and the flush
    /// reads the fields ComputeLevel just wrote.
    /// </summary>
    void OnUpgradeMountFoodChanged(ClientEvent eve)
    {
        //简易功能选择坐骑食物在坐骑食物中显示
        FlushFoodUnit();
        // 刷新提升条、升级文字、按钮文字和消耗灵力
        ComputeLevel();
        FlushMountInfo();
    }

    /// <summary>
    /// Slots are cleared before recomputing, so the preview starts from the mount's new level. The
    /// rune-slot message is then checked against that level.
    /// </summary>
    void OnUpgradeSuccess(ClientEvent eve)
    {
        ClearFoodUnitInfo(true);
        OnUpgradeMountFoodChanged(null);
        if (m_CurMountUnit != null)
        {
            ShowRuneOpenSlotMessage(m_CurMountUnit.m_level);
        }        
        FlushMountLevel();
    }

    /// <summary>
    /// Re-fetches the mount after advancing and resets the level fields directly instead of running
    /// ComputeLevel. m_bChipEnough is set false first because FlushMountChip returns through
    /// AdvanceMax without touching it once no further class exists.
    /// </summary>
    void OnMountAdvance(ClientEvent eve)
    {
        m_CurMountUnit = MountManager.Instance.GetMountUnitBySlotID(MountManager.Instance.m_CurMountSlotId);
        if (m_CurMountUnit == null)
        {
            return;
        }
        ClearFoodUnitInfo();
        m_bChipEnough = false;
        FlushMountChip();
        m_LevelStatus = MountLevelStatus.e_NotMaxLevelWithoutExpProp;

        m_ShowLevel = m_CurMountUnit.m_level;
        FlushExpBar();
        FlushMountProperty();
    }

    /// <summary>
    /// Chooses the sprite by whether MountManager reports ride slot 0.
    /// </summary>
    void OnRideBtnChange(ClientEvent eve)
    {
        if (m_RideSp == null)
        {
            return;
        }

        if (MountManager.Instance.m_RideMountSlotID == 0)
        {
            m_RideSp.spriteName = "qichengzi";
        }
        else
        {
            m_RideSp.spriteName = "xiuxizi";
        }
    }
    #endregion

    /// <summary>
    /// Each non-null entry of the shared list goes into the first empty slot, e.g. slots 0 and 1
    /// filled with three entries fills slots 2, 3 and 4. Entries beyond the free slots are dropped.
    /// The list is cleared afterwards so the same entries are not placed twice on the next refresh.
    /// </summary>
    void FlushFoodUnit()
    {
        if (m_FoodUnits == null)
        {
            return;
        }
        List<SelectUnit> mSwallowList = MountManager.Instance.mSelSwallowList;

        if (mSwallowList == null || mSwallowList.Count == 0)
        {
            return;
        }
        for (int i = 0; i < mSwallowList.Count; i++)
        {
            if (mSwallowList[i] == null)
            {
                continue;
            }

            for (int j = 0; j < m_FoodUnits.Length; j++)
            {
                if (m_FoodUnits[j] == null)
                {
                    continue;
                }
                if (m_FoodUnits[j].IsEmpty() == false)
                {
                    continue;
                }
                m_FoodUnits[j].FillData(mSwallowList[i]);
                break;
            }
        }

        if (MountManager.Instance.mSelSwallowList != null)
        {
            MountManager.Instance.mSelSwallowList.Clear();
        }
    }

    /// <summary>
    /// 升级计算自己的等级
    /// </summary>
    void ComputeLevel()
    {
        // Resets the preview to the mount's actual level with zero costs. It then stops with an
        // "already" status when the mount is at its max level or at the player's level. The player
        // level defaults to 1 when there is no user entity.
        if (m_CurMountUnit == null)
        {
            return;
        }

        m_LevelStatus = MountLevelStatus.e_NotMaxLevelWithoutExpProp;
        m_ShowExp = 0;
        m_CostMoney = 0;
        m_CostLingqi = 0;
        m_ShowLevel = m_CurMountUnit.m_level;

        int maxLevel = m_CurMountUnit.GetMaxLevel();
        int playerLevel = 1;
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity != null)
        {
            playerLevel = userEntity.GetLevelValue();
        }
        if (m_CurMountUnit.m_level >= maxLevel)
        {
            m_LevelStatus = MountLevelStatus.e_AlreadyMaxLevel;
            return;
        }
        if (m_CurMountUnit.m_level >= playerLevel)
        {
            m_LevelStatus = MountLevelStatus.e_AlreadyPlayerLevel;
            return;
        }

        // Sets m_ChangeExp and the arrival or not-max status; the costs below are based on that
        // capped experience.
        CacularNeedItemExp();
        // Total experience after feeding. CacularIncreaceLevel then walks it level by level from
        // the current level.
        m_ShowExp = m_ChangeExp + m_CurMountUnit.m_exp;
        m_ShowLevel = m_CurMountUnit.m_level;

        m_CostMoney = MountManager.Instance.GetMountLevelUpMoneyCost(m_ChangeExp);

        m_IfMoneyEnough = MoneyManger.GetInstance().CanAfford(T3MoneyType.UNBOUND_MONEY,m_CostMoney);

        m_CostLingqi = MountManager.Instance.GetMountLevelUpLingqiCost(m_ChangeExp);

        // The user entity is fetched again; the lingqi flag keeps its previous value when there is
        // none.
        userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity != null)
        {
            if (m_CostLingqi > userEntity.GetLingQiValue())
            {
                m_IfLingqiEnough = false;
            }
            else
            {
                m_IfLingqiEnough = true;
            }
        }

        CacularIncreaceLevel(playerLevel);
    }

    /// <summary>
    /// The experience still needed to reach the cap is spent slot by slot, with each slot's gift
    /// capped at what is still needed. Example: 500 needed, slot 0 gives 300, slot 1 capped to 200,
    /// then the loop stops with m_ChangeExp 500. Leftover need gives e_NotMaxLevel; no leftover
    /// gives an arrival status for whichever cap applied. Unless the slot array is null,
    /// e_NotMaxLevelWithoutExpProp never survives this method.
    /// </summary>
    void CacularNeedItemExp()
    {
        m_ChangeExp = 0;
        bool isMaxLevel = true;

        int needExp = GetMaxLevelNeedExp(ref isMaxLevel);

        int exp = 0;
        if (m_FoodUnits == null)
        {
            return;
        }
        for (int i = 0; i < m_FoodUnits.Length; i++)
        {
            if (needExp <= 0)
            {
                break;
            }
            if (m_FoodUnits[i] == null || m_FoodUnits[i].IsEmpty())
            {
                continue;
            }
            exp = GetItemExp(m_FoodUnits[i].mUnitInfo.mItemSlot, needExp);
            m_ChangeExp += exp;
            needExp -= exp;
            if (needExp <= 0)
            {
                break;
            }
        }

        if (needExp > 0)
        {
            m_LevelStatus = MountLevelStatus.e_NotMaxLevel;
        }
        else
        {
            if (isMaxLevel)
            {
                m_LevelStatus = MountLevelStatus.e_ArrivalMaxLevel;
            }
            else
            {
                m_LevelStatus = MountLevelStatus.e_ArrivalPlayerLevel;
            }
        }
    }

    /// <summary>
    /// Subtracts each level's LevelUpExp while enough remains. Example: level 10 with 240 total,
    /// level 10 needs 100 and level 11 needs 150, giving level 11 with 140 left. A missing level
    /// entry returns early, which also skips the player-level override below.
    /// </summary>
    void CacularIncreaceLevel(int playerLevel)
    {
        DfnMountLevelUpInfo dfnItem = null;
        while (m_ShowExp > 0)
        {
            dfnItem = m_CurMountUnit.GetSpecificLevelDfn(m_ShowLevel);
            if (dfnItem == null)
            {
                return;
            }
            if (m_ShowExp < dfnItem.LevelUpExp)
            {
                break;
            }
            m_ShowExp -= dfnItem.LevelUpExp;
            m_ShowLevel++;
        }
        if (m_LevelStatus == MountLevelStatus.e_ArrivalPlayerLevel)
        {
            m_ShowLevel = playerLevel;
        }
    }

    /// <summary>
    /// The cap is the lower of the mount's max level and the player level; isMaxLevel is false only
    /// when the player level is strictly lower. The method sums LevelUpExp from the current level
    /// up to the cap minus one, then subtracts current exp. Example: level 10 with 40 exp, cap 12,
    /// needs 100 and 150 gives 210. A zero sum returns 0 without subtracting.
    /// </summary>
    int GetMaxLevelNeedExp(ref bool isMaxLevel)
    {
        if (m_CurMountUnit == null)
        {
            return 0;
        }
        int curExp = m_CurMountUnit.m_exp;
        int curlevel = m_CurMountUnit.m_level;
        int maxLevel = m_CurMountUnit.GetMaxLevel();
        int needExp = 0;
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity != null && maxLevel > userEntity.GetLevelValue())
        {
            isMaxLevel = false;
            maxLevel = userEntity.GetLevelValue();
        }
        else
        {
            isMaxLevel = true;
        }

        DfnMountLevelUpInfo item = null;

        for (; curlevel < maxLevel; curlevel++)
        {
            item = m_CurMountUnit.GetSpecificLevelDfn(curlevel);
            if (item == null)
            {
                break;
            }
            needExp += item.LevelUpExp;
        }
        if (needExp > 0)
        {
            needExp -= curExp;
        }

        return needExp;
    }

    /// <summary>
    /// Gives the whole stack's experience, or, when that exceeds maxExp, the smallest whole number
    /// of items that reaches it. Example: 10 items at 30 each with maxExp 100 gives 100/30 = 3
    /// items = 90, below 100, so 120. The result can exceed the need by less than one item. A
    /// missing item gives 0.
    /// </summary>
    int GetItemExp(INVENTORY.TInvLocation tInvLocation, int maxExp)
    {
        GameItemSlot item = PlayerInvManager.Instance.GetItem(tInvLocation);
        if (item == null)
        {
            return 0;
        }
        //物品总的数量
        int curQuantity = item.GetQuantity();
        //单个物品提供的经验值
        int itemExp = item.GetSheet().GetMountExp();
        //物品总的提供的经验值
        int quantityExp = curQuantity * itemExp;
        //如果物品总的提供的经验值大于最大需要的经验值并且单个物品提供的经验值大于0
        if (quantityExp > maxExp && itemExp > 0)
        {
            //取单个物品可以提供的最大物品数量
            int totalQuanlity = maxExp / itemExp;
            quantityExp = totalQuanlity * itemExp;
            if (quantityExp < maxExp)
            {
                quantityExp += itemExp;
            }
        }
        return quantityExp;
    }

    /// <summary>
    /// Zeroes the summed experience and empties every slot without recomputing; callers refresh
    /// afterwards if needed.
    /// </summary>
    void ClearFoodUnitInfo(bool playEffect = false)
    {
        m_ChangeExp = 0;
        if (m_FoodUnits == null)
        {
            return;
        }
        for (uint i = 0; i < m_FoodUnits.Length; i++)
        {
            if (m_FoodUnits[i] == null)
            {
                continue;
            }
            m_FoodUnits[i].Clear();
        }
    }

    /// <summary>
    /// 刷新坐骑等级
    /// </summary>
    void FlushMountLevel()
    {
        // Shows the mount's actual level; the preview level after feeding goes to m_PreLevelLabel
        // in FlushExpBar.
        if (m_MountLevelLabel == null || m_CurMountUnit == null)
        {
            return;
        }
        m_MountLevelLabel.text = m_CurMountUnit.m_level.ToString();
    }

    /// <summary>
    /// Shows one message when any rune slot's open level equals the new level; the break keeps it
    /// to one even if several slots open at that level.
    /// </summary>
    void ShowRuneOpenSlotMessage(int curLevel)
    {
        for (int i = 0; i < MountManager.Instance.MAX_RUNT_ITEM_NUM; i++)
        {
            int openSlotLevel = MountManager.Instance.GetOpenLevel(i);
            if (openSlotLevel == curLevel)
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("RuneSlotOpen");
                break;
            }
        }
    }

    void FlushMountProperty()
    {
        // Reads the level entry from MountManager.GetCurLevelDfn rather than from m_CurMountUnit.
        // A null entry returns before anything changes, so the help text keeps its previous
        // contents.
        DfnMountLevelUpInfo dfnBodyItem = MountManager.Instance.GetCurLevelDfn();
        if (dfnBodyItem == null)
        {
            return;
        }
        //坐骑的战力和移动速度
        if (m_BattleScoreLabel != null && m_CurMountUnit != null)
        {
            m_BattleScoreLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountBattleScore"), m_CurMountUnit.m_MountBattleScore);
        }
        if (m_SpeedLabel != null)
        {
            string speedStr = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("MountMoveSpeed"), dfnBodyItem.Speed);
            m_SpeedLabel.text = speedStr;
        }

        if (m_MountOtherAttribute == null)
        {
            m_MountOtherAttribute = new StringBuilder();
        }
        m_MountOtherAttribute.Remove(0, m_MountOtherAttribute.Length);
        for (int i = 0; i < dfnBodyItem.Properties.Length; i++)
        {
            if (dfnBodyItem.Properties[i] == null)
            {
                continue;
            }
            // Types 3 and 4 are shown as Value times 0.01, e.g. 250 becomes 2.5; other types show
            // the raw value.
            if (dfnBodyItem.Properties[i].PropertyType == 3 || dfnBodyItem.Properties[i].PropertyType == 4)
            {
                m_MountOtherAttribute.AppendFormat(
                    "{0}  +{1}\n", MountManager.GetPropertyNameAndAdjust((int)dfnBodyItem.Properties[i].PropertyType), dfnBodyItem.Properties[i].Value * 0.01f);
            }
            else
            {
                m_MountOtherAttribute.AppendFormat(
                    "{0}  +{1}\n", MountManager.GetPropertyNameAndAdjust((int)dfnBodyItem.Properties[i].PropertyType), dfnBodyItem.Properties[i].Value);
            }
        }
    }

    //刷新坐骑
    void FlushMountInfo()
    {
        // Draws from the fields ComputeLevel wrote: the costs turn red when unaffordable, then
        // come the experience bar, the class-up bar and the ride sprite.
        if (m_CurMountUnit == null)
        {
            return;
        }
        FlushMountProperty();
        //消耗金钱
        if (m_CostMoneyLabel != null)
        {
            if (m_IfMoneyEnough)
            {
                m_CostMoneyLabel.color = PkgSetting.MainText;
            }
            else
            {
                m_CostMoneyLabel.color = Color.red;
            }
            m_CostMoneyLabel.text = m_CostMoney.ToString();
        }

        //消耗绑灵力
        if (m_CostOtherLabel != null)
        {
            if (m_IfLingqiEnough)
            {
                m_CostOtherLabel.color = PkgSetting.MainText;
            }
            else
            {
                m_CostOtherLabel.color = Color.red;
            }
            m_CostOtherLabel.text = m_CostLingqi.ToString();
        }

        //刷新下面的经验值条        
        FlushExpBar();
        //刷新进阶条
        FlushMountChip();

        OnRideBtnChange(null);
    }

    //刷新等级条
    void FlushExpBar()
    {
        // Needs m_CurMountUnit non-null, which FlushMountInfo and OnMountAdvance check before
        // calling.
        if (m_ExpLabel == null || m_ExpSlider == null)
        {
            return;
        }
        DfnMountLevelUpInfo nextDfn = m_CurMountUnit.GetSpecificLevelDfn(m_ShowLevel);
        // The max and player-level states show a full bar with a message. Other states show
        // progress inside the preview level, e.g. 140 of 150 gives 140/150 and a value of about
        // 0.93; a missing entry or a zero LevelUpExp gives 0.
        switch (m_LevelStatus)
        {
            case MountLevelStatus.e_AlreadyMaxLevel:
                m_ExpLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("LevelMax");
                m_ExpSlider.value = 1;
                break;
            case MountLevelStatus.e_ArrivalMaxLevel:
                m_ExpLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ArrivalMaxLevel");
                m_ExpSlider.value = 1;
                break;
            case MountLevelStatus.e_AlreadyPlayerLevel:
            case MountLevelStatus.e_ArrivalPlayerLevel:
                m_ExpLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("AlreadyPlayerLevel");
                m_ExpSlider.value = 1;
                break;
            case MountLevelStatus.e_NotMaxLevelWithoutExpProp:
            case MountLevelStatus.e_NotMaxLevel:
                m_ExpLabel.text = (nextDfn == null) ? string.Empty : string.Format("{0}/{1}", m_ShowExp, nextDfn.LevelUpExp);
                m_ExpSlider.value = (nextDfn == null || nextDfn.LevelUpExp == 0) ? 0 : m_ShowExp * 1.0f / nextDfn.LevelUpExp;
                break;
        }
        if (m_PreLevelLabel != null)
        {
            // The preview level is written in every state, including the max states.
            m_PreLevelLabel.text = string.Format("Lv.{0}", m_ShowLevel);
        }
    }

    //刷新进阶条
    void FlushMountChip()
    {
        // With no further class, AdvanceMax shows the max state and both class-up flags keep their
        // previous values. Otherwise the material in bag and equipment is counted, both flags are
        // set, and the cost item id is stored in MountManager for getting more material.
        DfnMountClassUpInfo nextClassDfn = m_CurMountUnit.GetNextClassUpDfn();
        if (nextClassDfn == null)
        {
            AdvanceMax();
            return;
        }
        DfnMountCostItem costItem = MountManager.GetMountAdvanceMeterialItemCost(nextClassDfn);
        if (costItem == null)
        {
            return;
        }
        //更新进阶所需道具
        int itemCount = PlayerInvManager.Instance.GetItemCount(costItem.CostItemID, TItemAssemble.enBagEquip, false);
        m_bChipEnough = (itemCount >= costItem.CostNum);
        //钱足够与否
        m_bClassUpMoneyEnough = GetClassUpMoneyEnough(nextClassDfn);

        //记录进阶物品表名，用来跳转获取
        MountManager.Instance.m_MountClassUpSheetName = costItem.CostItemID;
        //进阶条
        m_MaterialSheet = Singleton<SheetManager>.GetInstance().GetItemSheet(costItem.CostItemID);
        // The bar is owned over needed, e.g. 3 of 5 gives 0.6; a zero requirement gives 0.
        if (m_ChipSlider != null)
        {
            if (costItem.CostNum > 0)
            {
                m_ChipSlider.value = itemCount * 1f / costItem.CostNum;
            }
            else
            {
                m_ChipSlider.value = 0f;
            }
        }
        string format = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ProgressFormat");
        if (m_ChipSliderLabel != null)
        {
            m_ChipSliderLabel.text = string.Format(format, itemCount, costItem.CostNum);
        }

        //对已经获得足够的材料进行一个特殊表现
        if (m_DynamicEffect != null)
        {
            if (itemCount >= costItem.CostNum)
            {
                m_DynamicEffect.gameObject.SetActive(true);
                m_DynamicEffect.OnPlay();
            }
            else
            {
                m_DynamicEffect.gameObject.SetActive(false);
            }
        }

        if (m_CostGameItem != null)
        {
            m_CostGameItem.SetSheet(m_MaterialSheet);
        }
    }

    //判断坐骑进阶金钱是否足够
    bool GetClassUpMoneyEnough(DfnMountClassUpInfo classUpInfo)
    {
        // Returns false when the cost entry, the user entity or the cost item's sheet is missing,
        // and in those cases the cost text keeps its previous value. Otherwise it records the
        // currency name and the cost text for the confirm and shortage messages and compares the
        // balance of the mapped currency with the cost.
        DfnMountCostItem costInfo = MountManager.GetMountAdvanceMoneyCost(classUpInfo);
        if (costInfo == null)
        {
            return false;
        }
        UserEntity userEntity = EntityManager.Instance.GetUserEntity();
        if (userEntity == null)
        {
            return false;
        }
        ItemSheet item = Singleton<SheetManager>.GetInstance().GetItemSheet(costInfo.CostItemID);
        if (item == null)
        {
            return false;
        }

        // Item types not listed below keep this unbound-money default.
        TConsumeType type = TConsumeType.UnBoundMoney;
        switch (item.m_ItemType)
        {
            case TItemType.UnboundMoney:
                {
                    type = TConsumeType.UnBoundMoney;
                }
                break;
            case TItemType.UnboundYuanbao:
                {
                    type = TConsumeType.UnBoundYuanBao;
                }
                break;
            case TItemType.BoundYuanbao:
                {
                    type = TConsumeType.BoundYuanBao;
                }
                break;
            case TItemType.LingQi:
                {
                    type = TConsumeType.LingQi;
                }
                break;
        }
        m_ClassUpMoneyCostType = item.m_Name;
        // Prefixes the amount with the currency's rich-text marker, producing the cost text shown
        // in OnClickClassUpBtn's confirmation.
        m_ClassUpMoneyCost = MoneyManger.Instance.GetRTextByConsumeTyep(type) + costInfo.CostNum;
        int value = MoneyManger.GetInstance().GetMoneyValue(type);
        return value >= costInfo.CostNum;
    }

    /// <summary>
    /// Clears the material item and shows a full bar with the max-class text.
    /// </summary>
    void AdvanceMax()
    {
        if (m_CostGameItem != null)
        {
            m_CostGameItem.SetSheet(null);
        }
        ClearChipSlider();
    }

    void ClearChipSlider()
    {
        if (m_ChipSlider != null)
        {
            m_ChipSlider.value = 1f;
        }
        if (m_ChipSliderLabel != null)
        {
            m_ChipSliderLabel.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("RuneClassUpMax");
        }
    }


    /// <summary>
    /// The old mount avatar is cleared only when the fashion slot changes. The sprite is
    /// reactivated and the avatar created on every call.
    /// </summary>
    void FlushMountFashionAvatarShow(int fashionSlotId)
    {
        if (m_CurMountUnit == null)
            return;

        if (m_CurFashionSlotId != fashionSlotId)
        {
            AvatarManager.Instance.ClearMount();
            m_CurFashionSlotId = fashionSlotId;
        }
        if (m_MountSprite != null)
        {
            m_MountSprite.gameObject.SetActive(true);
        }
        AvatarManager.Instance.CreateMountAvatar(m_MountSprite, m_CurMountUnit.m_Sheet, fashionSlotId);
    }
}
