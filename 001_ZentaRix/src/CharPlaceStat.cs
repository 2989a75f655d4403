/*
 * Tracks which client places a character is inside and raises an enter event (GEInPlace) or a
 * leave event (GEOutPlace) for each change. Update fetches the matching IDs for the current map
 * from CClientPlaceManager. It merges them into mCurPlaceList in place, so the list becomes the
 * new set. The merge walks both lists from the front and relies on both being in ascending order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using T3GameClient;
using Common;

// 角色位置状态, 包括是否在地标内
public class CharPlaceStat
{
    int mCharSlot;
    List<int> mCurPlaceList;

    public CharPlaceStat(int slot)
    {
        mCurPlaceList = new List<int>();
        mCharSlot = slot;
    }

    public int CharSlot
    {
        get
        {
            return mCharSlot;
        }
    }

    public void Clear()
    {
        if (mCurPlaceList != null)
        {
            mCurPlaceList.Clear();
        }
    }

    public void Update(Vector3 vec3Pos, bool needY = false)
    {
        ushort mapID = GameClient.GetInstance().MapID;
        List<int> NewPlaceList = CClientPlaceManager.GetInstance().GetInPlaceID(mapID, vec3Pos, needY);

        //遍历寻找出入场情况
        if (mCurPlaceList == null)
            mCurPlaceList = new List<int>();

        int leftIndex = 0;
        int rightIndex = 0;
        int rightCount = (NewPlaceList == null ? 0 : NewPlaceList.Count);

        // Each old ID first lets smaller new IDs be inserted before it, then is kept only if the
        // next new ID equals it. For example, with current [3] and new [1,3], 1 is inserted at
        // index 0 with an enter event, then 3 matches and stays, giving [1,3].
        for (; leftIndex < mCurPlaceList.Count; ++leftIndex)
        {
            int oldPlaceID = mCurPlaceList[leftIndex];
            bool isInterestingLeft = false;
            while (NewPlaceList != null && rightIndex < rightCount)
            {
                int newPlaceID = NewPlaceList[rightIndex];
                if (newPlaceID < oldPlaceID)
                {
                    mCurPlaceList.Insert(leftIndex, newPlaceID);
                    // This skips past the inserted entry so leftIndex still points at the old ID
                    // being examined.
                    leftIndex++;
                    {
                        ClientEvent EnterEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEInPlace);
                        if (EnterEvent != null)
                        {
                            EnterEvent.AddParameter(newPlaceID);
                        }
                    }
                    rightIndex++;
                }
                else
                {
                    if (newPlaceID == oldPlaceID)
                    {
                        isInterestingLeft = true;
                        rightIndex++;
                        break;
                    }
                    else
                    {
                        isInterestingLeft = false;
                        rightIndex++;
                        break;
                    }
                }
            }

            if (!isInterestingLeft)
            {
                mCurPlaceList.RemoveAt(leftIndex);
                // This steps back so the loop's increment lands on the element that shifted into
                // this slot; with an empty new list, every old ID leaves this way.
                leftIndex--;

                ClientEvent OutEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEOutPlace);
                if (OutEvent != null)
                {
                    OutEvent.AddParameter(oldPlaceID);
                }
            }
        }

        // New IDs larger than every remaining old ID are appended here, each with an enter event;
        // starting from an empty current list, every new ID arrives through this loop.
        while (rightIndex < rightCount)
        {
            int newPlaceID = NewPlaceList[rightIndex];
            mCurPlaceList.Add(newPlaceID);

            ClientEvent EnterEvent = ClientEventManager.GetInstance().AddEvent(GameEventID.GEInPlace);
            if (EnterEvent != null)
            {
                EnterEvent.AddParameter(newPlaceID);
            }

            rightIndex++;
        }

    }
}
