/*
 * Drives one rune socket on the mount panel by wrapping the GameObject passed to Init. Init
 * attaches a UIGameItemEx2 and finds the lock, add, level-tip and attribute widgets. FillGem must
 * follow with the socket index, whether the socket still needs opening, and its rune. FillGem
 * compares the socket's open level with the mount level and toggles the lock icon. It then either
 * publishes the socket as equippable in RuneManager or shows the rune and its property lines.
 * OnBtnClick routes each click to a level message, the open-socket flow, the rune picker or the
 * rune tip, and ReleaseUI drops the widget references.
 */
using System.Text;
public class RuneSlotItem
{
    UIButton mButton;
    UISprite mLockSprite;
    UISprite mAddSprite;
    UIGameItemEx2 mGemItem;
    UILabel mGemName;
    UILabel mOpenLevelLabel;

    Common.TGemSlotType mGemSlotType;
    int m_SlotId;
    enum ESlotState
    {
        e_NotEnoughLevel,
        e_NotOpen,
        e_Open,
    }
    bool mEnable;
    T3GameClient.RuneUnit m_RuneUnit;
    BellaZo.DfnGemExcavate mDfnGemExcavate;

    bool mLevelEnough;
    int mOpenLevel;

    ExUIRichLabel m_InlayAttributeLabel;

    //初始化
    public void Init(UnityEngine.GameObject obj)
    {
        if (obj == null)
            return;

        // Each call adds a new UIGameItemEx2 to obj; unlike the list items, it does not look for
        // an existing one first.
        mGemItem = obj.AddComponent<UIGameItemEx2>();
        mLockSprite = ObjectCommon.GetChildComponent<UISprite>(obj, "ss_lock");
        if (mLockSprite != null)
            mLockSprite.gameObject.SetActive(false);

        if (mGemItem != null)
            mGemItem.SetOnClicked(OnBtnClick);

        mAddSprite = ObjectCommon.GetChildComponent<UISprite>(obj, "add");
        if (mAddSprite != null)
            mAddSprite.gameObject.SetActive(false);

        mOpenLevelLabel = ObjectCommon.GetChildUILabel(obj, "l_tip");
        if (mOpenLevelLabel != null)
        {
            mOpenLevelLabel.gameObject.SetActive(true);
            mOpenLevelLabel.text = string.Empty;
        }

        m_InlayAttributeLabel = ObjectCommon.GetChildExUIRichLabel(obj, "rla");
        if (m_InlayAttributeLabel != null)
            m_InlayAttributeLabel.text = string.Empty;
    }

    bool m_Lockable;
    bool m_Enable;

    public void FillGem(int index, bool lockable, T3GameClient.RuneUnit runeUnit)
    {
        m_SlotId = index;
        string openLevelStr = string.Empty;
        m_Lockable = lockable;

        // The open level comes from MountManager per socket index and is compared with the mount
        // level in GetOpenLevelStr.
        mOpenLevel = T3GameClient.Singleton<T3GameClient.MountManager>.Instance.GetOpenLevel(index);

        if (mGemItem != null)
            mGemItem.Clear();

        if (mAddSprite != null)
            mAddSprite.gameObject.SetActive(false);

        if (m_InlayAttributeLabel != null)
            m_InlayAttributeLabel.text = string.Empty;

        //坑位解锁等级
        if (mOpenLevelLabel != null)
        {
            // mLevelEnough is refreshed only when the level label exists. Without that label it
            // keeps its earlier value, which is false before the first fill.
            mLevelEnough = GetOpenLevelStr(ref openLevelStr);
            mOpenLevelLabel.text = openLevelStr;
        }

        //UI锁
        if (mLockSprite != null)
        {
            // The lock icon appears only when the level is reached and the socket is lockable.
            // Below the open level, the label text carries the message instead.
            if (!mLevelEnough)
            {
                mLockSprite.gameObject.SetActive(false);
            }
            else
            {
                mLockSprite.gameObject.SetActive(lockable);
            }
        }

        // The socket is enabled only when its level is reached and it is not lockable. Only
        // enabled empty sockets are offered as equip targets.
        mEnable = true;
        if (!mLevelEnough)
        {
            mEnable = false;
        }
        else if (lockable)
        {
            mEnable = false;
        }

        //符文信息
        m_RuneUnit = runeUnit;
        // A missing unit, a missing sheet, or a sheet of another item type all count as an empty
        // socket.
        if (m_RuneUnit == null || m_RuneUnit.m_Sheet == null || m_RuneUnit.m_Sheet.m_ItemType != Common.TItemType.Rune)
        {
            if (mGemName != null)
            {
                mGemName.text = string.Empty;
            }

            if (mEnable)
                T3GameClient.Singleton<RuneManager>.GetInstance().m_CanEquipRuneSlotIndex = index;

            return;
        }

        if (mAddSprite != null)
            mAddSprite.gameObject.SetActive(false);

        if (mGemItem == null)
            return;

        mGemItem.SetSheet(m_RuneUnit.m_Sheet, false);

        if (mGemName != null)
            mGemName.text = m_RuneUnit.m_Sheet.m_Name;

        BellaZo.DfnProperty[] runeProps = m_RuneUnit.m_Sheet.GetRunePropertys();
        if (runeProps != null)
        {
            string propName = string.Empty;
            string propVal = string.Empty;

            // Builds one line per non-null property: the property name, the "JiaHao" static
            // string, the value and a newline. Two properties give two lines.
            System.Text.StringBuilderEx sb = new System.Text.StringBuilderEx(32);

            for (int i = 0; i < runeProps.Length; i++)
            {
                if (runeProps[i] == null)
                    continue;

                propName = T3GameClient.Singleton<T3GameClient.GemSlotManager>.GetInstance().GetGemPropertyName((int)runeProps[i].PropertyType);
                propVal = runeProps[i].Value.ToString();

                sb.AppendFormat("{0}{1}{2}\n", propName, GalsaTix.StringManagerParser.instance().GetStaticStringVal("JiaHao"), propVal);
            }

            if (m_InlayAttributeLabel != null)
                m_InlayAttributeLabel.text = sb.ToString();
        }

    }

    private void OnBtnClick(UIGameItemEx2 currentSelect)
    {
        // The checks run in order: level, then lockable, then empty. Because of this order, a
        // lockable socket never reaches the rune picker.
        if (!mLevelEnough)
        {
            string[] strParams = { mOpenLevel.ToString() };
            string str = T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStr("RUNEOPENLEVEL", strParams);
            T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(str, string.Empty);
            return;
        }

        if (m_Lockable)
        {
            OnCutSlotClick();
            return;
        }

        if (m_RuneUnit == null || m_RuneUnit.m_Sheet == null || m_RuneUnit.m_Sheet.m_ItemType != Common.TItemType.Rune)
        {
            OnEnchaseClick();
            return;
        }

        // Records which equipped socket the tip buttons act on before the tip opens.
        T3GameClient.Singleton<RuneManager>.GetInstance().m_SelectRuneSlotIndex = m_SlotId;


        string[] runeBtns = new string[]
		{
			"LevelUp",
			"RuneEquipOff",
			"RuneChange"
		};

        UIToolTipManagerEx.CTipBtnCSS buttonCss = T3GameClient.Singleton<UIToolTipManagerEx>.GetInstance().GetConsumeBtnCSS(runeBtns);
        T3GameClient.Singleton<CommonTipsManager>.GetInstance().ShowRuneTip(m_RuneUnit, ShowTipsType.STT_RuneInlaySlot, buttonCss);
    }

    void ShowNotEnoughTip()
    {
        if (mLevelEnough)
            return;

        string[] strParams = { mOpenLevel.ToString() };
        string str = T3GameClient.Singleton<StrMgrEx>.GetInstance().GetStr("GEMOPENLEVEL", strParams);
        T3GameClient.Singleton<Common.MessageCodeMgr>.GetInstance().ShowClauseText(str, string.Empty);
    }

    bool GetOpenLevelStr(ref string openLevelStr)
    {
        // Returns false and fills the text only when the open level exceeds the mount level. For
        // example, open level 30 with mount level 25 gives false, while equal levels count as
        // reached. When the result is true, openLevelStr is left untouched.
        if (mOpenLevel > T3GameClient.Singleton<RuneManager>.GetInstance().GetMountLevel())
        {
            openLevelStr = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("Mount_Open"), mOpenLevel);
            return false;
        }

        return true;
    }

    void OnCutSlotClick()
    {
        string str = null;
        // Checks the level again against the live mount level at click time.
        if (!GetOpenLevelStr(ref str))
        {
            ShowNotEnoughTip();
            return;
        }

        BellaZo.ItemSheet costSheet = T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetOpenSlotCostSheet(m_SlotId);
        // With no cost sheet the socket opens at once. Otherwise a confirmation panel shows the
        // cost count and the coloured item name, and OnCutSlot runs on confirm.
        if (costSheet == null)
        {
            OnCutSlot();
        }
        else
        {
            T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = string.Format(GalsaTix.StringManagerParser.instance().GetStaticStringVal("GemExcavate_ClueOn"), T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().GetOpenSlotCostNum(
                m_SlotId), costSheet.GetNameWithColor());
            T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = OnCutSlot;
            GameUIManager.instance.ShowWindow("affirm_panel", true, null, null);
        }
    }

    void OnCutSlot()
    {
        // Clears the shared confirmation text and callback, so a later affirm panel cannot reuse
        // this socket's values.
        T3GameClient.Singleton<AffrimManager>.GetInstance().WarningWords = string.Empty;
        T3GameClient.Singleton<AffrimManager>.GetInstance().OnAffirmed = null;

        //发包
        LorvoNor.MsgMount.SendRuneOpenSlotRequest(T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId);
    }

    void OnEnchaseClick()
    {
        GemSelect();
    }

    public void GemSelect()
    {
        // The picker is fed SwallowRuneList and calls GemInlay with the chosen location.
        T3GameClient.Singleton<ItemJewelSelectManager>.GetInstance().ShowItemSelect(ItemJewelSelectManager.TSelectUIType.enCommon,
            T3GameClient.Singleton<RuneManager>.GetInstance().SwallowRuneList(),
            GemInlay, 1, true, GalsaTix.StringManagerParser.instance().GetStaticStringVal("RuneInInlay"), CommonSelectType.CST_RuneSelect);
    }

    void GemInlay(INVENTORY.TInvLocation firstSelectd)
    {
        // A null selection sends nothing.
        if (firstSelectd == null)
            return;
        // Sends the chosen rune's bag slot, the current mount slot and this socket's index.
        LorvoNor.MsgMount.SendRuneEquipRequest(firstSelectd.Slot, T3GameClient.Singleton<T3GameClient.MountManager>.GetInstance().m_CurMountSlotId, m_SlotId);
    }

    public int GetSlotId
    {
        get
        {
            return m_SlotId;
        }
    }

    public void ReleaseUI()
    {
        mButton = null;
        mLockSprite = null;
        mAddSprite = null;

        // Only mGemItem gets its content cleared; the other widgets are just dereferenced.
        if (mGemItem != null)
        {
            mGemItem.Clear();
            mGemItem = null;
        }

        mGemName = null;
        mOpenLevelLabel = null;
        m_InlayAttributeLabel = null;
    }
}
