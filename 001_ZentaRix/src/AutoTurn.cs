/*
 * Spins mControlObject about the Y axis while this object is held pressed. SetTransform must run
 * first, because mTrans stays null until then.
 */
using UnityEngine;

public class AutoTurn : MonoBehaviour
{
	public float speed = 0f;

	private bool mAutoTurn = false;

    public GameObject mControlObject;

    private Transform mTrans;

    public void SetTransform()
    {
        if (mControlObject != null) { mTrans = mControlObject.transform; }
    }

	// Use this for initialization
	void Start()
	{}
    void OnPress(bool isPressed)
    {
        if (isPressed)
        {
            mAutoTurn = true;
        }
        else
        {
            mAutoTurn = false;
        }
    }

    // Update is called once per frame
	void Update()
	{
		if(mAutoTurn && null != mTrans)
		{
			// Prepends a yaw of speed degrees per second; e.g. speed 90 at 60 fps turns about 1.5
			// degrees per frame.
			mTrans.localRotation = Quaternion.Euler(0f, speed * Time.deltaTime, 0f) * mTrans.localRotation;
		}
	}
}
