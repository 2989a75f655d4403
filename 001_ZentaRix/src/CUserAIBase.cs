/*
 * Base for user AI behaviours, which UserAIManager runs one at a time. The manager calls EnterAI
 * or ReEnterAI when it switches, Judge and then UpdateAI each frame, TrigerEvent for game events,
 * and ExitAI when the behaviour is replaced.
 */
using UnityEngine;
using Common;
using T3GameClient;

public abstract class CUserAIBase
{
    /// <summary>
    /// Signature of the manager callback a behaviour uses to ask for a switch to another AI type.
    /// </summary>
    public delegate void ChangeUserAI(EmUserAiType aiType, object obj);

    protected EmUserAiType m_AIType;
    public ChangeUserAI m_ChangeAIHandler;

    /// <summary>
    /// Cleared by subclasses when their behaviour should end; the base class itself never reads it.
    /// </summary>
    protected bool m_Valid;

    // 进入AI,初始化数据
    public abstract void EnterAI(object obj);

    public CUserAIBase(EmUserAiType aiType)
    {
        m_AIType = aiType;
    }

    // 重新进入AI，初始化数据
    public virtual void ReEnterAI(object obj)
    {

    }

    /// <summary>
    /// 退出AI
    /// </summary>
    public virtual void ExitAI()
    {

    }

    /// <summary>
    /// 更新AI
    /// </summary>
    public virtual void UpdateAI()
    {

    }

    /// <summary>
    /// 判断AI是否存在  由比较低级向比较高级判断
    /// </summary>
    public virtual void Judge()
    {

    }

    /// <summary>
    /// 事件触发 由比较高级向比较低级判断
    /// </summary>
    /// <param name="eve"></param>
    public virtual void TrigerEvent(EmUserTriggerEvent eve)
    {

    }

    /// <summary>
    /// 获得AI类型
    /// </summary>
    /// <returns></returns>
    public EmUserAiType GetAIType()
    {
        return m_AIType;
    }



    //---------------------------------------
    /// <summary>
    /// 改变AI
    /// </summary>
    /// <param name="aiType"></param>
    protected void ChangeAI(EmUserAiType aiType, object obj = null)
    {
        // The manager assigns this handler when it creates the AI. Without a handler, a switch
        // request is dropped.
        if (m_ChangeAIHandler == null)
        {
            return;
        }

        m_ChangeAIHandler(aiType, obj);
    }
}
