using System;
using UnityEngine;

/// <summary>
/// Helpers that the UI code uses to reach the widgets of a window: each GetChildX finds the child
/// object at a slash-separated path under a parent and returns its X component (null when the child
/// or the component is missing).
/// </summary>
public static class ObjectCommon
{
    /// <summary>
    /// The child at path under parent; null when parent is null or no such child exists. A missing
    /// child is logged unless logIfMissing is false.
    /// </summary>
    public static GameObject GetChild(this GameObject parent, string path, bool logIfMissing = true)
    {
        if (parent == null || path == null)
        {
            return null;
        }
        Transform child = parent.transform.Find(path);
        if (child == null)
        {
            if (logIfMissing)
            {
                Debug.LogWarning("ObjectCommon.GetChild: no child " + path + " under " + parent.name);
            }
            return null;
        }
        return child.gameObject;
    }

    public static T GetChildComponent<T>(this GameObject parent, string path) where T : Component
    {
        GameObject child = GetChild(parent, path);
        if (child == null)
        {
            return null;
        }
        return child.GetComponent<T>();
    }

    /// <summary>
    /// The T of the child at path, added to the child when it has none.
    /// </summary>
    public static T AddChildComponent<T>(this GameObject parent, string path) where T : Component
    {
        GameObject child = GetChild(parent, path);
        if (child == null)
        {
            return null;
        }
        return GetComponentAddIfNotExist<T>(child);
    }

    public static T GetComponentAddIfNotExist<T>(GameObject obj) where T : Component
    {
        if (obj == null)
        {
            return null;
        }
        T component = obj.GetComponent<T>();
        if (component == null)
        {
            component = obj.AddComponent<T>();
        }
        return component;
    }

    public static SimpleIcon AddChildSimpleIcon(this GameObject parent, string path)
    {
        return AddChildComponent<SimpleIcon>(parent, path);
    }

    public static UILabel GetChildUILabel(this GameObject parent, string path)
    {
        return GetChildComponent<UILabel>(parent, path);
    }

    public static UIButton GetChildUIButton(this GameObject parent, string path)
    {
        return GetChildComponent<UIButton>(parent, path);
    }

    public static UISprite GetChildUISprite(this GameObject parent, string path)
    {
        return GetChildComponent<UISprite>(parent, path);
    }

    public static UISlicedSprite GetChildUISlicedSprite(this GameObject parent, string path)
    {
        return GetChildComponent<UISlicedSprite>(parent, path);
    }

    public static UITexture GetChildUITexture(this GameObject parent, string path)
    {
        return GetChildComponent<UITexture>(parent, path);
    }

    public static UISlider GetChildUISlider(this GameObject parent, string path)
    {
        return GetChildComponent<UISlider>(parent, path);
    }

    public static UIToggle GetChildUIToggle(this GameObject parent, string path)
    {
        return GetChildComponent<UIToggle>(parent, path);
    }

    public static UIInput GetChildUIInput(this GameObject parent, string path)
    {
        return GetChildComponent<UIInput>(parent, path);
    }

    public static UIPopupList GetChildUIPopupList(this GameObject parent, string path)
    {
        return GetChildComponent<UIPopupList>(parent, path);
    }

    public static UIScrollView GetChildUIScrollView(this GameObject parent, string path)
    {
        return GetChildComponent<UIScrollView>(parent, path);
    }

    public static UIListView GetChildUIListView(this GameObject parent, string path)
    {
        return GetChildComponent<UIListView>(parent, path);
    }

    public static UIRichLabel GetChildUIRichLabel(this GameObject parent, string path)
    {
        return GetChildComponent<UIRichLabel>(parent, path);
    }

    public static ExUIRichLabel GetChildRichLabel(this GameObject parent, string path)
    {
        return GetChildComponent<ExUIRichLabel>(parent, path);
    }

    public static ExUIRichLabel GetChildExUIRichLabel(this GameObject parent, string path)
    {
        return GetChildComponent<ExUIRichLabel>(parent, path);
    }

    public static ExUIButton GetChildExUIButton(this GameObject parent, string path)
    {
        return GetChildComponent<ExUIButton>(parent, path);
    }

    public static ExUITab GetChildExUITab(this GameObject parent, string path)
    {
        return GetChildComponent<ExUITab>(parent, path);
    }

    public static ExUICheckbox GetChildCheckBox(this GameObject parent, string path)
    {
        return GetChildComponent<ExUICheckbox>(parent, path);
    }

    public static ExUIListViewTest GetChildExUIListViewTest(this GameObject parent, string path)
    {
        return GetChildComponent<ExUIListViewTest>(parent, path);
    }

    /// <summary>
    /// Shows or hides obj; a null obj is skipped and an obj already in that state is left alone.
    /// </summary>
    public static void SetObjActive(GameObject obj, bool active)
    {
        if (obj == null || obj.activeSelf == active)
        {
            return;
        }
        obj.SetActive(active);
    }

    public static void SetActive(GameObject obj, bool active)
    {
        SetObjActive(obj, active);
    }

    /// <summary>
    /// Puts obj and every object under it on layer.
    /// </summary>
    public static void SetObjAllChildLayer(GameObject obj, int layer)
    {
        if (obj == null)
        {
            return;
        }
        obj.layer = layer;
        Transform[] transforms = obj.GetComponentsInChildren<Transform>(true);
        foreach (Transform child in transforms)
        {
            child.gameObject.layer = layer;
        }
    }

    /// <summary>
    /// The name of the attach node that a model carries for a visual slot: the slot's own name.
    /// </summary>
    public static string FromSlotToSlotName(SLOTTYPE.EVisualSlot slot)
    {
        return slot.ToString();
    }

    /// <summary>
    /// True when format is a valid string.Format template for paramCount arguments: braces are
    /// balanced ("{{" and "}}" stand for literal braces) and every placeholder index is below
    /// paramCount.
    /// </summary>
    public static bool StringFormatValidCheck(string format, int paramCount)
    {
        if (format == null)
        {
            return false;
        }
        int i = 0;
        while (i < format.Length)
        {
            char c = format[i];
            if (c == '{')
            {
                if (i + 1 < format.Length && format[i + 1] == '{')
                {
                    i += 2;
                    continue;
                }
                int end = format.IndexOf('}', i + 1);
                if (end < 0)
                {
                    return false;
                }
                string item = format.Substring(i + 1, end - i - 1);
                int cut = item.IndexOfAny(new char[] { ',', ':' });
                string indexText = (cut >= 0 ? item.Substring(0, cut) : item).Trim();
                int index;
                if (!int.TryParse(indexText, out index) || index < 0 || index >= paramCount)
                {
                    return false;
                }
                i = end + 1;
            }
            else if (c == '}')
            {
                if (i + 1 < format.Length && format[i + 1] == '}')
                {
                    i += 2;
                    continue;
                }
                return false;
            }
            else
            {
                i++;
            }
        }
        return true;
    }
}
