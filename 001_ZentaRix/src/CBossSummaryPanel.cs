/*
 * Shows the world boss settlement window. OnShow accepts a world boss result notice, and
 * ShowBattleSummary stores its result items in BossSummaryManager before asking the list view for
 * one BossSummaryItem per entry, so the rows read that stored list. It also sets the title sprite
 * from the result type and fills or hides the lucky-award and own-damage blocks. The leave button
 * leaves the dungeon and closes the panel, but only after a delay measured from when the panel was
 * shown.
 */
using UnityEngine;

public class CBossSummaryPanel : GameUIPanelBase
{
    private UIListView m_UIListView;// 参与玩家列表
    private UISprite m_Title;
    /// <summary>
    /// Holds the Time.time of the last OnShow call that got a parameter. OnClickLeaveDg measures
    /// the leave delay from this value.
    /// </summary>
    private float mLeaveTime;
    /// <summary>
    /// The lucky-award and own-result blocks are filled in Awake and set to null in OnRemove.
    /// </summary>
    private SummaryInfo m_MySummary = new SummaryInfo();
    private SummaryInfo m_LuckySummary = new SummaryInfo();

    private void Awake()
    {
        GameObject windowRoot = ObjectCommon.GetChild(this.gameObject, "Anchor/window");
        if (windowRoot != null)
        {
            m_MySummary.m_Obj = ObjectCommon.GetChild(windowRoot, "mine");
            m_MySummary.m_Name = ObjectCommon.GetChildUILabel(windowRoot, "mine/l0");
            m_MySummary.m_Hurt = ObjectCommon.GetChildUILabel(windowRoot, "mine/l1");
            m_MySummary.m_AwardValue2 = ObjectCommon.GetChildUILabel(windowRoot, "mine/l3");
            m_MySummary.m_Award2 = ObjectCommon.GetChildUISprite(windowRoot, "mine/img1");

            m_LuckySummary.m_Obj = ObjectCommon.GetChild(windowRoot, "lucky");
            m_LuckySummary.m_Name = ObjectCommon.GetChildUILabel(windowRoot, "lucky/l0");
            m_LuckySummary.m_Hurt = ObjectCommon.GetChildUILabel(windowRoot, "lucky/l1");
            m_LuckySummary.m_AwardValue2 = ObjectCommon.GetChildUILabel(windowRoot, "lucky/l3");
            m_LuckySummary.m_Award2 = ObjectCommon.GetChildUISprite(windowRoot, "lucky/img1");

            m_UIListView = ObjectCommon.GetChildUIListView(windowRoot, "listview/ListView");
            m_Title = ObjectCommon.GetChildUISprite(windowRoot, "title0");
        }
        UIButton button = ObjectCommon.GetChildUIButton(windowRoot, "b1");
        if (button != null)
        {
            EventDelegate.Set(button.onClick, new EventDelegate.Callback(OnClickLeaveDg));
        }
    }

    /// <summary>
    /// 打开当前界面调用
    /// </summary>
    /// <param name="showParam"></param>
    public override void OnShow(object showParam = null)
    {
        if (showParam == null)
        {
            return;
        }

        // The timer is reset for any non-null parameter, even one that is not a world boss notice.
        mLeaveTime = Time.time;
        // 只处理世界BOSS结算界面
        ZentaRix.PBMsgWorldBossResultNotice response = showParam as ZentaRix.PBMsgWorldBossResultNotice;
        if (response != null)
        {
            ShowBattleSummary(response);
            return;
        }

    }

    /// <summary>
    /// 关闭当前界面调用
    /// </summary>
    public override void OnClose()
    {

    }

    /// <summary>
    /// Groups the root object and the four widgets of one summary block, so the lucky and own
    /// blocks share one layout.
    /// </summary>
    private class SummaryInfo
    {
        public GameObject m_Obj;
        public UILabel m_Name;
        public UILabel m_Hurt;
        public UISprite m_Award2;
        public UILabel m_AwardValue2;
    }

    /// <summary>
    /// 战斗结算列表,世界BOSS
    /// </summary>
    /// <param name="response"></param>
    private void ShowBattleSummary(ZentaRix.PBMsgWorldBossResultNotice response)
    {
        if ( response == null || response.result_item == null )
            return;

        if (m_UIListView == null)
        {
            return;
        }
        // Clearing first keeps rows from a previous notice out of the new list.
        m_UIListView.Clear();

        // The rows read this stored list in OnInitItem, so it is set before they are added.
        T3GameClient.Singleton<BossSummaryManager>.GetInstance().SetWorldBossResult(response.result_item);
        int count = response.result_item.Count;

        m_UIListView.AddItem<BossSummaryItem>(count, false);
        if (m_Title != null)
        {
            // A result type of 1 and a result type of 0 pick different title sprites. Any other
            // value keeps the current sprite but still resizes it.
            if (response.result_ty == 1)
            {
                m_Title.spriteName = "shengli";
            }
            else if(response.result_ty == 0)
            {
                m_Title.spriteName = "shibai";
            }
            // Resizes the title sprite to the native size of its new image.
            m_Title.MakePixelPerfect();
        }
        // 幸运奖励
        if (m_LuckySummary != null)
        {
            // A missing lucky entry hides the whole lucky block instead of leaving text from an
            // earlier show.
            if (response.result_luck != null)
            {
                if (m_LuckySummary.m_Obj != null)
                {
                    m_LuckySummary.m_Obj.SetActive(true);
                }
                if (m_LuckySummary.m_Name != null)
                {
                    m_LuckySummary.m_Name.text = response.result_luck.item_name;
                }
                if (m_LuckySummary.m_Hurt != null)
                {
                    m_LuckySummary.m_Hurt.text = string.Format("{0}({1}%)", response.result_luck.item_damge, response.result_luck.item_percent);
                }
                if (m_LuckySummary.m_AwardValue2 != null)
                {
                    m_LuckySummary.m_AwardValue2.text = response.result_luck.item_money.ToString();
                }
                if (m_LuckySummary.m_Award2 != null)
                {
                    m_LuckySummary.m_Award2.spriteName = "tongqian";
                }
            }
            else
            {
                if (m_LuckySummary.m_Obj != null)
                {
                    m_LuckySummary.m_Obj.SetActive(false);
                }
            }
        }

        // 个人伤害
        if (m_MySummary != null)
        {
            // Same handling for the player's own result: fill and show it, or hide the block when
            // absent.
            if (response.result_mine != null)
            {
                if (m_MySummary.m_Obj != null)
                {
                    m_MySummary.m_Obj.SetActive(true);
                }
                if (m_MySummary.m_Name != null)
                {
                    m_MySummary.m_Name.text = response.result_mine.item_name;
                }
                if (m_MySummary.m_Hurt != null)
                {
                    m_MySummary.m_Hurt.text = string.Format("{0}({1}%)", response.result_mine.item_damge, response.result_mine.item_percent);
                }
                if (m_MySummary.m_AwardValue2 != null)
                {
                    m_MySummary.m_AwardValue2.text = response.result_mine.item_money.ToString();
                }
                if (m_MySummary.m_Award2 != null)
                {
                    m_MySummary.m_Award2.spriteName = "tongqian";
                }
            }
            else
            {
                if (m_MySummary.m_Obj != null)
                {
                    m_MySummary.m_Obj.SetActive(false);
                }
            }
        }
    }

    /// <summary>
    /// PVP BOSS战结算  暂时放弃
    /// </summary>
    private void ShowBattleSummary()
    {
    }

    /// <summary>
    /// 点击离开副本
    /// </summary>
    private void OnClickLeaveDg()
    {
        // 离开副本指令时间间隔
        if (Time.time - mLeaveTime < xyjClient.Setting.MeleeSummaryTime)
        {
            return;
        }
        // Leaves the dungeon first, then closes this panel by its window name.
        T3GameClient.Singleton<T3GameClient.DungeonManager>.GetInstance().LeaveDungeon();
        // 关闭回调
        GameUIManager.instance.CloseWindowToRollback("boss_summary_panel");
    }

    public override void OnRemove()
    {
        // After these references are dropped, ShowBattleSummary returns early on the null list
        // view.
        m_MySummary = null;
        m_LuckySummary = null;
        m_UIListView = null;
    }
}
