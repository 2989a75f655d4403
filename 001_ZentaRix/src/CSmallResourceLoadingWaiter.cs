/*
 * Groups requests for the same small resource key into a fixed pool of slots, so several callers
 * wait on a single load. RegisterLoadingResource finds a slot that already holds the key, or takes
 * a free one. It stores the caller's callback there and hooks the batch's completion event so that
 * the event marks that slot loaded. Update ticks each occupied slot every frame: a loaded slot
 * fires one stored callback per tick, and a slot that stays unloaded past its time limit is
 * emptied. Init must run first, because the other methods dereference every slot.
 */
using UnityEngine;
using Common;

/// <summary>
/// 小型资源的加载的管理器类，使其只需加载一次
/// </summary>
public class CSmallResourceLoadingWaiter
{
    public delegate GameObject CreateInstaceFromAsset(string key);

    /// <summary>
    /// Called with the slot's key, one callback per OnUpdate tick, once the slot's batch has
    /// completed.
    /// </summary>
    public delegate void OnSmallResourceLoaded(string key);

    /// <summary>
    /// 小资源的基本信息
    /// </summary>
    public class SInfo
    {
        /// <summary>
        /// Seconds of Time.time a slot may stay unloaded after LoadWaitingInfo before OnUpdate
        /// empties it; later requirers do not extend this window.
        /// </summary>
        private const float LoadTimeOutLimit = 5.0f;
        private string mKey;
        /// <summary>
        /// Sized InstanceWaiterMaxLimit; entries 0 to mCurrentDelegateCount-1 are in use and are
        /// fired from the top down.
        /// </summary>
        private OnSmallResourceLoaded[] mHandleInstanceCreated;
        private CreateInstaceFromAsset mHandleCreator;
        private int mCurrentDelegateCount;

        /// <summary>
        /// Set only by DelegateAssetLoaded on a completed batch; while false the slot is subject to
        /// the timeout, while true it drains callbacks.
        /// </summary>
        private bool isInfoLoaded;
        private float mStartLoadingTime;

        public SInfo()
        {
        }

        /// <summary>
        /// Allocates the callback array once; Clear later reuses it, so Init must precede any other
        /// call on the slot.
        /// </summary>
        public void Init()
        {
            mKey = string.Empty;
            mHandleInstanceCreated = new OnSmallResourceLoaded[InstanceWaiterMaxLimit];
            mHandleCreator = null;
            mCurrentDelegateCount = 0;
            isInfoLoaded = false;
        }

        /// <summary>
        /// Returns the slot to the free state while keeping its callback array, so the pool can
        /// reuse it for another key.
        /// </summary>
        public void Clear()
        {
            mKey = string.Empty;
            mCurrentDelegateCount = 0;
            for (int i = 0; i < InstanceWaiterMaxLimit; i++)
            {
                mHandleInstanceCreated[i] = null;
            }

            mHandleCreator = null;
            isInfoLoaded = false;
            mStartLoadingTime = 0;
        }

        /// <summary>
        /// An empty key is the only marker of a free slot; LoadWaitingInfo refuses empty keys, so
        /// an occupied slot never looks free.
        /// </summary>
        public bool IsEmpty()
        {
            if (string.IsNullOrEmpty(mKey))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// A free slot is never reported full, so the pool scan can still pick it as a free slot.
        /// </summary>
        public bool IsFull()
        {
            if (IsEmpty())
            {
                return false;
            }

            if (mCurrentDelegateCount < InstanceWaiterMaxLimit)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Null or empty keys never match, and a free slot's key is empty, so a free slot cannot
        /// match any lookup.
        /// </summary>
        public bool IsEqual(string key)
        {
            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            if (key != mKey)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Claims a free slot: fails if the slot is occupied or any argument is null or empty,
        /// otherwise stores the first callback at index 0 and starts the timeout clock.
        /// </summary>
        public bool LoadWaitingInfo(string key, CreateInstaceFromAsset handleCreator,
            OnSmallResourceLoaded handleOnInstanceCreated)
        {
            if (!IsEmpty())
            {
                return false;
            }

            if (string.IsNullOrEmpty(key))
            {
                return false;
            }

            if (handleCreator == null)
            {
                return false;
            }

            if (handleOnInstanceCreated == null)
            {
                return false;
            }

            mKey = key;
            mHandleCreator = handleCreator;
            mHandleInstanceCreated[0] = handleOnInstanceCreated;

            mCurrentDelegateCount = 1;
            mStartLoadingTime = Time.time;

            return true;
        }

        /// <summary>
        /// Unlike LoadWaitingInfo, a null handler is accepted here; OnUpdate skips calling it but
        /// still counts it down.
        /// </summary>
        public bool TryAddRequirer(OnSmallResourceLoaded handleOnInstanceCreated)
        {
            if (IsEmpty())
            {
                return false;
            }

            if (IsFull())
            {
                return false;
            }

            mHandleInstanceCreated[mCurrentDelegateCount] = handleOnInstanceCreated;
            mCurrentDelegateCount++;
            return true;
        }

        /// <summary>
        /// Example with three callbacks after loading: ticks one to three call entries 2, 1 and 0
        /// in that order, and tick four finds the count at zero and clears the slot.
        /// </summary>
        public void OnUpdate(float deltaTime)
        {
            if (IsEmpty())
            {
                return;
            }

            if (!isInfoLoaded)
            {
                // Example: registered at Time.time 10.0 and still unloaded at 15.0 or later, the
                // slot is cleared and its callbacks are dropped without being called.
                if (Time.time >= mStartLoadingTime + LoadTimeOutLimit)
                {
                    Clear();
                }
                return;
            }
            if (mCurrentDelegateCount == 0)
            {
                Clear();
                return;
            }

            if (mCurrentDelegateCount <= 0)
            {
                return;
            }

            if (mHandleInstanceCreated[mCurrentDelegateCount - 1] != null)
            {
                mHandleInstanceCreated[mCurrentDelegateCount - 1](mKey);
            }

            mHandleInstanceCreated[mCurrentDelegateCount - 1] = null;
            mCurrentDelegateCount--;
        }

        /// <summary>
        /// 内存里已经有了加载出来的小资源
        /// </summary>
        /// <param name="loaderBatch"></param>
        public void DelegateAssetLoaded(WWWLoaderBatch loaderBatch)
        {
            if (IsEmpty())
            {
                return;
            }

            if (loaderBatch == null)
            {
                return;
            }

            // An incomplete batch leaves the slot unloaded, so OnUpdate's timeout can still clear
            // it.
            if (!loaderBatch.IsBatchLoadCompleted)
            {
                return;
            }

            isInfoLoaded = true;
        }
    }

    /// <summary>
    /// The length comes from a static limit, and static initializers run before any instance field
    /// initializer, so the limit is set in time.
    /// </summary>
    private SInfo[] mWaittingLine = new SInfo[WaitingInfoMaxLimit];

    /// <summary>
    /// Both limits are read from the settings once, when the class is first initialized.
    /// </summary>
    private static int WaitingInfoMaxLimit = xyjClient.Setting.WaitingInfoMaxLimitOfFx;
    private static int InstanceWaiterMaxLimit = xyjClient.Setting.InstanceWaiterMaxLimitOfFx;

    public void Init()
    {
        for (int i = 0; i < WaitingInfoMaxLimit; i++)
        {
            mWaittingLine[i] = new SInfo();
            mWaittingLine[i].Init();
        }
    }

    public void Update(float deltaTime)
    {
        for (int i = 0; i < WaitingInfoMaxLimit; i++)
        {
            if(mWaittingLine[i].IsEmpty())
            {
                continue;
            }

            mWaittingLine[i].OnUpdate(deltaTime);
        }
    }

    /// <summary>
    /// Returns true when the callback was stored. Returns false for an empty key, when no slot
    /// holds the key and none is free, or when LoadWaitingInfo rejects a null creator or handler.
    /// </summary>
    public bool RegisterLoadingResource(string key, CreateInstaceFromAsset handleCreator,
        OnSmallResourceLoaded handleOnInstanceCreated, ref WWWLoaderBatch.BatchComplete loadComplete)
    {
        if (string.IsNullOrEmpty(key))
        {
            return false;
        }

        SInfo waittingInfo = null;
        // Equal to the pool size, this value means no free slot was found.
        int waittingLineLastSpacingIndex = WaitingInfoMaxLimit;
        bool hasWaiter = false;
        // Example with four slots [full A, free, B, free]: looking up B records index 3, then
        // matches at index 2. Looking up C records 3, then 1, skips the full slot 0, and ends on
        // free index 1.
        for (int i = WaitingInfoMaxLimit - 1; i >= 0; i--)
        {
            // A full slot is skipped even when it holds the same key, so that key can then take a
            // free slot of its own.
            if (mWaittingLine[i].IsFull())
            {
                continue;
            }

            if (mWaittingLine[i].IsEmpty())
            {
                // Scanning downward overwrites this each time, which leaves the lowest free index.
                waittingLineLastSpacingIndex = i;
                continue;
            }

            if (mWaittingLine[i].IsEqual(key))
            {
                waittingInfo = mWaittingLine[i];
                hasWaiter = true;
                break;
            }
        }

        if (!hasWaiter && (waittingLineLastSpacingIndex == WaitingInfoMaxLimit))
        {
            return false;
        }

        if (!hasWaiter)
        {
            waittingInfo = mWaittingLine[waittingLineLastSpacingIndex];
        }

        // The completion handler is attached before registration can fail. If registration then
        // fails, the handler stays on loadComplete but does nothing unless its slot holds this key.
        loadComplete += new WWWLoaderBatch.BatchComplete(batch =>
        {
            if (waittingInfo.IsEqual(key))
            {
                waittingInfo.DelegateAssetLoaded(batch);
            }
        });
        bool result = false;
        if(waittingInfo.IsEmpty())
        {
            result = waittingInfo.LoadWaitingInfo(key, handleCreator, handleOnInstanceCreated);
            if(!result)
            {
                return false;
            }

            return true;
        }

        // The scan only accepts a matching slot that is not full, so this append has room.
        result = waittingInfo.TryAddRequirer(handleOnInstanceCreated);
        if (!result)
        {
            return false;
        }

        return true;
    }

    public bool IsResourceLoading(string key)
    {
        if (string.IsNullOrEmpty(key))
        {
            return false;
        }

        for (int i = 0; i < WaitingInfoMaxLimit; i++)
        {
            if (mWaittingLine[i].IsEmpty())
            {
                continue;
            }

            if(mWaittingLine[i].IsEqual(key))
            {
                return true;
            }
        }

        return false;
    }
}
