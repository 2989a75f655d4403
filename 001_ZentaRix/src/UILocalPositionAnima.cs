/*
 * Moves the object's local position in a straight line from mFrom to mTo over mAnimaTime seconds.
 * Start calls Init, which caches the transform and activates the object. SetAnima sets the
 * duration and endpoints, and BeginAnima snaps the object to mFrom and starts the motion. Update
 * advances it each frame; when time is up it places the object exactly at mTo and calls OnAnimaEnd
 * with this component.
 */
using UnityEngine;


class UILocalPositionAnima : MonoBehaviour
{
    public delegate void ThisDelegate(UILocalPositionAnima lpa);
    public ThisDelegate OnAnimaEnd;

    public Vector3 mFrom;
    public Vector3 mTo;
    private Transform mTrans;
    private Vector3 mVec;
    private bool mBeginAnima = false;
    private float mTotalTime = 0;

    public float mAnimaTime = 1.0f;

    void Start()
    {
        this.Init(); 
    }

	void OnDisable()
	{
		this.mBeginAnima = false;
        this.mTotalTime = 0;
	}

    void Update()
    {
        if (this.mTrans == null)
        {
            return;
        }

        if (!this.mBeginAnima) 
        {
            return;
        }

        this.mTotalTime += Time.deltaTime;
        if (this.mTotalTime >= mAnimaTime)
        {
            this.mTrans.localPosition = this.mTo;
            // OnAnimaEnd runs before the flag is cleared, so GetIsDuringAnima still returns true
            // inside the callback.
            if (this.OnAnimaEnd != null)
                this.OnAnimaEnd(this);

            this.mBeginAnima = false;
        }
        else
        {
            // From (0,0,0) to (100,0,4) over 1 second gives x = 25 after 0.25 seconds; z is then
            // overwritten with the target z, so depth holds the end value throughout.
            this.mVec = (this.mFrom +  (this.mTo - this.mFrom) * this.mTotalTime / mAnimaTime);
            this.mVec.z = this.mTo.z;
            this.mTrans.localPosition = this.mVec;
        }       
    }

    public void Init()
    {
        if (this.gameObject == null)
            return;
        this.mTrans = this.gameObject.transform;

        if (this.mTrans != null && this.mTrans.gameObject != null)
        {
            this.mTrans.gameObject.SetActive(true);
        }
    }

    public void SetAnima(float animaTime, Vector3 fromPos, Vector3 toPos)
    {
        this.mAnimaTime = animaTime;
        this.mFrom = fromPos;
        this.mTo = toPos;
    }

    public void BeginAnima()
    {
        // If Init has not yet cached a transform, the call returns and no animation starts.
        if (this.mTrans == null)
        {
            return;
        }

        this.mBeginAnima = true;
        this.mTotalTime = 0;
        this.mTrans.localPosition = this.mFrom;

        if (this.mAnimaTime <= 0)
            this.mAnimaTime = 1;
    }

    public bool GetIsDuringAnima()
    {
        return this.mBeginAnima;
    }
}
