/*
 * Counts a number shown on the same object's ExUIRichLabel and/or UILabel up from zero to a target
 * value over a set time. The caller sets the target and duration with SetAnima, then calls
 * BeginAnima. Update writes the interpolated value each frame. When time runs out it writes the
 * exact target, stops and invokes OnAnimaEnd. Disabling the object stops the count and resets the
 * shown text to 0.
 */
using UnityEngine;


using Common;

/// <summary>
/// UILabelNumberAnima
/// UILabel 数值动画组件(数值增长动画)
/// </summary>
class UILabelNumberAnima : MonoBehaviour
{
    public Common.VoidDelegate OnAnimaEnd;

    private ExUIRichLabel mRichLabel;
    private UILabel mLabel;

    private bool mBeginAnima = false;
    private long mMaxNum = 0;
    private float mTotalTime = 0;
    private long mCachedNum = 0;

    private float mAnimaTime = 1.0f;

    void Start()
    {
        this.Init(); 
    }

	void OnDisable()
	{
        this.mBeginAnima = false;
        this.mTotalTime = 0;
        int cachedNum = 0;
        if (this.mRichLabel != null)
            this.mRichLabel.text = cachedNum.ToString();
        if (this.mLabel != null)
            this.mLabel.text = cachedNum.ToString();
	}

    void Update()
    {
        if (!this.mBeginAnima) 
        {
            return;
        }

        this.mTotalTime += Time.deltaTime;
        // The shown value is the elapsed share of the target, so 1000 over 2 seconds shows 250
        // after 0.5 seconds; the int cast drops any fraction.
        this.mCachedNum = (int)(this.mTotalTime * this.mMaxNum / mAnimaTime);
        
        if (this.mTotalTime >= mAnimaTime)
        {
            // The final frame writes mMaxNum itself rather than the interpolated value, so the
            // label ends exactly on the target.
            if (this.mRichLabel != null)
                this.mRichLabel.text = this.mMaxNum.ToString();
            if (this.mLabel != null)
                this.mLabel.text = this.mMaxNum.ToString();

            this.mBeginAnima = false;

            if (this.OnAnimaEnd != null)
                this.OnAnimaEnd();
        }
        else
        {
            if (this.mRichLabel != null)
                this.mRichLabel.text = this.mCachedNum.ToString();
            if (this.mLabel != null)
                this.mLabel.text = this.mCachedNum.ToString();
        }       
    }

    public void Init()
    {
        if (this.mRichLabel == null)
            this.mRichLabel = base.gameObject.GetComponent<ExUIRichLabel>();
        if (this.mLabel == null)
            this.mLabel = base.gameObject.GetComponent<UILabel>();
    }

    public void SetAnima(long maxNum, float animaTime)
    {
        this.mMaxNum = maxNum;
        this.mAnimaTime = animaTime;
    }

    public void BeginAnima()
    {
        
        this.mBeginAnima = true;
        this.mTotalTime = 0;

        // A duration of zero or less becomes one second, which keeps the division in Update away
        // from zero.
        if (this.mAnimaTime <= 0)
            this.mAnimaTime = 1;
    }
}
