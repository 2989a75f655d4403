/*
 * Holds one location string, which is null before Init and empty after Init, Free or a null or
 * empty SetLocation. EqualTo compares by exact string equality and never matches null.
 */
using UnityEngine;

public class ExUIRichLocation
{
    private string mLocation = null;
    
    public bool Init()
    {
        mLocation = string.Empty;
        return true;
    }

    public void Free()
    {
        mLocation = string.Empty;
    }

    public string GetLocation()
    {
        return mLocation;
    }

    public void SetLocation(string location)
    {
        mLocation = string.Empty;

        if (null == location || 1 > location.Length)
        {
            return;
        }

        mLocation = location;
    }

    public bool EqualTo(string location)
    {
        if (null == location)
        {
            return false;
        }

        if (mLocation == location)
        {
            return true;
        }

        return false;
    }
}
