/*
 * Binds one auto-use medicine row (a threshold slider, its percent label and an item slot) to one
 * setting type. Reset reads the threshold from the AutoBattleManager singleton, fetches the row's
 * MedicineLogic and subscribes to its count changes, while SaveSetting writes the slider value
 * back. Clicking the slot asks the manager to open the medicine picker for this setting type. The
 * owning panel calls Init once, Reset when it is shown or the medicine changes, SaveSetting when
 * it closes and OnRemove when it is destroyed.
 */
using UnityEngine;
using T3GameClient;
using Common;

/// <summary>
/// 自动战斗自动使用药物栏的UI
/// </summary>
public class AutoFightItemUI
{
    public UISlider m_Slider;
    public UILabel m_PercentText;
    public UIGameItemEx2 m_Item;
    public BattleModule.MedicineLogic m_MedicineLogic;

    EmAutoBattleSettingType m_AutoBattleSettingType;
    /// <summary>
    /// A null root returns before the setting type is stored, so the row keeps the default type,
    /// holds no widgets and never runs Reset.
    /// </summary>
    public void Init(GameObject root,EmAutoBattleSettingType settingType)
    {
        if (root == null)
        {
            return;
        }
        m_AutoBattleSettingType = settingType;

        m_Slider = ObjectCommon.GetChildComponent<UISlider>(root, "slider");
        m_PercentText = ObjectCommon.GetChildComponent<UILabel>(root, "label0");
        if (m_Slider != null)
        {
            // Moving the slider updates the label immediately; the value only reaches the manager
            // in SaveSetting.
            EventDelegate.Set(m_Slider.onChange, FlushPercentText);
        }

        GameObject itemObj = ObjectCommon.GetChild(root, "it0", false);
        if (itemObj != null)
        {
            // UIGameItemEx2 is attached in code, and clicking it calls ClickItem.
            m_Item = itemObj.AddComponent<UIGameItemEx2>();
            m_Item.SetOnClicked(ClickItem);
        }

        Reset();
    }
    public void OnRemove()
    {
        m_Slider = null;
        m_PercentText = null;
        if (m_Item != null)
        {
            m_Item.Clear();
        }
        m_Item = null;
    }

    public void Reset()
    {
        // The medicine logic has to be fetched before FlushItemShow runs, because FlushItemShow
        // reads m_MedicineLogic.
        FlushSlider();
        FlushMedicineLogic();

        FlushItemShow();
    }

    public void SaveSetting()
    {
        if (m_Slider == null)
        {
            return;
        }
        // The slider value, from 0 to 1, is stored as the threshold fraction; any other setting
        // type is ignored.
        switch (m_AutoBattleSettingType)
        {
            case EmAutoBattleSettingType.PlayerUseMedicineByHp:
                T3GameClient.Singleton<AutoBattleManager>.GetInstance().PlayerUseMedicineByHPPercent = m_Slider.value;
                break;
            case EmAutoBattleSettingType.PlayerUseMedicineByMp:
                T3GameClient.Singleton<AutoBattleManager>.GetInstance().PlayerUseMedicineByMPPercent = m_Slider.value;
                break;
            case EmAutoBattleSettingType.PetUseMedicineByHp:
                T3GameClient.Singleton<AutoBattleManager>.GetInstance().PetUseMedicineByHPPercent = m_Slider.value;
                break;
            default:
                break;
        }
    }

    void FlushMedicineLogic()
    {
        m_MedicineLogic = T3GameClient.Singleton<AutoBattleManager>.GetInstance().GetMedicineLogic(m_AutoBattleSettingType);
        if (m_MedicineLogic != null)
        {
            // Removing the handler before adding it means repeated Reset calls leave exactly one
            // subscription on the same logic.
            m_MedicineLogic.numChanged -= FlushItemShow;
            m_MedicineLogic.numChanged += FlushItemShow;
        }

    }

    void FlushSlider()
    {
        // A setting type that matches no case shows a threshold of 0.
        float percent = 0.0f;
        switch (m_AutoBattleSettingType)
        {
            case EmAutoBattleSettingType.PlayerUseMedicineByHp:
                percent = T3GameClient.Singleton<AutoBattleManager>.GetInstance().PlayerUseMedicineByHPPercent;
                break;
            case EmAutoBattleSettingType.PlayerUseMedicineByMp:
                percent = T3GameClient.Singleton<AutoBattleManager>.GetInstance().PlayerUseMedicineByMPPercent;
                break;
            case EmAutoBattleSettingType.PetUseMedicineByHp:
                percent = T3GameClient.Singleton<AutoBattleManager>.GetInstance().PetUseMedicineByHPPercent;
                break;
            default:
                break;
        }
        if (m_Slider != null)
        {
            m_Slider.value = percent;
        }

        FlushPercentText();

    }

    void FlushPercentText()
    {
        if (m_Slider == null || m_PercentText == null)
        {
            return;
        }
        // The fraction is scaled and truncated, for example 0.355 becomes 35.5 and then 35, and is
        // shown as "35%".
        int percent = (int)(m_Slider.value * 100);
        m_PercentText.text = string.Format("{0}%", percent);
    }

    void FlushItemShow()
    {
        if (m_Item != null && m_MedicineLogic != null)
        {
            m_Item.SetSheetNum(m_MedicineLogic.GetItemSheet());
        }
    }

    void ClickItem(UIGameItemEx2 gameItemEx2)
    {
        // Without a medicine logic for this row, clicking the slot does nothing.
        if (m_MedicineLogic == null)
        {
            return;
        }

        T3GameClient.Singleton<AutoBattleManager>.GetInstance().OpenMedicineSelectUI(m_AutoBattleSettingType);
    }

    void ClearUI()
    {
        m_Slider = null;
        m_PercentText = null;
        m_Item = null;
        m_MedicineLogic = null;
    }
}
