/*
 * Tracks download batches in two lists: batches still loading, and batches whose completion event
 * has fired. CreateBatchLoader reuses a matching batch from either list or makes a new one. A new
 * batch gets one reference and subscribes RemoveToDownloadedBatchList, which drops that reference
 * and moves the batch to the downloaded list when it completes. Update frees finished batches in
 * two steps: an unreferenced batch is first flagged RemoveQuickly, then freed on a later frame if
 * its count is still zero. Distructor frees everything at once.
 */
using UnityEngine;
using System.Collections.Generic;

internal class BatchManager : MonoBehaviour
{
    /// <summary>
    /// Batches created here and not yet reported complete; GetDownloadingBatchQueue returns this
    /// same list.
    /// </summary>
    List<WWWLoaderBatch> mBatchLoaderQueue = new List<WWWLoaderBatch>();
    /// <summary>
    /// Completed batches, kept so GetBatchIfExist can reuse them until Update frees them.
    /// </summary>
    List<WWWLoaderBatch> mDownloadedBatchs = new List<WWWLoaderBatch>();

    static BatchManager mBatchManager = null;
    public static BatchManager instance
    {
        get
        {
            // Lazily binds to a GameObject named "BatchManager", creating one at the origin with
            // unit scale if none is found, and keeps it across scene loads.
            if (mBatchManager == null)
            {
				string strBatchManager = "BatchManager";
				GameObject BatchManagerGo = GameObject.Find(strBatchManager);

				if (null == BatchManagerGo)
				{
					BatchManagerGo = new GameObject();
                    BatchManagerGo.transform.localPosition = Vector3.zero;
                    BatchManagerGo.transform.localRotation = Quaternion.identity;
                    BatchManagerGo.transform.localScale = Vector3.one;
					BatchManagerGo.name = strBatchManager;
				}
                DontDestroyOnLoad(BatchManagerGo);
				// The component is added whenever the cached reference is null, whether the
				// GameObject was found or just created.
				mBatchManager = BatchManagerGo.AddComponent<BatchManager>();
            }
            return mBatchManager;
        }
    }

    //===========================================================================================
    public void Distructor()
    {
        // Frees every non-null batch in both lists, then empties both; null entries are skipped.
        for (int i = 0; i < mBatchLoaderQueue.Count; i++)
        {
            WWWLoaderBatch batch = mBatchLoaderQueue[i];
            if (batch == null)
            {
                continue;
            }
            batch.Free();
        }
        mBatchLoaderQueue.Clear();
        for (int i = 0; i < mDownloadedBatchs.Count; i++)
        {
            WWWLoaderBatch batch = mDownloadedBatchs[i];
            if (batch == null)
            {
                continue;
            }
            batch.Free();
        }
        mDownloadedBatchs.Clear();
    }
    /// <summary>
    /// Each frame, null entries are dropped and referenced batches are kept. Among unreferenced
    /// batches, those already flagged are removed and freed, and only the first unflagged one gets
    /// flagged. So at most one new batch is flagged per frame. Example: three unflagged batches at
    /// count zero are flagged on frames 1, 2 and 3, and each is freed on the frame after its flag.
    /// </summary>
    public void Update()
    {
        bool removed = false;
        int i = 0;
        while (i < mDownloadedBatchs.Count)
        {
            WWWLoaderBatch batch = mDownloadedBatchs[i];
            if (batch == null)
            {
                // The index is not advanced after RemoveAt because the next batch has shifted into
                // slot i.
                mDownloadedBatchs.RemoveAt(i);
                continue;
            }
            if (batch.BatchRefCount > 0)
            {
                i++;
                continue;
            }
            if (batch.RemoveQuickly)
            {
                mDownloadedBatchs.RemoveAt(i);
                batch.Free();
                continue;
            }
            if (!removed)
            {
                batch.RemoveQuickly = true;
                removed = true;
            }
            i++;
        }
}
    //===========================================================================================
    public List<WWWLoaderBatch> GetDownloadingBatchQueue()
    {
        // Returns the live list itself, so callers see, and can change, the manager's own queue.
        return mBatchLoaderQueue;
    }
    //===========================================================================================
    public WWWLoaderBatch GetBatchIfExist(string sMainUrl, List<string> depends)
    {
        WWWLoaderBatch batch;

        // Completed batches are searched before loading ones, so a finished match is preferred.
        batch = FindBatchFromBatchQueue(mDownloadedBatchs, sMainUrl, depends);

        if (batch != null)
        {
            return batch;
        }

        batch = FindBatchFromBatchQueue(mBatchLoaderQueue, sMainUrl, depends);

        if (batch != null)
        {
            return batch;
        }
        return null;
    }

    //===========================================================================================
    public WWWLoaderBatch CreateBatchLoader(string sMainUrl = null, List<string> depends = null, List<object> batchParams = null, AssetPRI assetPRIType = AssetPRI.DownloadPRI_Common)
    {
        // A found batch is returned as is; only the path that creates a new batch below increments
        // BatchRefCount.
        WWWLoaderBatch batchEntity = GetBatchIfExist(sMainUrl, depends);

        if (batchEntity != null)
        {
            return batchEntity;
        }
        else
        {
            WWWLoaderBatch batch = new WWWLoaderBatch();
            // The reference taken here is released by RemoveToDownloadedBatchList when the batch
            // raises mBatchCompleteEvent.
            batch.BatchRefCount++;
            batch.mBatchCompleteEvent += RemoveToDownloadedBatchList;
            this.mBatchLoaderQueue.Add(batch);
            batch.SetBatchParams(sMainUrl, depends, batchParams, assetPRIType);
            return batch;
        }
    }
    /// <summary>
    /// Drops one reference and moves the batch from the loading list to the downloaded list. The
    /// Contains checks keep it from being listed twice if this runs more than once for the same
    /// batch.
    /// </summary>
    public void RemoveToDownloadedBatchList(WWWLoaderBatch batch)
    {
        if (batch != null)
        {
            batch.BatchRefCount--;
        }
        if (mBatchLoaderQueue.Contains(batch))
        {
            mBatchLoaderQueue.Remove(batch);
        }
        if (!mDownloadedBatchs.Contains(batch))
        {
            mDownloadedBatchs.Add(batch);
        }
    }

    /// <summary>
    /// A null depends list matches any batch. Otherwise the batch's loader queue must hold exactly
    /// one more entry than depends, and the entries from index 1 on must equal depends in the same
    /// order. Example: depends ["a","b"] matches a queue of three whose urls at indexes 1 and 2 are
    /// "a" and "b".
    /// </summary>
    bool IsBatchDependsEqual(WWWLoaderBatch batch, List<string> dependsUrl)
    {
        if (batch == null)
        {
            return false;
        }
        if (dependsUrl == null)
        {
            return true;
        }

        if (batch.AssetLoaderQueue.Count != dependsUrl.Count + 1)
        {
            return false;
        }

        for (int i = 1; i < batch.AssetLoaderQueue.Count; i++)
        {
            if (batch.AssetLoaderQueue[i].url != dependsUrl[i - 1])
            {
                return false;
            }
        }
        return true;
    }
    //===========================================================================================
    WWWLoaderBatch FindBatchFromBatchQueue(List<WWWLoaderBatch> BatchList, string assetUrl, List<string> depends)
    {
        // A null or empty url never matches, so CreateBatchLoader called without a main url always
        // builds a new batch.
        if (BatchList == null || BatchList.Count <= 0 || string.IsNullOrEmpty(assetUrl))
        {
            return null;
        }
        for (int i = 0; i < BatchList.Count; i++)
        {
            WWWLoaderBatch batch = BatchList[i];
            if (batch == null)
            {
                continue;
            }
            Loader loader = batch.MainLoader;
            if (loader == null)
            {
                continue;
            }
            // A match needs both the main loader's url and the dependency list to agree; the first
            // match in list order is returned.
            if (loader.url == assetUrl && IsBatchDependsEqual(batch, depends))
            {
                return batch;
            }
        }
        return null;
    }

}
