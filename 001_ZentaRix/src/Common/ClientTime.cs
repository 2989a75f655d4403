/*
 * A lazily created singleton clock. OnUpdateTime runs once per frame: it samples real time in
 * milliseconds, derives the frame delta, and advances two server-tick counters by one for each
 * elapsed 50 ms tick. UpdateCurClientTick sets one counter to a server value and raises the other
 * but never lowers it. Static helpers convert milliseconds, ticks and Unix seconds.
 */
using System;
using UnityEngine;

namespace Common
{
    public class ClientTime
    {
        private static ClientTime Instance;
        private uint mTickTime;
        private uint mLastFramTick;
        private float mDeltaTime;
        private uint mLastTickTime = 0;
        private uint mLastSynServerTickTime = 0;
        /// <summary>
        /// Set outright by the server and advanced locally, so it may move backwards.
        /// </summary>
        private uint mCurrentServerTick = 0;
        /// <summary>
        /// A smaller server value is ignored, so this counter only moves forward.
        /// </summary>
        private uint mSynServerTick = 0;

        //ms per tick
        public static uint mMsPerTick = 50;

        public static ClientTime GetInstance()
        {
            if (Instance == null)
            {
                Instance = new ClientTime();
            }
            return Instance;
        }

        public uint TickTime
        {
            get { return mTickTime; }
        }

        public uint LastFramTick
        {
            get { return mLastFramTick; }
        }

        public float DeltaTime
        {
            get { return mDeltaTime; }
        }

        public uint LastTickTime
        {
            get { return mLastTickTime; }
        }

        public uint LastSynServerTickTime
        {
            get { return mLastSynServerTickTime; }
        }

        public uint CurrentServerTick
        {
            get { return mCurrentServerTick; }
        }
        public uint SynServerTick
        {
            get { return mSynServerTick; }
        }
        public uint MsPerTick
        {
            get { return mMsPerTick; }
        }

        /// <summary>
        /// Leaves mTickTime as it is. The zeroed marks make the next OnUpdateTime re-seed them from
        /// the current time, so no backlog of ticks is counted, and DeltaTime stays 0 for that
        /// frame.
        /// </summary>
        public void Clear()
        {
            mLastFramTick = 0;
            mDeltaTime = 0;
            mLastTickTime = 0;
            mLastSynServerTickTime = 0;
            mCurrentServerTick = 0;
            mSynServerTick = 0;
        }

        //--- 设置服务器某个tick
        public void UpdateCurClientTick(uint serverTick)
        {
            mCurrentServerTick = serverTick;

            if (mSynServerTick < serverTick)
            {
                mSynServerTick = serverTick;
            }
        }

        public void OnUpdateTime()
        {
            mTickTime = (uint)(Time.realtimeSinceStartup * 1000);

            // Skipped on the first call, so DeltaTime stays 0 until a second frame.
            if (mLastFramTick != 0)
            {
                mDeltaTime = (mTickTime - mLastFramTick) / 1000.0f;
            }

            // Zero means unset, so the first call only sets the mark and counts no ticks.
            if (mLastTickTime == 0)
            {
                mLastTickTime = mTickTime;
            }

            //calculate curServerTick
            uint lastTickTime = mLastTickTime;
            // Adds one tick per full 50 ms past the last mark, using a strict '>': a 130 ms gap
            // adds 2 ticks and exactly 100 ms adds 1. The mark then advances by the counted ticks, so
            // the leftover 30 ms of the first case is carried into the next frame.
            while (mTickTime > lastTickTime + mMsPerTick)
            {
                mCurrentServerTick++;
                lastTickTime += mMsPerTick;
                mLastTickTime = lastTickTime;
            }

            //calculate mSynServerTick
            if (mLastSynServerTickTime == 0)
            {
                mLastSynServerTickTime = mTickTime;
            }

            lastTickTime = mLastSynServerTickTime;
            while (mTickTime > lastTickTime + mMsPerTick)
            {
                mSynServerTick++;
                lastTickTime += mMsPerTick;
                mLastSynServerTickTime = lastTickTime;
            }

            mLastFramTick = mTickTime;
        }

        public static float GetStandardTimeByMillSeconds(uint millSeconds)
        {
            return millSeconds / 1000.0f;
        }

        public static float GetStandardTimeByTicks(uint ticks)
        {
            // For example, 20 ticks give 20 / 1000 × 50 = 1.0 s.
            return ticks / 1000.0f * mMsPerTick;
        }

        public static float GetStandardTimeByMillSeconds(int millSeconds)
        {
            // Anything below one tick gives 0: 40 ms gives 0, 50 ms gives 0.05 s, and negative
            // values give 0. The uint overload has no such floor.
            if (millSeconds < mMsPerTick)
            {
                return 0.0f;
            }

            return (millSeconds / 1000.0f);
        }

        public static DateTime GetDataTime(uint seconds)
        {
            // The 1970 date has unspecified kind, which ToLocalTime treats as UTC, so Unix seconds
            // come out as local time.
            return new DateTime(1970, 1, 1).AddSeconds(seconds).ToLocalTime();
        }

        public static DateTime GetCurDataTime()
        {
            return System.DateTime.Now;
        }

        public static bool ReachedTime(uint seconds)
        {
            return GetSecondsSince1970() >= seconds;
        }

        /// <summary>
        /// Subtracts the epoch, converted to local time, from local now, giving seconds since the
        /// Unix epoch. Any exception yields 0, which makes ReachedTime true only for 0.
        /// </summary>
        public static uint GetSecondsSince1970()
        {
            try
            {
                DateTime nowTime = System.DateTime.Now;
                DateTime defTime = System.DateTime.Parse("1970-1-1");
                TimeSpan sp = nowTime.Subtract(defTime.ToLocalTime());

                return (uint)sp.TotalSeconds;
            }
            catch (System.Exception)
            {
                return 0;
            }
        }
    }
}
