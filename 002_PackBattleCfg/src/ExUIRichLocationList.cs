/*
 * An insertion-ordered list of distinct, non-empty location strings. Lookup by value is a linear
 * scan. Index, head and tail lookups return null when out of range or when the list is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ExUIRichLocationList
{
    private List<ExUIRichLocation> mLocationList = new List<ExUIRichLocation>();
    
	public bool Init()
	{
		return true;
	}
	
	public void Free()
	{
        mLocationList.Clear();
	}

    /// <summary>
    /// Returns false for null or empty input or a duplicate: adding "a" twice leaves a count of 1,
    /// and the second call returns false.
    /// </summary>
    public bool AddLocation(string location)
    {
        if (null == location || 1 > location.Length)
        {
            return false;
        }

        ExUIRichLocation newLocation = GetLocation(location);
        if (null != newLocation)
        {
            return false;
        }

        newLocation = new ExUIRichLocation();
        if (false == newLocation.Init())
        {
            newLocation = null;
            return false;
        }

        newLocation.SetLocation(location);
        mLocationList.Add(newLocation);
        return true;
    }

    public int GetCount()
    {
        return mLocationList.Count;
    }

    /// <summary>
    /// Returns the first match; null input always returns null because EqualTo rejects it.
    /// </summary>
    public ExUIRichLocation GetLocation(string location)
    {
        for (int i = 0; i < mLocationList.Count; i++)
        {
            ExUIRichLocation tiChild = mLocationList[i];
            if (true == tiChild.EqualTo(location))
            {
                return tiChild;
            }
        }

        return null;
    }

    public ExUIRichLocation GetLocation(int nLocationIndex)
    {
        if (0 > nLocationIndex)
        {
            return null;
        }

        if (nLocationIndex >= mLocationList.Count)
        {
            return null;
        }

        return mLocationList[nLocationIndex];
    }

    public ExUIRichLocation GetHead()
    {
        if (1 > mLocationList.Count)
        {
            return null;
        }

        return mLocationList[0];
    }

    public ExUIRichLocation GetTail()
    {
        if (1 > mLocationList.Count)
        {
            return null;
        }

        return mLocationList[mLocationList.Count - 1];
    }
}
