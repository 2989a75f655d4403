/*
 * Wraps one button object whose label shows a static string looked up by key. A click calls the
 * stored handler with the stored slot, so one handler can serve many buttons told apart by slot.
 */
using UnityEngine;

public class TipButton
{
    public delegate void HandleOnClicked(int nSlot);

    /// <summary>
    /// 默认父对象
    /// </summary>
    public GameObject m_Obj;
    UILabel m_Name;

    public int mSlot;
    public HandleOnClicked mHandle;

    public void Init(GameObject obj)
    {
        if (obj == null)
            return;

        m_Obj = obj;

        m_Name = ObjectCommon.GetChildUILabel(obj, "Label");

        UIButton btn = obj.GetComponent<UIButton>();
        if (btn != null)
        {
            EventDelegate.Set(btn.onClick, OnClickBtn);
        }
    }

    /// <summary>
    /// 设置按钮参数
    /// </summary>
    /// <param name="name">名字</param>
    /// <param name="slot">通过该SLOT来回调</param>
    /// <param name="handle">回调方法</param>
    public void SetInfo(string name, int slot, HandleOnClicked handle)
    {
        // A null handler or empty name leaves the previous handler, slot and label unchanged.
        if (handle == null || string.IsNullOrEmpty(name))
            return;

        mHandle = handle;
        mSlot = slot;

        if (m_Name != null)
        {
            m_Name.text = GalsaTix.StringManagerParser.instance().GetStaticStringVal(name);
        }
    }

    public void Clear()
    {
        // Needs Init with a non-null object first. Afterwards clicks do nothing, because the
        // handler is dropped and the slot reset to -1.
        m_Obj.gameObject.SetActive(false);
        mHandle = null;
        mSlot = -1;
    }

    void OnClickBtn()
    {
        if (mHandle != null)
        {
            mHandle(mSlot);
        }
    }
}
