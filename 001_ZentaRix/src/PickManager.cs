/*
 * Queues item ids, skipping duplicates, and OnUpdate sends a pick request at most once per 0.1
 * seconds of Time.time. Each request takes up to three ids from the front of the queue.
 */
using System.Collections.Generic;
using UnityEngine;

class PickManager : T3GameClient.Singleton<PickManager>
{
    private List<uint> mTobePickedItems = new List<uint>();

    private float mLastProcessTime = 0;

    private float mDeltaTime = 0.1f; 

    public void addItemTobePicked(uint id, bool isMoney)
    {
        if (mTobePickedItems.Contains(id))
            return;
        mTobePickedItems.Add(id);
    }

    public void OnUpdate()
    {
        if (Time.time - mLastProcessTime < mDeltaTime)
        {
            return;
        }

        if (mTobePickedItems.Count == 0)
        {
            return;
        }

        // Slots left unfilled when fewer than three ids remain are sent as 0; e.g. a single queued
        // id 7 sends (7, 0, 0).
        uint[] id = new uint[3];
        for (byte i = 0; i < 3; i++ )
        {
            if (mTobePickedItems.Count == 0)
            {
                break;
            }
            id[i] = mTobePickedItems[0];
            mTobePickedItems.RemoveAt(0);
        }

        LorvoNor.MsgItem.SendPickItemEx(id[0], id[1], id[2]);
 
        mLastProcessTime = Time.time;
    }
}
