/*
 * Keeps loot entries read from a BitMemStream, merged by sheet id. Serial reads a count, then that
 * many id and quantity pairs; a zero count empties the list instead. getLootList returns the live
 * list, not a copy.
 */
using UnityEngine;
using System.Collections.Generic;
using ZenraLix;

public class GambleManager
{
    private List<SlootItem> lootList;

    public GambleManager()
    {
        lootList = new List<SlootItem>();
    }

    public void Serial(ref BitMemStream stream)
    {
        bool isFound = false;

        uint iSize = 0;
        stream.Serial(ref iSize);

        // Entries are zeroed before removal, so any caller still holding one sees an id and
        // quantity of zero.
        if (iSize == 0)
        {
            for (int i = 0; i < lootList.Count; i++)
            {
                if (lootList[i] != null)
                {
                    lootList[i].clear();
                }
            }
            lootList.Clear();

            return;
        }

        for (uint s = 0; s < iSize; s++)
        {
            isFound = false;

            uint iSheetId = 0;
            int iQuantity = 0;
            stream.Serial(ref iSheetId);
            stream.Serial(ref iQuantity);
            SlootItem findItem = new SlootItem(iSheetId, iQuantity);
            for (int i = 0; i < lootList.Count; i++)
            {
                // A matching sheet id adds the incoming quantity to that entry, so id 5 with 3 and
                // then id 5 with 2 leave one entry holding 5.
                if (iSheetId == lootList[i].getSheetId())
                {
                    lootList[i].setQuantity(iQuantity);
                    isFound = true;
                    break;
                }
            }

            if (isFound == false)
            {
                lootList.Add(findItem);
            }
        }
    }

    public List<SlootItem> getLootList()
    {
        return lootList;
    }

    public void Clear()
    {
        if (lootList == null)
        {
            return;
        }

        for (int i = 0; i < lootList.Count; i++)
        {
            if (lootList[i] != null)
            {
                lootList[i].clear();
            }
        }
        lootList.Clear();
    }
}
