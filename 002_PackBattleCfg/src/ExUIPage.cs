/*
 * Steps through pages of items in a T3Page model using two buttons and a label. Awake wires the
 * buttons and builds the model from the serialized per-page count. Each click asks PageTo for the
 * neighbouring index. An accepted move refreshes the label, then passes the new page's element
 * info to every registered handler. OnDestroy clears the model and drops the handlers.
 */
using UnityEngine;

public class ExUIPage: UIWidget
{
	public delegate void HandlePageChanged(T3Page.T3PageInfo pgCurPageInfo);

	public const string strNamePageUp = "btn_up";
	public const string strNamePageDown = "btn_down";
	public const string strNamePageLab = "l_page";

	[UnityEngine.SerializeField, UnityEngine.HideInInspector]
	protected ExUIButton mBtnPageUp;

	[UnityEngine.HideInInspector, UnityEngine.SerializeField]
	protected ExUIButton mBtnPageDown;

	[UnityEngine.SerializeField, UnityEngine.HideInInspector]
	protected UILabel mLabPage;

	[UnityEngine.HideInInspector, UnityEngine.SerializeField]
	protected bool mCyclingPage = false;				//可以循环分页

	protected T3Page mPageData;

	[UnityEngine.SerializeField, UnityEngine.HideInInspector]
	protected int mCountPerPage = 5;

	protected HandlePageChanged mHandlePageChanged;

	/// <summary>
	/// Zero-based; the label shows it plus one.
	/// </summary>
	protected int mCurPageIndex = 0;

	//属性访问器
	public int CurrentPageIndex { get { return this.mCurPageIndex; } }

	public int TotalPage
	{
		get
		{
			if (this.mPageData == null)
			{
				return 0;
			}

			return this.mPageData.GetTotalPage();
		}
	}

	public int CountPerPage
	{
		get { return this.mCountPerPage; }
		// Before Awake the model is null, so only the field changes and Awake later builds the
		// model with it.
		set
		{
			this.mCountPerPage = value;

			if (this.mPageData != null)
			{
				this.mPageData.ChangeCountPerPage(value);
			}

		}
	}

	public T3Page PageData
	{
		get { return this.mPageData; }
	}

	////逻辑接口



	protected override void Awake()
	{
		if (this.mBtnPageUp != null)
		{
			this.mBtnPageUp.OnButtonClick = new TmUiEvent(this.OnBtnPageUpClicked);
		}

		if (this.mBtnPageDown != null)
		{
			this.mBtnPageDown.OnButtonClick = new TmUiEvent(this.OnBtnPageDownClicked);
		}

		this.mPageData = new T3Page(this.mCountPerPage);
	}

	void OnBtnPageUpClicked()
	{
		if (mPageData == null)
		{
			return;
		}

		// The up button moves to the next, higher index.
		int pageIndex = this.mCurPageIndex + 1;
		this.PageTo(pageIndex);
	}

	void OnBtnPageDownClicked()
	{
		if (mPageData == null)
		{
			return;
		}

		int pageIndex = this.mCurPageIndex - 1;
		this.PageTo(pageIndex);
	}




	public bool PageTo(int pageIndex)
	{
		if (this.mPageData == null)
		{
			return false;
		}

		int totalPage = this.TotalPage;
		// With no pages only index 0 passes here, and the range check below still rejects it
		// because 0 >= 0.
		if (totalPage <= 0 && pageIndex != 0)
		{
			return false;
		}

		if (this.mCyclingPage == true && totalPage > 0)
		{
			// Example with 5 pages: -1 % 5 is -1 in C#, so adding 5 gives page 4; 7 becomes 2.
			pageIndex %= totalPage;
			if (pageIndex < 0)
			{
				pageIndex += totalPage;
			}
		}
		//忽略范围不正确请求
		else if (pageIndex < 0 || pageIndex >= totalPage)
		{
			return false;
		}

		this.mCurPageIndex = pageIndex;

		OnCurrentPageChanged();

		return true;
	}

	void OnCurrentPageChanged()
	{
		FlushPageLabel();

		if (this.mHandlePageChanged == null)
		{
			return;
		}

		T3Page.T3PageInfo pageInfo = new T3Page.T3PageInfo();
		// Handlers run only when the model fills pageInfo for the current index.
		if (this.mPageData.GetElementList(this.mCurPageIndex, ref pageInfo))
		{
			this.mHandlePageChanged(pageInfo);
		}

	}

	void FlushPageLabel()
	{
		if (this.mLabPage == null)
		{
			return;
		}

		int totalPage = 0;
		if (this.mPageData != null)
		{
			totalPage = this.mPageData.GetTotalPage();
		}

		if (totalPage <= 0)
		{
			// An empty model shows 0/0 rather than 1/0.
			this.mLabPage.text = string.Format("{0}/{1}", 0, 0);
		}
		else
		{
			this.mLabPage.text = string.Format("{0}/{1}", this.mCurPageIndex + 1, totalPage);
		}

	}


	public void RegisterPageChangeHandle(HandlePageChanged handle)
	{

		if (handle == null)
		{

			return;
		}


		// Multicast add; registering the same handler twice makes it run twice per change.
		this.mHandlePageChanged += handle;
	}

	public void UnRegisterPageChangeHandle(HandlePageChanged hanle)
	{
		if (hanle == null)
		{
			return;
		}


		this.mHandlePageChanged -= hanle;

	}

	void OnDestroy()
	{
		if (this.mPageData != null)
		{
			this.mPageData.Clear();
		}


		this.mHandlePageChanged = null;
	}
}
