/*
 * Shows short floating text prompts under a UI parent object and runs each one through show, stay
 * and fade-out steps. SetParent must be called first: it supplies the hidden template that every
 * prompt's label is cloned from and creates the pool of reusable prompt objects. The Add methods
 * style a pooled prompt and append it to an ordered list, and the manager's Update (called each
 * frame) starts waiting prompts no more than one per 0.1 s. Update also retires finished prompts
 * back to the pool and stacks the visible ones upward from the newest entry.
 */
using UnityEngine;
using System.Collections.Generic;

public class MessagePromptMgr : T3GameClient.Singleton<MessagePromptMgr>
{
    public static MessagePromptMgr Singleton()
    {
        return GetInstance();
    }

    /// <summary>
    /// Clip name used three ways: selecting the clip on the template's animation controller,
    /// playing it, and indexing its AnimationState for manual sampling.
    /// </summary>
    private const string csAnimName = "message";
    /// <summary>
    /// Minimum gap in seconds between starting two prompts, so a burst of messages appears
    /// staggered instead of all in the same frame.
    /// </summary>
    private const float C_MESSAGE_TIME_INTERVAL = 0.1f;

    private GameObject m_ParentGameObj;
    private GameObject m_TempleteGameObj;
    private T3GameClient.ObjectPool m_MessagePool;
    /// <summary>
    /// Countdown that Update decreases each frame; while it is above zero, no waiting prompt is
    /// started.
    /// </summary>
    private float m_fTimeInterval;
    /// <summary>
    /// Ordered oldest first. A prompt whose stay time is exactly 0 never fades by itself and is
    /// kept as the last entry.
    /// </summary>
    private List<CMessagePrompt> m_MessageList = new List<CMessagePrompt>();

    /// <summary>
    /// A null parent clears the stored parent and returns early, so every later CreateMessagePrompt
    /// fails until a real parent is set.
    /// </summary>
    public void SetParent(GameObject parent)
    {
        m_ParentGameObj = parent;
        if (m_ParentGameObj == null)
        {
            return;
        }

        m_TempleteGameObj = ObjectCommon.GetChild(m_ParentGameObj, "templete", false);
        if (m_TempleteGameObj != null)
        {
            // The template is hidden because it is only a source for clones; each prompt shows its
            // own copy.
            m_TempleteGameObj.SetActive(false);
        }

        // The pool is created only on the first call, so calling SetParent again with a new parent
        // keeps the prompts already pooled.
        if (m_MessagePool == null)
        {
            m_MessagePool = new T3GameClient.ObjectPool();
            m_MessagePool.Initialize(typeof(CMessagePrompt), null, 8, 30);
        }
    }

    private CMessagePrompt CreateMessage()
    {
        // Without a pool this returns null, and CreateMessagePrompt then rejects the null prompt.
        if (m_MessagePool == null)
        {
            return null;
        }
        return m_MessagePool.RentObject() as CMessagePrompt;
    }

    private void DestroyMessage(CMessagePrompt messagePt)
    {
        if (m_MessagePool == null)
        {
            return;
        }
        // The pool identifies rented objects by their hash code, so the same instance that was
        // rented must be handed back.
        m_MessagePool.GiveBackObject(messagePt.GetHashCode());
    }

    /// <summary>
    /// staticStr is a lookup key for the string manager, not display text; an empty key is ignored.
    /// A stayTime of 0 makes the prompt stay until it is removed by key name.
    /// </summary>
    public void AddMessagePromptByStaticString(string staticStr, string styleName, string keyName, string aduioName, EmMessagePopType popType = EmMessagePopType.EmDonotAffectOthers, float stayTime = 0.8f)
    {
        if (string.IsNullOrEmpty(staticStr))
        {
            return;
        }

        CMessagePrompt messagePt = CreateMessage();
        string text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(staticStr);
        if (!CreateMessagePrompt(text, styleName, messagePt))
        {
            return;
        }

        messagePt.m_szKeyName = keyName;
        messagePt.m_fStayTime = stayTime;
        messagePt.m_AdiuoName = aduioName;
        AddMessageToMgr(popType, messagePt);
    }

    public void AddMessagePrompt(string messageText, string styleName, string keyName, string aduioName, EmMessagePopType popType = EmMessagePopType.EmDonotAffectOthers, float stayTime = 0.8f)
    {
        CMessagePrompt messagePt = CreateMessage();
        if (!CreateMessagePrompt(messageText, styleName, messagePt))
        {
            return;
        }

        messagePt.m_szKeyName = keyName;
        messagePt.m_fStayTime = stayTime;
        messagePt.m_AdiuoName = aduioName;
        AddMessageToMgr(popType, messagePt);
    }

    /// <summary>
    /// The first string is shown at once; while the prompt is in its stay step the label cycles
    /// through the list every interval seconds. For example, three strings with interval 0.3 show
    /// 0, 1, 2, 0 and so on, switching every 0.3 s.
    /// </summary>
    public void AddMessagePrompt(List<string> orderStrList, string styleName, string keyName, string aduioName, EmMessagePopType popType = EmMessagePopType.EmDonotAffectOthers, float stayTime = 0.8f, float interval = 0.3f)
    {
        if (orderStrList == null || orderStrList.Count == 0)
        {
            return;
        }

        CMessagePrompt messagePt = CreateMessage();
        if (!CreateMessagePrompt(orderStrList[0], styleName, messagePt))
        {
            return;
        }

        messagePt.m_szKeyName = keyName;
        messagePt.m_fStayTime = stayTime;
        messagePt.m_szOrderStrList = orderStrList;
        messagePt.m_fInterval = interval;
        messagePt.m_AdiuoName = aduioName;
        AddMessageToMgr(popType, messagePt);
    }

    /// <summary>
    /// The pop type is applied before the new prompt is queued. EmRemoveAllAndShow returns every
    /// current prompt to the pool at once, with no fade-out. EmInsteadRecentMessage drops only the
    /// last list entry. Any other type leaves existing prompts alone.
    /// </summary>
    private void AddMessageToMgr(EmMessagePopType popType, CMessagePrompt messagePt)
    {
        switch (popType)
        {
            case EmMessagePopType.EmRemoveAllAndShow:
                ClearAllMessages();
                break;
            case EmMessagePopType.EmInsteadRecentMessage:
                ClearRecentMessage();
                break;
        }

        if (m_MessageList.Count > 0)
        {
            //常驻消息保持在最后
            CMessagePrompt lastMessage = m_MessageList[m_MessageList.Count - 1];
            // Inserting just before a resident last entry keeps it at the end. For example, [A, R]
            // with R's stay time 0 becomes [A, B, R] when B is added. Only the final entry is
            // checked.
            if (lastMessage != null && lastMessage.m_fStayTime == 0)
            {
                m_MessageList.Insert(m_MessageList.Count - 1, messagePt);
            }
            else
            {
                m_MessageList.Add(messagePt);
            }
        }
        else
        {
            m_MessageList.Add(messagePt);
        }

        // If no gap is running, the new prompt starts immediately and opens a fresh 0.1 s gap.
        // Otherwise it stays Ready and Update starts it later.
        if (m_fTimeInterval <= 0)
        {
            messagePt.Start();
            m_fTimeInterval = C_MESSAGE_TIME_INTERVAL;
        }
    }

    public void Update()
    {
        if (m_MessageList == null)
        {
            return;
        }

        CMessagePrompt messagePt = null;
        if (m_fTimeInterval > 0)
        {
            // Uses Unity's scaled frame time, while a prompt counts its stay time with
            // RealTime.deltaTime, so the two clocks can advance differently.
            m_fTimeInterval -= Time.deltaTime;
        }

        for (int i = 0; i < m_MessageList.Count; i++)
        {
            messagePt = m_MessageList[i];
            // Resetting the countdown here means that at most one Ready prompt, the earliest in
            // the list, is started in a frame.
            if (m_fTimeInterval <= 0 && messagePt.IsReady())
            {
                m_fTimeInterval = C_MESSAGE_TIME_INTERVAL;
                messagePt.Start();
            }

            if (!messagePt.IsValid())
            {
                DestroyMessage(messagePt);
                // Stepping i back after RemoveAt makes the loop check the entry that moved into
                // this slot instead of skipping it.
                m_MessageList.RemoveAt(i);
                i--;
            }
            else
            {
                messagePt.Update();
            }
        }

        // Positions are recomputed every frame after removals, so the remaining prompts close the
        // gap left by a retired one.
        AdjustPosition();
    }

    /// <summary>
    /// Prompts are returned to the pool immediately, with no fade-out animation.
    /// </summary>
    public void ClearAllMessages()
    {
        for (int i = 0; i < m_MessageList.Count; i++)
        {
            DestroyMessage(m_MessageList[i]);
        }
        m_MessageList.Clear();
    }

    /// <summary>
    /// Matching prompts are not removed here. They are switched to the reverse-playing fade-out,
    /// and Update returns them to the pool once that finishes. With bOnlyDeleteOne, only the oldest
    /// match (the first in the list) fades.
    /// </summary>
    public void RemoveMessageByKeyName(string keyName, bool bOnlyDeleteOne)
    {
        if (string.IsNullOrEmpty(keyName))
        {
            return;
        }

        CMessagePrompt messagePt = null;
        for (int i = 0; i < m_MessageList.Count; i++)
        {
            messagePt = m_MessageList[i];
            if (messagePt.m_szKeyName == keyName)
            {
                messagePt.ChangeDisAppear();
                if (bOnlyDeleteOne)
                {
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Returns false, without filling the prompt, when the parent, template, prompt, style name,
    /// font style or font info is missing. Callers then skip queueing it.
    /// </summary>
    private bool CreateMessagePrompt(string text, string styleName, CMessagePrompt messagePt)
    {
        if (m_ParentGameObj == null || m_TempleteGameObj == null || messagePt == null)
        {
            return false;
        }

        if (string.IsNullOrEmpty(styleName))
        {
            return false;
        }

        ExUIRichFontStyle fontStyle = ExUIRichStyle.GetFontStyle(styleName);
        if (fontStyle == null)
        {
            return false;
        }

        ExUIFont fontInfo = fontStyle.GetFontInfo();
        if (fontInfo == null)
        {
            return false;
        }

        GameObject textObj = null;
        // The first use of a pooled prompt builds its objects. Reset only hides the holder, so a
        // reused prompt finds its existing label child instead of cloning again.
        if (messagePt.m_ParentObj == null)
        {
            textObj = Object.Instantiate(m_TempleteGameObj) as GameObject;
            // Stripping the clone suffix keeps the child named "templete", which the reuse branch
            // below relies on to find it.
            textObj.name = textObj.name.Replace("(Clone)", string.Empty);
            textObj.SetActive(true);

            // The label sits at zero inside its own holder. AdjustPosition moves only the holder,
            // so any offsets the animation applies to the label stay relative to the prompt's
            // slot.
            GameObject parentObj = new GameObject("minParent");
            parentObj.transform.parent = m_ParentGameObj.transform;
            parentObj.transform.localPosition = Vector3.zero;
            parentObj.transform.localScale = Vector3.one;
            parentObj.layer = textObj.layer;

            textObj.transform.parent = parentObj.transform;
            textObj.transform.localPosition = Vector3.zero;
            textObj.transform.localScale = Vector3.one;

            messagePt.m_ParentObj = parentObj;
            // The holder stays hidden until Start activates it.
            messagePt.m_ParentObj.SetActive(false);
        }
        else
        {
            textObj = ObjectCommon.GetChild(messagePt.m_ParentObj, "templete", false);
        }

        FloatTextAnimController animCtrl = textObj.GetComponent<FloatTextAnimController>();
        if (animCtrl != null)
        {
            messagePt.m_Anim = animCtrl.SetAnimClip(csAnimName);
            // The animation controller's height is the vertical space AdjustPosition reserves for
            // this prompt. If there is no controller, m_nHeight is not set here.
            messagePt.m_nHeight = animCtrl.m_nHeight;
        }

        UILabel label = textObj.GetComponent<UILabel>();
        if (label == null)
        {
            label = textObj.AddComponent<UILabel>();
        }
        messagePt.m_Label = label;

        if (label != null)
        {
            Color fontColor = fontInfo.mFontColor;
            UIFont font = fontStyle.GetFont();
            if (font != null)
            {
                // A bitmap font from the style is preferred, and the style's TrueType font is used
                // only when there is none.
                label.bitmapFont = font;
            }
            else
            {
                label.trueTypeFont = fontInfo.TrueColorFont;
            }
            label.color = fontColor;
            label.overflowMethod = UILabel.Overflow.ResizeFreely;

            if (fontInfo.mIsOpenGradient)
            {
                label.gradientTop = fontInfo.mGradientUpColor;
                label.gradientBottom = fontInfo.mGradientDownColor;
                label.applyGradient = true;
            }
            else
            {
                label.applyGradient = false;
            }

            if (fontInfo.mIsOutLineFlag)
            {
                // With this hardware level (1 or higher) and the current map setting, outlined
                // styles are drawn with a plain shadow and 2-pixel spacing instead of the style's
                // outline colour and width.
                if (HardWareQuality.HardWareLevel >= 1 && T3GameClient.Singleton<FxOpConfigManager>.GetInstance().IsCurMapChangeHeadDynamicInfo())
                {
                    label.effectStyle = UILabel.Effect.Shadow;
                    label.spacingX = 2;
                    label.spacingY = 2;
                }
                else
                {
                    label.effectStyle = UILabel.Effect.Outline;
                    label.effectColor = fontInfo.mOutLineColor;
                    label.effectDistance = new Vector2(fontInfo.mOutLineWidth, fontInfo.mOutLineWidth);
                }
            }
            else
            {
                label.effectStyle = UILabel.Effect.None;
            }

            // A font size of 0 or less in the style falls back to the label's default size.
            label.fontSize = fontInfo.mFontSize > 0 ? fontInfo.mFontSize : label.defaultFontSize;
            label.text = text;
        }

        return true;
    }

    /// <summary>
    /// Walks from the newest entry to the oldest. Each started prompt is placed at the current
    /// height, and that height then grows by its own height, or by 50 when none is set. For
    /// example, started prompts [A (40), B (no height)] place B at y = 0 and A at y = 50. Ready
    /// prompts are skipped and take no space.
    /// </summary>
    private void AdjustPosition()
    {
        CMessagePrompt messagePt = null;
        int height = 0;
        int index = m_MessageList.Count;
        while (index > 0)
        {
            messagePt = m_MessageList[index - 1];
            if (messagePt.m_ParentObj != null && !messagePt.IsReady())
            {
                messagePt.m_ParentObj.transform.localPosition = new Vector3(0, height, 0);
                height += messagePt.m_nHeight > 0 ? messagePt.m_nHeight : 50;
            }
            index--;
        }
    }

    /// <summary>
    /// Removes the last list entry at once, without a fade-out.
    /// </summary>
    private void ClearRecentMessage()
    {
        if (m_MessageList.Count == 0)
        {
            return;
        }

        int count = m_MessageList.Count;
        DestroyMessage(m_MessageList[count - 1]);
        m_MessageList.RemoveAt(count - 1);
    }

    /// <summary>
    /// A pooled prompt with a one-way status. It moves from Ready to StartShow when started, to
    /// Stay when the show animation ends, to DisAppear on timeout or removal, and to NotValid when
    /// the reverse animation ends. The manager then returns it to the pool.
    /// </summary>
    private class CMessagePrompt : System.IDisposable, IPooledObjSupporter
    {
        enum EmMessageStatus
        {
            EmReady = 0,       //准备好显示啦
            EmStartShow = 1,   //显示
            EmStay = 2,        //逗留
            EmDisAppear = 3,   //消失中
            EmNotValid = 4     //消失
        }

        /// <summary>
        /// Starting at -1 makes the first cycling step show entry 0.
        /// </summary>
        private int m_Index = -1;
        public float m_fStayTime;
        public float m_fInterval;
        public string m_szKeyName;
        public int m_nHeight;
        public string m_AdiuoName;

        public GameObject m_ParentObj;
        public UILabel m_Label;
        public Animation m_Anim;

        private float m_fAnimPlayTime = 0;               //动画时间跑过的时长
        private bool m_bReversePlay = false;             //反向播放

        private EmMessageStatus m_MessageStatus = EmMessageStatus.EmReady;  //状态

        private float m_fCurTime = 0;               //当前逗留的时间
        public List<string> m_szOrderStrList;
        private float m_fDuration = 0;
        /// <summary>
        /// Plays the show animation forward, reveals the holder, and plays the audio clip if one is
        /// named.
        /// </summary>
        public void Start()
        {
            if (m_Anim != null)
            {
                m_Anim.Play(csAnimName);
            }
            if (m_ParentObj != null)
            {
                m_ParentObj.SetActive(true);
            }

            m_MessageStatus = EmMessageStatus.EmStartShow;

            if(!string.IsNullOrEmpty(m_AdiuoName))
            {
                T3GameClient.Singleton<AudioManager>.GetInstance().PlayAudioSimple(m_AdiuoName, -1f);
            }
        }

        public void Update()
        {
            //从淡入就开始计时
            if (m_MessageStatus == EmMessageStatus.EmReady)
            {
                return;
            }

            switch (m_MessageStatus)
            {
                case EmMessageStatus.EmStartShow:
                    {
                        // Without an animation, the show step moves to Stay on its first update.
                        if (m_Anim == null || !m_Anim.isPlaying)
                        {
                            m_MessageStatus = EmMessageStatus.EmStay;
                        }
                        break;
                    }
                case EmMessageStatus.EmStay:
                    {
                        m_fCurTime += RealTime.deltaTime; 
                        // A stay time of 0 or less never times out, so such a prompt leaves only
                        // through ChangeDisAppear.
                        if (m_fStayTime > 0 && m_fCurTime >= m_fStayTime)
                        {
                            m_fCurTime = 0;
                            ChangeDisAppear();
                        }
                        break;
                    }
                case EmMessageStatus.EmDisAppear:
                    {
                        // The fade-out ends once AnimationTimePlay stops the clip, and the prompt
                        // is then reported invalid to the manager.
                        if (m_Anim == null || !m_Anim.isPlaying)
                        {
                            m_MessageStatus = EmMessageStatus.EmNotValid;
                        }
                        break;
                    }
            }

            AnimationTimePlay();

            OrderStrCompute();
        }
        #region 动画
        /// <summary>
        /// Drives the clip manually from Time.smoothDeltaTime instead of letting it play freely.
        /// When the elapsed time passes the clip length it stops the clip, which is the signal the
        /// status steps above wait for.
        /// </summary>
        private void AnimationTimePlay()
        {
            if (m_Anim == null || !m_Anim.isPlaying)
            {
                return;
            }

            m_fAnimPlayTime += Time.smoothDeltaTime;

            AnimationState kState = m_Anim[csAnimName];
            if (kState != null)
            {
                if (m_fAnimPlayTime > kState.length)
                {
                    m_Anim.Stop();
                    return;
                }

                // In reverse the show clip runs backwards as the fade-out. For example, with a 0.5
                // s clip and 0.2 s elapsed, normalized time is 0.4 forward and 0.6 reversed.
                kState.normalizedTime = m_bReversePlay ? (1 - m_fAnimPlayTime / kState.length) : (m_fAnimPlayTime / kState.length);
                m_Anim.Sample();
            }
        }
        #endregion
        private void OrderStrCompute()
        {
            if (null == m_Label || m_szOrderStrList == null || m_szOrderStrList.Count == 0)
            {
                return;
            }

            // Text cycling happens only while the prompt is in its stay step.
            if (m_MessageStatus != EmMessageStatus.EmStay)
            {
                return;
            }
             
            // m_fDuration counts down by real frame time. When it reaches zero or less the next
            // string is shown and one interval is added back.
            if (m_fDuration <= 0)
            {
                m_Index = (m_Index + 1) % m_szOrderStrList.Count;
                m_Label.text = m_szOrderStrList[m_Index];
                m_fDuration += m_fInterval;
            }
            m_fDuration -= RealTime.deltaTime;
        }
        public bool IsReady()
        {
            return m_MessageStatus == EmMessageStatus.EmReady;
        }

        public bool IsValid()
        {
            return m_MessageStatus != EmMessageStatus.EmNotValid;
        }

        /// <summary>
        /// Restarts the same clip with the elapsed time cleared and reverse flag set, so
        /// AnimationTimePlay samples it from end to start.
        /// </summary>
        public void ChangeDisAppear()
        {
            m_MessageStatus = EmMessageStatus.EmDisAppear;

            if (m_Anim != null)
            {
                m_Anim.Play(csAnimName);
            }
            m_fAnimPlayTime = 0;
            m_bReversePlay = true;
        }

        /// <summary>
        /// Destroys the holder together with the cloned label inside it.
        /// </summary>
        public virtual void Dispose()
        {
            m_Label = null;
            if (m_ParentObj != null)
            {
                Object.Destroy(m_ParentObj);
                m_ParentObj = null;
            }
        }

        /// <summary>
        /// Keeps the holder, label and animation so the next CreateMessagePrompt can reuse them.
        /// Only the runtime state goes back to Ready, and the holder is hidden.
        /// </summary>
        public virtual void Reset()
        {
            if (m_ParentObj != null)
            {
                m_ParentObj.SetActive(false);
            }

            m_Index = -1;
            m_fInterval = 0;
            m_fCurTime = 0;
            m_fDuration = 0;
            m_AdiuoName = null;
            m_szOrderStrList = null;
            m_fAnimPlayTime = 0;
            m_bReversePlay = false;
            m_MessageStatus = EmMessageStatus.EmReady;
        }
    }
}
