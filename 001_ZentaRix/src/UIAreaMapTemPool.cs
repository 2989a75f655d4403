using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Copies of the area map's templates (NPC icon, label, mark) for reuse: Get gives a shown copy,
/// taken from the given-back ones or made from the template under the templates' parent; Remoeve
/// hides a copy and keeps it for the next Get. Without Init there are no templates and Get gives
/// null.
/// </summary>
public class UIAreaMapTemPool
{
    private UIAreaMapIconInfo mIconTemplete;
    private ExUIRichLabel mLabelTemplete;
    private UIAreaMapMarkInfo mMarkTemplete;
    private Transform mParent;

    private Stack<UIAreaMapIconInfo> mFreeIcons = new Stack<UIAreaMapIconInfo>();
    private Stack<ExUIRichLabel> mFreeLabels = new Stack<ExUIRichLabel>();
    private Stack<UIAreaMapMarkInfo> mFreeMarks = new Stack<UIAreaMapMarkInfo>();

    public void Init(UIAreaMapIconInfo iconTemplete, ExUIRichLabel labelTemplete, UIAreaMapMarkInfo markTemplete, Transform parent)
    {
        mIconTemplete = iconTemplete;
        mLabelTemplete = labelTemplete;
        mMarkTemplete = markTemplete;
        mParent = parent;
    }

    public UIAreaMapIconInfo GetSprite()
    {
        return Get(mFreeIcons, mIconTemplete);
    }

    public ExUIRichLabel GetLabel()
    {
        return Get(mFreeLabels, mLabelTemplete);
    }

    public UIAreaMapMarkInfo GetMarkInfo()
    {
        return Get(mFreeMarks, mMarkTemplete);
    }

    public void RemoeveSprite(UIAreaMapIconInfo icon)
    {
        GiveBack(mFreeIcons, icon);
    }

    public void RemoeveLabel(ExUIRichLabel label)
    {
        GiveBack(mFreeLabels, label);
    }

    public void RemoeveMarkInfo(UIAreaMapMarkInfo mark)
    {
        GiveBack(mFreeMarks, mark);
    }

    private T Get<T>(Stack<T> free, T templete) where T : Component
    {
        T item = null;
        while (free.Count > 0 && item == null)
        {
            item = free.Pop();
        }
        if (item == null)
        {
            if (templete == null)
            {
                return null;
            }
            GameObject go = Object.Instantiate(templete.gameObject) as GameObject;
            if (go == null)
            {
                return null;
            }
            go.transform.parent = mParent;
            go.transform.localScale = templete.transform.localScale;
            item = go.GetComponent<T>();
        }
        if (item != null)
        {
            item.gameObject.SetActive(true);
        }
        return item;
    }

    private void GiveBack<T>(Stack<T> free, T item) where T : Component
    {
        if (item == null)
        {
            return;
        }
        item.gameObject.SetActive(false);
        free.Push(item);
    }
}
