/*
 * Rotates the object continuously about its local axes at rotationsPerSecond turns per second. It
 * uses the Rigidbody in FixedUpdate when one exists and the transform in Update otherwise.
 */
using UnityEngine;

public class Spin : MonoBehaviour
{
    public Vector3 rotationsPerSecond = new Vector3(0f, 0.1f, 0f);

    private Rigidbody mRb = null;
    private Transform mTrans = null;

	// Use this for initialization
	void Start()
	{
        mTrans = transform;
		mRb=rigidbody;
	}

    // Update is called once per frame
    void Update()
    {
		if (mRb == null) ApplyDelta(Time.deltaTime);
    }

    void FixedUpdate()
	{
		if (mRb != null) ApplyDelta(Time.deltaTime);
	}

	public void ApplyDelta (float delta)
	{
		// Turns become degrees: 0.1 per second over 1 second gives 36 degrees.
		delta *= 360.0f;
        Quaternion rot = Quaternion.Euler(rotationsPerSecond * delta);

        if (mRb == null)
        {
            mTrans.rotation = mTrans.rotation * rot;
        }
        else
        {
            mRb.MoveRotation(mRb.rotation * rot);
        }
	}
}
