//PropertyNode-s属性值节点
using UnityEngine;
using T3GameClient;

//属性值节点
public class PropertyNode
{
    //属性值
    private UILabel     m_PropertyNameLabel = null;

    private UILabel     m_PropertyValueLabel = null;

    private UISprite    m_BaseImgSp = null;
    //物件
    private GameObject  m_NodeGo = null;

    public PropertyNode() { }

    //init
    public void InitNode(GameObject obj)
    {
        if(obj == null)
            return;

        m_NodeGo = obj;

        // Child l0 holds the name and l1 the value; both start empty so a node set up but not yet
        // filled shows nothing.
        m_PropertyNameLabel = ObjectCommon.GetChildUILabel(obj,"l0");
        if(m_PropertyNameLabel != null)
        {
            m_PropertyNameLabel.text = string.Empty;
        }

        m_PropertyValueLabel = ObjectCommon.GetChildUILabel(obj,"l1");
        if(m_PropertyValueLabel != null)
        {
            m_PropertyValueLabel.text = string.Empty;
        }

        m_BaseImgSp = ObjectCommon.GetChildUISprite(obj,"img");
        if(m_BaseImgSp != null)
        {
            // The arrow/marker image stays hidden until SetBaseImgActive decides otherwise.
            m_BaseImgSp.gameObject.SetActive(false);
        }
    }

    //隐藏物件
    public void SetPropertyNodeActive(bool isActive)
    {
        if(m_NodeGo != null) 
        {
            m_NodeGo.SetActive(isActive);
        }
    }

    //设置基础根之上的提示物件
    public void SetBaseImgActive(bool isActive, ERuneTab tab, EPropertyDec type)
    {
        if(m_BaseImgSp == null)
            return;

        // On the base tab only isActive matters and type is ignored; on the baptize tab only type
        // matters and isActive is ignored; any other tab leaves the image unchanged.
        if(tab == ERuneTab.e_Base)
        {
            m_BaseImgSp.gameObject.SetActive(isActive);
        }
        else if(tab == ERuneTab.e_Baptize)
        {
            switch(type)
            {
                case EPropertyDec.e_None:
                    {
                        m_BaseImgSp.gameObject.SetActive(false);
                    }
                    break;
                // The same sprite object is reused for both directions, so the sprite name is set
                // before showing it each time.
                case EPropertyDec.e_Down:
                    {
                        m_BaseImgSp.spriteName = "xiajiangjiantou";
                        m_BaseImgSp.gameObject.SetActive(true);
                    }
                    break;
                case EPropertyDec.e_Up:
                    {
                        m_BaseImgSp.spriteName = "tishengjiantou";
                        m_BaseImgSp.gameObject.SetActive(true);
                    }
                    break;
            }
        }
    }

    //设置属性值
    public void SetPropertyNodeValue(RuneProperty property)
    {
        if(property == null)
        {
            if (m_PropertyNameLabel != null)
                m_PropertyNameLabel.text = string.Empty;

            if (m_PropertyValueLabel != null)
                m_PropertyValueLabel.text = string.Empty;

            return;
        }

        if (m_PropertyNameLabel != null)
            m_PropertyNameLabel.text = property.m_PropertyName;

        if(m_PropertyValueLabel != null)
        {
            // A value of 0 is written as an empty label rather than "0"; GetPropertyValue still
            // reads it back as 0 because TryParse fails on the empty text.
            if(property.m_PropertyValue == 0)
            {
                m_PropertyValueLabel.text = string.Empty;
            }
            else
            {
                m_PropertyValueLabel.text = property.m_PropertyValue.ToString();
            }
        }
    }

    public Vector3 PropertyNodePos
    {
        get
        {
            if(m_NodeGo == null)
                return Vector3.zero;
            return m_NodeGo.transform.localPosition;
        }
        set
        {
            if(m_NodeGo == null)
                return;

            // Sets the position relative to the node's parent, matching what the getter returns.
            m_NodeGo.gameObject.transform.localPosition = value;
        }
    }

    /// <summary>
    /// Only the two labels are dropped; afterwards SetPropertyNodeValue writes nothing,
    /// GetPropertyValue returns 0 and GetPropertyName returns empty, while the node object and
    /// image still respond.
    /// </summary>
    public void Remove()
    {
        m_PropertyNameLabel = null;
        m_PropertyValueLabel = null;
    }

    public int GetPropertyValue
    {
        get
        {
            int dataValue = 0;
            if (m_PropertyValueLabel == null)
                return dataValue;

            // On parse failure TryParse sets dataValue to 0, so non-numeric label text yields 0
            // rather than an exception.
            int.TryParse(m_PropertyValueLabel.text,out dataValue);
            return dataValue;
        }
    }

    //获取属性名字
    public string GetPropertyName
    {
        get
        { 
            string propertyName = string.Empty;
            if(m_PropertyNameLabel == null)
                return propertyName;

            // Returns whatever text the label shows, which is empty after InitNode or a null
            // property.
            propertyName = m_PropertyNameLabel.text;
            return propertyName;
        }
    }
};
