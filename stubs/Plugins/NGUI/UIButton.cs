// Stand-in for the NGUI plug-in's UIButton: holds its state and sprite names and fires its onClick delegates when a click reaches it (throttled when a click interval is set).
using System.Collections.Generic;
using UnityEngine;

public class UIButton : MonoBehaviour
{
    public delegate void ButtonIntervalEvent(string key);

    // Called with the button's interval key when a click comes before its interval has passed.
    public static ButtonIntervalEvent OnButtonIntervalEvent;

    public static UIButton current;

    public List<EventDelegate> onClick = new List<EventDelegate>();

    public bool mEditorStartInterval = false;
    public float mClickIntervalTime = 0f;
    public string mClickIntervalKey;
    float mLastClickTime = float.MinValue;

    bool mEnabled = true;
    string mNormalSprite;
    string mHoverSprite;
    string mPressedSprite;
    string mDisabledSprite;

    public bool isEnabled
    {
        get { return mEnabled; }
        set
        {
            if (mEnabled == value) return;
            mEnabled = value;
            UpdateSprite();
        }
    }

    public string normalSprite
    {
        get { return mNormalSprite; }
        set
        {
            mNormalSprite = value;
            if (mEnabled) UpdateSprite();
        }
    }

    public string hoverSprite
    {
        get { return mHoverSprite; }
        set { mHoverSprite = value; }
    }

    public string pressedSprite
    {
        get { return mPressedSprite; }
        set { mPressedSprite = value; }
    }

    public string disabledSprite
    {
        get { return mDisabledSprite; }
        set
        {
            mDisabledSprite = value;
            if (!mEnabled) UpdateSprite();
        }
    }

    // Shows the sprite of the current state on the button's own sprite.
    void UpdateSprite()
    {
        UISprite sprite = GetComponent<UISprite>();
        if (sprite == null) return;
        string name = mEnabled ? mNormalSprite : mDisabledSprite;
        if (!string.IsNullOrEmpty(name)) sprite.spriteName = name;
    }

    protected virtual void OnClick()
    {
        if (current != null || !isEnabled) return;
        if (mEditorStartInterval && mClickIntervalTime > 0f)
        {
            float now = Time.realtimeSinceStartup;
            if (now - mLastClickTime < mClickIntervalTime)
            {
                if (OnButtonIntervalEvent != null) OnButtonIntervalEvent(mClickIntervalKey);
                return;
            }
            mLastClickTime = now;
        }
        current = this;
        try { EventDelegate.Execute(onClick); }
        finally { current = null; }
    }
}
