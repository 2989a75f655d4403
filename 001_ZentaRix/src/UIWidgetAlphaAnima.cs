/*
 * Fades the UIWidget on the same object in, then hides it. While the component is enabled, Update
 * sets alpha to elapsed time divided by mAlphaTime and forces it to 0 once elapsed time passes
 * mAnimaTime. BeginAnima and OnDisable restart the clock, and Init finds the widget and activates
 * the object.
 */
using UnityEngine;

/// <summary>
/// UIWidgetAlphaAnima
/// UI延时渐变类型动画
/// </summary>
class UIWidgetAlphaAnima : MonoBehaviour
{
    public float mAnimaTime = 1.0f;           //总动画时间
    public float mAlphaTime = 0.1f;           //单个动画时间

    private float mTotalTime = 0;
    private UIWidget mUIWidget = null;

    void OnDisable()
    {
        this.mTotalTime = 0;
    }

    void Start()
    {
        if (this.mUIWidget == null)
            this.mUIWidget = this.gameObject.GetComponent<UIWidget>();
    }

    void Update()
    {
        if (this.mUIWidget == null)
            return;

        // With the defaults, alpha is 0.5 after 0.05 seconds, and past 1 second it is set to 0
        // every frame.
        this.mTotalTime += Time.deltaTime;

        //widget渐变动画
        this.mUIWidget.alpha = mTotalTime / mAlphaTime;

        //隐藏widget
        if (mTotalTime > mAnimaTime)
        {
            this.mUIWidget.alpha = 0;
        }  
    }

    public void Init()
    {
        if (this.mUIWidget == null)
            this.mUIWidget = this.gameObject.GetComponent<UIWidget>();
        this.gameObject.SetActive(true);
    }

    public void SetAnima(float animaTime, float alphaTime)
    {
        this.mAnimaTime = animaTime;
        this.mAlphaTime = alphaTime;
    }

    public void BeginAnima()
    {
        if (this.mUIWidget == null)
        {
            return;
        }

        this.mTotalTime = 0;
        this.mUIWidget.alpha = 0;

        // A total time of zero or less is replaced by one second.
        if (this.mAnimaTime <= 0)
            this.mAnimaTime = 1;
    }
}
