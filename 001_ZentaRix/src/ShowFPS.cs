/*
 * Measures frames per second over intervals of updateInterval seconds and passes a "FPS:n" string
 * to onFPSRefresh when a listener is set.
 */
using UnityEngine;
using System.Text;
public class ShowFPS : MonoBehaviour
{
    int frames;
    float fps;
    public float updateInterval = 0.5f;
    private float timeleft;
    private float timeCount;
    private float gotIntervals;
    private StringBuilder mFPSInfo = new StringBuilder(16);

    public delegate void FPSRefreshEvent(string fps);
    public FPSRefreshEvent onFPSRefresh;

    void Awake()
    {
        frames = 0;
        timeleft = updateInterval;
    }

    void Update()
    {
        frames++;
        timeleft -= Time.deltaTime;
        timeCount += Time.deltaTime;
        if (timeleft <= 0.0)
        {
            // Uses the real elapsed time, since overshoot past the interval is not carried over:
            // 30 frames in 0.5 s gives 60.
            fps = frames / timeCount;
            timeCount = 0f; ;
            timeleft = updateInterval;
            frames = 0;
            gotIntervals++;
            // The builder is reused to avoid a new allocation every interval.
            mFPSInfo.Length = 0;

            if (onFPSRefresh != null)
            {
                mFPSInfo.AppendFormat("FPS:{0}", fps.ToString("f0"));
                onFPSRefresh(mFPSInfo.ToString());
            }
            else
            {
                mFPSInfo.AppendFormat("FPS:{0}", fps.ToString("f0"));
            }
        }
    }
}
