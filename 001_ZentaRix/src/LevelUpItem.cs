/*
 * Fills one row of the level-up reward list from entry mIndex of the shared
 * LevelUpListViewDataManager list. Awake caches the claim button, the level label, four reward
 * slots and an effect. OnInitItem then decides from the player's level whether the row is
 * claimable, writes the level text and lays the row's items onto the slots. Clicking the button
 * stores the row index in the manager and, when the row is claimable, sends a claim request for
 * the row's id.
 */
using System.Text;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// “等级提升“面板Item控制
/// </summary>
internal class LevelUpItem 
    : UIListItem
{
    /// <summary>
    /// This is the fixed count of reward slots. Awake looks for children named "it0" to "it3".
    /// </summary>
    private const int    m_AwardNum = 4;                          //单条可奖励数量
    //-------------------------------
    private StringBuilderEx m_StrBuilder = new StringBuilderEx();   //字符串构造器
    //-------------------------------
    private UILabel                 m_LevelTipLabel;               //标签
    private UIButton                m_GetBtn;                      //领取按钮
    //-------------------------------
    private UIGameItemEx2[]         m_AwardItemList = new UIGameItemEx2[m_AwardNum]; //道具列表
    private UIDynamicEffect         m_DynamicEffecet;               //动态特效
    //-------------------------------
    private ZentaRix.PBLevelRewardList m_Data;                       //数据源
    private List<ZentaRix.PBLevelRewardList> m_DataList;             //数据队列
    /// <summary>
    /// SetStatus sets this from the player's level, and it gates the claim request in
    /// OnButtonClicked.
    /// </summary>
    private bool                    m_CanGetAward = false;          //是否可以领取
    //---------------------------------------------------------------------
    void Awake()
    {
        m_GetBtn = ObjectCommon.GetChildUIButton(gameObject , "b1");
        if ( null != m_GetBtn )
        {
            EventDelegate.Add(m_GetBtn.onClick, OnButtonClicked);
        }

        //====
        m_LevelTipLabel = ObjectCommon.GetChildUILabel(gameObject , "l0");
        if ( null != m_LevelTipLabel )
        {
            m_LevelTipLabel.text = string.Empty;
        }

        //================
        for ( int i = 0;i < m_AwardNum; i++ )
        {
            // The builder is reused, so its length is reset before each name. For example, i = 2
            // gives "it2".
            m_StrBuilder.Length = 0;
            m_StrBuilder.AppendFormat("it{0}",i.ToString());
            UIGameItemEx2 item = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject , m_StrBuilder.ToString());
            if ( null != item )
            {
                m_AwardItemList[i] = item;
                // Slots start hidden, and only OnInitItem shows them, for rewards that exist.
                item.gameObject.SetActive(false);
            }
        }

        m_DynamicEffecet = ObjectCommon.GetChildComponent<UIDynamicEffect>(gameObject , "effect");
    }
    //---------------------------------------------------------------------
    void OnButtonClicked()
    {
        //程序内部判断
        bool canGetAward = true;
        // The index is recorded before any check, so the manager holds the last clicked row even
        // when no request goes out.
        T3GameClient.Singleton<LevelUpListViewDataManager>.GetInstance().m_Index = mIndex;
        if ( null != m_Data ) //等级和奖励判断
        {
            // The request is sent only when m_CanGetAward is true, meaning the player's level has
            // reached the row's level.
            if (m_CanGetAward == canGetAward)
            {
                //发送领取请求
                LorvoNor.MsgWelfare.SendGetLevelUpAward(m_Data.id);
            }
        }
    }
    //---------------------------------------------------------------------
    public override void OnInitItem()
    {

        m_DataList = T3GameClient.Singleton<LevelUpListViewDataManager>.GetInstance().m_ListViewDataList;
        // With no list, an index outside it or a null entry, the row keeps whatever it showed
        // before and no status is set.
        if (m_DataList == null)
        {
            return;
        }
        if (mIndex > -1 && mIndex < m_DataList.Count )
        {
            m_Data = m_DataList[mIndex];
            if (m_Data == null)
            {
                return;
            }
        }
        else
        {
            return;
        }
       SetStatus();

        //-------------------
        if ( null != m_LevelTipLabel )
        {
            // The row's level number is inserted into the localized "LevelUpLabel" format string.
            m_LevelTipLabel.text = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("LevelUpLabel"),m_Data.level);
        }
        //------------------
        for ( int i = 0;i < m_AwardNum; i++ )
        {
            // All slots are hidden first, so slots filled by an earlier call don't stay visible.
            if ( null != m_AwardItemList[i] )
            {
                m_AwardItemList[i].gameObject.SetActive(false);
            }
        }
        if ( null != m_Data.item_list )
        {
            // Rewards map onto slots by position: the first item fills "it0", the second fills
            // "it1", and so on.
            for ( int i = 0;i < m_Data.item_list.Count ; i++ )
            {
                string sheetName = m_Data.item_list[i].sheet;
                int quantity = m_Data.item_list[i].quantity;
                BellaZo.ItemSheet itemSheet =  T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(sheetName);
                if ( null != m_AwardItemList[i] )
                {
                    m_AwardItemList[i].gameObject.SetActive(true);
                    m_AwardItemList[i].SetSheet(itemSheet, quantity, true);
                }
            }
        }
    }
    //---------------------------------------------------------------------
    void SetStatus()
    {
        //等级
        T3GameClient.UserEntity userEntity = T3GameClient.Singleton<T3GameClient.EntityManager>.GetInstance().GetUserEntity();
        // The row is claimable once the player's level is at least the row's level. At level 30, a
        // level-30 row is claimable and a level-31 row is not.
        m_CanGetAward = userEntity.GetLevelValue() >= m_Data.level;
        if ( null != m_GetBtn )
        {
            //是否可以领取
            m_GetBtn.isEnabled = m_CanGetAward;
        }
        if ( null != m_DynamicEffecet )
        {
            // The effect object is left inactive here whether or not the row is claimable.
            m_DynamicEffecet.gameObject.SetActive(false);
            m_DynamicEffecet.OnPlay(-1);
        }
    }
    //---------------------------------------------------------------------
    public override void Clear()
    {
        base.Clear();
    }
    //---------------------------------------------------------------------
    void OnDestroy()
    {
        // When the row is destroyed, references are dropped and each reward slot component is
        // cleared.
        m_StrBuilder = null;
        m_LevelTipLabel = null;
        m_GetBtn = null;
        if (null != m_AwardItemList)
        {
            for (int i = 0; i < m_AwardItemList.Length; i++)
            {
                if (null != m_AwardItemList[i])
                    m_AwardItemList[i].Clear();
            }
            m_AwardItemList = null;
        }
        m_Data = null;
        m_DataList = null;
    }
}
