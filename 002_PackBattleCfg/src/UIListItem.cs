/*
 * Base for list-view rows that rebuild themselves when they get a new index. Setting index renames
 * the GameObject to the number, so index 3 gives "3". With isDynamicItemSize the row runs Clear
 * and OnInitItem at once; otherwise it marks itself changed, and the next Update rebuilds it.
 * Subclasses supply OnInitItem and may override Clear, SetSelect and GetWidthOrHeight.
 */
using UnityEngine;

public abstract class UIListItem : MonoBehaviour
{
    protected UIListView mListView;
    protected Transform mTran;

    protected int mOldIndex = -1;
    protected int mIndex = -1;
    public int mSelectIndex = -1;

    protected bool mChanged;    

    public bool isDynamicItemSize;

    public Transform tran
    {
        get
        {
            if (mTran == null) mTran = transform;
            return mTran;
        }
    }

    public int index
    {
        get
        {
            return mIndex;
        }
        set
        {
            if (mIndex != value)
            {
                mOldIndex = mIndex;
                mIndex = value;
                this.name = mIndex.ToString();
                mChanged = true;
                // Rebuilds right away, so any size read just after the assignment already reflects
                // the new content.
                if (isDynamicItemSize)
                {
                    mChanged = false;
                    Clear();                    
                    OnInitItem();
                }
            }
        }
    }

    public UIListView listView
    {
        get { return mListView; }
        set
        {
            if (mListView != value)
            {
                mListView = value;
            }
        }
    }

    public abstract void OnInitItem();

    public virtual void Clear() { }

    public virtual void SetSelect(bool state) { }

    public virtual int GetWidthOrHeight() { return 0; }

    protected virtual void Update()
    {
        if (mChanged)
        {
            Clear();
            OnInitItem();
            mChanged = false;
        }
    }
}
