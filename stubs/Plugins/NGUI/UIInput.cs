// Stand-in for the NGUI plug-in's UIInput: holds the text typed into it (shown on its label) and fires onChange when it changes.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
    public enum KeyboardType
    {
        Default = 0,
        ASCIICapable = 1,
        NumbersAndPunctuation = 2,
        URL = 3,
        NumberPad = 4,
        PhonePad = 5,
        NamePhonePad = 6,
        EmailAddress = 7,
    }

    public static UIInput current;

    public UILabel label;
    public KeyboardType keyboardType = KeyboardType.Default;
    public int characterLimit = 0;
    public List<EventDelegate> onChange = new List<EventDelegate>();
    /// <summary>
    /// A plain flag here; in NGUI, isSelected reads and sets whether this input holds the UI
    /// selection.
    /// </summary>
    public bool isSelected;

    string mValue = "";
    string mDefaultText = "";

    public string defaultText
    {
        get { return mDefaultText; }
        set
        {
            mDefaultText = value ?? "";
            UpdateLabel();
        }
    }

    public string value
    {
        get { return mValue; }
        set
        {
            string v = value ?? "";
            if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
            if (mValue == v) return;
            mValue = v;
            UpdateLabel();
            if (current == null)
            {
                current = this;
                try { EventDelegate.Execute(onChange); }
                finally { current = null; }
            }
        }
    }

    // The older name of value.
    public string text
    {
        get { return value; }
        set { this.value = value; }
    }

    void UpdateLabel()
    {
        if (label != null) label.text = string.IsNullOrEmpty(mValue) ? mDefaultText : mValue;
    }
}
