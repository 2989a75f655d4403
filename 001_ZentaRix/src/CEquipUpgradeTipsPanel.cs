/*
 * Shows the vita balls of one equipment item and runs the request to raise a ball. OnShow takes
 * the ball data from CEquipOperateManager, fills the item header, property lines and totals
 * through PushEquipInfo, builds the ball list, and only then registers three event handlers. A
 * hole-refresh event sets selectdBall and mCurSelectedBallIndex and fills the level, percent and
 * cost labels. The upgrade button passes SendVitalize to VItemManager.WantConsume as a callback.
 * The result event shows a message and plays a ball effect, and on ret_code 1 it replaces
 * mPBVitaInfo and refreshes the panel. OnClose unregisters the handlers and resets the manager's
 * mBallLevel, which PushEquipInfo writes.
 */
using ZentaRix;
using T3GameClient;
using UnityEngine;
using System.Collections.Generic;
using Common;
using INVENTORY;

class CEquipUpgradeTipsPanel : GameUIPanelBase
{
    /// <summary>
    /// Most methods null-check these widget fields before use, so a missing widget only leaves its
    /// own part of the panel unfilled.
    /// </summary>
    public UIListView m_EquipList;
    public GameObject m_CurrEquipObj;
    public UIGameItemEx2 m_CurrUIItem;
    public ExUIRichLabel m_MoneyValue;
    public ExUIRichLabel m_LingQiValue;
    public UILabel m_EquipScore;
    public UILabel m_PlusValue;
    public UILabel m_ScuessValue;
    public ExUIRichLabel[] m_EquipProValue;
    public UILabel m_CurLevel;
    public UILabel m_Nextlevel;
    public UILabel m_CurProValue;
    public UILabel m_NextProValue;
    public UILabel m_CurlvValue;

    /// <summary>
    /// Records whether the three handlers are registered, so SetEventListen adds or removes them
    /// only when the state actually changes.
    /// </summary>
    bool mEveListen;
    /// <summary>
    /// The ball data every method here reads. It is taken from the manager in OnShow and on an info
    /// update, and from response.vita_info after a successful result.
    /// </summary>
    PBMsgVitaInfo mPBVitaInfo;
    /// <summary>
    /// Starts at 0 and becomes -1 when no default ball is found. OnUpdateBallInfo sets it from a
    /// ball's slot and SelectBall sets it from a list index, so slot numbers and list positions are
    /// treated as the same number. It is also the offset added to CONSUME_VITA_B1.
    /// </summary>
    private int mCurSelectedBallIndex;
    /// <summary>
    /// Set from the show parameter and from an item-click event.
    /// </summary>
    private TInvLocation m_CurrInvLocation;
    private List<int> mShowArgs;

    /// <summary>
    /// The ball from the last hole-refresh event. The upgrade button and SendVitalize act on it,
    /// and OnClose sets it to null.
    /// </summary>
    private PBMsgVitBall selectdBall;

    /// <summary>
    /// Makes sure m_CurrEquipObj carries a UIGameItemEx2 by adding one when absent, then caches it
    /// in m_CurrUIItem. If m_CurrEquipObj is null, m_CurrUIItem keeps whatever it already held.
    /// </summary>
    public override void OnReflectionInit()
    {
        base.OnStart();
        if (m_CurrEquipObj != null)
        {
            if (m_CurrEquipObj.GetComponent<UIGameItemEx2>() == null)
            {
                m_CurrEquipObj.AddComponent<UIGameItemEx2>();
            }
            m_CurrUIItem = m_CurrEquipObj.GetComponent<UIGameItemEx2>();
        }
    }

    public override void OnShow(object showParam = null)
    {
        // A null parameter returns before anything else, so the old labels stay on screen and no
        // handlers are registered.
        if (showParam == null)
        {
            return;
        }

        ClearInfo();
        mPBVitaInfo = CEquipOperateManager.GetInstance().m_PBMsgVitaInfo;
        // The as-cast gives null for a parameter of any other type. The panel still fills, because
        // PushEquipInfo builds its location from mPBVitaInfo.item_slot, not from this field.
        m_CurrInvLocation = showParam as TInvLocation;
        // false requests a full rebuild: the ball list is cleared, refilled and its first entry
        // selected. Later refreshes pass true and only redraw the entries.
        PushEquipInfo(false);
       
        // Handlers are registered after the first fill, so an event arriving during OnShow cannot
        // act on the data of the previous item.
        SetEventListen(true);
    }

    public override void OnClose()
    {
        selectdBall = null;
        SetEventListen(false);
        // Undoes the enchant level that PushEquipInfo stored in the shared manager, so it does not
        // outlive this panel.
        CEquipOperateManager.GetInstance().mBallLevel = 0;
    }

    public override void OnRemove()
    {
        m_EquipList = null;
        m_CurrEquipObj = null;

        if (m_CurrUIItem != null)
        {
            // The item widget is cleared before its reference is dropped.
            m_CurrUIItem.Clear();
        }

        m_CurrUIItem = null;
        m_PlusValue = null;
        m_ScuessValue = null;
        m_EquipScore = null;
        // Array.Clear sets every entry of the label array to null but keeps the array itself.
        System.Array.Clear(m_EquipProValue, 0, m_EquipProValue.Length);
        m_MoneyValue = null;
        m_LingQiValue = null;
        m_CurLevel = null;
        m_Nextlevel = null;
        m_CurProValue = null;
        m_NextProValue = null;
        m_CurlvValue = null;
    }

    public override void GetRollbackdata(ref object data)
    {

    }

    void SetEventListen(bool bListen)
    {
        // Calling with the current state does nothing, so repeated show or close calls never
        // register a handler twice or remove one that is not registered.
        if (bListen == mEveListen)
        {
            return;
        }
        if (bListen)
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEVitaInfoUpdate, OnUpdateEquipVitaInfo);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.enGEEquipVitaResult, OnEquipVitaResult);
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(GameEventID.GERefreshHole, OnUpdateBallInfo);
            mEveListen = true;
        }
        else
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEVitaInfoUpdate, OnUpdateEquipVitaInfo);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.enGEEquipVitaResult, OnEquipVitaResult);
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(GameEventID.GERefreshHole, OnUpdateBallInfo);
            mEveListen = false;
        }
    }

    void OnEquipItemClicked(ClientEvent eve)
    {
        // The event must carry at least one parameter, and its first parameter must be a non-null
        // TInvLocation.
        if (eve == null || eve.GetParametersCout() < 1)
        {
            return;
        }
        TInvLocation location = null;
        eve.GetParameter<TInvLocation>(ref location, 0);
        if (location == null)
        {
            return;
        }
        if (location != null)
        {
            m_CurrInvLocation = location;
            // Stores the clicked location and asks for that item's vita info through
            // LorvoNor.MsgItem.SendVitaInfo.
            LorvoNor.MsgItem.SendVitaInfo(location);
        }
    }

    void OnUpdateBallInfo(ClientEvent eve)
    {
        if (eve == null)
        {
            return;
        }

        // The parameter is read directly into selectdBall, so the field is overwritten before the
        // null check below.
        eve.GetParameter<PBMsgVitBall>(ref selectdBall, 0);

        if (selectdBall == null)
            return;
        // The ball's slot becomes the selected index, which FlushLingqi and the upgrade button use
        // to pick the consume type.
        mCurSelectedBallIndex = selectdBall.slot;

        // The level and percent labels are filled first, then the success ratio and both cost
        // labels.
        PlushVitaInfo(selectdBall);
       
        OnSelectedSoulChanged(selectdBall);
    }

    /// <summary>
    /// Blanks the level and percent labels and sets both cost labels to "0". The plus total, score,
    /// ratio and property labels are left unchanged.
    /// </summary>
    private void ClearInfo()
    {
        if (m_CurLevel != null)
        {
            m_CurLevel.text = string.Empty;
        }
        if (m_Nextlevel != null)
        {
            m_Nextlevel.text = string.Empty;
        }
        if (m_CurProValue != null)
        {
            m_CurProValue.text = string.Empty;
        }
        if (m_NextProValue != null)
        {
            m_NextProValue.text = string.Empty;
        }
        if (m_MoneyValue != null)
        {
            m_MoneyValue.text = "0";
        }
        if (m_LingQiValue != null)
        {
            m_LingQiValue.text = "0";
        }
    }

    /// <summary>
    /// The next-level preview is capped at quantity 4. For example, quantity 2 with value 6 shows
    /// the level-2 word and colour, then level 3 and "+6%" / "+8%". Quantity 4 shows level 4 on
    /// both sides and the same percent twice.
    /// </summary>
    void PlushVitaInfo(PBMsgVitBall soul)
    {
        if (soul == null)
        {
            ClearInfo();
            return;
        }

        if (m_CurLevel != null)
        {
            m_CurLevel.text = CEquipOperateManager.GetInstance().GetBallColorWord(soul.quantity) ;
            m_CurLevel.color = CEquipOperateManager.GetInstance().GetBallColorbg(soul.quantity);
        }

        if (soul.quantity >= 4)
        {
            if (m_Nextlevel != null)
            {
                m_Nextlevel.text = CEquipOperateManager.GetInstance().GetBallColorWord(4);
                m_Nextlevel.color = CEquipOperateManager.GetInstance().GetBallColorbg(4);
            }
        }
        else
        {
            if (m_Nextlevel != null)
            {
                m_Nextlevel.text = CEquipOperateManager.GetInstance().GetBallColorWord(soul.quantity + 1);
                m_Nextlevel.color = CEquipOperateManager.GetInstance().GetBallColorbg(soul.quantity + 1);
            }
        }
        if (m_CurProValue != null)
        {
            m_CurProValue.text = string.Format("+{0}%", soul.value);
        }

        if (m_NextProValue != null)
        {
            if (soul.quantity >= 4)
            {
                m_NextProValue.text = string.Format("+{0}%", soul.value);
            }
            else
            {
                // Below the cap, the preview adds a fixed 2 to the current percent value.
                m_NextProValue.text = string.Format("+{0}%", soul.value + 2);
            }
        }
    }


    /// <summary>
    /// Counts the non-null balls whose state is neither LOCK nor DISABLE. For example, the states
    /// OPEN, LOCK, FULL and a null entry give 2. Missing data gives 0.
    /// </summary>
    int GetMaxLevel()
    {
        int levelNum = 0;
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
            if (mPBVitaInfo.ball_info[i].state == (int)TVitaBallState.VBALL_LOCK ||
                mPBVitaInfo.ball_info[i].state == (int)TVitaBallState.VBALL_DISABLE)
            {
                continue;
            }
            ++levelNum;
        }
        return levelNum;
    }

    void OnUpdateEquipVitaInfo(ClientEvent eve)
    {
        // The event payload is ignored, and the data is read from the manager. A null value keeps
        // the panel's current data.
        PBMsgVitaInfo info = CEquipOperateManager.GetInstance().m_PBMsgVitaInfo;// get info
        if (info == null)
        {
            return;
        }
        mPBVitaInfo = info;
        // flush

        FlushBalls();
        // The default selection is redone before the redraw, so the cost labels match the new
        // data. PushEquipInfo is called with true, so list entries are redrawn in place and not
        // rebuilt.
        SelectDefaultBall();
       
        PushEquipInfo();
    }

    void OnEquipVitaResult(ClientEvent eve)
    {
        PBMsgVitResponse response = CEquipOperateManager.GetInstance().m_PBMsgVitResponse;
        if (response == null)
        {
            return;
        }
        // VitalEffect runs before the ret_code check, so a failed request still shows its message
        // even though the panel is not refreshed.
        VitalEffect(response);
        if (response.ret_code != 1)
        {
            return;
        }
        // get backend info
        mPBVitaInfo = response.vita_info;
        // refresh
        FlushBalls();
        SelectDefaultBall();
       
        PushEquipInfo();
    }
//提升晶魄
    void VitalEffect(PBMsgVitResponse pbResponse)
    {
        if (pbResponse == null)
        {
            return;
        }
        // There are three outcomes. If ret_code is not 1, ret_code is shown as a message key and
        // no effect plays. If ration_hit is not 1, the fail effect and the failed message play.
        // Otherwise the success effect plays, with the full or success message depending on
        // IsPerfectBall.
        int vitSlot = pbResponse.vit_slot;

        if (pbResponse.ret_code != 1) //请求失败，系统提示
        {
            // The numeric ret_code is turned into a string and used as the message key.
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage(pbResponse.ret_code.ToString());
            return;
        }
        if (pbResponse.ration_hit != 1)//提升晶魄失败
        {
            PlayBallEffect(vitSlot, false);
            Singleton<MessageCodeMgr>.GetInstance().ShowMessage("VITALIZE_FAILED");
        }
        else //提升晶魄成功
        {
            //判断是否到达满级
            if (IsPerfectBall(pbResponse))
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("VITALIZE_SOUL_FULL");
            }
            else
            {
                Singleton<MessageCodeMgr>.GetInstance().ShowMessage("VITALIZE_SUCCESS");
            }
            
            PlayBallEffect(vitSlot, true);
        }
    }

    void PlayBallEffect(int slot,bool IsSuccess)
    {
        // Reads the manager's ball data rather than mPBVitaInfo, because this runs before
        // OnEquipVitaResult replaces the panel data.
        if (CEquipOperateManager.GetInstance().m_PBMsgVitaInfo == null ||
            CEquipOperateManager.GetInstance().m_PBMsgVitaInfo.ball_info == null)
        {
            return;
        }
        for (int i = 0; i < CEquipOperateManager.GetInstance().m_PBMsgVitaInfo.ball_info.Count; i++)
        {
            if (CEquipOperateManager.GetInstance().m_PBMsgVitaInfo.ball_info[i] == null)
            {
                continue;
            }

            // The search is by slot value. Every entry whose slot matches plays the effect.
            if (CEquipOperateManager.GetInstance().m_PBMsgVitaInfo.ball_info[i].slot == slot)
            {
                // The list item at position i is taken to be the widget for ball_info[i], so the
                // list order must match ball_info.
                CItemSoulBall CurEquipLevel = m_EquipList.GetInstance<CItemSoulBall>(i);
                if(CurEquipLevel != null)
                {
                    if (IsSuccess)
                        CurEquipLevel.PlayEffectCg();
                    else
                        CurEquipLevel.PlayEffectSb();

                }
            }
        }
    }

    /// <summary>
    /// Uses vit_slot directly as an index into the response's ball list and returns true only when
    /// that ball's state is FULL. For example, vit_slot 3 with three balls is out of range and
    /// gives false, as do any null response, info, list or ball.
    /// </summary>
    bool IsPerfectBall(PBMsgVitResponse pbResponse)
    {
        if (pbResponse == null)
        {
            return false;
        }
        int  vitSlot = pbResponse.vit_slot;
        PBMsgVitaInfo vitaInfo = pbResponse.vita_info;
        if (vitaInfo == null)
        {
            return false;
        }
        List<PBMsgVitBall> ballList = vitaInfo.ball_info;
        if (ballList == null)
        {
            return false;
        }
        if (vitSlot < 0 || vitSlot >= ballList.Count)
        {
            return false;
        }

        PBMsgVitBall rBall = ballList[vitSlot];

        if (rBall == null)
        {
            return false;
        }

        if (rBall.state == (int)TVitaBallState.VBALL_FULL)
        {
            return true;
        }

        return false;
    }

    void PlayBallEffect(int slot)
    {

    }

    void PlayBallLoseEffect(int slot)
    {

    }

    private void PushEquipInfo(bool isRefresh = true)
    {
        // Without static_prop nothing is drawn, not even the item icon.
        if (mPBVitaInfo == null || mPBVitaInfo.static_prop == null)
        {
            return;
        }
        //装备图标
        if (m_CurrEquipObj == null)
        {
            return;
        }
        // The location is built straight from the item_slot message. SendVitalize builds its
        // location from inv_type and slot instead.
        TInvLocation invLocation = new TInvLocation(mPBVitaInfo.item_slot);
        if (m_CurrUIItem != null)
        {
            // The icon is shown without mask or lock before the item lookup, so it appears even
            // when that lookup fails.
            m_CurrUIItem.SetMask(false);
            m_CurrUIItem.SetLock(false);
            m_CurrUIItem.SetInfo(invLocation);
        }

        GameItemSlot slot = PlayerInvManager.GetInstance().GetItem(invLocation);
        if (slot == null)
        {
            return;
        }
        // The enchant level is stored in the shared manager before the sheet check, so it is set
        // even when no sheet exists. OnClose resets it to 0.
        CEquipOperateManager.GetInstance().mBallLevel = slot.GetEnchantLv();
        BellaZo.ItemSheet sheet = slot.GetSheet();
        if (sheet == null)
        {
            return;
        }
        // The property colours come from the sheet's item class, and the property values come from
        // static_prop.
        SetProList(m_EquipProValue, mPBVitaInfo.static_prop.properties, sheet.ItemClass);
        FlushIncSum(mPBVitaInfo.ball_info);
        FlushBattleScore(mPBVitaInfo.score);
        if (!isRefresh)
        {
            if (m_EquipList == null)
            {
                return;
            }
            // This branch runs only on first show: it clears the list, adds the entries and
            // selects the first one.
            m_EquipList.Clear();
            m_EquipList.AddItem<CItemSoulBall>(slot.GetEnchantLv());
            m_EquipList.SetSelectByIndex(0);
        }
        else
        {
            if (m_EquipList == null)
            {
                return;
            }
            // On refresh, the existing list entries are redrawn without being added again.
            m_EquipList.ChangeAllItem();
        }

    }

    /// <summary>
    /// Copies the non-null properties, then takes out the min and max physical and magical attack
    /// entries so that each complete pair can be shown as one range line. Pair lines take the first
    /// labels. The remaining properties follow, shifted down by the number of pair lines.
    /// </summary>
    private void SetProList(ExUIRichLabel[] label, List<PBProperty> curProList,TItemClass mclass)
    {
        if (label == null || curProList == null)
        {
            return;
        }
        List<PBProperty> pbList = new List<PBProperty>();
        for (int i = 0; i < curProList.Count; ++i)
        {
            if (curProList[i] == null)
            {
                continue;
            }
            pbList.Add(curProList[i]);
        }
        PBProperty maxAPA = null;
        PBProperty minAPA = null;
        PBProperty maxMFA = null;
        PBProperty minMFA = null;
        // The loop walks backwards, so RemoveAt only shifts entries that have already been
        // visited. If a type appears twice, the earlier entry is the one kept.
        for (int i = pbList.Count - 1; i >= 0; --i)
        {
            if (pbList[i] == null)
            {
                continue;
            }
            if (pbList[i].funcType == (int)CharPropertyType.CPT_MaxPAPhyAttack)
            {
                maxAPA = pbList[i];
                pbList.RemoveAt(i);
            }
            else if (pbList[i].funcType == (int)CharPropertyType.CPT_MinPAPhyAttack)
            {
                minAPA = pbList[i];
                pbList.RemoveAt(i);
            }
            else if (pbList[i].funcType == (int)CharPropertyType.CPT_MaxPAMagAttack)
            {
                maxMFA = pbList[i];
                pbList.RemoveAt(i);
            }
            else if (pbList[i].funcType == (int)CharPropertyType.CPT_MinPAMagAttack)
            {
                minMFA = pbList[i];
                pbList.RemoveAt(i);
            }
        }
        // mark counts complete min/max pairs, from 0 to 2. An attack entry without its partner has
        // already been removed from pbList, so it is not shown.
        int mark = 0;
        if (maxAPA != null && minAPA != null)
        {
            mark++;
        }
        if (maxMFA != null && minMFA != null)
        {
            mark++;
        }
        int labelLen = label.Length;
        int pbLen = pbList.Count + mark;
        for (int i = 0; i < labelLen; ++i)
        {
            if (label[i] != null)
            {
                // Every label is blanked and coloured by item class before any text is written.
                // Orange, Shen and Sheng share the orange colour, and any other class keeps the
                // label's current colour.
                label[i].text = string.Empty;
                switch (mclass)
                {
                    case TItemClass.White:
                        {
                            label[i].color = Color.white;
                            break;
                        }
                    case TItemClass.Green:
                        {
                            label[i].color = PkgSetting.ClassGreen;
                            break;
                        }
                    case TItemClass.Blue:
                        {
                            label[i].color = PkgSetting.ClassBlue;
                            break;
                        }
                    case TItemClass.Purple:
                        {
                            label[i].color = PkgSetting.ClassPurple;
                            break;
                        }
                    case TItemClass.Orange:
                    case TItemClass.Shen:
                    case TItemClass.Sheng:
                        {
                            label[i].color = PkgSetting.ClassOrange;
                            break;
                        }
               }
                
            }
        }
        // With a single pair, whichever pair exists goes into label[0]. With both pairs, physical
        // goes into label[0] and magical into label[1].
        if (mark == 1)
        {
            if (maxAPA != null && minAPA != null)
            {
                // 物理攻击
                if (maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDD || maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDP)
                {
                    label[0].text =GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), minAPA.value, maxAPA.value);
                }
                else if (maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENT || maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENTADDD)
                {
                    label[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), minAPA.value, maxAPA.value);
                }
            }
            else if (maxMFA != null && minMFA != null)
            {
                // 魔法攻击
                if (maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDD || maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDP)
                {
                    label[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), minMFA.value, maxMFA.value);
                }
                else if (maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENT || maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENTADDD)
                {
                    label[0].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), minMFA.value, maxMFA.value);
                }
            }
        }
        else if (mark == 2)
        {
            if (maxAPA != null && minAPA != null)
            {
                // 物理攻击
                if (maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDD || maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDP)
                {
                    label[0].text =  GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign")+string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), minAPA.value, maxAPA.value);
                }
                else if (maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENT || maxAPA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENTADDD)
                {
                    label[0].text =  GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign")+string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAPhyAttack), minAPA.value, maxAPA.value);
                }
            }
            if (maxMFA != null && minMFA != null)
            {
                // 魔法攻击
                if (maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDD || maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_ADDP)
                {
                    label[1].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1} - {2}", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), minMFA.value, maxMFA.value);
                }
                else if (maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENT || maxMFA.funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENTADDD)
                {
                    label[1].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}% - {2}%", Singleton<PropertyManager>.GetInstance().GetPropertyName(CharPropertyType.CPT_PAMagAttack), minMFA.value, maxMFA.value);
                }
            }
        }
        // The remaining property i goes into label i + mark. For example, with 5 labels, mark 1
        // and 6 remaining properties, properties 0 to 3 fill labels 1 to 4 and the rest are not
        // shown.
        for (int i = 0; i < labelLen; ++i)
        {
            if (i >= pbLen || i >= pbList.Count || i + mark >= labelLen || pbList[i] == null)
            {
                continue;
            }
            // Plain modes print the bare value and percent modes append "%". Other modes leave the
            // label blank.
            if (pbList[i].funcMode == (int)PBFuncModifyType.PropertyFunc_ADDD || pbList[i].funcMode == (int)PBFuncModifyType.PropertyFunc_ADDP)
            {
                label[i + mark].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}", Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)pbList[i].funcType), pbList[i].value);
            }
            else if (pbList[i].funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENT || pbList[i].funcMode == (int)PBFuncModifyType.PropertyFunc_PERCENTADDD)
            {
                label[i + mark].text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("FixedPropSign") + string.Format("{0} {1}%", Singleton<PropertyManager>.GetInstance().GetPropertyName((CharPropertyType)pbList[i].funcType), pbList[i].value);
            }
        }
    }

    /// <summary>
    /// Sums the value of every ball whose state is OPEN or FULL. For example, OPEN 4, FULL 10 and
    /// CLOSE 6 show "+14%". A null list shows "+0%".
    /// </summary>
    private void FlushIncSum(List<PBMsgVitBall> pbBallList)
    {
        if (m_PlusValue == null)
        {
            return;
        }
        if (pbBallList == null)
        {
            m_PlusValue.text = "+0%";
            return;
        }
        int incSum = 0;
        for (int i = 0; i < pbBallList.Count; ++i)
        {
            PBMsgVitBall rBall = pbBallList[i];
            if (rBall == null)
            {
                continue;
            }
            if (rBall.state != (int)TVitaBallState.VBALL_OPEN && rBall.state != (int)TVitaBallState.VBALL_FULL)
            {
                continue;
            }
            incSum += rBall.value;
        }
        m_PlusValue.text = string.Format("+{0}%", incSum);
    }

    private void FlushBattleScore(int batScore)
    {
        if (m_EquipScore == null)
        {
            return;
        }
        // Zero or a negative score shows "0" without a plus sign. 120 shows "+120".
        if (batScore <= 0)
        {
            m_EquipScore.text = "0";
            return;
        }
        m_EquipScore.text = string.Format("+{0}", batScore);
    }

    private void FlushLabSuccessRatio(int ratio)
    {
        if (m_CurlvValue == null)
        {
            return;
        }
        // Zero or a negative ratio shows "0%". Any other value, such as 35, shows "35%".
        if (ratio <= 0)
        {
            m_CurlvValue.text = "0%";
            return;
        }
        m_CurlvValue.text = string.Format("{0}%", ratio);
    }

    public void OnSelectedSoulChanged(PBMsgVitBall pbBall)
    {
        // A null ball resets the ratio, money and lingqi labels to zero, as happens when no
        // default ball is found.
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

    private void FlushMoney(int price)
    {
        if (m_MoneyValue == null)
        {
            return;
        }
        // The bound-money balance decides the colour.
        int mMoney = Singleton<MoneyManger>.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY);
        // The price turns red when the balance is non-negative but below it. For example, a
        // balance of 500 and a price of 800 shows red, and a negative balance shows the normal
        // style.
        if (mMoney >= 0 && mMoney < price)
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
            return;
        TConsumeFunction  consume = (TConsumeFunction)((int)TConsumeFunction.CONSUME_VITA_B1 + mCurSelectedBallIndex);
        int curLingqiValue = 0;
        UserEntity user = EntityManager.GetInstance().GetUserEntity();
        if (user != null)
        {
            curLingqiValue = user.GetLingQiValue();
        }
        // The same red-or-plain rule as FlushMoney, applied to the lingqi value.
        if (curLingqiValue>=0 && curLingqiValue < price)
        {
            m_LingQiValue.text = string.Format("{0}<S=TextRed>{1}</S>", "<I=1,34,34>#ui_icon_1:lingqi</I>", price);
        }
        else
        {
            m_LingQiValue.text = "<I=1,34,34>#ui_icon_1:lingqi</I>" + price;
        }
    }

    private void SetEquipStar(UISprite[] stars, int value)
    {
        // A negative value or a null array changes nothing.
        if (stars == null || value < 0)
        {
            return;
        }
        for (int i = 0; i < stars.Length; ++i)
        {
            if (stars[i] == null)
            {
                continue;
            }
            // Every star is first set to "xing2", then the first value stars are set to "xing1".
            // Values beyond the array length are ignored.
            stars[i].spriteName = "xing2";
        }
        for (int i = 0; i < value; ++i)
        {
            if (i >= stars.Length)
            {
                continue;
            }
            if (stars[i] == null)
            {
                continue;
            }
            stars[i].spriteName = "xing1";
        }
    }

    void OnClickCloseBtn()
    {
        // Closes the panel by its window name through the manager's rollback path, which calls
        // GetRollbackdata.
        GameUIManager.instance.CloseWindowToRollback("equip_upgrade_tip_panel");
    }

    //装备升级按钮 提升晶魄
    void OnClickEquipUpBtn()
    {
        // Only a ball received through a hole-refresh event can be raised.
        if (selectdBall == null)
        {
            return;
        }
        int cost = selectdBall.cost_lq;
        // The consume type is CONSUME_VITA_B1 offset by the selected index. For example, index 2
        // gives CONSUME_VITA_B1 + 2.
        TConsumeFunction consume = (TConsumeFunction)((int)TConsumeFunction.CONSUME_VITA_B1 + mCurSelectedBallIndex);
        // Nothing is sent here. SendVitalize is handed to WantConsume as its callback, together
        // with the ball's cost_lq.
        Singleton<VItemManager>.GetInstance().WantConsume(consume, cost, SendVitalize);

    }

    void SendVitalize()
    {
        if (mPBVitaInfo == null || mPBVitaInfo.item_slot == null)
        {
            return;
        }
        // The location is rebuilt from item_slot's inventory type and slot.
        TInvLocation invLocation = new TInvLocation((TInventory)mPBVitaInfo.item_slot.inv_type, mPBVitaInfo.item_slot.slot);
        
        // selectdBall is checked again here because OnClose sets it to null.
        if(selectdBall == null)return;
        //发送升级 消息
        LorvoNor.MsgItem.SendVitalize(invLocation,selectdBall.slot);
    }

    private void OnBallClicked(int index)
    {
        // SelectBall ignores indexes of balls that cannot be selected, so clicking them keeps the
        // current selection.
        SelectBall(index);
    }

    private void FlushBalls()
    {
    }

    /// <summary>
    /// 非满级的灵球都可以进行选择.
    /// </summary>
    /// <param name="ball"></param>
    /// <returns></returns>
    private bool IsBallSelectable(PBMsgVitBall ball)
    {
        // LOCK, DISABLE, FULL and any other state cannot be selected.
        if (ball == null)
        {
            return false;
        }
        if (ball.state == (int)TVitaBallState.VBALL_CLOSE
            || ball.state == (int)TVitaBallState.VBALL_OPEN)
        {
            return true;
        }
        return false;
    }

    private bool GetDefaultBall(ref int index, ref PBMsgVitBall pbBall)
    {
        // The outputs are reset first, so a false return always leaves -1 and null.
        index = -1;
        pbBall = null;
        if (mPBVitaInfo == null)
        {
            return false;
        }
        List<PBMsgVitBall> ballList = mPBVitaInfo.ball_info;
        if (ballList == null)
        {
            return false;
        }
        // The order of preference is the next ball if it is CLOSE, then the current ball if it can
        // be selected, then the first selectable ball from the current one onward when the current
        // ball is FULL. For example, with current index 1 and states OPEN, FULL, CLOSE, index 2 is
        // chosen.
        if (mCurSelectedBallIndex != -1)
        {
            int nextIndex = mCurSelectedBallIndex + 1;
            if (nextIndex < ballList.Count)
            {
                PBMsgVitBall nextBall = ballList[nextIndex];
                if (nextBall != null && nextBall.state == (int)TVitaBallState.VBALL_CLOSE)
                {
                    pbBall = nextBall;
                    index = nextIndex;
                    return true;
                }
            }
            // The index is at least 0 here because -1 was excluded above, so only the upper bound
            // needs checking.
            if (mCurSelectedBallIndex < ballList.Count)
            {
                PBMsgVitBall CurrBall = ballList[mCurSelectedBallIndex];
                if (IsBallSelectable(CurrBall))
                {
                    pbBall = CurrBall;
                    index = mCurSelectedBallIndex;
                    return true;
                }
                else 
                {
                    if (CurrBall.state == (int)TVitaBallState.VBALL_FULL)
                    {
                        for (int i = mCurSelectedBallIndex; i < ballList.Count; ++i)
                        {
                            PBMsgVitBall rBall = ballList[i];
                            if (rBall == null)
                            {
                                continue;
                            }
                            if (IsBallSelectable(rBall))
                            {
                                pbBall = rBall;
                                index = i;
                                return true;
                            }

                        }
                    }
                }
            }
        }
        // This fallback does not stop at the first match, so the last selectable ball wins. For
        // example, states OPEN, CLOSE, FULL give index 1.
        bool isFind = false;
        for (int i = 0; i < ballList.Count; ++i)
        {
            PBMsgVitBall rBall = ballList[i];
            if (rBall == null)
            {
                continue;
            }
            if (IsBallSelectable(rBall))
            {
                pbBall = rBall;
                index = i;
                isFind = true;
            }
        }
        return isFind;
    }

    private void SelectDefaultBall()
    {
        int index = -1;
        PBMsgVitBall pbBall = null;
        // When no ball qualifies, the index becomes -1 and the cost labels are zeroed.
        if (!GetDefaultBall(ref index, ref pbBall))
        {
            mCurSelectedBallIndex = -1;
            OnSelectedSoulChanged(null);
            return;
        }
        // Only the index and the ratio and cost labels change here. selectdBall and the level
        // labels are set only by OnUpdateBallInfo.
        SelectBall(index);
    }

    private void SelectBall(int index)
    {
        // A negative index, missing data, an out-of-range index, a null ball or a ball that cannot
        // be selected all return without changing the current selection.
        if (index < 0)
        {
            return;
        }
        if (mPBVitaInfo == null)
        {
            return;
        }
        List<PBMsgVitBall> ballList = mPBVitaInfo.ball_info;
        if (ballList == null)
        {
            return;
        }
        if (index >= ballList.Count)
        {
            return;
        }
        PBMsgVitBall pbBall = ballList[index];
        if (pbBall == null)
        {
            return;
        }
        if (!IsBallSelectable(pbBall))
        {
            return;
        }
        mCurSelectedBallIndex = index;
        OnSelectedSoulChanged(pbBall);
    }

    /// <summary>
    /// Looks the ball up by the selected index and returns null when the index is -1 or past the
    /// end of the list.
    /// </summary>
    private PBMsgVitBall GetSelectedBall()
    {
        if (mPBVitaInfo == null || mPBVitaInfo.ball_info == null)
        {
            return null;
        }
        if (mCurSelectedBallIndex < 0
            || mCurSelectedBallIndex >= mPBVitaInfo.ball_info.Count)
        {
            return null;
        }
        return mPBVitaInfo.ball_info[mCurSelectedBallIndex];
    }
}
