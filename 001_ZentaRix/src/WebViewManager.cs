/*
 * Keeps at most one WebViewObject on a GameObject that persists across scene loads. LoadURL
 * destroys any existing view and creates a new one whose message callback destroys it when a
 * message contains "exit". It then adds page-load scripts and shows the page. EvaluateJS forwards
 * scripts to the current view, and IsViewShowing reports whether a view exists.
 */
using System;
using T3GameClient;
using UnityEngine;

public class WebViewManager : Singleton<WebViewManager>
{
    private WebViewObject webObj;

    public WebViewManager() { }

    private void ReleaseWebObject()
    {
        if (webObj == null)
        {
            return;
        }
        // Destroys the host object and clears the reference, so IsViewShowing returns false
        // afterwards.
        GameObject.Destroy(webObj.gameObject);
        webObj = null;
    }

    public void OpenInternalApplication(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }
    }

    public void LoadURL(string url)
    {
        if (string.IsNullOrEmpty(url))
        {
            return;
        }

        if (webObj != null)
        {
            ReleaseWebObject();
        }
        GameObject obj = new GameObject(@"T3WebView");
        // Lets the view outlive a scene change until it is released.
        GameObject.DontDestroyOnLoad(obj);

        webObj = obj.AddComponent<WebViewObject>();
        webObj.Init((msg) =>
        {
            // Matches "exit" anywhere in the message.
            if (msg.Contains("exit"))
            {
                ReleaseWebObject();
            }
        });
        // On the macOS editor and player and on iPhone, defines window.Unity.call on page load. It
        // reports a message by briefly adding an iframe whose src is "unity:" plus the message.
        switch (Application.platform)
        {
            case RuntimePlatform.OSXEditor:
            case RuntimePlatform.OSXPlayer:
            case RuntimePlatform.IPhonePlayer:
                {
                    webObj.EvaluateJS("window.addEventListener('load', function() {"
                        + "\twindow.Unity = {"
                        + "\t\tcall:function(msg) {"
                        + "\t\t\tvar iframe = document.createElement('IFRAME');"
                        + "\t\t\tiframe.setAttribute('src', 'unity:' + msg);"
                        + "\t\t\tdocument.documentElement.appendChild(iframe);"
                        + "\t\t\tiframe.parentNode.removeChild(iframe);"
                        + "\t\t\tiframe = null;"
                        + "\t\t}\t}}, false);");
                    break;
                }

        }
        // On every platform, at page load, takes the first iframe and finds the first anchor whose
        // class is exactly "dh_1". That anchor's click is set to call Unity.call('click').
        webObj.EvaluateJS("window.addEventListener('load', function() {"
                   + "function getEleByCls(clsName,doc,tagName) { var classElements = ["
                   + "]; "
                   + " allElements = doc.getElementsByTagName(tagName); "
                   + "for (var i=0; i< allElements.length; i++ ) { "
                   + "if (allElements[i].className == clsName ) { "
                   + "classElements[classElements.length] = allElements[i];"
                   + " } "
                   + "} "
                   + "return classElements; "
                   + "}"
                   + "var childWin = document.getElementsByTagName('iframe')[0].contentWindow;"
                   + "var btn = getEleByCls('dh_1',childWin.document, 'a')[0];"
                   + "btn.onclick = function() {alert(1);Unity.call('click');alert(2);};"
                    + "}, false);");
        webObj.LoadURL(url);
        webObj.SetVisibility(true);
    }

    public void EvaluateJS(string js)
    {
        if (string.IsNullOrEmpty(js))
        {
            return;
        }
        if (webObj == null)
        {
            return;
        }
        // An empty script, or having no view, is ignored.
        webObj.EvaluateJS(js);
    }

    public bool IsViewShowing()
    {
        if (webObj == null)
        {
            return false;
        }

        // True whenever a view object exists, whatever its visibility.
        return true;
    }
}
