/*
 * Stores a countdown in mCounter and opens the clock panel. IsCounting is true while mCounter
 * stays above zero.
 */
using T3GameClient;
using UnityEngine;

public class ClockManager : Singleton<ClockManager>
{
    public float mCounter = -1;

    public ClockManager()
    {

    }

    public void CountDown(int count)
    {
        Singleton<ClockManager>.GetInstance().mCounter = count;

        GameUIManager.instance.ShowWindow("clock_panel", true, null, null);
    }
    public bool IsCounting()
    {
        return mCounter > 0;
    }
}
