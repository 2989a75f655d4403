/*
 * Holds named test orders read from XML. LoadOrderInfo walks the given reader and keeps the name
 * and value attributes of each order element that has attributes. It turns every '@' in the value
 * into a double quote, so @go@ becomes "go".
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;

public class TestOrder
{
    public string name;
    public string value;
}

public class TestOrderData
{
    public string name;
    public List<TestOrder> m_TestOrderList = new List<TestOrder>();

    public void LoadOrderInfo(XmlReader xmlReader)
    {
        if (null == xmlReader)
        {
            return;
        }
        if (null == m_TestOrderList)
        {
            m_TestOrderList = new List<TestOrder>();
        }
        // Clears first, so each load replaces the previous orders.
        m_TestOrderList.Clear();
        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() == XmlNodeType.Element
                && xmlReader.Name.Equals("order"))
            {
                if (xmlReader.HasAttributes)
                {
                    TestOrder testOrder = new TestOrder();
                    testOrder.name = xmlReader.GetAttribute("name");
                    testOrder.value = xmlReader.GetAttribute("value");
                    testOrder.value = testOrder.value.Replace('@', '"');
                    m_TestOrderList.Add(testOrder);
                }

            }
        }
    }


}
