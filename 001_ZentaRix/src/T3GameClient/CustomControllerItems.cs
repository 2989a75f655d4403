/*
 * Two NGUI helpers. CustomProgressBar wraps a bar with two labels and an optional inner bar that
 * trails the main bar, easing from its previous value to the new one over half a second after each
 * change. CustomToggle wraps a UIToggle, passes its change events to one callback after skipping
 * the first, and greys itself out when disabled.
 */
using System;
using Common;
using UnityEngine;

namespace T3GameClient
{
    public class CustomProgressBar : MonoBehaviour
    {
        UIProgressBar m_ProgressBar = null;
        UILabel       m_Label1 = null;
        UILabel       m_Label2 = null;
        /// <summary>
        /// The first SetProgressValue snaps the inner bar to the value instead of easing it.
        /// </summary>
        bool          m_bFirstInit;

        const float INNER_PROGRESSBAR_CHANGE_TIME = 0.5f;
        UIProgressBar m_InnerProgressBar = null;
        /// <summary>
        /// Start value of the current ease. Since this and m_TimeElapsed both begin at 0, Update
        /// eases the inner bar up from 0 toward the main bar during the first half second after
        /// creation.
        /// </summary>
        float m_InnerOldValue = 0;
        float m_TimeElapsed = 0;

        /// <summary>
        /// Mirrors the shown state so SetActive can skip calls that change nothing. Awake copies it
        /// from the bar's own state so the first call compares against reality.
        /// </summary>
        bool m_bActive = true;

        void Awake()
        {
            m_ProgressBar = gameObject.GetComponent<UIProgressBar>();
            m_Label1      = ObjectCommon.GetChildUILabel(gameObject, "l1");
            m_Label2      = ObjectCommon.GetChildUILabel(gameObject, "l2");
            m_InnerProgressBar = ObjectCommon.GetChildComponent<UIProgressBar>(gameObject, "inner");
            if (m_ProgressBar != null)
            {
                m_bActive = m_ProgressBar.gameObject.activeSelf;
            }
            m_bFirstInit = true;
        }

        void Update()
        {
            if (m_ProgressBar == null || m_InnerProgressBar == null)
            {
                return;
            }
            if(m_TimeElapsed >= INNER_PROGRESSBAR_CHANGE_TIME)
            {
                return;
            }
            m_TimeElapsed += Time.deltaTime;
            // Example: the inner bar is at 0.8 and the main bar is set to 0.5. After 0.25 s alpha
            // is 0.5 and the inner bar shows 0.65; it reaches 0.5 at 0.5 s. The target is read
            // from the main bar every frame.
            float alpha = m_TimeElapsed / INNER_PROGRESSBAR_CHANGE_TIME;
            if (alpha > 1.0f)
            {
                alpha = 1.0f;
            }
            m_InnerProgressBar.value = Mathf.Lerp(m_InnerOldValue, m_ProgressBar.value, alpha);
        }

        public void SetActive(bool bActive)
        {
            // An unchanged state returns early, so the four child objects are toggled only on a
            // real change.
            if (m_bActive == bActive)
            {
                return;
            }
            m_bActive = bActive;
            if (m_ProgressBar != null)
            {
                m_ProgressBar.gameObject.SetActive(m_bActive);
            }
            if(m_Label1 != null)
            {
                m_Label1.gameObject.SetActive(m_bActive);
            }
            if(m_Label2 != null)
            {
                m_Label2.gameObject.SetActive(m_bActive);
            }
            if (m_InnerProgressBar != null)
            {
                m_InnerProgressBar.gameObject.SetActive(m_bActive);
            }
        }

        public void SetProgressValue(float percent)
        {
            if(m_ProgressBar == null)
            {
                return;
            }
            
            m_ProgressBar.value = percent;

            if(m_InnerProgressBar == null)
            {
                return;
            }
            // Later values restart the ease from wherever the inner bar is now, even partway
            // through a previous ease.
            if (m_bFirstInit)
            {
                m_InnerProgressBar.value = percent;
                m_bFirstInit = false;
            }
            else
            {
                m_TimeElapsed = 0;
                m_InnerOldValue = m_InnerProgressBar.value;
            }
        }

        public void SetLabel1(String str)
        {
            if(m_Label1 == null)
            {
                return;
            }
            m_Label1.text = str;
        }
        public void SetLabel2(String str)
        {
            if (m_Label2 == null)
            {
                return;
            }
            m_Label2.text = str;
        }
    }



    public class CustomToggle : MonoBehaviour
    {
        public delegate void CustomToggleCallBack(CustomToggle toggle);

        UIToggle m_Toggle = null;
        UISlicedSprite m_Bg = null;
        UISlicedSprite m_Front = null;
        UILabel m_Label = null;
        BoxCollider m_BoxCollider = null;

        CustomToggleCallBack m_Call = null;
        /// <summary>
        /// These temporary colours are reused so that each sprite keeps its own alpha and only its
        /// RGB changes.
        /// </summary>
        Color mTempWhiteColor = Color.white;
        Color mTempGreyColor = Color.grey;
        bool m_FirstInit = true;

        void Awake()
        {
            m_Toggle = gameObject.GetComponent<UIToggle>();
            m_Bg = ObjectCommon.GetChildUISlicedSprite(gameObject, "bg");
            m_Front = ObjectCommon.GetChildUISlicedSprite(gameObject, "check");
            m_Label = ObjectCommon.GetChildUILabel(gameObject, "Label");
            m_BoxCollider = gameObject.GetComponent<BoxCollider>();

            if (m_Toggle != null)
            {
                // EventDelegate.Set replaces any handlers already on onChange with CallBack.
                EventDelegate.Set(m_Toggle.onChange, CallBack);   
            }
            m_FirstInit = true;
        }

        public bool value
        {
            set
            {
                if (m_Toggle != null)
                {
                    m_Toggle.value = value;
                    // startsActive is updated too, so the toggle's starting state follows a value
                    // set in code.
                    m_Toggle.startsActive = value;
                }
            }
            get
            {
              if (m_Toggle != null)
                {
                    return m_Toggle.value;
                }
              return false;
            }
        }

        /// <summary>
        /// Write-only. Disabling turns off the collider so clicks are ignored, tints both sprites
        /// grey with their alpha kept, and halves the label alpha.
        /// </summary>
        public bool enabled
        {
            set
            {
                if (m_BoxCollider != null)
                {
                    m_BoxCollider.enabled = value;
                }
                if (m_Bg != null)
                {
                    mTempWhiteColor.a = m_Bg.color.a;
                    mTempGreyColor.a = m_Bg.color.a;
                    m_Bg.color = value ? mTempWhiteColor : mTempGreyColor;
                }
                if (m_Front != null)
                {
                    mTempWhiteColor.a = m_Front.color.a;
                    mTempGreyColor.a = m_Front.color.a;
                    m_Front.color = value ? mTempWhiteColor : mTempGreyColor;
                }
                if (m_Label != null)
                {
                    m_Label.alpha = value ? 1 : 0.5f;
                }
            }
        }

        public void SetCallBack(CustomToggleCallBack callBack)
        {
            // Only one callback is held; setting a new one replaces the old one.
            m_Call = callBack;
        }

        void CallBack()
        {
            // The first onChange after Awake is swallowed and never reaches m_Call. Later ones
            // pass this toggle to the callback.
            if (m_FirstInit)
            {
                m_FirstInit = false;
                return;
            }
            if (m_Call != null)
            {
                m_Call(this);
            }
        }
    }
}
