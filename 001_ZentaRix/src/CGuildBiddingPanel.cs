/*
 * Drives a bidding panel that lists battles taken from IMBattleManager and, for the selected
 * battle, the clans that applied plus a separate row for the player's own guild. Awake finds the
 * widgets and subscribes to battle and apply change events. OnShow requests the battle list,
 * rebuilds the rows and selects one. FlushAllBattle reuses list slots, removes surplus ones and
 * starts a countdown from the last valid battle; when it ends, the list is requested again after a
 * random delay. UIBattleInfo rows report clicks back to SelectBattle by index, and each UIClanItem
 * row shows one apply entry.
 */
using System;
using System.Collections.Generic;
using Common;
using ZentaRix;
using UnityEngine;



public class CGuildBiddingPanel : GameUIPanelBase
{
    // ----------------------------------- 成员 -----------------------------------
    private UILabel mCountDownlab;  /// 倒计时文本
    /// <summary>
    /// Holds the prefix text chosen by FlushSignCountDown; OnSignCountDownUpdate puts it in front
    /// of every formatted remaining time, so it is set before the countdown is registered.
    /// </summary>
    private string ttiems = string.Empty; /// 倒计时字段

    private ExUIListViewTest mAllBattle;    /// 所有的战列表
    private ExUIListViewTest mAllCamp;  /// 所有的战宗门列表
    private UIClanItem mMyClan; /// 自己的仙盟控件
    /// <summary>
    /// Holds the row object, not a battle id; OnBattleChanged and OnApplyInfoChanged act only on
    /// this row, and it is kept across OnShow calls.
    /// </summary>
    private UIBattleInfo mCurSelectBattle;  /// 当前显示的战
    /// <summary>
    /// Handle from RegisterCountDown, kept so the running countdown can be cancelled before a new
    /// one starts and in OnRemove; null means none is running.
    /// </summary>
    private CountDownManager.CountDonwRegisterInfo mCountDownInfo;

    // ----------------------------------- 构造 -----------------------------------
    public CGuildBiddingPanel()
    {

    }

    // ----------------------------------- 静态 -----------------------------------
    private static CGuildBiddingPanel _Instance = null;

    // ----------------------------------- 函数 -----------------------------------
    void Awake()
    {
        // Set here and cleared in OnRemove, so GetInstance returns null before Awake and after
        // removal.
        _Instance = this;
        mMyClan = new UIClanItem();

        /// 找UI
        UnityEngine.GameObject window_anchor = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        // If the window root is missing, Awake returns before any lookup or event registration,
        // leaving the list fields null; the flush methods check those fields and return.
        if (null == window_anchor)
        {
            UnityEngine.Debug.LogError("can't find win obj in Window");
            return;
        }

        // 关闭按钮
        ExUIButton CloseBtn = ObjectCommon.GetChildExUIButton(window_anchor, "b1");
        if (null != CloseBtn)
        {
            CloseBtn.OnButtonClick = OnClickCloseBtn;
        }

        // 倒计时
        mCountDownlab = ObjectCommon.GetChildUILabel(window_anchor, "l0");

        // 所有战
        mAllBattle = ObjectCommon.GetChildExUIListViewTest(window_anchor, "List0/sv/ExUIGrid/ExUIDragPanelContents/lv1"); ;

        // 参赛战宗门列表
        mAllCamp = ObjectCommon.GetChildExUIListViewTest(window_anchor, "List1/sv/ExUIGrid/ExUIDragPanelContents/lv1");

        // 自己的仙盟
        UnityEngine.GameObject mineroot = ObjectCommon.GetChild(window_anchor, "mine", false);
        if (mineroot != null)
        {
            // Init binds the labels of the mine child, and Clear blanks them so the own-guild row
            // shows nothing until apply data is flushed.
            mMyClan.Init(mineroot);
            mMyClan.Clear();
        }

        // 监听战
        T3GameClient.Singleton<IMBattleManager>.GetInstance().RegisterBattleChange(OnBattleChanged);

        // 报名信息监听
        T3GameClient.Singleton<IMBattleManager>.GetInstance().RegisterBattleApplyChange(OnApplyInfoChanged);

    }

    /// <summary>
    /// Undoes Awake: drops widget references, unregisters the same two handlers so change events no
    /// longer reach this panel, and cancels the countdown.
    /// </summary>
    public override void OnRemove()
    {
        // 释放对象
        _Instance = null;

        mCountDownlab = null;
        mAllBattle = null;
        mAllCamp = null;
        mMyClan = null;

        ttiems = string.Empty;

        // 取消监听战
        T3GameClient.Singleton<IMBattleManager>.GetInstance().UnRegisterBattleChange(OnBattleChanged);

        // 取消监听战的信息变化
        T3GameClient.Singleton<IMBattleManager>.GetInstance().UnRegisterBattleApplyChange(OnApplyInfoChanged);

        if (mCountDownInfo != null)
        {
            // The handle is passed by ref and the field is nulled afterwards, so
            // FlushSignCountDown sees no running countdown.
            T3GameClient.Singleton<CountDownManager>.GetInstance().CancleCountDown(ref mCountDownInfo);
            mCountDownInfo = null;
        }
    }


    /// <summary>
    /// Rows are built from battle data the manager holds at this moment, right after the list
    /// request is sent.
    /// </summary>
    public override void OnShow(object showParam = null)
    {
        //请求战列表
        T3GameClient.Singleton<IMBattleManager>.GetInstance().SendBattleList();

        //刷新
        FlushAllBattle();

        // FlushAllBattle already selects slot 0 when nothing was selected and a row with battle
        // data exists, so in that case this branch runs, refreshing the apply list and requesting
        // rank data again.
        if (null != mCurSelectBattle)
        {
            SelectBattle(mCurSelectBattle);
        }
        else if (mAllBattle != null && mAllBattle.GetCount() > 0)
        {
            mCurSelectBattle = mAllBattle.GetElmBySlot(0) as UIBattleInfo;
            if (null != mCurSelectBattle)
            {
                SelectBattle(mCurSelectBattle);
            }
        }
    }


    /// 单例
    public static CGuildBiddingPanel GetInstance()
    {
        return _Instance;
    }

    ///////////////////////////////////////
    //// 事件

    //关闭面板
    public override void OnClose()
    {
        // 关闭报名窗口
        if (GameUIManager.instance.IsPanelVisible("bidding_panel"))
        {
            // Closing this panel also closes the bidding_panel window that UIBattleInfo.Apply
            // opens, if it is still visible.
            GameUIManager.instance.CloseWindowToRollback("bidding_panel");
        }
    }

    //点击关闭按钮
    void OnClickCloseBtn()
    {
        GameUIManager.instance.CloseWindowToRollback("bidding_time_panel");
    }

    //战的信息广播，刷新
    void OnBattleChanged()
    {
        // Rows are rebuilt first, then rank data is requested for the selected battle; with no
        // selection or no battle data nothing is sent.
        FlushAllBattle();

        // 若战是开fang状态，应该请求排行数据
        UIBattleInfo battle = mCurSelectBattle;
        if (battle == null || battle.GetBattleInfo() == null)
        {
            return;
        }

        T3GameClient.Singleton<IMBattleManager>.GetInstance().SendRank(battle.GetBattleInfo().battleId);
    }

    //战报名信息变化，刷新
    void OnApplyInfoChanged(UInt64 battleId)
    {
        UIBattleInfo battle = mCurSelectBattle;
        if (battle == null || battle.GetBattleInfo() == null)
        {
            return;
        }

        // Updates for other battles are ignored because only the selected battle's clans are
        // listed. Example: selected id 7 with an update for id 9 does nothing.
        if (battle.GetBattleInfo().battleId == battleId)
        {
            FlushAllApply(battleId);
        }
    }

    ///////////////////////////////////////
    /// 更新列表
    // 刷新战列表
    void FlushAllBattle()
    {
        // Battles are read before the null check on mAllBattle, but nothing is done with them when
        // the list widget is missing.
        List<IMBattleManager.CIMBattle> battles = T3GameClient.Singleton<IMBattleManager>.GetInstance().GetAllBattle();
        if (mAllBattle == null)
        {
            return;
        }

        // 刷新战争列表
        int blen = (battles == null) ? 0 : battles.Count;
        // With no battles a message is shown and the method returns without removing rows,
        // touching the countdown or changing the selection, so rows from an earlier flush remain.
        if (blen == 0)
        {
            string _message = GalsaTix.StringManagerParser.instance().GetStaticStringVal("activity_not_open");
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowMsgText(_message);
            return;
        }
        else
        {
            // index counts valid battles only, so rows stay packed: battles [A, null, B] fill
            // slots 0 and 1 with A and B.
            int index = 0;
            float signCountDown = 0f;
            // These defaults mean that if every entry is skipped, FlushSignCountDown gets a zero
            // remainder and status 4, clears the prefix and cancels any running countdown.
            byte status = 4;
            for (int i = 0; i < blen; i++)
            {
                if (battles[i] == null || battles[i].mBattleInfo == null)
                {
                    continue;
                }

                // An existing slot is reused and a row is appended only when the slot is empty; if
                // appending fails the battle is skipped without advancing index.
                UIBattleInfo item = mAllBattle.GetElmBySlot(index) as UIBattleInfo;
                if (null == item)
                {
                    item = mAllBattle.AddElmToList<UIBattleInfo>();
                }
                if (null == item)
                {
                    continue;
                }

                // Index is set before Flush because Flush displays Index + 1 as the row number.
                item.Index = index;
                item.Flush(battles[i].mBattleInfo);

                index++;

                // mClicked binds to the byte overload of SelectBattle, which looks the row up
                // again by the Index it sends.
                item.mClicked = SelectBattle;

                // 存取最后一个战的倒计时
                signCountDown = battles[i].mBattleInfo.signEndTime;
                status = battles[i].mBattleInfo.battleProg;
            }

            // Surplus rows are removed from the end backwards. Example: 5 rows and 3 valid battles
            // remove slot 4, then slot 3.
            for (int j = mAllBattle.GetCount() - 1; j >= index; j--)
            {
                mAllBattle.RemoveElmBySlot(j);
            }

            FlushSignCountDown(signCountDown, status);

            // The first row is selected only when nothing is selected yet; an existing selection
            // is kept.
            if (mCurSelectBattle == null && mAllBattle != null && mAllBattle.GetCount() > 0)
            {
                SelectBattle(mAllBattle.GetElmBySlot(0) as UIBattleInfo);
            }
        }
    }

    // 刷新倒计时文本
    void FlushCountDownLable(byte status)
    {
        if (mCountDownlab == null)
        {
            return;
        }

        // Status 0 or 1 sets the label to the bare prefix string; any other status empties it.
        switch (status)
        {
            case 0:
                mCountDownlab.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("sign_cd");
                break;

            case 1:
                mCountDownlab.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pvp_cd");
                break;

            default:
                {
                    mCountDownlab.text = string.Empty;
                    break;
                }
        }
    }

    // 选中指定以下的战
    void SelectBattle(byte index)
    {
        // A click index outside the list gives a null row from GetBattleItem, and a row without
        // battle data cannot be selected.
        UIBattleInfo item = GetBattleItem(index);
        if (item == null || item.GetBattleInfo() == null)
        {
            return;
        }

        SelectBattle(item);
    }

    // 选中战
    void SelectBattle(UIBattleInfo item)
    {
        if (item == null || item.GetBattleInfo() == null)
        {
            return;
        }

        // OnSelected highlights this row, then UnSelectOhterBattle clears the highlight and tab
        // press on every other row.
        item.OnSelected();
        UnSelectOhterBattle(item);

        mCurSelectBattle = item;

        // 刷新报名信息
        FlushAllApply(item.GetBattleInfo().battleId);

        // 请求战的报名信息
        T3GameClient.Singleton<IMBattleManager>.GetInstance().SendRank(item.GetBattleInfo().battleId);
    }

    // 取消选中除指定战项以外的战项
    void UnSelectOhterBattle(UIBattleInfo item)
    {
        if (mAllBattle == null || item == null)
        {
            return;
        }

        for (int i = 0; i < mAllBattle.GetCount(); i++)
        {
            UIBattleInfo battle = mAllBattle.GetElmBySlot(i) as UIBattleInfo;
            if (battle == null || battle == item)
            {
                continue;
            }

            battle.OnUnselectd();
        }
    }

    // 根据index获取战项
    UIBattleInfo GetBattleItem(int index)
    {
        if (mAllBattle == null)
        {
            return null;
        }

        // Indices outside 0..count-1 give null; for example, index 3 with 3 rows returns null.
        if (index < 0 || mAllBattle.GetCount() <= index)
        {
            return null;
        }

        UIBattleInfo item = mAllBattle.GetElmBySlot(index) as UIBattleInfo;

        return item;
    }

    // 刷新报名或者pvp倒计时
    void FlushSignCountDown(float remain, byte status)
    {
        if (mCountDownlab == null)
        {
            return;
        }

        // The prefix is chosen first so that the immediate update below and every later tick use
        // it.
        switch (status)
        {
            case 0:
                ttiems = GalsaTix.StringManagerParser.instance().GetStaticStringVal("sign_cd");
                break;

            case 1:
                ttiems = GalsaTix.StringManagerParser.instance().GetStaticStringVal("pvp_cd");
                break;

            default:
                {
                    ttiems = string.Empty;
                    break;
                }
        }

        // A zero or negative remainder only cancels a running countdown; the label keeps its last
        // text.
        if (remain <= 0f)
        {
            if (mCountDownInfo != null)
            {
                T3GameClient.Singleton<CountDownManager>.GetInstance().CancleCountDown(ref mCountDownInfo);
                mCountDownInfo = null;
            }
        }
        else
        {
            // Any running countdown is cancelled before registering, so this method leaves at most
            // one sign countdown registered.
            if (mCountDownInfo != null)
            {
                T3GameClient.Singleton<CountDownManager>.GetInstance().CancleCountDown(ref mCountDownInfo);
                mCountDownInfo = null;
            }
            // Counts down from remain in steps of one second on game client time, calling
            // OnSignCountDownUpdate on each change and OnSignCountEnd at the end.
            mCountDownInfo = T3GameClient.Singleton<CountDownManager>.GetInstance().RegisterCountDown(
                remain,
                OnSignCountDownUpdate,
                OnSignCountEnd,
                CountDownManager.TimeChangeType.Second,
                0f,
                CountDownManager.TimeType.GameClientTime,
                CountDownManager.TimeTrendType.Down);
            // Writes the label at once instead of waiting for the first tick.
            OnSignCountDownUpdate(remain);
        }
    }


    /// 倒计时更新
    void OnSignCountDownUpdate(float remainTime)
    {
        if (mCountDownlab == null)
        {
            return;
        }

        // The label shows the status prefix followed by the remaining time formatted by
        // CountDownManager.
        mCountDownlab.text = ttiems + T3GameClient.Singleton<CountDownManager>.GetInstance().GetSecondMinuteHourStr(remainTime);
    }

    /// 倒计时结束
    void OnSignCountEnd()
    {
        // 随机在3秒内请求战的列表
        float cd = UnityEngine.Random.Range(0f, 3.0f);
        // Registers a one-shot countdown on Unity time with no tick callback that calls
        // SendBattleList after a random delay between 0 and 3 seconds.
        T3GameClient.Singleton<CountDownManager>.GetInstance().RegisterCountDown(
            cd,
            null,
            T3GameClient.Singleton<IMBattleManager>.GetInstance().SendBattleList,
            CountDownManager.TimeChangeType.Second,
            0f,
            CountDownManager.TimeType.UnityEngineTime,
            CountDownManager.TimeTrendType.Down);
    }

    /// 刷新所有的报名信息
    void FlushAllApply(UInt64 battleid)
    {
        if (mAllCamp == null)
        {
            return;
        }

        PBGuildSummary myGuild = T3GameClient.Singleton<GuildManager>.GetInstance().m_MyGuildSummary;
        // Without a guild summary the id is 0, which matches only an apply entry whose imId is 0.
        UInt64 myGuildId = (myGuild == null) ? 0 : myGuild.guild_id;

        IMBattleApplyInfo mybattle = null;
        IMBattleApplyInfo[] applyInfos = null;
        // An unknown battle id leaves applyInfos null, so len is 0, every clan row is removed and
        // the own-guild row is cleared.
        IMBattleManager.CIMBattle battle = T3GameClient.Singleton<IMBattleManager>.GetInstance().GetBattle(battleid);
        if (battle != null)
        {
            applyInfos = battle.mApplyInfos;
        }

        int len = (applyInfos == null) ? 0 : applyInfos.Length;
        int index = 0;
        for (int i = 0; i < len; i++)
        {
            if (applyInfos[i] == null)
            {
                continue;
            }


            // The own entry is found by matching imId against the guild id; it is still listed
            // with the others, and if several match, the last one wins.
            if (applyInfos[i].imId == myGuildId)
            {
                mybattle = applyInfos[i];
            }


            // Same slot reuse as FlushAllBattle: reuse the slot if present, append otherwise, skip
            // on failure without advancing index.
            UIClanItem item = mAllCamp.GetElmBySlot(index) as UIClanItem;
            if (null == item)
            {
                item = mAllCamp.AddElmToList<UIClanItem>();
            }
            if (null == item)
            {
                continue;
            }

            item.Index = index;
            // The rank shown comes from the entry's own index field, not from the row's Index.
            item.Flush(applyInfos[i]);


            index++;
        }

        for (int j = mAllCamp.GetCount() - 1; j >= index; j--)
        {
            mAllCamp.RemoveElmBySlot(j);
        }

        // Cleared when the guild has no entry, so values from a previously selected battle do not
        // remain.
        if (mMyClan != null)
        {
            if (mybattle == null)
            {
                mMyClan.Clear();
            }
            else
            {
                mMyClan.Flush(mybattle);
            }
        }
    }

    // 报名更新
    public void OnBiddingOk(string IdKey, int apply)
    {
        // Null or empty IdKey, or an apply of zero or less, sends nothing.
        if (IdKey == null || IdKey == string.Empty || apply <= 0)
        {
            return;
        }

        UInt64 id = 0;
        try
        {
            // Convert.ToUInt64 throws on non-numeric, negative or too-large text such as "abc" or
            // "-1"; any exception ends the call without sending.
            id = Convert.ToUInt64(IdKey);
        }
        catch (Exception)
        {
            return;
        }

        // The amount is passed first, then the parsed battle id.
        T3GameClient.Singleton<IMBattleManager>.GetInstance().SendApply(apply, id);
    }
}

//====================================================================================================================
class UIBattleInfo : EXUIListItemTest
{
    // 成员
    IMBattleInfo mbattleInfo; //战的信息

    /// <summary>
    /// Slot position set by FlushAllBattle; shown as Index + 1 and sent back through mClicked when
    /// the tab is clicked.
    /// </summary>
    public int Index; // 索引值，相对当前列表而言
    public Common.ByteDelegate mClicked; // 点击事件

    /// <summary>
    /// Static, so one highlighted row is tracked across every UIBattleInfo instance.
    /// </summary>
    static UIBattleInfo mSelectItem = null;

    ExUIButton mBtnApply; // 入场/报名按钮
    UILabel mLabIndex; // 战项的索引文本
    ExUIRichLabel mLabName; // 战的名字文本＋联盟名字
    ExUITab mTab;
    UnityEngine.GameObject mSelectObj; // 选中效果对象

    // 构造
    public UIBattleInfo()
    {
    }

    public override void Release()
    {
        if (mBtnApply != null)
        {
            mBtnApply.OnButtonClick = null;
        }
        mBtnApply = null;
        mLabName = null;
        mLabIndex = null;
        mbattleInfo = null;
        mSelectObj = null;
    }

    // 初始化
    public override void Init(UnityEngine.GameObject obj)
    {
        base.Init(obj);
        if (null == obj)
        {
            return;
        }

        mBtnApply = ObjectCommon.GetChildExUIButton(obj, "btn");
        if (null != mBtnApply)
        {
            mBtnApply.OnButtonClick = OnBtnApplyClicked;
        }

        mLabIndex = ObjectCommon.GetChildUILabel(obj, "l0");
        mLabName = ObjectCommon.GetChildExUIRichLabel(obj, "l1");

        // The tab component sits on the row's root object, and its click goes to OnTabClicked.
        mTab = obj.GetComponent<ExUITab>();
        if(null != mTab)
        {
            mTab.OnClickHandler = OnTabClicked;
        }

        mSelectObj = ObjectCommon.GetChild(obj, "select", false);
        if (mSelectObj != null)
        {
            // Rows start without the highlight until OnSelected.
            mSelectObj.SetActive(false);
        }
    }

    // 刷新
    public void Flush(IMBattleInfo battleInfo)
    {
        if (battleInfo == null)
        {
            return;
        }

        // Data is stored before the mObj check, so GetBattleInfo and the button handler see it
        // even without a game object.
        mbattleInfo = battleInfo;
        if (null == mObj)
        {
            return;
        }

        // Reused rows are reactivated here.
        if (!mObj.activeSelf)
        {
            mObj.SetActive(true);
        }

        // 刷新序号
        if (null != mLabIndex)
        {
            mLabIndex.text = System.Convert.ToString(Index + 1);
        }

        // 刷能战+战名字
        if (null != mLabName)
        {
            if (string.IsNullOrEmpty(battleInfo.lordImName))
            {
                mLabName.text = battleInfo.showName;
            }
            else
            {
                // With a lord name the text becomes showName, then in the TipNameLv5 style the
                // LeftMB string, lordImName and the RightMB string, followed by a newline.
                mLabName.text = string.Format(
                                    "{0}<S=TipNameLv5>{1}{2}{3}</S>\n",
                                    battleInfo.showName,
                                    GalsaTix.StringManagerParser.instance().GetStaticStringVal("LeftMB"),
                                    battleInfo.lordImName,
                                    GalsaTix.StringManagerParser.instance().GetStaticStringVal("RightMB"));
            }
        }

        // 刷新申请状态
        if (mBtnApply != null)
        {
            // Values not listed leave the caption set by an earlier Flush.
            switch (mbattleInfo.battleProg)
            {
                case 3:
                    mBtnApply.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("imdrewback");
                    break;
                case 4:
                    mBtnApply.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("iminvalid");
                    break;
                case 0:
                    mBtnApply.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("imapply");
                    break;
                case 2:
                    mBtnApply.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("impvp");
                    break;
                case 1:
                    mBtnApply.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("imwait");
                    break;
                default: break;
            }
        }
    }

    // 报名
    void Apply()
    {
        // Only reached from OnBtnApplyClicked after its null check. Builds the bidding_panel
        // arguments: show name, the first apply entry's amount or "0", a constant "0", and the
        // battle id. Example: id 12 whose first entry applied 500 gives [name, "500", "0", "12"].
        List<string> ids = new List<string>();
        ids.Add(mbattleInfo.showName);
        IMBattleManager.CIMBattle battle = T3GameClient.Singleton<IMBattleManager>.GetInstance().GetBattle(mbattleInfo.battleId);

        if (null == battle || null == battle.mApplyInfos || battle.mApplyInfos.Length < 1 || null == battle.mApplyInfos[0])
        {
            ids.Add("0");
        }
        else
        {
            ids.Add(battle.mApplyInfos[0].apply.ToString());
        }
        ids.Add("0");
        ids.Add(mbattleInfo.battleId.ToString());
        GameUIManager.instance.ShowWindow("bidding_panel", true, ids);
    }

    // 入场
    void JoinPVP()
    {
        if (mbattleInfo == null)
        {
            return;
        }

        T3GameClient.Singleton<IMBattleManager>.GetInstance().SendJoin(mbattleInfo.battleId);
    }

    // 点击按钮
    void OnBtnApplyClicked()
    {
        if (mbattleInfo == null)
        {
            return;
        }

        // Only battleProg 0 (Apply) and 2 (JoinPVP) act on a click; every other value does
        // nothing.
        switch (mbattleInfo.battleProg)
        {
            case 3:
            case 4: break;
            case 0: Apply(); break;
            case 2: JoinPVP(); break;
            case 1: break;
            default: break;
        }
    }

    // 获取数据
    public IMBattleInfo GetBattleInfo()
    {
        return mbattleInfo;
    }

    // 取消选中
    public void OnUnselectd()
    {
        // Clears the shared static selection as well as this row's tab press and highlight.
        mSelectItem = null;

        if(mTab != null)
        {
            mTab.pressed = false;
        }

        if (null != mSelectObj)
        {
            mSelectObj.SetActive(false);
        }
    }

    // 选中效果
    public void OnSelected()
    {
        // The previously highlighted row is unselected first, then this row becomes the static
        // selection.
        if (mSelectItem != null)
        {
            mSelectItem.OnUnselectd();
        }

        mSelectItem = this;

        if (null != mSelectObj)
        {
            mSelectObj.SetActive(true);
        }
    }

    // 点击事件
    void OnTabClicked(ExUIWidget sender)
    {
        if (mClicked != null)
        {
            // Index is cast to byte for the delegate, and the panel resolves the row again from
            // that value.
            mClicked((byte)Index);
        }
    }
}

//====================================================================================================================
class UIClanItem : EXUIListItemTest
{
    // 自己联盟的信息
    IMBattleApplyInfo mBattleApplyInfo;

    UILabel mLabeRank; // 目前排行
    UILabel mLabApply;	// 目前报名
    UILabel mLabName; // 联盟名字
    Color mCurLabelColor;
    /// <summary>
    /// Slot position set by FlushAllApply; the displayed rank uses the entry's index instead.
    /// </summary>
    public int Index;

    /// <summary>
    /// 构造
    /// </summary>
    public UIClanItem()
    {

    }

    public override void Release()
    {
        mBattleApplyInfo = null;

        mLabeRank = null;
        mLabApply = null;
        mLabName = null;

        // Base Release runs after this row's fields are dropped.
        base.Release();
    }

    /// <summary>
    /// 初始化
    /// </summary>
    /// <param name="obj"></param>
    public override void Init(UnityEngine.GameObject obj)
    {
        base.Init(obj);

        if (null == obj)
        {
            return;
        }

        mLabeRank = ObjectCommon.GetChildUILabel(obj, "l0");
        mLabName = ObjectCommon.GetChildUILabel(obj, "l1");
        mLabApply = ObjectCommon.GetChildUILabel(obj, "l2");
    }

    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        // 刷新排行
        if (null != mLabeRank)
        {
            // Clear only blanks the texts; the object stays active and the stored entry is kept.
            mLabeRank.text = string.Empty;
        }

        // 刷新名字
        if (null != mLabName)
        {
            mLabName.text = string.Empty;
        }

        // 刷新报名价格
        if (null != mLabApply)
        {
            mLabApply.text = string.Empty;
        }
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    public void Flush(IMBattleApplyInfo applyInfo)
    {
        if (applyInfo == null)
        {
            return;
        }

        // The entry is stored before the mObj check, as in UIBattleInfo.Flush.
        mBattleApplyInfo = applyInfo;

        if (null == mObj)
        {
            return;
        }

        if (!mObj.activeSelf)
        {
            mObj.SetActive(true);
        }

        // 刷新排行
        if (null != mLabeRank)
        {
            // The zero-based index is shown one-based: index 0 displays "1".
            mLabeRank.text = (mBattleApplyInfo.index + 1).ToString();
        }

        // 刷新名字
        if (null != mLabName)
        {
            mLabName.text = mBattleApplyInfo.iuName;
        }

        // 刷新报名价格
        if (null != mLabApply)
        {
            mLabApply.text = mBattleApplyInfo.apply.ToString();
        }
    }
}
