/*
 * Tracks paging over a list of items. Init takes the item count and the items per page, and
 * Refresh derives the page count by rounding up and clamps the current page into range. The
 * navigation methods then move the current page between 0 and page count - 1. Init must come
 * before navigation, since with a zero per-page count the page count stays 0 and SetCurPageByIndex
 * divides by that per-page count. GetPageText formats the position for display as a one-based page
 * over the total.
 */
namespace T3GameClient
{
    class PageInfo
    {
        int mItemCount = 0;           //!物品总数
        int mItemCountPerPage = 0;    //!每页的物品数
        int mPageCount = 0;           //!总页数
        int mPageIndex = 0;           //!当前页号


        public PageInfo()
        {
        }

        /// <summary>
        /// Resets to the no-items state; Init must be called again before use.
        /// </summary>
        public void Clear()
        {
            mItemCount = 0;
            mItemCountPerPage = 0;
            mPageCount = 0;
            mPageIndex = 0;
        }

        //! 初始化
        public bool Init(int nItemCount, int nItemCountPerPage)
        {
            mItemCount = nItemCount;
            mItemCountPerPage = nItemCountPerPage;

            // Keeps the current page index and only clamps it, and always returns true.
            Refresh();

            return true;
        }

        void Refresh()
        {
            // Returns early on a zero per-page count to avoid dividing by zero. The page count is
            // the rounded-up quotient, e.g. 10 items at 4 per page gives 2 + 1 = 3 pages. The
            // clamps then pull the current page to the last page, or to 0 when there are no pages.
            if (mItemCountPerPage == 0) return;

            //! 总页数计算
            if ((mItemCount % mItemCountPerPage) == 0)
                mPageCount = mItemCount / mItemCountPerPage;
            else
                mPageCount = mItemCount / mItemCountPerPage + 1;

            //! 修正当前页
            if (mPageIndex > mPageCount - 1)
            {
                mPageIndex = mPageCount - 1;
            }

            //! 修正当前页
            if (mPageIndex < 0)
            {
                mPageIndex = 0;
            }
        }

        //! 获得某物品的页号
        int GetPageIndexByItem(int nItemIndex)
        {
            // Scans page ranges in order, e.g. item 5 at 4 per page lies in 4..7 and gives page 1;
            // an item outside every page, including a negative one, falls back to page 0.
            int nPageIndex = 0;

            int nFirstItemIndexInPage = 0;
            for (int i = 0; i < mPageCount; ++i)
            {
                if (nItemIndex >= nFirstItemIndexInPage && nItemIndex < nFirstItemIndexInPage + mItemCountPerPage)
                {
                    return i;
                }

                //! 移位
                nFirstItemIndexInPage = nFirstItemIndexInPage + mItemCountPerPage;
            }

            return nPageIndex;
        }

        int GetItemIndex(int nOffsetIndex)
        {
            // Converts an offset on the current page to an absolute item index, e.g. page 2 at 4
            // per page with offset 1 gives 9.
            return mPageIndex * mItemCountPerPage + nOffsetIndex;
        }

        public void ResetPageIndex()
        {
            mPageIndex = 0;
        }

        /// <summary>
        /// 设置当前页数
        /// </summary>
        /// <param name="index"></param>
        public void SetPageIndex(int index)
        {
            // Out-of-range requests are ignored and leave the page unchanged, unlike PageTo, which
            // clamps.
            if (index > mPageCount - 1 || index < 0)
                return;
            mPageIndex = index;
        }

        /// <summary>
        /// 通过index设置当前页码
        /// </summary>
        /// <param name="index">list当前被设置好了的View的index</param>
        public void SetCurPageByIndex(int index)
        {
            // No range check: e.g. index 9 at 4 per page selects page 2. Requires a nonzero
            // per-page count.
            mPageIndex = index / mItemCountPerPage;
        }

        /// <summary>
        /// 获取页数
        /// </summary>
        /// <returns></returns>
        public int GetPageIndex()
        {
            // Clamps the stored index as a side effect, since a later Init may have shrunk the
            // page count.
            if (mPageIndex > mPageCount - 1)
            {
                mPageIndex = mPageCount - 1;
            }

            //! 修正当前页
            if (mPageIndex < 0)
            {
                mPageIndex = 0;
            }
            return mPageIndex;
        }


        /// <summary>
        /// 获取最大页数
        /// </summary>
        /// <returns></returns>
        public int GetMaxPage()
        {
            return mPageCount;
        }

        //! 跳转到指定页
        public int PageTo(int nNewPageIndex)
        {
            //! 修正要处的的页号
            if (nNewPageIndex < 0)
            {
                nNewPageIndex = 0;
            }
            if (nNewPageIndex > mPageCount - 1)
            {
                nNewPageIndex = mPageCount - 1;
            }
            mPageIndex = nNewPageIndex;
            return mPageIndex;
        }

        /// <summary>
        /// 往上（前）翻一页
        /// </summary>
        /// <returns></returns>
        public int PageUp()
        {
            return PageTo(mPageIndex - 1);
        }

        public bool PageUpCheck()
        {
            // True when already on the first page, meaning there is no previous page.
            if (mPageIndex - 1 < 0)
                return true;
            return false;
        }

        /// <summary>
        /// 往下（后）翻一页
        /// </summary>
        /// <returns></returns>
        public int PageDown()
        {
            return PageTo(mPageIndex + 1);
        }

        public bool PageDownCheck()
        {
            // True on the last page, and also when there are no pages at all.
            if (mPageIndex + 1 > mPageCount - 1)
                return true;
            return false;
        }

        /// <summary>
        /// 取得页签"页-总页数"界面显示
        /// </summary>
        /// <param name="pcFormat">格式</param>
        /// <returns></returns>
        public string GetPageText(string pcFormat = "")
        {
            // A null or empty separator defaults to a slash; the shown page is one-based, e.g.
            // index 0 of 3 pages gives "1/3", and zero pages gives "0/0".
            if (pcFormat == null || pcFormat == string.Empty)
            {
                pcFormat = "/";
            }
            string pageText = "";
            if (mPageCount == 0)
                pageText = string.Format("{0}{1}{2}", 0, pcFormat, 0);
            else
                pageText = string.Format("{0}{1}{2}", mPageIndex + 1, pcFormat, mPageCount);
            return pageText;
        }


    }
}
