using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;

/// <summary>
/// Runs the client's countdowns (and count-ups). Each registration reports its time to an
/// optional change handler, every second or every frame, and calls its time-up handler once when
/// it ends. GameStateManager calls Update once a frame.
/// </summary>
public class CountDownManager : Singleton<CountDownManager>
{
    public static CountDownManager Singleton
    {
        get { return GetInstance(); }
    }

    public delegate void OnTimeChange(float time);
    public delegate void OnTimeUp();

    public enum TimeChangeType
    {
        Second,
        EveryFrame,
    }

    /// <summary>
    /// The clock a registration runs on: the engine's frame clock or the wall clock.
    /// </summary>
    public enum TimeType
    {
        UnityEngineTime,
        GameClientTime,
    }

    public enum TimeTrendType
    {
        Down,
        Up,
    }

    public class CountDonwRegisterInfo
    {
        public float mStartValue;
        public float mEndValue;
        public double mStartClock;
        public int mLastSecond;
        public OnTimeChange mOnChange;
        public OnTimeUp mOnTimeUp;
        public TimeChangeType mChangeType;
        public TimeType mTimeType;
        public TimeTrendType mTrendType;

        /// <summary>
        /// Drops the handlers, so the registration runs on without calling anything.
        /// </summary>
        public void Clear()
        {
            mOnChange = null;
            mOnTimeUp = null;
        }
    }

    private List<CountDonwRegisterInfo> mRegisters = new List<CountDonwRegisterInfo>();

    /// <summary>
    /// Starts a countdown from time down to endTime, or (TimeTrendType.Up) a count from time
    /// upwards that ends at endTime when endTime is above time and otherwise runs until cancelled.
    /// </summary>
    public CountDonwRegisterInfo RegisterCountDown(float time, OnTimeChange onChange, OnTimeUp onTimeUp,
        TimeChangeType changeType = TimeChangeType.Second, float endTime = 0f,
        TimeType timeType = TimeType.UnityEngineTime, TimeTrendType trendType = TimeTrendType.Down)
    {
        CountDonwRegisterInfo info = new CountDonwRegisterInfo();
        info.mStartValue = time;
        info.mEndValue = endTime;
        info.mOnChange = onChange;
        info.mOnTimeUp = onTimeUp;
        info.mChangeType = changeType;
        info.mTimeType = timeType;
        info.mTrendType = trendType;
        info.mStartClock = GetClock(timeType);
        info.mLastSecond = (int)Math.Floor(time);
        mRegisters.Add(info);
        return info;
    }

    /// <summary>
    /// Stops a registration without calling its handlers, and clears the caller's reference.
    /// </summary>
    public void CancleCountDown(ref CountDonwRegisterInfo info)
    {
        if (info != null)
        {
            mRegisters.Remove(info);
        }
        info = null;
    }

    public void Update()
    {
        if (mRegisters.Count == 0)
        {
            return;
        }
        // Handlers may register or cancel while this runs, so a copy is walked.
        CountDonwRegisterInfo[] registers = mRegisters.ToArray();
        for (int i = 0; i < registers.Length; i++)
        {
            CountDonwRegisterInfo info = registers[i];
            if (!mRegisters.Contains(info))
            {
                continue;
            }
            float elapsed = (float)(GetClock(info.mTimeType) - info.mStartClock);
            float value;
            bool finished;
            if (info.mTrendType == TimeTrendType.Down)
            {
                value = info.mStartValue - elapsed;
                finished = value <= info.mEndValue;
                if (finished)
                {
                    value = info.mEndValue;
                }
            }
            else
            {
                value = info.mStartValue + elapsed;
                finished = info.mEndValue > info.mStartValue && value >= info.mEndValue;
                if (finished)
                {
                    value = info.mEndValue;
                }
            }

            if (info.mOnChange != null)
            {
                int second = (int)Math.Floor(value);
                if (info.mChangeType == TimeChangeType.EveryFrame || second != info.mLastSecond || finished)
                {
                    info.mLastSecond = second;
                    info.mOnChange(value);
                }
            }
            if (finished)
            {
                mRegisters.Remove(info);
                if (info.mOnTimeUp != null)
                {
                    info.mOnTimeUp();
                }
            }
        }
    }

    /// <summary>
    /// Now, in seconds since 1970.
    /// </summary>
    public uint GetTimeNow()
    {
        return GetTimeNow(DateTime.Now);
    }

    /// <summary>
    /// A local time, in seconds since 1970 (as GetTimeNow counts).
    /// </summary>
    public uint GetTimeNow(DateTime time)
    {
        TimeSpan span = time.Subtract(new DateTime(1970, 1, 1).ToLocalTime());
        if (span.TotalSeconds <= 0)
        {
            return 0;
        }
        return (uint)span.TotalSeconds;
    }

    /// <summary>
    /// "mm:ss" for a number of seconds (negative counts as 0).
    /// </summary>
    public string GetSecondMinuteStr(float time)
    {
        int seconds = ToSeconds(time);
        return string.Format("{0:D2}:{1:D2}", seconds / 60, seconds % 60);
    }

    /// <summary>
    /// "hh:mm:ss" for a number of seconds (negative counts as 0).
    /// </summary>
    public string GetSecondMinuteHourStr(float time)
    {
        int seconds = ToSeconds(time);
        return string.Format("{0:D2}:{1:D2}:{2:D2}", seconds / 3600, seconds % 3600 / 60, seconds % 60);
    }

    /// <summary>
    /// A longer span: "hh:mm:ss" under a day, else the whole days first ("2d 03:04:05").
    /// </summary>
    public string GetTimeStr(float time)
    {
        int seconds = ToSeconds(time);
        int days = seconds / 86400;
        if (days <= 0)
        {
            return GetSecondMinuteHourStr(seconds);
        }
        return string.Format("{0}d {1}", days, GetSecondMinuteHourStr(seconds % 86400));
    }

    private static int ToSeconds(float time)
    {
        if (time <= 0f)
        {
            return 0;
        }
        return (int)time;
    }

    private static double GetClock(TimeType timeType)
    {
        if (timeType == TimeType.GameClientTime)
        {
            return (DateTime.Now - new DateTime(1970, 1, 1)).TotalSeconds;
        }
        return Time.time;
    }
}
