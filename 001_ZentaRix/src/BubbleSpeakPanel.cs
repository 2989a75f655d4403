/*
 * Shows speech bubbles over entities, choosing one of four template bubbles by screen side and
 * entity kind and showing a clone of it. Clones live in one pool: an inactive clone of the wanted
 * type is reused before a new one is made, and the pool size is capped by the hardware quality
 * setting. Each frame, active bubbles that still have life time are moved and the others are
 * removed. The panel also listens for the entity-death UI event and removes bubbles whose entity
 * slot matches the event's slot. OnRemove unregisters that listener and drops the pool.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using T3GameClient;
using Common;

public class BubbleSpeakPanel : GameUIPanelBase
{
    /// <summary>
    /// Parent transform for every cloned bubble. If the "Anchor/Window" child is missing, this
    /// stays null and Awake stops before any template or the death listener is set up.
    /// </summary>
    Transform windowTran = null;
    UIBubbleChat rightMonster; // 右边怪物提示
    UIBubbleChat leftMonster; // 左边怪物提示
    UIBubbleChat rightPlayer; // 右边人物提示
    UIBubbleChat leftPlayer; // 左边人物提示

    /// <summary>
    /// Holds clones only. The four template fields above are never added, so the cap, clearing and
    /// removal never touch them.
    /// </summary>
    List<UIBubbleChat> m_UIBubbleChatList = new List<UIBubbleChat>();
    /// <summary>
    /// Counts active and inactive clones together. The value 12 holds only when no quality info is
    /// returned.
    /// </summary>
    int m_MaxBubbleNum = 12;
    private BubbleType mType = BubbleType.None;

    /// <summary>
    /// Set in Awake, so it stays null until the panel object exists; BubbleSpeakShow relies on that
    /// check to decide whether to open the panel.
    /// </summary>
    private static BubbleSpeakPanel mInstance = null;

    public static BubbleSpeakPanel Instance
    {
        get { return mInstance; }
    }

    void Awake()
    {
        mInstance = this;

        //init bubble chat num.
        QualityInfo qualityInfo = HardWareQuality.GetCurSysQualityInfo();
        if (qualityInfo != null)
        {
            m_MaxBubbleNum = qualityInfo.mBubbleChatCount;
        }

        GameObject win_obj = ObjectCommon.GetChild(this.gameObject, "Anchor/Window", false);
        if (win_obj == null)
        {
            return;
        }

        windowTran = win_obj.gameObject.transform;

        GameObject monster1_obj = ObjectCommon.GetChild(win_obj, "monster1", false);
        if (monster1_obj != null)
        {
            // Each template is hidden as soon as it gets its UIBubbleChat, because it is never
            // shown itself and is only copied by Instantiate.
            rightMonster = monster1_obj.AddComponent<UIBubbleChat>();
            if(rightMonster != null)
            {
                rightMonster.SetActive(false);
            }
        }

        GameObject monster2_obj = ObjectCommon.GetChild(win_obj, "monster2", false);
        if (monster2_obj != null)
        {
            leftMonster = monster2_obj.AddComponent<UIBubbleChat>();
            if(leftMonster != null)
            {
                leftMonster.SetActive(false);
            }
        }

        GameObject npc1_obj = ObjectCommon.GetChild(win_obj, "npc1", false);
        if (npc1_obj != null)
        {
            rightPlayer = npc1_obj.AddComponent<UIBubbleChat>();
            if(rightPlayer != null)
            {
                rightPlayer.SetActive(false);
            }
        }

        GameObject npc2_obj = ObjectCommon.GetChild(win_obj, "npc2", false);
        if (npc2_obj != null)
        {
            leftPlayer = npc2_obj.AddComponent<UIBubbleChat>();
            if(leftPlayer != null)
            {
                leftPlayer.SetActive(false);
            }
        }
        // The event carries the slot of the entity that died; OnRemoveEntityBubble matches bubbles
        // by that slot.
        T3GameClient.Singleton<ClientEventManager>.Instance.AddProcessFunction(GameEventID.GEUIEntityDeath, new ClientEventManager.VoidDelegate(this.OnRemoveEntityBubble));
    }

    void Update()
    {
        UpdateBubbleChat();
    }

    void UpdateBubbleChat()
    {
        if (m_UIBubbleChatList == null)
        {
            return;
        }
        UIBubbleChat bubbleItem = null;
        for (int i = m_UIBubbleChatList.Count - 1; i >= 0; --i)
        {
            bubbleItem = m_UIBubbleChatList[i];
            // Only active bubbles are aged and moved; inactive ones stay in the pool until
            // GetBubble reuses them.
            if (bubbleItem == null || bubbleItem.gameObject.activeSelf == false)
            {
                continue;
            }
            // A bubble whose life time has reached zero or below is removed on the same frame.
            if (bubbleItem.GetLiftTime() > 0)
            {
                bubbleItem.UpdatePos(Time.deltaTime);
            }
            else // remove it.
            {
                bubbleItem.Remove();
            }
        }
    }

    public override void OnShow(object showParam = null)
    {
        List<object> node = showParam as List<object>;
        // The payload is the list built by BubbleSpeakShow, entity first and content second; a
        // shorter list or any other object shows nothing.
        if (node == null || node.Count < 2)
        {
            return;
        }

        //entity 0 and content 1

        EntityCL selectTarget = node[0] as EntityCL;
        // An entry of the wrong type becomes null here, and AddBubbleChat then ignores the call.
        String content = node[1] as String;

        AddBubbleChat(selectTarget, content);

        node = null;
    }

    public override void OnRemove()
    {
        T3GameClient.Singleton<ClientEventManager>.Instance.RemoveProcessFunction(GameEventID.GEUIEntityDeath, new ClientEventManager.VoidDelegate(this.OnRemoveEntityBubble));
        RemoveAllBubble();
        // Once the list is null, GetBubble, GetMaxBubbleLayer and UpdateBubbleChat all return
        // early.
        m_UIBubbleChatList = null;
    }


    public override void OnClose()
    {
        // Closing destroys every clone but keeps the list, so the next show starts from an empty
        // pool.
        RemoveAllBubble();
    }

    public void AddBubbleChat(EntityCL entity, string content)
    {
        if (entity == null || content == null)
        {
            return;
        }

        UIBubbleChat bubbleItem = null;
        int uiLayer = 0;

        mType = GetBubblePosition(entity);
        if(mType != BubbleType.None)
        {
            // The layer is computed before the template is fetched, because GetBubble activates a
            // reused bubble and its old layer would otherwise be counted. Example: active bubbles
            // on layers 3 and 5 give the new bubble layer 6, above both.
            uiLayer = GetMaxBubbleLayer() + 1;
             bubbleItem = GetBubbleSpeakTemplate(mType);
        }
        
        // The item is null when the type is None, or when the pool is full and holds no inactive
        // bubble of that type.
        if (bubbleItem == null)
        {
            return;
        }


        bubbleItem.SetBubbleChat(entity, content,uiLayer,mType);
        bubbleItem.SetActive(true);
    }

    public UIBubbleChat GetBubbleSpeakTemplate(BubbleType bubbleType)
    {
        // Reuse comes first, so a new clone is made only when no inactive bubble of this type
        // exists.
        UIBubbleChat bubbleItem = GetBubble(bubbleType);
        if (bubbleItem != null)
        {
            return bubbleItem;
        }

        UIBubbleChat speakTemplate = null;

        switch (bubbleType)
        {
            case BubbleType.MLBubble:
                speakTemplate = leftMonster;
                break;
            case BubbleType.MRBubble:
                speakTemplate = rightMonster;
                break;
            case BubbleType.PLBubble:
                speakTemplate = leftPlayer;
                break;
            case BubbleType.PRBubble:
                speakTemplate = rightPlayer;
                break;
            default:
                speakTemplate = null;
                break;
        }

        if (speakTemplate == null)
        {
            return null;
        }

        // The cap is checked only when cloning, so a full pool can still serve bubbles by reuse.
        if (m_UIBubbleChatList.Count >= m_MaxBubbleNum)
        {
            return null;
        }

        bubbleItem = UnityEngine.Object.Instantiate(speakTemplate) as UIBubbleChat;
        if (bubbleItem != null)
        {
            // Assigning the parent keeps the world transform, so the local scale is reset to 1
            // afterward to match the templates.
            bubbleItem.gameObject.transform.parent = windowTran;
            bubbleItem.gameObject.transform.localScale = new Vector3(1, 1, 1);
            m_UIBubbleChatList.Add(bubbleItem);
        }
        return bubbleItem;
    }

    public BubbleType GetBubblePosition(EntityCL entity)
    {
        if (entity == null)
        {
            return BubbleType.None;
        }
        BubbleType type;
        // Screen.width / 2 is integer division. On a 1366-wide screen the split is at 683, so a
        // head bar at x 700 gets a right-side type.
        if (entity.GetHeadBarPosNow(Camera.main).x > Screen.width / 2)
        {
            // NPCs, monsters and pets use the monster templates; every other entity uses the
            // player templates.
            if (entity.IsNPC() || entity.IsMonster() || entity.IsPet())
            {
                type = BubbleType.MRBubble;
            }
            else
            {
                type = BubbleType.PRBubble;
            }
        }
        else
        {
            if (entity.IsNPC() || entity.IsMonster() || entity.IsPet())
            {
                type = BubbleType.MLBubble;
            }
            else
            {
                type = BubbleType.PLBubble;
            }
        }
        return type;
    }

    UIBubbleChat GetBubble(BubbleType bubbleType)
    {
        if (m_UIBubbleChatList == null)
        {
            return null;
        }

        for (int i = 0; i < m_UIBubbleChatList.Count; i++)
        {
            if (m_UIBubbleChatList[i] != null
                && m_UIBubbleChatList[i].BubbleType == bubbleType
                && m_UIBubbleChatList[i].gameObject.activeSelf == false)
            {
                // The reused bubble is activated here, before AddBubbleChat refills it through
                // SetBubbleChat.
                m_UIBubbleChatList[i].SetActive(true);
                return m_UIBubbleChatList[i];
            }
        }
        return null;
    }


    int GetMaxBubbleLayer()
    {
        if (m_UIBubbleChatList == null)
        {
            return 0;
        }
        int ret = 0;
        for (int i = 0; i < m_UIBubbleChatList.Count; i++)
        {
            // Hidden bubbles keep their old UILayer but are skipped, so layers start again at 1
            // once no bubble is active.
            if (m_UIBubbleChatList[i] == null
                || m_UIBubbleChatList[i].gameObject.activeSelf == false)
            {
                continue;
            }
            if (ret < m_UIBubbleChatList[i].UILayer)
            {
                ret = m_UIBubbleChatList[i].UILayer;
            }
        }
        return ret;
    }

    public void RemoveAllBubble()
    {
        if (m_UIBubbleChatList != null)
        {
            for (int i = 0; i < m_UIBubbleChatList.Count; i++)
            {
                UIBubbleChat obj = m_UIBubbleChatList[i];
                if (obj != null)
                {
                    obj.Destroy();
                }
                // Each slot is nulled before Clear so the list holds no destroyed objects even
                // briefly.
                m_UIBubbleChatList[i] = null;
            }
            m_UIBubbleChatList.Clear();
        }
    }

    void RemoveEntityBubbleObj(int nSlot)
    {
        if (m_UIBubbleChatList == null)
        {
            return;
        }
        for (int i = m_UIBubbleChatList.Count - 1; i >= 0; i--)
        {
            if (m_UIBubbleChatList[i] == null)
            {
                continue;
            }
            if (m_UIBubbleChatList[i].GetEntitySlot() == nSlot)
            {
                // A matching bubble goes through its own Remove, the same path used when its life
                // time expires, and is not destroyed.
                m_UIBubbleChatList[i].Remove();
            }
        }
    }

    public void OnRemoveEntityBubble(ClientEvent eve)
    {
        if (eve == null)
        {
            return ;
        }
        // nSlot starts at 0xFF and is passed by ref so it can be filled from the event's first
        // byte parameter.
        byte nSlot = 0xFF;
        eve.GetParameterByte(ref nSlot, 0);
        RemoveEntityBubbleObj(nSlot);
    }
}
