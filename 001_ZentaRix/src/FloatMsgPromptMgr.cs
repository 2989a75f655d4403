using System.Collections.Generic;

using Common;

/// <summary>
/// 飘窗数据
/// </summary>
public class CFloatMsg
{
    /// <summary>
    /// 飘窗类型
    /// </summary>
    public EmFloatMsgType m_FloatMsgType;

    /// <summary>
    /// 飘窗显示文字
    /// </summary>
    public string m_text;
}

/// <summary>
/// 飘窗数据管理
/// </summary>
public class FloatMsgPromptManager : T3GameClient.Singleton<FloatMsgPromptManager>
{
    /// <summary>
    /// 飘窗数据链表
    /// </summary>
    private List<CFloatMsg> m_FloatMsgList = new List<CFloatMsg>();

    /// <summary>
    /// 新增飘窗数据
    /// </summary>
    /// <param name="floatMsgType">类型</param>
    /// <param name="text">飘窗显示文字</param>
    public void AddFloatMsg(EmFloatMsgType floatMsgType, string text)
    {
        // Empty or null text is dropped, so no blank notice is queued.
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        CFloatMsg floatMsg = new CFloatMsg();
        floatMsg.m_FloatMsgType = floatMsgType;
        floatMsg.m_text = text;

        m_FloatMsgList.Add(floatMsg);
    }

    /// <summary>
    /// 获取飘窗数据链表
    /// </summary>
    /// <returns>飘窗数据链表</returns>
    public List<CFloatMsg> GetFloatMsgList()
    {
        // The live list is returned, not a copy; the caller reads it and then calls Clear.
        return m_FloatMsgList;
    }

    /// <summary>
    /// 清除飘窗数据链表
    /// </summary>
    public void Clear()
    {
        m_FloatMsgList.Clear();
    }
}
