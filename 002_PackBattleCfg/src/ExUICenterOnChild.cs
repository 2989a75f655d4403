/*
 * Turns a scroll view with three children into a paging carousel: the children are laid out one
 * pageWidth apart as previous, current and next slots, and only the slots that fit curPageIndex
 * are shown. SetPageCount sets the page total and index, shows or hides the slots, builds one tab
 * indicator per page and hooks the draggable panel's drag-finished callback. When a drag ends,
 * Recenter picks a slot, records the slide direction and springs the panel to it. MovePage uses
 * that recorded direction to rotate the slot references so the centred page sits in slot 1, and
 * updates curPageIndex and the pressed tab. childArray, curPageIndex, mSlideDirection and the tab
 * list carry state between these calls.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


[AddComponentMenu("NGUIEx/Interaction/Center On Child My")]
/// <summary>
/// Attach to a parent object of a Scroll View to have it automatically align itself to the closest child to the center of the panel.
/// The child must have a collider.
/// </summary>
public class ExUICenterOnChild : MonoBehaviour
{
    /// <summary>
    /// Values double as indexes into childArray (Previous 0, Current 1, Next 2); Count means no
    /// direction has been recorded yet.
    /// </summary>
    public enum Page
    {
        Previous,
        Current,
        Next,
        Count,
    }

    /// <summary>
    /// Spring strength. The greater the value, the faster the panel will stop.
    /// </summary>

    public float strength = 8f;
    /// <summary>
    /// Handed to every spring that Recenter starts.
    /// </summary>
    public SpringExPanel.OnFinished onFinished;

    //滑动方向为next还是prev，多余3个情况会用到
    public bool isCenterNext;

    public AudioClip moveingSound;
    public GameObject target;
    public string functionName;
    public bool includeChildren = false;
    /// <summary>
    /// Horizontal drag distance (touch totalDelta.x) past which a drag counts as a page flip; with
    /// 20, a totalDelta.x of 25 picks the previous page and -25 picks the next.
    /// </summary>
    public float deltaMoveNext = 20;

    /// <summary>
    /// Spacing between slots, and also the width across which the tabs are centred.
    /// </summary>
    public float pageWidth;
    public float pageHeight;
    /// <summary>
    /// Zero-based page shown in the middle slot, kept within 0..pageCount-1 by MovePage.
    /// </summary>
    public int curPageIndex;
    public int pageCount;
    /// <summary>
    /// Spacing between tab indicators; zero or less turns tab building off.
    /// </summary>
    public int tabInterval = 40;
    public GameObject prefabTab;
    /// <summary>
    /// One tab clone per page, indexed by page number.
    /// </summary>
    private BetterList<GameObject> mTabList = new BetterList<GameObject>();
    private Vector3 mCacheVec3;
    private GameObject mCacheGo;

    private ExUIDraggablePanel mDrag;
    /// <summary>
    /// Slot references in previous, current, next order; MovePage reorders these references, so
    /// after a move they no longer follow the hierarchy's child order.
    /// </summary>
    public Transform[] childArray;

    private GameObject mCenteredObject;
    private Vector3 mLastPos;

    private GameObject mPrefabTabParent;

    private Page mSlideDirection = Page.Count;

    public Page GetSlideDirection()
    {
        return mSlideDirection;
    }

    /// <summary>
    /// Returns the currently centered object.
    /// </summary>

    public GameObject centeredObject { get { return mCenteredObject; } }

    /// <summary>
    /// Unity runs OnDisable before OnDestroy, so ClearTab has already destroyed the tabs by the
    /// time the list is dropped here.
    /// </summary>
    void OnDestroy()
    {
        onFinished = null;
        moveingSound = null;
        target = null;
        mTabList.Clear();
        mTabList = null;
    }

    /// <summary>
    /// Places the first three children at x = i * pageWidth - pageWidth; with pageWidth 640 that
    /// gives -640, 0 and 640. The tab prefab is hidden and its collider disabled so it serves only
    /// as a template, and its parent is remembered as the parent for the clones.
    /// </summary>
    void Awake()
    {
        if (transform != null)
        {
            if (transform.childCount != 3)
            {
                Debug.LogError("Must have 3 children!!!");
            }
            childArray = new Transform[3];
            for (int i = 0; i < childArray.Length; i++)
            {
                childArray[i] = transform.GetChild(i);
                mCacheVec3 = childArray[i].localPosition;
                mCacheVec3.x = (i) * pageWidth - pageWidth;
                childArray[i].localPosition = mCacheVec3;
            }
        }
        if (prefabTab != null)
        {
            BoxCollider bc_box = prefabTab.GetComponent<BoxCollider>();
            if (bc_box != null)
            {
                bc_box.enabled = false;
            }
            mPrefabTabParent = prefabTab.transform.parent.gameObject;
            prefabTab.SetActive(false);
        }

    }

    /// <summary>
    /// Registered as the drag panel's onDragFinished by InitDragPanel; ignored while this component
    /// is disabled.
    /// </summary>
    void OnDragFinished()
    {
        if (enabled)
        {
            Recenter();
        }
    }

    /// <summary>
    /// Visibility rules: no pages hides all slots, one page shows only the middle slot, and two or
    /// more pages show all three. After that, the first page hides the previous slot and the last
    /// page hides the next slot. With two pages at index 0, the previous slot is hidden and the
    /// next slot is shown.
    /// </summary>
    public void SetPageCount(int cout,int index=0)
    {
        if (childArray.Length != 3)
        {
            childArray = new Transform[3];
            for (int i = 0; i < childArray.Length; i++)
            {
                childArray[i] = transform.GetChild(i);
                mCacheVec3 = childArray[i].localPosition;
                mCacheVec3.x = (i) * pageWidth - pageWidth;
                childArray[i].localPosition = mCacheVec3;
            }
        }
        if (childArray.Length != 3)
        {
            return;
        }
        curPageIndex = index;
        pageCount = cout;
        if (pageCount <= 0)
        {
            childArray[0].gameObject.SetActive(false);
            childArray[1].gameObject.SetActive(false);
            childArray[2].gameObject.SetActive(false);
        }
        else if (pageCount == 1)
        {
            childArray[0].gameObject.SetActive(false);
            childArray[1].gameObject.SetActive(true);
            childArray[2].gameObject.SetActive(false);
        }
        else if (pageCount == 2)
        {
            childArray[0].gameObject.SetActive(true);
            childArray[1].gameObject.SetActive(true);
            childArray[2].gameObject.SetActive(true);
        }
        else
        {
            childArray[0].gameObject.SetActive(true);
            childArray[1].gameObject.SetActive(true);
            childArray[2].gameObject.SetActive(true);
        }
        if (curPageIndex == 0)
        {
            childArray[0].gameObject.SetActive(false);
        }
        else if (curPageIndex == pageCount - 1)
        {
            childArray[2].gameObject.SetActive(false);
        }
        // The coroutine has no yield return, so its whole body runs inside this StartCoroutine
        // call; Unity only starts it while the GameObject is active.
        StartCoroutine(CoroutineCalculateTabPosition());
        InitDragPanel();
    }

    /// <summary>
    /// Page.Count, and any slot that is missing, returns null.
    /// </summary>
    public GameObject GetPage(Page index)
    {
        if ((int)index >= childArray.Length || childArray[(int)index] == null)
        {
            return null;
        }
        return childArray[(int)index].gameObject;
    }

    /// <summary>
    /// Hides the edge slots again and cancels the recentre when the drag goes past the threshold
    /// toward a page that does not exist. A positive totalDelta.x, a drag to the right, means the
    /// previous page.
    /// </summary>
    public void Recenter()
    {
        if (childArray.Length != 3)
        {
            return;
        }
        if (curPageIndex == 0)
        {
            childArray[0].gameObject.SetActive(false);
        }
        else if (curPageIndex == pageCount - 1)
        {
            childArray[2].gameObject.SetActive(false);
        }
        bool noPrevIndex = childArray[0] == null || childArray[0].gameObject.activeInHierarchy == false;
        bool noNextIndex = childArray[2] == null || childArray[2].gameObject.activeInHierarchy == false;

        if (UICamera.currentTouch != null)
        {
            if (noPrevIndex && UICamera.currentTouch.totalDelta.x > deltaMoveNext)
            {
                return;
            }
            if (noNextIndex && UICamera.currentTouch.totalDelta.x < -deltaMoveNext)
            {
                return;
            }
        }

        if (!InitDragPanel())
        {
            return;
        }

        // Calculate the panel's center world position, based on the clipping rect
        Vector4 clip = mDrag.panel.baseClipRegion;
        Transform myTrans = mDrag.panel.cachedTransform;
        Vector3 panelCenter = myTrans.localPosition;
        panelCenter.x += clip.x;
        panelCenter.y += clip.y;
        panelCenter = myTrans.parent.TransformPoint(panelCenter);
        // Offset this value by the momentum
        Vector3 worldCenter = panelCenter - mDrag.currentMomentum * (mDrag.momentumAmount * 0.1f);
        mDrag.currentMomentum = Vector3.zero;
        // Determine the child who is closest to the panel's center point
        float min = float.MaxValue;
        Transform closest = null;
        Transform myTransform = transform;
        // Scans every hierarchy child, active or not, and measures its distance to the
        // momentum-shifted centre.
        for (int i = 0, imax = myTransform.childCount; i < imax; ++i)
        {
            Transform t = myTransform.GetChild(i);
            float sqrDist = Vector3.SqrMagnitude(t.position - worldCenter);
            if (sqrDist < min)
            {
                min = sqrDist;
                closest = t;
            }
        }
        // With isCenterNext, the drag distance overrides the nearest-child result: past the
        // threshold the neighbour slot is chosen however short the drag. The direction is recorded
        // only on this path.
        if (isCenterNext && UICamera.currentTouch != null)
        {
            if (UICamera.currentTouch.totalDelta.x > deltaMoveNext)
            {
                closest = childArray[0];
                mSlideDirection = Page.Previous;
            }
            else if (UICamera.currentTouch.totalDelta.x < -deltaMoveNext)
            {
                closest = childArray[2];
                mSlideDirection = Page.Next;
            }
            else
            {
                mSlideDirection = Page.Current;
            }

        }

        if (closest != null)
        {
            mCenteredObject = closest.gameObject;
            // Calculate the world position difference between the closest child and the panel's center
            Vector3 offset = myTrans.InverseTransformPoint(closest.position) - myTrans.InverseTransformPoint(panelCenter);
            // Restrict the offset to only include constrained axes
            if (mDrag.scale.x == 0f) offset.x = 0f;
            if (mDrag.scale.y == 0f) offset.y = 0f;
            if (mDrag.scale.z == 0f) offset.z = 0f;

            // A spring is started only when the target position differs from the current one.
            if ((mDrag.gameObject.transform.localPosition != myTrans.localPosition - offset))
            {
                SpringExPanel.Begin(mDrag.gameObject, myTrans.localPosition - offset, strength, false).onFinished = onFinished;
            }
        }
        else
        {
            mCenteredObject = null;
        }
    }

    /// <summary>
    /// Moving to the previous page recycles slot 2 as the new slot 0, one pageWidth left of the new
    /// middle. If the new middle is at -640 with pageWidth 640, the recycled slot goes to -1280, so
    /// the slots keep shifting in local space while the panel scrolls. Next mirrors this. The
    /// recycled slot is reactivated first and hidden again when the new index reaches an end.
    /// </summary>
    public void MovePage()
    {
        if (isCenterNext)
        {
            Transform temp;
            if (mSlideDirection == Page.Previous)
            {
                childArray[2].gameObject.SetActive(true);
                temp = childArray[2];
                childArray[2] = childArray[1];
                childArray[1] = childArray[0];
                childArray[0] = temp;
                mCacheVec3 = childArray[0].localPosition;
                mCacheVec3.x = childArray[1].localPosition.x - pageWidth;
                childArray[0].localPosition = mCacheVec3;


                if (curPageIndex - 1 >= 0)
                {
                    curPageIndex--;
                    if (curPageIndex == 0)
                    {
                        childArray[0].gameObject.SetActive(false);
                    }
                }
            }
            else if (mSlideDirection == Page.Next)
            {
                childArray[0].gameObject.SetActive(true);
                temp = childArray[0];
                childArray[0] = childArray[1];
                childArray[1] = childArray[2];
                childArray[2] = temp;
                mCacheVec3 = childArray[2].localPosition;
                mCacheVec3.x = childArray[1].localPosition.x + pageWidth;
                childArray[2].localPosition = mCacheVec3;
                if (curPageIndex + 1 < pageCount)
                {
                    curPageIndex++;
                    if (curPageIndex == pageCount - 1)
                    {
                        childArray[2].gameObject.SetActive(false);
                    }
                }
            }
        }

        // Presses the tab of the page that is now current, whether or not a rotation happened.
        if (mTabList.size > 0 && curPageIndex < mTabList.size && mTabList[curPageIndex] != null)
        {
            var tab = mTabList[curPageIndex].GetComponent<ExUITab>();
            if (tab != null)
            {
                tab.pressed = true;
            }
        }
    }

    /// <summary>
    /// Looks up the ExUIDraggablePanel in the parents only once, turns its AllowDrag off and routes
    /// its drag-finished event to OnDragFinished. If no panel is found, this component disables
    /// itself, which also fires OnDisable and clears the tabs.
    /// </summary>
    private bool InitDragPanel()
    {
        if (mDrag == null)
        {
            mDrag = NGUITools.FindInParents<ExUIDraggablePanel>(gameObject);
            // Can't do anything without the draggable panel
            if (mDrag == null)
            {
                enabled = false;
                return false;
            }
            mDrag.AllowDrag = false;
            mDrag.onDragFinished = OnDragFinished;
        }

        // Safety check to ensure the drag panel is actually in use
        if (mDrag == null || mDrag.panel == null) return false;

        return true;
    }

    /// <summary>
    /// Tabs are destroyed whenever the component is disabled; SetPageCount has to run again to
    /// rebuild them.
    /// </summary>
    void OnDisable()
    {
        ClearTab();
    }

    /// <summary>
    /// Destroy takes effect at the end of the frame, so each tab is deactivated first to hide it at
    /// once.
    /// </summary>
    void ClearTab()
    {
        for (int i = 0; i < mTabList.size; ++i)
        {
            GameObject tempGo = mTabList[i];
            if (tempGo != null)
            {
                tempGo.SetActive(false);
                GameObject.Destroy(tempGo);
                mTabList[i] = null;
            }
        }
        mTabList.Clear();
    }
    System.Collections.IEnumerator CoroutineCalculateTabPosition()
    {
        if (prefabTab == null || tabInterval <= 0)
        {
            yield break;
        }
        ClearTab();
        mCacheVec3 = prefabTab.transform.localPosition;
        // Centres the row of tabs. pageWidth 640 and tabInterval 40 give 16 positions; with 4
        // pages, beginNum is (16-4)/2 = 6, and the tabs land at -320 + (7+i)*40, that is -40, 0,
        // 40 and 80. y and z are copied from the prefab.
        int beginNum = ((int)(pageWidth / tabInterval) - pageCount) / 2;
        for (int i = 0; i < pageCount; ++i)
        {
            mCacheGo = NGUITools.AddChild(mPrefabTabParent, prefabTab);
            if (mCacheGo != null)
            {
                mCacheGo.SetActive(true);
                mCacheVec3.x = -pageWidth / 2f + (beginNum + i + 1) * tabInterval;
                mCacheGo.transform.localPosition = mCacheVec3;
            }
            // A failed clone is still added as null so list indexes stay equal to page numbers.
            mTabList.Add(mCacheGo);
        }
        if (mTabList.size > 0 && curPageIndex < mTabList.size && mTabList[curPageIndex] != null)
        {
            var uiTab = mTabList[curPageIndex].GetComponent<ExUITab>();
            if (uiTab != null)
            {
                uiTab.pressed = true;
            }
        }

    }
    /// <summary>
    /// Does the same build synchronously, but destroys the old tabs without deactivating them
    /// first.
    /// </summary>
    void CalculateTabPosition()
    {
        if (prefabTab == null || tabInterval <= 0)
        {
            return;
        }

        for (int i = 0; i < mTabList.size; ++i)
        {
            GameObject.Destroy(mTabList[i]);
            mTabList[i] = null;
        }
        mTabList.Clear();

        mCacheVec3 = prefabTab.transform.localPosition;

        int beginNum = ((int)(pageWidth / tabInterval) - pageCount) / 2;

        for (int i = 0; i < pageCount; ++i)
        {
            mCacheGo = NGUITools.AddChild(mPrefabTabParent, prefabTab);
            if (mCacheGo != null)
            {
                mCacheGo.SetActive(true);
                mCacheVec3.x = -pageWidth / 2f + (beginNum + i + 1) * tabInterval;
                mCacheGo.transform.localPosition = mCacheVec3;
            }
            mTabList.Add(mCacheGo);
        }
        if (mTabList.size > 0 && curPageIndex < mTabList.size && mTabList[curPageIndex] != null)
        {
            var uiTab = mTabList[curPageIndex].GetComponent<ExUITab>();
            if (uiTab != null)
            {
                uiTab.pressed = true;
            }
        }
    }

    /// <summary>
    /// Sends functionName to target, passing this GameObject; an empty name does nothing and a null
    /// target is replaced by this GameObject. With includeChildren, every active transform under
    /// target, target included, gets the message, and DontRequireReceiver suppresses errors when no
    /// receiver exists.
    /// </summary>
    void Send()
    {
        if (string.IsNullOrEmpty(functionName))
        {
            return;
        }
        if (target == null)
        {
            target = gameObject;
        }
        if (includeChildren)
        {
            Transform[] allChildTransfom = target.GetComponentsInChildren<Transform>();
            for (int i = 0, max = allChildTransfom.Length; i < max; ++i)
            {
                Transform child = allChildTransfom[i];
                child.gameObject.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
        else
        {
            target.SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
        }
    }
}
