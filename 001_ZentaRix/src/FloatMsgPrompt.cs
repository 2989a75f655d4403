/*
 * Shows queued float messages (exp, money and others) as labels that rise, pause and fade out.
 * Each frame it drains the shared FloatMsgPromptManager queue into UI items cloned from hidden
 * child templates of the matching type, then steps every item through Start, Wait, DisAppear and
 * NoUse. The positions come from the From, Wait and End marker children. Items reaching NoUse are
 * hidden and parked in a pool, and a later message of the same type reuses them. Disabling the
 * component destroys all items.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ui 飘窗的每个 uiitem
/// </summary>
public class CFloatMsgUIItem
{
    /// <summary>
    /// Selects which update step UpdateAllFloatUIItem runs for this item each frame.
    /// </summary>
    public EmFloatMsgStatus m_Status;

    public GameObject m_GameObj = null;
    public UILabel m_Label = null;

    /// <summary>
    /// 处于等待状态的时间
    /// </summary>
    public float m_fDuration = 0;

    /// <summary>
    /// Compared in GetFloatMsgUIItem so a pooled item is reused only for a message of the same
    /// type.
    /// </summary>
    public EmFloatMsgType m_MsgType;
}

/// <summary>
/// 飘窗 ui
/// </summary>
public class FloatMsgPrompt : MonoBehaviour
{
    /// <summary>
    /// 等待时间
    /// </summary>
    private const float c_fWaitingTime = 0.6f;

    /// <summary>
    /// 飘窗出现时的移动速度
    /// </summary>
    private const float c_fAppearMoveSpd = 500;

    /// <summary>
    /// 透明度变化时间
    /// </summary>
    private const float c_fAlphaChangeTime = 0.5f;

    /// <summary>
    /// 飘窗消失时的移动速度
    /// </summary>
    private const float c_fDisAppearMoveSpd = 200;

    /// <summary>
    /// 同时显示的飘窗高度差
    /// </summary>
    public int c_nHeightInterval = 1;

    /// <summary>
    /// 飘窗uiitem模板节点
    /// </summary>
    private GameObject m_ExpTempleteGameObj = null;
    /// <summary>
    /// Each template is hidden in Awake and cloned on demand; a null template makes GetMsgGameObj
    /// fall back to the normal one.
    /// </summary>
    private GameObject m_MoneyTempleteGameObj = null;
    private GameObject m_NormalTempleteGameObj = null;
    private GameObject m_ZhenQiTempleteGameObj = null;
    private GameObject m_LingQiTempleteGameObj = null;

    /// <summary>
    /// 飘窗使用状态的list
    /// </summary>
    private List<CFloatMsgUIItem> mFloatMsgUIItemList = new List<CFloatMsgUIItem>();

    /// <summary>
    /// 飘窗非使用状态的list
    /// </summary>
    private List<CFloatMsgUIItem> mFloatMsgUIItemNoUseList = new List<CFloatMsgUIItem>();

    /// <summary>
    /// 飘窗出现时出发位置本地坐标
    /// </summary>
    private Vector3 m_FromPos = Vector3.zero;

    /// <summary>
    /// 飘窗等待显示时本地坐标
    /// </summary>
    private Vector3 m_WaitPos = Vector3.zero;

    /// <summary>
    /// 飘窗消失时目标本地坐标
    /// </summary>
    private Vector3 m_EndPos = Vector3.zero;

    /// <summary>
    /// Hides the templates so only clones appear on screen, and records the marker positions. A
    /// missing marker leaves that position at the zero vector.
    /// </summary>
    void Awake()
    {
        m_ExpTempleteGameObj = ObjectCommon.GetChild(gameObject, "exp");
        m_MoneyTempleteGameObj = ObjectCommon.GetChild(gameObject, "money");
        m_NormalTempleteGameObj = ObjectCommon.GetChild(gameObject, "normal");
        m_ZhenQiTempleteGameObj = ObjectCommon.GetChild(gameObject, "zhen");
        m_LingQiTempleteGameObj = ObjectCommon.GetChild(gameObject, "ling");

        if (m_ExpTempleteGameObj != null)
        {
            m_ExpTempleteGameObj.SetActive(false);
        }

        if (m_MoneyTempleteGameObj != null)
        {
            m_MoneyTempleteGameObj.SetActive(false);
        }

        if (m_NormalTempleteGameObj != null)
        {
            m_NormalTempleteGameObj.SetActive(false);
        }
        if (m_ZhenQiTempleteGameObj != null)
        {
            m_ZhenQiTempleteGameObj.SetActive(false);
        }

        if (m_LingQiTempleteGameObj != null)
        {
            m_LingQiTempleteGameObj.SetActive(false);
        }

        GameObject tempGameObj = ObjectCommon.GetChild(gameObject, "From");
        if (tempGameObj != null)
        {
            m_FromPos = tempGameObj.transform.localPosition;
        }

        tempGameObj = ObjectCommon.GetChild(gameObject, "Wait");
        if (tempGameObj != null)
        {
            m_WaitPos = tempGameObj.transform.localPosition;
        }

        tempGameObj = ObjectCommon.GetChild(gameObject, "End");
        if (tempGameObj != null)
        {
            m_EndPos = tempGameObj.transform.localPosition;
        }
    }

    void Update()
    {
        // New messages are added first, so they move in the same frame they arrive.
        UpdateAddMsg();

        //遍历所有飘窗uiitem，更新飘窗状态
        UpdateAllFloatUIItem();
    }

    /// <summary>
    /// 更新逻辑层加入的新飘窗
    /// </summary>
    private void UpdateAddMsg()
    {
        // The queue is drained completely and then cleared, so each message is shown once; if more
        // than one instance were active, only the first to update in a frame would receive the
        // messages.
        List<CFloatMsg> floatMsgList = FloatMsgPromptManager.GetInstance().GetFloatMsgList();
        if (floatMsgList == null)
        {
            return;
        }

        for (int i = 0; i < floatMsgList.Count; i++)
        {
            AddMsg(floatMsgList[i]);
        }

        FloatMsgPromptManager.GetInstance().Clear();
    }

    /// <summary>
    /// 遍历所有飘窗uiitem，更新飘窗状态
    /// </summary>
    private void UpdateAllFloatUIItem()
    {
        CFloatMsgUIItem floatMsgUIItem = null;

        // Items that reach NoUse are removed inside the loop, and i is stepped back so the next
        // item is not skipped.
        for (int i = 0; i < mFloatMsgUIItemList.Count; i++)
        {
            floatMsgUIItem = mFloatMsgUIItemList[i];

            switch (floatMsgUIItem.m_Status)
            {
                case EmFloatMsgStatus.Start:
                    UpdateFloatMsgUIItemStart(floatMsgUIItem);
                    break;
                case EmFloatMsgStatus.Wait:
                    UpdateFloatMsgUIItemWait(floatMsgUIItem, i);
                    break;
                case EmFloatMsgStatus.DisAppear:
                    UpdateFloatMsgUIItemDisAppear(floatMsgUIItem);
                    break;
            }

            if (floatMsgUIItem.m_Status == EmFloatMsgStatus.NoUse)
            {
                mFloatMsgUIItemNoUseList.Add(floatMsgUIItem);
                mFloatMsgUIItemList.RemoveAt(i);
                i--;
            }
        }
    }

    void OnDisable()
    {
        Clear();
    }

    /// <summary>
    /// 新增一条飘窗
    /// </summary>
    /// <param name="floatMsg">飘窗数据</param>
    private void AddMsg(CFloatMsg floatMsg)
    {
        if (floatMsg == null)
        {
            return;
        }

        // A pooled item of the same type is tried first. Otherwise a template clone is reparented
        // here with scale and rotation reset; if no template exists at all, the message is
        // dropped.
        CFloatMsgUIItem floatMsgUIItem = GetFloatMsgUIItem(floatMsg.m_FloatMsgType);
        if (floatMsgUIItem == null)
        {
            floatMsgUIItem = new CFloatMsgUIItem();

            floatMsgUIItem.m_GameObj = GetMsgGameObj(floatMsg.m_FloatMsgType);
            if (floatMsgUIItem.m_GameObj != null)
            {
                floatMsgUIItem.m_Label = floatMsgUIItem.m_GameObj.GetComponent<UILabel>();

                floatMsgUIItem.m_GameObj.transform.parent = transform;
                floatMsgUIItem.m_GameObj.transform.localScale = Vector3.one;
                floatMsgUIItem.m_GameObj.transform.localRotation = Quaternion.identity;
            }
        }

        if (floatMsgUIItem.m_GameObj == null)
        {
            return;
        }

        floatMsgUIItem.m_MsgType = floatMsg.m_FloatMsgType;
        if (floatMsgUIItem.m_Label != null)
        {
            floatMsgUIItem.m_Label.text = floatMsg.m_text;
        } 

        // Start moves the object back to From with full alpha, which a reused item needs because
        // it was last left at End with alpha 0.
        ChangeFloatMsgUIItemStatus(floatMsgUIItem, EmFloatMsgStatus.Start);

        mFloatMsgUIItemList.Add(floatMsgUIItem);
    }

    /// <summary>
    /// 改变飘窗uiitem状态
    /// </summary>
    /// <param name="floatMsgUIItem">飘窗uiitem</param>
    /// <param name="floatMsgStatus">飘窗状态</param>
    private void ChangeFloatMsgUIItemStatus(CFloatMsgUIItem floatMsgUIItem, EmFloatMsgStatus floatMsgStatus)
    {
        if (floatMsgUIItem == null)
        {
            return;
        }

        floatMsgUIItem.m_Status = floatMsgStatus;

        switch (floatMsgStatus)
        {
            case EmFloatMsgStatus.Start:
                if (floatMsgUIItem.m_GameObj != null)
                {
                    floatMsgUIItem.m_GameObj.SetActive(true);
                    floatMsgUIItem.m_GameObj.transform.localPosition = m_FromPos;
                }

                if (floatMsgUIItem.m_Label != null)
                {
                    floatMsgUIItem.m_Label.alpha = 1;
                }
                break;
            case EmFloatMsgStatus.Wait:
                if (floatMsgUIItem.m_GameObj != null)
                {
                    floatMsgUIItem.m_GameObj.transform.localPosition = m_WaitPos;
                }

                // Wait counts down 0.6 seconds, and DisAppear reuses the same field for its
                // 0.5-second fade.
                floatMsgUIItem.m_fDuration = c_fWaitingTime;
                break;
            case EmFloatMsgStatus.DisAppear:
                floatMsgUIItem.m_fDuration = c_fAlphaChangeTime;
                break;
            case EmFloatMsgStatus.NoUse:
                if (floatMsgUIItem.m_GameObj != null)
                {
                    floatMsgUIItem.m_GameObj.SetActive(false);
                }
                break;
        }
    }

    /// <summary>
    /// 根据类型获得飘窗模板节点克隆实例
    /// </summary>
    /// <param name="floatMsgType">飘窗类型</param>
    private GameObject GetMsgGameObj(EmFloatMsgType floatMsgType)
    {
        // Exp, Money, LingQi and ZhenQi have their own templates; any other type, or a type whose
        // template is missing, falls through to the normal template.
        switch (floatMsgType)
        {
            case EmFloatMsgType.Exp:
                if (m_ExpTempleteGameObj != null)
                {
                    return GameObject.Instantiate(m_ExpTempleteGameObj) as GameObject;
                }
                break;
            case EmFloatMsgType.Money:
                if (m_MoneyTempleteGameObj != null)
                {
                    return GameObject.Instantiate(m_MoneyTempleteGameObj) as GameObject;
                }
                break;

            case EmFloatMsgType.LingQi:
                if (m_LingQiTempleteGameObj != null)
                {
                    return GameObject.Instantiate(m_LingQiTempleteGameObj) as GameObject;
                }
                break;

            case EmFloatMsgType.ZhenQi:
                if (m_ZhenQiTempleteGameObj != null)
                {
                    return GameObject.Instantiate(m_ZhenQiTempleteGameObj) as GameObject;
                }
                break;
            default:
                break;
        }

        if (m_NormalTempleteGameObj != null)
        {
            return GameObject.Instantiate(m_NormalTempleteGameObj) as GameObject;
        }

        return null;
    }

    /// <summary>
    /// 根据同一类型获取非使用中的飘窗
    /// </summary>
    private CFloatMsgUIItem GetFloatMsgUIItem(EmFloatMsgType floatMsgType)
    {
        CFloatMsgUIItem floatMsgUIItem = null;
        // The first match is taken out of the pool and returned at once.
        for (int i = 0; i < mFloatMsgUIItemNoUseList.Count; i++)
        {
            floatMsgUIItem = mFloatMsgUIItemNoUseList[i];
            if (floatMsgUIItem.m_MsgType == floatMsgType)
            {
                mFloatMsgUIItemNoUseList.RemoveAt(i);

                return floatMsgUIItem;
            }
        }

        return null;
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        ClearFloatMsgUIItemList(mFloatMsgUIItemList);
        ClearFloatMsgUIItemList(mFloatMsgUIItemNoUseList);
    }

    /// <summary>
    /// 清除list中的飘窗
    /// </summary>
    /// <param name="list">飘窗list</param>
    private void ClearFloatMsgUIItemList(List<CFloatMsgUIItem> list)
    {
        if (list == null)
        {
            return;
        }

        // Destroys the objects of pooled inactive items as well as visible ones, then empties the
        // list.
        for (int i = 0; i < list.Count; i++)
        {
            GameObject.Destroy(list[i].m_GameObj);
        }

        list.Clear();
    }

    /// <summary>
    /// 更新飘窗开始状态
    /// </summary>
    /// <param name="floatMsgUIItem">飘窗uiitem</param>
    private void UpdateFloatMsgUIItemStart(CFloatMsgUIItem floatMsgUIItem)
    {
        if (floatMsgUIItem == null || floatMsgUIItem.m_GameObj == null)
        {
            return;
        }

        // Rises at 500 units per second; at about 60 frames per second that is roughly 8.3 units
        // per frame. When the next step would reach the Wait height, the item switches to Wait,
        // which snaps it exactly to the Wait position.
        float distance = c_fAppearMoveSpd * Time.deltaTime;
        Vector3 curPos = floatMsgUIItem.m_GameObj.transform.localPosition;

        if (curPos.y + distance >= m_WaitPos.y)
        {
            ChangeFloatMsgUIItemStatus(floatMsgUIItem, EmFloatMsgStatus.Wait);
        }
        else
        {
            // With zero deltaTime, such as when the game is paused, the item keeps its place.
            if (distance > 0)
            {
                curPos.y += distance;
                floatMsgUIItem.m_GameObj.transform.localPosition = curPos;
            }
        }
    }

    /// <summary>
    /// 更新飘窗等待状态
    /// </summary>
    /// <param name="floatMsgUIItem">飘窗uiitem</param>
    /// <param name="index">腻子uiitem的索引</param>
    private void UpdateFloatMsgUIItemWait(CFloatMsgUIItem floatMsgUIItem, int index)
    {
        if (floatMsgUIItem == null)
        {
            return;
        }

        // Only the newest item waits its full 0.6 seconds. For example, with two items and the
        // waiting one at index 0, 0 is less than 1, so it starts disappearing at once.
        int count = mFloatMsgUIItemList.Count;
        if (index < count - 1)
        {
            //如果后面还有飘窗，则马上切换为消失状态
            ChangeFloatMsgUIItemStatus(floatMsgUIItem, EmFloatMsgStatus.DisAppear);
        }
        else
        {
            //待剩余持久时间小于0时，切换为消失状态
            if (floatMsgUIItem.m_fDuration > 0)
            {
                floatMsgUIItem.m_fDuration -= Time.deltaTime;
            }

            if (floatMsgUIItem.m_fDuration <= 0)
            {
                ChangeFloatMsgUIItemStatus(floatMsgUIItem, EmFloatMsgStatus.DisAppear);
            }
        }
    }

    /// <summary>
    /// 更新飘窗消失状态
    /// </summary>
    /// <param name="floatMsgUIItem">飘窗uiitem</param>
    private void UpdateFloatMsgUIItemDisAppear(CFloatMsgUIItem floatMsgUIItem)
    {
        // The label is needed here because this step drives the fade alpha.
        if (floatMsgUIItem == null ||
            floatMsgUIItem.m_GameObj == null ||
            floatMsgUIItem.m_Label == null)
        {
            return;
        }

        // Rises at 200 units per second toward End. Alpha is the remaining time over 0.5, so 0.25
        // seconds left gives alpha 0.5. The fade can reach 0 before End, and reaching End switches
        // to NoUse before alpha is set.
        float distance = c_fDisAppearMoveSpd * Time.deltaTime;
        Vector3 curPos = floatMsgUIItem.m_GameObj.transform.localPosition;

        if (curPos.y + distance >= m_EndPos.y)
        {
            ChangeFloatMsgUIItemStatus(floatMsgUIItem, EmFloatMsgStatus.NoUse);
            return;
        }
        else
        {
            if (distance > 0)
            {
                curPos.y += distance;
                floatMsgUIItem.m_GameObj.transform.localPosition = curPos;
            }
        }

        if (floatMsgUIItem.m_fDuration > 0)
        {
            floatMsgUIItem.m_fDuration -= Time.deltaTime;
            if (floatMsgUIItem.m_fDuration < 0)
            {
                floatMsgUIItem.m_fDuration = 0;
            }
        }
        floatMsgUIItem.m_Label.alpha = floatMsgUIItem.m_fDuration / c_fAlphaChangeTime;
    }
}
