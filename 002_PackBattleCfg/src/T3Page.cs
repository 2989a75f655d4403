/*
 * Splits a total item count into fixed-size pages and maps 1-based page numbers to zero-based item
 * ranges and positions. All calculations read the two fields mMaxCount and mCountPerPage. The
 * constructors and the Change/Set methods write those fields, and GetTotalPage, GetElementList and
 * GetElementIndex work from whatever values they hold at the time of the call. GetElementList
 * hands back one reused info object rather than a new one each time.
 */
using UnityEngine;
using System;


public class T3Page
{	
	public class T3PageInfo
	{
		public int mPageIndex;
		public int mStartIndex;
		public int mEndIndex;

		public T3PageInfo()
		{
		}
		
		public void Clear()
		{
			mPageIndex = 0;
			mStartIndex = 0;
			mEndIndex = 0;
		}
	}
	
	/// <summary>
	/// Stays 0 when the single-argument constructor is used, so every page query fails until a
	/// total is set.
	/// </summary>
	private int mMaxCount;
	private int mCountPerPage = 1;
	private T3PageInfo mTmpPageInfo;
	
	public T3Page(int nCountPerPage)
	{
		mCountPerPage = nCountPerPage;
	}
	
	public T3Page(int nCountPerPage, int nTotalCount)
	{
		mMaxCount = nTotalCount;
		mCountPerPage = nCountPerPage;
	}
	
	/// <summary>
	/// 获取总页数
	/// </summary>
	/// <returns>The total page.</returns>
	public int GetTotalPage()
	{
		int  totalPage = 0;
		if( mMaxCount <= 0 )
		{
			return 0;
		}
		if( mCountPerPage <= 0 )
		{
			return 0;
		}
		try
		{
			// Ceiling division, for example 25 items at 10 per page gives 2 with remainder 5, so 3
			// pages.
			totalPage = mMaxCount / mCountPerPage;
			if( mMaxCount % mCountPerPage != 0 )
			{
				totalPage++;
			}
		}
		catch(Exception e)
		{
			Debug.LogError("operation exception:"+e.Message);
		}
		return totalPage;
	}
	
	/// <summary>
	/// 每页数量
	/// </summary>
	/// <returns>The count per page.</returns>
	public int GetCountPerPage()
	{
		return mCountPerPage;
	}
	/// <summary>
	/// 获取每一页的元素列表
	/// </summary>
	/// <returns>The element list.</returns>
	public bool GetElementList(int nPage, ref T3PageInfo rInfo)
	{
		int totalPage = GetTotalPage();
		if( nPage < 1 || nPage > totalPage )
		{
			return false;
		}
		if( mCountPerPage <= 0 )
		{
			return false;
		}
		// The end index is exclusive and is clamped on the last page, for example page 3 of 25
		// items at 10 per page gives start 20 and end 30, clamped to 25.
		int _nStartIndex = ( nPage - 1 ) * mCountPerPage;
		int _nEndIndex   = nPage * mCountPerPage;
		if( _nEndIndex >= mMaxCount )
		{
			_nEndIndex = mMaxCount;
		}
		if( mTmpPageInfo == null )
		{
			mTmpPageInfo = new T3PageInfo();
		}
		else
		{
			mTmpPageInfo.Clear();
		}
		mTmpPageInfo.mPageIndex = nPage;
		mTmpPageInfo.mStartIndex = _nStartIndex;
		mTmpPageInfo.mEndIndex = _nEndIndex;
		// The caller receives the shared mTmpPageInfo, so the next call overwrites values the
		// caller still holds.
		rInfo = mTmpPageInfo;
		return true;
	}
	
	//根据页数,返回页内某一个元素的下标
	public bool GetElementIndex(int nPage, int nPageIndex, ref int rnIndex)
	{
		int totalPage = GetTotalPage();
		if( mCountPerPage < 0 )
		{
			return false;
		}
		if( nPage < 1 || nPage > totalPage )
		{
			return false;
		}
		if( nPageIndex < 0 || nPageIndex >= mCountPerPage )
		{
			return false;
		}
		// The slot check alone allows slots past the data on a partial last page, so this test
		// rejects them, for example page 3, slot 7 with 25 items gives 27, which returns false.
		int nIndex = (nPage-1) * mCountPerPage + nPageIndex;
		if( nIndex < 0 || nIndex >= mMaxCount )
		{
			return false;
		}
		rnIndex = nIndex;
		return true;
	}
	
	//改变每一页的数量,比如原来1-100是10,1/10, 2/10,当改变4时则是25页
	public bool ChangeCountPerPage(int nCount)
	{
		if( nCount <= 0 )
		{
			return false;
		}
		mCountPerPage = nCount;
		return true;
	}
	
	//改变总数
	public bool ChangeArrayCount(int nMaxCount)
	{
		if( nMaxCount < 0 )
		{
			return false;
		}
		mMaxCount = nMaxCount;
		return true;
	}
	
	public bool SetPage(int nPerPage, int nMaxCount)
	{
		if( nPerPage < 1 || nMaxCount < 0 )
		{
			return false;
		}
		mCountPerPage = nPerPage;
		mMaxCount     = nMaxCount;
		return true;
	}
	
	/// <summary>
	/// Clear this instance.
	/// </summary>
	public void Clear()
	{
		mMaxCount = 0;
		mCountPerPage = 1;
	}
}
