/*
 * Shows a progress bar that fills over the collect time held by QuestMgrEx. OnShow reads that time
 * and resets the bar and the elapsed counter. Update then adds Time.deltaTime every frame and sets
 * the bar to the elapsed fraction. When the time runs out, Update fires QuestMgrEx's load-complete
 * callback, sets the operation type back to Attack and asks the UI manager to close the panel.
 * OnClose calls DungeonManager.CollectInfo only when the operation type is still PickMaterial and
 * the dungeon collect flag is set. It then clears that flag and resets the type to Attack.
 */
using UnityEngine;
using Common;
using T3GameClient;

public class CCollectPanel : GameUIPanelBase
{
    private float m_DeltaTime;
    /// <summary>
    /// Compared against summed Time.deltaTime, so it is read in seconds.
    /// </summary>
    private int m_TotalTime;
    private UILabel m_Title;
    private UISlider m_Slider;
    private UISprite m_EventImg;

    //加载组件
    void Awake()
    {
        GameObject root = ObjectCommon.GetChild(gameObject, "Anchor/Window");
        if (null == root)
        {
            Debug.LogError("can't find win obj in CCollectPanel");
            return;
        }
        m_Title = ObjectCommon.GetChildUILabel(root, "title");
        m_Slider = ObjectCommon.GetChildComponent<UISlider>(root, "bar");
        m_EventImg = ObjectCommon.GetChildUISprite(root, "sign/Img0");
    }

    public override void OnShow(object showParam = null)
    {
        m_TotalTime = QuestMgrEx.GetInstance().mCollectTime;
        if (m_Slider != null)
        {
            m_Slider.value = 0;
        }
        InitUI();
        m_DeltaTime = 0;
    }

    private void InitUI()
    {
        if (m_Title != null)
        {
            m_Title.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal("Contiuneing");
        }
    }

    void Update()
    {
        m_DeltaTime += Time.deltaTime;
        if (m_Slider != null)
        {
            // Starts at full so a zero total time shows a finished bar instead of dividing by
            // zero. For example, 1.5 s elapsed of 3 s gives 0.5.
            float tempValue = 1;
            if (m_TotalTime != 0) {
                tempValue = m_DeltaTime / m_TotalTime;
            }

            // The bar value is still set after this branch, so on the last frame it can go past 1.
            // For example, 3.02 s of 3 s gives about 1.007.
            if (m_DeltaTime >= m_TotalTime)
            {
                if (QuestMgrEx.GetInstance().LoadCompleteEvent != null)
                {
                    QuestMgrEx.GetInstance().LoadCompleteEvent();
                }
                QuestMgrEx.GetInstance().OpType = TMoveToWorkType.Attack;
                GameUIManager.instance.CloseWindowToRollback("collect_panel");
            }

            m_Slider.value = tempValue;
        }
    }
    public override void OnRemove()
    {
        m_Title = null;
        m_Slider = null;
        this.m_EventImg = null;
        // Clears the shared callback so a later collect cannot fire a handler left over from this
        // panel.
        QuestMgrEx.GetInstance().LoadCompleteEvent = null;
    }

    public override void OnClose()
    {
        // Collection is reported only for a PickMaterial operation with the dungeon flag set. The
        // flag and the type are reset either way.
        if (QuestMgrEx.GetInstance().OpType == Common.TMoveToWorkType.PickMaterial)
        {
            if (DungeonManager.GetInstance().mIsCollot)
                DungeonManager.GetInstance().CollectInfo();
        }
        DungeonManager.GetInstance().mIsCollot = false;
        QuestMgrEx.GetInstance().OpType = Common.TMoveToWorkType.Attack;
    }
}
