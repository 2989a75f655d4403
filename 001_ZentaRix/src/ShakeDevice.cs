using UnityEngine;

public class ShakeDevice : SPEBaseEngine
{
    public float mDelay = 0;
    public float mShakeTime = 0;

    public override void Play()
    {
#if (UNITY_IOS || UNITY_ANDROID)
        mShakeTime = Time.time + mDelay;
        // 准备好所需的数据
        // 开始效果
        if (mDelay <= 0)
        {
            Vibrate();
            Stop();
        }
#endif
    }

    void Update()
    {
        if (Time.time < mShakeTime)
            return;

        Vibrate();
        Stop();
    }

    void Vibrate()
    {
#if(UNITY_IOS || UNITY_ANDROID)
        Handheld.Vibrate();
#else       
        return;
#endif
    }
}
