// Stand-in for the in-app web view plug-in's WebViewObject: remembers the page, visibility and scripts asked for; no page is loaded or shown.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WebViewObject : MonoBehaviour
{
    Action<string> mCallback;
    string mUrl;
    bool mVisible;
    readonly List<string> mScripts = new List<string>();

    // cb receives the messages the page sends to the game.
    public void Init(Action<string> cb)
    {
        mCallback = cb;
    }

    public void LoadURL(string url)
    {
        mUrl = url;
        mScripts.Clear();
    }

    public void EvaluateJS(string js)
    {
        mScripts.Add(js);
    }

    public void SetVisibility(bool v)
    {
        mVisible = v;
    }
}
