/*
 * Shows one day of the monthly sign-in list, taking entry mIndex of the shared
 * SignInItemListViewDataManager list and hiding itself when that entry is missing. OnInitItem
 * reads the day's sign state from the welfare manager into status. SetAward then draws the reward,
 * and SetStatus uses the state to set the tag, the action button, the glow and the two masks.
 * Clicking the button signs in, re-claims or opens a paid re-sign confirmation, depending on
 * status, and otherwise shows the item tooltip. Clicking the reward icon does the same, except
 * that a missed day only shows the tooltip. Both click paths first store the cell's index in the
 * shared manager.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// 签到系统的ListView单元格
/// </summary>
internal class SignInItem : UIListItem
{
    private UIDynamicEffect m_DynamicEffect;        //签到领取处的旋转提示特效
    Vector3 tempTest;
    //==============
    int id,status;
    /// <summary>
    /// This mask is shown for signed or expired days.
    /// </summary>
    private GameObject m_MaskGo;            //遮罩
    /// <summary>
    /// This mask is shown only for CAN_NOT_SIGN days.
    /// </summary>
    private GameObject m_MaskGo1;            //遮罩
    //-------------- 
    //============
    //===
    private UISprite    m_TagSprite;                //标签
    private UILabel     m_TagLabel;                 //标签
    //==
    private GameObject  m_AlreadyGetGo;             //已经领取Go
    private UIGameItemEx2 m_AwardItemEx;            //奖励道具外形
    //------------------
    private ZentaRix.PBMonthsignReward m_Data;       //数据
    //--
    UIButton mGetBtn;                               //领取按钮
    UISprite mGetTagSprite;
    UILabel mGetLabel;
    //---------------------------------------------------------------------
    void Awake()
    {
        // The button, mGetTagSprite and mGetLabel all live under the child "tag_get", and
        // SetGetStatus gives them one sprite name.
        mGetBtn = ObjectCommon.GetChildUIButton(gameObject , "tag_get");
        if ( null != mGetBtn )
        {
            EventDelegate.Add(mGetBtn.onClick, OnGetClick);
        }
        mGetTagSprite = ObjectCommon.GetChildUISprite(gameObject, "tag_get");
        mGetLabel = ObjectCommon.GetChildUILabel(gameObject , "tag_get/l0");
        if ( null != mGetLabel )
        {
            mGetLabel.text = string.Empty;
        }
        //----
        m_DynamicEffect = ObjectCommon.GetChildComponent<UIDynamicEffect>(gameObject , "effect");
        //--------------
        m_AlreadyGetGo = ObjectCommon.GetChild(gameObject,"ss2",false);
        if ( null != m_AlreadyGetGo )
        {
            m_AlreadyGetGo.SetActive(false);
        }
        //------------------
        m_AwardItemEx = ObjectCommon.AddChildComponent<UIGameItemEx2>(gameObject , "it");
        if ( null != m_AwardItemEx )
        {
            m_AwardItemEx.SetOnClicked(OnClickHandler);
        }
        //============================
        m_MaskGo = ObjectCommon.GetChild(gameObject , "black" , false);
        if ( null != m_MaskGo )
        {
            // Both masks start hidden until SetStatus applies the day's state.
            m_MaskGo.SetActive(false);
        }
        m_MaskGo1 = ObjectCommon.GetChild(gameObject, "black1", false);
        if (null != m_MaskGo1)
        {
            m_MaskGo1.SetActive(false);
        }
        //==============
        m_TagSprite = ObjectCommon.GetChildUISprite(gameObject , "tag_tl");
        if ( null != m_TagSprite )
        {
            m_TagLabel = ObjectCommon.GetChildUILabel(m_TagSprite.gameObject , "l0");
            if ( null != m_TagLabel )
                m_TagLabel.text = string.Empty;
        }
    }
    //---------------------------------------------------------------------
    public override void OnInitItem()
    {
        //---
        //将数据保存到私有变量
        List<ZentaRix.PBMonthsignReward> list = T3GameClient.Singleton<SignInItemListViewDataManager>.GetInstance().m_ListViewDataList;
        if (null == list)
        {
            // The cell hides itself when the list is missing, the index is out of range or the
            // entry is null.
            gameObject.SetActive(false);
            return;
        }

        if (mIndex > -1 && mIndex < list.Count)
        {
            m_Data = list[mIndex];
            if (null == m_Data)
            {
                gameObject.SetActive(false);
                return;
            }
            //-------------
        }
        else
        {
            gameObject.SetActive(false);
            return;
        }


        id = m_Data.id;
        //--------------
        status = T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().GetDailySignStatusById(id);
        //--------------
        SetAward();
        //---------------
        SetStatus(status);
    }
    //---------------------------------
    private void SetStatus(int id)
    {
        SetTagStatus();

        SetGetStatus();

        // The glow is shown and played only for days that can be signed right now.
        SetGetEffect(status == (int)SIGN_STATE.HAS_CAN_SIGN);
        //--------
        if ( null != m_AlreadyGetGo )
        {
            //----
            m_AlreadyGetGo.SetActive(status == (int)SIGN_STATE.SIGNED || status == (int)SIGN_STATE.OUT_OF_DATE);
        }
        //--------------
        if ( null != m_MaskGo )
        {
            m_MaskGo.SetActive(status == (int)SIGN_STATE.SIGNED || status == (int)SIGN_STATE.OUT_OF_DATE);
        }
        if ( null != m_MaskGo1 )
        {
            m_MaskGo1.SetActive(status == (int)SIGN_STATE.CAN_NOT_SIGN);
        }
    }
    //-------------------------------
    private void SetAward()
    {
        if (m_Data == null)
        {
            return;
        }
        BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(m_Data.sheet);
        if ( null != sheet && null != m_AwardItemEx )
        {
            m_AwardItemEx.SetSheet(sheet, m_Data.quantity, true);
        }
    }
    //-------------------------------
    //-------------------------------
    /// <summary>
    /// 设置签到获取是否播放特效
    /// </summary>
    /// <param name="boo"></param>
    private void SetGetEffect(bool boo)
    {
        if ( null != m_DynamicEffect )
        {
            m_DynamicEffect.gameObject.SetActive(boo);
            if (boo)
            {
                m_DynamicEffect.OnPlay();
            }
        }
    }
    //---------------------------------------------------------------------
    /// <summary>
    /// 设置标签状态
    /// </summary>
    private void SetTagStatus()
    {
        string spriteName = string.Empty;
        string labelStr = string.Empty;
        // The VIP tag takes precedence over the day tag, and with neither, the sprite and text are
        // cleared. The day tag shows id + 1, so id 6 reads 7.
        if (m_Data.vip > 0)
        {
            spriteName = T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().vip_sprite;
            labelStr = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SignInVipTag") , m_Data.vip.ToString());
        }
        else if (m_Data.isdaytag)
        {
            spriteName = T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().daytag_sprite;
            labelStr = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("SignInDayTag") , (m_Data.id + 1).ToString());
        }
        else
        {
            spriteName = string.Empty;
            labelStr = string.Empty;
        }
        if ( null != m_TagSprite )
        {
            m_TagSprite.spriteName = spriteName;
        }
        if ( null != m_TagLabel )
        {
            m_TagLabel.text = labelStr;
        }
    }

    private void SetGetStatus()
    {
        string labelSpiteName = string.Empty;
        string labelStr  = string.Empty;
        // HAS_NOT_SIGN shows the re-sign look, while CAN_RESIGN and HAS_CAN_SIGN show the claim
        // look. Every other state hides the button and leaves sprite and text empty.
        if (status == (int)SIGN_STATE.HAS_NOT_SIGN)
        {
            labelSpiteName = T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().buqian_sprite;
            labelStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal("ReSignIn");
            if ( null != mGetBtn)
            {
                mGetBtn.gameObject.SetActive(true);
            }
        }
        else if (status == (int)SIGN_STATE.CAN_RESIGN || status == (int)SIGN_STATE.HAS_CAN_SIGN)
        {
            labelSpiteName = T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().lingqu_sprite;
            labelStr = GalsaTix.StringManagerParser.instance().GetStaticStringVal("reward");
            if (null != mGetBtn)
            {
                mGetBtn.gameObject.SetActive(true);
            }
        }
        else
        {
            if ( null != mGetBtn )
            {
                mGetBtn.gameObject.SetActive(false);
            }
        }
        if ( null != mGetTagSprite )
        {
            mGetTagSprite.spriteName = labelSpiteName;
        }
        if (null != mGetBtn)
        {
            // All four button states use one sprite, so hovering or pressing never swaps the
            // picture away from the state's sprite.
            mGetBtn.normalSprite = labelSpiteName;
            mGetBtn.hoverSprite = labelSpiteName;
            mGetBtn.pressedSprite = labelSpiteName;
            mGetBtn.disabledSprite = labelSpiteName;
        }
        if ( null != mGetLabel )
        {
            mGetLabel.text =labelStr;
        }
    }
    //----------------------------------------
    void OnGetClick()
    {
        // The index is stored before the null check, so it is updated even when nothing else
        // happens.
        T3GameClient.Singleton<SignInItemListViewDataManager>.GetInstance().mIndex = mIndex;

        if (null == m_Data)
        {
            return;
        }
        // HAS_CAN_SIGN signs in, CAN_RESIGN re-claims and HAS_NOT_SIGN asks the player to pay for
        // a re-sign. Any other state shows the reward tooltip.
        switch (status)
        {
            //------------
            case (int)SIGN_STATE.HAS_CAN_SIGN:
                //------------
                LorvoNor.MsgWelfare.SendDailySign(m_Data.id);
                break;

            case (int)SIGN_STATE.CAN_RESIGN:
                //-----------
                LorvoNor.MsgWelfare.SendDailySignReget(m_Data.id);
                break;

            case (int)SIGN_STATE.HAS_NOT_SIGN:
                ToReSign();
                break;

            default:
                ShowTip();
                break;
        }
    }
    //------------
    /// <summary>
    /// 显示提示信息
    /// </summary>
    void ShowTip()
    {
        if ( null == m_Data )
        {
            return;
        }
        BellaZo.ItemSheet sheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(m_Data.sheet);
        // No tooltip appears when the sheet or its id is missing.
        if ( null == sheet || sheet.sheetID == null)
        {
            return;
        }
        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
    }
    //============================
    void ToReSign()
    {
        // The cost item is the welfare manager's re-sign cost sheet. If that sheet can't be found,
        // no confirmation opens.
        BellaZo.ItemSheet itemsheet = T3GameClient.Singleton<SheetManager>.GetInstance().GetItemSheet(T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().m_DailySignCostSheet);
        if (null == itemsheet)
        {
            return;
        }
        string icon = string.Empty;
        //------------
        switch ((Common.TItemType)itemsheet.m_ItemType)
        {
            case Common.TItemType.BeginMoney:
            case Common.TItemType.UnboundMoney:
                icon = "<I=1,34,34>#ui_icon_1:tongqian</I>";
                break;

            case Common.TItemType.BoundYuanbao:
                icon = "<I=1,34,34>#ui_icon_1:jinyuanbao</I>";
                break;
            case Common.TItemType.UnboundYuanbao:
                icon = "<I=1,34,34>#ui_icon_1:xianyu</I>";
                break;
        }
        //----------
        T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords =
            string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("ReSignInCost") , T3GameClient.Singleton<T3GameClient.WelfareManager>.GetInstance().m_DailySignCostNum , icon);

        T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = SendReSignInRequest;
        GameUIManager.instance.ShowWindow("affirm_panel" , true, null, null);
    }
    //----
    void SendReSignInRequest()
    {
        // The request uses m_Data as it stands when the player confirms.
        LorvoNor.MsgWelfare.SendDailyResign(m_Data.id);
    }

    void OnClickHandler(UIGameItemEx2 obj)
    {
        T3GameClient.Singleton<SignInItemListViewDataManager>.GetInstance().mIndex = mIndex;

        if (null == m_Data)
        {
            return;
        }

        // A missed day clicked through the icon shows the tooltip instead of opening the paid
        // re-sign prompt.
        if (status == (int)SIGN_STATE.HAS_NOT_SIGN)
        {
            ShowTip();
            return;
        }

        // Other states take the same path as the button.
        OnGetClick();
    }
    //---------------------------------
    public override void Clear()
    {
        base.Clear();
    }
    //---------------------------------
    void OnDestroy()
    {
        // References are dropped and the reward item component is cleared when the cell is
        // destroyed.
        m_DynamicEffect = null;
        m_MaskGo = null;
        m_MaskGo1 = null;
        //--
        m_TagSprite = null;
        m_TagLabel = null;
        m_AlreadyGetGo = null;
        if ( null != m_AwardItemEx )
        {
            m_AwardItemEx.Clear();
            m_AwardItemEx = null;
        }
        m_Data = null;
        mGetBtn = null;
        mGetTagSprite = null;
        mGetLabel = null;
    }
}
