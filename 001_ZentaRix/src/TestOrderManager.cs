/*
 * Keeps two test order sets, a common list and a server list, and both start empty.
 * LoadTestOrderConfig parses XML text. Each common_list or server_list element gets a new
 * TestOrderData, named by its name attribute and filled from its subtree, which then replaces the
 * matching set. When one kind of element appears more than once, the last one wins. Init and Clear
 * neither load nor clear anything.
 */
using UnityEngine;
using T3GameClient;
using System.Xml;
using System.IO;
public class TestOrderManager : Singleton<TestOrderManager>
{
    public TestOrderData m_CommonOrderData = new TestOrderData();
    public TestOrderData m_ServerOrderData = new TestOrderData();

    public TestOrderManager()
    { 
    }

    public bool Init()
    {
        return true;
    }

    public bool Clear()
    {
        return false;
    }

    /// <summary>
    /// Both sets are recreated if they are null. Empty text logs an error and leaves the sets as
    /// they were.
    /// </summary>
    private void LoadTestOrderConfig(string config)
    {
        if (null == m_CommonOrderData)
        {
            m_CommonOrderData = new TestOrderData();
        }
        if (null == m_ServerOrderData)
        {
            m_ServerOrderData = new TestOrderData();
        }
        if (string.IsNullOrEmpty(config))
        {
            Debug.LogError("config is null or  \"\"! ");
            return;
        }
        XmlReader xmlReader = XmlReader.Create(new StringReader(config));
        if (null == xmlReader)
        {
            Debug.LogError("xmlReader null");
            return;
        }
        TestOrderData testOrderData = null;
        while (xmlReader.Read())
        {
            if (xmlReader.MoveToContent() == XmlNodeType.Element
                && xmlReader.Name.Equals("common_list"))
            {
                testOrderData = new TestOrderData();
                if (xmlReader.HasAttributes)
                {
                    testOrderData.name = xmlReader.GetAttribute("name");
                    XmlReader subxmlReader = xmlReader.ReadSubtree();
                    if (null == subxmlReader)
                    {
                        return;
                    }
                    testOrderData.LoadOrderInfo(subxmlReader);
                }
                // Assigned even when the element had no attributes; in that case the set is empty
                // and has no name.
                m_CommonOrderData = testOrderData;
            }
            if (xmlReader.MoveToContent() == XmlNodeType.Element
                && xmlReader.Name.Equals("server_list"))
            {
                testOrderData = new TestOrderData();
                if (xmlReader.HasAttributes)
                {
                    testOrderData.name = xmlReader.GetAttribute("name");
                    XmlReader subxmlReader = xmlReader.ReadSubtree();
                    if (null == subxmlReader)
                    {
                        return;
                    }
                    testOrderData.LoadOrderInfo(subxmlReader);
                }
                // Replaces the server set in the same way, whether or not the element had
                // attributes.
                m_ServerOrderData = testOrderData;
            }
        }
        xmlReader.Close();
    }
}
