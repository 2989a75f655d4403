/*
 * Shows speech bubbles over entities and can repeat them on a timer. ShowSpeakContentLoop shows a
 * bubble once and, for a non-zero interval, registers the entity and sheet so OnUpdate shows it
 * again once both the bubble lifetime and the interval have passed. ShowSpeakContentOnce picks a
 * random line from the sheet, subject to its probability, and hands it to ShowBubbleChat, which
 * opens the bubble panel or adds to it when it is already open. Init and Free add and remove an
 * entity death handler that drops a dead entity's repeating entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using BellaZo;
namespace T3GameClient
{
    class CBubbleSpeakData
    {
        public EntityCL m_Entity;
        public BubbleSpeakSheet m_Sheet;
        /// <summary>
        /// m_Intervel is the number of seconds between repeats; m_LastTime is the Time.time of the
        /// last show.
        /// </summary>
        public float m_Intervel;       
        public float m_LastTime;       
    }
    public class CBubbleSpeakManager : Singleton<CBubbleSpeakManager>
    {
        float m_TimeTmp;
        /// <summary>
        /// A repeat never fires sooner than this lifetime, even when the entry's interval is
        /// shorter.
        /// </summary>
        public static float Bubble_LiftTime = 4f;      
        List<CBubbleSpeakData> mBubbleSpeakDataList = new List<CBubbleSpeakData>();

        public void Init()
        {
            Singleton<ClientEventManager>.GetInstance().AddProcessFunction(Common.GameEventID.GEUIEntityDeath, OnRemoveEntityBubble);   
        }

        public void Free()
        {
            Singleton<ClientEventManager>.GetInstance().RemoveProcessFunction(Common.GameEventID.GEUIEntityDeath, OnRemoveEntityBubble);
        }

        public void OnUpdate()
        {
            if (mBubbleSpeakDataList == null)
            {
                return;
            }
            for (int i = 0;i < mBubbleSpeakDataList.Count; i++)
            {
                if (mBubbleSpeakDataList[i] == null)
                {
                    continue;
                }
                m_TimeTmp = Time.time - mBubbleSpeakDataList[i].m_LastTime;
                // Both limits must pass. An interval of 2 waits for the 4-second lifetime, while
                // an interval of 10 waits 10 seconds.
                if (m_TimeTmp > Bubble_LiftTime && m_TimeTmp >= mBubbleSpeakDataList[i].m_Intervel)
                {
                    mBubbleSpeakDataList[i].m_LastTime = Time.time;
                    ShowSpeakContentOnce(mBubbleSpeakDataList[i].m_Entity, mBubbleSpeakDataList[i].m_Sheet);
                }
            }
        }

        /// <summary>
        /// 显示冒泡
        /// </summary>
        /// <param name="entity">单位</param>
        /// <param name="sheet">信息</param>
        /// <param name="intervel">冒泡时间间隔</param>
        public int ShowSpeakContentLoop(EntityCL entity, BubbleSpeakSheet sheet, float intervel)
        {
            if (entity == null || sheet == null)
            {
                return (int)CBubbleSpeakRet.PARAM_ERROR;
            }
            // A zero interval means one show with no repeat entry. Each non-zero call adds a new
            // entry, even for an entity already in the list.
            if (!Mathf.Approximately(intervel, 0))
            {
                CBubbleSpeakData data = new CBubbleSpeakData();
                data.m_Entity = entity;
                data.m_Sheet = sheet;
                data.m_Intervel = intervel;
                data.m_LastTime = Time.time;
                mBubbleSpeakDataList.Add(data);
            }
            return ShowSpeakContentOnce(entity, sheet);
        }

        /// <summary>
        /// 冒泡
        /// </summary>
        /// <param name="entity">单位</param>
        /// <param name="sheet">信息</param>
        public int ShowSpeakContentOnce(EntityCL entity, BubbleSpeakSheet sheet)
        {          
            if (entity == null || sheet == null)
            {
                return (int)CBubbleSpeakRet.PARAM_ERROR;
            }

            string[] contents = sheet.GetContents();
            if (contents == null || contents.Length < 1)
            {
                return (int)CBubbleSpeakRet.PARAM_ERROR;
            }
            System.Random rd = new System.Random();
            int probability = sheet.GetProbability();
            // rd.Next(1, 100) returns 1 to 99. A probability of 100 always passes, while a
            // probability of 30 passes only for rolls 1 to 29.
            if (probability == 100 || probability > rd.Next(1, 100))
            {
                // The exclusive upper bound lets the pick cover every index of contents.
                int index = rd.Next(0, contents.Length);
                string content = contents[index];
                if (!string.IsNullOrEmpty(content))
                {
                    ShowBubbleChat(entity, content);
                    return (int)CBubbleSpeakRet.SUCCESS;
                }
            }
            // An empty chosen line also returns PROBABILITY_NOT_MEET.
            return  (int)CBubbleSpeakRet.PROBABILITY_NOT_MEET;
        }

        public void ShowBubbleChat(EntityCL entity, string content)
        {
            if (Camera.main == null || Camera.main.gameObject == null)
            {
                return;
            }
            // No bubble is shown while the main camera carries a BlurEffect component.
            BlurEffect blur = Camera.main.gameObject.GetComponent<BlurEffect>();
            if (blur != null)
            {
                return;
            }
            // When the panel is absent or hidden, it is opened with the entity and the text as its
            // parameter list. Otherwise the bubble is added to the open panel.
            if ((BubbleSpeakPanel.Instance == null) ||(GameUIManager.instance.IsPanelVisible("chat_bubble_panel") == false))
            {
                List<System.Object> viewListParams = new List<object>();
                viewListParams.Add(entity);
                viewListParams.Add(content);
                GameUIManager.instance.ShowWindow("chat_bubble_panel", true, viewListParams);
            }
            else
            {
                BubbleSpeakPanel.Instance.AddBubbleChat(entity, content);
            }
        }

        private void OnRemoveEntityBubble(ClientEvent eve)
        {
            if (eve == null || mBubbleSpeakDataList == null || mBubbleSpeakDataList.Count < 1)
            {
                return;
            }
            // The id starts at 255 and is then read from the event's first parameter.
            byte entityGid = 255;
            eve.GetParameterByte(ref entityGid, 0);
            // Going backwards lets RemoveAt drop every matching entry without skipping the next
            // one.
            for (int i = mBubbleSpeakDataList.Count -1; i >= 0; i--)
            {
                if (mBubbleSpeakDataList[i] == null || mBubbleSpeakDataList[i].m_Entity == null)
                {
                    continue;
                }
                if (mBubbleSpeakDataList[i].m_Entity.GetSlot() == entityGid)
                {
                    mBubbleSpeakDataList.RemoveAt(i);
                }
            }
        }
    }


}
