/*
 * Runs an equipment upgrade window. The player filters bag equipment by quality and picks one
 * item. The panel then shows that item's properties, stars, bonus total, score and level, along
 * with the success rate and costs of its next ball. Picking an item fires an event that stores its
 * location and requests vita info; the vita update and vitalize result events later fill
 * mPBVitaInfo and redraw. Events are subscribed only between OnShow and OnClose, and
 * GetRollbackdata saves the location and filter that OnShow restores.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;
using ZentaRix;
using GalsaTix;
using INVENTORY;
using BellaZo;

/// <summary>
/// OnReflectionInit must run before any popup change, because it fills mEquipPopupDataList, which
/// OnChangeEquipType indexes.
/// </summary>
class CEquipUpgradeExPanel : GameUIPanelBase
{
    /// <summary>
    /// Its entries are exactly the keys of mEquipPopupDataList, so every label it can report maps
    /// back to a quality.
    /// </summary>
    public UIPopupList m_EquipPopupList;
    public UIListView m_EquipList;
    public GameObject m_CurrEquipObj; //当前装备    
    /// <summary>
    /// Icon widget for the shown item. OnReflectionInit adds it to m_CurrEquipObj when the object
    /// lacks one.
    /// </summary>
    public UIGameItemEx2 m_CurrUIItem;
    public UILabel m_PlusValue;   //合计加成
    public UILabel m_ScuessValue; //成功率
    public UILabel m_EquipScore;  //战力    
    public UISprite[] m_CurrStars;  //装备的星级
    public UILabel m_CurLevel;
    public UILabel m_Nextlevel;
    public UILabel m_CurProValue;
    public UILabel m_NextProValue;
    public ExUIRichLabel[] m_EquipProValue;  //装备属性
    public ExUIRichLabel m_MoneyValue;  //铜钱
    public ExUIRichLabel m_LingQiValue; //灵气

    /// <summary>
    /// Records whether the eight event handlers are registered, so SetEventListen adds or removes
    /// them at most once per change of state.
    /// </summary>
    private bool mEveListen = false;
    /// <summary>
    /// Last vita info received for the shown item. Every refresh and both upgrade buttons read it,
    /// and its ball_info is indexed by the item's enchant level.
    /// </summary>
    private PBMsgVitaInfo mPBVitaInfo = null;
    /// <summary>
    /// Set to the item's enchant level in PlushVitaInfo, then used as the ball index by
    /// OnClickEquipUpBtn and SendVitalize.
    /// </summary>
    private int mCurSelectedBallIndex;
    /// <summary>
    /// Location of the item the player chose. PushEquipList reselects it after each rebuild, and
    /// UpdateOperateItem refreshes only its row.
    /// </summary>
    private INVENTORY.TInvLocation m_CurrInvLocation = null;
    private List<int> mShowArgs = null;
    /// <summary>
    /// Quality filter in use; UnKnown stands for the all-equipment filter.
    /// </summary>
    private TItemClass m_PopListSelect = TItemClass.UnKnown;
    /// <summary>
    /// Carries the chosen location and filter from GetRollbackdata back into OnShow.
    /// </summary>
    private EquipUpgradeData m_EquipUpgradeData = null;
    /// <summary>
    /// Static and public, so it holds the list last built by PushEquipListByType on any instance.
    /// UpdateOperateItem maps the current location to a row index through it.
    /// </summary>
    public static List<INVENTORY.TInvLocation> mCurrentInvList = new List<INVENTORY.TInvLocation>();

    /// <summary>
    /// Maps each localized popup label to its quality. The six labels must differ, because
    /// Dictionary.Add throws on a duplicate key.
    /// </summary>
    private Dictionary<string,TItemClass> mEquipPopupDataList = new Dictionary<string,TItemClass>();
    /// <summary>
    /// Makes sure m_CurrEquipObj carries a UIGameItemEx2 and keeps a reference to it. It then fills
    /// the popup with the six filter labels and wires OnChangeEquipType to the popup's change
    /// event.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();

        if (m_CurrEquipObj != null) 
        {
            if ( m_CurrEquipObj.GetComponent<UIGameItemEx2>() == null)
            {
                m_CurrEquipObj.AddComponent<UIGameItemEx2>();
            }
            m_CurrUIItem = m_CurrEquipObj.GetComponent<UIGameItemEx2>();
        }

        mEquipPopupDataList.Clear();
        // OnShow later sets the popup value with these same string keys, so those values are
        // always ones this dictionary can look up.
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("AllEquip"), TItemClass.UnKnown);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("WhiteEquip"), TItemClass.White);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("GreenEquip"), TItemClass.Green);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("BlueEquip"), TItemClass.Blue);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("PurpleEquip"), TItemClass.Purple);
        mEquipPopupDataList.Add(StringManagerParser.instance().GetStaticStringVal("OrangeEquip"), TItemClass.Orange);
        if (m_EquipPopupList != null) 
        {
            InitPopupListData(m_EquipPopupList, mEquipPopupDataList);
            EventDelegate.Add(m_EquipPopupList.onChange, OnChangeEquipType);
        }
    }

    /// <summary>
    /// Replaces the popup entries with the dictionary keys, so every label shown is one
    /// OnChangeEquipType can resolve.
    /// </summary>
    private void InitPopupListData(UIPopupList popList, Dictionary<string, TItemClass> dict)
    {
        popList.items.Clear();
        foreach (string s in dict.Keys)
        {
            popList.items.Add(s);
        }
    }

    /// <summary>
    /// Restores the filter and item from showParam or from data kept by GetRollbackdata, sets the
    /// popup label to match, then subscribes to events. A showParam that is not EquipUpgradeData
    /// sets m_EquipUpgradeData to null. In that case the location and filter from the previous
    /// showing remain.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        if (showParam != null)
        {
            m_EquipUpgradeData = showParam as EquipUpgradeData;
        }

        if (m_EquipUpgradeData != null)
        {
            m_CurrInvLocation = m_EquipUpgradeData.m_CurrLoc;
            m_PopListSelect = m_EquipUpgradeData.m_PopListSelect;
        }

        //根据传入的数据显示下拉框，跟装备列表
        if (m_CurrInvLocation == null)
        {
            m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
        }
        else
        {
            // With a remembered item and a specific filter, the label follows the item's own class
            // rather than m_PopListSelect. For example, a stored Blue filter with a purple item
            // selects the purple label.
            if (m_PopListSelect == TItemClass.UnKnown)
            {
                m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("AllEquip");
            }
            else
            {
                ItemSheet itemSheet = Singleton<PlayerInvManager>.GetInstance().GetItemSheet(m_CurrInvLocation);
                // Without a sheet the popup value is left untouched, but events are still
                // subscribed before returning.
                if (itemSheet == null)
                {
                    SetEventListen(true);
                    return;
                }

                // Classes other than the five listed leave the popup value as it was.
                switch (itemSheet.ItemClass)
                {
                    case TItemClass.White:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("WhiteEquip");
                        break;
                    case TItemClass.Green:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("GreenEquip");
                        break;
                    case TItemClass.Blue:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("BlueEquip");
                        break;
                    case TItemClass.Purple:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("PurpleEquip");
                        break;
                    case TItemClass.Orange:
                        m_EquipPopupList.value = StringManagerParser.instance().GetStaticStringVal("OrangeEquip");
                        break;
                }
            }
        }

        SetEventListen(true);
    }


    /// <summary>
    /// Unsubscribing here means item and vita events no longer redraw the panel while it is closed.
    /// </summary>
    public override void OnClose()
    {
        SetEventListen(false);
    }

    /// <summary>
    /// Drops the widget references. Array.Clear nulls each star and property label slot but keeps
    /// the arrays themselves, and it requires both arrays to be non-null.
    /// </summary>
    public override void OnRemove()
    {
        m_EquipPopupList = null;
        m_EquipList = null;
        m_CurrEquipObj = null;    // 当前装备
        if (m_CurrUIItem != null)
        {
            m_CurrUIItem.Clear();
        }
        m_CurrUIItem = null;
        m_PlusValue = null;   // 合计加成
        m_ScuessValue = null; // 成功率
        m_EquipScore = null;  // 战力
        Array.Clear(m_CurrStars, 0, m_CurrStars.Length);// 装备的星级
        Array.Clear(m_EquipProValue,0,m_EquipProValue.Length);// 装备属性
        m_MoneyValue = null;  // 铜钱
        m_LingQiValue = null; // 灵气
    }

    /// <summary>
    /// Writes the current location and filter into m_EquipUpgradeData, creating it on first use.
    /// OnShow can then bring back the same item and filter when the panel is restored.
    /// </summary>
    public override void GetRollbackdata(ref object data)
    {
        if (m_EquipUpgradeData == null)
        {
            m_EquipUpgradeData = new EquipUpgradeData();
        }
        m_EquipUpgradeData.m_CurrLoc = m_CurrInvLocation;
        m_EquipUpgradeData.m_PopListSelect = m_PopListSelect;
        data = m_EquipUpgradeData;
    }

    /// <summary>
    /// 当事件被响应或者取消响应时
    /// </summary>
    /// <param name="bListen"></param>
    private void SetEventListen(bool bListen)
    {
        // Returning when the state is unchanged keeps each handler registered once, so a repeated
        // OnShow does not double every refresh.
        if (bListen == mEveListen)
        {
            return;
        }

        if (bListen)
        {
            // These four item events share UpdateEquipList, which rebuilds the whole list under
            // the current filter.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEVitaInfoUpdate, OnUpdateEquipVitaInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEEquipVitaResult, OnEquipVitaResult);
            // The event handled by OnEquipItemClicked carries a TInvLocation as parameter 0.
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GEPropertyTitleItemChanged, OnEquipItemClicked);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEItemLegacyRet, ChangeEquipList);

            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemAdd, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemRemove, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemUnEquip, UpdateEquipList);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEVitaInfoUpdate, OnUpdateEquipVitaInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEEquipVitaResult, OnEquipVitaResult);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GEPropertyTitleItemChanged, OnEquipItemClicked);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEItemLegacyRet, ChangeEquipList);

            mEveListen = false;
        }
    }

    /// <summary>
    /// Rebuilds the list with the active filter. PushEquipList then reselects m_CurrInvLocation if
    /// it is still present, and otherwise selects row 0.
    /// </summary>
    private void UpdateEquipList(ClientEvent eve)
    {
        PushEquipListByType(m_PopListSelect);
    }

    /// <summary>
    /// Refreshes the existing rows through ChangeAllItem instead of clearing and refilling the
    /// list.
    /// </summary>
    private void ChangeEquipList(ClientEvent eve)
    {
        if (m_EquipList != null)
        {
            m_EquipList.ChangeAllItem();
        }
    }

    /// <summary>
    /// Takes the chosen location from parameter 0, stores it, and sends a vita info request for it.
    /// Events with no parameters or a null location are ignored.
    /// </summary>
    private void OnEquipItemClicked(ClientEvent eve)
    {
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }

        INVENTORY.TInvLocation invLoc = null;
        eve.GetParameter<INVENTORY.TInvLocation>(ref invLoc, 0);
        if (invLoc == null)
        {
            return;
        }
        //这里没有把本地数据清空，外面有vita请求时会赋上新数据
        if (invLoc != null)
        {
            m_CurrInvLocation = invLoc;
            
            LorvoNor.MsgItem.SendVitaInfo(invLoc);
        }
    }

    /// <summary>
    /// Copies the vita info cached on CEquipOperateManager, then redraws the item area and the
    /// level and cost area. A null cache leaves the whole display unchanged.
    /// </summary>
    private void OnUpdateEquipVitaInfo(ClientEvent eve)
    {
        PBMsgVitaInfo msg = Singleton<CEquipOperateManager>.GetInstance().m_PBMsgVitaInfo;
        if (msg == null)
        {
            return;
        }
        mPBVitaInfo = msg;//服务器的发的数据赋给本地数据
        
        PushEquipInfo();    //刷新装备名及属性
        PlushVitaInfo();
    }

    //魂珠请求的返回
    private void OnEquipVitaResult(ClientEvent eve)
    {
        // The result is read from the CEquipOperateManager cache, not from the event argument.
        PBMsgVitResponse msg = Singleton<CEquipOperateManager>.GetInstance().m_PBMsgVitResponse;
        if (msg == null)
        {
            return;
        }

        // VitalEffect runs before the ret_code check so failed requests still show their message.
        // Only ret_code 1 replaces mPBVitaInfo and refreshes the item, its list row and the ball
        // area.
        VitalEffect(msg);//特效表现

        if (msg.ret_code != 1)
        {
            return;
        }
        mPBVitaInfo = msg.vita_info;

        PushEquipInfo();//刷新装备名及属性
        UpdateOperateItem();//单个刷新左侧的装备
        PlushVitaInfo();//刷新魂珠信息
    }

    /// <summary>
    /// A ret_code other than 1 is shown through its decimal text as the message key. Otherwise a
    /// ration_hit of 1 counts as success, shown as the full or plain success message, and any other
    /// ration_hit counts as failure.
    /// </summary>
    private void VitalEffect(PBMsgVitResponse pbResponse)
    {
        if (pbResponse == null)
        {
            return;
        }
        int currVitSlot = pbResponse.vit_slot;
        if (pbResponse.ret_code != 1)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pbResponse.ret_code.ToString());
            return;
        }
        
        if (pbResponse.ration_hit != 1) //不成功
        {
            PlayBallLoseEffect(currVitSlot);
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("VITALIZE_FAILED");
        }
        else
        {
            if (IsPerfectBall(pbResponse))//是第一个完美成功的魂珠
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("VITALIZE_SOUL_FULL");
            }
            else
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("VITALIZE_SUCCESS");
            }
            PlayBallEffect(currVitSlot);
        }
    }

    /// <summary>
    /// Returns true only when vit_slot indexes an existing, non-null ball in the response's vita
    /// info whose state is 104. A missing response, info or list, or an out-of-range slot, gives
    /// false.
    /// </summary>
    private bool IsPerfectBall(PBMsgVitResponse pbResponse)
    {
        if (pbResponse == null)
        {
            return false;
        }
        int currVitSlot = pbResponse.vit_slot;
        PBMsgVitaInfo info = pbResponse.vita_info;
        if (info == null)
        {
            return false;
        }
        List<PBMsgVitBall> listBall = info.ball_info;
        if (listBall == null)
        {
            return false;
        }
        if (currVitSlot < 0 || currVitSlot >= listBall.Count)
        {
            return false;
        }

        PBMsgVitBall currBall = listBall[currVitSlot];
        if (currBall == null)
        {
            return false;
        }

        if (currBall.state == 104)
        {
            return true;
        }
        return false;
    }

    private void PlayBallEffect(int slot)
    {

    }
    private void PlayBallLoseEffect(int slot)
    {

    }

    //播放刷新的东西
    private void PlushVitaInfo()
    {
        // Needs vita info, its ball list and a chosen location. The item's enchant level becomes
        // mCurSelectedBallIndex, which selects the ball whose rate and costs are shown and which
        // the upgrade button targets.
        if (mPBVitaInfo == null || mPBVitaInfo.ball_info == null || m_CurrInvLocation == null)
        {
            return;
        }

        GameItemSlot gameItem = Singleton<PlayerInvManager>.GetInstance().GetItem(m_CurrInvLocation);
        if (gameItem == null)
        {
            return;
        }

        mCurSelectedBallIndex = gameItem.GetEnchantLv();

        // Example: five balls with one in state 200 give allow_lv 4. At enchant level 2 the labels
        // read 2/4 now and 3/4 next; at level 4 both read 4/4.
        int allow_lv = GetMaxLevel(); //装备所拥有的魂珠数量

        //当前等级/最高等级
        if (m_CurLevel != null)
        {
            m_CurLevel.text = string.Format("{0}/{1}", gameItem.GetEnchantLv(), allow_lv);
        }

        //下一等级/最高等级
        if (m_Nextlevel != null)
        {
            if (gameItem.GetEnchantLv() >= allow_lv)//最大等级就显示最大等级
            {
                m_Nextlevel.text = string.Format("{0}/{1}", gameItem.GetEnchantLv(), allow_lv);
            }
			else
			{
				m_Nextlevel.text = string.Format("{0}/{1}", gameItem.GetEnchantLv() + 1, allow_lv);
            }
        }


        //将已点亮的魂珠加成数据
        int luchth_sum = 0;
        // Only non-null balls in state 0 or 104 add their value. For example, values 4, 4 and 4 in
        // states 0, 104 and 200 give +8%.
        for (int i = 0; i < mPBVitaInfo.ball_info.Count; i++)
        {
            PBMsgVitBall ball = mPBVitaInfo.ball_info[i];
            if (ball == null)
            {
                continue;
            }

            if (ball.state != 0 && ball.state != 104)
            {
                continue;
            }

            luchth_sum += ball.value;
        }

        //当前加成
        if (m_CurProValue != null)
        {
            m_CurProValue.text = string.Format("+{0}%", luchth_sum);
        }

        //下一加成
        if (m_NextProValue != null)
        {
            // Below the cap, the next bonus is the current sum plus 4, so +8% shows +12% next. At
            // the cap it repeats the current sum.
            if (gameItem.GetEnchantLv() >= allow_lv) //最大加成
            {
                m_NextProValue.text = string.Format("+{0}%", luchth_sum);
            }
			else
			{
			    m_NextProValue.text = string.Format("+{0}%", luchth_sum + 4);
            }
        }

          
        PBMsgVitBall selectedBall = null;
        // At the cap the enchant level can equal the ball count, so the index is checked first. In
        // that case, and for a null ball, the rate and cost labels keep their previous text.
        if (mCurSelectedBallIndex >= mPBVitaInfo.ball_info.Count)
        {
            return;
        }
        //显示上一次触发的魂珠加成比率
        selectedBall = mPBVitaInfo.ball_info[mCurSelectedBallIndex];
        if (selectedBall == null)
        {
            return;
        }
        OnSelectedSoulChanged(selectedBall);//刷新成功率，金钱，灵气
    }

    /// <summary>
    /// Counts non-null balls whose state is neither 200 nor 103. That count is the level cap
    /// compared against the enchant level, and missing vita info gives 0.
    /// </summary>
    private int GetMaxLevel()
    {
        int allow_lv = 0;
        if (mPBVitaInfo == null || mPBVitaInfo.ball_info == null) 
        {
            return 0;
        }

        for (int i = 0; i < mPBVitaInfo.ball_info.Count; i++)
        {
            if (mPBVitaInfo.ball_info[i] == null)
            {
                continue;
            }
            if (mPBVitaInfo.ball_info[i].state == 200 || mPBVitaInfo.ball_info[i].state == 103)
            {
                continue;
            }
            allow_lv++;
        }
        return allow_lv;
    }

    /// <summary>
    /// Looks up the popup's current label in mEquipPopupDataList. A label that was not added in
    /// OnReflectionInit would throw KeyNotFoundException.
    /// </summary>
    private void OnChangeEquipType()
    {
        TItemClass type = mEquipPopupDataList[m_EquipPopupList.value];
        m_PopListSelect = type;
        PushEquipListByType(m_PopListSelect);
    }

    /// <summary>
    /// Green, Blue, Purple and Orange each use their own filter. UnKnown and every other class,
    /// White included, fall back to the Vitalize filter. The result is stored in the static
    /// mCurrentInvList before the rows are filled.
    /// </summary>
    private void PushEquipListByType(TItemClass type)
    {
        List<TInvLocation> infoList = null;
        PlayerInvManager.CItemFilterParam param = null;
        switch (type)
        {
            case TItemClass.Green: //绿装
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisGreen);
                infoList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Blue:  //蓝装
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisBlue);
                infoList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Purple: //紫装
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisPurple);
                infoList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.Orange://橙装,resheng,reshen
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.DisOrange);
                infoList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
            case TItemClass.UnKnown://全部
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Vitalize); //魂珠
                infoList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip); 
                break;
            default:
                param = Singleton<PlayerInvManager>.GetInstance().GetFormulaFilterParam(TItemSelectType.Vitalize); //魂珠
                infoList = Singleton<PlayerInvManager>.GetInstance().GetSortedList(param, TItemAssemble.enBagEquip);
                break;
        }

        mCurrentInvList = infoList;
        PushEquipList(infoList);
    }

    /// <summary>
    /// Recreates one CEquipUpListItem row per entry, so list must be non-null. It then moves to and
    /// selects the row whose InvType and Slot match m_CurrInvLocation. Row 0 is selected instead
    /// when there is no current item or it is not in the list.
    /// </summary>
    public void PushEquipList(List<TInvLocation> list)
    {
        if (m_EquipList == null)
        {
            return;
        }

        m_EquipList.Clear();
        int nCount = list.Count;
        m_EquipList.AddItem<CEquipUpListItem>(nCount, false);  //filllist
        if (m_CurrInvLocation == null)
        {
            m_EquipList.SetSelectByIndex(0);
        }
        else
        {
            bool found = false;
            for (int i = 0; i < list.Count; i++)
            {
                if (list[i] == null)
                {
                    continue;
                }

                if (list[i].InvType == m_CurrInvLocation.InvType && list[i].Slot == m_CurrInvLocation.Slot)
                {
                    found = true;
                    m_EquipList.MoveTo(i,true);
                    m_EquipList.SetSelectByIndex(i);
                    break;
                }
            }
            if (!found)
            {
                m_EquipList.SetSelectByIndex(0);
            }
        }
    }

    /// <summary>
    /// Finds the row of the current location in mCurrentInvList and refreshes only that row. If the
    /// location is absent, nothing is refreshed.
    /// </summary>
    private void UpdateOperateItem()
    {
        if (m_CurrInvLocation == null)
        {
            return;
        }

        for (int i = 0; i < mCurrentInvList.Count; ++i)
        {
            if (mCurrentInvList[i] == null)
            {
                continue;
            }

            if (m_CurrInvLocation.InvType == mCurrentInvList[i].InvType && m_CurrInvLocation.Slot == mCurrentInvList[i].Slot)
            {
                m_EquipList.ChangeItem(i);
                break;
            }
        }
    }

    /// <summary>
    /// Builds the location from mPBVitaInfo.item_slot rather than m_CurrInvLocation, so the shown
    /// item follows the server's data. The icon is set before the item lookup, so it updates even
    /// when the labels below cannot.
    /// </summary>
    private void PushEquipInfo()
    {
        if (mPBVitaInfo == null || mPBVitaInfo.static_prop == null)
        {
            return;
        }

        if (m_CurrEquipObj == null)
        {
            return;
        }

        INVENTORY.TInvLocation invLoc = new INVENTORY.TInvLocation(mPBVitaInfo.item_slot);
        if (m_CurrUIItem != null)
        {
            m_CurrUIItem.SetMask(false);
            m_CurrUIItem.SetLock(false);
            m_CurrUIItem.SetInfo(invLoc);
        }

        GameItemSlot gameItem = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (gameItem == null)
        {
            return;
        }

        ItemSheet itemSheet = gameItem.GetSheet();
        if (itemSheet == null)
        {
            return;
        }
        SetProList(m_EquipProValue, mPBVitaInfo.static_prop.properties, itemSheet.ItemClass);
        SetEquipStar(m_CurrStars, gameItem.GetProStar());
        FlushIncSum(mPBVitaInfo.ball_info);
        FlushBattleScore(mPBVitaInfo.score);
    }

    /// <summary>
    /// Splits the physical and magic attack min and max entries off the property list and shows
    /// each complete pair as one range row at the top. The remaining labels are filled with the
    /// other properties in their original order.
    /// </summary>
    private void SetProList(ExUIRichLabel[] label, List<PBProperty> curProList, TItemClass mclass)
    {
        if (label == null || curProList == null)
        {
            return;
        }

        // Null entries are dropped first, so indices in proList line up with label rows.
        List<PBProperty> proList = new List<PBProperty>();
        for (int i = 0; i < curProList.Count; ++i)
		{
            if (curProList[i] == null)
            {
                continue;
            }

            proList.Add(curProList[i]);
		}

        PBProperty constAttackMax = null; // PAPhyAttack Max
        PBProperty constAttackMin = null; // PAPhyAttack Min
        PBProperty constMagicMax = null;  // PAMagAttack Max
        PBProperty constMagicMin = null;  // PAMagAttack Min

        // Walking backwards means RemoveAt only shifts entries already visited. If a type appears
        // twice, the lower index wins because it is assigned last.
        for (int i = proList.Count - 1; i >= 0; i--)
        {
            if (proList[i] == null)
            {
                continue;
            }

            if (proList[i].funcType == (int)CharPropertyType.CPT_PAPhyAttackRealMax)
            {
                constAttackMax = proList[i];
                proList.RemoveAt(i);
            }
            else if (proList[i].funcType == (int)CharPropertyType.CPT_PAPhyAttackRealMin)
            {
                constAttackMin = proList[i];
                proList.RemoveAt(i);
            }
            else if (proList[i].funcType == (int)CharPropertyType.CPT_PAMagAttackRealMax)
            {
                constMagicMax = proList[i];
                proList.RemoveAt(i);
            }
            else if (proList[i].funcType == (int)CharPropertyType.CPT_PAMagAttackRealMin)
            {
                constMagicMin = proList[i];
                proList.RemoveAt(i);
            }
            else
            {
                continue;
            }
        }

        // Only a full min and max pair counts as a range row. A lone min or max has already been
        // removed from proList and is not shown anywhere.
        int nConstCount = 0;
        if (constAttackMax != null && constAttackMin != null)
        {
            nConstCount += 1;
        }
        if (constMagicMax != null && constMagicMin != null)
        {
            nConstCount += 1;
        }

        int nLabelCount = label.Length;
        int nTotalCount = proList.Count + nConstCount;

        // Every label is cleared and coloured by item class first, so rows left unused stay empty.
        // Orange, Shen and Sheng share one colour, and other classes keep the label's current
        // colour.
        for (int i = 0; i < nLabelCount; ++i)
        {
            if (label[i] != null)
            {
                label[i].text = string.Empty;

                switch (mclass)
                {
                    case TItemClass.White:
                        label[i].color = Color.white;
                        break;
                    case TItemClass.Green:
                        label[i].color = PkgSetting.ClassGreen;
                        break;
                    case TItemClass.Blue:
                        label[i].color = PkgSetting.ClassBlue;
                        break;
                    case TItemClass.Purple:
                        label[i].color = PkgSetting.ClassPurple;
                        break;
                    case TItemClass.Orange:
                    case TItemClass.Shen:
                    case TItemClass.Sheng:
                        label[i].color = PkgSetting.ClassOrange;
                        break;
                    default:
                        break;
                }
            }
        }
        

        // With one pair, that pair takes label 0 whichever kind it is. The max entry's funcMode
        // decides whether the range is plain or in percent, and any other mode leaves the row
        // empty.
        if(nConstCount == 1)
        {
            if (constAttackMax != null && constAttackMin != null)
            {
                if (constAttackMax.funcMode == (int)FuncMode.FM_VALADD || constAttackMax.funcMode == (int)FuncMode.FM_VALPERCENT)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                        constAttackMin.value,
                        constAttackMax.value);
                }
                else if (constAttackMax.funcMode == (int)FuncMode.FM_PERCENTADD || constAttackMax.funcMode == (int)FuncMode.FM_PERCENTPERCENT)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                        constAttackMin.value,
                        constAttackMax.value);
                }
            }
            else if (constMagicMax != null && constMagicMin != null)
            {
                if (constMagicMax.funcMode == (int)FuncMode.FM_VALADD || constMagicMax.funcMode == (int)FuncMode.FM_VALPERCENT)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                        constMagicMin.value,
                        constMagicMax.value);
                }
                else if (constMagicMax.funcMode == (int)FuncMode.FM_PERCENTADD || constMagicMax.funcMode == (int)FuncMode.FM_PERCENTPERCENT)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                        constMagicMin.value,
                        constMagicMax.value);
                }
            }
        }
        else if (nConstCount == 2)
        {
            // With both pairs present, physical attack takes label 0 and magic attack takes label
            // 1.
            if (constAttackMax != null && constAttackMin != null)
            {
                if (constAttackMax.funcMode == (int)FuncMode.FM_VALADD || constAttackMax.funcMode == (int)FuncMode.FM_VALPERCENT)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                        constAttackMin.value,
                        constAttackMax.value);
                }
                else if (constAttackMax.funcMode == (int)FuncMode.FM_PERCENTADD || constAttackMax.funcMode == (int)FuncMode.FM_PERCENTPERCENT)
                {
                    label[0].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack),
                        constAttackMin.value,
                        constAttackMax.value);
                }
            }

            if (constMagicMax != null && constMagicMin != null)
            {
                if (constMagicMax.funcMode == (int)FuncMode.FM_VALADD || constMagicMax.funcMode == (int)FuncMode.FM_VALPERCENT)
                {
                    label[1].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                        constMagicMin.value,
                        constMagicMax.value);
                }
                else if (constMagicMax.funcMode == (int)FuncMode.FM_PERCENTADD || constMagicMax.funcMode == (int)FuncMode.FM_PERCENTPERCENT)
                {
                    label[1].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack),
                        constMagicMin.value,
                        constMagicMax.value);
                }
            }
        }
            
        // Other properties start at label nConstCount. Example: three labels, both pairs and two
        // other properties put ranges in labels 0 and 1 and the first property in label 2. The
        // second property is dropped because 2 + 1 reaches the label count.
        for (int i = 0; i < nLabelCount; ++i)
        {
            if (i >= nTotalCount || i >= proList.Count || nConstCount + i >= nLabelCount)
            {
                continue;
            }
            if(proList[i] == null)
            {
                continue;
            }

            // Value modes print the raw number and percent modes append %. A property in any other
            // mode leaves its label empty.
            if (proList[i].funcMode == (int)FuncMode.FM_VALADD || proList[i].funcMode == (int)FuncMode.FM_VALPERCENT)
            {
                label[nConstCount + i].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)(proList[i].funcType)),
                        proList[i].value);
            }
            else if (proList[i].funcMode == (int)FuncMode.FM_PERCENTADD || proList[i].funcMode == (int)FuncMode.FM_PERCENTPERCENT)
            {
                label[nConstCount + i].text = StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}%",
                        Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)(proList[i].funcType)),
                        proList[i].value);
            }
        }
    }
    /// <summary>
    /// 刷新魂珠加温总和
    /// </summary>
    /// <param name="pbBallList"></param>
    private void FlushIncSum(List<PBMsgVitBall> pbBallList)
    {
        if (m_PlusValue == null)
        {
            return;
        }

        // With no ball list the total shows +0%. Otherwise it is the same state 0 or 104 sum that
        // PlushVitaInfo uses for the current bonus.
        if (pbBallList == null)
        {
            m_PlusValue.text = "+0%";
            return;
        }
        
        int sum=0;
        for (int i = 0; i < pbBallList.Count; ++i)
        {
            PBMsgVitBall ball = pbBallList[i];
            if (ball ==null)
            {
                continue;
            }
            if(ball.state!=0 && ball.state!=104)
            {
                continue;
            }
            sum += ball.value;
        }
        m_PlusValue.text = string.Format("+{0}%",sum);
    }
    /// <summary>
    /// 刷新战力
    /// </summary>
    /// <param name="batScore">战力传过来已经计算后的总和</param>
    private void FlushBattleScore(int batScore)
    {
        if (m_EquipScore == null)
        {
            return;
        }

        // A zero or negative score shows 0 with no plus sign; for example, 350 shows +350.
        if (batScore <=0)
        {
            m_EquipScore.text = "0";
            return;
        }
        m_EquipScore.text = string.Format("+{0}",batScore);
    }
    /// <summary>
    /// 刷新成功率
    /// </summary>
    /// <param name="ratio"></param>
    private void FlushLabSuccessRatio(int ratio)
    {
        if(m_ScuessValue==null)
        {
            return;
        }
        // A non-positive rate shows 0%; for example, 35 shows 35%.
        if (ratio <= 0)
        {
            m_ScuessValue.text = "0%";
            return;
        }
        m_ScuessValue.text = string.Format("{0}%",ratio);
    }

    /// <summary>
    /// Public entry that fills the success rate, bound money cost and m_LingQiValue cost from one
    /// ball. A null ball resets all three to zero.
    /// </summary>
    public void OnSelectedSoulChanged(PBMsgVitBall pbBall)
    {
        if (pbBall == null)
        {
            FlushLabSuccessRatio(0);
            FlushMoney(0);
            FlushLingqi(0);
            return;
        }
        FlushLabSuccessRatio(pbBall.sus_ration);
        FlushMoney(pbBall.cost_my);
        FlushLingqi(pbBall.cost_lq);
    }

    /// <summary>
    /// Shows the bound money price after its icon markup. The price is wrapped in the TextRed style
    /// when the held amount is at least 0 but below it. For example, holding 500 against a price of
    /// 800 is red, while holding 800 is not.
    /// </summary>
    private void FlushMoney(int price)
    {
        if (m_MoneyValue == null)
        {
            return;
        }

        int hold_my = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
        if (hold_my >= 0 && hold_my < price)
        {
            m_MoneyValue.text = string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:tongqian</I>", price);
        }
        else
        {
            m_MoneyValue.text = "<I=1,34,34>#ui_icon_1:tongqian</I>" + price;
        }
    }

    private void FlushLingqi(int price)
    {
        if (m_LingQiValue == null)
        {
            return;
        }

        // Without a user entity the held amount counts as 0, so any positive price is shown red.
        int lingQi = 0;
        UserEntity pUserEntity = Singleton<EntityManager>.GetInstance().GetUserEntity();
        if (pUserEntity != null)
        {
            lingQi = pUserEntity.GetLingQiValue();
        }
        if (lingQi >= 0 && lingQi < price)
        {
            m_LingQiValue.text = string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
        }
        else
        {
            m_LingQiValue.text = "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
        }
    }

    /// <summary>
    /// Resets every star to xing2, then sets the first value stars to xing1. A value above the
    /// array length lights all stars, and a negative value returns before the reset, leaving the
    /// old stars.
    /// </summary>
    private void SetEquipStar(UISprite[] stars, int value)
    {
        if (stars == null || value < 0)
        {
            return;
        }
        for (int i = 0; i < stars.Length; ++i)
        {
            if (null == stars[i])
            {
                continue;
            }
            stars[i].spriteName = "xing2";
        }
			 
        for (int i = 0; i < value; ++i)
        {
            if (i >= stars.Length)
            {
                continue;
            }
            if (null == stars[i])
            {
                continue;
            }
            stars[i].spriteName = "xing1";
        }
    }

    /// <summary>
    /// Stops with a message once the enchant level has reached the cap from GetMaxLevel. Otherwise
    /// it hands the selected ball's cost_lq and a consume function offset by the ball index to
    /// VItemManager, with SendVitalize as the callback. For example, index 2 gives
    /// EConsumeFunc_VITAL_Begin + 2.
    /// </summary>
    private void OnClickEquipUpBtn()
    {
        if (mPBVitaInfo == null ||mPBVitaInfo.ball_info == null || m_CurrInvLocation == null)
        {
            return;
        }
        int allow_lv = GetMaxLevel();
        if (mCurSelectedBallIndex >= allow_lv)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("VITALIZE_MAX_LEVEL");
            return;
        }

        PBMsgVitBall selectedBall = null;
        if (mCurSelectedBallIndex >= mPBVitaInfo.ball_info.Count)
        {
            return;
        }
        selectedBall = mPBVitaInfo.ball_info[mCurSelectedBallIndex];
        if (selectedBall == null)
        {
            return;
        }
        
        int price = selectedBall.cost_lq;
        TConsumeFunction consumeFunc = TConsumeFunction.EConsumeFunc_VITAL_Begin + mCurSelectedBallIndex;
        Singleton<VItemManager>.GetInstance().WantConsume(consumeFunc, price, SendVitalize);
    }

    /// <summary>
    /// Reads mPBVitaInfo and mCurSelectedBallIndex again when it runs, so it sends for whatever
    /// item and ball they hold at that moment. The request passes the ball's own slot field, not
    /// its list index.
    /// </summary>
    private void SendVitalize()
    {
        if(mPBVitaInfo == null || mPBVitaInfo.item_slot == null)
        {
            return;
        }
        TInvLocation invLoc = new TInvLocation(
                                (TInventory)mPBVitaInfo.item_slot.inv_type,
                                mPBVitaInfo.item_slot.slot
                                );

        PBMsgVitBall selectedBall = null;
        if (mCurSelectedBallIndex >= mPBVitaInfo.ball_info.Count)
        {
            return;
        }
        selectedBall = mPBVitaInfo.ball_info[mCurSelectedBallIndex];
        if (selectedBall == null)
        {
            return;
        }


        LorvoNor.MsgItem.SendVitalize(invLoc, selectedBall.slot);
    }
    /// <summary>
    /// 魂珠选中变化了
    /// </summary>
    /// <param name="index"></param>
    private void OnBallClicked(int index)
    {
    }

    /// <summary>
    /// Requires an enchant level above 0 on the item named by mPBVitaInfo. It then opens the tip
    /// window, passing m_CurrInvLocation as its parameter.
    /// </summary>
    private void OnClickEquipHighUpBtn()
    {
        if (mPBVitaInfo == null)
        {
            return;
        }
        TInvLocation invLoc = new TInvLocation(mPBVitaInfo.item_slot);
        GameItemSlot gameItem = Singleton<PlayerInvManager>.GetInstance().GetItem(invLoc);
        if (gameItem == null)
        {
            return;
        }
        if (gameItem.GetEnchantLv() <= 0)
        {
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("UPEQUIP_HIGH_TIP");
            return;
        }
        GameUIManager.instance.ShowWindow("equip_upgrade_tip_panel", true,m_CurrInvLocation);
    }

    /// <summary>
    /// If the window check for Common.Window.JiCheng returns false, it shows message 20 and stops;
    /// otherwise it opens the inherit window.
    /// </summary>
    private void OnClickInheritBtn()
    {
        bool isOpen = Singleton<UIController>.GetInstance().IsWindowOpened(Common.Window.JiCheng);
        if (!isOpen)
        { 
            Singleton<UIController>.GetInstance().ShowMesage(20);
            return;
        }
        GameUIManager.instance.ShowWindow("equip_inherit_panel", true);
    }
    
}
