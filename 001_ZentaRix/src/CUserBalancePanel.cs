/*
 * Fills five currency labels under children p0 to p4 and wires each child's button to show a tip
 * for its currency. Awake caches the labels and binds the buttons, each carrying its consume type
 * as an int. RefreshBalanceInfo fills the labels from the money manager and the user entity, and
 * it has to be called whenever the values should be updated. OnClickMoneyTipBtn casts the int back
 * to TConsumeType and asks the money manager for the tip.
 */
using UnityEngine;
using T3GameClient;
using Common;

public class CUserBalancePanel : MonoBehaviour
{
    UILabel m_JinYuanBaoValue = null;
    UILabel m_YinliangValue = null;
    UILabel m_TongqianValue = null;
    UILabel m_ZhenqiValue = null;
    UILabel m_LingqiValue = null;

    void Awake()
    {
        m_JinYuanBaoValue = ObjectCommon.GetChildUILabel(this.gameObject, "p4/Label");
        m_YinliangValue = ObjectCommon.GetChildUILabel(this.gameObject, "p3/Label");
        m_TongqianValue = ObjectCommon.GetChildUILabel(this.gameObject, "p2/Label");
        m_ZhenqiValue = ObjectCommon.GetChildUILabel(this.gameObject, "p1/Label");
        m_LingqiValue = ObjectCommon.GetChildUILabel(this.gameObject, "p0/Label");
        // The same local is reused for p0 to p4; each binding happens only if that child has a
        // UIButton.
        UIButton button = ObjectCommon.GetChildUIButton(this.gameObject, "p0");
        if (button != null)
        {
            // The int is the extra argument that OnClickMoneyTipBtn later casts back. p0 maps to
            // LingQi, p1 to ZhenQi, p2 to Tongqian, p3 to BindedJinyuanBao and p4 to JinyuanBao.
            EventDelegate.Set(button.onClick, OnClickMoneyTipBtn, (int)TConsumeType.LingQi);
        }
        button = ObjectCommon.GetChildUIButton(this.gameObject, "p1");
        if (button != null)
        {
            EventDelegate.Set(button.onClick, OnClickMoneyTipBtn, (int)TConsumeType.ZhenQi);
        }
        button = ObjectCommon.GetChildUIButton(this.gameObject, "p2");
        if (button != null)
        {
            EventDelegate.Set(button.onClick, OnClickMoneyTipBtn, (int)TConsumeType.Tongqian);
        }
        button = ObjectCommon.GetChildUIButton(this.gameObject, "p3");
        if (button != null)
        {
            EventDelegate.Set(button.onClick, OnClickMoneyTipBtn, (int)TConsumeType.BindedJinyuanBao);
        }
        button = ObjectCommon.GetChildUIButton(this.gameObject, "p4");
        if (button != null)
        {
            EventDelegate.Set(button.onClick, OnClickMoneyTipBtn, (int)TConsumeType.JinyuanBao);
        }
    }
    public void RefreshBalanceInfo()
    {
        UserEntity screenEntiy = EntityManager.GetInstance().GetUserEntity();
        // Without a user entity nothing is written, so the labels keep their previous text.
        if (screenEntiy == null)
        {
            return;
        }
        if (m_JinYuanBaoValue != null)
        {
            m_JinYuanBaoValue.text = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.UNBOUND_YUANBAO).ToString();
        }
        if (m_YinliangValue != null)
        {
            m_YinliangValue.text = MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.BOUND_YUANBAO).ToString();
        }
        if (m_TongqianValue != null)
        {
            // The three lower values go through GetMoneyValueToMyriad, while the two yuanbao
            // values above are shown with plain ToString.
            m_TongqianValue.text = ClientCommon.GetMoneyValueToMyriad(MoneyManger.GetInstance().GetMoneyValue(T3MoneyType.BOUND_MONEY));
        }
        if (m_ZhenqiValue != null)
        {
            m_ZhenqiValue.text = ClientCommon.GetMoneyValueToMyriad(screenEntiy.GetZhenQiValue());
        }
        if (m_LingqiValue != null)
        {
            m_LingqiValue.text = ClientCommon.GetMoneyValueToMyriad(screenEntiy.GetLingQiValue());
        }
    }

    void OnClickMoneyTipBtn(int index)
    {
        MoneyManger.GetInstance().ShowMoneyTip((TConsumeType)index);
    }
}
