/*
 * Renders one row of the charge list and starts a purchase from it. OnInitItem and the buy handler
 * each re-read ChargeManager's list and pick this row's entry by the inherited mIndex, so the row
 * never keeps its own ChargeInfo. A null list or an index outside the list leaves the row as it
 * was. Awake must run first to resolve the child widgets by path. flush then fills in the price,
 * the info and award text, the award group's visibility and the icon from one entry.
 */
using UnityEngine;
using System.Collections.Generic;
using BellaZo;

class ChargeItem : UIListItem
{
    /// <summary>
    /// Child widgets resolved once in Awake by path; any of them may be null when a path is
    /// missing, so every later use checks it first.
    /// </summary>
    UIButton mButton;
    UILabel mLabelPrice;
    UISprite mIcon;
    ExUIRichLabel mYuanBaoNum;
    ExUIRichLabel mAward;
    UILabel mChageInfo;
    UISprite mBack3;
    UISprite mImg;
	void Awake()
    {
        mButton = ObjectCommon.GetChildUIButton(gameObject, "btn0");
        if (mButton != null)
        {		
			// Set, unlike Add, replaces any handler already on onClick, so the buy handler is
			// never attached twice.
			EventDelegate.Set(mButton.onClick, OnBuyButtionClick);
        }
        mLabelPrice = ObjectCommon.GetChildUILabel(gameObject, "btn0/l");
        mIcon = ObjectCommon.GetChildUISprite(gameObject, "icon");
        mBack3 = ObjectCommon.GetChildUISprite(gameObject, "bg3");
        mImg = ObjectCommon.GetChildUISprite(gameObject, "img");
        mYuanBaoNum = ObjectCommon.GetChildExUIRichLabel(gameObject, "l1");
        mChageInfo = ObjectCommon.GetChildUILabel(gameObject, "l2");
        mAward = ObjectCommon.GetChildExUIRichLabel(gameObject, "l3");
    }

    public override void OnInitItem()
    {
        List<T3GameClient.ChargeInfo> charges = T3GameClient.ChargeManager.Instance.GetChargeInfoList();
        if (charges == null)
        {
            Debug.LogError("charge list null!!!");
            return;
        }
        // An index outside 0..Count-1 skips the update, so the row keeps whatever it showed
        // before.
        if (mIndex > -1 && mIndex < charges.Count)
        {
            T3GameClient.ChargeInfo charge = charges[mIndex];
            flush(charge);
        }
    }

    /// <summary>
    /// Selection has no visual effect on this row.
    /// </summary>
    public override void SetSelect(bool state)
    {
    }

    void OnClickSelect()
    {
        // Forwards the click to the owning list view so that it selects this row by its index.
        base.listView.SetSelectByIndex(base.index);
    }

    void OnBuyButtionClick()
    {
        // The entry is read again at click time, so the purchase uses whatever the list holds at
        // mIndex now.
        List<T3GameClient.ChargeInfo> charges = T3GameClient.ChargeManager.Instance.GetChargeInfoList();
        if (charges == null)
        {
            Debug.LogError("charge list null!!!");
            return;
        }
        if (mIndex > -1 && mIndex < charges.Count)
        {
            T3GameClient.ChargeInfo charge = charges[mIndex];

            if (charge != null)
            {
                if (string.IsNullOrEmpty(charge.Name))
                {
                    // The default name is written into the ChargeInfo object itself rather than a
                    // local, so later reads of the same object also see it.
                    charge.Name = "元宝";
                }

                string chargeDesc = string.Empty;
                if (string.IsNullOrEmpty(charge.ChargeDesc))
                {
                    // With no description, one is built from BlueDiamond; for example, 60 gives
                    // "60元宝".
                    chargeDesc = string.Format("{0}元宝", charge.BlueDiamond);
                }
                else
                {
                    chargeDesc = charge.ChargeDesc;
                }
                // Both texts come first, then DouDou, RMB, BlueDiamond and Id, each passed as a
                // string; the argument order must be kept.
                T3GameClient.ChargeManager.Instance.BuyCharge(charge.DouDou.ToString(), charge.Name, chargeDesc,
                                                              charge.RMB.ToString(),
                                                              charge.BlueDiamond.ToString(),
                                                              charge.Id.ToString());
            }
            else
            {
                Debug.Log("ChargeInfo null!!!");
            }
        }


    }

    void OnItemClick(UIGameItemEx2 obj)
    {
        // A null item, or an item without a sheet, opens no tooltip.
        if (obj == null)
            return;
        ItemSheet sheet = obj.GetSheet();
        if (sheet != null)
        {
            T3GameClient.Singleton<CommonTipsManager>.Instance.ShowItemToolTip(sheet, ShowTipsType.STT_ItemSheet);
        }
    }

    /// <summary>
    /// 设定充值内容
    /// </summary>
    void flush(T3GameClient.ChargeInfo charge)
    {
        // A null entry leaves every widget as it was.
        if (charge == null)
        {
            return;
        }
        if (mLabelPrice != null)
        {
            // The price label is RMB followed by the localized "Yuan" string; for example, RMB 6
            // becomes "6" plus that suffix.
            mLabelPrice.text = string.Format("{0}{1}",charge.RMB.ToString(), GalsaTix.StringManagerParser.instance().GetStaticStringVal("Yuan"));
        }

        string info = string.Empty;
        string award = string.Empty;

        if (!string.IsNullOrEmpty(charge.Info))
        {
            // Info is split at its first colon: the text before it goes to the info label and the
            // text after it goes to the award label. "A:B" gives info "A" and award "B". With no
            // colon, or a colon at position 0, all of Info becomes info and award stays empty.
            int index = charge.Info.IndexOf(':', 0);
            if (index > 0)
            {
                info = charge.Info.Substring(0, index);
                // Length - index - 1 takes everything after the colon, so a trailing colon yields
                // an empty award.
                award = charge.Info.Substring(index+1, charge.Info.Length - index - 1);
            }
            else
            {
                info = charge.Info;
            }
        }

        if (mChageInfo != null)
        {
            mChageInfo.text = info;
        }
        // Tag 2 hides the award group (bg3, img and the award label). Every other tag shows the
        // group and sets the award text, so a reused row is reset either way.
        if (charge.Tag == 2)
        {
            if (mBack3 != null && mBack3.gameObject != null)
                mBack3.gameObject.SetActive(false);
            if (mImg != null && mImg.gameObject != null)
                mImg.gameObject.SetActive(false);
            if (mAward != null && mAward.gameObject != null)
                mAward.gameObject.SetActive(false);
        }
        else
        {
            if (mBack3 != null && mBack3.gameObject != null)
                mBack3.gameObject.SetActive(true);
            if (mImg != null && mImg.gameObject != null)
                mImg.gameObject.SetActive(true);
            if (mAward != null && mAward.gameObject != null)
                mAward.gameObject.SetActive(true);

            if (mAward != null)
            {
                mAward.text = award;
            }

        }

        // A "game_card" AttachCode shows the 会员卡 text instead of the amount. Otherwise the amount
        // is prefixed with "*", so 300 becomes "*300".
        if (!string.IsNullOrEmpty(charge.AttachCode) && charge.AttachCode.Equals("game_card"))
        {
            if (mYuanBaoNum != null)
            { 
                mYuanBaoNum.text = "会员卡";
            }
        }
        else
        {
            if (mYuanBaoNum != null)
            { 
                mYuanBaoNum.text = "*" + charge.BlueDiamond;
            }
        }

        if (!string.IsNullOrEmpty(charge.AttachCode) && charge.AttachCode.Equals("game_card"))
        {
            if (mIcon != null)
            { 
                mIcon.spriteName = "icon_huiyuanka";
            }
        }
        else
        {
            // Icon tiers by BlueDiamond: 1–100 gives icon_chongzhi1, up to 300 gives 2, up to 980
            // gives 3, up to 1980 gives 4, up to 3280 gives 5, and anything above gives 6. For
            // example, 500 lands on icon_chongzhi3.
            if (charge.BlueDiamond <= 100 && charge.BlueDiamond > 0)
            {
                if (mIcon != null)
                { 
                    mIcon.spriteName = "icon_chongzhi1";
                }
            }
            else if (charge.BlueDiamond <= 300)
            {
                if (mIcon != null)
                { 
                    mIcon.spriteName = "icon_chongzhi2";
                }
            }
            else if (charge.BlueDiamond <= 980)
            {
                if (mIcon != null)
                { 
                    mIcon.spriteName = "icon_chongzhi3";
                }
            }
            else if (charge.BlueDiamond <= 1980)
            {
                if (mIcon != null)
                { 
                    mIcon.spriteName = "icon_chongzhi4";
                }
            }
            else if (charge.BlueDiamond <= 3280)
            {
                if (mIcon != null)
                { 
                    mIcon.spriteName = "icon_chongzhi5";
                }
            }
            else if (charge.BlueDiamond <= 6480)
            {
                if (mIcon != null)
                { 
                    mIcon.spriteName = "icon_chongzhi6";
                }
            }
            else
            {
                if (mIcon != null)
                { 
                    mIcon.spriteName = "icon_chongzhi6";
                }
            }
        }
        // A non-empty IconName on the entry overrides every icon chosen above, including the
        // game_card one.
        if (mIcon != null && !string.IsNullOrEmpty(charge.IconName))
        {
            mIcon.spriteName = charge.IconName;
        }

    }
}
