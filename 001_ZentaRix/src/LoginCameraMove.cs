/*
 * Drives the main camera on the login screen by playing named clips on its Animation component and
 * by setting its position directly. Instance finds this component on the main camera or adds it
 * there, and returns null when no main camera exists. PullCamera stores the position that Stop
 * later restores.
 */
using UnityEngine;

public class LoginCameraMove : MonoBehaviour
{
    private Vector3 mStartPos;
    /// <summary>
    /// Fixed position that SetMoveToStartPos puts the camera at.
    /// </summary>
    private Vector3 mDestination = new Vector3(0,1.8f,-43.7f);
    private Animation mAnimation = null;
    private float mTime = 0;
    private static LoginCameraMove instance = null;
    public CameraDistance m_Distance;

    public static LoginCameraMove Instance
    {
        get
        {
            if (instance != null)
                return instance;

            if (Camera.main != null)
            {
                instance = Camera.main.gameObject.GetComponent<LoginCameraMove>();
                if (instance != null)
                    return instance;

                instance = Camera.main.gameObject.AddComponent(typeof(LoginCameraMove)) as LoginCameraMove;
            }

            return instance; 
        }
    }

    void Awake()
    {
        enabled = false;
        // Cached once; every clip call below is skipped when the main camera has no Animation.
        mAnimation = Camera.main.gameObject.transform.GetComponent<Animation>();     
    }
    
    void OnDestroy()
    {
        instance = null;
    }
    
    public bool IsPlaying()
    {
        if (enabled)
            return true;

        return false;
    }
    
    public void PullCamera(Vector3 startPos)
    {
        mStartPos = startPos;
        enabled = true;
        if(mAnimation != null)
            mAnimation.Play("cameraback");
        m_Distance = CameraDistance.Remote;
    }
    
    public void Stop()
    {
        Camera.main.gameObject.transform.position = mStartPos;
        enabled = false;
    }
    
    public void PlayScrollFromBox()
    {
        if (mAnimation != null)
            mAnimation.Play("spreadcamera");
    }

    public void SetMoveToStartPos()
    {
        Camera.main.gameObject.transform.position = mDestination;
        enabled = false;
    }

    public void PushCamera()
    {
        enabled = true;
        if (mAnimation != null)
            mAnimation.Play("cameradvance");
    }

    private void Update()
    {
        if (IsPlaying() == false)
            return;
        // Adds up frame time while enabled and wraps it to zero once it reaches 0.1 seconds.
        mTime += Time.deltaTime;
        if (mTime >= 0.1f)
        {
            mTime = 0;
        }
    }
}
