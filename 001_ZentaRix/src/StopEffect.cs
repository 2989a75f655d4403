/*
 * Deactivates its GameObject once StopTime seconds of frame time have passed since Start. The
 * mStoped flag stops the countdown from running after that.
 */
using UnityEngine;

public class StopEffect : MonoBehaviour 
{
	public float StopTime;
    bool mStoped = false;
    float mTempTime;
	// Use this for initialization
	void Start () 
    {
        mTempTime = StopTime;
        mStoped = false;
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (mStoped) return;
        mTempTime -= Time.deltaTime;
        if (mTempTime <= 0)
        {
            if (transform.gameObject != null)
            {
                transform.gameObject.SetActive(false);

            }
            mStoped = true;
        }
	}
}
