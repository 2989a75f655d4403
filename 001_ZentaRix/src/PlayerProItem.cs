/*
 * Wraps one row of the property list, finding its "name" and "value" labels. Each row then fills
 * them from OtherCharManager for a given property type. The physical and magic attack types show a
 * min-max range instead of a single value.
 */
using UnityEngine;

using Common;

using T3GameClient;

public class PlayerProItem
{
    private UILabel m_Title;
    private UILabel m_Value;
    public GameObject m_Obj;

    public PlayerProItem()
    {
    }

    /// <summary>
    /// A null object leaves the row without a root or labels, and PlayerProItem's label checks then
    /// make updates do nothing.
    /// </summary>
    public void Init(GameObject obj)
    {
        if (obj == null)
        {
            return;
        }

        m_Obj = obj;
        m_Title = ObjectCommon.GetChildUILabel(obj, "name");
        m_Value = ObjectCommon.GetChildUILabel(obj, "value");
    }

    public void SetPlayerProItem(CharPropertyType tyre)
    {
        if (m_Title != null)
        {
            m_Title.text = OtherCharManager.GetInstance().GetPropertyName(tyre);
        }

        if (m_Value != null)
        {
            // Physical attack is shown as a range built from the separate min and max properties,
            // for example "120-180"; magic attack works the same way.
            if (tyre == CharPropertyType.CPT_PAPhyAttack)
            {
                m_Value.text = string.Format("{0}-{1}", OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_PAttackMin),
                    OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_PAttackMax));
            }
            else if (tyre == CharPropertyType.CPT_PAMagAttack)
            {
                m_Value.text = string.Format("{0}-{1}", OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MAttackMin),
                    OtherCharManager.GetInstance().GetPropertyValue(CharPropertyType.CPT_MAttackMax));
            }
            else
            {
                m_Value.text = OtherCharManager.GetInstance().GetPropertyValue(tyre).ToString();
            }
        }
    }
}
