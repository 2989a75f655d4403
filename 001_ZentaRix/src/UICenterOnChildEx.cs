using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pages a scroll list: sits on the list's grid, under an ExUIDraggablePanel, and springs the panel
/// so that one page (a child of the grid, or the pages given to SetPage) stands centred in the clip
/// region. A drag that ends moves to the page nearest the centre. pageIndex is the page shown;
/// page icons show which one it is; onFinished runs when the panel has settled.
/// </summary>
public class UICenterOnChildEx : MonoBehaviour
{
    public float strength = 8f;
    public int pageIndex = 0;
    public SpringExPanel.OnFinished onFinished;

    private List<GameObject> mPages = new List<GameObject>();
    private GameObject[] mPageIcons;
    private ExUIDraggablePanel mDrag;

    void OnDestroy()
    {
        onFinished = null;
        mPages.Clear();
        mPageIcons = null;
        if (mDrag != null && mDrag.onDragFinished == OnDragFinished)
        {
            mDrag.onDragFinished = null;
        }
        mDrag = null;
    }

    /// <summary>
    /// Takes the grid's active children as the pages.
    /// </summary>
    public void SetPage()
    {
        List<GameObject> pages = new List<GameObject>();
        for (int i = 0; i < transform.childCount; i++)
        {
            GameObject child = transform.GetChild(i).gameObject;
            if (child.activeSelf)
            {
                pages.Add(child);
            }
        }
        SetPage(pages);
    }

    public void SetPage(List<GameObject> pages)
    {
        mPages.Clear();
        if (pages != null)
        {
            mPages.AddRange(pages);
        }
        if (pageIndex >= mPages.Count)
        {
            pageIndex = mPages.Count - 1;
        }
        if (pageIndex < 0)
        {
            pageIndex = 0;
        }
        FindDrag();
        FlushPageIcons();
    }

    /// <summary>
    /// One icon per page; the icon of the page shown is active, the others not.
    /// </summary>
    public void SetPageIcon(GameObject[] icons)
    {
        mPageIcons = icons;
        FlushPageIcons();
    }

    public void TurnPreviousPage()
    {
        TurnToPage(pageIndex - 1);
    }

    public void TurnNextPage()
    {
        TurnToPage(pageIndex + 1);
    }

    /// <summary>
    /// Springs the panel to a page; an index out of range is ignored.
    /// </summary>
    public void TurnToPage(int index)
    {
        if (index < 0 || index >= mPages.Count || mPages[index] == null)
        {
            return;
        }
        pageIndex = index;
        CenterOn(mPages[index]);
    }

    private void OnDragFinished()
    {
        if (!enabled || mDrag == null || mDrag.panel == null || mPages.Count == 0)
        {
            return;
        }
        Vector3 center = ClipCenter();
        int nearest = -1;
        float best = float.MaxValue;
        for (int i = 0; i < mPages.Count; i++)
        {
            if (mPages[i] == null)
            {
                continue;
            }
            float dist = (PagePosition(mPages[i]) - center).sqrMagnitude;
            if (dist < best)
            {
                best = dist;
                nearest = i;
            }
        }
        if (nearest >= 0)
        {
            pageIndex = nearest;
            CenterOn(mPages[nearest]);
        }
    }

    private void CenterOn(GameObject page)
    {
        FindDrag();
        FlushPageIcons();
        if (mDrag == null || mDrag.panel == null)
        {
            Finished();
            return;
        }
        Vector3 offset = ClipCenter() - PagePosition(page);
        // Only the axes the panel scrolls along move.
        offset.x *= mDrag.scale.x != 0f ? 1f : 0f;
        offset.y *= mDrag.scale.y != 0f ? 1f : 0f;
        offset.z = 0f;
        mDrag.currentMomentum = Vector3.zero;
        Transform panelTrans = mDrag.transform;
        SpringExPanel spring = SpringExPanel.Begin(mDrag.gameObject, panelTrans.localPosition + offset, strength, false);
        spring.onFinished = Finished;
    }

    private void Finished()
    {
        if (onFinished != null)
        {
            onFinished();
        }
    }

    /// <summary>
    /// A page's position in the panel's space.
    /// </summary>
    private Vector3 PagePosition(GameObject page)
    {
        return mDrag.transform.InverseTransformPoint(page.transform.position);
    }

    /// <summary>
    /// The centre of the clip region in the panel's space.
    /// </summary>
    private Vector3 ClipCenter()
    {
        Vector4 region = mDrag.panel.baseClipRegion;
        Vector2 clipOffset = mDrag.panel.clipOffset;
        return new Vector3(region.x + clipOffset.x, region.y + clipOffset.y, 0f);
    }

    private void FindDrag()
    {
        if (mDrag == null)
        {
            mDrag = NGUITools.FindInParents<ExUIDraggablePanel>(gameObject);
            if (mDrag != null)
            {
                mDrag.onDragFinished = OnDragFinished;
            }
        }
    }

    private void FlushPageIcons()
    {
        if (mPageIcons == null)
        {
            return;
        }
        for (int i = 0; i < mPageIcons.Length; i++)
        {
            if (mPageIcons[i] != null)
            {
                mPageIcons[i].SetActive(i == pageIndex);
            }
        }
    }
}
