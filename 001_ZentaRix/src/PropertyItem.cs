/*
 * ProData carries one property: a type code, its value already as text, and a quality number.
 * PropertyItem drives one property row. Init caches the row's labels and marker sprite by child
 * name and blanks the star label. SetInfo writes the name, value and marker in the colour of the
 * item class, and Clear hides the row. SetInfo skips any widget that Init did not find.
 */
using UnityEngine;

public class ProData
{
    /// <summary>
    /// Cast to CharPropertyType to look up the display name.
    /// </summary>
    public int m_ProFuc = 0;
    public string m_Value = string.Empty;
    public int m_Quality = 0;
}

public class PropertyItem
{
    public GameObject m_Obj;
    UILabel m_Title;
    UILabel m_Value;
    UISprite m_Arrow;
    UILabel m_Star;

    public void Init(GameObject obj)
    {
        if (obj == null)
            return;

        // Reached only with a non-null obj; a null obj leaves any earlier widget references in
        // place.
        m_Obj = obj;

        m_Title = ObjectCommon.GetChildUILabel(obj, "l0");
        m_Value = ObjectCommon.GetChildUILabel(obj, "l1");
        m_Arrow = ObjectCommon.GetChildUISprite(obj, "s0");
        m_Star = ObjectCommon.GetChildUILabel(obj, "l2");
        if (m_Star != null)
            m_Star.text = string.Empty;
    }

    /// <summary>
    /// With isAdd false, the value is shown as given with marker lingxing1. With isAdd true it
    /// reads +value(quality Star): value 15 and quality 3 give +15(3, the Star text, then a closing
    /// bracket. The marker is lingxing2 from index GetAddPrpLockCount upward: with a count of 2,
    /// rows 0 and 1 get lingxing1 and row 2 onward get lingxing2.
    /// </summary>
    public void SetInfo(ProData pro, int index, Common.TItemClass mclass, bool isAdd = false)
    {
        if (pro == null) return;

        SetColor(mclass);

        if (m_Title != null)
            m_Title.text = PropertyManager.GetInstance().GetPropertyName((CharPropertyType)pro.m_ProFuc);

        if (!isAdd)
        {
            if (m_Value != null)
                m_Value.text = pro.m_Value;
        }
        else
        {
            if (m_Value != null)
                m_Value.text = "+" + pro.m_Value + "(" + pro.m_Quality + GalsaTix.StringManagerParser.instance().GetStaticStringVal("Star") + ")";
        }

        if (!isAdd)
        {
            if (m_Arrow != null)
                m_Arrow.spriteName = "lingxing1";
        }
        else
        {
            if (index >= Common.ItemCommonConf.GetAddPrpLockCount(mclass))
            {
                if (m_Arrow != null)
                    m_Arrow.spriteName = "lingxing2";
            }
            else
            {
                if (m_Arrow != null)
                    m_Arrow.spriteName = "lingxing1";
            }
        }
    }

    /// <summary>
    /// Title, marker and value share one colour. Orange, Shen and Sheng all use ClassOrange, and a
    /// class not listed leaves the previous colours in place.
    /// </summary>
    void SetColor(Common.TItemClass mclass)
    {
        switch (mclass)
        {
            case Common.TItemClass.White:
                {
                    if (m_Title != null)
                        m_Title.color = Color.white;
                    if (m_Arrow != null)
                        m_Arrow.color = Color.white;
                    if (m_Value != null)
                        m_Value.color = Color.white;
                }
                break;
            case Common.TItemClass.Green:
                {
                    if (m_Title != null)
                        m_Title.color = PkgSetting.ClassGreen;
                    if (m_Arrow != null)
                        m_Arrow.color = PkgSetting.ClassGreen;
                    if (m_Value != null)
                        m_Value.color = PkgSetting.ClassGreen;
                }
                break;
            case Common.TItemClass.Blue:
                {
                    if (m_Title != null)
                        m_Title.color = PkgSetting.ClassBlue;
                    if (m_Arrow != null)
                        m_Arrow.color = PkgSetting.ClassBlue;
                    if (m_Value != null)
                        m_Value.color = PkgSetting.ClassBlue;
                }
                break;
            case Common.TItemClass.Purple:
                {
                    if (m_Title != null)
                        m_Title.color = PkgSetting.ClassPurple;
                    if (m_Arrow != null)
                        m_Arrow.color = PkgSetting.ClassPurple;
                    if (m_Value != null)
                        m_Value.color = PkgSetting.ClassPurple;
                }
                break;
            case Common.TItemClass.Orange:
            case Common.TItemClass.Shen:
            case Common.TItemClass.Sheng:
                {
                    if (m_Title != null)
                        m_Title.color = PkgSetting.ClassOrange;
                    
                    if (m_Arrow != null)
                        m_Arrow.color = PkgSetting.ClassOrange;
                    
                    if (m_Value != null)
                        m_Value.color = PkgSetting.ClassOrange;
                }
                break;
        }
    }

    /// <summary>
    /// Only hides the row object; the cached widget references and their texts are kept.
    /// </summary>
    public void Clear()
    {
        if (m_Obj != null)
        {
            m_Obj.SetActive(false);
        }
    }
}
