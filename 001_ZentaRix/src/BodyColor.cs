/*
 * Lazily created singleton that maps an integer index to a color from an internal list.
 */
using System.Collections.Generic;
using UnityEngine;

public class BodyColor
{
    public BodyColor()
    {
           
    }
    static BodyColor _Instance;
    List<Color> mColorList = new List<Color>();
    public static BodyColor GetInstance()
    {
        if (_Instance == null)
        {
            _Instance = new BodyColor();
        }
        return _Instance;
    }
    /// <summary>
    /// Any index outside 0 to Count-1, negatives included, returns Color.red instead of throwing.
    /// </summary>
    public Color getColor(int n)
    {
        if (n >= 0 && n < mColorList.Count)
        {
            return mColorList[n];
        }
        else
        {
            return Color.red;
        }
    }
}
