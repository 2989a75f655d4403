//==============================
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;

/// <summary>
/// Panel for the new-server sign-in rewards. Awake wraps each child "a0" to "a7" in a
/// NewerSignAwardItem, and FlushData pushes the welfare manager's reward list into those cells by
/// position. A GERefreshEightDays event triggers a refresh, and OnEnable runs one more flush if a
/// refresh arrived while the panel was inactive.
/// </summary>
public class NewServerActivityPanel : MonoBehaviour
{
    //=============
    List<NewerSignAwardItem> m_NewerSignAwardList;      //领奖单元格列表
    /// <summary>
    /// This is set when a refresh event arrives while the panel is inactive. OnEnable clears it and
    /// flushes again.
    /// </summary>
    private bool mRefreshFlag = false;
    //=============
    int m_MaxDays = 8;   //最大天数
    //---------------------------------------------------------------------
    void Awake()
    {
        if (m_NewerSignAwardList == null)
        {
            m_NewerSignAwardList = new List<NewerSignAwardItem>();
        }
        m_NewerSignAwardList.Clear();
        GameObject tempGo = null;
        //---------------------------
        NewerSignAwardItem temp;
        //-------------------------
        for (int i = 0; i < m_MaxDays; i++)
        {
            // Missing children are skipped, so cells are packed together. If "a2" were absent,
            // list slot 2 would hold "a3" and receive the third server entry.
            tempGo = ObjectCommon.GetChild(gameObject, "a" + i.ToString(), false);
            if (null != tempGo)
            {
                temp = new NewerSignAwardItem();
                if (temp != null)
                {
                    temp.Init(tempGo);
                    m_NewerSignAwardList.Add(temp);
                }
            }
        }
        //--------------------------
        Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GERefreshEightDays, OnRefreshEightDays);
        // The cells are filled once right away, after the refresh handler is registered.
        FlushData();
    }
    //---------------------------------------------------------------------
    void OnEnable()
    {
        if (mRefreshFlag)
        {
            mRefreshFlag = false;
            FlushData();
        }

        if ( null == m_NewerSignAwardList)
        {
            return;
        }
        // On enable, every cell restarts or stops its glow effect according to the status from its
        // last flush.
        for ( int i = 0; i < m_NewerSignAwardList.Count; i++ )
        {
            if (null != m_NewerSignAwardList[i])
            {
                m_NewerSignAwardList[i].OnEnable();
            }
        }
    }
    //---------------------------------
    void OnRefreshEightDays(ClientEvent evt)
    {
        // The flush runs in either case. The flag only adds a second flush on the next OnEnable.
        if (!gameObject.activeSelf)
        {
            mRefreshFlag = true;
        }
        FlushData();
    }
    //---------------------------------------------------------------------
    public void FlushData()
    {
        List<ZentaRix.PBNewersignReward> list = T3GameClient.Singleton<WelfareManager>.GetInstance().GetNewerSignAwardList();
        if ( null == m_NewerSignAwardList )
        {
            return;
        }
        for ( int i = 0; i < m_NewerSignAwardList.Count; i++ )
        {
            // The loop stops at the shorter of the two lists, so cells beyond the server list keep
            // their last state.
            if ( i >= list.Count )
            {
                break;
            }
            // Null cells or null entries are skipped, and those cells keep what they showed
            // before.
            if ( null != m_NewerSignAwardList[i] && null != list[i])
            {
                m_NewerSignAwardList[i].Flush(list[i]);
            }
        }
    }

    //---------------------------------------------------------------------
    public void Clear()
    {
    }
    //---------------------------------------------------------------------
    public void OnDestroy()
    {
        // The handler is unhooked with the same delegate used in Awake, then every cell is cleared
        // and the list is dropped.
        Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GERefreshEightDays, OnRefreshEightDays);
        if ( null != m_NewerSignAwardList )
        {
            for ( int i = 0; i < m_NewerSignAwardList.Count; i++ )
            {
                if ( null != m_NewerSignAwardList[i] )
                {
                    m_NewerSignAwardList[i].Clear();
                }
            }
            m_NewerSignAwardList.Clear();
            m_NewerSignAwardList = null;
        }
    }
}
//----------------------------------
/// <summary>
/// 新手签到单元格控制类
/// </summary>
internal class NewerSignAwardItem
{
    //-----------------------
    private GameObject      m_CacheGo;          //缓存Go
    /// <summary>
    /// The effect is shown and played only while the day is claimable.
    /// </summary>
    private UIDynamicEffect m_RoundEffect;      //获取状态框的旋转特效
    private string          m_SheetName;        //sheet的名称
    private int             m_Count;            //个数
    /// <summary>
    /// This is the day's server id. It serves both as the index into the reward list and as the bit
    /// in the claimed-days mask.
    /// </summary>
    private int             m_DaysIndex;        //第几天
    /// <summary>
    /// This label is shown whenever the claim button is hidden, and hidden while the button is
    /// shown.
    /// </summary>
    private UILabel         m_DropLabel;        //下落倒计时
    Vector3 tempTest;
    //---
    private UIGameItemEx2 m_AwardItemEx;    //道具外形
    private GameObject m_AlreadyGetGo;      //已经领取标识
    private GameObject m_MaskGo;            //遮罩
    /// <summary>
    /// The three states are Lock (day not yet reached), Unlock (reached but not claimed) and Geted
    /// (claimed).
    /// </summary>
    private eGetType   m_Status;            //状态
    //-----------------------
    private ZentaRix.PBNewersignReward m_Data;   //数据缓存
    //---------------------------------------------------------------------
    private enum eGetType
    {
        Lock = 0,
        Unlock,
        Geted,
    }
    //---------------------------------------------------------------------
    UIButton mGetAwardsBtn;                     //提取奖励按钮
    //---------------------------------------------------------------------
    public void Init(GameObject obj)
    {
        m_CacheGo = obj;
        if ( null == obj)
        {
            return;
        }
        //------
        m_RoundEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(obj, "effect");

        m_DropLabel = ObjectCommon.GetChildUILabel(obj , "l1");
        //------------------
        mGetAwardsBtn = ObjectCommon.GetChildUIButton(obj , "b1");
        if ( null != mGetAwardsBtn )
        {
            // Set replaces any earlier onClick handlers. The button and the item icon both lead to
            // OnClick.
            EventDelegate.Set(mGetAwardsBtn.onClick,
                delegate() { OnClick(null); }
                );
           // The button stays hidden until Flush finds the day claimable.
           mGetAwardsBtn.gameObject.SetActive(false);
        }
        //------------
        m_AlreadyGetGo = ObjectCommon.GetChild(obj , "ss2", false);
        if ( null != m_AlreadyGetGo )
        {
            m_AlreadyGetGo.SetActive(false);
        }
        //-------------
        m_AwardItemEx = ObjectCommon.AddChildComponent<UIGameItemEx2>(obj, "it");
        if ( null != m_AwardItemEx )
        {
            m_AwardItemEx.SetOnClicked(OnClick);
        }
        //--------
        m_MaskGo = ObjectCommon.GetChild(obj,"black",false);
        if ( null != m_MaskGo )
        {
            // The mask starts visible, and Flush then shows it only for claimed days.
            m_MaskGo.SetActive(true);
        }
    }
    //---------------------------------------------------------------------
    /// <summary>
    /// 响应点击事件
    /// </summary>
    /// <param name="obj"></param>
    void OnClick(UIGameItemEx2 obj)
    {
        if ( null == m_Data)
        {
            return;
        }
        BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(m_SheetName);
        // When the reward item's sheet can't be resolved, nothing happens, not even a claim.
        if ( null == sheet || sheet.sheetID == null)
        {
            return;
        }
        // A claimable day sends the claim for its id. Locked or claimed days just show the item's
        // tooltip.
        if ( m_Status == eGetType.Unlock )
        {
            LorvoNor.MsgWelfare.SendGetEightDaysAward(m_DaysIndex);
        }
        else
        {
            //----------
            T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
        }
    }
    //---------------------------------------------------------------------
    /// <summary>
    /// 设置领取按钮状态
    /// </summary>
    /// <param name="isUnLock"></param>
    private void SetBtnStatus(bool isUnLock)
    {
        if ( null != mGetAwardsBtn )
        {
            // The button and the countdown label are mutually exclusive.
            mGetAwardsBtn.gameObject.SetActive(isUnLock);
        }
        if ( null != m_DropLabel )
        {
            m_DropLabel.gameObject.SetActive(!isUnLock);
        }
    }
    //=========================================
    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="data"></param>
    public void Flush(ZentaRix.PBNewersignReward data)
    {
        // The cell is reset to the non-claimable look first, so an early return leaves the button
        // hidden and m_Status unchanged.
        SetBtnStatus(false);
        m_Data = data;
        if (null == m_Data)
        {
            return;
        }

        //--------------
        m_DaysIndex = m_Data.id;
        //-------------
        List<ZentaRix.PBNewersignReward> mList = T3GameClient.Singleton<WelfareManager>.GetInstance().GetNewerSignAwardList();
        // The entry's id is used as a list index to re-read the reward. Only the first item of its
        // item_list is displayed.
        if (mList.Count > 0 && mList.Count > m_DaysIndex && null != mList[m_DaysIndex].item_list)
        {
            ZentaRix.Item item = mList[m_DaysIndex].item_list[0];
            m_SheetName = item.sheet;
            m_Count = item.quantity;
        }
        else
        {
            return;
        }

        //-------------
        // 通过二进制的知道是否领取
        uint temp = (uint)(1) << m_DaysIndex;
        //--------------------
        if (  m_DaysIndex + 1 > (long) T3GameClient.Singleton<WelfareManager>.GetInstance().m_NewerSignDays )
        {
            //没有解锁
            m_Status = eGetType.Lock;
        }
        else if ((T3GameClient.Singleton<WelfareManager>.GetInstance().m_NewerSignStatus & temp) == 0)
        {
            //没有领取
            SetBtnStatus(true);
            m_Status = eGetType.Unlock;
        }
        else
        {
            //已经领取
            m_Status = eGetType.Geted;
        }
        //------- 
        if ( null != m_AlreadyGetGo)
        {
            m_AlreadyGetGo.SetActive(m_Status == eGetType.Geted);
        }
        //-----------
        if (null != m_MaskGo)
        {
            // Locked and claimable days show no mask; only claimed days are dimmed.
            m_MaskGo.SetActive(m_Status == eGetType.Geted);
        }
        //------
        BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(m_SheetName);
        //--------
        if ( null != m_AwardItemEx && !string.IsNullOrEmpty(m_SheetName))
        {
            m_AwardItemEx.SetSheet(sheet, m_Count, true);
        }
        //--------
        SetEffectPlay(m_Status == eGetType.Unlock);
    }
    //---------------------------------------------------------------------
    public void OnEnable()
    {
        // The glow is replayed from the status stored by the last Flush.
        SetEffectPlay(m_Status == eGetType.Unlock);
    }
    //按钮外的发光
    public void SetEffectPlay(bool boo)
    {
        if (null != m_RoundEffect)
        {
            m_RoundEffect.gameObject.SetActive(boo);
            if (boo)
            {
                m_RoundEffect.OnPlay();
            }
            else
            {
                m_RoundEffect.OnClose();
            }
        }
    }
    //---------------------------------------------------------------------
    /// <summary>
    /// 清理
    /// </summary>
    public void Clear()
    {
        // References are released and the item component is cleared, so the cell needs Init again
        // before further use.
        m_CacheGo = null;
        m_RoundEffect = null;
        m_SheetName = null;
        m_DropLabel = null;
        if (null != m_AwardItemEx)
        {
            m_AwardItemEx.Clear();
            m_AwardItemEx = null;
        }
        m_AlreadyGetGo = null;
        m_MaskGo = null;
        m_Data = null;
    }
    //---------------------------------------------------------------------
    //---------------------------------------------------------------------
}
